using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>A quantity taken from one place.</summary>
	public class CSelectPlace
	{
		public string emplacement = "";
		public string reference = "";
		public decimal qty = 0;
	}

	/// <summary>
	/// Choice of the places a quantity of a product is taken from: its places (t_places) with the
	/// quantity taken from each, first filled in place order; OK keeps only a choice whose total
	/// is the quantity asked and that takes no more than a place holds. GetResult is null when
	/// cancelled.
	/// </summary>
	public class F_SelectPlace : Form
	{
		LibGSM m_GSM;
		CProduct m_Product;
		decimal m_Qty;
		bool m_KeepOpen = false;
		List<CBox> m_Boxes = new List<CBox>();
		List<CSelectPlace> m_Result = null;
		DataGridView DGV = new DataGridView();
		Label labelQty = new Label();

		public F_SelectPlace()
		{
			Text = "Choix des emplacements";
			Size = new Size(480, 360);
			StartPosition = FormStartPosition.CenterParent;
			labelQty.SetBounds(10, 10, 440, 20);
			DGV.SetBounds(10, 35, 440, 230);
			DGV.AllowUserToAddRows = false;
			DGV.Columns.Add("place", "Emplacement");
			DGV.Columns.Add("stock", "Quantité");
			DGV.Columns.Add("out", "A prendre");
			DGV.Columns[0].ReadOnly = DGV.Columns[1].ReadOnly = true;
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = "Annuler" };
			ok.SetBounds(10, 280, 100, 28);
			cancel.SetBounds(120, 280, 100, 28);
			ok.Click += (s, e) => Valid();
			cancel.Click += (s, e) => { m_Result = null; DialogResult = DialogResult.Cancel; };
			Controls.AddRange(new Control[] { labelQty, DGV, ok, cancel });
			Load += (s, e) => LoadPlaces();
			CConfig.ChangeAppearance(this);
		}

		public void Set(LibGSM GSM, CProduct Prod, decimal Qty)
		{
			m_GSM = GSM;
			m_Product = Prod;
			m_Qty = Qty;
		}

		/// <summary>The caller's connection is open and stays so.</summary>
		public void KeepDataBaseOpen() { m_KeepOpen = true; }

		public List<CSelectPlace> GetResult() { return m_Result; }

		void LoadPlaces()
		{
			labelQty.Text = m_Product.Reference + " : " + m_Qty;
			bool own = !m_KeepOpen && !m_GSM.IsOpen() && m_GSM.Open() == 0;
			m_Boxes = m_GSM.GetBoxesByReference(m_Product.Reference) ?? new List<CBox>();
			if (own) m_GSM.Close();
			m_Boxes.RemoveAll(b => b.quantite <= 0);
			List<decimal> first = F_LotOutput.Distribute(m_Boxes.ConvertAll(b => b.quantite), m_Qty);
			for (int i = 0; i < m_Boxes.Count; i++)
				DGV.Rows.Add(m_Boxes[i].emplacement, m_Boxes[i].quantite, first[i]);
		}

		void Valid()
		{
			List<decimal> taken = new List<decimal>();
			foreach (DataGridViewRow row in DGV.Rows)
				taken.Add(Tools.ConvToDecimal2(Tools.ConvToString(row.Cells["out"].Value)));
			string error = F_LotOutput.CheckChoice(m_Boxes.ConvertAll(b => b.quantite), taken, m_Qty);
			if (error != null)
			{
				MessageBox.Show(error);
				return;
			}
			m_Result = new List<CSelectPlace>();
			for (int i = 0; i < m_Boxes.Count; i++)
				if (taken[i] > 0)
					m_Result.Add(new CSelectPlace { emplacement = m_Boxes[i].emplacement, reference = m_Product.Reference, qty = taken[i] });
			DialogResult = DialogResult.OK;
		}
	}
}
