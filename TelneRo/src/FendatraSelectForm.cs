/*
 * Shows a dialog that lists caller-supplied strings as radio buttons or check boxes and reports
 * which ones were ticked. Callers fill m_Choices through Set, Add or SetEnumChoices and set
 * options before the form loads. The Load handler then builds one control per choice with
 * NewControl, restores the ticks saved last time, applies defaults and disabled choices, and sizes
 * the form. MyCheckedChanged keeps m_SelectedChoices in step with each tick, while the OK handler
 * records the last ticked index and saves a '1'/'0' string per control. Results are read after the
 * dialog closes through GetResult, GetString, GetSelectedEnum, GetStrings or Checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelneRo
{
    public partial class FendatraSelectForm : F_MotherTelneRo
    {
        /// <summary>
        /// Text of the radio button to tick on load, matched by exact text; it is applied after the
        /// saved state, so it overrides that state.
        /// </summary>
        public string m_DefaultSelection = null;
        /// <summary>
        /// Texts of check boxes to tick on load, also applied after the saved state; ticks are only
        /// added, never removed.
        /// </summary>
        public List<string> m_DefaultSelectionList = new List<string>();
        protected bool m_NoSave = false;
        /// <summary>
        /// Choice texts in display order; a null entry ends the list both for building controls and
        /// for the storage key.
        /// </summary>
        protected List<string> m_Choices = new List<string>();
        /// <summary>
        /// One control per choice, in the order of m_Choices up to the first null, filled by the
        /// Load handler; these indexes match m_SelectedChoice and the saved string.
        /// </summary>
        protected List<Control> m_Controls = new List<Control>();
        /// <summary>
        /// Texts of the currently ticked controls, kept by MyCheckedChanged in the order they were
        /// ticked.
        /// </summary>
        protected List<string> m_SelectedChoices = new List<string>();
        protected List<string> m_DisabledChoices = new List<string>();

        /// <summary>
        /// Chooses RadioButton over CheckBox for every control built on load; it must not change
        /// after Load, because the OK handler and Checked cast each control to the matching type.
        /// </summary>
        public bool m_Radio = false;
        /// <summary>
        /// Stays -1 until the OK handler finds a ticked control, then holds the index of the last
        /// ticked one.
        /// </summary>
        protected int m_SelectedChoice = -1;
        protected int m_MaxChoices = 0;
        /// <summary>
        /// Control width; 0 means the default of 250.
        /// </summary>
        protected int m_Width = 0;
        protected string m_btnCancelText = "";
        /// <summary>
        /// Position of the next control and the lowest position reached so far, both advanced by
        /// NewControl.
        /// </summary>
        private int m_Y = 20;
        private int m_X = 20;
        private int m_MaxY = 0;

        public FendatraSelectForm()
        {
            InitializeComponent();
        }

        public void SetBtnCancelText(string tx)
        {
            m_btnCancelText = tx;
            buttonCancel.Text = tx;
        }

        public void SetText(string tx)
        {
            this.Text = tx;
        }

        public void SetWidth(int width)
        {
            m_Width = width;
        }

        public void SetRadio()
        {
            m_Radio = true;
        }
        /// <summary>
        /// Reads m_Choices by index, so the choices must be set first; an index out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetDefaultSelectedRadio(int index)
        {
            m_DefaultSelection = m_Choices[index];
        }

        /// <summary>
        /// Builds the storage key from the first character of each choice, stopping at the first
        /// null or empty one. For example, the choices "Red", "Green" and "Blue" give
        /// "SelectionFormRGB.txt", and any other list with the same initials shares the same saved
        /// ticks.
        /// </summary>
        private string PersistantName()
        {
            string str = "SelectionForm";
            foreach (string s in m_Choices)
            {
                if (s == null)
                    break;
                if (s.Length == 0)
                    break;
                str += s[0];
            }
            return str + ".txt";
        }
        /// <summary>
        /// Each Set overload replaces the choices instead of appending to them.
        /// </summary>
        public void Set(String[] tab)
        {
            m_Choices = new List<string>();
            foreach (String str in tab)
                Add(str);
        }
        public void Add(string tx)
        {
            m_Choices.Add(tx);
        }

        public void Set(List<string> lst)
        {
            m_Choices = new List<string>();
            foreach (string str in lst)
                Add(str);
        }

        public void Set(List<object> lst)
        {
            m_Choices = new List<string>();
            foreach (object str in lst)
                Add(str.ToString());
        }


        /// <summary>
        /// The choices are the enum's names, which GetSelectedEnum can parse back into values.
        /// </summary>
        public void SetEnumChoices<T>() where T : struct, Enum
        {
            // Get all enum names and set them as the choices
            m_Choices = new List<string>(Enum.GetNames(typeof(T)));
        }

        public void SetFileCheck()
        {
            checkBoxOpenFile.Text = Local.Text("Ouvrir le fichier", Local.Text(626));
        }
        public void SetFileCheck(string txt)
        {
            checkBoxOpenFile.Text = txt;
        }
        /// <summary>
        /// Reads the extra check box, which the Load handler hides unless SetFileCheck gave it
        /// text.
        /// </summary>
        public bool OpenFile()
        {
            return checkBoxOpenFile.Checked;
        }
        public void Set(string[] tab, int len)
        {
            m_Choices = new List<string>();
            foreach (String str in tab)
            {
                // len counts down after each check, so len items are kept. For example, len 1
                // keeps the first entry.
                if (len-- <= 0)
                    return;
                Add(str);
            }
        }
        public void SetLst(List<string> lst)
        {
            Set(lst);
        }

        public void SetAllTexts(params string[] list)
        {
            Set(list);
        }

        public int GetResult()
        {
            return m_SelectedChoice;
        }

        /// <summary>
        /// Returns an error text instead of throwing; when the OK handler found no ticked control,
        /// m_SelectedChoice is still -1 and the result is "Error 2 Select Form".
        /// </summary>
        public string GetString()
        {
            if (m_Choices == null)
                return "";
            if (m_SelectedChoice >= m_Choices.Count)
                return "Error 1 Select Form";
            if (m_SelectedChoice < 0)
                return "Error 2 Select Form";
            return m_Choices[m_SelectedChoice];
        }

        /// <summary>
        /// Returns default(T), the enum's zero value, when nothing was selected or when the text is
        /// not a name of T.
        /// </summary>
        public T GetSelectedEnum<T>() where T : struct, Enum
        {
            if (m_Choices != null && m_SelectedChoice >= 0 && m_SelectedChoice < m_Choices.Count)
            {
                string selectedValue = m_Choices[m_SelectedChoice];
                if (Enum.TryParse(selectedValue, out T result))
                {
                    return result;
                }
            }
            return default;
        }

        public void SetDisabledChoice(string choice)
        {
            m_DisabledChoices.Add(choice);
        }
        /// <summary>
        /// Matches controls by their text. Load calls this after the saved and default ticks are
        /// applied, so a disabled choice always ends unticked; unticking it also removes it from
        /// m_SelectedChoices through MyCheckedChanged.
        /// </summary>
        private void DisableChoices()
        {
            foreach (Control ctl in m_Controls)
            {
                if (!m_DisabledChoices.Contains(ctl.Text))
                    continue;

                // Disable control
                ctl.Enabled = false;

                // Explicitly set Checked to false
                if (ctl is CheckBox cb)
                {
                    cb.Checked = false;
                }
                else if (ctl is RadioButton rb)
                {
                    rb.Checked = false;
                }
            }
        }

        /// <summary>
        /// On a dark background the form's text turns white. The cancel button's color is read
        /// before that change and then assigned to both buttons, so they keep it instead of
        /// following the form's new ForeColor, as a control without its own ForeColor would.
        /// </summary>
        public void SetColors(System.Drawing.Color C1)
        {
            this.BackColor = C1;

            if (FendatraDesign.IsDarkColor2(C1))
            {
                Color C2 = buttonCancel.ForeColor;
                ForeColor = Color.White;
                buttonCancel.ForeColor = C2;
                buttonOK.ForeColor = C2;
            }
        }
        public void SetColors(Control Ctl)
        {
            SetColors(Ctl.BackColor);
        }
        public void SetColors(Color colorWindow, Color colorButtons)
        {
            FendatraDesign.ChangeAppearance2(this, colorWindow, colorButtons);
        }
        /// <summary>
        /// Valid only after Load has built the controls; Num indexes m_Controls in choice order.
        /// </summary>
        public bool Checked(int Num)
        {
            if (Num >= m_Choices.Count)
                return false;
            if (m_Radio)
                return (m_Controls[Num] as RadioButton).Checked;
            return (m_Controls[Num] as CheckBox).Checked;
        }

        /// <summary>
        /// Returns the list itself, which keeps changing while the form is open.
        /// </summary>
        public List<string> GetStrings()
        {
            return m_SelectedChoices;
        }

        /// <summary>
        /// Walks the controls in order, writing '1' or '0' for each and keeping the index of the
        /// last ticked one. For example, ticks on the first and third of three check boxes give
        /// "101" and m_SelectedChoice 2.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int index = 0;
            String str = "";
            if (m_Radio)
            {
                foreach (RadioButton rb in m_Controls)
                {
                    if (rb.Checked)
                    {
                        m_SelectedChoice = index;
                        str += "1";
                    }
                    else
                        str += "0";
                    index++;
                }
            }
            else
            {
                foreach (CheckBox rb in m_Controls)
                {
                    if (rb.Checked)
                    {
                        m_SelectedChoice = index;
                        str += "1";
                    }
                    else
                        str += "0";
                    index++;
                }
            }

            // Stored under the PersistantName key, so the next form whose choices have the same
            // initials restores these ticks.
            if (!m_NoSave)
                Persistant2.Set(PersistantName(), str);
            DialogResult = DialogResult.OK;
            Close();
        }
  
        /// <summary>
        /// Applies one character per control from the start of the saved string, ticking for '1'
        /// and unticking for any other character. It stops at whichever of the string or the
        /// controls ends first, and does nothing when Get returns null.
        /// </summary>
        protected void LoadPersistantChecked()
        {
            string str = Persistant2.Get(PersistantName());
            int index = 0;
            if (str == null)
                return;
            foreach (char c in str)
            {
                if (index >= m_Controls.Count)
                    return;
                if (m_Radio)
                    (m_Controls[index++] as RadioButton).Checked = (c == '1');
                else
                    (m_Controls[index++] as CheckBox).Checked = (c == '1');
            }
        }

        /// <summary>
        /// The order matters: the controls must exist before the saved state is applied, and
        /// defaults and disabled choices come after it so that they override the saved ticks.
        /// </summary>
        private void FendatraSelectForm_Load(object sender, EventArgs e)
        {
            int i = 1;
            foreach (string str in m_Choices)
            {
                if (str == null)
                {
                    break;
                }
                Control ctr = NewControl(str);
                this.Controls.Add(ctr);
                m_Controls.Add(ctr);
                // Appends a running number starting at 1, so each built control gets a distinct
                // name.
                ctr.Name = ctr.Name + i++.ToString();
            }
            if (!m_NoSave)
                LoadPersistantChecked();

            if(m_DefaultSelection!=null)
                SetSelectedRadio(m_DefaultSelection);
            if (Tools.IsValidList(m_DefaultSelectionList))
                SetSelectedCheckBoxes(m_DefaultSelectionList);
            if (Tools.IsValidList(m_DisabledChoices))
                DisableChoices();
            // Keeps any text given through SetBtnCancelText; otherwise the localized text is used.
            if (!Tools.IsValidString(m_btnCancelText))
                buttonCancel.Text = Local.Text("Annuler", Local.Text(49));
            if (!Tools.IsValidString(checkBoxOpenFile.Text))
                checkBoxOpenFile.Visible = false;
            // Sizes the form to the lowest control position plus room for the buttons, then places
            // Cancel 220 pixels left of the right edge with OK 60 pixels below it. For example,
            // five choices leave m_MaxY at 120, which gives Height 270, Cancel at y 90 and OK at y
            // 150.
            this.Height = 150 + m_MaxY;
            buttonCancel.Location = new Point(this.Width - 220, this.Height - 180);
            buttonOK.Location = new Point(this.Width - 220, this.Height - 120);
        }

        /// <summary>
        /// In radio mode, ticking one button unticks the previous one and raises this handler for
        /// it as well, so the list holds just the current choice. Remove drops only the first
        /// matching text, so choices with the same text share entries.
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
        /// Stacks controls 20 pixels apart starting at y 20. Once a control is placed at y 500, the
        /// next one starts a second column at x 300, so a column holds 25 controls and m_MaxY
        /// reaches at most 520.
        /// </summary>
        private Control NewControl(string str)
        {
            Control p = null;
            if (m_Radio)
            {
                p= new RadioButton();
                (p as RadioButton).CheckedChanged += new EventHandler(MyCheckedChanged);
            }
            else
            {
                p= new CheckBox();
                (p as CheckBox).CheckedChanged += new EventHandler(MyCheckedChanged);
            }

            p.Left = m_X;
            p.Top = m_Y;
            p.Text = str;
            if (m_Width == 0)
                p.Width = 250;
            else
                p.Width = m_Width;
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


        /// <summary>
        /// Ticks every radio button on the form whose text equals radioName; the ctr == rb test is
        /// true only when the cast succeeded.
        /// </summary>
        protected void SetSelectedRadio(string radioName)
        {
            foreach (Control ctr in Controls)
            {
                RadioButton rb = ctr as RadioButton;
                if (ctr == rb)
                {
                    if (rb.Text == radioName)
                        rb.Checked = true;
                }
            }
        }
        /// <summary>
        /// Ticks every check box on the form whose text appears in checkedItems; items with no
        /// matching text are ignored.
        /// </summary>
        protected void SetSelectedCheckBoxes(List<string> checkedItems)
        {
            foreach (string str in checkedItems)
            {
                foreach (Control ctr in Controls)
                {
                    CheckBox rb = ctr as CheckBox;
                    if (ctr == rb)
                    {
                        if (rb.Text == str)
                            rb.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Turns off both restoring ticks on load and saving them on OK.
        /// </summary>
        public void NoSave()
        {
            m_NoSave = true;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
