using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	/// <summary>
	/// Rules of the stock dialogs: lot choice on an output, serial numbers on an input, place
	/// choice on a withdrawal (against the local MariaDB).
	/// </summary>
	public class DialogsTests
	{
		[Fact]
		public void LotOutput_TakesLotsInOrderAndRefusesWrongChoices()
		{
			List<decimal> lots = new List<decimal> { 3, 4, 10 };
			Assert.Equal(new List<decimal> { 3, 2, 0 }, F_LotOutput.Distribute(lots, 5));
			Assert.Null(F_LotOutput.CheckChoice(lots, new List<decimal> { 1, 4, 0 }, 5));
			Assert.NotNull(F_LotOutput.CheckChoice(lots, new List<decimal> { 3, 1, 0 }, 5));
			Assert.NotNull(F_LotOutput.CheckChoice(lots, new List<decimal> { 5, 0, 0 }, 5));
		}

		[Fact]
		public void SerialInput_RefusesEmptyRepeatedAndExtraNumbers()
		{
			List<string> entered = new List<string> { "SN1" };
			Assert.Null(F_SerialInput.CheckSerial(entered, "SN2", 2));
			Assert.NotNull(F_SerialInput.CheckSerial(entered, " ", 2));
			Assert.NotNull(F_SerialInput.CheckSerial(entered, "SN1", 2));
			Assert.NotNull(F_SerialInput.CheckSerial(entered, "SN2", 1));
		}

		[Fact]
		public void SelectPlace_TakesTheQuantityFromThePlacesOfTheProduct()
		{
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			string tag = "DL" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			Assert.Equal(0, gsm.Open());
			gsm.NonQuery("INSERT INTO t_places (Reference, Emplacement, Quantite) VALUES ('" + tag + "', 'A1', 3), ('" + tag + "', 'B2', 4)");
			gsm.Close();
			try
			{
				F_SelectPlace f = new F_SelectPlace();
				f.Set(gsm, new CProduct { Reference = tag }, 5);
				f.Show();
				Button ok = f.Controls.OfType<Button>().First(b => b.Text == "OK");
				ok.PerformClick();
				f.Close();
				List<CSelectPlace> result = f.GetResult().OrderBy(p => p.emplacement).ToList();
				Assert.Equal(2, result.Count);
				Assert.Equal(new[] { "A1", "B2" }, result.Select(p => p.emplacement));
				Assert.Equal(new decimal[] { 3, 2 }, result.Select(p => p.qty));
			}
			finally
			{
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_places WHERE Reference = '" + tag + "'");
				gsm.Close();
			}
		}

		[Fact]
		public void SubLots_KeepOneQuantityPerLotAndSubStock()
		{
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			CLot lot = new CLot { Id = new Random().Next(1000000, 2000000), Reference = "SL", Qty = 5 };
			try
			{
				Assert.Equal(0, gsm.InsertSubLot(lot, 0, "place"));
				lot.Qty = 7;
				Assert.Equal(0, gsm.InsertSubLot(lot, 1, "place"));
				Assert.Equal(0, gsm.UpdateSubLotsQuantity(lot.Id, 5 + 3, 0));
				Assert.Equal(8, gsm.GetSubLotsQuantity(gsm.GetSubLotID(lot.Id, 0)));
				Assert.Equal(7, gsm.GetSubLotsQuantity(gsm.GetSubLotID(lot.Id, 1)));
				Assert.Equal(0, gsm.GetSubLotID(lot.Id, 2));
			}
			finally
			{
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_sublots WHERE Lot_Id = " + lot.Id);
				gsm.Close();
			}
		}

		/// <summary>F_BarCode with its input box reachable: a scan followed by Enter.</summary>
		class ScanForm : F_BarCode
		{
			public void Scan(string Code) { textBoxInput.Text = Code; InputKeyPressed(); }
			public void ScanOut(string Code) { textBoxOutput.Text = Code; OutputKeyPressed(); }
			public void ScanOut(string Code, string Qty) { ScanOut(Code); textBoxQty.Text = Qty; Save(); }
		}

		// A scanner test's own GSM.ini (the local base and Settings) and product of 10 named Tag; EndScan undoes both.
		static LibGSM BeginScan(string Tag, params string[] Settings)
		{
			File.WriteAllLines(ScanIni(Tag), new[] { "[DIVERS]", "CONNECTION=Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4" }.Concat(Settings));
			Assert.Equal(0, CConfig.Open(ScanIni(Tag)));
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			Assert.Equal(0, gsm.InsertProduct(new CProduct { Reference = Tag, Famille = Tag, Designation = Tag, Quantite = 10 }));
			return gsm;
		}

		static string ScanIni(string Tag) { return Path.Combine(Path.GetTempPath(), Tag + ".ini"); }

		static void EndScan(LibGSM gsm, string Tag)
		{
			gsm.Open();
			foreach (string table in new[] { "t_produits", "t_journal", "t_lots" })
				gsm.NonQuery("DELETE FROM " + table + " WHERE Reference = '" + Tag + "'");
			gsm.Close();
			File.Delete(ScanIni(Tag));
			CConfig.Open(LocalBase.Ini());
		}

		[Fact]
		public void BarCodeEntry_OneScanOfALotProductMovesTheStockOnce()
		{
			string tag = "DLG" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = BeginScan(tag, "LOT=1", "CodeBarre=2", "[LOTS]", "FAMILIES=" + tag);
			// The lot dialog opened by the scan: one lot for the whole quantity, then OK.
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				LotInputForm lf = Application.OpenForms.OfType<LotInputForm>().FirstOrDefault();
				if (lf == null) return;
				t.Stop();
				lf.Controls.Find("textBoxName", true)[0].Text = tag;
				((Button)lf.Controls.Find("buttonAdd", true)[0]).PerformClick();
				((Button)lf.Controls.Find("buttonOK", true)[0]).PerformClick();
			};
			try
			{
				ScanForm f = new ScanForm();
				f.Init(gsm);
				f.Show();
				t.Start();
				f.Scan(tag);
				f.Close();
				gsm.Open();
				Assert.Equal(11, gsm.GetProductQuantity(tag));
				Assert.Equal(1, Tools.ConvToInt(gsm.GetValue("SELECT COUNT(*) FROM t_journal WHERE Reference = '" + tag + "' AND Type = 'Entree'")));
			}
			finally
			{
				t.Dispose();
				EndScan(gsm, tag);
			}
		}

		[Fact]
		public void BarCodeExit_LowersTheLotChosenInsteadOfMakingANewOne()
		{
			string tag = "DLG" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = BeginScan(tag, "LOT=1", "CodeBarre=2", "[LOTS]", "FAMILIES=" + tag);
			gsm.Open();
			CProduct prod = gsm.GetProductByReference(tag);
			CLot older = new CLot { Reference = tag, Prod_Id = prod.Id, Nom = tag + "A", Qty = 3, Dlc = DateTime.Today };
			CLot other = new CLot { Reference = tag, Prod_Id = prod.Id, Nom = tag + "B", Qty = 7, Dlc = DateTime.Today.AddDays(30) };
			Assert.Equal(0, gsm.InsertLot(older));
			Assert.Equal(0, gsm.InsertLot(other));
			gsm.Close();
			// The lot asked by the scan: the second lot rather than the older one, then OK.
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				Form lf = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f is F_LotOutput || f is LotInputForm);
				if (lf == null) return;
				t.Stop();
				DataGridView dgv = lf.Controls.OfType<DataGridView>().FirstOrDefault();
				if (lf is F_LotOutput)
				{
					dgv.Rows[0].Cells["out"].Value = 0m;
					dgv.Rows[1].Cells["out"].Value = 1m;
				}
				else
				{
					lf.Controls.Find("textBoxName", true)[0].Text = other.Nom;
					((Button)lf.Controls.Find("buttonAdd", true)[0]).PerformClick();
				}
				lf.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
			};
			try
			{
				ScanForm f = new ScanForm();
				f.Init(gsm);
				f.Show();
				t.Start();
				f.ScanOut(tag);
				f.Close();
				gsm.Open();
				Assert.Equal(9, gsm.GetProductQuantity(tag));
				Assert.Equal(3m, gsm.GetLotById(older.Id).Qty);
				Assert.Equal(6m, gsm.GetLotById(other.Id).Qty);
				Assert.Equal(2, Tools.ConvToInt(gsm.GetValue("SELECT COUNT(*) FROM t_lots WHERE Reference = '" + tag + "'")));
				Assert.Equal(1, Tools.ConvToInt(gsm.GetValue("SELECT COUNT(*) FROM t_journal WHERE Reference = '" + tag + "' AND Type = 'Sortie'")));
			}
			finally
			{
				t.Dispose();
				EndScan(gsm, tag);
			}
		}

		[Fact]
		public void BarCodeExitWithAQuantityIsLoggedAsAnOutput()
		{
			string tag = "DLG" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = BeginScan(tag, "CodeBarre=4");
			try
			{
				ScanForm f = new ScanForm();
				f.Init(gsm);
				f.Show();
				f.ScanOut(tag, "5");
				f.Close();
				gsm.Open();
				Assert.Equal(5, gsm.GetProductQuantity(tag));
				Assert.Equal(-5m, Tools.ConvToDecimal3(gsm.GetValue("SELECT Mouvement FROM t_journal WHERE Reference = '" + tag + "' AND Type = 'Sortie'")));
			}
			finally
			{
				EndScan(gsm, tag);
			}
		}

		// The batch screen (OPN reader) on the local base, the reader holding one Code; Inventory as from the inventory page.
		static F_Batch ShowBatch(string Code, bool Inventory)
		{
			Opticon.csp2.Packets.Clear();
			Opticon.csp2.Packets.Add(Code);
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			F_Batch f = new F_Batch();
			f.SetBase(gsm);
			f.SetOPN(true);
			if (Inventory) f.SetInventory();
			f.Show();
			return f;
		}

		[Fact]
		public void BatchInventory_ReadsTheScannerIntoItsShorterGrid()
		{
			// IXA-05: the inventory batch grid has 4 columns; a scanned code gives one row there
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			try
			{
				F_Batch f = ShowBatch("IXAT-UNKNOWN", true);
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

		[Fact]
		public void BatchCheck_EvraviaOpensTheCorrectionOfALineInError()
		{
			// IXA F_Batch "Vérification" (EVRAVIA): the batch screen loads with its check button,
			// which opens F_ModifBatch on the line in error (other dialogs on the way are closed)
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			CConfig.Custom = CConfig.OEM.EVRAVIA_109;
			CConfig.ErrorOnBatch = 1;
			int corrections = 0;
			Timer closer = new Timer { Interval = 200 };
			closer.Tick += (s, e) =>
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(x => !(x is F_Batch)).ToList())
				{
					if (open is F_ModifBatch)
					{
						corrections++;
						open.Controls.OfType<Button>().First(b => b.Text == "Annuler").PerformClick();
					}
					else open.Close();
				}
			};
			closer.Start();
			try
			{
				F_Batch f = ShowBatch("DLGT-UNKNOWN", false);
				Button check = f.Controls.OfType<Button>().First(b => b.Text == "Modifier");
				DataGridView grid = f.Controls.OfType<DataGridView>().First();
				grid.ClearSelection();
				int row = grid.Rows.Add();
				grid.Rows[row].Cells[1].Value = "DLGT-UNKNOWN";
				grid.Rows[row].Cells[8].Value = "Inconnu";
				grid.CurrentCell = grid.Rows[row].Cells[1];
				grid.ClearSelection();
				grid.Rows[row].Selected = true;
				check.PerformClick();
				f.Close();
				Assert.Equal(1, corrections);
			}
			finally
			{
				closer.Stop();
				Opticon.csp2.Packets.Clear();
				CConfig.Open(LocalBase.Ini());
			}
		}
	}
}
