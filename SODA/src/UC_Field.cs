using System.Drawing;
using System.Windows.Forms;

namespace SODA
{
    /// <summary>
    /// Base of the data-record fields of F_Modif: a label (the column name) and a value read and
    /// written as text; each kind of field holds its own input control.
    /// </summary>
    public class UC_Field : UserControl
    {
        public Label label1;

        public UC_Field()
        {
            label1 = new Label();
            label1.AutoSize = true;
            label1.Location = new Point(3, 5);
            label1.Name = "label1";
            Controls.Add(label1);
            Size = new Size(420, 33);
        }

        /// <summary>Label from the column name, value from the record.</summary>
        public virtual void Set(CSoDaField Field)
        {
            SetLabel(Field.Name);
            SetTextBox(Field.Val);
        }

        public void SetLabel(string Text)
        {
            label1.Text = Text;
        }

        public string GetLabel()
        {
            return label1.Text;
        }

        /// <summary>Moves the label to X, Y (to line it up with the labels of other controls).</summary>
        public void SetLabelPosition(int X, int Y)
        {
            label1.Location = new Point(X, Y);
        }

        public virtual string GetValue()
        {
            return "";
        }

        public virtual void SetTextBox(string Text)
        {
        }
    }
}
