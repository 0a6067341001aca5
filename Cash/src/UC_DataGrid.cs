/*
 * Shows a sales basket as a nine-column grid (Article, Designation, Prix, Quantité, HT, TVA, TTC,
 * Remise, Final) and keeps each row's amounts consistent. Init must run first: it builds the
 * columns and stores the LibGSM handle and the callback that is raised after every recalculation,
 * key release and list load. Rows are added from a product or from a logged sale, edited in the
 * four editable columns, recomputed by UpdateGrid, and read back as COutputGSM by GetVente.
 * Amounts are stored as formatted strings and parsed back by GetFromCell. Baskets can be saved to
 * numbered CSV files under LISTES and reloaded, and the VAT and discount choices come from text
 * files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using TelneRo;
using IxroZa;
using System.ComponentModel;

namespace Cash
{
	public class UC_DataGrid : UserControl
	{
		public static bool m_Payable = true;

		public delegate void MyDelegate();

		public decimal m_multiTVA;
		public decimal m_TotalHT;

		private const string FILEDIR = "LISTES";
		private const string FILENUM = "PanierCash.txt";

		public DataGridView DGV1;
		private Button buttonSave;
		private Button buttonLoad;
		private ComboBox comboBox1;

		/// <summary>
		/// Relative to the current directory; Save overwrites it with the whole grid.
		/// </summary>
		string SAVE_FILE = ".\\Cash_Taltalix.csv";
		LibGSM m_GSM = null;
		/// <summary>
		/// Raised after recalculations, key releases and list loads; it stays null until Init, and
		/// every call site checks for that.
		/// </summary>
		MyDelegate m_EventHandler = null;
		string TVA_LIST_FILE = "cash_TVA.txt";
		string REMISE_LIST_FILE = "cash_remise.txt";
		public string m_txTVA = "";
		/// <summary>
		/// Kept so that CheckAndUpdateFile can add a newly seen rate to the dropdown choices, which
		/// means Init must have run before any row is added.
		/// </summary>
		DataGridViewComboBoxColumn m_TVAColumn = null;
		DataGridViewComboBoxColumn m_RemiseColumn = null;
		/// <summary>
		/// While true, header clicks do not open the TVA/Remise selection dialog.
		/// </summary>
		public bool m_DisableEvent = false;
		/// <summary>
		/// Set to false only while buttonLoad_Click rebuilds the grid from a CSV file.
		/// </summary>
		public bool ListOK = true;

		private IContainer components = null;


		public UC_DataGrid()
		{

			InitializeComponent();

		}

		public void ChangeWidth(int w, int h)
		{
			this.Width = w;
			this.Height = h;
			MyResize();

		}

		/// <summary>
		/// The grid fills the control minus 10 pixels. With lists enabled, the save button, combo
		/// and load button are placed 120 pixels apart, right to left, 60 pixels above the grid
		/// bottom. For example, a control width of 1180 gives a grid width of 1170, with the
		/// buttons and combo at x = 1030, 910 and 790. The combo is refilled with the CSV names in
		/// LISTES on every resize.
		/// </summary>
		void MyResize()
		{

			DGV1.Height = this.Height - 10;
			DGV1.Width = this.Width - 10;

			if (CCashConfig.List)
			{
				int x = DGV1.Width - 140;
				int y = DGV1.Location.Y + DGV1.Height - 60;
				buttonSave.Location = new Point(x, y);
				comboBox1.Location = new Point(x - 120, y);
				buttonLoad.Location = new Point(x - 240, y);
				FendatraFile.DirToCombo(comboBox1, Path.Combine(Environment.CurrentDirectory, FILEDIR), "*.csv");
			}
			else
			{
				buttonSave.Visible = false;
				buttonLoad.Visible = false;
				comboBox1.Visible = false;
			}
		}
		/// <summary>
		/// The choices are read into a temporary ComboBox by Tools.LoadComboBox2 and then copied,
		/// so the column offers the lines of REMISE_LIST_FILE.
		/// </summary>
		DataGridViewComboBoxColumn ColonneRemise()
		{
			DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
			column.HeaderText = "Remise";
			column.Name = "Remise";
			ComboBox combo_TVA = new ComboBox();
			Tools.LoadComboBox2(combo_TVA, REMISE_LIST_FILE, true);
			foreach (string s in combo_TVA.Items) column.Items.Add(s);
			return column;
		}
		DataGridViewComboBoxColumn ColonneTVA()
		{
			DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
			column.HeaderText = "TVA";
			column.Name = "TVA";
			ComboBox combo_TVA = new ComboBox();
			Tools.LoadComboBox2(combo_TVA, TVA_LIST_FILE, true);
			foreach (string s in combo_TVA.Items) column.Items.Add(s);
			return column;
		}

		/// <summary>
		/// The column order is fixed: indexes 0 to 8 are used by the visibility flags below, by
		/// GetVente (cells 0 and 1) and by the names array in buttonLoad_Click. Widths are restored
		/// under the key "cash", the same key Save writes.
		/// </summary>
		public void Init(LibGSM GSM, MyDelegate proc)
		{
			m_EventHandler = proc;
			m_GSM = GSM;

			DGV1.RowHeadersVisible = false;
			DGV1.Columns.Add("Article", "Article");
			DGV1.Columns.Add("Designation", "Designation");
			DGV1.Columns.Add("Prix", "Prix");
			DGV1.Columns.Add("Quantité", "Quantité");
			DGV1.Columns.Add("HT", "HT");

			m_TVAColumn = ColonneTVA();
			DGV1.Columns.Add(m_TVAColumn);

			DGV1.Columns.Add("TTC", "TTC");

			m_RemiseColumn = ColonneRemise();
			DGV1.Columns.Add(m_RemiseColumn);

			DGV1.Columns.Add("Final", "Final");

			// Only Quantité, Prix, Remise and TVA stay editable. HeaderText still equals Name
			// here, because RenameColumns runs afterwards.
			foreach (DataGridViewColumn col in DGV1.Columns)
			{
				if (!EditingPossibilityColumns(col.HeaderText))
					col.ReadOnly = true;
			}

			DGV1.Columns["Quantité"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			DGV1.Columns["Prix"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

			if (!CCashConfig.GetBoolCash("GRID_ARTICLE", true)) DGV1.Columns[0].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_DESIGNATION", true)) DGV1.Columns[1].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_PRIX", true)) DGV1.Columns[2].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_QUANTITE", true)) DGV1.Columns[3].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_HT", true)) DGV1.Columns[4].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_TVA", true)) DGV1.Columns[5].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_TTC", true)) DGV1.Columns[6].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_REMISE", true)) DGV1.Columns[7].Visible = false;
			if (!CCashConfig.GetBoolCash("GRID_FINAL", true)) DGV1.Columns[8].Visible = false;

			FendatraGrid.LoadColWidth3(DGV1, "cash");
			// Only header texts change. Column names stay French, so every lookup by name keeps
			// working.
			if (!CCashConfig.French) RenameColumns();
		}

		void RenameColumns()
		{
			DGV1.Columns["Prix"].HeaderText = "Price";
			DGV1.Columns["Quantité"].HeaderText = "Quantity";

			DGV1.Columns["HT"].HeaderText = "Ex-Tax";
			DGV1.Columns["TVA"].HeaderText = "VAT";
			DGV1.Columns["TTC"].HeaderText = "Incl-Tax";
			DGV1.Columns["Remise"].HeaderText = "Discount";
		}

		/// <summary>
		/// Sums one column over all rows, parsing each cell through GetFromCell. An empty grid
		/// gives 0.
		/// </summary>
		public decimal GetTotalFromGrid(string ColName)
		{
			decimal r = 0;

			foreach (DataGridViewRow row in DGV1.Rows)
			{
				r += GetFromCell(row.Cells[ColName]);
			}
			return r;
		}


		/// <summary>
		/// Scrolls just enough to show the last row. With 20 rows, 8 displayed and the first
		/// displayed row at 0, row 19 is at or beyond 0 + 8, so the first displayed row becomes 19
		/// - 8 + 1 = 12. An empty grid gives -1 and returns at once.
		/// </summary>
		void ScrollDataGridView()
		{
			int lastDisplayedRowIndex = DGV1.RowCount - 1;

			if (lastDisplayedRowIndex < 0 || lastDisplayedRowIndex >= DGV1.RowCount)
				return;

			int displayedRowCount = DGV1.DisplayedRowCount(false);
			int scrollUpTo = DGV1.FirstDisplayedScrollingRowIndex;

			if (lastDisplayedRowIndex < scrollUpTo)
			{
				DGV1.FirstDisplayedScrollingRowIndex = lastDisplayedRowIndex;
				return;
			}
			if (lastDisplayedRowIndex >= scrollUpTo + displayedRowCount)
			{
				DGV1.FirstDisplayedScrollingRowIndex = lastDisplayedRowIndex - displayedRowCount + 1;
				return;
			}
		}

		/// <summary>
		/// Opens the lot picker for the negated quantity and stores the selection in Vente.m_Lots.
		/// It returns up to three chosen lot names, each in parentheses, for example " (A)  (B) ",
		/// or "" when nothing was chosen. m_GSM is closed around the dialog and reopened only to
		/// read the selection. The status passed to Error is the one returned by Open.
		/// </summary>
		string GetLot(COutputGSM Vente)
		{
			F_MoveOut FM = new F_MoveOut();
			FM.SetCurrentProduct(Vente.m_Prod.Id);

			m_GSM.Close();
			int error = FM.OutputLots(m_GSM, Vente.m_Prod, -Vente.m_Qty, Vente.m_Prod.Quantite, "");
			error = m_GSM.Open(null);
			F_LotOutput O = FM.GetSelection();
			m_GSM.Close();
			m_GSM.Error(error);

			if (O.m_Selection.Count == 0) return "";
			Vente.m_Lots = O;
			CLot Found = O.m_Selection[0];
			string lot = " (" + Found.Nom + ") ";
			if (O.m_Selection.Count > 1)
			{
				Found = O.m_Selection[1];
				lot = lot + " (" + Found.Nom + ") ";
			}
			if (O.m_Selection.Count > 2)
			{
				Found = O.m_Selection[2];
				lot = lot + " (" + Found.Nom + ") ";
			}
			return lot;
		}


		/// <summary>
		/// Adds one row for a product and returns 0. Prix shows the unit HT when Col_HT is set,
		/// otherwise the unit TTC. The line HT is unit HT times Qty, and TTC is recomputed from it:
		/// HT 10, Qty 3 and TVA 20 give HT 30 and TTC 30 * 120 / 100 = 36. A negative quantity
		/// takes the buy price when ProductBuyFromPUA is set.
		/// </summary>
		public int ApendToDataGrid(CProduct Product, decimal Qty)
		{
			COutputGSM Vente = new COutputGSM();
			Vente.m_Prod = Product;
			Vente.m_Qty = Qty;

			string lot = "";
			if (Product.NeedsLot())
				lot = GetLot(Vente);

			string Article = Product.Reference;
			string Des = Product.Designation + lot;
			decimal TVA = CashTools.GetTVA(Product);
			
			Vente.m_TVA = TVA;

			bool BuyPrice = false;
			if (CCashConfig.ProductBuyFromPUA && (Qty < 0)) 
			{
				BuyPrice = true;
			}

			decimal HT = CashTools.GetHT(Product, BuyPrice);
			decimal TTC = CashTools.GetTTC(Product, BuyPrice);

			string Prix = "";
			if (CCashConfig.Col_HT != null) Prix = CashTools.DV(HT, true);
			else Prix = CashTools.DV(TTC, true);

			HT *= Qty;
			TTC = HT * (100 + TVA) / 100;

			string sHT = CashTools.DV(HT, true);
			string sTTC = CashTools.DV(TTC, true);
			string Stva = TVA.ToString() + "%";
			// Registers the rate so that the combo cell's value is among its items.
			CheckAndUpdateFile(TVA_LIST_FILE, Stva);
			string Remise = "0%";
			string Final = sTTC;

			// Remise starts at 0% and Final equals TTC. The Tag keeps the lot selection that
			// GetVente reads back.
			int ind = DGV1.Rows.Add(Article, Des, Prix, Qty, sHT, Stva, sTTC, Remise, sTTC);
			DGV1.Rows[ind].Tag = Vente.m_Lots;
			DGV1.ClearSelection();

			ScrollDataGridView();
			return 0;
		}


		/// <summary>
		/// Replays a logged sale. It returns 1 when the sale or its product is null. It uses the
		/// sale's VAT instead of the product's, does no lot lookup and sets no Tag.
		/// </summary>
		public int ApendToDataGrid(COutputGSM Vente)
		{
			if (Vente == null) return 1;

			CProduct Product = Vente.m_Prod;
			if (Product == null) return 1;

			decimal Qty = Vente.m_Qty;

			string lot = "";

			string Article = Product.Reference;
			string Des = Product.Designation + lot;
			decimal TVA = Vente.m_TVA;

			bool BuyPrice = false;
			if (CCashConfig.ProductBuyFromPUA && (Qty < 0)) 
			{
				BuyPrice = true;
			}

			// The logged price is HT (Col_HT) or TTC at the logged VAT, not at the product's VAT
			decimal TTC = CashTools.GetTTC(Product, BuyPrice);
			// Without Col_HT, HT is taken back out of TTC: TTC 12 at TVA 20 gives 12 * 100 / 120 =
			// 10.
			decimal HT = CCashConfig.Col_HT != null ? CashTools.GetHT(Product, BuyPrice) : TTC * 100 / (100 + TVA);

			string Prix = "";
			if (CCashConfig.Col_HT != null) Prix = CashTools.DV(HT, true);
			else Prix = CashTools.DV(TTC, true);

			HT *= Qty;
			TTC = HT * (100 + TVA) / 100;

			string sHT = CashTools.DV(HT, true);
			string sTTC = CashTools.DV(TTC, true);
			string Stva = TVA.ToString() + "%";
			CheckAndUpdateFile(TVA_LIST_FILE, Stva);
			string Remise = "0%";
			string Final = sTTC;

			int ind = DGV1.Rows.Add(Article, Des, Prix, Qty, sHT, Stva, sTTC, Remise, sTTC);
			DGV1.ClearSelection();

			ScrollDataGridView();
			return 0;
		}

		/// <summary>
		/// Rewrites the whole file when Item is missing, and adds Item to the TVA column's choices
		/// whichever file was passed.
		/// </summary>
		public void CheckAndUpdateFile(string File, string Item)
		{
			List<string> lst = new List<string>();
			FendatraFile.FileToStringList(File, lst);
			if (!lst.Contains(Item))
			{
				lst.Add(Item);
				List<Object> objList = lst.ConvertAll(s => (Object)s);
				FendatraFile.ListToFile(objList, File);
				m_TVAColumn.Items.Add(Item);
			}
		}
		public bool IsEmpty()
		{
			return DGV1.RowCount < 1;
		}
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateGrid(DGV1.SelectedRows[0].Index, null);
		}


		/// <summary>
		/// Returns null past the last row, so callers can loop until null. It also returns null,
		/// after a message, when the reference is unknown. The unit price is the discounted line HT
		/// divided by the quantity: HT 27 and Qty 3 give 9.
		/// </summary>
		public COutputGSM GetVente(int i, bool Remise = true)
		{
			if (i >= DGV1.Rows.Count) return null;    // no more product in grid

			DataGridViewRow row = DGV1.Rows[i];

			COutputGSM Vente = new COutputGSM();

			string Reference = (string)row.Cells[0].Value;
			Vente.m_Prod = m_GSM.GetProductByReference(Reference);
			if (Vente.m_Prod == null)
			{
				MessageBox.Show("Produit inconnu dans le datagrid : " + Reference);
				return null;
			}
			Vente.m_HT = GetFromCell(row.Cells["HT"]);
			Vente.m_TTC = GetFromCell(row.Cells["TTC"]);
			Vente.m_TVA = GetFromCell(row.Cells["TVA"]);
			Vente.m_Qty = GetFromCell(row.Cells["Quantité"]);
			// A row with quantity 0 has no unit price (decimal division by 0 would throw).
			Vente.m_FinalUnitPrice = Vente.m_Qty != 0 ? Vente.m_HT / Vente.m_Qty : 0;
			if (Vente.m_Prod.NeedsLot())
			{
				string Des = (string)row.Cells[1].Value;
				// Relies on the lot being the first parenthesised part of the designation, as
				// GetLot writes it. Example: "Vis (A12) " splits to "Vis ", "A12", " ", giving
				// "A12". A row whose lot choice was abandoned has none.
				string[] sp = Des.Split('(', ')');
				if (sp.Length > 1) Vente.sLot = sp[1];
				Vente.m_Lots = row.Tag as F_LotOutput;
			}
			// For this OEM the product comment carries the discount and the VAT; otherwise it
			// carries the designation, including any lot suffix.
			if (CConfig.CUSTOM(CConfig.OEM.VALTAVEX2))
			{
				decimal remise = GetFromGrid(i, "Remise");
				Vente.m_Prod.Comment = "Remise : " + remise.ToString() + ", TVA : " + Vente.m_TVA.ToString();
			}

			else Vente.m_Prod.Comment = (string)row.Cells[1].Value;

			return Vente;
		}

		public void Clear()
		{
			DGV1.Rows.Clear();
			comboBox1.Text = "";
		}

		public void Save()
		{
			// Column widths are saved even when the CSV write fails.
			int error = DGV.DGV_CopyToCSV(SAVE_FILE, DGV1);
			if (error != 0) MessageBox.Show("Sauvegarde de " + SAVE_FILE + " impossible");
			FendatraGrid.SaveColWidth3(DGV1, "cash");
		}

		//	Permet de supprimer un produit du tableau de vente 
		public void DeleteProd() 		// supprime la ligne
		{
			if (DGV1.Rows.Count < 1)
			{
				MessageBox.Show("Aucun article");
				return;
			}

			// Returns silently when no row is selected.
			DataGridViewRow row = DGV.DGV_GetSelectedRow(DGV1);
			if (row == null) return;

			string Product = row.Cells[0].Value.ToString();
			bool quit = Local.MyQuestion(this, "Voulez-vous vraiment supprimer " + Product + "?", false);
			if (!quit) return;

			DGV1.Rows.Remove(row);
		}

		/// <summary>
		/// Cells are expected to hold a value. Doubles, which are what column 4 holds after a CSV
		/// load, are converted directly. Strings lose the currency symbol and "%" before parsing,
		/// so "20%" gives 20.
		/// </summary>
		public decimal GetFromCell(DataGridViewCell cell)
		{
			object o = cell.Value;
			if (o is double) return Convert.ToDecimal((double)o);

			string s = o.ToString();
			s = s.Replace(CCashConfig.Money, "");
			s = s.Replace("%", "");
			return Tools.ConvToDecimal(s);
		}
		public decimal GetFromGrid(int row, string col)
		{
			return GetFromCell(DGV1.Rows[row].Cells[col]);
		}
		/// <summary>
		/// Cells store the text from CashTools.DV, with the currency unit when unit is true.
		/// </summary>
		public void SetToGrid(int row, string COL, decimal val, bool unit = true)
		{
			DGV1.Rows[row].Cells[COL].Value = CashTools.DV(val, unit);
		}

		bool EditingPossibilityColumns(string ColName)
		{
			if (ColName == "Quantité") //Qty
				return true;
			if (ColName == "Prix")
				return true;
			if (ColName == "Remise")
				return true;
			if (ColName == "TVA")
				return true;
			return false;
		}


		/// <summary>
		/// Recomputes one row from Prix, Quantité, TVA and Remise. A null ColName skips both the
		/// column check and the reformatting. Edits in read-only columns are ignored.
		/// </summary>
		void UpdateGrid(int row, string ColName = null)
		{
			if (ColName != null)
			{
				if (!EditingPossibilityColumns(ColName))
					return;
			}

			// Only the edited Prix or Quantité cell is reformatted before the totals are read;
			// Quantité is written without the currency unit.
			if (ColName == "Quantité" || ColName == "Prix")
			{

				decimal temp = GetFromGrid(row, ColName);
				if (ColName == "Quantité")
				{

					DGV1.Rows[row].Cells["Quantité"].Value = temp.ToString("0");
					SetToGrid(row, ColName, temp, false);
				}
				else SetToGrid(row, ColName, temp, true);
			}




			decimal Final = GetFromGrid(row, "Final");
			decimal Prix = GetFromGrid(row, "Prix");
			decimal Qty = GetFromGrid(row, "Quantité");

			decimal TVA = GetFromGrid(row, "TVA");
			decimal Remise = GetFromGrid(row, "Remise");

			decimal HT = 0;
			decimal TTC = 0;

			// The discount is a percentage of the unit price: Prix 10 with Remise 10 gives 9. With
			// Col_HT that is HT 9 and TTC 10.8 at TVA 20; otherwise it is TTC 9 and HT 7.5. Both
			// are then multiplied by the quantity.
			decimal RemisedPrice = Prix - Prix * Remise / 100;

			if (CCashConfig.Col_HT != null)
			{
				HT = RemisedPrice;
				TTC = HT * (100 + TVA) / 100;
			}
			else
			{
				TTC = RemisedPrice;
				HT = TTC * 100 / (100 + TVA);
			}

			HT *= Qty;
			TTC *= Qty;

			// Final equals the discounted TTC, because the discount is already in the price.
			Final = TTC;

			SetToGrid(row, "HT", HT, true);
			SetToGrid(row, "TTC", TTC, true);
			SetToGrid(row, "Final", Final, true);
			if (m_EventHandler != null) m_EventHandler();
		}


		private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Get the row index and column index of the edited cell
			int rowIndex = e.RowIndex;
			int columnIndex = e.ColumnIndex;
			// Uses the column Name rather than the header text, so edits still match after
			// RenameColumns.
			string ColName = DGV1.Columns[columnIndex].Name;
			UpdateGrid(rowIndex, ColName);
			if (m_EventHandler != null) m_EventHandler();
		}

		void dataGridView1_KeyUp(object sender, KeyEventArgs e)
		{
			if (m_EventHandler != null) m_EventHandler();
		}


		void CreateIfNotExist(string name)
		{
		}


		private void UserControlDataGrid_Load(object sender, EventArgs e)
		{
			// Seeds both choice files with "0%" when they are absent.
			FendatraFile.CreateFileIfNotExists(TVA_LIST_FILE, "0%");
			FendatraFile.CreateFileIfNotExists(REMISE_LIST_FILE, "0%");

			MyResize();
		}

		private void buttonLoad_Click(object sender, EventArgs e)
		{

			// Load the selected list saved in .\FILEDIR\*.csv

			if (!Tools.IsValidString(comboBox1.Text))
			{
				MessageBox.Show("Choisissez une liste");
				return;
			}

			string Path_File = Path.Combine(FILEDIR, comboBox1.Text + ".csv");

			if (!File.Exists(Path_File))
			{
				MessageBox.Show("Pas de liste " + Path_File);
				return;
			}

			// ListOK is false during the import and becomes true only after a full import.
			ListOK = false;

			DGV1.Rows.Clear();
			// Columns are cleared too, so the grid's columns come from the CSV file.
			DGV1.Columns.Clear();

			DGV.ImportCSV(Path_File, DGV1, ';');

			// Typing column 4 as double matches the double branch of GetFromCell.
			DataGridViewColumn col = DGV1.Columns[4];
			col.ValueType = typeof(System.Double);

			// The indexer returns null when no column has that name, so the rename happens only
			// when "Prix HT" is present.
			col = DGV1.Columns["Prix HT"];
			if (col != null) col.Name = "Prix";

			// Saved with FRENCH=0, the header holds the English texts of RenameColumns, so the
			// columns take back the names Init gives them, in the same order.
			string[] names = { "Article", "Designation", "Prix", "Quantité", "HT", "TVA", "TTC", "Remise", "Final" };
			if (!CCashConfig.French) for (int n = 0; n < names.Length && n < DGV1.Columns.Count; n++) DGV1.Columns[n].Name = names[n];

			ListOK = true;

			if (m_EventHandler != null) m_EventHandler();
		}

		/// <summary>
		/// The directory is created before the emptiness check. Each save takes the next number
		/// from the counter in FILENUM, so a counter value of 7 writes LISTES\0007.csv and shows
		/// "0007" in the combo.
		/// </summary>
		private void buttonListSave_Click(object sender, EventArgs e)
		{

			FendatraFile.CreateDirectoryIfNotExists(FILEDIR);

			if (DGV1.Rows.Count < 1)
			{
				MessageBox.Show("Aucune donnée dans la liste");
				return;
			}

			int ID = Persistant2.Add(FILENUM, 1);
			comboBox1.Text = ID.ToString("0000");

			int err = DGV.DGV_CopyToCSV2(FILEDIR + "\\" + ID.ToString("0000") + ".csv", DGV1, true, ";");
			if (err != 0) MessageBox.Show("Impossible de créer le panier " + ID.ToString());

		}

		private void DGV1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{

			if (m_DisableEvent) return;

			// Only header clicks (row index -1) are handled.
			if (e.RowIndex != -1)
				return;

			string ColumnName = DGV1.Columns[e.ColumnIndex].Name;

			if (ColumnName == "TVA" || ColumnName == "Remise")
				LoadSelectFormAndUpdateDGV(ColumnName);
		}

		/// <summary>
		/// Applies the chosen value to every row. Each row is re-added with the new TVA or Remise
		/// and its Tag, the originals are removed from the front, and every row is then recomputed.
		/// Cancelling the dialog leaves the grid unchanged.
		/// </summary>
		void LoadSelectFormAndUpdateDGV(string ColumnName)
		{
			List<string> lst = new List<string>();


			if (ColumnName == "TVA")
				lst = FendatraFile.FileToList(TVA_LIST_FILE);

			if (ColumnName == "Remise")
				lst = FendatraFile.FileToList(REMISE_LIST_FILE);

			FendatraSelectForm frm = new FendatraSelectForm();
			frm.SetRadio();
			frm.SetColors(this);
			frm.SetText(ColumnName.ToUpper());
			frm.SetLst(lst);

			DialogResult res = frm.ShowDialog();
			if (res != DialogResult.OK)
				return;



			string Selected = frm.GetString();


			string Remise = null;
			string TVA = null;

			if (ColumnName == "TVA")
				TVA = Selected;

			if (ColumnName == "Remise")
				Remise = Selected;

			// j is taken before any row is added, so only the original rows are copied. With j =
			// 3, the copies go to indexes 3 to 5, and three RemoveAt(0) calls leave them at 0 to
			// 2.
			int j = DGV1.Rows.Count;
			for (int i = 0; i < j; i++)
			{
				DataGridViewRow row = DGV1.Rows[i];

				string RowTVA = TVA;
				if (RowTVA == null)
					RowTVA = row.Cells["TVA"].Value.ToString();

				string RowRemise = Remise;
				if (RowRemise == null)
					RowRemise = row.Cells["Remise"].Value.ToString();

				int ind = DGV1.Rows.Add(row.Cells["Article"].Value, row.Cells["Designation"].Value, row.Cells["Prix"].Value, row.Cells["Quantité"].Value, row.Cells["HT"].Value, RowTVA, row.Cells["TTC"].Value, RowRemise, row.Cells["Final"].Value);
				DGV1.Rows[ind].Tag = row.Tag;
			}

			// Delete the old rows
			for (int i = 0; i < j; i++)
			{
				DGV1.Rows.RemoveAt(0);
			}

			// Update all rows
			for (int i = 0; i < j; i++)
				UpdateGrid(DGV1.Rows[i].Index, null);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AllowUserToAddRows is false, so there is no blank new row and RowCount equals the number
		/// of items, which IsEmpty and GetVente rely on. The header click and the cell click are
		/// routed to the same handler.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			this.DGV1 = new DataGridView();
			this.buttonSave = new Button();
			this.buttonLoad = new Button();
			this.comboBox1 = new ComboBox();
			((ISupportInitialize)(this.DGV1)).BeginInit();
			this.SuspendLayout();
			// 
			// DGV1
			// 
			this.DGV1.AllowUserToAddRows = false;
			dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 128);
			this.DGV1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.DGV1.BackgroundColor = Color.Aquamarine;
			this.DGV1.CellBorderStyle = DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Control;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.DGV1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Window;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 10.25F);
			dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
			this.DGV1.DefaultCellStyle = dataGridViewCellStyle3;
			this.DGV1.Location = new Point(4, 5);
			this.DGV1.Margin = new Padding(4, 5, 4, 5);
			this.DGV1.Name = "DGV1";
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = Color.GreenYellow;
			dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
			this.DGV1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.DGV1.RowHeadersWidth = 62;
			this.DGV1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.DGV1.Size = new Size(942, 300);
			this.DGV1.TabIndex = 25;
			this.DGV1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
			this.DGV1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.DGV1_CellMouseClick);
			// Mono raises only this one for a header click
			this.DGV1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.DGV1_CellMouseClick);
			this.DGV1.KeyUp += new KeyEventHandler(this.dataGridView1_KeyUp);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new Point(975, 198);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(154, 78);
			this.buttonSave.TabIndex = 26;
			this.buttonSave.Text = "Enregistrer";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new EventHandler(this.buttonListSave_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new Point(975, 18);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new Size(154, 75);
			this.buttonLoad.TabIndex = 27;
			this.buttonLoad.Text = "Charger";
			this.buttonLoad.UseVisualStyleBackColor = true;
			this.buttonLoad.Click += new EventHandler(this.buttonLoad_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = Color.Aquamarine;
			this.comboBox1.FlatStyle = FlatStyle.Popup;
			this.comboBox1.Font = new Font("Microsoft Sans Serif", 26F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new Point(975, 109);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(156, 67);
			this.comboBox1.TabIndex = 29;
			// 
			// UC_DataGrid
			// 
			this.AutoScaleDimensions = new SizeF(9F, 20F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.DGV1);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "UC_DataGrid";
			this.Size = new Size(1180, 371);
			this.Load += new EventHandler(this.UserControlDataGrid_Load);
			((ISupportInitialize)(this.DGV1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
