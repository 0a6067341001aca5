/*
 * Sends a mail through TelneRo.MAPI to one recipient, with the files collected in m_FileList as
 * attachments. GetFile adds files one at a time through a file dialog. When no body is given, the
 * text of MailCommande.txt in the working directory is used instead.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public class SendMailOutlook
    {
        /// <summary>
        /// Paths gathered by GetFile or set by the caller. The list is not cleared after sending,
        /// so a later call on the same instance attaches the same files again.
        /// </summary>
        public List<string> m_FileList = new List<string>();

        /// <summary>
        /// Listed files that no longer exist are reported in a message box and left out, but the
        /// mail is still sent. The return value is passed straight through from SendMailWithNotice.
        /// </summary>
        public int SendMailMApi(string dest, string obj, string body = "")
        {
            TelneRo.MAPI mapi = new TelneRo.MAPI();

            mapi.AddRecipientTo(dest);

            foreach (string s in m_FileList)
            {
                if (File.Exists(s))
                    mapi.AddAttachment(s);
                else
                    MessageBox.Show("Fichier introuvable : " + s);
            }

            if (body == "") body = GetCustomBody();

            int ret = mapi.SendMailWithNotice(obj, body);

            return ret;
        }
        public void GetFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                m_FileList.Add(openFileDialog.FileName.ToString());
        }
        /// <summary>
        /// Reads the file line by line, ending every line with CRLF. If reading fails, the error is
        /// shown and whatever was read so far is returned; a missing file gives an empty body.
        /// </summary>
        string GetCustomBody()
        {
            string body = "";
            if (File.Exists(".\\\\MailCommande.txt"))
            {
                try
                {
                    StreamReader sr = new StreamReader(".\\\\MailCommande.txt", Encoding.Default, true);
                    while (!sr.EndOfStream)
                    {
                        body = body + sr.ReadLine() + "\r\n";
                    }
                    sr.Close();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return body;
        }
    }
}
