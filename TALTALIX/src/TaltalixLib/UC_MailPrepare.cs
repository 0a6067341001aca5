using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using TelneRo;

namespace TaltalixLib
{
    public partial class UC_MailPrepare : UserControl
    {
        private const string CURRENT_EMAILING = @".\Mailing.html";
        private const string EMAILING_DIR = @"\EMAILING";
        private const string EMAILING_FILTER = "fichier eMailing (*.html)|*.html";

        public UC_MailPrepare()
        {
            InitializeComponent();
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            // Relative paths resolve against the current working directory.
            StreamWriter writer = new StreamWriter(@".\temp.html");
            string content = TelneRo.Tools.ConvertToCleanHTML(richTextBoxContent.Text);
            writer.WriteLine(content);
            writer.Close();
            string path = Environment.CurrentDirectory;
            path = @"file:///" + path + "/temp.html";
            TelneRo.Tools.Launcher(path, true); // Ouvre dans la page par défaut
        }

        private void EnableModif(bool val)
        {
            textBoxTitle.Enabled = val;
            richTextBoxContent.Enabled = val;
            textBoxDocument.Enabled = val;
            buttonAttach.Enabled = val;
            if (val)
            {
                richTextBoxContent.BackColor = System.Drawing.Color.White;
                richTextBoxContent.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                // Gray text on a gray background hides the body until editing starts.
                richTextBoxContent.BackColor = System.Drawing.Color.Gray;
                richTextBoxContent.ForeColor = System.Drawing.Color.Gray;

            }
        }

        public void AppendColorText(RichTextBox box, string text, System.Drawing.Color color)
        {
            // The caret moves to the end so the colour applies only to the appended text. The
            // colour is then reset to ForeColor so later typing is not tinted.
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }

        private void ShowQuoteColors(string TX, RichTextBox RTB)
        {
            TX = "<" + TX + ">";
            // Odd indices lie between quotes, e.g. <a href="x"> gives "<a href=", "x", ">", and
            // only x is blue. With an odd number of quotes, the last piece is drawn as quoted.
            string[] ArrTXT = TX.Split('"');
            for (int i = 0; i < ArrTXT.Length; i++)
            {
                if (i % 2 == 1)
                    AppendColorText(RTB, "\"" + ArrTXT[i] + "\"", System.Drawing.Color.Blue);
                else
                    AppendColorText(RTB, ArrTXT[i], System.Drawing.Color.Red);
            }
        }

        private void AppendTag(RichTextBox RTB, string Txt)
        {
            ShowQuoteColors(Txt, RTB);
        }

        private void ShowTagColors(string TX, RichTextBox RTB)
        {
            // Splitting on '<' and '>' leaves tag contents at odd indices, e.g. "a<b>c" gives
            // "a","b","c", so only "b" is drawn as a tag. The box is cleared after TX is read, so
            // TX must be a string taken beforehand.
            string[] tabTX = TX.Split('<', '>');
            RTB.Text = "";
            for (int i = 0; i < tabTX.Length; i++)
            {
                if (i % 2 == 1)
                    AppendTag(RTB, tabTX[i]);
                else
                    AppendText(RTB, tabTX[i]);
            }
        }

        private void AppendText(RichTextBox RTB, string Txt)
        {
            AppendColorText(RTB, Txt, System.Drawing.Color.Black);
        }

        public void RestoreMailing(string FileName)
        {
                // Nothing is loaded when the working directory path contains "Visual Studio", and
                // the fields keep their values.
                if (Environment.CurrentDirectory.Contains("Visual Studio"))
                    return;

                try
                {
                    // Title and document come from Persistant2, not from the file, so opening a
                    // file replaces only the body. If a read fails, fields already set keep their
                    // new values.
                    textBoxTitle.Text = Persistant2.Get("mailing-title.txt");
                    textBoxDocument.Text = Persistant2.Get("mailing-document.txt");
                    StreamReader reader = new StreamReader(FileName);
                    richTextBoxContent.Text = reader.ReadToEnd();
                    reader.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        private void SaveMailing(string FileName)
        {
            try
            {
                Persistant2.Set("mailing-title.txt", textBoxTitle.Text);
                Persistant2.Set("mailing-document.txt", textBoxDocument.Text);
                StreamWriter writer = new StreamWriter(FileName);
                writer.WriteLine(richTextBoxContent.Text);
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonModifMail_Click(object sender, EventArgs e)
        {
            // The toggle state lives in groupBoxMail.Enabled. Entering edit mode recolours the
            // text, and leaving it writes the file.
            groupBoxMail.Enabled = !groupBoxMail.Enabled;
            EnableModif(groupBoxMail.Enabled);
            if (groupBoxMail.Enabled)
            {
                buttonModifMail.Text = "Enregistrer";
                ShowTagColors(richTextBoxContent.Text, richTextBoxContent);
            }
            else
            {
                SaveMailing(CURRENT_EMAILING);
                buttonModifMail.Text = "Modifier";
            }
            // Archive and Open work on the file on disk, so they stay off while edits are unsaved.
            buttonSaveAs.Enabled = !groupBoxMail.Enabled;
            buttonOpen.Enabled = !groupBoxMail.Enabled;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // Duplique un fichier vers le mailing courant
            string EMAILING_FULLDIR = Environment.CurrentDirectory + EMAILING_DIR;

            if (!Directory.Exists(EMAILING_FULLDIR))
            {
                // If creation fails, the dialog still opens after the message.
                try
                {
                    Directory.CreateDirectory(EMAILING_FULLDIR);
                }
                catch
                {
                    Local.MsgBox("Impossible de créer le répertoire ",
                                "Cannot acces directory",
                                EMAILING_FULLDIR);
                }
            }

            openFileDialog2.CheckFileExists = true;
            openFileDialog2.Filter = EMAILING_FILTER;
            openFileDialog2.DefaultExt = ".html";
            openFileDialog2.InitialDirectory = EMAILING_FULLDIR;
            openFileDialog2.Title = "Ouvrir eMailing";
            DialogResult result = openFileDialog2.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The chosen file overwrites the current mailing without asking, then the fields
                // are reloaded from it.
                File.Copy(openFileDialog2.FileName, CURRENT_EMAILING, true);
                RestoreMailing(CURRENT_EMAILING);
            }
        }

        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            // Copie le mailing courant vers un directory spécifique
            // Si le fichier existe déjà, le système prévient
            string EMAILING_FULLDIR = Environment.CurrentDirectory + EMAILING_DIR;

            saveFileDialog2.Filter = EMAILING_FILTER;
            saveFileDialog2.DefaultExt = ".html";
            saveFileDialog2.InitialDirectory = EMAILING_FULLDIR;
            saveFileDialog2.Title = "Archiver eMailing";
            DialogResult result = saveFileDialog2.ShowDialog();
            if (result == DialogResult.OK)
            {
                File.Copy(CURRENT_EMAILING, saveFileDialog2.FileName, true);
            }

        }

        private void UC_MailPrepare_Load(object sender, EventArgs e)
        {
            RestoreMailing(CURRENT_EMAILING);
            ToolTip tt = FendatraDesign.MyToolTip();
            tt.SetToolTip(richTextBoxContent, "Texte de votre mail");
            tt.SetToolTip(textBoxTitle, "Objet de votre mail");
            tt.SetToolTip(buttonAttach, "Cherche le document à attacher");
            tt.SetToolTip(textBoxDocument, "Nom du document attaché, sinon rien");
            tt.SetToolTip(buttonPreview, "Affiche l'aperçu du texte HTML");
            groupBoxMail.Enabled = false;
            EnableModif(false);
        }

        public void MyResize(System.Drawing.Size ParentSize)
        {
            this.Height = ParentSize.Height;
            this.Width = ParentSize.Width;
            // Sizes follow the group box. At 639x417 the body gets 239 wide and 157 high, and the
            // buttons sit at x = 479.
            richTextBoxContent.Height = groupBoxMail.Height - 260;
            richTextBoxContent.Width = groupBoxMail.Width - 400;
            panelPrepareButtons.Location = new System.Drawing.Point(groupBoxMail.Width - 160, panelPrepareButtons.Location.Y);
        }
    }
}
