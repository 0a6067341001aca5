using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;

namespace TALTALIX
{
    /// <summary>
    /// SMTP sender of the mailing (F_Mailing): server, port, sender and password of the profile.
    /// </summary>
    public class FendatraSmtp
    {
        private SmtpClient m_Client = null;
        public string m_ErrorMsg = "";

        /// <summary>
        /// Checks that the server answers on the port and keeps the client. Returns 0, 1 for a bad
        /// port, 2 when the server cannot be reached (m_ErrorMsg set).
        /// </summary>
        public int ConnectServer(string Host, string Port, string Password, string From)
        {
            int port;
            if (!int.TryParse(Port, out port))
                return 1;
            try
            {
                using (TcpClient tcp = new TcpClient(Host, port)) { }
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                return 2;
            }
            m_Client = new SmtpClient(Host, port);
            m_Client.EnableSsl = port == 465 || port == 587;
            if (!string.IsNullOrEmpty(Password))
                m_Client.Credentials = new NetworkCredential(From, Password);
            return 0;
        }

        public void Send(MailMessage Mail)
        {
            m_Client.Send(Mail);
        }

        // One mail from m_From to every recipient added, with the files attached (IxroZa exports).
        public string m_From = "", m_Subject = "", m_Body = "";
        private List<string> m_Recipients = new List<string>(), m_Attachements = new List<string>();

        public void AddAttachements(IEnumerable<string> Files)
        {
            m_Attachements.AddRange(Files);
        }

        public void AddRecipients(string Recipients, string Separator)
        {
            foreach (string r in Recipients.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
                m_Recipients.Add(r.Trim());
        }

        /// <summary>Returns 0, or 1 when the mail was not sent (m_ErrorMsg set).</summary>
        public int SendMultiRecipients()
        {
            try
            {
                using (MailMessage mail = new MailMessage())
                {
                    mail.From = new MailAddress(m_From);
                    foreach (string r in m_Recipients) mail.To.Add(r);
                    mail.Subject = m_Subject;
                    mail.Body = m_Body ?? "";
                    foreach (string f in m_Attachements) mail.Attachments.Add(new Attachment(f));
                    Send(mail);
                }
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                return 1;
            }
            return 0;
        }
    }
}
