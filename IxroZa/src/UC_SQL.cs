/*
 * Provides an SQL workbench inside a user control: the user types a request or picks one from a
 * history list, and Execute passes it through the shared LibGSM object into a DataTable shown in
 * the grid. A request that succeeds is added to the history, which is saved to a file and reloaded
 * when the control loads. Requests can be saved to and opened from .req files, the grid can be
 * exported to CSV, and a summary of totals can follow each query. A margin analysis and a script
 * runner reuse the same connection object, and a caption-driven toggle switches m_GSM between the
 * configured connection and a Jet database named by CConfig.Batigest. The two file dialogs are
 * shared between handlers, so a handler that does not set a filter inherits the last one set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelneRo;


namespace IxroZa
{
    public partial class UC_SQL : UC_Mother
    {
        /// <summary>
        /// Starting value of m_LastLoadRequest until LoadRequest replaces it with a file's text.
        /// </summary>
        private const string m_DefaultLoadRequest = "SELECT * from t_journal order by ID DESC";
        /// <summary>
        /// Relative path of the history file: it is loaded into comboBoxFileReq on Load and
        /// rewritten after every successful Execute.
        /// </summary>
        private const string FILE_COMBO_REQ = "TEMP\\Requests.txt";
        /// <summary>
        /// Every query in this control goes through this object; SetGSM can replace it, and the
        /// Batigest toggle changes its connection string.
        /// </summary>
        private LibGSM  m_GSM = new LibGSM();
        private ToolTip TP = FendatraDesign.MyToolTip();
        private string  m_LastLoadRequest= m_DefaultLoadRequest;
        /// <summary>
        /// Placeholder only; the constructor replaces it with an absolute path.
        /// </summary>
        private string  m_ReqDirectory = ".\\";

        /// <summary>
        /// Relative to the current directory at call time, unlike m_ReqDirectory; only MyLoad uses
        /// it.
        /// </summary>
        private const string REQ_DIR = ".\\REQUETE";

        public UC_SQL()
        {
            InitializeComponent();
            // Binding the grid to the binding source once means a refresh only has to replace the
            // source's DataSource.
            dataGridView1.DataSource = bindingSource1;
            // Resolved once at construction, so later changes to the current directory do not move
            // the folder the save, open and export dialogs start in.
            m_ReqDirectory = Path.Combine(Environment.CurrentDirectory, "REQUETE");
        }

        /// <summary>
        /// Replaces the connection object used by all later queries; the previous object is simply
        /// dropped.
        /// </summary>
        public void SetGSM(LibGSM bdd)
        {
            m_GSM = bdd;
        }

       /// <summary>
       /// Expects the grid to have Quantite, PUA and PUV columns whose cells hold boxed double
       /// values. Rows with zero quantity add nothing, but they still count in the line total.
       /// Example: rows (q=2, PUA=3, PUV=5) and (q=0) give Lignes 2, Quantité 2, PUA 3, PTA 6, PUV
       /// 5, PTV 10.
       /// </summary>
       private void DisplayTotal()
        {
            decimal Qty=0, PUA=0, PTA=0, PUV=0, PTV=0;
            // AllowUserToAddRows is false, so there is no empty new-row placeholder to skip.
            int     n = dataGridView1.Rows.Count;

            for (int i = 0; i < n; i++)
            {
                decimal q   = (decimal)(double)dataGridView1.Rows[i].Cells["Quantite"].Value;
                if (q == 0) continue;
                decimal pua = (decimal)(double)dataGridView1.Rows[i].Cells["PUA"].Value;
                decimal puv = (decimal)(double)dataGridView1.Rows[i].Cells["PUV"].Value;
                Qty += q;
                PUA += pua;
                PTA += pua * q;
                PUV += puv;
                PTV += puv * q;
            }
            string S = "Lignes: " + n.ToString()+"\r\n";
            S += "Quantité: " + Qty.ToString() + "\r\n";
            S += "PUA: " + PUA.ToString()+"\t";
            S += "PTA: " + PTA.ToString()+"\r\n";
            S += "PUV: " + PUV.ToString()+"\t";
            S += "PTV: " + PTV.ToString() + "\r\n";
            FendatraMessageForm T = new FendatraMessageForm();
            T.Show(S);
        }
        //-------------------------------------------------------------------------------
        private int  RefreshFromDB(string Cmd)
        {
            int rc;
            DataTable T = new DataTable();

            // LoadTable1 fills T; a result above zero is treated as failure and reported through
            // ErrorMsg. The grid is rebound before the check, so on failure it shows whatever T
            // holds.
            rc = m_GSM.LoadTable1(Cmd, T);
            bindingSource1.DataSource = T;
            // Detaching the grid and attaching it again makes it rebuild its columns for the new
            // table's schema.
            dataGridView1.DataSource = null; dataGridView1.DataSource = bindingSource1;
            if (rc > 0)
            {
                MessageBox.Show(m_GSM.ErrorMsg);
                return rc;
            }
            else
            {
                // Restores the column widths stored under "sqltools", the same key
                // buttonClear_Click saves them under.
                FendatraGrid.LoadColWidth3(dataGridView1, "sqltools");
                dataGridView1.Update();
                dataGridView1.Refresh();
                if (dataGridView1.Columns.Count > 0) dataGridView1.Columns[0].ReadOnly = true;
                // The totals dialog only appears for successful queries with the Total box
                // checked.
                if (checkBoxSum.Checked) DisplayTotal();
                return rc;
            }
        }
        //--------------------------------------------------------------------------------
        private void FillMyList(ListBox myList, string Req)
        {
            // Opens the connection, reads up to 1000 values into L and closes it again on both
            // exits; a result above zero means failure.
            m_GSM.Open();
            myList.Items.Clear();
            object[] L = new object[1000];
            int n = m_GSM.ExecuteReader(Req, L, 1000);
            if (n > 0)
            {
                MessageBox.Show(m_GSM.ErrorMsg);
                m_GSM.Close();
                return;
            }
            // Slots that were not filled stay null, so the first null ends the list; only string
            // and int values become items.
            for (int i = 0; i < L.Length; i++)
            {
                if (L[i] == null)
                {
                   break;
                }
                if (L[i] is string) myList.Items.Add((string)L[i]);
                if (L[i] is int) myList.Items.Add(L[i].ToString());
            }
            m_GSM.Close();
        }
        //--------------------------------------------------------------------------------
        private string GetSelection(ListBox lst, string Field)
        {
            // Builds an OR chain over the selected items, doubling single quotes. Example:
            // selecting "O'Neil" and "X" with Field Nom gives " Nom = 'O''Neil' OR Nom = 'X'". An
            // empty selection returns a single space. Field is inserted unquoted.
            string R = " ";
            for (int i = 0; i < lst.SelectedIndices.Count; i++)
            {
                int n = lst.SelectedIndices[i];
                string S = lst.Items[n] as string;
                R += Field + " = '" + (S ?? "").Replace("'", "''") + "'";
                if (i < lst.SelectedIndices.Count - 1) R += " OR ";
            }

            return R;
        }
        //-------------------------------------------------------------------
        private string ConcatOR(CheckBox CB, ListBox LB, string Field)
        {
            // An unchecked box yields " TRUE " so the condition drops out when it is combined with
            // others.
            if (CB.Checked) return GetSelection(LB, Field);
            return " TRUE ";
        }
        //-------------------------------------------------------------------
        private string ConcatOR(CheckBox CB, ListBox LB)
        {
            // The column name is taken from the check box caption.
            return ConcatOR(CB, LB, CB.Text);
        }
        //--------------------------------------------------------------------
        private string DateAfter(DateTime D1)
        {
            string S = D1.ToString("yyyy-MM-dd");
            // The # delimiters form a Jet/Access date literal; the comparison is strict, so rows
            // on that exact date are excluded. Example: a date of the form 2020-09-21 gives " AND
            // (Dates > #2020-09-21#)".
            return " AND (Dates > #" + S + "#)";
        }
        //-------------------------------------------------------------------
        private string DateBefore(DateTime D2)
        {
            string S = D2.ToString("yyyy-MM-dd");
            return " AND (Dates < #" + S + "#)";
        }
        //--------------------------------------------------------------------
        private void ExecuteListOfRequest()
        {
            int rc = 0;
            // Returns the dialog to its starting folder after each use.
            openFileDialog1.RestoreDirectory = true;
            DialogResult dr;
            dr = openFileDialog1.ShowDialog();
            if (dr != DialogResult.OK) return;
            StreamReader R;
            R = new StreamReader(openFileDialog1.FileName);
            m_GSM.Open();
            // Each line is sent as a separate statement over a single open connection; the loop
            // stops at the first nonzero result, and statements already run stay applied.
            while (!R.EndOfStream)
            {
                rc = m_GSM.NonQuery(R.ReadLine());
                if (rc != 0)
                {
                    break;
                }
            }
            m_GSM.Close();
            R.Close();
            // The error is reported only after the connection and file are closed.
            if (rc != 0) m_GSM.Error();
        }
        //--------------------------------------------------------------------
        private void Execute()
        {
            // Holding Ctrl while executing runs a file of statements instead of the text box.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                ExecuteListOfRequest();
                return;
            }
            if (!Tools.IsValidString2(textBoxRequest.Text))
            {
                MessageBox.Show( "Pas de requête!");
                return;
            }
            // The table name t_produist is rewritten to t_produits in the text box before the
            // query runs, so the corrected text is what goes into the history.
            textBoxRequest.Text = textBoxRequest.Text.Replace("t_produist", "t_produits");
            int rc = RefreshFromDB(textBoxRequest.Text);
            if (rc != 0) m_GSM.Error(); else
            {
                Local.Popup(this, "OK");
                // Newest request first; after inserting into a list of 30, the entry pushed to
                // index 30 is removed, so at most 30 are kept. Duplicates are not filtered.
                comboBoxFileReq.Items.Insert(0, textBoxRequest.Text);
                if (comboBoxFileReq.Items.Count > 30) comboBoxFileReq.Items.RemoveAt(30);
                Tools.SaveComboBox(comboBoxFileReq, FILE_COMBO_REQ);
            }
            // Updated on failure too, where it counts whatever the rebound grid holds.
            labelCount.Text = dataGridView1.Rows.Count.ToString();
        }
        //----------------------------------------------------------------------------
        private void buttonRequest_Click(object sender, EventArgs e)
        {
            Execute();
        }
        //-------------------------------------------------------------------
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // If the folder cannot be created, a message is shown and the dialog still opens.
            if (!Directory.Exists(m_ReqDirectory))
            {
                try
                {
                    Directory.CreateDirectory(m_ReqDirectory);
                }
                catch
                {
                    Local.MsgBox("Impossible de créer le répertoire ", "Cannot acces directory", m_ReqDirectory);
                }
            }

            saveFileDialog1.InitialDirectory = m_ReqDirectory;
            saveFileDialog1.FileName = "Requete";
            saveFileDialog1.Filter = "fichier requete (*.req)|*.req";
            saveFileDialog1.FilterIndex = 1;
            DialogResult dr = saveFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string Filename = saveFileDialog1.FileName;
                try
                {
                    // StreamWriter writes UTF-8 by default, which matches the encoding LoadRequest
                    // reads with.
                    StreamWriter W = new StreamWriter(Filename);
                    W.Write(textBoxRequest.Text);
                    W.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        //--------------------------------------------------------------------
        private int LoadRequest(string FileName)
        {
            // Returns 0 on success and 1 after showing the exception message; buttonOpen_Click
            // ignores the result.
            int rc = 0;
            try
            {
                StreamReader R = new StreamReader(FileName, Encoding.UTF8);
                if (R != null)
                {
                    m_LastLoadRequest = R.ReadToEnd();
                    R.Close();
                    textBoxRequest.Text = m_LastLoadRequest;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                rc = 1;
            }
            return rc;
        }
        //----------------------------------------------------------------------------
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // All settings are reapplied on each use because openFileDialog1 is shared with
            // ExecuteListOfRequest and buttonScript_Click, which reuse whatever is set here.
            openFileDialog1.FileName = "Requete";
            openFileDialog1.InitialDirectory = m_ReqDirectory;
            openFileDialog1.Filter = "fichiers req (*.req)|*.req|tous (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr != DialogResult.OK) return;
            LoadRequest(openFileDialog1.FileName);
        }
        //--------------------------------------------------------------
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // saveFileDialog1 is shared with buttonSave_Click, so the filter is reset here while
            // the FileName from a previous use is kept.
            saveFileDialog1.Filter = "fichier liste (*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.InitialDirectory = m_ReqDirectory;
            DialogResult dr = saveFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string s = saveFileDialog1.FileName;
                // DGV_CopyToCSV returns 0 when the file was written.
                int rc = DGV.DGV_CopyToCSV(s, dataGridView1);
                if (rc == 0)
                    MessageBox.Show("Le fichier " + s + " a été crée avec succès");
                else
                    MessageBox.Show("Le fichier " + s + " n'a pas pu être crée");
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Widths are saved before the columns are removed, so the next RefreshFromDB can
            // restore them.
            FendatraGrid.SaveColWidth3(dataGridView1, "sqltools");
            // Only the grid's columns are removed; bindingSource1 still holds the last table.
            dataGridView1.Columns.Clear();
            dataGridView1.Refresh();
        }

        private void buttonPareto_Click(object sender, EventArgs e)
        {
            m_GSM.Open();
            // ExecuteReader returns a flat list with two values per row, so odd positions hold the
            // margin values, which are expected to be doubles.
            string Req = "SELECT id, mouvement*(PUA - PUV) FROM t_journal WHERE type='Sortie'";
            List<object> L = m_GSM.ExecuteReader(Req);
            double       Total = 0;
            int          c = 0;
            foreach(object O in L)
            {
                if (c%2 != 0) Total += (double)O;
                c++;
            }
            MessageBox.Show("Marge totale: " + Total.ToString());
            m_GSM.Close();

            // Ranks margins to find a threshold. After an ascending sort, margins are added up
            // until the running sum exceeds 20% of the total, and the margin reached becomes M.
            // Example: margins 1, 2, 3, 4, 10 total 20, the limit is 4, the running sums 1, 3, 6
            // pass it at 3, so M is 3 and only rows with a margin above 3 are listed.
            double P80 = Total * 0.8;
            List<double> LT = new List<double>();
            c = 0;
            foreach(object O in L)
            {
                if (c % 2 != 0) LT.Add((double)O);
                c++;
            }
            string S = "Marges réalisées:\r\n";
            LT.Sort();
            foreach (double d  in LT)
            {
                S += d.ToString() + "\r\n";
            }
            double t = 0;
            double M = 0;
            foreach (double d in LT)
            {
                t += d;
                if (t > Total * 0.2)
                {
                    M = d;
                    break;
                }
            }
            // Invariant culture keeps the decimal separator a dot inside the SQL text.
            Req = "SELECT *, mouvement*(PUA - PUV) FROM t_journal WHERE mouvement*(PUA - PUV) > " + M.ToString(CultureInfo.InvariantCulture);
            Req += " ORDER BY quantite*(PUV - PUA) DESC";
            // The result code is not checked; a failure still shows its message inside
            // RefreshFromDB.
            RefreshFromDB(Req);
        }

        private void buttonScript_Click(object sender, EventArgs e)
        {
            // Uses the shared dialog with whatever filter and folder a previous handler left set.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            int rc = ZentaLin.SqlTools.ExecuteScript(m_GSM, openFileDialog1.FileName);
            // A nonnegative result is incremented before it is shown, so 4 is displayed as 5
            // lines; negative results are shown unchanged, with ErrorMsg appended in every case.
            if (rc >= 0) rc++;
            MessageBox.Show("Execution de " + rc.ToString() + " lignes OK"+"\r\n"+ m_GSM.ErrorMsg);
        }
        //--------------------------------------------------------------------
        private void MyLoad(ComboBox CB, string FileName)
        {
            // Fills the combo box with the .req file names found in REQ_DIR and clears its text.
            CB.Items.Clear();
            List<string> L = FendatraFile.DirToList(REQ_DIR, "*.req", false);
            foreach (string S in L) CB.Items.Add(S);
            CB.Text = "";
        }
        //--------------------------------------------------------------------
        private void UserControlSQL_Load(object sender, EventArgs e)
        {
            // Restores the history, shows the Pareto button only if the DIVERS/PARETO setting is
            // on, hides the connection toggle when no Batigest path is configured, and keeps the
            // connection combo hidden until ConnectionBATIGEST reveals it.
            Tools.LoadComboBox2(comboBoxFileReq, FILE_COMBO_REQ, false);
            buttonPareto.Visible = CConfig.GetBoolValue("DIVERS", "PARETO", 0);
            if (CConfig.Batigest == null) buttonConnexion.Visible = false;
            comboBoxConnection.Visible = false;
            SetText();
        }
        //--------------------------------------------------------------------
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxRequest.Text = comboBoxFileReq.Text;
        }
        //--------------------------------------------------------------------
        private void SetText()
        {
            // The designer captions are French; other languages replace them and add tooltips from
            // Local's numbered texts.
            if (!Local.French())
            {
                buttonOpen.Text    = Local.Text(41);
                buttonRequest.Text = Local.Text(99);
                buttonClear.Text   = Local.Text(230);
                buttonSave.Text    = Local.Text(244);
                TP.SetToolTip(buttonOpen, Local.Text(50));
                TP.SetToolTip(buttonRequest, Local.Text(186));
                TP.SetToolTip(buttonClear, Local.Text(243));
                TP.SetToolTip(buttonSave, Local.Text(247));
                checkBoxSum.Text = Local.Text(248);
            }
        }
        //--------------------------------------------------------------------
        private string BatigestMove(string arg1, string arg2, string Reference, decimal Qty)
        {
            // Builds an INSERT into ElementMvtStock with a fixed date literal, a PA of 0.01, Info
            // 'Info' and Suivi 0. arg1 must supply the TypeMvt and Provenance values followed by a
            // trailing comma, and arg2 the TypeOrigine, Origine and Destination values. Only
            // Reference has its quotes doubled. Qty is formatted with the current culture.
            string S = "INSERT INTO ElementMvtStock(CodeElem, TypeMvt, Provenance,`Date`, Quantite, PA, TypeOrigine, Origine, Destination, Info, Suivi)";
            S += " VALUES('"+(Reference ?? "").Replace("'", "''")+"',";
            S += arg1;
            S += "'21/09/2020', ";
            S += Qty.ToString();
            S += ", 0.01,";
            S += arg2;
            S += ",'Info',0)";
            return S;
        }
        //--------------------------------------------------------------------
        private void ConnectionBATIGEST()
        {
            // Points m_GSM at the Jet 4.0 file named in the configuration, loads a default query
            // and shows the movement-template combo. The count check fills its two choices only on
            // the first switch.
            if (CConfig.Batigest == null) return;
            string CS = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = '" + CConfig.Batigest + "'";
            m_GSM.SetConnexionString(CS);
            buttonConnexion.Text = CS;
            textBoxRequest.Text = "SELECT * FROM ElementMvtStock ORDER by NumLig DESC";
            comboBoxConnection.Visible = true;
            buttonConnexion.Text = "Requests";
            if (comboBoxConnection.Items.Count == 0)
            {
                comboBoxConnection.Items.Add("Mag->Stock");
                comboBoxConnection.Items.Add("Stock->");
            }
        }
        //------------------------------------------------------------------------
        private void buttonConnexion_Click(object sender, EventArgs e)
        {
            // The caption records the current mode: "Batigest" means the configured connection is
            // active. Switching sets the caption to "GSM" and, if a template was chosen
            // beforehand, replaces the query with an INSERT built by BatigestMove.
            if (buttonConnexion.Text == "Batigest")
            {
                ConnectionBATIGEST();
                buttonConnexion.Text = "GSM";
                if (comboBoxConnection.Text == "Mag->Stock")
                {
                    string Arg1 = "'I', 'M',";
                    string Arg2 = "'', '', 'TESTCHAN'";
                    textBoxRequest.Text = BatigestMove(Arg1, Arg2, "TESTELEMENT", 1);
                }
                if (comboBoxConnection.Text == "Stock->")
                {
                    string Arg1 = "'S', 'S',";
                    string Arg2 = "'C', 'TESTCHAN', ''";
                    textBoxRequest.Text = BatigestMove(Arg1, Arg2, "TESTELEMENT", 2);
                }
            }
            else
            {
                buttonConnexion.Text = "Batigest";
                // The reverse switch restores the configured connection string and closes m_GSM.
                m_GSM.SetConnexionString(CConfig.Connection);
                textBoxRequest.Text = "SELECT * FROM t_produits";
                m_GSM.Close();
            }
        }
        //--------------------------------------------------------------------
        public void MyResize(Size Mother)
        {
            int w;
            Size = Mother;

            // Example: a parent of 1233×745 gives fields 883 wide, a grid 332 high and the button
            // group at x 993.
            w = Mother.Width - 350;
            comboBoxFileReq.Width = w ;
            textBoxRequest.Width = w;
            dataGridView1.Width = w;
            dataGridView1.Height = Mother.Height / 2 - 40;
            groupBoxButtons.Location = new Point(Mother.Width - 240, 10);
        }
    }
}
