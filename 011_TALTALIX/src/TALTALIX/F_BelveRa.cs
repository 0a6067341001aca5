using System;
using System.Windows.Forms;
using ELMERIA;
using TelneRo;

namespace TALTALIX
{
    /// <summary>
    /// Belvera lists of a company: packaging used (t_utilises.utilise), products
    /// (t_produits.produit) or packaging bought (t_achats.achat), one list chosen by Set.
    /// Entries are added from the text box and removed from the list.
    /// </summary>
    public class F_BelveRa : Form
    {
        LibSQL_TALTALIX m_GP = null;
        CCompany m_Company = null;
        string m_Table = "t_produits";
        string m_Column = "produit";
        ListBox listBox1 = new ListBox();
        TextBox textBox1 = new TextBox();
        Button buttonAdd = new Button();
        Button buttonDelete = new Button();

        public F_BelveRa()
        {
            listBox1.SetBounds(10, 10, 300, 300);
            textBox1.SetBounds(320, 10, 200, 24);
            buttonAdd.SetBounds(320, 40, 130, 40);
            buttonDelete.SetBounds(320, 90, 130, 40);
            buttonAdd.Text = "Ajouter";
            buttonDelete.Text = "Supprimer";
            buttonAdd.Click += (s, e) => Execute("INSERT INTO " + m_Table + " (" + m_Column + ", id_societe) VALUES ('" + LibSQL_TALTALIX.FilterApos(textBox1.Text) + "', " + m_Company.id + ")");
            buttonDelete.Click += (s, e) =>
            {
                if (listBox1.SelectedItem != null)
                    Execute("DELETE FROM " + m_Table + " WHERE id_societe = " + m_Company.id + " AND " + m_Column + " = '" + LibSQL_TALTALIX.FilterApos(listBox1.SelectedItem.ToString()) + "'");
            };
            Controls.AddRange(new Control[] { listBox1, textBox1, buttonAdd, buttonDelete });
            ClientSize = new System.Drawing.Size(530, 320);
        }

        public void Set(LibSQL_TALTALIX GP, CCompany Comp, bool Used, bool Products, bool Bought)
        {
            m_GP = GP;
            m_Company = Comp;
            if (Used) { m_Table = "t_utilises"; m_Column = "utilise"; }
            if (Bought) { m_Table = "t_achats"; m_Column = "achat"; }
            Text = Comp.Nom + " : " + m_Column;
            Execute(null);
        }

        public void SetCurrent(string Current)
        {
            textBox1.Text = Current;
        }

        /// <summary>
        /// Runs the request (if any) and reloads the list.
        /// </summary>
        void Execute(string RQ)
        {
            if (m_GP.Open() != 0)
                return;
            if (RQ != null)
                m_GP.Error(m_GP.NonQuery(RQ));
            listBox1.Items.Clear();
            System.Collections.Generic.List<string> l = m_GP.GetMyList("SELECT " + m_Column + " FROM " + m_Table + " WHERE id_societe = " + m_Company.id + " ORDER BY " + m_Column);
            if (l != null)
                listBox1.Items.AddRange(l.ToArray());
            m_GP.Close();
        }
    }
}
