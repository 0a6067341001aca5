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
	}
}
