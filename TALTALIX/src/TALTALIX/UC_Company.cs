using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;
using ELMERIA;
using TaltalixLib;

namespace TALTALIX
{
    /// <summary>
    /// The "CRM" page of the main window: the companies list (t_societes), searched by name and
    /// coloured by status; it opens the company sheet and the CRM screens (alarms and agenda,
    /// kanban, query, tools).
    /// </summary>
    public class UC_Company : UC_Mother
    {
        #region CColorColumn
        /// <summary>
        /// Colours of the values of one company column (STATUS, CA, PRODUIT), read from GSM.ini
        /// section [COULEURS_column]: "beginning of the value=RRGGBB". Index is the grid column.
        /// </summary>
        public class CColorColumn
        {
            public string m_Column;
            public int m_Index;
            List<KeyValuePair<string, Color>> m_Colors = new List<KeyValuePair<string, Color>>();

            public CColorColumn(string Column, int Index)
            {
                m_Column = Column;
                m_Index = Index;
            }

            public void loadColor()
            {
                m_Colors.Clear();
                string section = "COULEURS_" + m_Column;
                foreach (string key in CConfigTALTALIX.m_Session.GetSectionKeys(section))
                {
                    if (key == null) break;
                    m_Colors.Add(new KeyValuePair<string, Color>(key, FendatraDesign.GetColorFromString(CConfigTALTALIX.GetValue(section, key))));
                }
            }

            /// <summary>
            /// Colour of the first entry the text starts with, White when none.
            /// </summary>
            public Color GetTextColor(string Text)
            {
                foreach (KeyValuePair<string, Color> kv in m_Colors)
                    if (Text != null && Text.StartsWith(kv.Key, StringComparison.OrdinalIgnoreCase))
                        return kv.Value;
                return Color.White;
            }
        }
        #endregion

        #region Fields
        LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        DataTable m_Table = new DataTable();
        CColorColumn m_StatusColor = null;

        private Panel panelTop;
        private TextBox textBoxSearch;
        private DataGridView dataGridViewCompany;
        private Button buttonRefresh;
        private Button buttonNew;
        private Button buttonOpen;
        private Button buttonAlarms;
        private Button buttonKanban;
        private Button buttonSelection;
        private Button buttonTools;
        private Button buttonExport;
        #endregion

        #region Init
        public UC_Company()
        {
            InitializeComponent();
            m_GP.SetTaltalixConnection(null);
        }

        private void InitializeComponent()
        {
            panelTop = new Panel();
            textBoxSearch = new TextBox();
            dataGridViewCompany = new DataGridView();
            buttonRefresh = new Button();
            buttonNew = new Button();
            buttonOpen = new Button();
            buttonAlarms = new Button();
            buttonKanban = new Button();
            buttonSelection = new Button();
            buttonTools = new Button();
            buttonExport = new Button();

            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 50;
            textBoxSearch.SetBounds(10, 14, 200, 24);
            panelTop.Controls.Add(textBoxSearch);
            int x = 220;
            foreach (Button b in new Button[] { buttonRefresh, buttonNew, buttonOpen, buttonAlarms, buttonKanban, buttonSelection, buttonTools, buttonExport })
            {
                b.SetBounds(x, 5, 110, 40);
                panelTop.Controls.Add(b);
                x += 115;
            }
            buttonRefresh.Text = "Rafraîchir";
            buttonNew.Text = "Nouvelle société";
            buttonOpen.Text = "Fiche";
            buttonAlarms.Text = "Agenda";
            buttonKanban.Text = "Kanban";
            buttonSelection.Text = "Requête";
            buttonTools.Text = "Outils";
            buttonExport.Text = "Exporter";

            dataGridViewCompany.Dock = DockStyle.Fill;
            dataGridViewCompany.ReadOnly = true;
            dataGridViewCompany.AllowUserToAddRows = false;
            dataGridViewCompany.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            textBoxSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) LoadCompanies(); };
            buttonRefresh.Click += (s, e) => LoadCompanies();
            buttonNew.Click += (s, e) => OpenCompany(0);
            buttonOpen.Click += (s, e) => OpenSelected();
            dataGridViewCompany.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenSelected(); };
            dataGridViewCompany.CellFormatting += dataGridViewCompany_CellFormatting;
            buttonAlarms.Click += buttonAlarms_Click;
            buttonKanban.Click += (s, e) => new F_Kanban().ShowDialog();
            buttonSelection.Click += (s, e) => new FormSelection().ShowDialog();
            buttonTools.Click += (s, e) => { new FormTools().ShowDialog(); LoadCompanies(); };
            buttonExport.Click += buttonExport_Click;

            Controls.Add(dataGridViewCompany);
            Controls.Add(panelTop);
            Name = "UC_Company";
        }

        public override void RefreshAll(Control Mother = null)
        {
            base.RefreshAll(Mother);
            LoadCompanies();
        }
        #endregion

        #region Companies
        /// <summary>
        /// Loads t_societes (all columns, so the agenda finds prochainRV in column 8); the list shows
        /// the names containing the text of the search box. The tables of the CRM windows (t_custom
        /// of the workflow list and custom data, t_licences, t_kanban) are created on first use;
        /// t_societes and the other tables read before any CRM page come with db/schema.sql.
        /// </summary>
        public void LoadCompanies()
        {
            string RQ = "SELECT * FROM t_societes ORDER BY nom";
            m_Table.Clear();
            int err = m_GP.Open("UC_Company");
            if (err == 0 && m_GP.GetCount("t_custom") == -1)
                err = m_GP.CreateTableCustom();
            if (err == 0 && m_GP.GetCount("t_licences") == -1)
                err = m_GP.CreateTableLicences();
            if (err == 0 && m_GP.GetCount("t_kanban") == -1)
                m_GP.CreateTableKanban();
            if (err == 0)
                m_GP.LoadTable1(RQ, m_Table);
            m_GP.Close();
            m_GP.Error(err);
            // Bound once the columns are loaded: a grid bound to a table with no columns yet does
            // not show the columns added later under Mono.
            if (dataGridViewCompany.DataSource == null && m_Table.Columns.Count > 0)
                dataGridViewCompany.DataSource = m_Table;
            m_Table.DefaultView.RowFilter = Tools.IsValidString(textBoxSearch.Text) ? "nom LIKE '*" + textBoxSearch.Text.Replace("'", "''").Replace("[", "").Replace("]", "").Replace("*", "").Replace("%", "") + "*'" : "";
            if (dataGridViewCompany.Columns.Contains("status"))
            {
                m_StatusColor = new CColorColumn("STATUS", dataGridViewCompany.Columns["status"].Index);
                m_StatusColor.loadColor();
            }
        }

        private void dataGridViewCompany_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (m_StatusColor == null || e.ColumnIndex != m_StatusColor.m_Index || e.Value == null)
                return;
            e.CellStyle.BackColor = m_StatusColor.GetTextColor(e.Value.ToString());
        }

        private void OpenSelected()
        {
            DataGridViewRow row = dataGridViewCompany.CurrentRow;
            if (row == null)
                return;
            OpenCompany(Tools.ConvToInt(row.Cells["id"].Value));
        }

        /// <summary>
        /// Opens the company sheet (0 = new company), then reloads the list.
        /// </summary>
        public void OpenCompany(int ID)
        {
            FormContact f = new FormContact();
            f.SetColors(BackColor, buttonOpen.BackColor);
            f.SetID(ID);
            f.ShowDialog();
            LoadCompanies();
        }

        /// <summary>
        /// Exports the companies of the list (the selected ones when several are selected) with
        /// their contacts, through the tools window (which holds the contacts).
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            FormTools f = new FormTools();
            f.Show();
            f.Export(dataGridViewCompany);
            f.Close();
        }
        #endregion

        #region Agenda
        /// <summary>
        /// Alarms, to-do list and calendar of next meetings; the company chosen there is opened.
        /// </summary>
        private void buttonAlarms_Click(object sender, EventArgs e)
        {
            F_Alarms f = new F_Alarms();
            f.Set(m_GP);
            f.SetCalendar(m_Table);
            f.InitCalendar();
            f.SetColors(BackColor, buttonAlarms.BackColor);
            f.ShowDialog();
            string name = f.m_Found ? f.m_CompanyName : f.GetCompanyName();
            if (!Tools.IsValidString(name))
                return;
            FormContact fc = new FormContact();
            fc.SetColors(BackColor, buttonOpen.BackColor);
            if (fc.SetName(name) == 0)
                fc.ShowDialog();
            LoadCompanies();
        }
        #endregion
    }
}
