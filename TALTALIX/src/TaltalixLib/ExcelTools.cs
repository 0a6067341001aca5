/*
 * Keeps a path and creates an Excel Application when constructed; ReadCell makes indices one-based
 * and returns an empty string.
 */
using Microsoft.Office.Interop.Excel;

namespace TaltalixLib
{
    class ExcelTools
    {

        string path = "";
        Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();

        public ExcelTools( string path, int Sheet)
        {   this.path = path;
        }
		public string ReadCell(int row, int col)
		{   row += 1;
			col += 1;
			return "";
		}
    }
}
