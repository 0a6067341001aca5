/*
 * Shows the settings held by a CSession in a four-column grid (section, parameter, value, comment)
 * and lets the user edit and save them. Load reads GSM.ini through Init, builds the columns, and
 * fills the grid with DataToGrid. The grid is read-only until the Modify button turns on edit
 * mode. On every press of that button, the session is cleared, rebuilt from the grid by GridToData
 * and saved. The Cancel button reloads the file instead. The m_ModificationMode flag controls the
 * grid's editability, button texts and cell colours through EnableDGV and the CellPainting
 * handler.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace TelneRo
{
    public class UC_FendatraConfig : UC_Mother
    {
        /// <summary>
        /// Palette picked by GetColor from a hash of a status prefix; it has 11 entries, with Lime
        /// appearing twice.
        /// </summary>
        private static Color[] m_StatusColors = { Color.Aqua, Color.Lime, Color.LightSeaGreen, Color.Plum, Color.MediumOrchid, Color.Yellow,
Color.Lime, Color.MistyRose, Color.LightSkyBlue, Color.Orange, Color.Chocolate };

        /// <summary>
        /// Loaded by Init, emptied and refilled from the grid by GridToData, and written back by
        /// Save.
        /// </summary>
        private CSession m_Session = new CSession();
        /// <summary>
        /// False means a read-only grey view; true means editing. buttonModify_Click toggles it and
        /// buttonQuit_Click resets it.
        /// </summary>
        private bool m_ModificationMode = false;

        /// <summary>
        /// Orders rows by section (cell 0), then by parameter (cell 1) when sections are equal.
        /// String.Compare sorts a null cell before any string.
        /// </summary>
        public class DGVComparer : System.Collections.IComparer
        {
            public int Compare(Object x, Object y)
            {
                DataGridViewRow rowX = (DataGridViewRow)x;
                DataGridViewRow rowY = (DataGridViewRow)y;
                int r = String.Compare((string)rowX.Cells[0].Value, (string)rowY.Cells[0].Value);
                if (r == 0) r = String.Compare((string)rowX.Cells[1].Value, (string)rowY.Cells[1].Value);
                return r;
            }
        }
        public UC_FendatraConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns 1 if the file does not exist, 2 if Open3 reports a nonzero code, and 0 on
        /// success, when the control's Text becomes the file name.
        /// </summary>
        public int Init(string FileName)
        {
            if (!File.Exists(FileName)) return 1;
            int r = m_Session.Open3(FileName);
            if (r != 0) return 2;
            this.Text = FileName;
            return 0;

        }

        private void InitGrid()
        {
            ToolTip toolTip1 = FendatraDesign.MyToolTip();
            buttonModify.Text = Local.Msg("Enregistre et quitte", 641);
            buttonQuit.Text = Local.Msg("Annnuler", 642);
            // The tooltip captures the French button text from message 641; the non-French branch
            // below changes only the button itself.
            toolTip1.SetToolTip(buttonModify, buttonModify.Text + Local.Text(648));

            DGV1.Columns.Add("section", "Section");
            DGV1.Columns.Add("parametre", "Paramètre");
            DGV1.Columns.Add("valeur", "Valeur");
            DGV1.Columns.Add("commentaire", "Commentaire");


            if (!Local.French())
            {
                labelUsage.Text = Local.Text(647);
                buttonModify.Text = Local.Text(264);

                DGV1.Columns["section"].HeaderText = Local.Text(643);
                DGV1.Columns["parametre"].HeaderText = Local.Text(644);
                DGV1.Columns["valeur"].HeaderText = Local.Text(645);
                DGV1.Columns["commentaire"].HeaderText = Local.Text(646);
            }
            // Three fixed 150 px columns; the comment column gets the rest, e.g. a 674 px grid
            // leaves 674 - 450 = 224 px.
            int w = 150;
            DGV1.Columns[0].Width = w;
            DGV1.Columns[1].Width = w;
            DGV1.Columns[2].Width = w;
            DGV1.Columns[3].Width = DGV1.Width - 3 * w;
            DGV1.BackgroundColor = Color.Gray;
        }

        private void DataToGrid()
        {
            // Reads parameters and stops at the first null.
            for (int i = 0; ; i++)
            {
                CParam param = m_Session.GetAt(i);
                if (param == null)
                {
                    break;
                }
                string section = param.GetSection();
                // DIVERS is shown as OPTIONS; GridToData turns it back into DIVERS.
                section = section.Replace("DIVERS", "OPTIONS");
                DGV1.Rows.Add(new object[] { section, param.GetKey(),
                    param.GetValue(), param.GetComment()});
            }

            // Sorting by section then parameter keeps each section's rows together.
            DGV1.Sort(new DGVComparer());
        }


        private void GridToData()
        {
            int i1 = DGV1.Rows.Count;
            for (int i = 0; i < i1; i++)
            {
                DataGridViewRow row = DGV1.Rows[i];
                string section = (string)row.Cells[0].Value;
                string param = (string)row.Cells[1].Value;
                string val = (string)row.Cells[2].Value;
                string comm = (string)row.Cells[3].Value;
                // Rows whose section or parameter fails Tools.IsValidString2 are not written into
                // the session.
                if (Tools.IsValidString2(section) && Tools.IsValidString2(param))
                {
                    if (section == "OPTIONS") section = "DIVERS";
                    m_Session.Set(section, param, val, comm);
                }
            }
        }

        private void EnableDGV()
        {
            if (!m_ModificationMode)
            {
                DGV1.BackgroundColor = Color.Gray;
                buttonModify.Text = Local.Text("Modifier", "Modify");
            }
            else
            {
                DGV1.BackgroundColor = Color.White;
                buttonModify.Text = Local.Text("Enregistrer", "Save changes");
            }
            // Adding rows is allowed only while editing, so new parameters can be typed in only in
            // that mode.
            DGV1.ReadOnly = !m_ModificationMode;
            DGV1.AllowUserToAddRows = m_ModificationMode;
            buttonQuit.Visible = m_ModificationMode;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_ModificationMode) DGV1.ClearSelection();
        }


        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (Tools.ControlKeyPressed())
            {
                Tools.Launcher("http://203.0.113.10/Parametres/index.php", true);
            }
            else
            {
                // This runs on both presses, so entering edit mode also rewrites the file from the
                // current grid before the flag flips.
                m_Session.Clear();
                GridToData();
                m_Session.Save();
                if (m_ModificationMode)
                {

                    // Only asked when leaving edit mode, i.e. after the edited values were saved.
                    bool restart = Local.MyQuestion(this, "Voulez-vous redémarrer maintenant ?", "Do you want to restart now ?");
                    if (restart)
                    {
                        FendatraProcess.Suicide3(this);
                        Application.Exit();
                    }

                }
                m_ModificationMode = !m_ModificationMode;
                EnableDGV();
            }
        }


        /// <summary>
        /// Reloads the session and the grid from the file and leaves edit mode without saving.
        /// </summary>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            m_Session.Clear();
            m_ModificationMode = false;
            EnableDGV();
            // Clearing the session first means it holds only what Init reads back; a failed read
            // leaves Modify disabled as on Load.
            buttonModify.Enabled = Init(@"GSM.ini") == 0;
            // DataToGrid only adds rows, so the old rows must go first or every parameter would
            // show twice.
            DGV1.Rows.Clear();
            DataToGrid();
            buttonQuit.Visible = false;
        }

        private void FendatraConfig_Load(object sender, EventArgs e)
        {
            // A relative path, resolved against the process's current directory. A file that cannot
            // be read leaves the Modify button off, so the empty grid is never saved over it.
            buttonModify.Enabled = Init(@"GSM.ini") == 0;
            InitGrid();
            DataToGrid();
            DGV.ChangeDesign(this.DGV1);
            EnableDGV();

        }

        /// <summary>
        /// Null or strings of four characters or fewer give White. Longer ones are coloured by
        /// their first four characters, e.g. "OPTIONS" uses the hash of "OPTI", made positive,
        /// modulo 11. Rows sharing a prefix therefore share a colour within a run.
        /// </summary>
        public static Color GetColor(string statut)
        {

            if (statut != null && statut.Length > 4)
            {
                statut = statut.Substring(0, 4);
                int v = statut.GetHashCode();
                if (v < 0) v = -v;
                v %= m_StatusColors.Length;
                return m_StatusColors[v];
            }
            return Color.White;
        }

        private void DataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int row = e.RowIndex;
            // Negative row indexes are header cells, which keep the designer style.
            if (row < 0) return;
            int column = e.ColumnIndex;
            switch (column)
            {
                case 0:
                case 1:
                    // Both the section and parameter cells take the colour of the row's section.
                    e.CellStyle.BackColor = GetColor((string)DGV1.Rows[row].Cells[0].Value);
                    return;
            }

            if (m_ModificationMode) e.CellStyle.BackColor = Color.White;
            else e.CellStyle.BackColor = Color.LightGray;

        }

        /// <summary>
        /// With a 1400 x 900 parent the control becomes 1000 x 750 and the grid 980 wide by 550
        /// high. Modify's right edge lines up with the grid's, 20 px below it, and Cancel sits 200
        /// px to its left.
        /// </summary>
        public void MyResize(Size parentSize)
        {
            this.Height = parentSize.Height - 150;
            this.Width = parentSize.Width - 400;
            DGV1.Height = this.Height - 200;
            DGV1.Width = this.Width - 20;
            int x = DGV1.Width + DGV1.Location.X - buttonModify.Width;
            int y = DGV1.Height + DGV1.Location.Y + 20;
            buttonModify.Location = new Point(x, y);
            buttonQuit.Location = new Point(x - 200, y);

        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Méthode Dispose substituée pour nettoyer la liste de composants.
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DGV1 = new FendatraDGV();
            this.buttonModify = new FendatraRButton();
            this.labelUsage = new System.Windows.Forms.Label();
            this.buttonQuit = new FendatraRButton();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(18, 59);
            this.DGV1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowHeadersVisible = false;
            this.DGV1.RowHeadersWidth = 62;
            this.DGV1.Size = new System.Drawing.Size(674, 471);
            this.DGV1.TabIndex = 0;
            this.DGV1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridView1_CellPainting);
            // 
            // buttonModify
            // 
            this.buttonModify.BorderRadius = 7;
            this.buttonModify.Location = new System.Drawing.Point(501, 543);
            this.buttonModify.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(191, 64);
            this.buttonModify.TabIndex = 2;
            this.buttonModify.Text = "Enregistrer";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // labelUsage
            // 
            this.labelUsage.AutoSize = true;
            this.labelUsage.Location = new System.Drawing.Point(2, 13);
            this.labelUsage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelUsage.Name = "labelUsage";
            this.labelUsage.Size = new System.Drawing.Size(60, 21);
            this.labelUsage.TabIndex = 4;
            this.labelUsage.Text = "label1";
            // 
            // buttonQuit
            // 
            this.buttonQuit.BorderRadius = 7;
            this.buttonQuit.Location = new System.Drawing.Point(321, 543);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(172, 64);
            this.buttonQuit.TabIndex = 5;
            this.buttonQuit.Text = "Abandonner";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // UC_FendatraConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.labelUsage);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.DGV1);
            this.Font = new System.Drawing.Font("Century Gothic", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UC_FendatraConfig";
            this.Size = new System.Drawing.Size(751, 684);
            this.Load += new System.EventHandler(this.FendatraConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private FendatraDGV DGV1;
        private FendatraRButton buttonModify;
        private Label labelUsage;
        private FendatraRButton buttonQuit;
    }
}
