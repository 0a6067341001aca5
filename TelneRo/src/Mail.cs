using System.Net.Mail;

namespace TelneRo
{

	/// <summary>
	/// Sends the same plain-text message to each recipient, one SMTP send per address.
	/// </summary>
	public class Mail
	{

		#region

		private string m_From = "";
		private string m_To = "";
		private string m_Text = "";
		private string m_Title = "";
		private int m_Port = 0;

		public string m_ErrorMsg = "";

		#endregion

		#region

		/// <summary>
		/// Returns 0 on success, 1 to 4 for a missing sender, recipient, text or port, and 1 after
		/// a send failure. A send failure also sets m_ErrorMsg.
		/// </summary>
		public int SendMail ()
		{
			//' Recherche des erreurs
			//'------------------------

			int r = 0;
			//' No error
			if (m_From.Length == 0) {
				return (1);
				//' No expeditor
			} else if (m_To.Length == 0) {
				return (2);
				//' No receiver
			} else if (m_Text.Length == 0) {
				return (3);
				//' No message
			} else if (m_Port == 0) {
				return (4);
				//' No port
			}

			//' Preparation du message
			//'-------------------------

			CSession ini = new CSession();
			ini.Open("GSM.ini");
			System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(ini.GetValue("MAIL", "SMTP"));

			smtp.Port = m_Port;
			string delimStr = " ;";
			char[] delimiter = delimStr.ToCharArray();
			string str = m_To;

			// Recipients may be split by spaces or semicolons; empty entries, for example from
			// "a@x; b@y", are left out.
			string[] words = str.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; (i < words.Length); i++) {
				try {
					using (MailMessage message = new MailMessage(m_From, words[i], m_Title, m_Text))
						smtp.Send(message);
				} catch (System.Exception ex) {
					m_ErrorMsg = ex.Message;
					r = 1;
				}
				// Sending stops at the first failure, so later recipients get nothing.
				if (r != 0)
					break;
			}
			smtp.Dispose();
			return (r);
		}

		public void SetText (string str)
		{
			m_Text = str;
		}

		public void SetTo (string str)
		{
			m_To = str;
		}

		public void SetTitle (string str)
		{
			m_Title = str;
		}

		public void SetFrom (string str)
		{
			m_From = str;
		}

		public void SetPort (int num)
		{
			m_Port = num;
		}

		#endregion

	}

}
