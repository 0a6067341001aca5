using System.Collections.Generic;
using System.Drawing;
using TelneRo;

namespace IxroZa
{
	/// <summary>Lots (t_lots) of a product, or all lots; editable.</summary>
	public class F_LotsTable : F_TableView
	{
		public F_LotsTable()
		{
			Text = Local.Text("Lots", "Lots");
			m_Sql = "SELECT * FROM t_lots ORDER BY ID DESC";
			m_Editable = true;
		}

		public void SetProduct(string Reference)
		{
			Text = Local.Text("Lots de ", "Lots of ") + Reference;
			m_Sql = "SELECT * FROM t_lots WHERE Reference = '" + (Reference ?? "").Replace("'", "''") + "' ORDER BY Dlc";
		}
	}

	/// <summary>Lots by location (t_sublots); editable.</summary>
	public class F_Sublots : F_TableView
	{
		public F_Sublots()
		{
			Text = Local.Text("Lots par emplacement", "Lots by place");
			m_Sql = "SELECT * FROM t_sublots ORDER BY ID DESC";
			m_Editable = true;
		}
	}

	/// <summary>Lines already read from the batch scanners (t_batchs).</summary>
	public class F_BatchLogs : F_TableView
	{
		public F_BatchLogs()
		{
			Text = Local.Text("Lectures des terminaux", "Scanner reads");
			m_Sql = "SELECT * FROM t_batchs ORDER BY ID DESC";
		}
	}

	/// <summary>Products whose stock is not the sum of their logbook movements.</summary>
	public class F_LogBookCheck : F_TableView
	{
		public F_LogBookCheck()
		{
			Text = Local.Text("Contrôle du journal", "Logbook check");
			m_Sql = "SELECT p.Reference, p.Designation, p.Quantite, SUM(j.Mouvement) AS Journal FROM t_produits p " +
				"INNER JOIN t_journal j ON j.Reference = p.Reference GROUP BY p.Reference, p.Designation, p.Quantite " +
				"HAVING ABS(p.Quantite - SUM(j.Mouvement)) > 0.0001 ORDER BY p.Reference";
		}
	}

	/// <summary>EVRAVIA flags (t_emplacements status) of the places holding one product; editable.</summary>
	public class F_FlagEvravia : F_TableView
	{
		public F_FlagEvravia()
		{
			Text = "Flags";
			m_Editable = true;
		}

		public void SetId(int Id)
		{
			m_Sql = "SELECT * FROM t_emplacements WHERE emplacement IN (SELECT emplacement FROM t_places WHERE reference = " +
				"(SELECT Reference FROM t_produits WHERE ID = " + Id + ")) ORDER BY emplacement";
		}
	}

	/// <summary>Planning of the tasks (t_jobs) by status.</summary>
	public class F_Planning : F_TableView
	{
		public F_Planning()
		{
			Text = CConfig.GetValue("PLANNING", "PAGE", "Planning");
			m_Sql = "SELECT * FROM t_jobs ORDER BY Statut, Societe";
		}
	}

	/// <summary>Sample configurations (F_SelectConfig2) in the colours of the calling page.</summary>
	public class F_SelectConfig : F_SelectConfig2
	{
		public void SetColors(Color Back, Color Buttons)
		{
			BackColor = Back;
			foreach (System.Windows.Forms.Control c in Controls)
				if (c is System.Windows.Forms.Button) c.BackColor = Buttons;
		}
	}
}
