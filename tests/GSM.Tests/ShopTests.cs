using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using IxroZa;
using LibJson;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	/// <summary>
	/// Pages WC and Prestashop (API) against stubs/WebApis; the stock alarm mail and an FTP upload
	/// against the local servers of db/services.sh (SMTP Maildir /var/mail/gsm).
	/// </summary>
	[Collection("CConfig")]
	public class ShopTests : IDisposable
	{
		readonly string m_Url;
		readonly string m_Tag = "SH" + Guid.NewGuid().ToString("N").Substring(0, 8);
		readonly string m_Ini = Path.GetTempFileName();
		readonly LibGSM m_GSM = new LibGSM();
		readonly HttpClient m_Http = new HttpClient();

		public ShopTests()
		{
			// One server for the process, the one of LibJsonTests: CAPIClient's shared client keeps its address.
			RuntimeHelpers.RunClassConstructor(typeof(LibJsonTests).TypeHandle);
			m_Url = CAPIClient.client.BaseAddress.AbsoluteUri;
			string ini = LocalBase.Ini();
			// GSM.ini of this machine, the web services on that server ([FTP2] makes CConfig.Open ask to rename it [HTML2])
			File.WriteAllText(m_Ini, File.ReadAllText(ini).Replace("http://127.0.0.1:8090/", m_Url).Replace("[FTP2]", "[HTML2]"));
			Assert.Equal(0, CConfig.Open(m_Ini));
			CConfig.Nogo = false;
			CConfig.Zero = 0;
			m_GSM.SetDefaultConnection();
			m_Http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", "Y2s6Y3M=");
		}

		public void Dispose()
		{
			m_GSM.NonQuery("DELETE FROM t_produits WHERE Reference LIKE '" + m_Tag + "%'");
			m_GSM.NonQuery("DELETE FROM t_journal WHERE Reference LIKE '" + m_Tag + "%'");
			m_GSM.NonQuery("DELETE FROM t_locations WHERE Reference LIKE '" + m_Tag + "%'");
			File.Delete(m_Ini);
		}

		string Send(HttpMethod Method, string Path, string Body = null)
		{
			HttpRequestMessage req = new HttpRequestMessage(Method, m_Url + Path);
			if (Body != null) req.Content = new StringContent(Body, Encoding.UTF8, Body.StartsWith("<") ? "application/xml" : "application/json");
			HttpResponseMessage resp = m_Http.SendAsync(req).Result;
			Assert.True(resp.IsSuccessStatusCode);
			return resp.Content.ReadAsStringAsync().Result;
		}

		void Product(string Suffix, decimal Qty, string Ref2, decimal Mini = 0)
		{
			Assert.Equal(0, m_GSM.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, Mini, Ref2) VALUES ('"
				+ m_Tag + Suffix + "', 'Test', " + Qty + ", " + Mini + ", '" + Ref2 + "')"));
		}

		// Away from the page's thread, whose WinForms context has no message loop here
		static T Run<T>(Func<Task<T>> Job) { return Task.Run(Job).Result; }

		CProduct Get(string Suffix) { return m_GSM.GetProductByReference(m_Tag + Suffix); }

		decimal Exit(string Suffix)
		{
			return Tools.ConvToDecimal3(m_GSM.GetValue("SELECT Mouvement FROM t_journal WHERE Reference = '" + m_Tag + Suffix + "' AND Type = 'Sortie'"));
		}

		[Fact]
		public void WC_QuantityGoesToTheShopBySku_AndAShopSaleComesBackAsAnExit()
		{
			string sku = m_Tag + "-A";
			string id = System.Text.Json.JsonDocument.Parse(Send(HttpMethod.Post, "wc/wp-json/wc/v3/products", "{\"name\":\"Bol\",\"sku\":\"" + sku + "\",\"stock_quantity\":3}")).RootElement.GetProperty("id").ToString();
			Product("A", 10, sku);
			Product("B", 5, m_Tag + "-NONE");
			UC_WC page = new UC_WC();

			List<string> log = Run(() => page.ExportQuantities());
			Assert.Contains(log, l => l.StartsWith("Inconnu: " + m_Tag + "B"));
			Assert.Contains("\"stock_quantity\":10", Send(HttpMethod.Get, "wc/wp-json/wc/v3/products/" + id));
			Assert.Equal("10", Get("A").Ref[1]);
			Assert.Equal(id, Get("A").Ref[2]);

			Send(HttpMethod.Put, "wc/wp-json/wc/v3/products/" + id, "{\"stock_quantity\":6}");
			Run(() => page.ImportQuantities());
			Assert.Equal(6, Get("A").Quantite);
			Assert.Equal("6", Get("A").Ref[1]);
			Assert.Equal(-4m, Exit("A"));
			Assert.Equal(5, Get("B").Quantite);
		}

		[Fact]
		public void PrestashopAPI_StockOfAProductAndOfACombination_BothWays()
		{
			int id = new Random().Next(100000, 900000);
			string p = m_Tag + "-P", c = m_Tag + "-C";
			Send(HttpMethod.Post, "api/products/", "<prestashop><product><id>" + id + "</id><reference>" + p + "</reference></product></prestashop>");
			Send(HttpMethod.Post, "api/combinations/", "<prestashop><combination><id>" + (id + 1) + "</id><id_product>" + id + "</id_product><reference>" + c + "</reference></combination></prestashop>");
			Send(HttpMethod.Post, "api/stock_availables/", "<prestashop><stock_available><id>" + id + "</id><id_product>" + id + "</id_product><id_product_attribute>0</id_product_attribute><quantity>5</quantity></stock_available>"
				+ "<stock_available><id>" + (id + 1) + "</id><id_product>" + id + "</id_product><id_product_attribute>" + (id + 1) + "</id_product_attribute><quantity>1</quantity></stock_available></prestashop>");
			Product("P", 8, p);
			Product("C", 2, c);
			UC_PrestashopAPI page = new UC_PrestashopAPI();

			Run(() => page.ExportQuantities());
			Assert.Equal("8", Run(() => CAPIPrestashop.GetQtyByStockAvailableId(id.ToString())));
			Assert.Equal("2", Run(() => CAPIPrestashop.GetQtyByStockAvailableId((id + 1).ToString())));

			Send(HttpMethod.Post, "api/stock_availables/?ps_method=PUT", "<prestashop><stock_available><id>" + id + "</id><quantity>5</quantity></stock_available></prestashop>");
			Run(() => page.ImportQuantities());
			Assert.Equal(5, Get("P").Quantite);
			Assert.Equal("5", Get("P").Ref[1]);
			Assert.Equal(-3m, Exit("P"));
			Assert.Equal(2, Get("C").Quantite);
		}

		static bool Listening(int Port)
		{
			try { using (new TcpClient("127.0.0.1", Port)) return true; }
			catch (SocketException) { return false; }
		}

		[Fact]
		public void StockAlarmMail_AndFtpUpload_ReachTheLocalServers()
		{
			Assert.True(Listening(25), "no SMTP server on 127.0.0.1:25: run db/services.sh");
			Assert.True(Listening(21), "no FTP server on 127.0.0.1:21: run db/services.sh");
			Product("LOW", 1, "", 10);
			UC_Tools uc = new UC_Tools();
			uc.PrepareMail();
			Assert.Equal(0, uc.CheckAlarmsQty());
			Assert.Contains(Directory.GetFiles("/var/mail/gsm/new").Select(File.ReadAllText),
				m => m.Contains("To: " + CConfig.GetValue("ALARME", "MAIL")) && m.Contains(m_Tag + "LOW"));

			string file = Path.Combine(Path.GetTempPath(), m_Tag + ".csv");
			File.WriteAllText(file, m_Tag);
			Assert.Equal(0, LibGSM_Export.SendFile(file, CConfig.HTML_FTP, CConfig.HTML_USER, CConfig.HTML_PASS));
			Assert.Equal(m_Tag, new WebClient().DownloadString(CConfig.HTML_URL + m_Tag + ".csv"));
			WellaNia.CFtp.SetParams(CConfig.HTML_FTP, CConfig.HTML_USER, CConfig.HTML_PASS);
			WellaNia.CFtp.DeleteFileOnServer(m_Tag + ".csv");
			File.Delete(file);

			// A picture goes up byte for byte.
			byte[] jpg = { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0xC3, 0xFF, 0xD9 };
			file = Path.Combine(Path.GetTempPath(), m_Tag + ".jpg");
			File.WriteAllBytes(file, jpg);
			Assert.Equal(0, LibGSM_Export.SendFile(file, CConfig.HTML_FTP, CConfig.HTML_USER, CConfig.HTML_PASS));
			Assert.Equal(jpg, new WebClient().DownloadData(CConfig.HTML_URL + m_Tag + ".jpg"));
			WellaNia.CFtp.DeleteFileOnServer(m_Tag + ".jpg");
			File.Delete(file);
		}
	}
}
