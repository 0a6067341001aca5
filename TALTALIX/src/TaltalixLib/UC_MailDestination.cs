using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Collections.Generic;
using TelneRo;

namespace TaltalixLib
{
    public partial class UC_MailDestination : UserControl

    {

        /// <summary>
        /// Marker placed after each sent address. Purging drops everything up to and including the
        /// first marker, so the sent part must come first in the list.
        /// </summary>
        private const string TAG_SENT = "\r\n*****\r\n";
        public UC_MailDestination()
        {
            InitializeComponent();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            textBoxDestination.Text = FendatraFile.FileToString("testmailing.txt");
            if (!Tools.IsValidString(textBoxDestination.Text))
                textBoxDestination.Text = "test.user@mail.example";
            else
                textBoxDestination.Text = textBoxDestination.Text.Replace("\n", "\r\n");
            

        }
        public string MailAdressFilter(string str)
        {
            str = str.Replace(" ", "");
            str = str.Replace("\"", "");
            str = str.Replace(",", ".");
            return (str);
        }

      

        void LoadList(string FileName)

        {

            labelStatus.Text = "Départ";
                       
            List<string> list = new List<string>();
            try { 
                StreamReader sr = new StreamReader(FileName, Encoding.UTF7);
                string strHold;
                strHold = sr.ReadToEnd();
                // CRLF is collapsed to CR so that splitting on ';' and '\r' gives one field per
                // CSV cell or line. Fields without '@' are dropped.
                strHold = strHold.Replace("\r\n", "\r");
                string[] result = strHold.Split(new Char[] { ';', '\r' });

                foreach (string s in result)
                {
                    if (s == null)
                        break;
                    if(s.Contains("@"))
                    {
                        string mail = MailAdressFilter(s);
                        list.Add(mail);
                    }
                }
               
                list.Sort();
                // Sorted addresses are appended to the current text, which buttonLoad_Click
                // empties first.
                foreach (string s in list)
                    textBoxDestination.Text += s + "\r\n";
                System.Threading.Thread.Sleep(1);
                sr.Close();
            }
            catch
            {
                // On any read error the status stays at "Départ".
                return;
            }
            labelStatus.Text = "OK";
        }

        private void buttonCreateList_Click(object sender, EventArgs e)
        {
           

            // Each checked box adds an AND, so a contact must be in every checked list. Contacts
            // whose lists contain 'x' are always excluded, which keeps where non-empty and the
            // "WHERE true" prefix always added.
            string sql = "SELECT mail FROM t_contacts";
            string where = "";
            if(checkBoxA.Checked)
                where+=   " AND listes like '%a%'";
            if (checkBoxE.Checked)
                where += " AND listes like '%e%'";
            if (checkBoxF.Checked)
                where += " AND listes like '%f%'";
            if (checkBoxI.Checked)
                where += " AND listes like '%i%'";
            if (checkBoxP.Checked)
                where += " AND listes like '%p%'";


            where += " AND listes NOT like '%x%'";

            if (where.Length > 0)
                where = " WHERE true " + where;
            sql += where;
            sql += " ORDER BY mail";

            ELMERIA.LibSQL_TALTALIX DataBase = new ELMERIA.LibSQL_TALTALIX();
            int hr = DataBase.Open();
            textBoxDestination.Text = DataBase.GetMyStringText(sql, true);
            DataBase.Close();
            // An empty result shows the database error message in place of the list.
            if (!Tools.IsValidString(textBoxDestination.Text))
                textBoxDestination.Text = DataBase.ErrorMsg;
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            textBoxDestination.Text = "";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "fichier csv (*.csv)|*.csv|All Files|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.ShowDialog();

            string fileName = openFileDialog1.FileName;
            // A cancelled dialog leaves the name empty, so nothing is loaded and the box stays
            // cleared.
            if (!File.Exists(fileName))
                return;
            LoadList(fileName);
        }

        public void InserEndTag(string Destination)
        {
            if (!Tools.IsValidString(Destination))
                return;
            // Every occurrence of the address in the text gets the marker after it.
            textBoxDestination.Text = textBoxDestination.Text.Replace(Destination, Destination + TAG_SENT);
        }

        private void buttonPurge_Click(object sender, EventArgs e)
        {
            // Purges only when the marker is found past index 0. Example: "a@x\r\n*****\r\nb@y"
            // gives ind 3, indD 3 + 9 = 12, leaving "b@y".
            int ind = textBoxDestination.Text.IndexOf(TAG_SENT);
            if(ind>0)
            {
                int max = textBoxDestination.Text.Length;
                int indD = ind + TAG_SENT.Length;
                int len = max - indD;
                textBoxDestination.Text = textBoxDestination.Text.Substring(indD, len);
            }


        }

        private void button4_Click(object sender, EventArgs e)
        {
            string FileName = FendatraFile.BrowseSave(saveFileDialog1, FendatraFile.CSV);
            if (!TelneRo.Tools.IsValidString(FileName))
                return;

            try
            {
                StreamWriter Stream = new StreamWriter(FileName);
                Stream.WriteLine(textBoxDestination.Text);
                Stream.Close();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
          

        }

        private void button6_Click(object sender, EventArgs e)
        {
            textBoxDestination.Text = "";
        }

        private void buttonDeteleteEmail_Click(object sender, EventArgs e)
        {
            string Email = textBoxRemoveAdd.Text;
            int ind = Email.IndexOf('<');
            if (ind > 0)
                Email = Email.Substring(ind + 1);

            ind = Email.IndexOf('>');
            if (ind > 0)
                Email = Email.Substring(0, ind);


            Email = Email.Trim();
           

            ELMERIA.FormTools ft = new ELMERIA.FormTools();
            ft.m_French = true;
            ft.m_Collectivity = false;
            ft.Init(false);
            int er = ft.RemoveEmail(Email);
           
                // Zero means removed; any other value is shown as an error code.
                if (er == 0)
                    Local.Popup(this,"Removed " + Email);
                else
                    Local.Popup(this, "Error: " + er.ToString());

            
        }

        private void UC_MailDestination_Load(object sender, EventArgs e)
        {
            ToolTip tp = FendatraDesign.MyToolTip();
            tp.SetToolTip(textBoxDestination, " Liste des destinataires");
            // The language and topic boxes start hidden.
            checkBoxLists.Checked = false;
            CheckLists();
    
        }

        void CheckLists()
        {
            checkBoxA.Visible = checkBoxLists.Checked;
            checkBoxE.Visible = checkBoxLists.Checked;
            checkBoxF.Visible = checkBoxLists.Checked;
            checkBoxI.Visible = checkBoxLists.Checked;
            checkBoxP.Visible = checkBoxLists.Checked;
        }

        private void checkBoxLists_CheckedChanged(object sender, EventArgs e)
        {
            CheckLists();
        }
    }

}
