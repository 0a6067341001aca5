using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Output side of the move dialogs (F_MoveIn is the input side): the booking of an output
	/// and the choice of the lots a lot-managed product leaves from (also used by the till).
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
			decimal inLots = GSM.GetRefQtyInAllLots(Prod.Id);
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

		/// <summary>
		/// Books the output shown: stock and logbook (per lot chosen for a lot-managed product),
		/// sub-stock and place. 0 when booked.
		/// </summary>
		public override int MySave(decimal Qty)
		{
			if (!userControlProperties1.CheckParams()) return 1;
			m_GSM.Open();
			CProduct prod = m_GSM.GetProductByReference(userControlProperties1.GetReference());
			m_GSM.Close();
			if (prod == null)
			{
				Local.MsgBox("Cette référence n'existe pas: " + userControlProperties1.GetReference(), 447);
				return 3;
			}
			prod.Client = userControlProperties1.GetClient();
			if (CConfig.Placement > CConfig.Placements.Standard) prod.Emplacement = userControlProperties1.GetPlacement();
			string project = userControlProperties1.GetProject(), comment = userControlProperties1.GetComment();
			if (CConfig.Facturation) prod.Facture = dateTimePickerFacturation.Value;
			List<CLot> lots = new List<CLot> { null };
			List<decimal> qties = new List<decimal> { Qty };
			if (CConfig.Lot != CConfig.TypLot.NONE && prod.NeedsLot())
			{
				if (OutputLots(m_GSM, prod, Qty, prod.Quantite, userControlProperties1.GetSousStock()) != 0) return 2;
				lots = m_LotOutput.m_Selection;
				qties = m_LotOutput.m_Quantities;
			}
			int err = m_GSM.Open();
			for (int i = 0; i < lots.Count && err == 0; i++)
			{
				m_GSM.SetLotName(lots[i] == null ? null : lots[i].Nom);
				err = m_GSM.Operation(prod, -qties[i], project, comment);
				m_GSM.SetLotName(null);
				if (err == 0 && lots[i] != null) err = m_GSM.ExpeditionUpdateLot(lots[i], -qties[i]);
			}
			if (err == 0 && CConfig.SousStock != 0)
				err = m_GSM.IncrementSST0N(prod.Id, userControlProperties1.GetSousStockIndex(), -Qty);
			if (err == 0 && CConfig.Placement > CConfig.Placements.Standard)
				err = m_GSM.UpdatePlacements(prod.Reference, userControlProperties1.GetPlacement(), -Qty);
			m_GSM.Close();
			if (err != 0) m_GSM.Error(err);
			return err;
		}
	}
}
