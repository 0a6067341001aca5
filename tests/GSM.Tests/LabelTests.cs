using System.Drawing;
using FenviRia;
using Xunit;

namespace GSM.Tests
{
	// Étiquettes (onglet Etiquettes, SODA) : le code-barres dessiné se relit, les six lignes
	// tombent à leur place. Needs a ProjectReference to IxroZa in GSM.Tests.csproj.
	public class LabelTests
	{
		static string Ini(string Body)
		{
			string File = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(File, Body);
			return File;
		}

		static bool Ink(Bitmap B, int X, int Y, int W, int H)
		{
			for (int x = X; x < X + W; x++)
				for (int y = Y; y < Y + H; y++)
					if (B.GetPixel(x, y).R < 128)
						return true;
			return false;
		}

		static string Read(Bitmap B)
		{
			ZXing.Result R = new ZXing.BarcodeReader().Decode(B);
			return R == null ? null : R.Text;
		}

		[Fact]
		public void SixLineLabel_CarriesItsCode128_AndLines5And6AtTheirPlaces()
		{
			CConfBC.Open(Ini("[ETIQUETTE]\r\nCode128=2\r\nOffsetX=7\r\nX1=10\r\nY1=5\r\nX2=10\r\nY2=25\r\nX3=10\r\nY3=50\r\nHauteur=60\r\nZoom=2\r\n"
				+ "X5=10\r\nY5=140\r\nX6=250\r\nY6=140\r\nF5=10\r\nL5=25\r\nF6=10B\r\nL6=3\r\n"), "ETIQUETTE", false);
			Assert.Equal(10, CConfBC.X1);
			Bitmap B = new Bitmap(500, 200);
			using (Graphics G = Graphics.FromImage(B))
			{
				G.Clear(Color.White);
				Assert.Equal(0, LabelManager.DrawLabel(G, new CLabel4("Vis", "Inox", "AB-123", "", "Lot 5", "Client"), new PointF(0, 0)));
			}
			Assert.Equal("AB-123", Read(B));
			Assert.True(Ink(B, 10, 140, 60, 20));
			Assert.True(Ink(B, 250, 140, 20, 20));
			Assert.False(Ink(B, 300, 140, 100, 20));   // L6 = 3: "Cli" only
		}

		[Fact]
		public void Ean13Label_GetsItsCheckDigit_AndOpenFoldsTheOffsetByDefault()
		{
			CConfBC.Open(Ini("[Etiquette]\r\nCode128=0\r\nCodeEAN=5\r\nOffsetX=5\r\nX3=5\r\nY3=20\r\nHauteur=60\r\nLargeur=300\r\n"));
			Assert.Equal(10, CConfBC.X3);
			Bitmap B = new Bitmap(500, 200);
			using (Graphics G = Graphics.FromImage(B))
			{
				G.Clear(Color.White);
				Assert.Equal(0, LabelManager.DrawLabel(G, new CLabel4("Vis", "Inox", "370083950001", ""), new PointF(0, 0)));
				Assert.Equal(13, CLabel2.DrawEAN(G, "", "", "12345", new PointF(0, 0)));
			}
			Assert.Equal("3700839500012", Read(B));
		}

		[Fact]
		public void Ean13Label_IsDrawnAtItsOwnPlaceOnTheSheet()
		{
			// a sheet of EAN labels (CodeEAN=5): a label one step down the page is drawn there, not over the first one
			CConfBC.Open(Ini("[Etiquette]\r\nCode128=0\r\nCodeEAN=5\r\nX1=20\r\nY1=5\r\nX2=20\r\nY2=20\r\nX3=20\r\nY3=40\r\nHauteur=60\r\nLargeur=300\r\n"), "Etiquette", false);
			Bitmap B = new Bitmap(500, 300);
			using (Graphics G = Graphics.FromImage(B))
			{
				G.Clear(Color.White);
				Assert.Equal(0, LabelManager.DrawLabel(G, new CLabel4("Vis", "Inox", "370083950001", ""), new PointF(0, 150)));
			}
			Assert.False(Ink(B, 0, 0, 500, 150));
			Assert.Equal("3700839500012", Read(B));
		}

		[Fact]
		public void LabelList_PrintsEachTextOnItsOwnLabel()
		{
			// Etiquettes page, list from Etiquette.csv (Ctrl: no file dialog), simulation into the page's image
			string work = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lab" + System.Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(work, "Temp"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(work, "GSM.ini"), "[ETIQUETTE]\r\nCode128=2\r\nY2=20\r\nY3=45\r\nHauteur=40\r\nLargeur=250\r\nNB_VERTICAL=4\r\nPAS_VERTICAL=140\r\n");
			System.IO.File.WriteAllText(System.IO.Path.Combine(work, "Etiquette.csv"), "Vis;Inox;AB-1\r\nEcrou;Acier;AB-2\r\n");
			string old = System.Environment.CurrentDirectory;
			System.Environment.CurrentDirectory = work;
			System.Windows.Forms.Form host = new System.Windows.Forms.Form();
			try
			{
				IxroZa.UC_BarCode2 page = LocalBase.Show(host, new IxroZa.UC_BarCode2());
				page.checkBoxSimul.Checked = true;
				GsmTests.Ctrl(true);
				try { ((System.Windows.Forms.Button)page.Controls.Find("buttonPrintList", true)[0]).PerformClick(); } finally { GsmTests.Ctrl(false); }
				Bitmap B = (Bitmap)((System.Windows.Forms.PictureBox)page.Controls.Find("pictureBox1", true)[0]).Image;
				float s;
				using (Graphics G = Graphics.FromImage(B)) s = G.DpiX / 25.4f / 2;
				// line 2 of the second label ("Acier", 8 pt bold: capitals 2 mm high) lies at Y2 on that label, above its bar code
				int top = -1, bottom = -1;
				for (int y = (int)(150 * s); y < (int)(185 * s); y++)
					if (Ink(B, 0, y, (int)(100 * s), 1)) { if (top < 0) top = y; bottom = y; }
				Assert.InRange(top / s, 160, 163);
				Assert.InRange((bottom - top) / s, 3, 5.5);
			}
			finally
			{
				host.Close();
				System.Environment.CurrentDirectory = old;
			}
		}

		// Price label (Code128=0, CodeEAN=13, no 2D code): family, designation, reference and sale price
		[Fact]
		public void Ean13PriceLabel_KeepsItsFamilyDesignationAndPrice()
		{
			Assert.Equal(0, TelneRo.CConfig.Open(LocalBase.Ini()));
			CConfBC.Open(Ini("[Etiquette]\r\nCode128=0\r\nCodeEAN=13\r\n"));
			string tag = "LB" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			IxroZa.LibGSM gsm = new IxroZa.LibGSM();
			gsm.SetDefaultConnection();
			Assert.Equal(0, gsm.Open());
			gsm.NonQuery("INSERT INTO t_produits (Reference, Famille, Designation, PUV) VALUES ('" + tag + "', 'Vis', 'Inox', 12.5)");
			gsm.Close();
			try
			{
				CLabel4 label = IxroZa.LibLabelFactory.SpecialLabel(gsm, tag, false, false);
				Assert.Equal(new[] { "Vis", "Inox", tag, 12.5m.ToString("00.00") + " " + TelneRo.CConfig.Money }, new[] { label.line1, label.line2, label.line3, label.line4 });
			}
			finally
			{
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_produits WHERE Reference = '" + tag + "'");
				gsm.Close();
			}
		}

		// Location label (Code128=14): the product's place heads the label, typed on the Etiquettes page or made from the product
		[Fact]
		public void LocationLabel_CarriesThePlaceOfTheReference()
		{
			Assert.Equal(0, TelneRo.CConfig.Open(LocalBase.Ini()));
			CConfBC.Open(Ini("[Etiquette]\r\nCode128=14\r\n"));
			string tag = "LB" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
			IxroZa.LibGSM gsm = new IxroZa.LibGSM();
			gsm.SetDefaultConnection();
			Assert.Equal(0, gsm.Open());
			gsm.NonQuery("INSERT INTO t_produits (Reference, Famille, Designation, Emplacement) VALUES ('" + tag + "', 'Vis', 'Inox', 'A-01')");
			gsm.Close();
			System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 200 };
			boxes.Tick += (s, e) =>
			{
				foreach (System.Windows.Forms.Form f in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms)))
					if (f.GetType().Name == "MessageBoxForm") f.Close();
			};
			boxes.Start();
			try
			{
				// the designation typed on the page is the one printed
				CLabel4 label = IxroZa.LibLabelFactory.GetLabel(gsm, tag, "Inox A4", "Vis", "", false);
				Assert.Equal(new[] { "A-01", "Inox A4", tag }, new[] { label.line1, label.line2, label.line3 });
				// made from the product alone (lists, receptions), it carries the place too
				Assert.Equal("A-01", IxroZa.LibLabelFactory.MakeLabelFromProduct2(gsm, tag).line1);
			}
			finally
			{
				boxes.Dispose();
				gsm.Open();
				gsm.NonQuery("DELETE FROM t_produits WHERE Reference = '" + tag + "'");
				gsm.Close();
			}
		}
	}
}
