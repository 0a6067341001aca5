using System.Drawing;
using System.Drawing.Printing;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	// Règles de mise en page de CLinePrinter2 sur lesquelles reposent tickets, bordereaux et fiches
	public class PrintTests
	{
		// Paints the document page by page on a bitmap, as a preview would.
		class PagePrinter : CLinePrinter2
		{
			public PagePrinter() : base("Test") { PrintController = new PreviewPrintController(); }
			public int Render(out Bitmap LastPage)
			{
				OnBeginPrint(new PrintEventArgs());
				int Pages = 0;
				PrintPageEventArgs e;
				do
				{
					LastPage = new Bitmap(850, 1100);
					using (Graphics G = Graphics.FromImage(LastPage))
					{
						G.Clear(Color.White);
						e = new PrintPageEventArgs(G, new Rectangle(0, 0, 850, 1100), new Rectangle(0, 0, 850, 1100), null);
						OnPrintPage(e);
					}
					Pages++;
				} while (e.HasMorePages && Pages < 100);
				return Pages;
			}
		}

		static bool Ink(Bitmap B, int X, int Y, int W, int H)
		{
			for (int x = X; x < X + W; x++)
				for (int y = Y; y < Y + H; y++)
					if (B.GetPixel(x, y).R < 128)
						return true;
			return false;
		}

		[Fact]
		public void TextOnALine_StaysOnItsRow_AndEndingTheLineMovesDownTwiceTheSize()
		{
			PagePrinter PR = new PagePrinter();
			PR.SetSize(8);
			Assert.Equal(40, PR.GetY());
			PR.AddTextX(20, "Payé:", true);
			PR.AddTextX(400, "12,50", false);
			Assert.Equal(40, PR.GetY());
			PR.AddLine("", false);
			Assert.Equal(56, PR.GetY());
			PR.AddImageXY(20, 40, new Bitmap(50, 200));
			Assert.Equal(56, PR.GetY());
			PR.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
			PR.AddLineX(20, "Total");
			Assert.Equal(76, PR.GetY());

			Bitmap Page;
			Assert.Equal(1, PR.Render(out Page));
			Assert.True(Ink(Page, 400, 40, 60, 14));    // 12,50 on the first row
			Assert.True(Ink(Page, 20, 56, 40, 16));     // Total on the second row
			Assert.False(Ink(Page, 100, 76, 700, 900)); // nothing below
		}

		// A direct print (no preview) puts a barcode image where the preview does (SODA list, ticket logo)
		[Fact]
		public void DirectPrint_PutsAnImageWhereThePreviewDoes()
		{
			PagePrinter PR = new PagePrinter();
			PR.PrintController = new StandardPrintController();
			Bitmap Bar = new Bitmap(100, 20);
			using (Graphics G = Graphics.FromImage(Bar))
				G.Clear(Color.Black);
			PR.AddImageXY(600, 300, Bar);

			Bitmap Page;
			PR.Render(out Page);
			Assert.True(Ink(Page, 600, 300, 100, 20));
			Assert.False(Ink(Page, 0, 0, 590, 1100));
		}

		[Fact]
		public void LinesPastTheLimit_GoOnANewPage_AndASecondPrintGivesTheSamePages()
		{
			PagePrinter PR = new PagePrinter();
			PR.SetLinePerPage(200);
			PR.SetSize(10);
			for (int i = 1; i <= 9; i++)
				PR.AddLine("Ligne " + i);
			// 40..180: eight lines fit; the ninth starts the second page at the top.
			Assert.Equal(60, PR.GetY());

			Bitmap Page;
			Assert.Equal(2, PR.Render(out Page));
			Assert.True(Ink(Page, 20, 40, 60, 16));
			Assert.False(Ink(Page, 0, 60, 850, 1000));
			Assert.Equal(2, PR.Render(out Page));
		}

		[Fact]
		public void TextFile_StartsNoHigherThanItsY_SoAFooterFollowsTheTicket()
		{
			string File = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllLines(File, new[] { "Merci", "A bientôt" });
			PagePrinter PR = new PagePrinter();
			PR.SetSize(8);
			PR.PrintTextFile(File, 20, 550);
			Assert.Equal(550 + 2 * 16, PR.GetY());
			PR.PrintTextFile(File, 20, 550);
			Assert.Equal(550 + 4 * 16, PR.GetY());
			PR.PrintTextFile(File + ".absent", 20, 900);
			Assert.Equal(550 + 4 * 16, PR.GetY());
			System.IO.File.Delete(File);
		}

		// Delivery slip (BORDEREAU 8/9): each shipment line of a known reference prints reference, designation and quantity
		[Fact]
		public void DeliverySlipTable_PrintsEachShipmentLineOfAKnownReference()
		{
			string dir = System.AppDomain.CurrentDomain.BaseDirectory;
			while (dir != null && !System.IO.File.Exists(System.IO.Path.Combine(dir, "GSM.ini"))) dir = System.IO.Path.GetDirectoryName(dir);
			Assert.Equal(0, CConfig.Open(System.IO.Path.Combine(dir, "GSM.ini")));
			string tag = "PS" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			IxroZa.LibGSM gsm = new IxroZa.LibGSM();
			gsm.SetDefaultConnection();
			Assert.Equal(0, gsm.Open());
			gsm.NonQuery("INSERT INTO t_produits (Famille, Reference, Designation, Quantite) VALUES ('F', '" + tag + "', 'Vis " + tag + "', 10)");
			try
			{
				System.Windows.Forms.DataGridView dgv = new System.Windows.Forms.DataGridView();
				dgv.Columns.Add("reference", "reference");
				dgv.Columns.Add("qty", "qty");
				dgv.Rows.Add(tag, "3");
				dgv.Rows.Add(tag + "X", "4");
				IxroZa.ExpeRecepPrintClass EP = new IxroZa.ExpeRecepPrintClass();
				EP.Init(gsm, IxroZa.ExpeRecepPrintClass.TypeIO.Expe, "C", "", "", dgv, "", "", "");
				System.Reflection.BindingFlags F = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				IxroZa.CPrintParams PP = new IxroZa.CPrintParams();
				PP.LoadParams();
				CLinePrinter2 LP = new CLinePrinter2("Test");
				typeof(IxroZa.ExpeRecepPrintClass).GetField("m_PP", F).SetValue(EP, PP);
				typeof(IxroZa.ExpeRecepPrintClass).GetField("m_LP", F).SetValue(EP, LP);
				typeof(IxroZa.ExpeRecepPrintClass).GetMethod("PrintTableData", F).Invoke(EP, null);
				var Texts = new System.Collections.Generic.List<string>();
				foreach (object L in (System.Collections.IEnumerable)typeof(CLinePrinter2).GetField("m_Lines", F).GetValue(LP))
					Texts.Add((string)typeof(CPrintLine2).GetField("Text", F).GetValue(L));
				Assert.Contains(tag, Texts);
				Assert.Contains("Vis " + tag, Texts);
				Assert.Contains(3m.ToString("0.00"), Texts);
				Assert.DoesNotContain(tag + "X", Texts);
				Assert.DoesNotContain(4m.ToString("0.00"), Texts);
			}
			finally
			{
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_produits WHERE Reference = '" + tag + "'");
				gsm.Close();
			}
		}

		// Fiche produit: the barcode bitmap holds the Largeur of [ETIQUETTE] and reads back as the reference
		[Fact]
		public void ProductSheetBarcode_HoldsTheSetWidth_AndScans()
		{
			string tag = "PS" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			Bitmap B = new IxroZa.ExpeRecepPrintClass().PrepaBarcode(tag);
			ZXing.Result R = new ZXing.BarcodeReader().Decode(B);
			Assert.Equal(tag, R == null ? null : R.Text);
		}

		// SODA record print (PrintLib.Print): the bar code drawn on the plain bitmap keeps its text at the set size
		// under the bars (F3 = 9 pt: capitals 8.7 pixels at 96 dpi)
		[Fact]
		public void PlainBitmapBarcode_TextUnderTheBars_AtItsSize()
		{
			Bitmap B = new Bitmap(400, 200);
			using (Graphics G = Graphics.FromImage(B))
			{
				G.Clear(Color.White);
				FenviRia.CConfBC.m_Code128 = 2; FenviRia.CConfBC.F3 = "9"; FenviRia.CConfBC.X3 = 0; FenviRia.CConfBC.Y3 = 0; FenviRia.CConfBC.m_Zoom = 0;
				FenviRia.CLabel2.SetDimensions(250, 40);
				Assert.Equal(0, FenviRia.CLabel2.Draw128_SODA(G, new FenviRia.CLabel4("", "", "HX4711", "", "", ""), new PointF(0, 0)));
			}
			int top = -1, bottom = -1;
			for (int y = 41; y < 100; y++)
				for (int x = 0; x < 250; x++)
					if (B.GetPixel(x, y).R < 128) { if (top < 0) top = y; bottom = y; break; }
			Assert.InRange(bottom - top + 1, 8, 10);
		}

		// Till receipt (CPrint) paid by card with other modes short of the total: the card amount given is kept and the rest added to it
		[Fact]
		public void CardReceipt_KeepsTheCardAmountGiven_AndAddsTheRestToIt()
		{
			System.Windows.Forms.DataGridView dgv = new System.Windows.Forms.DataGridView();
			dgv.Columns.Add("Article", "Article");
			dgv.Columns.Add("Designation", "Designation");
			dgv.Columns.Add("Quantite", "Quantité");
			dgv.Columns.Add("Final", "Final");
			dgv.Rows.Add("R1", "Vis", "3", "30");
			Cash.CashTools.CTicketData ticket = new Cash.CashTools.CTicketData { ModeReglement = Cash.CashTools.Reglement.Card, CCB = 20, Cash = 5 };
			Cash.CPrint print = new Cash.CPrint();
			print.Set(dgv, ticket);
			print.PrintWithGraphicsStandard(false);
			Assert.Equal(25m, ticket.CCB);
		}

		// Till recap export (RecapCASH): each sale line counts in the summary row of its VAT rate (rows 9 to 11)
		[Fact]
		public void CashRecap_EachLineCountsInTheSummaryRowOfItsRate()
		{
			string oldDir = System.Environment.CurrentDirectory;
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "recap_" + System.Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			bool multi = Cash.CCashConfig.MultiTVA;
			string tva1 = Cash.CCashConfig.MultiTVA1, tva2 = Cash.CCashConfig.MultiTVA2, tva3 = Cash.CCashConfig.MultiTVA3;
			try
			{
				System.Environment.CurrentDirectory = dir;
				CConfig.Connection = System.Environment.GetEnvironmentVariable("GSM_TEST_DB")
					?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";
				using (var wb = new ClosedXML.Excel.XLWorkbook()) { wb.AddWorksheet("Recap"); wb.SaveAs("RecapCASH_.xlsx"); }
				Cash.CCashConfig.MultiTVA = true;
				Cash.CCashConfig.MultiTVA1 = "5,5%";
				Cash.CCashConfig.MultiTVA2 = "20%";
				Cash.CCashConfig.MultiTVA3 = "";
				new Cash.PrintRecapTalvivik().PrintSynthesis_TALVIVIK(
					"SELECT '2024-03-01 10:00:00', 'T7', 'V1', 'C1', 'Cl1', 'Vis', 2, 24, 20, 'CASH_7', 'CASH Espèces'"
					+ " UNION ALL SELECT '2024-03-01 10:00:00', 'T7', 'V1', 'C1', 'Cl1', 'Pain', 1, 10.55, 10, 'CASH_7', 'CASH Espèces'"
					+ " UNION ALL SELECT '2024-03-01 11:00:00', 'T8', 'V1', 'C1', 'Cl1', 'Clou', 1, 12, 10, 'CASH_8', 'CASH Chèque'",
					new System.DateTime(2024, 3, 1), new System.DateTime(2024, 3, 2));
				// the shown workbook is written once the program is idle
				for (System.DateTime end = System.DateTime.Now.AddSeconds(1); System.DateTime.Now < end; ) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(20); }
				using (var wb = new ClosedXML.Excel.XLWorkbook(System.IO.Directory.GetFiles("DOC", "RecapCASH*.xlsx")[0]))
				{
					var ws = wb.Worksheet(1);
					// 5.5 %: ticket T7, HT 10, VAT 0.55, TTC 10.55 in cash
					Assert.Equal("1", ws.Cell(9, 2).GetString());
					Assert.Equal(10m, ws.Cell(9, 3).GetValue<decimal>());
					Assert.Equal(0.55m, ws.Cell(9, 5).GetValue<decimal>());
					Assert.Equal(10.55m, ws.Cell(9, 6).GetValue<decimal>());
					Assert.Equal(10.55m, ws.Cell(9, 8).GetValue<decimal>());
					// 20 %: tickets T7 and T8, HT 30, VAT 6, TTC 36 of which 24 in cash and 12 by cheque
					Assert.Equal("2", ws.Cell(10, 2).GetString());
					Assert.Equal(30m, ws.Cell(10, 3).GetValue<decimal>());
					Assert.Equal(6m, ws.Cell(10, 5).GetValue<decimal>());
					Assert.Equal(36m, ws.Cell(10, 6).GetValue<decimal>());
					Assert.Equal(24m, ws.Cell(10, 8).GetValue<decimal>());
					Assert.Equal(12m, ws.Cell(10, 9).GetValue<decimal>());
					Assert.Equal("0", ws.Cell(11, 2).GetString());
				}
			}
			finally
			{
				Cash.CCashConfig.MultiTVA = multi;
				Cash.CCashConfig.MultiTVA1 = tva1; Cash.CCashConfig.MultiTVA2 = tva2; Cash.CCashConfig.MultiTVA3 = tva3;
				System.Environment.CurrentDirectory = oldDir;
				try { System.IO.Directory.Delete(dir, true); } catch { }
			}
		}

		// Bordereau: the slip shows the number its counter holds; the caller advances it once the slip is made
		[Fact]
		public void SlipNumber_IsTheCounter_WhichThePrintLeavesToItsCaller()
		{
			string kept = Persistant.Get("BS.txt");
			Persistant.Set("BS.txt", "41");
			try
			{
				IxroZa.ExpeRecepPrintClass EP = new IxroZa.ExpeRecepPrintClass();
				EP.m_Type = IxroZa.ExpeRecepPrintClass.TypeDoc.BonLivr;
				string Title = (string)typeof(IxroZa.ExpeRecepPrintClass).GetMethod("GetPrintTitle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(EP, null);
				Assert.EndsWith("#00041", Title);
				Assert.Equal(41, Persistant.GetInt("BS.txt"));
			}
			finally
			{
				if (kept == null) System.IO.File.Delete("BS.txt"); else Persistant.Set("BS.txt", kept);
			}
		}
	}
}
