using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Lot choice for an output (also named LotOutputForm / LotOutputFormTALDERO by the shipping
	/// forms): the lots of the product (TALDERO: its allocations to the project or to LIBRE) with
	/// the quantity taken from each, first filled oldest DLC first. OK keeps only a choice whose
	/// total is the quantity asked and that takes no more than a lot holds.
	/// </summary>
	public class F_LotOutput : Form
	{
		public List<CLot> m_Selection = new List<CLot>();
		public List<decimal> m_Quantities = new List<decimal>();
		public List<CAffectation> m_Affectations = new List<CAffectation>();

		LibGSM m_GSM;
		decimal m_Qty;
		List<CLot> m_Lots = new List<CLot>();
		List<CAffectation> m_Allocations = new List<CAffectation>();
		DataGridView DGV = new DataGridView();
		Label labelQty = new Label();

		public F_LotOutput(LibGSM GSM = null)
		{
			m_GSM = GSM;
			if (m_GSM == null)
			{
				m_GSM = new LibGSM();
				m_GSM.SetDefaultConnection();
			}
			Text = "Sortie de lots";
			Size = new Size(520, 360);
			StartPosition = FormStartPosition.CenterParent;
			labelQty.SetBounds(10, 10, 480, 20);
			DGV.SetBounds(10, 35, 480, 230);
			DGV.AllowUserToAddRows = false;
			DGV.Columns.Add("lot", "Lot");
			DGV.Columns.Add("dlc", "DLC");
			DGV.Columns.Add("stock", "Quantité");
			DGV.Columns.Add("out", "A sortir");
			for (int i = 0; i < 3; i++) DGV.Columns[i].ReadOnly = true;
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = "Annuler" };
			ok.SetBounds(10, 280, 100, 28);
			cancel.SetBounds(120, 280, 100, 28);
			ok.Click += (s, e) => Valid();
			cancel.Click += (s, e) => { Clear(); DialogResult = DialogResult.Cancel; };
			Controls.AddRange(new Control[] { labelQty, DGV, ok, cancel });
			CConfig.ChangeAppearance(this);
		}

		void Clear()
		{
			m_Selection = new List<CLot>();
			m_Quantities = new List<decimal>();
			m_Affectations = new List<CAffectation>();
		}

		/// <summary>Lists the lots (or allocations) of the product for an output of Qty.</summary>
		public void SetData(CProduct Prod, decimal Qty)
		{
			Clear();
			m_Qty = Math.Abs(Qty);
			m_Lots.Clear();
			m_Allocations.Clear();
			DGV.Rows.Clear();
			labelQty.Text = Prod.Reference + " : " + m_Qty + " à sortir";
			bool opened = !m_GSM.IsOpen() && m_GSM.Open() == 0;
			if (CConfig.Custom == CConfig.OEM.TALDERO)
			{
				int libre = m_GSM.GetProjectId("LIBRE");
				int proj = m_GSM.GetProjectId(Prod.Project);
				foreach (object id in m_GSM.ExecuteReader("SELECT Id FROM t_affectations WHERE Prod_Id = " + Prod.Id +
					" AND Qty > 0 AND (Proj_Id = " + proj + " OR Proj_Id = " + libre + ") ORDER BY Id"))
				{
					CAffectation aff = m_GSM.GetAffectationById(Tools.ConvToInt(id));
					CLot lot = aff == null ? null : m_GSM.GetLotById(aff.Lot_Id);
					if (lot == null) continue;
					lot.Qty = aff.Qty;
					m_Allocations.Add(aff);
					m_Lots.Add(lot);
				}
			}
			else
			{
				List<CLot> lots = m_GSM.GetLotList(Prod.Reference) ?? new List<CLot>();
				lots.RemoveAll(l => l.Qty <= 0);
				lots.Sort((a, b) => a.Dlc.CompareTo(b.Dlc));
				m_Lots.AddRange(lots);
			}
			if (opened) m_GSM.Close();
			List<decimal> available = m_Lots.ConvertAll(l => l.Qty);
			List<decimal> first = Distribute(available, m_Qty);
			for (int i = 0; i < m_Lots.Count; i++)
				DGV.Rows.Add(m_Lots[i].Nom, m_Lots[i].Dlc.ToShortDateString(), m_Lots[i].Qty, first[i]);
		}

		/// <summary>Takes Qty from the lots in their order: 5 from lots of 3 and 4 gives 3 and 2.</summary>
		public static List<decimal> Distribute(List<decimal> Available, decimal Qty)
		{
			List<decimal> taken = new List<decimal>();
			foreach (decimal a in Available)
			{
				decimal t = Math.Max(0, Math.Min(a, Qty));
				taken.Add(t);
				Qty -= t;
			}
			return taken;
		}

		/// <summary>Error text of a choice, or null when it is right.</summary>
		public static string CheckChoice(List<decimal> Available, List<decimal> Taken, decimal Qty)
		{
			decimal total = 0;
			for (int i = 0; i < Taken.Count; i++)
			{
				if (Taken[i] < 0 || Taken[i] > Available[i])
					return "Quantité incorrecte ligne " + (i + 1);
				total += Taken[i];
			}
			if (total != Qty)
				return "Le total (" + total + ") doit être " + Qty;
			return null;
		}

		void Valid()
		{
			List<decimal> taken = new List<decimal>();
			foreach (DataGridViewRow row in DGV.Rows)
				taken.Add(Tools.ConvToDecimal2(Tools.ConvToString(row.Cells["out"].Value)));
			string error = CheckChoice(m_Lots.ConvertAll(l => l.Qty), taken, m_Qty);
			if (error != null)
			{
				MessageBox.Show(error);
				return;
			}
			Clear();
			for (int i = 0; i < m_Lots.Count; i++)
			{
				if (taken[i] == 0) continue;
				m_Selection.Add(m_Lots[i]);
				m_Quantities.Add(taken[i]);
				if (m_Allocations.Count > i) m_Affectations.Add(m_Allocations[i]);
			}
			DialogResult = DialogResult.OK;
		}
	}
}
