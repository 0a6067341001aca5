using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using IxroZa;
using LibJson;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	// Règles de TelneRo.Tools / CPeriod sur lesquelles reposent les saisies, imports et requêtes
	public class ToolsTests
	{
		[Fact]
		public void ConvToDecimal3_ReadsFrenchAndEnglishNumbers_AndGivesZeroForBadInput()
		{
			Assert.Equal(12.5m, Tools.ConvToDecimal3("12,5"));
			Assert.Equal(12.5m, Tools.ConvToDecimal3("12.5"));
			Assert.Equal(1234.5m, Tools.ConvToDecimal3("1 234,50"));
			Assert.Equal(1234.5m, Tools.ConvToDecimal3("1,234.50"));
			Assert.Equal(0m, Tools.ConvToDecimal3("abc"));
			Assert.Equal(0m, Tools.ConvToDecimal3(null));
			Assert.Equal(0m, Tools.ConvToDecimal3(DBNull.Value));
			Assert.Equal(7m, ((object)7).ConvToDecimal3());
		}

		[Fact]
		public void ConvToInt_GivesZeroForEmptyBadOrOutOfRangeValues()
		{
			Assert.Equal(42, Tools.ConvToInt(" 42 "));
			Assert.Equal(42, ((object)42L).ConvToInt());
			Assert.Equal(0, Tools.ConvToInt("x12"));
			Assert.Equal(0, Tools.ConvToInt("99999999999"));
			Assert.Equal(0, Tools.ConvToInt(DBNull.Value));
		}

		[Fact]
		public void IsValidString_RejectsNullEmptyAndDbNull_IsValidString2AlsoBlanks()
		{
			Assert.False(Tools.IsValidString(null));
			Assert.False(Tools.IsValidString(""));
			Assert.False(Tools.IsValidString(DBNull.Value));
			Assert.True(" ".IsValidString());
			Assert.False(Tools.IsValidString2(" "));
			Assert.True(Tools.IsValidString2("a"));
		}

		[Fact]
		public void IsValidList_NeedsAtLeastOneElement()
		{
			Assert.False(Tools.IsValidList(null));
			Assert.False(new List<string>().IsValidList());
			Assert.True(Tools.IsValidList<int>(new List<int> { 1 }));
		}

		[Fact]
		public void CutStrings_TruncateAndSplitDesignationOnTwoLines()
		{
			Assert.Equal("abc", Tools.CutString("abcdef", 3));
			Assert.Equal("ab", Tools.CutString("ab", 3));
			Assert.Equal("", Tools.CutString(null, 3));
			// Étiquettes et bordereaux : première ligne coupée au dernier mot entier, la suite en dessous
			string des = "Vis inox tete fraisee 6x40";
			Assert.Equal("Vis inox", Tools.CutString2(des, 12));
			Assert.Equal("tete fraisee 6x40", Tools.CutString3(des, 12));
			Assert.Equal("", Tools.CutString3("court", 12));
			Assert.Equal("12 / 30", Tools.CutStringAfter("sel: 12 / 30", "sel: "));
			Assert.Equal("no separator", Tools.CutStringAfter("no separator", "#"));
			Assert.Equal("C12", Tools.CutStringBefore("C12 (Reserve)", " ("));
		}

		[Fact]
		public void Dates_AreReadInFrenchOrSqlFormat_AndWrittenForSql()
		{
			Assert.Equal(new DateTime(2024, 3, 5), Tools.DateSQLToSharpFrench("05/03/2024"));
			Assert.Equal(new DateTime(2020, 12, 14, 0, 2, 13), Tools.ConvToDate("14/12/2020 00:02:13"));
			Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), Tools.ConvToDate("2024-03-05 14:30:00"));
			Assert.Equal(DateTime.MinValue, Tools.ConvToDate("not a date"));
			DateTime d = new DateTime(2024, 3, 5, 14, 30, 0);
			Assert.Equal("2024-03-05", Tools.DateSharpToSQL(d));
			Assert.Equal("2024-03-05 14:30:00", Tools.DateSharpToSQL2(d));
			Assert.Equal(" BETWEEN '2024-03-01' AND '2024-03-05'", CPeriod.DateRangeSQL(new DateTime(2024, 3, 1), d));
		}

		[Fact]
		public void SqlValues_UseDotDecimalsAndDoubledQuotes()
		{
			Assert.Equal("12.00", Tools.DecimalToSQL(12m, 2));
			Assert.Equal("12.5", Tools.DecimalToSQL(12.5m));
			Assert.Equal("l''eau", Tools.FilterApos("l'eau"));
		}

		[Fact]
		public void FilterCode39_KeepsALowercaseIUnderATurkishCulture()
		{
			var old = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
			try { Assert.Equal("LOT-I1", IxroZa.ToolsBarcode.FilterCode39("lot-i1")); }
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = old; }
		}

		[Fact]
		public void RightsBits_SetAndTest()
		{
			uint mask = 0;
			Tools.SetBit(ref mask, 4);
			Assert.True(Tools.TestBit(mask, 4));
			Assert.False(Tools.TestBit(mask, 3));
		}

		[Fact]
		public void Weeks_StartOnMonday_AndFollowIso()
		{
			var w = CPeriod.GetWeek(new DateTime(2024, 3, 7));
			Assert.Equal(new DateTime(2024, 3, 4), w.Item1);
			Assert.Equal(new DateTime(2024, 3, 11), w.Item2);
			Assert.Equal(1, CPeriod.GetWeekNumber(new DateTime(2024, 12, 30)));
		}
	}
	/// <summary>
	/// Jobs of the Outils page (UC_ToolsConfig, UC_ToolsDB) run through their own buttons on rows
	/// and files of the test's own; the dialogs they open are answered or closed by a timer.
	/// </summary>
	[Collection("CConfig")]
	public class ToolsPagesTests : IDisposable
	{
		const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Instance;
		readonly string m_Tag = "TP" + Guid.NewGuid().ToString("N").Substring(0, 8);
		readonly LibGSM m_GSM = new LibGSM();
		readonly List<string> m_Files = new List<string>();

		public ToolsPagesTests()
		{
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			CConfig.Nogo = false;
			m_GSM.SetDefaultConnection();
			Assert.Equal(0, m_GSM.Open());
		}

		public void Dispose()
		{
			m_GSM.NonQuery("DELETE FROM t_produits WHERE Reference LIKE '" + m_Tag + "%'");
			m_GSM.Close();
			foreach (string f in m_Files) File.Delete(f);
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
		}

		string TempFile(string Name, params string[] Lines)
		{
			string f = Path.Combine(Path.GetTempPath(), m_Tag + Name);
			File.WriteAllLines(f, Lines);
			m_Files.Add(f);
			return f;
		}

		// Runs a button handler; the dialogs it opens are answered by Act (true when it took the form) or closed.
		static void Click(object Page, string Handler, Func<Form, bool> Act)
		{
			Answer(Act, () => Page.GetType().GetMethod(Handler, F).Invoke(Page, new object[] { null, EventArgs.Empty }));
		}

		static void Answer(Func<Form, bool> Act, Action Run)
		{
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
					if (!Act(f)) f.Close();
			};
			t.Start();
			try { Run(); }
			finally { t.Stop(); }
		}

		// Runs Run under the French culture (comma decimals), as on a French desktop.
		static void French(Action Run)
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
			try { Run(); }
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
		}

		// The file dialog of Mono: the name typed, then "Open".
		static bool OpenFile(Form f, string File)
		{
			if (f.GetType().Name != "DialogForm") return false;
			f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = File;
			f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			return true;
		}

		// The choice list (FendatraSelectForm): only the Nth box ticked (a saved pick unticked), then OK; a message box: Yes.
		static bool Choose(Form f, int N)
		{
			if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.Yes; return true; }
			if (!(f is FendatraSelectForm)) return false;
			foreach (CheckBox c in f.Controls.OfType<CheckBox>()) c.Checked = c.Name == N.ToString();
			((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
			return true;
		}

		static FtpWebRequest Ftp(string Url, string Method)
		{
			FtpWebRequest r = (FtpWebRequest)WebRequest.Create(Url);
			r.Credentials = new NetworkCredential(CConfig.FTP_USER, CConfig.FTP_PASSWORD);
			r.Method = Method;
			r.UsePassive = false;
			return r;
		}

		// "Exemples": on a MariaDB install the sample configurations of GSM.ini [FTP] EXEMPLES are listed.
		[Fact]
		public void Samples_ListTheConfigurationsOfTheFtpFolder()
		{
			string dir = CConfig.GetValue("FTP", "EXEMPLES");
			try { Ftp(dir, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close(); } catch (WebException) { }
			FtpWebRequest up = Ftp(dir + m_Tag + ".ini", WebRequestMethods.Ftp.UploadFile);
			using (Stream s = up.GetRequestStream()) s.Write(Encoding.ASCII.GetBytes("[DIVERS]"), 0, 8);
			up.GetResponse().Close();
			string[] before = Directory.GetFiles(".", "GSM_*.ini");
			List<string> listed = null;
			try
			{
				Click(new UC_ToolsConfig(), "buttonSamples_Click", f =>
				{
					if (!(f is F_SelectConfig2)) return false;
					listed = ((ListBox)f.Controls.Find("listBoxRemote", true)[0]).Items.Cast<string>().ToList();
					return false;
				});
				Assert.Contains(m_Tag, listed);
			}
			finally
			{
				Ftp(dir + m_Tag + ".ini", WebRequestMethods.Ftp.DeleteFile).GetResponse().Close();
				foreach (string f in Directory.GetFiles(".", "GSM_*.ini").Except(before)) File.Delete(f);
			}
		}

		// "Start" of the sample configurations with a name the FTP folder does not hold: the error is shown and GSM.ini stays.
		[Fact]
		public void Samples_StartOfAMissingConfiguration_ShowsTheErrorAndKeepsGsmIni()
		{
			string ini = File.ReadAllText("GSM.ini");
			UC_FtpClient ftp = new UC_FtpClient();
			ftp.SetFTP(CConfig.GetValue("FTP", "EXEMPLES"));
			ftp.Controls.Find("textBox1", true)[0].Text = m_Tag;
			List<string> texts = new List<string>();
			Click(ftp, "buttonStartFromServ_Click", f => { texts.Add(Convert.ToString(f.GetType().GetField("msgbox_text", F)?.GetValue(f))); return Choose(f, 0); });
			Assert.Contains(texts, t => t.StartsWith("Error at"));
			Assert.Equal(ini, File.ReadAllText("GSM.ini"));
		}

		// Places "Importer" of the BRAROVAN custom: the custom places table takes one row per line of the file.
		[Fact]
		public void CustomPlacesImport_StoresEachLineOfTheFile()
		{
			CConfig.Custom = CConfig.OEM.BRAROVAN_72;
			string file = TempFile("places.csv", m_Tag + ";A;1;4;2;PAL", m_Tag + ";B;2;0;6;CART");
			try
			{
				Click(new UC_ToolsDB(), "buttonPlacesImport_Click", f => OpenFile(f, file));
				Assert.Equal("4,2|0,6", string.Join("|", m_GSM.ExecuteReader("SELECT CONCAT(p80, ',', p100) FROM t_custom_places WHERE salle = '" + m_Tag + "' ORDER BY ID")));
				// "Spécial" (journal import) with its file dialog cancelled: nothing is read, nothing stops, no error is shown.
				List<string> texts = new List<string>();
				Click(new UC_ToolsDB(), "ButtonSpecial_Click", f => { if (f.GetType().Name == "MessageBoxForm") texts.Add(Convert.ToString(f.GetType().GetField("msgbox_text", F)?.GetValue(f))); return false; });
				Assert.Empty(texts);
			}
			finally { m_GSM.NonQuery("DELETE FROM t_custom_places WHERE salle = '" + m_Tag + "'"); }
		}

		// "Fifo" import on a base without t_fifo (a decimal quantity is read, "abc" skipped), then "Fifo" > "Exporter": the lines come back in Fifo.csv.
		[Fact]
		public void Fifo_ImportThenExport_OnABaseWithoutTheTable()
		{
			if (Tools.ConvToInt(m_GSM.GetValue("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = 't_fifo'")) == 1
				&& Tools.ConvToInt(m_GSM.GetValue("SELECT COUNT(*) FROM t_fifo")) == 0)
				m_GSM.NonQuery("DROP TABLE t_fifo");
			string file = TempFile("fifo.csv", m_Tag + ";10;1.5", m_Tag + ";2,5;0.5", m_Tag + ";abc;1");
			UC_ToolsDB page = new UC_ToolsDB();
			try
			{
				Click(page, "buttonImportFifo_Click", f => OpenFile(f, file));
				Assert.Equal(2, Tools.ConvToInt(m_GSM.GetValue("SELECT COUNT(*) FROM t_fifo WHERE Reference = '" + m_Tag + "'")));
				Click(page, "buttonFifo_Click_1", f => Choose(f, 1));
				Assert.Equal(2, File.ReadAllLines("Fifo.csv").Count(l => l.Contains(";" + m_Tag + ";")));
			}
			finally
			{
				m_GSM.NonQuery("DELETE FROM t_fifo WHERE Reference = '" + m_Tag + "'");
				File.Delete("Fifo.csv");
			}
		}

		// "Journal" import with [DIVERS] Destination=2: a line holding both destinations is written with them.
		[Fact]
		public void LogbookImport_LineWithItsDestinations_IsWritten()
		{
			CConfig.Destination = 2;
			string file = TempFile("journal.csv", "1;01/03/2024;Entree;c;FAM;0;" + m_Tag + ";Vis;F;10;5;1;A1;2;20;3;30;admin;D1;D2");
			try
			{
				Answer(f => false, () => new UC_ToolsDB().InputLogbookCSV(file));
				Assert.Equal("D1|D2", string.Join("|", m_GSM.ExecuteReader("SELECT CONCAT(Destination1, '|', Destination2) FROM t_journal WHERE Reference = '" + m_Tag + "'")));
			}
			finally { m_GSM.NonQuery("DELETE FROM t_journal WHERE Reference = '" + m_Tag + "'"); }
		}

		// "Journal" import of one line: the closing message counts one line.
		[Fact]
		public void LogbookImport_CountsTheLinesWritten()
		{
			string file = TempFile("journal.csv", "1;01/03/2024;Entree;c;FAM;0;" + m_Tag + ";Vis;F;10;5;1;A1;2;20;3;30;admin");
			List<string> texts = new List<string>();
			try
			{
				Answer(f => { texts.Add(Convert.ToString(f.GetType().GetField("msgbox_text", F)?.GetValue(f))); return false; }, () => new UC_ToolsDB().InputLogbookCSV(file));
				Assert.Contains(texts, t => t.StartsWith("1 lignes"));
			}
			finally { m_GSM.NonQuery("DELETE FROM t_journal WHERE Reference = '" + m_Tag + "'"); }
		}

		// "Journal" import of the QUADEVAN15 carts (ImportCart=15) under a comma-decimal culture: a movement of 2.5 is added to the product.
		[Fact]
		public void LogbookImport_Quadevan_AddsAFractionalMovementUnderACommaCulture()
		{
			CConfig.ImportCart = CConfig.ImportCartFormat.QUADEVAN15;
			Assert.Equal(0, m_GSM.InsertProduct(new CProduct { Reference = m_Tag, Quantite = 1 }));
			string file = TempFile("journal.csv", "1;01/03/2024;Entree;c;FAM;" + m_GSM.GetProductByReference(m_Tag).Id + ";" + m_Tag + ";Vis;F;10;2.5;1;A1;2;20;3;30;admin");
			try { French(() => Answer(f => false, () => new UC_ToolsDB().InputLogbookCSV(file))); }
			finally { m_GSM.NonQuery("DELETE FROM t_journal WHERE Reference = '" + m_Tag + "'"); }
			Assert.Equal(3.5m, m_GSM.GetProductByReference(m_Tag).Quantite);
		}

		// Ctrl+"Doublons" of the PRIVONEX custom (a product for each lot) under a comma-decimal culture: the product of a lot of 2.5 holds 2.5.
		[Fact]
		public void LotProducts_FractionalLotUnderACommaCulture_HoldItsQuantity()
		{
			Assert.Equal(0, m_GSM.InsertProduct(new CProduct { Reference = m_Tag }));
			m_GSM.NonQuery("INSERT INTO t_lots (Nom, Reference, Qty) VALUES ('L', '" + m_Tag + "', 2.5)");
			try { French(() => typeof(UC_ToolsDB).GetMethod("MakeLotPRIVONEX", F).Invoke(new UC_ToolsDB(), null)); }
			finally { m_GSM.NonQuery("DELETE FROM t_lots WHERE Reference = '" + m_Tag + "'"); }
			Assert.Equal(2.5m, m_GSM.GetProductByReference(m_Tag + "_L").Quantite);
		}

		// "Contacts" import with [DIVERS] MACHINE=0: "Techs" picked fills t_techs.
		[Fact]
		public void ContactsImport_TechsWithoutMachines_FillsTheTechs()
		{
			CConfig.Machines = false;
			CConfig.Techs = true;
			string file = TempFile("techs.csv", m_Tag + ";TC;;1 rue;75001;Paris;France;Martin;Paul;Tech;0102;;p@x.fr;");
			try
			{
				Click(new UC_ToolsDB(), "buttonImportContacts_Click", f => Choose(f, 4) || OpenFile(f, file));
				Assert.Equal(1, Tools.ConvToInt(m_GSM.GetValue("SELECT COUNT(*) FROM t_techs WHERE Societe = '" + m_Tag + "'")));
			}
			finally { foreach (string t in new[] { "t_techs", "t_machines" }) m_GSM.NonQuery("DELETE FROM " + t + " WHERE Societe = '" + m_Tag + "'"); }
		}

		// "Contacts" > "Clients" of the IXVOTIA custom (winners import) with its file dialog cancelled: no conversion error is shown.
		[Fact]
		public void WinnersImport_Cancelled_ShowsNoError()
		{
			CConfig.Custom = CConfig.OEM.IXVOTIA_47;
			List<string> texts = new List<string>();
			Click(new UC_ToolsDB(), "buttonImportContacts_Click", f =>
			{
				if (f.GetType().Name != "MessageBoxForm") return Choose(f, 2);
				texts.Add(Convert.ToString(f.GetType().GetField("msgbox_text", F)?.GetValue(f)));
				return false;
			});
			Assert.Empty(texts);
		}

		// The IXVOTIA winners import of a file with a short line: that line counts as an error, the other is imported and the file is let go.
		[Fact]
		public void WinnersImport_ShortLine_CountsAsAnErrorAndReleasesTheFile()
		{
			string file = TempFile("winners.csv", "0601;" + m_Tag + ";Paul;1 rue;75001;Paris;France;0102;p@x.fr", "0602;" + m_Tag);
			List<string> texts = new List<string>();
			try
			{
				Answer(f => { if (f.GetType().Name == "MessageBoxForm") texts.Add(Convert.ToString(f.GetType().GetField("msgbox_text", F)?.GetValue(f))); return OpenFile(f, file); }, () => new UC_ToolsDB().ImportGagnantIXVOTIA());
				Assert.Contains("Import de 1 gagnants avec 1 erreurs", texts);
				File.Open(CExcelDoc.m_CSV_FILE, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
			}
			finally { m_GSM.NonQuery("DELETE FROM t_clients WHERE Nom = '" + m_Tag + "'"); }
		}

		// "Spécial" of the PRIVONEX custom with no PRIVONEX.xlsx in the program folder: nothing is read, the Ref2 stay.
		[Fact]
		public void ReportNumbers_WithoutTheirFile_KeepTheRef2()
		{
			CConfig.Custom = CConfig.OEM.PRIVONEX_117;
			Assert.False(File.Exists("PRIVONEX.xlsx"));
			Assert.Equal(0, m_GSM.NonQuery("INSERT INTO t_produits (Reference, Designation, Ref2) VALUES ('" + m_Tag + "', 'Test', 'R2')"));
			Click(new UC_ToolsDB(), "ButtonSpecial_Click", f => false);
			Assert.Equal("R2", m_GSM.GetValue("SELECT Ref2 FROM t_produits WHERE Reference = '" + m_Tag + "'").ToString());
		}

		// "Fifo" > "RAZ" answered Yes: t_fifo is left empty.
		[Fact]
		public void Fifo_Raz_EmptiesTheTable()
		{
			m_GSM.CreateTableIfNotExists("t_fifo");
			Assert.Equal(0, m_GSM.FifoWrite(m_Tag, 3, 1.5m));
			Click(new UC_ToolsDB(), "buttonFifo_Click_1", f => Choose(f, 2));
			Assert.Equal(0, Tools.ConvToInt(m_GSM.GetValue("SELECT COUNT(*) FROM t_fifo")));
		}

		// "Paramètres serveur" (REMOTE.ini) > Yes on an empty t_params, then GSM's start (MainTools.RemoteSettings): GSM.ini
		// comes back whole, backslashes too; an empty t_params at start leaves GSM.ini as it is. Run in a folder of the test's own.
		[Fact]
		public void ServerParameters_SentToAnEmptyServer_ComeBackAtStart()
		{
			string dir = Path.Combine(Path.GetTempPath(), m_Tag), cwd = Environment.CurrentDirectory, ini = Path.Combine(dir, "GSM.ini");
			string text = "[DIVERS]\nCONNECTION=" + CConfig.Connection + "\n[BACKUP]\nDESTINATION=C:\\GSM\\Sauvegarde\n";
			Directory.CreateDirectory(dir);
			File.WriteAllText(ini, text);
			File.WriteAllText(Path.Combine(dir, "REMOTE.ini"), CConfig.Connection);
			m_GSM.NonQuery("DELETE FROM t_params");
			try
			{
				Environment.CurrentDirectory = dir;
				Click(new UC_ToolsDB(), "buttonServer_Click_1", f => Choose(f, 0));
				File.WriteAllText(ini, "[DIVERS]\n");
				Answer(f => false, () => GSM.MainTools.RemoteSettings(new LibGSM()));
				Assert.Equal(text + "\n", File.ReadAllText(ini));
				m_GSM.NonQuery("DELETE FROM t_params");
				Answer(f => false, () => GSM.MainTools.RemoteSettings(new LibGSM()));
				Assert.Equal(text + "\n", File.ReadAllText(ini));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				m_GSM.NonQuery("DELETE FROM t_params");
				Directory.Delete(dir, true);
			}
		}

		// Outils > SQL: "Batigest" then "GSM" gives the page the base of GSM.ini again.
		[Fact]
		public void Sql_BatigestThenGsm_GoesBackToTheConfiguredBase()
		{
			CConfig.Batigest = "Batigest.mdb";
			UC_SQL page = new UC_SQL();
			page.SetGSM(m_GSM);
			Click(page, "buttonConnexion_Click", f => false);
			Click(page, "buttonConnexion_Click", f => false);
			Assert.Equal(CConfig.Connection, m_GSM.GetConnexionString());
		}

		// "Produits Pennylane" (ERP=PENNYLANE): the products of the accounting API are created in t_produits, an existing one takes their values.
		[Fact]
		public void Pennylane_Import_CreatesTheProductsOfTheApi()
		{
			// a server of its own: the products it holds are the test's only
			System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			l.Start();
			string url = $"http://127.0.0.1:{((IPEndPoint)l.LocalEndpoint).Port}/";
			l.Stop();
			new WebApis.Server().Start(url);
			string ini = TempFile(".ini", File.ReadAllText(LocalBase.Ini()).Replace("http://127.0.0.1:8090/", url).Replace("[DIVERS]\n", "[DIVERS]\nERP=PENNYLANE\n"));
			Assert.Equal(0, CConfig.Open(ini));
			HttpClient http = new HttpClient();
			http.DefaultRequestHeaders.Add("authorization", "Bearer t");
			Assert.True(http.PostAsync(url + "pennylane/products", new StringContent("{\"product\":{\"label\":\"L\",\"description\":\"Vis " + m_Tag + "\",\"price_before_tax\":1.5,\"price\":1.8,\"reference\":\"" + m_Tag + "\",\"substance\":\"QUINC\"}}", Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
			Assert.True(http.PostAsync(url + "pennylane/products", new StringContent("{\"product\":{\"label\":\"E\",\"description\":\"Ecrou\",\"price_before_tax\":0.4,\"price\":0.5,\"reference\":\"" + m_Tag + "E\",\"substance\":\"QUINC\"}}", Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode);
			Assert.Equal(0, m_GSM.InsertProduct(new CProduct { Reference = m_Tag + "E", Designation = "old", PUA = 9 }));
			Click(new UC_ToolsDB(), "buttonCustomImport_Click", f => false);
			CProduct p = m_GSM.GetProductByReference(m_Tag);
			Assert.Equal(1.5m, p.PUA);
			Assert.Equal("Vis " + m_Tag, p.Designation);
			p = m_GSM.GetProductByReference(m_Tag + "E");
			Assert.Equal(0.4m, p.PUA);
			Assert.Equal("Ecrou", p.Designation);
		}
	}
}
