// Stand-in for the remote web services the code calls, which cannot be had here: one HTTP server on 127.0.0.1 that keeps
// in memory what it is sent and answers from it. Base URLs to put in GSM.ini / the shop settings:
//   /wc/         WooCommerce shop (the code adds wp-json/wc/v3/): products, products/{id}/variations, orders
//   /pennylane/  [PENNYLANE] URL: products, customers, customer_invoices
//   /            [ZENMENIA] URL and the Prestashop base (both go through the one base address of CAPIClient's shared client):
//                v3/authenticate, v3/products/{sku}/price and /inventory (PUT stores them)
//   /naturabuy   [NATURABUY] URL: items, orders?from=&to=
//                api/...: Prestashop webservice (XML): api/products, api/stock_availables, api/combinations with filter[f]=[a|b],
//                display=full or [f1, f2]; POST creates, POST ?ps_method=PUT changes the elements by their id
//   /geocode     [TALTALIX] GEOCODER: POST {"address","lat","lng"} keeps an address with its coordinates;
//                GET ?address= answers {"status","results":[{"formatted_address","geometry":{"location":{"lat","lng"}}}]}
// Usage: mono WebApis.exe [http://127.0.0.1:8090/]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Xml.Linq;

namespace WebApis
{
	public class Server
	{
		readonly HttpListener m_Listener = new HttpListener();
		readonly Dictionary<string, List<JsonObject>> m_Collections = new Dictionary<string, List<JsonObject>>();
		readonly Dictionary<string, JsonNode> m_Docs = new Dictionary<string, JsonNode>();
		readonly HashSet<string> m_Tokens = new HashSet<string>();
		readonly Dictionary<string, List<XElement>> m_Xml = new Dictionary<string, List<XElement>>();
		int m_NextId = 1;

		public static void Main(string[] args)
		{
			Server server = new Server();
			server.Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/");
			Console.WriteLine("WebApis listening; Ctrl+C to stop");
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start(string prefix)
		{
			m_Listener.Prefixes.Add(prefix);
			m_Listener.Start();
			new Thread(() =>
			{
				while (m_Listener.IsListening)
				{
					HttpListenerContext ctx;
					try { ctx = m_Listener.GetContext(); }
					catch (Exception) { return; }
					lock (this) Answer(ctx);
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop() { m_Listener.Close(); }

		void Answer(HttpListenerContext ctx)
		{
			int status;
			string body;
			try
			{
				string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
				string[] seg = ctx.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
				(status, body) = Route(ctx.Request, seg, text);
			}
			catch (Exception e)
			{
				(status, body) = (400, new JsonObject { ["message"] = e.Message }.ToJsonString());
			}
			byte[] data = Encoding.UTF8.GetBytes(body ?? "");
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = (body ?? "").StartsWith("<") ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
			ctx.Response.ContentLength64 = data.Length;
			ctx.Response.OutputStream.Write(data, 0, data.Length);
			ctx.Response.Close();
		}

		(int, string) Route(HttpListenerRequest req, string[] seg, string text)
		{
			string auth = req.Headers["Authorization"] ?? "";
			switch (seg[0])
			{
				case "wc":
					if (!auth.StartsWith("Basic ")) return Error(401, "woocommerce_rest_cannot_view");
					return WooCommerce(req, seg.SkipWhile(s => s != "v3").Skip(1).ToArray(), text);
				case "pennylane":
					if (!auth.StartsWith("Bearer ")) return Error(401, "unauthorized");
					return Pennylane(req.HttpMethod, seg.Skip(1).ToArray(), text);
				case "v3":
					return ZenmeNia(req, seg, text);
				case "naturabuy":
					if (!auth.StartsWith("Bearer ")) return Error(401, "unauthorized");
					return Naturabuy(req, seg.Skip(1).ToArray(), text);
				case "geocode":
					return Geocode(req, text);
				case "api":
					if (!auth.StartsWith("Basic ")) return Error(401, "Unauthorized");
					return Prestashop(req, seg.Last(), text);
			}
			return Error(404, "NotFound");
		}

		#region Services
		(int, string) WooCommerce(HttpListenerRequest req, string[] seg, string text)
		{
			bool isItem = seg.Length % 2 == 0;
			string key = "wc/" + string.Join("/", isItem ? seg.Take(seg.Length - 1) : seg);
			if (!isItem)
			{
				if (req.HttpMethod == "POST") return (201, Create(key, text, "id").ToJsonString());
				int perPage = int.TryParse(req.QueryString["per_page"], out int pp) ? pp : 10;
				int page = int.TryParse(req.QueryString["page"], out int p) ? p : 1;
				IEnumerable<JsonObject> list = Filter(Coll(key), req, "page", "per_page").Skip((page - 1) * perPage).Take(perPage);
				return (200, new JsonArray(list.Select(o => o.DeepClone()).ToArray()).ToJsonString());
			}
			JsonObject item = Find(key, "id", seg.Last());
			if (item == null) return Error(404, "woocommerce_rest_invalid_id");
			if (req.HttpMethod == "PUT" || req.HttpMethod == "POST") Merge(item, JsonNode.Parse(text).AsObject());
			return (200, item.ToJsonString());
		}

		/// <summary>Lists come in {"total_pages","current_page","products":[...]}, one element in {"product":{...}}.</summary>
		(int, string) Pennylane(string method, string[] seg, string text)
		{
			string name = seg[0], one = name.Split('_').Last().TrimEnd('s');
			string key = "pennylane/" + name;
			if (seg.Length == 1 && method == "POST")
			{
				JsonObject sent = JsonNode.Parse(text).AsObject();
				JsonObject created = Create(key, (sent[one] ?? sent).ToJsonString(), "source_id");
				return (201, new JsonObject { [one] = created.DeepClone() }.ToJsonString());
			}
			if (seg.Length == 1)
				return (200, new JsonObject { ["total_pages"] = 1, ["current_page"] = 1, [name] = new JsonArray(Coll(key).Select(o => o.DeepClone()).ToArray()) }.ToJsonString());
			JsonObject item = Find(key, "source_id", seg[1]);
			if (item == null) return Error(404, "NotFound");
			if (method == "PUT") Merge(item, (JsonNode.Parse(text)[one] ?? JsonNode.Parse(text)).AsObject());
			return (200, new JsonObject { [one] = item.DeepClone() }.ToJsonString());
		}

		/// <summary>authenticate gives a token; the product documents need it and an x-api-key, and are stored by PUT.</summary>
		(int, string) ZenmeNia(HttpListenerRequest req, string[] seg, string text)
		{
			string path = string.Join("/", seg);
			if (path == "v3/authenticate")
			{
				JsonNode login = JsonNode.Parse(text.Replace('\'', '"'));
				string token = Guid.NewGuid().ToString("N");
				m_Tokens.Add(token);
				return (200, new JsonObject { ["username"] = (string)login["username"], ["token"] = token, ["expiry_time"] = DateTime.UtcNow.AddHours(1).ToString("s") }.ToJsonString());
			}
			if (string.IsNullOrEmpty(req.Headers["x-api-key"]) || !m_Tokens.Contains(req.Headers["x-toptex-authorization"] ?? ""))
				return Error(401, "Unauthorized");
			if (req.HttpMethod == "PUT")
				m_Docs[path] = JsonNode.Parse(text);
			return m_Docs.TryGetValue(path, out JsonNode doc) ? (200, doc.ToJsonString()) : Error(404, "NotFound");
		}

		/// <summary>items: {"itemCount","items":[...]}, items/{id} (PUT changes it); orders filtered by their date from..to.</summary>
		(int, string) Naturabuy(HttpListenerRequest req, string[] seg, string text)
		{
			string key = "naturabuy/" + seg[0];
			if (seg.Length == 1 && req.HttpMethod == "POST") return (201, Create(key, text, "id").ToJsonString());
			if (seg[0] == "orders")
			{
				DateTime from = DateTime.Parse(req.QueryString["from"] ?? "0001-01-01"), to = DateTime.Parse(req.QueryString["to"] ?? "9999-12-31");
				return (200, new JsonArray(Coll(key).Where(o => DateTime.Parse((string)o["date"]).Date >= from && DateTime.Parse((string)o["date"]).Date <= to)
					.Select(o => o.DeepClone()).ToArray()).ToJsonString());
			}
			if (seg.Length == 1)
				return (200, new JsonObject { ["itemCount"] = Coll(key).Count, ["items"] = new JsonArray(Coll(key).Select(o => o.DeepClone()).ToArray()) }.ToJsonString());
			JsonObject item = Find(key, "id", seg[1]);
			if (item == null) return Error(404, "NotFound");
			if (req.HttpMethod == "PUT") Merge(item, JsonNode.Parse(text).AsObject());
			return (200, item.ToJsonString());
		}

		/// <summary>The addresses given by POST, found again by GET ?address= (case and spaces ignored).</summary>
		(int, string) Geocode(HttpListenerRequest req, string text)
		{
			if (req.HttpMethod == "POST") return (201, Create("geocode", text, "id").ToJsonString());
			string wanted = string.Join(" ", (req.QueryString["address"] ?? "").ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries));
			JsonArray results = new JsonArray(Coll("geocode")
				.Where(o => string.Join(" ", ((string)o["address"] ?? "").ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)) == wanted)
				.Select(o => (JsonNode)new JsonObject { ["formatted_address"] = (string)o["address"], ["geometry"] = new JsonObject { ["location"] = new JsonObject { ["lat"] = o["lat"].DeepClone(), ["lng"] = o["lng"].DeepClone() } } }).ToArray());
			return (200, new JsonObject { ["status"] = results.Count > 0 ? "OK" : "ZERO_RESULTS", ["results"] = results }.ToJsonString());
		}

		(int, string) Prestashop(HttpListenerRequest req, string res, string text)
		{
			string one = res.TrimEnd('s');
			if (!m_Xml.TryGetValue(res, out List<XElement> list))
				m_Xml[res] = list = new List<XElement>();
			XElement answer = new XElement(res);
			if (req.HttpMethod == "POST")
				foreach (XElement sent in XDocument.Parse(text).Root.Elements(one))
				{
					XElement item = list.FirstOrDefault(e => (string)e.Element("id") == (string)sent.Element("id"));
					if (req.QueryString["ps_method"] == "PUT")
					{
						if (item == null) return (404, "<prestashop><errors><error><message>" + one + " not found</message></error></errors></prestashop>");
						foreach (XElement field in sent.Elements().Where(f => f.Name != "id"))
						{
							item.SetElementValue(field.Name, null);
							item.Add(new XElement(field));
						}
					}
					else
					{
						list.Add(item = new XElement(sent));
						if (item.Element("id") == null) item.AddFirst(new XElement("id", m_NextId++));
					}
					answer.Add(new XElement(item));
				}
			else
			{
				IEnumerable<XElement> found = list;
				foreach (string k in req.QueryString.AllKeys.Where(k => k != null && k.StartsWith("filter[")))
				{
					string[] values = req.QueryString[k].Trim('[', ']').Split('|');
					found = found.Where(e => values.Contains((string)e.Element(k.Substring(7).TrimEnd(']'))));
				}
				string display = req.QueryString["display"];
				string[] fields = display == null || display == "full" ? null : display.Trim('[', ']').Split(',').Select(f => f.Trim()).ToArray();
				answer.Add(found.Select(e => fields == null ? new XElement(e) : new XElement(one, e.Elements().Where(f => fields.Contains(f.Name.LocalName)))));
			}
			return (200, new XElement("prestashop", answer).ToString());
		}
		#endregion

		#region Store
		List<JsonObject> Coll(string key)
		{
			if (!m_Collections.TryGetValue(key, out List<JsonObject> list))
				m_Collections[key] = list = new List<JsonObject>();
			return list;
		}

		JsonObject Find(string key, string idField, string id)
		{
			return Coll(key).FirstOrDefault(o => o[idField]?.ToString() == id);
		}

		/// <summary>Keeps the object sent; it gets a new id when it has none.</summary>
		JsonObject Create(string key, string text, string idField)
		{
			JsonObject o = JsonNode.Parse(text).AsObject();
			if (o[idField] == null)
				o[idField] = idField == "id" ? (JsonNode)m_NextId++ : Guid.NewGuid().ToString();
			else if (int.TryParse(o[idField].ToString(), out int given))
				m_NextId = Math.Max(m_NextId, given + 1);
			Coll(key).Add(o);
			return o;
		}

		static void Merge(JsonObject item, JsonObject changes)
		{
			foreach (KeyValuePair<string, JsonNode> p in changes.ToList())
				item[p.Key] = p.Value?.DeepClone();
		}

		/// <summary>Objects whose fields equal every query parameter (except the paging ones).</summary>
		static IEnumerable<JsonObject> Filter(List<JsonObject> list, HttpListenerRequest req, params string[] skip)
		{
			IEnumerable<JsonObject> res = list;
			foreach (string k in req.QueryString.AllKeys.Where(k => k != null && !skip.Contains(k)))
			{
				string v = req.QueryString[k];
				res = res.Where(o => o[k]?.ToString() == v);
			}
			return res;
		}

		static (int, string) Error(int status, string message)
		{
			return (status, new JsonObject { ["code"] = message, ["message"] = message }.ToJsonString());
		}
		#endregion
	}
}
