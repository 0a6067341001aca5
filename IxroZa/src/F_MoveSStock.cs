using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Move of a quantity of a product from one sub-stock to another (the product total stays).
	/// DefineSourceDest only chooses the two sub-stocks (m_SSTSource / m_SSTDest) for a move of
	/// several products made next with SetMultiMoveSST.
	/// </summary>
	public class F_MoveSStock : Form
	{
		public string m_SSTSource = "", m_SSTDest = "";
		public int m_TestMultistocks = 0;
		LibGSM m_GSM;
		string m_Reference = "";
		bool m_ChooseOnly = false;
		ComboBox comboBoxSource = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, comboBoxDest = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		TextBox textBoxQty = new TextBox();
		Label labelProduct = new Label(), labelQty = new Label();

		public F_MoveSStock()
		{
			Text = Local.Text("Mouvement entre sous-stocks", "Substock move");
			Size = new Size(420, 230);
			StartPosition = FormStartPosition.CenterParent;
			for (int i = 0; i < CConfig.SousStock; i++)
			{
				comboBoxSource.Items.Add(CConfig.SousStockNames[i]);
				comboBoxDest.Items.Add(CConfig.SousStockNames[i]);
			}
			labelProduct.SetBounds(10, 10, 380, 22);
			Label l1 = new Label { Text = Local.Text("De", "From") }, l2 = new Label { Text = Local.Text("Vers", "To") };
			labelQty.Text = Local.Text("Quantité", "Quantity");
			l1.SetBounds(10, 42, 100, 22); comboBoxSource.SetBounds(115, 40, 270, 24);
			l2.SetBounds(10, 74, 100, 22); comboBoxDest.SetBounds(115, 72, 270, 24);
			labelQty.SetBounds(10, 106, 100, 22); textBoxQty.SetBounds(115, 104, 120, 24);
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = Local.Text("Annuler", "Cancel") };
			ok.SetBounds(10, 145, 100, 28);
			cancel.SetBounds(120, 145, 100, 28);
			ok.Click += (s, e) => Valid();
			cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { labelProduct, l1, comboBoxSource, l2, comboBoxDest, labelQty, textBoxQty, ok, cancel });
		}

		/// <summary>Move of Reference starting from sub-stock Sst (1 for the first).</summary>
		public void Set(LibGSM GSM, int Sst, string Reference)
		{
			m_GSM = GSM;
			m_Reference = Reference;
			labelProduct.Text = Reference;
			if (Sst >= 1 && Sst <= comboBoxSource.Items.Count) comboBoxSource.SelectedIndex = Sst - 1;
		}

		public void DefineSourceDest()
		{
			m_ChooseOnly = true;
			labelQty.Visible = textBoxQty.Visible = false;
		}

		public void SetMultiMoveSST(LibGSM GSM, string Reference, string Source, string Dest)
		{
			m_GSM = GSM;
			m_Reference = Reference;
			labelProduct.Text = Reference;
			comboBoxSource.Text = Source;
			comboBoxDest.Text = Dest;
			comboBoxSource.Enabled = comboBoxDest.Enabled = false;
		}

		void Valid()
		{
			int src = comboBoxSource.SelectedIndex + 1, dst = comboBoxDest.SelectedIndex + 1;
			if (src < 1 || dst < 1 || src == dst)
			{
				MessageBox.Show(Local.Text("Sous-stocks incorrects", "Wrong substocks"));
				return;
			}
			m_SSTSource = comboBoxSource.Text;
			m_SSTDest = comboBoxDest.Text;
			if (m_ChooseOnly) { DialogResult = DialogResult.OK; return; }
			decimal qty = Tools.ConvToDecimal3(textBoxQty.Text);
			if (qty <= 0) { MessageBox.Show(Local.Text("Quantité incorrecte", "Wrong quantity")); return; }
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			CProduct prod = m_GSM.GetProductByReference(m_Reference);
			int err = 1;
			if (prod != null)
			{
				err = m_GSM.IncrementSST1N(prod.Id, src, -qty);
				if (err == 0) err = m_GSM.IncrementSST1N(prod.Id, dst, qty);
				if (err == 0) err = m_GSM.InsertLogbook3("Mouvement SST", prod, 0, m_SSTDest, null, m_SSTSource + " > " + m_SSTDest + " : " + qty);
			}
			m_GSM.Close();
			m_GSM.Error(err);
			if (err == 0) DialogResult = DialogResult.OK;
		}
	}
}
