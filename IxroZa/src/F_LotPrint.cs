using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>Lot and number of labels for the label of a product: GetLot is null without a lot, GetCount 0 when cancelled.</summary>
	public class F_LotPrint : Form
	{
		LibGSM m_GSM = new LibGSM();
		int m_Count = 0;
		string m_Lot = null;
		ComboBox comboBoxLot = new ComboBox();
		NumericUpDown numericCount = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = 1 };
		Button ok = new Button { Text = "OK" }, cancel = new Button();

		public F_LotPrint()
		{
			m_GSM.SetDefaultConnection();
			Text = Local.Text("Etiquettes du lot", "Lot labels");
			Size = new Size(380, 170);
			StartPosition = FormStartPosition.CenterParent;
			cancel.Text = Local.Text("Annuler", "Cancel");
			Label l1 = new Label { Text = "Lot" }, l2 = new Label { Text = Local.Text("Nombre", "Count") };
			l1.SetBounds(10, 12, 90, 22); comboBoxLot.SetBounds(105, 10, 250, 24);
			l2.SetBounds(10, 44, 90, 22); numericCount.SetBounds(105, 42, 90, 24);
			ok.SetBounds(10, 85, 100, 28);
			cancel.SetBounds(120, 85, 100, 28);
			ok.Click += (s, e) => { m_Lot = Tools.IsValidString(comboBoxLot.Text) ? comboBoxLot.Text : null; m_Count = (int)numericCount.Value; DialogResult = DialogResult.OK; };
			cancel.Click += (s, e) => { m_Lot = null; m_Count = 0; DialogResult = DialogResult.Cancel; };
			Controls.AddRange(new Control[] { l1, comboBoxLot, l2, numericCount, ok, cancel });
		}

		public void SetColors(Color Back, Color Buttons) { BackColor = Back; ok.BackColor = cancel.BackColor = Buttons; }

		/// <summary>Lists the lots of the product with this id.</summary>
		public void SetData(int ProductId)
		{
			if (ProductId <= 0 || m_GSM.Open() != 0) return;
			CProduct prod = m_GSM.GetProductById(ProductId);
			m_GSM.Close();
			if (prod != null) SetData(prod.Reference);
		}

		public void SetData(string Reference)
		{
			comboBoxLot.Items.Clear();
			if (m_GSM.Open() != 0) return;
			List<CLot> lots = m_GSM.GetLotList(Reference) ?? new List<CLot>();
			m_GSM.Close();
			foreach (CLot l in lots) comboBoxLot.Items.Add(l.Nom);
			if (comboBoxLot.Items.Count > 0) comboBoxLot.SelectedIndex = 0;
		}

		public string GetLot() { return m_Lot; }
		public int GetCount() { return m_Count; }
	}
}
