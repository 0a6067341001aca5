// Stand-in for Microsoft.Office.Interop.Outlook (Outlook, a host program, is not on this machine): mail is written as .eml
// files in .\Outlook\Drafts (displayed) and .\Outlook\Outbox (sent); appointments as .ics files in .\Outlook\Calendar.
// Templates and shared items are read back from that same .eml form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType { olMailItem = 0, olAppointmentItem = 1 }
	public enum OlBodyFormat { olFormatPlain = 1, olFormatHTML = 2 }
	public enum OlAttachmentType { olByValue = 1, olEmbeddeditem = 5 }
	public enum OlBusyStatus { olBusy = 2 }
	public enum OlInspectorClose { olSave = 0, olDiscard = 1 }

	public class Application
	{
		public object CreateItem(OlItemType ItemType)
		{
			return ItemType == OlItemType.olAppointmentItem ? (object)new AppointmentItem() : new MailItem();
		}

		public object CreateItemFromTemplate(string TemplatePath, object InFolder = null) { return MailItem.Read(TemplatePath); }
		public NameSpace Session => new NameSpace();
		/// <summary>No Outlook process runs here: there is nothing to end.</summary>
		public void Quit() { }

		internal static string Folder(string name)
		{
			string dir = Path.Combine(Environment.CurrentDirectory, "Outlook", name);
			Directory.CreateDirectory(dir);
			return dir;
		}

		internal static string Stamp() { return DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"); }
	}

	public class NameSpace
	{
		public object OpenSharedItem(string Path) { return MailItem.Read(Path); }
	}

	public class MailItem
	{
		string m_Body, m_Html;
		bool m_Closed;
		public string Subject { get; set; } = "";
		public Recipients Recipients { get; } = new Recipients();
		public Attachments Attachments { get; } = new Attachments();
		public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatPlain;
		/// <summary>Setting the HTML body also gives the plain body (its text without tags), as in Outlook.</summary>
		public string HTMLBody { get { return m_Html ?? m_Body; } set { m_Html = value; BodyFormat = OlBodyFormat.olFormatHTML; } }
		public string Body { get { return m_Body ?? Regex.Replace(m_Html ?? "", "<[^>]*>", ""); } set { m_Body = value; m_Html = null; } }

		/// <summary>Shows the mail: here it is put in the Drafts folder for the user, and written there again once the
		/// program is idle, with the changes made to the shown mail meanwhile.</summary>
		public void Display(object Modal = null)
		{
			string draft = Write(Path.Combine(Application.Folder("Drafts"), Application.Stamp() + ".eml"));
			System.Windows.Forms.Timer shown = new System.Windows.Forms.Timer { Interval = 500 };
			shown.Tick += (s, e) => { shown.Dispose(); if (!m_Closed) Write(draft); };
			shown.Start();
		}
		public void Send() { Write(Path.Combine(Application.Folder("Outbox"), Application.Stamp() + ".eml")); m_Closed = true; }
		public void Close(OlInspectorClose SaveMode)
		{
			if (SaveMode == OlInspectorClose.olSave && !m_Closed) Write(Path.Combine(Application.Folder("Drafts"), Application.Stamp() + ".eml"));
			m_Closed = true;
		}

		string Write(string file)
		{
			if (m_Closed)
				throw new InvalidOperationException("The item has been closed");
			StringBuilder sb = new StringBuilder();
			sb.Append("To: ").Append(string.Join("; ", Recipients.m_List)).Append("\r\n");
			sb.Append("Subject: ").Append(Subject).Append("\r\n");
			foreach (Attachment a in Attachments.m_List)
				sb.Append("X-Attachment: ").Append(a.m_Source).Append(a.m_ContentId == null ? "" : "; cid=" + a.m_ContentId).Append("\r\n");
			sb.Append("Content-Type: ").Append(m_Html != null ? "text/html" : "text/plain").Append("; charset=utf-8\r\n\r\n");
			sb.Append(m_Html ?? m_Body ?? "");
			File.WriteAllText(file, sb.ToString());
			return file;
		}

		internal static MailItem Read(string file)
		{
			MailItem mail = new MailItem();
			string[] parts = Regex.Split(File.ReadAllText(file), "\r?\n\r?\n");
			bool html = false;
			foreach (string line in Regex.Split(parts[0], "\r?\n"))
			{
				int i = line.IndexOf(':');
				if (i < 0) continue;
				string key = line.Substring(0, i).Trim().ToLower(), val = line.Substring(i + 1).Trim();
				if (key == "to") foreach (string to in val.Split(';').Where(t => t.Trim() != "")) mail.Recipients.Add(to.Trim());
				else if (key == "subject") mail.Subject = val;
				else if (key == "x-attachment") mail.Attachments.Add(val.Split(';')[0]);
				else if (key == "content-type") html = val.StartsWith("text/html");
			}
			string body = string.Join("\r\n\r\n", parts.Skip(1));
			if (html) mail.HTMLBody = body; else mail.Body = body;
			return mail;
		}
	}

	public class Recipients
	{
		internal readonly List<string> m_List = new List<string>();
		public Recipient Add(string Name) { m_List.Add(Name); return new Recipient { Name = Name }; }
	}

	public class Recipient
	{
		public string Name { get; set; }
	}

	public class Attachments
	{
		internal readonly List<Attachment> m_List = new List<Attachment>();
		public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
		{
			if (!File.Exists((string)Source))
				throw new FileNotFoundException("Cannot find the attachment", (string)Source);
			Attachment a = new Attachment { m_Source = (string)Source };
			m_List.Add(a);
			return a;
		}
	}

	public class Attachment
	{
		internal string m_Source, m_ContentId;
		public PropertyAccessor PropertyAccessor => new PropertyAccessor(this);
	}

	/// <summary>Only the content id of an embedded picture (PR_ATTACH_CONTENT_ID) is kept.</summary>
	public class PropertyAccessor
	{
		readonly Attachment m_Att;
		internal PropertyAccessor(Attachment att) { m_Att = att; }
		public void SetProperty(string SchemaName, object Value)
		{
			if (SchemaName.EndsWith("0x3712001E", StringComparison.OrdinalIgnoreCase))
				m_Att.m_ContentId = Value?.ToString();
		}
	}

	public class AppointmentItem
	{
		public string Subject { get; set; } = "";
		public string Body { get; set; } = "";
		public string Location { get; set; } = "";
		public DateTime Start { get; set; }
		public DateTime End { get; set; }
		public bool ReminderSet { get; set; }
		public OlBusyStatus BusyStatus { get; set; }

		/// <summary>Saves the appointment in the calendar folder as an iCalendar event.</summary>
		public void Save()
		{
			string Esc(string s) { return (s ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n"); }
			StringBuilder sb = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nBEGIN:VEVENT\r\n");
			sb.Append("DTSTART:").Append(Start.ToString("yyyyMMdd'T'HHmmss")).Append("\r\n");
			sb.Append("DTEND:").Append(End.ToString("yyyyMMdd'T'HHmmss")).Append("\r\n");
			sb.Append("SUMMARY:").Append(Esc(Subject)).Append("\r\n");
			sb.Append("DESCRIPTION:").Append(Esc(Body)).Append("\r\n");
			sb.Append("LOCATION:").Append(Esc(Location)).Append("\r\n");
			sb.Append("TRANSP:").Append(BusyStatus == OlBusyStatus.olBusy ? "OPAQUE" : "TRANSPARENT").Append("\r\n");
			if (ReminderSet)
				sb.Append("BEGIN:VALARM\r\nACTION:DISPLAY\r\nTRIGGER:-PT15M\r\nEND:VALARM\r\n");
			sb.Append("END:VEVENT\r\nEND:VCALENDAR\r\n");
			File.WriteAllText(Path.Combine(Application.Folder("Calendar"), Application.Stamp() + ".ics"), sb.ToString());
		}
	}
}
