using System;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Global search of a grid: the typed text is looked for in every column of the grid's table
    /// (OR of LIKE conditions) and the request is handed to the owner.
    /// </summary>
    public class UC_SearchGlobal : UserControl
    {
        public Button button1;
        public ComboBox comboBox1;

        UC_Search.MyDelegate m_Proc = null;
        DataGridView m_DGV = null;
        string m_Table = null;

        public UC_SearchGlobal()
        {
            button1 = new Button();
            comboBox1 = new ComboBox();
            SuspendLayout();
            button1.Location = new System.Drawing.Point(0, 0);
            button1.Size = new System.Drawing.Size(156, 32);
            button1.Name = "button1";
            button1.Text = Local.Text("Recherche", "Search");
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            comboBox1.Location = new System.Drawing.Point(0, 36);
            comboBox1.Size = new System.Drawing.Size(156, 28);
            comboBox1.Name = "comboBox1";
            comboBox1.KeyPress += new KeyPressEventHandler(comboBox1_KeyPress);
            Controls.Add(button1);
            Controls.Add(comboBox1);
            Name = "UC_SearchGlobal";
            Size = new System.Drawing.Size(156, 66);
            ResumeLayout(false);
        }

        public void SetDelegate(UC_Search.MyDelegate Proc)
        {
            m_Proc = Proc;
        }

        public void SetDGVAndTable(DataGridView Grid, string Table)
        {
            m_DGV = Grid;
            m_Table = Table;
        }

        void Search()
        {
            if (m_Proc == null || m_Table == null || m_DGV == null) return;
            string text = (comboBox1.Text ?? "").Trim();
            string sql = "SELECT * FROM " + m_Table;
            if (text.Length > 0)
            {
                if (!comboBox1.Items.Contains(text)) comboBox1.Items.Insert(0, text);
                string v = text.Replace("'", "''");
                string where = "";
                foreach (DataGridViewColumn c in m_DGV.Columns)
                {
                    string col = Tools.IsValidString(c.DataPropertyName) ? c.DataPropertyName : c.Name;
                    if (col.Contains(".") || col.Contains(" ")) continue;
                    if (where.Length > 0) where += " OR ";
                    where += col + " LIKE '%" + v + "%'";
                }
                if (where.Length > 0) sql += " WHERE " + where;
            }
            m_Proc(sql);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }
    }
}
