/*
 * Imports product rows from text copied out of a supplier PDF into t_data. buttonAnalyse reads the
 * clipboard and chooses one of two line parsers by a marker string. The chosen parser fills the
 * four-column grid and sets the supplier name in m_Fournisseur. buttonSave stays disabled until a
 * parse has run; it then inserts one row per grid line, logs each successful insert and disables
 * itself again. Set must supply the CSODALib before saving.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TelneRo;
using IxroZa;

namespace SODA
{
    public class F_ImportPDF : Form
    {
        private FendatraRButton buttonSave;
        private FendatraRButton buttonCancel;
        private FendatraDGV dataGridView1;
        private FendatraRButton buttonFile;
        private FendatraRButton buttonAnalyse;
        private Label label1;

        private System.ComponentModel.IContainer components = null;

        CSODALib m_SODA = null;
        /// <summary>
        /// Supplier name written into every saved row; each parser overwrites it, so it reflects
        /// the format last analysed.
        /// </summary>
        string m_Fournisseur = "GRASS inc";


        public F_ImportPDF()
        {
            InitializeComponent();
            // Column order matters: both parsers add values as product, barcode, width, length,
            // and buttonSave_Click reads cells 0 to 3 by index.
            this.dataGridView1.Columns.Add("Produit", "Produit");
            this.dataGridView1.Columns.Add("CodeBarres","CodeBarres");
            this.dataGridView1.Columns.Add("Largeur","Largeur");
            this.dataGridView1.Columns.Add("Longueur", "Longueur");
        }

        public void Set(CSODALib SODA)
        {
            m_SODA = SODA;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Save starts disabled so nothing can be inserted before a parse has filled the grid.
        /// </summary>
        private void ImportPDF_Load(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = false;
        }

        /// <summary>
        /// Hands the chosen file to Tools.Launcher with true and reads none of its content;
        /// analysis works only from the clipboard.
        /// </summary>
        private void buttonFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            DialogResult rc = dlg.ShowDialog();
            if (rc != DialogResult.OK) return;

            string filename = dlg.FileName;
            if (filename == null) return;

            Tools.Launcher(filename, true);
        }

        /// <summary>
        /// Skips the first line, which the caller starts at the "Product:" marker, and skips lines
        /// of fewer than four space-separated words. All words except the last three form the
        /// product name. For example, "Green roll 12345 4 25" gives product "Green roll", barcode
        /// "12345", width "4" and length "25". count includes skipped lines, so the label shows
        /// lines read, not rows added.
        /// </summary>
        private void Analyse1(string PdfText)
        {
            m_Fournisseur = "GRASS inc";
            string[] lines = PdfText.Split('\n');
            int count = -1;
            this.dataGridView1.Rows.Clear();
            foreach (string line in lines)
            {

                count++;
                if (count == 0)   // premiere ligne = En Tate
                {
                    continue;     // pas considérée
                }
                string[] cells = line.Split(' ');
                int len = cells.Length;
                if (len < 4)
                {
                    continue;
                }
                int newlen = len - 3;   // on cumul le nombre de mots
                string product = cells[0];
                for (int i = 1; i < newlen; i++) product += " " + cells[i];
                this.dataGridView1.Rows.Add(product, cells[len - 3], cells[len - 2], cells[len - 1]); // cumul et 3 derniers mots
            }

            label1.Text = count.ToString() + " lignes";
            this.buttonSave.Enabled = true;
        }

        /// <summary>
        /// Keeps only lines containing the marker word, then splits the text after it and keeps
        /// lines of 4 to 9 words. The product is only the first word. Counting from the end, the
        /// fourth-last word is the barcode, the third-last the length and the second-last the
        /// width, and the last word is ignored. For example, "Turf 59012 2,5 4/CM m2" gives barcode
        /// "59012", length "2.5" and width "4".
        /// </summary>
        private void Analyse2(string PdfText)
        {
            m_Fournisseur = "FUN GRASS";
            string[] lines = PdfText.Split('\n');
            int count = -1;
            this.dataGridView1.Rows.Clear();

            foreach (string line in lines)
            {
                count++;
                if (count == 0)   // premiere ligne = En Tate
                {
                    continue;     // pas considérée
                }

                int i = line.IndexOf("FUNgrass");
                if (i < 0)
                {
                    continue;
                }
                string line2 = line.Substring(i + 9);  // 9 = longueur  'FUNgrass '
                string[] cells = line2.Split(' ');   // liste des mots
                int len = cells.Length;

                if (len > 9)
                {
                    continue;
                }
                if (len < 4)
                {
                    continue;
                }

                string product = cells[0];        // premier produit
                string lar = cells[len - 2];
                lar = lar.Replace("/CM", "");
                string lon = cells[len - 3];
                lon = lon.Replace(",", ".");
                string barcode = cells[len - 4];
                
                this.dataGridView1.Rows.Add(product, barcode, lar, lon);
            }

            label1.Text = count.ToString() + " lignes";
            this.buttonSave.Enabled = true;
        }

        /// <summary>
        /// Analyse1 is chosen when "Product:" appears past index 1, and it gets the text from that
        /// marker onward. Otherwise Analyse2 runs only if the text starts exactly with "Votre
        /// référence:", and any other text shows an unknown-format message.
        /// </summary>
        private void buttonAnalyse_Click(object sender, EventArgs e)
        {
            string PdfText = Clipboard.GetText();

            int idx = PdfText.IndexOf("Product:");
            if (idx > 1)
            {
                Analyse1(PdfText.Substring(idx));
            }
            else
            {
                idx = PdfText.IndexOf("Votre référence:");
                if (idx == 0)
                    Analyse2(PdfText);
                else
                    MessageBox.Show("Format de fichier inconnu");
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, so "l'herbe"
        /// becomes "l''herbe".
        /// </summary>
        private static string SqlText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with the invariant culture and Float style, which accepts a sign, a decimal point
        /// and an exponent but not thousands separators. For example, "2.5" stays "2.5" and "1e2"
        /// becomes "100". Unparsable text becomes the bare SQL NULL.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        /// <summary>
        /// Uses one Open for all rows and one INSERT per row; rc is reassigned per row, so each
        /// Error call reports that row alone. Commas are turned into points before SqlNumber, so
        /// "2,5" is stored as 2.5.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string sql = "INSERT INTO t_data ";
            sql += "(ReferenceFournisseur, Reference_GAZON, CodeBarres, Arrivee, Longueur, Largeur) ";
            sql += " VALUES ";

            // Every imported row gets this same fixed Arrivee value.
            string date = "3000-01-01";

            int rc = m_SODA.Open();
            
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                // Stops at the first row with an empty product cell, such as a blank new-row line,
                // so no row after it is saved.
                if (row.Cells[0].Value == null)
                {
                    break;
                }
                string ot = SqlText(row.Cells[0].Value.ToString());
                string barcode = SqlText(Convert.ToString(row.Cells[1].Value));
                string largeur = Convert.ToString(row.Cells[2].Value);
                largeur = SqlNumber(largeur.Replace(',', '.'));
                string longueur = Convert.ToString(row.Cells[3].Value);
                longueur = SqlNumber(longueur.Replace(',', '.'));

                // Values follow the column list, so longueur comes before largeur here even though
                // the grid holds width before length.
                rc = m_SODA.NonQuery( sql + "('"+SqlText(m_Fournisseur)+"','"+ot+"','"+barcode+"','"+date+"',"+longueur+","+ largeur+")");
                if (rc == 0)
                {
                    // The highest t_data ID, read right after a successful insert, is used as the
                    // new row's ID for the log entry.
                    int id = m_SODA.GetMaxID("t_data");
                    m_SODA.InsertLogBook(CSODALib.LogType.New, id);
                }
                m_SODA.Error(rc);
            }
            m_SODA.Close();
            // Disabling Save stops the same grid being inserted twice unless it is analysed again.
            this.buttonSave.Enabled = false;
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
            this.buttonSave = new FendatraRButton();
            this.buttonCancel = new FendatraRButton();
            this.dataGridView1 = new FendatraDGV();
            this.buttonFile = new FendatraRButton();
            this.buttonAnalyse = new FendatraRButton();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();

            this.buttonSave.Location = new Point(581, 321);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(154, 54);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);

            this.buttonCancel.Location = new Point(581, 384);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(154, 54);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Quitter";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(31, 39);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(513, 398);
            this.dataGridView1.TabIndex = 2;

            this.buttonFile.Location = new Point(581, 39);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new Size(154, 54);
            this.buttonFile.TabIndex = 3;
            this.buttonFile.Text = "Fichier Ctrl A";
            this.buttonFile.UseVisualStyleBackColor = true;
            this.buttonFile.Click += new EventHandler(this.buttonFile_Click);

            this.buttonAnalyse.Location = new Point(581, 100);
            this.buttonAnalyse.Name = "buttonAnalyse";
            this.buttonAnalyse.Size = new Size(154, 54);
            this.buttonAnalyse.TabIndex = 4;
            this.buttonAnalyse.Text = "Analyser";
            this.buttonAnalyse.UseVisualStyleBackColor = true;
            this.buttonAnalyse.Click += new EventHandler(this.buttonAnalyse_Click);

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(587, 172);
            this.label1.Name = "label1";
            this.label1.Size = new Size(15, 24);
            this.label1.TabIndex = 5;
            this.label1.Text = ".";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonAnalyse);
            this.Controls.Add(this.buttonFile);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Name = "ImportPDF";
            this.Text = "ImportPDF";
            this.Load += new EventHandler(this.ImportPDF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
