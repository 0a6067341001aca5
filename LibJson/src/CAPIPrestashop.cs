/*
 * Reads and updates a PrestaShop webservice through the HTTP client inherited from CAPIClient.
 * Each query builds a URL from client.BaseAddress with filter and display parameters, calls
 * GETRequest, parses the XML reply with LINQ to XML, and either reads element text directly or
 * deserializes elements into the nested types with XmlSerializer. Lookups chain: a reference gives
 * product or combination ids, and those ids give stock_available records or quantities. Updates
 * are sent as POSTRequest calls with ps_method=PUT. Most methods catch every exception and return
 * null, an empty value or a French message string, so callers must check results rather than
 * expect exceptions.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using WooCommerceNET.WooCommerce.v3;
using static LibJson.CAPIPrestashop;
using Tools = TelneRo.Tools;
using System.Data;

namespace LibJson
{
    /// <summary>
    /// Every member is static, so the client, and the headers set by SetAPIPrestashop, are shared
    /// by all calls in the process; SetAPIPrestashop has to run before the first request for those
    /// headers to be on it.
    /// </summary>
    public class CAPIPrestashop : CAPIClient
	{
        #region PRESTAShop CRUD GET PUT

        /// <summary>
        /// Builds the Basic credential from the key as user name with an empty password: for a key
        /// "ABC" the bytes of "ABC:" encode to "QUJDOg==", which is passed with the scheme "Basic".
        /// </summary>
        public static void SetAPIPrestashop(string accessToken)
        {
            // accessToken: prestashop API webservice Key
            var authenticationBytes = Encoding.UTF8.GetBytes(accessToken + ":");
            // Convert the webservice key string to Base64 format.
            var base64String = Convert.ToBase64String(authenticationBytes);
            SetAuthorizationHeader(base64String, "Basic");
            AddCustomHeader("User-Agent", "GSM");
        }

        /// <summary>
        /// Returns the whole response for every product whose reference matches, since display=full
        /// asks for all fields.
        /// </summary>
        public static async Task<XDocument> GetProductByReference(string reference)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/products/?filter[reference]=[" + reference + "]&display=full";
            try
            {
                var result = await GETRequest(path);

                return XDocument.Parse(result);
            } catch (Exception ex)
            {
                // Any failure, including a reply that is not XML, yields null, so the caller
                // cannot tell a network error from a parse error.
                return null;
            }
            
        }

        /// <summary>
        /// Returns null when no product matches. If anything throws, it returns a list with a
        /// single item whose withError is set. Otherwise it returns one item per matching product.
        /// The display list limits the reply to the fields this type maps; quantity is filled
        /// separately by GetProductQty.
        /// </summary>
        public static async Task<List<PrestaSimplifiedProduct>> GetSipmplifiedProductByReference(string reference, bool withQty = true)
        {

            string path = client.BaseAddress.AbsoluteUri + "api/products/?filter[reference]=[" + reference
                + "]&display=[id, reference, name, meta_title, description_short, quantity, price, weight, wholesale_price]";

            List<PrestaSimplifiedProduct> pProdList = new List<PrestaSimplifiedProduct>();
            
            try
            {
                var response = await GETRequest(path);

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                // Zero matches short-circuits to null, not to an empty list, so callers must
                // handle both null and the error item.
                int nbOfProductsWithReference = root.Descendants("product").Count();

                string returnMsg = "";

                if (nbOfProductsWithReference < 1) { 
                    return null; 
                }
                else { 
                    returnMsg = nbOfProductsWithReference.ToString() + " produits avec cette référence"; 
                }


                foreach (var xmlProd in root.Descendants("product"))
                {
                    
                    // The serializer's root name "product" matches each element, so the element
                    // can be read directly without its wrapper.
                    XmlSerializer serializer = new XmlSerializer(typeof(PrestaSimplifiedProduct));
                    PrestaSimplifiedProduct prod = (PrestaSimplifiedProduct)serializer.Deserialize(xmlProd.CreateReader());

                    // Language-dependent fields hold child elements, one per language; the first
                    // child's text is taken when there is one, otherwise the element's own text.
                    // First() throws when the element is absent, which ends in the catch below.
                    prod.name = (xmlProd.Descendants("name").First().Elements().FirstOrDefault() ?? xmlProd.Descendants("name").First()).Value;
                    prod.description_short = (xmlProd.Descendants("description_short").First().Elements().FirstOrDefault() ?? xmlProd.Descendants("description_short").First()).Value;
                    
                    // With withQty each product costs at least one more request, and two when it
                    // has exactly one stock record.
                    if(withQty)
                        prod = await GetProductQty(prod);

                    pProdList.Add(prod);
                }
            }
            catch (Exception ex)
            {
                // Products already read are dropped, so one bad product turns the whole result
                // into a single error item.
                pProdList = new List<PrestaSimplifiedProduct>();

                PrestaSimplifiedProduct prod = new PrestaSimplifiedProduct()
                {
                    withError = true,
                    errorMsg = ex.Message
                };
                pProdList.Add(prod);
            }

            return pProdList;
        }

        /// <summary>
        /// Writes either a number or a message into quantity; it never throws. Two stock ids "12"
        /// and "13" give "Plusieurs dérivés pour cette référence (  12    13   )".
        /// </summary>
        private static async Task<PrestaSimplifiedProduct> GetProductQty(PrestaSimplifiedProduct pProd)
        {
            try
            {
                var stockAvailablesId = await GetStockAvailablesIdByProductId(pProd.id);
                // When the lookup returns null, reading Count throws, and the catch stores the
                // exception message as the quantity.
                var nbStocksAvailable = stockAvailablesId.Count;

                if (nbStocksAvailable < 1)
                    pProd.quantity = "Quantité non trouvée";

                if (nbStocksAvailable > 1)
                {
                    pProd.quantity = "Plusieurs dérivés pour cette référence";
                    pProd.quantity += " (";
                    foreach (var id in stockAvailablesId)
                    {
                        pProd.quantity += "  " + id + "  ";
                    }
                    pProd.quantity += " )";

                }
                // Only a single stock record leads to a real quantity; that second request can
                // still yield null.
                if ((nbStocksAvailable == 1))
                    pProd.quantity = await GetQtyByStockAvailableId(stockAvailablesId[0]);
            }
            catch (Exception ex)
            {
                pProd.quantity = ex.Message;
            }
            
            return pProd;
        }

        /// <summary>
        /// Because only id is displayed, each stock_available element's text is its id. Returns an
        /// empty list when nothing matches and null on any failure.
        /// </summary>
        public static async Task<List<string>> GetStockAvailablesIdByProductId(string prodId)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?filter[id_product]=[" + prodId + "]&display=[id]";

            try
            {
                var response = await GETRequest(path);
                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                List<XElement> stockAvailables = doc.Root
                    .Descendants("stock_availables")
                    .Descendants("stock_available")
                    .ToList();

                List<string> idList = new List<string>();
                foreach (var element in stockAvailables)
                {
                    idList.Add(element.Value);
                }

                return idList;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Never returns null: "" stands for no match or an error, and when several products share
        /// the reference, only the first id is used.
        /// </summary>
        public static async Task<string> GetProductIdByReference(string reference)
        {
            string productId = "";
            try
            {
                var productsIds = await GetProductsIdsByReference(reference);
                
                if(Tools.IsValidList(productsIds))
                    productId = productsIds[0];

            }
            catch (Exception ex)
            {
                productId = "";
            }
            return productId;
        }

        /// <summary>
        /// Returns an empty list when the reply fails Tools.IsValidString and null when an
        /// exception occurs, so the two cases stay distinguishable.
        /// </summary>
        public static async Task<List<string>> GetProductsIdsByReference(string reference)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/products/?filter[reference]=[" + reference + "]&display=[id]";
            List<string> productsIds = new List<string>();
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return productsIds;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                foreach (var prodId in root.Descendants("products").Descendants("product"))
                {
                    // Element("id") returns null when a product has no id child, and .Value then
                    // throws, which turns the whole result into null.
                    productsIds.Add(prodId.Element("id").Value);
                }

                
            }
            catch (Exception ex)
            {
                productsIds = null;
            }
            return productsIds;
        }

        /// <summary>
        /// With display=[reference] the product element holds only its reference, so its text is
        /// the reference. First() throws when nothing matches, and the catch returns "".
        /// </summary>
        public static async Task<string> GetProductReferenceById(string id)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/products/?filter[id]=[" + id + "]&display=[reference]";
            string reference = "";
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return reference;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                reference = (root.Descendants("products").Descendants("product").First()).Value;

            }
            catch (Exception ex)
            {
                reference = "";
            }
            return reference;
        }

        /// <summary>
        /// Deserializes every matching stock record in full. Returns null on an invalid reply or
        /// any exception, and an empty list when nothing matches.
        /// </summary>
        public static async Task<List<PrestaStock_available>> GetStockAvailablesByProductId(string prodId)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?filter[id_product]=[" + prodId + "]&display=full";

            List<PrestaStock_available> PSA = new List<PrestaStock_available>();
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return null;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                List<XElement> stockAvailables = doc.Root
                    .Descendants("stock_availables")
                    .Descendants("stock_available")
                    .ToList();

                foreach (var stockavailable in stockAvailables)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PrestaStock_available));
                    PrestaStock_available sa = (PrestaStock_available)serializer.Deserialize(stockavailable.CreateReader());
                    PSA.Add(sa);
                }

            }
            catch (Exception ex)
            {
                return null;
            }

            return PSA;
        }

        /// <summary>
        /// Asks for the stock of several products in one request by joining the ids with "|":
        /// ["5","7"] gives filter[id_product]=[5|7]. An empty list gives "[]".
        /// </summary>
        public static async Task<List<PrestaStock_available>> GetStocksAvailablesByProductsIds(List<string> prodIds)
        {
            
            string idsForRequest = "";
            
            for (int i = 0; i < prodIds.Count; i++)
            {
                if (i > 0)
                    idsForRequest += "|";

                idsForRequest += prodIds[i];
            } 

            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?filter[id_product]=[" + idsForRequest + "]&display=full";

            List<PrestaStock_available> PSA = new List<PrestaStock_available>();
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return null;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                List<XElement> stockAvailables = doc.Root
                    .Descendants("stock_availables")
                    .Descendants("stock_available")
                    .ToList();

                foreach (var stockavailable in stockAvailables)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PrestaStock_available));
                    PrestaStock_available sa = (PrestaStock_available)serializer.Deserialize(stockavailable.CreateReader());
                    PSA.Add(sa);
                }

            }
            catch (Exception ex)
            {
                return null;
            }

            return PSA;
        }

        /// <summary>
        /// Same as GetStockAvailablesByProductId but filters on id_product_attribute, which
        /// GetStockAvailablesByCombinationReference fills with combination ids.
        /// </summary>
        public static async Task<List<PrestaStock_available>> GetStockAvailablesByIdProductAttribute(string idProdAttribute)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?filter[id_product_attribute]=[" + idProdAttribute + "]&display=full";

            List<PrestaStock_available> PSA = new List<PrestaStock_available>();
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return null;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                List<XElement> stockAvailables = doc.Root
                    .Descendants("stock_availables")
                    .Descendants("stock_available")
                    .ToList();

                foreach (var stockavailable in stockAvailables)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PrestaStock_available));
                    PrestaStock_available sa = (PrestaStock_available)serializer.Deserialize(stockavailable.CreateReader());
                    PSA.Add(sa);
                }

            }
            catch (Exception ex)
            {
                return null;
            }

            return PSA;
        }

        /// <summary>
        /// Only quantity is displayed, so the first stock_available element's text is the quantity.
        /// Returns null when the reply is invalid, nothing matches, or any step throws.
        /// </summary>
        public static async Task<string> GetQtyByStockAvailableId(string idSA)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?filter[id]=[" + idSA + "]&display=[quantity]";
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return null;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                string qty = (root.Descendants("stock_available").First()).Value;

                return qty;


            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// When several records share the attribute id, only the first record's quantity is
        /// returned.
        /// </summary>
        public static async Task<string> GetQtyByStockAvailableIdProductAttribute(string idProductAttribute)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?filter[id_product_attribute]=[" + idProductAttribute + "]&display=[quantity]";
            try
            {
                var response = await GETRequest(path);
                if (!Tools.IsValidString(response))
                    return null;

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                string qty = (root.Descendants("stock_available").First()).Value;

                return qty;


            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns stock for the first product with the reference only;
        /// GetStockAvailablesByReferenceMultiRef covers every product.
        /// </summary>
        public static async Task<List<PrestaStock_available>> GetStockAvailablesByReference(string reference)
        {
            var productId = await GetProductIdByReference(reference);
            
            if(!Tools.IsValidString(productId))
                return null;

            var stockAvailables = await GetStockAvailablesByProductId(productId);

            return stockAvailables;
        }

        /// <summary>
        /// Fetches stock for all products sharing the reference in one combined request, through
        /// the "|" list built in GetStocksAvailablesByProductsIds.
        /// </summary>
        public static async Task<List<PrestaStock_available>> GetStockAvailablesByReferenceMultiRef(string reference)
        {
            var productsIds = await GetProductsIdsByReference(reference);

            if (!Tools.IsValidList(productsIds))
                return null;

            var stockAvailables = await GetStocksAvailablesByProductsIds(productsIds);

            return stockAvailables;
        }

        /// <summary>
        /// Sends one request per combination and skips combinations whose lookup failed or found
        /// nothing. Returns null only when no combination id is found; otherwise it returns a list,
        /// which may be empty.
        /// </summary>
        public static async Task<List<PrestaStock_available>> GetStockAvailablesByCombinationReference(string reference)
        {
            var combinationsIds = await GetCombinationsIdsByReference(reference);

            if (!Tools.IsValidList(combinationsIds))
                return null;

            List<PrestaStock_available> stockAvailables = new List<PrestaStock_available>();
            
            foreach(var combinationId in combinationsIds)
            {
                List<PrestaStock_available> stocks = await GetStockAvailablesByIdProductAttribute(combinationId);
                if (stocks != null && stocks.Count > 0)
                    stockAvailables.AddRange(stocks);
            }

            return stockAvailables;
        }

        #endregion

        #region PRESTAShop SERIALIZATION

        /// <summary>
        /// StringWriter reports UTF-16 by default; overriding Encoding makes XmlWriter write
        /// encoding="utf-8" in the declaration, matching the UTF-8 content sent in the requests.
        /// </summary>
        public class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }

        /// <summary>
        /// Maps the fields requested in GetSipmplifiedProductByReference. withError and errorMsg
        /// have no XML attributes, so XmlSerializer still handles them as elements of the same
        /// names.
        /// </summary>
        [XmlRoot(ElementName = "product")]
        public class PrestaSimplifiedProduct
        {
            [XmlElement]
            public string id;
            [XmlElement]
            public string quantity;
            [XmlElement(ElementName = "reference")]
            public string reference;
            [XmlElement(ElementName = "meta_title")]
            public string meta_title;
            [XmlElement(ElementName = "name")]
            public string name;
            [XmlElement(ElementName = "description_short")]
            public string description_short;
            [XmlElement(ElementName = "location")]
            public string location;
            [XmlElement(ElementName = "price")]
            public string price;
            [XmlElement(ElementName = "wholesale_price")]
            public string wholesale_price;
            [XmlElement(ElementName = "weight")]
            public string weight;

            /// <summary>
            /// Set only by the catch in GetSipmplifiedProductByReference; ToMyString then prints
            /// only errorMsg.
            /// </summary>
            public bool withError = false;
            public string errorMsg = "";

            /// <summary>
            /// Builds CRLF-separated lines of id, reference, quantity, weight, sale price and
            /// purchase price; noQty drops the quantity line. Null fields print as empty text after
            /// their labels.
            /// </summary>
            public string ToMyString(bool noQty = false)
            {
                string prodStr;
                if (withError)
                    prodStr = "Erreur : " + errorMsg;
                else
                {
                    prodStr = "Id : " + id;
                    prodStr += "\r\nReference : " + reference;
                    if (!noQty)
                        prodStr += "\r\nQuantite : " + quantity;
                    prodStr += "\r\nPoids : " + weight;
                    prodStr += "\r\nPrix vente : " + price;
                    prodStr += "\r\nPrix achat : " + wholesale_price;

                }
                return prodStr;
            }


        }

        /// <summary>
        /// Public fields map to child elements of the same name, written in declaration order; the
        /// same type is used both to read replies and to build update bodies.
        /// </summary>
        [Serializable]
        [XmlRootAttribute("stock_available")]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [XmlTypeAttribute(AnonymousType = true)]
        public class PrestaStock_available
        {
            public string id;

            public string id_product;

            public string id_product_attribute;

            public string id_shop;

            public string id_shop_group;

            public string quantity;

            public string depends_on_stock;

            public string out_of_stock;

            public string location;

        }

        /// <summary>
        /// Matches the id, id_product and reference fields that GetCombinationsByReference asks
        /// for.
        /// </summary>
        [Serializable]
        [XmlRootAttribute("combination")]
        public class PrestaSimplifiedCombination
        {
            public string id;
            public string id_product;
            public string reference;
        }
        #endregion

        #region Presta API

        /// <summary>
        /// Sends the caller's document unchanged. "Ok" only means POSTRequest returned and its
        /// reply parsed as XML; the reply's content is not inspected.
        /// </summary>
        public static async Task<string> UpdatePrestaProduct(XDocument doc)
        {
            // Send the Product update request to Prestashop
            string path = client.BaseAddress.AbsoluteUri + "api/products/?ps_method=PUT";
            HttpContent content = new StringContent(doc.ToString(), Encoding.UTF8, "application/xml");
            try
            {
                var response = await POSTRequest(path, content);
                doc = XDocument.Parse(response.Trim());

                return "Ok";
            }
            catch (Exception ex)
            {
                return "Echec de mise à jour";
            }
        }

        /// <summary>
        /// Sends only id and price, so no other product field is part of the update. For id "42"
        /// and price "9.99" the body is
        /// &lt;prestashop&gt;&lt;product&gt;&lt;id&gt;42&lt;/id&gt;&lt;price&gt;9.99&lt;/price&gt;&lt;/product&gt;&lt;/prestashop&gt;.
        /// </summary>
        public static async Task<string> UpdatePrestaProduct(PrestaSimplifiedProduct pProd)
        {
           
            // Serialize object into xml
            string sXml;
            sXml = MySerialize(pProd);

            // Create XDocument holding only the product id and price
            var doc = new XDocument();

            using (XmlWriter writer = doc.CreateWriter())
            {
                writer.WriteStartElement("prestashop");
                writer.WriteStartElement("product");
                
                writer.WriteElementString("id", pProd.id);
                writer.WriteElementString("price", pProd.price);
                
                // Closes product and then prestashop; the using block has to end, disposing the
                // writer, before doc is read at the POST.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            // Send the Product update request to Prestashop
            string path = client.BaseAddress.AbsoluteUri + "api/products/?ps_method=PUT";
            HttpContent content = new StringContent(doc.ToString(), Encoding.UTF8, "application/xml");
            try
            {
                var response = await POSTRequest(path, content);
                doc = XDocument.Parse(response.Trim());

                return "Ok";
            }
            catch (Exception ex)
            {
                return "Echec de mise à jour";
            }
        }

        /// <summary>
        /// Serializes the record and wraps it under a prestashop root with GetAdaptedXml. Those
        /// steps run outside the try, so a failure there reaches the caller instead of becoming
        /// "Echec de mise à jour".
        /// </summary>
        public static async Task<string> UpdateStockAvailable(PrestaStock_available stockAvailable)
        {
            // Serialize StockAvailable object to xml
            string sXml;
            sXml = MySerialize(stockAvailable);

            // Create XDocument, and adapt it for prestashop format
            var doc = GetAdaptedXml(sXml);
            
            // Send the StockAvailable update request to Prestashop
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?ps_method=PUT";
            HttpContent content = new StringContent(doc.ToString(), Encoding.UTF8, "application/xml");
            try
            {
                var response = await POSTRequest(path, content);
                doc = XDocument.Parse(response.Trim());

                return "Ok";
            }
            catch (Exception ex)
            {
                return "Echec de mise à jour";
            }

            
        }

        /// <summary>
        /// Puts every record under one prestashop root and sends them in a single request; an empty
        /// list sends an empty prestashop element.
        /// </summary>
        public static async Task<string> UpdateStocksAvailables(List<PrestaStock_available> stocksAvailables)
        {
            var doc = new XDocument();

            // Create XDocument with one StockAvailable per iteration
            using (XmlWriter writer = doc.CreateWriter())
            {
                writer.WriteStartElement("prestashop");

                foreach(PrestaStock_available stock in stocksAvailables)
                {
                    XmlSerializer xsSubmit = new XmlSerializer(typeof(PrestaStock_available));
                    // Each record is written with the serializer's stock_available root element
                    // straight into the shared writer, so no GetAdaptedXml step is needed.
                    xsSubmit.Serialize(writer, stock);
                }
               
                writer.WriteEndElement();
            }

            string sDoc = doc.ToString();

            // Send the StockAvailables update request to Prestashop
            string path = client.BaseAddress.AbsoluteUri + "api/stock_availables/?ps_method=PUT";
            HttpContent content = new StringContent(doc.ToString(), Encoding.UTF8, "application/xml");
            try
            {
                var response = await POSTRequest(path, content);
                doc = XDocument.Parse(response.Trim());

                return "Ok";
            }
            catch (Exception ex)
            {
                return "Echec de mise à jour";
            }
        }

        /// <summary>
        /// Deserializes each combination element. Returns null on any failure, including an empty
        /// or non-XML reply, and an empty list when nothing matches.
        /// </summary>
        public static async Task<List<PrestaSimplifiedCombination>> GetCombinationsByReference(string reference)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/combinations/?filter[reference]=[" + reference + "]&display=[id, id_product, reference]";

            var combinations = new List<PrestaSimplifiedCombination>();
            try
            {
                var response = await GETRequest(path);

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                var XCombinations = doc.Root
                            .Descendants("combinations")
                            .Descendants("combination")
                            .ToList();

                foreach (XElement XCombination in XCombinations)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PrestaSimplifiedCombination));
                    PrestaSimplifiedCombination combination = (PrestaSimplifiedCombination)serializer.Deserialize(XCombination.CreateReader());

                    combinations.Add(combination);
                }
            }catch (Exception ex)
            {
                return null;
            }

            return combinations;
        }

        /// <summary>
        /// Only id is displayed, so each combination element's text is its id.
        /// </summary>
        public static async Task<List<string>> GetCombinationsIdsByReference(string reference)
        {
            string path = client.BaseAddress.AbsoluteUri + "api/combinations/?filter[reference]=[" + reference + "]&display=[id]";

            var combinationsId = new List<string>();
            try
            {
                var response = await GETRequest(path);

                XDocument doc = XDocument.Parse(response.Trim());

                XElement root = doc.Root;

                var XCombinations = doc.Root
                            .Descendants("combinations")
                            .Descendants("combination")
                            .ToList();

                foreach (XElement XCombination in XCombinations)
                {
                    combinationsId.Add(XCombination.Value);
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            return combinationsId;
        }

        /// <summary>
        /// Always returns display text. No combination gives the "none found" message. Several give
        /// a list such as "Plusieurs combinaisons portent la même référence (3 : ABC / 4 : ABC /
        /// )". Exactly one costs two more requests, for the parent reference and the quantity.
        /// </summary>
        public static async Task<string> GetSimplifiedStringCombination(string reference)
        {
            var combinations = await GetCombinationsByReference(reference);

            var response = "";
            if(combinations == null || combinations.Count == 0)
            {
                response = "Aucune combinaison trouvée pour cette référence";
                return response;
            }

            if(combinations.Count > 1)
            {
                response = "Plusieurs combinaisons portent la même référence (";
                foreach(var combination in combinations)
                {
                    response += combination.id + " : " + combination.reference + " / ";
                }
                response += ")";
            }

            if(combinations.Count == 1)
            {
                var parentRef = await CAPIPrestashop.GetProductReferenceById(combinations[0].id_product);

                PrestaSimplifiedProduct pProd = new PrestaSimplifiedProduct();

                // Builds a throwaway product only to reuse ToMyString; a parent "P1" and
                // combination "P1-RED" show as "P1 => P1-RED". Weight and prices stay null and
                // print empty.
                pProd.id = "(combinaison) " + combinations[0].id;
                pProd.reference = parentRef + " => " + combinations[0].reference;
                pProd.quantity = await CAPIPrestashop.GetQtyByStockAvailableIdProductAttribute(combinations[0].id);

                response = pProd.ToMyString();
            }

            return response;
        }

        /// <summary>
        /// Turns serializer output such as
        /// &lt;stock_available&gt;&lt;id&gt;5&lt;/id&gt;…&lt;/stock_available&gt; into
        /// &lt;prestashop&gt;&lt;stock_available&gt;&lt;id&gt;5&lt;/id&gt;…&lt;/stock_available&gt;&lt;/prestashop&gt;.
        /// Attributes of the original root, such as namespace declarations, stay on the renamed
        /// prestashop element.
        /// </summary>
        public static XDocument GetAdaptedXml(string sXml)
        {
            // Create XDocument, and adapt it for prestashop format
            XDocument doc = XDocument.Parse(sXml);

            // Create Prestashop root node
            XName nameNodeToPass = doc.Root.Name;
            doc.Root.Name = "prestashop";
            // The descendants are captured in a list before Remove() detaches them, so they can
            // still be re-parented under the new child.
            var descendants = doc.Descendants("prestashop").Descendants().ToList();
            doc.Descendants("prestashop").Descendants().Remove();
            // Descendants() covers every nesting level, and all of them are added directly under
            // the new node, so the result keeps its shape only when the serialized object's
            // elements are flat, as with PrestaStock_available.
            XElement childNode = new XElement(nameNodeToPass, descendants);
            doc.Descendants("prestashop").First().Add(childNode);

            return doc;
        }

        #endregion

        /// <summary>
        /// Returns the indented XML text of obj, or null when serialization throws, because the
        /// empty catch swallows the error.
        /// </summary>
        public static string MySerialize<T>(T obj)
        {
            string rets = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                XmlWriterSettings xws = new XmlWriterSettings() {
                    Indent = true, 
                    NewLineOnAttributes = true,
                    Encoding = Encoding.UTF8,
                };
                
                // Utf8StringWriter makes the declaration say utf-8 rather than the UTF-16 a plain
                // StringWriter would report.
                using (StringWriter sr = new Utf8StringWriter())
                {
                    using (XmlWriter writer = XmlWriter.Create(sr, xws))
                    {
                        xs.Serialize(writer, obj);
                    }

                    // The inner using has already disposed the XmlWriter, flushing everything into
                    // sr, before the text is read here.
                    sr.Flush();
                    rets = sr.ToString();
                }
                   

            }
            catch { }
            return rets;
        }
    }
}
