using System.Windows.Forms;

namespace TelneRo
{
	public static class Browse
	{
		/// <summary>
		/// Save dialog for an Excel file starting in Dir (FendatraExcel.Browse); 0 when a file is
		/// chosen (dlg.FileName), 1 when cancelled.
		/// </summary>
		public static int ExcelWrite(SaveFileDialog dlg, string Dir)
		{
			return new FendatraExcel().Browse(dlg, ref Dir);
		}

		/// <summary>
		/// Open dialog for a CSV file; Dir is the start folder with its mask (".\\*.csv"). 0 when a
		/// file is chosen (dlg.FileName), 1 when cancelled.
		/// </summary>
		public static int CSVRead(OpenFileDialog dlg, string Dir)
		{
			string file = FendatraFile.BrowseOpen(dlg, "CSV (*.csv)|*.csv|*.*|*.*", System.IO.Path.GetDirectoryName(Dir));
			return file == null ? 1 : 0;
		}
	}
}
