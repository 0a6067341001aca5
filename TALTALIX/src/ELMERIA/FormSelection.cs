/*
 * Builds SQL selections over the companies table, runs them into a grid and exports the rows as
 * CSV. A request is either typed freely or, when the Auto box is checked, rebuilt by BuildRequest
 * from the filter controls each time a checkbox list selection changes or a search starts.
 * buttonSearch_Click may widen the request with contact mails, then hands it to RefreshFromDB,
 * which fills the grid through bindingSource1 and updates the row count. Successful requests go
 * into a history combo of at most 30 entries, saved to a text file. Requests can also be saved to
 * and opened from .req files in the REQUETE folder, and a double-click on a row opens that company
 * in FormContact.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZentaLin;
using BeldaTro;
using TelneRo;
using TaltalixLib;
using System.Drawing;

namespace ELMERIA
{
    public partial class FormSelection : Form
    {
        /// <summary>
        /// Session settings, opened on gsm.ini in FormSelection_Load before any value is read from
        /// it.
        /// </summary>
        CSession MySession = new CSession();
        /// <summary>
        /// Database access object shared by every query in the form; FillMyList opens and closes it
        /// around each list load.
        /// </summary>
        LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        const string DB_FILE = ".\\gsm.ini";
        /// <summary>
        /// History file of past requests, relative to the working directory, read at load and
        /// rewritten after each successful search.
        /// </summary>
        const string FILE_COMBO_REQ = @"TEMP\Requests.txt";
        string m_DefaultLoadRequest = "SELECT * from t_societes ";
        /// <summary>
        /// Replaced in FormSelection_Load by the REQUETE folder under the current directory.
        /// </summary>
        string REQ_DIR = ".";
        /// <summary>
        /// Set to 4 at load, which keeps the Produit controls out of the hide step there.
        /// </summary>
        int m_Customized = 0;
        /// <summary>
        /// Last request text built, loaded or defaulted; BuildRequest writes it and copies it into
        /// textBoxRequest.
        /// </summary>
        string m_LastReq = "";

        public FormSelection()
        {
            InitializeComponent();


        }

        private void FormSelection_Load(object sender, EventArgs e)
        {
            // Save and open dialogs start here, and both create the folder if it is missing.
            REQ_DIR = Environment.CurrentDirectory + @"\REQUETE";
            MySession.Open(DB_FILE);
            m_Customized = 4;

            // The CA checkbox label comes from the settings file, with "ca" when the key is
            // absent.
            checkBoxCA.Text = MySession.GetValue("SOCIETES", "COL_CA", "ca");

            if (m_Customized < 2)
            {
                checkBoxProduit.Visible = false;
                listBoxProduit.Visible = false;
            }

            m_LastReq = m_DefaultLoadRequest;
            dataGridView1.DataSource = bindingSource1;
            CConfigTALTALIX.ChangeAppearance(this);
            m_GP.SetTaltalixConnection(null);
            textBoxRequest.Text = m_LastReq;
            // Setting Checked raises checkBoxComma_CheckedChanged, which writes the same value
            // straight back.
            checkBoxComma.Checked = Persistant2.GetBool("CB_SQL_Comma.txt");
            FendatraCombo.LoadComboBox2(comboBoxFileReq, FILE_COMBO_REQ, false);

            Width = 1050;
            Height = 650;
            // Size is set first so the minimum size becomes 1050 by 650.
            MinimumSize = this.Size;
            // The designer leaves Auto unchecked, so the filter group starts hidden.
            groupBox1.Visible = checkBoxRequeteAuto.Checked;

        }

        /// <summary>
        /// Runs Cmd into a new table bound to the grid; answers 0 on success, 1 if the first load
        /// fails and 2 if the second does, after showing the error through m_GP.Error.
        /// </summary>
        private int RefreshFromDB(string Cmd)
        {
            DataTable dt = new DataTable();

            // Load the datasource columns
            int Ret = m_GP.LoadTable1(Cmd, dt);
            bindingSource1.DataSource = dt;
            // Bound again: under Mono a grid does not take the columns of a new data source given
            // to its BindingSource.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = bindingSource1;
            if (Ret > 0)
            {
                m_GP.Error(Ret);
                return 1;
            }

            
            // Fill the DataSource with the request result
            Ret = m_GP.LoadTable1(Cmd, (DataTable)bindingSource1.DataSource);
            if (Ret > 0)
            {
                m_GP.Error(Ret);
                return 2;
            }
            // Column 0 is only touched when the result has columns, since an empty result has none
            // to index.
            int Count = dataGridView1.Columns.Count;
            dataGridView1.Update();
            dataGridView1.Refresh();
            if (Count > 0) dataGridView1.Columns[0].ReadOnly = true;

            // dt is the table held by bindingSource1, so this counts the rows the grid shows.
            labelCount.Text = dt.Rows.Count.ToString();
 
            return 0;
        }

        /// <summary>
        /// Replaces the items of myList with the values returned by Req, reading at most 1000 of
        /// them.
        /// </summary>
        private void FillMyList(ListBox myList, string Req)
        {

            m_GP.Open(null);
            myList.Items.Clear();
            object[] myArray = new object[1000];
            int Ret = m_GP.ExecuteReader(Req, myArray, 1000);
            if (Ret > 0)
            {
                MessageBox.Show(m_GP.ErrorMsg);
                return;
            }

            

            // Reading stops at the first null slot; values that are neither string nor int are
            // skipped, and ints are stored as text so GetSelectionString can read every item as a
            // string.
            for (int I = 0; I < myArray.Length; I++)
            {
                if (myArray[I] == null)
                {
                    break;
                }
                if (myArray[I] is string) myList.Items.Add((string)myArray[I]);
                if (myArray[I] is int) myList.Items.Add(myArray[I].ToString());
            }
            m_GP.Close();
        }

        /// <summary>
        /// Shows or hides all four postal code prefix boxes together with their labels.
        /// </summary>
        private void checkBoxCode_CheckedChanged_1(object sender, EventArgs e)
        {
            labelCP1.Visible = checkBoxCode.Checked;
            textBoxCP1.Visible = checkBoxCode.Checked;
            labelCP2.Visible = checkBoxCode.Checked;
            textBoxCP2.Visible = checkBoxCode.Checked;
            labelCP3.Visible = checkBoxCode.Checked;
            textBoxCP3.Visible = checkBoxCode.Checked;
            labelCP4.Visible = checkBoxCode.Checked;
            textBoxCP4.Visible = checkBoxCode.Checked;
        }


        private void checkBoxStatut_CheckedChanged(object sender, EventArgs e)
        {
            listBoxStatut.Visible = checkBoxStatut.Checked;
            // The list is reloaded from the database each time the box is checked, which clears
            // any earlier selection.
            if (checkBoxStatut.Checked) FillMyList(listBoxStatut, "select distinct status from t_societes");
        }

        private void checkBoxPoste_CheckedChanged(object sender, EventArgs e)
        {
            listBoxProduit.Visible = checkBoxProduit.Checked;
            if (checkBoxProduit.Checked) FillMyList(listBoxProduit, "select distinct produit from t_produits");
        }

        private void checkBoxActivity_CheckedChanged(object sender, EventArgs e)
        {
            listBoxActivity.Visible = checkBoxActivity.Checked;
            if (checkBoxActivity.Checked) FillMyList(listBoxActivity, "select distinct activite from t_societes ORDER BY activite");

        }

        private void checkBoxCA_CheckedChanged(object sender, EventArgs e)
        {
            listBoxCA.Visible = checkBoxCA.Checked;
            if (checkBoxCA.Checked) FillMyList(listBoxCA, "select distinct ca from t_societes");
        }

        /// <summary>
        /// Joins the prefix boxes with OR, doubling single quotes; box 1 is always used, and when
        /// it is empty its clause is cp like '%', which matches every non-null cp. For example 75
        /// in box 1 and 92 in box 2 give (cp like '75%') OR (cp like '92%').
        /// </summary>
        private string GetSelectionStringCP()
        {
            string Ret = " (t_societes.cp like '" + textBoxCP1.Text.Replace("'", "''") + "%') ";
            if (Tools.IsValidString(textBoxCP2.Text)) Ret += " OR (t_societes.cp like '" + textBoxCP2.Text.Replace("'", "''") + "%') ";
            if (Tools.IsValidString(textBoxCP3.Text)) Ret += " OR (t_societes.cp like '" + textBoxCP3.Text.Replace("'", "''") + "%') ";
            if (Tools.IsValidString(textBoxCP4.Text)) Ret += " OR (t_societes.cp like '" + textBoxCP4.Text.Replace("'", "''") + "%') ";
            return Ret;
        }

        /// <summary>
        /// Joins the selected items as Field = 'value' with OR; Field status with A and B selected
        /// gives " status = 'A' OR status = 'B'". With nothing selected it returns a single space,
        /// which BuildRequest detects as "( )".
        /// </summary>
        private string GetSelectionString(ListBox lst, string Field)
        {
            string Ret = " ";
            for (int I = 0; I < lst.SelectedIndices.Count; I++)
            {
                int IndexSel = lst.SelectedIndices[I];
                string Item = lst.Items[IndexSel] as string;
                
                // Quotes are doubled so a value such as l'eau becomes 'l''eau' inside the SQL
                // literal.
                Ret += Field + " = '" + (Item ?? "").Replace("'", "''") + "'";
                if (I < lst.SelectedIndices.Count-1) Ret += " OR ";
            }

            return Ret;
        }

        /// <summary>
        /// Writes m_LastReq from the filter controls: a SUM over t_ventes when Total Ventes is
        /// checked, otherwise a company column list, followed by seven parenthesized conditions
        /// joined by AND, each TRUE when its control is unchecked.
        /// </summary>
        void BuildRequest()
        {
           
            // Requete totalisante
            if (checkBoxTotalSales.Checked) m_LastReq = "SELECT SUM(t_ventes.reel) FROM t_ventes, t_societes" + (checkBoxProduit.Checked ? ", t_produits" : "") + " WHERE t_ventes.id_societe = t_societes.id AND ";
            else
            { 
                m_LastReq = "SELECT t_societes.id, nom, status, adresse, cp, ville, activite";
                if (checkBoxCA.Checked) m_LastReq += ", ca";
                if (checkBoxProduit.Checked) m_LastReq += ", produit";
                m_LastReq += checkBoxProduit.Checked ? " FROM t_societes, t_produits WHERE " : " FROM t_societes WHERE ";
            }
                
            // Joins t_produits, listed in the FROM clause built above, through the WHERE clause.
            if (checkBoxProduit.Checked) m_LastReq += "  (t_societes.id = t_produits.id_societe) AND";
            
            // With only Activité checked and Bar selected, the body reads (TRUE) AND ( activite =
            // 'Bar') followed by five AND (TRUE) groups and the closing semicolon.
            m_LastReq += " (";
            if (checkBoxCode.Checked) m_LastReq += GetSelectionStringCP();
            else m_LastReq += "TRUE";
            m_LastReq += ") AND (";
            if (checkBoxActivity.Checked) m_LastReq += GetSelectionString(listBoxActivity, "activite");
            else m_LastReq += "TRUE";
            m_LastReq += ") AND (";
            if (checkBoxStatut.Checked) m_LastReq += GetSelectionString(listBoxStatut, "status");
            else m_LastReq += "TRUE";
            m_LastReq += ") AND (";
            if (checkBoxCA.Checked) m_LastReq += GetSelectionString(listBoxCA, "ca");
            else m_LastReq += "TRUE";
            m_LastReq += ") AND (";
            if (checkBoxProduit.Checked) m_LastReq += GetSelectionString(listBoxProduit, "produit");
            else m_LastReq += "TRUE";
            m_LastReq += ") AND (";
            if (labelStart.Checked) m_LastReq += " ProchainRV > " + LibSQL.DateToSQL(dateTimePicker1.Value, 'X');
            else m_LastReq += "TRUE";
            m_LastReq += ") AND (";
            if (labelEnd.Checked) m_LastReq += " ProchainRV < " + LibSQL.DateToSQL(dateTimePicker2.Value, 'X');
            else m_LastReq += "TRUE";





            m_LastReq += ");";
            // The message only warns; the request with the empty group is still written to the
            // text box.
            if (m_LastReq.Contains("( )")) MessageBox.Show("Selectionnez un critère ou décochez la liste");
            // Removes the unused groups; the first (TRUE) stays because no AND precedes it, which
            // keeps the WHERE clause valid when every filter is off.
            m_LastReq = m_LastReq.Replace("AND (TRUE)", "");
            textBoxRequest.Text = m_LastReq;
        }

        /// <summary>
        /// In Auto mode the request is rebuilt before running, which overwrites any hand edit or
        /// history entry placed in the text box.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (checkBoxRequeteAuto.Checked) BuildRequest();

            int Ret = 0;
            string myReq = textBoxRequest.Text;
            if (checkBoxEmails.Checked)
            {
                // Drops the last character, the semicolon BuildRequest ends with, so the contact
                // join can be appended after the conditions.
                myReq = myReq.Substring(0, myReq.Length - 1);
                // Qualifies nom with its table once t_contacts joins the FROM clause; every
                // occurrence of the text nom is replaced.
                myReq = myReq.Replace("nom",         "t_societes.nom");
                myReq = myReq.Replace("SELECT ",     "SELECT t_contacts.mail, ");
                myReq = myReq.Replace("FROM t_societes", "FROM t_societes, t_contacts ");
                myReq = myReq.Replace("from t_societes", "from t_societes, t_contacts ");
                if (!myReq.Contains("WHERE")) myReq += " WHERE "; else myReq += " AND ";
                myReq += " (t_contacts.id_societe=t_societes.id)";

            }
            Ret = RefreshFromDB(myReq);
            if (Ret == 0)
            {
                Local.Popup(this, "OK");
                // The history stores the text box content, not the request widened with mails;
                // inserting at 0 and then removing index 30 keeps the 30 newest entries.
                comboBoxFileReq.Items.Insert(0, textBoxRequest.Text);
                if (comboBoxFileReq.Items.Count > 30) comboBoxFileReq.Items.RemoveAt(30);
                Tools.SaveComboBox(comboBoxFileReq, FILE_COMBO_REQ);

            }
        }

        /// <summary>
        /// Writes the request text to a chosen .req file and shows its path without the extension.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
 
            
            if (!Directory.Exists(REQ_DIR)) Directory.CreateDirectory(REQ_DIR);
 
            saveFileDialog1.FileName = "Requete";
            saveFileDialog1.InitialDirectory = REQ_DIR;
            saveFileDialog1.Filter = "fichier requete (*.req)|*.req";
            saveFileDialog1.FilterIndex = 1;

            DialogResult Ret = saveFileDialog1.ShowDialog();
            if (Ret == DialogResult.OK)
            {
                string FileName = saveFileDialog1.FileName;
                try
                {
                    StreamWriter myStream = new StreamWriter(FileName);
                    myStream.Write(textBoxRequest.Text);
                    myStream.Close();
                    labelName.Text = FileName.Replace(".req", ""); ;

                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message);
                }
            }
            // These steps run whether or not the dialog was confirmed, leaving the request box
            // read-only and the filters hidden.
            groupBox1.Visible = false;
            textBoxRequest.ReadOnly = true;
            textBoxRequest.BackColor = this.BackColor;
        }
        /// <summary>
        /// Free true gives an editable request box with Auto off and filters hidden; false gives
        /// the reverse. Setting Auto also raises its CheckedChanged handler, which sets the same
        /// group visibility.
        /// </summary>
        void ConfigRequestBox(bool Free)
        {
            checkBoxRequeteAuto.Checked = !Free;
            groupBox1.Visible = !Free;
            textBoxRequest.ReadOnly = !Free;
        }
        
        private void buttonOuvrir_Click(object sender, EventArgs e)
        {
        
            if (!Directory.Exists(REQ_DIR)) Directory.CreateDirectory(REQ_DIR);
            openFileDialog1.FileName = "Requete";
            openFileDialog1.InitialDirectory = REQ_DIR;
            openFileDialog1.Filter = "fichiers req (*.req)|*.req|tous (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;

            DialogResult Ret = openFileDialog1.ShowDialog();
            if (Ret != DialogResult.OK) return;

            string FileName = openFileDialog1.FileName;
            try
            {
                // Saved requests are written with StreamWriter's default UTF-8 encoding and are
                // read back the same way.
                StreamReader myStream = new StreamReader(FileName, Encoding.UTF8);
                if (myStream != null)
                {
                    m_LastReq = myStream.ReadToEnd();
                    myStream.Close();

                    textBoxRequest.Text = m_LastReq;
                    labelName.Text = FileName.Replace(".req",""); ;
               }
                // Free mode keeps buttonSearch_Click from rebuilding the request, so the loaded
                // text runs as it was saved.
                ConfigRequestBox(true);

 
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }

        }
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonNouvelle_Click(object sender, EventArgs e)
        {
            textBoxRequest.Text = "";
            labelName.Text = "Nouvelle requête";
            ConfigRequestBox(true);

        }

        /// <summary>
        /// Also handles listBoxStatut, which the designer wires to this same method.
        /// </summary>
        private void listBoxProduit_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildRequest();
        }

        private void listBoxActivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildRequest();
        }

        private void listBoxUtilises_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildRequest();
        }

        private void listBoxAchetes_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildRequest();
        }

        /// <summary>
        /// Handles listBoxCA, wired here by the designer.
        /// </summary>
        private void listBoxOrigin_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildRequest();
        }

        /// <summary>
        /// Selected rows are gathered before any removal, since removing inside the index loop
        /// would shift later rows down and skip them. Only the grid rows are removed; no database
        /// call is made here.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> deletedRows = new List<DataGridViewRow>();

            for (int I = 0; I < dataGridView1.Rows.Count; I++)
            {
                DataGridViewRow Row = dataGridView1.Rows[I];
                if (Row.Selected)
                {
                    deletedRows.Add(Row);
                }
            }
            foreach (DataGridViewRow Row in deletedRows)
            {
                dataGridView1.Rows.Remove(Row);
            }
            Local.MsgBox("Adresses supprimées : ", "Deleted adresses : ", deletedRows.Count.ToString());
        }

        /// <summary>
        /// Exports the grid to a chosen CSV file with semicolon separators, optionally converts it
        /// to commas and may open the result.
        /// </summary>
        private void buttonEnregistrer_Click(object sender, EventArgs e)
        {
           

            saveFileDialog1.Filter = "fichier liste (*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 1;

            DialogResult Ret = saveFileDialog1.ShowDialog();
            if (Ret == DialogResult.OK)
            {
                string FileName = saveFileDialog1.FileName;
                int Flag = DGV.DGV_CopyToCSV2(FileName, dataGridView1,true,";");

                // Transforme toutes les virgules du fichier CSV
                // Remplace ; par ,
                // Remplace , par ' '
                if (checkBoxComma.Checked)
                {
                    StreamReader myReader = new StreamReader(FileName);
                    string myTemp = FendatraFile.GetTempName("google") + ".txt";
                    StreamWriter myWriter = new StreamWriter(myTemp);
                    while (!myReader.EndOfStream)
                    {
                        string myLine = myReader.ReadLine();
                        // Commas become spaces before semicolons become commas; in the other order
                        // the new separators would be blanked too. For example Dupont, SA;Paris
                        // becomes Dupont  SA,Paris.
                        myLine = myLine.Replace(',', ' ');
                        myLine = myLine.Replace(';', ',');
                        myWriter.WriteLine(myLine);
                    }
                    myReader.Close(); myWriter.Close();

                    // The converted lines are built in a temporary file and then copied over the
                    // export.
                    File.Copy(myTemp, FileName, true);
                }

                if (Flag != 0) // DGV_CopyToCSV2 answers 0 when written
                {
                    MessageBox.Show("Le fichier " + FileName + " n'a pas pu être crée");
                }
                else
                {
                    MessageBox.Show("Le fichier " + FileName + " a été crée avec succès");
                    if (checkBoxOpen.Checked)
                    {
                        // With the comma format the file opens in Notepad beside the map page;
                        // otherwise the file itself is handed to Tools.Launcher.
                        if (checkBoxComma.Checked) {
                            Tools.Launcher("NotePad.exe", FileName);
                            Tools.Launcher("chrome.exe", "https://www.google.fr/maps/d/?hl=fr");
                        }
                        else Tools.Launcher(FileName, true);
                    }
                }

            }
        }

        void RunEditWindow(FormContact EditForm)
        {
            EditForm.ShowDialog();
        }

        /// <summary>
        /// Opens the company of the selected grid row in a modal FormContact, with the form's
        /// colors; nothing opens when no row is selected.
        /// </summary>
        public void EditCompany()
        {
            FormContact EditForm = new FormContact();
            DataGridViewRow Row = DGV.DGV_GetSelectedRow(dataGridView1);

            if (Row == null) return;
            int Index = Row.Index;
            EditForm.SetColors(this.BackColor, buttonDelete.BackColor);

            // The company id is the int of column 0, or of column 1 after the mail column that the
            // eMails box puts first. A grid without it, such as the sales total, opens nothing.
            int IdCol = dataGridView1.Columns[0].Name == "mail" ? 1 : 0;
            if (!(Row.Cells[IdCol].Value is int)) return;
            EditForm.SetID((int)Row.Cells[IdCol].Value);


            this.RunEditWindow(EditForm);
            CCompany Co = EditForm.FormToCompany();

        }

        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditCompany();
        }

        /// <summary>
        /// Persists the comma export choice, read back in FormSelection_Load.
        /// </summary>
        private void checkBoxComma_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("CB_SQL_Comma.txt", checkBoxComma.Checked);
        }

        /// <summary>
        /// Copies the chosen history entry into the request box; it runs as-is only when Auto is
        /// unchecked.
        /// </summary>
        private void comboBoxFileReq_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxRequest.Text = comboBoxFileReq.Text;
        }

        private void checkBoxRequeteAuto_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Visible = checkBoxRequeteAuto.Checked;
        }

        /// <summary>
        /// Opens and closes the connection only to report the open result through m_GP.Error.
        /// </summary>
        private void DisplayTotalSales(string target)
        {
            int ret = m_GP.Open(null);
            m_GP.Close();
            m_GP.Error(ret);
        }
    }
}
