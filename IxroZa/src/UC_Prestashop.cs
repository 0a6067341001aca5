using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LibJson;
using TelneRo;
using PrestaStock = LibJson.CAPIPrestashop.PrestaStock_available;

namespace IxroZa
{
	/// <summary>
	/// Page "Prestashop" ([DIVERS] PRESTASHOP): the products of GSM sold on the shop (Ref2 = shop
	/// reference, of a product or of a combination) beside their shop quantity, read through the
	/// webservice ([PRESTASHOP] URL, KEY). Changing the shop stock is the page of [PRESTASHOP] API=1.
	/// </summary>
	public class UC_Prestashop : UC_Mother
	{
		#region Variables
		protected LibGSM m_GSM = new LibGSM();
		protected DataGridView m_DGV = new DataGridView();
		protected RichTextBox m_Logs = new RichTextBox();
		protected FlowLayoutPanel m_Buttons = new FlowLayoutPanel();
		bool m_Init = false;
		#endregion

		public UC_Prestashop()
		{
			m_DGV.Dock = DockStyle.Fill;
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
			AddButton("Lire les quantités boutique", async (s, e) => await ReadShopQuantities());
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
			m_GSM.LoadTable1("SELECT Reference, Ref2, Designation, Quantite, Ref3 FROM t_produits WHERE Ref2 <> '' ORDER BY Reference", table);
			table.Columns.Add("Boutique");
			m_DGV.DataSource = table;
		}

		protected bool Init()
		{
			if (m_Init) return true;
			m_GSM.SetDefaultConnection();
			string url = CConfig.GetValue("PRESTASHOP", "URL");
			string key = CConfig.GetValue("PRESTASHOP", "KEY");
			if (!Tools.IsValidString(url) || !Tools.IsValidString(key))
			{
				MessageBox.Show(Local.Msg("Paramètre manquant", "Param missing") + " : \r\n[PRESTASHOP]\r\nURL=\r\nKEY=");
				return false;
			}
			CAPIClient.SetURL(url.EndsWith("/") ? url : url + "/");
			CAPIPrestashop.SetAPIPrestashop(key);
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

		public async Task<string> DisplayProduct(string Reference)
		{
			if (!Tools.IsValidString(Reference)) return "Vous devez sélectionner un produit";
			if (!Init()) return "";
			List<CAPIPrestashop.PrestaSimplifiedProduct> prods = await CAPIPrestashop.GetSipmplifiedProductByReference(Reference);
			if (prods == null) return await CAPIPrestashop.GetSimplifiedStringCombination(Reference);
			return string.Join("\r\n\r\n", prods.ConvertAll(p => p.ToMyString()));
		}

		/// <summary>
		/// The stock entry of a shop reference: the product's own one (no attribute) or, for the
		/// reference of a combination, the combination's; null when the shop doesn't know it.
		/// </summary>
		public static async Task<PrestaStock> GetShopStock(string Reference)
		{
			List<PrestaStock> stocks = await CAPIPrestashop.GetStockAvailablesByReference(Reference);
			if (!Tools.IsValidList(stocks)) stocks = await CAPIPrestashop.GetStockAvailablesByCombinationReference(Reference);
			if (!Tools.IsValidList(stocks)) return null;
			return stocks.Find(s => s.id_product_attribute == "0") ?? stocks[0];
		}

		async Task ReadShopQuantities()
		{
			if (!Init()) return;
			foreach (DataGridViewRow row in m_DGV.Rows)
			{
				PrestaStock stock = await GetShopStock(Tools.ConvToString(row.Cells["Ref2"].Value));
				row.Cells["Boutique"].Value = stock == null ? "?" : stock.quantity;
			}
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
	}
}
