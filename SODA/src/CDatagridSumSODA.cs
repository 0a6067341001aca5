/*
 * Sums one DataGridView column, chosen by index ColName, over every row, converting each cell with
 * Tools.ConvToDecimal3.
 */
using TelneRo;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SODA
{
    class CDatagridSumSODA
    {
        public static decimal Calculate3(DataGridView DGV, List<string> ListCol, int ColName)
        {
            decimal rows = DGV.Rows.Count;
            // An empty grid skips the loop and returns 0.
            decimal howMuch = 0;

            for (int i = 0; i < rows; i++)
            {
                decimal Total = Tools.ConvToDecimal3(DGV.Rows[i].Cells[ColName].Value);
                howMuch += Total;
            }

            return howMuch;
        }
    }
}
