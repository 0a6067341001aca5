using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GSM;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	/// <summary>
	/// Login and users through CManager on a temporary Common.dll, the ini reader, and
	/// the counters shared by Persistant and Persistant2.
	/// </summary>
	public class TelneRoTests
	{
		static string TempFile(string content = null)
		{
			string f = Path.Combine(Path.GetTempPath(), "telnero_" + Guid.NewGuid().ToString("N") + ".ini");
			if (content != null) File.WriteAllText(f, content);
			return f;
		}

		/// <summary>
		/// Runs action on a UI thread; every 200 ms each open form of that thread not seen yet is handed to drive
		/// (a window another test left open belongs to another thread).
		/// </summary>
		internal static void RunUI(Action action, Action<Form> drive)
		{
			Exception err = null;
			Thread t = new Thread(() => {
				HashSet<Form> seen = new HashSet<Form>();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) => {
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						if (f.Visible && !f.InvokeRequired && seen.Add(f)) drive(f);
				};
				timer.Start();
				try { action(); } catch (Exception ex) { err = ex; }
				timer.Stop();
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			Assert.True(t.Join(60000), "dialog left open");
			if (err != null) throw err;
		}

		static void Login(Form f, string user, string password, bool change = false)
		{
			f.Controls["comboBoxUser"].Text = user;
			f.Controls["textBoxPassword"].Text = password;
			((CheckBox)f.Controls["checkBoxChange"]).Checked = change;
			((Button)f.Controls["button1"]).PerformClick();
		}

		[Fact]
		public void LoginCreatesTheDefaultUserFileAndGivesAdminRights()
		{
			string file = TempFile();
			CManager m = new CManager();
			m.SetFileName(file);
			int r = -1;
			RunUI(() => r = m.ShowLogin(), f => Login(f, "admin", "admin"));
			Assert.Equal(0, r);
			Assert.True(m.CheckPassword());
			Assert.Equal(16777215u, m.GetRights());
			Assert.True(m.Enabled(23));
			Assert.False(m.Enabled(24));
			m.SetPassword("wrong");
			Assert.False(m.CheckPassword());
		}

		[Fact]
		public void LoginCancelIsRefused()
		{
			CManager m = new CManager();
			m.SetFileName(TempFile("[PassWords]\r\nbob=pw\r\n"));
			int r = -1;
			RunUI(() => r = m.ShowLogin(), f => ((Button)f.Controls["buttonCancel"]).PerformClick());
			Assert.Equal(1, r);
		}

		[Fact]
		public void ChangePasswordKeepsTheRights()
		{
			string file = TempFile("[PassWords]\r\nbob=old\r\n[Rights]\r\nbob=5\r\n");
			CManager m = new CManager();
			m.SetFileName(file);
			bool ok = false;
			int n = 0;
			RunUI(() => { m.ShowLogin(); ok = m.CheckPassword(); },
				f => { if (n++ == 0) Login(f, "bob", "old", true); else Login(f, "bob", "new"); });
			Assert.True(ok);

			CManager m2 = new CManager();
			m2.SetFileName(file);
			m2.SetUser("bob");
			m2.SetPassword("new");
			Assert.True(m2.CheckPassword());
			Assert.Equal(5u, m2.GetRights());
		}

		[Fact]
		public void CancelledChangeKeepsThePassword()
		{
			string file = TempFile("[PassWords]\r\nbob=old\r\n");
			CManager m = new CManager();
			m.SetFileName(file);
			int n = 0;
			RunUI(() => { m.ShowLogin(); m.CheckPassword(); },
				f => { if (n++ == 0) Login(f, "bob", "old", true); else ((Button)f.Controls["buttonCancel"]).PerformClick(); });

			CManager m2 = new CManager();
			m2.SetFileName(file);
			m2.SetUser("bob");
			m2.SetPassword("old");
			Assert.True(m2.CheckPassword());
		}

		[Fact]
		public void SettingsSavesTheTickedRights()
		{
			string file = TempFile("[Passwords]\r\nadmin=admin\r\n[Rights]\r\nadmin=0\r\n");
			CManager m = new CManager();
			m.SetFileName(file);
			RunUI(() => m.Settings(new List<string> { "Produits", "Journal", "Outils" }), f => {
				((ComboBox)f.Controls["comboBoxUser"]).SelectedIndex = 0;
				f.Controls.OfType<CheckBox>().First(c => c.Text == "Outils").Checked = true;
				f.Close();
			});
			CManager m2 = new CManager();
			m2.SetFileName(file);
			m2.Open();
			Assert.Equal(4u, m2.GetRights("ADMIN"));
		}

		[Fact]
		public void IniSectionsAndKeysAreReadWhateverTheirCase()
		{
			CSession s = new CSession();
			Assert.Equal(0, s.Open3(TempFile("; users\r\n[PASSWORDS]\r\nAdmin = secret\r\n[Divers]\r\nLOGIN=1\r\nCONNECTION=Provider=x;Data Source=GSM.mdb\r\n")));
			Assert.Equal("secret", s.GetValue("PassWords", "admin"));
			Assert.True(s.GetBoolValue("DIVERS", "login", 0));
			Assert.Equal("Provider=x;Data Source=GSM.mdb", s.GetValue("divers", "Connection"));
			Assert.Equal(7, s.GetIntValue("DIVERS", "ABSENT", 7));
			Assert.Equal(new[] { "Admin", null }, s.GetSectionKeys("Passwords"));
			Assert.Null(s.m_Error);
		}

		[Fact]
		public void IniDuplicateKeyKeepsTheFirstValueAndIsReported()
		{
			CSession s = new CSession();
			s.Open3(TempFile("[DIVERS]\r\nLOGIN=1\r\nlogin=0\r\n"));
			Assert.True(s.GetBoolValue("DIVERS", "LOGIN", 0));
			Assert.Contains("LOGIN", s.m_Error, StringComparison.OrdinalIgnoreCase);
		}

		[Fact]
		public void IniSetAndSaveRewriteTheSectionInPlace()
		{
			string file = TempFile("[DIVERS]\r\nLOGIN=1\r\n[APPARENCE]\r\nWINDOWS=FF0000\r\n");
			CSession s = new CSession();
			Assert.Equal(2, s.Open(file + ".missing"));
			s.Open(file);
			s.Set("divers", "login", 0);
			s.Set("Divers", "TRACE", "1");
			Assert.Equal(0, s.Save());
			CSession s2 = new CSession();
			s2.Open(file);
			Assert.False(s2.GetBoolValue("DIVERS", "LOGIN", 1));
			Assert.Equal("1", s2.GetValue("DIVERS", "TRACE"));
			Assert.Equal("FF0000", s2.GetValue("APPARENCE", "WINDOWS"));
			Assert.Equal(1, File.ReadAllText(file).Split('[').Count(x => x.StartsWith("DIVERS")));
		}

		[Fact]
		public void CounterReadThroughPersistant2AndAdvancedThroughPersistant()
		{
			string key = TempFile();
			Assert.Equal(0, Persistant2.GetInt(key));
			Assert.Equal(1, Persistant.Add(key, 1));
			Assert.Equal(1, Persistant2.GetInt(key));
			Assert.Equal(2, Persistant.Increment(key));
			Assert.Equal(5, Persistant2.Add(key, 3));
			Assert.Equal(5, Persistant.GetInt(key));
		}

		[Fact]
		public void PdfTextIsReadPageByPageAndPdfsAreMerged()
		{
			string a = TempFile() + ".pdf";
			iTextSharp.text.Document d = new iTextSharp.text.Document();
			iTextSharp.text.pdf.PdfWriter.GetInstance(d, new FileStream(a, FileMode.Create));
			d.Open();
			d.Add(new iTextSharp.text.Paragraph("Commande 123 été"));
			d.Add(new iTextSharp.text.Paragraph("Ligne deux"));
			d.Close();
			Assert.Equal("Commande 123 été\nLigne deux", new FendatraPdf().GetFromPdf(a));

			string merged = TempFile() + ".pdf";
			Directory.CreateDirectory("TEMP");
			DalviLio.MergePDFs(new List<string> { a, a }, merged);
			Assert.Equal(2, new iTextSharp.text.pdf.PdfReader(merged).NumberOfPages);
		}

		[Fact]
		public void Persistant2BooleansReadWhatCheckedToStringWrote()
		{
			string key = TempFile();
			Assert.False(Persistant2.GetBool(key));
			Persistant2.Set(key, true.ToString());
			Assert.True(Persistant2.GetBool(key));
			Persistant2.SetBool(key, false);
			Assert.False(Persistant2.GetBool(key));
		}

		[Fact]
		public void GridCsvKeepsTheColumnsOfAnEmptyCell()
		{
			DataGridView grid = new DataGridView { ColumnCount = 3, AllowUserToAddRows = false };
			grid.Rows.Add("a", null, "c");
			string file = TempFile();
			Assert.Equal(0, DGV.DGV_CopyToCSV(file, grid));
			Assert.Equal("a;;c;", File.ReadAllLines(file)[0]);
		}

		[Fact]
		public void GridExportWithoutUtf8KeepsTheAccentsInTheSystemCodePage()
		{
			DataGridView grid = new DataGridView { ColumnCount = 1, AllowUserToAddRows = false };
			grid.Rows.Add("Évry");
			string file = TempFile();
			DGV.m_ExportUTF8 = false;
			DGV.ExportCSV(file, grid, true);
			Assert.Equal("Évry;", File.ReadAllLines(file, System.Text.Encoding.Default)[1]);
		}

		[Fact]
		public void ColourNamedBlackIsBlack()
		{
			Assert.Equal(System.Drawing.Color.Black.ToArgb(), FendatraDesign.ColorFromString("Black").ToArgb());
		}

		// GSM.ini held open by another program when the settings page loads: it cannot be read,
		// and the Modify click does not write the empty grid over it.
		[Fact]
		public void SettingsPageOnAnUnreadableIniLeavesTheFile()
		{
			string old = Environment.CurrentDirectory;
			string dir = TempFile();
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "GSM.ini"), "[DIVERS]\r\nLOGIN=0\r\n");
			Environment.CurrentDirectory = dir;
			Form f = new Form();
			try
			{
				using (new FileStream("GSM.ini", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
				{
					f.Controls.Add(new UC_FendatraConfig());
					f.Show();
				}
				((Button)f.Controls[0].Controls["buttonModify"]).PerformClick();
			}
			finally { f.Dispose(); Environment.CurrentDirectory = old; }
			Assert.Equal("[DIVERS]\r\nLOGIN=0\r\n", File.ReadAllText(Path.Combine(dir, "GSM.ini")));
		}

		[Fact]
		public void ProgressBarWithNothingToDoLeavesNoWaitCursor()
		{
			Panel parent = new Panel();
			new UC_ProgressBar().Set(parent, 0);
			Assert.False(parent.UseWaitCursor);
		}

		[Fact]
		public void XCopyKeepsThePathsBelowTheSourceFolder()
		{
			string src = TempFile(), dst = TempFile();
			Directory.CreateDirectory(Path.Combine(src, "sub"));
			File.WriteAllText(Path.Combine(src, "a.txt"), "a");
			File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "b");
			Assert.Equal(0, FendatraFile.XCopy(src, dst, "*.*", null));
			Assert.Equal("b", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
			Assert.Equal(new[] { "a.txt", "sub" }, Directory.GetFileSystemEntries(dst).Select(Path.GetFileName).OrderBy(x => x).ToArray());
		}

		[Fact]
		public void LicenceCheckRunsUnderMonoAndRefusesAMachineWithNoLicence()
		{
			// The serial the licence message shows and the codes are checked against (kernel32 threw here)
			string serial = Pro.GetS();
			Assert.Equal(serial, Pro.GetS());
			Assert.False(Pro.IsGuest());
			Assert.Equal(0, Pro.Auto3(TempFile("[DIVERS]\r\nLICENSE1=1234567890123\r\n")).Options);
		}

		[Fact]
		public void AbandonAtTheLoginEndsTheStartQuietly()
		{
			string old = Environment.CurrentDirectory;
			string dir = Path.Combine(Path.GetTempPath(), "gsm_login_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string connection = File.ReadAllLines(LocalBase.Ini()).First(l => l.StartsWith("CONNECTION="));
			File.WriteAllText(Path.Combine(dir, "GSM.ini"), "[DIVERS]\r\n" + connection + "\r\nLOGIN=1\r\nOUTILS=0\r\n");
			File.WriteAllText(Path.Combine(dir, "version5.txt"), "");
			Environment.CurrentDirectory = dir;
			bool asked = false;
			try
			{
				RunUI(() => typeof(MainForm5).Assembly.EntryPoint.Invoke(null, null), f => {
					if (f.Name != "ManagerForm1") return;
					asked = true;
					((Button)f.Controls["buttonCancel"]).PerformClick();
				});
			}
			finally { Environment.CurrentDirectory = old; }
			Assert.True(asked);
		}
	}
}
