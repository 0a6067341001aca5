/*
 * Jobs list screen built on the shared UC_Contacts grid. The constructor points the inherited grid
 * at the jobs table and its configuration section. Once loaded, headers are set for the locale and
 * then overridden from the configuration, which can also hide columns. The inherited grid calls
 * CellPainting to colour the colour column when m_Gannt is 1, and MyButton opens the planning form
 * in this screen's colours.
 */
using System;

using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using TelneRo ;
using TaltalixLib ;

namespace IxroZa
{
    /*
    **	CLASS UC_Jobs
    ** ********************************************************************
    */
    public class UC_Jobs : UC_Contacts
    {
        //=== Variables membres
        //

        /// <summary>
        /// To avoid warning
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Constructeur 
        /// </summary>
        public UC_Jobs()
        {
            InitializeComponent();
            // Table and section must be set here, after InitializeComponent, because
            // RenameColumnsAndbuttons passes m_Section to CConfig.ColumnSet.
            m_TableName = "t_jobs";
            m_Section = "JOBS";
            Load += new EventHandler(UC_Jobs_Load);
        }

        //======================
        public override void MyButton()
        {
            F_Planning FormP = new F_Planning();
            // Passes this control's background and the export button's colour so the planning form
            // matches this screen.
            FormP.SetColors(this.BackColor, buttonExport.BackColor);
            FormP.Show();
        }  //MyButton
        
        
        public override void CellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Colouring only happens when m_Gannt is 1, and never for the header row (RowIndex -1)
            // or for any column other than index 8.
            if (m_Gannt != 1) return;
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex != 8) return;     // Color column
            
            DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.Value == null) return;
            string sColor = cell.Value.ToString();
            
            // A name that Color.FromName does not know goes to FendatraDesign.GetColorFromString;
            // "Red" and "Black" are kept.
            Color color = Color.FromName(sColor);
            if (!color.IsKnownColor) color = FendatraDesign.GetColorFromString(sColor);
            cell.Style.BackColor = color;
        }


        //========================
        /// <summary>
        /// Gestion renommage colonnes en fonction local
        /// </summary>
        private void RenameColumnsAndbuttons()
        {
            // English headers are set first so that the configuration pass below can still
            // override them per column.
            if (!Local.IsFrench())
            {
                dataGridView1.Columns["Statut"].HeaderText = "Status";
                dataGridView1.Columns["Debut"].HeaderText = "Start" ;
                dataGridView1.Columns["Fin"].HeaderText = "End";
                dataGridView1.Columns["Couleur"].HeaderText = "Color";
                
            }     // Specific columns
            
            // Now deal with config file
            CConfig.ColumnSet(m_Section);
            foreach (DataGridViewColumn col in dataGridView1.Columns)    //Specific to our columns
            {
                // The current header is passed as the default, so a column missing from the
                // configuration keeps its French or English header.
                col.HeaderText = CConfig.ColumnGet(col.Name, col.HeaderText);
                // A configured header of "NUL" or "NULL" hides the column instead of renaming it.
                if (col.HeaderText == "NUL" || col.HeaderText == "NULL") col.Visible = false ;
            }
        }
        //========================
        /// <summary>
        /// Refresh jobs datagridview
        /// </summary>
        //=========================
        public void RefreshFromDB(string Cmd)       // From job search
        {
            
        }  //RefreshFromDB

        //================
        private void UC_Jobs_Load(object sender, EventArgs e)
        {
            RenameColumnsAndbuttons();
            // The planning button is hidden on this screen; the planning form is reached through
            // MyButton.
            buttonPlaning.Visible = false;
        }

        #region Code generé par VS
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Code généré par le Concepteur de composants
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonWeb
            // 
            this.buttonWeb.Location = new System.Drawing.Point(0, 180);
            this.buttonWeb.Size = new System.Drawing.Size(120, 40);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(0, 315);
            this.buttonQuit.Size = new System.Drawing.Size(120, 40);
            // 
            // buttonMail
            // 
            this.buttonMail.Location = new System.Drawing.Point(0, 135);
            this.buttonMail.Size = new System.Drawing.Size(120, 40);
            // 
            // buttonModif
            // 
            this.buttonModif.Location = new System.Drawing.Point(0, 270);
            this.buttonModif.Size = new System.Drawing.Size(120, 40);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(0, 225);
            this.buttonNew.Size = new System.Drawing.Size(120, 40);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1305, 100);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(0, 45);
            this.buttonRefresh.Size = new System.Drawing.Size(120, 40);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(0, 90);
            this.buttonExport.Size = new System.Drawing.Size(120, 40);
            // 
            // UC_Jobs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UC_Jobs";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion   //to avoid warning code generated by VS
    }
}
