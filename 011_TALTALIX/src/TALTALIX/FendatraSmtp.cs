using System;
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
    }
}
