using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
	/// <summary>PELVANEX (OEM 101) SQL pieces: reference prefixes and nested pallet places.</summary>
	public static class Specifique_PELVANEX
	{
		/// <summary>
		/// SQL condition on Column for the reference prefixes of GSM.ini [PELVANEX] PREFIXES
		/// (comma separated), e.g. "(Reference LIKE 'P%' OR Reference LIKE 'Q%')"; Not gives the
		/// references outside them. Without prefixes every reference matches ("1=1").
		/// </summary>
		public static string GetRequestLikePrefixes(string Column, bool Not)
		{
			List<string> parts = new List<string>();
			foreach (string p in CConfig.GetValue("PELVANEX", "PREFIXES", "").Split(','))
				if (p.Trim().Length > 0)
					parts.Add(Column + (Not ? " NOT" : "") + " LIKE '" + p.Trim().Replace("'", "''") + "%'");
			if (parts.Count == 0)
				return Not ? "1=0" : "1=1";
			return "(" + string.Join(Not ? " AND " : " OR ", parts) + ")";
		}

		/// <summary>
		/// WHERE clause of the places available for Reference: stock on a pallet (p1) that sits
		/// on a location (p2); a cart type limits the pallets to the prefixes of [PELVANEX] CART_&lt;type&gt;.
		/// </summary>
		public static string GetNestedLocationsRequestCondition(string Reference, string CartType)
		{
			string cond = " WHERE p1.reference = '" + (Reference ?? "").Replace("'", "''") + "' AND p1.quantite > 0 AND p2.emplacement IS NOT NULL";
			string prefix = Tools.IsValidString(CartType) ? CConfig.GetValue("PELVANEX", "CART_" + CartType, "") : "";
			if (prefix.Length > 0)
				cond += " AND p2.emplacement LIKE '" + prefix.Replace("'", "''") + "%'";
			return cond;
		}
	}
}
