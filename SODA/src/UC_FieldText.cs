using System;
using System.Windows.Forms;

namespace SODA
{
    /// <summary>Text field of a data record; on the barcode column a "+" button gives the next free code.</summary>
    public class UC_FieldText : UC_Field
    {
        public TextBox textBox1;
        Button buttonPlus;

        public UC_FieldText()
        {
            textBox1 = new TextBox();
            textBox1.Location = new System.Drawing.Point(137, 0);
            textBox1.Width = 270;
            Controls.Add(textBox1);
            Name = "UserControlFieldText";
        }

        public void EnableButtonPlus()
        {
            if (buttonPlus != null) return;
            buttonPlus = new Button();
            buttonPlus.Text = "+";
            buttonPlus.Size = new System.Drawing.Size(30, textBox1.Height);
            buttonPlus.Location = new System.Drawing.Point(textBox1.Right + 4, textBox1.Top);
            buttonPlus.Click += (s, e) => textBox1.Text = F_Modif.GetNextBarcode(new CSODALib()).ToString();
            Controls.Add(buttonPlus);
        }

        public override string GetValue()
        {
            return textBox1.Text;
        }

        public override void SetTextBox(string Text)
        {
            textBox1.Text = Text;
        }
    }

    /// <summary>Long text field: the text box spans several lines.</summary>
    public class UC_FieldLText : UC_FieldText
    {
        public UC_FieldLText()
        {
            textBox1.Multiline = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Height = 70;
            Height = 75;
            Name = "UserControlFieldLText";
        }
    }

    /// <summary>Number field of a data record.</summary>
    public class UC_FieldReal : UC_Field
    {
        public TextBox textBox1;

        public UC_FieldReal()
        {
            textBox1 = new TextBox();
            textBox1.Location = new System.Drawing.Point(137, 0);
            textBox1.Width = 150;
            textBox1.TextAlign = HorizontalAlignment.Right;
            Controls.Add(textBox1);
            Name = "UserControlFieldReal";
        }

        public override string GetValue()
        {
            return textBox1.Text;
        }

        public override void SetTextBox(string Text)
        {
            textBox1.Text = Text;
        }
    }

    /// <summary>Yes/no field of a data record; its value is "1" or "0".</summary>
    public class UC_FieldCheck : UC_Field
    {
        public CheckBox checkBox1;

        public UC_FieldCheck()
        {
            checkBox1 = new CheckBox();
            checkBox1.Location = new System.Drawing.Point(137, 4);
            checkBox1.AutoSize = true;
            Controls.Add(checkBox1);
            Width = 280;
            Name = "UserControlFieldCheck";
        }

        public override string GetValue()
        {
            return checkBox1.Checked ? "1" : "0";
        }

        public override void SetTextBox(string Text)
        {
            string t = (Text ?? "").Trim().ToUpper();
            checkBox1.Checked = t == "1" || t == "TRUE" || t == "OUI" || t == "X" || t == "-1";
        }
    }
}
