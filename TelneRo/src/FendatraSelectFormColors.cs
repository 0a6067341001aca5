/*
 * Rebuilds the base selection dialog's choices so that radio buttons can get a background color
 * chosen by substring rules. Callers register rules with InitColor1 to InitColor6 before the form
 * loads. This class's Load handler then removes the controls the base handler built and creates
 * new ones with its own NewControl and layout counters. After building each control, it runs every
 * enabled SetColorN on that choice's text. The SetColorN methods paint radBut, which NewControl
 * replaces with each new radio button, so colors reach only the button just built and only in
 * radio mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


namespace TelneRo
{
	public partial class FendatraSelectFormColors : FendatraSelectForm
	{
        public FendatraSelectFormColors()
		{
			// Subscribing here, after the base constructor has subscribed its own handler, is what
			// makes the base Load handler run before this one.
			this.Load += new System.EventHandler(this.FendatraSelectFormColors_Load);
		}
		/// <summary>
		/// Target of every SetColorN call; NewControl replaces it with each radio button it
		/// creates, and in check-box mode it stays this first button, which is never added to the
		/// form.
		/// </summary>
		System.Windows.Forms.RadioButton radBut = new System.Windows.Forms.RadioButton();

		/// <summary>
		/// Each flag is set by the matching InitColorN; the Load handler runs a SetColorN only when
		/// its flag is set.
		/// </summary>
		private bool m_SelectColor1 = false;
        private bool m_SelectColor2 = false;
        private bool m_SelectColor3 = false;
        private bool m_SelectColor4 = false;
        private bool m_SelectColor5 = false;
        private bool m_SelectColor6 = false;
  
        /// <summary>
        /// Rules 1 and 2 use a caller-given color with one substring each; rules 3 to 6 use these
        /// fixed colors with lists of substrings.
        /// </summary>
        private System.Drawing.Color m_Color = Color.Transparent;
        private System.Drawing.Color m_Color2 = Color.Transparent;
        private System.Drawing.Color m_Color3 = Color.LightSkyBlue;
        private System.Drawing.Color m_Color4 = Color.Yellow;
        private System.Drawing.Color m_Color5 = Color.LightPink;
        private System.Drawing.Color m_Color6 = Color.Red;
        private string m_Contains = "";
        private string m_Contains2 = "";
        List<string> m_Lst = new List<string>();
        List<string> m_Lst2 = new List<string>();
        List<string> m_Lst5 = new List<string>();
        List<string> m_Lst6 = new List<string>();


        /// <summary>
        /// Separate layout counters, so the rebuilt controls start again at the top-left corner
        /// instead of below the base handler's controls.
        /// </summary>
        private int m_Y = 20;
        private int m_X = 20;
        private int m_MaxY = 0;

        /// <summary>
        /// Rule 1 runs first in the Load handler, so any later rule that matches overwrites its
        /// color.
        /// </summary>
        public void SetColor1(string chaine)
        {
            if (chaine.Contains(m_Contains))
                radBut.BackColor = m_Color;
        }
        /// <summary>
        /// Calling this again replaces the substring and the color instead of adding a second rule.
        /// </summary>
        public void InitColor1(string contains, Color c)
        {
            m_SelectColor1 = true;
            m_Contains = contains;
            m_Color = c;
        }
        public void SetColor2(string chaine)
        {
            if (chaine.Contains(m_Contains2))
                radBut.BackColor = m_Color2;
        }
        public void InitColor2(string contains, Color c)
        {
            m_SelectColor2 = true; ;
            m_Contains2 = contains;
            m_Color2 = c;
        }

        /// <summary>
        /// Paints when the text contains any listed substring. For example, after InitColor3("ab")
        /// and InitColor6("b"), the choice "abc" ends up Red, because SetColor6 runs after this.
        /// </summary>
        public void SetColor3(string chaine)
        {
            if (m_Lst.Count == 0)
                return;
            foreach (string str in m_Lst)
                if (chaine.Contains(str))
                    radBut.BackColor = m_Color3;
        }

        /// <summary>
        /// Each call adds another substring, and the earlier ones stay.
        /// </summary>
        public void InitColor3(string contains)
        {
            m_SelectColor3 = true;
            m_Lst.Add(contains);
        }

        public void SetColor4(string chaine)
        {
            if (m_Lst2.Count == 0)
                return;
            foreach (string str in m_Lst2)
                if (chaine.Contains(str))
                    radBut.BackColor = m_Color4;
        }
        public void InitColor4(string contains)
        {
            m_SelectColor4 = true;
            m_Lst2.Add(contains); ;
        }

        /// <summary>
        /// Uses its own list, separate from SetColor4 and SetColor6. When several match, the last
        /// one applied wins, so red (m_Color6) takes precedence.
        /// </summary>
        public void SetColor5(string chaine)
        {
            if (m_Lst5.Count == 0)
                return;
            foreach (string str in m_Lst5)
                if (chaine.Contains(str))
                    radBut.BackColor = m_Color5;
        }
        public void InitColor5(string contains)
        {
            m_SelectColor5 = true;
            m_Lst5.Add(contains); ;
        }

        public void SetColor6(string chaine)
        {
            if (m_Lst6.Count == 0)
                return;
            foreach (string str in m_Lst6)
                if (chaine.Contains(str))
                    radBut.BackColor = m_Color6;
        }
        public void InitColor6(string contains)
        {
            m_SelectColor6 = true;
            m_Lst6.Add(contains); ;
        }

        /// <summary>
        /// This replaces the choices built by the base form's Load handler, which runs first and
        /// sets the buttons and the size. Disabled choices and preset check boxes are not applied
        /// to the new choices, and saved picks are always reloaded even after NoSave.
        /// </summary>
        private void FendatraSelectFormColors_Load(object sender, EventArgs e)
        {
            int i = 1;
            if (m_Choices == null)
            {
                MessageBox.Show("BeldanorSelectForm MTAB Error 33");
                return;
            }
            // Removes the base handler's controls and ticks before rebuilding. Clearing
            // m_SelectedChoices stops texts ticked during the base load from staying in the list
            // alongside the ticks of the new controls.
            foreach (Control c in m_Controls) Controls.Remove(c);
            m_Controls.Clear();
            m_SelectedChoices.Clear();
            foreach (string str in m_Choices)
            {
                if (str == null)
                {
                    break;
                }
                Control ctr = NewControl(str);
                this.Controls.Add(ctr);
                m_Controls.Add(ctr);
                ctr.Name = ctr.Name + i++.ToString();

                // The rules run in order from 1 to 6 on the control just built, so the last
                // matching rule sets the color.
                if (m_SelectColor1)
                    SetColor1(str);
                if (m_SelectColor2)
                    SetColor2(str);
                if (m_SelectColor3)
                    SetColor3(str);
                if (m_SelectColor4)
                    SetColor4(str);
                if (m_SelectColor5)
                    SetColor5(str);
                if (m_SelectColor6)
                    SetColor6(str);
            }
            LoadPersistantChecked();

            if (m_DefaultSelection != null)
                SetSelectedRadio(m_DefaultSelection);

        }

        /// <summary>
        /// Same bookkeeping as the base handler, attached to the rebuilt controls.
        /// </summary>
        void MyCheckedChanged(object sender, EventArgs e)
        {

            if (m_Radio)
            {
                RadioButton ctr = sender as RadioButton;
                if (ctr.Checked)
                    m_SelectedChoices.Add(ctr.Text);
                else
                    m_SelectedChoices.Remove(ctr.Text);
            }
            else
            {
                CheckBox ctr = sender as CheckBox;
                if (ctr.Checked)
                    m_SelectedChoices.Add(ctr.Text);
                else
                    m_SelectedChoices.Remove(ctr.Text);
            }
        }

        /// <summary>
        /// Uses the same stacking and column wrap as the base layout, but with a fixed width of 200
        /// that ignores SetWidth.
        /// </summary>
        private Control NewControl(string str)
        {
            Control p = null;
            if (m_Radio)
            {
                radBut = new RadioButton();
                p = radBut;
                (p as RadioButton).CheckedChanged += new EventHandler(MyCheckedChanged);
            }
            else
            {
                p = new CheckBox();
                (p as CheckBox).CheckedChanged += new EventHandler(MyCheckedChanged);
            }

            p.Left = m_X;
            p.Top = m_Y;
            p.Text = str;
            p.Width = 200;
            m_Y += 20;
            if (m_Y > m_MaxY)
                m_MaxY = m_Y;
            if (m_Y > 500)
            {
                m_Y = 20;
                m_X = 300;
            }
            return p;
        }
    }
}
