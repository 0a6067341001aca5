/*
 * Shows companies from t_societes joined with t_custom in a workflow grid, tags each row with the
 * action configured for its status, and runs those actions through F_DocumentChoice, either one at
 * a time or in batches. In the other mode the form holds four to-do text boxes that are read from
 * and written to the database. Status and sector filters rebuild the query from m_CmdAll and
 * reload the grid through MyRefreshWorkFlow, which always ends with PrepareGrid and then
 * PrepareActions. m_GP must be set through Set or InitCombos before the form loads. m_AlarmsList
 * links PrepareActions to the "Actions!" button, and the caller reads m_Found and m_CompanyName
 * once the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;
using TaltalixLib;
using ELMERIA;

namespace TALTALIX
{
    public partial class F_Alarms : Form
    {
        /// <summary>
        /// Stores the database helper for the later handlers and fills the status combo with the
        /// distinct statuses. After an Open error the message box is shown, but the fill and Close
        /// calls still run.
        /// </summary>
        public void InitCombos(LibSQL_TALTALIX GP)
        {
            m_GP = GP;
            int err = m_GP.Open();
            if (err != 0) MessageBox.Show("Erreur InitCombos FormAlarms");
            m_GP.FillComboBox2(comboBoxStatuts, "select distinct status from t_societes order by status",true);
            m_GP.Close();
        }
        /// <summary>
        /// Database helper used by every handler, each of which brackets its calls with Open and
        /// Close. FormAlarms_Load uses it without a null test.
        /// </summary>
        LibSQL_TALTALIX m_GP = null;
        /// <summary>
        /// Written only by buttonOpen_Click_1 just before Close, together with m_Found. Any other
        /// way of closing leaves m_Found false, so the caller can tell whether a company was
        /// picked.
        /// </summary>
        public string m_CompanyName = "";
        public bool m_Found = false;
        /// <summary>
        /// Base workflow query: every company, with its custom data when it has some. It already
        /// ends in a WHERE condition, so every filter is appended as " AND ..." and never needs its own WHERE.
        /// </summary>
        string m_CmdAll = "SELECT t_societes.id, nom, status, champ5, champ15, champ16, pays FROM t_societes LEFT JOIN t_custom ON t_societes.id = t_custom.id WHERE t_societes.id > 0";
        int[] m_ColWidth = { 30, 200, 70, 55, 80, 80, 50, 50, 50, 50, 50 };
        /// <summary>
        /// Grid row indices of rows whose action is empty, added in ascending order by
        /// PrepareActions. button3_Click depends on that order. A refresh, sort or removal makes
        /// the indices stale, so PrepareActions runs again after each of these.
        /// </summary>
        List<int> m_AlarmsList = new List<int>();
        /// <summary>
        /// One dialog instance serves every export, so a file name chosen once stays set on it for
        /// the next export from the same form.
        /// </summary>
        System.Windows.Forms.SaveFileDialog openF = new System.Windows.Forms.SaveFileDialog();

        /// <summary>
        /// The calendar is given MyClose as its callback, so closing from the calendar also saves
        /// the to-do list. The grid is bound to bindingSource1 once here, so a refresh only has to
        /// change the source's data.
        /// </summary>
        public F_Alarms()
        {
            InitializeComponent();
            calendarControl1.Init();
            calendarControl1.SetCallBack(this.MyClose);
            dataGridView1.DataSource = bindingSource1;
            ToolTip T1 = FendatraDesign.MyToolTip();
            T1.SetToolTip(this.buttonAction, "Execute manuellement l'action choisie");
            T1.SetToolTip(this.buttonAlarms, "Rafraîchit l'affichage");
            T1.SetToolTip(this.buttonAuto, "Execute automatiquement l'action, imprime et change le statut");
            T1.SetToolTip(this.buttonOpen, "Ouvre la fiche société choisie");
            T1.SetToolTip(this.buttonQuit, "Ferme cette fenêtre");
            T1.SetToolTip(this.buttonStatuts, "Affiche les sociétés ayant ce statut");
         }

        /// <summary>
        /// Close path shared by the calendar callback and button2. The to-do texts are written
        /// before Close, while the text boxes still exist.
        /// </summary>
        void MyClose()
        {
            SaveToDoList();
            this.Close();
        }

        /// <summary>
        /// The grid is handed to the calendar before Init runs, so the calendar is rebuilt from the
        /// new grid.
        /// </summary>
        public void Set(DataGridView DGV)
        {
            calendarControl1.Set(DGV);
            calendarControl1.Init();
        }

        public void Set(LibSQL_TALTALIX GP)
        {
            m_GP = GP;
        }

        public string GetCompanyName()
        {
            // Returns the calendar's copy of the name. buttonOpen_Click_1 writes both copies, so
            // they agree after a company is opened.
            return (calendarControl1.m_CompanyName);
        }

        public void InitCalendar()
        {
            calendarControl1.Init();
        }
        public void SetCalendar (DataTable table)
        {
            calendarControl1.Set(table);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Widths are saved under the key "alarmes", the same key PrepareGrid uses to read them
            // back.
            FendatraGrid.SaveColWidth3(dataGridView1, "alarmes");
            MyClose();
        }

        void PrepareGrid()
        {
            // Fewer than five columns means no result set is bound, so renaming would fail on the
            // missing columns.
            if (dataGridView1.Columns.Count < 5) return;
            dataGridView1.Columns["champ5"].HeaderText = "cotisation";
            dataGridView1.Columns["champ15"].HeaderText = "anniversaire";
            dataGridView1.Columns["champ16"].HeaderText= "PE";
            dataGridView1.Columns["pays"].HeaderText = "secteur";
            // The query returns seven columns, so the unbound "action" column is added once to
            // make eight. MyRefreshWorkFlow clears the columns, so after each reload the count is
            // back to 7 and the column is added again.
            if (dataGridView1.Columns.Count < 8) dataGridView1.Columns.Add("action", "action");
            FendatraGrid.LoadColWidth2(dataGridView1, "TEMP\\yodagrids.txt", "alarmes");
        }

        public void PrepareActions()
        {
            m_AlarmsList.Clear();
            int max = dataGridView1.Rows.Count;
            for (int i = 0; i<max; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                if (row == null) break;
                Object status = row.Cells["status"].Value;
                // A null status value ends the scan early, while a DBNull status returns at once,
                // leaving labelMessage and the earlier count unchanged.
                if (status == null) break;
                if (status is System.DBNull) return;
                string statut = status.ToString();
                string nom = row.Cells[4].Value.ToString();
                status = row.Cells["pays"].Value;
                // The action of a status is read from GSM.ini [WORKFLOW] (status=action, e.g.
                // "2.Relancer=Mail Relance"); rows with none are the ones "Actions!" removes.
                row.Cells["action"].Value = CConfigTALTALIX.GetValue("WORKFLOW", statut, "");
                if (row.Cells["action"].Value.ToString() == "") m_AlarmsList.Add(i);
            };
            // The label counts rows that kept an action. For example, 12 rows of which 3 have no
            // action give "9 actions".
            int rest = max - m_AlarmsList.Count;
            string msg = rest.ToString() + " actions";
            this.labelMessage.Text = msg;
        }

        public void MyRefreshWorkFlow(string Cmd )
        {
            // Old columns are dropped before rebinding so a new result set does not mix with the
            // previous layout. If the load fails, the error is shown and the binding source is not
            // given a new table.
            // Unbound first and bound again below: under Mono the grid whose columns were cleared
            // does not build them again from the binding source.
            dataGridView1.DataSource = null;
            dataGridView1.Columns.Clear();

            DataTable table = new DataTable();
            int rc = m_GP.LoadTable1(Cmd, table);
            if (rc != 0)
            {
                System.Windows.Forms.MessageBox.Show(m_GP.ErrorMsg);
                return;
            }
            else bindingSource1.DataSource = table;
            dataGridView1.DataSource = bindingSource1;
            PrepareGrid();
            PrepareActions();
        }
        private void buttonAlarms_Click(object sender, EventArgs e)
        {
            MyRefreshWorkFlow(this.m_CmdAll);
        }

        /// <summary>
        /// Opens the document dialog modally for this company id and action, and returns its Error
        /// once the user has closed it. The dialog is disposed before returning.
        /// </summary>
        int Action (string action, int ID)
        {
            F_DocumentChoice Choice = new F_DocumentChoice();
            Choice.SetFileNameFormat(CConfigTALTALIX.Custom.NONE);
            Choice.InitForAction(false, ID, action);
            Choice.ShowDialog();
            int error = Choice.Error;
            Choice.Dispose();
            return error;
        }
        /// <summary>
        /// Same setup as Action, but Execute runs without showing the dialog. A non-zero error from
        /// the document step returns before the database is opened.
        /// </summary>
        int ActionAuto(string action, int ID)
        {
            F_DocumentChoice Choice = new F_DocumentChoice();
            Choice.SetFileNameFormat(CConfigTALTALIX.Custom.NONE);
            Choice.InitForAction(false, ID, action);
            Choice.Execute();
            int error = Choice.Error;
            Choice.Dispose();
            if (error != 0) return error;
            error = m_GP.Open();
            if (error != 0) return error;
            string f = null;
            if (f != null)
            {
                error = m_GP.SetStatus(ID, f);
                if (error != 0) MessageBox.Show("Erreur à l'écriture du nouveau statut: " + m_GP.ErrorMsg);
            }
            m_GP.Close();
            return error;
        }

        private void FormAlarms_Load(object sender, EventArgs e)
        {
            int err = m_GP.Open();
            // The four texts are read only when Open succeeded. Otherwise the boxes keep their
            // empty designer text, and Close still runs.
            if (err == 0) this.textBoxTodo1.Text = m_GP.GetToDo(1);
            if (err == 0) this.textBoxTodo2.Text = m_GP.GetToDo(2);
            if (err == 0) this.textBoxTodo3.Text = m_GP.GetToDo(3);
            if (err == 0) this.textBoxTodo4.Text = m_GP.GetToDo(4);
            m_GP.Close();

            // WorkFlow mode shows only the workflow tab and hides the to-do tab; otherwise only
            // the to-do tab remains. The grid query and filter combos are loaded only in WorkFlow
            // mode. The workflow tab is selected before the to-do tab goes, so that it shows
            // (under Mono the page left in place of a removed selected page stays hidden).
            if (CConfigTALTALIX.WorkFlow) this.tabControl1.SelectedTab = tabPageWorkFlow;
            if (CConfigTALTALIX.WorkFlow) this.tabControl1.TabPages.Remove(tabPageList);
            if (!CConfigTALTALIX.WorkFlow) this.tabControl1.TabPages.Remove(tabPageWorkFlow);
            else
            {
                MyRefreshWorkFlow(this.m_CmdAll);
                this.comboBoxLogic.Text = "";
                // The blank entry stands for no combination. The filter buttons compare the text
                // only with "ET" and "HORS", so any other value applies a single filter.
                this.comboBoxLogic.Items.Add("  ");
                this.comboBoxLogic.Items.Add("ET");
                this.comboBoxLogic.Items.Add("HORS");
                err = m_GP.Open();
                if (err != 0) MessageBox.Show("Erreur FormAlarms_Load");
                m_GP.FillComboBox2(comboBoxStatuts, "select distinct status from t_societes order by status", true);
                m_GP.FillComboBox2(comboBoxSecteur, "select distinct pays from t_societes order by pays", true);
                m_GP.Close();
            }
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int col = e.ColumnIndex;
            // Only column 2 reaches the row test, and neither branch changes the painting, so
            // every cell is painted the default way.
            if (col != 2) return;
            int row = e.RowIndex;
            if (row == -1)
            {
            }
        }

        /// <summary>
        /// Gives the form and both tab pages the window colour, and flat white-on-ColB styling to
        /// buttons. Only direct children of the two pages and of the calendar are visited, so
        /// buttons nested deeper keep their style.
        /// </summary>
        public void SetColors(Color ColW, Color ColB)
        {
            this.BackColor = ColW;
            this.tabPageList.BackColor = ColW;
            this.tabPageWorkFlow.BackColor = ColW;
            foreach (Control c in tabPageList.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    b.FlatStyle = FlatStyle.Flat;
                    b.BackColor = ColB;
                    b.ForeColor = Color.White;
                }
            }
            foreach (Control c in calendarControl1.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    b.FlatStyle = FlatStyle.Flat;
                    b.BackColor = ColB;
                    b.ForeColor = Color.White;
                }
            }
            foreach (Control c in tabPageWorkFlow.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    b.FlatStyle = FlatStyle.Flat;
                    b.BackColor = ColB;
                    b.ForeColor = Color.White;
                }
            }
        }

        private void buttonOpen_Click_1(object sender, EventArgs e)
        {
            DataGridViewRow row = TelneRo.DGV.DGV_GetSelectedRow(dataGridView1);
            if (row == null)
            {
                MessageBox.Show("Sélectionnez une ligne en cliquant à gauche");
                return;
            }
            // Column 1 is "nom" in the query's column order. The name is stored in both places
            // before closing, so the caller can open that company.
            string name = (string)row.Cells[1].Value;
            this.m_CompanyName = name;
            m_Found = true;
            calendarControl1.m_CompanyName = name;
            this.Close();
        }

        private void buttonAction_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = TelneRo.DGV.DGV_GetSelectedRow(dataGridView1);
            if (row == null)
            {
                MessageBox.Show("Chosisisez une ligne");
                return;
            }
            // The casts expect the unbound "action" column to hold a string and "id" to hold an
            // int from the query.
            string action = (string)row.Cells["action"].Value;
            string nom = (string)row.Cells[1].Value;
            int ID = (int)row.Cells["id"].Value;
            Action(action, ID);
        }
        void ActionAuto(DataGridViewRow row, bool Verbose)
        {
            if (row == null)
            {
                MessageBox.Show("Choisissez une ligne");
                return;
            }
            string action = (string)row.Cells["action"].Value;
            string nom = (string)row.Cells["nom"].Value;
            int ID = (int)row.Cells["id"].Value;
            string s = (string)row.Cells["pays"].Value;
            // Verbose asks for confirmation naming the action and the company. The batch path
            // passes false, so many rows run without questions.
            if (Verbose)
            {
                bool res = Local.MyQuestion(this, "Voulez-vous faire " + action + " pour " + nom + " ? ");
                if (res == false) return;
            }
            ActionAuto(action, ID);
        }

        private void buttonAuto_Click(object sender, EventArgs e)
        {
            // One selected row takes the confirmed path and several rows take the silent path. ctn
            // counts every row handed to ActionAuto. With no rows selected, only the refresh below
            // runs.
            if (dataGridView1.SelectedRows.Count == 1)
            {
                DataGridViewRow row = TelneRo.DGV.DGV_GetSelectedRow(dataGridView1);
                ActionAuto(row, true);
            }

            if (dataGridView1.SelectedRows.Count > 1)
            {
                int ctn = 0;
                for (int k =0; k< dataGridView1.SelectedRows.Count; k++)
                {
                    DataGridViewRow row = dataGridView1.SelectedRows[k];
                    ActionAuto(row, false);
                    ctn = ctn + 1;
                }
                MessageBox.Show(ctn.ToString() + " actions ont été executées avec succès");
            }
            // Reloads with the unfiltered query, so the status and sector filters are dropped
            // after each automatic action.
            MyRefreshWorkFlow(this.m_CmdAll);

        }

        /// <summary>
        /// Doubles single quotes so the value fits inside the '...' literal; for example, O'Neil
        /// becomes O''Neil. Null becomes an empty string.
        /// </summary>
        static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void CombinedSearchAND()
        {
            // Each non-empty combo adds one condition to the base query. For example, status
            // "2.Relancer" with sector "Nord" gives "... WHERE t_societes.id > 0 AND status=
            // '2.Relancer' AND pays= 'Nord'".
            string Command = m_CmdAll;
            if (TelneRo.Tools.IsValidString(this.comboBoxStatuts.Text))
                Command = Command + " AND status= '" + SqlQuote(comboBoxStatuts.Text) + "'";
            if (TelneRo.Tools.IsValidString(this.comboBoxSecteur.Text))
                Command = Command + " AND pays= '" + SqlQuote(comboBoxSecteur.Text) + "'";
            MyRefreshWorkFlow(Command);
        }

        private void CombinedSearchNOT()
        {
            // Same as CombinedSearchAND except that the sector is excluded. In SQL, rows whose
            // pays is NULL match neither pays= nor NOT pays=, so they are left out as well.
            string Command = m_CmdAll;
            if (TelneRo.Tools.IsValidString(this.comboBoxStatuts.Text))
                Command = Command + " AND status= '" + SqlQuote(comboBoxStatuts.Text) + "'";
            if (TelneRo.Tools.IsValidString(this.comboBoxSecteur.Text))
                Command = Command + " AND NOT pays= '" + SqlQuote(comboBoxSecteur.Text) + "'";
            MyRefreshWorkFlow(Command);
        }

        private void buttonStatuts_Click(object sender, EventArgs e)
        {
            // With ET or HORS, both combos are applied whichever button was clicked. Otherwise
            // only the status filter is used.
            if (comboBoxLogic.Text == "ET") { CombinedSearchAND();}
            else if (comboBoxLogic.Text == "HORS") { CombinedSearchNOT(); }
            else
            {
                string Command = m_CmdAll;
                if (TelneRo.Tools.IsValidString(this.comboBoxStatuts.Text))
                    Command = Command + " AND status= '" + SqlQuote(comboBoxStatuts.Text) + "'";
                MyRefreshWorkFlow(Command);
            }
        }

        private void buttonSecteur_Click(object sender, EventArgs e)
        {
            // Mirrors buttonStatuts_Click, but the single filter here is the sector.
            if (comboBoxLogic.Text == "ET") { CombinedSearchAND(); }
            else if (comboBoxLogic.Text == "HORS") { CombinedSearchNOT(); }
            else
            {
                string Command = m_CmdAll;
                if (TelneRo.Tools.IsValidString(this.comboBoxSecteur.Text))
                    Command = Command + " AND pays= '" + SqlQuote(comboBoxSecteur.Text) + "'";
                MyRefreshWorkFlow(Command);
            }
        }

        private void comboBoxStatuts_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void comboBoxStatuts_SelectedValueChanged(object sender, EventArgs e)
        {
                       
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            openF.Filter = "fichier csv (*.csv)|*.csv|All Files|*.*";
            DialogResult result = openF.ShowDialog();

            // A cancelled dialog writes nothing. Otherwise the displayed grid, including the
            // action column, is written as ';'-separated CSV.
            if (result != DialogResult.OK)
                return;

            TelneRo.DGV.ExportCSV(openF.FileName, dataGridView1, false, ';');
        }

        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so m_AlarmsList indices and the label are recomputed to
            // match the new order.
            PrepareActions();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            MyClose();
        }

        private void buttonEnregistrer_Click(object sender, EventArgs e)
        {
            SaveToDoList();
        }

        void SaveToDoList()
        {
            m_GP.Open();
            // The four slots are updated in order, and the first failure skips the rest. After a
            // failure, and if the user agrees, the table is created and the four texts are
            // inserted, but only when creation returned 0.
            int err = m_GP.UpdateToDo(1, this.textBoxTodo1.Text);
            if (err == 0) err = m_GP.UpdateToDo(2, this.textBoxTodo2.Text);
            if (err == 0) err = m_GP.UpdateToDo(3, this.textBoxTodo3.Text);
            if (err == 0) err = m_GP.UpdateToDo(4, this.textBoxTodo4.Text);
            
            if (err != 0) {
                MessageBox.Show("Impossible de sauvegarde la liste\r\n" + m_GP.ErrorMsg);
                bool res = Local.MyQuestion(this, "Voulez-vous créer la table To Do ?");
                if (res != false)
                {
                    err = m_GP.CreateTableToDo();
                    if (err == 0) m_GP.InsertToDo(1, this.textBoxTodo1.Text);
                    if (err == 0) m_GP.InsertToDo(2, this.textBoxTodo2.Text);
                    if (err == 0) m_GP.InsertToDo(3, this.textBoxTodo3.Text);
                    if (err == 0) m_GP.InsertToDo(4, this.textBoxTodo4.Text);
                }
            }
            m_GP.Close();
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Only the first box ("Important et Urgent") is copied.
            Clipboard.Clear();
            Clipboard.SetText(this.textBoxTodo1.Text);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Prints the four quadrants in turn, each as a Huge date and title followed by its
            // text in Normal size.
            CLinePrinter P = new CLinePrinter("jhkjh", "ljkjlkj");
            P.SetSize(CLinePrinter.FontSize.Huge);
            P.AddLine(DateTime.Now.ToLongDateString());
            P.AddLine("Important et Urgent");
            P.SetSize(CLinePrinter.FontSize.Normal);
            P.AddLine(this.textBoxTodo1.Text);
            P.SetSize(CLinePrinter.FontSize.Huge);
            P.AddLine(DateTime.Now.ToLongDateString());
            P.AddLine("Important et pas Urgent");
            P.SetSize(CLinePrinter.FontSize.Normal);
            P.AddLine(this.textBoxTodo2.Text);
            P.SetSize(CLinePrinter.FontSize.Huge);
            P.AddLine(DateTime.Now.ToLongDateString());
            P.AddLine("Pas Important et Urgent");
            P.SetSize(CLinePrinter.FontSize.Normal);
            P.AddLine(this.textBoxTodo3.Text);
            P.SetSize(CLinePrinter.FontSize.Huge);
            P.AddLine(DateTime.Now.ToLongDateString());
            P.AddLine("Pas Important et pas Urgent");
            P.SetSize(CLinePrinter.FontSize.Normal);
            P.AddLine(this.textBoxTodo4.Text);
            P.Print();
            P.Dispose();
       }

        private void button3_Click(object sender, EventArgs e)
        {
            int max = m_AlarmsList.Count;
            // Rows are removed from the end backward so that earlier indices stay valid. With
            // [2,5], row 5 goes first, then row 2; removing 2 first would shift row 5 to index 4.
            for (int i = max - 1; i >= 0; i--)
            {
                int k = m_AlarmsList[i];
                if (dataGridView1.Rows[k] != null)
                    bindingSource1.RemoveAt(k);
            }
            // Rebuilds m_AlarmsList and the label from the rows that remain.
            PrepareActions();
        }

       
    }
}
