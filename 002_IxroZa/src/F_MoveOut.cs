using System;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Output side of the move dialogs (F_MoveIn is the input side): the choice of the lots a
	/// lot-managed product leaves from (used by the till).
	/// </summary>
	public class F_MoveOut : F_Move
	{
		F_LotOutput m_LotOutput = new F_LotOutput();

		public F_MoveOut()
		{
			SetOutput();
		}

		/// <summary>
		/// Asks the lots for an output of Qty (sign ignored) out of Stock. 0 when chosen, 1 for no
		/// quantity or no choice, 2 when the lots hold less than asked.
		/// </summary>
		public int OutputLots(LibGSM GSM, CProduct Prod, decimal Qty, decimal Stock, string SousStock)
		{
			Qty = Math.Abs(Qty);
			if (Qty == 0) return 1;
			if (Stock < Qty)
				Local.MsgBox("Stock insuffisant: " + Stock, "Not enough stock: " + Stock);
			m_LotOutput = new F_LotOutput(GSM);
			GSM.Open();
			decimal inLots = GSM.GetRefQtyInAllLots(Prod.Reference);
			GSM.Close();
			if (inLots < Qty)
			{
				MessageBox.Show("Seulement " + inLots + " produits dans les lots disponibles");
				return 2;
			}
			m_LotOutput.SetData(Prod, Qty);
			return m_LotOutput.ShowDialog() == DialogResult.OK ? 0 : 1;
		}

		public F_LotOutput GetSelection()
		{
			return m_LotOutput;
		}
	}
}
