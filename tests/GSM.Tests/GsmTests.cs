using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	/// <summary>
	/// The main window (v5) started in a folder of its own with a small GSM.ini: the modules it
	/// builds, the rights bits that gate them, and the module switch remembered in TabPosition.txt.
	/// </summary>
	public class GsmTests : IDisposable
	{
		readonly string m_OldDir = Environment.CurrentDirectory;
		readonly string m_Work = Path.Combine(Path.GetTempPath(), "gsm" + Guid.NewGuid().ToString("N"));
		MainForm5 m_Form;
		MainForm m_Form2;

		MainForm5 Start(string modules, uint rights, string lastBackup = null)
		{
			string ini = LocalBase.Ini();
			string connection = File.ReadAllLines(ini).First(l => l.StartsWith("CONNECTION="));
			Directory.CreateDirectory(m_Work);
			File.WriteAllText(Path.Combine(m_Work, "GSM.ini"), "[DIVERS]\r\n" + connection + "\r\n" + (modules.Contains("LOGIN=") ? "" : "LOGIN=0\r\n") + "OUTILS=0\r\n" + modules);
			Environment.CurrentDirectory = m_Work;
			// This half-day's backup is done: the start runs no daily work.
			Persistant2.Set("LastBackup.txt", lastBackup ?? (DateTime.Now.DayOfYear * 2 + (DateTime.Now.Hour > 12 ? 1 : 0)).ToString());
			CTab.m_Tabs.Clear();
			F_Mother.m_Rights = rights;
			m_Form = new MainForm5();
			m_Form.Show();
			return m_Form;
		}

		public void Dispose()
		{
			if (m_Form != null) m_Form.Dispose();
			if (m_Form2 != null) m_Form2.Dispose();
			F_Mother.m_Rights = UInt32.MaxValue;
			Environment.CurrentDirectory = m_OldDir;
		}

		static string[] Pages() { return CTab.m_Tabs.Select(t => t.Page.Name).ToArray(); }

		[Fact]
		public void Start_BuildsTheConfiguredModulesAndShowsProducts()
		{
			MainForm5 f = Start("SUPPLIER=1\r\nJournal=1\r\nInventaire=1\r\n", UInt32.MaxValue);
			Assert.Equal(new[] { "Produits", "Fournisseurs", "Journal", "Inventaire" }, Pages());
			Assert.All(CTab.m_Tabs, t => Assert.NotNull(t.Button.Parent));
			Assert.IsType<UC_Products>(CTab.GetTab("Produits").MotherControl);
			Assert.NotNull(CTab.GetTab("Produits").MotherControl.Parent);
		}

		[Fact]
		public void Rights_BitsGateTheirModules()
		{
			// bit 3 inventory, bit 8 suppliers; the journal (bit 5) is switched on but not allowed
			Start("SUPPLIER=1\r\nJournal=1\r\nInventaire=1\r\n", (1u << 3) | (1u << 8));
			Assert.Equal(new[] { "Produits", "Fournisseurs", "Inventaire" }, Pages());
		}

		[Fact]
		public void SwitchModule_WritesTabPositionAndIsReopened()
		{
			Start("SUPPLIER=1\r\nJournal=1\r\n", UInt32.MaxValue);
			CTab journal = CTab.GetTab("Journal");
			journal.Button.PerformClick();
			Assert.Equal("Journal", Persistant2.Get("TabPosition.txt"));
			Assert.NotNull(journal.MotherControl.Parent);
			Assert.Null(CTab.GetTab("Produits").MotherControl.Parent);

			m_Form.Dispose();
			Start("SUPPLIER=1\r\nJournal=1\r\n", UInt32.MaxValue);
			Assert.NotNull(CTab.GetTab("Journal").MotherControl.Parent);
		}

		// Ctrl held as Mono's keyboard state tells it to Control.ModifierKeys.
		internal static void Ctrl(bool Down)
		{
			object kb = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			((byte[])kb.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kb))[(int)Keys.ControlKey] = (byte)(Down ? 0x80 : 0);
		}

		// Closes the message boxes the action opens (their texts go into Shown when given).
		static void Closing(Action Act, System.Collections.Generic.List<string> Shown = null)
		{
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
				{
					if (Shown != null) Shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
					f.Close();
				}
			};
			t.Start();
			try { Act(); } finally { t.Stop(); }
		}

		static ZentaLin.LibSQL Base()
		{
			ZentaLin.LibSQL db = new ZentaLin.LibSQL();
			LocalBase.Open(db);
			return db;
		}

		// The v4 window's daily start on the MySQL base has no Access base to copy: no "GSM.mdb" message.
		[Fact]
		public void V4DailyStart_OnMySql_CopiesNoAccessBase()
		{
			Start("", UInt32.MaxValue).Dispose();
			Persistant2.Set("DernierJour.txt", (DateTime.Now.DayOfYear % 365 + 1).ToString());
			var shown = new System.Collections.Generic.List<string>();
			Closing(() => m_Form2 = new MainForm(), shown);
			Assert.DoesNotContain(shown, m => m.Contains("GSM.mdb"));
		}

		// Badge start of the v4 window: the user named on the command line has no password, so the
		// first check passes; the pages still follow that user's rights (inventory and suppliers).
		[Fact]
		public void V4BadgeLogin_AcceptedAtOnce_KeepsThePagesOfTheUsersRights()
		{
			Start("SUPPLIER=1\r\nJournal=1\r\nInventaire=1\r\n", UInt32.MaxValue).Dispose();
			Persistant2.Set("DernierJour.txt", DateTime.Now.DayOfYear.ToString());
			string ini = Path.Combine(m_Work, "GSM.ini");
			File.WriteAllText(ini, File.ReadAllText(ini).Replace("LOGIN=0", "LOGIN=1\r\nCustom=" + (int)CConfig.OEM.SELLETOR));
			string badge = Environment.CommandLine.Split(' ')[1];
			File.WriteAllText(Path.Combine(m_Work, "Common.dll"), "[PassWords]\r\n" + badge + "=\r\n[Rights]\r\n" + badge + "=" + ((1 << 3) | (1 << 8)) + "\r\n");
			CTab.m_Tabs.Clear();
			Closing(() => m_Form2 = new MainForm());
			TabControl tabs = (TabControl)m_Form2.Controls.Find("tabControl1", true)[0];
			string[] shown = tabs.TabPages.Cast<TabPage>().Select(p => p.Name).ToArray();
			Assert.Contains("Inventaire", shown);
			Assert.Contains("Fournisseurs", shown);
			Assert.DoesNotContain("Journal", shown);
		}

		// Badge login with a user name that is no hexadecimal badge and a wrong password: an unknown
		// badge, and the login is asked again (cancelled here).
		[Fact]
		public void V4BadgeLogin_NameThatIsNoBadgeWithAWrongPassword_AsksAgain()
		{
			Start("", UInt32.MaxValue).Dispose();
			Persistant2.Set("DernierJour.txt", DateTime.Now.DayOfYear.ToString());
			string ini = Path.Combine(m_Work, "GSM.ini");
			File.WriteAllText(ini, File.ReadAllText(ini).Replace("LOGIN=0", "LOGIN=1\r\nCustom=" + (int)CConfig.OEM.SELLETOR));
			File.WriteAllText(Path.Combine(m_Work, "Common.dll"), "[PassWords]\r\nBOB=pw\r\n");
			var logins = new System.Collections.Generic.List<Form>();
			var shown = new System.Collections.Generic.List<string>();
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				Form login = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ManagerForm1);
				if (login == null || logins.Contains(login)) return;
				logins.Add(login);
				login.Controls["comboBoxUser"].Text = "BOB";
				login.Controls["textBoxPassword"].Text = "faux";
				((Button)login.Controls[logins.Count == 1 ? "button1" : "buttonCancel"]).PerformClick();
			};
			t.Start();
			try { Closing(() => m_Form2 = new MainForm(), shown); } finally { t.Stop(); }
			Assert.Equal(2, logins.Count);
			Assert.Contains("Badge inconnu", shown);
		}

		[Fact]
		public void CtrlClickedModule_IsShownAgainOnceItsWindowIsClosed()
		{
			Start("SUPPLIER=1\r\n", UInt32.MaxValue);
			CTab products = CTab.GetTab("Produits");
			Ctrl(true);
			try { products.Button.PerformClick(); } finally { Ctrl(false); }
			Form window = products.MotherControl.FindForm();
			Assert.NotSame(m_Form, window);
			window.Close();
			Application.DoEvents();
			products.Button.PerformClick();
			Assert.False(products.MotherControl.IsDisposed);
			Assert.Same(m_Form, products.MotherControl.FindForm());
		}

		[Fact]
		public void DailyAlarms_MailTheirFileOnceAndReleaseIt()
		{
			ZentaLin.LibSQL db = Base();
			db.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, Mini) VALUES ('ALARM-T', 'Alarme', 1, 5)");
			try
			{
				// another half-day than the last backup: the start runs its daily work
				Start("ALARME=1\r\n[ALARME]\r\nMAIL=alarm@localhost\r\n[ORDERS]\r\nSMTP=127.0.0.1\r\nPort=25\r\nEmetteur=gsm@localhost\r\n", UInt32.MaxValue, "1");
				string file = Path.Combine(m_Work, "DOC", "Alarmes_" + DateTime.Now.ToString("yyyyMMdd") + ".csv");
				Assert.Contains("ALARM-T", File.ReadAllText(file));
				using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
			}
			finally { db.NonQuery("DELETE FROM t_produits WHERE Reference = 'ALARM-T'"); db.Close(); }
		}

		[Fact]
		public void MonthlyAlarms_AreMailedForAUserWithoutTheToolsPage()
		{
			ZentaLin.LibSQL db = Base();
			db.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, Mini) VALUES ('ALARM-M', 'Alarme', 1, 5)");
			try
			{
				// SYNTHESE=38: alarms at the first start of a month; rights: inventory only (no bit 4)
				Start("ALARME=1\r\nSYNTHESE=38\r\n[ALARME]\r\nMAIL=alarm@localhost\r\n[ORDERS]\r\nSMTP=127.0.0.1\r\nPort=25\r\nEmetteur=gsm@localhost\r\n", 1u << 3);
				Assert.Contains("ALARM-M", File.ReadAllText(Path.Combine(m_Work, "DOC", "Alarmes_" + DateTime.Now.ToString("yyyyMMdd") + ".csv")));
				Assert.Equal(DateTime.Now.Month, Persistant2.GetInt("DernierMois.txt"));
			}
			finally { db.NonQuery("DELETE FROM t_produits WHERE Reference = 'ALARM-M'"); db.Close(); }
		}

		[Fact]
		public void RemoteSettings_WriteEveryLineOfTParamsInOrder()
		{
			ZentaLin.LibSQL db = Base();
			string[] lines = { "[T13A]", "K13=1", "[T13B]", "K13=1" };
			foreach (string l in lines) db.NonQuery("INSERT INTO t_params (data) VALUES ('" + l + "')");
			Directory.CreateDirectory(m_Work);
			File.WriteAllText(Path.Combine(m_Work, "REMOTE.ini"), CConfig.GetValue("DIVERS", "CONNECTION"));
			Environment.CurrentDirectory = m_Work;
			try
			{
				Assert.Equal(0, MainTools.RemoteSettings(new LibGSM()));
				string[] written = File.ReadAllLines("GSM.ini").Where(l => l.Contains("13")).ToArray();
				Assert.Equal(lines, written);
			}
			finally { db.NonQuery("DELETE FROM t_params WHERE data IN ('[T13A]', 'K13=1', '[T13B]')"); db.Close(); }
		}

		[Fact]
		public void SubstockTable_IsFilledForAUserWithoutTheToolsPage()
		{
			// rights: inventory only (no bit 4, the Tools page)
			Start("SUBSTOCK=2\r\n[SUBSTOCKS]\r\nTABLE=1\r\nsst1=Atelier\r\nsst2=Camion\r\n", 1u << 3);
			Assert.Null(CTab.GetTab("Outils"));
			ZentaLin.LibSQL db = Base();
			Assert.Equal("Camion", db.GetValue("SELECT Nom FROM t_sousstocks WHERE Numero = 2"));
			db.Close();
		}

		[Fact]
		public void EverWinImport_ReadsTheCsvFilesOfItsFolder()
		{
			ZentaLin.LibSQL db = Base();
			string dir = Path.Combine(m_Work, "EW");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "ew1.csv"), "ACHAT;T19-BR;E1;18/12/2026;;;T19-REF;T19-FOURN;Cable;2,5;4;C1;ELEC;0;AFF\r\n");
			File.WriteAllText(Path.Combine(m_Work, "GSM.ini"), "[DIVERS]\r\nCONNECTION=" + CConfig.GetValue("DIVERS", "CONNECTION") + "\r\n[EVERWIN]\r\nPATH=" + dir + "\r\n");
			Assert.Equal(0, CConfig.Open(Path.Combine(m_Work, "GSM.ini")));
			try
			{
				Closing(() => Specifique_EVRAVIA.ImportEverWinEvravia(new LibGSM()));
				Assert.Equal(4.0, Convert.ToDouble(db.GetValue("SELECT Quantite FROM t_produits WHERE Fournisseur = 'T19-FOURN'")));
				Assert.True(File.Exists(Path.Combine(dir, "ew1.csv_DONE.csv")));
			}
			finally
			{
				object reference = db.GetValue("SELECT Reference FROM t_produits WHERE Fournisseur = 'T19-FOURN'");
				foreach (string t in new[] { "t_produits", "t_journal", "t_places" })
					db.NonQuery("DELETE FROM " + t + " WHERE Reference = '" + reference + "'");
				db.NonQuery("DELETE FROM t_br WHERE noBr = 'T19-BR'");
				db.Close();
			}
		}

		[Fact]
		public void UserLanguage_IsTheOneTheWindowStartsIn()
		{
			Directory.CreateDirectory(m_Work);
			File.WriteAllText(Path.Combine(m_Work, "Common.dll"), "[PassWords]\r\nBOB=pw\r\n[Rights]\r\nBOB=15\r\n[LANGUAGE]\r\nBOB=english.txt\r\n");
			File.WriteAllText(Path.Combine(m_Work, "english.txt"), "4\r\nStock\r\nEnd\r\n");
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				Form login = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ManagerForm1);
				if (login == null) return;
				login.Controls["comboBoxUser"].Text = "BOB";
				login.Controls["textBoxPassword"].Text = "pw";
				((Button)login.Controls["button1"]).PerformClick();
			};
			t.Start();
			try
			{
				Start("LOGIN=1\r\n", UInt32.MaxValue);
				Assert.StartsWith("SIM", m_Form.Text);
			}
			finally { t.Stop(); Local.SetLocal(0); FendatraText.ResetTexts(); }
		}

		[Fact]
		public void EbpExportOfTheProductsList_WritesItsFileInANewFolder()
		{
			ZentaLin.LibSQL db = Base();
			db.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('T18-EBP', 'Export EBP', 3)");
			CConfig.ERP = "EBP";
			Form host = new Form();
			try
			{
				UC_Products uc = LocalBase.Show(host, new UC_Products());
				uc.RefreshFromDB("SELECT * FROM t_produits WHERE Reference = 'T18-EBP'");
				Directory.CreateDirectory(m_Work);
				Environment.CurrentDirectory = m_Work;
				Timer t = new Timer { Interval = 200 };
				t.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x != host).ToList())
					{
						RadioButton ebp = f.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Text.StartsWith("EBP"));
						if (ebp != null) ebp.Checked = true;
						Button ok = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Ok");
						if (ok != null) ok.PerformClick(); else f.Close();
					}
				};
				t.Start();
				try { ((Button)uc.Controls.Find("buttonExport", true)[0]).PerformClick(); } finally { t.Stop(); }
				Assert.Contains("T18-EBP", File.ReadAllText(Path.Combine(m_Work, "GSM_EBP", "GSM_EBP_STOCK.csv")));
			}
			finally
			{
				CConfig.ERP = null;
				host.Close();
				db.NonQuery("DELETE FROM t_produits WHERE Reference = 'T18-EBP'");
				db.Close();
			}
		}

		static void Ftp(string Url, string Method, byte[] Data = null)
		{
			System.Net.FtpWebRequest r = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(Url);
			r.Credentials = new System.Net.NetworkCredential("gsm", "gsm");
			r.Method = Method;
			try
			{
				if (Data != null) using (Stream s = r.GetRequestStream()) s.Write(Data, 0, Data.Length);
				r.GetResponse().Close();
			}
			catch (System.Net.WebException) { }   // folder already there
		}

		[Fact]
		public void EbpCartImport_ReadsTheFileOfTheServerFolder()
		{
			ZentaLin.LibSQL db = Base();
			string ftp = CConfig.GetValue("EBP_FTP", "FTP");
			Ftp(ftp + "/www", System.Net.WebRequestMethods.Ftp.MakeDirectory);
			Ftp(ftp + "/www/EBP_GSM", System.Net.WebRequestMethods.Ftp.MakeDirectory);
			Ftp(ftp + "/www/EBP_GSM/EBP_GSM_T18.csv", System.Net.WebRequestMethods.Ftp.UploadFile, System.Text.Encoding.UTF8.GetBytes("Date;Famille;Libelle;Taille;Qty;Code_EAN\r\n18/12/2026;F;Basket;42;3;T18-EAN\r\n"));
			Directory.CreateDirectory(m_Work);
			Environment.CurrentDirectory = m_Work;
			try
			{
				Closing(() => new CEBP().ImportEBP_FTP(new LibGSM()));
				Assert.Equal(3.0, Convert.ToDouble(db.GetValue("SELECT m.Quantite FROM t_mouvements m JOIN t_paniers p ON p.ID = m.id_cart WHERE p.Nom = 'T18' AND m.Reference = 'T18-EAN'")));
			}
			finally
			{
				db.NonQuery("DELETE FROM t_mouvements WHERE Reference = 'T18-EAN'");
				db.NonQuery("DELETE FROM t_paniers WHERE Nom = 'T18'");
				db.NonQuery("DELETE FROM t_produits WHERE Reference = 'T18-EAN'");
				db.Close();
				Ftp(ftp + "/www/EBP_GSM/EBP_GSM_T18.txt", System.Net.WebRequestMethods.Ftp.DeleteFile);
				Ftp(ftp + "/www/EBP_GSM/EBP_GSM_T18.csv", System.Net.WebRequestMethods.Ftp.DeleteFile);
			}
		}
	}
}
