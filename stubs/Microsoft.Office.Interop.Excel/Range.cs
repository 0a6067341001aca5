// Stand-in for Microsoft.Office.Interop.Excel Range, Font, Interior, Borders and Border (Excel is not on this machine):
// a rectangle of a ClosedXML worksheet. Written values are typed as Excel does: a leading ' keeps text,
// a leading = is a formula, a number written as text becomes a number.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
	public class Range
	{
		internal readonly Worksheet m_Sheet;
		internal readonly int m_R1, m_C1, m_R2, m_C2;
		internal Range(Worksheet sheet, int r1, int c1, int r2, int c2) { m_Sheet = sheet; m_R1 = r1; m_C1 = c1; m_R2 = r2; m_C2 = c2; }

		IXLWorksheet Ws => m_Sheet.m_Ws;
		internal IXLRange XL => Ws.Range(m_R1, m_C1, m_R2, m_C2);

		/// <summary>[row, col] relative to the range (col may be a letter), [row] a row of the range, ["A1"] / ["A1:B2"] an address, [cell1, cell2] the span.</summary>
		public dynamic this[object RowIndex, object ColumnIndex = null]
		{
			get { return At(RowIndex, ColumnIndex); }
			set { object v = value; At(RowIndex, ColumnIndex).Value2 = v is Range r ? r.Value2 : v; }
		}

		Range At(object a, object b)
		{
			if (a is Range ra)
				return Span(ra, b as Range ?? ra);
			if (a is string addr)
			{
				IXLRangeAddress ad = Ws.Range(addr).RangeAddress;
				Range first = new Range(m_Sheet, ad.FirstAddress.RowNumber, ad.FirstAddress.ColumnNumber, ad.LastAddress.RowNumber, ad.LastAddress.ColumnNumber);
				return b is Range rb ? Span(first, rb) : b is string s2 ? Span(first, At(s2, null)) : first;
			}
			int row = m_R1 + Convert.ToInt32(a) - 1;
			if (!Application.Given(b))
				return new Range(m_Sheet, row, m_C1, row, m_C2);
			int col = m_C1 + (b is string letter ? XLHelper.GetColumnNumberFromLetter(letter) : Convert.ToInt32(b)) - 1;
			return new Range(m_Sheet, row, col, row, col);
		}

		Range Span(Range a, Range b)
		{
			return new Range(m_Sheet, Math.Min(a.m_R1, b.m_R1), Math.Min(a.m_C1, b.m_C1), Math.Max(a.m_R2, b.m_R2), Math.Max(a.m_C2, b.m_C2));
		}

		public int Row => m_R1;
		public int Column => m_C1;

		/// <summary>Value of the first cell: double for numbers and dates, string, bool, or null when empty.</summary>
		public object Value2
		{
			get { return GetValue(Ws.Cell(m_R1, m_C1)); }
			set { foreach (IXLCell c in XL.Cells(false)) SetCell(c, value); }
		}

		public string Formula
		{
			get { return Ws.Cell(m_R1, m_C1).FormulaA1; }
			// a text not starting with = is typed as a value, as Excel does
			set { foreach (IXLCell c in XL.Cells(false)) if (value != null && value.StartsWith("=")) c.FormulaA1 = value; else SetCell(c, value); }
		}

		internal static object GetValue(IXLCell cell)
		{
			XLCellValue v;
			try { v = cell.Value; }
			catch (Exception) { return cell.FormulaA1; }
			switch (v.Type)
			{
				case XLDataType.Blank: return null;
				case XLDataType.Boolean: return v.GetBoolean();
				case XLDataType.Number: return v.GetNumber();
				case XLDataType.Text: return v.GetText();
				case XLDataType.DateTime: return v.GetDateTime().ToOADate();
				case XLDataType.TimeSpan: return v.GetTimeSpan().TotalDays;
				default: return v.ToString();
			}
		}

		internal static void SetCell(IXLCell cell, object v)
		{
			double d;
			if (v == null || v as string == "")
				cell.Value = Blank.Value;
			else if (v is string s)
			{
				if (s.StartsWith("'"))
					cell.Value = s.Substring(1);
				else if (s.StartsWith("=") && s.Length > 1)
					cell.FormulaA1 = s;
				else if ((double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d) || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					&& !double.IsNaN(d) && !double.IsInfinity(d))
					cell.Value = d;
				else
					cell.Value = s;
			}
			else if (v is bool b)
				cell.Value = b;
			else if (v is DateTime dt)
				cell.Value = dt;
			else if (v is IConvertible && !(v is char))
				cell.Value = Convert.ToDouble(v, CultureInfo.InvariantCulture);
			else
				cell.Value = v.ToString();
		}

		public Font Font => new Font(this);
		public Interior Interior => new Interior(this);
		public Borders Borders => new Borders(this);
		public Range EntireRow => new Range(m_Sheet, m_R1, 1, m_R2, XLHelper.MaxColumnNumber);

		public void Delete(object Shift = null)
		{
			if (m_C1 == 1 && m_C2 == XLHelper.MaxColumnNumber)
				Ws.Rows(m_R1, m_R2).Delete();
			else
				XL.Delete(XLShiftDeletedCells.ShiftCellsUp);
		}

		public double RowHeight
		{
			get { return Ws.Row(m_R1).Height; }
			set
			{
				if (m_R2 - m_R1 > 10000)
				{
					Ws.RowHeight = value;
					Ws.RowsUsed().Height = value;
				}
				else
					for (int r = m_R1; r <= m_R2; r++) Ws.Row(r).Height = value;
			}
		}

		/// <summary>Position and size in points, from the column widths (characters) and row heights.</summary>
		public double Left => Enumerable.Range(1, m_C1 - 1).Sum(c => ColPoints(c));
		public double Top => Enumerable.Range(1, m_R1 - 1).Sum(r => Ws.Row(r).Height);
		public double Width => Enumerable.Range(m_C1, m_C2 - m_C1 + 1).Sum(c => ColPoints(c));
		public double Height => Enumerable.Range(m_R1, m_R2 - m_R1 + 1).Sum(r => Ws.Row(r).Height);
		double ColPoints(int c) { return (Ws.Column(c).Width * 7 + 5) * 0.75; }

		/// <summary>R1C1 in the French Excel's local form "L5C3".</summary>
		public string get_AddressLocal(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1,
			object External = null, object RelativeTo = null)
		{
			if (ReferenceStyle != XlReferenceStyle.xlR1C1)
				return get_Address(RowAbsolute, ColumnAbsolute, ReferenceStyle);
			string a = $"L{m_R1}C{m_C1}";
			return m_R1 == m_R2 && m_C1 == m_C2 ? a : a + $":L{m_R2}C{m_C2}";
		}

		public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1,
			object External = null, object RelativeTo = null)
		{
			string a = Ws.Cell(m_R1, m_C1).Address.ToStringFixed();
			return m_R1 == m_R2 && m_C1 == m_C2 ? a : a + ":" + Ws.Cell(m_R2, m_C2).Address.ToStringFixed();
		}

		/// <summary>xlCellTypeLastCell: the cell at the last used row and last used column.</summary>
		public Range SpecialCells(XlCellType Type, object Value = null)
		{
			int r = Ws.LastRowUsed()?.RowNumber() ?? 1;
			int c = Ws.LastColumnUsed()?.ColumnNumber() ?? 1;
			return new Range(m_Sheet, r, c, r, c);
		}

		IOrderedEnumerable<IXLCell> UsedCells()
		{
			return Ws.CellsUsed().Where(c => c.Address.RowNumber >= m_R1 && c.Address.RowNumber <= m_R2 && c.Address.ColumnNumber >= m_C1 && c.Address.ColumnNumber <= m_C2)
				.OrderBy(c => c.Address.RowNumber).ThenBy(c => c.Address.ColumnNumber);
		}

		/// <summary>First cell (by rows) whose text holds What (equals it with xlWhole); null when none.</summary>
		public Range Find(object What, object After = null, object LookIn = null, object LookAt = null, object SearchOrder = null,
			XlSearchDirection SearchDirection = XlSearchDirection.xlNext, object MatchCase = null, object MatchByte = null, object SearchFormat = null)
		{
			string w = What.ToString();
			StringComparison cmp = MatchCase is bool m && m ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			bool whole = LookAt is XlLookAt la && la == XlLookAt.xlWhole;
			IXLCell found = UsedCells().FirstOrDefault(c => whole ? string.Equals(c.GetFormattedString(), w, cmp) : c.GetFormattedString().IndexOf(w, cmp) >= 0);
			return found == null ? null : new Range(m_Sheet, found.Address.RowNumber, found.Address.ColumnNumber, found.Address.RowNumber, found.Address.ColumnNumber);
		}

		/// <summary>Replaces What in every text cell (case ignored unless MatchCase); the new text is typed again as Excel does.</summary>
		public bool Replace(object What, object Replacement, object LookAt = null, object SearchOrder = null, object MatchCase = null,
			object MatchByte = null, object SearchFormat = null, object ReplaceFormat = null)
		{
			string w = What.ToString(), by = Replacement?.ToString() ?? "";
			RegexOptions opt = MatchCase is bool m && m ? RegexOptions.None : RegexOptions.IgnoreCase;
			bool whole = LookAt is XlLookAt la && la == XlLookAt.xlWhole;
			foreach (IXLCell c in UsedCells().Where(c => !c.HasFormula && c.Value.IsText).ToList())
			{
				string t = c.GetText();
				if (whole ? string.Equals(t, w, opt == RegexOptions.None ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) : Regex.IsMatch(t, Regex.Escape(w), opt))
					SetCell(c, whole ? by : Regex.Replace(t, Regex.Escape(w), by.Replace("$", "$$"), opt));
			}
			return true;
		}

		internal static XLColor ToXL(object color)
		{
			return color is System.Drawing.Color c ? XLColor.FromColor(c) : XLColor.FromColor(System.Drawing.ColorTranslator.FromOle(Convert.ToInt32(color)));
		}
	}

	public class Font
	{
		readonly Range m_R;
		internal Font(Range r) { m_R = r; }
		public object Bold { get { return m_R.XL.Style.Font.Bold; } set { m_R.XL.Style.Font.Bold = Convert.ToBoolean(value); } }
		public object Size { get { return m_R.XL.Style.Font.FontSize; } set { m_R.XL.Style.Font.FontSize = Convert.ToDouble(value); } }
		public object Color { get { return m_R.XL.Style.Font.FontColor.Color; } set { m_R.XL.Style.Font.FontColor = Range.ToXL(value); } }
		/// <summary>A System.Drawing.FontStyle or a style name ("Bold", "Gras Italique", ...).</summary>
		public object FontStyle
		{
			get { return m_R.XL.Style.Font.Bold ? "Bold" : "Regular"; }
			set
			{
				string s = value.ToString();
				m_R.XL.Style.Font.Bold = s.Contains("Bold") || s.Contains("Gras");
				m_R.XL.Style.Font.Italic = s.Contains("Italic") || s.Contains("Italique");
				m_R.XL.Style.Font.Underline = s.Contains("Underline") ? XLFontUnderlineValues.Single : XLFontUnderlineValues.None;
				m_R.XL.Style.Font.Strikethrough = s.Contains("Strikeout");
			}
		}
	}

	public class Interior
	{
		readonly Range m_R;
		internal Interior(Range r) { m_R = r; }
		public object Color { get { return m_R.XL.Style.Fill.BackgroundColor.Color; } set { m_R.XL.Style.Fill.BackgroundColor = Range.ToXL(value); } }
	}

	public class Borders
	{
		readonly Range m_R;
		internal Borders(Range r) { m_R = r; }
		public Border this[XlBordersIndex Index] => new Border(m_R, Index);
		/// <summary>Coloring the borders draws them (thin) around every cell, as in Excel.</summary>
		public object Color
		{
			set
			{
				IXLBorder b = m_R.XL.Style.Border;
				b.OutsideBorder = XLBorderStyleValues.Thin; b.InsideBorder = XLBorderStyleValues.Thin;
				b.OutsideBorderColor = Range.ToXL(value); b.InsideBorderColor = Range.ToXL(value);
			}
		}
	}

	/// <summary>One edge of a range: the line is drawn on the cells along that edge.</summary>
	public class Border
	{
		readonly Range m_R;
		readonly XlBordersIndex m_Index;
		internal Border(Range r, XlBordersIndex index) { m_R = r; m_Index = index; }

		IXLBorder Edge
		{
			get
			{
				switch (m_Index)
				{
					case XlBordersIndex.xlEdgeTop: return new Range(m_R.m_Sheet, m_R.m_R1, m_R.m_C1, m_R.m_R1, m_R.m_C2).XL.Style.Border;
					case XlBordersIndex.xlEdgeBottom: return new Range(m_R.m_Sheet, m_R.m_R2, m_R.m_C1, m_R.m_R2, m_R.m_C2).XL.Style.Border;
					case XlBordersIndex.xlEdgeLeft: return new Range(m_R.m_Sheet, m_R.m_R1, m_R.m_C1, m_R.m_R2, m_R.m_C1).XL.Style.Border;
					default: return new Range(m_R.m_Sheet, m_R.m_R1, m_R.m_C2, m_R.m_R2, m_R.m_C2).XL.Style.Border;
				}
			}
		}

		void SetStyle(XLBorderStyleValues s)
		{
			IXLBorder b = Edge;
			switch (m_Index)
			{
				case XlBordersIndex.xlEdgeTop: b.TopBorder = s; break;
				case XlBordersIndex.xlEdgeBottom: b.BottomBorder = s; break;
				case XlBordersIndex.xlEdgeLeft: b.LeftBorder = s; break;
				default: b.RightBorder = s; break;
			}
		}

		XLBorderStyleValues m_Style = XLBorderStyleValues.Thin;
		public object LineStyle { set { SetStyle(m_Style); } }
		public object Weight
		{
			set
			{
				XlBorderWeight w = (XlBorderWeight)Convert.ToInt32(value);
				m_Style = w == XlBorderWeight.xlHairline ? XLBorderStyleValues.Hair : w == XlBorderWeight.xlThin ? XLBorderStyleValues.Thin
					: w == XlBorderWeight.xlThick ? XLBorderStyleValues.Thick : XLBorderStyleValues.Medium;
				SetStyle(m_Style);
			}
		}
		public object Color
		{
			set
			{
				IXLBorder b = Edge;
				XLColor c = Range.ToXL(value);
				switch (m_Index)
				{
					case XlBordersIndex.xlEdgeTop: b.TopBorderColor = c; break;
					case XlBordersIndex.xlEdgeBottom: b.BottomBorderColor = c; break;
					case XlBordersIndex.xlEdgeLeft: b.LeftBorderColor = c; break;
					default: b.RightBorderColor = c; break;
				}
			}
		}
	}
}
