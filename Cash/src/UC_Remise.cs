/*
 * A discount selector whose combo entries are either percentages such as "10%" or fixed amounts,
 * applied to an original total to give the amount to pay. SetOriginal stores the total and
 * recomputes. A user change in the combo first needs CashTools.PasswordRemiseOK, then recomputes,
 * calls the registered delegate and saves the choice through Persistant2. Each recompute also
 * writes the result into the shared CCashSale totals and adds tax when CCashConfig.Print_HT is
 * set. The Load handler fills the combo and restores the saved choice, and only then clears
 * m_Loading so that its own changes skip the password check.
 */
using System;
using System.Windows.Forms;

namespace Cash {
    public partial class UC_Remise : UserControl {
        public delegate void ChangeDelegate();
        private const string GLOBAL_DISCOUNT_FILE   = "RemisesCash.txt";
        private const string DISCOUNT_COMBO         = "ComboRemise.txt";

        /// <summary>
        /// A value of -1 means not yet set, and UpdateComboDiscount then takes the current final
        /// value as the original.
        /// </summary>
        private Decimal m_OriginalValue             = -1;
        private Decimal m_FinalValue                = 0;
        private ChangeDelegate m_Delegate           = null;
        /// <summary>
        /// This starts true so that combo changes made during Load are ignored.
        /// </summary>
        private Boolean m_Loading                   = true;
        /// <summary>
        /// The last accepted combo text, which is put back when the password check fails.
        /// </summary>
        private String m_LastDiscount               = "";

        public UC_Remise() {
            InitializeComponent();
        }
        public void SetDelegate(ChangeDelegate Proc) {
            m_Delegate = Proc;
        }
        public static String GetFileName() {
            return GLOBAL_DISCOUNT_FILE;
        }
        public static String GetCombo() {
            return DISCOUNT_COMBO;
        }
        private void UpdateComboDiscount() {
            if (m_OriginalValue == -1) m_OriginalValue = m_FinalValue;
            String f = comboBoxDiscount.Text.ToString();
            // An empty selection leaves m_FinalValue as it was, so the label and the sale totals
            // show the previous result.
            if (f != "") {
                // Any text that contains "%" is treated as a rate, and all other text as a cash
                // amount.
                if (f.Contains("%")) 
                    ApplyDiscountRate();
                 else
                    ApplyCashDiscount(f);
            }
            labelTotalApresRemise.Text  = CashTools.DV(m_FinalValue, true) + " " + CCashConfig.Money;
            // In HT mode the discounted value is the total before tax, and the amount to pay is
            // that total with the tax rate from Print_TVA added.
            if (CCashConfig.Print_HT) {
                CCashSale.m_TotalHT     = m_FinalValue;
                CCashSale.m_TVARate     = CCashSale.ConvertTVAtoRate(CCashConfig.Print_TVA.ToString());
                CCashSale.m_aPayerTTC   = CashTools.AddTax(CCashSale.m_TotalHT, CCashSale.m_TVARate);
            } else
                CCashSale.m_aPayerTTC   = m_FinalValue;
        }
        private void ApplyDiscountRate() {
            String taux         = comboBoxDiscount.Text.Replace("%", "");
            Decimal Discount    = TelneRo.Tools.ConvToDecimal2(taux);
            // For example, "20%" gives (100 - 20) / 100 = 0.8, so an original of 50 becomes 40.
            Discount            = (100 - Discount) / 100;
            m_FinalValue        = m_OriginalValue * Discount;
        }

        private void ApplyCashDiscount(String remise) {
            // Both the configured money symbol and "€" are removed, so "15€" leaves "15", and an
            // original of 50 becomes 35.
            remise              = remise.Replace(CCashConfig.Money, "");
            remise              = remise.Replace("€", "");
            m_FinalValue        = m_OriginalValue - TelneRo.Tools.ConvToDecimal3(remise);
        }

        public void SetOriginal(Decimal OriginalValue) {
            m_OriginalValue     = OriginalValue;
            UpdateComboDiscount();
        }
        public Decimal GetApayer() {
            return m_FinalValue;
        }
        public Decimal GetRemise() {
            // This returns the discount as a positive amount, so an original of 50 with 40 to pay
            // gives 10.
            return m_OriginalValue - m_FinalValue;
        }
        public Decimal GetOriginalValue() {
            return m_OriginalValue;
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_Loading) return;
            // On refusal the previous text is put back while m_Loading is set, so the reset does
            // not run this handler again.
            if (!CashTools.PasswordRemiseOK()) {
                m_Loading = true;
                comboBoxDiscount.Text = m_LastDiscount;
                m_Loading = false;
                return;
            }
            m_LastDiscount = comboBoxDiscount.Text;
            UpdateComboDiscount();
            if (m_Delegate != null) m_Delegate();
            // The choice is saved after it is applied, so the next Load restores it.
            TelneRo.Persistant2.Set(DISCOUNT_COMBO, comboBoxDiscount.Text);
        }

        private void checkBoxValidRemise_CheckedChanged(object sender, EventArgs e) {
            if (!CashTools.PasswordRemiseOK()) return;
            if (checkBoxValidRemise.Checked) {
                for (int n = 0; n < comboBoxDiscount.Items.Count; n++) {
                    // Only an entry whose text is exactly "15€" matches. Setting SelectedIndex
                    // runs the combo handler, including its own password check.
                    if (comboBoxDiscount.Items[n].ToString() == "15€") {
                        comboBoxDiscount.SelectedIndex = n;
                        break;
                    }
                }
            }
        }

        private void UserControlRemise_Load(object sender, EventArgs e) {
            // With no discount mode, the combo stays empty and m_Loading stays true, so selection
            // changes are ignored.
            if (CCashConfig.Remise == CCashConfig.TRemise.None) return;
            // Attention configuration hardcodée
            if (CCashConfig.Remise == CCashConfig.TRemise.Globale_1)
                if (System.IO.File.Exists(GLOBAL_DISCOUNT_FILE)) 
                    TelneRo.Tools.LoadComboBox2(comboBoxDiscount, GLOBAL_DISCOUNT_FILE, true);
            // If no entries were loaded, a default list is added and written to the file, and any
            // save error is ignored.
            if (comboBoxDiscount.Items.Count == 0) {
                comboBoxDiscount.Items.Add("0");
                comboBoxDiscount.Items.Add("5%");
                comboBoxDiscount.Items.Add("10%");
                comboBoxDiscount.Items.Add("20%");
                comboBoxDiscount.Items.Add("25%");
                comboBoxDiscount.Items.Add("30%");
                comboBoxDiscount.Items.Add("40%");
                comboBoxDiscount.Items.Add("50%");
                try {
                    TelneRo.Tools.SaveComboBox(comboBoxDiscount, GLOBAL_DISCOUNT_FILE);
                } catch { }
            }
            // Combo par défaut
            if (System.IO.File.Exists(DISCOUNT_COMBO))
                comboBoxDiscount.Text = TelneRo.Persistant2.Get(DISCOUNT_COMBO);
            // Activer la remise de 15€ pour les clients fidélité si besoin !
            if (CCashConfig.Remise == CCashConfig.TRemise.GlobaleDetaillee_3) {
                labelFidelite.Visible = true;
                checkBoxValidRemise.Visible = true;
            }
            // Falls back to the first entry, which is "0" when the default list was used.
            if (comboBoxDiscount.Text == "") comboBoxDiscount.SelectedIndex = 0;
            m_LastDiscount = comboBoxDiscount.Text;
            // This is cleared last so that every change made above skips the password check.
            m_Loading = false;
         }
    }
}
