/*
 * Restores a saved configuration from an FTP folder given to SetFTP. GetFileList returns the
 * folder's names. RefreshLists shows the .ini ones without extension and hides any that start with
 * '_'. Start downloads the chosen <name>.ini and <name>.mdb as .dl files in the working folder.
 * The current GSM files become GSM_OLD backups, the downloads take their place and the application
 * restarts. The Load handler lists the folder at once, so SetFTP has to be called before the
 * control loads or the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// User control pour la restauration des configurations depuis un ftp
    /// </summary>
    public class UC_FtpClient : UserControl
    {
        string m_RemoteFolderFTP = null;
        /// <summary>
        /// Names whose first character is this one are left out of the list.
        /// </summary>
        char m_MisterHide = '_';

        public UC_FtpClient()
        {
            InitializeComponent();
        }

        public void SetFTP(string sPath)
        {
            m_RemoteFolderFTP = sPath;
        }

        /// <summary>
        /// Lister les fichiers à distance
        /// </summary>
        public List<string> GetFileList()
        {
            List<string> Files = new List<string>();
            // Without a folder set, an empty list is returned and no request is made.
            if (m_RemoteFolderFTP == null) return Files;
            StringBuilder result = new StringBuilder();
            WebResponse response = null;
            StreamReader reader = null;
            try
            {
                FtpWebRequest reqFTP;
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(m_RemoteFolderFTP));
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(CConfig.FTP_USER, CConfig.FTP_PASSWORD);
                // ListDirectory returns bare names, one per line, and each line is added as is.
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
                reqFTP.Proxy = null;
                reqFTP.KeepAlive = false;
                reqFTP.UsePassive = false;
                response = reqFTP.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                string line = reader.ReadLine();
                while (line != null)
                {
                    Files.Add(line);
                    line = reader.ReadLine();
                }
                reader.Close();
                response.Close();
                return Files;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and the names read before it are returned,
                // possibly none.
                if (reader != null) reader.Close();
                if (response != null) response.Close();
                MessageBox.Show("Error at GetFileList :>" + ex.Message);
                return Files;
            }
        }

        private void RefreshLists()
        {
            List<string> Files = GetFileList();
            List<string> Selection = new List<string>();
            foreach (string file in Files)
            {
                // Any name containing ".ini" is kept. Replace then removes every ".ini" in it,
                // e.g. site.ini shows as site and _test.ini is hidden. A bare ".ini" leaves an
                // empty string and is skipped.
                if (file.Contains(".ini")) Selection.Add(file);
            }
            listBoxRemote.Items.Clear();
            string str = "";
            foreach (string file in Selection)
            {
                str = file.Replace(".ini", "");
                if (str.Length > 0 && str[0] != m_MisterHide) listBoxRemote.Items.Add(str);
            }
        }

        private void buttonFTP_Click(object sender, EventArgs e)
        {
            RefreshLists();
        }

        private void DownloadFileFTP(List<string> Files, string RemoteFTP)
        {
            foreach (string file in Files)
            {                
                // Each download is saved beside the program as its remote name plus ".dl", e.g.
                // site.ini becomes site.ini.dl. File.Create replaces an existing copy.
                string TargetFile = (file ?? "") + ".dl";
                string DataFile = RemoteFTP + "/" + file;
                using (WebClient ftp = new WebClient())
                {
                    ftp.Credentials = new NetworkCredential(CConfig.FTP_USER, CConfig.FTP_PASSWORD);
                    // The whole file is loaded into memory before it is written; any error goes to
                    // the caller.
                    byte[] bFile = ftp.DownloadData(DataFile);
                    using (FileStream fs = File.Create(TargetFile))
                    {
                        fs.Write(bFile, 0, bFile.Length);
                        fs.Close();
                    }
                }
            }            
        }

        private void CopyUserConfig(string Filename)
        {
            // Old backups are deleted first because File.Move throws when the target already
            // exists.
            if (File.Exists(".\\GSM_OLD.ini"))
            {
                File.Delete(".\\GSM_OLD.ini");//supprime si le fichier existe déjà.
            }
            if (File.Exists(".\\GSM_OLD.mdb"))
            {
                File.Delete(".\\GSM_OLD.mdb");//supprime si le fichier existe déjà.
            }

            // GSM.ini must exist, since this move has no existence check; GSM.mdb is backed up
            // only when present.
            File.Move("GSM.ini", "GSM_OLD.ini");
            if (File.Exists("GSM.mdb")) File.Move("GSM.mdb", "GSM_OLD.mdb");
            // Relies on DownloadFileFTP having created <name>.ini.dl and <name>.mdb.dl.
            File.Move(Filename + ".ini.dl", "GSM.ini");
            File.Move(Filename + ".mdb.dl", "GSM.mdb");
        }

        private void buttonStartFromServ_Click(object sender, EventArgs e)
        {
            string LogNameToGet = textBox1.Text;
            if (!Tools.IsValidString(LogNameToGet)) {Local.MsgBox("Merci de choisir ou saisir une configuration", "Please select a line"); return; }

            bool Ok = Local.MyQuestion2(this, "Voulez vous redémarrer avec la configuration " + LogNameToGet, "Do you want to restart with " + LogNameToGet);
            if (Ok)
            {
                List<string> Files = new List<string>();
                Files.Add(LogNameToGet + ".ini");
                Files.Add(LogNameToGet + ".mdb");
                // A failed download shows the error and returns before any local file is moved.
                try { DownloadFileFTP(Files, m_RemoteFolderFTP); }
                catch (Exception ex) { MessageBox.Show("Error at DownloadFileFTP :>" + ex.Message); return; }
                CopyUserConfig(LogNameToGet);
                // Restart starts a new instance, and Exit ends this one at once.
                System.Windows.Forms.Application.Restart();
                Environment.Exit(0);
            }
        }

        private void UC_FtpClient_Load(object sender, EventArgs e)
        {
            RefreshLists();
        }

        private void listBoxRemote_MouseClick(object sender, MouseEventArgs e)
        {
            textBox1.Text = (string)listBoxRemote.SelectedItem;
        }

        private System.Windows.Forms.Button buttonFTP;
        private System.Windows.Forms.Button buttonStartFromServ;
        private System.Windows.Forms.ListBox listBoxRemote;
        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.IContainer components = null;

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
            this.buttonFTP = new System.Windows.Forms.Button();
            this.buttonStartFromServ = new System.Windows.Forms.Button();
            this.listBoxRemote = new System.Windows.Forms.ListBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonFTP
            // 
            this.buttonFTP.Location = new System.Drawing.Point(14, 364);
            this.buttonFTP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonFTP.Name = "buttonFTP";
            this.buttonFTP.Size = new System.Drawing.Size(103, 47);
            this.buttonFTP.TabIndex = 19;
            this.buttonFTP.Text = "FTP";
            this.buttonFTP.UseVisualStyleBackColor = true;
            this.buttonFTP.Click += new System.EventHandler(this.buttonFTP_Click);
            // 
            // buttonStartFromServ
            // 
            this.buttonStartFromServ.Location = new System.Drawing.Point(119, 364);
            this.buttonStartFromServ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonStartFromServ.Name = "buttonStartFromServ";
            this.buttonStartFromServ.Size = new System.Drawing.Size(103, 47);
            this.buttonStartFromServ.TabIndex = 18;
            this.buttonStartFromServ.Text = "Start";
            this.buttonStartFromServ.UseVisualStyleBackColor = true;
            this.buttonStartFromServ.Click += new System.EventHandler(this.buttonStartFromServ_Click);
            // 
            // listBoxRemote
            // 
            this.listBoxRemote.FormattingEnabled = true;
            this.listBoxRemote.Location = new System.Drawing.Point(14, 14);
            this.listBoxRemote.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBoxRemote.Name = "listBoxRemote";
            this.listBoxRemote.Size = new System.Drawing.Size(212, 316);
            this.listBoxRemote.TabIndex = 0;
            this.listBoxRemote.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBoxRemote_MouseClick);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(14, 337);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(208, 20);
            this.textBox1.TabIndex = 20;
            // 
            // UC_FtpClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonStartFromServ);
            this.Controls.Add(this.buttonFTP);
            this.Controls.Add(this.listBoxRemote);
            this.Name = "UC_FtpClient";
            this.Size = new System.Drawing.Size(237, 438);
            this.Load += new System.EventHandler(this.UC_FtpClient_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
