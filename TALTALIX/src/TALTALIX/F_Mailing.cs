using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Net.Mail;
using System.Net.Mime;

using TelneRo;
using ZentaLin;
using ELMERIA;

namespace TALTALIX
    {
    public class F_Mailing : Form
        {
        /// <summary>
        /// Marker put after the last successful address by SelectLastSend, and searched for by
        /// buttonPurge_Click. Example: "a@x\r\nb@y\r\nc@z\r\n" with b@y as the last OK becomes
        /// "a@x\r\nb@y\r\n*****\r\n\r\nc@z\r\n", and a purge then leaves "\r\nc@z\r\n".
        /// </summary>
        private const string TAG_SENT = "\r\n*****\r\n";
        /// <summary>
        /// Working copy of the message body. Open, Archive, Save and the edit toggle all read or
        /// write this relative path, so it depends on the current directory.
        /// </summary>
        private const string CURRENT_EMAILING = ".\\Mailing.html";
        private const string EMAILING_FILTER = "fichier eMailing (*.html)|*.html";
        private const string EMAILING_DIR = "\\EMAILING";

        private GroupBox groupBox4;
        private ListBox listBox1;
        private System.Windows.Forms.Timer timer1;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private TabControl tabControl1;
        private TabPage tabPagePrepare;
        private GroupBox groupBoxMail;
        private CheckBox checkBoxHTML;
        private Label label5;
        private TextBox textBoxDocument;
        private TextBox textBoxTitle;
        private Label label7;
        private Label label6;
        private TabPage tabPageSend;
        private Label labelCounter;
        private TabPage tabPageConfig;
        private GroupBox groupBoxConfig;
        private Label label8;
        private TextBox textBoxPassWord;
        private TextBox textBoxMaxSend;
        private Label label4;
        private TextBox textBoxPort;
        private Label label2;
        private TextBox textBoxSMTP;
        private Label label1;
        private Label label3;
        private TextBox textBoxFrom;
        private TabPage tabPageDest;
        private GroupBox groupBoxDestinataires;
        private TextBox textBoxDestination;
        private ListBox listBoxDestination;
        public string m_ErrorMsg = "";
        private Label label9;
        private ComboBox comboBoxSender;
        private Label label11;
        private TextBox textBoxPeriod;
        private Label label10;
        private System.Windows.Forms.Timer timerStatus;
        private CSession m_Session = new CSession();
        private Label labelStatus;
        private bool m_HtmlMode = false;
        private string m_LastDestinationOK = null;
        private string VERSION = "TALTALIX Mail v2.1 (C) www.vendor.example";
        private FendatraSmtp m_FendatraSmtp = new FendatraSmtp();
        private int m_CountTotal = 0;
        private int m_CountOK = 0;
        private RichTextBox richTextBoxContent;
        private int m_Loaded = 0;
        private int m_LastLoaded = -1;

        public F_Mailing()
            {
            InitializeComponent();
            InitConfig();
            RestoreConfig("Mailing1");
            RestoreMailing(CURRENT_EMAILING);
            this.Text = VERSION;
            InitToolTips();
            }


        private OpenFileDialog openFileDialog2;
        private SaveFileDialog saveFileDialog2;
        private CheckBox checkBoxSelection;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Panel panelEditButtons;
        private FendatraRButton buttonQuit;
        private FendatraRButton buttonSaveLog;
        private FendatraRButton buttonClearLog;
        private FendatraRButton buttonAttach;
        private FendatraRButton buttonPreview;
        private FendatraRButton buttonModifConfig;
        private FendatraRButton buttonClear;
        private FendatraRButton buttonLoad;
        private FendatraRButton buttonEnvoyer;
        private FendatraRButton buttonExtract;
        private FendatraRButton buttonSave;
        private FendatraRButton buttonModifMail;
        private FendatraRButton buttonSaveAs;
        private FendatraRButton buttonOpen;
        private FendatraRButton buttonPurge;
        private FendatraRButton buttonVisualStudio;
        private System.ComponentModel.IContainer components = null;

        public class MailClass
            {
            public string m_Address;
            public string m_Object;
            public string m_Text;
            public string m_Title;
            public string m_From;
            public string m_Attached;
            public bool m_Html;

            public MailClass()
                {

                }
            }



        public void InitToolTips()
            {
            ToolTip tp = FendatraDesign.MyToolTip();
            tp.SetToolTip(this.textBoxPort, "Numero du port Ethernet");
            tp.SetToolTip(this.textBoxSMTP, "Nom du serveur SMTP");
            tp.SetToolTip(this.richTextBoxContent, "Texte de votre mail");
            tp.SetToolTip(this.textBoxTitle, "Objet de votre mail");
            tp.SetToolTip(this.textBoxFrom, "Mail de l'expediteur");
            tp.SetToolTip(this.buttonAttach, "Cherche le document à attacher");
            tp.SetToolTip(this.textBoxDocument, "Nom du document attaché, sinon rien");
            tp.SetToolTip(this.buttonEnvoyer, " Envoie le mail aux adresses de la liste de destination");
            tp.SetToolTip(this.buttonQuit, "Quitte l'application");
            tp.SetToolTip(this.listBoxDestination, " Liste des destinataires");
            tp.SetToolTip(this.textBoxDestination, " Liste des destinataires");
            tp.SetToolTip(this.buttonSaveLog, " Sauvegarde le texte et le résultat du mailing");
            tp.SetToolTip(this.listBox1, " Resultat du mailing");
            tp.SetToolTip(this.buttonLoad, "Charge un fichier texte ou CSV contenant une adresse par ligne");
            tp.SetToolTip(this.buttonClearLog, "Efface le résultat du mailing");
            tp.SetToolTip(this.buttonModifConfig, "Affiche les paramètres expéditeurs");
            tp.SetToolTip(this.buttonPreview, "Affiche l'aperçu du texte HTML");
            tp.SetToolTip(this.checkBoxHTML, "Permet aux utilisateurs avertis de saisir du code HTML");
            tp.SetToolTip(this.buttonPurge, "Supprime les adresses traitées avec succès");
            }



        private void InitConfig()
            {
            this.textBoxSMTP.Text = "smtp.fai.fr";
            this.textBoxPort.Text = "25";
            this.textBoxFrom.Text = "nom@fai.fr";
            this.textBoxTitle.Text = "Sujet";
            this.richTextBoxContent.Text = "Texte du mail";
            this.textBoxPeriod.Text = "0";
            }



        /// <summary>
        /// Overwrites the InitConfig defaults with the ini section named after the chosen profile.
        /// </summary>
        private void RestoreConfig(String KeyWord)
            {
            m_Session.Open(".\\emailing.ini");
            textBoxSMTP.Text = m_Session.GetValue(KeyWord, "Smtp"); ;
            textBoxPort.Text = m_Session.GetValue(KeyWord, "Port"); ;
            textBoxFrom.Text = m_Session.GetValue(KeyWord, "From"); ;
            textBoxMaxSend.Text = m_Session.GetValue(KeyWord, "Max"); ;
            textBoxPassWord.Text = m_Session.GetValue(KeyWord, "Password"); ;
            textBoxPeriod.Text = m_Session.GetValue(KeyWord, "Period"); ;
            }



        private void SaveConfig(String KeyWord)
            {
            m_Session.Open(".\\emailing.ini");
            m_Session.Set(KeyWord, "Smtp", textBoxSMTP.Text);
            m_Session.Set(KeyWord, "Port", textBoxPort.Text);
            m_Session.Set(KeyWord, "Max", textBoxMaxSend.Text);
            m_Session.Set(KeyWord, "From", textBoxFrom.Text);
            m_Session.Set(KeyWord, "Password", textBoxPassWord.Text);
            m_Session.Set(KeyWord, "Period", textBoxPeriod.Text);

            m_Session.Save();
            }



        private void SaveMail()
            {

            }




        /// <summary>
        /// The profile combo is locked while editing, so the save writes to the same section that
        /// was loaded.
        /// </summary>
        private void buttonModifConfig_Click(object sender, EventArgs e)
            {
            if (groupBoxConfig.Enabled == false)
                {
                groupBoxConfig.Enabled = true;
                buttonModifConfig.Text = "Enregistrer";
                comboBoxSender.Enabled = false;
                }
            else
                {
                SaveConfig(comboBoxSender.Text);
                groupBoxConfig.Enabled = false;
                buttonModifConfig.Text = "Modifier";
                comboBoxSender.Enabled = true;
                }
            }



        /// <summary>
        /// Appends a log line, then selects and deselects the last item so the list scrolls to the
        /// bottom.
        /// </summary>
        private void Trace(string str)
            {
            listBox1.Items.Add(str);
            int nb = listBox1.Items.Count;
            if (nb > 1)
                {
                listBox1.SelectedIndex = nb - 1;
                listBox1.SelectedIndex = -1;
                }
            }



        private void buttonQuit_Click(object sender, EventArgs e)
            {
            Close();
            }


        public string MailAdressFilter(string str)
            {
            str = str.Replace(" ", "");
            str = str.Replace("\"", "");
            str = str.Replace(",", ".");
            return str;
            }



        /// <summary>
        /// Returns 0 on success. Returns 1 on any exception, with the text left in m_ErrorMsg for
        /// Trace.
        /// </summary>
        public int SendMail(MailClass mail)
            {
            int ret = 0;
            try
                {
                MailMessage email =  new MailMessage(mail.m_From, mail.m_Address, mail.m_Title, mail.m_Text);

                mail.m_Address = MailAdressFilter(mail.m_Address);
                // Attach any files!
                string[] files = mail.m_Attached.Split(';');

                foreach (var item in files)
                    {
                    if (item == null) continue;
                    if (item.Length == 0) continue;

                    if (File.Exists(item))
                        {
                        System.Net.Mail.Attachment attachment;
                        attachment = new System.Net.Mail.Attachment(item, MediaTypeNames.Application.Octet);
                        ContentDisposition disposition = attachment.ContentDisposition;
                        disposition.CreationDate = File.GetCreationTime(item);
                        disposition.ModificationDate = File.GetLastWriteTime(item);
                        disposition.ReadDate = File.GetLastAccessTime(item);
                        email.Attachments.Add(attachment);
                        }
                    }
                email.IsBodyHtml = mail.m_Html;
                m_FendatraSmtp.Send(email);
                }
            catch (Exception e)
                {
                m_ErrorMsg = e.Message;
                ret = 1;
                }
            return ret;
            }


        private void SelectLastSend()
            {
            if (Tools.IsValidString(m_LastDestinationOK) == false) return;
            string str_out = textBoxDestination.Text.Replace(m_LastDestinationOK, m_LastDestinationOK + TAG_SENT);
            textBoxDestination.Text = str_out;
            }



        /// <summary>
        /// Toggles the run, using the button caption as the state, so that caption text must match
        /// "Envoyer" exactly. Starting rebuilds the hidden queue from the recipient text box and
        /// resets the OK counter. Stopping logs the totals and marks the last address sent.
        /// </summary>
        private void StartStop()
            {
            if (buttonEnvoyer.Text == "Envoyer")
                {
                timer1.Enabled = true;
                listBoxDestination.Items.Clear();
                m_CountOK = 0;
                m_CountTotal = Tools.AppendTextToList(textBoxDestination.Text, listBoxDestination);
                buttonEnvoyer.Text = "Arrêter";

                // The period is in seconds. A value of 0 or below gives a 200 ms tick. Example:
                // "3" gives 3000 ms.
                int val = 1;
                SafeCopy.Int(ref val, textBoxPeriod.Text);
                if (val <= 0) timer1.Interval = 200;
                else timer1.Interval = val * 1000;
                // The first recipient is sent at once, without waiting for the first tick.
                TimerSendJob();
                }
            else
                {
                timer1.Enabled = false;
                buttonEnvoyer.Text = "Envoyer";
                Trace("");
                Trace("Liste : " + m_CountTotal.ToString() + " OK: " + m_CountOK.ToString());
                Trace("");
                SelectLastSend();
                }
            }




        private void buttonEnvoyer_Click(object sender, EventArgs e)
            {
            // Détection automatique du format HTML
            if (this.checkBoxHTML.Checked == false)
                {
                string str = richTextBoxContent.Text.ToUpper();
                if (str.Contains("<HTML") || str.Contains("<html") || str.Contains("<BR") || str.Contains("<br"))
                    {
                    this.checkBoxHTML.Checked = true;
                    m_HtmlMode = true;
                    }
                }
            StartStop();
            }



        /// <summary>
        /// Loads addresses from a file. CRLF is folded to CR first, so the split on ';' and CR
        /// leaves no stray LF pieces. Pieces without '@' are dropped, duplicates are kept, and the
        /// result is sorted. Each address goes to both the hidden list and the text box.
        /// </summary>
        private void LoadList(string FileName)
            {
            m_Loaded = 0;
            labelStatus.Text = "Départ";
            List<String> tab = new List<string>();
            try
                {
                StreamReader reader = new StreamReader(FileName, Encoding.UTF7);

                string str = reader.ReadToEnd();
                // A lone LF ends a line too (files written under Mono).
                str = str.Replace("\r\n", "\r").Replace('\n', '\r');
                string[] list = str.Split(new char[] { ';', '\r' });
                foreach (string buf in list)
                    {
                    if (buf == null) break;
                    if (buf.Contains("@"))
                        {
                        string str2 = MailAdressFilter(buf);
                        tab.Add(str2);
                        // Counted for timerStatus_Tick, which shows the progress.
                        m_Loaded++;
                        }
                    }

                // Sorting happens before display, so the text-box order is alphabetical, not file
                // order.
                tab.Sort();
                foreach (string str3 in tab)
                    {
                    listBoxDestination.Items.Add(str3);
                    textBoxDestination.Text = textBoxDestination.Text + str3 + "\r\n";
                    }
                Thread.Sleep(1);
                reader.Close();
                }
            catch
                {
                // On any read error the status label stays at "Départ" and nothing already added
                // is removed.
                timerStatus.Stop();
                return;
                }
            labelStatus.Text = "OK";
            }



        private void buttonLoad_Click(object sender, EventArgs e)
            {
            this.textBoxDestination.Text = "";
            this.listBoxDestination.Items.Clear();
            this.openFileDialog1.FileName = "";
            openFileDialog1.Filter = "fichier csv (*.csv)|*.csv|All Files|*.*";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.ShowDialog();
            string FileName = this.openFileDialog1.FileName;
            if (File.Exists(FileName) == false) return;
            LoadList(FileName);
            }




        /// <summary>
        /// Sends one message to one recipient. CR and LF are stripped first, and anything shorter
        /// than 2 characters after that is skipped. The server is connected for every recipient. If
        /// that connection fails, a message box is shown and nothing is traced, and the address has
        /// already left the queue.
        /// </summary>
        private void Send(String Dest, bool Copyright)
            {
            if (Dest == null) return;

            Dest = Dest.Replace("\n", "");
            Dest = Dest.Replace("\r", "");

            if (Dest.Length < 2) return;

            int ret = m_FendatraSmtp.ConnectServer(textBoxSMTP.Text, textBoxPort.Text, textBoxPassWord.Text, textBoxFrom.Text);

            if (ret != 0)
                {
                MessageBox.Show("Impossible de se connecter au serveur\nVérifier les paramètres expéditeur");
                return;
                }

            MailClass mail = new MailClass();
            mail.m_From = textBoxFrom.Text;

            if (checkBoxHTML.Checked)
                {
                string str = Tools.ConvertToCleanHTML(richTextBoxContent.Text);
                if (Copyright) str += Copyright_HTML();
                mail.m_Text = str;
                }
            else
                mail.m_Text = richTextBoxContent.Text;

            mail.m_Title = textBoxTitle.Text;
            mail.m_Address = Dest;
            mail.m_Attached = textBoxDocument.Text;
            mail.m_Html = checkBoxHTML.Checked;
            ret = SendMail(mail);
            if (ret != 0)
                {
                Trace(Dest + " : FAILED");
                Trace(m_ErrorMsg);
                }
            else
                {
                Trace(Dest + " : OK");
                m_CountOK++;
                labelCounter.Text = m_CountOK.ToString();
                // Only successful sends update this; SelectLastSend uses it to place the sent
                // marker.
                m_LastDestinationOK = Dest;
                }
            }




        /// <summary>
        /// Takes the head of the queue and removes it before sending, so an address is tried once
        /// per run whether it succeeds or fails.
        /// </summary>
        private void TimerSendJob()
            {
            if (listBoxDestination.Items.Count == 0) return;
            string FirstDest = (string)listBoxDestination.Items[0];
            listBoxDestination.Items.RemoveAt(0);

            m_Session.Open(".\\emailing.ini");
            string Licence = m_Session.GetValue("Divers", "Licence");
            bool Copyright = true;
            Send(FirstDest, Copyright);
            }




        /// <summary>
        /// Convert.ToInt32 throws on an empty or non-numeric "Max envois". The run also stops here
        /// once the queue is empty.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
            {
            int maxsend = Convert.ToInt32(textBoxMaxSend.Text);
            if (m_CountOK > maxsend) StartStop();
            if (listBoxDestination.Items.Count > 0) TimerSendJob();
            else StartStop();
            }



        /// <summary>
        /// With no selection, the whole queue is cleared. Otherwise selected items are removed one
        /// at a time until none are selected.
        /// </summary>
        private void buttonClearDestination_Click(object sender, EventArgs e)
            {
            if (listBoxDestination.SelectedItems.Count == 0)
                {
                listBoxDestination.Items.Clear();
                return;
                }

            while (listBoxDestination.SelectedItems.Count != 0)
                {
                listBoxDestination.Items.Remove(listBoxDestination.SelectedItem);
                }
            }

        private void buttonAttach_Click(object sender, EventArgs e)
            {
            this.openFileDialog1.FileName = "";
            openFileDialog1.Filter = "document attaché (*.*)|*.*";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.ShowDialog();
            this.textBoxDocument.Text = this.openFileDialog1.FileName;
            }





        /// <summary>
        /// Subject and attachment come from Persistant2, and the body comes from the file. Any
        /// failure is only shown in a message box.
        /// </summary>
        private void RestoreMailing(string FileName)
            {
            try
                {

                textBoxTitle.Text = Persistant2.Get("mailing-title.txt");
                textBoxDocument.Text = Persistant2.Get("mailing-document.txt");

                StreamReader reader = new StreamReader(FileName);
                this.richTextBoxContent.Text = reader.ReadToEnd();
                reader.Close();
                }
            catch (Exception e)
                {
                MessageBox.Show(e.Message);
                }
            }


        private void SaveMailing(string FileName)
            {
            try
                {
                Persistant2.Set("mailing-title.txt", textBoxTitle.Text);
                Persistant2.Set("mailing-document.txt", textBoxDocument.Text);

                StreamWriter writer = new StreamWriter(FileName);
                writer.WriteLine(this.richTextBoxContent.Text);
                writer.Close();
                }
            catch (Exception e)
                {
                MessageBox.Show(e.Message);
                }
            }

        /// <summary>
        /// Despite its name, this saves the message (not the log) to the chosen file and to the
        /// working copy.
        /// </summary>
        private void buttonSaveLog_Click(object sender, EventArgs e)
            {
            this.saveFileDialog1.FileName = "";
            this.saveFileDialog1.InitialDirectory = ".\\";
            this.saveFileDialog1.Filter = EMAILING_FILTER;
            saveFileDialog1.FilterIndex = 1;
            DialogResult rep = saveFileDialog1.ShowDialog();
            if (rep == DialogResult.OK)
                {
                SaveMailing(saveFileDialog1.FileName);
                SaveMailing(CURRENT_EMAILING);
                }
            }




        private void buttonAttach_Click_1(object sender, EventArgs e)
            {
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Filter = "document attaché (*.*)|*.*";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.ShowDialog();
            this.textBoxDocument.Text = this.openFileDialog1.FileName;
            }




        private void checkBoxHTML_CheckedChanged(object sender, EventArgs e)
            {
            this.buttonPreview.Visible = this.checkBoxHTML.Checked;
            }

        private void checkBoxHTML_CheckedChanged_1(object sender, EventArgs e)
            {
            this.buttonPreview.Visible = this.checkBoxHTML.Checked;
            }



        private string Copyright_HTML()
            {
            string str = "<br/><br/><font size=1>";
            str += "Envoy&eacute; avec ";
            str += "<a href=\"http://www.product-site.example\" target=\"_blank\">TALTALIX</a><br/>";
            str += "</font>";
            return str;
            }



        private void EnableModif(bool val)
            {
            textBoxTitle.Enabled = val;
            richTextBoxContent.Enabled = val;
            textBoxDocument.Enabled = val;
            buttonAttach.Enabled = val;
            if (val)
                {
                richTextBoxContent.BackColor = Color.White;
                richTextBoxContent.ForeColor = Color.Black;
                }
            else
                {
                richTextBoxContent.BackColor = Color.Gray;
                richTextBoxContent.ForeColor = Color.Gray;
                }
            }


        /// <summary>
        /// Writes the cleaned HTML to temp.html in the current directory and opens it through the
        /// shell.
        /// </summary>
        private void buttonPreview_Click_1(object sender, EventArgs e)
            {
            StreamWriter writer = new StreamWriter(".\\temp.html");
            string str2 = Tools.ConvertToCleanHTML(richTextBoxContent.Text);
            writer.WriteLine(str2);
            writer.Close();



            string dir = System.Environment.CurrentDirectory;
            dir = "file:///" + dir + "/temp.html";
            try
                {
                System.Diagnostics.Process.Start(dir);
                }
            catch (Exception ex)
                {
                MessageBox.Show("Impossible d'afficher la page " + dir + "\r\n" + ex.Message);
                }
            }

        private void buttonClear_Click(object sender, EventArgs e)
            {
            this.textBoxDestination.Text = "";
            }

        private void buttonClearLog_Click(object sender, EventArgs e)
            {
            this.listBox1.Items.Clear();
            }

        private void buttonExtract_Click(object sender, EventArgs e)
            {
            FormTools f = new FormTools();
            f.m_French = true;
            f.m_Collectivity = false;
            f.Init(false);
            f.RefreshAll();
            int num = 0;
            if (this.checkBoxSelection.Checked == false)
                {
                num = f.ExportMail();
                }
            else
                {
                num = f.SelectionMailing(this.checkBox1.Checked,
                                         this.checkBox2.Checked,
                                         this.checkBox3.Checked,
                                         this.checkBox4.Checked,
                                         this.checkBox5.Checked);
                }

            // This is only a warning; the load below runs in any case.
            if (num > 1000)
                {
                MessageBox.Show("Le chargement va durer plusieurs dizaines de secondes");
                }
            LoadList(f.m_MailsFile);
            }

        static public string SaveFileCSV(SaveFileDialog FD)
            {
            return FendatraFile.BrowseSave(FD, FendatraFile.CSV);
            }


        private void buttonSave_Click(object sender, EventArgs e)
            {
            string FileName = F_Mailing.SaveFileCSV(this.saveFileDialog1);
            if (Tools.IsValidString(FileName) == false) return;
            try
                {
                StreamWriter writer2 = new StreamWriter(FileName);
                writer2.WriteLine(this.textBoxDestination.Text);
                writer2.Close();
                }
            catch (Exception exception)
                {
                MessageBox.Show(exception.Message);
                }
            }



        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
            {
            RestoreConfig(comboBoxSender.Text);
            }




        /// <summary>
        /// Leaving edit mode writes the body to CURRENT_EMAILING. Open and Archive are disabled
        /// during editing because they work on that file on disk.
        /// </summary>
        private void buttonModifMail_Click(object sender, EventArgs e)
            {
            groupBoxMail.Enabled = !groupBoxMail.Enabled;
            EnableModif(groupBoxMail.Enabled);
            if (groupBoxMail.Enabled == true)
                {
                buttonModifMail.Text = "Enregistrer";
                // Recolours the body as HTML each time editing starts.
                ShowTagColors(richTextBoxContent.Text, richTextBoxContent);
                }
            else
                {
                SaveMailing(CURRENT_EMAILING);
                buttonModifMail.Text = "Modifier";
                }
            buttonSaveAs.Enabled = (!groupBoxMail.Enabled);
            buttonOpen.Enabled = (!groupBoxMail.Enabled);
            }





        /// <summary>
        /// Refreshes the label only when the count has changed since the last tick.
        /// </summary>
        private void timerStatus_Tick(object sender, EventArgs e)
            {
            if (m_Loaded == m_LastLoaded) return;
            labelStatus.Text = m_Loaded.ToString();
            m_LastLoaded = m_Loaded;
            }



        /// <summary>
        /// The caret moves to the end with no selection, so only the appended run takes the colour.
        /// The default colour is then restored for later typing.
        /// </summary>
        public void AppendColorText(RichTextBox box, string text, Color color)
            {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
            }




        /// <summary>
        /// Restores the angle brackets, then splits on '"'. Odd pieces are quoted values and are
        /// drawn in blue; the rest of the tag is drawn in red.
        /// </summary>
        private void ShowQuoteColors(string TX, RichTextBox RTB)
            {
            TX = "<" + TX + ">";
            string[] L = TX.Split('"');

            for (int i = 0; i < L.Length; ++i)
                {
                if (i % 2 == 1) AppendColorText(RTB, "\"" + L[i] + "\"", Color.Blue);
                else AppendColorText(RTB, L[i], Color.Red);
                }
            }




        private void AppendTag(RichTextBox RTB, string Txt)
            {
            ShowQuoteColors(Txt, RTB);
            }




        private void AppendText(RichTextBox RTB, string Txt)
            {
            AppendColorText(RTB, Txt, Color.Black);
            }




        /// <summary>
        /// Splitting on '&lt;' and '&gt;' puts tag interiors at odd indices. Example: "a&lt;b&gt;c"
        /// gives ["a","b","c"], so "b" is drawn as a tag. The box is cleared and rebuilt from the
        /// pieces.
        /// </summary>
        private void ShowTagColors(string TX, RichTextBox RTB)
            {
            string[] L = TX.Split(new char[] { '<', '>' });
            RTB.Text = "";
            for (int i = 0; i < L.Length; ++i)
                {
                if (i % 2 == 1) AppendTag(RTB, L[i]);
                else AppendText(RTB, L[i]);
                }
            }



        private void buttonOpen_Click(object sender, EventArgs e)
            {
            string str = Environment.CurrentDirectory + EMAILING_DIR;
            if (System.IO.Directory.Exists(str)==false)
                {
                try
                    {
                    System.IO.Directory.CreateDirectory(str);
                    }
                catch
                    {
                    Local.MsgBox("Impossible de créer le répertoire ", "Cannot acces directory", str);
                    }
                }
            this.openFileDialog2.CheckFileExists = true;
            this.openFileDialog2.Filter = EMAILING_FILTER;
            this.openFileDialog2.DefaultExt = ".html";
            this.openFileDialog2.InitialDirectory = str;
            this.openFileDialog2.Title = "Ouvrir eMailing";
            DialogResult rep = openFileDialog2.ShowDialog();
            if (rep == DialogResult.OK)
                {
                // The chosen file replaces the working copy before it is reloaded.
                System.IO.File.Copy(this.openFileDialog2.FileName, CURRENT_EMAILING, true);
                RestoreMailing(CURRENT_EMAILING);
                }
            }

        private void buttonSaveAs_Click(object sender, EventArgs e)
            {
            string str = Environment.CurrentDirectory + EMAILING_DIR;
            this.saveFileDialog2.Filter = EMAILING_FILTER;
            this.saveFileDialog2.DefaultExt = ".html";
            this.saveFileDialog2.InitialDirectory = str;
            this.saveFileDialog2.Title = "Archiver eMailing";
            DialogResult rep = saveFileDialog2.ShowDialog();
            if (rep == DialogResult.OK)
                {
                // Archives the working file on disk, not the current editor text.
                System.IO.File.Copy(CURRENT_EMAILING, this.saveFileDialog2.FileName, true);
                }

            }

        private void buttonPurge_Click(object sender, EventArgs e)
            {
            // The purge only happens when the marker is found after the first character.
            // Everything up to and including the marker is dropped.
            int idx = textBoxDestination.Text.IndexOf(TAG_SENT);
            if (idx > 0)
                {
                int len = textBoxDestination.Text.Length;
                int remain = idx + TAG_SENT.Length;
                textBoxDestination.Text = textBoxDestination.Text.Substring(remain, len - remain);
                }
            }




        void ShowMailingLists(bool val)
            {
            checkBox1.Visible = val;
            checkBox2.Visible = val;
            checkBox3.Visible = val;
            checkBox4.Visible = val;
            checkBox5.Visible = val;
            if (val == false)
                {
                checkBox1.Checked = false;
                checkBox2.Checked = false;
                checkBox3.Checked = false;
                checkBox4.Checked = false;
                checkBox5.Checked = false;
                }
            }



        private void listBoxDestination_SelectedIndexChanged(object sender, EventArgs e)
            {

            }



        private void checkBox6_CheckedChanged(object sender, EventArgs e)
            {
            this.ShowMailingLists(checkBoxSelection.Checked);
            }




        private void FormMailing_Load(object sender, EventArgs e)
            {
            this.checkBoxSelection.Checked = false;
            ShowMailingLists(this.checkBoxSelection.Checked);

            // These ten names are the ini section names used by RestoreConfig and SaveConfig.
            this.comboBoxSender.Items.AddRange(new object[] {
            "Mailing1",
            "Mailing2",
            "Mailing3",
            "Mailing4",
            "Mailing5",
            "Mailing6",
            "Mailing7",
            "Mailing8",
            "Mailing9",
            "Mailing10"});

            }

        /// <summary>
        /// Children are sized by fixed offsets from the form size.
        /// </summary>
        private void F_Mailing_SizeChanged(object sender, EventArgs e)
            {
            tabControl1.Width = this.Width - 100;
            tabControl1.Height = this.Height - 100;

            tabPagePrepare.Width = this.Width - 150;
            tabPagePrepare.Height = this.Height - 150;

            groupBoxMail.Width = this.Width - 200;
            groupBoxMail.Height = this.Height - 150;

            richTextBoxContent.Width = groupBoxMail.Width - 400;
            richTextBoxContent.Height = groupBoxMail.Height - 150;

            panelEditButtons.Location = new Point(this.Width - 350, 50);
            }

        private void buttonVisualStudio_Click(object sender, EventArgs e)
            {
            string x = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
            string con = x + "\\Microsoft Visual Studio\\2019\\Community\\Common7\\IDE\\devenv.exe";
            Tools.Launcher(con, "Mailing.html");
            }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne changez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(F_Mailing));
            this.buttonQuit = new TelneRo.FendatraRButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonEnvoyer = new TelneRo.FendatraRButton();
            this.labelCounter = new System.Windows.Forms.Label();
            this.buttonClearLog = new TelneRo.FendatraRButton();
            this.buttonSaveLog = new TelneRo.FendatraRButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageConfig = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxSender = new System.Windows.Forms.ComboBox();
            this.buttonModifConfig = new TelneRo.FendatraRButton();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxPeriod = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxPassWord = new System.Windows.Forms.TextBox();
            this.textBoxMaxSend = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSMTP = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.tabPagePrepare = new System.Windows.Forms.TabPage();
            this.panelEditButtons = new System.Windows.Forms.Panel();
            this.buttonVisualStudio = new TelneRo.FendatraRButton();
            this.buttonPreview = new TelneRo.FendatraRButton();
            this.buttonSaveAs = new TelneRo.FendatraRButton();
            this.buttonModifMail = new TelneRo.FendatraRButton();
            this.buttonOpen = new TelneRo.FendatraRButton();
            this.groupBoxMail = new System.Windows.Forms.GroupBox();
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonAttach = new TelneRo.FendatraRButton();
            this.checkBoxHTML = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDocument = new System.Windows.Forms.TextBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPageDest = new System.Windows.Forms.TabPage();
            this.groupBoxDestinataires = new System.Windows.Forms.GroupBox();
            this.checkBoxSelection = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.buttonPurge = new TelneRo.FendatraRButton();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.buttonExtract = new TelneRo.FendatraRButton();
            this.buttonClear = new TelneRo.FendatraRButton();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.listBoxDestination = new System.Windows.Forms.ListBox();
            this.buttonLoad = new TelneRo.FendatraRButton();
            this.tabPageSend = new System.Windows.Forms.TabPage();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageConfig.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.tabPagePrepare.SuspendLayout();
            this.panelEditButtons.SuspendLayout();
            this.groupBoxMail.SuspendLayout();
            this.tabPageDest.SuspendLayout();
            this.groupBoxDestinataires.SuspendLayout();
            this.tabPageSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.BorderRadius = 7;
            this.buttonQuit.Location = new System.Drawing.Point(799, 423);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(111, 41);
            this.buttonQuit.TabIndex = 56;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonEnvoyer);
            this.groupBox4.Controls.Add(this.labelCounter);
            this.groupBox4.Controls.Add(this.buttonClearLog);
            this.groupBox4.Controls.Add(this.buttonSaveLog);
            this.groupBox4.Controls.Add(this.listBox1);
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(858, 341);
            this.groupBox4.TabIndex = 57;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Execution";
            // 
            // buttonEnvoyer
            // 
            this.buttonEnvoyer.BorderRadius = 5;
            this.buttonEnvoyer.Location = new System.Drawing.Point(665, 141);
            this.buttonEnvoyer.Name = "buttonEnvoyer";
            this.buttonEnvoyer.Size = new System.Drawing.Size(116, 46);
            this.buttonEnvoyer.TabIndex = 61;
            this.buttonEnvoyer.Text = "Envoyer";
            this.buttonEnvoyer.UseVisualStyleBackColor = true;
            this.buttonEnvoyer.Click += new System.EventHandler(this.buttonEnvoyer_Click);
            // 
            // labelCounter
            // 
            this.labelCounter.AutoSize = true;
            this.labelCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCounter.Location = new System.Drawing.Point(672, 25);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new System.Drawing.Size(20, 24);
            this.labelCounter.TabIndex = 60;
            this.labelCounter.Text = "0";
            // 
            // buttonClearLog
            // 
            this.buttonClearLog.BorderRadius = 5;
            this.buttonClearLog.Location = new System.Drawing.Point(665, 247);
            this.buttonClearLog.Name = "buttonClearLog";
            this.buttonClearLog.Size = new System.Drawing.Size(116, 49);
            this.buttonClearLog.TabIndex = 59;
            this.buttonClearLog.Text = "Effacer";
            this.buttonClearLog.UseVisualStyleBackColor = true;
            this.buttonClearLog.Click += new System.EventHandler(this.buttonClearLog_Click);
            // 
            // buttonSaveLog
            // 
            this.buttonSaveLog.BorderRadius = 5;
            this.buttonSaveLog.Location = new System.Drawing.Point(665, 193);
            this.buttonSaveLog.Name = "buttonSaveLog";
            this.buttonSaveLog.Size = new System.Drawing.Size(116, 48);
            this.buttonSaveLog.TabIndex = 58;
            this.buttonSaveLog.Text = "Enregistrer";
            this.buttonSaveLog.UseVisualStyleBackColor = true;
            this.buttonSaveLog.Click += new System.EventHandler(this.buttonSaveLog_Click);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(6, 19);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(636, 303);
            this.listBox1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageConfig);
            this.tabControl1.Controls.Add(this.tabPagePrepare);
            this.tabControl1.Controls.Add(this.tabPageDest);
            this.tabControl1.Controls.Add(this.tabPageSend);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(898, 452);
            this.tabControl1.TabIndex = 59;
            // 
            // tabPageConfig
            // 
            this.tabPageConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageConfig.Controls.Add(this.label9);
            this.tabPageConfig.Controls.Add(this.comboBoxSender);
            this.tabPageConfig.Controls.Add(this.buttonModifConfig);
            this.tabPageConfig.Controls.Add(this.groupBoxConfig);
            this.tabPageConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfig.Name = "tabPageConfig";
            this.tabPageConfig.Size = new System.Drawing.Size(890, 367);
            this.tabPageConfig.TabIndex = 2;
            this.tabPageConfig.Text = "Configurer";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(695, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 13);
            this.label9.TabIndex = 63;
            this.label9.Text = "Configuration";
            // 
            // comboBoxSender
            // 
            this.comboBoxSender.FormattingEnabled = true;
            this.comboBoxSender.Location = new System.Drawing.Point(695, 58);
            this.comboBoxSender.Name = "comboBoxSender";
            this.comboBoxSender.Size = new System.Drawing.Size(97, 21);
            this.comboBoxSender.TabIndex = 62;
            this.comboBoxSender.Text = "Mailing1";
            this.comboBoxSender.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // buttonModifConfig
            // 
            this.buttonModifConfig.BorderRadius = 7;
            this.buttonModifConfig.Location = new System.Drawing.Point(695, 89);
            this.buttonModifConfig.Name = "buttonModifConfig";
            this.buttonModifConfig.Size = new System.Drawing.Size(97, 42);
            this.buttonModifConfig.TabIndex = 61;
            this.buttonModifConfig.Text = "Modifier";
            this.buttonModifConfig.UseVisualStyleBackColor = true;
            this.buttonModifConfig.Click += new System.EventHandler(this.buttonModifConfig_Click);
            // 
            // groupBoxConfig
            // 
            this.groupBoxConfig.Controls.Add(this.label11);
            this.groupBoxConfig.Controls.Add(this.textBoxPeriod);
            this.groupBoxConfig.Controls.Add(this.label10);
            this.groupBoxConfig.Controls.Add(this.label8);
            this.groupBoxConfig.Controls.Add(this.textBoxPassWord);
            this.groupBoxConfig.Controls.Add(this.textBoxMaxSend);
            this.groupBoxConfig.Controls.Add(this.label4);
            this.groupBoxConfig.Controls.Add(this.textBoxPort);
            this.groupBoxConfig.Controls.Add(this.label2);
            this.groupBoxConfig.Controls.Add(this.textBoxSMTP);
            this.groupBoxConfig.Controls.Add(this.label1);
            this.groupBoxConfig.Controls.Add(this.label3);
            this.groupBoxConfig.Controls.Add(this.textBoxFrom);
            this.groupBoxConfig.Enabled = false;
            this.groupBoxConfig.Location = new System.Drawing.Point(3, 12);
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Size = new System.Drawing.Size(661, 288);
            this.groupBoxConfig.TabIndex = 59;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "Expéditeur";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(202, 146);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 55;
            this.label11.Text = "Secondes";
            // 
            // textBoxPeriod
            // 
            this.textBoxPeriod.Location = new System.Drawing.Point(109, 143);
            this.textBoxPeriod.Name = "textBoxPeriod";
            this.textBoxPeriod.Size = new System.Drawing.Size(72, 20);
            this.textBoxPeriod.TabIndex = 53;
            this.textBoxPeriod.Text = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 145);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 54;
            this.label10.Text = "Période d\'envoi";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 218);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 13);
            this.label8.TabIndex = 52;
            this.label8.Text = "Mot de passe";
            // 
            // textBoxPassWord
            // 
            this.textBoxPassWord.Location = new System.Drawing.Point(109, 215);
            this.textBoxPassWord.Name = "textBoxPassWord";
            this.textBoxPassWord.Size = new System.Drawing.Size(174, 20);
            this.textBoxPassWord.TabIndex = 51;
            // 
            // textBoxMaxSend
            // 
            this.textBoxMaxSend.Location = new System.Drawing.Point(109, 109);
            this.textBoxMaxSend.Name = "textBoxMaxSend";
            this.textBoxMaxSend.Size = new System.Drawing.Size(72, 20);
            this.textBoxMaxSend.TabIndex = 49;
            this.textBoxMaxSend.Text = "90";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 50;
            this.label4.Text = "Max envois";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(109, 74);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(72, 20);
            this.textBoxPort.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Port";
            // 
            // textBoxSMTP
            // 
            this.textBoxSMTP.Location = new System.Drawing.Point(109, 37);
            this.textBoxSMTP.Name = "textBoxSMTP";
            this.textBoxSMTP.Size = new System.Drawing.Size(234, 20);
            this.textBoxSMTP.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "Serveur SMTP";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 48;
            this.label3.Text = "Adresse mail";
            // 
            // textBoxFrom
            // 
            this.textBoxFrom.Location = new System.Drawing.Point(109, 174);
            this.textBoxFrom.Name = "textBoxFrom";
            this.textBoxFrom.Size = new System.Drawing.Size(234, 20);
            this.textBoxFrom.TabIndex = 42;
            // 
            // tabPagePrepare
            // 
            this.tabPagePrepare.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePrepare.Controls.Add(this.panelEditButtons);
            this.tabPagePrepare.Controls.Add(this.groupBoxMail);
            this.tabPagePrepare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPagePrepare.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrepare.Name = "tabPagePrepare";
            this.tabPagePrepare.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePrepare.Size = new System.Drawing.Size(890, 367);
            this.tabPagePrepare.TabIndex = 0;
            this.tabPagePrepare.Text = "Préparer";
            // 
            // panelEditButtons
            // 
            this.panelEditButtons.Controls.Add(this.buttonVisualStudio);
            this.panelEditButtons.Controls.Add(this.buttonPreview);
            this.panelEditButtons.Controls.Add(this.buttonSaveAs);
            this.panelEditButtons.Controls.Add(this.buttonModifMail);
            this.panelEditButtons.Controls.Add(this.buttonOpen);
            this.panelEditButtons.Location = new System.Drawing.Point(747, 24);
            this.panelEditButtons.Name = "panelEditButtons";
            this.panelEditButtons.Size = new System.Drawing.Size(123, 313);
            this.panelEditButtons.TabIndex = 74;
            // 
            // buttonVisualStudio
            // 
            this.buttonVisualStudio.BorderRadius = 7;
            this.buttonVisualStudio.Location = new System.Drawing.Point(3, 100);
            this.buttonVisualStudio.Name = "buttonVisualStudio";
            this.buttonVisualStudio.Size = new System.Drawing.Size(104, 44);
            this.buttonVisualStudio.TabIndex = 74;
            this.buttonVisualStudio.Text = "Visual Studio";
            this.buttonVisualStudio.UseVisualStyleBackColor = true;
            this.buttonVisualStudio.Click += new System.EventHandler(this.buttonVisualStudio_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.BorderRadius = 7;
            this.buttonPreview.Location = new System.Drawing.Point(3, 3);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(104, 44);
            this.buttonPreview.TabIndex = 70;
            this.buttonPreview.Text = "Aperçu HTML";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click_1);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.BorderRadius = 7;
            this.buttonSaveAs.Location = new System.Drawing.Point(3, 200);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(104, 44);
            this.buttonSaveAs.TabIndex = 73;
            this.buttonSaveAs.Text = "Archiver";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonModifMail
            // 
            this.buttonModifMail.BorderRadius = 7;
            this.buttonModifMail.Location = new System.Drawing.Point(3, 53);
            this.buttonModifMail.Name = "buttonModifMail";
            this.buttonModifMail.Size = new System.Drawing.Size(104, 44);
            this.buttonModifMail.TabIndex = 71;
            this.buttonModifMail.Text = "Modifier";
            this.buttonModifMail.UseVisualStyleBackColor = true;
            this.buttonModifMail.Click += new System.EventHandler(this.buttonModifMail_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.BorderRadius = 7;
            this.buttonOpen.Location = new System.Drawing.Point(3, 150);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(104, 44);
            this.buttonOpen.TabIndex = 72;
            this.buttonOpen.Text = "Ouvrir";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // groupBoxMail
            // 
            this.groupBoxMail.Controls.Add(this.richTextBoxContent);
            this.groupBoxMail.Controls.Add(this.buttonAttach);
            this.groupBoxMail.Controls.Add(this.checkBoxHTML);
            this.groupBoxMail.Controls.Add(this.label5);
            this.groupBoxMail.Controls.Add(this.textBoxDocument);
            this.groupBoxMail.Controls.Add(this.textBoxTitle);
            this.groupBoxMail.Controls.Add(this.label7);
            this.groupBoxMail.Controls.Add(this.label6);
            this.groupBoxMail.Enabled = false;
            this.groupBoxMail.Location = new System.Drawing.Point(3, 6);
            this.groupBoxMail.Name = "groupBoxMail";
            this.groupBoxMail.Size = new System.Drawing.Size(676, 398);
            this.groupBoxMail.TabIndex = 55;
            this.groupBoxMail.TabStop = false;
            this.groupBoxMail.Text = "Contenu";
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Location = new System.Drawing.Point(27, 131);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new System.Drawing.Size(629, 215);
            this.richTextBoxContent.TabIndex = 69;
            this.richTextBoxContent.Text = "";
            // 
            // buttonAttach
            // 
            this.buttonAttach.BorderRadius = 7;
            this.buttonAttach.Location = new System.Drawing.Point(565, 63);
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(102, 41);
            this.buttonAttach.TabIndex = 67;
            this.buttonAttach.Text = "Attacher";
            this.buttonAttach.UseVisualStyleBackColor = true;
            this.buttonAttach.Click += new System.EventHandler(this.buttonAttach_Click_1);
            // 
            // checkBoxHTML
            // 
            this.checkBoxHTML.AutoSize = true;
            this.checkBoxHTML.Location = new System.Drawing.Point(565, 33);
            this.checkBoxHTML.Name = "checkBoxHTML";
            this.checkBoxHTML.Size = new System.Drawing.Size(91, 17);
            this.checkBoxHTML.TabIndex = 68;
            this.checkBoxHTML.Text = "Format HTML";
            this.checkBoxHTML.UseVisualStyleBackColor = true;
            this.checkBoxHTML.Visible = false;
            this.checkBoxHTML.CheckedChanged += new System.EventHandler(this.checkBoxHTML_CheckedChanged_1);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 63;
            this.label5.Text = "Texte";
            // 
            // textBoxDocument
            // 
            this.textBoxDocument.Location = new System.Drawing.Point(25, 74);
            this.textBoxDocument.Name = "textBoxDocument";
            this.textBoxDocument.Size = new System.Drawing.Size(503, 20);
            this.textBoxDocument.TabIndex = 66;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(25, 33);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(503, 20);
            this.textBoxTitle.TabIndex = 61;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 65;
            this.label7.Text = "Document";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 64;
            this.label6.Text = "Objet";
            // 
            // tabPageDest
            // 
            this.tabPageDest.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDest.Controls.Add(this.groupBoxDestinataires);
            this.tabPageDest.Location = new System.Drawing.Point(4, 22);
            this.tabPageDest.Name = "tabPageDest";
            this.tabPageDest.Size = new System.Drawing.Size(890, 426);
            this.tabPageDest.TabIndex = 3;
            this.tabPageDest.Text = "Destinataires";
            // 
            // groupBoxDestinataires
            // 
            this.groupBoxDestinataires.Controls.Add(this.checkBoxSelection);
            this.groupBoxDestinataires.Controls.Add(this.checkBox5);
            this.groupBoxDestinataires.Controls.Add(this.checkBox4);
            this.groupBoxDestinataires.Controls.Add(this.checkBox3);
            this.groupBoxDestinataires.Controls.Add(this.checkBox2);
            this.groupBoxDestinataires.Controls.Add(this.checkBox1);
            this.groupBoxDestinataires.Controls.Add(this.buttonPurge);
            this.groupBoxDestinataires.Controls.Add(this.labelStatus);
            this.groupBoxDestinataires.Controls.Add(this.buttonSave);
            this.groupBoxDestinataires.Controls.Add(this.buttonExtract);
            this.groupBoxDestinataires.Controls.Add(this.buttonClear);
            this.groupBoxDestinataires.Controls.Add(this.textBoxDestination);
            this.groupBoxDestinataires.Controls.Add(this.listBoxDestination);
            this.groupBoxDestinataires.Controls.Add(this.buttonLoad);
            this.groupBoxDestinataires.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDestinataires.Name = "groupBoxDestinataires";
            this.groupBoxDestinataires.Size = new System.Drawing.Size(833, 364);
            this.groupBoxDestinataires.TabIndex = 54;
            this.groupBoxDestinataires.TabStop = false;
            this.groupBoxDestinataires.Text = "Destinataires";
            // 
            // checkBoxSelection
            // 
            this.checkBoxSelection.AutoSize = true;
            this.checkBoxSelection.Location = new System.Drawing.Point(27, 19);
            this.checkBoxSelection.Name = "checkBoxSelection";
            this.checkBoxSelection.Size = new System.Drawing.Size(121, 17);
            this.checkBoxSelection.TabIndex = 74;
            this.checkBoxSelection.Text = "Listes de distribution";
            this.checkBoxSelection.UseVisualStyleBackColor = true;
            this.checkBoxSelection.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(320, 19);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(33, 17);
            this.checkBox5.TabIndex = 73;
            this.checkBox5.Text = "E";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(281, 19);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(34, 17);
            this.checkBox4.TabIndex = 72;
            this.checkBox4.Text = "D";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(242, 19);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(33, 17);
            this.checkBox3.TabIndex = 71;
            this.checkBox3.Text = "C";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(203, 19);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(33, 17);
            this.checkBox2.TabIndex = 70;
            this.checkBox2.Text = "B";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(164, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(33, 17);
            this.checkBox1.TabIndex = 68;
            this.checkBox1.Text = "A";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // buttonPurge
            // 
            this.buttonPurge.BorderRadius = 7;
            this.buttonPurge.Location = new System.Drawing.Point(665, 200);
            this.buttonPurge.Name = "buttonPurge";
            this.buttonPurge.Size = new System.Drawing.Size(116, 45);
            this.buttonPurge.TabIndex = 67;
            this.buttonPurge.Text = "Purger";
            this.buttonPurge.UseVisualStyleBackColor = true;
            this.buttonPurge.Click += new System.EventHandler(this.buttonPurge_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(663, 87);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(26, 13);
            this.labelStatus.TabIndex = 66;
            this.labelStatus.Text = "Prêt";
            // 
            // buttonSave
            // 
            this.buttonSave.BorderRadius = 7;
            this.buttonSave.Location = new System.Drawing.Point(665, 250);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(116, 45);
            this.buttonSave.TabIndex = 65;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonExtract
            // 
            this.buttonExtract.BorderRadius = 7;
            this.buttonExtract.Location = new System.Drawing.Point(665, 103);
            this.buttonExtract.Name = "buttonExtract";
            this.buttonExtract.Size = new System.Drawing.Size(116, 45);
            this.buttonExtract.TabIndex = 64;
            this.buttonExtract.Text = "Créer la liste";
            this.buttonExtract.UseVisualStyleBackColor = true;
            this.buttonExtract.Click += new System.EventHandler(this.buttonExtract_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.BorderRadius = 7;
            this.buttonClear.Location = new System.Drawing.Point(665, 301);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(116, 47);
            this.buttonClear.TabIndex = 63;
            this.buttonClear.Text = "Effacer";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(6, 42);
            this.textBoxDestination.Multiline = true;
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDestination.Size = new System.Drawing.Size(636, 307);
            this.textBoxDestination.TabIndex = 62;
            // 
            // listBoxDestination
            // 
            this.listBoxDestination.FormattingEnabled = true;
            this.listBoxDestination.Location = new System.Drawing.Point(665, 42);
            this.listBoxDestination.Name = "listBoxDestination";
            this.listBoxDestination.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxDestination.Size = new System.Drawing.Size(116, 43);
            this.listBoxDestination.TabIndex = 50;
            this.listBoxDestination.Visible = false;
            this.listBoxDestination.SelectedIndexChanged += new System.EventHandler(this.listBoxDestination_SelectedIndexChanged);
            // 
            // buttonLoad
            // 
            this.buttonLoad.BorderRadius = 7;
            this.buttonLoad.Location = new System.Drawing.Point(665, 151);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(116, 45);
            this.buttonLoad.TabIndex = 61;
            this.buttonLoad.Text = "Charger";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // tabPageSend
            // 
            this.tabPageSend.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSend.Controls.Add(this.groupBox4);
            this.tabPageSend.Location = new System.Drawing.Point(4, 22);
            this.tabPageSend.Name = "tabPageSend";
            this.tabPageSend.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSend.Size = new System.Drawing.Size(890, 367);
            this.tabPageSend.TabIndex = 1;
            this.tabPageSend.Text = "Envoyer";
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 1000;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // F_Mailing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 484);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(852, 482);
            this.Name = "F_Mailing";
            this.Text = "Mailing";
            this.Load += new System.EventHandler(this.FormMailing_Load);
            this.SizeChanged += new System.EventHandler(this.F_Mailing_SizeChanged);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageConfig.ResumeLayout(false);
            this.tabPageConfig.PerformLayout();
            this.groupBoxConfig.ResumeLayout(false);
            this.groupBoxConfig.PerformLayout();
            this.tabPagePrepare.ResumeLayout(false);
            this.panelEditButtons.ResumeLayout(false);
            this.groupBoxMail.ResumeLayout(false);
            this.groupBoxMail.PerformLayout();
            this.tabPageDest.ResumeLayout(false);
            this.groupBoxDestinataires.ResumeLayout(false);
            this.groupBoxDestinataires.PerformLayout();
            this.tabPageSend.ResumeLayout(false);
            this.ResumeLayout(false);

            }
        #endregion

        }
    }
