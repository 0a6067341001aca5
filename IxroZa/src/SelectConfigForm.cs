/*
 * A form that manages named configurations stored as .ini/.mdb file pairs in a test directory. On
 * load it lists the stored .ini files and checks the language radio button saved under
 * "language.txt". "Enregistrer sous" copies the working TASK_NAME files into the test directory
 * under the name typed in the combo box. "Démarrer" copies a stored pair back over the working
 * files before calling FendatraProcess.Suicide and exiting. The language handlers swap
 * Messages.txt and persist a code, but only after loading has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public partial class SelectConfigForm : System.Windows.Forms.Form
    {
        string TEST_DIRECTORY1 = @"C:\Users\Operator\Documents\PRODUITS\TEST_GSM";
        string TEST_DIRECTORY2 = @"..\TEST_GSM";
        /// <summary>
        /// Set to the first directory if it exists, otherwise to the second.
        /// </summary>
        string TEST_DIRECTORY;
        string MSG_DIRECTORY = @"C:\Users\Operator\Documents\PRODUITS\GSM\GSM\REF\";
        string TASK_NAME = "GSM";
        /// <summary>
        /// Stays true until the first RefreshAll ends, because setting Checked there raises
        /// CheckedChanged; while it is true, the language handlers return without copying files.
        /// </summary>
        bool m_loading = true;

        public SelectConfigForm()
        {
            InitializeComponent();
            if (Directory.Exists(TEST_DIRECTORY1))
                TEST_DIRECTORY = TEST_DIRECTORY1;
            else
                TEST_DIRECTORY = TEST_DIRECTORY2;
        }

        /// <summary>
        /// The directory choice is redone here, so a call before the form is shown makes Load list
        /// the new directory.
        /// </summary>
        public void SetParams(string StorageDir, string RunDir, string MsgDir, string TaskName)
        {
            TEST_DIRECTORY1 = StorageDir;
            TEST_DIRECTORY2 = RunDir;
            MSG_DIRECTORY = MsgDir;
            TASK_NAME = TaskName;
            if (Directory.Exists(TEST_DIRECTORY1))
                TEST_DIRECTORY = TEST_DIRECTORY1;
            else
                TEST_DIRECTORY = TEST_DIRECTORY2;
        }

        /// <summary>
        /// Rebuilds both lists from scratch, so calling it again after a save shows the new entry
        /// without duplicating the old ones.
        /// </summary>
        void RefreshAll()
        {
            listBox1.Items.Clear();
            List<string> files = FendatraFile.DirToList(TEST_DIRECTORY, "*.ini", true);
            foreach (string file in files)
            {
                listBox1.Items.Add(file);
            }
            comboBox1.Items.Clear();
            foreach (string file in files)
            {
                // Replace removes every ".ini", so "cfgA.ini" shows as "cfgA", which is the name
                // Save and Start append extensions to.
                comboBox1.Items.Add(file.Replace(@".ini", ""));
            }
            string lang = Persistant2.Get("language.txt");
            // An unknown or missing code matches no case and leaves every language button
            // unchecked.
            switch (lang)
            {
                case "EN": checkBoxEnglish.Checked = true; break;
                case "DE": checkBoxGerman.Checked = true; break;
                case "ES": radioButtonSpanish.Checked = true; break;
                case "CN": radioButtonChinese.Checked = true; break;
                case "FR": checkBoxFrench.Checked = true; break;
            }

        }

        private void SelectConfigForm_Load(object sender, EventArgs e)
        {
            
            RefreshAll();
            m_loading = false;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string item = (string)listBox1.SelectedItem;
            if (item == null)
                return;
            // Fills the combo box so Save and Start act on the clicked configuration.
            comboBox1.Text = item.Replace(@".ini", "");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            FendatraProcess.Suicide(this, TASK_NAME);
            System.Windows.Forms.Application.Exit();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string config = comboBox1.Text;
            // The sources are relative paths in the current directory, and true overwrites an
            // existing pair of the same name; empty combo text gives files named ".mdb" and
            // ".ini".
            File.Copy(TASK_NAME + ".mdb", TEST_DIRECTORY + @"\" + config + ".mdb", true);
            File.Copy(TASK_NAME + ".ini", TEST_DIRECTORY + @"\" + config + ".ini", true);
            RefreshAll();
        }

        private void checkBoxEnglish_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the previous button also raises this event; only the newly checked button
            // does any work.
            if (m_loading)
                return;
            try
            {
                if (checkBoxEnglish.Checked)
                {
                    File.Copy(MSG_DIRECTORY + "Messages_US.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "EN");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void checkBoxGerman_CheckedChanged(object sender, EventArgs e)
        {
            if (m_loading)
                return;
            try
            {
                if (checkBoxGerman.Checked)
                {
                    File.Copy(MSG_DIRECTORY + "Messages_GER.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "DE");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void checkBoxFrench_CheckedChanged(object sender, EventArgs e)
        {
            if (m_loading)
                return;
            try
            {
                
                // French has no message file here: the current Messages.txt is kept as
                // Messages_OLD.txt, then removed.
                if (checkBoxFrench.Checked)
                {
                    File.Copy("Messages.txt", "Messages_OLD.txt", true);
                    File.Delete("Messages.txt");
                    Persistant2.Set("language.txt", "FR");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
       }

        private void radioButtonSpanish_CheckedChanged(object sender, EventArgs e)
        {
            if (m_loading)
                return;
            try
            {
                
                if (radioButtonSpanish.Checked)
                {
                    File.Copy(MSG_DIRECTORY + "Messages_ES.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "ES");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonTexts_Click(object sender, EventArgs e)
        {
            // j is shared across all twelve boxes. The post-increment test ends a box when the
            // value just added is a multiple of 40. Example: box one shows only 0, box two shows 1
            // to 40, box three 41 to 80, and the twelfth 401 to 440.
            int j = 0;
            for (int i = 0; i < 12; i++)
            {
                string text = "";
                do
                {
                    text += j.ToString() + "\t" + TelneRo.Local.Text(j) + "\r\n";
                }
                while (j++ % 40 != 0);
                MessageBox.Show(text);
            }
            return;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            string config = comboBox1.Text;
            if (!Tools.MyQuestion(this, "Voulez-vous démarrer " + config + " ?"))
                return;
            // A missing stored database only shows a message. The .ini copy and the restart still
            // follow.
            try
            {
                string sourceMdb = TEST_DIRECTORY + @"\" + config + ".mdb";
                File.Copy(sourceMdb, TASK_NAME+".mdb", true);
            }
            catch
            {
                MessageBox.Show("La base de données n'existe pas encore");
            }
            string sourceIni = TEST_DIRECTORY + @"\" + config + ".ini";
            // This copy is outside the try, so its exception reaches the caller before Suicide and
            // Exit run.
            File.Copy(sourceIni, TASK_NAME+".ini", true);
            FendatraProcess.Suicide(this, TASK_NAME);
            System.Windows.Forms.Application.Exit();
        }

        private void radioButtonChinese_CheckedChanged(object sender, EventArgs e)
        {
            if (m_loading)
                return;
            try
            {
                if (radioButtonChinese.Checked)
                {
                    File.Copy(MSG_DIRECTORY + "Messages_CN.txt", "Messages.txt", true);
                    Persistant2.Set("language.txt", "CN");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonExplore_Click(object sender, EventArgs e)
        {
            // Opens whichever directory was chosen, the first one if it exists and the second
            // otherwise.
            Tools.Launcher(TEST_DIRECTORY, true);
        }
    }
}
