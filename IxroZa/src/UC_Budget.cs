/*
 * Budget screen comparing each project's stock consumption with its budget. On load it reads the
 * budget settings and period, builds an aggregate SQL query that joins projects to journal
 * movements, loads the result into DGV1 and colours overrun rows red. The Detail button swaps the
 * grid for the movement lines of the selected projects, and m_Detail tells ColorDGV which column
 * layout it is colouring. The alarm view deletes every row with budget left, and the export writes
 * whatever the grid currently shows. Date pickers, checkboxes and the refresh button all reload
 * the data through RefreshAll.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
    public class UC_Budget : TelneRo.UC_Mother
    {
        /// <summary>
        /// Holds the database connection, opened and closed around each query in LoadDGV.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Default project table, replaced by CConfig.BudgetTable in SetConfig.
        /// </summary>
        private string m_TableName = "t_affaires";
        /// <summary>
        /// Journal column whose value must equal the project's Societe for a movement to count.
        /// </summary>
        private string m_FieldNameLogbook = "Affaire";
        private string m_FieldSourceName = "Fax";
        /// <summary>
        /// Both dates stay at DateTime.MinValue until SetDatesFromConfig runs.
        /// </summary>
        private DateTime m_StartDate = new DateTime();
        private DateTime m_EndDate = new DateTime();
        /// <summary>
        /// False while the grid holds the per-project summary, true while it holds movement lines
        /// from RefreshDetail.
        /// </summary>
        private bool m_Detail = false;

        private System.ComponentModel.IContainer components = null;


        //-----------------
        public UC_Budget()
        {
            InitializeComponent();
        }

        //------------------
        private void Init()
        {
            // With budget mode 0, configuration, dates and checkbox defaults are all skipped, but
            // the Load handler still calls RefreshAll afterwards.
            if (CConfig.Budget == 0) return;

            HideForCustom();
            // Setting a checkbox raises its CheckedChanged handler whenever the value changes, and
            // each handler calls RefreshAll.
            checkBoxOut.Checked = true;
            checkBoxBack.Checked = false ;
            m_Detail = false;

            // Configuration must be read before the dates and before the refresh, because both the
            // query and the picker visibility depend on it.
            SetConfig();
            SetDatesFromConfig();
            RefreshAll(null);
        } // Init

        private void HideForCustom()
        {
            // The OBDERO_80 query ignores the entry/return filter and offers no detail, so these
            // controls are hidden for it.
            if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80))
            {
                labelCheckBox.Hide();
                checkBoxOut.Hide();
                checkBoxBack.Hide();
                buttonDetail.Hide();
            }
        }

        //-----------------
        /// <summary>
        /// Set des param du datagridview en fonction du fichier de config
        /// </summary>
        private void SetConfig()
        {
            CConfig.Open(".\\\\GSM.ini");
            m_TableName = CConfig.BudgetTable;
            m_FieldNameLogbook = CConfig.BudgetFieldLogbook;
            m_FieldSourceName = CConfig.BudgetSource;

            // Only budget mode 2 shows the period pickers; every other mode hides them, and the
            // query then always uses the configured dates.
            switch (CConfig.Budget)
            {
                case 2: // Avec periode
                    AllowCalcPeriod(true);
                    break;
                default: //Normal
                    AllowCalcPeriod(false);
                    break;
            }

        } //SetConfig

        private void SetDatesFromConfig()
        {
            try
            {
                // An empty configured date means the current calendar year: for year Y the period
                // is 01/01/Y to 31/12/Y.
                if (CConfig.BudgetStartDate != "") m_StartDate = Tools.DateSQLToSharpFrench(CConfig.BudgetStartDate);
                else m_StartDate = Tools.DateSQLToSharpFrench("01/01/" + DateTime.Now.Year.ToString());
                
                if (CConfig.BudgetEndDate != "") m_EndDate = Tools.DateSQLToSharpFrench(CConfig.BudgetEndDate);
                else m_EndDate = Tools.DateSQLToSharpFrench("31/12/" + DateTime.Now.Year.ToString());
            }
            catch 
            {
                // Any failure while converting a configured date resets both ends to the current
                // calendar year.
                m_StartDate = Tools.DateSQLToSharpFrench("01/01/" + DateTime.Now.Year.ToString());
                m_EndDate = Tools.DateSQLToSharpFrench("31/12/" + DateTime.Now.Year.ToString());
            }

            // Assigning the picker values raises their ValueChanged handlers, which refresh the
            // grid.
            dateTimePickerStart.Value = m_StartDate;
            dateTimePickerEnd.Value = m_EndDate;
        }
        
        
        private string GetStandardRequest()
        {
            //On prend periode des 2 datetimepicker
            if (!dateTimePickerStart.Visible && !dateTimePickerEnd.Visible) SetDatesFromConfig();
            DateTime d1 = dateTimePickerStart.Value.Date;
            // One day is added and the query filters with a strict "<", so the whole end day is
            // included: an end of 31/12 becomes "< 01/01" of the next year.
            DateTime d2 = dateTimePickerEnd.Value.Date.AddDays(1);

            // PTA/PTV
            var sPrixConsoField = "PTA";
            // Purchase totals (PTA) are used when CConfig.PUA is true, otherwise sale totals
            // (PTV).
            if (CConfig.PUA == false)  sPrixConsoField = "PTV";

            // Result columns are, in order, Societe, Consommations, Budget and Budget_restant;
            // ColorDGV and CalcAlarms read them by index 1, 2 and 3.
            string request = "SELECT " + m_TableName + ".Societe, -Round(SUM(t_journal." + sPrixConsoField + "),2) AS Consommations";
            request += ", " + m_TableName + "." + CConfig.BudgetSource + " AS Budget";

            // Budget restant
            if (m_GSM.IsACCESS()) request += ", ROUND(CDbl(" + m_TableName + "." + CConfig.BudgetSource + ") + SUM(t_journal." + sPrixConsoField + "),2) As Budget_restant";
            else request += ", ROUND(CAST(" + m_TableName + "." + CConfig.BudgetSource + " AS DECIMAL) + SUM(t_journal." + sPrixConsoField + "), 2) As Budget_restant";

            request += " FROM " + m_TableName + ", t_journal";

            request += " WHERE t_journal." + m_FieldNameLogbook + " = " + m_TableName + ".Societe";
            // le budget pas vide
            if (m_GSM.IsACCESS()) request += " AND " + m_TableName + "." + CConfig.BudgetSource + " IS NOT NULL";
            else request += " AND " + m_TableName + "." + CConfig.BudgetSource + " IS NOT NULL";

            // Projects with a null or empty budget text are left out, and so are journal lines
            // with an empty project.
            request += " AND " + m_TableName + "." + CConfig.BudgetSource + " <> ''";
            // l'affaire pas vide
            request += " AND t_journal." + m_FieldNameLogbook + " <> ''";

            // Seulement sorties ? 
            request += " AND (";
            if (checkBoxOut.Checked) request += "t_journal.type LIKE 'Sortie%'";
            if (checkBoxOut.Checked && checkBoxBack.Checked) request += " OR ";
            if (checkBoxBack.Checked) request += "t_journal.type LIKE 'Entree%'";
            request += ")";

            // Avec les dates
            request += " AND t_journal.Dates >= " + ZentaLin.LibSQL.DateToSQL(d1, 'X');
            request += " AND t_journal.Dates < " + ZentaLin.LibSQL.DateToSQL(d2, 'X');

            // Le group by
            request += " GROUP BY " + m_TableName + ".Societe";
            request += ", " + m_TableName + "." + CConfig.BudgetSource;
            return request;
        }

        //-----------------
        private string GetMyRequest()
        {
            string request = "";
            switch (CConfig.Custom)
            {
                // This query returns only two columns, so RefreshAll loads it and then stops
                // before setting headers, widths and colours.
                case CConfig.OEM.OBDERO_80:
                    request = "SELECT budgetTotal, affaire  FROM t_budgets a , t_obdero b WHERE a.id_affaire = b.id"; 
                    break;

                default:
                    request = GetStandardRequest();
                    break;
            }
            return request;
        }
        //------------------
        // override the base one in UC_Mother
        public override void RefreshAll(Control Mother = null)
        {
            // When a parent control is given, the control only takes its size and no data is
            // reloaded.
            if (Mother != null) this.Size = Mother.Size;
            else
            {
                // Refresh DGV1
                var request = GetMyRequest();

                int ret = LoadDGV(request);
                if (ret != 0)
                {
                    // DGV1 already holds whatever LoadDGV bound, because LoadDGV binds the table
                    // before returning the code.
                    m_GSM.Error();
                    return;
                }
                else
                {
                    if (DGV1.ColumnCount < 3) return;
                    DGV1.Columns[0].HeaderText = CConfig.BudgetServiceName;

                    //col widths
                    try
                    {
                        DGV1.Columns[0].Width = 200;
                        DGV1.Columns[1].Width = 150;
                        DGV1.Columns[2].Width = 150;  // Budget
                        DGV1.Columns[3].Width = 150;
                    }
                    catch { }

                    // A fresh summary always resets the mode, so colouring uses the summary column
                    // layout.
                    m_Detail = false;
                    ColorDGV();
                }
            }
        }

        //----------------------
        private int LoadDGV(string Req)
        {
            CLog.Trace(Req);

            // Load final Datatable
            DataTable data = new DataTable();

            // The connection is opened and closed around each load, and the table is bound
            // whatever code LoadTable returns; callers treat 0 as success.
            m_GSM.Open(null);

            int ret = m_GSM.LoadTable(Req, data);

            m_GSM.Close();

            DGV1.DataSource = data;

            return ret;

        }

        //----------------------------------
        private void AllowCalcPeriod(bool visible)
        {
            dateTimePickerEnd.Visible = visible;
            dateTimePickerStart.Visible = visible;
            labelEnd.Visible = visible;
            labelStart.Visible = visible;
        }
        
        //-----------------
        /// <summary>
        /// Lance calcul de depassement du budget dans la vue
        /// </summary>
        
        private void CalcAlarms()
        {
            // Reloads the summary first, so the deletion below always starts from the full set of
            // projects.
            RefreshAll();       // Refresh the original view 
            DataTable data = new DataTable();
            data = (DataTable)DGV1.DataSource;
            if (data.Columns.Count < 4) return;
            foreach (DataRow row in data.Rows)
            {
                // Find row with positive Consommation
                decimal consommation = Tools.ConvToDecimal2(row.ItemArray[3].ToString());
                if (consommation > 0)
                    row.Delete();
            }

            DGV1.DataSource = data;
        }

        private void dateTimePickerStart_ValueChanged(object sender, EventArgs e)
        {
            m_StartDate = dateTimePickerStart.Value;
            RefreshAll();
        }

        private void dateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            m_EndDate = dateTimePickerEnd.Value;
            RefreshAll();
        }


        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void buttonAlarm_Click(object sender, EventArgs e)
        {
            CalcAlarms();
        }

        //------------------
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // Output goes to the DOC folder under the working directory, named Budgets_ plus the
            // current date, with ';' as the separator.
            string name = ".//DOC/";
            FendatraFile.CreateDirectoryIfNotExists("DOC");

            name += "Budgets_" + Tools.DateSharpToSQL(DateTime.Now);
            name += ".csv";

            // Exports the grid as it stands, so it can be the summary, the alarm list or the
            // detail lines.
            DGV.ExportCSV(name, DGV1, false, ';');
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Column widths are saved under "Budget" before the question, so they are kept even if
            // the user cancels.
            FendatraGrid.SaveColWidth3(DGV1, "Budget");
            bool accord = Local.MyQuestion2(this, "Voulez-vous quitter l'application ? ", Local.Text(21)); 
            if (accord == false) return;

            Application.Exit();
        }

        //----------------
        /// <summary>
        /// Color rows if No detail mode
        /// If detail, all positive prices are orange, the others are lime
        /// </summary>
        private void ColorDGV()
        {
            // No detail mode: red if more budget used than asked
            if (!m_Detail)
            {
                // Summary rows are red when Consommations (index 1) exceeds Budget (index 2): 1200
                // against 1000 turns red, 800 does not.
                if (DGV1.ColumnCount < 3) return;

                foreach (DataGridViewRow row in DGV1.Rows)
                {

                    DataGridViewCell cell = row.Cells[1];
                    DataGridViewCell cell1 = row.Cells[2];

                    decimal buTotal = Tools.ConvToDecimal2(cell.Value.ToString());
                    decimal funded = Tools.ConvToDecimal2(cell1.Value.ToString());

                    if (buTotal > funded)
                        row.DefaultCellStyle.BackColor = Color.Red;
                }
            }
            // Detail mode: if prix > 0 : orange
            else
            {
                foreach (DataGridViewRow row in DGV1.Rows)
                {
                    // Index 4 is the Consommation column of the detail query (Mouvement negated):
                    // positive values turn orange, zero or negative turn lime.
                    decimal prix = Tools.ConvToDecimal2(row.Cells[4].Value.ToString());
                    if (prix > 0)
                        row.DefaultCellStyle.BackColor = Color.Orange;
                    else
                        row.DefaultCellStyle.BackColor = Color.Lime;
                }
            }
           
        }

        //-----------------------
        private void dataGridViewBudgets_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        //--------------
        private void UserControlBudget_Load(object sender, EventArgs e)
        {
            // The connection must be set before Init, because Init already loads data.
            m_GSM.SetDefaultConnection();
            Init();
            // Sizing reads Parent, so the control must be inside a container by the time it loads.
            this.Height = Parent.Height-15;
            DGV1.Height = this.Height-110;
            RefreshAll();
            
        }

        //-------------  When budget Simple

        private void checkBoxOut_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the last box checks the other one, which raises that box's handler and
            // its own refresh as well.
            if ( checkBoxOut.Checked == false  && checkBoxBack.Checked == false) checkBoxBack.Checked = true; 
            RefreshAll();
        }

        private void checkBoxBack_CheckedChanged(object sender, EventArgs e)
        {
            if ( checkBoxOut.Checked == false  && checkBoxBack.Checked == false) checkBoxOut.Checked = true; 
            RefreshAll();
        }
        //-----------------
        /// <summary>
        /// Refresh detail of logbooks (prices)
        /// </summary>
        private void buttonDetail_Click(object sender, EventArgs e)
        {
            if (DGV1.SelectedRows.Count == 0)
            {
                MessageBox.Show("Veuillez selectionner au moins une ligne à gauche");
                return;
            }

            List<string> affaires = new List<string>();
            
            foreach(DataGridViewRow row in DGV1.SelectedRows)
            {
                // Column 0 is the project name in both the summary and the detail layouts, so a
                // selection from either works.
                affaires.Add(row.Cells[0].Value.ToString());
            }

            RefreshDetail(affaires);
        }
        
        
        /// <summary>
        /// Detail of affaire(s) in list 
        /// </summary>
        /// <param name="affaires"></param>
        private void RefreshDetail(List<string> affaires)
        {
            bool bOk = true;
            //Dates
            string d1 = dateTimePickerStart.Value.ToString("yyyy-MM-dd");

            DateTime d = dateTimePickerEnd.Value;   // Need local dt for easy change date
            d = d.AddDays(1);
            string d2 = d.ToString("yyyy-MM-dd");
            
            // Builf request
            string request = "SELECT Affaire, Dates, Reference, Designation, Mouvement * -1 AS Consommation, PTA * -1 AS PTA, PTV * -1 AS PTV";
            request += " FROM t_journal";
            request += " WHERE (";
            foreach (string affaire in affaires)
            {
                // The first project gets no leading OR; later ones are joined with OR inside the
                // parentheses.
                if (bOk) bOk = false;
                else request += " OR";
                // Quotes are doubled so that a project name containing an apostrophe stays one SQL
                // string.
                request += " Affaire='" + affaire.Replace("'", "''") + "'";
            }
            request += ")";

            // Seulement sorties ? 
            request += " AND (";
            if (checkBoxOut.Checked) request += "t_journal.type LIKE 'Sortie%'";
            if (checkBoxOut.Checked && checkBoxBack.Checked) request += " OR ";
            if (checkBoxBack.Checked) request += "t_journal.type LIKE 'Entree%'";
            request += ")";

            // Avec les dates
            request += " AND t_journal.Dates >= " + ZentaLin.LibSQL.DateToSQL(dateTimePickerStart.Value.Date, 'X');
            request += " AND t_journal.Dates < " + ZentaLin.LibSQL.DateToSQL(d.Date, 'X');

            request += " ORDER BY Affaire, Dates";

            int ret = LoadDGV(request);
            if (ret != 0)
            {
                m_GSM.Error();
                return;
            }
            // Switching to detail mode makes ColorDGV and sorting use the detail layout until the
            // next RefreshAll resets it.
            m_Detail = true;        // F_MAin refresh will be sifferent
            ColorDGV();     // according to mode detail
        }

        // DGV sorted
        private void DGV1_Sorted(object sender, EventArgs e)
        {
            // Row colours are set on each DataGridViewRow, so they are recomputed after sorting to
            // match the rows now shown.
            ColorDGV();
        }

        #region Code généré par Window form
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, then lets the base class dispose the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.labelStart = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonAlarm = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.labelCheckBox = new System.Windows.Forms.Label();
            this.checkBoxOut = new System.Windows.Forms.CheckBox();
            this.checkBoxBack = new System.Windows.Forms.CheckBox();
            this.buttonDetail = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelDates = new System.Windows.Forms.Panel();
            this.panelDGV = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelDates.SuspendLayout();
            this.panelDGV.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Location = new System.Drawing.Point(87, 13);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(217, 27);
            this.dateTimePickerStart.TabIndex = 0;
            this.dateTimePickerStart.Visible = false;
            this.dateTimePickerStart.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV1.Location = new System.Drawing.Point(13, 0);
            this.DGV1.Margin = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowHeadersWidth = 51;
            this.DGV1.RowTemplate.Height = 24;
            this.DGV1.Size = new System.Drawing.Size(1823, 1080);
            this.DGV1.TabIndex = 1;
            this.DGV1.Sorted += new System.EventHandler(this.DGV1_Sorted);
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Location = new System.Drawing.Point(387, 13);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(245, 27);
            this.dateTimePickerEnd.TabIndex = 2;
            this.dateTimePickerEnd.Visible = false;
            this.dateTimePickerEnd.ValueChanged += new System.EventHandler(this.dateTimePickerEnd_ValueChanged);
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(19, 16);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(63, 21);
            this.labelStart.TabIndex = 3;
            this.labelStart.Text = "Début";
            this.labelStart.Visible = false;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(343, 16);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(31, 21);
            this.labelEnd.TabIndex = 4;
            this.labelEnd.Text = "Fin";
            this.labelEnd.Visible = false;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(25, 17);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(108, 46);
            this.buttonRefresh.TabIndex = 5;
            this.buttonRefresh.Text = "Rafraîchir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonAlarm
            // 
            this.buttonAlarm.Location = new System.Drawing.Point(25, 84);
            this.buttonAlarm.Name = "buttonAlarm";
            this.buttonAlarm.Size = new System.Drawing.Size(108, 46);
            this.buttonAlarm.TabIndex = 6;
            this.buttonAlarm.Text = "Alarmes";
            this.buttonAlarm.UseVisualStyleBackColor = true;
            this.buttonAlarm.Click += new System.EventHandler(this.buttonAlarm_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(25, 150);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(108, 46);
            this.buttonExport.TabIndex = 7;
            this.buttonExport.Text = "Exporter";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(25, 219);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(108, 46);
            this.buttonQuit.TabIndex = 8;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelCheckBox
            // 
            this.labelCheckBox.AutoSize = true;
            this.labelCheckBox.Location = new System.Drawing.Point(20, 302);
            this.labelCheckBox.Name = "labelCheckBox";
            this.labelCheckBox.Size = new System.Drawing.Size(83, 21);
            this.labelCheckBox.TabIndex = 9;
            this.labelCheckBox.Text = "Afficher :";
            // 
            // checkBoxOut
            // 
            this.checkBoxOut.AutoSize = true;
            this.checkBoxOut.Location = new System.Drawing.Point(25, 331);
            this.checkBoxOut.Name = "checkBoxOut";
            this.checkBoxOut.Size = new System.Drawing.Size(84, 25);
            this.checkBoxOut.TabIndex = 10;
            this.checkBoxOut.Text = "Sorties";
            this.checkBoxOut.UseVisualStyleBackColor = true;
            this.checkBoxOut.CheckedChanged += new System.EventHandler(this.checkBoxOut_CheckedChanged);
            // 
            // checkBoxBack
            // 
            this.checkBoxBack.AutoSize = true;
            this.checkBoxBack.Location = new System.Drawing.Point(25, 372);
            this.checkBoxBack.Name = "checkBoxBack";
            this.checkBoxBack.Size = new System.Drawing.Size(93, 25);
            this.checkBoxBack.TabIndex = 11;
            this.checkBoxBack.Text = "Retours";
            this.checkBoxBack.UseVisualStyleBackColor = true;
            this.checkBoxBack.CheckedChanged += new System.EventHandler(this.checkBoxBack_CheckedChanged);
            // 
            // buttonDetail
            // 
            this.buttonDetail.Location = new System.Drawing.Point(25, 427);
            this.buttonDetail.Name = "buttonDetail";
            this.buttonDetail.Size = new System.Drawing.Size(108, 46);
            this.buttonDetail.TabIndex = 12;
            this.buttonDetail.Text = "Detail";
            this.buttonDetail.UseVisualStyleBackColor = true;
            this.buttonDetail.Click += new System.EventHandler(this.buttonDetail_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonRefresh);
            this.panelButtons.Controls.Add(this.buttonDetail);
            this.panelButtons.Controls.Add(this.buttonAlarm);
            this.panelButtons.Controls.Add(this.checkBoxBack);
            this.panelButtons.Controls.Add(this.buttonQuit);
            this.panelButtons.Controls.Add(this.checkBoxOut);
            this.panelButtons.Controls.Add(this.labelCheckBox);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(1174, 59);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(153, 699);
            this.panelButtons.TabIndex = 14;
            // 
            // panelDates
            // 
            this.panelDates.Controls.Add(this.dateTimePickerEnd);
            this.panelDates.Controls.Add(this.dateTimePickerStart);
            this.panelDates.Controls.Add(this.labelEnd);
            this.panelDates.Controls.Add(this.labelStart);
            this.panelDates.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDates.Location = new System.Drawing.Point(0, 0);
            this.panelDates.Name = "panelDates";
            this.panelDates.Size = new System.Drawing.Size(1327, 59);
            this.panelDates.TabIndex = 13;
            // 
            // panelDGV
            // 
            this.panelDGV.Controls.Add(this.DGV1);
            this.panelDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDGV.Location = new System.Drawing.Point(0, 74);
            this.panelDGV.Name = "panelDGV";
            this.panelDGV.Padding = new System.Windows.Forms.Padding(10, 0, 0, 10);
            this.panelDGV.Size = new System.Drawing.Size(1468, 874);
            this.panelDGV.TabIndex = 15;
            // 
            // UC_Budget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelDGV);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelDates);
            this.Name = "UC_Budget";
            this.Size = new System.Drawing.Size(1327, 758);
            this.Load += new System.EventHandler(this.UserControlBudget_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelDates.ResumeLayout(false);
            this.panelDates.PerformLayout();
            this.panelDGV.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer fields: DGV1 shows both layouts, while the pickers and their labels are shown
        /// or hidden by AllowCalcPeriod.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.DataGridView DGV1;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonAlarm;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Label labelCheckBox;
        /// <summary>
        /// These two boxes choose which journal types are counted: movement types starting with
        /// "Sortie" or with "Entree".
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxOut;
        private System.Windows.Forms.CheckBox checkBoxBack;
        private System.Windows.Forms.Button buttonDetail;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelDates;
        private System.Windows.Forms.Panel panelDGV;

        #endregion   //to avoid warning code generated by VS
    }
}
