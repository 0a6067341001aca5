/*
 * Small dialog that lets the user pick or type a name in a combo box loaded by Tools.LoadComboBox2
 * from the file given to Set. Once the form closes, the caller reads the choice with GetText,
 * which returns an empty string if the user cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;


namespace IxroZa
{
    public partial class LordetroSelectNameForm : Form
    {
        public LordetroSelectNameForm()
        {
            InitializeComponent();
        }

        // *************************************
        public void SetColors(Color col1, Color col2)
        {
            this.BackColor = col1;

            buttonSave.BackColor = col2;
            buttonCancel.BackColor = col2;
        }
        // *************************************
        public void Set(string FileName)
        {
            Tools.LoadComboBox2(comboBox1, FileName, true);
        }
        // *************************************
        public string GetText()
        {
            return comboBox1.Text;
        }
        // *************************************
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Clearing the text makes GetText return an empty string, so the caller can tell a
            // cancel from a choice.
            comboBox1.Text = "";
            Close();
        }
        // *************************************
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Name selected is in the combobox
            Close();
        }
        // *************************************
    }
}
