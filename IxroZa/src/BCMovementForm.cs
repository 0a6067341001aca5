using System.Drawing;
using System.Windows.Forms;
using IxroZa;
using TelneRo;

namespace GsmMvt
{
	/// <summary>
	/// Quantity entry for a scanned product: books the input or output of that quantity, or in
	/// inventory mode only returns the product with the quantity counted (GetProduct, null when
	/// cancelled).
	/// </summary>
	public class BCMovementForm : Form
	{
		LibGSM m_GSM = new LibGSM();
		CProduct m_Product = null;
		CProduct m_Result = null;
		ActionGSM m_Action = ActionGSM.None;
		bool m_Inventory = false;
		bool m_Auto = false;
		string m_Client = "", m_Project = "", m_SousStock = "";
		Label labelProduct = new Label();
		TextBox textBoxQty = new TextBox();
		Button buttonOK = new Button(), buttonCancel = new Button();

		public BCMovementForm()
		{
			m_GSM.SetDefaultConnection();
			Text = "Quantité";
			Size = new Size(420, 180);
			StartPosition = FormStartPosition.CenterParent;
			labelProduct.SetBounds(10, 10, 390, 40);
			textBoxQty.SetBounds(10, 55, 120, 25);
			textBoxQty.Text = "1";
			buttonOK.Text = "OK";
			buttonCancel.Text = "Annuler";
			buttonOK.SetBounds(10, 95, 100, 28);
			buttonCancel.SetBounds(120, 95, 100, 28);
			buttonOK.Click += (s, e) => { if (Book(Tools.ConvToDecimal2(textBoxQty.Text)) == 0) { DialogResult = DialogResult.OK; Close(); } };
			buttonCancel.Click += (s, e) => { m_Result = null; DialogResult = DialogResult.Cancel; Close(); };
			AcceptButton = buttonOK;
			Controls.AddRange(new Control[] { labelProduct, textBoxQty, buttonOK, buttonCancel });
		}

		public void SetClient(string Client) { m_Client = Client; }
		public void SetProject(string Project) { m_Project = Project; }
		public void SetSousStock(string SousStock) { m_SousStock = SousStock; }
		public void SetInventory(bool Yes = true) { m_Inventory = Yes; }
		public void SetAuto(bool Yes) { m_Auto = Yes; }
		public void SetColors(Color Back, Color Button)
		{
			BackColor = Back;
			buttonOK.BackColor = buttonCancel.BackColor = Button;
		}

		public void Set(CProduct Prod, ActionGSM Action)
		{
			m_Product = Prod;
			m_Action = Action;
			bool output = Action == ActionGSM.Out || Action == ActionGSM.OutSimple || Action == ActionGSM.OutSimpleCreate;
			labelProduct.Text = (m_Inventory ? Local.Text("Inventaire", "Inventory") : output ? Local.Text("Sortie", "Output") : Local.Text("Entrée", "Input"))
				+ " : " + Prod.Reference + " " + Prod.Designation;
		}

		/// <summary>Simple or automatic action: one unit, without showing the form.</summary>
		public void Init()
		{
			if (m_Auto || m_Action == ActionGSM.InSimple || m_Action == ActionGSM.InSimpleAuto) Book(1);
		}

		public CProduct GetProduct() { return m_Result; }

		/// <summary>Inventory keeps the count; otherwise the movement of Qty is booked. 0 when done.</summary>
		int Book(decimal Qty)
		{
			if (Qty <= 0)
			{
				MessageBox.Show(Local.Text("Quantité incorrecte", "Wrong quantity"));
				return 1;
			}
			m_Result = m_Product;
			if (m_Inventory)
			{
				m_Result.Quantite = Qty;
				return 0;
			}
			bool output = m_Action == ActionGSM.Out || m_Action == ActionGSM.OutSimple || m_Action == ActionGSM.OutSimpleCreate;
			m_Product.Client = m_Client;
			m_Product.Project = m_Project;
			int err = m_GSM.Open();
			decimal mvt = output ? -Qty : Qty;
			if (err == 0) err = m_GSM.Operation(m_Product, mvt, m_Project);
			int sst = CConfig.SousStock != 0 && Tools.IsValidString(m_SousStock) ? CConfig.GetSousStockNum1N(m_SousStock) : 0;
			if (err == 0 && sst > 0) err = m_GSM.IncrementSST0N(m_Product.Id, sst - 1, mvt);
			m_GSM.Close();
			m_GSM.Error(err);
			return err;
		}
	}
}
