/*
 * Wraps the Excel interop object model to build workbooks from a model file, open them, write,
 * format and search cells, insert images, merge sheets, print, and convert between workbook, CSV,
 * Unicode-text and PDF formats. The instance methods share state: m_ExcelApp, m_Workbooks,
 * m_Workbook and myExcelWorksheet are filled by an open method (OpenExcelDocument,
 * OpenExcelDocument2, StartExcelDocument, ContinueDocument, MergeOpen), and that must happen
 * before the Write, Format, Find and Replace methods run. CloseExcelDocument, MergeClose,
 * SaveAndClose or SaveAs end a session. The conversion methods mostly start their own Excel
 * application, open the source, call SaveAs on the destination and Quit, without using that state.
 * Most methods return an int code where 0 means success, and the error text goes into m_Message or
 * a message box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TelneRo;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace TelneRo
{
	public class CExcelDoc
	{	
	/// <summary>
	/// The path is relative, so it resolves against the process current directory; only the
	/// CopyFromModel(Form, string) overload reads it.
	/// </summary>
	private string m_ModeleFileName = @".\modele.xls";
	/// <summary>
	/// Passed for each optional interop argument of Find, Replace and Open so that Excel applies
	/// its own default.
	/// </summary>
	private object MSV = Missing.Value;
	/// <summary>
	/// The sheet that the Write*, ReadCell, print, PDF and row-height methods act on; it stays null
	/// until an open method succeeds, and while it is null the Write methods return 1.
	/// </summary>
	public Excel.Worksheet myExcelWorksheet=null;
	private Excel.Application m_ExcelApp;
		private Excel.Workbooks m_Workbooks;
		private Excel.Workbook m_Workbook;
	/// <summary>
	/// Holds the last error or status text from CopyFromModel, CreateExcelFile, OpenExcelDocument,
	/// SetWorksheet, InsertImage and WriteExcelFormula; a successful model copy sets it to "OK".
	/// </summary>
	public string m_Message="";
	/// <summary>
	/// Path of the workbook last started, opened or cloned; GetFileName returns it.
	/// </summary>
	public string m_FileName=null;
	/// <summary>
	/// 1-based sheet index that the instance ConvertFromXlsToCsv3 activates before saving; at 1 the
	/// workbook's own active sheet is kept.
	/// </summary>
	public int m_ExcelSheetNumber=1; // Feuille à exporter
	/// <summary>
	/// ConvertExcelToCSV sets this to a new temporary ".csv" path on each call; the converted
	/// result is left there for the caller to read.
	/// </summary>
	static public string m_CSV_FILE;
	static public string m_Sysabex_File;

		// Excel est désigné par son CLSID ; l'interop de cette machine (stubs/) n'a pas de COM : sa classe Application le remplace
		static Type ExcelClass(Guid clsid)
		{
			return typeof(Excel.Application);
		}

		public System.Collections.Generic.List<string> GetWorkSheetsNames()
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			// The Worksheets collection is 1-based, so i runs from 1 to Count inclusive; an opened
			// m_Workbook is required.
			for(int i = 1; i <= m_Workbook.Worksheets.Count; i++)
				names.Add(((Excel.Worksheet)m_Workbook.Worksheets[i]).Name);
			return names;
		}

		public string GetActiveWorkSheetName()
		{
			// After OpenExcelDocument this is the sheet that was active at open time;
			// SetWorksheet, DuplicateWorkSheet and HideSheet change it.
			return myExcelWorksheet.Name;
		}

		// Position (ligne, colonne) de la première cellule contenant What, (0, 0) si absente
		public Tuple<int, int> GetRange(string What)
		{
			string A0 = FindRange(What);
			if(A0 == "")
				return new Tuple<int, int>(0, 0);
			// FindRange gives an absolute local R1C1 address such as "R3C5", or "L3C5" in a French
			// Excel; stripping R and L leaves "3C5", and splitting on 'C' yields row 3 and column
			// 5.
			string[] Lst = A0.Replace("R", "").Replace("L", "").Split('C');
			return new Tuple<int, int>(Tools.ConvToInt(Lst[0]), Tools.ConvToInt(Lst[1]));
		}

		// Imprimant une feuille directement dans un fichier PDF
		public void MakePdf(string FileName)
		{
			// Exports only myExcelWorksheet and honors its print area, which ConvertXlsToPdf sets
			// just before the call.
			myExcelWorksheet.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF,
			FileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,Missing.Value,Missing.Value);
		}

		public void PrintActiveSheet(string FileName)
		{
			// The positional PrintOut arguments mean: from page 1 to page 1, 2 copies, with the
			// print preview shown first.
			myExcelWorksheet.PrintOut(1, 1, 2, true);
		}

		/// <summary>
		/// Called just after an opening quote has been read; it consumes characters up to and
		/// including the closing quote but does not return that quote, and it drops CR and LF. For
		/// example, the remaining stream `a⏎b"x` returns "ab" and leaves x to be read next. At end
		/// of stream with no closing quote, it returns whatever was read.
		/// </summary>
		static string InsideApostrophe(StreamReader SR)
		{
			string ret="";
			while(! SR.EndOfStream)
			{
				int ch=SR.Read();
				if(ch == '"')break;
				if(ch == '\n' || ch == '\r')continue;
				ret += new string((char)ch,1);
			}
			return ret;
		}

        /// <summary>
        /// Les valeurs contenant le séparateur, ou un retour chariot sont enfermées entre guillemets
        /// Deux guillemets consécutifs correspondent à un guillemet.
        /// </summary>
        /// <param name="SrcFile">Document multi_ligne</param>
        /// <param name="DestFile">Document une ligne</param>
        /// <param name="SEPARATOR">Séparateur</param>
        static public void CSV_RemoveNewLine(string SrcFile, string DestFile, char SEPARATOR)
		{
			// Accumulates characters in str and flushes str to DestFile at each CR or LF read
			// outside quotes, so a quoted cell that spans several lines is written onto its row's
			// single line.
			string str="";
			StreamReader SR = new StreamReader(SrcFile);
			StreamWriter SW = new StreamWriter(DestFile);
			while(! SR.EndOfStream)
				{
				int ch = SR.Read();
				// The quote characters themselves never reach the output; only the quoted text,
				// without its line breaks, is appended.
				if(ch == '"')str += InsideApostrophe(SR);
				else str += new string((char)ch,1);
				// The break character is appended before the flush, so row boundaries outside
				// quotes are kept in DestFile.
				if(ch == '\n' || ch == '\r')
					{
					SW.Write(str); 
					str = "";
					}
					
				}
			// Closing the writer flushes its buffer; DestFile is incomplete until this runs.
			SR.Close();
			SW.Close();
		}


		/// <summary>
		/// Takes one of two paths. A name containing ".CSV" anywhere (case-insensitive) has its
		/// text copied with every double quote removed. Any other file is exported by Excel as
		/// tab-separated text to m_CSV_FILE+"_", its quoted line breaks are joined into
		/// m_CSV_FILE+"_.csv", and then each tab is replaced by Separator in m_CSV_FILE. Returns 0,
		/// the code from ConvertFromXlsToCsv2, or 1 when the tab file was not produced.
		/// </summary>
		static public int ConvertExcelToCSV(string FileName, char Separator, string sheetName=null)
		{
			m_CSV_FILE = FendatraFile.GetTempName("import")+".csv";
			// The wait cursor is not reset by this method.
			Cursor.Current = Cursors.WaitCursor;
			int vret = 0;
			if(FileName.ToUpper().Contains(".CSV"))
				{
					string FichierSource = Persistant.GetAll(FileName); 
					// Removing every quote keeps any separator that was inside a quoted field, so
					// such a field then splits into two columns.
					FichierSource = FichierSource.Replace("\"", "");
					Persistant.Set(m_CSV_FILE, FichierSource); // déplacer le contenu du document source
				}
			else
				{
				// Première feuille ou feuille nommée
				CExcelDoc excelDoc = new CExcelDoc();
				// Both intermediate files are named from m_CSV_FILE: "<temp>.csv_" and
				// "<temp>.csv_.csv".
				string FnSeparator = m_CSV_FILE +"_"; // Le XLS2CSV crée des CSV avec \t
				if(sheetName != null)
					vret = excelDoc.ConvertFromXlsToCsv2(FileName, FnSeparator, sheetName);
				else
					vret = excelDoc.ConvertFromXlsToCsv2(FileName, FnSeparator);

				if(vret != 0)
					{
					MessageBox.Show("Cannot create: "+FnSeparator);
					return vret;
					}
				if(! File.Exists(FnSeparator))
					{
					MessageBox.Show("Error: "+FnSeparator);
					return 1;
					}
				// Quoted multi-line cells have to be joined before the ReadLine loop below;
				// otherwise a cell holding a line break would split its row in two.
				CSV_RemoveNewLine(FnSeparator, FnSeparator+".csv", '\t');
				// Lire le fichier Excel avec tabulations supprimer les sauts de ligne et remplacer les tabs par des séparateurs
				StreamReader SR = new StreamReader(FnSeparator+".csv");
				StreamWriter SW = new StreamWriter(m_CSV_FILE);
				while(! SR.EndOfStream)
				{
					string line = SR.ReadLine();
					// Example: "a\tb\tc" with ';' becomes "a;b;c". A tab inside cell text also
					// turns into a separator.
					SW.WriteLine(line.Replace('\t', Separator));
				}
				SR.Close();
				SW.Close();
				}
			return vret;
		}

		/// <summary>
		/// Returns 1 when src does not exist, otherwise 0. It opens src read-only with tab as the
		/// delimiter argument and saves the active sheet, which is the first one after open, as
		/// CSV.
		/// </summary>
		static public int ConvertFromXlsToCsv(string src, string dest)
		{
			// delete the file if it exists
			FileInfo excelFile = new FileInfo(src);
			if(excelFile.Exists == false)
			{
				return 1;
			}
			// dest is deleted beforehand because DisplayAlerts is still on during SaveAs, and an
			// existing file would bring up Excel's overwrite prompt.
			if (File.Exists(dest))
			{				
				File.Delete(dest);
			}
			Excel.Application excel =
					  (Excel.Application)Activator.CreateInstance(
						  ExcelClass(
					  new Guid("00024500-0000-0000-C000-000000000046")));
			Excel.Workbook excelWhole = excel.Workbooks.Open(src,
				0, true, 5, "", "", 
				true, 
				Excel.XlPlatform.xlWindows, "\t",
				false,false,0,true,1,0);
			Excel.Worksheet excelSheet = excelWhole.Worksheets[1];
			excelWhole.SaveAs(dest,Excel.XlFileFormat.xlCSV,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Missing.Value);
			// Alerts are turned off before Close so that closing raises no dialog.
			excel.DisplayAlerts=false;
			excelWhole.Close(true, Type.Missing, Type.Missing);
			excel.Quit();

			// Waits 2 ms for every 1000 bytes of source: a 500000-byte file gives 1000 ms. Integer
			// division makes files under 500 bytes give 0, so there is no wait.
			long ms=2*excelFile.Length/1000;
			if(ms >0)
				{
				FendatraProcess.Sleep((int)ms);
				}
			return 0;
		}
		/// <summary>
		/// Cette procédure est pour le traitement des fichiers venant de l'ISYS export CSV
		/// des fichier ouvert par excel à cause d'un mauvais isolteur appliqué.
		/// </summary>
		public int ConvertFromXlsToCsv(string dest, OpenFileDialog Dialog)
		{
			// Delegates to the static overload, with the file chosen in the dialog as the source.
			string SourceFile = Dialog.FileName;
			return ConvertFromXlsToCsv(SourceFile, dest);
		}


		/// <summary>
		/// Same steps as ConvertFromXlsToCsv(src, dest) but without the final wait. With semicol
		/// true, the last positional SaveAs argument (Local) is true, so Excel writes using the
		/// regional list separator instead of a comma.
		/// </summary>
		static public int ConvertFromXlsToCsv3(string src, string dest, bool semicol=false)
		{
			// delete the file if it exists
			FileInfo excelFile = new FileInfo(src);
			if(excelFile.Exists == false)
			{
				return 1;
			}
			if (File.Exists(dest))
			{				
				File.Delete(dest);
			}
			Excel.Application excel =
					  (Excel.Application)Activator.CreateInstance(
						  ExcelClass(
					  new Guid("00024500-0000-0000-C000-000000000046")));
			Excel.Workbook excelWhole = excel.Workbooks.Open(src,
				0, true, 5, "", "", 
				true, 
				Excel.XlPlatform.xlWindows, "\t",
				false,false,0,true,1,0);
			Excel.Worksheet excelSheet = excelWhole.Worksheets[1];
			if(semicol)
			excelWhole.SaveAs(dest,Excel.XlFileFormat.xlCSV,
					false, false, false, false,
					0,
					false,false,false,
					false,true);
			else
			excelWhole.SaveAs(dest,Excel.XlFileFormat.xlCSV,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Missing.Value);

			excel.DisplayAlerts=false;
			excelWhole.Close(true, Type.Missing, Type.Missing);
			excel.Quit();
			return 0;
		}


        /// <summary>
        /// Exporte la feuille « FORMULAIRE KTL » en texte Unicode.
        /// </summary>
        public int ConvertFromXlsToCsvSysabex(string CompleteFilePath, string dest)
		{
			if (File.Exists(dest))
				File.Delete(dest);
			if (!File.Exists(CompleteFilePath))
				return 1;

			Excel.Application excel =
					  (Excel.Application)Activator.CreateInstance(
						  ExcelClass(
					  new Guid("00024500-0000-0000-C000-000000000046")));
			Excel.Workbook excelWhole = excel.Workbooks.Open(CompleteFilePath,
				0, true, 5, "", "", 
				true, 
				Excel.XlPlatform.xlWindows, "\t",
				false,false,0,true,1,0);
			Excel.Worksheet excelSheet = excelWhole.Worksheets["FORMULAIRE KTL"];
			// Activation is needed because saving in a text format writes only the active sheet.
			excelSheet.Activate();
			excel.DisplayAlerts=false;
			excelWhole.SaveAs(dest, Excel.XlFileFormat.xlUnicodeText,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Missing.Value);

			excel.Quit();
			// The COM wrappers are released after Quit so that the Excel process can end.
			releaseObject(excelSheet);
			releaseObject(excelWhole);
			releaseObject(excel);
			return 0;
		}

		/// <summary>
		/// Opens src editable with SEP as the delimiter. It saves as xlOpenXMLWorkbook only when
		/// the extension is exactly ".xlsx" (lowercase); any other extension, ".XLSX" included,
		/// saves as xlExcel8. It always returns 0. MergeAdd calls it with ";".
		/// </summary>
		static public int ConvertFromCsvToXls(string src, string dest, string SEP)
		{
			Excel.Application oXL;
			Excel.Workbook oWB;
			oXL = (Excel.Application)Activator.CreateInstance(
				ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			oWB = oXL.Workbooks.Open(src,
				0,false,6,"", "", 
				true,
                Excel.XlPlatform.xlWindows,SEP,
				false,false,0, true,1,0);
			Excel.Worksheet oSheet;
			//Récupération de la première feuille de calcul
			CExcelDoc x = new CExcelDoc();
			// get_Item returns the first worksheet whatever index is given.
			oSheet = x.get_Item(oWB,1);
			//Désactiver les alertes d'Excel
			oXL.DisplayAlerts = false;
			//Enregistrer le classeur
			string ext = Path.GetExtension(dest);
			switch(ext)
			{
			case ".xlsx":
				oWB.SaveAs(dest,Excel.XlFileFormat.xlOpenXMLWorkbook,Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Missing.Value);
				break;
			default: // xls
				oWB.SaveAs(dest,Excel.XlFileFormat.xlExcel8,Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Missing.Value);
				break;
			}
			//Fermer l'application
			oXL.Quit();
			return 0;
		}
		
		
		/// <summary>
		/// Prints the fixed area A1:H70 of the sheet that was active when the file was opened.
		/// Because CloseExcelDocument always calls Save, the source workbook is stored with that
		/// print area.
		/// </summary>
		static public int ConvertXlsToPdf(string sourceXls, string destinationPdf)
		{
			CExcelDoc x = new CExcelDoc();
			x.OpenExcelDocument(sourceXls);
			x.SetPrintArea("A1:H70"); //Change the print area to remove blank cells
			x.MakePdf(destinationPdf);
			x.CloseExcelDocument(false);
			return 0;
		}

		/// <summary>
		/// Removes apostrophes, spaces and both slashes, then keeps at most 6 characters: "A
		/// b/c'd\\ef-gh" becomes "Abcdef-gh" and then "Abcdef".
		/// </summary>
		static public string FilterFilePath(string str)
			{
			str = str.Replace("'", "");
			str = str.Replace(" ", "");
			str = str.Replace("/", "");
			str = str.Replace("\\", "");
			if(str.Length > 6)
			{
				str = str.Substring(0, 6);
			}
			return str;
			}

		/// <summary>
		/// Same filter with a caller-chosen length. A negative Len makes Substring throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		static public string FilterFilePath(string str,int Len)
			{
			str = str.Replace("'", "");
			str = str.Replace(" ", "");
			str = str.Replace("/", "");
			str = str.Replace("\\", "");
			if(str.Length > Len)
			{
				str = str.Substring(0, Len);
			}
			return str;
			}

		/// <summary>
		/// Needs m_ExcelApp to be created by an open or merge method first.
		/// </summary>
		public void ShowDocument(bool show=true)
		{
			m_ExcelApp.Visible = show;
		}

		/// <summary>
		/// Searches the Cells of the application, that is the active sheet of the active workbook,
		/// with MatchCase and MatchByte on. LookIn and LookAt are left missing, so Excel reuses the
		/// settings of the previous search. Any exception counts as "not found".
		/// </summary>
		public bool Find(string What)
			{
			try
				{
				Excel.Range R = m_ExcelApp.Cells.Find(What, MSV, MSV, MSV, MSV, Excel.XlSearchDirection.xlNext, true, true, MSV);
				return R != null;
				}
			catch{}
			return false;
			}

		public bool Find2(string What)
			{
			try
				{
				// Unlike Find, this looks in values, matches part of a cell and ignores case, so
				// "abc" also finds "xxABCyy".
				Excel.Range R = m_ExcelApp.Cells.Find(What, MSV, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlPart, MSV, Excel.XlSearchDirection.xlNext, false, false, MSV);
				if(R != null)
					{
					return true;
					}
				}
			catch{}
			return false;
			}

		/// <summary>
		/// Replaces every occurrence on the application's active sheet. Returns 0 on success, or 2
		/// after showing the exception in a message box.
		/// </summary>
		public int Replace(string Before, string After, bool showSheet=true)
			{
			m_ExcelApp.UserControl = true;
			m_ExcelApp.Visible = showSheet;
			int ret = 1;
			try
				{
				m_ExcelApp.Cells.Replace(Before, After, MSV, MSV, MSV, MSV, MSV, MSV);
				ret = 0;
				}
			catch(Exception e)
				{
				ret = 2;
				MessageBox.Show("Le remplacement de "+Before+" par "+After+" a échoué\r\n"+e.Message);
				}
			return ret;
			}

		/// <summary>
		/// Returns 0 without changing anything when Find does not see Before, and a null After is
		/// treated as "". When After is longer than 255 characters, ReplaceLongText is used: for a
		/// 300-character After, the whole first matching cell is overwritten, together with any
		/// other text it held.
		/// </summary>
		public int Replace2(string Before, string After, bool showSheet=true)
			{
			if(! Find(Before))
				return 0;
			if(After == null)
				After = "";
			if(After.Length > 255)
                return ReplaceLongText(Before, After, showSheet);
            else
				return Replace(Before, After, showSheet);
			}
		
		/// <summary>
		/// Uses the same search settings as Find but does not catch exceptions. Returns "" when
		/// nothing matches, otherwise the absolute local R1C1 address of the first match.
		/// </summary>
		private string FindRange(string What)
			{
			Excel.Range R = m_ExcelApp.Cells.Find(What, MSV, MSV, MSV, MSV, Excel.XlSearchDirection.xlNext, true, true, MSV);
			if(R != null)
				{
				return R.get_AddressLocal(true, true, Excel.XlReferenceStyle.xlR1C1);
				}
			return "";
			}

        /// <summary>
        /// Le remplacement des cellules dont les textes dépassent 255 caractères ne fonctionne pas
        /// alors on écrit simplement la nouvelle chaîne.
        /// </summary>
        public int ReplaceLongText(string Before, string After, bool showSheet = true)
        {
            m_ExcelApp.UserControl = true;
            m_ExcelApp.Visible = showSheet;
            string A0 = FindRange(Before);
            if (A0 != "")
            {
                A0 = A0.Replace("R", "");
                A0 = A0.Replace("L", "");
                string[] Lst = A0.Split('C');
                int X = Tools.ConvToInt(Lst[0]);
                int Y = Tools.ConvToInt(Lst[1]);
                if (X > 0 && Y > 0)
                    Write2(X, Y, After);
            }
            return 0;
        }


        /// <summary>
        /// Walks from sheet 1 through Next until a Name equals SheetName exactly (case-sensitive).
        /// When Next gives null, it shows a message and returns null.
        /// </summary>
        public Excel.Worksheet SearchSheet(string SheetName)
			{
			Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)this.m_Workbook.ActiveSheet;
			Excel.Sheets Sheets = this.m_Workbook.Worksheets;
			ws = (Excel.Worksheet)Sheets[1];
			string Index = ws.Index.ToString();
			string Name = ws.Name;
			while(Name != SheetName)
				{
				Index = ws.Index.ToString();
				ws = (Excel.Worksheet)ws.Next;
				if(ws == null)
					{
                    Local.MsgBox(m_Workbook.Name + " ne contient pas la feuille : " + SheetName);
					return null;
					}
				Name = ws.Name;
				}
			return ws;
			}
		/// <summary>
		/// Cette procédure copie un document Excel à partir du fichier MODELE.XLS (fixé) dans le fichier destination FileName.
		/// </summary>
		/// <param name="Name">Destination</param>
		public int CopyFromModel(Form Window, string Name)
			{

			if(File.Exists(Name))
				{
				try{
				File.Delete(Name);
				}
				catch(Exception ex)
				{
                    Local.MsgBox(ex.ToString());
					return 2;
				}
				}
			if(! File.Exists(m_ModeleFileName))
				{
                Local.MsgBox("Le fichier "+m_ModeleFileName+" n'existe pas");
				return 1;
				}
			try
				{
				File.Copy(m_ModeleFileName, Name, false);
				}
			catch {
                Local.MsgBox("Le fichier "+Name+" existe déjà ou est en cours d'utilisation");
				return 2;
				}
			
			return 0;
			}

		/// <summary>
		/// Returns 2 when the existing destination cannot be deleted, 4 when its folder is missing
		/// or the copy fails, and CreateExcelFile's 2 when a missing model cannot be created. A
		/// missing model is first created as an empty workbook, so the copy then yields a blank
		/// document.
		/// </summary>
		public int CopyFromModel(string ModelName, string Name)
			{
			if(File.Exists(Name))
				{
				try{
				File.Delete(Name);
				}
				catch(Exception ex){
				m_Message = ex.Message;
				return 2;
				}
				}
			else
				{
				// For a bare file name GetDirectoryName returns "", and Directory.Exists("") is
				// false, so the method returns 4 unless that file already exists.
				string ParentDir = Path.GetDirectoryName(Name);
				if(! Directory.Exists(ParentDir))
					{
					m_Message = Local.Msg("Le dossier n'existe pas: ", "Folder does not exist: ", ParentDir);
					return 4;
					}
				}
			if(! File.Exists(ModelName))
				{
				m_Message = $"Le modèle {ModelName} est introuvable";
				// CreateExcelFile replaces m_ExcelApp and m_Workbook with an instance that it
				// closes and quits itself.
				int ret = CreateExcelFile(ModelName);
				if(ret != 0)
					return ret;
				}
			try
				{
				File.Copy(ModelName, Name, false);
				}
			catch (Exception ex)
				{
				m_Message = $"Le fichier destination {Name} est en cours d'utilisation\r\n{ex.Message}";
				return 4;
				}
			m_Message = "OK";
			return 0;
			}
			
			
		/// <summary>
		/// Inside this method, Path names the string parameter and not System.IO.Path. The default
		/// is the current directory with a trailing backslash, and FileName is appended to it
		/// directly. Returns 0, or 2 with the exception text in m_Message.
		/// </summary>
		public int CreateExcelFile(string FileName, string Path=null)
		{
			int ret = 1;
			if(Path == null)Path = System.Environment.CurrentDirectory+"\\";
			object Value = System.Reflection.Missing.Value;
			try
			{
				m_ExcelApp = (Excel.Application)Activator.CreateInstance(ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
				m_Workbook = m_ExcelApp.Workbooks.Add(Value);
				// xlExclusive access together with an immediate Close leaves an empty workbook on
				// disk, and the application is then quit.
				m_Workbook.SaveAs(Path+FileName, Excel.XlFileFormat.xlWorkbookNormal, Value, Value, Value
					, Value, Excel.XlSaveAsAccessMode.xlExclusive, Value, Value, Value, Value, Value);
				m_Workbook.Close(true, Value, Value);
				m_ExcelApp.Quit();
				ret = 0;
			}
			catch(Exception e)
			{
				m_Message = e.Message;
				ret = 2;
			}
			return ret;
		}

		 private void Export(Excel.Worksheet Worksheet, int x, int y, string Text)
			 {
			 if(Worksheet == null)
				{
                Local.MsgBox("Procédure de traitement de la feuille excel désactivée");
				}
				Worksheet.Cells[x, x]=Text;
			 }

	
		/// <summary>
		/// Only code 1 (model missing) stops the method. A failed delete or copy (code 2) carries
		/// on and opens whatever file is already at FileName. Excel is made visible, and a sheet
		/// named exactly "Feuil1" must exist, otherwise 1 is returned after SearchSheet's message.
		/// </summary>
		public int StartExcelDocument(Form Window, string FileName)
			{
			m_FileName = FileName;
			int Error = CopyFromModel(Window, m_FileName);
			if(Error == 1)
				return 1;
			object Value = System.Reflection.Missing.Value;
			m_ExcelApp = (Excel.Application)Activator.CreateInstance(ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			m_ExcelApp.Visible = true;
			m_Workbooks = m_ExcelApp.Workbooks;
			try
					{
					m_Workbook = m_Workbooks.Open(m_FileName, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV);
					}
				catch (Exception e)
					{
                    Local.MsgBox(e.Message);
					return 1;
					}
			myExcelWorksheet = (Excel.Worksheet)m_Workbook.ActiveSheet;
			// The sheet is chosen by name, which overrides the active sheet read just before.
			myExcelWorksheet = SearchSheet("Feuil1");
			if(myExcelWorksheet == null)
				{
				return 1;
				}
			return 0;
			}

		/// <summary>
		/// Excel stays hidden because Visible is not set. Returns 2 with m_Message when the open
		/// throws, 3 when there is no active sheet, otherwise 0. Each call replaces m_ExcelApp with
		/// a new application.
		/// </summary>
		public int OpenExcelDocument(string FileName)
			{
			m_FileName = FileName;
			object Value = System.Reflection.Missing.Value;
			m_ExcelApp = (Excel.Application)Activator.CreateInstance(ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			m_Workbooks = m_ExcelApp.Workbooks;
			try
			{
				m_Workbook = m_Workbooks.Open(FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			}
			catch (Exception e)
			{
				m_Message = e.Message;
				return 2;
			}
			myExcelWorksheet = (Excel.Worksheet)m_Workbook.ActiveSheet;
			if(myExcelWorksheet == null)
				{
				return 3;
				}
			return 0;
			}

		/// <summary>
		/// Differs from OpenExcelDocument in three ways: the visibility comes from show, m_FileName
		/// is left unchanged, and a shown Excel window is brought to the front.
		/// </summary>
		public int OpenExcelDocument2(string FileName, bool show=false)
		{
			object Value = System.Reflection.Missing.Value;
			m_ExcelApp = (Excel.Application)Activator.CreateInstance(ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			m_ExcelApp.Visible = show;
			m_Workbooks = m_ExcelApp.Workbooks;
			try
			{
				m_Workbook = m_Workbooks.Open(FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			}
			catch (Exception e)
			{
				m_Message = e.Message;
				return 2;
			}
			myExcelWorksheet = (Excel.Worksheet)m_Workbook.ActiveSheet;
			if(myExcelWorksheet == null)
			{
				return 3;
			}
			if(show)
			{
				FendatraProcess.BringToFront("Excel");
			}
			return 0;
		}


		/// <summary>
		/// Copy errors are multiplied by 10 so that they can be told apart from open errors: a
		/// missing folder (4) returns 40 and a failed delete (2) returns 20. Otherwise
		/// OpenExcelDocument's 0, 2 or 3 is returned.
		/// </summary>
		public int StartExcelDocument(string Modele, string FileName)
		{
			m_FileName = FileName;
			int ret = CopyFromModel(Modele, m_FileName);
			if(ret != 0)
			{
				MessageBox.Show($"{System.Environment.CurrentDirectory}\r\n{m_Message}");
				return ret*10;
			}
			return OpenExcelDocument(m_FileName);
		}

		public int StartExcelDocument2(string Modele, string FileName, string Ext = ".xls", bool visible=false)
		{
			// The test is Contains and not EndsWith: "devis" becomes "devis.xls", but "a.xlsx"
			// with Ext ".xls" already contains ".xls" and is kept as it is.
			if(FileName.Contains(Ext))
			{
				m_FileName = FileName;
			}
			else
			{
				m_FileName = FileName+Ext;
			}
			int ret = CopyFromModel(Modele, m_FileName);
			if(ret != 0)
			{
				MessageBox.Show($"{System.Environment.CurrentDirectory}\r\n{m_Message}");
				return ret*10;
			}
			return OpenExcelDocument2(m_FileName, visible);
		}

		/// <summary>
		/// Ouvre le document FileName dans une nouvelle instance d'Excel et sélectionne la feuille Feuil1
		/// </summary>
		public int ContinueDocument(Form Window, string FileName)
			{
			m_FileName = FileName;
			m_ExcelApp = (Excel.Application)Activator.CreateInstance(ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			m_Workbooks = m_ExcelApp.Workbooks;
			try
				{
				m_Workbook = m_Workbooks.Open(m_FileName, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV, MSV);
				}
			catch (Exception e)
				{
                Local.MsgBox(e.Message);
				return 1;
				}
			myExcelWorksheet = (Excel.Worksheet)m_Workbook.ActiveSheet;
			myExcelWorksheet = SearchSheet("Feuil1");
			if(myExcelWorksheet == null)
				{
				return 1;
				}
			return 0;
			}

		/// <summary>
		/// Returns 1 when no application or workbook is open, or when the search throws. A missing
		/// sheet makes SearchSheet show its message and return null, so myExcelWorksheet becomes
		/// null while the method returns 0.
		/// </summary>
		public int SetWorksheet(string worksheet)
			{
			int ret = 0;
			if(m_ExcelApp == null || m_Workbook == null)
				{
				ret = 1;
				}
			else
				{
				try
					{
					myExcelWorksheet = SearchSheet(worksheet);
					}
				catch(Exception e)
					{
					m_Message = e.Message;
					ret = 1;
					}
				}
			return ret;
			}
		/// <summary>
		/// Copie une feuille Excel à fin du classeur
		/// </summary>
		/// <param name="sourceSheet">Feuille Source</param>
		/// <param name="destSheet">Nom de la nouvelle feuille, ("" sinon)</param>
		public int DuplicateWorkSheet(string sourceSheet, string destSheet, bool visible=true)
			{
			int ret = 0;
			Excel.Worksheet ws = SearchSheet(sourceSheet);
			if(ws == null)
				return 1;
			myExcelWorksheet = ws;
			// Copy with After set to the last sheet appends the copy, so right after it
			// Sheets[Count] is the new sheet that gets renamed.
			myExcelWorksheet.Copy(Type.Missing, m_Workbook.Sheets[m_Workbook.Sheets.Count]);
			if(destSheet != "")
				m_Workbook.Sheets[m_Workbook.Sheets.Count].Name = destSheet;
			// The visibility is applied to the source sheet held in myExcelWorksheet, not to the
			// copy.
			if(visible)
			{
				myExcelWorksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
			}
			else
			{
				myExcelWorksheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
			}
			
			return ret;
			}

		/// <summary>
		/// Masque une feuille
		/// </summary>
		/// <param name="SheetName">Nom de la feuille originale</param>
		public int HideSheet(string SheetName, bool noShow=true)
			{
			int ret = 0;
			Excel.Worksheet ws = SearchSheet(SheetName);
			if(ws == null)
				return 1;
			myExcelWorksheet = ws;
			if(noShow)
				myExcelWorksheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
			else
				myExcelWorksheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
			return ret;
			}
		
		/// <summary>
		/// Applique une hauteur de lignes pour tout LE DOCUMENT
		/// </summary>
		public int ChangeRowHeight(int height)
			{
			// Applies to every row of myExcelWorksheet; height is in points.
			myExcelWorksheet.Rows.RowHeight = height;
			return 0;
			}

		/// <summary>
		/// Applique une hauteur de ligne pour la ligne rowIndex
		/// </summary>
		public int ChangeRowHeight(int height, int rowIndex)
			{
			// rowIndex is 1-based, like all Excel row indexes.
			myExcelWorksheet.Rows[rowIndex].RowHeight = height;
			return 0;
			}
		
		public static string MyPath2(string SubDir)
		{
			// Example: "Modeles" gives "<current dir>\Modeles\"; null is returned when that folder
			// does not exist.
			string myPath = System.Environment.CurrentDirectory+"\\"+SubDir+"\\";
			if(! Directory.Exists(myPath))
			{
				return null;
			}
			return myPath;
		}
		/// <summary>
		/// X is the column and Y the row, since Cells takes [row, column]; this is the opposite of
		/// Write(row, column). A failing formula is only recorded in m_Message, and 0 is still
		/// returned.
		/// </summary>
		public int WriteExcelFormula(int X, int Y, string formula)
		{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				myExcelWorksheet.Cells[Y, X].Formula = formula;
				}
			catch(Exception e)
				{
				m_Message = e.Message;
				}
			return 0;
		}

		/// <summary>
		/// No apostrophe is added, so Excel may turn "12" into a number or "01/02" into a date.
		/// Exceptions are shown, and 0 is returned anyway.
		/// </summary>
		public int WriteExcelString(int X, int Y, string str)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				myExcelWorksheet.Cells[Y, X]=str;
				}
			catch(Exception e)
				{
				System.Windows.Forms.MessageBox.Show(e.Message);
				}
			return 0;
			}

		/// <summary>
		/// The leading apostrophe stores the value as text, so "0012" keeps its zeros instead of
		/// becoming 12. X is the column and Y the row.
		/// </summary>
		public int WriteExcelDocument(int X, int Y, string str)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				myExcelWorksheet.Cells[Y, X]="'"+str;
				}
			catch(Exception e)
				{
				System.Windows.Forms.MessageBox.Show(e.Message);
				}
			return 0;
			}

		/// <summary>
		/// Stores a real number; unlike the string overloads, an exception here is not caught.
		/// </summary>
		public int WriteExcelDocument(int X, int Y, double Val)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			myExcelWorksheet.Cells[Y, X]=Val;
			return 0;
			}
		/// <summary>
		/// Row comes first here. The apostrophe forces text, just as in WriteExcelDocument.
		/// </summary>
		public int Write(int row, int column, string str)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				myExcelWorksheet.Cells[row, column]="'"+str;
				}
			catch(Exception e)
				{
				System.Windows.Forms.MessageBox.Show(e.Message);
				}
			return 0;
			}

        /// <summary>
        /// Enregistre la valeur en double avec sous la forme 12.6 ou 0.25
        /// Puis tout certaines cellules sa peuvent bloquer en simple Write()
        /// </summary>
        public int Write2(int row, int column, string str)
        {
            if (myExcelWorksheet == null)
            {
                return 1;
            }
            try
            {
                myExcelWorksheet.Cells[row, column] = str;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return 0;
        }

        public int WriteDecimal(int row, int column, decimal dec)
		{
			if( myExcelWorksheet==null )return 1;
			try 
			{
				myExcelWorksheet.Cells[ row, column ] = dec;
			}catch( Exception e ){
				System.Windows.Forms.MessageBox.Show( e.Message );
			}
			return 0;
		}

		/// <summary>
		/// column is a column letter such as "C", which Cells accepts as its second index.
		/// </summary>
		public int WriteDecimal(int row, string column, decimal dec)
		{
			if( myExcelWorksheet==null )return 1;
			try 
			{
				myExcelWorksheet.Cells[ row, column ] = dec;
			}catch( Exception e ){
				System.Windows.Forms.MessageBox.Show( e.Message );
			}
			return 0;
		}



		/// <summary>
		/// Only int, decimal, string and double are written. Any other type is shown with ToString
		/// in a message box and leaves the cell unchanged. A null val throws inside the try and its
		/// message is shown. Apart from the null-sheet case, 0 is always returned.
		/// </summary>
		public int WriteObject(int row, int column, object val)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				if(val is int)
				{
				myExcelWorksheet.Cells[row, column]=(int)val;}
				else if(val is decimal)
				{
				myExcelWorksheet.Cells[row, column]=(decimal)val;
				}
				else if(val is string)
				{
				myExcelWorksheet.Cells[row, column]=(string)val;
				}
				else if(val is double)
				{
				myExcelWorksheet.Cells[row, column]=(double)val;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(val.ToString());
				}
				}
			catch(Exception e)
				{
				System.Windows.Forms.MessageBox.Show(e.Message);
				}
			return 0;
			}

		public int Write(Point P, string str)
			{
			// Point.X is the column and Point.Y the row: (3, 5) writes C5.
			return Write(P.Y, P.X, str);
			}

		public int Write(string CellName, string str)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				// CellName is an A1 reference such as "B4".
				myExcelWorksheet.Cells[CellName]="'"+str;
				}
			catch(Exception e)
				{
				System.Windows.Forms.MessageBox.Show(e.Message);
				}
			return 0;
			}

		public int WriteDate(int row, int column, System.DateTime date)
			{
			if(myExcelWorksheet == null)	
				{
				return 1;
				}
			try 
				{
				// The date is stored as its OLE Automation serial number, so the cell shows a date
				// only if it has a date number format.
				myExcelWorksheet.Cells[row, column]=date.ToOADate();
				}
			catch(Exception e)
				{
				System.Windows.Forms.MessageBox.Show(e.Message);
				}
			return 0;
			}

		/// <summary>
		/// Always formats sheet 1 of m_Workbook, not myExcelWorksheet. Xmax is exclusive: Xmin 1
		/// and Xmax 4 format columns 1 to 3. Returns 1 on the first exception.
		/// </summary>
		public int FormatRow(int row, int Xmin, int Xmax, Color BColor, Color FColor, Color BordColor, System.Drawing.FontStyle FStyle)
			{
			Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.ActiveSheet;
			Excel.Sheets Sheets = m_Workbook.Worksheets;
			oSheet = (Excel.Worksheet)Sheets[1];
			int ret = 0;
			try
				{
				for(int i = Xmin ; i < Xmax ; ++i)
				{
					oSheet.Range[row, i].Interior.Color = BColor;
					oSheet.Range[row, i].Font.Color = FColor;
					oSheet.Range[row, i].Borders.Color = BordColor;
					oSheet.Range[row, i].Font.FontStyle = FStyle;
				}
				}
			catch(Exception )
				{
				ret = 1;
				}
			return ret;
			}

		/// <summary>
		/// X values are columns and Y values are rows on the workbook's active sheet, and a zero
		/// maximum collapses that axis to its minimum. Weights 1 to 4 map to hairline, thin, medium
		/// and thick; any other value gives medium. Only the chosen outer edge of the whole range
		/// is drawn, in black.
		/// </summary>
		private int AddBorder(int Weight, int Xmin, int Ymin, int Xmax, int Ymax, Excel.XlBordersIndex BorderSide)
			{
			if(Xmax == 0)Xmax = Xmin;
			if(Ymax == 0)Ymax = Ymin;
			Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.ActiveSheet;
			
			Excel.Range R = oSheet.Range[oSheet.Cells[Ymin, Xmin], oSheet.Cells[Ymax, Xmax]];
			Excel.Border B = R.Borders[BorderSide];
			Excel.XlBorderWeight W = (Excel.XlBorderWeight)0;
			switch(Weight)
				{
				case 1: W = Excel.XlBorderWeight.xlHairline; break;
				case 2: W = Excel.XlBorderWeight.xlThin; break;
				case 3: W = Excel.XlBorderWeight.xlMedium; break;
				case 4: W = Excel.XlBorderWeight.xlThick; break;
				default: W = Excel.XlBorderWeight.xlMedium; break;
				}
			int ret = 0;
			try
				{
				B.LineStyle = Excel.XlLineStyle.xlContinuous;
				B.Weight = W;
				B.Color = System.Drawing.Color.Black;
				}
			catch(Exception )
				{
				ret = 1;
				}
			return ret;
			}

		public int AddTopBorder(int Weight, int Xmin, int Ymin, int Xmax=0, int Ymax=0)
			{
			Excel.XlBordersIndex BorderSide =Excel.XlBordersIndex.xlEdgeTop;
			// Example: AddTopBorder(2, 3, 5) draws a thin line above C5, and AddTopBorder(2, 1, 5,
			// 4) draws one above A5:D5.
			return AddBorder(Weight, Xmin, Ymin, Xmax, Ymax, BorderSide);
			}

		public int AddBottomBorder(int Weight, int Xmin, int Ymin, int Xmax=0, int Ymax=0)
			{
			Excel.XlBordersIndex BorderSide =Excel.XlBordersIndex.xlEdgeBottom;
			return AddBorder(Weight, Xmin, Ymin, Xmax, Ymax, BorderSide);
			}

		public int AddRightBorder(int Weight, int Xmin, int Ymin, int Xmax=0, int Ymax=0)
			{
			Excel.XlBordersIndex BorderSide =Excel.XlBordersIndex.xlEdgeRight;
			return AddBorder(Weight, Xmin, Ymin, Xmax, Ymax, BorderSide);
			}
		public int AddLeftBorder(int Weight, int Xmin, int Ymin, int Xmax=0, int Ymax=0)
			{
			Excel.XlBordersIndex BorderSide =Excel.XlBordersIndex.xlEdgeLeft;
			return AddBorder(Weight, Xmin, Ymin, Xmax, Ymax, BorderSide);
			}

		/// <summary>
		/// Works on the active sheet. Building the range happens outside the try, so only failures
		/// of the Bold assignment return 1.
		/// </summary>
		public int FontBold(int Xmin, int Ymin, int Xmax=0, int Ymax=0)
			{
			if(Xmax == 0)
				Xmax = Xmin;
			if(Ymax == 0)
				Ymax = Ymin;
			Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.ActiveSheet;
			
			Excel.Range R = oSheet.Range[oSheet.Cells[Ymin, Xmin], oSheet.Cells[Ymax, Xmax]];
			int ret = 0;
			try
				{
				R.Font.Bold = true;
				}
			catch(Exception )
				{
				ret = 1;
				}
			return ret;
			}

		/// <summary>
		/// Sets the font size to fontSize; it does not add to the current size.
		/// </summary>
		public int UpFontSize(int Xmin, int Ymin, int fontSize, int Xmax=0, int Ymax=0)
			{
			if(Xmax == 0)
				Xmax = Xmin;
			if(Ymax == 0)
				Ymax = Ymin;
			Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)m_Workbook.ActiveSheet;
			
			Excel.Range R = oSheet.Range[oSheet.Cells[Ymin, Xmin], oSheet.Cells[Ymax, Xmax]];
			int ret = 0;
			try
				{
				R.Font.Size = fontSize;
				}
			catch(Exception )
				{
				ret = 1;
				}
			return ret;
			}

		/// <summary>
		/// The bitmap goes through the clipboard, which in Windows Forms requires an STA thread;
		/// SetDataObject with true keeps the data after the application exits. With centerInCell,
		/// the first shape whose top-left cell is the target is moved so that its center matches
		/// the cell's: for a cell at left 100 and width 60, an image 40 wide gets left 110.
		/// </summary>
		public int InsertImage(System.Drawing.Bitmap bmp, int col, int row, bool centerInCell=false)
			{int ret = 0;
			try
				{
				Excel.Range obj = myExcelWorksheet.Cells[row, col];
				System.Windows.Forms.Clipboard.SetDataObject (bmp, true);
				myExcelWorksheet.Paste(obj, bmp); // l'image suit aussi le collage : le presse-papiers de Mono ne la porte pas
				if(centerInCell)
					{
					foreach(Excel.Shape shape in myExcelWorksheet.Shapes)
						{
						if(shape.TopLeftCell.get_Address(Missing.Value, Missing.Value, Excel.XlReferenceStyle.xlA1, Missing.Value, Missing.Value) !=
						obj.get_Address(Missing.Value, Missing.Value, Excel.XlReferenceStyle.xlA1, Missing.Value, Missing.Value))
							continue;
						shape.Left = (float)(shape.TopLeftCell.Left + (shape.TopLeftCell.Width - shape.Width) / 2);
						shape.Top = (float)(shape.TopLeftCell.Top + (shape.TopLeftCell.Height - shape.Height) / 2);
						break;
						}
					}
				}
			catch(Exception e)
				{
				m_Message = e.Message;
				ret = 1;
				}
			return ret;
			}

		
		/// <summary>
		/// X is the column and Y the row. The image is loaded from the file and placed on the
		/// clipboard before pasting.
		/// </summary>
		public int InsertImage(string FileName, int X, int Y)
			{
			int ret = 0;
			try
				{
				Excel.Range obj = myExcelWorksheet.Cells[Y, X];
				System.Drawing.Image img = System.Drawing.Image.FromFile(FileName);
				System.Windows.Forms.Clipboard.SetDataObject (img,true);
				myExcelWorksheet.Paste(obj, FileName);
				}
			catch(Exception e)
				{
				m_Message = e.Message;
				ret = 1;
				}
			return ret;
			}

		/// <summary>
		/// Places the image at the first cell containing what, using Find's search settings.
		/// Returns 0 without inserting anything when no cell matches.
		/// </summary>
		public int InsertImage(System.Drawing.Bitmap bmp, string what, bool centerInCell=false)
			{
			int ret = 0;
			string A0 = FindRange(what);
			if(A0 != "")
				{
				A0 = A0.Replace("R", "");
				A0 = A0.Replace("L", "");
				string[] Lst = A0.Split('C');
				int row = Tools.ConvToInt(Lst[0]);
				int column = Tools.ConvToInt(Lst[1]);
				if(row > 0 && column > 0)
					{
					ret = InsertImage(bmp, column, row, centerInCell);
					}
				}
			return ret;
			}

		/// <summary>
		/// Procédure sans effet : seul le chemin complet de l'image est calculé.
		/// </summary>
		public int InsertImageKeepDefinitionAndProportion(string imagePath, int row, int col, int height)
			{
			int ret = 0;

			// Trim('.') removes dots at both ends: "./logo." becomes "/logo", which is then
			// appended to the current directory.
			imagePath = imagePath.Trim('.');
			imagePath = System.Environment.CurrentDirectory+imagePath;			 
			try 
				{
				}
			catch(Exception e){
				System.Windows.Forms.MessageBox.Show(e.Message);
				ret = 1;
				}
			return ret;
			}

		/// <summary>
		/// Returns 1 when no workbook was opened. Otherwise it always saves, shows a print preview
		/// when ShowFile is true, closes every workbook of this application and quits it.
		/// </summary>
		public int CloseExcelDocument(bool ShowFile=false)
			{
			if(m_Workbook == null)
				return 1;
			m_Workbook.Save();
			if(ShowFile)
			{
				m_ExcelApp.Visible = true;	
				myExcelWorksheet.PrintPreview();
			}
			
			m_Workbooks.Close();
			m_ExcelApp.Quit();
			return 0;
			}

		/// <summary>
		/// Copie le modèle Src dans Dest puis ouvre la copie
		/// </summary>
		/// <param name="Src">Modèle</param>
		/// <param name="Dest">Destination</param>
		public int CloneExcelDocument(string Src, string Dest)
			{
			return StartExcelDocument(Src, Dest);
			}

		public int CloneExcelDocument2(string Model, int ID_Op)
			{
			// "#0000" pads to at least 4 digits: 42 gives "0042" and 12345 stays "12345". Model
			// "Devis" is copied from "Devis.xlsx" to "<current dir>\Devis0042.xlsx".
			string strID = ID_Op.ToString("#0000");
			m_FileName = $@"{System.Environment.CurrentDirectory}\{Model}{strID}.xlsx";
			return CloneExcelDocument(Model+".xlsx", m_FileName);
			}

		public int CloneExcelDocument2xls(string Model, int ID_Op)
			{
			// Same as CloneExcelDocument2 with ".xls" for both the model and the copy.
			string strID = ID_Op.ToString("#0000");
			m_FileName = $@"{System.Environment.CurrentDirectory}\{Model}{strID}.xls";
			return CloneExcelDocument(Model+".xls", m_FileName);
			}

		public int CloneExcelDocument3(string Model, int ID_Op, string EndString)
			{
			string strID = ID_Op.ToString("#0000");
			// EndString goes just before the extension: Model "F", ID 7 and EndString "_b" give
			// "F0007_b.xlsx".
			m_FileName = $@"{System.Environment.CurrentDirectory}\{Model}{strID}{EndString}.xlsx";
			return CloneExcelDocument(Model+".xlsx", m_FileName);
			}

		public int CloneExcelDocument3xls(string Model, int ID_Op, string EndString)
			{
			string strID = ID_Op.ToString("#0000");
			m_FileName = $@"{System.Environment.CurrentDirectory}\{Model}{strID}{EndString}.xls";
			return CloneExcelDocument(Model+".xls", m_FileName);
			}

		public void SetPrintArea(string Zone)
			{
			// Zone is an A1 range such as "A1:H70"; it limits both printing and PDF export.
			myExcelWorksheet.PageSetup.PrintArea = Zone;
			}

		public void PrintDirectSheet(int Copies = 1)
		{
			// Prints at once, with no preview, using the default printer settings.
			myExcelWorksheet.PrintOut(Copies: Copies);
		}

		public string GetFileName()
			{
			return m_FileName;
			}

		public Excel.Worksheet get_Item(Excel.Workbook xlWorkBook, object index)
			{
			// Returns the first worksheet whatever index is passed.
			return (Excel.Worksheet)xlWorkBook.Worksheets[1];
			}

		public int ConvertFromXlsToCsv2(string CompleteFilePath, string dest, string SheetName=null)
			{
			// dest is deleted before the source is checked, so a missing source returns 1 with
			// dest already gone. A SheetName that does not exist throws from Worksheets[string],
			// which is not caught.
			if (File.Exists(dest))
				File.Delete(dest);
			if (!File.Exists(CompleteFilePath))
				return 1;

			Excel.Application excel =
					  (Excel.Application)Activator.CreateInstance(
						  ExcelClass(
					  new Guid("00024500-0000-0000-C000-000000000046")));
			Excel.Workbook excelWhole = excel.Workbooks.Open(CompleteFilePath,
				0, true, 5, "", "", 
				true, 
				Excel.XlPlatform.xlWindows, "\t",
				false,false,0,true,1,0);
			Excel.Worksheet excelSheet;
			if(SheetName != null)
				excelSheet = (Excel.Worksheet)excelWhole.Worksheets[SheetName];
			else
				excelSheet = (Excel.Worksheet)excelWhole.Worksheets[1];
			// Activation is required because the Unicode-text format, which is tab-separated,
			// saves only the active sheet.
			excelSheet.Activate();
			excel.DisplayAlerts=false;
			excelWhole.SaveAs(dest, Excel.XlFileFormat.xlUnicodeText,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Missing.Value);

			excel.Quit();
			releaseObject(excelSheet);
			releaseObject(excelWhole);
			releaseObject(excel);
			return 0;
			}

		/// <summary>
		/// Despite its name, this saves dest as xlOpenXMLWorkbook. src is opened read-only with SEP
		/// as the delimiter, and 0 is returned unless src is missing.
		/// </summary>
		static public int xxConvertFromXlsToCsv2(string src, string dest, string SEP)
			{
			if (File.Exists(dest))
				File.Delete(dest);
			if (!File.Exists(src))
				return 1;

			Excel.Application oXL;
			Excel.Workbook oWB;
			oXL = (Excel.Application)Activator.CreateInstance(
				ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			oWB = oXL.Workbooks.Open(src, 0,true, 6,"","",
				true,Excel.XlPlatform.xlWindows,SEP,
				false,false,0, true,1,0);
			Excel.Worksheet oSheet;
			//Récupération de la première feuille de calcul
			CExcelDoc x = new CExcelDoc();

			oSheet = x.get_Item(oWB,1);
			//Désactiver les alertes d'Excel
			oXL.DisplayAlerts = false;

			oWB.SaveAs(dest, Excel.XlFileFormat.xlOpenXMLWorkbook, 
				Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange,
				Missing.Value,Missing.Value,Missing.Value,
				Missing.Value,Missing.Value);

			oXL.Quit();
			return 0;
			}

		/// <summary>
		/// m_ExcelSheetNumber selects the exported sheet. UTF8 true saves as xlUnicodeText, which
		/// is tab-separated, and false saves as xlCSV. Returns 1 when src does not exist.
		/// </summary>
		public int ConvertFromXlsToCsv3(string src, string dest, string SEP, bool UTF8=false)
			{
			if (File.Exists(dest))
				File.Delete(dest);
			if (! File.Exists(src))
				{
				return 1;
				}

			Excel.Application oXL;
			Excel.Workbook oWB;
			oXL = (Excel.Application)Activator.CreateInstance(
				ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
			oWB = oXL.Workbooks.Open(src, 0,true, 6,"","",
				true,Excel.XlPlatform.xlWindows,SEP,
				false,false,0, true,1,0);
			CExcelDoc x = new CExcelDoc();
			if(m_ExcelSheetNumber != 1)
			{
				Excel.Worksheet oSheet = (Excel.Worksheet)oWB.Worksheets[m_ExcelSheetNumber]; 
				oSheet.Activate();
			}
			//Désactiver les alertes d'Excel puis enregistrer le classeur
			oXL.DisplayAlerts = false;
			if(UTF8)
			{
				oWB.SaveAs(dest, Excel.XlFileFormat.xlUnicodeText, 
					Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange,
					Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Missing.Value);
			}
			else
			{
				oWB.SaveAs(dest,Excel.XlFileFormat.xlCSV, 
					Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Excel.XlSaveAsAccessMode.xlNoChange,
					Missing.Value,Missing.Value,Missing.Value,
					Missing.Value,Missing.Value);
			}
			oXL.Quit();
			releaseObject(oWB);
			releaseObject(oXL);
			return 0;
			}

		/// <summary>
		/// ReleaseComObject decrements the wrapper's reference count. Setting obj to null only
		/// clears the local parameter. The finally block forces a garbage collection on every call,
		/// even after a failure.
		/// </summary>
		private void releaseObject(object obj)
			{
			try
				{
				if(Marshal.IsComObject(obj)) Marshal.ReleaseComObject(obj);
				obj = null;
				}
			catch (Exception ex)
				{
				obj = null;
				MessageBox.Show("Unable to release the Object " + ex.ToString());
				}
			finally
				{
				GC.Collect();
				}
			}

		/// <summary>
		/// Prints the first sheet with default settings, then closes the workbook without saving
		/// and fully releases the sheet, the workbook and the application in that order.
		/// MessageBox.Show(text, caption) puts the exception message in the title bar.
		/// </summary>
		public static void PrintMyExcelFile(string CompleteFilePath)
		{
			Excel.Application excel =
					  (Excel.Application)Activator.CreateInstance(
						  ExcelClass(
					  new Guid("00024500-0000-0000-C000-000000000046")));
			Excel.Workbook excelWhole = excel.Workbooks.Open(CompleteFilePath);
			Excel.Worksheet excelSheet = (Excel.Worksheet)excelWhole.Worksheets[1];
			excelSheet.PrintOut();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			try
			{
				if(Marshal.IsComObject(excelSheet)) Marshal.FinalReleaseComObject(excelSheet);
				excelWhole.Close(false);
				if(Marshal.IsComObject(excelWhole)) Marshal.FinalReleaseComObject(excelWhole);
				excel.Quit();
				if(Marshal.IsComObject(excel)) Marshal.FinalReleaseComObject(excel);

			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Impossible d'imprimer\r\n", ex.Message);
			}
		}


		public static CExcelDoc CreateDocument(string Model , string FileName)
		{
			// Any nonzero code from StartExcelDocument gives null; for copy errors
			// StartExcelDocument has already shown its own message.
			CExcelDoc xl = new CExcelDoc();
			int ret = xl.StartExcelDocument(Model, FileName);
			if(ret != 0)
			{
				MessageBox.Show($"Erreur (91) à la création de {FileName} à partir de {Model} depuis {System.Environment.CurrentDirectory}");
				return null;
			}
			return xl;
		}
		private void AddSheet(string FileName)
			{
			// Adds a new workbook to m_ExcelApp with two sheets. Sheets.Add with all arguments
			// missing inserts the new sheet before the active one, so "The second sheet" ends up
			// first.
			Excel.Workbook workbook = m_ExcelApp.Workbooks.Add(Type.Missing);
			Excel.Worksheet ws = workbook.ActiveSheet as Excel.Worksheet;
			ws.Name = "The first sheet";
			ws.Cells[1, 1] = "Something";
			Excel.Worksheet ws2 = workbook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing) as Excel.Worksheet;
			ws2.Name = "The second sheet";
			ws2.Cells[1, 1] = "Something completely different";

			}

		/// <summary>
		/// Ouvre un nouveau document:
		/// - ouvre l'excel
		/// - ajoute un workbook
		/// - récupère la feuille courante de Sheets
		/// - ne l'enregistre pas
		/// </summary>
		public int MergeOpen()
			{
			try
				{
				m_ExcelApp = (Excel.Application)Activator.CreateInstance(ExcelClass(new Guid("00024500-0000-0000-C000-000000000046")));
				m_ExcelApp.Visible = false;
				m_Workbooks = m_ExcelApp.Workbooks;
				m_Workbook = m_Workbooks.Add(Type.Missing);
				myExcelWorksheet = (Excel.Worksheet)m_Workbook.ActiveSheet;
				}
			catch(Exception e)
				{
				MessageBox.Show("Error in Excel Merge Open\r\n"+ e.Message);
				return 1;
				}
			return 0;
			}
		/// <summary>
		/// Comme la procédure de fusion de worksheets active la foenêtre de chaque feuille, pour limiter l'effet visible,
		/// on cache l'affichage. Lors du close l'affichage de l'application est restauré.
		/// </summary>
		/// <param name="SourceFile"></param>
		public void MergeAdd(string SourceFile)
			{
			// Les fichiers csv ne sont pas correctement interprétés il faut donc les convertir en xlsx
			bool del = false;
			// The test is case-sensitive, so ".CSV" files are opened directly. A ".csv" file is
			// first converted to an .xlsx beside it with ";" as the delimiter, and that temporary
			// file is deleted at the end.
			if(SourceFile.Contains(".csv"))
				{
				string newpath = SourceFile.Replace(".csv", ".xlsx");
				ConvertFromCsvToXls(SourceFile, newpath, ";");
				SourceFile = newpath;
				del = true;
				}

			Excel.Workbook oWB = m_Workbooks.Open(SourceFile,Type.Missing,Type.Missing,Type.Missing,Type.Missing, Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing);
			Excel.Worksheet workSheet = (Excel.Worksheet )oWB.ActiveSheet;
			// Copying before the fixed anchor keeps the call order: adding A and then B gives
			// sheets A, B, then the original blank sheet.
			workSheet.Copy (myExcelWorksheet,Type.Missing);
			oWB.Save();

			oWB.Close(Type.Missing,Type.Missing,Type.Missing);
			if(del)
				System.IO.File.Delete(SourceFile);
			}

		public void MergeClose(string Destination=null)
			{
			// With a destination, SaveAs passes a missing FileFormat, so Excel chooses the format.
			// Without one, Save is called so that closing brings up no prompt. All workbooks are
			// then closed and Excel quits.
			if(Destination != null)
				m_Workbook.SaveAs(Destination, Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing,
				Excel.XlSaveAsAccessMode.xlNoChange,
				Type.Missing,Type.Missing,Type.Missing,Type.Missing,Type.Missing);
			else
				m_Workbook.Save(); //Sinon utilisateur sera averti qu'il faut sauvegarder
			m_Workbooks.Close();
			m_ExcelApp.Quit();
			}
		
		
		
		public string ReadCell(int row, int col)
			{
			// Value2 returns the raw value, so dates come back as serial numbers. An empty cell
			// gives "".
			if (myExcelWorksheet.Cells[row, col].Value2 != null)
				return myExcelWorksheet.Cells[row, col].Value2.ToString();
			return "";
			}
		
		public int GetLastRow()
			{
			// The last cell is the bottom-right corner of the area Excel considers used, which can
			// include empty cells that are formatted.
			Excel.Range lastCell = myExcelWorksheet.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell);
			Excel.Range usedRange = myExcelWorksheet.Range["A1", lastCell];
			return lastCell.Row;
			}
		
		
		public int GetLastCol()
			{
			Excel.Range lastCell = myExcelWorksheet.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell);
			Excel.Range usedRange = myExcelWorksheet.Range["A1", lastCell];
			return lastCell.Column;
			}

		/// <summary>
		/// row and column are 0-based offsets, since each read is at (row+1, column+1). It scans
		/// down a column, and past MaxRow it moves to the next column. Starting at (0, 0) with the
		/// word in A1, it returns 1, the 1-based row of the match. Not found beyond MaxCol, it
		/// shows a message and returns 0.
		/// </summary>
		public int FindFirstCell(int row, int column, string searchedWord, int MaxRow, int MaxCol)
			{
			while(!ReadCell(row+1, column+1).Contains(searchedWord))
				{
				row++;
				if(row>MaxRow)
					{
					column++;
					row = 1;
					if(column>MaxCol)
						{
						MessageBox.Show(searchedWord+" non trouvé.");
						return 0;
						}
					}
				}
			row++;
			return row;
			}
		
		
		///////////////////////////////////////////////////////////////////////////////
		//Parcours dans une zone rectangulaire limitée à MaxRow et MaxCol           //
		//retourne liste {ligne, colonne} position du mot                           //
		///////////////////////////////////////////////////////////////////////////////
		public System.Collections.Generic.List<int> FindInArea(string word, int MaxRow, int MaxCol, bool verbose=false)
			{
			System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>();
			int row=1;
			int column=1;
			string message = $"Delimiteur '{word}' n'a pas été trouvé dans {m_Workbook.FullName}";
			while(! (ReadCell(row+1, column+1).Contains(word)))
				{
				// The post-increments compare the old value: with MaxRow 100, rows up to 101 are
				// read before the scan wraps to the next column.
				if(row++>MaxRow)
					{
					row=1;
					if(column++>MaxCol)
						{
						if(verbose)
							MessageBox.Show(message+"\r\n Row: "+MaxRow.ToString()+" Col: "+MaxCol.ToString());
						return ret;
						}
					}
				}
			ret.Add(row);
			ret.Add(column);
			return ret;
			}
		
		
		public void FillTable(int dest_row, int dest_col, System.Collections.Generic.List<System.Collections.Generic.List<string>> devisList)
			{
			// Each row's width is taken from the first row, so every row must have at least that
			// many items or the indexing throws. An empty list writes nothing.
			for(int i=0;i<devisList.Count;i++)
				{
				for(int j=0;j<devisList[0].Count;j++)
					Write2(dest_row+i, dest_col+j, devisList[i][j]);
				}
			}
		
		
		/// <summary>
		/// Only row matters, since the whole row is deleted and the rows below move up. It acts on
		/// the workbook's active sheet.
		/// </summary>
		public void DeleteRow(int col, int row)
			{
			m_Workbook.ActiveSheet.Cells[row, col].EntireRow.Delete();
			}
		
		
		
		public void DeleteEmptyLinesBefore(string delimiteur)
			{
			// FindInArea returns the row just above the delimiter. Column B of that row is
			// checked, and rows are deleted upward until a non-empty B cell is met: with {9, 1},
			// B9, B8 and so on are removed while empty. Deleting a row does not renumber the rows
			// above it, so decrementing row stays correct.
			System.Collections.Generic.List<int> Pos = FindInArea(delimiteur, 100, 6, true); // 100 lignes max, 6 colonnes max
			if(Pos.Count == 0)
				{
				MessageBox.Show(delimiteur+" non trouvée, suppression des lignes impossibles");
				return ;
				}
			int col = Pos[1];
			int row = Pos[0];
			while(ReadCell(row, 2) == "")
				{
				DeleteRow(col, row);
				row--;
				}
			}
		
		
		/// <summary>
		/// Leaves the Excel application running; only this workbook is saved and closed.
		/// </summary>
		public void SaveAndClose()
			{
			m_Workbook.Save();
			m_Workbook.Close();
			}
		
		
		/// <summary>
		/// The missing FileFormat lets Excel choose the format. The workbook is closed after a
		/// successful save. Returns 1 after showing the message.
		/// </summary>
		public int SaveAs(string path)
			{
			try
				{
				m_Workbook.SaveAs(path, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
				Excel.XlSaveAsAccessMode.xlNoChange,
				Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
				m_Workbook.Close();
				}
			catch(Exception e)
				{
				MessageBox.Show(e.Message);
				return 1;
				}
			return 0;
			}
		
		
		// Supprime les caractères interdits par excel et réduit le nom du client à 8 lettres

        private static string MyFilter(string str)
        {
            str = str.Replace("'", "");
            str = str.Replace(" ", "");
            str = str.Replace("/", "");
            str = str.Replace("\\", "");
            if (str.Length > 8)
                str = str.Substring(0, 8);
            return str;
        }

        public static string GetNextDocumentName(string FileName, int ID, string company)
        {
            company = MyFilter(company);
            // Every "." receives the suffix: "devis.xlsx" becomes "devis_AbCdEfGh.xlsx", and
            // "a.b.xlsx" becomes "a_X.b_X.xlsx".
            FileName = FileName.Replace(".", $"_{company}.");
            int val;
            string s = Persistant.Get("NextDocument.txt");
            try
            {
                // A missing or non-numeric counter gives 0.
                val = Convert.ToInt32(s);
            }
            catch
            {
                val = 0;
            }
            // Counter 12 and ID 7 give "00012_0007_devis_AbCdEfGh.xlsx"; wider numbers are kept
            // whole. Reading the name does not advance the counter.
            s = val.ToString("00000") + "_" + ID.ToString("0000") + "_" + FileName;
            return s;
        }

        public static string GetNextDocumentNumber()
        {
            int val;
            string s = Persistant.Get("NextDocument.txt");
            try
            {
                val = Convert.ToInt32(s);
            }
            catch
            {
                val = 0;
            }
            // Counter 12 gives "00012".
            s = val.ToString("00000");
            return s;
        }

        static public void SetNextDocumentName()
        {
            // Passes 1 to Persistant.Add on the same key that GetNextDocumentName and
            // GetNextDocumentNumber read.
            Persistant.Add("NextDocument.txt", 1);
        }

    }
}
