/*
 * Calls the Pennylane external REST API with RestSharp and a bearer token. The GET paths go
 * through Json, which leaves the body or the error text in the shared m_Response field. The
 * product readers then split that text on '{' and deserialize each piece into CPennyLaneProduct,
 * storing the list in m_Products. The POST paths build their JSON bodies by hand with single
 * quotes, swap those for double quotes at the end, and return the status name plus the body from
 * GetResponse. Init can replace the address and token before any call.
 */
using RestSharp;
using TelneRo;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LibJson
{
    public class CJSON_Pennylane
    {
        private const string WEB_TOOLS = "https://pennylane.readme.io/reference/presentation";

        /// <summary>
        /// Starting address comes from CAPIClient.GetURL under the key "PENNYLANE", with the given
        /// address as its fallback.
        /// </summary>
        private string URL = CAPIClient.GetURL("PENNYLANE", "https://app.pennylane.tech/api/external/v1/");

        /// <summary>
        /// Sent as the bearer token on every request unless Init replaces it.
        /// </summary>
        private string TOKEN = "YOUR_PENNYLANE_API_TOKEN";
        /// <summary>
        /// Written by Json on every call, either with the body or with the error message, and read
        /// by the parsers right after.
        /// </summary>
        private string m_Response = "";

        /// <summary>
        /// A null argument keeps the current value, so either setting can be changed alone.
        /// </summary>
        public void Init(string url, string token)
        {
            if (url != null)
                URL = url;
            if (token != null)
                TOKEN = token;
        }

        /// <summary>
        /// Returns 0 when the status is 200 OK and 1 otherwise, including for other 2xx codes. The
        /// result text is not returned but left in m_Response.
        /// </summary>
        private int Json(string page, Method Met)
        {
            RestSharp.RestRequest request = new RestSharp.RestRequest(URL + page, Met);
            request.AddHeader("accept", "application/json");
            request.AddHeader("authorization", "Bearer " + TOKEN);
            using var client = new RestSharp.RestClient(URL + page);
            var response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                m_Response = response.Content;
                return 0;
            }
            else
            {
                m_Response = response.ErrorMessage;
                return 1;
            }
        }
        private int JsonPost(string page)
        {
            return Json(page, Method.Post);
        }
        private int JsonGet(string page)
        {
            return Json(page, Method.Get);
        }

        public string GetVersion()
        {
            return "Version 1.1";
        }
        /// <summary>
        /// Result is the status name, a line break, then either the body or the error message, e.g.
        /// "OK\r\n{...}".
        /// </summary>
        private string GetResponse(RestSharp.RestClient client, RestSharp.RestRequest request)
        {
            var response = client.Execute(request);
            string res = response.StatusCode.ToString() + "\r\n";
            if (response.StatusCode == HttpStatusCode.OK)
                res += response.Content.ToString();
            else
                res += response.ErrorMessage;
            return res;
        }
        /// <summary>
        /// Only traces the response and each piece; it returns "Ok" after a successful GET and
        /// "JSON error 1" otherwise.
        /// </summary>
        public string GetAllCustomers()
        {
            int err1 = JsonGet("customers");
            if (err1 != 0) return "JSON error 1";
            CLog.Trace(m_Response);
            // For {"customers":[{...},{...}]}, splitting on '{' gives an empty piece, then
            // "\"customers\":[", then one piece per object.
            string[] lst = m_Response.Split('{');
            int i = 0;
            foreach(string s in lst)
            {
                // Skips those first two pieces so that only the object pieces are handled.
                if (i++ < 2)
                    continue;
                string stru = "{" + s;
                stru = Tools.CutString(stru, stru.Length - 1);
                stru = stru.Replace("}]", "}");
                CLog.Trace(s);
            }

            return "Ok";
        }

        /// <summary>
        /// Property names match the API's JSON keys. Two are mapped through JsonPropertyName
        /// because their C# names differ from the keys.
        /// </summary>
        public class CPennyLaneProduct
        {
            public string source_id { get; set; }
            public string label { get; set; }
            public string description { get; set; }
            public string unit { get; set; }
            public decimal price_before_tax { get; set; }
            public decimal price { get; set; }
            [JsonPropertyName("vat_rate")]
            public string var_rate { get; set; }
            [JsonPropertyName("currency")]
            public string currencyd { get; set; }
            public string reference { get; set; }
            public string substance { get; set; }
            public string updated_at { get; set; }

            /// <summary>
            /// Deserialization starts from this constructor, so these defaults stay in place for
            /// any key missing from the JSON.
            /// </summary>
            public CPennyLaneProduct()
            {
                source_id = "1001";
                label = "lab1";
                price_before_tax = 0;
                updated_at = "2022-10-10";
        }

            /// <summary>
            /// A null text stays null and is then concatenated as an empty string.
            /// </summary>
            private static string Esc(string s)
            {
                return s == null ? null : s.Replace("'", "\\u0027");
            }

            /// <summary>
            /// Builds JSON with single quotes and swaps them for double quotes at the end. An
            /// apostrophe in the label or description is written as \u0027 so it is not swapped.
            /// </summary>
            public string ToUpdateString()
            {
                string sUpdateProd = "{'product':{";
                sUpdateProd += "'source_id':'" + source_id + "'";
                sUpdateProd += ",'label':'" + Esc(label) + "'";
                sUpdateProd += ",'description':'" + Esc(description) + "'";
                sUpdateProd += ",'unit':'" + unit + "'";
                // A culture that prints 12,5 gives 12.5 after the swap, which is valid as a JSON
                // number.
                string sPri = price.ToString();
                sPri = sPri.Replace(",", ".");
                sUpdateProd += ",'price':" + sPri;
                // VAT rate, currency and substance are always fixed literals; the var_rate and
                // currencyd properties are not read.
                sUpdateProd += ",'vat_rate':'FR_200'";
                sUpdateProd += ",'currency':'EUR'";
                sUpdateProd += ",'reference':'" + reference + "'";
                sUpdateProd += ",'substance':'goods'";
                sUpdateProd += ",'updated_at':'" + updated_at + "'";
                sUpdateProd += "}}";
                return sUpdateProd.Replace("'", "\"");
            }
            /// <summary>
            /// Same as ToUpdateString but without source_id and updated_at.
            /// </summary>
            public string ToCreateString()
            {
                string sUpdateProd = "{'product':{";
                sUpdateProd += "'label':'" + Esc(label) + "'";
                sUpdateProd += ",'description':'" + Esc(description) + "'";
                sUpdateProd += ",'unit':'" + unit + "'";
                string sPri = price.ToString();
                sPri = sPri.Replace(",", ".");
                sUpdateProd += ",'price':" + sPri;
                sUpdateProd += ",'vat_rate':'FR_200'";
                sUpdateProd += ",'currency':'EUR'";
                sUpdateProd += ",'reference':'" + reference + "'";
                sUpdateProd += ",'substance':'goods'";
                sUpdateProd += "}}";
                return sUpdateProd.Replace("'", "\"");
            }

        }


        /// <summary>
        /// POSTs the body from ToCreateString to the products path and returns the text from
        /// GetResponse.
        /// </summary>
        public string CreateProduct(CPennyLaneProduct PP)
        {
            using var client = new RestSharp.RestClient(URL + "products");
            RestSharp.RestRequest request = new RestSharp.RestRequest(URL + "products", Method.Post);
            request.AddHeader("accept", "application/json");
            request.AddHeader("content-type", "application/json");
            request.AddHeader("authorization", "Bearer " + TOKEN);
            string sUpdateProd = PP.ToCreateString();
            CLog.Trace(sUpdateProd);
            // The hand-built JSON is sent as the raw request body.
            request.AddParameter("application/json", sUpdateProd, ParameterType.RequestBody);

            return GetResponse(client, request);
        }
        public string UpdateProduct(CPennyLaneProduct PP)
        {
            return "12345";
        }

        /// <summary>
        /// Builds a draft invoice body for customerID with a single line item: a fixed product
        /// source_id with quantity 1.
        /// </summary>
        private string CreateInvoice(string customerID, List<string> productID)
        {
            string sInvoice = "{'invoice':";
            sInvoice += "{'customer':";
            sInvoice += "{'source_id':'" + customerID + "'},";
            sInvoice += "'line_items':[";

            sInvoice += "{'product':{";

            sInvoice += "'source_id':'ae726c2d-fcc1-4852-ade0-c9388749f024'},";
            sInvoice += "'quantity':1}";
            sInvoice += "],";
            sInvoice += "'date':'01-02-2023',";
            sInvoice += "'deadline':'02-03-2023',";
            sInvoice += "'draft':true";

            sInvoice += "},";
            sInvoice += "'create_customer':false,";
            sInvoice += "'create_products':false}";
            return sInvoice.Replace("'", "\"");
        }
        /// <summary>
        /// productQty is indexed in step with productID, so it needs at least as many entries.
        /// Lines are joined with commas, e.g. two ids give [{...},{...}].
        /// </summary>
        private string CreateInvoice(string customerID, List<string> productID, List<decimal> productQty)
        {
            string sInvoice = "{'invoice':";
            sInvoice += "{'customer':";
            sInvoice += "{'source_id':'" + customerID + "'},";
            sInvoice += "'line_items':[";
            int i = 0;
            foreach(string id in productID)
            {
                // The comma goes before every item but the first, so there is no trailing comma.
                if (i > 0)
                    sInvoice += ",";
                sInvoice += "{'product':";
                sInvoice += "{'source_id':'" + id + "'},";
                // The decimal comma becomes a dot, so 2,5 is sent as 2.5.
                sInvoice += "'quantity':" + productQty[i++].ToString().Replace(",", ".") + "}";
            }
            sInvoice += "],";
            sInvoice += "'date':'01-02-2023',";
            sInvoice += "'deadline':'02-03-2023',";
            sInvoice += "'draft':true";
            sInvoice += "},";
            sInvoice += "'create_customer':false,";
            sInvoice += "'create_products':false}";
            return sInvoice.Replace("'", "\"");
        }

        /// <summary>
        /// POSTs one draft invoice to customer_invoices with a fixed customer, a fixed product and
        /// quantity 4, and returns GetResponse's text.
        /// </summary>
        public string CreateFacture()
        {
            using var client = new RestSharp.RestClient(URL + "customer_invoices");
            RestSharp.RestRequest request = new RestSharp.RestRequest(URL + "customer_invoices", Method.Post);
            request.AddHeader("accept", "application/json");
            request.AddHeader("content-type", "application/json");
            request.AddHeader("authorization", "Bearer " + TOKEN);
            List<string> id = new List < string>();
            List<decimal> qty = new List<decimal>();  

            id.Add("ae726c2d-fcc1-4852-ade0-c9388749f024");
            qty.Add(4);
            string sInvoice = CreateInvoice("96f268bf-6358-4fff-b8dc-4476ea895060", id, qty);
            CLog.Trace(sInvoice);
            request.AddParameter("application/json", sInvoice, ParameterType.RequestBody);

            return GetResponse(client, request);
        }

        /// <summary>
        /// Replaced by a new list on each call to GetPennylaneProducts or GetPennylaneProduct.
        /// </summary>
        public List<CPennyLaneProduct> m_Products = null;
        /// <summary>
        /// Returns "JSON error 1" if the GET fails and an empty string otherwise; the products
        /// themselves are left in m_Products.
        /// </summary>
        public string GetPennylaneProducts()
        { 
            string reslt = "";
            int err1 = JsonGet("products");
            if (err1 != 0) return "JSON error 1";
            string[] lst = m_Response.Split('{');
            m_Products = new List<CPennyLaneProduct>();
            int i = 0;
            foreach (string s in lst)
            {
                if (i++ < 2)
                    continue;
                string stru = "{" + s;
                stru = Tools.CutString(stru, stru.Length - 1);
                stru = stru.Replace("}]", "}");
                CLog.Trace(s);
                CPennyLaneProduct prod = new CPennyLaneProduct();
                // The instance made on the line above is replaced by the deserialized one.
                prod = JsonSerializer.Deserialize<CPennyLaneProduct>(stru);
                m_Products.Add(prod);
            }
            return reslt;
        }
        /// <summary>
        /// Returns null when the GET fails; it also resets m_Products to an empty list without
        /// adding to it.
        /// </summary>
        public CPennyLaneProduct GetPennylaneProduct(string sID)
        {
            int err1 = JsonGet("products/"+sID);
            if (err1 != 0) return null;
            string[] lst = m_Response.Split('{');
            m_Products = new List<CPennyLaneProduct>();
            // For {"product":{...}} the split gives "", "\"product\":", then the object's text, so
            // index 2 is the product.
            string stru = "{" + lst[2];
            stru = Tools.CutString(stru, stru.Length - 1);
            stru = stru.Replace("}]", "}");
            CLog.Trace(stru);
            CPennyLaneProduct prod = new CPennyLaneProduct();
            prod = JsonSerializer.Deserialize<CPennyLaneProduct>(stru);
            return prod;
        }
    }
}
