using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace TALTALIX
{
    /// <summary>
    /// Sends a file to the FTP folder given by Set (WellaNia.CFtp); the dialog shows the file and
    /// the destination with an "Envoyer" button.
    /// </summary>
    public class F_FTP : Form
    {
        private string m_File = "";
        private string m_Url = "";
        private string m_User = "";
        private string m_Pass = "";
        private Label labelInfo = new Label();
        private Button buttonSend = new Button();

        public F_FTP()
        {
            Text = "FTP";
            Width = 520;
            Height = 160;
            labelInfo.SetBounds(10, 10, 490, 50);
            buttonSend.SetBounds(10, 70, 130, 40);
            buttonSend.Text = "Envoyer";
            buttonSend.Click += (s, e) =>
            {
                int err = SendFile(m_File);
                Local.MsgBox(err == 0 ? "Envoyé!" : "Erreur FTP " + err.ToString() + "\r\n" + WellaNia.CFtp.m_ErrorMsg);
            };
            Controls.Add(labelInfo);
            Controls.Add(buttonSend);
        }

        public void Set(string File, string Url, string User, string Pass)
        {
            m_File = File;
            m_Url = Url ?? "";
            m_User = User ?? "";
            m_Pass = Pass ?? "";
            labelInfo.Text = File + "\r\n→ " + m_Url;
        }

        /// <summary>
        /// Uploads FileName into the Set folder; 0 = sent.
        /// </summary>
        public int SendFile(string FileName)
        {
            string dest = m_Url.TrimEnd('/') + "/" + Path.GetFileName(FileName);
            return WellaNia.CFtp.CreateFileOnServer3(dest, FileName, m_User, m_Pass);
        }
    }
}
