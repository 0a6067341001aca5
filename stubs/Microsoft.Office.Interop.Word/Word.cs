// Stand-in for Microsoft.Office.Interop.Word (Word, a host program, is not on this machine): a document is the plain text
// of its file (the paragraphs of a .docx are read from its XML); no Word window shows it here, so each change is written
// back to the file at once, as a plain file of its text. PDF export is written by iTextSharp; printing puts that PDF in .\Temp\Print.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
	public enum WdExportFormat { wdExportFormatPDF = 17 }
	public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
	public enum WdExportRange { wdExportAllDocument = 0 }
	public enum WdExportItem { wdExportDocumentContent = 0 }
	public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0 }

	public class Application
	{
		internal readonly List<Document> m_Docs = new List<Document>();
		public Application() { Documents = new Documents(this); }
		public Documents Documents { get; }
		public bool Visible { get; set; }
		/// <summary>The selection of the active document: its whole text, as Find with wrap searches all of it.</summary>
		public Range Selection => m_Docs.Last().Content;

		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			if (SaveChanges is bool save && save)
				m_Docs.ForEach(d => d.Save());
			m_Docs.Clear();
		}
	}

	public class Documents
	{
		readonly Application m_App;
		internal Documents(Application app) { m_App = app; }

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
			ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			Document doc = new Document(m_App, (string)FileName);
			m_App.m_Docs.Add(doc);
			return doc;
		}
	}

	public class Document
	{
		readonly Application m_App;
		readonly string m_Path;
		internal string m_Text;

		internal Document(Application app, string path)
		{
			m_App = app;
			m_Path = path;
			byte[] data = File.ReadAllBytes(path);
			if (data.Length > 3 && data[0] == 0xD0 && data[1] == 0xCF && data[2] == 0x11 && data[3] == 0xE0)
				throw new IOException(path + ": Word 97-2003 binary documents can't be read here, save it as .docx or text");
			if (data.Length > 1 && data[0] == 'P' && data[1] == 'K')
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data)))
				{
					XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
					XDocument xml = XDocument.Load(zip.GetEntry("word/document.xml").Open());
					m_Text = string.Join("\r", xml.Descendants(w + "p").Select(p => string.Concat(p.Descendants(w + "t").Select(t => t.Value))));
				}
			else
				m_Text = File.ReadAllText(path);
		}

		public string Name => Path.GetFileName(m_Path.Replace('\\', '/'));
		public Range Content => new Range(this, 0, m_Text.Length);
		public Range Range(ref object Start, ref object End) { return new Range(this, Convert.ToInt32(Start), Convert.ToInt32(End)); }
		public void Activate() { m_App.m_Docs.Remove(this); m_App.m_Docs.Add(this); }
		internal void Save() { File.WriteAllText(m_Path, m_Text); }

		public void PrintOut()
		{
			string dir = Path.Combine(Environment.CurrentDirectory, "Temp", "Print");
			Directory.CreateDirectory(dir);
			WritePdf(Path.Combine(dir, $"print_{Path.GetFileNameWithoutExtension(Name)}_{DateTime.Now:yyyyMMdd_HHmmss_fff}.pdf"));
		}

		public void ExportAsFixedFormat(string outputFileName, WdExportFormat exportFormat, bool openAfterExport = false,
			WdExportOptimizeFor optimizeFor = WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange Range = WdExportRange.wdExportAllDocument,
			int From = 1, int To = 1, WdExportItem Item = WdExportItem.wdExportDocumentContent, bool IncludeDocProps = false, bool KeepIRM = true,
			WdExportCreateBookmarks CreateBookmarks = WdExportCreateBookmarks.wdExportCreateNoBookmarks, bool DocStructureTags = true,
			bool BitmapMissingFonts = true, bool UseISO19005_1 = false)
		{
			WritePdf(outputFileName);
		}

		void WritePdf(string file)
		{
			iTextSharp.text.Document pdf = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
			using (FileStream fs = File.Create(file))
			{
				iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, fs);
				pdf.Open();
				foreach (string para in m_Text.Split('\r'))
					pdf.Add(new iTextSharp.text.Paragraph(para.Trim('\n')));
				pdf.Close();
			}
		}
	}

	/// <summary>Characters Start..End of a document; Text replaces them.</summary>
	public class Range
	{
		internal readonly Document m_Doc;
		internal int m_Start, m_End;
		internal Range(Document doc, int start, int end)
		{
			m_Doc = doc;
			m_Start = Math.Max(0, Math.Min(start, doc.m_Text.Length));
			m_End = Math.Max(m_Start, Math.Min(end, doc.m_Text.Length));
		}

		public int Start => m_Start;
		public int End => m_End;
		public Find Find => new Find(this);
		public string Text
		{
			get { return m_Doc.m_Text.Substring(m_Start, m_End - m_Start); }
			set
			{
				m_Doc.m_Text = m_Doc.m_Text.Substring(0, m_Start) + value + m_Doc.m_Text.Substring(m_End);
				m_End = m_Start + (value ?? "").Length;
				m_Doc.Save();
			}
		}
	}

	public class Find
	{
		readonly Range m_Range;
		internal Find(Range range) { m_Range = range; }

		/// <summary>Finds FindText in the range; Replace 1 (one) or 2 (all) puts ReplaceWith in its place. Without replace the range becomes the text found.</summary>
		public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike,
			ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace,
			ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
		{
			string pattern = Regex.Escape(FindText.ToString());
			if (MatchWholeWord is bool ww && ww)
				pattern = @"(?<!\w)" + pattern + @"(?!\w)";
			Regex re = new Regex(pattern, MatchCase is bool mc && mc ? RegexOptions.None : RegexOptions.IgnoreCase);
			string text = m_Range.Text;
			Match m = re.Match(text);
			if (!m.Success)
				return false;
			int mode = Replace is int r ? r : 0;
			if (mode == 0)
			{
				m_Range.m_Start += m.Index;
				m_Range.m_End = m_Range.m_Start + m.Length;
				return true;
			}
			string by = (ReplaceWith?.ToString() ?? "").Replace("$", "$$");
			m_Range.Text = mode == 2 ? re.Replace(text, by) : re.Replace(text, by, 1);
			return true;
		}
	}
}
