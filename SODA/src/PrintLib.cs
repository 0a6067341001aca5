/*
 * Produces the application's printed slips and Excel exports. Print routines each build a fresh
 * CLinePrinter2 in the shared static LP field. They read column positions and barcode geometry
 * from CConfig, take a sequence number from a persisted counter and advance it, then add header
 * text, fields and footer text before calling Print, so one print must finish before the next
 * starts. Excel routines go through PrepareExcel and CreateDocument to turn a model workbook into
 * a numbered file under DOC, then fill §KEY§ placeholders and write grid cells. The static
 * m_CounterFile links PrepareExcel to the later counter increment. SyntheseFacturationDratatro
 * rebuilds a monthly per-client stock table by replaying logbook movements day by day.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenviRia;
using TelneRo;
using System.Data;
using System.Drawing;
using System.Text;
using System.Drawing.Printing;
using IxroZa;
using ZentaLin;
using TaltalixLib;

namespace SODA
{
    public class PrintLib

    {
        public decimal m_Don = 0;
        public decimal m_Rendu = 0;
        public decimal m_TotalMontant = 0;
        public int m_Result = 0;

        ToolTip TP = FendatraDesign.MyToolTip();

        /// <summary>
        /// Paths are relative, so the logo, footer and header files are looked up in the process's
        /// current directory at the time of each call.
        /// </summary>
        private const string FILE_LOGIN = ".\\login.png";
        private const string FILE_FOOTER = ".\\footer.txt";
        private const string FILE_HEADER = ".\\header.txt";
        /// <summary>
        /// Counter key shared by PrintBordereauSoda, Print and PrintLogbook; each of them reads it
        /// and then adds 1, so slips of all three kinds share one numbering sequence.
        /// </summary>
        private const string CHRONO_DELIVERY = "Livraison.txt";
        private const string BILLING = "Facturation.txt";
        private static PrintDocument prtdoc = new PrintDocument();
        /// <summary>
        /// Evaluated once when the class is first used, so DefaultPrinter keeps the printer name
        /// that was current then, even if the system default changes later.
        /// </summary>
        private static string DefaultPrinter = prtdoc.PrinterSettings.PrinterName;

        /// <summary>
        /// Vertical position at which Print places the barcode image under the slip text; 400 when
        /// the ETIQUETTE/SPACE key is absent.
        /// </summary>
        static int Spacer = CConfig.GetIntValue("ETIQUETTE", "SPACE", 400);
        /// <summary>
        /// Shared switch read by PaletteDratatro: left false, the pallet sheet opens in a preview
        /// dialog; set true, it goes straight to the printer.
        /// </summary>
        public static bool m_impressionDratatro = false;

        /// <summary>
        /// Hands the printer name captured at class load to CLinePrinter2.DefaultPrinterSet and
        /// always returns 0.
        /// </summary>
        public static int SetMyDefaultPrinter(string Name)
        {
            CLinePrinter2.DefaultPrinterSet(DefaultPrinter);
            return 0;
        }
        /// <summary>
        /// Appends every line of a text file at horizontal position X on the current LP, so LP must
        /// already be created; a missing file adds nothing and raises no error.
        /// </summary>
        static void PrintTextFile(string FileName, int X)
        {
            if (!File.Exists(FileName)) return;

            StreamReader p;
            p = new StreamReader(FileName, Encoding.UTF7, false);
            while (!p.EndOfStream)
            {
                LP.AddLineX(X, p.ReadLine(), true);
            }
            p.Close();
        }
        /// <summary>
        /// Loads the image from disk and places it at (X, Y) on the current LP; returns silently
        /// when the file does not exist.
        /// </summary>
        static void PrintImageFile(string FileName, int X, int Y)
        {
            if (!File.Exists(FileName)) return;

            Image img = Image.FromFile(FileName);
            LP.AddImageXY(X, Y, img);
        }
        /// <summary>
        /// Prints a slip: a numbered title, header text and logo, a date line, one label/value line
        /// per field, then footer text. It prints once, or twice when DoublePrint is set, and
        /// disposes LP afterwards.
        /// </summary>
        public static void PrintBordereauSoda(List<UC_Field> FieldList, List<CSoDaField> SoDaFieldList, bool DoublePrint, string sOpe)
        {
            // Layout positions come from the BORDEREAU section on every call. Only Col1, Col2,
            // Col3 and Col7 are placed on the page here, and Col7 is the third argument given to
            // RepeatLineX for the underscore separators.
            int Col1 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL1", 10);
            int Col2 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL2", 200);
            int Col3 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL3", 300);
            int Col4 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL4", 400);
            int Col5 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL5", 500);
            int Col6 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL6", 600);
            int Col7 = CConfig.GetIntValue("BORDEREAU", "PRINT_SEPARATOR", 100);
            int Image_Y = CConfig.GetIntValue("BORDEREAU", "PRINT_IMAGE_Y", 20);
            String Client = "Erreur";

            String st;
            String CB = "";
            // The counter is read before Persistant.Add advances it, so the number printed on this
            // slip is the value read here.
            int N = Persistant2.GetInt(CHRONO_DELIVERY);

            Persistant.Add(CHRONO_DELIVERY, 1);

            string Operateur = sOpe;
            string KeyString = Format.Barcode;
            // Looks for the field whose label equals Format.Barcode; if several match, the last
            // one wins, and CB stays empty when none does.
            foreach (UC_Field K in FieldList)
            {
                if (K.GetLabel() == KeyString)
                {
                    CB = K.GetValue();
                }
            }

            // For example, N = 7 and sOpe "OP1" give the title "Invoice #0007   OP1".
            st = "Invoice #" + N.ToString("0000") + "   " + Operateur;
            // Each call replaces the shared LP, so anything added before this line by another
            // routine is no longer reachable through LP.
            LP = new CLinePrinter2(st);
            LP.SetSize(8);
            // Header text goes at Col2 and the logo at Col1/Image_Y; either file may be missing,
            // and the slip still prints without it.
            PrintTextFile(FILE_HEADER, Col2);
            PrintImageFile(FILE_LOGIN, Col1, Image_Y);
            LP.RepeatLineX(Col1, "_", Col7, true);
            LP.AddLine("", false);
            LP.SetSize(12);
            // CB is concatenated directly before the short date, with no separator between them.
            LP.AddLineX(Col1, "Date : " + CB + System.DateTime.Now.ToShortDateString() + " à " + System.DateTime.Now.ToShortTimeString(), true);
            LP.SetSize(10);
            LP.AddLine("", false);
            LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
            LP.RepeatLineX(Col1, "_", Col7, true);

            // Each field prints its label at Col1 and its value at Col3 on one line. The font size
            // is reset after each line so every field prints at the regular size.
            foreach (UC_Field K in FieldList)
            {
                int XPos;
                XPos = 0;
                if (K.GetLabel() == "Client")
                {
                    Client = K.GetValue();
                }
                LP.AddTextX(Col1, K.GetLabel(),false);
                LP.AddTextX(Col3, K.GetValue(),false);
                LP.AddLine("", false);
                LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
                XPos++;
            }
            LP.RepeatLineX(Col1, "_", Col7, true);
            LP.SetSize(8);
            // Footer lines are placed at Col2 at size 8, the same column as the header.
            if (File.Exists(FILE_FOOTER))
            {
                StreamReader sr;
                sr = new StreamReader(FILE_FOOTER, Encoding.UTF7, false);
                while (!sr.EndOfStream)
                {
                    LP.AddLineX(Col2, sr.ReadLine(), true);
                }
                sr.Close();
            }

            LP.AddLine("", false);
            // With DoublePrint the same LP content is printed a second time before it is disposed.
            LP.Print();
            if (DoublePrint)
            {
                LP.Print();
            }
            LP.Dispose();
        }

        /// <summary>
        /// Builds the column filter for PrintLogbook. Index i is kept when the BORDEREAU key named
        /// by its number equals 1. For example, NbCol 5 with keys "1" and "3" set to 1 gives [1,
        /// 3]. Index 0 may be added, but PrintLogbook starts at column 1, so it never shows.
        /// </summary>
        public static void PrintBordereauSoda2(DataGridView dataGridView1)
        {
            List<int> ColumnsToPrint = new List<int>();
            for (int i = 0; i < Format.NbCol; i++)
            {
                int value;
                value = CConfig.GetIntValue("BORDEREAU", i.ToString(), 0);
                if (value == 1)

                {
                    ColumnsToPrint.Add(i);
                }
            }
            PrintLogbook(dataGridView1, ColumnsToPrint);
        }

        /// <summary>
        /// Prints a file slip like PrintBordereauSoda but with dashed separators and different
        /// default columns. A Code 128 barcode of the Format.Barcode field value is drawn into an
        /// offscreen bitmap and appended at height Spacer.
        /// </summary>
        public static void Print(List<UC_Field> FieldList, List<CSoDaField> SoDaFieldList, bool DoublePrint, string sOpe)
        {
            int Col1 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL1", 20);
            int Col2 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL2", 80);
            int Col3 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL3", 130);
            int Col4 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL4", 45);
            int Col5 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL5", 500);
            int Col6 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL6", 30);

            String Client = "Erreur";
            String CB = "";

            // Off-screen 1000×500 canvas for the barcode; OPoint (0, 50) is the drawing origin
            // passed to Draw128_SODA.
            Bitmap IMag = new Bitmap(1000, 500);
            Point OPoint = new Point(0, 50);
            Graphics gphDest = Graphics.FromImage(IMag);

            int N = Persistant2.GetInt(CHRONO_DELIVERY);

            Persistant.Add(CHRONO_DELIVERY, 1);

            string Operateur = sOpe;
            string KeyString = Format.Barcode;
            foreach (UC_Field K in FieldList)
            {
                if (K.GetLabel() == KeyString)
                {
                    CB = K.GetValue();
                }
            }

            string st = "Invoice #" + N.ToString("0000") + "   " + Operateur;

            LP = new CLinePrinter2(st);
            LP.SetSize(8);
            if (File.Exists(FILE_HEADER))
            {
                StreamReader sr;
                sr = new StreamReader(FILE_HEADER, Encoding.UTF7, false);
                while (!sr.EndOfStream)
                {
                    LP.AddLineX(Col1, sr.ReadLine(), true);
                }
                sr.Close();
            }

            // The separator repeats "- " using Col6 (default 30) as RepeatLineX's third argument.
            LP.RepeatLineX(Col1, "- ", Col6, true);
            LP.AddLineX(Col1, "", false);
            LP.SetSize(12);
            LP.AddLineX(Col4, "Dossier numéro : " + CB, false);
            LP.AddLineX(Col4, System.DateTime.Now.ToShortDateString() + " à " + System.DateTime.Now.ToShortTimeString(), true);
            LP.SetSize(10);
            LP.AddLine("", false);
            LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
            LP.RepeatLineX(Col1, "- ", Col6, true);

            foreach (UC_Field K in FieldList)
            {
                int XPos;
                XPos = 0;
                if (K.GetLabel() == "Client")
                {
                    Client = K.GetValue();
                }
                LP.AddTextX(Col1, K.GetLabel(),false);
                LP.AddTextX(Col3, K.GetValue(),false);
                LP.AddLine("", false);
                LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
                XPos++;
            }
            LP.SetSize(8);
            if (File.Exists(FILE_FOOTER))
            {
                StreamReader sr;
                sr = new StreamReader(FILE_FOOTER, Encoding.UTF7, false);
                while (!sr.EndOfStream)
                {
                    LP.AddLineX(Col1, sr.ReadLine(), true);
                }
                sr.Close();
            }
            LP.AddLine("", false);

            // The label carries only CB, in its third slot. The five CConfBC statics are assigned
            // from the ETIQUETTE section just before drawing, so values left there by an earlier
            // label call are overwritten.
            CLabel4 LabelDescription = new CLabel4("", "", CB, "", "", "");
            CConfBC.m_Code128 = CConfig.GetIntValue("ETIQUETTE", "CODE128", 0);
            CConfBC.X3 = CConfig.GetIntValue("ETIQUETTE", "X3", 00);
            CConfBC.Y3 = CConfig.GetIntValue("ETIQUETTE", "Y3", 00);
            CConfBC.m_Hauteur = CConfig.GetIntValue("ETIQUETTE", "HAUTEUR", 00);
            CConfBC.m_Largeur = CConfig.GetIntValue("ETIQUETTE", "LARGEUR", 00);
            // A non-zero Result only shows a message; the bitmap is still added and the slip is
            // still printed with whatever was drawn.
            int Result = CLabel2.Draw128_SODA(gphDest, LabelDescription, OPoint); ;
            gphDest.Dispose();
            if (Result != 0) MessageBox.Show("Label error 1 " + Result);
            // The barcode bitmap is placed at x 0 and y Spacer, after the footer text.
            LP.AddImageXY(0, Spacer, IMag);
            LP.Print();

            if (DoublePrint) LP.Print();
            LP.Dispose();
        }



        /// <summary>
        /// Linear scan returning true when ActiveCol appears in IndexCol; for example, 3 with [1,
        /// 3] gives true and 2 gives false. IndexCol.Count is read directly, so the list must be
        /// non-null.
        /// </summary>
        public static bool EnablePrintCol(int ActiveCol, List<int> IndexCol)
        {
            for (int i = 0; i < IndexCol.Count; i++)
            {
                if (ActiveCol == IndexCol[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Prints the selected grid rows as a logbook listing. It prints a header line of chosen
        /// column names, then one tab-separated line per selected row, keeping only indexes that
        /// pass EnablePrintCol. The job is printed on the current default printer, then again on
        /// the configured PDF printer.
        /// </summary>
        public static void PrintLogbook(DataGridView dataGridView1, List<int> ColumnsToPrint = null)
        {
            int Col1 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL1", 20);
            int Col2 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL2", 80);
            int Col3 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL3", 200);
            int Col4 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL4", 300);
            int Col5 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL5", 500);
            int Col6 = CConfig.GetIntValue("BORDEREAU", "PRINT_COL6", 98);

            // Uses the same CHRONO_DELIVERY counter as the slip routines, read before it is
            // advanced.
            int N = Persistant.GetInt(CHRONO_DELIVERY);

            Persistant.Add(CHRONO_DELIVERY, 1);

            string Operateur = "Logbook";
            // For example, N = 12 gives "Logbook #0012 du  Logbook"; this string is both the print
            // title and a printed line.
            String st = "Logbook #" + N.ToString("0000") + " du  " + Operateur;
            LP = new CLinePrinter2(st);
            // When the logo exists, it is drawn at (Col1, 40) and the line position is moved to
            // 100 so the header text starts below it; without the logo, the text starts at the
            // printer's initial position.
            if (File.Exists(FILE_LOGIN))
            {
                Image img = Image.FromFile(FILE_LOGIN);
                LP.AddImageXY(Col1, 40, img);
                LP.SetYPos(100);
            }

            LP.SetSize(8);
            if (File.Exists(FILE_HEADER))
            {
                StreamReader sr;
                sr = new StreamReader(FILE_HEADER, Encoding.UTF7, false);
                while (!sr.EndOfStream)
                {
                    LP.AddLineX(Col1, sr.ReadLine(), true);
                }
                sr.Close();
            }

            LP.AddLineX(Col1, "", false);
            LP.SetSize(12);
            LP.AddLineX(Col1, "", false);
            LP.AddLineX(Col1, System.DateTime.Now.ToShortDateString() + " à " + System.DateTime.Now.ToShortTimeString(), true);
            LP.AddLineX(Col1, "", false);
            LP.AddLineX(Col1, st, true);
            LP.AddLineX(Col1, "", false);
            LP.SetSize(10);
            LP.AddLine("", false);
            LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
            String st2 = "";
            // Starts at 1, so column 0 of m_NameLogbook is never printed. With ColumnsToPrint [1,
            // 3], st2 becomes name 1, a tab, name 3 and a trailing tab.
            for (int i = 1; i < Format.m_NameLogbook.Count; i++)
            {
                if (EnablePrintCol(i, ColumnsToPrint))
                {
                    st2 += Format.NameColLogbook(i) + "\t";
                }
            }

            LP.AddLine("", false);
            LP.AddTextX(Col1, st2, false);
            LP.AddLine("", false);
            LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
            LP.RepeatLineX(Col1, "_", Col6, true);

            // Cell index k uses the same numbering as the header loop, so each printed value sits
            // under its column name. Only SelectedRows are printed, in that collection's order.
            foreach (DataGridViewRow myDataRow in dataGridView1.SelectedRows)
            {
                string st3 = "";
                for (int k = 1; k < myDataRow.Cells.Count; k++)
                {
                    if (EnablePrintCol(k, ColumnsToPrint))
                    {
                        st3 += (myDataRow.Cells[k].Value.ToString()) + "\t";
                    }
                }

                LP.AddLine("", false);
                LP.AddTextX(Col1, st3, false);
                LP.AddLine("", false);
                LP.SetSize(CPrintLine2.FontSize.PRINT_FONT_REGULAR);
            }
            LP.RepeatLineX(Col1, "_", Col6, true);
            LP.AddLine("", false);
            LP.SetSize(8);
            if (File.Exists(FILE_FOOTER))
            {
                StreamReader sr;
                sr = new StreamReader(FILE_FOOTER, Encoding.UTF7, false);
                while (!sr.EndOfStream)
                {
                    LP.AddLineX(Col1, sr.ReadLine(), true);
                }
                sr.Close();
            }

            // The first Print goes to the current default printer. The default is then switched to
            // CConfig.PdfPrinter for a second copy and set back to the name read just before, so
            // the restore must follow the second Print.
            LP.Print();
            String CurrentPrinter = prtdoc.PrinterSettings.PrinterName;
            CLinePrinter2.SetDefaultPrinter(CConfig.PdfPrinter);
            LP.Print();
            CLinePrinter2.SetDefaultPrinter(CurrentPrinter);
            LP.Dispose();
        }

        /// <summary>
        /// Shared printer object that every print routine overwrites with a new CLinePrinter2; the
        /// PrintTextFile and PrintImageFile helpers draw into whichever instance it holds.
        /// </summary>
        static CLinePrinter2 LP = null;
        /// <summary>
        /// Imag is shared by all label prints and is cleared before each new label is drawn.
        /// </summary>
        static Bitmap Imag = new Bitmap(400, 200);

        /// <summary>
        /// Prints a single barcode label built from CB and two text lines and returns the barcode
        /// drawing result. It returns 1 without printing when login.png is missing. Geometry comes
        /// from the ETIQUETTE keys ending in "-2", which are written into the CConfBC statics
        /// before drawing.
        /// </summary>
        public static int PrintLabels(string CB, string str, string str2)
        {
            MessageBox.Show("Printing");
            if (!File.Exists(FILE_LOGIN))
            {
                MessageBox.Show("File .\\login.png is missing");
                return 1;
            }

            String Prt = CConfig.GetValue("ETIQUETTE", "IMPRIMANTE", "");
            int F3 = CConfig.GetIntValue("ETIQUETTE", "F3", 8);
            int F1 = CConfig.GetIntValue("ETIQUETTE", "F1", 8);
            int F2 = CConfig.GetIntValue("ETIQUETTE", "F2", 8);

            string st = "Label #";
            LP = new CLinePrinter2(st);

            Graphics gphDest = Graphics.FromImage(Imag);
            gphDest.Clear(Color.Transparent);
            CLabel4 LabelDescription = new CLabel4(str, str2, CB, "", "", "");
            CConfBC.m_Code128 = CConfig.GetIntValue("ETIQUETTE", "CODE128", 0);
            CConfBC.X1 = CConfig.GetIntValue("ETIQUETTE", "X1-2", 00);
            CConfBC.Y1 = CConfig.GetIntValue("ETIQUETTE", "Y1-2", 00);
            CConfBC.X2 = CConfig.GetIntValue("ETIQUETTE", "X2-2", 00);
            CConfBC.Y2 = CConfig.GetIntValue("ETIQUETTE", "Y2-2", 00);
            CConfBC.X3 = CConfig.GetIntValue("ETIQUETTE", "X3-2", 00);
            CConfBC.Y3 = CConfig.GetIntValue("ETIQUETTE", "Y3-2", 00);
            CConfBC.m_Hauteur = CConfig.GetIntValue("ETIQUETTE", "HAUTEUR-2", 00);
            CConfBC.m_Largeur = CConfig.GetIntValue("ETIQUETTE", "LARGEUR-2", 00);
            // The drawing origin is the X3/Y3 pair just loaded, so the "X3-2"/"Y3-2" settings
            // shift the barcode within the shared Imag bitmap.
            int Result = CLabel2.Draw128_SODA(gphDest, LabelDescription, new PointF(CConfBC.X3, CConfBC.Y3)); ;
            gphDest.Dispose();
            if (Result != 0) MessageBox.Show("Label error 2 " + Result);

            // The whole label bitmap goes at the page origin; LP is printed once and left in
            // place.
            LP.AddImageXY(0, 0, Imag);
            LP.Print();
            return Result;
        }



        /// <summary>
        /// Returns a new 500×500 white bitmap with a Code 128 barcode of BCValue, sized by W and H.
        /// The page unit is millimetres at scale 0.5, so one drawing unit is half a millimetre. The
        /// caller owns the bitmap, and it is returned even after the error message.
        /// </summary>
        public static Bitmap PrepareBarcode(string BCValue, int W, int H)
        {
            int Result = 0;
            Bitmap Imag = new Bitmap(500, 500);

            Graphics gphDest = Graphics.FromImage(Imag);
            gphDest.Clear(Color.White);
            gphDest.PageUnit = GraphicsUnit.Millimeter;
            gphDest.PageScale = 0.5F;
            CLinePrinter2.PageScaleMono(gphDest);


            CLabel4 LabelDescription = new CLabel4("", "", BCValue, "", "", "");
            CLabel2.InitFont();
            if (LabelDescription != null)
            {
                CConfBC.m_Code128 = 2;
                CLabel2.SetDimensions(W, H);
                // The origin is the negation of whatever CConfBC.X3/Y3 currently hold from earlier
                // configuration calls, so this result depends on which label routine ran last.
                Result = CLabel2.Draw128_SODA(gphDest, LabelDescription, new System.Drawing.PointF(-CConfBC.X3, -CConfBC.Y3));
            }
            gphDest.Dispose();
            if (Result != 0) MessageBox.Show("Erreur barcode");
            return Imag;
        }

        /// <summary>
        /// Counter key shared by the Excel exports. PrepareExcel overwrites it with the key it
        /// receives, and StartExcel passes the current value back in, so it stays "cpt2.txt" unless
        /// another caller supplies a different key.
        /// </summary>
        static string m_CounterFile = "cpt2.txt";
        /// <summary>
        /// Derives the model and output names from a counter without advancing it. For example,
        /// Header "SYNTHESE", counter 42 and ".xls" give Model "SYNTHESE.xls", FileName
        /// "SYNTHESE00042" and a returned path "&lt;current dir&gt;\DOC\SYNTHESE00042.xls". The DOC
        /// folder is created if needed.
        /// </summary>
        public static string PrepareExcel(string Header, out string Model, out string FileName, string CounterFile, string  Extension)
        {
            Model = Header + Extension;
            int N = Persistant.GetInt(CounterFile);
            m_CounterFile = CounterFile;
            FileName = Header + N.ToString("00000");
            string Dir = Environment.CurrentDirectory + "\\DOC";
            FendatraFile.CreateDirectoryIfNotExists(Dir);

            return Dir + "\\" + FileName + Extension;
        }

        /// <summary>
        /// Wraps the key in § markers, so "DATE" replaces every "§DATE§" in the workbook with
        /// data.ToString().
        /// </summary>
        static void MyReplace(CExcelDoc M, string target, object data)
        {
            M.Replace2("§" + target + "§", data.ToString(), true);
        }

        /// <summary>
        /// Copies or opens the model into FileName through CExcelDoc. On a non-zero code it shows
        /// three messages (context, code, library message) and returns null, which every caller
        /// checks.
        /// </summary>
        private static CExcelDoc CreateDocument(string Model, string FileName)
        {
            CExcelDoc CexDoc = new CExcelDoc();
            int Code = CexDoc.StartExcelDocument(Model, FileName);
            if (Code != 0)
            {
                MessageBox.Show("Erreur (91) à la création de " + FileName + " à partir de " + Model + " depuis " + Environment.CurrentDirectory);
                MessageBox.Show("Code: " + Code);
                MessageBox.Show(CexDoc.m_Message);
                return null;
            }
            return CexDoc;
        }

        /// <summary>
        /// Pads the list in place to six entries with empty strings, so a two-line client file
        /// fills CLIENT1 and CLIENT2 and blanks CLIENT3–CLIENT6. Lines after the sixth are ignored,
        /// and a null list blanks all six.
        /// </summary>
        public static void ReplaceClient(CExcelDoc ME, List<string> LstClient)
        {
            if (LstClient == null) LstClient = new List<string>();

            for (int i = LstClient.Count; i < 6; i++)
                LstClient.Add("");
            MyReplace(ME, "CLIENT1", LstClient[0]);
            MyReplace(ME, "CLIENT2", LstClient[1]);
            MyReplace(ME, "CLIENT3", LstClient[2]);
            MyReplace(ME, "CLIENT4", LstClient[3]);
            MyReplace(ME, "CLIENT5", LstClient[4]);
            MyReplace(ME, "CLIENT6", LstClient[5]);
        }

        /// <summary>
        /// Fills the contact placeholders. §CP§ and §CODE§ both receive Contact.Code, §CLIENT§
        /// repeats Contact.Societe, and §FICHIER§ receives whatever DocName the caller passes,
        /// which from StartExcel is the full output path.
        /// </summary>
        private static void ReplaceInFile(CExcelDoc Ex, CContactGSM Contact, string DocName)
        {
            Ex.Replace2("§SOCIETE§", Contact.Societe,true);
            Ex.Replace2("§SIGLE§", Contact.Sigle,true);
            Ex.Replace2("§ADRESSE§", Contact.Adresse,true);
            Ex.Replace2("§CP§", Contact.Code.ToString(),true);
            Ex.Replace2("§CODE§", Contact.Code.ToString(),true);
            Ex.Replace2("§VILLE§", Contact.Ville,true);
            Ex.Replace2("§PAYS§", Contact.Pays,true);
            Ex.Replace2("§NOM§", Contact.Nom,true);
            Ex.Replace2("§PRENOM§", Contact.Prenom,true);
            Ex.Replace2("§DATE§", System.DateTime.Now.ToShortDateString(),true);
            Ex.Replace2("§FICHIER§", DocName,true);
            Ex.Replace2("§TELEPHONE1§", Contact.Tel1,true);
            Ex.Replace2("§TELEPHONE2§", Contact.Tel2,true);
            Ex.Replace2("§MAIL§", Contact.Mail,true);
            Ex.Replace2("§CLIENT§", Contact.Societe,true);
        }

        /// <summary>
        /// Creates a numbered .xls from NameRoot's model, then fills §DATE§ and §NUMERO§ with the
        /// counter as it stands before any increment. Client data comes from the contact when
        /// CConfig.Client is set and a contact was found, otherwise from the client text file.
        /// Returns null when the document could not be created.
        /// </summary>
        static CExcelDoc StartExcel(string Client, string NameRoot, CContactGSM contact = null)
        {
            string Model;
            string FileName;

            string FileNameWithDir = PrepareExcel(NameRoot, out Model, out FileName, m_CounterFile, ".xls");

            CPrintParams Params = new CPrintParams();
            Params.LoadParams();

            CExcelDoc MyExcel = CreateDocument(Model, FileNameWithDir);
            if (MyExcel != null)
            {
                MyReplace(MyExcel, "DATE", System.DateTime.Now.ToString());
                // NUMERO receives the counter value.
                MyReplace(MyExcel, "NUMERO", Persistant.GetInt(m_CounterFile).ToString());

                // The client file is read in both branches; its lines are used only when the
                // contact branch is not taken.
                List<string> LstClient = FendatraFile.FileToList("CLIENTS\\" + Client + ".txt");
                if (CConfig.Client && contact != null)
                {
                    ReplaceInFile(MyExcel, contact, FileNameWithDir);
                }
                else ReplaceClient(MyExcel, LstClient);
            }
            return MyExcel;
        }

        /// <summary>
        /// Variant producing an .xlsx from NameRoot's model with no placeholder filling; callers
        /// write the data themselves.
        /// </summary>
        static CExcelDoc StartExcel(string NameRoot)
        {
            string Model;
            string FileName;

            string FileNameWithDir = PrepareExcel(NameRoot, out Model, out FileName, m_CounterFile,".xlsx");
           
            return CreateDocument(Model, FileNameWithDir);
        }

        /// <summary>
        /// Writes a per-product stock summary for one client. Headers go on row 20 in columns 3–5,
        /// then one row per distinct product with the count and total weight of its EN STOCK
        /// pallets. The sheet is exported to PDF and opened. Returns 1 only when the workbook
        /// cannot be created; the counter is not advanced here.
        /// </summary>
        public static int SyntheseDratatro(CSODALib m_Lib, DataGridView dataGridView1, string client)
        {
            CExcelDoc MyExcel = StartExcel(client, "SYNTHESE");
            if (MyExcel == null) return 1;
            MyExcel.ShowDocument(false);


            int line = 20;
            MyExcel.WriteExcelString(3, line, "PRODUIT");
            MyExcel.WriteExcelString(4, line, "PALETTES");
            MyExcel.WriteExcelString(5, line, "POIDS TOTAL");
            line++;

            m_Lib.Open();
            string Query = "SELECT DISTINCT PRODUIT from t_data WHERE client='" + Tools.FilterApos(client) + "'";
            List<object> Lst = m_Lib.ExecuteReader(Query);
            if (Lst != null)
            {
                foreach (object item in Lst)
                {

                    // The reader returns a flat list of values, so Lst2[0] is COUNT(*) and Lst2[1]
                    // is SUM(PoidsPalette) for this product.
                    Query = "SELECT COUNT(*), SUM(PoidsPalette) from t_data WHERE produit='" + Tools.FilterApos(item.ToString());
                    Query += "' AND STATUT = 'EN STOCK'";
                    Query += " AND client='" + Tools.FilterApos(client) + "'";
                    List<object> Lst2 = m_Lib.ExecuteReader(Query);
                    if (Lst2 == null) MessageBox.Show("Poids incorrect pour " + item.ToString());
                    else
                    {
                        CLog.Trace(Lst2.Count.ToString());

                        if (Lst2.Count > 0)
                        {
                            MyExcel.WriteExcelString(3, line, item.ToString());
                            MyExcel.WriteExcelString(4, line, Lst2[0].ToString());
                            MyExcel.WriteExcelString(5, line, Lst2[1].ToString());
                            line++;
                        }
                    }
                }
            }

            m_Lib.Close();
            // The PDF takes the workbook's path with ".xls" swapped for ".pdf", for example
            // ...\SYNTHESE00042.pdf, and is launched after the workbook is closed.
            string FileName = MyExcel.m_FileName.Replace(".xls", ".pdf");
            MyExcel.MakePdf(FileName);
            MyExcel.CloseExcelDocument(false);
            Tools.Launcher(FileName, true);
            return 0;
        }

        /// <summary>
        /// Lays out a fixed-coordinate pallet sheet. Palette must hold at least 13 entries: 1 is
        /// the SSCC and barcode, 2 the file, 3 the entry date, 4 the product, 5 the lot, 6 the
        /// DLC/DDM, 7 the quantity, 8 the net weight and 12 the location. Labels print at size 12
        /// and values larger.
        /// </summary>
        public static void PaletteDratatro(List<string> Palette)
        {
            
            SetMyDefaultPrinter(DefaultPrinter);
            int HBIG = 775-10;
            int HHBIG = 400;
            int HSmall = 160;
            int HSMALL = 150;
            int HMID = 350;
            string st = "Palette";
            LP = new CLinePrinter2(st);
            LP.SetSize(16);
            LP.AddTextXY(40, 25+10, @"Dossier",false);
            LP.AddTextXY(200, 25 + 10, Palette[2],true);
            LP.SetSize(12);
            LP.AddTextXY(45, 50 + 50, @"N° réception",true);
            LP.AddTextXY(35, 50 + 50 + 25, "", true);
            LP.SetSize(8);
            LP.SetYPos(70);
            CConfBC.m_Code128 = 2;
            // The barcode of Palette[1] is rendered at 200×50 and placed at x 250 after the line
            // position is set to 70.
            Bitmap MyBit = PrepareBarcode(Palette[1], 200, 50);
            LP.AddImageX(250, MyBit);
            LP.SetSize(12);
            LP.AddTextXY(655, 50+50, "Date Entrée", true);
            LP.AddTextXY(645, 50 + 50 + 30, Palette[3], true);
            LP.SetSize(8);
            LP.SetSize(12);


            LP.AddTextXY(40, 170, "SSCC", true);
            LP.AddTextXY(40, 275, "UM", true);
            LP.SetSize(40);
            LP.AddTextXY(70, 230, Palette[1], true);
            LP.SetSize(8);
            LP.SetSize(12);
            LP.AddTextXY(40, 385, "Palette client", true);
            LP.SetSize(16);
           LP.AddTextXY(300, 375, "", true);
            LP.Rectangle(30, 25, 765, 400, false);
            LP.Rectangle(30, 435, 765, HSmall, false);
            LP.SetSize(12);
            LP.AddTextXY(40, 445, "Code produit", true);
            string d = "";
            string e = "";
            // Splits the product text at its first space. f is the index just past that space, so
            // "ABC 12" gives f = 4 and d = "ABC", and e starts at index 4. Text without a space
            // goes entirely into d.
            if (Palette[4].Contains(" "))
            {
                int f = Palette[4].IndexOf(" ") + " ".Length;
                int j = Palette[4].LastIndexOf("");
                d = Palette[4].Substring(0, f - 1);
                e = Palette[4].Substring(f, (j + 1) - f);
            }
            else
            {
                d = Palette[4];
                e = "";
            }
            LP.SetSize(16);
            LP.AddTextXY(175, 435, d, true);
            // When the product text exceeds 50 characters, the second part starts further left, at
            // x 35 instead of 175, to fit more of it on the line.
            if (Palette[4].Length > 50) LP.AddTextXY(35, 475, e, false);
            else LP.AddTextXY(175, 475, e, false);
            LP.SetSize(12);
            LP.AddTextXY(40, 550, "Lot", true);
            LP.SetSize(16);
            LP.AddTextXY(175, 535, Palette[5], true);
            LP.SetSize(8);
            LP.Rectangle(30, 605, 765, HSMALL, true);
            LP.SetSize(12);
            LP.AddTextXY(40, 615, "Quantité", true);
            LP.AddTextXY(65, 650, Palette[7],false);
            LP.AddTextXY(240, 615, "Colis / couche", true);
            LP.AddTextXY(285, 650, "", false);
            LP.AddTextXY(440, 615, "Colis / palettes", true);
            LP.AddTextXY(490, 650, "", false);
            LP.AddTextXY(670, 615, "PCB", true);
            LP.AddTextXY(675, 650, "", false);
            LP.AddTextXY(40, 680, "DLC/DDM", true);
            LP.AddTextXY(35, 710, Palette[6], false);
            LP.AddTextXY(240, 680, "Date rotation", true);
            LP.AddTextXY(245, 710, "", false);
            LP.AddTextXY(440, 680, "Date fabrication", true);
            LP.AddTextXY(435, 710, "", false);
            LP.AddTextXY(620, 680, "Date congélation", true);
            LP.AddTextXY(615, 710, "", false);

            LP.SetSize(8);
            LP.Rectangle(30, 765, 765, HMID, false);
            LP.SetSize(12);
            LP.AddTextXY(40, 775, "Emplacement", true);
            LP.AddTextXY(200, 775, "Réserve", true);
            LP.AddTextXY(350, 775, "N° d'agrément sanitaire du site FR-00.000.000-CE", false);
            LP.SetSize(24);
            // Short locations (under 6 characters) print at x 200; longer ones start at x 10 so
            // the size-24 text stays inside the box.
            if (Palette[12].Length < 6)
                LP.AddTextXY(200, 830, Palette[12], true);
            else
                LP.AddTextXY(10, 830, Palette[12], true);

            LP.SetSize(12);
            LP.AddTextXY(40, 980, "Picking", true);
            // The gross weight adds the fixed 25 tare to the integer value of Palette[8]; for
            // example, a net weight of "480" prints 505 gross, 25 tare and 480 net.
            int TarePalette = 25;
            int temp2 = TelneRo.Tools.ConvToInt(Palette[8]) + TarePalette;
            LP.AddTextXY(65, 1015, "Poids brut pesé", true);
            LP.AddTextXY(110, 1040, temp2.ToString(),false);
            LP.AddTextXY(235, 1015, "Tare support", true);
            LP.SetSize(12);
            LP.AddTextXY(280, 1040, TarePalette.ToString(),false);
            LP.AddTextXY(650, 1015, "Poids net", true);
            LP.AddTextXY(675, 1040, Palette[8],false);

            PrintPreviewDialog pd = new PrintPreviewDialog()
            {
                Document = LP
            };
            // When m_impressionDratatro is false, the sheet is shown in a preview instead of being
            // sent to the printer.
            if (!m_impressionDratatro)
                pd.ShowDialog();
            else LP.Print();
            pd.Dispose();

        }


        /// <summary>
        /// Exports the selected grid rows into a client workbook, one cell per grid cell, starting
        /// at column 1, row 20. Cell 4 gets " (*)" when it contains "BIO". Cells 7 and 8 take a
        /// partial quantity and its weight when partialOutputs has an entry for the row's ID. The
        /// counter advances after the workbook is closed.
        /// </summary>
        public static int PrintExcelDratatro(CSODALib m_Lib, DataGridView dataGridView1, string NameRoot, Dictionary<int,decimal> partialOutputs = null, Dictionary<int,decimal>  unitWeight = null, bool fromLogbook = false)
        {
            // From the logbook, an empty selection just shows a message and returns 0; otherwise
            // every row is selected and exported.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                if (fromLogbook) 
                {
                    MessageBox.Show("Aucune ligne selectionnée");
                    return 0;
                }
                else dataGridView1.SelectAll();
            }

            // The client name comes from the "Client" column of the first selected row and is used
            // for the contact lookup and the client file for the whole export.
            string client = dataGridView1.SelectedRows[0].Cells["Client"].Value.ToString();

            LibGSM Gsm = new LibGSM();
            Gsm.SetConnexionString(m_Lib.GetConnexionString());
            Gsm.Open();
            CContactGSM Contact = Gsm.GetCustomerByCompany(client);
            Gsm.Close();
            CExcelDoc MyExcel = StartExcel(client, NameRoot, Contact);
            if (MyExcel == null) return 1;

            int M = 0;

            
            int X = 1;
            int Y = 20;
           
            int Cols = dataGridView1.ColumnCount;
            foreach (DataGridViewRow myDataRow in dataGridView1.SelectedRows)
            {
                string id = myDataRow.Cells["ID"].Value.ToString();
                int int0 = Tools.ConvToInt(id);
                int NCell = 0;
                int NSkip = 0;
                foreach (DataGridViewCell item in myDataRow.Cells)
                {
                    object d = item.Value;

                    // Logbook grids drop their first three cells of each row. NCell counts only
                    // the cells after them, so case 7 there is the grid's eleventh cell.
                    if (fromLogbook && NSkip < 3)
                    {
                        NSkip++;
                        continue;
                    }


                    switch (NCell)
                    {
                        case 4:
                            if (d.ToString().Contains("BIO"))
                            {
                                MyExcel.WriteExcelString(X++, Y,d.ToString()+" (*)");
                                NCell++;
                                continue;
                            }
                            break;

                        case 7:
                            if (partialOutputs != null && partialOutputs.Count > 0)
                            {
                                 
                                // A row whose ID is not in partialOutputs falls through to the
                                // normal write of its own cell value.
                                if (!partialOutputs.ContainsKey(int0))
                                    break;
                                MyExcel.WriteExcelString(X++, Y,  partialOutputs[int0].ToString());
                                NCell++;
                                continue;
                            }
                            break;
                        case 8:
                            if (partialOutputs != null && partialOutputs.Count > 0)
                            {
                                if (!partialOutputs.ContainsKey(int0))
                                    break;
                                // unitWeight must hold the same ID. For example, a partial
                                // quantity of 2 with a unit weight of 10.125 gives 20.250, written
                                // as 20.25.
                                decimal partialWeight = Math.Round(partialOutputs[int0] * unitWeight[int0],2);
                                MyExcel.WriteExcelString(X++, Y,  partialWeight.ToString());
                                NCell++;
                                continue;
                            }
                            break;
                    }

                    // Date cells are written as dd/MM/yyyy; everything else uses ToString, so the
                    // cell must hold a value.
                    if (d is DateTime) MyExcel.WriteExcelString(X++, Y,((DateTime)d).ToString("dd/MM/yyyy"));
                    else MyExcel.WriteExcelString(X++, Y,d.ToString());
                    NCell++;
                }
                X = 1;
                Y++;
            }

            MyExcel.CloseExcelDocument(false);

            // The counter is advanced only after the workbook is written and closed, so the next
            // export takes the next number.
            if (M == 0)
            {
                Persistant.Add(m_CounterFile, 1);
            }

            return M;
        }

        /// <summary>
        /// Builds a monthly billing workbook. The user picks a date, and the month containing it
        /// becomes the period. The model is copied to DOC with the year and month name appended,
        /// and an existing copy is replaced only after confirmation. Each client from t_data gets
        /// its own sheet duplicated from "Modele". Returns 0 on cancel or success and 1 when the
        /// model, the copy or any client is missing.
        /// </summary>
        public static int SyntheseFacturationDratatro(CSODALib m_Soda, Control parentForm)
        {
            string modelFile = "Dratatro_Synthese_Stock.xlsx";
            if (!File.Exists(modelFile))
            {
                MessageBox.Show("Le modèle de fichier " + modelFile + " est absent du dossier de GSM");
                return 1;
            }

            FendatraDatePicker picker = new FendatraDatePicker();
            picker.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            picker.Set("Choisissez une date de synthèse", "Date synthèse");
            picker.ShowDialog();
            if (picker.DialogResult == DialogResult.Cancel)
                return 0;
            DateTime choosenDate = picker.GetDate();
            DateTime firstDayOfMonth = new DateTime(choosenDate.Year, choosenDate.Month, 1);
            DateTime firstDayOfNextMonth = firstDayOfMonth.AddMonths(1);

            // yyyy_MMMM adds the year and the full month name in the current culture, so each
            // month gets its own file.
            string synthFile = Environment.CurrentDirectory + @"\DOC\" + modelFile.Replace(".xlsx", "_" + choosenDate.ToString("yyyy_MMMM") + ".xlsx"); ;
            if (File.Exists(synthFile))
            {
                bool del = Local.MyQuestion(new Form(), "Le fichier " + synthFile + " existe déjà.\r\nLe remplacer ?", false);
                if (!del)
                    return 0;
                File.Delete(synthFile);
            }


            File.Copy(modelFile, synthFile);

            if (!File.Exists(synthFile))
                return 1;

            m_Soda.Open();
            List<object> clients = m_Soda.ExecuteReader("SELECT DISTINCT Client FROM t_data ORDER BY Client");
            m_Soda.Close();

            List<string> lstClients = Tools.ConvObjListToStringList(clients);
            if (!Tools.IsValidList(lstClients))
            {
                MessageBox.Show("Aucun client trouvé");
                return 1;
            }

            UC_ProgressBar pgb = new UC_ProgressBar();
            pgb.Set(parentForm, lstClients.Count, "Préparation fichier");

            CExcelDoc myExcel = new CExcelDoc();
            // The workbook stays open across all clients and is closed once after the loop, so
            // each client's sheet is added to the same file.
            int ret = myExcel.OpenExcelDocument(synthFile);
            ret = myExcel.SetWorksheet("Modele");

            foreach (string client in lstClients)
            {
                pgb.UpdateTitle(client);
                ret = SyntheseFacturationOneClientDratatro(m_Soda, client, myExcel, firstDayOfMonth, firstDayOfNextMonth);
                pgb.StepForward();
            }            
            ret = myExcel.CloseExcelDocument(false);
            pgb.Close();
            bool start = Local.MyQuestion(new Form(), "Fichier généré. Ouvrir ?", false);
            if (start)
                Tools.Launcher(synthFile, true);
            return 0;
        }

        /// <summary>
        /// Adds and fills one client's sheet in the open workbook: one row per day of the period,
        /// showing entries, exits, returns and a running stock count, with the pallet codes behind
        /// each figure. Returns 0 for an empty client name, the DuplicateWorkSheet code on failure,
        /// and 1 when the JOUR cell cannot be found.
        /// </summary>
        private static int SyntheseFacturationOneClientDratatro(CSODALib m_Soda, string client, CExcelDoc myExcel, DateTime begin, DateTime end)
        {
            if (!Tools.IsValidString(client))
                return 0;
            // on se limite à 30 car pour le nom de l'onglet
            string worksheetName = client.Replace("'", "");
            // The sheet name drops apostrophes and keeps at most 30 characters; for example, a
            // 40-character client name is cut to its first 30.
            worksheetName = worksheetName.Substring(0, worksheetName.Length < 30 ? worksheetName.Length : 30);

            int ret = myExcel.DuplicateWorkSheet("Modele", worksheetName, true);
            if (ret != 0)
            {
                MessageBox.Show("Erreur à la création de l'onglet " + worksheetName + "\r\nPour le client " + client);
                return ret;
            }
            myExcel.SetWorksheet(worksheetName);
            myExcel.Replace("§CLIENT§", client, true);


            m_Soda.Open();
            string queryPresent = "SELECT Code FROM t_data WHERE Statut = 'EN STOCK' AND client = '" + Tools.FilterApos(client) + "'";
            List<object> palletsStockActuals = m_Soda.ExecuteReader(queryPresent);
            string queryAvgDaily = "SELECT Code FROM t_data WHERE client = '" + Tools.FilterApos(client) + "'";
            List<object> palletsStockAll = m_Soda.ExecuteReader(queryAvgDaily);
            string queryAll = "SELECT Code, LogType, LogDate, statut FROM t_logbook WHERE client = '" + Tools.FilterApos(client) + "'";
            List<object> logs = m_Soda.ExecuteReader(queryAll);
            m_Soda.Close();

            Dictionary<string, List<(string, DateTime, string)>> palletMovements = new Dictionary<string, List<(string, DateTime, string)>>();

            string code = "";
            string logType = "";
            DateTime logDate = DateTime.Now;
            string statut = "";
            // logs is flat, four values per logbook row, and i % 4 picks the field; the tuple is
            // stored when the fourth value arrives. For example, [c1, New, d1, EN STOCK, c1,
            // Output, d2, LIVREE] gives c1 → [(New, d1, EN STOCK), (Output, d2, LIVREE)]. An
            // incomplete trailing group is dropped.
            for (int i = 0; i < logs.Count; i++)
            {
                switch (i % 4)
                {
                    case 0: code = Tools.ConvToString(logs[i]); break;
                    case 1: logType = Tools.ConvToString(logs[i]); break;
                    case 2: logDate = Tools.ConvToDate(logs[i]); break;
                    case 3:
                        statut = Tools.ConvToString(logs[i]);
                        if (!palletMovements.ContainsKey(code))
                        {
                            palletMovements[code] = new List<(string, DateTime, string)>();
                        }
                        palletMovements[code].Add((logType, logDate, statut));
                        break;
                }
            }
            List<(string code, DateTime date)> SortieDePoids = new List<(string code, DateTime date)>();
            List<(string code, DateTime date)> Retours = new List<(string code, DateTime date)>();
            List<(string code, DateTime date)> DepotDePoids = new List<(string code, DateTime date)>();
            List<string> palletsPresents = new List<string>();
            // on parcours tous les codes palette
            foreach (var otherPalletMovement in palletMovements)
            {
                string palletCode = otherPalletMovement.Key;
                List<(string logType, DateTime logDate, string statut)> logsForPallet = otherPalletMovement.Value;
                bool hasBeforeSynth = false;
                bool wasDeleted = false;
                bool isDeletedBefore = false;
                bool isLivView = false;
                bool presentInPeriod = false;
                (string logType, DateTime logDate, string statut) lastLog = logsForPallet[0];
                foreach (var logForPallet in logsForPallet)
                {
                    // Si l'action de log a eu lieu avant la période de synthèse
                    if (logForPallet.logDate < begin)
                        hasBeforeSynth = true;

                    // Si l'action de log a eu lieu avant la période et que l'action est une supression, on ignore ce code
                    if (logForPallet.logType == "Delete" && logForPallet.logDate < begin)
                        isDeletedBefore = true;

                    // Si le type d'action est une sortie 
                    if (logForPallet.logType == "Output")
                    {
                        // Si la sortie a eu lieu pendant la période 
                        if (logForPallet.logDate >= begin)
                            isLivView = true;

                        // Une sortie déjà enregistrée pour cette palette devient un retour
                        var repalette = SortieDePoids.FirstOrDefault(p => p.code == palletCode);
                        // On a value-tuple list, FirstOrDefault returns (null, default DateTime)
                        // when no match exists, hence the comparison with default. This check runs
                        // before this log's own exit is added below. So a pallet with exits on day
                        // 3 and day 10 ends with (P, day 3) in Retours and (P, day 10) in
                        // SortieDePoids.
                        if (!repalette.Equals(default((string, DateTime))))
                        {
                            Retours.Add(repalette);
                            SortieDePoids.Remove(repalette);
                        }
                    }

                    //on test le statut de la palette à la fin de la période
                    if (logForPallet.statut == "EN STOCK")
                    {
                        if (logForPallet.logDate >= begin)
                            isLivView = true;
                    }


                    // Si la palette existe pendant la période
                    if (logForPallet.logDate >= begin && logForPallet.logDate <= end)
                    {
                        // An exit is recorded for an Output log or any log whose status is LIVREE,
                        // and an entry for a New log. Dates are reduced with .Date so they match
                        // the per-day counts.
                        if (logForPallet.logType == "Output" || logForPallet.statut == "LIVREE")
                        {
                            SortieDePoids.Add((palletCode, logForPallet.logDate.Date));
                        }
                        if (logForPallet.logType == "New")
                        {
                            DepotDePoids.Add((palletCode, logForPallet.logDate.Date)); ;
                        }
                    }
                }




                bool add = false;

                // On exclut si n'a pas une action avant la synthese
                if (!hasBeforeSynth)
                    continue;

                // On exclut si supprimée avant la période
                if (isDeletedBefore)
                    continue;

                // on retient si elle est présente actuellement
                if (palletsStockActuals.Contains(palletCode)) add = true;

                // on retient si elle a bougé pendant la période
                if (isLivView)
                    add = true;

                if (add)
                    palletsPresents.Add(palletCode);
            }

            palletsStockActuals = palletsStockActuals.OrderBy(x => x).ToList();
            palletsPresents = palletsPresents.OrderBy(x => x).ToList();

            int PaletteStockActuelle = palletsStockActuals.Count;
            int PaletteNbDebut = palletsPresents.Count;
            int PaletteNbFin = palletsPresents.Count;


            // cherchons la colonne excel JOUR.
            Tuple<int, int> datePos = myExcel.GetRange("JOUR");
            int colDate = datePos.Item2;
            int rowDate = datePos.Item1;
            int colNbSortis = colDate + 1;
            int colNbLivres = colDate + 4;
            int colNbStock = colDate + 6;
            int colTotal = colDate + 8;
            int colNbEntranton = colDate + 13;
            int colNbLivrons = colDate + 14;
            int colNbStockons = colDate + 15;
            if (colDate == 0)
            {
                MessageBox.Show("Impossible de trouver la colonne JOUR");
                return 1;
            }


            int Stock = PaletteNbFin;
            // Writes one row per day from the first of the month up to the day before the next
            // month, starting just below JOUR. Stock adds that day's entries and removes its
            // exits, while returns are listed but not counted. For example, 10 pallets with 2
            // entries and 1 exit on a day gives 11.
            for (DateTime day = begin.Date; day < end.Date; day = day.AddDays(1))
            {
                rowDate++;
                myExcel.WriteDate(rowDate, colDate, day.Date);

                int NbDepotPoids = DepotDePoids.Count(x => x.date == day);
                int NbSortiePoids = SortieDePoids.Count(x => x.date == day);
                int NbRetours = Retours.Count(x => x.date == day);

                Stock += NbDepotPoids;
                Stock -= NbSortiePoids;

                if (NbDepotPoids > 0)
                {
                    myExcel.Write2(rowDate, colNbSortis, NbDepotPoids.ToString());
                    string palletsEntrees = string.Join(", ", DepotDePoids.Where(x => x.date == day).Select(x => x.code));
                    myExcel.Write2(rowDate, colNbEntranton, palletsEntrees);
                }


                if (NbSortiePoids > 0)
                {
                    myExcel.Write2(rowDate, colNbLivres, NbSortiePoids.ToString());
                    string palletsLivrees = string.Join(", ", SortieDePoids.Where(x => x.date == day).Select(x => x.code));
                    myExcel.Write2(rowDate, colNbLivrons, palletsLivrees);
                }

                if (NbRetours > 0)
                {
                    myExcel.Write2(rowDate, colNbStock, NbRetours.ToString());
                    string palletsRetours = string.Join(", ", Retours.Where(x => x.date == day).Select(x => x.code));
                    myExcel.Write2(rowDate, colNbStockons, palletsRetours);
                }

                myExcel.Write2(rowDate, colTotal, Stock.ToString());

            }

            return 0;
        }



        /// <summary>
        /// Writes four columns per selected row: brand, the Machine_link value, the serial number
        /// and a fixed "1". Writing starts at the X_DATA/Y_DATA position loaded from CPrintParams,
        /// into a new .xlsx. The workbook is closed with true, and the counter is advanced by one.
        /// Returns 1 when the workbook cannot be created, else 0.
        /// </summary>
        public static int PrintExcelDorbeLix(CSODALib m_Lib, DataGridView dataGridView1, string NameRoot)
        {
            int M = 0;
            CExcelDoc MyExcel = StartExcel(NameRoot);
            if (MyExcel == null) return 1;
            
            CPrintParams Params = new CPrintParams();
            Params.LoadParams();
            int X = Params.X_DATA;
            int Y = Params.Y_DATA;
            int J = 0;
            foreach (DataGridViewRow myDataRow in dataGridView1.SelectedRows)
            {
                X = Params.X_DATA;

                // J advances alongside the foreach, so SelectedRows[J] addresses the same row as
                // myDataRow; the three named columns must exist in the grid.
                string Marque=dataGridView1.SelectedRows[J].Cells["Marque"].Value.ToString();
                string Niveau_UR = dataGridView1.SelectedRows[J].Cells["Machine_link"].Value.ToString();
                string NumeroSerie = dataGridView1.SelectedRows[J].Cells["Numero_de_serie"].Value.ToString();
                string NombreUnite = "1";

                MyExcel.WriteExcelString(X++, Y,Marque);
                MyExcel.WriteExcelString(X++, Y,Niveau_UR);
                MyExcel.WriteExcelString(X++, Y,NumeroSerie);
                MyExcel.WriteExcelString(X, Y,NombreUnite);
                Y++;
                J++;
            }
            MyExcel.CloseExcelDocument(true);
            Persistant.Add(m_CounterFile, 1);
            return M;
        }
    }
}
