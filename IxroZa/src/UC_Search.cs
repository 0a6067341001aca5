using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Search box of a grid: a button (the column label) over a combo. Enter in the combo or a
    /// click on the button hands "request prefix + condition on the typed text" to the owner.
    /// The prefix ends with the column, e.g. "SELECT * FROM t_produits WHERE famille".
    /// </summary>
    public class UC_Search : UserControl
    {
        public delegate void MyDelegate(string Sql);

        public Button button1;
        public ComboBox comboBox1;
        /// <summary>EQUAL, LIKE (default), NOT LIKE, START or END.</summary>
        public string m_Mode = "LIKE";

        MyDelegate m_Proc = null;
        string m_Sql = null;
        bool m_Loaded = false;

        public UC_Search()
        {
            button1 = new Button();
            comboBox1 = new ComboBox();
            SuspendLayout();
            button1.Location = new System.Drawing.Point(0, 0);
            button1.Size = new System.Drawing.Size(156, 32);
            button1.Name = "button1";
            button1.TabIndex = 1;
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            comboBox1.Location = new System.Drawing.Point(0, 36);
            comboBox1.Size = new System.Drawing.Size(156, 28);
            comboBox1.Name = "comboBox1";
            comboBox1.TabIndex = 0;
            comboBox1.KeyPress += new KeyPressEventHandler(comboBox1_KeyPress);
            comboBox1.SelectionChangeCommitted += new EventHandler(button1_Click);
            comboBox1.DropDown += new EventHandler(comboBox1_DropDown);
            Controls.Add(button1);
            Controls.Add(comboBox1);
            Name = "UC_Search";
            Size = new System.Drawing.Size(156, 66);
            ResumeLayout(false);
        }

        public void Set(string Label, string Sql, MyDelegate Proc, int Width = 0)
        {
            SetLabel(Label);
            SetNoLoad(Sql, Proc);
            m_Loaded = false;
            if (Width > 0)
            {
                button1.Width = Width;
                comboBox1.Width = Width;
            }
        }

        /// <summary>Like Set, the combo list then comes from SetDataBaseInfo only.</summary>
        public void SetNoLoad(string Sql, MyDelegate Proc)
        {
            m_Sql = Sql;
            m_Proc = Proc;
            m_Loaded = true;
        }

        public void SetLabel(string Label)
        {
            button1.Text = Label;
        }

        public void SetDataBaseInfo(List<string> Values)
        {
            comboBox1.Items.Clear();
            if (Values != null) foreach (string s in Values) comboBox1.Items.Add(s);
            m_Loaded = true;
        }

        public string GetText()
        {
            return comboBox1.Text ?? "";
        }

        /// <summary>SQL condition "Field op value" for the current mode.</summary>
        public string Condition(string Field, string Text)
        {
            string v = (Text ?? "").Trim().Replace("'", "''");
            switch (m_Mode)
            {
                case "EQUAL": return Field + " = '" + v + "'";
                case "NOT LIKE": return Field + " NOT LIKE '%" + v + "%'";
                case "START": return Field + " LIKE '" + v + "%'";
                case "END": return Field + " LIKE '%" + v + "'";
                default: return Field + " LIKE '%" + v + "%'";
            }
        }

        void Search()
        {
            if (m_Proc == null || m_Sql == null) return;
            string text = GetText();
            if (Tools.IsValidString(text) && !comboBox1.Items.Contains(text)) comboBox1.Items.Insert(0, text);
            m_Proc(Condition(m_Sql, text));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }

        /// <summary>First opening of the list: distinct values of the searched column.</summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            if (m_Loaded || m_Sql == null) return;
            m_Loaded = true;
            int from = m_Sql.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            int where = m_Sql.LastIndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase);
            if (from < 0 || where < from) return;
            string field = m_Sql.Substring(where + 7).Trim();
            string table = m_Sql.Substring(from + 6, where - from - 6).Split(',')[0].Trim();
            int dot = field.IndexOf('.');
            if (dot > 0) { table = field.Substring(0, dot); field = field.Substring(dot + 1); }
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            if (GSM.Open(null) != 0) return;
            List<string> L = GSM.GetMyList("SELECT DISTINCT " + field + " FROM " + table + " ORDER BY " + field);
            GSM.Close();
            if (L == null) return;
            comboBox1.BeginUpdate();
            foreach (string s in L) if (Tools.IsValidString(s) && !comboBox1.Items.Contains(s)) comboBox1.Items.Add(s);
            comboBox1.EndUpdate();
        }
    }
}
