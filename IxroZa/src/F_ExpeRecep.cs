using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Common base of the reception and shipping screens (F_Reception, ExpeditionForm and
	/// ExpeditionFormTALDERO): product entry through UC_Properties, the list of lines to book
	/// (grid for receptions, tab-separated list for shipments), cart / pro-forma choices and the
	/// printing of the movement document.
	/// </summary>
	public abstract class F_ExpeRecep : F_Mother
	{
		/// <summary>One line of a reception or shipment (grid row).</summary>
		public class CER
		{
			public string reference = "";
			public string qty = "";
			public string unit = "";
			public string sst = "";
			public string location = "";
			public string price = "";
			public string pur = "";
			public string client = "";
			public string affaire = "";
			public string destination = "";
			public string designation = "";
			public string lot = "";
			public string date = "";
		}

		protected LibGSM m_GSM = new LibGSM();
		protected bool m_Reception = true;
		protected DateTime m_Facture = DateTime.Now;
		protected string m_Header = "";
		protected decimal m_TotalRef4 = 0;
		protected decimal m_TotalRef5 = 0;

		public UC_Properties userControlProperties1;
		protected UC_Destination userControlDestination1;
		protected DataGridView DGV1;
		protected ListBox listBox1;
		protected Label labelCount;
		protected DateTimePicker dateTimePickerFacturation;
		protected CheckBox checkBoxCart;
		protected CheckBox checkBoxNote;
		protected CheckBox checkboxProForma;
		protected Button buttonAdd;
		protected Button buttonSave;
		protected Button buttonQuit;

		static readonly string[] COLUMNS = { "reference", "qty", "unit", "sst", "location", "prix", "pur",
			"client", "affaire", "destination", "designation", "lot", "dlc" };

		protected F_ExpeRecep()
		{
			m_GSM.SetDefaultConnection();
			userControlProperties1 = new UC_Properties();
			userControlProperties1.Location = new Point(10, 0);
			userControlDestination1 = new UC_Destination();
			userControlDestination1.Visible = CConfig.Destination != CConfig.Destinations.None;
			DGV1 = new DataGridView();
			foreach (string col in COLUMNS)
				DGV1.Columns.Add(col, col);
			DGV1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;
			listBox1 = new ListBox();
			listBox1.Visible = false;
			labelCount = new Label();
			labelCount.AutoSize = true;
			dateTimePickerFacturation = new DateTimePicker();
			dateTimePickerFacturation.Visible = CConfig.Facturation;
			checkBoxCart = new CheckBox { Text = "Panier", AutoSize = true };
			checkBoxNote = new CheckBox { Text = "Bon", AutoSize = true };
			checkboxProForma = new CheckBox { Text = "Pro forma", AutoSize = true };
			buttonAdd = new Button { Text = "Ajouter", AutoSize = true };
			buttonSave = new Button { Text = "Enregistrer", AutoSize = true };
			buttonQuit = new Button { Text = "Quitter", AutoSize = true };
			buttonAdd.Click += (s, e) => buttonAddClick();
			buttonSave.Click += (s, e) => buttonSaveClick();
			buttonQuit.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { userControlProperties1, userControlDestination1, DGV1, listBox1, labelCount,
				dateTimePickerFacturation, checkBoxCart, checkBoxNote, checkboxProForma, buttonAdd, buttonSave, buttonQuit });
			userControlProperties1.SetAddToList(Tx => buttonAddClick());
			Load += (s, e) => AlignControls();
		}

		/// <summary>Places the list and the buttons under the product fields.</summary>
		void AlignControls()
		{
			int y = userControlProperties1.Bottom + 8;
			if (userControlDestination1.Visible)
			{
				userControlDestination1.Location = new Point(10, y);
				y = userControlDestination1.Bottom + 8;
			}
			int x = 10;
			foreach (Control c in new Control[] { buttonAdd, checkBoxCart, checkBoxNote, checkboxProForma, dateTimePickerFacturation, labelCount })
			{
				if (!c.Visible) continue;
				c.Location = new Point(x, y);
				x = c.Right + 10;
			}
			y += buttonAdd.Height + 8;
			int h = Math.Max(100, ClientSize.Height - y - buttonSave.Height - 20);
			DGV1.SetBounds(10, y, ClientSize.Width - 20, h);
			listBox1.SetBounds(10, y, ClientSize.Width - 20, h);
			buttonSave.Location = new Point(10, DGV1.Bottom + 8);
			buttonQuit.Location = new Point(buttonSave.Right + 10, DGV1.Bottom + 8);
			// The product fields may be taller than the designer's fixed size: the form grows to show the buttons
			if (buttonSave.Bottom + 10 > ClientSize.Height)
			{
				MinimumSize = MaximumSize = Size.Empty;
				ClientSize = new Size(ClientSize.Width, buttonSave.Bottom + 10);
			}
		}

		/// <summary>Reception (grid of CER lines) or shipment (tab-separated list).</summary>
		public void SetReception(bool Reception)
		{
			m_Reception = Reception;
			DGV1.Visible = Reception;
			listBox1.Visible = !Reception;
			checkBoxNote.Visible = Reception;
		}

		/// <summary>Opens the screen on the product with this id (none when Id &lt;= 0).</summary>
		public void SetData(int Id)
		{
			userControlProperties1.Set(Id);
		}

		public abstract void buttonAddClick();
		public abstract void buttonSaveClick();

		public void AddToGrid(CER data)
		{
			DGV1.Rows.Add(data.reference, data.qty, data.unit, data.sst, data.location, data.price, data.pur,
				data.client, data.affaire, data.destination, data.designation, data.lot, data.date);
			labelCount.Text = (DGV1.Rows.Count - (DGV1.AllowUserToAddRows ? 1 : 0)).ToString();
		}

		public void AddToList(string entry)
		{
			listBox1.Items.Add(entry);
			labelCount.Text = listBox1.Items.Count.ToString();
		}

		/// <summary>Every grid line of a lot-managed product must name its lot (connection open).</summary>
		protected bool AllLotsOK()
		{
			foreach (DataGridViewRow row in DGV1.Rows)
			{
				string reference = Tools.ConvToString(row.Cells["reference"].Value);
				if (!Tools.IsValidString(reference)) continue;
				CProduct prod = m_GSM.GetProductByReference(reference);
				if (prod != null && prod.NeedsLot() && !Tools.IsValidString(Tools.ConvToString(row.Cells["lot"].Value)))
				{
					Local.MsgBox("Pas de lot pour " + reference, "No lot for " + reference);
					return false;
				}
			}
			return true;
		}

		protected string GetDestination(int Num)
		{
			return userControlDestination1.GetDestination(Num);
		}

		protected string GetFullDestination()
		{
			List<string> parts = new List<string>();
			for (int i = 1; i <= 6; i++)
				parts.Add(GetDestination(i));
			return string.Join(" ", parts).Trim();
		}

		/// <summary>Document prefix: BE reception, BS shipment, PF pro forma, PC cart.</summary>
		protected string GetDocumentHeader(ref ExpeRecepPrintClass.TypeIO Type)
		{
			string header = Type == ExpeRecepPrintClass.TypeIO.Recep ? "BE" : "BS";
			if (checkboxProForma.Checked)
				header = "PF";
			if (checkBoxCart.Checked)
			{
				header = "PC";
				Type = ExpeRecepPrintClass.TypeIO.Cart;
			}
			return header;
		}

		/// <summary>Next document name of this prefix, e.g. BE00012 (counter BE.txt).</summary>
		protected string GetNextDocument(string Header)
		{
			ExpeRecepPrintClass.m_CounterFile = Header + ".txt";
			return Header + Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile).ToString("00000");
		}

		/// <summary>
		/// Document file DOC\&lt;Header&gt;&lt;counter&gt;&lt;Extension&gt;; FileName gets its name without
		/// folder or extension. The counter (&lt;Header&gt;.txt) is advanced by the caller once written.
		/// </summary>
		public static string PrepareExcel(string Header, out string FileName, string Extension)
		{
			ExpeRecepPrintClass.m_CounterFile = Header + ".txt";
			FileName = Header + Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile).ToString("00000");
			string dir = Environment.CurrentDirectory + "\\DOC";
			Directory.CreateDirectory(dir);
			return dir + "\\" + FileName + Extension;
		}

		/// <summary>Prints the movement document of the lines in the format set by BORDEREAU.</summary>
		protected void PrintExpeRecep(string Partner, ExpeRecepPrintClass.TypeIO Type, bool ProForma)
		{
			ExpeRecepPrintClass EP = new ExpeRecepPrintClass();
			string client = m_Reception ? userControlProperties1.GetClient() : Partner;
			string supplier = m_Reception ? Partner : "";
			string comment = userControlProperties1.GetComment();
			if (m_Reception)
				EP.Init(m_GSM, Type, client, supplier, userControlProperties1.GetProject(), DGV1, "", comment, GetFullDestination(), userControlProperties1.GetSousStock());
			else
			{
				// The printed formats read the lines from a grid: the shipment's list lines (reference, quantity) fill it;
				// the list formats (Talvivik, ExcelListBox) read the list itself
				DGV1.Rows.Clear();
				foreach (string entry in listBox1.Items)
				{
					string[] f = entry.Split('\t');
					DGV1.Rows.Add(f[0], f.Length > 1 ? f[1] : "0");
				}
				EP.Init(m_GSM, Type, client, supplier, userControlProperties1.GetProject(), DGV1, "", comment, GetFullDestination());
				EP.InitOld(m_GSM, Type, client, supplier, userControlProperties1.GetProject(), listBox1, "", comment, GetFullDestination());
			}
			string header = GetDocumentHeader(ref Type);
			ExpeRecepPrintClass.TypeDoc doc = Type == ExpeRecepPrintClass.TypeIO.Recep ? ExpeRecepPrintClass.TypeDoc.BonRecep : ExpeRecepPrintClass.TypeDoc.BonLivr;
			if (ProForma) doc = ExpeRecepPrintClass.TypeDoc.ProFormat;
			if (Type == ExpeRecepPrintClass.TypeIO.Cart) doc = ExpeRecepPrintClass.TypeDoc.Cart;
			string name;
			string path = PrepareExcel(header, out name, ".xls");
			int err = EP.Execute(header + ".xls", path, name, doc);
			if (err == 0)
				Persistant.Add(ExpeRecepPrintClass.m_CounterFile);
		}

		/// <summary>Cart mode: records a cart named by the comment (connection open).</summary>
		protected int CreatePlanif(bool Output = true)
		{
			CPanier panier = new CPanier();
			panier.name = userControlProperties1.GetComment();
			panier.jour = DateTime.Now;
			panier.status = CPanier.TODO;
			panier.sstock = userControlProperties1.GetSousStock();
			panier.client = userControlProperties1.GetClient();
			panier.affaire = userControlProperties1.GetProject();
			panier.user = CConfig.LoginUser;
			int err = m_GSM.InsertPanier(panier);
			if (err != 0) m_GSM.Error();
			return err;
		}

		/// <summary>Cart mode: the lines become planned moves of the last cart (outputs negative).</summary>
		protected int FutureMovement(bool Output = true)
		{
			int cartId = m_GSM.GetLastPanierID();
			int err = 0;
			List<string[]> lines = new List<string[]>();
			foreach (DataGridViewRow row in DGV1.Rows)
				if (row.Cells[0].Value != null)
					lines.Add(new[] { Tools.ConvToString(row.Cells[0].Value), Tools.ConvToString(row.Cells[1].Value), Tools.ConvToString(row.Cells["location"].Value) });
			foreach (string entry in listBox1.Items)
			{
				string[] f = entry.Split('\t');
				lines.Add(new[] { f[0], f.Length > 1 ? f[1] : "0", "" });
			}
			foreach (string[] l in lines)
			{
				decimal qty = Tools.ConvToDecimal2(l[1]);
				CMouvement mv = new CMouvement();
				mv.Set(l[0], Output ? -qty : qty, DateTime.Now, cartId, l[2]);
				err += m_GSM.InsertEntreeSortie(mv);
			}
			return err;
		}
	}
}
