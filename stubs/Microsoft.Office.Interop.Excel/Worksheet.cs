// Stand-in for Microsoft.Office.Interop.Excel Worksheet, PageSetup and Shape (Excel is not on this machine): a ClosedXML
// worksheet; PDF export is written by iTextSharp from the cell texts; printing puts that PDF in .\Temp\Print (no printer here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;

namespace Microsoft.Office.Interop.Excel
{
	public class Worksheet
	{
		internal readonly Workbook m_Wb;
		internal readonly IXLWorksheet m_Ws;
		internal Worksheet(Workbook wb, IXLWorksheet ws) { m_Wb = wb; m_Ws = ws; }

		public Range Cells => new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);
		public Range Rows => Cells;
		/// <summary>Range["A1"], Range["A1", cell], Range[cell1, cell2].</summary>
		public Range Range => Cells;
		public string Name { get { return m_Ws.Name; } set { m_Ws.Name = value; } }
		public int Index => m_Ws.Position;
		public Worksheet Next => Index < m_Wb.m_Book.Worksheets.Count ? new Worksheet(m_Wb, m_Wb.m_Book.Worksheet(Index + 1)) : null;
		public PageSetup PageSetup => new PageSetup(m_Ws);
		public IEnumerable<Shape> Shapes => m_Ws.Pictures.Select(p => new Shape(this, p)).ToList();

		public XlSheetVisibility Visible
		{
			get { return m_Ws.Visibility == XLWorksheetVisibility.Visible ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetHidden; }
			set { m_Ws.Visibility = value == XlSheetVisibility.xlSheetVisible ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden; }
		}

		public void Activate() { m_Wb.m_Active = Index; }

		/// <summary>Copies the sheet (maybe into another workbook) before or after the given sheet, named "Name (2)" when taken; the copy becomes active.</summary>
		public void Copy(object Before = null, object After = null)
		{
			Worksheet target = (Worksheet)(Application.Given(Before) ? Before : After);
			XLWorkbook dest = target.m_Wb.m_Book;
			string name = m_Ws.Name;
			for (int k = 2; dest.Worksheets.Contains(name); k++)
				name = (m_Ws.Name.Length > 26 ? m_Ws.Name.Substring(0, 26) : m_Ws.Name) + " (" + k + ")";
			IXLWorksheet copy = m_Ws.CopyTo(dest, name, Application.Given(Before) ? target.Index : target.Index + 1);
			target.m_Wb.m_Active = copy.Position;
		}

		/// <summary>Pastes a picture at Destination: the image or the file named by Link, else the clipboard image
		/// (Mono's clipboard carries no image).</summary>
		public void Paste(object Destination = null, object Link = null)
		{
			Range dest = (Range)Destination;
			System.Drawing.Image img = Link as System.Drawing.Image ?? (Link is string file && File.Exists(file) ? System.Drawing.Image.FromFile(file) : System.Windows.Forms.Clipboard.GetImage());
			if (img == null)
				throw new InvalidOperationException("Nothing to paste");
			MemoryStream ms = new MemoryStream();
			img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			ms.Position = 0;
			m_Ws.AddPicture(ms, XLPictureFormat.Png).MoveTo(m_Ws.Cell(dest.m_R1, dest.m_C1));
		}

		/// <summary>Writes the print area (or the used range) as a PDF table of the cell texts.</summary>
		public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null, object IncludeDocProperties = null,
			object IgnorePrintAreas = null, object From = null, object To = null, object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
		{
			IXLRange area = m_Ws.PageSetup.PrintAreas.FirstOrDefault() ?? m_Ws.RangeUsed() ?? m_Ws.Range(1, 1, 1, 1);
			int cols = area.ColumnCount();
			iTextSharp.text.Document doc = new iTextSharp.text.Document(cols > 6 ? iTextSharp.text.PageSize.A4.Rotate() : iTextSharp.text.PageSize.A4);
			using (FileStream fs = File.Create((string)Filename))
			{
				iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
				doc.Open();
				iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(cols) { WidthPercentage = 100 };
				iTextSharp.text.Font font = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 8);
				foreach (IXLRangeRow row in area.Rows())
					foreach (IXLCell cell in row.Cells(1, cols))
						table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(cell.GetFormattedString(), font)) { Border = 0 });
				doc.Add(table);
				// pictures of the sheet (a barcode, a logo) follow its cells
				foreach (IXLPicture p in m_Ws.Pictures)
					doc.Add(iTextSharp.text.Image.GetInstance(p.ImageStream.ToArray()));
				doc.Close();
			}
		}

		public void PrintOut(object From = null, object To = null, object Copies = null, object Preview = null, object ActivePrinter = null,
			object PrintToFile = null, object Collate = null, object PrToFileName = null, object IgnorePrintAreas = null)
		{
			Spool("print");
		}

		public void PrintPreview(object EnableChanges = null) { Spool("preview"); }

		void Spool(string kind)
		{
			string dir = Path.Combine(Environment.CurrentDirectory, "Temp", "Print");
			Directory.CreateDirectory(dir);
			ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, Path.Combine(dir, $"{kind}_{m_Ws.Name}_{DateTime.Now:yyyyMMdd_HHmmss_fff}.pdf"));
		}
	}

	public class PageSetup
	{
		readonly IXLWorksheet m_Ws;
		internal PageSetup(IXLWorksheet ws) { m_Ws = ws; }
		public string PrintArea
		{
			get { return m_Ws.PageSetup.PrintAreas.FirstOrDefault()?.RangeAddress.ToString(); }
			set { m_Ws.PageSetup.PrintAreas.Clear(); m_Ws.PageSetup.PrintAreas.Add(value); }
		}
	}

	/// <summary>A picture of the sheet; positions in points as in Excel (1 px = 0.75 pt).</summary>
	public class Shape
	{
		readonly Worksheet m_Sheet;
		readonly IXLPicture m_Pic;
		internal Shape(Worksheet sheet, IXLPicture pic) { m_Sheet = sheet; m_Pic = pic; }

		public Range TopLeftCell => new Range(m_Sheet, m_Pic.TopLeftCell.Address.RowNumber, m_Pic.TopLeftCell.Address.ColumnNumber,
			m_Pic.TopLeftCell.Address.RowNumber, m_Pic.TopLeftCell.Address.ColumnNumber);
		public float Width => m_Pic.Width * 0.75f;
		public float Height => m_Pic.Height * 0.75f;
		public float Left
		{
			get { return (float)(TopLeftCell.Left + m_Pic.GetOffset(XLMarkerPosition.TopLeft).X * 0.75); }
			set { m_Pic.MoveTo(m_Pic.TopLeftCell, (int)((value - TopLeftCell.Left) / 0.75), m_Pic.GetOffset(XLMarkerPosition.TopLeft).Y); }
		}
		public float Top
		{
			get { return (float)(TopLeftCell.Top + m_Pic.GetOffset(XLMarkerPosition.TopLeft).Y * 0.75); }
			set { m_Pic.MoveTo(m_Pic.TopLeftCell, m_Pic.GetOffset(XLMarkerPosition.TopLeft).X, (int)((value - TopLeftCell.Top) / 0.75)); }
		}
	}
}
