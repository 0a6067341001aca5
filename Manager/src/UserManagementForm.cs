/*
 * Edits per-user rights kept as a bit mask in a session file with "Passwords" and "Rights"
 * sections, and lets new users be added to it. SetLabels must run first: it builds one checkbox
 * per label, and a checkbox's position in m_MyControls is its bit number. Picking a user reads
 * that user's mask through GetRights, and SetRights ticks the boxes to match. Ticking a box saves
 * the whole mask through SaveRights and reloads it. The m_Updating flag stops the ticks made by
 * SetRights from being saved back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelneRo
{
    public partial class UserManagementForm : Form
    {
        /// <summary>
        /// Shared session for the password file: opened in InitData, written by SaveRights and
        /// ButtonNewUser_Click.
        /// </summary>
        private CSession m_Session = new CSession();
        private string PASS_FILE = ".\\common.dll";
        /// <summary>
        /// List index i is bit i of the mask in both SetRights and SaveRights, so the order of
        /// labels given to SetLabels fixes the bit layout.
        /// </summary>
        private List<CheckBox> m_MyControls = new List<CheckBox>();
        bool m_StyleInitialized = false;

        public UserManagementForm()
        {
            InitializeComponent();
        }
        public void SetLabels(List<String> labels)
        {
            // Boxes stack 24 pixels apart from (20,100). After the 8th box Y gets an extra
            // 24-pixel gap, so the 9th sits at Y = 100 + 8*24 + 24 = 316. After the 16th box X
            // moves to 320 and Y returns to 100. After the 24th box another gap is added.
            int X = 20;
            int Y = 100;
            int H = 24;
            int X2 = 300;
            int idx=0;

            foreach (String str in labels)
            {
                CheckBox CB = new CheckBox();
                CB.CheckedChanged += CheckRightsUser_onCheck;
                CB.Text = str;
                CB.Width = 200;
                CB.Location = new Point(X, Y);
                this.Controls.Add(CB);
                m_MyControls.Add(CB);
                Y += H;
                idx++;
                if (idx == 8) Y += H;
                if (idx == 16)
                {
                    X += X2;
                    Y = 100;
                }
                if (idx == 24) Y += H;
            }
        }
        /// <summary>
        /// Last mask shown or saved; SaveRights updates it only after a valid user name.
        /// </summary>
        private uint m_mask = 0;
        private bool m_Updating = false;
        public void SetRights(uint mask)
        {
            m_mask = mask;
            // Shows the decimal and binary forms, e.g. mask 5 gives "5  (101)".
            string Masknb = Convert.ToString((long)m_mask, 2);
            labelMask.Text = m_mask.ToString() + "  (" + Masknb + ")";
            int i = 0;
            // Setting Checked raises CheckedChanged, so the flag keeps CheckRightsUser_onCheck
            // from saving while boxes are being set.
            m_Updating = true;
            foreach (CheckBox CB in m_MyControls)
            {
                CB.Checked = Tools.TestBit(mask, i++);
            }
            m_Updating = false;
        }

        string msg1 = "Nouvel utilisateur";
        string msg2 = "Ce nom existe déja";
        string msg3 = "Voulez-vous créer le nouvel utilisateur ";
        string msg4 = "Saisissez le mot de passe";
        string msg5 = "L'utilisateur ";
        string msg6 = " avec le mot de passe ";
        string msg7 = " a été crée";

        public bool m_English = false;
        /// <summary>
        /// Restyles only buttons that are direct children of the form: a fixed 130x50 size, a flat
        /// style with no border, and white text.
        /// </summary>
        void InitStyle()
        {
            foreach (Control ctrl in this.Controls)
            {
                Button BT = ctrl as Button;
                if (BT != null)
                {
                    BT.Size = new System.Drawing.Size(130, 50);
                    BT.ForeColor = System.Drawing.Color.White;
                    BT.Font = new System.Drawing.Font(this.Font.FontFamily, 10, FontStyle.Regular);

                    BT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    BT.FlatAppearance.BorderSize = 0;
                    BT.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    BT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                }
            }
        }

        public void SetPassFile(string str)
        {
            PASS_FILE = str;
        }
        void InitData()
        {
            // A nonzero result means the file could not be opened. A default file with an admin
            // entry is then written, and the method returns without filling the user list on this
            // call.
            int ret = m_Session.Open(PASS_FILE);
            if(ret!=0)
            {
                try
                {
                    System.IO.StreamWriter file = new System.IO.StreamWriter(PASS_FILE);
                    file.WriteLine("[Passwords]");
                    file.WriteLine("admin=admin");
                    file.WriteLine("[Rights]");
                    file.WriteLine("admin=16777215");
                    file.Close();
                }
                catch { MessageBox.Show("Cannot create password file"); }
                return;
            }
            string[] LU = m_Session.GetSectionKeys("Passwords");
            comboBoxUser.Items.Clear();
            foreach (String U in LU)
            {
                // Stops at the first null key, so entries after it are not listed.
                if (U == null) break;
                comboBoxUser.Items.Add(U);
            }
            labelMask.Text = m_mask.ToString();
        }
        void SaveRights()
        {
            // Each checked box i sets bit i, e.g. boxes 0 and 2 checked give mask 5.
            uint mask = 0;
            int i = 0;
            foreach (CheckBox CB in m_MyControls)
            {
                if (CB.Checked) Tools.SetBit(ref mask, i);
                i++;
            }

            string User = comboBoxUser.Text;
            // With an unacceptable name nothing is written and m_mask stays as it was.
            if(!Tools.IsValidString2(User))
            {
                MessageBox.Show("Please select a user!");
                return;
            }
            m_Session.Set("Rights", User, mask.ToString());
            int ret = m_Session.Save();
            // The label and m_mask are updated even when Save reports failure.
            if (ret != 0) MessageBox.Show("Cannot save user rights");
            m_mask = mask;
            labelMask.Text = m_mask.ToString();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ButtonSaveRights_Click_1(object sender, EventArgs e)
        {
            SaveRights();
        }
        public uint GetRights(string User)
        {
            string rights = m_Session.GetValue("Rights", User);
            // A missing or invalid value gives 0, which shows every box cleared. Convert.ToUInt32
            // throws on text that is not a number or is out of range.
            if (!Tools.IsValidString(rights)) return 0;
            return Convert.ToUInt32(rights);
        }
        private void ComboBoxUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            string User = comboBoxUser.Text;
            uint mask = GetRights(User);
            SetRights(mask);
        }

        void test(uint mask)
        {
            m_mask = mask;
            string Masknb = Convert.ToString((long)m_mask, 2);
            labelMask.Text = m_mask.ToString() + "  (" + Masknb + ")";
        }

        private void CheckRightsUser_onCheck(object sender, EventArgs e)
        {
            // Ignores changes made by SetRights itself.
            if (m_Updating) return;
            string User = comboBoxUser.Text;
            // Saving and then reading back makes the boxes and label, with its binary form,
            // reflect what was actually stored.
            SaveRights();
            uint mask = GetRights(User);
            SetRights(mask);
        }
        public void SetNewUserTexts(string ms1, string ms2)
        {
            msg1 = ms1;
            msg2 = ms2;
        }
        private void ButtonNewUser_Click(object sender, EventArgs e)
        {
            FendatraMessageForm MF = new FendatraMessageForm();
            MF.SetTitle("Administration");
            MF.SetColors(this.BackColor, buttonNewUser.BackColor);
            // The entered name replaces the combo text. An existing password value for it marks it
            // as a duplicate.
            comboBoxUser.Text = MF.GetString(msg1, comboBoxUser.Text, null, false);
            string NPW = m_Session.GetValue("Passwords",comboBoxUser.Text);
            if(Tools.IsValidString(NPW))
            {
                MessageBox.Show(msg2);
                return;
            }
            bool ret = Local.MyQuestion(this, msg3 + comboBoxUser.Text, false);
            if (!ret) return;
            FendatraMessageForm MF2 = new FendatraMessageForm();
            MF2.SetTitle("Administration");
            MF2.SetColors(this.BackColor, buttonNewUser.BackColor);
            string P = MF2.GetString(msg4, "", null, false);
            // SetFileName points Save at PASS_FILE, and InitData then reloads the user list so it
            // includes the new name.
            m_Session.Add("Passwords", comboBoxUser.Text, P);
            m_Session.SetFileName(PASS_FILE);
            m_Session.Save();
            InitData();
            string msg = msg5 + comboBoxUser.Text + msg6 + P + msg7;
            MessageBox.Show(msg);
        }
        public void SetColors(System.Drawing.Color C1, System.Drawing.Color C2)
        {
            // Styling here sets m_StyleInitialized, so Load will not run InitStyle again over the
            // appearance set by ChangeAppearance.
            InitStyle();
            FendatraDesign.ChangeAppearance(this, C1, C2, 0);
            m_StyleInitialized = true;
        }

        private void UserManagementForm_Load(object sender, EventArgs e)
        {
            if (!m_StyleInitialized) InitStyle();
            InitData();
            // In this branch msg1 and msg2 are replaced, overriding any texts passed to
            // SetNewUserTexts before Load.
            if(!Local.IsFrench() || m_English)
            {
                label1.Text = "User name";
                label2.Text = "Rights";
                buttonCancel.Text = "Quit";
                buttonNewUser.Text = "Create new user";
                buttonSaveRights.Text = "Save";
                msg1 = "New user";
                msg2 = "This name already exists";
                msg3 = "Do you want to create a new user ?";
                msg4 = "Enter password";
                msg5 = "User ";
                msg6 = " with password ";
                msg7 = " is created";
            }
            // The language controls are hidden on every load.
            buttonLanguage.Visible = false;
            textBoxLanguage.Visible = false;
        }

        private void buttonLanguage_Click(object sender, EventArgs e)
        {
            textBoxLanguage.Text = " Test";
            // The filter limits the dialog to .txt files.
            openFileDialog1.Filter = "image (Messages_*.txt)|*.txt";
            openFileDialog1.Title = "Recherche du ficher de messages";
            DialogResult DR= openFileDialog1.ShowDialog();
            if(DR== DialogResult.OK)
            {
                MessageBox.Show("OK");
            }

        }
    }
}
