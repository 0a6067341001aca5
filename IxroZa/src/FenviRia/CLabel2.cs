/*
 * Draws barcode labels onto a caller's Graphics, placing the bars and up to four text lines at
 * coordinates and fonts read from the static CConfBC settings, offset by a per-label position.
 * There are four drawers: Code 39, Code 128, DataMatrix and EAN. DrawLabel is the usual entry: it
 * loads the four configured line fonts with InitFont, then runs each drawer whose layout code in
 * CConfBC is nonzero. Draw128, Draw2D and DrawImage store the Graphics and position in static
 * fields that the private Line1 to Line5 helpers read, so calls must not overlap. Drawers return 0
 * on success and a nonzero code on bad input or an unknown layout; some failures also leave text
 * in ErrorMsg.
 */
using System;
using System.Drawing;
using TelneRo;
using BarcodeLib;

namespace FenviRia
{
public static class CLabel2
{
	#region Variables

	#region Param

		/// <summary>
		/// Fixed fonts for hard-wired layouts: the Light set is regular Verdana 7, 8 and 16, the
		/// Bold set bold Verdana 8, 10 and 20.
		/// </summary>
		private static Font F_Light0 = new Font("Verdana", 7F);
		private static Font F_Light1 = new Font("Verdana", 8F);
		private static Font F_Light2 = new Font("Verdana", 16F);

		private static Font F_Bold0 = new Font("Verdana", 8F, FontStyle.Bold);
		private static Font F_Bold1 = new Font("Verdana", 10F, FontStyle.Bold);
		private static Font F_Bold2 = new Font("Verdana", 20F, FontStyle.Bold);

		/// <summary>
		/// Configured line fonts, null until InitFont() fills them from CConfBC.F1 to F4; DrawLabel
		/// and Draw128_SODA call it first, so direct calls to Draw128, Draw2D or DrawEAN layout 5
		/// rely on an earlier InitFont.
		/// </summary>
		private static Font F_LINE1 = null;
		private static Font F_LINE2 = null;
		private static Font F_LINE3 = null;
		private static Font F_LINE4 = null;

		private static SolidBrush brush = new SolidBrush(Color.Black);

		/// <summary>
		/// One Code 128 encoder shared by Draw128 and Draw39; each call overwrites its size and
		/// position before encoding.
		/// </summary>
		private static Barcode128 BC = new Barcode128();

		private static Pen m_Pen = new Pen(brush);

		/// <summary>
		/// Free text that several layouts print instead of, or next to, a label line; it keeps its
		/// value between labels until changed.
		/// </summary>
		public static string m_Title = "";
		/// <summary>
		/// Set only on some failure paths and never cleared on success, so read it only after a
		/// nonzero return.
		/// </summary>
		public static string ErrorMsg = "";

		/// <summary>
		/// Label origin and target Graphics for the Line helpers; Draw128, Draw2D and DrawImage set
		/// both before any Line call.
		/// </summary>
		private static PointF m_Position = new PointF(0,0);
		private static Graphics m_Graphics = null;
	#endregion
	#region Font
	public static void InitFont(int val)
	{
		Barcode128.SetFont(val);
	}

	public static void EnableBarcodeText(bool val)
	{
		Barcode128.EnableBarcodeText(val);
	}

	/// <summary>
	/// Parses a size code such as "12B": a B marks bold, and it and everything after it are
	/// dropped, so "12B" gives bold Verdana 12; a size that converts to 0 falls back to 7.
	/// </summary>
	public static Font GetMyFont(string sSize)
	{
		bool bBold = false;

		if(sSize.Contains("B"))
		{
			bBold = true;
			sSize = sSize.Remove(sSize.IndexOf('B'));
		}

		int nSize = Tools.ConvToInt(sSize);

		if(nSize == 0)
			nSize = 7;

		if(bBold)
			return new Font("Verdana", nSize, FontStyle.Bold);
		else
			return new Font("Verdana", nSize);
	}

	/// <summary>
	/// Same parsing as GetMyFont without building a font: "10B" gives 10, and 0 becomes 7.
	/// </summary>
	public static int GetMyFontSize(string sSize)
	{
		if(sSize.Contains("B"))
			sSize = sSize.Remove( sSize.IndexOf('B') );

		int nSize = Tools.ConvToInt(sSize);

		if(nSize == 0)
			nSize = 7;

		return nSize;
	}

	/// <summary>
	/// Builds the code GetMyFont reads: (12, true) gives "12B", (8, false) gives "8".
	/// </summary>
	public static string MakeMyFontSize(int Size, bool Bold)
	{
		string s = Size.ToString();

		if(Bold)
			s += "B";

		return s;
	}

	/// <summary>
	/// Reloads the four line fonts from CConfBC so a settings change takes effect at the next
	/// label; new Font objects are made on each call.
	/// </summary>
	public static void InitFont()
	{
		F_LINE1 = GetMyFont(CConfBC.F1);
		F_LINE2 = GetMyFont(CConfBC.F2);
		F_LINE3 = GetMyFont(CConfBC.F3);
		F_LINE4 = GetMyFont(CConfBC.F4);
	}

	/// <summary>
	/// These helpers draw at the caller's coordinates with a fixed bold font through MonoFont,
	/// ignoring CConfBC and the shared position.
	/// </summary>
	public static void DrawText8(Graphics g, string Text, int x, int y)
	{
		g.DrawString(Text, FendatraImage.MonoFont(g, F_Bold0), brush, x, y);
	}

	public static void DrawText10(Graphics g, string Text, int x, int y)
	{
		g.DrawString(Text, FendatraImage.MonoFont(g, F_Bold1), brush, x, y);
	}
	#endregion


	#region Draw2D

	/// <summary>
	/// Replaces the font DrawText uses with regular Microsoft Sans Serif at the given size; until
	/// called, DrawText uses Verdana 8.
	/// </summary>
	public static void SetTextFont(int val)
	{
		F_Current = new Font("Microsoft Sans Serif",val,FontStyle.Regular);
	}

	public static void DrawText(Graphics g, string Text, int x, int y)
	{
		g.DrawString(Text, FendatraImage.MonoFont(g, F_Current), brush, x, y);
	}

	public static void DrawLine(Graphics g, int x, int y, int x2, int y2)
	{
		g.DrawLine(m_Pen, new Point(x,y), new Point(x2, y2));
	}

	public static void DrawText20(Graphics g, string Text, int x, int y)
	{
		g.DrawString(Text, FendatraImage.MonoFont(g, F_Bold2), brush, x, y);
	}
	#endregion
	#region LineEngine
	private static Font F_Current = new Font("Verdana",8F);

	private static void Line1(string Text, Font fonte, int DY = 0)
	{
		float y = CConfBC.Y1 + m_Position.Y;
		y += DY;

		m_Graphics.DrawString(Text, FendatraImage.MonoFont(m_Graphics, fonte), brush, CConfBC.X1 + m_Position.X, y);
	}

	private static void Line2(string Text, Font fonte)
	{
		m_Graphics.DrawString(Text, FendatraImage.MonoFont(m_Graphics, fonte), brush, CConfBC.X2 + m_Position.X, CConfBC.Y2 + m_Position.Y);
	}

	private static void Line3(string Text, Font fonte)
	{
		float y = CConfBC.Y3 + m_Position.Y;
		y += CConfBC.m_Hauteur + 10;

		m_Graphics.DrawString(Text, FendatraImage.MonoFont(m_Graphics, fonte), brush, CConfBC.X3 + m_Position.X, y);
	}

	private static void Line4(string Text, Font fonte)
	{
		m_Graphics.DrawString(Text, FendatraImage.MonoFont(m_Graphics, fonte), brush, CConfBC.X4 + m_Position.X, CConfBC.Y4 + m_Position.Y);
	}

	/// <summary>
	/// Stretches the image to fill the W5 by H5 box at the line-5 point.
	/// </summary>
	private static void Line5(Image img)
	{
		m_Graphics.DrawImage(img, CConfBC.X5 + m_Position.X, CConfBC.Y5 + m_Position.Y, CConfBC.W5, CConfBC.H5);
	}

	/// <summary>
	/// The image of a file in the line-5 box (X5, Y5, W5 x H5) of the label at (x, y).
	/// </summary>
	public static void DrawImage(Graphics g, string FileName, int x, int y)
	{
		// Line5 reads these shared fields, so they must be set before it runs; the using block
		// disposes the loaded image after drawing.
		m_Graphics = g;
		m_Position = new PointF(x, y);
		using(Image img = Image.FromFile(FileName))
			Line5(img);
	}
	#endregion

	#region Line2DEngine
	/// <summary>
	/// Encodes the data as a DataMatrix in ASCII scheme, black on white, with modules Size units
	/// wide and a margin of the same width, and draws it with its top-left at (X, Y); data that
	/// Tools.IsValidString rejects draws nothing.
	/// </summary>
	private static void Generate2D(Graphics g, float X, float Y, int Size, string InputData)
	{
		if(Tools.IsValidString(InputData) == false)
			return;

		DataMatrix.net.DmtxImageEncoder BarcodeWriterInstance = new DataMatrix.net.DmtxImageEncoder();
		DataMatrix.net.DmtxImageEncoderOptions EncodeOptions = new DataMatrix.net.DmtxImageEncoderOptions();

		EncodeOptions.Scheme = DataMatrix.net.DmtxScheme.DmtxSchemeAscii;

		EncodeOptions.ForeColor = Color.Black;
		EncodeOptions.BackColor = Color.White;
		EncodeOptions.ModuleSize = Size;
		EncodeOptions.MarginSize = EncodeOptions.ModuleSize;

		Image img = BarcodeWriterInstance.EncodeImage(InputData, EncodeOptions);

		g.DrawImage(img, X, Y);
	}

	/// <summary>
	/// DataMatrix counterpart of Draw128: it makes the same line-3 checks with the same return
	/// codes 1 and 2, then draws the symbol at the line-3 point; only layout 50 adds text.
	/// </summary>
	public static int Draw2D(Graphics g, CLabel4 Lab, PointF Position)
	{
		string l1 = Lab.line1;
		string l2 = Lab.line2;
		string l3 = Lab.line3;
		string l4 = Lab.line4;

		if(Tools.IsValidString2(l3) == false)
			return 1;

		int iError = 0;

		if(l3.Contains("é") || l3.Contains("è"))
			return 2;

		m_Position = Position;
		m_Graphics = g;

		// This local font hides the static F_LINE3 and only feeds Barcode128.SetFont2; the
		// layout-50 text below uses the static F_LINE fonts, so InitFont must have run.
		Font F_LINE3 = GetMyFont(CConfBC.F3);

		Barcode128.SetFont2(FendatraImage.MonoFont(g, F_LINE3));

		float x3 = CConfBC.X3 + Position.X;
		float y3 = CConfBC.Y3 + Position.Y;

		// A zoom below 1 is written back to CConfBC as 1, so the change persists for later labels.
		if(CConfBC.m_Zoom < 1)
			CConfBC.m_Zoom = 1;

		Generate2D(g, x3, y3, CConfBC.m_Zoom, l3);



		if(CConfBC.m_Code2D == 50)
		{
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1, 0);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);

			string[] param = l3.Split('_');

			if(param.Length>1)
				l3 = param[1];

			Line4(Tools.CutString(l3, CConfBC.L4), F_LINE4);

		}
		return iError;
	}

	#endregion

	#region Draw128
	/// <summary>
	/// Bars Width x Height for the next Draw128.
	/// </summary>
	public static void SetDimensions(int Width, int Height)
	{
		// Writes straight into the shared settings, so the size holds for every later Code 128,
		// Code 39 and EAN label until changed again.
		CConfBC.m_Largeur = Width;
		CConfBC.m_Hauteur = Height;
	}

	/// <summary>
	/// Draw128 for SODA, whose callers set CConfBC by hand: the line fonts are read first.
	/// </summary>
	public static int Draw128_SODA(Graphics g, CLabel4 Lab, PointF Position)
	{
		InitFont();
		return Draw128(g, Lab, Position);
	}

	public static int Draw128(Graphics g, CLabel4 Lab, PointF Position)
	{
		string l1 = Lab.line1;
		string l2 = Lab.line2;
		string l3 = Lab.line3;
		string l4 = Lab.line4;

		if(Tools.IsValidString2(l3) == false)
			return 1;

		int iError = 0;

		if(l3.Contains("é") || l3.Contains("è"))
			return 2;

		m_Position = Position;
		m_Graphics = g;


		// Layouts 10 and 23 print text only and skip the bars, so their result stays 0.
		if(CConfBC.m_Code128 != 10 && CConfBC.m_Code128 != 23)
		{
			BC.Width = CConfBC.m_Largeur;
			BC.Height = CConfBC.m_Hauteur;
			BC.XPos = CConfBC.X3 + Position.X;
			BC.YPos = CConfBC.Y3 + Position.Y;

			BC.Zoom = CConfBC.m_Zoom;

			Font F_LINE3 = GetMyFont(CConfBC.F3);

			// The line-3 font goes to Barcode128 through MonoFont before each encode.
			Barcode128.SetFont2(FendatraImage.MonoFont(g, F_LINE3));
			iError = BC.Encode128(g, l3);
		}

		switch(CConfBC.m_Code128)
		{
			case 1:
			Line1(l1, F_Bold1);
			break;

			case 2:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);
			break;

			case 3:
			l1 = Tools.CutString(l1, 25);
			Line1(l1, F_LINE1);
			l2 = Tools.CutString(l2, 25);
			Line2(l2, F_LINE2);
			break;

			case 4:
			case 5:
			case 6:
			Line1(l1, F_LINE1);
			l3 = Tools.CutString(l3, 12);
			Line2(l3, F_LINE2);
			break;

			case 7:
			Line1(l1, F_Bold1);
			l3 = Tools.CutString(l3, 24);
			Line2(l3, F_Light1);
			break;

			case 8:
			Line1(l3, F_Light1);
			break;

			case 9:
			l3 = Tools.CutString(l3, 24);
			Line1(l3, F_Light1);
			break;

			case 10:
			Line1(l2, F_Bold2, 0);
			l3 = Tools.CutString(l3, 12);
			Line2(l3, F_Light2);
			break;

			case 11:
			Line1(m_Title, F_Bold1);
			l2 = Tools.CutString(l2, 64);
			Line2(l2, F_Light0);
			break;

			case 12:
			Line1(m_Title, F_Bold1);
			Line2(l2, F_Light1);
			break;

			case 13:
			l1 = m_Title + " " + Tools.CutString(l1, 32);
			l2 = Tools.CutString(l2, 32);
			Line1(l1, F_Bold2);
			Line2(l2, F_Light1);
			break;

			case 14:
			Line1(l1, F_Light1);
			l2 = Tools.CutString(l2, 32);
			Line2(l2, F_Light1);
			break;

			case 15:
			Line1(l1, F_Bold1);
			Line2(l2 + " " + m_Title, F_Light1);
			break;

			case 16:
			Line1(l1, F_Bold1);
			Line2(l2 + " " + m_Title, F_Light1);
			Line3(Lab.line4, F_Light1);
			break;

			case 17:
			Line1(l1, F_Bold1);
			Line2(l2 + " " + m_Title, F_Light1);
			Line3(Lab.line4, F_Light1);
			break;

			case 18:
			Line1(l1, F_Light1);
			Line2(l2 + " " + Lab.line4, F_Light1);
			break;

			case 19:
			Line1(l1, F_Light1);
			Line1(Lab.line4, F_Light1, 6);
			Line2(l2, F_Bold1);
			break;
			case 20:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);
			break;

			case 21:
			Line1(Lab.line4, F_Light1);
			l2 = Tools.CutString(l2, 40);
			Line2(l2, F_Light0);
			break;

			case 22:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);
			Line4(Tools.CutString(Lab.line4, CConfBC.L1), F_LINE1);
			break;

			case 23:
			Line1(l2, F_Bold2, 20);
			Line2(l1, F_Light1);
			break;

			case 24:
			Line1(m_Title, F_Bold1);
			l1 = Tools.CutString(l1, 32) + "  " + Tools.CutString(Lab.line4, 32);
			Line2(l1, F_Light1);
			Line4(l2, F_Light1);
			break;

			case 25:
			Line1(l1, F_Bold1);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Light0);
			Line2(Lab.line4, F_Light1);
			break;

			case 26:
			Line1(l1, F_Bold0);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Light0);
			Line2(Lab.line4, F_Light0);
			break;

			case 27:
			Line1(l1, F_Bold0);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Light0);
			Line2(Lab.line4, F_Light0);
			break;

			case 28:
			l1 = Tools.CutString(l1, 32);
			Line2(l1, F_Light1);
			l2 = Tools.CutString(l2, 32);
			Line1(l2, F_Bold0);
			break;

			case 29:
			Line1(m_Title, F_Bold1);
			Line2(l2, F_Light1);
			break;

			case 30:
			Line1(l1, F_Bold0);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Light0);
			Line2(Lab.line4, F_Light0);
			break;

			case 31:
			Line1(l1, F_Bold0);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Bold2);
			Line2(Lab.line4, F_Light0);
			break;

			case 32:
			Line1(l1, F_Light0);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Bold1);
			Line2(Lab.line4, F_Bold1);
			break;

			case 33:
			Line1(l3, F_Bold1);
			l2 = Tools.CutString(l2, 70);
			Line4(l2, F_Light0);
			// Writes the cut value back into Lab.line4, so this layout changes the caller's label
			// object.
			Lab.line4 = Tools.CutString(Lab.line4, 70);
			Line2(Lab.line4, F_Light0);
			break;

			case 34:
			Line1(l1, F_Bold1);
			l2 = Tools.CutString(l2, 40);
			Line4(l2, F_Light0);
			Line2(Lab.line4, F_Bold1);
			break;

			case 35:
			Line1(l1, F_LINE1);
			Line2(l2, F_LINE2);
			Line4(Lab.line4, F_LINE4);
			break;

			case 36:
			Line1(l1, F_Bold1);
			Line2(l2, F_Light1);
			Line4(Lab.line4, F_Light1);
			break;

			case 37:
			Line1(m_Title, F_Bold1);
			Line2(Lab.line2, F_Light1);
			Line4(Lab.line1, F_Light1);
			break;

			case 38:
			Line1(Lab.line1, F_LINE1);
			Line2(Lab.line2, F_LINE2);
			Line4(Lab.line4, F_LINE4);
			break;

			case 39:
			l1 = Tools.CutString(l1, 25);
			Line1(l1, F_LINE1);
			l2 = Tools.CutString(l2, 25);
			Line2(l2, F_LINE2);
			break;

			case 40:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);
			Line4(Tools.CutString(l4, CConfBC.L4), F_LINE4);
			break;

			case 41:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);

			string[] parm = l2.Split(new char[] { '[', ']' });
			Line2(parm[0] + " " + l4 + "€", F_LINE2);
			if(parm.Length > 1)
				Line4(parm[1], F_LINE4);

			break;

			case 42:
			Line1(Tools.CutString(Lab.line1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(Lab.line2, CConfBC.L2), F_LINE2);
			Line4(Tools.CutString(Lab.line4, CConfBC.L4), F_LINE4);
			break;

			case 43:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);
			break;

			case 50:
			Line1(Tools.CutString(l1, CConfBC.L1), F_LINE1);
			Line2(Tools.CutString(l2, CConfBC.L2), F_LINE2);
			break;
				
			// An unknown layout still leaves the bars drawn above, since encoding happens before
			// the switch.
			default:
				iError = 1;
				ErrorMsg = "Code " + CConfBC.m_Code128.ToString() + " non défini dans GSM";
				break;
		}

		return iError;
	}
	#endregion

	#region Draw39
	public static int Draw39(Graphics g, CLabel4 Lab, PointF Position)
	{
		return Draw39(g, Lab.line1, Lab.line2, Lab.line3, Position);
	}

	public static int Draw39(Graphics g, string Text1, string Text2, string Text3, PointF Position)
	{
		if(Tools.IsValidString2(Text3) == false)
			return 1;

		int iError = 0;

		Text3 = IxroZa.ToolsBarcode.FilterCode39(Text3);

		if(Text3 == null)
			return 1;

		float x1 = CConfBC.X1 + Position.X;
		float y1 = CConfBC.Y1 + Position.Y;
		float x2 = CConfBC.X2 + Position.X;
		float y2 = CConfBC.Y2 + Position.Y;
		float x3 = CConfBC.X3 + Position.X;
		float y3 = CConfBC.Y3 + Position.Y;

		BC.Width = CConfBC.m_Largeur;
		BC.Height = CConfBC.m_Hauteur;
		BC.XPos = x3;
		BC.YPos = y3;

		iError = BC.Encode39(g, Text3);

		switch(CConfBC.m_Code39)
		{

			case 11:
			Text1 = m_Title + " " + Tools.CutString(Text1, 32);
			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Light1), brush, x1, y1);

			Text2 = Tools.CutString(Text2, 64);
			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light0), brush, x2, y2);
			break;
				
			default:
				iError = 2;
				ErrorMsg = "Code " + CConfBC.m_Code39.ToString() + " non défini dans GSM";
				break;
		}

		return iError;
	}
	#endregion

	#region DrawEAN
	public static int DrawEAN(Graphics g, CLabel4 Lab, PointF Position)
	{
		return DrawEAN(g, Lab.line1, Lab.line2, Lab.line3, Position);
	}

	/// <summary>
	/// Checks the barcode before drawing: 11 when Tools.IsValidString2 rejects it, 12 when
	/// Int64.TryParse fails, 13 when it has fewer than 12 or more than 14 characters, and 14 for an
	/// unknown layout.
	/// </summary>
	public static int DrawEAN(Graphics g, string Text1, string Text2, string Barcode, PointF Position)
	{
		long l = 0;

		if(Tools.IsValidString2(Barcode) == false)
		{
			ErrorMsg = "Aucun code barre!";
			return 11;
		}

		if(Int64.TryParse(Barcode, out l) == false)
		{
			ErrorMsg = "Le code barre doit être numérique : " + Barcode;
			return 12;
		}

		if(Barcode.Length < 12 || Barcode.Length > 14)
		{
			ErrorMsg = "Le code barre doit faire 12 à 14 chiffres : " + Barcode;
			return 13;
		}

		// A fresh EAN encoder per call; this local BC hides the shared Code 128 field.
		CEan13 BC = new CEan13();

		int iError = 0;

		switch(CConfBC.m_CodeEAN)
		{
			case 1:
			case 2:
			case 3:
			Barcode = Tools.CutString(Text2, 32);
			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light1), brush, Position);
			break;

			case 4:
			Text1 = Tools.CutString(Text1, 32);
			Text2 = Tools.CutString(Text2, 32);

			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Bold2), brush, Position);
			// Layouts 4 and 10 stack their text down from the origin, 50 units per step, with no
			// bars; layout 10 prints the barcode digits as a third text line.
			Position.Y += 50;
			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light1), brush, Position);
			break;

			case 5:
			Text1 = Tools.CutString(Text1, 32);
			Text2 = Tools.CutString(Text2, 32);

			// A 12-digit code gets its check digit from CEan13.ChecksumDigit2, making 13 digits;
			// 13- and 14-digit codes pass unchanged.
			if(Barcode.Length == 12)
				Barcode += CEan13.ChecksumDigit2(Barcode);

			// Layouts 5, 6, 7, 8 and 11 add Position to the configured coordinates, as the 39,
			// 128 and 2D drawers do.
			g.DrawString(Text1, FendatraImage.MonoFont(g, F_LINE1), brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);

			g.DrawString(Text2, FendatraImage.MonoFont(g, F_LINE2), brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

			BC.XPos = CConfBC.X3 + Position.X;
			BC.YPos = CConfBC.Y3 + Position.Y;
			BC.Height = CConfBC.m_Hauteur;
			BC.Width = CConfBC.m_Largeur;

			// Only this layout passes true as the last DrawEan argument; the others pass false.
			BC.DrawEan(g, Barcode, true);
			break;

			case 6:
			Text1 = Tools.CutString(Text1, 32);
			Text2 = Tools.CutString(Text2, 32);

			if(Barcode.Length == 12)
				Barcode += CEan13.ChecksumDigit2(Barcode);

			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Bold1), brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);

			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light1), brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

			BC.XPos = CConfBC.X3 + Position.X;
			BC.YPos = CConfBC.Y3 + Position.Y;
			BC.Height = CConfBC.m_Hauteur;
			BC.Width = CConfBC.m_Largeur;

			BC.DrawEan(g, Barcode, false);
			break;

			case 7:
			Text1 = Tools.CutString(Text1, 32);
			Text2 = Tools.CutString(Text2, 32);

			if(Barcode.Length == 12)
				Barcode += CEan13.ChecksumDigit2(Barcode);

			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Light1), brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);

			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light1), brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

			BC.XPos = CConfBC.X3 + Position.X;
			BC.YPos = CConfBC.Y3 + Position.Y;
			BC.Height = CConfBC.m_Hauteur;
			BC.Width = CConfBC.m_Largeur;

			BC.DrawEan(g, Barcode, false);
			break;

			case 8:
			Text1 = m_Title;
			Text2 = Tools.CutString(Text2, 32);

			if(Barcode.Length == 12)
				Barcode += CEan13.ChecksumDigit2(Barcode);

			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Bold1), brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);

			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light1), brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

			BC.XPos = CConfBC.X3 + Position.X;
			BC.YPos = CConfBC.Y3 + Position.Y;
			BC.Height = CConfBC.m_Hauteur;
			BC.Width = CConfBC.m_Largeur;

			BC.DrawEan(g, Barcode, false);
			break;

			case 10:
			Text1 = Tools.CutString(Text1, 32);
			Text2 = Tools.CutString(Text2, 32);
			Barcode = Tools.CutString(Barcode, 32);

			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Bold2), brush, Position);
			Position.Y += 50;
			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Light1), brush, Position);

			Position.Y += 50;
			g.DrawString(Barcode, FendatraImage.MonoFont(g, F_Light1), brush, Position);
			break;

			case 11:
			Text1 = Tools.CutString(Text1, 32);
			Text2 = Tools.CutString(Text2, 32);

			if(Barcode.Length == 12)
				Barcode += CEan13.ChecksumDigit2(Barcode);

			g.DrawString(Text1, FendatraImage.MonoFont(g, F_Bold1), brush, CConfBC.X1 + Position.X, CConfBC.Y1 + Position.Y);

			g.DrawString(Text2, FendatraImage.MonoFont(g, F_Bold2), brush, CConfBC.X2 + Position.X, CConfBC.Y2 + Position.Y);

			BC.XPos = CConfBC.X3 + Position.X;
			BC.YPos = CConfBC.Y3 + Position.Y;
			BC.Height = CConfBC.m_Hauteur;
			BC.Width = CConfBC.m_Largeur;

			BC.DrawEan(g, Barcode, false);
			break;

			default:
			iError = 14;
			ErrorMsg = "Code " + CConfBC.m_CodeEAN.ToString() + " non défini dans GSM";
			break;
		}

		return iError;
	}
	#endregion

	#region DrawLabel

	/// <summary>
	/// Runs every drawer whose layout code is nonzero, in the order Code 39, Code 128, DataMatrix,
	/// EAN, all onto the same Graphics; each result overwrites the previous one, so an earlier
	/// failure is lost if a later drawer runs.
	/// </summary>
	public static int DrawLabel(Graphics G, CLabel4 Lab, PointF Position)
	{
		InitFont();

		// 99 is returned when all four layout codes are zero.
		int i = 99;

		if(CConfBC.m_Code39 != 0)
			i = Draw39(G, Lab, Position);

		if(CConfBC.m_Code128 != 0)
			i = Draw128(G, Lab, Position);

		if(CConfBC.m_Code2D != 0)
			i = Draw2D(G, Lab, Position);

		if(CConfBC.m_CodeEAN != 0)
			i = DrawEAN(G, Lab, Position);

		return i;
	}
	#endregion
	#endregion
}
}
