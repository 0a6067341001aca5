/*
 * A modal selection form. Before the form loads, the caller fills the list of choice strings with
 * Add or Set and may register color rules with the InitColorN methods. On Load, each choice
 * becomes a radio button placed in columns by NewControl, and the enabled color rules tint it by
 * substring match. The OK handler records the index of the checked button, so GetString can return
 * the matching choice. Checked-state changes also keep a running list of texts for GetStrings, and
 * Cancel closes the form without setting DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public class F_BelnoliaSelect : Form
    {
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Always holds the radio button most recently built by NewControl. The SetColorN methods
        /// tint this field, so they only affect the button created just before them in the Load
        /// loop; the initial instance is never shown.
        /// </summary>
        private RadioButton radBut = new RadioButton();

        /// <summary>
        /// Each flag is set by the matching InitColorN call and decides whether Load applies that
        /// color rule.
        /// </summary>
        private bool m_SelectColor1 = false;
        private bool m_SelectColor2 = false;
        private bool m_SelectColor3 = false;
        private bool m_SelectColor4 = false;
        private bool m_SelectColor5 = false;
        private bool m_SelectColor6 = false;

        private Color m_Color = Color.Transparent;
        private Color m_Color2 = Color.Transparent;
        /// <summary>
        /// Colors for rules 3 to 6; unlike rules 1 and 2, no Init method changes them.
        /// </summary>
        private Color m_Color3 = Color.LightSkyBlue;
        private Color m_Color4 = Color.Yellow;
        private Color m_Color5 = Color.LightPink;
        private Color m_Color6 = Color.Red;

        /// <summary>
        /// One substring each for rules 1 and 2, while rules 3 to 6 use the lists below, which can
        /// hold several substrings each.
        /// </summary>
        private string m_Contains = "";
        private string m_Contains2 = "";
        private List<string> m_Lst = new List<string>();
        private List<string> m_Lst2 = new List<string>();
        private List<string> m_Lst3 = new List<string>();
        private List<string> m_Lst4 = new List<string>();

        /// <summary>
        /// Choice texts in display order; a button's index in m_Controls equals its choice's index
        /// here, which GetString relies on.
        /// </summary>
        protected List<string> m_Choices = new List<string>();
        protected List<Control> m_Controls = new List<Control>();
        protected List<string> m_SelectedChoices = new List<string>();

        /// <summary>
        /// Stays -1 until OK is pressed with a button checked, and remains -1 if nothing was
        /// checked.
        /// </summary>
        protected int m_SelectedChoice = -1;

        /// <summary>
        /// Position of the next radio button, advanced by NewControl.
        /// </summary>
        private int m_Y = 20;
        private int m_X = 20;

        private int m_MaxY = 0;

        private System.ComponentModel.IContainer components = null;

        public F_BelnoliaSelect()
        {
            InitializeComponent();
        }

        public void Add(string tx)
        {
            m_Choices.Add(tx);
        }
        /// <summary>
        /// Replaces the choices with a copy of lst, so later changes to lst don't reach the form;
        /// it must run before the form loads to take effect.
        /// </summary>
        public void Set(List<string> lst)
        {
            m_Choices = new List<string>();
            foreach (string st in lst) Add(st);
        }


        public List<string> GetStrings()
        {
            return m_SelectedChoices;
        }
        /// <summary>
        /// Returns an error text instead of throwing when there is no valid selection: with nothing
        /// checked at OK, the index is -1 and the second error string comes back.
        /// </summary>
        public string GetString()
        {
            if (m_Choices == null) return "";
            if (m_SelectedChoice >= m_Choices.Count) return "Error 1 Select Form";
            if (m_SelectedChoice < 0) return "Error 2 Select Form";
            return m_Choices[m_SelectedChoice];

        }

        public void SetColor1(string chaine)
        {
            // An empty m_Contains matches every choice, since any string contains the empty
            // string.
            if (chaine.Contains(m_Contains)) radBut.BackColor = m_Color;
        }
        public void InitColor1(string contains, Color c)
        {
            m_SelectColor1 = true;
            m_Contains = contains;
            m_Color = c;
        }
        public void SetColor2(string chaine)
        {
            if (chaine.Contains(m_Contains2)) radBut.BackColor = m_Color2;
        }
        public void InitColor2(string contains, Color c)
        {
            m_SelectColor2 = true;
            m_Contains2 = contains;
            m_Color2 = c;
        }

        /// <summary>
        /// Every matching substring sets the same color, so the result only depends on whether any
        /// entry matches.
        /// </summary>
        public void SetColor3(string chaine)
        {
            if (m_Lst.Count != 0)
            {
                foreach (string s in m_Lst)
                    if (chaine.Contains(s)) radBut.BackColor = m_Color3;
            }
        }
        /// <summary>
        /// Each call adds another substring to rule 3 instead of replacing the previous one; rules
        /// 4 to 6 work the same way.
        /// </summary>
        public void InitColor3(string contains)
        {
            m_SelectColor3 = true;
            m_Lst.Add(contains);
        }

        public void SetColor4(string chaine)
        {
            if (m_Lst2.Count != 0)
            {
                foreach (string s in m_Lst2)
                    if (chaine.Contains(s)) radBut.BackColor = m_Color4;
            }
        }
        public void InitColor4(string contains)
        {
            m_SelectColor4 = true;
            m_Lst2.Add(contains);
        }

        public void SetColor5(string chaine)
        {
            if (m_Lst3.Count != 0)
            {
                foreach (string s in m_Lst3)
                    if (chaine.Contains(s)) radBut.BackColor = m_Color5;
            }
        }
        public void InitColor5(string contains)
        {
            m_SelectColor5 = true;
            m_Lst3.Add(contains);
        }

        public void SetColor6(string chaine)
        {
            if (m_Lst4.Count != 0)
            {
                foreach (string s in m_Lst4)
                    if (chaine.Contains(s)) radBut.BackColor = m_Color6;
            }
        }
        public void InitColor6(string contains)
        {
            m_SelectColor6 = true;
            m_Lst4.Add(contains);
        }


        /// <summary>
        /// A choice may match several rules; they run in order 1 to 6, so the last matching rule
        /// wins, e.g. a choice matching rules 2 and 5 ends up with color 5.
        /// </summary>
        private void F_BelnoliaSelect_Load(object sender, EventArgs e)
        {
            int it = 1;
            if (m_Choices == null)
            {
                MessageBox.Show("SolltiSelectForm MTAB Error 33");
                return;
            }
            foreach (string chaine in m_Choices)
            {
                // A null entry ends the loop, so choices after it get no button.
                if (chaine == null)
                {
                    break;
                }
                Control ctl = NewControl(chaine);
                Controls.Add(ctl);
                m_Controls.Add(ctl);
                // Appends a 1-based counter, giving each button a distinct name.
                ctl.Name = ctl.Name + it++.ToString();

                if (m_SelectColor1)
                    SetColor1(chaine);
                if (m_SelectColor2)
                    SetColor2(chaine);
                if (m_SelectColor3)
                    SetColor3(chaine);
                if (m_SelectColor4)
                    SetColor4(chaine);
                if (m_SelectColor5)
                    SetColor5(chaine);
                if (m_SelectColor6)
                    SetColor6(chaine);
            }
        }

        /// <summary>
        /// All buttons share the form as parent, so checking one unchecks the previous one; both
        /// raise this event, so the list gains the new text and loses the old one.
        /// </summary>
        private void MyCheckedChanged(object sender, EventArgs e)
        {
            RadioButton check = sender as RadioButton;
            if (check.Checked)
                m_SelectedChoices.Add(check.Text);
            else
                m_SelectedChoices.Remove(check.Text);
        }

        /// <summary>
        /// Buttons are placed 20 pixels apart: the n-th button of a column gets top 20n, so a
        /// column holds 25 buttons (tops 20 to 500). After the 25th, m_Y becomes 520, passes 500,
        /// and the next button starts again at top 20 with left 300.
        /// </summary>
        private Control NewControl(string str)
        {
            Control ctrl = null;

            // Reassigning the field here is what lets the SetColorN calls in Load tint this new
            // button.
            radBut = new RadioButton();
            ctrl = radBut;
            ((RadioButton)ctrl).CheckedChanged += new System.EventHandler(MyCheckedChanged);
            ctrl.Left = m_X;
            ctrl.Top = m_Y;
            ctrl.Text = str;
            ctrl.Width = 200;

            m_Y += 20;
            if (m_Y > m_MaxY) m_MaxY = m_Y;
            if (m_Y > 500)
            {
                m_Y = 20;
                m_X = 300;
            }

            return ctrl;

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Walks the buttons in creation order and keeps the index of a checked one; if several
        /// were checked, the last one wins.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int it = 0;
            string rep = "";
            foreach (RadioButton radio in m_Controls)
            {
                if (radio.Checked)
                {
                    m_SelectedChoice = it;
                    rep += "1";
                }
                else
                    rep += "0";
                it++;
            }
            // Only this path sets DialogResult.OK, which is how the caller tells acceptance apart
            // from Cancel or closing the window.
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(613, 384);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(175, 54);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "Valider";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(613, 324);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(175, 54);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // F_BelnoliaSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "F_BelnoliaSelect";
            this.Text = "Sélection";
            this.Load += new System.EventHandler(this.F_BelnoliaSelect_Load);
            this.ResumeLayout(false);

        }
    }
}
