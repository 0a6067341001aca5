using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Calverel (LOT = Calverel_4, COMPOSITIONS = 5): a lot is a product whose reference is the lot
	/// and whose Ref2 is the composition it is made of; a production order (t_operations) names
	/// the lot. Also the weighing-scale file of the batch button.
	/// </summary>
	public static class Specifique_Calverel
	{
		/// <summary>Saves the order shown in the form (created or updated), its reference being the lot.</summary>
		public static void SaveOperation(F_Operation Form, LibGSM GSM)
		{
			COperation op = Form.FormToData();
			if (op == null) return;
			int err = GSM.Open();
			if (err == 0)
			{
				if (Form.m_OperationID == 0) err = GSM.InsertOperation(op);
				else
				{
					op.id = Form.m_OperationID;
					err = GSM.UpdateOperation(op);
				}
			}
			GSM.Close();
			GSM.Error(err);
		}

		/// <summary>Produces the order: its components leave the stock, the lot comes in, the order is closed.</summary>
		public static int CompositionCreateFromOperations(int OperationId, LibGSM GSM)
		{
			if (GSM.Open() != 0) { GSM.Error(); return 1; }
			COperation op = GSM.GetOperation(OperationId);
			CProduct lot = op == null ? null : GSM.GetProductByReference(op.reference);
			GSM.Close();
			if (lot == null || !Tools.IsValidString(lot.Ref2))
			{
				MessageBox.Show("Lot ou composition introuvable pour l'OF " + OperationId);
				return 1;
			}
			UC_Compositions compo = new UC_Compositions();
			compo.CompositionCreate(GSM, GSM, lot.Ref2, op.quantite, false, "SOP " + op.numero);
			if (compo.getError() != 0) return compo.getError();
			GSM.Open();
			int err = GSM.Operation(lot, op.quantite, null, null, null, "EOF " + op.numero);
			if (err == 0)
			{
				op.statut = COperation.SOLDE;
				op.quantiteTermine = op.quantite;
				op.cloture = DateTime.Now;
				err = GSM.UpdateOperation(op);
			}
			GSM.Close();
			GSM.Error(err);
			return err;
		}

		/// <summary>Prints the saved order (model OF.xls) into DOC\OF&lt;id&gt;.xls.</summary>
		public static int PrintOperation2(string OperationNum, LibGSM GSM)
		{
			int id = Tools.ConvToInt(OperationNum);
			GSM.Open();
			COperation op = GSM.GetOperation(id);
			GSM.Close();
			if (op == null)
			{
				MessageBox.Show("OF introuvable: " + OperationNum);
				return 1;
			}
			OperationPrintClass opp = new OperationPrintClass();
			opp.Set(op);
			string name = "OF" + id.ToString("00000");
			Directory.CreateDirectory(Environment.CurrentDirectory + "\\DOC");
			return opp.Excel("OF.xls", Environment.CurrentDirectory + "\\DOC\\" + name + ".xls", name);
		}

		/// <summary>
		/// Reads the file the weighing scale leaves (GSM.ini [BATCH] BALANCE, default Balance.csv):
		/// each "reference;quantity" line is an input; the file is then renamed .done.
		/// </summary>
		public static int GetFileBalanceLinkPririVik(LibGSM GSM)
		{
			string file = CConfig.GetValue("BATCH", "BALANCE", "Balance.csv");
			if (!File.Exists(file))
			{
				MessageBox.Show("Pas de fichier de la balance: " + file);
				return 1;
			}
			int err = GSM.Open(), count = 0;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] t = line.Split(';');
				if (t.Length < 2 || err != 0) continue;
				CProduct prod = GSM.GetProductByReference(t[0].Trim());
				decimal qty = Tools.ConvToDecimal3(t[1]);
				if (prod == null || qty == 0) continue;
				err = GSM.Operation(prod, qty);
				if (err == 0) count++;
			}
			GSM.Close();
			GSM.Error(err);
			File.Move(file, file + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".done");
			MessageBox.Show(count + " pesées enregistrées");
			return err;
		}
	}
}
