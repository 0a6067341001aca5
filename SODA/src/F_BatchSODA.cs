using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace SODA
{
    /// <summary>
    /// Unloads the barcode-reader batch (lines "barcode;quantity;" read from the reader of
    /// [BATCH_OPN2001_01] COMPORT, or from a batch file) and moves the stock of t_data: each known
    /// barcode gets its quantity added (input) or taken off (output) and a journal line.
    /// </summary>
    public class F_BatchSODA : Form
    {
        /// <summary>One line of the batch (CSODALib.GetValueBatch reads it under this name).</summary>
        public class SODABatchClass : SODA.SODABatchClass { }

        private const string BATCH_FILE = ".\\TEMP\\batchsoda.txt";
        private uint m_Rights = 0x0FFFFFFF;
        private CSODALib m_SODA = new CSODALib();
        public List<SODABatchClass> m_Lines = new List<SODABatchClass>();
        private DataGridView dataGridView1 = new DataGridView();
        private RadioButton radioButtonEntree = new RadioButton();
        private RadioButton radioButtonSortie = new RadioButton();
        private Button buttonRead = new Button();
        private Button buttonSave = new Button();
        private Button buttonQuit = new Button();

        public F_BatchSODA()
        {
            Text = "Batch";
            ClientSize = new System.Drawing.Size(620, 460);
            StartPosition = FormStartPosition.CenterParent;
            radioButtonEntree.SetBounds(12, 12, 120, 24);
            radioButtonEntree.Text = Local.Text("Entrée", "Input");
            radioButtonEntree.Checked = true;
            radioButtonSortie.SetBounds(140, 12, 120, 24);
            radioButtonSortie.Text = Local.Text("Sortie", "Output");
            dataGridView1.SetBounds(12, 45, 440, 400);
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Columns.Add("barcode", Local.Text("Code barre", "Barcode"));
            dataGridView1.Columns.Add("quantity", Local.Text("Quantité", "Quantity"));
            dataGridView1.Columns.Add("result", "");
            buttonRead.SetBounds(465, 45, 140, 50);
            buttonRead.Text = Local.Text("Lire", "Read");
            buttonRead.Click += buttonRead_Click;
            buttonSave.SetBounds(465, 105, 140, 50);
            buttonSave.Text = Local.Text("Valider", "Save");
            buttonSave.Click += buttonSave_Click;
            buttonQuit.SetBounds(465, 395, 140, 50);
            buttonQuit.Text = Local.Text("Fermer", "Close");
            buttonQuit.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { radioButtonEntree, radioButtonSortie, dataGridView1, buttonRead, buttonSave, buttonQuit });
            Load += (s, e) => CConfig.ChangeAppearance(this);
        }

        /// <summary>Rights bit 12 allows inputs, bit 13 outputs (as in the scan dialog).</summary>
        public void SetRights(uint rights)
        {
            m_Rights = rights;
            radioButtonEntree.Enabled = Tools.TestBit(rights, 12);
            radioButtonSortie.Enabled = Tools.TestBit(rights, 13);
            if (!radioButtonEntree.Enabled) radioButtonSortie.Checked = true;
            buttonSave.Enabled = radioButtonEntree.Enabled || radioButtonSortie.Enabled;
        }

        /// <summary>Lines "barcode;quantity;" of a batch file; a missing quantity counts 1.</summary>
        public static List<SODABatchClass> ReadBatchFile(string FileName)
        {
            List<SODABatchClass> L = new List<SODABatchClass>();
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] t = line.Split(';');
                if (!Tools.IsValidString(t[0].Trim())) continue;
                SODABatchClass b = new SODABatchClass();
                b.barcode = t[0].Trim();
                b.quantity = (t.Length > 1 && Tools.IsValidString(t[1])) ? Tools.ConvToDecimal(t[1]) : 1;
                L.Add(b);
            }
            return L;
        }

        /// <summary>
        /// Applies the lines to t_data: quantity + (input) or - (output), journal Input/Output.
        /// Returns the number of lines applied; the result of each line is in Errors (null = ok).
        /// </summary>
        public int Apply(List<SODABatchClass> Lines, bool Input, List<string> Errors)
        {
            if (Format.Barcode == null || Format.Quantite == null)
            {
                Errors.Add(Local.Text("Colonnes BARCODE et QUANTITY à définir", "Define the BARCODE and QUANTITY columns"));
                return 0;
            }
            int ok = 0;
            if (m_SODA.Open() != 0) { Errors.Add(m_SODA.ErrorMsg); return 0; }
            foreach (SODABatchClass b in Lines)
            {
                int ID = m_SODA.GetID(b.barcode.Replace("'", "''"), Format.Barcode, false);
                if (ID == 0) { Errors.Add(Local.Text("Code inconnu", "Unknown code")); continue; }
                decimal q = Tools.ConvToDecimal(m_SODA.GetValue("SELECT " + Format.Quantite + " FROM t_data WHERE ID=" + ID.ToString()));
                q = Input ? q + b.quantity : q - b.quantity;
                int err = m_SODA.NonQuery("UPDATE t_data SET " + Format.Quantite + " = '" + q.ToString(System.Globalization.CultureInfo.InvariantCulture) + "' WHERE ID=" + ID.ToString());
                if (err == 0) err = m_SODA.InsertLogBook(Input ? CSODALib.LogType.Input : CSODALib.LogType.Output, ID);
                if (err != 0) { Errors.Add(m_SODA.ErrorMsg); continue; }
                Errors.Add(null);
                ok++;
            }
            m_SODA.Close();
            return ok;
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory(".\\TEMP");
            if (File.Exists(BATCH_FILE)) File.Delete(BATCH_FILE);
            string port = CConfig.GetValue("BATCH_OPN2001_01", "COMPORT");
            string file = BATCH_FILE;
            if (port != null)
            {
                if (new IxroZa.CBatch2001().Read(BATCH_FILE, port) != 0) return;
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "*.txt;*.csv|*.txt;*.csv";
                if (ofd.ShowDialog() != DialogResult.OK) return;
                file = ofd.FileName;
            }
            if (!File.Exists(file)) return;
            m_Lines = ReadBatchFile(file);
            dataGridView1.Rows.Clear();
            foreach (SODABatchClass b in m_Lines) dataGridView1.Rows.Add(b.barcode, b.quantity, "");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (m_Lines.Count == 0) return;
            List<string> Errors = new List<string>();
            int ok = Apply(m_Lines, radioButtonEntree.Checked, Errors);
            for (int i = 0; i < Errors.Count && i < dataGridView1.Rows.Count; i++)
                dataGridView1.Rows[i].Cells[2].Value = Errors[i] ?? "OK";
            Local.MsgBox(ok.ToString() + " lignes enregistrées sur " + m_Lines.Count.ToString(), ok.ToString() + " lines saved out of " + m_Lines.Count.ToString());
            m_Lines.Clear();
        }
    }
}
