/*
 * Records pasted barcodes against a chosen range and product in t_data. Set must supply the
 * database library before the form is shown, because the Load handler already uses it to list the
 * distinct GAMME values; choosing a range refills the product list with that range's products, and
 * Save inserts one row per non-empty line of text. Each handler opens the library, runs its query
 * and closes it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_Solnofen : Form
    {
        CSODALib m_SODA = null;
        
        public F_Solnofen()
        {
            InitializeComponent();
        }

        public void Set(CSODALib Soda, Color col)
        {
            m_SODA = Soda;
            BackColor = col;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Splitting on both CR and LF with empty entries removed turns "A\r\nB\r\n" into two
            // codes, so blank lines add no rows.
            string[] list = textBox1.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int erreur = m_SODA.Open();
            string gamme = comboBoxGamme.Text.Replace("'", "''");
            string model = comboBoxModel.Text.Replace("'", "''");
            if (erreur == 0)
            foreach(string s in list)
            {
                string s1 = s.Replace("\n", "").Replace("'", "''");
                string sq1 = "INSERT into t_data (GAMME, PRODUIT, N_IMEI, N_SERIE) Values ";
                // The same code fills both N_IMEI and N_SERIE; with quotes doubled above, a value
                // a'b is written as the literal 'a''b'.
                sq1 += "('" + gamme + "','" + model + "','" + s1 + "','" + s1 + "')";
                erreur += m_SODA.NonQuery(sq1);
                // Results add up, and the check comes after each insert; a failed Open
                // skips the loop entirely.
                if (erreur != 0)
                    break;
            }
            m_SODA.Close();
            m_SODA.Error(erreur);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void F_Solnofen_Load(object sender, EventArgs e)
        {
            m_SODA.Open();
            m_SODA.FillComboBox2(comboBoxGamme, "SELECT DISTINCT GAMME FROM t_data", true);
           
            m_SODA.Close();
        }

        private void comboBoxGamme_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_SODA.Open();
            m_SODA.FillComboBox2(comboBoxModel, "SELECT DISTINCT PRODUIT FROM t_data WHERE GAMME ='"+ comboBoxGamme.Text.Replace("'", "''") +"'" , true);
            m_SODA.Close();
        }
    }
}
