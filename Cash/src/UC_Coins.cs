/*
 * Works out the change for a cash payment: the amount due comes from Set or a nonzero
 * CCashSale.m_aPayerTTC, the amount handed over comes from the keypad, and validating shows the
 * change and its breakdown from CashTools.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TelneRo;

namespace Cash {
    public partial class UC_Coins : UserControl {
        public decimal m_Rendu = 0;

        private decimal m_ToPay = 0;
        private decimal m_Given = 0;
        public UC_Coins() {
            InitializeComponent();
        }

        public void SetFocus() {
            userControlKbd1.SetFocus();
        }

        public void Set(decimal ToPay) {
            m_ToPay = Math.Round(ToPay, 2);
        }

        public decimal GetGiven() {
            return Math.Round(m_Given, 2);
        }

        public void ButtonValid() {
            // A nonzero sale total overrides the amount stored by Set.
            if (CCashSale.m_aPayerTTC != 0)
                m_ToPay = Math.Round(CCashSale.m_aPayerTTC, 2);
            m_Given = Math.Round(userControlKbd1.GetValue(), 2);
            // A zero entry clears the display and leaves m_Rendu at its previous value.
            if (m_Given == 0) {
                textBoxRendu.Text = "";
                return;
            }

            // Negative when less than due; e.g. given 20, due 13.45 gives 6.55.
            m_Rendu = Math.Round(m_Given - m_ToPay, 2);
            textBoxRendu.Text = CashTools.DV(m_Rendu, false);

            int pn = (int)Math.Truncate(m_Rendu);
            // Splits 6.55 into 6 units and 55 cents.
            int cn = (int)Math.Truncate((m_Rendu - pn) * 100);
            textBoxRenduMonnaie.Text = CashTools.RenduMonnaie((decimal)pn, (decimal)cn);
        }

        private void buttonValid_Click(object sender, EventArgs e) {
            ButtonValid();
        }

        private void UserControlCoins_Load(object sender, EventArgs e) {
            if (Local.IsFrench())
                return;
            label2.Text = "Given";
            labelRendu.Text = "Give back";
        }
    }
}
