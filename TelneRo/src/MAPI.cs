using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Runtime.InteropServices;

namespace TelneRo
{
	/// <summary>
	/// Mail through the mail program of the computer (Simple MAPI, MAPI32.DLL): recipients and
	/// attached files, then sent with the mail window shown or silently. 0 = sent; where Simple
	/// MAPI is missing (no Windows mail program, Mono) the mail goes to the SMTP server of GSM.ini
	/// [MAIL] SMTP, PORT, sender USER; an error is returned and kept in m_ErrorMsg.
	/// </summary>
	public class MAPI
	{
		const int MAPI_LOGON_UI = 0x1, MAPI_DIALOG = 0x8, MAPI_TO = 1;
		List<string> m_To = new List<string>();
		List<string> m_Files = new List<string>();
		public string m_ErrorMsg = "";

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		class MapiMessage
		{
			public int reserved; public string subject; public string noteText; public string messageType;
			public string dateReceived; public string conversationID; public int flags; public IntPtr originator;
			public int recipCount; public IntPtr recips; public int fileCount; public IntPtr files;
		}
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		class MapiRecipDesc
		{
			public int reserved; public int recipClass; public string name; public string address; public int eIDSize; public IntPtr entryID;
		}
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		class MapiFileDesc
		{
			public int reserved; public int flags; public int position = -1; public string path; public string name; public IntPtr type;
		}

		[DllImport("MAPI32.DLL")]
		static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

		public void AddRecipientTo(string address)
		{
			if (Tools.IsValidString(address)) m_To.Add(address.Trim());
		}
		public void AddAttachment(string file)
		{
			if (Tools.IsValidString(file)) m_Files.Add(file);
		}
		public int SendMailWithNotice(string subject, string body)
		{
			return Send(subject, body, MAPI_LOGON_UI | MAPI_DIALOG);
		}
		public int SendMailSilent(string subject, string body)
		{
			return Send(subject, body, 0);
		}

		int Send(string subject, string body, int how)
		{
			MapiMessage msg = new MapiMessage { subject = subject, noteText = body };
			List<object> recips = m_To.ConvertAll(a => (object)new MapiRecipDesc { recipClass = MAPI_TO, name = a, address = "SMTP:" + a });
			List<object> files = m_Files.ConvertAll(f => (object)new MapiFileDesc { path = f, name = Path.GetFileName(f) });
			msg.recipCount = recips.Count;
			msg.recips = ToMemory(recips, typeof(MapiRecipDesc));
			msg.fileCount = files.Count;
			msg.files = ToMemory(files, typeof(MapiFileDesc));
			try {
				int r = MAPISendMail(IntPtr.Zero, IntPtr.Zero, msg, how, 0);
				if (r != 0) m_ErrorMsg = "MAPI error " + r;
				return r;
			}
			catch (DllNotFoundException) {
				return SendSmtp(subject, body);
			}
			catch (Exception ex) {
				m_ErrorMsg = ex.Message;
				return -1;
			}
			finally {
				Free(msg.recips, recips.Count, typeof(MapiRecipDesc));
				Free(msg.files, files.Count, typeof(MapiFileDesc));
			}
		}

		int SendSmtp(string subject, string body)
		{
			CSession ini = new CSession();
			ini.Open("GSM.ini");
			try {
				using (MailMessage msg = new MailMessage()) {
					msg.From = new MailAddress(ini.GetValue("MAIL", "USER"));
					m_To.ForEach(a => msg.To.Add(a));
					msg.Subject = subject;
					msg.Body = body;
					m_Files.FindAll(File.Exists).ForEach(f => msg.Attachments.Add(new Attachment(f)));
					using (SmtpClient smtp = new SmtpClient(ini.GetValue("MAIL", "SMTP"), ini.GetIntValue("MAIL", "PORT", 25)))
						smtp.Send(msg);
				}
				return 0;
			}
			catch (Exception ex) {
				m_ErrorMsg = ex.Message;
				return -1;
			}
		}

		static IntPtr ToMemory(List<object> items, Type t)
		{
			if (items.Count == 0) return IntPtr.Zero;
			int size = Marshal.SizeOf(t);
			IntPtr p = Marshal.AllocHGlobal(size * items.Count);
			for (int i = 0; i < items.Count; i++) Marshal.StructureToPtr(items[i], p + i * size, false);
			return p;
		}

		static void Free(IntPtr p, int count, Type t)
		{
			if (p == IntPtr.Zero) return;
			int size = Marshal.SizeOf(t);
			for (int i = 0; i < count; i++) Marshal.DestroyStructure(p + i * size, t);
			Marshal.FreeHGlobal(p);
		}
	}
}
