using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using WellaNia;

namespace GSM
{
    /// <summary>
    /// Upload of the files of a local folder to an FTP server ([HTML] FTP, USER, PASS), into the
    /// remote folder given; the address where they are then published ([HTML] URL) is shown.
    /// </summary>
    public class FormFTP : Form
    {
        private string m_Dir, m_Ftp, m_Url, m_User, m_Pass, m_Remote;
        private ListBox listBoxFiles = new ListBox();
        private System.Collections.Generic.List<string> m_Files = new System.Collections.Generic.List<string>();
        private Label labelUrl = new Label();
        private Button buttonSend = new Button();
        private Button buttonQuit = new Button();

        public FormFTP()
        {
            Text = "FTP";
            ClientSize = new System.Drawing.Size(480, 330);
            StartPosition = FormStartPosition.CenterParent;
            listBoxFiles.SetBounds(12, 12, 456, 220);
            labelUrl.SetBounds(12, 240, 456, 22);
            buttonSend.SetBounds(318, 270, 150, 50);
            buttonSend.Text = Local.Text("Envoyer", "Send");
            buttonSend.Click += (s, e) => Send();
            buttonQuit.SetBounds(12, 270, 150, 50);
            buttonQuit.Text = Local.Text("Fermer", "Close");
            buttonQuit.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { listBoxFiles, labelUrl, buttonSend, buttonQuit });
        }

        public void Set(string Dir, string Ftp, string Url, string User, string Pass, string RemoteFolder)
        {
            m_Dir = Dir; m_Ftp = Ftp; m_Url = Url; m_User = User; m_Pass = Pass; m_Remote = RemoteFolder;
            labelUrl.Text = Url;
            listBoxFiles.Items.Clear();
            m_Files.Clear();
            if (Directory.Exists(Dir))
                foreach (string f in Directory.GetFiles(Dir)) m_Files.Add(Path.GetFileName(f));
            foreach (string f in m_Files) listBoxFiles.Items.Add(f);
        }

        /// <summary>Sends every file; returns the number of failures.</summary>
        public int Send()
        {
            if (!Tools.IsValidString(m_Ftp)) { Local.MsgBox("Serveur FTP non défini ([HTML] FTP)", "No FTP server ([HTML] FTP)"); return 1; }
            string root = (m_Ftp.Contains("://") ? m_Ftp : "ftp://" + m_Ftp).TrimEnd('/');
            if (Tools.IsValidString(m_Remote)) root += "/" + m_Remote;
            int err = 0;
            for (int i = 0; i < m_Files.Count; i++)
            {
                string name = m_Files[i];
                int rc = CFtp.CreateFileOnServer3(root + "/" + name, Path.Combine(m_Dir, name), m_User, m_Pass, true);
                listBoxFiles.Items[i] = name + (rc == 0 ? "   OK" : "   " + CFtp.m_ErrorMsg);
                if (rc != 0) err++;
            }
            Local.MsgBox(err == 0 ? "Envoi terminé: " + m_Url : "Erreurs d'envoi: " + err.ToString(), err == 0 ? "Upload done: " + m_Url : "Upload errors: " + err.ToString());
            return err;
        }
    }
}
