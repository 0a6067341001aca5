/*
 * Wraps a product API on top of the shared client. Init resolves the base address, sets the JSON
 * and API-key headers, then POSTs credentials and installs the returned token as a custom header;
 * price and inventory lookups by SKU can run after that. Results come back through static fields
 * as well as return values: the last SKU, the price, the supplier stock and a growing list of
 * incoming-delivery lines. All state is static, so lookups running at the same time overwrite each
 * other's fields. Init must finish first, because every path is built from client.BaseAddress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http.Headers;

namespace LibJson
{
    public class CAPIZenmeNia : CAPIClient
    {
        public static string m_ZenmeNiaAccessToken = "";
        public static string m_CurrentPrice = "";
        public static string m_CurrentSku = "";

        /// <summary>
        /// Shape of the authentication response. The property names match the JSON keys directly,
        /// and only token is read.
        /// </summary>
        public class Token
        {
            public string username { get; set; }

            public string token { get; set; }

            public string expiry_time { get; set; }
        };

        public class Product
        {
            [JsonPropertyName("sku")]
            public string Sku { get; set; }

            [JsonPropertyName("catalogReference")]
            public string CatalogReference { get; set; }

            [JsonPropertyName("designation")]
            public string Designation { get; set; }

            [JsonPropertyName("colorCode")]
            public string ColorCode { get; set; }

            [JsonPropertyName("sizeCode")]
            public string SizeCode { get; set; }

            [JsonPropertyName("color")]
            public string Color { get; set; }

            [JsonPropertyName("size")]
            public string Size { get; set; }

            [JsonPropertyName("packaging")]
            public int Packaging { get; set; }

            [JsonPropertyName("modificationDate")]
            public string ModificationDate { get; set; }

            /// <summary>
            /// Price tiers by quantity; GetPrice reads only the first entry.
            /// </summary>
            [JsonPropertyName("prices")]
            public List<Price> Prices { get; set; }
           
        };

        public class Price
        {
            [JsonPropertyName("quantity")]
            public int Quantity { get; set; }

            [JsonPropertyName("price")]
            public string PriceValue { get; set; }
        };

        public class Stock
        {

            [JsonPropertyName("color")]
            public string color { get; set; }

            [JsonPropertyName("catalogReference")]
            public string catalogReference { get; set; }

            [JsonPropertyName("size")]
            public string size { get; set; }

            [JsonPropertyName("warehouses")]
            public List<Warehouse> warehouses { get; set; }

            [JsonPropertyName("sizeCode")]
            public string sizeCode { get; set; }

            [JsonPropertyName("colorCode")]
            public string colorCode { get; set; }

            [JsonPropertyName("designation")]
            public string designation { get; set; }

            [JsonPropertyName("sku")]
            public string sku { get; set; }
        }
        /// <summary>
        /// One expected delivery; date and stock are copied verbatim into m_LstIncoming lines.
        /// </summary>
        public class Incoming
        {

            [JsonPropertyName("date")]
            public string date { get; set; }

            [JsonPropertyName("stock")]
            public string stock { get; set; }
        };

        public class Warehouse
        {
            [JsonPropertyName("incoming")]
            public List<Incoming> incoming { get; set; }

            [JsonPropertyName("id")]
            public string id { get; set; }

            [JsonPropertyName("stock")]
            public int stock { get; set; }
        }
        /// <summary>
        /// -1 means unknown. It is reset before each inventory request and stays -1 when the SKU is
        /// missing, the list is empty or there is no warehouse.
        /// </summary>
        public static int m_CurrentStock = -1;
        /// <summary>
        /// Holds lines of the form "sku;date;quantity". Every GetIncoming call appends to it, so
        /// lines from several SKUs pile up until the next Init.
        /// </summary>
        public static List<string> m_LstIncoming = new List<string>();
        public static async Task<string> Init()
        {
            SetURL(GetURL("ZENMENIA", "https://api.toptex.io"));
            SetHeaderZenmeNia();
            // This is the only place the incoming list is reset.
            m_LstIncoming.Clear();

            var res = await GetAccessToken();
            m_ZenmeNiaAccessToken = res;
            // The token travels in a custom header rather than Authorization; because
            // AddCustomHeader replaces the header, running Init again swaps in the new token.
            SetAccessToken(m_ZenmeNiaAccessToken);
            return "";
        }
        public static void SetAccessToken(string token)
        {
            AddCustomHeader("x-toptex-authorization", token);
        }
        public static void SetHeaderZenmeNia()
        {
            SetJSONHeader();
            AddCustomHeader("x-api-key", "YOUR_API_KEY");
        }

        public static async Task<string> GetAccessToken()
        {
            // For a bare host address, AbsoluteUri ends in a slash, so appending "v3/authenticate"
            // gives host/v3/authenticate.
            string path = client.BaseAddress.AbsoluteUri + "v3/authenticate";

            string jsonString = "{\"username\":\"YOUR_USERNAME\",\"password\":\"YOUR_PASSWORD\"}";
            HttpContent content = new StringContent(jsonString, Encoding.UTF8, "application/json");

            string res = await POSTRequest(path, content);
            // If the POST fails, res holds a status name rather than JSON, so deserialization
            // throws here instead of yielding an empty token.
            Token tok = JsonSerializer.Deserialize<Token>(res);
            m_ZenmeNiaAccessToken = tok.token;
            return (m_ZenmeNiaAccessToken);
        }
        public static async Task<string> GetPUABySku(string sku)
        {
            // The SKU and price are also stored statically for callers that read them later.
            m_CurrentSku = sku;
            var res = await GetPrice(sku);
            m_CurrentPrice = res;
            return (m_CurrentPrice);
        }
        public static async Task<string> GetPrice(string sku)
        {
            string path = client.BaseAddress.AbsoluteUri + "v3/products" + $"/{sku}/price";

            string res = await GETRequest(path);
            // Null tells the caller the SKU is unknown (404).
            if (res == "NotFound") return (null); // ZENMENIA NOT EXIST!!
            List<Product> prod = JsonSerializer.Deserialize<List<Product>>(res);
            // Returns null when the list or its tiers are empty. Otherwise the first product's
            // first tier wins: tiers [{1,"5.20"},{10,"4.80"}] give "5.20".
            if (prod == null || prod.Count == 0 || prod[0].Prices == null || prod[0].Prices.Count == 0) return (null);
            return prod[0].Prices[0].PriceValue.ToString();
        }

        public static async Task<string> GetIncomingBySku(string sku)
        {
            m_CurrentSku = sku;
            // Only the side effects of GetIncoming are used: m_CurrentStock and m_LstIncoming.
            var res = await GetIncoming(sku);
            return ("");
        }

        public static async Task<string> GetIncoming(string sku)
        {
            m_CurrentStock = -1;
            string path = client.BaseAddress.AbsoluteUri + "v3/products" + $"/{sku}/inventory";

            string res = await GETRequest(path);
            if (res == "NotFound") return (null); // ZENMENIA NOT EXIST!!
            // An empty array means no inventory, and this check keeps the code from indexing
            // stock[0] on an empty list.
            if (res == "[]") return (null);
            List<Stock> stock = JsonSerializer.Deserialize<List<Stock>>(res);
            int nbWareHouse = stock[0].warehouses.Count;
            // Supplier stock comes from the first warehouse only, while incoming deliveries are
            // gathered from every warehouse.
            int stockSupplier = nbWareHouse > 0 ? stock[0].warehouses[0].stock : -1;
            if (nbWareHouse > 0)
            {
                for (int u = 0; u < nbWareHouse; u++)
                {
                    if (stock[0].warehouses[u].incoming.Count > 0)
                    {
                        int nbIncoming = stock[0].warehouses[u].incoming.Count;
                        string strIncoming = "";
                        for (int i = 0; i < nbIncoming; i++)
                        {
                            // SKU A1 with date D and quantity 40 produces "A1;D;40".
                            strIncoming = sku + ";" + stock[0].warehouses[u].incoming[i].date + ";" + stock[0].warehouses[u].incoming[i].stock;
                            m_LstIncoming.Add(strIncoming);
                        }
                    }
                }
            }
            // The stock is published only after all lines are collected, so if an exception is
            // thrown earlier it stays -1.
            m_CurrentStock = stockSupplier;
            return ("");
        }
    }  
    
}
