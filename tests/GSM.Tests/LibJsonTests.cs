using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LibJson;
using WooCommerceNET.WooCommerce.v3;
using Xunit;

namespace GSM.Tests
{
	// Clients de LibJson contre le serveur local stubs/WebApis
	public class LibJsonTests
	{
		// Un serveur pour tout le processus : le HttpClient partagé de CAPIClient ne prend qu'une adresse de base
		static readonly string m_Url = StartServer();
		readonly HttpClient m_Http = new HttpClient();

		static string StartServer()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			string url = $"http://127.0.0.1:{((IPEndPoint)l.LocalEndpoint).Port}/";
			l.Stop();
			new WebApis.Server().Start(url);
			CAPIClient.SetURL(url);
			return url;
		}

		string Send(HttpMethod method, string path, string json, string auth = "Bearer t", string token = null)
		{
			HttpRequestMessage req = new HttpRequestMessage(method, m_Url + path);
			if (json != "") req.Content = new StringContent(json, Encoding.UTF8, "application/json");
			req.Headers.Authorization = AuthenticationHeaderValue.Parse(auth);
			if (token != null) { req.Headers.Add("x-api-key", "k"); req.Headers.Add("x-toptex-authorization", token); }
			HttpResponseMessage resp = m_Http.SendAsync(req).Result;
			Assert.True(resp.IsSuccessStatusCode);
			return resp.Content.ReadAsStringAsync().Result;
		}

		[Fact]
		public async Task WooCommerce_ProductBySku_QuantityUpdateAndVariation()
		{
			Send(HttpMethod.Post, "wc/wp-json/wc/v3/products", "{\"id\":40,\"name\":\"Bonnet\",\"sku\":\"BN-1\",\"price\":\"12.50\",\"stock_quantity\":3,\"status\":\"publish\",\"description\":\"<p>Laine</p>\",\"short_description\":\"\"}", "Basic Y2s6Y3M=");
			Send(HttpMethod.Post, "wc/wp-json/wc/v3/products/40/variations", "{\"id\":41,\"stock_quantity\":1}", "Basic Y2s6Y3M=");
			CAPIWooCommerce.InitWcApi(m_Url + "wc/", "ck", "cs");

			Product prod = await CAPIWooCommerce.GetProductBySku("BN-1");
			Assert.Equal(12.50m, prod.price);
			Assert.Equal(3, prod.stock_quantity);
			Assert.Null(await CAPIWooCommerce.GetProductBySku("AUTRE"));

			Assert.Equal("", await CAPIWooCommerce.UpdateWcProductQty(prod, 7m));
			Product again = await CAPIWooCommerce.GetProductByIdWooCommerce(40);
			Assert.Equal(7, again.stock_quantity);
			Assert.Contains("Description : Laine", CAPIWooCommerce.ToMyString(again));

			Assert.Equal("", await CAPIWooCommerce.UpdateWcProductQty(new Product { id = 41, parent_id = 40 }, 5, true));
			Assert.Contains("\"stock_quantity\":5", Send(HttpMethod.Get, "wc/wp-json/wc/v3/products/40/variations/41", "", "Basic Y2s6Y3M="));
			Assert.NotEqual("", await CAPIWooCommerce.UpdateWcProductQty(new Product { id = 99 }, 1));
		}

		[Fact]
		public async Task BelnenorBuy_ItemsQuantitiesAndOrdersByDate()
		{
			Send(HttpMethod.Post, "naturabuy/items", "{\"id\":501,\"title\":\"Miel\",\"category\":12,\"price\":8.5,\"quantity\":2,\"physicalQuantity\":3}");
			Send(HttpMethod.Post, "naturabuy/orders", "{\"id\":1,\"date\":\"2026-03-01\",\"items\":[{\"id\":501,\"quantity\":1}]}");
			Send(HttpMethod.Post, "naturabuy/orders", "{\"id\":2,\"date\":\"2026-04-15\",\"items\":[]}");
			CAPIBelnenorBuy.SetAPIBelnenorBuy("t");
			CAPIBelnenorBuy.m_UrlApiProduct = m_Url + "naturabuy";

			CAPIBelnenorBuy.ItemList all = await CAPIBelnenorBuy.GetAllProduct();
			Assert.Equal(1, all.ItemCount);
			Assert.Equal("Miel", all.Items[0].Title);
			Assert.Equal(8.5m, all.Items[0].Price);

			Assert.True(CAPIBelnenorBuy.UpdateProductQty("t", "501", 6m, 6m));
			Item item = await CAPIBelnenorBuy.GetProductById(501);
			Assert.Equal(6, item.Quantity);
			Assert.Equal(6, item.PhysicalQuantity);
			Assert.False(CAPIBelnenorBuy.UpdateProductQty("t", "999", 1m, 1m));

			var orders = await CAPIBelnenorBuy.GetOrderFromIntervalDate("t", new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
			Assert.Equal(1, Assert.Single(orders).Id);
		}

		[Fact]
		public void Pennylane_CreatedProductIsReadBackIntoTheProductList()
		{
			CJSON_Pennylane pl = new CJSON_Pennylane();
			pl.Init(m_Url + "pennylane/", "t");
			pl.CreateProduct(new CJSON_Pennylane.CPennyLaneProduct { label = "Tisane", description = "Verveine", unit = "piece", price = 4.5m, reference = "TIS-1" });
			pl.CreateProduct(new CJSON_Pennylane.CPennyLaneProduct { label = "Savon", description = "", unit = "piece", price = 3m, reference = "SAV-1" });

			Assert.Equal("", pl.GetPennylaneProducts());
			Assert.Equal(2, pl.m_Products.Count);
			Assert.Equal("TIS-1", pl.m_Products[0].reference);
			Assert.Equal(4.5m, pl.m_Products[0].price);
			Assert.Equal("Savon", pl.GetPennylaneProduct(pl.m_Products[1].source_id).label);
		}

		[Fact]
		public async Task Prestashop_ProductWithItsStock_PriceAndQuantityUpdates()
		{
			Send(HttpMethod.Post, "api/products/", "<prestashop><product><id>7</id><reference>PR-7</reference><name>Gants</name><description_short>Cuir</description_short><price>19.9</price></product></prestashop>", "Basic S0VZOg==");
			Send(HttpMethod.Post, "api/stock_availables/", "<prestashop><stock_available><id>70</id><id_product>7</id_product><id_product_attribute>0</id_product_attribute><quantity>5</quantity></stock_available></prestashop>", "Basic S0VZOg==");
			CAPIPrestashop.SetAPIPrestashop("KEY");

			CAPIPrestashop.PrestaSimplifiedProduct prod = Assert.Single(await CAPIPrestashop.GetSipmplifiedProductByReference("PR-7"));
			Assert.Equal("Gants", prod.name);
			Assert.Equal("5", prod.quantity);
			Assert.Null(await CAPIPrestashop.GetSipmplifiedProductByReference("PR-8"));

			prod.price = "21.5";
			Assert.Equal("Ok", await CAPIPrestashop.UpdatePrestaProduct(prod));
			CAPIPrestashop.PrestaStock_available stock = Assert.Single(await CAPIPrestashop.GetStockAvailablesByProductId("7"));
			stock.quantity = "9";
			Assert.Equal("Ok", await CAPIPrestashop.UpdateStockAvailable(stock));
			Assert.Equal("9", await CAPIPrestashop.GetQtyByStockAvailableId("70"));
			Assert.Equal("21.5", (await CAPIPrestashop.GetSipmplifiedProductByReference("PR-7", false))[0].price);
		}

		[Fact]
		public async Task ZenmeNia_PriceBySku_NullWhenUnknown()
		{
			string token = System.Text.Json.JsonDocument.Parse(Send(HttpMethod.Post, "v3/authenticate", "{\"username\":\"u\",\"password\":\"p\"}")).RootElement.GetProperty("token").GetString();
			Send(HttpMethod.Put, "v3/products/TX-1/price", "[{\"sku\":\"TX-1\",\"prices\":[{\"quantity\":1,\"price\":\"3.20\"}]}]", token: token);
			await CAPIZenmeNia.Init();

			Assert.Equal("3.20", await CAPIZenmeNia.GetPUABySku("TX-1"));
			Assert.Null(await CAPIZenmeNia.GetPUABySku("TX-2"));
		}

		[Fact]
		public async Task ZenmeNia_PriceBySku_NullWhenTheProductHasNoPrice()
		{
			string token = System.Text.Json.JsonDocument.Parse(Send(HttpMethod.Post, "v3/authenticate", "{\"username\":\"u\",\"password\":\"p\"}")).RootElement.GetProperty("token").GetString();
			Send(HttpMethod.Put, "v3/products/TX-5/price", "[{\"sku\":\"TX-5\",\"prices\":[]}]", token: token);
			await CAPIZenmeNia.Init();
			Assert.Null(await CAPIZenmeNia.GetPUABySku("TX-5"));
		}

		// Stock import run twice in one session (Init again: one token sent); a SKU unknown to the supplier gets no stock (-1).
		[Fact]
		public async Task ZenmeNia_SecondInit_AndUnknownSkuHasNoStock()
		{
			string token = System.Text.Json.JsonDocument.Parse(Send(HttpMethod.Post, "v3/authenticate", "{\"username\":\"u\",\"password\":\"p\"}")).RootElement.GetProperty("token").GetString();
			Send(HttpMethod.Put, "v3/products/TX-3/inventory", "[{\"sku\":\"TX-3\",\"warehouses\":[{\"id\":\"1\",\"stock\":12,\"incoming\":[]}]}]", token: token);
			await CAPIZenmeNia.Init();
			await CAPIZenmeNia.Init();
			await CAPIZenmeNia.GetIncomingBySku("TX-3");
			Assert.Equal(12, CAPIZenmeNia.m_CurrentStock);
			await CAPIZenmeNia.GetIncomingBySku("TX-4");
			Assert.Equal(-1, CAPIZenmeNia.m_CurrentStock);
		}
	}
}
