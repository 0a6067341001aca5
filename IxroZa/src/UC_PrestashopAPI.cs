using System.Collections.Generic;
using System.Threading.Tasks;
using LibJson;
using TelneRo;
using PrestaStock = LibJson.CAPIPrestashop.PrestaStock_available;

namespace IxroZa
{
	/// <summary>
	/// Page "Prestashop" of [PRESTASHOP] API=1: the consultation of UC_Prestashop, and the stock
	/// synchronised both ways through the webservice. Ref3 keeps the shop quantity last seen.
	/// </summary>
	public class UC_PrestashopAPI : UC_Prestashop
	{
		public UC_PrestashopAPI()
		{
			AddButton("Quantités GSM → boutique", async (s, e) => { Log(await ExportQuantities()); RefreshAll(); });
			AddButton("Quantités boutique → GSM", async (s, e) => { Log(await ImportQuantities()); RefreshAll(); });
		}

		/// <summary>
		/// The GSM quantities of the shop products go to the shop in one request; Ref3 then keeps
		/// the quantity sent.
		/// </summary>
		public async Task<List<string>> ExportQuantities()
		{
			List<string> log = new List<string>();
			if (!Init()) return log;
			List<PrestaStock> stocks = new List<PrestaStock>();
			List<CProduct> sent = new List<CProduct>();
			m_GSM.Open();
			foreach (CProduct prod in ShopProducts())
			{
				PrestaStock stock = await GetShopStock(prod.Ref[0]);
				if (stock == null) { log.Add("Inconnu: " + prod.Reference + "\t" + prod.Ref[0]); continue; }
				stock.quantity = Tools.ConvToInt(prod.Quantite).ToString();
				stocks.Add(stock);
				sent.Add(prod);
			}
			string res = stocks.Count == 0 ? "Ok" : await CAPIPrestashop.UpdateStocksAvailables(stocks);
			if (res != "Ok") log.Add(res);
			else
				for (int i = 0; i < sent.Count; i++)
				{
					sent[i].Ref[1] = stocks[i].quantity;
					m_GSM.UpdateProduct(sent[i]);
					log.Add("Mise à jour boutique: " + sent[i].Reference + "\t" + sent[i].Ref[0] + "\t" + stocks[i].quantity);
				}
			m_GSM.Close();
			return log;
		}

		/// <summary>
		/// The change of the shop stock since it was last seen (Ref3) is a sale or a return in GSM,
		/// written to the logbook; Ref3 then keeps the shop stock.
		/// </summary>
		public async Task<List<string>> ImportQuantities()
		{
			List<string> log = new List<string>();
			if (!Init()) return log;
			m_GSM.Open();
			foreach (CProduct prod in ShopProducts())
			{
				PrestaStock stock = await GetShopStock(prod.Ref[0]);
				if (stock == null) { log.Add("Inconnu: " + prod.Reference + "\t" + prod.Ref[0]); continue; }
				string myStock = prod.Ref[1];
				if (myStock == stock.quantity) continue;
				decimal q = Tools.ConvToDecimal(stock.quantity) - Tools.ConvToDecimal(myStock);
				prod.Ref[1] = stock.quantity;
				int err = q == 0 ? m_GSM.UpdateProduct(prod) : m_GSM.Operation(prod, q, null, q > 0 ? "Retour Prestashop" : "Vente Prestashop");
				log.Add((err != 0 ? "Erreur " : "") + "Mise à jour: " + prod.Reference + "\t" + prod.Ref[0] + "\t" + myStock + "\t" + stock.quantity);
			}
			m_GSM.Close();
			return log;
		}
	}
}
