using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>Labelled text box, the text counterpart of UC_MyCombo.</summary>
    public class UC_MyText : UserControl
    {
        private Label label1;
        public TextBox textBox;

        public UC_MyText()
        {
            label1 = new Label();
            textBox = new TextBox();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 5);
            label1.Name = "label1";
            label1.Text = "MyText";
            textBox.Location = new System.Drawing.Point(137, 0);
            textBox.Name = "textBox";
            textBox.Size = new System.Drawing.Size(284, 28);
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(textBox);
            Controls.Add(label1);
            Name = "UC_MyText";
            Size = new System.Drawing.Size(440, 33);
            ResumeLayout(false);
            PerformLayout();
        }

        public void SetText(string Txt)
        {
            textBox.Text = Txt;
        }

        public string GetText()
        {
            return textBox.Text;
        }

        /// <summary>"NULL" hides the field, as for UC_MyCombo.</summary>
        public void SetLabel(string labelText)
        {
            label1.Text = labelText;
            if (labelText == "NULL") Visible = false;
        }

        public string GetLabel()
        {
            return label1.Text;
        }

        public void SetWidth(int W)
        {
            Width = W;
        }
    }
}
