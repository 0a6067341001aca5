using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Help window of a program: mail to support, local or online manual, website, quick help,
	/// files sent to support (zipped), update, and the serial number when asked.
	/// </summary>
	public class FendatraHelp : Form
	{
		const string SUPPORT = "info@vendor.example";
		string m_Pdf, m_Url, m_DataFile, m_IniFile, m_MajZip, m_MajBat;
		Button[] m_Buttons = new Button[7];
		Label labelLicense = new Label();
		ToolTip m_Tips = FendatraDesign.MyToolTip();

		public FendatraHelp()
		{
			Text = "Aide";
			ClientSize = new Size(420, 380);
			StartPosition = FormStartPosition.CenterScreen;
			EventHandler[] actions = { MailSupport, Manual, (s, e) => Close(), WebSite, QuickHelp, SendFiles, Update };
			for (int i = 0; i < m_Buttons.Length; i++) {
				m_Buttons[i] = new Button();
				m_Buttons[i].SetBounds(20 + (i % 2) * 200, 20 + (i / 2) * 70, 180, 55);
				m_Buttons[i].Click += actions[i];
				Controls.Add(m_Buttons[i]);
			}
			m_Buttons[6].Visible = false;
			labelLicense.SetBounds(20, 300, 380, 60);
			Controls.Add(labelLicense);
			SetFrenchTexts(true);
		}

		public void SetFrenchTexts(bool french)
		{
			if (french) SetButtons("Support par mail", "Manuel utilisateur", "Quitter", "Site web", "Aide rapide", "Envoyer les fichiers", "Mise à jour");
			else SetButtons("eMail support", "User manual", "Quit", "Website", "Help window", "Send file", "Update");
		}

		/// <summary>
		/// Manual (local pdf, else the url), url of the help pages, files sent to support.
		/// </summary>
		public void Set(string pdf, string url, string dataFile, string iniFile)
		{
			m_Pdf = pdf;
			m_Url = url;
			m_DataFile = dataFile;
			m_IniFile = iniFile;
		}

		/// <summary>
		/// Texts of the 7 buttons; a null text hides the button.
		/// </summary>
		public void SetButtons(string mail, string manual, string quit, string web, string help, string send, string update)
		{
			string[] t = { mail, manual, quit, web, help, send, update };
			for (int i = 0; i < t.Length; i++) {
				m_Buttons[i].Text = t[i];
				m_Buttons[i].Visible = t[i] != null && (i != 6 || m_MajBat != null);
			}
		}

		public void SetTips(string mail, string manual, string quit, string web, string help)
		{
			string[] t = { mail, manual, quit, web, help };
			for (int i = 0; i < t.Length; i++) m_Tips.SetToolTip(m_Buttons[i], t[i]);
		}

		/// <summary>
		/// Update package and the script that installs it (the Update button shows).
		/// </summary>
		public void SetMajFile(string zip, string bat)
		{
			m_MajZip = zip;
			m_MajBat = bat;
			m_Buttons[6].Visible = true;
		}

		public void SetLicense(bool french)
		{
			string serial;
			try { serial = Pro.GetS(); }
			catch (Exception ex) { serial = ex.Message; }
			labelLicense.Text = (french ? "Numéro de série : " : "Serial number: ") + serial;
		}

		public void SetColors(Color c1, Color c2)
		{
			FendatraDesign.ChangeAppearance(this, c1, c2);
		}

		void MailSupport(object sender, EventArgs e)
		{
			FendatraProcess.Start("mailto:" + SUPPORT + "?subject=Support " + Application.ProductName);
		}

		void Manual(object sender, EventArgs e)
		{
			FendatraProcess.Start(File.Exists(m_Pdf) ? m_Pdf : m_Url);
		}

		void WebSite(object sender, EventArgs e)
		{
			Uri u;
			if (Uri.TryCreate(m_Url, UriKind.Absolute, out u)) FendatraProcess.Start(u.GetLeftPart(UriPartial.Authority));
		}

		void QuickHelp(object sender, EventArgs e)
		{
			FendatraProcess.Start(m_Url);
		}

		/// <summary>
		/// Zips the data and settings files into .\TEMP\support.zip and shows the folder.
		/// </summary>
		void SendFiles(object sender, EventArgs e)
		{
			string zip = Path.Combine(Environment.CurrentDirectory, "TEMP", "support.zip");
			try {
				Directory.CreateDirectory(Path.GetDirectoryName(zip));
				if (File.Exists(zip)) File.Delete(zip);
				using (ZipArchive z = ZipFile.Open(zip, ZipArchiveMode.Create))
					foreach (string f in new[] { m_DataFile, m_IniFile })
						if (File.Exists(f)) z.CreateEntryFromFile(f, Path.GetFileName(f));
			}
			catch (Exception ex) {
				Local.MsgBox(ex.Message);
				return;
			}
			Local.MsgBox("Envoyez ce fichier à " + SUPPORT + " : " + zip, "Send this file to " + SUPPORT + ": " + zip);
			FendatraProcess.Start(Path.GetDirectoryName(zip));
		}

		void Update(object sender, EventArgs e)
		{
			if (!File.Exists(m_MajZip)) {
				Local.MsgBox("Fichier absent : " + m_MajZip, "Missing file: " + m_MajZip);
				return;
			}
			if (FendatraProcess.Start(m_MajBat) == 0) Application.Exit();
		}
	}

	/// <summary>
	/// Help window of GSM (manual and help pages in French or English).
	/// </summary>
	public static class GsmHelp
	{
		public static void Show(Control c)
		{
			Show2(c.BackColor, c.BackColor, Local.IsFrench());
		}

		public static void Show2(Color window, Color button, bool french, Form owner = null)
		{
			FendatraHelp f = new FendatraHelp();
			f.SetFrenchTexts(french);
			if (french) f.Set("gestion-de-stock-GSM.pdf", "https://stock-manual.example/manuel/", ".\\GSM.mdb", ".\\GSM.ini");
			else f.Set("smart-inventory-manager-manual.pdf", "https://inventory-manual.example/manual/", ".\\GSM.mdb", ".\\GSM.ini");
			f.SetColors(window, button);
			f.Show(owner);
		}
	}
}
