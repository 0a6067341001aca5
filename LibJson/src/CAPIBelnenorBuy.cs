using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace LibJson
{
    /// <summary>
    /// Article of the BelnenorBuy marketplace: Quantity is the quantity offered for sale,
    /// PhysicalQuantity the one in stock.
    /// </summary>
    public class Item
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int Category { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        public int PhysicalQuantity { get; set; }
    }

    /// <summary>
    /// Client of the BelnenorBuy marketplace REST API: [NATURABUY] URL of GSM.ini, bearer token
    /// [NATURABUY] TOKEN. Articles under {URL}/items, orders under {URL}/orders.
    /// </summary>
    public class CAPIBelnenorBuy : CAPIClient
    {
        public class ItemList
        {
            public int ItemCount { get; set; }
            public List<Item> Items { get; set; }
        }

        public class Order
        {
            public int Id { get; set; }
            public DateTime Date { get; set; }
            public List<Item> Items { get; set; }
        }

        public static string m_UrlApiProduct = "";
        static readonly JsonSerializerOptions m_Json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

        public static void SetAPIBelnenorBuy(string token)
        {
            m_UrlApiProduct = GetURL("NATURABUY", "").TrimEnd('/');
            // The shared client keeps one base address, read by the other clients: the server's root
            if (m_UrlApiProduct != "")
                SetURL(new Uri(m_UrlApiProduct).GetLeftPart(UriPartial.Authority) + "/");
            SetAuthorizationHeader(token, "Bearer");
            SetJSONHeader();
        }

        /// <summary>
        /// All the articles, or null when the marketplace cannot be read.
        /// </summary>
        public static async Task<ItemList> GetAllProduct()
        {
            try
            {
                return JsonSerializer.Deserialize<ItemList>(await GETRequest(m_UrlApiProduct + "/items"), m_Json);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<Item> GetProductById(int id)
        {
            try
            {
                return JsonSerializer.Deserialize<Item>(await GETRequest(m_UrlApiProduct + "/items/" + id.ToString()), m_Json);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Orders placed from start to end (both days included), or null when they cannot be read.
        /// </summary>
        public static async Task<List<Order>> GetOrderFromIntervalDate(string token, DateTime start, DateTime end)
        {
            string path = m_UrlApiProduct + "/orders?from=" + start.ToString("yyyy-MM-dd") + "&to=" + end.ToString("yyyy-MM-dd");
            try
            {
                return JsonSerializer.Deserialize<List<Order>>(await Send(HttpMethod.Get, path, token, null), m_Json);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the quantity for sale and the physical quantity of an article; false when the
        /// marketplace refuses it or cannot be reached.
        /// </summary>
        public static bool UpdateProductQty(string token, string id, decimal qty, decimal physicalQty)
        {
            string body = JsonSerializer.Serialize(new { quantity = decimal.ToInt32(qty), physicalQuantity = decimal.ToInt32(physicalQty) });
            try
            {
                Send(HttpMethod.Put, m_UrlApiProduct + "/items/" + id, token, body).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string DisplayProd(Item prod)
        {
            string txt = "ID Produit : " + prod.Id.ToString() + "\r\n";
            txt += "Titre : " + prod.Title + "\r\n";
            txt += "Catégorie : " + prod.Category.ToString() + "\r\n";
            txt += "Prix : " + prod.Price.ToString() + " €\r\n";
            txt += "Quantité : " + prod.Quantity.ToString() + "\r\n";
            txt += "Quantité physique : " + prod.PhysicalQuantity.ToString();
            return txt;
        }

        static async Task<string> Send(HttpMethod method, string path, string token, string json)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, path);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
            string result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException(response.StatusCode.ToString() + " " + result);
            return result;
        }
    }
}
