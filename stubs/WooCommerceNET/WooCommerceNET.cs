// Stand-in for the WooCommerceNET package (not served by NuGet): the WooCommerce REST API v3 calls LibJson makes (orders,
// products, variations), sent with HttpClient to the shop URL given and authenticated by the consumer key and secret.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace WooCommerceNET
{
	public class RestAPI
	{
		readonly string m_Url;
		readonly HttpClient m_Client = new HttpClient();
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
		};

		public RestAPI(string url, string key, string secret)
		{
			m_Url = url.EndsWith("/") ? url : url + "/";
			m_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(key + ":" + secret)));
		}

		/// <summary>Sends the request (body as JSON, null fields left out) and reads the JSON answer; an error status throws with the shop's message.</summary>
		internal async Task<T> Send<T>(HttpMethod method, string path, Dictionary<string, string> parms, object body)
		{
			string query = parms == null || parms.Count == 0 ? "" : "?" + string.Join("&", parms.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
			HttpRequestMessage req = new HttpRequestMessage(method, m_Url + path + query);
			if (body != null)
				req.Content = new StringContent(JsonSerializer.Serialize(body, body.GetType(), Options), Encoding.UTF8, "application/json");
			HttpResponseMessage resp = await m_Client.SendAsync(req);
			string text = await resp.Content.ReadAsStringAsync();
			if (!resp.IsSuccessStatusCode)
				throw new Exception($"{(int)resp.StatusCode} {resp.ReasonPhrase}: {text}");
			return JsonSerializer.Deserialize<T>(text, Options);
		}
	}
}

namespace WooCommerceNET.WooCommerce.v3
{
	public class WCObject
	{
		public WCObject(RestAPI api)
		{
			Order = new WCItem<Order>(api, "orders");
			Product = new WCProducts(api);
		}
		public WCItem<Order> Order { get; }
		public WCProducts Product { get; }
	}

	/// <summary>One resource of the shop: GET path?parms, GET path/id, PUT path/id.</summary>
	public class WCItem<T>
	{
		protected readonly RestAPI m_Api;
		readonly string m_Path;
		internal WCItem(RestAPI api, string path) { m_Api = api; m_Path = path; }

		public Task<List<T>> GetAll(Dictionary<string, string> parms = null) { return m_Api.Send<List<T>>(HttpMethod.Get, m_Path, parms, null); }
		public Task<T> Get(ulong id, Dictionary<string, string> parms = null) { return m_Api.Send<T>(HttpMethod.Get, m_Path + "/" + id, parms, null); }
		public Task<T> Update(ulong id, T item, Dictionary<string, string> parms = null) { return m_Api.Send<T>(HttpMethod.Put, m_Path + "/" + id, parms, item); }
	}

	public class WCProducts : WCItem<Product>
	{
		internal WCProducts(RestAPI api) : base(api, "products") { Variations = new WCVariations(api); }
		public WCVariations Variations { get; }
	}

	public class WCVariations
	{
		readonly RestAPI m_Api;
		internal WCVariations(RestAPI api) { m_Api = api; }
		public Task<Variation> Update(ulong id, Variation item, ulong parentId, Dictionary<string, string> parms = null)
		{
			return m_Api.Send<Variation>(HttpMethod.Put, $"products/{parentId}/variations/{id}", parms, item);
		}
	}

	public class Product
	{
		public ulong? id { get; set; }
		public ulong? parent_id { get; set; }
		public string name { get; set; }
		public string sku { get; set; }
		public string status { get; set; }
		public decimal? price { get; set; }
		public int? stock_quantity { get; set; }
		public string stock_status { get; set; }
		public string description { get; set; }
		public string short_description { get; set; }
		public string permalink { get; set; }
	}

	public class Variation
	{
		public ulong? id { get; set; }
		public int? stock_quantity { get; set; }
	}

	public class Order
	{
		public ulong? id { get; set; }
		public string status { get; set; }
	}
}
