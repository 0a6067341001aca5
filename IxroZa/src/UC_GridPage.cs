using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Plain layout shared by the list pages of the main window: search boxes on top, buttons on
    /// the right, the grid in the middle and the line count below.
    /// </summary>
    public class UC_GridPage : UC_Mother
    {
        public DataGridView DGV1;
        protected BindingSource bindingSource1;
        protected FlowLayoutPanel panelSearch;
        protected FlowLayoutPanel panelButtons;
        protected Label labelCount;
        protected LibGSM m_GSM = new LibGSM();
        protected string m_DefaultRequest = null;
        protected string m_LastRequest = null;
        protected bool m_InitOK = false;

        public UC_GridPage()
        {
            DGV1 = new DataGridView();
            bindingSource1 = new BindingSource();
            panelSearch = new FlowLayoutPanel();
            panelButtons = new FlowLayoutPanel();
            labelCount = new Label();
            SuspendLayout();
            DGV1.Dock = DockStyle.Fill;
            DGV1.Name = "DGV1";
            DGV1.ReadOnly = true;
            DGV1.AllowUserToAddRows = false;
            DGV1.AllowUserToDeleteRows = false;
            DGV1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DGV1.DataSource = bindingSource1;
            panelSearch.Dock = DockStyle.Top;
            panelSearch.Height = 72;
            panelSearch.Name = "panelSearch";
            panelButtons.Dock = DockStyle.Right;
            panelButtons.Width = 170;
            panelButtons.FlowDirection = FlowDirection.TopDown;
            panelButtons.Name = "panelButtons";
            labelCount.Dock = DockStyle.Bottom;
            labelCount.Height = 22;
            labelCount.Name = "labelCount";
            Controls.Add(DGV1);
            Controls.Add(panelButtons);
            Controls.Add(panelSearch);
            Controls.Add(labelCount);
            Size = new Size(1200, 760);
            ResumeLayout(false);
            m_GSM.SetDefaultConnection();
            Load += new EventHandler(UC_GridPage_Load);
        }

        private void UC_GridPage_Load(object sender, EventArgs e)
        {
            if (CConfig.Nogo) return;
            DGV.ChangeColor(DGV1, CConfig.DesignColorTable);
            m_InitOK = true;
            RefreshFromDB(m_LastRequest ?? m_DefaultRequest);
        }

        protected Button AddButton(string Text, EventHandler Click)
        {
            Button B = new Button();
            B.Text = Text;
            B.Size = new Size(155, 38);
            B.UseVisualStyleBackColor = true;
            B.Click += Click;
            panelButtons.Controls.Add(B);
            return B;
        }

        protected UC_Search AddSearch(string Label, string SqlPrefix)
        {
            UC_Search S = new UC_Search();
            S.Set(Label, SqlPrefix, RefreshFromDB);
            panelSearch.Controls.Add(S);
            return S;
        }

        public override void RefreshAll(Control Mother = null)
        {
            base.RefreshAll(Mother);
            if (m_InitOK) RefreshFromDB(m_LastRequest ?? m_DefaultRequest);
        }

        public virtual void RefreshFromDB(string Sql)
        {
            if (!Tools.IsValidString(Sql)) return;
            m_LastRequest = Sql;
            DataTable dt = new DataTable();
            int rc = m_GSM.LoadTable(Sql, dt);
            bindingSource1.DataSource = dt;
            DGV1.DataSource = null; DGV1.DataSource = bindingSource1;
            m_GSM.Error(rc);
            labelCount.Text = dt.Rows.Count.ToString() + " " + Local.Text("lignes", "lines");
        }

        protected DataGridViewRow SelectedRow(bool Verbose = true)
        {
            DataGridViewRow row = DGV1.SelectedRows.Count > 0 ? DGV1.SelectedRows[0] : DGV1.CurrentRow;
            if (row == null && Verbose) Local.MsgBox("Sélectionnez une ligne", "Select a line");
            return row;
        }

        protected static string Cell(DataGridViewRow Row, string Column)
        {
            // Columns.Contains is case-sensitive under Mono; Cells[name] is not.
            if (Row == null || !Row.DataGridView.Columns.Cast<DataGridViewColumn>().Any(c => string.Equals(c.Name, Column, StringComparison.OrdinalIgnoreCase))) return null;
            object v = Row.Cells[Column].Value;
            return v == null || v == DBNull.Value ? null : v.ToString();
        }

        protected static string Quote(string Value)
        {
            return "'" + (Value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>The displayed lines to a .csv/.xls/.xlsx file chosen by the user.</summary>
        protected void ExportGrid()
        {
            string file = FendatraFile.BrowseSave(new SaveFileDialog(), "Excel(.xlsx)|*.xlsx|Excel(.xls)|*.xls|CSV|*.csv");
            if (!Tools.IsValidString(file)) return;
            string csv = Path.GetExtension(file).ToLower() == ".csv" ? file : Path.ChangeExtension(file, ".csv");
            DGV.ExportCSV2(csv, DGV1, null, Local.Text("dans le fichier", 437), Local.Text("lignes incorrectes", 438), CConfig.SeparatorCSV);
            if (csv != file) CExcelDoc.ConvertFromCsvToXls(csv, file, CConfig.SeparatorCSV.ToString());
            Tools.Launcher(file, true);
        }
    }
}
