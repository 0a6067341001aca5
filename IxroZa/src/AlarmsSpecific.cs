using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Stock alarms of the products tab beyond the plain "quantity under the minimum": with the
	/// quantities still on order, for one sub-stock, and the alarm lists some sites export or
	/// show (EXPORT\&lt;name&gt;_&lt;date&gt;.csv).
	/// </summary>
	public class AlarmsSpecific
	{
		const string UNDER_MINI = "SELECT * FROM t_produits WHERE (Quantite < Mini)";

		/// <summary>Products whose stock plus the quantity on orders not yet closed stays under the minimum.</summary>
		public string AlarmsWithOrders(LibGSM GSM)
		{
			return "SELECT * FROM t_produits WHERE (Quantite + (SELECT COALESCE(SUM(c.quantite), 0) FROM t_colis c " +
				"INNER JOIN t_commandes o ON c.operation = o.ID WHERE c.reference = t_produits.Reference AND o.statut <> '" +
				COrder.SOLDEE.Replace("'", "''") + "') < Mini)";
		}

		/// <summary>Products under the minimum in the sub-stock the user picks (all products when none is picked).</summary>
		public string AlarmsBySubstock()
		{
			List<string> names = new List<string>();
			for (int i = 0; i < CConfig.SousStock; i++) names.Add(CConfig.SousStockNames[i]);
			FendatraSelectCombo dlg = new FendatraSelectCombo();
			dlg.Set(names, Local.Text("Sous-stock des alarmes", "Substock of the alarms"));
			dlg.ShowDialog();
			int n = names.IndexOf(dlg.GetString());
			if (n < 0) return UNDER_MINI;
			return "SELECT * FROM t_produits WHERE (sst" + (n + 1) + " < Mini)";
		}

		/// <summary>Writes the alarm list to EXPORT\Name_yyyyMMdd.csv and opens it when asked; 0 when written.</summary>
		int Export(LibGSM GSM, string Name, bool Open)
		{
			Directory.CreateDirectory("EXPORT");
			string file = Path.Combine(Environment.CurrentDirectory, "EXPORT", Name + "_" + DateTime.Now.ToString("yyyyMMdd") + ".csv");
			int err = new LibGSM_Export().FromRequestToCSV(GSM, UNDER_MINI, file, true, "PRODUITS");
			if (err == 0 && Open) Tools.Launcher(file, true);
			return err;
		}

		public void AlarmesBelvofen(LibGSM GSM) { Export(GSM, "Alarmes", true); }

		public void AlarmsBocage(LibGSM GSM) { Export(GSM, "Alarmes", true); }

		public void AlarmsVelriZa(LibGSM GSM, bool Open) { Export(GSM, "Alertes", Open); }

		/// <summary>Shows the products under the minimum in the grid.</summary>
		public void AlarmsMinoterie(LibGSM GSM, DataGridView DGV)
		{
			DataTable table = new DataTable();
			if (GSM.Open() != 0) { GSM.Error(); return; }
			GSM.LoadTable(UNDER_MINI, table);
			GSM.Close();
			DGV.DataSource = table;
		}
	}
}
