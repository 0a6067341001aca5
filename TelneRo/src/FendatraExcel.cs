using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace TelneRo
{
	/// <summary>
	/// Writes a DataTable as a sheet of an Excel file, described as SQL for a table of the workbook:
	/// CREATE TABLE name (...) gives the sheet, the INSERT column list the header, DROP TABLE the
	/// sheet replaced, and one letter per column the type (i int, f number, d date, s text).
	/// The workbook is written by ClosedXML (xlsx content, whatever the file extension).
	/// </summary>
	public class FendatraExcel
	{
		public string ErrorMsg = "";
		bool m_Coma = false;

		/// <summary>
		/// Numbers given as text use the decimal comma.
		/// </summary>
		public void UseSeparatorComa()
		{
			m_Coma = true;
		}

		/// <summary>
		/// Save dialog for an Excel file starting in Dir; Dir gets the chosen file. 0 ok, 1 cancelled.
		/// </summary>
		public int Browse(SaveFileDialog dlg, ref string Dir)
		{
			dlg.InitialDirectory = Path.GetFullPath(Dir);
			dlg.Filter = "Excel (.xls)|*.xls";
			if (dlg.ShowDialog() != DialogResult.OK) return 1;
			Dir = dlg.FileName;
			return 0;
		}

		/// <summary>
		/// 0 ok, 1 error (ErrorMsg).
		/// </summary>
		public int ExportTable(string FileName, string sCreate, string sInsert, string sDrop, string sFormat, DataTable Table)
		{
			try {
				string sheet = Words(sCreate)[2];
				string dropped = Words(sDrop)[2];
				List<string> cols = Columns(sInsert);
				XLWorkbook wb = File.Exists(FileName) ? new XLWorkbook(new MemoryStream(File.ReadAllBytes(FileName))) : new XLWorkbook();
				if (wb.Worksheets.Contains(dropped)) wb.Worksheet(dropped).Delete();
				IXLWorksheet ws = wb.Worksheets.Add(sheet);
				for (int c = 0; c < cols.Count; c++) ws.Cell(1, c + 1).Value = cols[c];
				int r = 2;
				foreach (DataRow row in Table.Rows) {
					for (int c = 0; c < cols.Count && c < sFormat.Length; c++)
						ws.Cell(r, c + 1).Value = CellValue(row[c], sFormat[c]);
					r++;
				}
				using (FileStream fs = new FileStream(FileName, FileMode.Create)) wb.SaveAs(fs);
			}
			catch (Exception ex) {
				ErrorMsg = ex.Message;
				return 1;
			}
			return 0;
		}

		XLCellValue CellValue(object v, char format)
		{
			if (v == null || v == DBNull.Value) return Blank.Value;
			string s = v.ToString().Trim();
			switch (format) {
				case 'i': return Convert.ToInt64(v is string ? (object)s : v);
				case 'f':
					if (!(v is string)) return Convert.ToDouble(v);
					return double.Parse(m_Coma ? s.Replace(',', '.') : s, CultureInfo.InvariantCulture);
				case 'd': return v is DateTime ? (DateTime)v : DateTime.Parse(s, CultureInfo.GetCultureInfo("fr-FR"));
				default: return s;
			}
		}

		static string[] Words(string sql)
		{
			return sql.Replace("(", " (").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Names inside the first brackets of "INSERT INTO t (a, b, c) values (".
		/// </summary>
		static List<string> Columns(string sInsert)
		{
			int b = sInsert.IndexOf('(');
			string list = sInsert.Substring(b + 1, sInsert.IndexOf(')', b) - b - 1);
			List<string> l = new List<string>();
			foreach (string c in list.Split(',')) if (c.Trim() != "") l.Add(c.Trim());
			return l;
		}
	}
}
