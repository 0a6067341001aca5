using System;
using System.IO;
using System.Linq;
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

		MainForm5 Start(string modules, uint rights)
		{
			string ini = LocalBase.Ini();
			string connection = File.ReadAllLines(ini).First(l => l.StartsWith("CONNECTION="));
			Directory.CreateDirectory(m_Work);
			File.WriteAllText(Path.Combine(m_Work, "GSM.ini"), "[DIVERS]\r\n" + connection + "\r\nLOGIN=0\r\nOUTILS=0\r\n" + modules);
			Environment.CurrentDirectory = m_Work;
			// This half-day's backup is done: the start runs no daily work.
			Persistant2.Set("LastBackup.txt", (DateTime.Now.DayOfYear * 2 + (DateTime.Now.Hour > 12 ? 1 : 0)).ToString());
			CTab.m_Tabs.Clear();
			F_Mother.m_Rights = rights;
			m_Form = new MainForm5();
			m_Form.Show();
			return m_Form;
		}

		public void Dispose()
		{
			if (m_Form != null) m_Form.Dispose();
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
	}
}
