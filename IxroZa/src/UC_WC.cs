using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LibJson;
using TelneRo;
using WooCommerceNET.WooCommerce.v3;

namespace IxroZa
{
	/// <summary>
	/// Page "WC" ([DIVERS] WOOCOMMERCE): quantities of the products sold on the WooCommerce shop
	/// ([WOOCOMMERCE] URL, KEY, SECRET), as CImportWooCommerce maps them: Ref2 = UGS (sku),
	/// Ref3 = shop stock last seen, Ref4 = WooCommerce product id.
	/// </summary>
	public class UC_WC : UC_Mother
	{
		#region Variables
		protected LibGSM m_GSM = new LibGSM();
		protected DataGridView m_DGV = new DataGridView();
		protected RichTextBox m_Logs = new RichTextBox();
		protected FlowLayoutPanel m_Buttons = new FlowLayoutPanel();
		NumericUpDown m_NbOrders = new NumericUpDown();
		bool m_Init = false;
		#endregion

		public UC_WC()
		{
			m_DGV.Dock = DockStyle.Fill;
			m_DGV.ReadOnly = true;
			m_DGV.AllowUserToAddRows = false;
			m_DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			m_Logs.Dock = DockStyle.Bottom;
			m_Logs.Height = 200;
			m_Buttons.Dock = DockStyle.Right;
			m_Buttons.Width = 260;
			m_Buttons.FlowDirection = FlowDirection.TopDown;
			Controls.Add(m_DGV);
			Controls.Add(m_Logs);
			Controls.Add(m_Buttons);
			AddButton("Afficher le produit", async (s, e) => Log(await DisplayProduct(SelectedRef2())));
			AddButton("Quantités GSM → boutique", async (s, e) => { Log(await ExportQuantities()); RefreshAll(); });
			AddButton("Quantités boutique → GSM", async (s, e) => { Log(await ImportQuantities()); RefreshAll(); });
			m_NbOrders.Maximum = 100;
			m_NbOrders.Value = 10;
			m_Buttons.Controls.Add(m_NbOrders);
			AddButton("Dernières commandes", async (s, e) => Log(await ReadOrders((int)m_NbOrders.Value)));
			AddButton("Import CSV WooCommerce", (s, e) => ImportCsv());
			AddButton("Vider traces", (s, e) => m_Logs.Clear());
			Load += (s, e) => RefreshAll();
		}

		protected void AddButton(string Text, EventHandler Click)
		{
			Button b = new Button();
			b.Text = Text;
			b.Size = new Size(240, 40);
			b.Click += Click;
			m_Buttons.Controls.Add(b);
		}

		/// <summary>
		/// With a host the page takes its size; without, the grid of the shop products is reloaded.
		/// </summary>
		public override void RefreshAll(Control Mother = null)
		{
			if (Mother != null) { base.RefreshAll(Mother); return; }
			if (!Init()) return;
			DataTable table = new DataTable();
			m_GSM.LoadTable1("SELECT Reference, Ref2, Designation, Quantite, Ref3, Ref4 FROM t_produits WHERE Ref2 <> '' ORDER BY Reference", table);
			m_DGV.DataSource = table;
		}

		/// <summary>
		/// Connection and shop client from GSM.ini; false (message) when a setting is missing.
		/// </summary>
		protected virtual bool Init()
		{
			if (m_Init) return true;
			m_GSM.SetDefaultConnection();
			string url = CConfig.GetValue("WOOCOMMERCE", "URL");
			string key = CConfig.GetValue("WOOCOMMERCE", "KEY");
			string secret = CConfig.GetValue("WOOCOMMERCE", "SECRET");
			if (!Tools.IsValidString(url) || !Tools.IsValidString(key) || !Tools.IsValidString(secret))
			{
				MessageBox.Show(Local.Msg("Paramètre manquant", "Param missing") + " : \r\n[WOOCOMMERCE]\r\nURL=\r\nKEY=\r\nSECRET=");
				return false;
			}
			CAPIWooCommerce.InitWcApi(url.EndsWith("/") ? url : url + "/", key, secret);
			m_Init = true;
			return true;
		}

		string SelectedRef2()
		{
			return m_DGV.CurrentRow == null ? "" : Tools.ConvToString(m_DGV.CurrentRow.Cells["Ref2"].Value);
		}

		protected void Log(string Text)
		{
			m_Logs.AppendText(DateTime.Now.ToString("g") + " : " + Text + "\r\n\r\n");
			m_Logs.ScrollToCaret();
		}

		protected void Log(List<string> Lines)
		{
			if (Lines != null) Log(string.Join("\r\n", Lines));
		}

		/// <summary>
		/// The products of GSM sold on the shop (Ref2 set).
		/// </summary>
		protected List<CProduct> ShopProducts()
		{
			List<CProduct> list = new List<CProduct>();
			List<object> ids = m_GSM.ExecuteReader("SELECT ID FROM t_produits WHERE Ref2 <> ''");
			if (ids != null)
				foreach (object id in ids) list.Add(m_GSM.GetProductById(Tools.ConvToInt(id)));
			return list;
		}

		/// <summary>
		/// The shop product: by its id (Ref4) when known, else by its sku (Ref2).
		/// </summary>
		async Task<Product> GetShopProduct(CProduct Prod)
		{
			Product wc = null;
			int id = Tools.ConvToInt(Prod.Ref[2]);
			if (id > 0) wc = await CAPIWooCommerce.GetProductByIdWooCommerce(id);
			if (wc == null) wc = await CAPIWooCommerce.GetProductBySku(Prod.Ref[0]);
			if (wc != null) Prod.Ref[2] = wc.id.ToString();
			return wc;
		}

		public async Task<string> DisplayProduct(string Sku)
		{
			if (!Tools.IsValidString(Sku)) return "Vous devez sélectionner un produit";
			if (!Init()) return "";
			Product wc = await CAPIWooCommerce.GetProductBySku(Sku);
			if (wc == null) return "Produit inconnu de la boutique : " + Sku;
			return CAPIWooCommerce.ToMyString(wc);
		}

		/// <summary>
		/// Sends the GSM quantity of each shop product; Ref3 then keeps the quantity sent.
		/// </summary>
		public async Task<List<string>> ExportQuantities()
		{
			List<string> log = new List<string>();
			if (!Init()) return log;
			m_GSM.Open();
			foreach (CProduct prod in ShopProducts())
			{
				Product wc = await GetShopProduct(prod);
				if (wc == null) { log.Add("Inconnu: " + prod.Reference + "\t" + prod.Ref[0]); continue; }
				string err = await CAPIWooCommerce.UpdateWcProductQty(wc, prod.Quantite);
				if (err != "") { log.Add("Erreur " + prod.Reference + " : " + err); continue; }
				prod.Ref[1] = Tools.ConvToInt(prod.Quantite).ToString();
				m_GSM.UpdateProduct(prod);
				log.Add("Mise à jour boutique: " + prod.Reference + "\t" + prod.Ref[0] + "\t" + prod.Ref[1]);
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
				Product wc = await GetShopProduct(prod);
				if (wc == null || wc.stock_quantity == null) { log.Add("Inconnu: " + prod.Reference + "\t" + prod.Ref[0]); continue; }
				string stck = wc.stock_quantity.ToString();
				string myStock = prod.Ref[1];
				if (myStock == stck) continue;
				decimal q = Tools.ConvToDecimal(stck) - Tools.ConvToDecimal(myStock);
				prod.Ref[1] = stck;
				int err = q == 0 ? m_GSM.UpdateProduct(prod) : m_GSM.Operation(prod, q, null, q > 0 ? "Retour WC" : "Vente WC");
				log.Add((err != 0 ? "Erreur " : "") + "Mise à jour: " + prod.Reference + "\t" + prod.Ref[0] + "\t" + myStock + "\t" + stck);
			}
			m_GSM.Close();
			return log;
		}

		/// <summary>
		/// A CSV export of the shop read by CImportWooCommerce, of the kind chosen (its InputWoo type 1-7).
		/// </summary>
		void ImportCsv()
		{
			if (!Init()) return;
			FendatraSelectForm F = new FendatraSelectForm();
			F.Set(new List<string> { "ID,UGS", "UGS,Tarif régulier", "UGS,Nom", "ID,Stock", "ID,UGS,Nom", "UGS,Stock", "UGS,Stock + création" });
			if (F.ShowDialog() != DialogResult.OK) return;
			CImportWooCommerce.InputWoo(m_GSM, F.GetResult() + 1);
			RefreshAll();
		}

		public async Task<List<string>> ReadOrders(int Nb)
		{
			List<string> log = new List<string>();
			if (!Init()) return log;
			List<Order> orders = await CAPIWooCommerce.GetOrders(Nb.ToString());
			if (orders == null) return log;
			foreach (Order o in orders) log.Add("Commande " + o.id + " : " + o.status);
			log.Add(orders.Count + " commande(s)");
			return log;
		}
	}
}
