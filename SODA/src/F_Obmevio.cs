using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SODA;
using TelneRo;

namespace Soda
{
    /// <summary>
    /// Obmevio quote card: every t_data column but ID in a two-column grid (name, value).
    /// Set(ID, false) edits the record ID, Set(ID, true) makes a new record from a copy of ID,
    /// Set(0, false) a new empty one; Save writes it and its journal line.
    /// </summary>
    public class F_Obmevio : Form
    {
        private int m_ID = 0;
        private bool m_Copy = false;
        private CSODALib m_SODA = new CSODALib();
        private DataGridView dataGridView1 = new DataGridView();
        private Button buttonSave = new Button();
        private Button buttonCancel = new Button();

        public F_Obmevio()
        {
            ClientSize = new System.Drawing.Size(560, 600);
            StartPosition = FormStartPosition.CenterParent;
            dataGridView1.SetBounds(12, 12, 536, 516);
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Columns.Add("Name", Local.Text("Colonne", "Column"));
            dataGridView1.Columns.Add("Value", Local.Text("Valeur", "Value"));
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            buttonCancel.SetBounds(12, 538, 150, 50);
            buttonCancel.Text = Local.Text("Abandonner", "Cancel");
            buttonCancel.Click += (s, e) => Close();
            buttonSave.SetBounds(398, 538, 150, 50);
            buttonSave.Text = Local.Text("Enregistrer", "Save");
            buttonSave.Click += (s, e) => { if (Save() == 0) { DialogResult = DialogResult.OK; Close(); } };
            Controls.AddRange(new Control[] { dataGridView1, buttonCancel, buttonSave });
            Load += F_Obmevio_Load;
        }

        public void Set(int ID, bool FromSelection)
        {
            m_ID = ID;
            m_Copy = FromSelection;
        }

        private void F_Obmevio_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            Text = (m_ID == 0 || m_Copy) ? "Obmevio" : "Obmevio   Id: " + m_ID.ToString();
            object[] Values = null;
            if (m_ID != 0)
            {
                m_SODA.Open();
                Values = m_SODA.GetFromLabelInt("t_data", m_ID, "ID");
                m_SODA.Close();
            }
            for (int i = 1; i < Format.NbCol; i++)
                dataGridView1.Rows.Add(Format.NameCol(i), (Values != null && i < Values.Length) ? Tools.ConvToString(Values[i]) : "");
        }

        /// <summary>Insert (new or copy) or update of the record, then its journal line.</summary>
        public int Save()
        {
            dataGridView1.EndEdit();
            if (m_SODA.Open() != 0) { m_SODA.Error(); return 1; }
            int rc;
            if (m_ID == 0 || m_Copy)
            {
                Dictionary<string, string> line = new Dictionary<string, string>();
                foreach (DataGridViewRow row in dataGridView1.Rows)
                    line[Tools.ConvToString(row.Cells[0].Value)] = Tools.ConvToString(row.Cells[1].Value);
                rc = m_SODA.InsertData(line);
                if (rc == 0) rc = m_SODA.InsertLogBook(CSODALib.LogType.New, m_SODA.GetMaxID("t_data"));
            }
            else
            {
                string sql = "UPDATE t_data SET ";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    sql += (i == 0 ? "" : ",") + Format.UpdateStr(i + 1, Tools.ConvToString(dataGridView1.Rows[i].Cells[1].Value));
                rc = m_SODA.NonQuery(sql + " WHERE ID=" + m_ID.ToString());
                if (rc == 0) rc = m_SODA.InsertLogBook(CSODALib.LogType.Change, m_ID);
            }
            m_SODA.Error(rc);
            m_SODA.Close();
            return rc;
        }
    }
}
