// Stand-in for iTextSharp 5's iTextSharp.text.pdf.parser.PdfTextExtractor (the served
// iTextSharp.LGPLv2.Core has no text parser): reads the page's content stream with the package's
// PdfContentParser and writes the text of the Tj, TJ, ' and " operators, one line per text line.
using System.Collections.Generic;
using System.Text;

namespace iTextSharp.text.pdf.parser
{
	public static class PdfTextExtractor
	{
		public static string GetTextFromPage(PdfReader reader, int pageNumber)
		{
			PdfDictionary fonts = reader.GetPageN(pageNumber).GetAsDict(PdfName.Resources)?.GetAsDict(PdfName.Font);
			PdfContentParser parser = new PdfContentParser(new PrTokeniser(reader.GetPageContent(pageNumber)));
			List<PdfObject> operands = new List<PdfObject>();
			StringBuilder sb = new StringBuilder();
			DocumentFont font = null;
			float lastY = float.NaN;
			while (parser.Parse(operands).Count > 0) {
				string op = operands[operands.Count - 1].ToString();
				switch (op) {
					case "Tf":
						PdfObject r = fonts == null ? null : fonts.Get((PdfName)operands[0]);
						font = r is PrIndirectReference ? BaseFont.CreateFont((PrIndirectReference)r) as DocumentFont : null;
						break;
					case "Td":
					case "TD":
						if (((PdfNumber)operands[1]).FloatValue != 0) NewLine(sb);
						break;
					case "Tm":
						float y = ((PdfNumber)operands[5]).FloatValue;
						if (y != lastY && sb.Length > 0) NewLine(sb);
						lastY = y;
						break;
					case "T*":
						NewLine(sb);
						break;
					case "Tj":
						sb.Append(Decode(font, (PdfString)operands[0]));
						break;
					case "'":
					case "\"":
						NewLine(sb);
						sb.Append(Decode(font, (PdfString)operands[operands.Count - 2]));
						break;
					case "TJ":
						foreach (PdfObject o in ((PdfArray)operands[0]).ArrayList) {
							if (o is PdfString) sb.Append(Decode(font, (PdfString)o));
							else if (o is PdfNumber && ((PdfNumber)o).FloatValue < -200) sb.Append(' ');
						}
						break;
				}
			}
			return sb.ToString();
		}

		static void NewLine(StringBuilder sb)
		{
			if (sb.Length > 0 && sb[sb.Length - 1] != '\n') sb.Append('\n');
		}

		/// <summary>
		/// Two-byte codes for composite (Type0) fonts, one byte with the font's differences otherwise.
		/// </summary>
		static string Decode(DocumentFont font, PdfString s)
		{
			byte[] b = s.GetBytes();
			if (font == null) return s.ToUnicodeString();
			StringBuilder sb = new StringBuilder();
			if (font.FontType == BaseFont.FONT_TYPE_CJK || font.FontType == BaseFont.FONT_TYPE_TTUNI) {
				for (int i = 0; i + 1 < b.Length; i += 2)
					sb.Append((char)font.GetUnicodeEquivalent((b[i] << 8) | b[i + 1]));
				return sb.ToString();
			}
			char[] diff = font.UnicodeDifferences;
			foreach (byte c in b)
				sb.Append(diff != null && diff[c] != 0 ? diff[c] : PdfEncodings.ConvertToString(new byte[] { c }, BaseFont.WINANSI)[0]);
			return sb.ToString();
		}
	}
}
