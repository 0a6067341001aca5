/*
 * A touch keypad control in which the number buttons add digits, one button adds a decimal point
 * and one clears the text box, and callers read the entered amount back as a decimal. Digit
 * presses go through NextDigit, which appends to the box and re-parses the text into m_Quantite.
 * The Clear button runs ClearEdit, which empties the box and then invokes the callback set by
 * SetCallBack. GetValue parses the box text whenever it is called, so typed text counts as well as
 * button presses.
 */
using System;
using System.Windows.Forms;

namespace Cash {
    public partial class UC_Kbd : UserControl {
        /// <summary>
        /// Parameterless callback type, used for the notification that ClearEdit fires.
        /// </summary>
        public delegate void MyDelegate();

        private Decimal m_Quantite          = 0;
        private Boolean m_PriceMode         = false;
        public MyDelegate m_F1              = null;
        public MyDelegate m_F2              = null;

        public UC_Kbd() {
            InitializeComponent();
        }

        public void SetCallBack(MyDelegate Proc2) {
            // Replaces any earlier callback; passing null turns off the notification in ClearEdit.
            m_F2 = Proc2;
        }

        public Decimal GetValue() {
            // An empty box returns zero without calling the converter, so GetValue gives 0 before
            // any input.
            if (richTextBoxQty.Text.Length > 0)
                return TelneRo.Tools.ConvToDecimal2(richTextBoxQty.Text);
            return 0;
        }

        public void SetFocus() {
            richTextBoxQty.Focus();
        }
        public void SetPriceMode(Boolean Set) {
            m_PriceMode = Set;
            // A lime background marks price mode, and white is the normal entry look.
            if (Set) richTextBoxQty.BackColor = System.Drawing.Color.Lime;
            else richTextBoxQty.BackColor = System.Drawing.Color.White;
        }
        private Boolean GetPriceMode() {
            return m_PriceMode;
        }

        public void ClearEdit() {
            m_Quantite          = 0;
            richTextBoxQty.Text = "";
            // The callback runs after the text is emptied, so a handler that calls GetValue sees
            // 0.
            if (m_F2 != null) m_F2();
        }
        private void NextDigit(Int32 val) {
            // Digits are appended, so pressing 1 then 2 on an empty box gives "12".
            richTextBoxQty.Text	= richTextBoxQty.Text + val.ToString();
            m_Quantite          = TelneRo.Tools.ConvToDecimal3(richTextBoxQty.Text);
        }
        private void NextPoint() {
            // The button labelled "," adds a period, and m_Quantite is only refreshed by the next
            // digit.
            richTextBoxQty.Text	= richTextBoxQty.Text + ".";
        }
        public void Clear() {
            // Unlike ClearEdit, this resets neither m_Quantite nor the callback.
            richTextBoxQty.Text	= "";
        }
        public void SetQty(Decimal val) {
            // Only the displayed text changes here, and m_Quantite keeps its old value.
            richTextBoxQty.Text=TelneRo.Tools.ConvToString(val);
        }

        private void buttonDigit1_Click_1(object sender, EventArgs e) {
            NextDigit(1);
        }

        private void buttonDigit2_Click(object sender, EventArgs e) {
            NextDigit(2);
        }

        private void buttonDigit3_Click(object sender, EventArgs e) {
            NextDigit(3);
        }

        private void buttonDigit4_Click(object sender, EventArgs e) {
            NextDigit(4);
        }

        private void buttonDigit5_Click(object sender, EventArgs e) {
            NextDigit(5);
        }

        private void buttonDigit6_Click(object sender, EventArgs e) {
            NextDigit(6);
        }

        private void buttonDigit7_Click(object sender, EventArgs e) {
            NextDigit(7);
        }

        private void buttonDigit8_Click(object sender, EventArgs e) {
            NextDigit(8);
        }

        private void buttonDigit9_Click(object sender, EventArgs e) {
            NextDigit(9);
        }

        /// <summary>
        /// The button labelled Clear goes through ClearEdit so that the callback fires.
        /// </summary>
        private void buttonDigit10_Click(object sender, EventArgs e) {
            ClearEdit();
        }

        private void buttonDigit11_Click(object sender, EventArgs e) {
            NextDigit(0);
        }

        private void buttonDigit12_Click(object sender, EventArgs e) {
            NextPoint();
        }

        private void richTextBoxQty_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') return;
        }
    }
}
