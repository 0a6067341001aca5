using System.Collections.Generic;
using ZentaLin;

namespace TelneRo
{
	/// <summary>
	/// FendatraSelectCombo.Set called with an SQL SELECT (IxroZa ExpeRecepPrintClass, Specifique_EVRAVIA,
	/// Specifique_SELRODEX): the dialog lives in TelneRo.dll, below the database layer, so this form of
	/// Set stands here. The combo lists the query's first column, read on the default connection.
	/// </summary>
	public static class FendatraSelectComboSql
	{
		public static void Set(this FendatraSelectCombo f, string Sql, string question, string title = "Sélection")
		{
			LibSQL db = new LibSQL();
			List<string> list = db.ExecReadStringColumn(Sql);
			if (list == null) { db.Error(); list = new List<string>(); }
			f.Set(list, question, title);
		}
	}
}
