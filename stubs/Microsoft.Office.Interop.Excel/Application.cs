// Stand-in for Microsoft.Office.Interop.Excel Application, Workbooks, Workbook and Sheets (Excel, a host program, is not on
// this machine): workbooks are really opened, written and saved by ClosedXML (.xlsx content, whatever the extension);
// CSV and text files are read and written as delimited text, as Excel does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
	public class Application
	{
		public Application() { Workbooks = new Workbooks(this); }
		public Workbooks Workbooks { get; }
		bool m_Visible;
		System.Windows.Forms.Timer m_Shown;
		/// <summary>A shown Excel is the user's window: once the program is idle again, the workbooks it holds are
		/// written to their files, as the user sees them there and saves them.</summary>
		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				m_Visible = value;
				if (!value || m_Shown != null) return;
				m_Shown = new System.Windows.Forms.Timer { Interval = 500 };
				m_Shown.Tick += (s, e) =>
				{
					m_Shown.Dispose(); m_Shown = null;
					if (m_Visible) foreach (Workbook wb in Workbooks.m_List.ToList()) wb.SaveShown();
				};
				m_Shown.Start();
			}
		}
		public bool DisplayAlerts { get; set; } = true;
		public bool UserControl { get; set; }
		/// <summary>Cells of the active sheet of the active (last opened) workbook.</summary>
		public Range Cells => Workbooks.m_List.Last().ActiveSheet.Cells;
		/// <summary>Ends Excel: the workbooks still open are dropped without being saved.</summary>
		public void Quit() { Workbooks.Close(); }

		internal static bool Given(object o) { return o != null && !(o is System.Reflection.Missing); }
	}

	public class Workbooks
	{
		readonly Application m_App;
		internal readonly List<Workbook> m_List = new List<Workbook>();
		internal Workbooks(Application app) { m_App = app; }
		public int Count => m_List.Count;

		public Workbook Add(object Template = null)
		{
			XLWorkbook book = new XLWorkbook();
			book.AddWorksheet("Feuil1");
			return Keep(new Workbook(m_App, book, null, XlFileFormat.xlOpenXMLWorkbook));
		}

		/// <summary>Format 1..4 and 6 (with Delimiter) choose the separator of a text file; otherwise it is guessed from the first line.</summary>
		public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
			object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
			object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
		{
			byte[] data = File.ReadAllBytes(Filename);
			if (data.Length > 3 && data[0] == 0xD0 && data[1] == 0xCF && data[2] == 0x11 && data[3] == 0xE0)
				throw new IOException(Filename + ": Excel 97-2003 binary workbooks can't be read here, save it as .xlsx");
			if (data.Length > 1 && data[0] == 'P' && data[1] == 'K')
				return Keep(new Workbook(m_App, new XLWorkbook(new MemoryStream(data)), Filename, XlFileFormat.xlOpenXMLWorkbook));
			string text = new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd();
			int fmt = Application.Given(Format) ? Convert.ToInt32(Format) : 0;
			string firstLine = text.Split('\n')[0];
			char sep = fmt == 1 ? '\t' : fmt == 2 ? ',' : fmt == 3 ? ' ' : fmt == 4 ? ';'
				: fmt == 6 && Application.Given(Delimiter) && ((string)Delimiter).Length > 0 ? ((string)Delimiter)[0]
				: firstLine.Contains('\t') ? '\t' : firstLine.Contains(';') ? ';' : ',';
			XLWorkbook book = new XLWorkbook();
			string name = Path.GetFileNameWithoutExtension(Filename.Replace('\\', '/'));
			IXLWorksheet ws = book.AddWorksheet(name.Length > 31 ? name.Substring(0, 31) : name);
			int row = 1, col = 1;
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (quoted)
				{
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
					else if (c == '"') quoted = false;
					else cell.Append(c);
				}
				else if (c == '"') quoted = true;
				else if (c == sep || c == '\n')
				{
					if (cell.Length > 0) Range.SetCell(ws.Cell(row, col), cell.ToString());
					cell.Clear();
					if (c == sep) col++;
					else { row++; col = 1; }
				}
				else if (c != '\r') cell.Append(c);
			}
			return Keep(new Workbook(m_App, book, Filename, Path.GetExtension(Filename).ToLower() == ".csv" ? XlFileFormat.xlCSV : XlFileFormat.xlUnicodeText));
		}

		/// <summary>Closes every workbook without saving it.</summary>
		public void Close() { m_List.Clear(); }

		Workbook Keep(Workbook wb) { m_List.Add(wb); return wb; }
	}

	public class Workbook
	{
		internal readonly Application m_App;
		internal readonly XLWorkbook m_Book;
		string m_Path;
		XlFileFormat m_Format;
		bool m_Local;
		internal int m_Active = 1;

		internal Workbook(Application app, XLWorkbook book, string path, XlFileFormat format)
		{
			m_App = app; m_Book = book; m_Path = path; m_Format = format;
			IXLWorksheet active = book.Worksheets.FirstOrDefault(w => w.TabActive);
			if (active != null) m_Active = active.Position;
		}

		public string FullName => m_Path ?? Name;
		public string Name => m_Path == null ? "Classeur1" : Path.GetFileName(m_Path.Replace('\\', '/'));
		public Sheets Worksheets => new Sheets(this);
		public Sheets Sheets => new Sheets(this);
		public Worksheet ActiveSheet => new Worksheet(this, m_Book.Worksheet(m_Active));

		public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
			object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
			object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
		{
			m_Path = (string)Filename;
			string ext = Path.GetExtension(m_Path).ToLower();
			m_Format = Application.Given(FileFormat) ? (XlFileFormat)Convert.ToInt32(FileFormat)
				: ext == ".csv" ? XlFileFormat.xlCSV : ext == ".txt" ? XlFileFormat.xlUnicodeText : XlFileFormat.xlOpenXMLWorkbook;
			m_Local = Local is bool b && b;
			Save();
		}

		/// <summary>CSV: the active sheet, ',' separated (';' with Local, as the French Excel); Unicode text: tab separated UTF-16; else the whole workbook.</summary>
		public void Save()
		{
			if (m_Path == null)
				throw new InvalidOperationException("Workbook has no file name: use SaveAs");
			if (m_Format != XlFileFormat.xlCSV && m_Format != XlFileFormat.xlUnicodeText)
			{
				if (m_Book.Worksheets.Count > 0) m_Book.Worksheet(m_Active).SetTabActive();
				MemoryStream ms = new MemoryStream(); // ClosedXML reads the last stream again on the next save: it is kept open
				m_Book.SaveAs(ms);
				File.WriteAllBytes(m_Path, ms.ToArray());
				return;
			}
			bool csv = m_Format == XlFileFormat.xlCSV;
			char sep = csv ? (m_Local ? ';' : ',') : '\t';
			IXLWorksheet ws = m_Book.Worksheet(m_Active);
			IXLRange used = ws.RangeUsed();
			StringBuilder sb = new StringBuilder();
			if (used != null)
				for (int r = 1; r <= used.LastRow().RowNumber(); r++)
				{
					List<string> cells = new List<string>();
					for (int c = 1; c <= used.LastColumn().ColumnNumber(); c++)
					{
						string s = ws.Cell(r, c).GetFormattedString();
						cells.Add(s.IndexOfAny(new[] { sep, '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s);
					}
					sb.Append(string.Join(sep.ToString(), cells)).Append("\r\n");
				}
			File.WriteAllText(m_Path, sb.ToString(), csv ? new UTF8Encoding(false) : Encoding.Unicode);
		}

		internal void SaveShown() { if (m_Path != null && m_Format == XlFileFormat.xlOpenXMLWorkbook) Save(); }

		public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
		{
			if (SaveChanges is bool save && save)
			{
				if (Application.Given(Filename)) m_Path = (string)Filename;
				Save();
			}
			m_App.Workbooks.m_List.Remove(this);
		}
	}

	public class Sheets
	{
		readonly Workbook m_Wb;
		internal Sheets(Workbook wb) { m_Wb = wb; }
		public int Count => m_Wb.m_Book.Worksheets.Count;

		/// <summary>By position (1..Count) or by name.</summary>
		public Worksheet this[object Index]
		{
			get
			{
				IXLWorksheet ws = Index is string name ? m_Wb.m_Book.Worksheet(name) : m_Wb.m_Book.Worksheet(Convert.ToInt32(Index));
				return new Worksheet(m_Wb, ws);
			}
		}

		/// <summary>Adds a new sheet before the active one and activates it.</summary>
		public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
		{
			int n = this.Count + 1;
			while (m_Wb.m_Book.Worksheets.Contains("Feuil" + n)) n++;
			IXLWorksheet ws = m_Wb.m_Book.AddWorksheet("Feuil" + n, m_Wb.m_Active);
			m_Wb.m_Active = ws.Position;
			return new Worksheet(m_Wb, ws);
		}
	}
}
