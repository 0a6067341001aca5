using System.Linq;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	/// <summary>Jobs of the batch screen run from the inventory page (IXA-05).</summary>
	public class IxaTests
	{
		[Fact]
		public void BatchInventory_ReadsTheScannerIntoItsShorterGrid()
		{
			// IXA-05: the inventory batch grid has 4 columns; a scanned code gives one row there
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			Opticon.csp2.Packets.Clear();
			Opticon.csp2.Packets.Add("IXAT-UNKNOWN");
			try
			{
				LibGSM gsm = new LibGSM();
				gsm.SetDefaultConnection();
				F_Batch f = new F_Batch();
				f.SetBase(gsm);
				f.SetOPN(true);
				f.SetInventory();
				f.Show();
				DataGridView grid = f.Controls.OfType<DataGridView>().First();
				int columns = grid.ColumnCount;
				object code = grid.Rows[0].Cells[1].Value;
				f.Close();
				Assert.Equal(4, columns);
				Assert.Equal("IXAT-UNKNOWN", code);
			}
			finally
			{
				Opticon.csp2.Packets.Clear();
			}
		}
	}
}
