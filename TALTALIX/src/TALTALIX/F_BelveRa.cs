using System;
using System.Data;
using System.Windows.Forms;
using ELMERIA;

namespace TALTALIX
{
    /// <summary>
    /// Belvera list of a company, one chosen by Set: packaging used (t_utilises.utilise), products
    /// (t_produits.produit) or packaging bought (t_achats.achat). Rows are added, changed or
    /// removed in the grid and written back by "Enregistrer".
    /// </summary>
    public class F_BelveRa : Form
    {
        LibSQL_TALTALIX m_GP = null;
        string m_Request = null;
        string m_Column = "produit";
        DataTable m_Table = new DataTable();
        DataGridView dataGridView1 = new DataGridView();
        Button buttonSave = new Button();

        public F_BelveRa()
        {
            dataGridView1.SetBounds(10, 10, 400, 300);
            buttonSave.SetBounds(420, 10, 130, 40);
            buttonSave.Text = "Enregistrer";
            buttonSave.Click += (s, e) =>
            {
                dataGridView1.EndEdit();
                m_GP.Error(m_GP.UpdateTable1(m_Request, m_Table));
            };
            Controls.Add(dataGridView1);
            Controls.Add(buttonSave);
            ClientSize = new System.Drawing.Size(560, 320);
        }

        public void Set(LibSQL_TALTALIX GP, CCompany Comp, bool Used, bool Products, bool Bought)
        {
            m_GP = GP;
            string table = "t_produits";
            if (Used) { table = "t_utilises"; m_Column = "utilise"; }
            if (Bought) { table = "t_achats"; m_Column = "achat"; }
            m_Request = "SELECT ID, " + m_Column + ", id_societe FROM " + table + " WHERE id_societe = " + Comp.id.ToString();
            Text = Comp.Nom + " : " + m_Column;
            m_GP.Error(m_GP.LoadTable(m_Request, m_Table));
            if (m_Table.Columns.Contains("id_societe"))
                m_Table.Columns["id_societe"].DefaultValue = Comp.id;
            dataGridView1.DataSource = m_Table;
        }

        /// <summary>
        /// Selects the row holding the company's current value.
        /// </summary>
        public void SetCurrent(string Current)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
                if (!row.IsNewRow && Convert.ToString(row.Cells[m_Column].Value) == Current)
                    row.Selected = true;
        }
    }
}
