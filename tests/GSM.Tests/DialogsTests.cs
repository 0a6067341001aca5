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

		[Fact]
		public void BarCodeEntry_UnknownCodeAnsweredYesToTheCancelQuestionIsCreated()
		{
			// CREATE_BARCODE=5 asks Oui/Non/Annuler for an unknown code: Oui creates the reference
			string tag = "DLG" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = BeginScan(tag, "CREATE_BARCODE=5");
			gsm.Open();
			gsm.NonQuery("DELETE FROM t_produits WHERE Reference = '" + tag + "'");
			gsm.Close();
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				foreach (Form w in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !(x is ScanForm)).ToList())
					if (w.GetType().Name == "MessageBoxForm") w.DialogResult = DialogResult.Yes; else w.Close();
			};
			t.Start();
			try
			{
				ScanForm f = new ScanForm();
				f.Init(gsm);
				f.Show();
				f.Scan(tag);
				f.Close();
				gsm.Open();
				Assert.NotNull(gsm.GetProductByReference(tag));
			}
			finally
			{
				t.Dispose();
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
			// the inventory batch grid has 4 columns; a scanned code gives one row there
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
			// While a modal step runs, Act sees each other open window; message boxes and print previews are closed.
		static Timer Answer(Action<Form> Act)
		{
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name == "MessageBoxForm" || f is PrintPreviewDialog) f.Close();
					else Act(f);
			};
			t.Start();
			return t;
		}

		// A product named Tag in the base of GSM.ini; Clean removes it with its movements and places.
		static int Product(LibGSM gsm, string Tag)
		{
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			CConfig.Nogo = false;
			gsm.SetDefaultConnection();
			Assert.Equal(0, gsm.InsertProduct(new CProduct { Reference = Tag, Famille = "F" + Tag, Designation = Tag, Quantite = 10 }));
			gsm.Open();
			int id = gsm.GetProductByReference(Tag).Id;
			gsm.Close();
			return id;
		}

		static void Clean(LibGSM gsm, string Tag)
		{
			gsm.Open();
			foreach (string table in new[] { "t_produits", "t_journal", "t_places" })
				gsm.NonQuery("DELETE FROM " + table + " WHERE Reference = '" + Tag + "'");
			gsm.Close();
			CConfig.Open(LocalBase.Ini());
		}

		[Fact]
		public void Batch_SortiesMakesTheSelectedReadRowAnOutput()
		{
			// every read row says "Entree"; Sorties on the selected row turns it into "Sortie"
			string tag = "DLB" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			Timer t = Answer(f => { });
			try
			{
				F_Batch f = ShowBatch(tag, false);
				DataGridView grid = f.Controls.OfType<DataGridView>().First();
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				((Button)f.Controls.Find("buttonOut2001", true)[0]).PerformClick();
				object op = grid.Rows[0].Cells[0].Value;
				f.Close();
				Assert.Equal("Sortie", op);
			}
			finally
			{
				t.Dispose();
				Opticon.csp2.Packets.Clear();
				Clean(gsm, tag);
			}
		}

		// With [DIVERS] Fifo=1: an output of 5 takes a FIFO line of 2 at 3 and the other 3 at the product's PUA 1,75;
		// on a base without t_fifo the whole output keeps that PUA.
		[Theory]
		[InlineData(true, 2.25)]
		[InlineData(false, 1.75)]
		public void Batch_FifoOutput_ValuesWhatNoFifoLineCoversAtTheProductPua(bool FifoLine, double Pua)
		{
			string tag = "DLF" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			gsm.Open();
			gsm.NonQuery("UPDATE t_produits SET PUA = 1.75 WHERE Reference = '" + tag + "'");
			if (FifoLine) gsm.FifoWrite(tag, 2, 3); else gsm.DropTable("t_fifo");
			gsm.Close();
			CConfig.Fifo = 1;
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList()) f.DialogResult = DialogResult.Yes; };
			t.Start();
			try
			{
				F_Batch f = ShowBatch(tag, false);
				DataGridView grid = f.Controls.OfType<DataGridView>().First();
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				((Button)f.Controls.Find("buttonOut2001", true)[0]).PerformClick();
				grid.Rows[0].Cells["Quantité"].Value = "5";
				grid.Rows[0].Cells["Affaire"].Value = "AFF";
				((Button)f.Controls.Find("buttonSave", true)[0]).PerformClick();
				f.Dispose();
				gsm.Open();
				CProduct p = gsm.GetProductByReference(tag);
				gsm.Close();
				Assert.Equal(5, p.Quantite);
				Assert.Equal(Pua, (double)p.PUA);
			}
			finally
			{
				t.Dispose();
				Opticon.csp2.Packets.Clear();
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_fifo WHERE Reference = '" + tag + "'");
				gsm.Close();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void BarCodeUnknown_AddedToAReferenceIsBookedOnIt()
		{
			// an unknown code offers Créer / Ajouter / Ignorer; "Ajouter" makes it the Ref2 of a product and books the scan there
			string tag = "DLG" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = BeginScan(tag, "CodeBarre=2", "FOURNISSEURS_MULTIPLES=1");
			Timer t = Answer(f =>
			{
				if (f is FendatraSelectForm && f.Visible)
				{
					foreach (CheckBox c in f.Controls.OfType<CheckBox>()) c.Checked = c.Text == "Ajouter à une référence";
					((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
				}
				if (f is FendatraMessageForm && f.Visible)
				{
					f.Controls.Find("textBox1", true)[0].Text = tag;
					((Button)f.Controls.Find("buttonYes", true)[0]).PerformClick();
				}
			});
			try
			{
				ScanForm f = new ScanForm();
				f.Init(gsm);
				f.Show();
				f.Scan(tag + "B");
				f.Close();
				gsm.Open();
				CProduct p = gsm.GetProductByReference(tag);
				Assert.Equal(tag + "B", p.Ref[0]);
				Assert.Equal(11, p.Quantite);
			}
			finally
			{
				t.Dispose();
				EndScan(gsm, tag);
			}
		}

		[Fact]
		public void ReceptionLorvivel_PutsTheQuantityOnceInTheChosenDrawer()
		{
			// Ajouter then Enregistrer add the received quantity once to t_places, at the drawer chosen
			string tag = "DLR" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			int id = Product(gsm, tag);
			CConfig.Placement = CConfig.Placements.Lorvivel_12;
			Timer t = Answer(f => { });
			try
			{
				F_Reception r = new F_Reception();
				r.SetData(id);
				r.Show();
				Control drawer = r.userControlProperties1.Controls.Find("uc_PlacementLorviVel", true)[0];
				drawer.Controls.Find("comboBox0", true)[0].Text = "Tiroir_02";
				drawer.Controls.Find("comboBox1", true)[0].Text = "05";
				r.userControlProperties1.SetQty("5");
				r.userControlProperties1.SetClient(tag);
				r.userControlProperties1.SetProject(tag);
				r.buttonAddClick();
				r.buttonSaveClick();
				r.Close();
				gsm.Open();
				Assert.Equal("Tiroir_02_05;5", string.Join("|", gsm.ExecuteReader("SELECT CONCAT(Emplacement, ';', Quantite) FROM t_places WHERE Reference = '" + tag + "'")));
				Assert.Equal(15, gsm.GetProductQuantity(tag));
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void Reception_EachLineKeepsItsOwnClient()
		{
			// two lines added for two clients are booked each with its own client
			string tag = "DLC" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			int id = Product(gsm, tag);
			Timer t = Answer(f => { });
			try
			{
				F_Reception r = new F_Reception();
				r.Show();
				foreach (string c in new[] { "A", "B" })
				{
					r.SetData(id);
					r.userControlProperties1.SetQty("1");
					r.userControlProperties1.SetClient(tag + c);
					r.userControlProperties1.SetProject(tag);
					r.buttonAddClick();
				}
				r.buttonSaveClick();
				r.Dispose();
				gsm.Open();
				Assert.Equal(tag + "A|" + tag + "B", string.Join("|", gsm.ExecuteReader("SELECT Client FROM t_journal WHERE Reference = '" + tag + "' ORDER BY ID")));
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void ReceptionPallet_AsksTheLabelsOfTheOnlyLine()
		{
			// pallet mode (no new-row line in the grid) with [Etiquette] PrintRecep=2: Enregistrer asks the label count of the line added
			string tag = "DLQ" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			int id = Product(gsm, tag);
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), tag)).FullName, cwd = Environment.CurrentDirectory;
			File.WriteAllText(Path.Combine(dir, "GSM.ini"), File.ReadAllText(LocalBase.Ini()).Replace("[ETIQUETTE]", "[ETIQUETTE]\nPrintRecep=2"));
			CConfig.Pallet = 1;
			int asked = 0;
			Timer t = Answer(f => { if (f is FendatraMessageForm && f.Visible) { asked++; f.Close(); } });
			try
			{
				F_Reception r = new F_Reception();
				r.SetData(id);
				r.Show();
				r.userControlProperties1.SetQty("2");
				r.userControlProperties1.SetClient(tag);
				r.userControlProperties1.SetProject(tag);
				r.buttonAddClick();
				Environment.CurrentDirectory = dir;
				r.buttonSaveClick();
				r.Dispose();
				Assert.Equal(1, asked);
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
				t.Dispose();
				FenviRia.CConfBC.Open("GSM.ini");
				Directory.Delete(dir, true);
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void BatchCorrection_TheReferenceChosenInTheListCorrectsTheLine()
		{
			// F_ModifBatch (EVRAVIA): Enter in Référence lists the products like the text typed; the one chosen replaces the unknown reference
			string tag = "DLM" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			gsm.Open();
			gsm.NonQuery("UPDATE t_produits SET Ref2 = 'R" + tag + "', Fournisseur = 'S" + tag + "' WHERE Reference = '" + tag + "'");
			gsm.Close();
			CConfig.Custom = CConfig.OEM.EVRAVIA_109;
			DataGridView grid = new DataGridView { ColumnCount = 9 };
			grid.Rows.Add("Entree", "X" + tag, "???", 2, "", "", "", "P1", "Le produit n'existe pas");
			Timer t = Answer(f =>
			{
				if (!(f is F_CustomSelect) || !f.Visible) return;
				f.Controls.Find("panel1", true)[0].Controls.OfType<RadioButton>().First().Checked = true;
				f.Controls.OfType<Button>().First().PerformClick();
			});
			try
			{
				F_ModifBatch m = new F_ModifBatch();
				m.Set(gsm);
				m.SetDGVRow(grid.Rows[0]);
				m.Show();
				ComboBox reference = (ComboBox)m.Controls.Find("comboBoxReference", true)[0];
				reference.Text = "R" + tag;
				typeof(F_ModifBatch).GetMethod("comboBoxReference_KeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(m, new object[] { reference, new KeyPressEventArgs('\r') });
				string chosen = reference.Text;
				m.Dispose();
				Assert.Equal(tag, chosen);
			}
			finally
			{
				t.Dispose();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void MultipleOutput_BooksOneOutputForEachCustomerListed()
		{
			// customers added with S on the clients page each get the listed lines, not the client typed
			string tag = "DLE" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			int id = Product(gsm, tag);
			Timer t = Answer(f => { });
			try
			{
				// Shown as the Produits page shows it (modal: each pass's Close only hides it)
				F_Expedition e = new F_Expedition();
				e.SetData(id);
				e.Shown += (s, a) =>
				{
					e.userControlProperties1.SetQty("1");
					e.userControlProperties1.SetClient("typed");
					e.userControlProperties1.SetProject(tag);
					e.buttonAddClick();
					F_Expedition.m_LstCustom.AddRange(new[] { tag + "A", tag + "B" });
					e.buttonSaveClick();
					e.Close();
				};
				e.ShowDialog();
				e.Dispose();
				gsm.Open();
				Assert.Equal(tag + "A|" + tag + "B", string.Join("|", gsm.ExecuteReader("SELECT Client FROM t_journal WHERE Reference = '" + tag + "' AND Type = 'Sortie' ORDER BY ID")));
				Assert.Equal(8, gsm.GetProductQuantity(tag));
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				F_Expedition.m_LstCustom.Clear();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void ExpeditionTaldero_ListsTheAllocationTakenOnce()
		{
			// Custom=3 with lots: Ajouter lists once the allocation picked in the lot choice
			string tag = "DLT" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			int id = Product(gsm, tag);
			gsm.Open();
			gsm.NonQuery("INSERT INTO t_affaires (Societe) VALUES ('" + tag + "')");
			gsm.NonQuery("INSERT INTO t_lots (Nom, Reference, prod_Id, Qty, Dlc) VALUES ('L" + tag + "', '" + tag + "', " + id + ", 5, '2030-01-01')");
			gsm.NonQuery("INSERT INTO t_affectations (Prod_id, Lot_Id, Proj_id, Qty) SELECT " + id + ", MAX(l.ID), MAX(a.ID), 5 FROM t_lots l, t_affaires a WHERE l.Reference = '" + tag + "' AND a.Societe = '" + tag + "'");
			gsm.Close();
			CConfig.Custom = CConfig.OEM.TALDERO;
			CConfig.Lot = CConfig.TypLot._1;
			Timer t = Answer(f => { if (f is F_LotOutput && f.Visible) f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(); });
			try
			{
				F_Expedition e = new F_Expedition();
				e.SetData(id);
				e.Show();
				e.userControlProperties1.SetQty("2");
				e.userControlProperties1.SetClient(tag);
				e.userControlProperties1.SetProject(tag);
				e.buttonAddClick();
				int lines = e.Controls.OfType<ListBox>().First().Items.Count;
				e.Dispose();
				Assert.Equal(1, lines);
			}
			finally
			{
				t.Dispose();
				gsm.Open();
				foreach (string table in new[] { "t_affectations WHERE Prod_id = " + id, "t_lots WHERE Reference = '" + tag + "'", "t_affaires WHERE Societe = '" + tag + "'" })
					gsm.NonQuery("DELETE FROM " + table);
				gsm.Close();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void ProductsEntry_OpensTheReceptionWithItsChoiceLists()
		{
			// "Entrée" of the Produits page opens the reception on the selected product, its lists filled
			string tag = "DLP" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			Form window = new Form();
			string families = null;
			Timer t = Answer(f =>
			{
				if (!(f is F_Reception) || !f.Visible) return;
				families = string.Join("|", ((ComboBox)((F_Reception)f).userControlProperties1.Controls.Find("comboBoxFamily", true)[0].Controls.Find("comboBox", true)[0]).Items.Cast<object>());
				f.Close();
			});
			try
			{
				UC_Products uc = LocalBase.Show(window, new UC_Products());
				uc.RefreshFromDB("SELECT * FROM t_produits WHERE reference = '" + tag + "'");
				((DataGridView)uc.Controls.Find("DGV1", true)[0]).Rows[0].Selected = true;
				typeof(UC_Products).GetMethod("ButtonInput", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, new object[] { false });
				Assert.Contains("F" + tag, families);
			}
			finally
			{
				t.Dispose();
				window.Close();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void ReceptionRowCol_ShowsTheRowAndLetterPicker()
		{
			// with Emplacement=2 the row/letter picker read by GetPlacement is shown, in input mode
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			CConfig.Nogo = false;
			CConfig.Placement = CConfig.Placements.RowCol2;
			try
			{
				F_Reception r = new F_Reception();
				r.Show();
				Application.DoEvents();
				Control picker = r.userControlProperties1.Controls.Find("uc_PlacementRowCol", true)[0];
				ComboBox row = (ComboBox)picker.Controls.Find("comboBoxRow", true)[0];
				bool shown = picker.Visible && row.Visible;
				int rows = row.Items.Count;
				r.Close();
				Assert.True(shown);
				Assert.Equal(7, rows);
			}
			finally { CConfig.Open(LocalBase.Ini()); }
		}

		[Fact]
		public void InventoryBatch_ReadsTheOpnReaderOfGsmIni()
		{
			// the inventory page's "Batch" uses the OPN2001 reader set in GSM.ini
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			Assert.NotNull(CConfig.GetValue("BATCH_OPN2001_01", "COMPORT"));
			Opticon.csp2.Packets.Clear();
			Opticon.csp2.Packets.Add("OPN-32");
			Form window = new Form();
			object code = null;
			Timer t = Answer(f =>
			{
				if (!(f is F_Batch) || !f.Visible) return;
				code = f.Controls.OfType<DataGridView>().First().Rows[0].Cells[1].Value;
				f.Close();
			});
			try
			{
				UC_Inventory uc = LocalBase.Show(window, new UC_Inventory());
				typeof(UC_Inventory).GetMethod("buttonBatch_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, new object[] { null, EventArgs.Empty });
				Assert.Equal("OPN-32", code);
			}
			finally
			{
				t.Dispose();
				window.Close();
				Opticon.csp2.Packets.Clear();
			}
		}

		[Fact]
		public void ProjectLabels_ListNumbersThePickedProject()
		{
			// the project picker of Ctrl+"Générer liste" fills Web and Sigle from the project; the list numbers its labels
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			string tag = "DLL" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			gsm.Open();
			gsm.NonQuery("INSERT INTO t_affaires (Societe, Web, Sigle) VALUES ('" + tag + "', 'w" + tag + "', 's" + tag + "')");
			gsm.Close();
			Form window = new Form();
			Timer t = Answer(f => { });
			try
			{
				UC_BarCode2 uc = LocalBase.Show(window, new UC_BarCode2());
				UC_BarCode.m_EtiquetteSelected = "Affaires";
				UC_EditLabel2 picker = (UC_EditLabel2)uc.Controls.Find("uC_EditLabel2", true)[0];
				picker.Visible = true;
				picker.LoadCombos3();
				ComboBox project = (ComboBox)picker.Controls.Find("comboBoxAffaire", true)[0];
				project.SelectedIndex = project.Items.IndexOf(tag);
				ComboBox sigle = (ComboBox)picker.Controls.Find("comboBoxSigle", true)[0];
				sigle.SelectedIndex = 0;
				uc.Controls.Find("textBoxQty", true)[0].Text = "2";
				typeof(UC_BarCode2).GetMethod("GenerateProjectsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, null);
				Assert.Equal(new[] { "s" + tag + ";w" + tag + ";" + tag + "0;", "s" + tag + ";w" + tag + ";" + tag + "1;" }, File.ReadAllLines("SpecialLabels.csv"));
			}
			finally
			{
				t.Dispose();
				window.Close();
				File.Delete("SpecialLabels.csv");
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_affaires WHERE Societe = '" + tag + "'");
				gsm.Close();
			}
		}

		[Fact]
		public void EanCodes_HeaderNotEightDigits_LeavesTheReferences()
		{
			// "Codes EAN" with an EAN_HEADER that is not 8 digits warns and rewrites no reference
			string tag = "DLN" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			string header = FenviRia.CConfBC.m_EAN_Header;
			Form window = new Form();
			Timer t = Answer(f => { });
			try
			{
				UC_BarCode2 uc = LocalBase.Show(window, new UC_BarCode2());
				FenviRia.CConfBC.m_EAN_Header = "3700839";
				typeof(UC_BarCode).GetMethod("buttonEAN_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, new object[] { null, EventArgs.Empty });
				gsm.Open();
				Assert.NotNull(gsm.GetProductByReference(tag));
				gsm.Close();
			}
			finally
			{
				FenviRia.CConfBC.m_EAN_Header = header;
				t.Dispose();
				window.Close();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void LotLabel_CarriesTheLotOfTheChosenReference()
		{
			// with lots, the label of a reference whose designation differs carries the chosen lot
			string tag = "DLO" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			int id = Product(gsm, tag);
			gsm.Open();
			gsm.NonQuery("UPDATE t_produits SET Designation = 'd" + tag + "' WHERE ID = " + id);
			gsm.NonQuery("INSERT INTO t_lots (Nom, Reference, prod_Id, Qty, Dlc) VALUES ('L" + tag + "', '" + tag + "', " + id + ", 5, '2030-01-01')");
			gsm.Close();
			Form window = new Form();
			Timer t = Answer(f => { });
			try
			{
				UC_EditLabel0 uc = LocalBase.Show(window, new UC_EditLabel0());
				CConfig.Lot = CConfig.TypLot._1;
				uc.Controls.Find("Reference", true)[0].Text = tag;
				uc.comboBoxLot.Text = "L" + tag;
				FenviRia.CLabel4 label = uc.GetLabel("");
				Assert.NotNull(label);
				Assert.Contains("L" + tag, label.line1 + label.line2 + label.line3 + label.line4 + label.line5 + label.line6);
			}
			finally
			{
				t.Dispose();
				window.Close();
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_lots WHERE Reference = '" + tag + "'");
				gsm.Close();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void Edi_RecordSavedTwiceThenSentFromTheTab_IsOneRecordWithItsSendDate()
		{
			// "Enregistrer" twice on a new message, then the EDI tab's send of the stored record
			string tag = "DLE" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
			LibGSM gsm = new LibGSM();
			gsm.SetDefaultConnection();
			gsm.Open();
			gsm.CreateTableIfNotExists("t_edi");
			gsm.Close();
			Timer t = Answer(f => { });
			int id = 0;
			try
			{
				F_EDI f = new F_EDI(gsm);
				f.Show();
				((DateTimePicker)f.Controls.Find("dateTimePickerReception", true)[0]).Checked = false;
				f.Controls.Find("textBoxFileName", true)[0].Text = tag;
				Button save = (Button)f.Controls.Find("buttonSave", true)[0];
				save.PerformClick();
				save.PerformClick();
				f.Close();
				gsm.Open();
				Assert.Equal(1, Convert.ToInt32(gsm.GetValue("SELECT COUNT(*) FROM t_edi WHERE name = '" + tag + "'")));
				id = Convert.ToInt32(gsm.GetValue("SELECT ID FROM t_edi WHERE name = '" + tag + "'"));
				CEdi edi = gsm.GetEdiById(id);
				gsm.Close();
				new F_EDI(gsm, edi).Send();
				gsm.Open();
				edi = gsm.GetEdiById(id);
				Assert.Equal(tag, edi.name);
				Assert.Equal(DateTime.Today, edi.emission.Date);
			}
			finally
			{
				t.Dispose();
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_edi WHERE name = '" + tag + "' OR ID = " + id);
				gsm.Close();
			}
		}

		// Consultations: a search text holding a wildcard or a bracket, as references do, filters the list
		[Fact]
		public void ConsultSearch_TakesWildcardsAndBracketsAsPlainText()
		{
			System.Data.DataTable table = new System.Data.DataTable();
			table.Columns.Add("Article");
			table.Rows.Add("AB*12");
			table.Rows.Add("X[1]");
			table.Rows.Add("CD-34");
			System.Data.DataView view = new System.Data.DataView(table);
			using (F_ConsultGE f = new F_ConsultGE())
			{
				typeof(F_ConsultGE).GetField("m_dtView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f, view);
				TextBox search = (TextBox)f.Controls.Find("textBoxSearch", true)[0];
				search.Text = "b*1";
				Assert.Equal(1, view.Count);
				search.Text = "[1]";
				Assert.Equal(1, view.Count);
			}
		}

		[Fact]
		public void BarCodeInventory_ARepeatedScanLogsTheUnitCounted()
		{
			// with Répéter checked, each scan on the inventory page counts one more and the logbook says +1
			string tag = "DLI" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = BeginScan(tag);
			try
			{
				ScanForm f = new ScanForm();
				f.m_Inventory = true;
				f.Init(gsm);
				f.Show();
				((CheckBox)typeof(F_BarcodeMother).GetField("checkBoxRepeat", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Checked = true;
				f.Scan(tag);
				f.Close();
				gsm.Open();
				Assert.Equal(1m, gsm.GetInventoryQty(tag));
				Assert.Equal(1m, Tools.ConvToDecimal3(gsm.GetValue("SELECT Mouvement FROM t_journal WHERE Reference = '" + tag + "' AND Type = 'INVENT'")));
			}
			finally
			{
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_inventaire WHERE Reference = '" + tag + "'");
				gsm.Close();
				EndScan(gsm, tag);
			}
		}

		[Fact]
		public void BatchCorrection_AMoveFromAPlaceHoldingEnoughIsAccepted()
		{
			// F_ModifBatch (EVRAVIA): a move of 2 from a place of the list holding 5 is added to the corrected lines
			string tag = "DLM" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			gsm.Open();
			gsm.NonQuery("INSERT INTO t_places (Reference, Emplacement, Quantite) VALUES ('" + tag + "', 'P" + tag + "', 5)");
			gsm.NonQuery("INSERT INTO t_custom_places (place, reference) VALUES ('P" + tag + "', 'C" + tag + "')");
			gsm.Close();
			CConfig.Custom = CConfig.OEM.EVRAVIA_109;
			DataGridView grid = new DataGridView { ColumnCount = 9 };
			grid.Rows.Add("Deplacement", tag, tag, 2, "", "", "", "P" + tag, "Il n'y a pas assez de quantité dans l'emplacement d'origine");
			Timer t = Answer(f => { });
			try
			{
				F_ModifBatch m = new F_ModifBatch();
				m.Set(gsm);
				m.SetDGVRow(grid.Rows[0]);
				m.Show();
				ComboBox place = (ComboBox)m.Controls.Find("comboBoxPlace", true)[0];
				Assert.Contains("P" + tag + " (5)", place.Items.Cast<string>());
				place.Text = "P" + tag + " (5)";
				typeof(F_ModifBatch).GetMethod("buttonValid_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(m, new object[] { null, EventArgs.Empty });
				DataGridView lines = (DataGridView)m.Controls.Find("dataGridView1", true)[0];
				object moved = lines.Rows[0].Cells["Emplacement"].Value;
				m.Dispose();
				Assert.Equal("P" + tag, moved);
			}
			finally
			{
				t.Dispose();
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_custom_places WHERE reference = 'C" + tag + "'");
				gsm.Close();
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void BatchReader_BelvofenLineWithoutItsSixthColumnIsLoggedWithItsOrder()
		{
			// Produits > Batch reads a Belvofen file of five columns with [JOURNAL] OPTION=1: the order goes to User1
			string tag = "DLV" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			CConfig.LogbookColumns = 1;
			string file = Path.Combine(Path.GetTempPath(), tag + ".csv");
			File.WriteAllLines(file, new[] { "Operation;Reference;Quantite;Affaire;Commande;Belvofen", "I;" + tag + ";3;AFF;CMD" });
			Timer t = Answer(f => { });
			try
			{
				CImportVellarix.Set(gsm);
				Assert.Equal(0, CImportVellarix.InputVellarix(file));
				gsm.Open();
				Assert.Equal("CMD", gsm.GetValue("SELECT User1 FROM t_journal WHERE Reference = '" + tag + "'"));
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				File.Delete(file);
				File.Delete(file.Replace(".csv", "_LOG.txt"));
				Clean(gsm, tag);
			}
		}

		[Theory]
		[InlineData("Operation;Reference;Quantite")]                  // no project nor place column
		[InlineData("Operation;Reference;Quantite;Affaire;DMBL")]     // no client column
		public void BatchReader_LineWithoutItsOptionalColumnsIsBooked(string Header)
		{
			string tag = "DLO" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			string file = Path.Combine(Path.GetTempPath(), tag + ".csv");
			File.WriteAllLines(file, new[] { Header, "O;" + tag + ";3" + (Header.EndsWith("DMBL") ? ";AFF" : "") });
			Timer t = Answer(f => { });
			try
			{
				CImportVellarix.Set(gsm);
				Assert.Equal(0, CImportVellarix.InputVellarix(file));
				gsm.Open();
				Assert.Equal(7m, gsm.GetProductByReference(tag).Quantite);
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				File.Delete(file);
				File.Delete(file.Replace(".csv", "_LOG.txt"));
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void BatchReader_PalletLineLogsTheOneItBooks()
		{
			// a pallet file (ANTARTIC): each line books one more of the pallet, in stock and in the journal
			string tag = "DLP" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			string file = Path.Combine(Path.GetTempPath(), tag + ".csv");
			File.WriteAllLines(file, new[] { "Palette;Destination;ANTARTIC", tag + ";QUAI" });
			Timer t = Answer(f => { });
			try
			{
				CImportVellarix.Set(gsm);
				Assert.Equal(0, CImportVellarix.InputVellarix(file));
				gsm.Open();
				Assert.Equal(11m, gsm.GetProductByReference(tag).Quantite);
				Assert.Equal(1m, Convert.ToDecimal(gsm.GetValue("SELECT Mouvement FROM t_journal WHERE Reference = '" + tag + "'")));
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				File.Delete(file);
				File.Delete(file.Replace(".csv", "_LOG.txt"));
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void EvraviaComposition_DestinationListClosedWithoutAChoice_GivesTheComponentBack()
		{
			// the component's place is taken, then the list of destination places is closed without a choice:
			// the composition is cancelled at once and the component keeps its stock
			string tag = "DLC" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			Product(gsm, tag + "K");
			gsm.Open();
			gsm.NonQuery("INSERT INTO t_places (Reference, Emplacement, Quantite) VALUES ('" + tag + "', 'A1', 10)");
			gsm.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + tag + "K', '" + tag + "', 2)");
			gsm.NonQuery("INSERT INTO t_custom_places (place, reference) VALUES ('S_M_" + tag + "', '')");
			gsm.NonQuery("INSERT INTO t_emplacements (Site, Magasin, Emplacement, Statut) VALUES ('S', 'M', '" + tag + "', 'DISPO')");
			gsm.Close();
			HashSet<Form> lists = new HashSet<Form>();
			Timer t = Answer(f =>
			{
				if (f is F_SelectPlace) f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
				else if (f is FendatraMessageForm) { f.Controls.Find("textBox1", true)[0].Text = tag; ((Button)f.Controls.Find("buttonYes", true)[0]).PerformClick(); }
				else if (f is F_CustomSelect && lists.Add(f) && lists.Count > 1)
				{
					// (without the cancel the list comes back: pick the place to get out)
					f.Controls.Find("panel1", true)[0].Controls.OfType<RadioButton>().First().Checked = true;
					((Button)f.Controls.Find("buttonValid", true)[0]).PerformClick();
				}
				else if (f.Modal) f.Close();
			});
			try
			{
				Specifique_EVRAVIA.ExecuteCompo(gsm, tag + "K", 1, "");
				gsm.Open();
				Assert.Equal(1, lists.Count);
				Assert.Equal(10, gsm.GetProductByReference(tag).Quantite);
				Assert.Equal(10, gsm.GetBoxByLocation("A1", tag).quantite);
				gsm.Close();
			}
			finally
			{
				t.Dispose();
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_compos WHERE Composition = '" + tag + "K'");
				gsm.NonQuery("DELETE FROM t_custom_places WHERE place = 'S_M_" + tag + "'");
				gsm.NonQuery("DELETE FROM t_emplacements WHERE Emplacement = '" + tag + "'");
				gsm.Close();
				Clean(gsm, tag + "K");
				Clean(gsm, tag);
			}
		}

		[Fact]
		public void BatchPallets_APalletWithoutItsEntryIsLeftOutOfTheRead()
		{
			// Pallet mode: a read code whose entry is not in the logbook is reported and no row is made for it
			string tag = "DLP" + Guid.NewGuid().ToString("N").Substring(0, 8);
			LibGSM gsm = new LibGSM();
			Product(gsm, tag);
			CConfig.Custom = CConfig.OEM.BRAROVAN_72;
			Timer t = Answer(f => { });
			try
			{
				F_Batch f = ShowBatch(tag, false);
				DataGridView grid = f.Controls.OfType<DataGridView>().First();
				int rows = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
				f.Close();
				Assert.Equal(0, rows);
			}
			finally
			{
				t.Dispose();
				Opticon.csp2.Packets.Clear();
				Clean(gsm, tag);
			}
		}
	}
}
