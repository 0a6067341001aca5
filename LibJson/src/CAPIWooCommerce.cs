/*
 * Wraps the WooCommerce REST API (v3) for a Windows Forms program through the static WCObject in
 * m_WC, which InitWcApi must build before any other method is called. The readers fetch orders or
 * products and turn failures into null. GetOrders and the SKU lookups also show the error in a
 * message box, while the lookup by id fails silently. UpdateWcProductQty writes a new stock
 * quantity back either to the product or to its variation and returns an error text. ToMyString
 * turns a product into a labelled multi-line text.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;

namespace LibJson
{
    public class CAPIWooCommerce
    {
        /// <summary>
        /// Path appended as-is to the shop address in InitWcApi, so that address has to end with a
        /// slash for the result to be a valid URL.
        /// </summary>
        public static string m_Endpoint = "wp-json/wc/v3/";
        /// <summary>
        /// Shared by every method here; it stays null until InitWcApi runs.
        /// </summary>
        public static WCObject m_WC = null;

        public static int m_NbWcProd = 0;

        public static void InitWcApi(string url, string wcKey, string wcSecretKey)
        {
            // Plain concatenation with no separator added: "shop/" gives "shop/wp-json/wc/v3/".
            url += m_Endpoint;
            var restAPI = new RestAPI(url, wcKey, wcSecretKey);

            // WC Object
            m_WC = new WCObject(restAPI);
        }

        /// <summary>
        /// Asks for the first page only, so nbCommande, an integer passed as text, caps how many
        /// orders come back. Returns null after showing the exception message.
        /// </summary>
        public static async Task<List<Order>> GetOrders(string nbCommande)
        {
            try
            {
                List<Order> lstOrders = await m_WC.Order.GetAll(new Dictionary<string, string>
                {
                    { "page", "1" },                       // a int number
                    { "per_page", nbCommande }                 // a int number
			});
                return lstOrders;
            }
            catch (Exception e)
            {
                // Callers get null rather than an exception and must check for it.
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Integer form of the SKU lookup; the number is turned into text with Tools.ConvToString
        /// and sent as the "sku" filter.
        /// </summary>
        public static async Task<Product> GetProductBySku(int sku)
        {
            try
            {
                string sSku = Tools.ConvToString(sku);
                List<Product> prods = await m_WC.Product.GetAll(new Dictionary<string, string>
                {
					{"sku", sSku},
                });
                // Several matches yield only the first one, and no match yields null, the same as
                // a failure.
                return prods.Count > 0 ? prods[0] : null;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        public static async Task<Product> GetProductBySku(string sku)
        {
            try
            {
                List<Product> prods = await m_WC.Product.GetAll(new Dictionary<string, string>
                {
					{"sku", sku},
                });
                return prods.Count > 0 ? prods[0] : null;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// With fromSku set, idWc is treated as a SKU and the lookup goes through GetProductBySku
        /// instead of the id.
        /// </summary>
        public static async Task<Product> GetProductByIdWooCommerce(int idWc, bool fromSku = false)
        {
            if (fromSku)
                return await GetProductBySku(idWc);
            try
            {
                // Any failure, a missing product included, ends in the bare catch and returns null
                // without a message.
                return await m_WC.Product.Get((ulong)idWc);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string on success and the exception message on failure, so callers test
        /// for "".
        /// </summary>
        public static async Task<string> UpdateWcProductQty(Product prod, int Qty, bool withVariations=false)
        {
            // Set before the request, so the in-memory product keeps the new quantity even if the
            // update fails.
            prod.stock_quantity = Qty;
            try
            {
                // For a variation, only the stock quantity is sent: prod.id is the variation id
                // and prod.parent_id is its parent product.
                if (withVariations)
                {
                    Variation vari = new Variation
                    {
                        stock_quantity = prod.stock_quantity,
                    };
                    await m_WC.Product.Variations.Update((ulong)prod.id, vari, (ulong)prod.parent_id, null);
                }
                else
	                await m_WC.Product.Update((ulong)prod.id, prod, null);
			}
			catch (Exception e)
            {
                return e.Message;
            }
            return "";
        }
        /// <summary>
        /// Converts the decimal with Tools.ConvToInt, then reuses the int overload.
        /// </summary>
        public static async Task<string> UpdateWcProductQty(Product prod, decimal Qty, bool withVariations = false)
        {
            int intQty = Tools.ConvToInt(Qty);
            return await UpdateWcProductQty(prod, intQty, withVariations);
        }

        /// <summary>
        /// Strips &lt;p&gt;, &lt;/p&gt; and newlines from both descriptions by writing back into
        /// prod, so the caller's product is changed as a side effect.
        /// </summary>
        public static string ToMyString(Product prod)
        {
            string txt = "";
            if (prod.description.Contains("<p>")) prod.description = prod.description.Replace("<p>", "");
            if (prod.description.Contains("</p>")) prod.description = prod.description.Replace("</p>", "");
            if (prod.description.Contains("\n")) prod.description = prod.description.Replace("\n", "");
            if (prod.short_description.Contains("<p>")) prod.short_description = prod.short_description.Replace("<p>", "");
            if (prod.short_description.Contains("</p>")) prod.short_description = prod.short_description.Replace("</p>", "");
            if (prod.short_description.Contains("\n")) prod.short_description = prod.short_description.Replace("\n", "");
            // The first line is the current local time followed by " -", then a blank line.
            txt += DateTime.Now.ToString() + " -";
            txt += "\r\n";
            txt += "\r\n";
            txt += "ID Produit : " + prod.id.ToString();
            txt += "\r\n";
            txt += "Nom : " + prod.name;
            txt += "\r\n";
            txt += "SKU : " + prod.sku;
            txt += "\r\n";
            txt += "Statut : " + prod.status;
            txt += "\r\n";
            txt += "Description courte : " + prod.short_description;
            txt += "\r\n";
            txt += "Description : " + prod.description;
            txt += "\r\n";
            // The price uses the current culture's number format, followed by a euro sign.
            txt += "Prix : " + prod.price.ToString() + " €";
            txt += "\r\n";
            txt += "Quantité WooCommerce : " + prod.stock_quantity.ToString();
            txt += "\r\n";
            txt += "Stock statut : " + prod.stock_status;
            txt += "\r\n";
            txt += "Lien vers le produit : " + prod.permalink;
            return txt;
        }
    }
}
