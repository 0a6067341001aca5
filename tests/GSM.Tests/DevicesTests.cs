using System;
using System.IO;
using System.Linq;
using IxroZa;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	/// <summary>
	/// Devices and mail: the OPN2001 reader through its stand-in, the stock alarm mail and
	/// TelneRo.Mail on the local SMTP server of db/services.sh (GSM.ini [MAIL], mails in /var/mail/gsm/new).
	/// </summary>
	[Collection("CConfig")]
	public class DevicesTests
	{
		static readonly string Conn = Environment.GetEnvironmentVariable("GSM_TEST_DB")
			?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";

		[Fact]
		public void Opticon_ReadWritesOneLinePerScannedCode()
		{
			string file = Path.Combine(Path.GetTempPath(), "opn_" + Guid.NewGuid().ToString("N") + ".txt");
			Opticon.csp2.ClearData();
			Opticon.csp2.Packets.AddRange(new[] { "3760000000011", "OFF-7" });
			Assert.Equal(0, new CBatch2001().Read(file, "COM1"));
			Assert.Equal(new[] { "3760000000011;1;", "OFF-7;1;" }, File.ReadAllLines(file));
		}

		[Fact]
		public void StockAlarm_MailsTheProductsBelowTheMinimum()
		{
			string mark = "ALR" + Guid.NewGuid().ToString("N").Substring(0, 10);
			CConfig.Connection = Conn;
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "DOC"));
			Assert.Equal(0, gsm.NonQuery("INSERT INTO t_produits (Reference, Ref2, Ref3, Quantite, Mini) VALUES ('" + mark + "', 'OUI', '" + mark + "', 1, 5)"));
			try
			{
				AlarmsValritix av = new AlarmsValritix();
				av.Init();
				av.CreateAlarmsValritix(true);
				string csv = Directory.GetFiles(Path.Combine(Environment.CurrentDirectory, "DOC"), "EasyBuy*.csv").Single();
				Assert.Contains(mark + ";", File.ReadAllText(csv));
				string attached = Convert.ToBase64String(File.ReadAllBytes(csv));
				string mail = Directory.GetFiles("/var/mail/gsm/new").Select(File.ReadAllText).FirstOrDefault(t => t.Replace("\r", "").Replace("\n", "").Contains(attached));
				Assert.NotNull(mail);
				Assert.Contains("To: contact@stock-alerts.example", mail);
			}
			finally { gsm.NonQuery("DELETE FROM t_produits WHERE Reference = '" + mark + "'"); }
		}

		[Fact]
		public void Mail_IsSentToEachRecipientThroughTheIniServer()
		{
			string title = "Mail " + Guid.NewGuid().ToString("N");
			Mail m = new Mail();
			m.SetFrom("gsm@localhost");
			m.SetTo("a@client.example;b@client.example");
			m.SetTitle(title);
			m.SetText("Bonjour");
			m.SetPort(25);
			Assert.Equal(0, m.SendMail());
			Assert.Equal(2, Directory.GetFiles("/var/mail/gsm/new").Select(File.ReadAllText).Count(t => t.Contains(title)));
		}
	}
}
