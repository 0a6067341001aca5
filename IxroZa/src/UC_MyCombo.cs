using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Wraps a label and a combo box and forwards their events to optional string callbacks, each
    /// receiving the combo text. SetEventChanged uses one delegate for both selection and Enter;
    /// the Set*Size methods move and resize the combo.
    /// </summary>
    public class UC_MyCombo : UserControl
    {
        public delegate void MyDelegate(string Tx);
        public MyDelegate m_CallBackIndexChanged = null;        
        public MyDelegate m_CallBackLabelClick = null;
        public MyDelegate m_CallBackKeyPressed = null;
        public MyDelegate m_CallBackPreviewKeyDown = null;

        public UC_MyCombo()
        {
            InitializeComponent();
        }

        public void ToUpper()
        {
            // Uppercases the text and trims both ends, e.g. " ab " becomes "AB".
            comboBox.Text = comboBox.Text.ToUpper().Trim();
        }

        public void SetEventIndexChanged(MyDelegate Dlg)
        {
            m_CallBackIndexChanged = Dlg;
        }

        public void SetEventLabelClick(MyDelegate Dlg2)
        {
            m_CallBackLabelClick = Dlg2;
        }

        public void SetEventKeyPressed(MyDelegate Dlg3)
        {
            m_CallBackKeyPressed = Dlg3;
        }

        public void SetEventPreviewKeyDown(MyDelegate Dlg4)
        {
            m_CallBackPreviewKeyDown = Dlg4;
        }
        
        public void SetEventChanged(MyDelegate Dlg)
        {
            // One delegate then fires both when the selection changes and when Enter is pressed in
            // the combo.
            m_CallBackIndexChanged = Dlg;
            m_CallBackKeyPressed = Dlg;
        }

        public void SetText(string Txt)
        {
            comboBox.Text = Txt;
        }

        public void SetText(decimal val)
        {
            comboBox.Text = val.ToString();
        }

        public string GetText()
        {
            return comboBox.Text;
        }

        public decimal GetDecimal()
        {
            return Tools.ConvToDecimal2(GetText());
        }

        public void SetLabel(string labelText)
        {
            label1.Text = labelText;
            // The text "NULL" hides the whole control, although the label still takes that text.
            if (labelText == "NULL") this.Visible = false;
        }

        public string GetLabel()
        {
            return label1.Text;
        }

        public void SetFocus()
        {
            comboBox.Focus();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_CallBackIndexChanged != null) m_CallBackIndexChanged(comboBox.Text);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            if (m_CallBackLabelClick != null) m_CallBackLabelClick(label1.Text);
        }

        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires its callback only for Enter, and PreviewKeyDown checks key value 13
            // for its own callback, so one Enter can reach two delegates.
            if (e.KeyChar != '\r') return;
            if (m_CallBackKeyPressed != null) m_CallBackKeyPressed(comboBox.Text);
        }
        public void SetSmall()
        {
            // Moves the combo 40 pixels to the left of wherever it is now, so each further call
            // moves it again.
            comboBox.Location = new System.Drawing.Point(comboBox.Location.X - 40, comboBox.Location.Y );
            comboBox.Width = 150;
            this.Width = 400; 
        }

        public void SetSize(int W)
        {
            // The label area gets W+10 pixels, e.g. W=200 puts the combo at x=210, 200 wide, in a
            // 420-wide control.
            comboBox.Location = new System.Drawing.Point(W + 10, comboBox.Location.Y);
            comboBox.Width = W;
            this.Width = 2 * W + 20;
        }
        public void SetWidth(int W)
        {
            // The combo changes by 10 pixels less than the control, e.g. from 440 to 500 the
            // control gains 60 and the combo 50; shrinking to 400 takes 40 from the control and 50
            // from the combo.
            int diff = W - this.Width;
            this.Width += diff;
            comboBox.Width += diff - 10;
        }

        private void comboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue != 13) return;
            if (m_CallBackPreviewKeyDown != null) m_CallBackPreviewKeyDown(comboBox.Text);
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox comboBox;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "MyCombo";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // comboBox
            // 
            this.comboBox.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(137, 0);
            this.comboBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(284, 28);
            this.comboBox.TabIndex = 2;
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.comboBox_PreviewKeyDown);
            // 
            // UC_MyCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "UC_MyCombo";
            this.Size = new System.Drawing.Size(440, 33);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
