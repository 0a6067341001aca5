/*
 * Lists the lots of one product in a grid and opens or exports their certificate PDFs. The caller
 * passes LibGSM and a product id through Set. On Load the form reloads the product by that id and
 * shows its t_lots rows; the "all" button shows every lot instead. A click on the grid opens the
 * PDF named in column 2, resolved through CPhotoAlbum.GetPDF. Export copies every named PDF in the
 * "Nom" column to a folder the user picks. The two static helpers work on any grid, given the name
 * of the column holding the certificate names.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    public class F_Certificat : F_Mother
    {
        private System.Windows.Forms.Button buttonQuit;
        private DataGridView dataGridView1;
        private BindingSource bindingSource1;
        private Label label1;
        private Button buttonAll;
        private Button buttonExport;
        private SaveFileDialog saveFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;
        private IContainer components = null;

        // Local
        private LibGSM m_GSM = null;
        /// <summary>
        /// Only Id is set before Load. Load then replaces this object with the database copy, or
        /// with null when no product has that id.
        /// </summary>
        private CProduct m_Product = new CProduct();
        private int m_Selected_row = -1;

        public F_Certificat()
        {
            InitializeComponent();
            this.dataGridView1.DataSource = bindingSource1;
        }

        public void Set(LibGSM Gsm, int ID)
        {
            m_GSM = Gsm;
            m_Product.Id = ID;
        }

        #region Private Methods

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        int RefreshFromDB(string Cmd)
        {
            // If the grid lost its data source, its leftover rows and columns are cleared and the
            // binding source is attached again before new data arrives.
            if (dataGridView1.DataSource == null)
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.DataSource = bindingSource1;
            }

            DataTable t1 = new DataTable();
            int err = m_GSM.LoadTable(Cmd, t1);
            bindingSource1.DataSource = t1;
            if (err > 0)
            {
                Local.MsgBox(m_GSM.ErrorMsg);
                return 1;
            }
            // These fixed widths assume the lot query returns at least four columns. The click
            // handler reads the certificate name from column 2.
            dataGridView1.Columns[0].Width = 30;
            dataGridView1.Columns[1].Width = 50;
            dataGridView1.Columns[2].Width = 150;
            dataGridView1.Columns[3].Width = 150;


            return 0;
        }

        #endregion

        private void CertificatForm_Load(object sender, EventArgs e)
        {
            // The connection is opened only to fetch the product and is closed right after. If
            // opening fails, the grid stays empty.
            int err = m_GSM.Open(null);
            if (err != 0)
            {
                m_GSM.Error();
                return;
            }
            m_Product = m_GSM.GetProductById(m_Product.Id);
            m_GSM.Close();

            // An unknown product id leaves the grid empty.
            if (m_Product == null)
            {
                return;
            }
            RefreshFromDB("SELECT * from t_lots WHERE Prod_id = " + m_Product.Id.ToString());
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            m_Selected_row = e.RowIndex;
        }

        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Select
            int Rank = dataGridView1.SelectedRows.Count > 0 ? dataGridView1.SelectedRows[0].Index : -1;

            if (Rank == -1)
                return;

            // A value that is not a string, such as a database null, becomes null through "as" and
            // is then rejected by IsValidString2.
            string PdfName = dataGridView1.Rows[Rank].Cells[2].Value as string;

            if (!(Tools.IsValidString2(PdfName) ))
                MessageBox.Show("Pas de certificat pour ce lot");
            else
                Tools.Launcher(CPhotoAlbum.GetPDF(PdfName), true);
        }

        private void buttonAll_Click(object sender, EventArgs e)
        {
            RefreshFromDB("SELECT * from t_lots");
        }

        /// <summary>
        /// Rows whose name fails IsValidString2 are skipped. Each kept PDF is copied as name +
        /// ".pdf" into the chosen folder, replacing any file already there, and the folder is then
        /// opened. If the dialog is cancelled, nothing happens.
        /// </summary>
        public static void ExportCertificats(DataGridView DGV, string FieldName)
        {
            //--- Export all certificates to a folder
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            DialogResult result = FBD.ShowDialog();

            // OK button was pressed.
            if (result != DialogResult.OK)
                return;

            int Count = DGV.Rows.Count;

            string folderName = FBD.SelectedPath;
            int Ncertificat = 0;
            for (int i = 0; i < Count; i++)
            {
                DataGridViewRow row = DGV.Rows[i];
                string PdfName = row.Cells[FieldName].Value as string;

                // Check if certif exists
                if (Tools.IsValidString2(PdfName))
                {
                    // A source PDF that is absent on disk is skipped.
                    string Source = CPhotoAlbum.GetPDF(PdfName);
                    if (File.Exists(Source))
                    {
                        File.Copy(Source, folderName + "\\" + PdfName + ".pdf", true);
                        Ncertificat++;
                    }
                }
            }

            Tools.Launcher(folderName, true);
        }

        /// <summary>
        /// Needs at least one selected row. The selected name is searched among all rows, and the
        /// first valid match is opened. Because the selected row is itself in the grid, the
        /// not-found message appears only when its own name fails IsValidString2.
        /// </summary>
        public static void OpenCertificats(DataGridView DGV, string FieldName)
        {
            //--- Export single certificate corresponding to the selected line
            string Name = DGV.SelectedRows[0].Cells[FieldName].Value as string;

            int Count = DGV.Rows.Count;
            for (int i = 0; i < Count; i++)
            {
                DataGridViewRow row = DGV.Rows[i];
                string PdfName = row.Cells[FieldName].Value as string;

                // Check if certif exists
                if (Tools.IsValidString2(PdfName))
                {
                    if (PdfName == Name)
                    {
                        Tools.Launcher(CPhotoAlbum.GetPDF(PdfName), true);
                        return;
                    }
                }
            }

            MessageBox.Show("Certificat pour " + Name + " introuvable");
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // Export looks the name up by the "Nom" column, while the click handler uses column
            // index 2.
            ExportCertificats(dataGridView1, "Nom");

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.buttonQuit = new Button();
            this.dataGridView1 = new DataGridView();
            this.bindingSource1 = new BindingSource(this.components);
            this.label1 = new Label();
            this.buttonAll = new Button();
            this.buttonExport = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new Point(419, 419);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new Size(152, 52);
            this.buttonQuit.TabIndex = 0;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(24, 59);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(345, 412);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.MouseClick += new MouseEventHandler(this.dataGridView1_MouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(21, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(272, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Cliquez sur une ligne pour afficher le certificat";
            // 
            // buttonAll
            // 
            this.buttonAll.Location = new Point(419, 59);
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.Size = new Size(152, 52);
            this.buttonAll.TabIndex = 3;
            this.buttonAll.Text = "Tous les certificats";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new EventHandler(this.buttonAll_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new Point(419, 345);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(152, 52);
            this.buttonExport.TabIndex = 4;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            // 
            // F_Certificat
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(606, 498);
            this.ControlBox = false;
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonAll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonQuit);
            this.Name = "CertificatForm";
            this.Text = "Liste des certificats";
            this.Load += new EventHandler(this.CertificatForm_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
