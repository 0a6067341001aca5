/*
 * Builds the stock documents of the application: reception, delivery, invoice, pro-forma, cart and
 * movement slips, product and pallet labels, composition sheets and carrier export files. Each one
 * is made either by filling Excel templates through CExcelDoc or by laying out pages on a
 * CLinePrinter2. Init or InitOld first stores the context (database handle, direction, client,
 * supplier, project, grid or list box, comments), and Execute then dispatches on CConfig.BORDEREAU
 * to one writer. Most writers open m_GSM, look each grid reference up with GetProductByReference,
 * write one row per product from the PP.X_DATA/PP.Y_DATA origin, then close the connection and
 * show, print, convert or rename the file. Static fields carry state between calls, such as the
 * captured lot table, the copy counter and the archived document name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using TelneRo;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using ELMERIA;
using System.Text;
using FenviRia;

namespace IxroZa
{
    /// <summary>
    /// Holds the print context set by Init or InitOld in instance fields, so one instance serves
    /// one document run. The static members (lot table, copy count, counter file name, Sysabex
    /// client, project, id list) are shared by all instances and keep their values from one run to
    /// the next.
    /// </summary>
    public class ExpeRecepPrintClass : CPrintClassBase
    {
        /// <summary>
        /// Font used by printDocument1_PrintPage both to measure how much text fits on a page and
        /// to draw it, so both steps agree on the layout.
        /// </summary>
        private static System.Drawing.Font MyFont = new Font("Arial", 20);

        /// <summary>
        /// Win32 call that sets the system default printer by name. Execute uses it to send a
        /// second print to CConfig.PdfPrinter and then puts back the previous default;
        /// PrintMvtSousStocks sets it and restores through CLinePrinter2.DefaultPrinterRestore.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);

        /// <summary>
        /// Direction of the document. Recep selects supplier lookups and labels, Expe selects
        /// customer and project, Cart switches Init to the cart cell order, and the other values
        /// fall into the movement layouts where the code tests for them.
        /// </summary>
        public enum TypeIO { Recep, Expe, Move, Cart, Products }
        /// <summary>
        /// Name of the counter file last used by the Solmevo writers; each of them sets it before
        /// bumping and reading the counter.
        /// </summary>
        public static string m_CounterFile = "";
        /// <summary>
        /// Shared text written to §DINUM§, §DATESORTIE§ or §NOM_PANIER§ depending on the
        /// installation; RenameARCM also converts it to an int to load the cart whose name ends the
        /// archived file name.
        /// </summary>
        public static string m_DINUM = "";
        /// <summary>
        /// Value drawn as a barcode image at a fixed cell of Excel50 documents for the MELLALOR_53
        /// and HELIOS_61 installations.
        /// </summary>
        public static string m_Ref = "";
        /// <summary>
        /// Contact whose fields fill the §CLIENT1§ to §CLIENT4§ placeholders in ExcelSysabex and
        /// HeaderSYSABEX; both read it directly, so it has to be assigned before those calls.
        /// </summary>
        public static CContactGSM m_Sysabex_Client = null;
        public static int m_IdCartSysabex = 0;

        public static int m_ARCM_DOC_TYPE = 0;
        public enum TCRbordereau { BON_RECEPTION, PF };
        /// <summary>
        /// Set by RenameARCM to the final archived name, without folder and without the .xls
        /// extension, for callers that need to refer to the filed document.
        /// </summary>
        public static string m_ARCM_DOC_NAME = "";

        /// <summary>
        /// Document kind; it drives the printed title and counter, whether price columns appear,
        /// the archive folder chosen by RenameARCM and the PUA/PUV choice for receptions in some
        /// Excel formats.
        /// </summary>
        public enum TypeDoc { BonRecep, BonLivr, Facture, ProFormat, Cart };
        /// <summary>
        /// Scratch buffer for LocationsSYSABEX: filled with the places of one reference, written,
        /// then emptied inside the same call.
        /// </summary>
        private static string m_Emplacement = "";

        /// <summary>
        /// Write cursor of the Solmevo writers: loaded from the BORDEREAU DATA_ROW and DATA_COL
        /// settings (13 and 2 by default), moved right once per cell and put back to column 2 for
        /// each new row.
        /// </summary>
        public int m_Row = 0;
        public int m_Col = 0;

        /// <summary>
        /// Remaining copies for PrintWithParams. It is static, so the count is shared by all
        /// instances; the value 0 means no run is in progress and the next call reloads it from the
        /// COPY parameter.
        /// </summary>
        private static int m_Copies = 0;
        /// <summary>
        /// Lots captured from a grid by CaptureLotsTableOutputs and consumed by
        /// PrintCompoGalsaviaDoc. Rows keep accumulating across captures until ResetTEMPTableLots
        /// replaces the table with an empty one.
        /// </summary>
        public static System.Data.DataTable m_LotsOutputTable;
        /// <summary>
        /// Logbook row ids that ExcelSolmeVo stamps with the new reception file name and then
        /// clears; it must be assigned before that call, since the method iterates it without a
        /// null check.
        /// </summary>
        public static List<int> m_LstId;
        /// <summary>
        /// Project (affaire) name, static and so shared by all instances; Init overwrites it, and
        /// ExcelPelvanex sets it from the cart name.
        /// </summary>
        public static string m_Project = "";

        /// <summary>
        /// Logo drawn at the top of the printed pages; the parameterless PageHeader uses it only
        /// when FILE_IMAGE1 is absent.
        /// </summary>
        protected const String FILE_IMAGE = ".\\bordereau.gif";
        /// <summary>
        /// Export folders and pallet weight for the Selratia carrier files, filled by
        /// GetConfigSelratia from GSM.ini. If the ini cannot be opened they keep their empty or
        /// zero starting values.
        /// </summary>
        private string m_TNTPath = "";
        private string m_ShenkerPath = "";
        private int m_WeightPalShenker = 0;

        /// <summary>
        /// Whole text loaded by ReadDocument, and the part of it still to print;
        /// printDocument1_PrintPage consumes stringToPrint page by page and refills it from
        /// documentContents after the last page.
        /// </summary>
        private string documentContents;
        private string stringToPrint;
        /// <summary>
        /// Grouping state for the consecutive-reference mode: the reference being accumulated and
        /// its running quantity. The group is printed only when a different reference arrives, so
        /// the last group needs one more call to come out.
        /// </summary>
        private string m_LastReference = null;
        private decimal m_LastQty = 0;
        /// <summary>
        /// Date printed by PrintHeader instead of today when CConfig.Facturation is on.
        /// </summary>
        public DateTime m_Facture = DateTime.Now;
        /// <summary>
        /// Cached index of the quantity column. With -1, PrintProduct looks it up once through
        /// GetColQty; Excel50 overwrites it with the column it picked.
        /// </summary>
        private int m_ColQty = -1;
        private int m_ColRef = -1;
        /// <summary>
        /// Running totals of the grid version of PrintProductGalrolor, which has no ref parameters;
        /// PrintWithGraphicsGalrolor zeroes TotalPrice before its loop and copies it into its local
        /// total afterwards.
        /// </summary>
        private decimal TotalQty = 0;
        private decimal TotalPrice = 0;
        /// <summary>
        /// Reference seen on the previous QuantitySYSABEX call, used to tell the first row of a
        /// reference from a consecutive repeat.
        /// </summary>
        private string m_LastReferenceSysabex = "";
        /// <summary>
        /// When true, Excel50 reads quantities from the Reçu column (unless an Initial column
        /// exists) and skips references received at zero.
        /// </summary>
        public bool m_BEFromOrderReceive = false;
        /// <summary>
        /// Label print parameters, created lazily and loaded from the ETIQUETTE section only for
        /// bordereau 54.
        /// </summary>
        private CPrintParams m_PP_Label = null;
        /// <summary>
        /// When set, Excel50 keeps only grid rows whose Affaire cell matches this project name or
        /// its sigle, which Excel50 stores in m_ThisSigleOnly before its row loop.
        /// </summary>
        public string m_ThisProjectOnly = null;
        public string m_ThisSigleOnly = null;
        /// <summary>
        /// Sum of the values returned by CLabel2.Draw128 for every barcode this instance has drawn.
        /// </summary>
        private int m_PrintError = 0;
        /// <summary>
        /// Title cached on the first PrintHeader call; later copies of the same instance reuse it,
        /// so all copies show the same document number.
        /// </summary>
        private string DocTitle = null;
        public TypeDoc m_DocType = TypeDoc.BonRecep;
        /// <summary>
        /// Print parameters and line printer of the current parameterised or graphic run; each run
        /// creates new ones and EndOfPrint disposes m_LP.
        /// </summary>
        private CPrintParams m_PP = null;
        private CLinePrinter2 m_LP = null;
        /// <summary>
        /// Totals added to by PrintPrice3 and PrintProduct and printed as the TOTAL row by
        /// PrintTableData, which zeroes them before its row loop.
        /// </summary>
        private decimal m_TotalHT = 0;
        private decimal m_TotalTVA = 0;
        private decimal m_TotalTTC = 0;
        private decimal m_TotalQty = 0;
        /// <summary>
        /// Database access object; Init replaces it with the caller's instance. Most writers open
        /// and close it themselves, while some label methods use it in whatever state they find it.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        private string m_Client = "";
        private string m_Supplier = "";
        /// <summary>
        /// Tab-separated lines built by Init from the grid rows and split again by the graphic
        /// layouts; InitOld does not touch it.
        /// </summary>
        private ListBox m_ListBox = null;
        /// <summary>
        /// Free text that ReplaceInFileComment splits into up to four lines for the §LIGNEn§ and
        /// §LINEn§ placeholders.
        /// </summary>
        private string m_TextInfos = null;
        private DataGridView m_DGV = null;
        /// <summary>
        /// List box handed to InitOld; read by PrintWithGraphicsTalvivik and ExcelListBox.
        /// </summary>
        private ListBox m_ListBox2 = null;
        private TypeIO m_Direction = TypeIO.Recep;
        /// <summary>
        /// Sub-stock name written to §SUBSTOCK§ by ExcelVelsaRel and Excel50.
        /// </summary>
        private string m_SubStock = "";
        /// <summary>
        /// Document kind set by the four-argument Execute; RenameARCM derives m_DocType from it.
        /// </summary>
        public TypeDoc m_Type = TypeDoc.BonRecep;
        private string m_Comment = "";

        /// <summary>
        /// Appends the lots of a grid to the shared m_LotsOutputTable and returns 1 if any row
        /// failed, 0 otherwise. The grid needs columns named ID, Lot and Quantité.
        /// </summary>
        public static int CaptureLotsTableOutputs(DataGridView myDGV)
        {
            int Error = 0;

            if (m_LotsOutputTable == null)
                m_LotsOutputTable = new System.Data.DataTable();

            // The schema is copied from the first grid captured; later captures reuse it, so their
            // grids must carry the same column names.
            if (m_LotsOutputTable.Columns.Count == 0)
            {
                for (int i = 0; i < myDGV.Columns.Count; i++)
                    m_LotsOutputTable.Columns.Add(myDGV.Columns[i].Name);
            }

            foreach (DataGridViewRow Row in myDGV.Rows)
            {
                try
                {
                    // Rows whose first cell is null or empty are skipped, which drops blank grid
                    // lines.
                    if (Row != null && Row.Cells[0].Value != null && Row.Cells[0].Value.ToString() != "")
                    {
                        DataRow myRow = m_LotsOutputTable.NewRow();
                        // A null cell value throws here; the row is then reported below and not
                        // added.
                        myRow["ID"] = Row.Cells["ID"].Value.ToString();
                        myRow["Lot"] = Row.Cells["Lot"].Value.ToString();
                        myRow["Quantité"] = Row.Cells["Quantité"].Value.ToString();

                        m_LotsOutputTable.Rows.Add(myRow);
                    }
                }
                catch (Exception ex)
                {
                    // A failing row is reported and flagged with Error = 1, but the loop carries
                    // on with the remaining rows.
                    System.Windows.Forms.MessageBox.Show("Impossible d'enregistrer les lots pour le bordereau : " + ex.Message);
                    Error = 1;
                }
            }

            return Error;
        }

        /// <summary>
        /// Replaces the lot table with a new empty one with no columns, so the next capture
        /// rebuilds the schema from its grid.
        /// </summary>
        public static void ResetTEMPTableLots()
        {
            m_LotsOutputTable = new System.Data.DataTable();
        }

        /// <summary>
        /// Prints the composition sheet without any lot, then the composition label only when the
        /// sheet returned 0.
        /// </summary>
        public int PrintCompoGalsavia_NOLOTS(string refComposition)
        {
            // With null lots, PrintCompoGalsaviaDoc writes quantity 1 and an empty lot name for a
            // finished product that does not need a lot.
            int Result = PrintCompoGalsaviaDoc(refComposition, null, null, false);

            string Name = "";
            string FileName2 = "";

            String FILE_TEMPLATE = "Compo_Label";
            Name = FILE_TEMPLATE + ".xls";
            string FILE_EXCEL = F_ExpeRecep.PrepareExcel(FILE_TEMPLATE, out FileName2, ".xls");

            if (Result == 0)
                PrintEtiquetteCompo(refComposition, null);

            return Result;
        }

        /// <summary>
        /// Fills a copy of the Compo template: the finished product in column 6, then one column
        /// per component from column 9, then one column per captured lot. Returns 0, 1 or 99 on the
        /// early failures. OpenedGSM records whether the connection was already open, so the method
        /// closes it only when it opened it itself.
        /// </summary>
        public int PrintCompoGalsaviaDoc(string refComposition, CLot myLotPF, List<CLot> LotsCP, bool lots = true)
        {
            int Result = 0;
            bool OpenedGSM = false;

            String FILE_TEMPLATE = "Compo";
            String FILE_TEXT = FILE_TEMPLATE + ".txt";
            string Name = "";
            string FileName1;
            string FileName2 = "";
            CExcelDoc Excel;

            // Failures while preparing the template file are shown and end the method with 99
            // before anything is written.
            try
            {
                Name = FILE_TEMPLATE + ".xls";
                FileName2 = F_ExpeRecep.PrepareExcel(FILE_TEMPLATE, out FileName1, ".xlsx");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 99;
            }

            Excel = new CExcelDoc();

            try
            {
                Excel = CreateDocument(FILE_TEMPLATE + ".xlsx", FileName2);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 99;
            }

            if (Excel == null)
                return 1;

            int Row = 1;
            int Col = 6;

            // The connection is opened only if it is closed; when the caller had it open,
            // OpenedGSM = true keeps it open at the end.
            if (!m_GSM.IsOpen())
                m_GSM.Open();
            else
                OpenedGSM = true;

            CProduct prodCompo = m_GSM.GetProductByReference(refComposition);
            if (prodCompo == null || prodCompo.Reference == null)
            {
                System.Windows.Forms.MessageBox.Show("Reference " + refComposition + " introuvable.");
                return 99;
            }
            // Components of the composition; a null array is treated as an unknown reference.
            CCompo[] myListCompo = m_GSM.GetCompos(prodCompo.Reference);
            if (myListCompo == null)
            {
                System.Windows.Forms.MessageBox.Show("Reference " + refComposition + " introuvable.");
                return 99;
            }

            var lstProdPrintLot = new List<CProduct>();
            var lstProdPrint = new List<CProduct>();

            // Unknown components are reported and skipped. Only components whose NeedsLot() is
            // false enter the two print lists, so lot-tracked components reach the sheet only
            // through the captured lots below.
            foreach (CCompo cc in myListCompo)
            {
                CProduct prod = m_GSM.GetProductByReference(cc.composant.ToString());
                if (prod == null || prod.Reference == null)
                {
                    System.Windows.Forms.MessageBox.Show("Reference " + cc.composant.ToString() + " introuvable.");
                    continue;
                }
                if (!prod.NeedsLot())
                {
                    lstProdPrintLot.Add(prod);
                    lstProdPrint.Add(prod);
                }
            }


            //GENERATION DOCUMENT EXCEL
            //En-tête
            CProduct productPF = m_GSM.GetProductByReference(refComposition);
            if (productPF == null || productPF.Reference == null)
            {
                System.Windows.Forms.MessageBox.Show("Reference introuvable pour l'article : " + myLotPF.Reference);
                return 1;
            }

            // Header block in column 6, rows 1 to 5: reference, designation, supplier, then
            // quantity and lot name.
            Excel.WriteExcelString(Row++, Col, productPF.Reference);
            Excel.WriteExcelString(Row++, Col, productPF.Designation);
            Excel.WriteExcelString(Row++, Col, productPF.Fournisseur);
            // A lot-tracked finished product takes its quantity and name from myLotPF; otherwise
            // quantity 1 and an empty lot name are written.
            if (productPF.NeedsLot())
            {
                Excel.WriteExcelString(Row++, Col, myLotPF.Qty.ToString());
                Excel.WriteExcelString(Row++, Col++, myLotPF.Nom);
            }
            else
            {
                Excel.WriteExcelString(Row++, Col, "1");
                Excel.WriteExcelString(Row++, Col++, "");
            }

            // Col is 7 after the header, so adding 2 starts the components in column 9, back at
            // row 1.
            Col += 2;
            Row = 1;

            //Lignes
            if (lstProdPrint != null && lstProdPrint.Count > 0)
            {
                if (lstProdPrintLot != null && lstProdPrintLot.Count > 0)
                {
                    // Each component takes one column: rows 1 to 3 product data, row 4 its
                    // quantity in the composition, then Col moves right and row 5 of the next
                    // column receives an empty string.
                    foreach (CProduct prod in lstProdPrintLot)
                    {
                        Excel.WriteExcelString(Row++, Col, prod.Reference);
                        Excel.WriteExcelString(Row++, Col, prod.Designation);
                        Excel.WriteExcelString(Row++, Col, prod.Fournisseur);
                        CCompo CC = m_GSM.GetCompo(refComposition, prod.Reference);

                        // GetCompo reads the composition line again to get nombre; when it is not
                        // found the quantity cell is left empty.
                        if (CC != null && CC.composant != null)
                            Excel.WriteExcelString(Row++, Col++, CC.nombre.ToString());
                        else
                            Excel.WriteExcelString(Row++, Col++, "");

                        Excel.WriteExcelString(Row++, Col, "");

                        Row = 1;
                    }
                }

            }

            //Ajout des lots
            if (m_LotsOutputTable != null && m_LotsOutputTable.Rows.Count > 1)
            {
                foreach (System.Data.DataRow RowData in m_LotsOutputTable.Rows)
                {
                    // The ID cell holds a lot id; a lot that is not found leaves its reference,
                    // designation and supplier cells blank.
                    int ID = TelneRo.Tools.ConvToInt(RowData["ID"].ToString());

                    CLot Lot = m_GSM.GetLotById(ID);
                    if (Lot != null)
                        Excel.WriteExcelString(Row++, Col, Lot.Reference);
                    else
                        Excel.WriteExcelString(Row++, Col, "");

                    CProduct productToGet = Lot != null ? m_GSM.GetProductByReference(Lot.Reference) : null;
                    if (productToGet != null && productToGet.Designation != null)
                    {
                        Excel.WriteExcelString(Row++, Col, productToGet.Designation);
                        Excel.WriteExcelString(Row++, Col, productToGet.Fournisseur);
                    }
                    else
                    {
                        Excel.WriteExcelString(Row++, Col, "");
                        Excel.WriteExcelString(Row++, Col, "");
                    }

                    Excel.WriteExcelString(Row++, Col, RowData["Quantité"].ToString());
                    Excel.WriteExcelString(Row++, Col, RowData["Lot"].ToString());

                    Row = 1;
                    Col++;
                }
            }

            // Consumes the shared lot table so the next composition starts from an empty capture.
            ResetTEMPTableLots();

            if (!OpenedGSM)
                m_GSM.Close();

            MyCloseExcel(Excel, false);

            // The Compo.txt counter is bumped only after the sheet has been closed.
            int Num = Persistant.Increment(FILE_TEXT);

            // Opens the saved workbook for the user.
            Tools.Launcher(Excel.GetFileName(), true);

            return Result;
        }

        /// <summary>
        /// Fills the Compo_label placeholders from the finished product and the optional lot, with
        /// empty strings for whichever is missing, limits the print area, saves, opens the file and
        /// bumps the Compo_label.txt counter. Returns 99 when the template cannot be prepared, 1
        /// when the document cannot be created.
        /// </summary>
        public int PrintEtiquetteCompo(string refComposition, CLot lotPF)
        {
            int Result = 0;

            CProduct productPF = m_GSM.GetProductByReference(refComposition);

            String FILE_TEMPLATE = "Compo_label";
            String FILE_TEXT = FILE_TEMPLATE + ".txt";
            string Name = "";
            string FileName1;
            string FileName2 = "";
            CExcelDoc Excel;

            try
            {
                Name = FILE_TEMPLATE + ".xlsx";
                FileName2 = F_ExpeRecep.PrepareExcel(FILE_TEMPLATE, out FileName1, ".xlsx");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 99;
            }

            Excel = CreateDocument(FILE_TEMPLATE + ".xlsx", FileName2);

            if (Excel == null)
                return 1;


            if (productPF != null)
            {
                Excel.Replace2("§REFERENCE§", productPF.Reference, true);
                Excel.Replace2("§DESIGNATION§", productPF.Designation, true);
                Excel.Replace2("§FOURNISSEUR§", productPF.Fournisseur, true);
            }
            else
            {
                Excel.Replace2("§REFERENCE§", "", true);
                Excel.Replace2("§DESIGNATION§", "", true);
                Excel.Replace2("§FOURNISSEUR§", "", true);
            }

            if (lotPF != null)
                Excel.Replace2("§LOT§", lotPF.Nom, true);
            else
                Excel.Replace2("§LOT§", "", true);

            // Restricts printing to the label zone A1:P70 of the sheet.
            Excel.SetPrintArea("A1:P70");

            MyCloseExcel(Excel, false);

            Tools.Launcher(Excel.GetFileName(), true);

            int Num = Persistant.Increment(FILE_TEXT);

            return Result;
        }

        /// <summary>
        /// Closes the workbook, shows the code when CloseExcelDocument returns non-zero, and passes
        /// that code back unchanged.
        /// </summary>
        private int MyCloseExcel(CExcelDoc Excel, bool ShowFile)
        {
            int Error = Excel.CloseExcelDocument(ShowFile);

            if (Error != 0)
                Local.MsgBox("Erreur à l'écriture du fichier : " + Error.ToString());

            return Error;
        }

        /// <summary>
        /// Exports every composition line of the database to a workbook chosen by the user: one row
        /// per component with its parent composition, quantity, unit, unit purchase price and line
        /// total. Returns the open error, or 0.
        /// </summary>
        public int PrintComposSelnerix()
        {
            //demander le nom du fichier
            SaveFileDialog sfd = new SaveFileDialog();

            string filter = "Excel(.xls) | *.xls";

            string File2 = FendatraFile.BrowseSave(sfd, filter);

            int Error = 0;
            CExcelDoc Excel = new CExcelDoc();
            // The file is created at the chosen path first, then opened for writing.
            Excel.CreateExcelFile(System.IO.Path.GetFileName(File2), System.IO.Path.GetDirectoryName(File2) + "\\");
            Error = Excel.OpenExcelDocument2(File2, false);

            if (Error != 0)
            {
                System.Windows.Forms.MessageBox.Show(Excel.m_Message);
                return Error;
            }

            if (Excel == null)
                return 1;

            Excel.ShowDocument(true);

            int Row = 1;
            int Col = 1;

            // Header row 1; data rows start at row 2 in the same ten-column order.
            Excel.Write2(Row, Col++, "Id");
            Excel.Write2(Row, Col++, "Composition");
            Excel.Write2(Row, Col++, "Ref Code barre");
            Excel.Write2(Row, Col++, "Designation");
            Excel.Write2(Row, Col++, "Quantité");
            Excel.Write2(Row, Col++, "Unité");
            Excel.Write2(Row, Col++, "PUA");
            Excel.Write2(Row, Col++, "PTA");
            Excel.Write2(Row, Col++, "Fournisseur");
            Excel.Write2(Row, Col++, "Fabricant");
            Row++;

            m_GSM.Open();

            // Récupérer la liste des articles composés
            List<string> myListStrCompo = Tools.ConvObjListToStringList(m_GSM.RecupComposList());

            // Pour chaque article composé...
            foreach (string strCompoProduct in myListStrCompo)
            {
                // Blank composition references are skipped.
                if (!Tools.IsValidString(strCompoProduct))
                    continue;

                // Récupérer les articles qui composent l'article composé
                CCompo[] Compos = m_GSM.GetCompos(strCompoProduct);

                foreach (CCompo compo in Compos)
                {
                    Col = 1;
                    CProduct myProduct = m_GSM.GetProductByReference(compo.composant);
                    // Components whose product is not found are left out of the export.
                    if (myProduct == null)
                        continue;

                    Excel.Write2(Row, Col++, myProduct.Id.ToString());
                    Excel.Write2(Row, Col++, strCompoProduct);
                    Excel.Write(Row, Col++, myProduct.Reference);
                    Excel.Write2(Row, Col++, myProduct.Designation);
                    Excel.WriteDecimal(Row, Col++, compo.nombre);
                    Excel.Write2(Row, Col++, myProduct.Unit);
                    Excel.WriteDecimal(Row, Col++, myProduct.PUA);
                    // Line purchase total is quantity in the composition times PUA, e.g. 3 × 2.5 =
                    // 7.5.
                    Excel.WriteDecimal(Row, Col++, compo.nombre * myProduct.PUA);
                    Excel.Write2(Row, Col++, myProduct.Fournisseur);
                    // Ref[0] fills the Fabricant column.
                    Excel.Write2(Row, Col++, myProduct.Ref[0]);

                    Row++;
                }
            }

            m_GSM.Close();

            // SaveAndClose writes the file at the location the user picked.
            Excel.SaveAndClose();

            return Error;
        }

        /// <summary>
        /// Writes a picking slip for a cart grouped by product family. Each family gets a header
        /// with its name, the designation of its first product and its total picked quantity; each
        /// product gets its reference, its own total and one quantity/place pair per pick.
        /// Quantities are multiplied by -1 before being printed or summed. Returns 1 if the
        /// document cannot be created, else 0.
        /// </summary>
        public int ExcelAngel(string ModelFile, string FileName, string DocName, CPanier myCart)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc ME = CreateDocument(ModelFile, FileName);
            if (ME == null)
                return 1;
            ME.ShowDocument(PP.SHOW);
            int X_DATA = PP.X_DATA;
            int Y_DATA = PP.Y_DATA;

            m_GSM.Open();

            // The client is taken from the cart name through CutStringBefore with '_' and then
            // fills contact slot 2.
            m_Client = Tools.CutStringBefore(myCart.name, "_");

            ReplaceContactInFile(ME, "2", m_Client);

            //Remplacements de texte
            ME.Replace2("§DATE§", System.DateTime.Now.ToString("d"), true);
            ME.Replace2("§COMMENTAIRE§", myCart.name, true);
            List<CMouvement> Mouvements = m_GSM.GetPickingsFromCartId(myCart.id);
            Dictionary<string, List<CMouvement>> movementsDic = new Dictionary<string, List<CMouvement>>();
            Dictionary<string, decimal> categories = new Dictionary<string, decimal>();
            // First pass: groups moves by product reference and sums the negated quantity per
            // family, e.g. moves of -2 and -3 in one family give a family total of 5.
            foreach (CMouvement mvt in Mouvements)
            {
                CProduct p = m_GSM.GetProductByReference(mvt.bac.reference);
                string category = p.Famille;
                if (movementsDic.ContainsKey(mvt.bac.reference))
                {
                    movementsDic[mvt.bac.reference].Add(mvt);
                }
                else
                {
                    movementsDic.Add(mvt.bac.reference, new List<CMouvement> { mvt });
                }
                if (categories.ContainsKey(category))
                {
                    categories[category] += mvt.bac.quantite * -1;
                }
                else
                {
                    categories.Add(category, mvt.bac.quantite * -1);
                }
            }
            // Second pass: for each family, walks all references and keeps those whose product
            // belongs to it, so a family's products come out on consecutive rows.
            foreach (KeyValuePair<string, decimal> kvp in categories)
            {
                bool initCate = true;
                foreach (KeyValuePair<string, List<CMouvement>> kvpDics in movementsDic)
                {
                    X_DATA = PP.X_DATA;
                    CProduct prod = m_GSM.GetProductByReference(kvpDics.Key);
                    if (prod.Famille != kvp.Key)
                    {
                        continue;
                    }
                    // Only the family's first product writes the three header cells; later ones
                    // skip those columns (X += 3) so references stay in one column.
                    if (initCate)
                    {
                        ME.Write2(Y_DATA, X_DATA++, prod.Famille);
                        ME.Write2(Y_DATA, X_DATA++, prod.Designation);
                        ME.Write2(Y_DATA, X_DATA++, kvp.Value.ToString());
                        initCate = false;
                    }
                    else
                    {
                        X_DATA += 3;
                    }
                    ME.Write2(Y_DATA, X_DATA++, prod.Reference);
                    // Remembers the cell right of the reference; the product's total is written
                    // there once its picks have been summed.
                    int yCpy = Y_DATA;
                    int xCpy = X_DATA;
                    decimal totQty = 0;
                    bool initMvt = true;

                    // Leaves that total cell free, so picks start two columns right of the
                    // reference.
                    X_DATA++;
                    foreach (CMouvement myM in kvpDics.Value)
                    {
                        // From the second pick on, go one row down and back two columns so each
                        // pick sits under the previous one. With X0 = PP.X_DATA the first pick
                        // fills X0+5 and X0+6, the next one the same columns a row lower.
                        if (!initMvt)
                        {
                            Y_DATA++;
                            X_DATA -= 2;
                        }
                        ME.Write2(Y_DATA, X_DATA++, (myM.bac.quantite * -1).ToString());
                        ME.Write2(Y_DATA, X_DATA++, myM.place);
                        initMvt = false;
                        totQty += myM.bac.quantite * -1;
                    }

                    ME.Write2(yCpy, xCpy, totQty.ToString());
                    // The next product starts on the row below its predecessor's last pick.
                    Y_DATA++;
                }
            }
            m_GSM.Close();
            return 0;
        }

        /// <summary>
        /// Builds the delivery slip for a cart or, with preBL, the provisional slip plus invoice
        /// items. Moves are bucketed by the Ref[0] of their product, and each bucket's weights come
        /// from the SODA record whose Reference_Client equals that key: gridUnit =
        /// Poids_NET_Palette_co / Nombre_ProduitParPal and tare = Poids_BaseCoiffe_EWP. Ref[2]
        /// values are summed into totalPrice, also used as the invoice quantity.
        /// </summary>
        public int ExcelPelvanex(string ModelFile, string FileName, string DocName, CPanier myCart, bool preBL, Invoice_PELVANEX invoice = null)
        {
            string SousTitre = "";
            if (preBL)
                SousTitre = "BL Provisoire non expédié";
            else
                SousTitre = "BORDEREAU DE LIVRAISON";

            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc ME = CreateDocument(ModelFile, FileName);
            if (ME == null)
                return 1;
            ME.ShowDocument(PP.SHOW);
            int Y_DATA = PP.Y_DATA;
            int X_DATA = PP.X_DATA;

            //Remplacements de texte
            ME.Replace2("§TYPE§", SousTitre, true);
            // §NUMERO§ is the document name up to its first dot.
            ME.Replace2("§NUMERO§", DocName.Split('.')[0], true);
            ME.Replace2("§DATE§", System.DateTime.Now.ToString("d"), true);
            ME.Replace2("§DATEEXP§", myCart.jour.ToString("d"), true);

            m_GSM.Open();

            // Expects a cart name with at least one underscore; the project is its second '_'
            // field and fills contact slot 3.
            m_Project = myCart.name.Split('_')[1];
            ReplaceContactInFile(ME, "3", m_Project);

            List<CMouvement> Mouvements = m_GSM.GetMouvementByIDCart(myCart.id);

            bool initRow = true;
            Dictionary<string, List<CProduct>> fournisseurDic = new Dictionary<string, List<CProduct>>();
            // Products not found are skipped; the rest are bucketed by Ref[0], keeping one entry
            // per move.
            foreach (CMouvement Mouv in Mouvements)
            {
                CProduct Produit = m_GSM.GetProductByReference(Mouv.bac.reference);
                //On skip les imports en BL
                if (Produit == null)
                {
                    continue;
                }

                string vFournisseur = Produit.Ref[0];
                if (!fournisseurDic.ContainsKey(vFournisseur))
                    fournisseurDic.Add(vFournisseur, new List<CProduct>());

                fournisseurDic[vFournisseur].Add(Produit);
            }

            foreach (KeyValuePair<string, List<CProduct>> kvp in fournisseurDic)
            {
                if (!initRow && !preBL)
                    Y_DATA++;

                // SODA record of the bucket key; its fields give the weights below and, for preBL,
                // the contract number.
                Dictionary<string, string> dicVariance = m_GSM.GetSodaKeyValue("Reference_Client", kvp.Key, 'A');

                decimal gridUnit = 0;
                // Example: net 600 and 200 products per pallet give gridUnit 3. If either key is
                // missing or the divisor is zero the catch sets gridUnit to 1.
                try
                {
                    gridUnit = Tools.ConvToDecimal2(dicVariance["Poids_NET_Palette_co"]) / Tools.ConvToDecimal2(dicVariance["Nombre_ProduitParPal"]);
                }
                catch (Exception ex)
                {
                    gridUnit = 1;
                }
                decimal tare = Tools.ConvToDecimal2(dicVariance["Poids_BaseCoiffe_EWP"]);

                decimal totalPrice = 0;
                decimal totalNetWeight = 0;
                int nbLine = fournisseurDic[kvp.Key].Count;
                // Per product: totalPrice += Ref[2] and totalNetWeight += tare + gridUnit ×
                // Ref[2]. With gridUnit 3, tare 20 and two products of 50: totalPrice 100,
                // totalNetWeight 340.
                foreach (CProduct tempProd in fournisseurDic[kvp.Key])
                {
                    totalPrice += Tools.ConvToDecimal2(tempProd.Ref[2]);
                    totalNetWeight += (tare + (gridUnit * Tools.ConvToDecimal2(tempProd.Ref[2])));
                }

                //Arrondi haut (si le poids s'arrête à .x !)
                totalNetWeight = Math.Round(totalNetWeight);

                //On prend le premier pour avoir le produit de ref
                CProduct prod = fournisseurDic[kvp.Key][0];
                // The first product of the bucket supplies the designation, supplier and unit
                // figures.
                decimal intPrice = Tools.ConvToDecimal2(prod.Ref[2]);
                // unitPrice = round(gridUnit × Ref[2] + tare), e.g. 3 × 50 + 20 = 170; rawWeight =
                // totalNetWeight minus one tare, e.g. 340 − 20 = 320. Math.Round on decimal rounds
                // halves to the even neighbour.
                string unitPrice = Math.Round(gridUnit * intPrice + tare).ToString();
                string rawWeight = Math.Round(totalNetWeight - tare).ToString();

                // With preBL the bucket becomes one invoice item whose quantity is the summed
                // Ref[2]; invoice must then be non-null.
                if (preBL)
                {
                    PelvanexInvoiceItem invoiceItem = new PelvanexInvoiceItem();
                    invoiceItem.Reference = prod.Ref[0];
                    invoiceItem.Quantity = totalPrice;

                    System.String clientColumn = "Num_Contrat_Prod";

                    // A record without Num_Contrat_Prod stops the whole document with 1 after a
                    // message; items added for earlier buckets stay in the invoice.
                    if (!dicVariance.ContainsKey(clientColumn))
                    {
                        System.Windows.Forms.MessageBox.Show("Votre liste de produits ne contient pas de colonne " + clientColumn);
                        return 1;
                    }


                    invoiceItem.NoContratProduit = dicVariance[clientColumn];


                    invoice.AddItemToInvoice(invoiceItem);
                }
                else
                {

                    // Final slip: one row per bucket with designation and supplier in one cell,
                    // Ref[0], summed quantity, unit, pallet line count, one skipped column, then
                    // Ref[2], unit price and the two weights.
                    X_DATA = PP.X_DATA;
                    ME.Write2(Y_DATA, X_DATA++, prod.Designation + "\r\n" + prod.Fournisseur);
                    ME.Write2(Y_DATA, X_DATA++, prod.Ref[0]);
                    ME.Write2(Y_DATA, X_DATA++, totalPrice.ToString());
                    ME.Write2(Y_DATA, X_DATA++, "UN");
                    ME.Write2(Y_DATA, X_DATA++, "PALLET");
                    ME.Write2(Y_DATA, X_DATA++, nbLine.ToString());
                    X_DATA++;
                    ME.Write2(Y_DATA, X_DATA++, prod.Ref[2]);
                    ME.Write2(Y_DATA, X_DATA++, unitPrice);
                    ME.Write2(Y_DATA, X_DATA++, totalNetWeight.ToString());
                    ME.Write2(Y_DATA, X_DATA++, rawWeight);
                }

                // Sorting by Ref[1], Ref[3] and Ref[5] puts identical lines next to each other so
                // the preBL loop below can merge each run.
                var sortedProducts = fournisseurDic[kvp.Key].OrderBy(o => o.Ref[1]).ThenBy(o => o.Ref[3]).ThenBy(o => o.Ref[5]).ToList();

                if (preBL)
                {

                    // Each outer pass starts a run at i; the inner loop absorbs the following
                    // products with equal Ref[1], Ref[3] and Ref[5] and moves i to the last one
                    // absorbed, so the for increment resumes after the run. With sorted keys A, A,
                    // B: i = 0 absorbs index 1, then i = 2 handles B.
                    for (int i = 0; i < sortedProducts.Count; i++)
                    {
                        totalPrice = 0;
                        totalNetWeight = 0;
                        CProduct currentProduct = sortedProducts[i];
                        nbLine = 1;
                        intPrice = Tools.ConvToDecimal2(currentProduct.Ref[2]);
                        unitPrice = Math.Round(gridUnit * intPrice + tare).ToString();

                        totalPrice += Tools.ConvToDecimal2(currentProduct.Ref[2]);
                        totalNetWeight += (tare + (gridUnit * Tools.ConvToDecimal2(currentProduct.Ref[2])));
                        totalNetWeight = Math.Round(totalNetWeight);
                        nbLine = 1;
                        //On regarde la suite
                        for (int j = i + 1; j < sortedProducts.Count; j++)
                        {
                            CProduct toCheckProduct = sortedProducts[j];
                            //On check que les références sont les mêmes pour la mise à jour
                            if (toCheckProduct.Ref[1] != currentProduct.Ref[1])
                                break;

                            if (toCheckProduct.Ref[3] != currentProduct.Ref[3])
                                break;

                            if (toCheckProduct.Ref[5] != currentProduct.Ref[5])
                                break;


                            totalPrice += Tools.ConvToDecimal2(toCheckProduct.Ref[2]);
                            // Each absorbed product's weight is rounded before being added, while
                            // the run's first product is rounded after its addition.
                            totalNetWeight += (Math.Round((tare + (gridUnit * Tools.ConvToDecimal2(toCheckProduct.Ref[2])))));
                            nbLine++;

                            i = j;
                        }
                        // One tare removed per merged line: two lines of 170 (gridUnit 3, Ref[2]
                        // 50, tare 20) give 340 − 2 × 20 = 300.
                        rawWeight = Math.Round(totalNetWeight - (tare * nbLine)).ToString();

                        X_DATA = PP.X_DATA;
                        // No row advance before the first written row of the document; initRow is
                        // cleared right after it.
                        if (!initRow)
                            Y_DATA++;

                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Designation + "\r\n" + currentProduct.Fournisseur);
                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Ref[0]);
                        ME.Write2(Y_DATA, X_DATA++, totalPrice.ToString());
                        ME.Write2(Y_DATA, X_DATA++, "UN");
                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Ref[1]);
                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Ref[3]);
                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Ref[4]);
                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Ref[5]);

                        ME.Write2(Y_DATA, X_DATA++, "PALLET");
                        ME.Write2(Y_DATA, X_DATA++, nbLine.ToString());
                        X_DATA++;
                        ME.Write2(Y_DATA, X_DATA++, currentProduct.Ref[2]);
                        ME.Write2(Y_DATA, X_DATA++, unitPrice);
                        ME.Write2(Y_DATA, X_DATA++, totalNetWeight.ToString());
                        ME.Write2(Y_DATA, X_DATA++, rawWeight);
                        
                        initRow = false;
                    }
                }
                // After the first bucket, later buckets of the final slip start one row lower.
                initRow = false;
            }

            m_GSM.Close();

            return 0;
        }

        /// <summary>
        /// Fills the Draredor template from m_DGV. Each product takes two sheet rows: the first
        /// holds reference, Ref[1] with unit and Ref[2], absolute quantity and PUV; the second
        /// holds the photo, except on names containing FA, and the designation one column right.
        /// Returns 1 if the document cannot be created, else 0.
        /// </summary>
        public int ExcelDraredor(string ModelFile, string FileName, string DocName, bool SimpleCopy = false)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");
            CExcelDoc ME = CreateDocument(ModelFile, FileName);
            if (ME == null)
                return 1;
            ME.ShowDocument(PP.SHOW);
            int Y_DATA = PP.Y_DATA;
            // GetColumnNumber returns 1 when no column name matches, so a grid without these
            // headers is read from column 1.
            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");

            //Remplacements de texte
            ME.Replace2("§NUMERO§", DocName.Split('.')[0], true);
            ME.Replace2("§DATE§", System.DateTime.Now.ToString("d"), true);
            ME.Replace2("§COMMENTAIRE§", m_Comment, true);

            m_GSM.Open();
            // For cart documents (name containing PC) the cart is found from m_Comment, and its
            // day and id fill §DATE2§ and §CART_ID§.
            if (DocName.Contains("PC"))
            {
                int IDCART = m_GSM.GetCartID(m_Comment);
                string SQL = "SELECT jour FROM t_paniers WHERE id=" + IDCART.ToString();
                object Val = m_GSM.GetValue(SQL, true);
                DateTime Date = Tools.ConvToDate(Val.ToString());
                ME.Replace2("§DATE2§", Date.ToString("d"), true);
                ME.Replace2("§CART_ID§", IDCART.ToString(), true);
            }

            //Gestion des contacts fournisseurs et client
            if (DocName.Contains("BE") || DocName.Contains("BS"))
                ReplaceContactInFile(ME, "1", m_Supplier);
            else
                ReplaceContactInFile(ME, "2", m_Client);

            // Rows follow the contact slot, which is slot 1 with the supplier for names containing
            // BE or BS and slot 2 with the client otherwise.
            foreach (DataGridViewRow MyRow in m_DGV.Rows)
            {
                int X_DATA = PP.X_DATA;
                string ref_ = (string)MyRow.Cells[CODEBARRES_OFFSET].Value;

                // The first row with an empty reference ends the table, so trailing blank rows are
                // not printed.
                if (!Tools.IsValidString(ref_))
                    break;

                CProduct myProd = m_GSM.GetProductByReference(ref_);
                if (myProd == null)
                {
                    System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                    continue;
                }

                decimal qty = Tools.ConvToDecimal(MyRow.Cells[QTY_OFFSET].Value);
                // Negative move quantities are shown positive.
                if (qty < 0)
                    qty = -qty;

                //Mise en page suivant paramètres
                ME.FontBold(X_DATA, Y_DATA, 0, 0);
                ME.Write2(Y_DATA, X_DATA++, myProd.Reference);
                ME.FontBold(X_DATA, Y_DATA, 0, 0);
                ME.Write2(Y_DATA, X_DATA++, (myProd.Ref[1]) + " " + myProd.Unit + " " + myProd.Ref[2]);
                ME.WriteDecimal(Y_DATA, X_DATA++, qty);
                ME.WriteDecimal(Y_DATA, X_DATA, myProd.PUV);
                // Moves to the second row of the product's block.
                Y_DATA++;
                X_DATA = PP.X_DATA;
                if (!DocName.Contains("FA"))
                    PhotoDRAREDOR(ME, myProd.Reference, Y_DATA, X_DATA);  //définition des photos
                X_DATA++;
                // The Y_DATA++ in this call puts the next product two rows below the start of this
                // one.
                ME.Write2(Y_DATA++, X_DATA, myProd.Designation);

            }

            m_GSM.Close();
            return 0;
        }

        /// <summary>
        /// Inserts the product photo resized to 100 × 100 at the given cell and sets the row height
        /// to the image height; returns without change when no photo file is found.
        /// </summary>
        public void PhotoDRAREDOR(CExcelDoc ME, string Reference, int Row, int XDATA)
        {
            string PhotoName = CPhotoAlbum.GetPhotoFile(Reference);
            if (PhotoName == null)
                return;

            Image origImage = Image.FromFile(PhotoName);
            Image img2 = TelneRo.FendatraImage.Resize(origImage, 100, 100);

            ME.ChangeRowHeight(img2.Height, Row);
            ME.InsertImage((System.Drawing.Bitmap)img2, XDATA, Row, false);
        }

        /// <summary>
        /// Same as PhotoDRAREDOR but resized with ResizeKeepProportion at 70 and passing true as
        /// InsertImage's last argument.
        /// </summary>
        public void InsertPhoto(CExcelDoc ME, string Reference, int Row, int Col)
        {
            string PhotoName = CPhotoAlbum.GetPhotoFile(Reference);
            if (PhotoName == null)
                return;

            Image origImage = Image.FromFile(PhotoName);
            Image img2 = TelneRo.FendatraImage.ResizeKeepProportion(origImage, 70);

            ME.ChangeRowHeight(img2.Height, Row);
            ME.InsertImage((System.Drawing.Bitmap)img2, Col, Row, true);
        }

        /// <summary>
        /// Hands the photo file and target height to CExcelDoc, which inserts it keeping its
        /// definition and proportions; skipped when there is no photo.
        /// </summary>
        public void InsertPhotoKeepDefinition(CExcelDoc ME, string Reference, int Row, int Col, int height)
        {
            string PhotoName = CPhotoAlbum.GetPhotoFile(Reference);
            if (PhotoName == null)
                return;

            ME.InsertImageKeepDefinitionAndProportion(PhotoName, Row, Col, height);
        }

        /// <summary>
        /// Produces one BS document per distinct value of the CLIENT column, each numbered from the
        /// BS.txt counter. Inside a document, lines of the same reference become one line with a
        /// net quantity and a line count. All generated files are opened at the end; returns 1 if a
        /// document cannot be created.
        /// </summary>
        public int ExcelVelsaRel(string ModelFile, string FileName, string DocName, bool SimpleCopy = false)
        {
            int RowCount = m_DGV.RowCount;

            List<string> NameList = new List<string>();
            int ColClient = GetColumnNumber("CLIENT", "CUSTOMER", "CLIENTS");

            List<String> Names = new List<string>();

            // The last grid row is left out of both passes.
            for (int i = 0; i < RowCount - 1; i++)
            {
                string Name = m_DGV.Rows[i].Cells[ColClient].Value.ToString();
                if (!NameList.Contains(Name))
                    NameList.Add(Name);
            }

            foreach (string Client in NameList)
            {

                CPrintParams PP = new CPrintParams();
                PP.LoadParams("BORDEREAU");

                // The number is read before writing and the counter bumped once the document is
                // closed, so consecutive clients get consecutive numbers.
                string numB = Persistant2.Get("BS.txt");
                int numB2 = Tools.ConvToInt(numB);

                // Each client's file is DOC/BS-<number>.xls under the current directory.
                string ModelFile4 = System.Environment.CurrentDirectory + "/DOC/BS-" + numB2 + ".xls";

                CExcelDoc Excel = CreateDocument(ModelFile, ModelFile4);
                if (Excel == null)
                    return 1;
                Excel.ShowDocument(PP.SHOW);

                m_GSM.Open();
                //Gestion des contacts fournisseurs et client
                ReplaceContactInFile(Excel, "1", m_Supplier); //le fournisseur est toujours le groupe GSM
                // Client looked up by company name, then by sigle; without a match slot 2 is not
                // filled.
                CContactGSM contact = m_GSM.GetClientByCompany(Client);

                if (contact == null)
                    contact = m_GSM.GetClientBySigle(Client);

                if (contact != null)
                    ReplaceContactInFile(Excel, "2", contact.Societe);
                ReplaceContactInFile(Excel, "3", m_Project);

                //Remplacements de texte
                Excel.Replace2("§SUBSTOCK§", m_SubStock, true);
                Excel.Replace2("§COMMENTAIRE§", m_Comment, true);
                ReplaceMiscalaneousInFile(Excel, DocName);
                // m_TextInfos, when it holds text, fills the four comment lines instead of
                // m_Comment.
                if (Tools.IsValidString(m_TextInfos))
                    ReplaceInFileComment(Excel, m_TextInfos);
                else
                    ReplaceInFileComment(Excel, m_Comment);
                //Remplissage des lignes
                int Y_DATA = PP.Y_DATA;

                int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
                int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");

                // Per reference: [0] net quantity, [1] number of lines. Entree subtracts and
                // Sortie adds, e.g. Sortie 5, Entree 2, Sortie 3 give 6 over 3 lines. On a repeat,
                // other move types change neither value; a first line of another type counts as
                // positive.
                Dictionary<string, List<decimal>> MemRefs = new Dictionary<string, List<decimal>>();
                for (int i = 0; i < RowCount - 1; i++)
                {
                    if (m_DGV.Rows[i].Cells[ColClient].Value.ToString() != Client)
                        continue;

                    string typeMove = m_DGV.Rows[i].Cells[0].Value.ToString();

                    string ref_ = m_DGV.Rows[i].Cells[CODEBARRES_OFFSET].Value.ToString();
                    decimal qty = Tools.ConvToDecimal3(m_DGV.Rows[i].Cells[QTY_OFFSET].Value);
                    if (MemRefs.ContainsKey(ref_))
                    {
                        switch (typeMove)
                        {
                            case "Entree":
                                MemRefs[ref_][0] -= qty;
                                MemRefs[ref_][1] += 1;
                                break;
                            case "Sortie":
                                MemRefs[ref_][0] += qty;
                                MemRefs[ref_][1] += 1;
                                break;
                        }

                    }
                    else
                    {
                        List<decimal> aMemRef = new List<decimal>();
                        aMemRef.Add(typeMove == "Entree" ? -qty : qty);
                        aMemRef.Add(1);

                        MemRefs.Add(ref_, aMemRef);
                    }
                }

                foreach (KeyValuePair<string, List<decimal>> ToPrint in MemRefs)
                {

                    string ref_ = ToPrint.Key;
                    decimal qty = ToPrint.Value[0];
                    decimal NBPal = ToPrint.Value[1];

                    int X_DATA = PP.X_DATA;

                    // An empty reference key stops writing the rest of this client's lines.
                    if (!Tools.IsValidString(ref_))
                        break;

                    CProduct myProd = m_GSM.GetProductByReference(ref_);
                    if (myProd == null)
                    {
                        System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                        continue;
                    }


                    // The line count comes first in the row.
                    Excel.Write2(Y_DATA, X_DATA++, NBPal.ToString() ?? "");
                    Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Famille, PP.TXT1));
                    if (CConfig.SousFamille)
                        Excel.Write2(Y_DATA, X_DATA++, myProd.SousFamille);
                    Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Reference, PP.TXT2));
                    for (int i = 0; i < CConfig.Option; i++)
                        Excel.Write2(Y_DATA, X_DATA++, myProd.Ref[i]);
                    Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Designation, PP.TXT3));
                    // Net quantity printed as its absolute value; both price totals use that
                    // value.
                    if (qty < 0) qty = -qty;
                    Excel.WriteDecimal(Y_DATA, X_DATA++, qty);     //ok
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Fournisseur);
                    Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.Mini);
                    if (CConfig.Unit != 0)
                        Excel.Write2(Y_DATA, X_DATA++, myProd.Unit);
                    if (CConfig.Maxi != 0)
                        Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.Maxi);
                    if (CConfig.ProprieteDate || CConfig.Lot != CConfig.TypLot.NONE)
                        Excel.Write2(Y_DATA, X_DATA++, myProd.ProprieteDate.ToShortDateString());
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Emplacement);
                    Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.PUA);              //ok
                    Excel.WriteDecimal(Y_DATA, X_DATA++, qty * myProd.PUA);
                    Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.PUV);              //ok
                    Excel.WriteDecimal(Y_DATA, X_DATA++, qty * myProd.PUV);        //ok
                    Y_DATA++;
                }

                m_GSM.Close();

                // PDF output and direct printing are optional per BORDEREAU parameters; direct
                // printing installs PP.PRINTER as default for the time of the print.
                if (PP.PDF)
                {
                    string PdfFile = Excel.m_FileName.Replace(".xls", ".pdf");
                    Excel.MakePdf(PdfFile);
                    Tools.Launcher(PdfFile, true);
                }

                if (PP.PRINTER != null)
                {
                    CLinePrinter2.DefaultPrinterInstall(PP.PRINTER);

                    Excel.PrintDirectSheet();

                    CLinePrinter2.DefaultPrinterRestore();
                }

                Names.Add(Excel.m_FileName);
                Excel.CloseExcelDocument(false);

                // Bumps BS.txt by one for the next client's document.
                Persistant2.Add("BS.txt", 1);

            }

            foreach (string s in Names)
            {
                Tools.Launcher(s, true);
            }

            return 0;
        }

        /// <summary>
        /// Writes a picking document for the static m_Sysabex_Client and m_DINUM: family,
        /// reference, designation, absolute quantity, supplier, all places, then stock after and
        /// current stock. Example: Quantite 10 and grid quantity -3 give 3, after 7, current 10.
        /// </summary>
        public int ExcelSysabex(string ModelFile, string FileName, string DocName, bool SimpleCopy = false)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc Excel = CreateDocument(ModelFile, FileName);
            if (Excel == null)
                return 1;
            Excel.ShowDocument(PP.SHOW);

            //Remplacements de texte
            Excel.Replace2("§DATE§", System.DateTime.Now.ToShortDateString(), true);
            Excel.Replace2("§CLIENT1§", m_Sysabex_Client.Societe, true);
            Excel.Replace2("§CLIENT2§", m_Sysabex_Client.Adresse, true);
            Excel.Replace2("§CLIENT3§", m_Sysabex_Client.Code, true);
            Excel.Replace2("§CLIENT4§", m_Sysabex_Client.Ville, true);
            Excel.Replace2("§NOM_PANIER§", m_DINUM, true);

            //Remplissage des lignes
            int Y_DATA = PP.Y_DATA;

            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");

            m_GSM.Open();

            foreach (DataGridViewRow MyRow in m_DGV.Rows)
            {
                int X_DATA = PP.X_DATA;
                string ref_ = (string)MyRow.Cells[CODEBARRES_OFFSET].Value;

                if (!Tools.IsValidString(ref_))
                    break;

                CProduct myProd = m_GSM.GetProductByReference(ref_);
                if (myProd == null)
                {
                    System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                    continue;
                }

                Excel.Write2(Y_DATA, X_DATA++, myProd.Famille);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Reference);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Designation);
                decimal qty = Tools.ConvToDecimal(MyRow.Cells[QTY_OFFSET].Value);
                if (qty < 0)
                    qty = -qty;
                Excel.WriteDecimal(Y_DATA, X_DATA++, qty);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Fournisseur);

                // All places of the reference are written comma-joined into one cell.
                LocationsSYSABEX(Excel, Y_DATA, X_DATA++, myProd.Reference);
                decimal stockActu = myProd.Quantite;

                Excel.WriteDecimal(Y_DATA, X_DATA++, stockActu - qty);
                Excel.WriteDecimal(Y_DATA, X_DATA++, stockActu);
                Y_DATA++;
            }
            m_GSM.Close();

            return 0;
        }

        /// <summary>
        /// Lists each reference with its assigned place. Entries with an empty reference or place
        /// are skipped and make the result 1; unknown references are reported and skipped without
        /// changing it.
        /// </summary>
        public int ExcelPlacePallets(string ModelFile, string FileName, string DocName, Dictionary<string, string> refPlaces)
        {
            int result = 0;

            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc Excel = CreateDocument(ModelFile, FileName);
            if (Excel == null)
                return 1;
            Excel.ShowDocument(PP.SHOW);

            //Remplissage des lignes
            int Y_DATA = PP.Y_DATA;

            m_GSM.Open();

            foreach (KeyValuePair<string, string> refPlaceTuple in refPlaces)
            {
                int X_DATA = PP.X_DATA;

                String ref_ = refPlaceTuple.Key;
                String place = refPlaceTuple.Value;

                if (!Tools.IsValidString(ref_))
                {
                    result = 1;
                    continue;
                }

                if (!Tools.IsValidString(place))
                {
                    result = 1;
                    continue;
                }

                CProduct myProd = m_GSM.GetProductByReference(ref_);
                if (myProd == null)
                {
                    System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                    continue;
                }

                Excel.Write2(Y_DATA, X_DATA++, myProd.Famille);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Reference);
                // One column per free reference enabled by CConfig.Option, Ref[0] up to
                // Ref[Option−1].
                for (int i = 1; i <= CConfig.Option; i++)
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Ref[i - 1]);

                Excel.Write2(Y_DATA, X_DATA++, myProd.Designation);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Fournisseur);
                Excel.Write2(Y_DATA, X_DATA++, place);

                Y_DATA++;
            }
            m_GSM.Close();

            return result;
        }

        /// <summary>
        /// Fills a fixed layout from row 18, column 2, one row per grid line except the last. The
        /// quantity column receives a constant 1, and §CLIENT§ gets the family of the last product
        /// written. Returns 1 if the document cannot be created.
        /// </summary>
        public int ExcelQuaneLix(string ModelFile, string FileName, string Path)
        {
            int result = 0;

            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc Excel = CreateDocument(ModelFile, Path);
            if (Excel == null)
                return 1;
            Excel.ShowDocument(PP.SHOW);

            //Remplissage des lignes
            int Y_DATA = 18;
            int X_DATA = 2;

            m_GSM.Open();

            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");

            String clientName = "";

            int count = m_DGV.RowCount;
            for (int i = 0; i < count - 1; i++)
            {
                String ref_ = m_DGV.Rows[i].Cells[CODEBARRES_OFFSET].Value.ToString();  // ref
                decimal qty = Tools.ConvToDecimal3(m_DGV.Rows[i].Cells[QTY_OFFSET].Value);   //qty

                CProduct myProd = m_GSM.GetProductByReference(ref_);

                Excel.Write2(Y_DATA, X_DATA++, myProd.Reference);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Ref[0]);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Ref[1]);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Designation);
                Excel.WriteDecimal(Y_DATA, X_DATA++, Decimal.One);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Unit);
                Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.Maxi);
                Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.Mini);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Emplacement);

                // Overwritten on each row, so the last row's family is the one that fills
                // §CLIENT§.
                clientName = myProd.Famille;
                Y_DATA++;
                X_DATA = 2;
            }

            Excel.Replace2("§CLIENT§", clientName, true);
            Excel.Replace2("§DATE§", System.DateTime.Now.ToShortDateString(), true);

            m_GSM.Close();

            //On ferme le doc
            Excel.CloseExcelDocument(false);

            // The document has been saved and closed; the file is then opened for the user.
            Tools.Launcher(Excel.m_FileName, true);

            return result;
        }

        /// <summary>
        /// Writes a priced slip from row 18, column 3. In cart mode quantities come from the
        /// Initial column and are negated, and each line's sub-stock is taken from the logbook;
        /// otherwise client and sub-stock come from the grid. A final preparation fee line of 65
        /// closes the table.
        /// </summary>
        public int ExcelOmega(string ModelFile, string FileName, string Path)
        {
            int result = 0;

            string FILENAME = FileName;

            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc Excel = CreateDocument(ModelFile, Path);
            if (Excel == null)
                return 1;
            Excel.ShowDocument(PP.SHOW);

            //Remplissage des lignes
            int Y_DATA = 18;
            int X_DATA = 3;

            // Cart mode is chosen when the grid's parent control name contains Cart.
            bool isCart = m_DGV.Parent.Name.Contains("Cart");

            m_GSM.Open();

            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");
            int SST_OFFSET = GetColumnNumber("SST", "SOUS STOCK", "SOUSSTOCK");
            // The three names are the same, so only a column named CLIENT matches; otherwise
            // column 1 is used.
            int CLIENT_OFFSET = GetColumnNumber("CLIENT", "CLIENT", "CLIENT");
            if (isCart)
                QTY_OFFSET = GetColumnNumber("Initial", "initial", "Initiale");

            CContactGSM tmpCon = null;

            String clientName = "";

            int count = m_DGV.RowCount;
            foreach (DataGridViewRow OneRow in m_DGV.Rows)
            {
                // Rows whose reference cell does not hold a non-empty string are skipped.
                if (string.IsNullOrEmpty(OneRow.Cells[CODEBARRES_OFFSET].Value as string))
                    continue;

                String ref_ = OneRow.Cells[CODEBARRES_OFFSET].Value.ToString();  // ref
                decimal qty = Tools.ConvToDecimal3(OneRow.Cells[QTY_OFFSET].Value);   //qty
                String typeBordereau = "";

                if (isCart)
                {
                    qty = qty * -1;
                    // The cart number is FileName without its first two characters, e.g. PC00012
                    // gives 00012.
                    String newStr = FileName.Substring(2, FileName.Length - 2);
                    typeBordereau = GetSSTFromLogbookOmega(newStr, ref_);
                }
                else
                {
                    clientName = OneRow.Cells[CLIENT_OFFSET].Value.ToString();
                    typeBordereau = OneRow.Cells[SST_OFFSET].Value.ToString();
                }

                CProduct myProd = m_GSM.GetProductByReference(ref_);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Reference);
                Excel.Write2(Y_DATA, X_DATA++, myProd.Designation);
                Excel.WriteDecimal(Y_DATA, X_DATA++, qty);

                // Reconditionnable lines cost half the PUA per unit, capped at 65 per unit when
                // PUA exceeds 130: PUA 100 with qty 3 gives 150; PUA 200 with qty 3 gives 195.
                // Neuf writes 0. Any other type writes no price, so its type text goes into the
                // price column.
                switch (typeBordereau)
                {
                    case "Reconditionnable":
                        //price /2
                        decimal priceDivided = 0;
                        if (myProd.PUA > 130)
                            priceDivided = 65 * qty;
                        else
                            priceDivided = myProd.PUA / 2 * qty;
                        Excel.WriteDecimal(Y_DATA, X_DATA++, priceDivided);
                        break;
                    case "Neuf":
                        decimal prix = 0;  //Gratuit, pas inclus.
                        Excel.WriteDecimal(Y_DATA, X_DATA++, prix);
                        break;
                }

                Excel.Write2(Y_DATA, X_DATA++, typeBordereau);
                Y_DATA++;
                X_DATA = 3;
            }

            // Fee line: label in column 4, one empty column, amount 65 in column 6.
            X_DATA = 4;
            Excel.Write2(Y_DATA, X_DATA++, "Forfait préparation");
            X_DATA++;
            Excel.WriteDecimal(Y_DATA, X_DATA++, 65);

            // Cart mode uses m_Client for slot 2 and fills slot 3 with the project; otherwise slot
            // 2 gets the client of the last grid row.
            if (isCart)
                clientName = m_Client;

            ReplaceContactInFile(Excel, "2", clientName);

            if (isCart)
                ReplaceContactInFile(Excel, "3", m_Project);

            Excel.Replace2("§DATE§", System.DateTime.Now.ToShortDateString(), true);
            // §NUMERO§ receives the FileName argument as given.
            Excel.Replace("§NUMERO§", FILENAME, true);

            m_GSM.Close();

            //On ferme le doc
            Excel.CloseExcelDocument(false);

            Tools.Launcher(Excel.m_FileName, true);

            return result;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Finds the sub-stock of a reference among a cart's logbook lines. The comment searched is
        /// Panier_ followed by the cart number without leading zeros, so 00012 becomes Panier_12.
        /// Returns the only sub-stock seen, "Multiples" when there are several, or "" when nothing
        /// matches.
        /// </summary>
        private String GetSSTFromLogbookOmega(String cartNum, String reference)
        {
            String searchPanierNum = "Panier_" + cartNum.TrimStart('0');
            String query = "SELECT sousstock, mouvement FROM t_journal WHERE commentaire = '"
                + EscapeSql(searchPanierNum) + "' AND reference = '" + EscapeSql(reference) + "'";

            // The result list is flat: sousstock and mouvement values alternate.
            List<Object> listRet = m_GSM.GetMyListObject(query);

            if (!Tools.IsValidList(listRet))
                return "";

            Dictionary<String, decimal> temp = new Dictionary<String, decimal>();

            String tempSST = "";
            decimal tempQty = 0;

            // Even indices hold the sub-stock and odd ones the quantity; each pair is summed per
            // sub-stock. [A, 2, A, 3] gives {A: 5} and so A; [A, 2, B, 1] gives Multiples.
            for (int i = 0; i < listRet.Count; i++)
            {
                if (i % 2 == 0)
                    tempSST = Tools.ConvToString(listRet[i]);
                else
                    tempQty = Tools.ConvToDecimal(listRet[i]);

                if (i % 2 != 0)
                {
                    if (temp.ContainsKey(tempSST))
                        temp[tempSST] += tempQty;
                    else
                        temp[tempSST] = tempQty;
                }
            }

            if (temp.Count > 1)
                tempSST = "Multiples";
            else
                tempSST = temp.Keys.First();

            return tempSST;
        }

        /// <summary>
        /// Creates a numbered reception slip from the selected grid rows. The user must pick a
        /// supplier, quantities are summed per reference and priced with PUA, and the slip name is
        /// written into the User1 field of every logbook id in m_LstId. Returns
        /// StartExcelDocument2's result.
        /// </summary>
        public int ExcelSolmeVo(DataGridView DGV)
        {
            int Result = 0;

            //Incrénération du fichier
            m_CounterFile = "BON_RECEPTION.txt";
            // The counter is bumped first, then read; a reading of 0 is used as 1. Number 12 gives
            // BON_RECEPTION_00012.
            Persistant.Increment(m_CounterFile);
            int num = Persistant.GetInt(m_CounterFile);
            if (num == 0)
                num = 1;
            string File = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\" + "BON_RECEPTION_" + num.ToString("00000");

            CExcelDoc Excel = new CExcelDoc();
            Result = Excel.StartExcelDocument2("BON_RECEPTION.xls", File, ".xls", false);

            //Remplissage des lignes
            int Y_DATA = 17;
            int X_DATA = 2;

            m_GSM.Open();

            //On récupère le fournisseur !
            String fournisseur = "";
            // The selection dialog reopens until it returns a non-empty supplier name.
            while (fournisseur == "")
            {
                FendatraSelectCombo selectCombo = new FendatraSelectCombo();
                selectCombo.Set(m_GSM.GetMyList("SELECT DISTINCT Societe FROM t_fournisseurs"), "Fournisseur ?", "Sélection");
                selectCombo.ShowDialog();
                fournisseur = selectCombo.GetString(false);
            }


            Excel.ShowDocument(true);

            Excel.Replace2("§DATE§", System.DateTime.Now.ToShortDateString(), true);
            Excel.Replace2("§NUMERO§", num.ToString("00000"), true);
            Excel.Replace2("§FOURNISSEUR§", fournisseur, true); //fournisseur

            //Récupérer les lignes sélectionnées
            Dictionary<String, decimal> duo = new Dictionary<String, decimal>();
            // Selected rows only: cell 4 is the reference, cell 14 a quantity and cell 15 a
            // multiplier. 2 × 12 gives 24, added to any earlier selected line of the same
            // reference.
            foreach (DataGridViewRow row in DGV.SelectedRows)
            {
                String vRef = row.Cells[4].Value.ToString();
                decimal vQty = Tools.ConvToDecimal3(row.Cells[14].Value.ToString());
                decimal vUQ = Tools.ConvToDecimal3(row.Cells[15].Value.ToString());
                decimal vQtyTotal = vQty * vUQ;
                if (duo.ContainsKey(vRef))
                    duo[vRef] += vQtyTotal;
                else
                    duo.Add(vRef, vQtyTotal);
            }
            if (duo.Count > 0)
            {
                decimal totalPrice = 0;
                foreach (KeyValuePair<String, decimal> kvp in duo)
                {
                    // Lookup goes through GetProductByRef3; references it does not find are left
                    // out of the slip and its total.
                    CProduct vProd = m_GSM.GetProductByRef3(kvp.Key);
                    if (vProd != null)
                    {
                        Excel.Write2(Y_DATA, X_DATA++, kvp.Key);
                        Excel.Write2(Y_DATA, X_DATA++, vProd.Ref[0]);
                        Excel.Write2(Y_DATA, X_DATA++, vProd.Ref[2]);
                        Excel.Write2(Y_DATA, X_DATA++, vProd.Unit);
                        // One column is left empty before the quantity and PUA.
                        X_DATA++;
                        Excel.WriteDecimal(Y_DATA, X_DATA++, kvp.Value);
                        Excel.WriteDecimal(Y_DATA, X_DATA++, vProd.PUA);
                        totalPrice += kvp.Value * vProd.PUA;
                        Y_DATA++;
                        X_DATA = 2;
                    }
                }

                // §HT§ is the sum of quantity × PUA and is replaced only when at least one row was
                // selected.
                Excel.Replace("§HT§", totalPrice.ToString(), true);
            }

            Excel.CloseExcelDocument(false);

            //On insère le nom du BE dans les logs
            String[] lastSlashParts = File.Split('\\');
            // The slip name is the last backslash-separated part of the path, i.e. the file name
            // without folder.
            int length = lastSlashParts.Length;
            String myBE = lastSlashParts[length - 1];

            // Each logbook id gets the slip name, then the list is emptied so the next slip starts
            // afresh.
            foreach (int i in m_LstId)
            {
                //On process la query de nom de BE
                String query = "UPDATE t_journal SET User1 = '" + EscapeSql(myBE) + "' WHERE ID = " + i.ToString();
                m_GSM.NonQuery(query);
            }
            m_LstId.Clear();

            m_GSM.Close();

            Tools.Launcher(Excel.m_FileName, true);

            return Result;
        }

        /// <summary>
        /// Creates a numbered picking list from the BON_COMMANDE template, writes the preparation
        /// name and its barcode, then fills lines from either an expedition-pallet grid or a cart
        /// grid. Returns without writing when the template file is missing.
        /// </summary>
        public void PickingListSolmeVo(DataGridView DGV, String prepa, bool expePallet, String barcodePrepa)
        {
            m_CounterFile = "BON_COMMANDE.txt";
            Persistant.Increment(m_CounterFile);
            int num = Persistant.GetInt(m_CounterFile);
            if (num == 0) num = 1;
            string File = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\" + "BON_COMMANDE_" + num.ToString("00000");

            CExcelDoc Excel = new CExcelDoc();

            String fileModel = System.Environment.CurrentDirectory + "\\BON_COMMANDE.xls";
            if (!System.IO.File.Exists(fileModel))
            {
                System.Windows.Forms.MessageBox.Show(fileModel + " introuvable");
                return;
            }

            Excel.StartExcelDocument2(fileModel, File, ".xls", false);

            Excel.ShowDocument(true);

            // Start cell from BORDEREAU DATA_ROW and DATA_COL, 13 and 2 by default; the generators
            // then advance m_Row.
            m_Row = CConfig.GetIntValue("BORDEREAU", "DATA_ROW", 13);
            m_Col = CConfig.GetIntValue("BORDEREAU", "DATA_COL", 2);

            // Text of the form name#code is split: name goes to §PREPA§ and #code replaces the
            // barcode value, e.g. Client#42 gives Client and #42.
            if (prepa.Contains("#"))
            {
                String[] splitted = prepa.Split('#');
                prepa = splitted[0];
                barcodePrepa = "#" + splitted[1];
            }

            Excel.Replace2("§PREPA§", prepa, true);

            System.Drawing.Bitmap barcode = PrepaBarcode(barcodePrepa);

            // The barcode image is placed at fixed position 6, 6.
            Excel.InsertImage(barcode, 6, 6, false);

            m_GSM.Open();

            if (expePallet)
                GenerateExcelFromExpePallet(DGV, Excel);
            else
                GenerateExcelFromCart(DGV, Excel);

            m_GSM.Close();
            Excel.CloseExcelDocument(false);

            Tools.Launcher(Excel.m_FileName, true);
        }

        /// <summary>
        /// Creates a numbered delivery slip for a cart. The cart name before any # is the client
        /// key; its contact fills the header, or blanks it when unknown. Each move of the cart
        /// becomes a line with product data, initial quantity, type and Mini.
        /// </summary>
        public void BS_SOLMEVO(int idCart)
        {
            m_CounterFile = "BON_LIVRAISON.txt";
            Persistant.Increment(m_CounterFile);
            int num = Persistant.GetInt(m_CounterFile);
            if (num == 0)
                num = 1;
            string File = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\" + "BON_LIVRAISON_" + num.ToString("00000");

            CExcelDoc Excel = new CExcelDoc();

            String fileModel = System.Environment.CurrentDirectory + "\\BON_LIVRAISON.xls";
            if (!System.IO.File.Exists(fileModel))
            {
                System.Windows.Forms.MessageBox.Show(fileModel + " introuvable");
                return;
            }

            Excel.StartExcelDocument2(fileModel, File, ".xls", false);

            Excel.ShowDocument(true);

            m_GSM.Open();

            m_Row = CConfig.GetIntValue("BORDEREAU", "DATA_ROW", 13);
            m_Col = CConfig.GetIntValue("BORDEREAU", "DATA_COL", 2);

            CPanier myCart = m_GSM.GetPanier(idCart);
            string existingText = myCart.name;
            string prepaName = "";
            // A name of the form client#prep keeps only its client part below.
            if (existingText.Contains("#"))
            {
                String[] splitted = existingText.Split('#');
                existingText = splitted[0];
                prepaName = splitted[1];
            }

            Excel.Replace2("§PREPA§", existingText, true);

            // When the client is unknown, its name alone goes to §CLIENT§ and the other address
            // fields are blanked.
            CContactGSM client = m_GSM.GetClientByCompany(existingText);

            if (client != null)
            {
                Excel.Replace2("§CLIENT§", client.Societe, true);
                Excel.Replace2("§ADRESSE§", client.Adresse, true);
                Excel.Replace2("§CP§", client.Code, true);
                Excel.Replace2("§VILLE§", client.Ville, true);
                Excel.Replace2("§NOM§", client.Nom, true);
                Excel.Replace2("§PRENOM§", client.Prenom, true);
            }
            else
            {
                Excel.Replace2("§CLIENT§", existingText, true);
                Excel.Replace2("§ADRESSE§", "", true);
                Excel.Replace2("§CP§", "", true);
                Excel.Replace2("§VILLE§", "", true);
                Excel.Replace2("§NOM§", "", true);
                Excel.Replace2("§PRENOM§", "", true);
            }

            //Remplissage des lignes
            string query1 = "SELECT ID FROM t_mouvements WHERE id_cart = " + idCart.ToString();
            // Move ids of the cart come from t_mouvements; each is loaded in full before its line
            // is written.
            List<object> listRet1 = m_GSM.ExecuteReader(query1);
            foreach (object one in listRet1)
            {
                CMouvement ri = m_GSM.GetMouvement("t_mouvements", Tools.ConvToInt(one));
                if (ri != null)
                {
                    String ref2 = ri.bac.reference;
                    CProduct myProd = m_GSM.GetProductByReference(ref2);
                    String qtyStr = ri.bac.initialQty.ToString();
                    String typeStr = ri.bac.type;
                    Excel.Write2(m_Row, m_Col, myProd.Reference);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, myProd.Ref[0]);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, myProd.Ref[1]);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, myProd.Ref[2]);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, myProd.Unit);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, qtyStr);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, typeStr);
                    m_Col++;
                    Excel.Write2(m_Row, m_Col, myProd.Mini.ToString());

                    // The column is reset to a fixed 2, not to the configured DATA_COL.
                    m_Col = 2;
                    m_Row++;
                }
            }

            m_GSM.Close();
            Excel.CloseExcelDocument(false);

            Tools.Launcher(Excel.m_FileName, true);
        }

        /// <summary>
        /// Writes one row per grid row from m_Row/m_Col: cell 1 is the reference, cell 3 the
        /// quantity and cell 5 the type, and the row gets reference, Ref[0] to Ref[2], unit,
        /// quantity and type. m_GSM must be open.
        /// </summary>
        public void GenerateExcelFromCart(DataGridView DGV, CExcelDoc xlDoc)
        {
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                var row = DGV.Rows[i];
                String refCam = row.Cells[1].Value.ToString();
                CProduct myProd = m_GSM.GetProductByReference(refCam);
                String qtyStr = row.Cells[3].Value.ToString();
                String typeStr = row.Cells[5].Value.ToString();
                xlDoc.Write2(m_Row, m_Col, myProd.Reference);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Ref[0]);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Ref[1]);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Ref[2]);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Unit);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, qtyStr);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, typeStr);
                m_Col = 2;
                m_Row++;
            }
        }

        /// <summary>
        /// Same seven-column layout for the pallet grid, where cell 3 holds the product id, cell 1
        /// the quantity and cell 2 the type.
        /// </summary>
        public void GenerateExcelFromExpePallet(DataGridView DGV, CExcelDoc xlDoc)
        {
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                var row = DGV.Rows[i];
                int idProd = Tools.ConvToInt(row.Cells[3].Value);
                CProduct myProd = m_GSM.GetProductById(idProd);
                String qtyStr = row.Cells[1].Value.ToString();
                String typeStr = row.Cells[2].Value.ToString();
                xlDoc.Write2(m_Row, m_Col, myProd.Reference);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Ref[0]);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Ref[1]);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Ref[2]);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, myProd.Unit);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, qtyStr);
                m_Col++;
                xlDoc.Write2(m_Row, m_Col, typeStr);
                m_Col = 2;
                m_Row++;
            }
        }

        /// <summary>
        /// Creates a credit-note workbook in DOC named from the company and the day in ddMMyyyy,
        /// fills contact slot 2 and leaves it open; its visibility follows CConfig.ExcelMode.
        /// </summary>
        public int PrintCreditNoteCyledex(CContactGSM contact)
        {
            String filepath = System.Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("CN.xls", filepath + "CN_" + contact.Societe + DateTime.Now.ToString("ddMMyyyy") + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(CConfig.ExcelMode != 1);

            ReplaceContactInFile(ME, "2", contact);

            return 0;
        }

        /// <summary>
        /// Returns the first line of the file that contains REF, or null when none does.
        /// </summary>
        private String GetLine(string fileName, String REF)
        {
            String Line = null;
            StreamReader fileRead = new StreamReader(fileName);
            while (!fileRead.EndOfStream)
            {
                Line = fileRead.ReadLine();
                if (Line.Contains(REF))
                    break;
                Line = null;
            }
            fileRead.Close();
            return Line;
        }

        /// <summary>
        /// Strips spaces and dots, then pads with zeros on the right to at least ten characters:
        /// "12 34.5" becomes "12345" and then "1234500000". Empty or invalid input gives "".
        /// </summary>
        private string TelTNT(string str)
        {
            if (!Tools.IsValidString(str))
                return "";

            str = str.Replace(" ", "");
            str = str.Replace(".", "");

            while (str.Length < 10)
                str += "0";

            return str;
        }

        /// <summary>
        /// Reads export folders and pallet weight from the SELRATIA section of GSM.ini, with 15 as
        /// the weight default. Returns the session open error, 2 if reading throws, or 0.
        /// </summary>
        private int GetConfigSelratia()
        {
            int Error = 0;
            CSession mySession = new CSession();
            Error = mySession.Open3("GSM.ini");
            if (Error != 0)
                return Error;

            try
            {
                //Chemin d'export
                m_ShenkerPath = mySession.GetValue("SELRATIA", "SHENKER_PATH", "");
                m_TNTPath = mySession.GetValue("SELRATIA", "TNT_PATH", "");

                //Poids palette shenker
                m_WeightPalShenker = mySession.GetIntValue("SELRATIA", "POIDS_SHENKER", 15);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                Error = 2;
            }

            return Error;
        }

        /// <summary>
        /// Delivers a generated CSV to its export folder under its fixed short name, deleting a
        /// file already there. If the copy fails, a copy goes to DOC and the result is 2. A copy
        /// numbered from the BS.txt counter is then kept in DOC and the source file deleted.
        /// </summary>
        public int SaveSelratiaFile(string shortFileName, string fullFileName)
        {
            int Error = 0;

            string dest = "";
            string srce = fullFileName;
            string save = "";
            int numBs = Persistant.GetInt("BS.txt");
            // BSDB.csv goes to m_ShenkerPath; any other name, BSTNT.csv included, goes to
            // m_TNTPath.
            switch (shortFileName)
            {
                case "BSTNT.csv":
                default:
                    dest = m_TNTPath + "\\" + shortFileName;
                    save = System.Environment.CurrentDirectory + "\\DOC\\BSTNT" + numBs.ToString("00000") + ".csv";
                    break;
                case "BSDB.csv":
                    dest = m_ShenkerPath + "\\" + shortFileName;
                    save = System.Environment.CurrentDirectory + "\\DOC\\BSDB" + numBs.ToString("00000") + ".csv";
                    break;
            }

            try
            {
                if (System.IO.File.Exists(dest))
                {
                    System.Windows.Forms.MessageBox.Show("Suppression du fichier précédent : " + dest);
                    System.IO.File.Delete(dest);
                }

                System.IO.File.Copy(srce, dest);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Impossible de copier " + srce + "\r\nvers " + dest + "\r\n" + ex.Message);
                System.IO.File.Copy(srce, System.Environment.CurrentDirectory + "\\DOC\\" + shortFileName);
                Error = 2;
            }

            // The numbered archive copy and the deletion happen whether or not the delivery
            // succeeded.
            System.IO.File.Copy(srce, save);
            System.IO.File.Delete(srce);

            return Error;
        }

        /// <summary>
        /// Sums |quantity| × Ref[1] over the grid, or with count = true just |quantity|. The
        /// quantity comes from cell 3 and the reference from a column named reference. Example:
        /// rows −2 with weight 1.5 and 4 with weight 5 give 3 + 20 = 23.
        /// </summary>
        public decimal GetTotalWeight(DataGridView DGV, bool count = false)
        {
            decimal weight = 0;
            decimal qty = 0;

            if (DGV == null)
            {
                System.Windows.Forms.MessageBox.Show("Erreur 12345");
                return 0;
            }

            foreach (DataGridViewRow MyRow in DGV.Rows)
            {
                // A row with no cell 1 ends the scan.
                if (MyRow.Cells[1] == null)
                    break;

                string Ref = "";
                if (DGV.Columns["reference"] != null)
                    Ref = (string)MyRow.Cells["reference"].Value;

                CProduct Prod = m_GSM.GetProductByReference(Ref);
                // Unknown products are reported and add nothing to the total.
                if (Prod == null)
                {
                    System.Windows.Forms.MessageBox.Show("Référence " + Ref + " introuvable");
                    continue;
                }

                decimal Qty = Tools.ConvToDecimal(MyRow.Cells[3].Value);
                if (Qty < 0) Qty = -Qty;
                if (count)
                    qty += Qty;

                if (Prod.Ref[1] != null)
                {
                    decimal product_weight = Tools.ConvToDecimal2(Prod.Ref[1]);
                    weight += product_weight * Qty;
                }
            }

            if (!count)
                return weight;
            else
                return qty;
        }

        /// <summary>
        /// Writes the carrier file for the current project: total weight below 30 goes through
        /// ExportSpecial_Selratia_TNT, 30 or more through ExportSpecial_Selratia_Schenker. The
        /// Excel extension of FileName becomes .csv first, and a config failure only adds a
        /// warning.
        /// </summary>
        public int ExportSpecial(string FileName, string DocName)
        {
            int Error = GetConfigSelratia();
            if (Error != 0)
                System.Windows.Forms.MessageBox.Show("Récupération de la config Selratia impossible. Les fichiers d'export seront enregistrés dans DOC.");

            FileName = FileName.Replace(".xlsx", ".csv");
            FileName = FileName.Replace(".xls", ".csv");

            CContactGSM Project = null;
            if (m_Project != "")
            {
                m_GSM.Open();
                Project = m_GSM.GetProjectByName(m_Project);
                m_GSM.Close();
            }

            if (Project == null)
            {
                System.Windows.Forms.MessageBox.Show("Affaire introuvable: " + m_Project);
            }

            if (!m_GSM.IsOpen())
                m_GSM.Open();

            // This weight only chooses the exporter; each exporter computes its own figures again.
            decimal weight = GetTotalWeight(m_DGV);
            m_GSM.Close();

            //Choisir une option BS: poids total inf/sup 30
            if (weight < 30)
                Error = ExportSpecial_Selratia_TNT(FileName, m_DGV, Project);
            else
                Error = ExportSpecial_Selratia_Schenker(FileName, m_DGV, Project);

            return Error;
        }

        /// <summary>
        /// Writes one semicolon-separated line: empty fields, today's date, project name, count 1
        /// and total weight twice, then recipient data from the project contact, fixed sender
        /// fields and option flags. Positions are fixed, so adding or removing a ';' shifts every
        /// later field.
        /// </summary>
        private int ExportSpecial_Selratia_TNT(string FileName, DataGridView DGV, CContactGSM Project)
        {
            try
            {
                StreamWriter ww = new StreamWriter(FileName, false, new System.Text.UTF8Encoding(false));

                if (!m_GSM.IsOpen())
                    m_GSM.Open();

                decimal weight = GetTotalWeight(DGV);

                string str = "";
                str += ";";
                str += ";";
                str += System.DateTime.Now.ToString("dd/MM/yyyy") + ";";
                str += ";";

                str += m_Project + ";";
                str += "1;";
                str += weight.ToString() + ";";
                str += "1;";
                str += weight.ToString() + ";";
                str += "E;";

                str += Project.Web + ";";
                str += Project.Sigle + ";";
                string[] sAdresse = (Project.Adresse + ";" + ";").Split(';');
                str += sAdresse[0] + ";";
                str += sAdresse[1] + sAdresse[2] + ";";
                str += Project.Code + ";";
                str += Project.Ville + ";";
                str += ";";
                str += ";";
                str += ";";
                str += Project.Nom + ";";
                str += Project.Prenom + ";";

                str += TelTNT(Project.Tel1) + ";";
                str += TelTNT(Project.Tel2) + ";";
                str += Project.Mail + ";";
                str += "SOCIETE EXEMPLE;";
                str += "ETABLISSEMENT EXEMPLE;";
                str += "1 RUE DE L'EXEMPLE;";
                str += "00000;";
                str += "VILLE-EXEMPLE;";
                // The ';' inside this literal survives TelTNT, which removes only spaces and dots;
                // the result is 11 characters, so no padding, and the ';' acts as the field
                // separator.
                str += TelTNT("01.00.00.00.00;");
                str += ";;;;;;;";
                str += "J;";
                str += ";;";
                // The Saturday flag O is written only when the contact's Poste field reads
                // LIVRAISON SAMEDI.
                if (Project.Poste == "LIVRAISON SAMEDI")
                    str += "O;";
                else
                    str += ";";
                str += ";";
                str += "O;";
                str += ";;;;";

                ww.WriteLine(str);
                ww.Close();

                m_GSM.Close();

                // The file is then delivered and archived; a non-zero code also shows a message.
                int Error = SaveSelratiaFile("BSTNT.csv", FileName);
                if (Error != 0)
                    System.Windows.Forms.MessageBox.Show("Le fichier BSTNT n'a pas pu être sauvegardé dans " + m_TNTPath);

                return Error;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Writes one ';' line: date as yyyyMMdd, recipient from the project contact, parcel count
        /// equal to the total quantity, and weight equal to the configured pallet weight plus the
        /// goods weight, with two decimals and a dot, e.g. 15 + 23 gives 38.00.
        /// </summary>
        private int ExportSpecial_Selratia_Schenker(string FileName, DataGridView DGV, CContactGSM Project)
        {
            try
            {
                StreamWriter ww = new StreamWriter(FileName, false, new System.Text.UTF8Encoding(false));

                if (!m_GSM.IsOpen())
                    m_GSM.Open();

                decimal weight = m_WeightPalShenker + GetTotalWeight(DGV);
                decimal qty = GetTotalWeight(DGV, true);

                string str = "";
                str += "S";
                str += ";";
                // The '/' in this format is the culture's date separator; removing '/' and '.'
                // leaves only the eight digits.
                string strTime = DateTime.Now.ToString("yyyy/MM/dd");
                strTime = strTime.Replace("/", "");
                strTime = strTime.Replace(".", "");
                str += strTime;
                str += ";";
                str += "01";
                str += ";";
                str += "01";
                str += ";";
                str += "01";
                str += ";";
                str += "SOCIETE EXEMPLE";
                str += ";";
                str += Project.Web;
                str += ";";
                str += Project.Sigle;
                str += ";";
                // str = str ?? "" leaves str unchanged, so each such pair adds one empty field and
                // keeps later positions in place.
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                string[] sAdresse = (Project.Adresse + ";" + ";").Split(';');
                str += sAdresse[0];
                str += ";";
                str += sAdresse[1] + sAdresse[2];
                str += ";";
                str = str ?? "";
                str += ";";
                str += "FR";
                str += ";";
                str += Project.Code;
                str += ";";
                str += Project.Ville;
                str += ";";
                str += Project.Nom + " " + Project.Prenom;
                str += ";";
                str += TelTNT(Project.Tel1);
                str += ";";
                str = str ?? "";
                str += ";";
                str += m_Project;
                str += ";";
                str += "P";
                str += ";";
                str += "1";
                str += ";";
                str += qty.ToString();
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                // The comma is replaced so cultures with a decimal comma still output a dot.
                str += weight.ToString("0.00").Replace(",", ".");
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str += "A";
                str += ";";
                str += TelTNT(Project.Tel2);
                str += ";";
                str += Project.Mail;
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";
                str = str ?? "";
                str += ";";

                ww.WriteLine(str);
                ww.Close();

                m_GSM.Close();

                int Error = SaveSelratiaFile("BSDB.csv", FileName);
                if (Error != 0)
                    System.Windows.Forms.MessageBox.Show("Le fichier BSDB n'a pas pu être sauvegardé dans " + m_ShenkerPath);

                return Error;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Prints a fixed-position slip on a new CLinePrinter2: logo and header file, title with
        /// the next number and date, comment, supplier or client block and, outside receptions, the
        /// project. Then one line per m_ListBox entry with family, reference, designation, quantity
        /// and, with CConfig.PUV, unit price and line total.
        /// </summary>
        public void PrintWithGraphicsValritix(bool Preview)
        {
            m_GSM.Open();

            CContactGSM Client = null;
            CContactGSM Project = null;

            // Receptions look the name up as a supplier; any other direction as a customer plus
            // the project by name.
            if (m_Direction == TypeIO.Recep)
            {
                Client = m_GSM.GetSupplierByCompany(m_Client);
            }
            else
            {
                Client = m_GSM.GetCustomerByCompany(m_Client);
                Project = m_GSM.GetProjectByName(m_Project);
            }

            m_LP = new CLinePrinter2("Bordereau de stock GSM");

            PageHeader();

            string Date = System.DateTime.Now.ToLongDateString() + " - " + System.DateTime.Now.ToLongTimeString();
            string Title = GetPrintTitle();
            m_LP.AddTextXY(40, 200, Title + Date, true);
            m_LP.AddTextXY(40, 240, "Commentaire:", true);
            m_LP.AddTextXY(200, 240, m_Comment);                      //commentaire
            if (m_Direction == TypeIO.Recep)
                m_LP.AddTextXY(40, 260, "Fournisseur:", true);
            else
                m_LP.AddTextXY(40, 260, "Client:", true);

            if (Client != null) //societé, adresse, code postal et ville
            {
                m_LP.AddTextXY(200, 260, Client.Societe);

                m_LP.AddTextXY(200, 280, Client.Adresse);

                m_LP.AddTextXY(200, 300, Client.Code);
                m_LP.AddTextXY(300, 300, Client.Ville);
            }
            else
            {
                if (m_Direction == TypeIO.Recep)
                    m_LP.AddTextXY(200, 260, m_Supplier);
                else
                    m_LP.AddTextXY(200, 260, m_Client);
            }


            if (m_Direction != TypeIO.Recep)
            {
                m_LP.AddTextXY(40, 320, "Affaire:", true);
                if (Project != null)
                {
                    m_LP.AddTextXY(200, 320, Project.Societe);
                    m_LP.AddTextXY(200, 340, Project.Sigle);
                }
                else
                    m_LP.AddTextXY(200, 320, m_Project);
            }

            m_LP.SetSize(8);
            m_LP.GotoXY(0, 400);
            m_LP.AddTextX(100, "Famille", true);                       //famille
            m_LP.AddTextX(220, "Reference", true);                     //reference
            m_LP.AddTextX(350, "Designation", true);                   //designation
            m_LP.AddTextX(580, "Qté", true);                           //quantite
            if (CConfig.PUV)                          //Prix Unitaire, premier entier suivant s'il y a pas de 2e entier
            {
                m_LP.AddTextX(650, "P.U.", true);
                m_LP.AddTextX(700, "Total", true);
            }
            m_LP.AddLine("", false);
            m_LP.RepeatLineX(100, "_", 85, true);
            m_LP.AddLine("", false);
            decimal TotalPrice = 0;
            // Each list line is tab-separated as built by Init: field 0 reference, field 1
            // quantity.
            foreach (string ref_ in m_ListBox.Items)
            {
                string[] Line_split = ref_.Split('\t');

                CProduct Product = m_GSM.GetProductByReference(Line_split[0]);
                decimal Qty = Tools.ConvToDecimal2(Line_split[1]);
                m_LP.AddTextX(100, Tools.NormalizeString(Product.Famille, 15), false);                    //ok

                m_LP.AddTextX(220, Tools.NormalizeString(Product.Reference, 15));                    //ok

                m_LP.AddTextX(350, Tools.NormalizeString(Product.Designation, 30));                  //ok

                m_LP.AddTextX(580, Qty.ToString("00.00"));

                if (CConfig.PUV)
                {
                    m_LP.AddTextX(650, Product.PUV.ToString("00.00"), false);      //ok
                    decimal Prix = Qty * Product.PUV;
                    m_LP.AddTextX(700, Prix.ToString("00.00"));
                    // The total is the sum of quantity × PUV, with no tax in this layout.
                    TotalPrice += Prix;
                }
                m_LP.AddLine("", false);
            }

            m_GSM.Close();

            //pour l'affichage du total en fin de tableau
            if (CConfig.PUV)
            {
                m_LP.RepeatLineX(100, "_", 85, true);
                m_LP.AddTextX(220, "TOTAL", false);
                m_LP.AddTextX(700, TotalPrice.ToString("00.00") + CConfig.Money);
            }
            m_LP.AddLine("", false);
            m_LP.RepeatLineX(100, "_", 85, true);

            EndOfPrint(Preview);
        }

        /// <summary>
        /// Price including tax: 100 at rate 20 gives 100 × 120 / 100 = 120.
        /// </summary>
        private decimal PriceTVA(decimal P, decimal Taux)
        {
            return P * ((100 + Taux) / 100);
        }

        /// <summary>
        /// Writes unit price and line total at M5/M6 and, unless m_PP.TVA is −1, the tax and taxed
        /// total at M7/M8, adding each to the running totals. CustomTVA 0 means the default rate
        /// m_PP.TVA. Example: Qty 2, PU 10, rate 20 give 20, tax 4 and 24.
        /// </summary>
        private void PrintPrice3(decimal Qty, decimal PU, decimal CustomTVA = 0)
        {
            if (CustomTVA == 0)
                CustomTVA = m_PP.TVA;

            string Format = "00.00";

            m_LP.AddTextX(m_PP.M5, PU.ToString(Format), false);

            decimal Price = Qty * PU;
            m_LP.AddTextX(m_PP.M6, Price.ToString(Format), false);

            if (m_PP.TVA != -1)
            {
                decimal Taxe = (Price * CustomTVA / 100);
                decimal PriceAndTax = (Price + Taxe);

                m_LP.AddTextX(m_PP.M7, Taxe.ToString(Format), false);
                m_LP.AddTextX(m_PP.M8, PriceAndTax.ToString(Format), false);

                m_TotalTVA += Taxe;
                m_TotalTTC += (Price + Taxe);
            }
            m_TotalHT += Price;
        }

        /// <summary>
        /// Chooses the unit price: nothing when neither PUA nor PUV is enabled; receptions use PUA,
        /// or PUV when PUA is off; other directions use PUV when enabled, else PUA.
        /// </summary>
        private void PrintPrice2(decimal Qty, CProduct Prod)
        {
            decimal PU = 0;

            if (!CConfig.PUA && !CConfig.PUV)
                return;

            PU = Prod.PUA;


            if (m_Direction == TypeIO.Recep)
            {
                if (!CConfig.PUA)
                    PU = Prod.PUV;
            }
            else
            {
                if (CConfig.PUV)
                {
                    // With two price levels, Prod.PU2 is passed as PrintPrice3's CustomTVA
                    // argument.
                    if (CConfig.MultiplePrices == 2)
                    {
                        PrintPrice3(Qty, Prod.PUV, Prod.PU2);
                        return;
                    }
                    PU = Prod.PUV;
                }
            }

            PrintPrice3(Qty, PU, 0);
        }

        //pour insérer les produits dans le tableau lors de l'impression
        private int ColWidthBrimefen(int Num)
        {
            // Width in printer units of raw column Num: 100, 60 or 50 for columns 1 to 18, 0
            // otherwise. A 0 makes the raw printers skip the column, so column 0 and any column
            // after 18 never print.
            int COLWIDTH_BRIMEFEN = 0;
            switch (Num)
            {
                case 1: COLWIDTH_BRIMEFEN = 100; break;

                case 2: COLWIDTH_BRIMEFEN = 100; break;

                case 3: COLWIDTH_BRIMEFEN = 100; break;

                case 4: COLWIDTH_BRIMEFEN = 50; break;
                //QTE
                case 5: COLWIDTH_BRIMEFEN = 50; break;

                case 6: COLWIDTH_BRIMEFEN = 60; break;

                case 7: COLWIDTH_BRIMEFEN = 100; break;

                case 8: COLWIDTH_BRIMEFEN = 50; break;
                //Quantite
                case 9: COLWIDTH_BRIMEFEN = 50; break;
                //Prix unitaire
                case 10: COLWIDTH_BRIMEFEN = 50; break;
                //P.A.T HT
                case 11: COLWIDTH_BRIMEFEN = 50; break;
                //T.V.A
                case 12: COLWIDTH_BRIMEFEN = 50; break;
                //TOTAL TTC
                case 13: COLWIDTH_BRIMEFEN = 50; break;

                case 14: COLWIDTH_BRIMEFEN = 50; break;

                case 15: COLWIDTH_BRIMEFEN = 50; break;

                case 16: COLWIDTH_BRIMEFEN = 50; break;

                case 17: COLWIDTH_BRIMEFEN = 50; break;

                case 18: COLWIDTH_BRIMEFEN = 50; break;
            }

            return COLWIDTH_BRIMEFEN;
        }

        /// <summary>
        /// Prints a grid row column by column from M1, each text cut to width / 10 characters (100
        /// gives 10, 50 gives 5), moving x by the column width.
        /// </summary>
        private void PrintRawData(DataGridViewRow row)
        {
            int x_arriv = 0;
            for (int c = 0; c < row.Cells.Count; c++)
            {
                int COLWIDTH_BRIMEFEN = ColWidthBrimefen(c);
                if (COLWIDTH_BRIMEFEN == 0) continue;

                string Text = Tools.ConvToString(row.Cells[c].Value);
                Text = Tools.CutString(Text, COLWIDTH_BRIMEFEN / 10);
                m_LP.AddTextX(m_PP.M1 + x_arriv, Text, false);
                x_arriv += COLWIDTH_BRIMEFEN;
            }

            m_LP.AddLine("", false);
        }


        /// <summary>
        /// Prints the column header texts with the same widths and cuts as PrintRawData, so headers
        /// line up with the data.
        /// </summary>
        private void PrintRawHeader(DataGridView dgv)
        {
            int x_arriv = 0;
            for (int c = 0; c < dgv.Columns.Count; c++)
            {
                int COLWIDTH_BRIMEFEN = ColWidthBrimefen(c);
                if (COLWIDTH_BRIMEFEN == 0) continue;

                string Text = dgv.Columns[c].HeaderText;
                Text = Tools.CutString(Text, COLWIDTH_BRIMEFEN / 10);
                m_LP.AddTextX(m_PP.M1 + x_arriv, Text, false);
                x_arriv += COLWIDTH_BRIMEFEN;
            }

            m_LP.AddLine("", false);
        }

        /// <summary>
        /// Returns the index of the first m_DGV column whose upper-cased name contains QUANTIT or
        /// equals QTY or NOMBRE; when none matches it shows error 75 and returns 0.
        /// </summary>
        private int GetColQty(DataGridViewRow row)
        {
            foreach (DataGridViewColumn col in m_DGV.Columns)
            {
                string colName = col.Name.ToUpper();

                if (colName.Contains("QUANTIT"))
                    return col.Index;

                if (colName == "QTY")
                    return col.Index;

                if (colName == "NOMBRE")
                    return col.Index;

                if (colName == "nombre")
                    return col.Index;
            }

            System.Windows.Forms.MessageBox.Show("Erreur 75: Format incorrect");

            return 0;
        }

        /// <summary>
        /// Prints one grid row of the parameterised table: reference from cell 0, or cell 1 when
        /// cell 0 holds Entree or Sortie, and quantity from the cached quantity column. Then
        /// family, reference, designation, quantity, prices and optional place, plus an extra
        /// designation line when it is long enough.
        /// </summary>
        private void PrintProduct(DataGridViewRow row)
        {
            string Ref = (string)row.Cells[0].Value;
            if (Ref == "Entree" || Ref == "Sortie")
                Ref = (string)row.Cells[1].Value;

            CProduct Prod = m_GSM.GetProductByReference(Ref);

            if (Prod == null)
                return;

            decimal qty = 0;
            if (m_ColQty == -1)
                m_ColQty = GetColQty(row);

            qty = Tools.ConvToDecimal(row.Cells[m_ColQty].Value);

            //on cumule les quantités
            if (CConfig.Bordereau == 15)
            {
                // Bordereau 15 merges consecutive rows of one reference: a repeat only adds to
                // m_LastQty, and a new reference prints the previous run with its total. Rows A 2,
                // A 3, B 1 print A 5 when B arrives; B prints only when a later different
                // reference comes.
                if (m_LastReference == Ref)
                {
                    m_LastQty += qty;
                    return;
                }

                // The previous run's quantity and product are the ones printed; Prod is reloaded
                // for m_LastReference because it holds the current row's product.
                decimal lastQty = m_LastQty;
                m_LastQty = qty;

                //c'est maintenant seulement qu'on récupère le produit en BDD
                //pour avoir le bon produit
                Prod = m_GSM.GetProductByReference(m_LastReference);

                m_LastReference = Ref;

                if (Prod == null)
                    return;

                qty = lastQty;
            }

            if (qty < 0) qty = -qty;

            string sst = "";
            if (CConfig.SousStock != TelneRo.CConfig.eSst.NONE)
            {
                // A missing sst column is ignored.
                try
                {
                    sst = (string)row.Cells["sst"].Value;
                }
                catch { }
            }


            if (m_PP.FAMILY)
                m_LP.AddTextX(m_PP.M1, Tools.CutString(Prod.Famille, m_PP.TXT1), false);

            m_LP.AddTextX(m_PP.M2, Tools.CutString(Prod.Reference, m_PP.TXT2), false);

            // Bordereau 24 writes Ref[0] at M1, the family position.
            if (CConfig.Bordereau == 24)
                m_LP.AddTextX(m_PP.M1, Tools.CutString(Prod.Ref[0], m_PP.TXT1), false);

            m_LP.AddTextX(m_PP.M3, Tools.CutString2(Prod.Designation, m_PP.TXT3), false);

            if (m_PP.DECIMALES)
                m_LP.AddTextX(m_PP.M4, qty.ToString("0.00"), false);
            else
                m_LP.AddTextX(m_PP.M4, qty.ToString("0"), false);

            // The quantity total is kept whether or not prices print.
            m_TotalQty += qty;

            if (m_Type == TypeDoc.Facture || m_Type == TypeDoc.ProFormat || m_PP.PU)
            {
                PrintPrice2(qty, Prod);
            }

            if (CConfig.Bordereau == 29)
                m_LP.AddTextX(m_PP.M5, Tools.CutString2(Prod.Emplacement, m_PP.TXT5));

            m_LP.AddLine();

            // en-dessous du produit de la désignation surdéfinie
            string desc = Tools.CutString3(Prod.Designation, m_PP.TXT3);
            // The text returned by CutString3 is printed on an extra line only when it exceeds
            // five characters.
            if (desc.Length > 5)
            {
                m_LP.AddTextX(m_PP.M3, desc, false);
                m_LP.AddLine();
            }

            // A separator line follows each product when CConfig.Y_Bordereau_Line is non-zero.
            if (CConfig.Y_Bordereau_Line != 0)
                m_LP.RepeatLineX(m_PP.M1, "-", m_PP.SEPARATOR, true);
        }


        /// <summary>
        /// PrintPage handler for plain text: measures how many characters of stringToPrint fit
        /// within the margins, draws them, removes them and asks for another page while text
        /// remains. After the last page it restores the full text so the document can be printed
        /// again.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int charactersOnPage = 0;
            int linesPerPage = 0;

            // Sets the value of charactersOnPage to the number of characters 
            // of stringToPrint that will fit within the bounds of the page.
            e.Graphics.MeasureString(stringToPrint, MyFont,
                e.MarginBounds.Size, StringFormat.GenericTypographic,
                out charactersOnPage, out linesPerPage);

            // Draws the string within the bounds of the page
            e.Graphics.DrawString(stringToPrint, MyFont, Brushes.Black,
                e.MarginBounds, StringFormat.GenericTypographic);

            // Remove the portion of the string that has been printed.
            stringToPrint = stringToPrint.Substring(charactersOnPage);

            // Check to see if more pages are to be printed.
            e.HasMorePages = (stringToPrint.Length > 0);

            // If there are no more pages, reset the string to be printed.
            if (!e.HasMorePages)
                stringToPrint = documentContents;
        }

        /// <summary>
        /// Loads the whole file into documentContents and primes stringToPrint; the path also
        /// becomes the print job name.
        /// </summary>
        private void ReadDocument(string pathToDoc)
        {
            printDocument1.DocumentName = pathToDoc;

            using (FileStream stream = new FileStream(pathToDoc, FileMode.Open))
            using (StreamReader reader = new StreamReader(stream))
            {
                documentContents = reader.ReadToEnd();
            }

            stringToPrint = documentContents;
        }

        /// <summary>
        /// Same as the other overload for a fixed file in a fixed folder; the job name is the bare
        /// file name.
        /// </summary>
        private void ReadDocument()
        {
            string pathToDoc = "OPH.txt";
            string DocPath = "c:\\FENDATRA\\";
            printDocument1.DocumentName = pathToDoc;

            using (FileStream stream = new FileStream(DocPath + pathToDoc, FileMode.Open))
            using (StreamReader reader = new StreamReader(stream))
            {
                documentContents = reader.ReadToEnd();
            }

            stringToPrint = documentContents;
        }


        /// <summary>
        /// Writes logo, title, date, comment, supplier or client block, base folder and project at
        /// the top of m_LP. The contact lookups need m_GSM open, which PrintWithParams does before
        /// calling it.
        /// </summary>
        private void PrintHeader()
        {
            int DX = m_PP.M1 + 200;
            string Date = System.DateTime.Now.ToLongDateString();

            // TIME appends the time to the date; with CConfig.Facturation the invoice date
            // m_Facture replaces both.
            if (m_PP.TIME)
                Date += System.DateTime.Now.ToLongTimeString();
            if (CConfig.Facturation)
                Date = m_Facture.ToLongDateString();

            if (DocTitle == null)
                DocTitle = GetPrintTitle();

            CContactGSM Client = null;
            CContactGSM Project = null;

            if (m_Direction == TypeIO.Recep)
                Client = m_GSM.GetSupplierByCompany(m_Client);
            else
            {
                Client = m_GSM.GetCustomerByCompany(m_Client);
                Project = m_GSM.GetProjectByName(m_Project);
            }

            PageHeader();

            // Bordereau 28 puts title and date at M5 near the top and starts the body at 160;
            // other layouts start at 200 at M1.
            if (CConfig.Bordereau == 28)
            {
                m_LP.SetYPos(10);
                m_LP.AddLineX(m_PP.M5, DocTitle, true);
                m_LP.AddLineX(m_PP.M5, "Date:" + Date, true);
                m_LP.SetYPos(160);
            }
            else
            {
                m_LP.SetYPos(200);
                m_LP.AddLineX(m_PP.M1, DocTitle, true);
                m_LP.AddX(m_PP.M1, Date, true);
            }

            m_LP.AddLine();

            if (m_Type == TypeDoc.ProFormat)
                m_LP.AddLineX(m_PP.M1, "PRO-FORMA   PRO-FORMA    PRO-FORMA    PRO-FORMA", true);

            if (Tools.IsValidString2(m_Comment))
            {
                m_LP.AddX(m_PP.M1, "Commentaire:", true);
                m_LP.AddLineX(DX, m_Comment, true);
            }

            // Receptions print a Fournisseur label before the party block.
            if (m_Direction == TypeIO.Recep)
                m_LP.AddX(m_PP.M1, Local.Text("Fournisseur:", 11), true);

            //pour les clients et fournisseurs de la société
            if (Client != null && Tools.IsValidString(Client.Societe))
            {
                m_LP.AddX(m_PP.M1, "Client:", true);
                m_LP.AddLineX(DX, Client.Societe, false);
                m_LP.AddLineX(DX, Client.Adresse, false);
                m_LP.AddLineX(DX, Client.Code + " " + Client.Ville, false);
            }
            else
            {
                if (m_Direction == TypeIO.Recep)
                    m_LP.AddLineX(DX, m_Supplier, false);
                else
                {
                    if (Tools.IsValidString(m_Client))
                    {
                        m_LP.AddX(m_PP.M1, "Client:", true);
                        m_LP.AddLineX(DX, m_Client, false);
                    }
                }
            }

            // With several stock bases, the name of the current directory identifies the base.
            if (CConfig.MultiStocks)
            {
                string Current = System.IO.Path.GetFileName(System.Environment.CurrentDirectory);
                m_LP.AddX(m_PP.M1, "Base:", true);
                m_LP.AddLineX(DX, Current, false);
            }

            if (Project != null)
            {
                m_LP.AddX(m_PP.M1, "Affaire:", true);
                m_LP.AddX(DX, Project.Societe, false);
                m_LP.AddLine();
                m_LP.AddLineX(DX, Project.Sigle, false);
            }
        }

        /// <summary>
        /// Prints the column titles at y 400 in the positions M1 to M8 that PrintProduct uses.
        /// Price titles appear only for invoices, pro-formas or when PU is set; tax titles only
        /// when TVA is not −1.
        /// </summary>
        private void PrintTableHeader()
        {
            m_LP.SetSize(8); //taille de l'en-tête du tableau
            m_LP.GotoXY(0, 400);
            if (m_PP.FAMILY)
            {
                m_LP.AddTextX(m_PP.M1, Local.Text("Famille", 11), true);
            }

            string Text1 = CConfig.COL_REFERENCE;
            string Text2 = CConfig.COL_REF2;
            string Text3 = CConfig.COL_REF3;

            switch (CConfig.Bordereau)
            {
                case 24:
                    m_LP.AddTextX(m_PP.M1, Text2, true);
                    m_LP.AddTextX(m_PP.M3, Text3, true);
                    break;
                default:
                    m_LP.AddTextX(m_PP.M2, Text1, true);
                    m_LP.AddTextX(m_PP.M3, Local.Text("Designation", 22), true);
                    break;
            }

            m_LP.AddTextX(m_PP.M4, Local.Text("Qté", 13), true);

            if (m_Type == TypeDoc.Facture || m_Type == TypeDoc.ProFormat || m_PP.PU)
            {
                if (CConfig.PUV || CConfig.PUA)
                {
                    m_LP.AddTextX(m_PP.M5, Local.Text("P.U.", 15), true);
                    if (m_PP.TVA != -1)
                    {
                        m_LP.AddTextX(m_PP.M6, "HT", true);
                        m_LP.AddTextX(m_PP.M7, "TVA", true);
                        m_LP.AddTextX(m_PP.M8, "TTC", true);
                    }
                    else
                        m_LP.AddTextX(m_PP.M6, "Total", true);
                }
            }

            if (CConfig.Bordereau == 29)
                m_LP.AddTextX(m_PP.M5, "Emplacement", true);

            m_LP.AddLine("", false);
            m_LP.RepeatLineX(m_PP.M1, "_", m_PP.SEPARATOR, true);
            m_LP.AddLine("", false);
        }

        /// <summary>
        /// Prints m_DGV as it stands through PrintRawHeader and PrintRawData, then an optional
        /// closing line at M2 after two blank lines.
        /// </summary>
        private void PrintTableDataRaw(string LastLine = null)
        {
            m_LP.SetLinePerPage(CConfig.Y_Bordereau_Page);
            m_LP.SetSize(CPrintLine2.FontSize.small);

            PrintRawHeader(m_DGV);

            foreach (DataGridViewRow row in m_DGV.Rows)
            {
                PrintRawData(row);
            }

            if (LastLine != null)
            {
                m_LP.AddLine("", false);
                m_LP.AddLine("", false);
                m_LP.AddTextX(m_PP.M2, LastLine, true);
            }
        }

        /// <summary>
        /// Resets the totals, prints every grid row, closes m_GSM and adds the HT/TVA/TTC totals
        /// row under the same conditions as the price titles. Totals use format 00.00, or 00 with
        /// two price levels.
        /// </summary>
        private void PrintTableData()
        {
            m_LP.SetLinePerPage(CConfig.Y_Bordereau_Page);

            m_TotalHT = 0;
            m_TotalTVA = 0;
            m_TotalTTC = 0;
            m_TotalQty = 0;

            foreach (DataGridViewRow row in m_DGV.Rows)
            {
                if (m_PP.LINE_STYLE == 1)
                    m_LP.RepeatThinLineX(m_PP.M1, "_", m_PP.SEPARATOR, false);

                PrintProduct(row);
            }

            m_GSM.Close();

            m_LP.RepeatLineX(m_PP.M1, "_", m_PP.SEPARATOR, true);

            if (m_Type == TypeDoc.Facture || m_Type == TypeDoc.ProFormat || m_PP.PU)
            {
                if (CConfig.PUV || CConfig.PUA)
                {
                    string Format = "00.00";
                    if (CConfig.MultiplePrices == 2)
                        Format = "00";

                    m_LP.AddTextX(m_PP.M5, "TOTAL", true);
                    m_LP.AddTextX(m_PP.M6, m_TotalHT.ToString(Format) + " " + CConfig.Money, true);
                    if (m_PP.TVA != -1)
                    {
                        m_LP.AddTextX(m_PP.M7, m_TotalTVA.ToString(Format) + " " + CConfig.Money, true);
                        m_LP.AddTextX(m_PP.M8, m_TotalTTC.ToString(Format) + " " + CConfig.Money, true);
                    }
                    m_LP.AddLine("", false);
                    m_LP.RepeatLineX(m_PP.M1, "_", m_PP.SEPARATOR, true);
                }
            }
        }

        /// <summary>
        /// Prints a full parameterised slip (header, column titles, rows, footer) from the
        /// ParamsName section, then calls itself for the remaining copies. Example: COPY 3 with
        /// m_Copies at 0 gives three prints and ends at 0.
        /// </summary>
        public void PrintWithParams(bool Preview, string ParamsName = "BORDEREAU")
        {
            m_PP = new CPrintParams();
            m_PP.LoadParams(ParamsName);

            // 0 means no run is in progress, so the copy count is reloaded.
            if (m_Copies == 0)
                m_Copies = m_PP.COPY;

            int DX = m_PP.M1 + 200;

            m_GSM.Open();

            m_LP = new CLinePrinter2("Bordereau de stock GSM");

            m_LP.SetLinePerPage(CConfig.Y_Bordereau_Page);

            PrintHeader();

            PrintTableHeader();

            PrintTableData();

            PageFooter();

            EndOfPrint(Preview);

            // Each recursive copy reloads the parameters and reopens the database; DocTitle is
            // kept from the first copy.
            m_Copies--;
            if (m_Copies > 0)
                PrintWithParams(Preview, ParamsName);
        }

        /// <summary>
        /// Prints the grid raw with the default parameters; it counts down m_Copies but does not
        /// load it.
        /// </summary>
        public void PrintWithParamsRaw(bool Preview = true, String LastLine = null)
        {
            m_PP = new CPrintParams();
            m_PP.LoadParams();

            m_LP = new CLinePrinter2("Product List " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
            m_LP.SetLinePerPage(CConfig.Y_Bordereau_Page);

            PrintTableDataRaw(LastLine);

            EndOfPrint(Preview);

            m_Copies--;
            if (m_Copies > 0)
                PrintWithParamsRaw(Preview, LastLine);
        }


        /// <summary>
        /// Prints a slip from m_ListBox2 lines with reference, designation, colour (Ref[1]),
        /// quantity and sender/receiver columns, plus a quantity total. Reception and expedition
        /// use the wide layout; other directions move the right-hand columns left and allow 19
        /// colour characters.
        /// </summary>
        public void PrintWithGraphicsTalvivik(bool Preview, bool MoveSST)
        {
            int X_Com = 450;
            int CHAR_MARQUE_COULEUR = 16;
            int X_Qty = 600;
            int X_Exp_Mvt = 700;
            int X_Dest_Mvt = 750;

            m_GSM.Open();
            CContactGSM Client = null;
            CContactGSM Project = null;

            switch (m_Direction)
            {
                case TypeIO.Recep:
                    Client = m_GSM.GetSupplierByCompany(m_Client);
                    break;

                case TypeIO.Expe:
                    Client = m_GSM.GetCustomerByCompany(m_Client);
                    Project = m_GSM.GetProjectByName(m_Project);
                    break;

                default:
                    X_Com = 350;
                    X_Qty = 500;
                    X_Exp_Mvt = 550;
                    X_Dest_Mvt = 650;
                    CHAR_MARQUE_COULEUR = 19;
                    break;
            };

            m_LP = new CLinePrinter2("Bordereau de stock GSM");

            PageHeader();

            string DateStr = System.DateTime.Now.ToLongDateString() + " - " + System.DateTime.Now.ToLongTimeString();
            string CompanyName = "Bon de stock";
            // The title text comes from configuration per direction.
            switch (m_Direction)
            {
                case TypeIO.Recep:
                    CompanyName = CConfig.Bordereau_Entree;
                    break;
                case TypeIO.Expe:
                    CompanyName = CConfig.Bordereau_Sortie;
                    break;
                default:
                    CompanyName = CConfig.Bordereau_Mouvement;
                    break;
            }

            m_LP.AddTextXY(40, 200, CompanyName, true);                             //nom du bordereau
            m_LP.AddTextXY(40, 220, "Date: ", true);
            m_LP.AddTextXY(200, 220, DateStr);

            m_LP.AddTextXY(40, 240, "Commentaire:", true);
            m_LP.AddTextXY(200, 240, m_Comment);                                   //commentaire

            if (m_Direction == TypeIO.Recep)
            {
                m_LP.AddTextXY(40, 260, "Fournisseur:", true);
                m_LP.AddTextXY(200, 260, m_Supplier);
            }
            else
            {
                //pour les clients et fournisseurs de la société
                if (Client != null)
                {
                    m_LP.AddTextXY(40, 260, "Client:", true);
                    m_LP.AddTextXY(200, 260, Client.Societe);              //societé

                    m_LP.AddTextXY(200, 280, Client.Adresse);              //adresse

                    m_LP.AddTextXY(200, 300, Client.Code);                 //code postal
                    m_LP.AddTextXY(300, 300, Client.Ville);                //ville
                }
                else
                {
                    if (Tools.IsValidString(m_Client))
                    {
                        m_LP.AddTextXY(40, 260, "Client:", true);
                        m_LP.AddTextXY(200, 260, m_Client);              //societé
                    }
                }
            }

            m_LP.SetSize(8); //taille de l'en-tête du tableau
            m_LP.GotoXY(0, 400);
            m_LP.AddTextX(40, "Reference", true);
            m_LP.AddTextX(200, "Designation", true);
            m_LP.AddTextX(X_Com, "Coloris", true);
            m_LP.AddTextX(X_Qty, "Qté", true);
            m_LP.AddTextX(X_Exp_Mvt, "Expediteur", true);
            if (m_Direction == TypeIO.Move)
                m_LP.AddTextX(X_Dest_Mvt, "Destinataire", true);

            m_LP.AddLine("", false);
            m_LP.RepeatLineX(40, "_", 95, true);
            m_LP.AddLine("", false);
            decimal TotalPrice = 0;
            // Fields 2 and 3 of each line, when present, fill the Expediteur and Destinataire
            // columns; only moves show the Destinataire title.
            foreach (string ref_ in m_ListBox2.Items)
            {
                string[] Line_split = ref_.Split('\t');
                CProduct Product = m_GSM.GetProductByReference(Line_split[0]);
                if (Product == null)
                    System.Windows.Forms.MessageBox.Show("Référence inconnue: " + Line_split[0]);

                decimal Qty = Tools.ConvToDecimal2(Line_split[1]);

                m_LP.AddTextX(40, Tools.CutString(Product.Reference, 14));                    //ok

                m_LP.AddTextX(200, Tools.CutString(Product.Designation, 27));                  //ok

                if (Product.Ref[1] != null)
                    m_LP.AddTextX(X_Com, Tools.CutString(Product.Ref[1], CHAR_MARQUE_COULEUR));    //ok
                m_LP.AddTextX(X_Qty, Qty.ToString("00.00"));

                // The TOTAL row shows the sum of quantities.
                TotalPrice += Qty;
                //Ne pas retirer !!
                string text1 = "";
                string text2 = "";
                if (Line_split.Length > 2)
                    text1 = Line_split[2];
                if (Line_split.Length > 3)
                    text2 = Line_split[3];
                m_LP.AddTextX(X_Exp_Mvt, text1, false);
                m_LP.AddTextX(X_Dest_Mvt, text2, false);

                m_LP.AddLine("", false);
            }

            m_GSM.Close();

            m_LP.RepeatLineX(40, "_", 95, true);
            m_LP.AddTextX(350, "TOTAL", true);
            m_LP.AddTextX(X_Qty, TotalPrice.ToString(), true);
            m_LP.AddLine("", false);
            m_LP.RepeatLineX(40, "_", 95, true);

            EndOfPrint(Preview);
        }

        /// <summary>
        /// Prints a sub-stock movement slip with source and destination from m_ListBox lines and a
        /// quantity total. With CConfig.PdfPrinter set, it makes that printer the default, prints
        /// without preview and restores the previous default.
        /// </summary>
        public void PrintMvtSousStocks(bool Preview, String SSTSource, String SSTDest)
        {
            int CHAR_MARQUE_COULEUR = 19;
            int X_Qty = 650;
            int X_Com = 500;

            m_GSM.Open();

            m_LP = new CLinePrinter2("Bordereau de mouvement GSM");

            PageHeader();

            string DateStr = System.DateTime.Now.ToLongDateString() + " - " + System.DateTime.Now.ToLongTimeString();

            m_LP.AddTextXY(40, 200, "Bon de mouvement", true);             //nom du bordereau

            m_LP.AddTextXY(40, 220, "", true);

            m_LP.AddTextXY(40, 260, "Date: ", true);
            m_LP.AddTextXY(200, 260, DateStr);

            m_LP.AddTextXY(40, 290, "Commentaire:", true);
            m_LP.AddTextXY(200, 290, m_Comment);                           //commentaire

            m_LP.AddTextXY(40, 320, "Source:", true);
            m_LP.AddTextXY(200, 320, SSTSource);

            m_LP.AddTextXY(40, 350, "Destination:", true);
            m_LP.AddTextXY(200, 350, SSTDest);

            m_LP.SetSize(8);
            m_LP.GotoXY(0, 400);
            m_LP.AddTextX(40, "Reference", true);
            m_LP.AddTextX(200, "Designation", true);
            m_LP.AddTextX(X_Com, "Coloris", true);
            m_LP.AddTextX(X_Qty, "Qté", true);

            m_LP.AddLine("", false);
            m_LP.RepeatLineX(40, "_", 95, true);
            m_LP.AddLine("", false);
            decimal TotalPrice = 0;
            foreach (string ref_ in m_ListBox.Items)
            {
                string[] Line_split = ref_.Split('\t');
                CProduct Product = m_GSM.GetProductByReference(Line_split[0]);
                if (Product == null)
                    System.Windows.Forms.MessageBox.Show("Référence inconnue: " + Line_split[0]);

                decimal Qty = Tools.ConvToDecimal2(Line_split[1]);
                string text1 = "";
                string text2 = "";
                if (Line_split.Length > 2)
                    text1 = Line_split[2];
                if (Line_split.Length > 3)
                    text2 = Line_split[3];
                // Talvivik installations print the texts uncut.
                if (CConfig.CUSTOM(CConfig.OEM.Talvivik))
                {
                    m_LP.AddTextX(40, Product.Reference);                      //ok
                    m_LP.AddTextX(200, Product.Designation);

                    if (Product.Ref[1] != null)
                        m_LP.AddTextX(X_Com, Product.Ref[1]);            //ok
                }
                else
                {
                    m_LP.AddTextX(40, Tools.CutString(Product.Reference, 14));                        //ok
                    m_LP.AddTextX(200, Tools.CutString(Product.Designation, 27));                     //ok

                    if (Product.Ref[1] != null)
                        m_LP.AddTextX(X_Com, Tools.CutString(Product.Ref[1], CHAR_MARQUE_COULEUR));       //ok
                }
                m_LP.AddTextX(X_Qty, Qty.ToString("00.00"));

                TotalPrice += Qty;
                m_LP.AddLine("", false);
            }

            m_GSM.Close();
            m_LP.RepeatLineX(40, "_", 95, true);

            m_LP.AddLine("", false);
            m_LP.AddTextX(290, "TOTAL", true);
            m_LP.AddTextX(X_Qty, TotalPrice.ToString(), true);
            m_LP.AddLine("", false);
            m_LP.RepeatLineX(40, "_", 95, true);

            if (CConfig.PdfPrinter != null)
            {
                SetDefaultPrinter(CConfig.PdfPrinter);
                EndOfPrint(false);
                CLinePrinter2.DefaultPrinterRestore();
            }
            else
                EndOfPrint(Preview);
        }

        /// <summary>
        /// Header for a given printer: the logo at 40, 40 when present, then each line of the
        /// header file at x 250 in size 12.
        /// </summary>
        private void PageHeader(CLinePrinter2 LP)
        {
            if (File.Exists(FILE_IMAGE))
            {
                Image image = Image.FromFile(FILE_IMAGE);
                LP.AddImageXY(40, 40, image);
            }

            LP.SetSize(12);

            if (File.Exists(FILE_HEADER))
            {
                StreamReader stream = new StreamReader(FILE_HEADER);
                while (!stream.EndOfStream)
                    LP.AddLineX(250, stream.ReadLine(), true);
                stream.Close();
            }
        }

        /// <summary>
        /// Writes unit price and line total at M5/M6 and returns the total so the caller can add
        /// it.
        /// </summary>
        private decimal PrintPrice(CLinePrinter2 LP, decimal Qty, decimal PU, CPrintParams PP)
        {
            LP.AddTextX(PP.M5, PU.ToString("00.00"), false);

            decimal Price = Qty * PU;
            LP.AddTextX(PP.M6, Price.ToString("00.00"));

            return Price;
        }


        /// <summary>
        /// Prints one m_ListBox line with family, reference, field 2 at M3 and quantity, plus the
        /// price for invoices, pro-formas or when PU is set. The line needs at least three tab
        /// fields, which Init provides. Totals are updated through the ref parameters.
        /// </summary>
        private void PrintProductGalrolor(CLinePrinter2 LP, String Line, CPrintParams PP, ref decimal TotalQty, ref decimal TotalPrice)
        {
            string[] Line_split = Line.Split('\t');
            CProduct Product = m_GSM.GetProductByReference(Line_split[0]);

            if (Product == null)
                return;

            decimal Qty = Tools.ConvToDecimal2(Line_split[1]);

            string NumLot = Line_split[2];
            if (Qty < 0) Qty = -Qty;

            string dispComment = "";
            if (Line_split.Length > 2)
                dispComment = Line_split[2];

            LP.AddTextX(PP.M1, Tools.CutString(Product.Famille, PP.TXT1), false);
            LP.AddTextX(PP.M2, Tools.CutString(Product.Reference, PP.TXT2), false);
            LP.AddTextX(PP.M3, NumLot);
            if (PP.DECIMALES)
                LP.AddTextX(PP.M4, Qty.ToString("0.00"), false);
            else
                LP.AddTextX(PP.M4, Qty.ToString("0"), false);

            TotalQty = TotalQty + Qty;

            if (m_Type == TypeDoc.Facture || m_Type == TypeDoc.ProFormat || PP.PU)
            {
                // PUV is used only when PUV is enabled and PUA is not; otherwise PUA.
                if (CConfig.PUV && !CConfig.PUA)
                    TotalPrice = TotalPrice + PrintPrice(LP, Qty, Product.PUV, PP);
                else
                    TotalPrice = TotalPrice + PrintPrice(LP, Qty, Product.PUA, PP);
            }
            LP.AddLine();
        }

        /// <summary>
        /// Grid version with consecutive-reference grouping: rows of one reference add up, and the
        /// previous run prints when a new reference arrives. Cell 0 is the reference, cell 1 the
        /// quantity, cell 3 the lot; totals go to the TotalQty and TotalPrice fields.
        /// </summary>
        private void PrintProductGalrolor(CLinePrinter2 LP, CPrintParams PP, DataGridViewRow row)
        {
            string Ref = (string)row.Cells[0].Value;
            CProduct Prod = m_GSM.GetProductByReference(Ref);
            decimal qty = Tools.ConvToDecimal2((string)row.Cells[1].Value);
            string lot = (string)row.Cells[3].Value; //pas de lots !

            if (m_LastReference == Ref)
            {
                m_LastQty += qty;
            }
            else
            {
                decimal lastQty = m_LastQty;
                m_LastQty = qty;

                //c'est maintenant seulement qu'on récupère le produit en BDD
                //pour avoir le bon produit
                Prod = m_GSM.GetProductByReference(m_LastReference);

                m_LastReference = Ref;

                if (Prod == null)
                    return;

                qty = lastQty;

                if (qty < 0) qty = -qty;

                string dispComment = "";
                if (row.Cells.Count > 2)
                    dispComment = (string)row.Cells[2].Value;

                if (CConfig.Bordereau != 24)
                    LP.AddTextX(PP.M1, Tools.CutString(Prod.Famille, PP.TXT1), false);

                LP.AddTextX(PP.M2, Tools.CutString(Prod.Reference, PP.TXT2), false);

                if (lot != null)
                    LP.AddTextX(PP.M3, Tools.CutString2(lot, PP.TXT3), false);

                LP.AddTextX(PP.M3, Tools.CutString2("Pas de No de serie", PP.TXT3), false);
                if (PP.DECIMALES)
                    LP.AddTextX(PP.M4, qty.ToString("0.00"), false);
                else
                    LP.AddTextX(PP.M4, qty.ToString("0"), false);

                TotalQty += qty;

                if (m_Type == TypeDoc.Facture || m_Type == TypeDoc.ProFormat || PP.PU)
                {
                    if (CConfig.PUV && !CConfig.PUA)
                        TotalPrice += PrintPrice(LP, qty, Prod.PUV, PP);

                    else if (m_Direction == TypeIO.Recep)
                    {
                        if (CConfig.PUA)
                            TotalPrice += PrintPrice(LP, qty, Prod.PUA, PP);
                        else
                            TotalPrice += PrintPrice(LP, qty, Prod.PUV, PP);
                    }
                    else
                    {
                        if (CConfig.PUV)
                            TotalPrice += PrintPrice(LP, qty, Prod.PUV, PP);
                        else
                            TotalPrice += PrintPrice(LP, qty, Prod.PUA, PP);
                    }
                }
                LP.AddLine();
            }

        }

        /// <summary>
        /// Shows a maximised preview at zoom 1 or prints directly, then disposes the printer.
        /// </summary>
        private void EndOfPrintGalrolor(CLinePrinter2 LP, bool Preview)
        {
            if (Preview)
            {
                printPreviewDialog1.Document = LP;
                printPreviewDialog1.PrintPreviewControl.Zoom = 1;
                printPreviewDialog1.WindowState = FormWindowState.Maximized;
                printPreviewDialog1.ShowDialog();
            }
            else
                LP.Print();

            LP.Dispose();
        }

        /// <summary>
        /// Galrolor slip: header with title, optional PRO-FORMAT banner, date, comment, client or
        /// supplier, base and origin/destination projects, then rows from m_DGV when set, else from
        /// m_ListBox, and a total line.
        /// </summary>
        public void PrintWithGraphicsGalrolor(bool Preview, bool ProFormat, string AffaireOrigine = null)
        {
            CPrintParams myPP = new CPrintParams();
            myPP.LoadParams("BORDEREAU");

            m_GSM.Open();

            CContactGSM Client = null;
            CContactGSM Project = null;

            if (m_Direction == TypeIO.Recep)
                Client = m_GSM.GetSupplierByCompany(m_Client);
            else
            {
                Client = m_GSM.GetCustomerByCompany(m_Client);
                Project = m_GSM.GetProjectByName(m_Project);
            }

            CLinePrinter2 myLP = new CLinePrinter2("Bordereau de stock GSM");

            PageHeader(myLP);

            string Date = System.DateTime.Now.ToLongDateString() + " - " + System.DateTime.Now.ToLongTimeString();
            string Title = GetPrintTitle();
            myLP.SetYPos(200);
            myLP.AddLineX(myPP.M1, Title, true);
            myLP.AddLine();

            if (ProFormat)
                myLP.AddLineX(myPP.M1, "PRO-FORMAT   PRO-FORMAT    PRO-FORMAT    PRO-FORMAT", true);

            myLP.AddX(myPP.M1, "Date:", true);
            myLP.AddLineX(myPP.M3, Date, false);

            myLP.AddX(myPP.M1, "Commentaire:", true);
            myLP.AddLineX(myPP.M3, m_Comment, false);

            if (m_Direction == TypeIO.Expe)
            {
                if (Client != null)
                {
                    myLP.AddX(myPP.M1, "Client:", true);
                    myLP.AddLineX(myPP.M3, Client.Societe, false);

                    myLP.AddLineX(myPP.M3, Client.Adresse, false);

                    myLP.AddLineX(myPP.M3, Client.Code + " " + Client.Ville, false);
                }
                else
                {
                    if (Tools.IsValidString2(m_Client))
                    {
                        myLP.AddX(myPP.M1, "Client:", true);
                        myLP.AddLineX(myPP.M3, m_Client, false);
                    }
                }
            }

            if (m_Direction == TypeIO.Recep && m_Supplier != null)
            {
                myLP.AddX(myPP.M1, "Fournisseur:", true);
                myLP.AddLineX(myPP.M3, m_Supplier, false);
            }

            string Current = System.IO.Path.GetFileName(System.Environment.CurrentDirectory);
            myLP.AddX(myPP.M1, "Base:", true);
            myLP.AddLineX(myPP.M3, Current, false);

            if (m_Direction != TypeIO.Recep)
            {
                if (Project != null)
                {
                    myLP.AddX(myPP.M1, "Affaire origine:", true);
                    myLP.AddX(myPP.M3, AffaireOrigine, false);
                    myLP.AddLine();

                    myLP.AddX(myPP.M1, "Affaire destination:", true);
                    myLP.AddX(myPP.M3, Project.Societe, false);

                    myLP.AddLine();
                    myLP.AddLineX(myPP.M3, Project.Sigle, false);
                }
            }

            myLP.SetSize(8); //taille de l'en-tête du tableau
            myLP.GotoXY(0, 400);
            myLP.AddTextX(myPP.M1, "Famille", true);                       //famille
            myLP.AddTextX(myPP.M2, "Reference", true);                     //reference
            myLP.AddTextX(myPP.M3, "No Serie", true);
            myLP.AddTextX(myPP.M4, "Qté", true);                           //quantite

            if (CConfig.PUV || CConfig.PUA)                          //Prix Unitaire, premier entier suivant s'il y a pas de 2e entier
            {
                myLP.AddTextX(myPP.M5, "P.U.", true);
                myLP.AddTextX(myPP.M6, "Total", true);
            }

            myLP.AddLine("", false);
            myLP.RepeatLineX(myPP.M1, "_", myPP.SIZELIG, true);
            myLP.AddLine("", false);

            decimal TotalPrice = 0;

            // Grid path: zero the field total, print the rows, then copy the field into the local
            // total.
            if (m_DGV != null)
            {
                this.TotalPrice = 0;
                foreach (DataGridViewRow row in m_DGV.Rows)
                    PrintProductGalrolor(myLP, myPP, row);
                TotalPrice = this.TotalPrice;
            }
            else
            {
                decimal TotalQty = 0;
                foreach (string ref_ in m_ListBox.Items)
                    PrintProductGalrolor(myLP, ref_, myPP, ref TotalQty, ref TotalPrice);

                // A final line with reference 1 passes through the same routine; it prints only if
                // a product with reference 1 exists.
                PrintProductGalrolor(myLP, "1\t1\t1\t1\t1\t1\t1\t1\t1", myPP, ref TotalQty, ref TotalPrice);
            }

            m_GSM.Close();

            myLP.RepeatLineX(myPP.M1, "_", myPP.SIZELIG, true);

            myLP.AddTextX(myPP.M3, "TOTAL", true);
            if (CConfig.PUV || CConfig.PUA)
            {
                myLP.AddTextX(myPP.M6, TotalPrice.ToString("00.00") + CConfig.Money, true);
            }
            myLP.AddLine("", false);
            myLP.RepeatLineX(myPP.M1, "_", myPP.SIZELIG, true);

            EndOfPrintGalrolor(myLP, Preview);
        }


        /// <summary>
        /// Prints one list line of the legacy layout. With bordereau 15 it groups consecutive
        /// references like PrintProduct and needs a final sentinel call to print the last group.
        /// BRAVINOR shows line field 2 or 3 in place of the designation.
        /// </summary>
        private void PrintProductLegacy(CLinePrinter2 LP, String Line, CPrintParams PP, ref decimal TotalQty, ref decimal TotalPrice, ref decimal TotalPriceTVA)
        {
            string[] Line_split = Line.Split('\t');
            CProduct Product = m_GSM.GetProductByReference(Line_split[0]);
            decimal qty = Tools.ConvToDecimal2(Line_split[1]);

            if (CConfig.Bordereau == 15)
            {
                if (m_LastReference == Line_split[0])
                {
                    m_LastQty += qty;
                    return;
                }

                decimal lastQty = m_LastQty;
                m_LastQty = qty;

                //c'est maintenant seulement qu'on récupère le produit en BDD
                //pour avoir le bon produit
                Product = m_GSM.GetProductByReference(m_LastReference);

                m_LastReference = Line_split[0];

                if (Product == null)
                    return;

                qty = lastQty;
            }

            if (qty < 0) qty = -qty;

            string Num = "";
            if (Line_split.Length > 2)
                Num = Line_split[2];

            if (PP.FAMILY)
                LP.AddTextX(PP.M1, Tools.CutString(Product.Famille, PP.TXT1), false);

            LP.AddTextX(PP.M2, Tools.CutString(Product.Reference, PP.TXT2), false);

            if (CConfig.Bordereau == 24)
                LP.AddTextX(PP.M1, Tools.CutString(Product.Ref[0], PP.TXT1), false);

            if (CConfig.Custom == CConfig.OEM.BRAVINOR)
            {
                if (m_Direction == TypeIO.Expe)
                {
                    // Expeditions prefer field 3 when present, else field 2.
                    if (Line_split.Length > 3)
                        LP.AddTextX(PP.M3, Tools.CutString2(Line_split[3], PP.TXT3), false);
                    else
                        LP.AddTextX(PP.M3, Tools.CutString2(Line_split[2], PP.TXT3), false);
                }

                if (m_Direction == TypeIO.Recep)
                    LP.AddTextX(PP.M3, Tools.CutString2(Line_split[2], PP.TXT3), false);
            }
            else
            {
                LP.AddTextX(PP.M3, Tools.CutString2(Product.Designation, PP.TXT3), false);                     //designation
            }

            if (PP.DECIMALES)
                LP.AddTextX(PP.M4, qty.ToString("0.00"), false);
            else
                LP.AddTextX(PP.M4, qty.ToString("0"), false);

            TotalQty = TotalQty + qty;

            if (m_Type == TypeDoc.Facture || m_Type == TypeDoc.ProFormat || PP.PU)
            {
                if (CConfig.PUV && !CConfig.PUA)
                    TotalPrice = TotalPrice + PrintPrice(LP, qty, Product.PUV, PP);

                else if (m_Direction == TypeIO.Recep)
                {
                    if (CConfig.PUA)
                        TotalPrice = TotalPrice + PrintPrice(LP, qty, Product.PUA, PP);
                    else
                        TotalPrice = TotalPrice + PrintPrice(LP, qty, Product.PUV, PP);
                }
                else
                {
                    if (CConfig.PUV)
                        TotalPrice = TotalPrice + PrintPrice(LP, qty, Product.PUV, PP);
                    else
                        TotalPrice = TotalPrice + PrintPrice(LP, qty, Product.PUA, PP);
                }
            }
            LP.AddLine();

            // en-dessous du produit de la désignation surdéfinie
            string desc = Tools.CutString3(Product.Designation, PP.TXT3);
            if (desc.Length > 5)
            {
                LP.AddTextX(PP.M3, desc, false);
                LP.AddLine();
            }
        }

        /// <summary>
        /// Cart line from Init: field 0 reference, field 1 quantity (grid cell 2), field 2
        /// designation (grid cell 1). It prints reference, designation and absolute quantity and
        /// leaves the totals unchanged.
        /// </summary>
        private void PrintCart(CLinePrinter2 LP, String Line, CPrintParams PP, ref decimal TotalQty, ref decimal TotalPrice, ref decimal TotalPriceTVA)
        {
            string[] Line_split = Line.Split('\t');
            decimal qty = Tools.ConvToDecimal2(Line_split[1]);

            string prodref = Line_split[0];
            string desc = Line_split[2];

            if (qty < 0) qty = -qty;

            LP.AddTextX(PP.M2, Tools.CutString2(prodref, PP.TXT2), false);
            LP.AddTextX(PP.M3, Tools.CutString2(desc, PP.TXT3), false);
            LP.AddTextX(PP.M4, qty.ToString("0.00"), false);
            LP.AddLine();
        }

        /// <summary>
        /// Preview shows a single-page view (m_MultiplePage false); direct printing turns
        /// multi-page output on.
        /// </summary>
        private void EndOfPrintLegacy(CLinePrinter2 LP, bool Preview)
        {
            if (Preview)
            {
                LP.m_MultiplePage = false;
                printPreviewDialog1.Document = LP;
                printPreviewDialog1.ShowDialog();
            }
            else
            {
                LP.m_MultiplePage = true;
                LP.Print();
            }

            LP.Dispose();
        }

        /// <summary>
        /// Legacy Impact slip from m_ListBox: header, then cart columns (reference, designation,
        /// quantity) for carts, or full columns with prices otherwise. Option 1 hides the comment.
        /// </summary>
        public void PrintWithGraphicsImpactLegacy(bool Preview, int Option, string AffaireOrigine = null)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            m_GSM.Open();
            CContactGSM Client = null;
            CContactGSM Project = null;

            if (m_Direction == TypeIO.Recep)
                Client = m_GSM.GetSupplierByCompany(m_Client);
            else
            {
                Client = m_GSM.GetCustomerByCompany(m_Client);
                // The project is looked up by company here, by name in the other layouts.
                Project = m_GSM.GetProjectByCompany(m_Project);
            }

            CLinePrinter2 myLP = new CLinePrinter2("Bordereau de stock GSM");

            PageHeader(myLP);

            string Date = System.DateTime.Now.ToLongDateString() + " - " + System.DateTime.Now.ToLongTimeString();

            string Title = GetPrintTitle();
            myLP.SetYPos(200);
            myLP.AddLineX(PP.M1, Title, true);
            myLP.AddLine();

            if (m_Type == TypeDoc.ProFormat)
                myLP.AddLineX(PP.M1, "PRO-FORMAT   PRO-FORMAT    PRO-FORMAT    PRO-FORMAT", true);

            myLP.AddX(PP.M1, "Date:", true);
            myLP.AddLineX(PP.M3, Date, false);

            if (Option != 1)
            {
                myLP.AddX(PP.M1, "Commentaire:", true);
                myLP.AddLineX(PP.M3, m_Comment, false);  //commentaire
            }

            if (m_Direction == TypeIO.Expe)
            {
                if (Client != null)
                {
                    myLP.AddX(PP.M1, "Client:", true);

                    myLP.AddLineX(PP.M3, Client.Societe, false);  //societé

                    myLP.AddLineX(PP.M3, Client.Adresse, false); //adresse du client

                    if (Client.Code != null)
                        myLP.AddLineX(PP.M3, Client.Code.ToString() + " " + Client.Ville, false); //ville
                    else
                        myLP.AddLineX(PP.M3, Client.Ville, false); //ville
                }
                else
                {
                    if (Tools.IsValidString2(m_Client))
                    {
                        myLP.AddX(PP.M1, "Client:", true);
                        myLP.AddLineX(PP.M3, m_Client, false);
                    }
                }
            }

            if (m_Direction == TypeIO.Recep && m_Supplier != null)
            {
                myLP.AddX(PP.M1, "Fournisseur:", true);
                myLP.AddLineX(PP.M3, m_Supplier, false);
            }

            if (CConfig.MultiStocks)
            {
                string Current = System.IO.Path.GetFileName(System.Environment.CurrentDirectory);
                myLP.AddX(PP.M1, "Base:", true);
                myLP.AddLineX(PP.M3, Current, false);
            }

            if (m_Direction != TypeIO.Recep)
            {
                if (Project != null)
                {
                    // Bordereau 15 labels both origin and destination projects.
                    if (CConfig.Bordereau == 15)
                    {
                        myLP.AddX(PP.M1, "Affaire origine:", true);
                        myLP.AddX(PP.M3, AffaireOrigine, false);
                        myLP.AddLine();

                        myLP.AddX(PP.M1, "Affaire destination:", true);
                    }
                    else
                        myLP.AddX(PP.M1, "Affaire:", true);

                    myLP.AddX(PP.M3, Project.Societe, false);
                    myLP.AddLine();
                    myLP.AddLineX(PP.M3, Project.Sigle, false);
                }
            }

            myLP.SetSize(8); //taille de l'en-tête du tableau
            myLP.GotoXY(0, 400);

            if (m_Direction == TypeIO.Cart)
            {
                myLP.AddTextX(PP.M2, "Reference", true);               //reference
                myLP.AddTextX(PP.M3, "Designation", true);           //designation
                myLP.AddTextX(PP.M4, "Quantité", true);                //quantite
            }
            else
            {
                myLP.AddTextX(PP.M1, "Famille", true);                       //famille
                myLP.AddTextX(PP.M2, "Reference", true);                     //reference
                myLP.AddTextX(PP.M3, "Designation", true);                   //designation
                myLP.AddTextX(PP.M4, "Qté", true);                           //quantite

                if (CConfig.PUV || CConfig.PUA)
                {
                    myLP.AddTextX(PP.M5, "P.U.", true);
                    myLP.AddTextX(PP.M6, "Total", true);

                    if (PP.TVA != -1)
                        myLP.AddTextX(PP.M7, "TVA", true);
                }
            }

            myLP.AddLine("", false);
            myLP.RepeatLineX(PP.M1, "_", PP.SIZELIG, true);
            myLP.AddLine("", false);
            decimal TotalPrice = 0;
            decimal TotalPriceTVA = 0;
            decimal TotalQty = 0;
            foreach (string Line in m_ListBox.Items)
            {
                if (m_Direction == TypeIO.Cart)
                    PrintCart(myLP, Line, PP, ref TotalQty, ref TotalPrice, ref TotalPriceTVA);
                else
                    PrintProductLegacy(myLP, Line, PP, ref TotalQty, ref TotalPrice, ref TotalPriceTVA);
            }
            // The sentinel line flushes the last accumulated run in bordereau 15 mode: its
            // reference 1 differs from the real one, so the previous run prints and the sentinel
            // is only accumulated.
            if (CConfig.Bordereau == 15)
            {
                //On traite le dernier !
                PrintProductLegacy(myLP, "1\t1\t1\t1\t1\t1\t1\t1\t1", PP, ref TotalQty, ref TotalPrice, ref TotalPriceTVA);
            }
            m_GSM.Close();

            if (m_Direction != TypeIO.Cart)
            {
                myLP.RepeatLineX(PP.M1, "_", PP.SIZELIG, true);
                myLP.AddTextX(PP.M3, "TOTAL", true);

                if (CConfig.PUV || CConfig.PUA)
                {
                    myLP.AddTextX(PP.M6, TotalPrice.ToString("00.00") + CConfig.Money, true);
                }

                myLP.AddLine("", false);
            }

            myLP.RepeatLineX(PP.M1, "_", PP.SIZELIG, true);

            EndOfPrintLegacy(myLP, Preview);
        }

        /// <summary>
        /// Routes on CConfig.Bordereau: 1 and 6 go to the legacy layout, 15 to Galrolor with aff as
        /// origin project, anything else shows a message.
        /// </summary>
        public void PrintWithGraphicsImpact(bool Preview, int Option, string aff = "")
        {
            switch (CConfig.Bordereau)
            {
                //Impact 1 Solution d'origine
                case 1:
                case 6:
                    PrintWithGraphicsImpactLegacy(Preview, Option);
                    return;

                case 15:
                    PrintWithGraphicsGalrolor(Preview, false, aff);
                    break;

                default:
                    System.Windows.Forms.MessageBox.Show("Utilisez BORDEREAU = 20,21,24,26,27");
                    return;
            }
        }

        /// <summary>
        /// Fills the contact placeholders of slot SNum; with SNum "2" that is §SOCIETE2§, §VILLE2§
        /// and the rest. A null contact leaves the template untouched.
        /// </summary>
        private void ReplaceContactInFile(CExcelDoc Ex, string SNum, CContactGSM Contact)
        {
            if (Contact == null)
                return;

            //Remplacements de texte en fonction du contact trouvé
            Ex.Replace2("§SOCIETE" + SNum + "§", Contact.Societe, true);
            Ex.Replace2("§SIGLE" + SNum + "§", Contact.Sigle, true);
            Ex.Replace2("§ADRESSE" + SNum + "§", Contact.Adresse, true);
            Ex.Replace2("§CP" + SNum + "§", Contact.Code, true);
            Ex.Replace2("§CODE" + SNum + "§", Contact.Code.ToString(), true);
            Ex.Replace2("§VILLE" + SNum + "§", Contact.Ville, true);
            Ex.Replace2("§PAYS" + SNum + "§", Contact.Pays, true);
            Ex.Replace2("§NOM" + SNum + "§", Contact.Nom, true);
            Ex.Replace2("§PRENOM" + SNum + "§", Contact.Prenom, true);
            Ex.Replace2("§TEL1" + SNum + "§", Contact.Tel1, true);
            Ex.Replace2("§TEL2" + SNum + "§", Contact.Tel2, true);
            Ex.Replace2("§MAIL" + SNum + "§", Contact.Mail, true);
            Ex.Replace2("§POSTE" + SNum + "§", Contact.Poste, true);
            Ex.Replace2("§WEB" + SNum + "§", Contact.Web, true);
            Ex.Replace2("§FAX" + SNum + "§", Contact.Fax, true);
        }

        /// <summary>
        /// Turns a national number into +33 form and checks for 12 characters: a leading 0 followed
        /// by nine digits loses the 0 and gets +33. Any other length is reported and replaced by a
        /// fixed default.
        /// </summary>
        private String FormatPhoneNumber(String txt)
        {
            if (!txt.Contains("+"))
            {
                if (txt[0] == '0')
                    txt = txt.Substring(1);
                txt = "+33" + txt;
            }

            if (txt.Length != 12)
            {
                System.Windows.Forms.MessageBox.Show("Numéro de telephone " + txt + " incorrect\r\n+33123456789\r\nou\r\n0123456789");
                txt = "+33700000000";
            }

            return txt;
        }

        /// <summary>
        /// Sends Text to the formatted number by an HTTP GET to an SMS gateway, with number and
        /// text put into the URL by String.Format. Returns 1 after a message when the request
        /// throws, else 0.
        /// </summary>
        private int SendSMS(string sNum, string Text)
        {
            string webadr = @"http://api.clickatell.com/http/sendmsg?";
            webadr += @"user = YOUR_USER&password=YOUR_PASSWORD";
            webadr += @"&api_id=YOUR_API_ID&to={0}&text={1}";

            sNum = FormatPhoneNumber(sNum);

            try
            {
                WebClient usingwebclient = new WebClient();
                System.IO.Stream oStream = usingwebclient.OpenRead(String.Format(webadr, sNum, Text));
                System.IO.StreamReader sr = new StreamReader(oStream);
                string result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Builds a contact from the external CRM database: the company by name (null with a
        /// message when absent), then its contact person for names, phones and mail.
        /// </summary>
        private CContactGSM GetContactFromTALTALIX(string sCompany)
        {
            LibSQL_TALTALIX vTaltalixSQL = new LibSQL_TALTALIX();
            ELMERIA.CCompany y = new CCompany();
            ELMERIA.CContact c = new CContact();
            int iResult = vTaltalixSQL.Open();
            vTaltalixSQL.Error(iResult);

            y = vTaltalixSQL.GetCompanyByName(sCompany);
            if (y == null)
            {
                System.Windows.Forms.MessageBox.Show("Client introuvable dans TALTALIX: " + sCompany);
                vTaltalixSQL.Close();
                return null;
            }

            c = vTaltalixSQL.GetCompanyContact(y.id);
            if (c == null)
                System.Windows.Forms.MessageBox.Show("Contact introuvable dans TALTALIX: " + sCompany);

            vTaltalixSQL.Close();

            CContactGSM contact = new CContactGSM();

            contact.Societe = y.Nom;
            contact.Adresse = y.adresse;
            contact.Ville = y.ville;
            contact.Pays = y.pays;
            contact.Code = y.cp;

            contact.Nom = c.nom;
            contact.Prenom = c.prenom;
            contact.Tel1 = c.tel1;
            contact.Tel2 = c.tel2;
            contact.Mail = c.mail;

            return contact;
        }

        /// <summary>
        /// Looks up the contact for slot SNum by name and fills its placeholders: slot 1 supplier,
        /// 2 client (then the external CRM when CConfig.CRM is non-zero), 3 project. An empty name
        /// fills the slot from a blank contact; a name not found fills only §SOCIETEn§ with the
        /// name. Returns the contact found, the blank one or null.
        /// </summary>
        private CContactGSM ReplaceContactInFile(CExcelDoc Ex, string SNum, string societe)
        {
            CContactGSM Contact = null;

            if (!Tools.IsValidString(societe))
            {
                Contact = new CContactGSM();
                ReplaceContactInFile(Ex, SNum, Contact);
                return Contact;
            }

            if (SNum == "1")
                Contact = m_GSM.GetSupplierByCompany(societe);
            if (SNum == "2")
            {
                Contact = m_GSM.GetClientByCompany(societe);
                if (Contact == null && CConfig.CRM != 0)
                    Contact = GetContactFromTALTALIX(societe);
            }
            if (SNum == "3")
                Contact = m_GSM.GetProjectByName(societe);

            if (Contact == null)
                Ex.Replace2("§SOCIETE" + SNum + "§", societe, true);
            else
                ReplaceContactInFile(Ex, SNum, Contact);

            return Contact;
        }

        /// <summary>
        /// Fills date, file name, number and badge (all from DocName) and the user; for OBVONEX_86
        /// a PF name is shown as FA.
        /// </summary>
        private void ReplaceMiscalaneousInFile(CExcelDoc Ex, string DocName)
        {
            if (CConfig.CUSTOM(CConfig.OEM.OBVONEX_86))
            {
                if (DocName.Contains("PF"))
                    DocName = DocName.Replace("PF", "FA");
            }

            Ex.Replace2("§DATE§", System.DateTime.Now.ToShortDateString(), true);
            Ex.Replace2("§FICHIER§", DocName, true);
            Ex.Replace2("§NUMERO§", DocName, true);
            Ex.Replace2("§BADGE§", DocName, true);
            Ex.Replace2("§USER§", CConfig.LoginUser, true);
        }


        private void ReplaceInFileComment(CExcelDoc Ex, string Text)
        {
            Text += "\n" + "\n" + "\n" + "\n" + "\n" + "\n";
            string[] Lines = Text.Split('\n');

            Ex.Replace2("§LIGNE1§", Lines[0], true);
            Ex.Replace2("§LIGNE2§", Lines[1], true);
            Ex.Replace2("§LIGNE3§", Lines[2], true);
            Ex.Replace2("§LIGNE4§", Lines[3], true);

            Ex.Replace2("§LINE1§", Lines[0], true);
            Ex.Replace2("§LINE2§", Lines[1], true);
            Ex.Replace2("§LINE3§", Lines[2], true);
            Ex.Replace2("§LINE4§", Lines[3], true);
        }

        /// <summary>
        /// Starts a workbook at FileName from the Model template; on a non-zero code it shows the
        /// details and returns null, which callers here test before writing.
        /// </summary>
        internal CExcelDoc CreateDocument(string Model, string FileName)
        {
            CExcelDoc Excel = new CExcelDoc();
            int Error = Excel.StartExcelDocument(Model, FileName);

            if (Error != 0)
            {
                Local.MsgBox("Erreur (91) à la création de " + FileName + " à partir de " + Model + " depuis " + Environment.CurrentDirectory);
                Local.MsgBox("Code: " + Error.ToString());
                System.Windows.Forms.MessageBox.Show(Excel.m_Message);

                return null;
            }
            return Excel;
        }

        /// <summary>
        /// Looks the order id up in the EXTERNALDATA2 database, takes the first returned value
        /// (customer_email) as company name, inserts that as a new client and returns it; null when
        /// the connection fails or nothing is found.
        /// </summary>
        private CContactGSM GetContactFromExternalDB2(string BarCode)
        {
            LibGSM Con = new LibGSM();

            string STR_CNX = CConfig.ExternalData2;

            if (STR_CNX == null)
                System.Windows.Forms.MessageBox.Show("La base de donnée EXTERNALDATA2 n'est pas définie");
            else
                Con.SetConnexionStringB(STR_CNX);
            int Ret = Con.OpenB();
            if (Ret != 0)
            {
                Con.Error();
                return null;
            }

            string SQL = "SELECT customer_email FROM t_data WHERE order_id = '" + EscapeSql(BarCode) + "'";
            List<object> DataTemp = Con.ExecuteReaderB(SQL);

            Con.CloseB();

            if (DataTemp == null)
                return null;
            if (DataTemp.Count < 1)
                return null;

            CContactGSM NewContact = new CContactGSM();
            NewContact.Societe = (string)DataTemp[0];

            //Ajout du client
            m_GSM.InsertContact("t_clients", NewContact);

            return NewContact;
        }

        /// <summary>
        /// Picks the comment source by bordereau: 46 uses m_Comment, the listed formats
        /// m_TextInfos, and 54 also loads label parameters and fills §COMMENTAIRE§; other formats
        /// leave the comment lines alone.
        /// </summary>
        private void ReplaceInFileComment(CExcelDoc MyExcel)
        {
            switch (CConfig.Bordereau)
            {
                case 46:
                    ReplaceInFileComment(MyExcel, m_Comment);
                    break;

                case 4:
                case 7:
                case 9:
                case 12:
                case 14:
                case 22:
                case 45:
                case 48:
                case 49:
                case 50:
                case 51:
                    ReplaceInFileComment(MyExcel, m_TextInfos);
                    break;

                case 54:
                    if (m_PP_Label == null)
                        m_PP_Label = new CPrintParams();
                    m_PP_Label.LoadParams("ETIQUETTE");
                    ReplaceInFileComment(MyExcel, m_TextInfos);
                    MyExcel.Replace2("§COMMENTAIRE§", m_Comment, true);
                    break;
            }
        }

        /// <summary>
        /// Generic Excel slip: fills contact slots 2 (project) and 3 (client), the number and
        /// comment lines, then one row per grid line until an empty reference. SimpleCopy copies
        /// every cell as text; otherwise the columns depend on CConfig.Bordereau. Returns 1 if the
        /// document cannot be created, else 0.
        /// </summary>
        public int Excel1(string ModelFile, string FileName, string DocName, bool SimpleCopy = false)
        {
            int Error = 0;
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();
            bool First = true;

            CExcelDoc Excel = CreateDocument(ModelFile, FileName);
            if (Excel == null)
                return 1;
            if (CConfig.ExcelMode == 1)
                Excel.ShowDocument(false);
            else
                Excel.ShowDocument(true);

            m_GSM.Open();

            CContactGSM Contact = null;
            CContactGSM insta = null;
            if (CConfig.Bordereau == 53)
            {
                Contact = GetContactFromExternalDB2(m_Client);
            }
            else
            {
                // Initial lookup: supplier for BE file names, customer otherwise; it is replaced
                // below when m_Client is set.
                if (FileName.Contains("BE"))
                    Contact = m_GSM.GetSupplierByCompany(m_Supplier);
                else
                    Contact = m_GSM.GetCustomerByCompany(m_Client);
            }
            m_GSM.Close();
            if (Contact == null)
                Contact = new CContactGSM();

            //Gestion du client chantier  insta!
            if (insta == null)
                insta = new CContactGSM();

            m_GSM.Open();
            if (m_Project != "")
                insta = m_GSM.GetProjectByName(m_Project);
            // m_Client is looked up as a project name, or with bordereau 55 as a client company.
            if (m_Client != "")
                Contact = m_GSM.GetProjectByName(m_Client);
            if (CConfig.Bordereau == 55)
            {
                if (m_Project != "")
                    insta = m_GSM.GetClientByCompany(m_Project);
                if (m_Client != "")
                    Contact = m_GSM.GetClientByCompany(m_Client);
            }
            m_GSM.Close();

            // Slots are filled only for contacts with a non-zero Id, so blank contacts leave the
            // placeholders as they are.
            if (insta != null && insta.Id != 0)
                ReplaceContactInFile(Excel, "2", insta);            //ok insta spécial!!

            if (Contact != null && Contact.Id != 0)
                ReplaceContactInFile(Excel, "3", Contact);



            //Remplacements de texte
            Excel.Replace2("§NUMERO§", Path.GetFileNameWithoutExtension(DocName), true);
            Excel.Replace2("§FACTURATION§", "Date Facturation", true);

            ReplaceInFileComment(Excel);

            //Remplissage des lignes
            int Y_DATA = PP.Y_DATA;
            int X_DATA = PP.X_DATA;

            m_GSM.Open();

            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");

            // Barcode settings are loaded for formats 44 and 54; 54 needs LABEL.INI.
            if (CConfig.Bordereau == 44)
                CConfBC.Open("GSM.INI", "Etiquette", false);

            if (CConfig.Bordereau == 54)
            {
                if (CConfBC.Open("LABEL.INI", "Etiquette", false) != 0)
                    System.Windows.Forms.MessageBox.Show("File LABEL.INI missing");
            }

            foreach (DataGridViewRow MyRow in m_DGV.Rows)
            {
                string ref_ = (string)MyRow.Cells[CODEBARRES_OFFSET].Value;

                if (!Tools.IsValidString(ref_))
                    break;

                if (SimpleCopy)
                {
                    // Raw copy: cell x goes to column X_DATA + x; the cells must hold strings for
                    // the cast.
                    for (int x = 0; x < MyRow.Cells.Count; x++)
                        Excel.Write2(Y_DATA, X_DATA + x, (string)MyRow.Cells[x].Value);
                }
                else
                {
                    CProduct myProd = m_GSM.GetProductByReference(ref_);
                    if (myProd == null)
                    {
                        System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                        continue;
                    }

                    // Format 4 writes the first product's family to §FAMILLE§ once.
                    if (CConfig.Bordereau == 4 & First)
                    {
                        First = false;
                        Excel.Replace2("§FAMILLE§", myProd.Famille, true);
                    }

                    // Move slips fill §SST_SOURCE§ and §SST_DESTINATION§ from cells 2 and 3 of the
                    // rows.
                    if (m_Direction == TypeIO.Move)
                    {
                        Excel.Replace2("§SST_SOURCE§", (string)MyRow.Cells[2].Value, true);
                        Excel.Replace2("§SST_DESTINATION§", (string)MyRow.Cells[3].Value, true);
                    }

                    m_GSM.Open();
                    decimal Qty = 0;
                    Qty = Tools.ConvToDecimal(MyRow.Cells[QTY_OFFSET].Value);
                    if (CConfig.Bordereau != 46 && CConfig.Bordereau != 44)
                        Excel.Write2(Y_DATA, X_DATA, Tools.CutString(myProd.Famille, PP.TXT1));
                    if (CConfig.Bordereau == 44)
                        Excel.Write2(Y_DATA, X_DATA, "");
                    if (CConfig.Bordereau == 54)
                        Excel.Write2(Y_DATA, X_DATA + 1, Tools.CutString(myProd.Ref[0], PP.TXT2));//ok ancienne map
                    else
                    {
                        Excel.Write2(Y_DATA, X_DATA + 1, Tools.CutString(myProd.Reference, PP.TXT2));
                    }

                    // CellOfsset starts at X+2, becomes X+3 or X+4 with one or two free references
                    // (not for 44 or 45), and X+3 for 44; only format 48 reads it.
                    int CellOfsset = X_DATA + 2;

                    string Designation = Tools.CutString(myProd.Designation, PP.TXT3);
                    if (CConfig.Bordereau != 50)
                        Excel.Write2(Y_DATA, CellOfsset, Designation);

                    if (CConfig.Bordereau != 44 && CConfig.Bordereau != 45)
                    {
                        if (CConfig.Option == 1)
                            CellOfsset = X_DATA + 3;

                        if (CConfig.Option == 2)
                            CellOfsset = X_DATA + 4;
                    }
                    if (CConfig.Bordereau == 44)
                        CellOfsset = X_DATA + 3;

                    // Fixed layouts per format: quantity, price and total at X+3 to X+5, or X+4 to
                    // X+6 after the lot for 8 and 12. Formats 23/40 and 43/46 use PUA for
                    // receptions, PUV otherwise.
                    switch (CConfig.Bordereau)
                    {
                        case 7:
                            Excel.WriteDecimal(Y_DATA, X_DATA + 3, Qty);//Quantité
                            Excel.WriteDecimal(Y_DATA, X_DATA + 4, myProd.PUV);  //Prix unitaire
                            Excel.WriteDecimal(Y_DATA, X_DATA + 5, myProd.PUV * Qty);
                            break;

                        //Entrée
                        case 9:
                            Excel.WriteDecimal(Y_DATA, X_DATA + 3, Qty);//Quantit
                            Excel.WriteDecimal(Y_DATA, X_DATA + 4, myProd.PUA);  //Prix
                            Excel.WriteDecimal(Y_DATA, X_DATA + 5, myProd.PUA * Qty);
                            break;

                        case 8:
                        case 12:
                            if (ref_ != "0")
                                Excel.Write2(Y_DATA, X_DATA + 3, (string)MyRow.Cells["lot"].Value);

                            Excel.WriteDecimal(Y_DATA, X_DATA + 4, Qty);//Quantité
                            Excel.WriteDecimal(Y_DATA, X_DATA + 5, myProd.PUA);  //Prix
                            Excel.WriteDecimal(Y_DATA, X_DATA + 6, myProd.PUA * Qty);
                            break;

                        case 23:
                        case 40:
                            Excel.WriteDecimal(Y_DATA, X_DATA + 3, Qty);//Quantité
                            decimal TypeP = myProd.PUV;
                            if (m_Type == TypeDoc.BonRecep)
                                TypeP = myProd.PUA;

                            Excel.WriteDecimal(Y_DATA, X_DATA + 4, TypeP);
                            Excel.WriteDecimal(Y_DATA, X_DATA + 5, TypeP * Qty);  //prix total
                            break;

                        case 25:
                        case 41:
                            Excel.WriteDecimal(Y_DATA, X_DATA + 3, Qty);//Quantité
                            Excel.WriteDecimal(Y_DATA, X_DATA + 4, myProd.PUA);
                            Excel.WriteDecimal(Y_DATA, X_DATA + 5, myProd.PUA * Qty);  //Prix
                            break;

                        case 43:
                        case 46:
                            decimal TP = myProd.PUV;
                            if (m_Type == TypeDoc.BonRecep)
                                TP = myProd.PUA;

                            if (CConfig.Option == 1)
                            {
                                Excel.WriteDecimal(Y_DATA, X_DATA + 4, Qty);
                                Excel.WriteExcelString(X_DATA + 2, Y_DATA, myProd.Ref[0]);
                                Excel.WriteDecimal(Y_DATA, X_DATA + 5, TP);
                                Excel.WriteDecimal(Y_DATA, X_DATA + 6, TP * Qty);
                            }
                            if (CConfig.Option == 2)
                            {
                                Excel.WriteDecimal(Y_DATA, X_DATA + 5, Qty);
                                Excel.WriteExcelString(X_DATA + 2, Y_DATA, myProd.Ref[0]);
                                Excel.WriteExcelString(X_DATA + 3, Y_DATA, myProd.Ref[1]);
                                Excel.WriteDecimal(Y_DATA, X_DATA + 6, TP);
                                Excel.WriteDecimal(Y_DATA, X_DATA + 7, TP * Qty);
                            }
                            break;

                        // Format 54 inserts a barcode image of the reference in column X+4.
                        case 54:
                            Excel.WriteDecimal(Y_DATA, X_DATA + 3, Qty);//Quantité
                            Bitmap b = PrepaBarcode(myProd.Reference);
                            Error = Excel.InsertImage(b, X_DATA + 4, Y_DATA, false);
                            if (Error != 0)
                                System.Windows.Forms.MessageBox.Show("Cannot insert barcode image");
                            break;

                        // Format 47 differs for BS and BE names; prices are written as text with
                        // two decimals.
                        case 47:
                            if (DocName.Contains("BS"))
                            {
                                Excel.Write2(Y_DATA, X_DATA + 2, myProd.Designation);
                                Excel.WriteDecimal(Y_DATA, X_DATA + 4, Qty);
                                Excel.Write2(Y_DATA, X_DATA + 5, myProd.PUV.ToString("0.00"));
                            }
                            if (DocName.Contains("BE"))
                            {
                                Excel.Write2(Y_DATA, X_DATA, myProd.Reference);
                                Excel.Write2(Y_DATA, X_DATA + 1, myProd.Designation); //ok ancienne map
                                Excel.Write2(Y_DATA, X_DATA + 3, myProd.Unit);
                                Excel.WriteDecimal(Y_DATA, X_DATA + 4, Qty);
                                Excel.Write2(Y_DATA, X_DATA + 5, myProd.PUA.ToString("0.00"));
                            }
                            break;

                        // Quantity goes to CellOfsset + 1, i.e. two columns beyond the place when
                        // PrintPlace writes it.
                        case 48:
                            if (CConfig.PrintPlace)
                                if (CConfig.PrintPlace)
                                    Excel.Write2(Y_DATA, CellOfsset++, myProd.Emplacement);

                            Excel.WriteDecimal(Y_DATA, CellOfsset + 1, Qty);
                            break;
                    }
                }

                Y_DATA++;
            }

            m_GSM.Close();

            // ExcelMode 1 saves and closes; otherwise Excel is brought to the front.
            if (CConfig.ExcelMode == 1)
                Excel.CloseExcelDocument(false);
            else
                FendatraProcess.BringToFront("Excel");

            return 0;
        }


        /// <summary>
        /// Index of the first m_DGV column whose name matches one of the given names,
        /// case-insensitive; 1 when none matches. Columns are scanned in order, so an earlier
        /// column matching str3 beats a later one matching str1.
        /// </summary>
        private int GetColumnNumber(string str1, string str2, string str3, string str4 = null)
        {
            int ret = 1;

            for (int i = 0; i < m_DGV.Columns.Count; i++)
            {
                string colName = m_DGV.Columns[i].Name.ToUpper();
                if (colName == str1.ToUpper())
                {
                    ret = i;
                    break;
                }
                if (colName == str2.ToUpper())
                {
                    ret = i;
                    break;
                }
                if (colName == str3.ToUpper())
                {
                    ret = i;
                    break;
                }

                if (str4 != null)
                    if (colName == str4.ToUpper())
                    {
                        ret = i;
                        break;
                    }
            }

            return ret;
        }

        /// <summary>
        /// Splits info on ';' as city, street and postcode into §DIVERS2§, §RUE2§ and
        /// §CODEPOSTAL2§; it needs at least two semicolons.
        /// </summary>
        private void HeaderBRAROVAN(CExcelDoc ME, string info)
        {
            //Dans l'ordre: Ville,Rue et CP
            string[] lines = info.Split(';');
            string ville = lines[0];
            string rue = lines[1];
            string CP = lines[2];

            ME.Replace2("§DIVERS2§", ville, true);
            ME.Replace2("§RUE2§", rue, true);
            ME.Replace2("§CODEPOSTAL2§", CP, true);
        }

        private void HeaderSYSABEX(CExcelDoc ME)
        {
            ME.Replace2("§CLIENT1§", m_Sysabex_Client.Societe, true);
            ME.Replace2("§CLIENT2§", m_Sysabex_Client.Adresse, true);
            ME.Replace2("§CLIENT3§", m_Sysabex_Client.Code, true);
            ME.Replace2("§CLIENT4§", m_Sysabex_Client.Ville, true);

            ME.Replace2("§NOM_PANIER§", m_DINUM, true);
        }

        /// <summary>
        /// Writes every place of the reference into one cell, each followed by a comma: A1 and B2
        /// give "A1,B2,". The buffer is then cleared for the next call.
        /// </summary>
        private void LocationsSYSABEX(CExcelDoc ME, int Row, int Col, string Reference)
        {
            string SQL = "SELECT emplacement FROM t_places WHERE reference = '" + EscapeSql(Reference) + "'";
            List<object> listRet = m_GSM.ExecuteReader(SQL);

            foreach (object one in listRet)
                m_Emplacement = m_Emplacement + one.ToString() + ",";

            ME.Write2(Row, Col, m_Emplacement);
            m_Emplacement = "";
        }

        /// <summary>
        /// Writes stock after and before this line and returns the next column. Before = current +
        /// Qty. For the first row of a reference After equals the current stock; for a consecutive
        /// repeat After = current − Qty. Current 10, Qty 3: first row 10 and 13, repeat 7 and 13.
        /// </summary>
        private int QuantitySYSABEX(CExcelDoc ME, int Row, int Col, CProduct Prod, decimal Qty)
        {
            decimal Diff = 0;
            if (Prod.Reference != m_LastReferenceSysabex)
            {
                m_LastReferenceSysabex = Prod.Reference;
                Diff = -Qty;
            }

            decimal Actu = Prod.Quantite;
            decimal Before = Actu + Qty;
            decimal After = Actu - Qty;

            if (m_LastReferenceSysabex == Prod.Reference)
                After -= Diff;

            ME.WriteDecimal(Row, Col++, After);
            ME.WriteDecimal(Row, Col++, Before);

            return Col;
        }
        /// <summary>
        /// True when the Affaire cell matches the chosen project or its sigle, and always for
        /// ED_ENERGY_55.
        /// </summary>
        private bool ThisIsMyProject(object CurrentProj)
        {
            if (CConfig.CUSTOM(CConfig.OEM.ED_ENERGY_55))
                return true;
            if (CurrentProj.ToString() == m_ThisProjectOnly)
                return true;
            if (CurrentProj.ToString() == m_ThisSigleOnly)
                return true;
            return false;
        }


        /// <summary>
        /// Main Excel writer: fills contact slots 1 to 3 and header placeholders, then one row per
        /// grid line with family, reference, free references, designation, quantity, supplier,
        /// stock limits, lot data, place and prices. Afterwards optional PDF, direct print, show or
        /// close, renaming and SMS. Returns 1 when the document cannot be created, else 0.
        /// </summary>
        public int Excel50(string ModelFile, string FileName, string DocName, bool SimpleCopy = false)
        {

            CPrintParams PP = new CPrintParams();
            PP.LoadParams("BORDEREAU");

            CExcelDoc Excel = CreateDocument(ModelFile, FileName);
            if (Excel == null)
                return 1;

            Excel.ShowDocument(PP.SHOW);

            m_GSM.Open();

            // Two installations put a barcode of m_Ref at a fixed cell.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.MELLALOR_53:
                    Excel.InsertImage(PrepaBarcode(m_Ref), 4, 8, false);
                    break;
                case CConfig.OEM.HELIOS_61:
                    Excel.InsertImage(PrepaBarcode(m_Ref), 1, 10, false);
                    break;
            }

            ReplaceContactInFile(Excel, "1", m_Supplier);
            CContactGSM contactClient = ReplaceContactInFile(Excel, "2", m_Client);
            // BRAROVAN reads address parts from the client's Web field; contactClient is a blank
            // contact when m_Client is empty.
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                HeaderBRAROVAN(Excel, contactClient.Web);
            ReplaceContactInFile(Excel, "3", m_Project);

            //Remplacements de texte
            Excel.Replace2("§SUBSTOCK§", m_SubStock, true);
            Excel.Replace2("§COMMENTAIRE§", m_Comment, true);
            switch (CConfig.Custom)
            {
                case CConfig.OEM.MELLALOR_53:
                case CConfig.OEM.MELLALOR_DROGUERIE_105:
                    Excel.Replace2("§DINUM§", m_DINUM, true);
                    break;
                case CConfig.OEM.ALSACE_LOGISTIQUE_102:
                    Excel.Replace2("§DATESORTIE§", m_DINUM, true);
                    break;
            }

            if (CConfig.ImportCart == CConfig.ImportCartFormat.SYSABEX4)
                HeaderSYSABEX(Excel);

            ReplaceMiscalaneousInFile(Excel, DocName);

            if (Tools.IsValidString(m_TextInfos))
                ReplaceInFileComment(Excel, m_TextInfos);
            else
                ReplaceInFileComment(Excel, m_Comment);

            //Remplissage des lignes
            int Y_DATA = PP.Y_DATA;

            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY", "QUANTITÉ");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE", "RÉFERENCE");

            //Bon d'entrée généré à partir bon de commande entrée palette
            if (m_BEFromOrderReceive)
                QTY_OFFSET = m_DGV.Columns["Reçu"].Index;

            //ok car il n'y a pas l'affichage du "Initial" 
            // du coup cela met la bonne quantité dans le bordereau
            if (m_DGV.Columns["Initial"] != null)
                QTY_OFFSET = m_DGV.Columns["Initial"].Index;

            // By here the quantity column is Initial if that column exists, else Reçu for order
            // receipts, else the name match; both indexes are also kept for the other printers.
            m_ColQty = QTY_OFFSET;
            m_ColRef = CODEBARRES_OFFSET;

            int UNITDOOR = -1;
            if(CConfig.Custom == CConfig.OEM.HELIOS_61)
                UNITDOOR = GetColumnNumber("DESTINATION", "DESTINATION", "DESTINATION");

            // ZENNENO asks once for the price level: 1 uses PU1, 2 PU2, anything else PUV; the
            // choice replaces PUV on each product in memory.
            int discount = 0;
            //Faire un choix sur le niveau de prix à utiliser pour le PUV
            if (CConfig.CUSTOM(CConfig.OEM.ZENNENO_88))
            {
                FendatraSelectForm myMsg = new FendatraSelectForm();
                myMsg.SetRadio();
                myMsg.SetAllTexts(new string[] { CConfig.GetValue("PRODUITS", "COL_PUV", "PUV"), CConfig.GetValue("PRODUITS", "COL_PUV2", "PUV2"), CConfig.GetValue("PRODUITS", "COL_PUV3", "PUV3") });
                myMsg.SetText("Choix du tarif de vente");
                myMsg.ShowDialog();
                discount = myMsg.GetResult();
            }
            // CYLEDEX invoices and pro-formas (model name containing FA or PF) multiply PUV by a
            // conversion rate read once here.
            decimal multiplier = 1;
            if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
            {
                if (ModelFile.Contains("FA") || ModelFile.Contains("PF"))
                    multiplier = ToolsPrices.GetPriceConversionRate();
            }

            // Resolves the sigle of the filter project so ThisIsMyProject can match either.
            if(Tools.IsValidString(m_ThisProjectOnly))
            {
                CContactGSM currentSigle = m_GSM.GetProjectByCompany(m_ThisProjectOnly);
                m_ThisSigleOnly = currentSigle.Sigle;
            }

            foreach (DataGridViewRow MyRow in m_DGV.Rows)
            {
                int X_DATA = PP.X_DATA;
                string ref_ = (string)MyRow.Cells[CODEBARRES_OFFSET].Value;

                // An empty reference ends the table.
                if (!Tools.IsValidString(ref_))
                    break;

                CProduct myProd = m_GSM.GetProductByReference(ref_);
                if (myProd == null)
                {
                    System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                    continue;
                }

                // Order receipts skip references received at zero.
                if (m_BEFromOrderReceive)
                {
                    decimal qtyReceived = Tools.ConvToDecimal3(MyRow.Cells[QTY_OFFSET].Value);
                    if(qtyReceived == 0)
                        continue;
                }

                //Au cas où, on confirme le niveau de prix à utiliser
                if (CConfig.CUSTOM(CConfig.OEM.ZENNENO_88))
                {
                    decimal priceChoix;
                    switch (discount)
                    {
                        case 1: priceChoix = myProd.PU1;
                            break;
                        case 2:
                            priceChoix = myProd.PU2;
                            break;
                        default: priceChoix = myProd.PUV;
                            break;
                    }
                    myProd.PUV = priceChoix;
                }

                //Ajout Prix dans les paniers
                if (CConfig.CartWithPrice)
                {
                    // Cart screens can carry their own price in a prix column, which replaces PUV.
                    String dgvName = m_DGV.Parent.Name;
                    if (dgvName == "F_CartModif")
                        myProd.PUV = Tools.ConvToDecimal(MyRow.Cells["prix"].Value);
                }

                if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
                {
                    if (ModelFile.Contains("FA") || ModelFile.Contains("PF"))
                        myProd.PUV *= multiplier;
                }

                decimal Qty = 0;
                // BOCAGE replaces the family column with the quantity the client has on launched
                // orders, then leaves one column empty.
                if(CConfig.Synthese == CConfig.SynthesysLogbook.BOCAGE_22)
                    Qty = BocageQtyCmd(contactClient, ref_);

                // Rows of other projects are skipped but still advance the sheet row, leaving a
                // blank line.
                if (Tools.IsValidString(m_ThisProjectOnly))
                {
                    if(!ThisIsMyProject(MyRow.Cells["Affaire"].Value))
                    {
                        Y_DATA++;
                        continue;
                    }
                }

                if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
                {
                    if (ModelFile.Contains("FA") || ModelFile.Contains("PF"))
                    {
                        if (CConfig.Photo > CConfig.PhotoDoc.None)
                        {
                            InsertPhotoKeepDefinition(Excel, ref_, Y_DATA, X_DATA, 70);
                            X_DATA++;
                        }
                    }
                }

                if(CConfig.Synthese == CConfig.SynthesysLogbook.BOCAGE_22)
                {
                    Excel.Write2(Y_DATA, X_DATA++, Qty.ToString());
                    X_DATA++;
                }
                else
                    Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Famille, PP.TXT1));

                if (CConfig.SousFamille)
                    Excel.Write2(Y_DATA, X_DATA++, myProd.SousFamille);

                if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
                {
                    // PRIVONEX references of the form A_B print A and B in two columns; others
                    // print the reference and an empty column.
                    if (myProd.Reference.Contains("_"))
                    {
                        string[] split = myProd.Reference.Split('_');
                        ref_ = split[0];
                        string altRef = split[1];
                        Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(ref_, PP.TXT2));
                        Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(altRef, PP.TXT2));
                    }
                    else
                    {
                        Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Reference, PP.TXT2));
                        Excel.Write2(Y_DATA, X_DATA++, Tools.CutString("", PP.TXT2));
                    }
                }
                else
                    Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Reference, PP.TXT2));

                if (CConfig.CUSTOM(CConfig.OEM.TELVAVIO_66))
                {
                    Excel.Write2(Y_DATA, X_DATA++, (string)MyRow.Cells[QTY_OFFSET + 2].Value);
                }          

                for (int i = 0; i < CConfig.Option; i++)
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Ref[i]);

                if (CConfig.CUSTOM(CConfig.OEM.LUIS_ACME_78))
                    Excel.Replace("§EMPLACEMENT§", MyRow.Cells["location"].Value.ToString(), true);


                Excel.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Designation, PP.TXT3));

                decimal Qty2 = 0;
                Qty2 = Tools.ConvToDecimal(MyRow.Cells[QTY_OFFSET].Value);
                // Negative quantities print positive, and the totals below use that value.
                if (Qty2 < 0) Qty2 = -Qty2;
                Excel.WriteDecimal(Y_DATA, X_DATA++, Qty2);

                if (CConfig.Pallet != 0)
                {
                    String dgvName = m_DGV.Parent.Name;
                    if (dgvName == "F_CartModif")
                        Excel.Write2(Y_DATA, X_DATA++, MyRow.Cells["TYPE"].Value.ToString());
                }

                if (CConfig.Custom == CConfig.OEM.HELIOS_30)
                {
                    object vCell =  MyRow.Cells[5].Value;
                    if (vCell != null)
                        Excel.Write2(Y_DATA, X_DATA++, vCell.ToString());
                }                    
                else
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Fournisseur);

                Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.Mini);

                if (CConfig.Unit != 0)
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Unit);

                if (CConfig.Maxi != 0)
                    Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.Maxi);

                // With lots and DLC, the two cells after the quantity column hold lot and date;
                // BOCAGE keeps the date up to its third '/' part, so a/b/c/d gives a/b/c.
                if (CConfig.Lot != CConfig.TypLot.NONE && CConfig.DLC != 0)
                {
                    Excel.Write2(Y_DATA, X_DATA++, (string)MyRow.Cells[QTY_OFFSET + 2].Value);                   
                    if(CConfig.Synthese == CConfig.SynthesysLogbook.BOCAGE_22)
                    {
                        string cellVal = MyRow.Cells[QTY_OFFSET + 3].Value.ToString(); //DLC !
                        if (cellVal.Contains("/"))
                        {
                            string[] lines = cellVal.Split('/');
                            string newStr = lines[0] + "/" + lines[1] + "/" + lines[2];
                            Excel.Write2(Y_DATA, X_DATA++, newStr);
                        }
                    }
                    else
                        Excel.Write2(Y_DATA, X_DATA++, (string)MyRow.Cells[QTY_OFFSET + 3].Value); 
                }
                else
                {
                    if (CConfig.ProprieteDate)
                        Excel.Write2(Y_DATA, X_DATA++, myProd.ProprieteDate.ToShortDateString());
                }

                if (CConfig.ImportCart == CConfig.ImportCartFormat.SYSABEX4)
                    LocationsSYSABEX(Excel, Y_DATA, X_DATA++, myProd.Reference);
                else
                    Excel.Write2(Y_DATA, X_DATA++, myProd.Emplacement);

                // Prices: PUA, quantity × PUA, PUV, quantity × PUV; qty 4, PUA 2, PUV 3 give 2, 8,
                // 3, 12.
                Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.PUA);
                Excel.WriteDecimal(Y_DATA, X_DATA++, Qty2 * myProd.PUA);
                Excel.WriteDecimal(Y_DATA, X_DATA++, myProd.PUV);
                Excel.WriteDecimal(Y_DATA, X_DATA++, Qty2 * myProd.PUV);

                if (CConfig.ImportCart == CConfig.ImportCartFormat.SYSABEX4)
                    X_DATA = QuantitySYSABEX(Excel, Y_DATA, X_DATA, myProd, Qty2);

                // HELIOS_61 appends the DESTINATION column.
                if (UNITDOOR != -1)
                    Excel.Write2(Y_DATA, X_DATA++, (string)MyRow.Cells[UNITDOOR].Value);

                Y_DATA++;
            }

            m_GSM.Close();

            // The PDF name replaces .xls with .pdf in the workbook name.
            if (PP.PDF)
            {
                string PdfFile = Excel.m_FileName.Replace(".xls", ".pdf");
                Excel.MakePdf(PdfFile);
                Tools.Launcher(PdfFile, true);
            }

            if (PP.PRINTER != null)
            {
                CLinePrinter2.DefaultPrinterInstall(PP.PRINTER);

                Excel.PrintDirectSheet();

                CLinePrinter2.DefaultPrinterRestore();
            }

            // When shown, the workbook stays open and RenameBordereau then runs on it.
            if (PP.SHOW)
                FendatraProcess.BringToFront("Excel");
            else
                Excel.CloseExcelDocument(false);

            RenameBordereau(Excel, DocName);

            // Optional SMS to the client's first phone with the document name.
            if(CConfig.BordereauSMS == 1)
            {
                if (contactClient != null)
                {
                    int Error = SendSMS(contactClient.Tel1, "COMMANDE GSM " + DocName);
                    if (Error == 0)
                        System.Windows.Forms.MessageBox.Show("SMS OK: " + contactClient.Tel1);
                }
            }

            return 0;
        }

        /// <summary>
        /// Mode 1 moves the file into DOC as year_month_DocName.xls, month unpadded (month 3 gives
        /// _3_); mode 2 closes it and files it per document type through RenameARCM; other modes
        /// leave it in place.
        /// </summary>
        public void RenameBordereau(CExcelDoc ME, String DocName)
        {
            switch (CConfig.RenameBordereau)
            {
                case 1:
                    {
                        string newName = System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + DocName + ".xls";
                        System.IO.File.Move(ME.m_FileName, System.Environment.CurrentDirectory + @"\DOC\" + newName);
                        ME.m_FileName = newName;
                    }
                    break;

                case 2:
                    ME.CloseExcelDocument(false);
                    RenameARCM(ME, DocName);
                    break;
            }
        }

        /// <summary>
        /// Moves the closed file into a DOC subfolder per document type, renamed from
        /// year_month_DocName with the type letters removed and a party suffix: BE00012 becomes
        /// Y_M_00012_supplier under BE. BS adds the client company, PF and FA the client sigle,
        /// carts the last '_' part of the cart name loaded through m_DINUM. Stores the name in
        /// m_ARCM_DOC_NAME.
        /// </summary>
        public void RenameARCM(CExcelDoc ME, String DocName)
        {
            m_GSM.Open();

            string newName = System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + DocName;
            string Folder = System.Environment.CurrentDirectory + @"\DOC\";

            String PROJ = "_" + m_Client;
            CContactGSM fromClient = m_GSM.GetClientByCompany(m_Client);
            if (fromClient != null)
                PROJ = "_" + fromClient.Sigle;

            m_DocType = m_Type;
            // A name containing _PC files the document as a cart whatever m_Type says.
            if (newName.Contains("_PC"))
                m_DocType = TypeDoc.Cart;

            switch (m_DocType)
            {
                case TypeDoc.BonRecep:
                    Folder += "BE\\";
                    newName = newName.Replace("BE", "") + "_" + m_Supplier;
                    break;
                case TypeDoc.BonLivr:
                    Folder += "BS\\";
                    newName = newName.Replace("BS", "") + "_" + (fromClient != null ? fromClient.Societe : m_Client);
                    break;
                case TypeDoc.ProFormat:
                    Folder += "DEVIS\\";
                    newName = newName.Replace("PF", "") + PROJ;
                    break;
                case TypeDoc.Facture:
                    Folder += "FACTURES\\";
                    newName = newName.Replace("FA", "") + PROJ;
                    break;
                case TypeDoc.Cart:
                    Folder += "PANIERS\\";
                    newName = newName.Replace("PC", "");
                    //Etre sûr d'avoir le nom exact
                    int tempID = Tools.ConvToInt(m_DINUM);
                    CPanier cp = m_GSM.GetPanier(tempID);
                    String[] split = cp.name.Split('_');
                    int length = split.Length;
                    String rend = split[length - 1];
                    rend = FendatraFile.FilterFileName(rend);
                    newName = newName + "_" + rend;
                    break;
            }

            MoveFile(ME, Folder, newName + ".xls");

            m_ARCM_DOC_NAME = newName;

            m_GSM.Close();
        }

        /// <summary>
        /// Moves the workbook file to path + finalName; the folder must exist.
        /// </summary>
        public void MoveFile(CExcelDoc ME, String path, String finalName)
        {
            System.IO.File.Move(ME.m_FileName, path + finalName);
        }

        /// <summary>
        /// Sums the t_colis quantities of the reference over the client's orders whose status
        /// contains Lanc; 0 without a client or orders.
        /// </summary>
        private decimal BocageQtyCmd(CContactGSM Client, string reference)
        {
            decimal Qty = 0;

            if (Client != null)
            {
                string Query = "SELECT ID FROM t_commandes WHERE client = '" + EscapeSql(Client.Societe) + "' AND statut LIKE '%Lanc%'";
                List<object> listRet = m_GSM.ExecuteReader(Query);
                if (listRet.Count > 0)
                {
                    foreach (object one in listRet)
                    {
                        string Query2 = "SELECT quantite FROM t_colis WHERE reference = '" + EscapeSql(reference) + "' AND operation = " + one;
                        object val = m_GSM.GetValue(Query2, true);
                        Qty += Tools.ConvToDecimal3(val);
                    }
                }
            }
            return Qty;
        }

        /// <summary>
        /// Writes the m_ListBox2 lines (first character dropped to get the reference) and merges
        /// consecutive duplicates into one row with a count. With A, A, B: A is written with 1 at
        /// row r, the second A rewrites row r with 2, and B goes to row r+1.
        /// </summary>
        public int ExcelListBox(string ModelFile, string FileName, string DocName)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CExcelDoc Excel = CreateDocument(ModelFile, FileName);
            if (Excel == null)
                return 1;

            //Remplissage des lignes
            int Y_DATA = PP.Y_DATA;

            m_GSM.Open();

            int num = 1;
            string old = "";
            bool numWritten = false;
            for (int x = 0; x < m_ListBox2.Items.Count; x++)
            {
                string Line = m_ListBox2.Items[x].ToString();


                int X_DATA = PP.X_DATA;

                string refs = Line.Substring(1, Line.Length - 1);

                CProduct myProd = m_GSM.GetProductByReference(refs);

                if (old == refs)
                {
                    num++;
                    numWritten = true;
                }
                else
                {
                    num = 1;
                    numWritten = false;
                }

                //temporaire
                if (num > 1)
                {
                    if (numWritten)
                        Y_DATA -= 1;
                    WriteMasterFile(Excel, Y_DATA, X_DATA, refs, myProd, num);
                    Y_DATA++;
                }
                else
                {
                    WriteMasterFile(Excel, Y_DATA, X_DATA, refs, myProd, num);
                    Y_DATA++;
                }

                old = refs;
            }

            m_GSM.Close();

            Excel.CloseExcelDocument(false);

            return 0;
        }

        /// <summary>
        /// Writes reference, family, designation, supplier, place, count and the two prices in one
        /// row from Col, and fills §MASTERFILE§ with the project.
        /// </summary>
        public void WriteMasterFile(CExcelDoc ME, int Row, int Col, string reference, CProduct Prod, int qty)
        {
            ME.Replace2("§MASTERFILE§", m_Project, true);
            ME.Write2(Row, Col++, reference);
            ME.Write2(Row, Col++, Prod.Famille);
            ME.Write2(Row, Col++, Prod.Designation);
            ME.Write2(Row, Col++, Prod.Fournisseur);
            ME.Write2(Row, Col++, Prod.Emplacement);
            ME.Write2(Row, Col++, qty.ToString());
            ME.Write2(Row, Col++, Tools.ConvToString(Prod.PUA));
            ME.Write2(Row, Col++, Tools.ConvToString(Prod.PUV));
        }

        /// <summary>
        /// Like Excel50 without the installation-specific options: contact slots, comment lines,
        /// then one row per grid line until an empty reference. Returns 1 if the document cannot be
        /// created, else 0.
        /// </summary>
        public int Excel55(string ModelFile, string FileName, string DocName)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CExcelDoc ME = CreateDocument(ModelFile, FileName);
            if (ME == null)
                return 1;

            ME.ShowDocument(true);

            m_GSM.Open();
            CContactGSM Contact = m_GSM.GetClientByCompany(m_Client);
            if (Contact == null)
                Contact = m_GSM.GetClientByCompany(m_Project);

            m_GSM.Close();

            if (Contact != null)
                ReplaceContactInFile(ME, "2", Contact);
            else
                ME.Replace2("§SOCIETE§", m_Project, true);

            m_GSM.Open();
            ReplaceContactInFile(ME, "1", m_GSM.GetSupplierByCompany(m_Supplier));
            ReplaceContactInFile(ME, "2", m_GSM.GetProjectByName(m_Project));
            ReplaceContactInFile(ME, "3", m_GSM.GetClientByCompany(m_Client));
            m_GSM.Close();

            ReplaceMiscalaneousInFile(ME, DocName);
            ReplaceInFileComment(ME, m_TextInfos);

            //Remplissage des lignes
            int Y_DATA = PP.Y_DATA;
            int X_DATA = PP.X_DATA;

            m_GSM.Open();

            int QTY_OFFSET = GetColumnNumber("NOMBRE", "QUANTITE", "QTY");
            int CODEBARRES_OFFSET = GetColumnNumber("REFERENCE", "CODE-BARRES", "BARCODE");

            m_GSM.Open();

            foreach (DataGridViewRow MyRow in m_DGV.Rows)
            {
                X_DATA = PP.X_DATA;
                string ref_ = (string)MyRow.Cells[CODEBARRES_OFFSET].Value;

                if (!Tools.IsValidString(ref_))
                    break;

                CProduct myProd = m_GSM.GetProductByReference(ref_);
                if (myProd == null)
                {
                    System.Windows.Forms.MessageBox.Show("Référence " + ref_ + " introuvable");
                    continue;
                }

                ME.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Famille, PP.TXT1));
                if (CConfig.SousFamille)
                    ME.Write2(Y_DATA, X_DATA++, myProd.SousFamille);
                ME.Write2(Y_DATA, X_DATA++, Tools.CutString(myProd.Reference, PP.TXT2));

                for (int i = 0; i < CConfig.Option; i++)
                    ME.Write2(Y_DATA, X_DATA++, myProd.Ref[i]);

                string Designation = Tools.CutString(myProd.Designation, PP.TXT3);
                ME.Write2(Y_DATA, X_DATA++, Designation);
                decimal Qty = Tools.ConvToDecimal(MyRow.Cells[QTY_OFFSET].Value);
                if (Qty < 0) Qty = -Qty;
                ME.WriteDecimal(Y_DATA, X_DATA++, Qty);     //ok
                ME.Write2(Y_DATA, X_DATA++, myProd.Fournisseur);
                ME.WriteDecimal(Y_DATA, X_DATA++, myProd.Mini);

                if (CConfig.Unit != 0)
                    ME.Write2(Y_DATA, X_DATA++, myProd.Unit);

                if (CConfig.Maxi != 0)
                    ME.WriteDecimal(Y_DATA, X_DATA++, myProd.Maxi);

                // With ProprieteDate the date goes in as a value, otherwise as short date text.
                if (CConfig.ProprieteDate)
                    ME.WriteObject(Y_DATA, X_DATA++, myProd.ProprieteDate);
                else
                    ME.Write2(Y_DATA, X_DATA++, myProd.ProprieteDate.ToShortDateString());

                ME.Write2(Y_DATA, X_DATA++, myProd.Emplacement);
                ME.WriteDecimal(Y_DATA, X_DATA++, myProd.PUA);              //ok
                ME.WriteDecimal(Y_DATA, X_DATA++, Qty * myProd.PUA);
                ME.WriteDecimal(Y_DATA, X_DATA++, myProd.PUV);              //ok
                ME.WriteDecimal(Y_DATA, X_DATA++, Qty * myProd.PUV);        //ok

                Y_DATA++;
            }

            m_GSM.Close();

            if (CConfig.ExcelMode == 1)
                ME.CloseExcelDocument(false);
            else
                FendatraProcess.BringToFront("Excel");

            return 0;
        }


        /// <summary>
        /// Allocates the blank bitmap for a barcode: 180 × 60 by default, larger per installation,
        /// and for PELVANEX one of four sizes chosen by num, which also change the shared barcode
        /// settings. The width is then raised to fit m_Largeur at the drawing scale: 150 × 0.4 × 96
        /// / 25.4 ≈ 226.8, giving 227, above 180.
        /// </summary>
        private Bitmap GetBarcodeBitmap(int num)
        {
            int DX = 180;
            int DY = 60;

            switch (CConfig.Custom)
            {
                case CConfig.OEM.MELLALOR_53:
                    break;

                case CConfig.OEM.HELIOS_61:
                case CConfig.OEM.BRAROVAN_72:
                    DX = 300;
                    DY = 90;
                    break;
                case CConfig.OEM.MELMENIX_99: //bande large
                    DX = 220;
                    DY = 90;
                    break;
                case CConfig.OEM.PELVANEX_101:
                    switch (num)
                    {
                        case 1:
                            CConfBC.m_Hauteur = 30;
                            CConfBC.m_Largeur = 150;
                            DX = 300;
                            DY = 30;
                            break;
                        case 2:
                            CConfBC.m_Hauteur = 50;
                            CConfBC.m_Largeur = 150;
                            DX = 300;
                            DY = 50;
                            break;
                        case 3:
                            CConfBC.m_Hauteur = 20;
                            CConfBC.m_Zoom = 8;
                            DX = 150;
                            DY = 30;
                            break;
                        case 4:
                            CConfBC.m_Hauteur = 20;
                            CConfBC.m_Zoom = 6;
                            DX = 200;
                            DY = 30;
                            break;
                    }
                    break;
                case CConfig.OEM.ATL_INVEST_121: //bande large
                case CConfig.OEM.BRINERO_129:
                    DX = 300;
                    break;
            }

            // Detailed product sheets (ProdDetails 1) use a large barcode for num 2.
            if (CConfig.ProdDetails == 1 && num == 2)
            {
                CConfBC.m_Hauteur = 100;
                CConfBC.m_Largeur = 300;

                DX = 600;
                DY = 200;
            }

            // variables pour le dessin du code barre
            // le bitmap contient les barres: m_Largeur unités de PageScale mm (PrepaBarcode), à 96 dpi
            DX = Math.Max(DX, (int)(CConfBC.m_Largeur * (CConfig.ProductSheet == 1 ? 0.6 : 0.4) * 96 / 25.4) + 1);
            return new Bitmap(DX, DY);
        }


        /// <summary>
        /// Draws BCValue with CLabel2.Draw128 on a white bitmap in millimetres at scale 0.4 (0.6
        /// for product sheets). The barcode settings are reloaded from GSM.ini, saved, possibly
        /// changed by GetBarcodeBitmap and restored after drawing, so size changes last for this
        /// barcode only. Draw results add to m_PrintError.
        /// </summary>
        public Bitmap PrepaBarcode(string BCValue, int num = 0)
        {
            CConfBC.Open("GSM.ini", "Etiquette", false);
            if (CConfBC.m_Hauteur == 0) System.Windows.Forms.MessageBox.Show("Barcode height parameter incorrect");

            int PrevY = CConfBC.m_Hauteur;
            int PrevX = CConfBC.m_Largeur;
            int PrevZoom = CConfBC.m_Zoom;

            // Chargement de la bitmap
            Bitmap LeBitmap = GetBarcodeBitmap(num);

            //Création de l'objet graphique à partir de la bitmap
            Graphics Gr = Graphics.FromImage(LeBitmap);
            Gr.Clear(Color.White);     //Pour tous objets Graphics : rend le Bitmap blanc

            Gr.PageUnit = GraphicsUnit.Millimeter;
            Gr.PageScale = (float)0.400;

            if (CConfig.ProductSheet == 1)
                Gr.PageScale = (float)0.600;
            CLinePrinter2.PageScaleMono(Gr);

            // Chargement de la polices de dessins
            CLabel2.InitFont();

            // Dessin du code barre
            CLabel4 myLbl = new CLabel4("", "", BCValue, "", "", "");
            if (myLbl != null)
                m_PrintError += CLabel2.Draw128(Gr, myLbl, new PointF(-CConfBC.X3, -CConfBC.Y3));

            CConfBC.m_Hauteur = PrevY;
            CConfBC.m_Largeur = PrevX;
            CConfBC.m_Zoom = PrevZoom;
            Gr.Dispose();
            return LeBitmap;
        }

        /// <summary>
        /// Fills the FP template at fixed cells for a product label: barcode at 8, 6, family,
        /// reference, quantity, place (Empl or the product's own), today's date, designation, lot
        /// and OF. With ExcelMode 1 it becomes a PDF and is closed.
        /// </summary>
        public int ProductSheet(int ProdID, string sLot, string sOF, string sQty, String Empl = null)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            int dbiON = m_GSM.Open();
            m_GSM.Error(dbiON);

            CProduct myProd = m_GSM.GetProductById(ProdID);
            m_GSM.Close();

            if (myProd == null)
                return 1;

            string FilePath = System.Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("FP.xls", FilePath + "FP_" + ProdID.ToString() + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(!(CConfig.ExcelMode == 1));

            //Insérer le code barre
            Bitmap b = PrepaBarcode(myProd.Reference);
            ME.InsertImage(b, 8, 6, false);

            int X_DATA = 3;
            int X_DATA2 = 9;
            ME.Write2(3, X_DATA, myProd.Famille);             //Famille
            ME.Write2(4, X_DATA, myProd.Reference);           //Référence
            ME.Write2(5, X_DATA, sQty);
            if (Empl != null)
                ME.Write2(5, X_DATA2, Empl);
            else
                ME.Write2(5, X_DATA2, myProd.Emplacement);    //Emplacement en stock
            string alocali = System.DateTime.Now.ToString("dd/MM/yyyy");
            ME.Write(6, X_DATA, alocali);                       //date d'étiquettage
            ME.Write2(9, X_DATA, myProd.Designation);         //Désignation

            // A lot of the form X_Y shows only Y, in a different cell: L_42 gives 42.
            string[] ln = sLot.Split('_');
            if (ln.Length > 1)
                ME.Write2(8, 7, ln[1]);
            else
                ME.Write2(9, 8, sLot);        //Num Lot

            ME.Write2(10, 8, sOF);         //Num OF

            if (CConfig.ExcelMode == 1)
            {
                string PdfFile = ME.m_FileName.Replace(".xls", ".pdf");
                ME.MakePdf(PdfFile);
                ME.CloseExcelDocument(false);
                Tools.Launcher(PdfFile, true);
            }
            else
                FendatraProcess.BringToFront("Excel");

            return 0;
        }

        /// <summary>
        /// Pallet label from FP.xls with a barcode and placeholders, saved as PDF, printed directly
        /// and closed. It uses m_GSM in the state it finds it.
        /// </summary>
        public int PrintPalSheetSolmeVo(int ProdID)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CProduct myProd = m_GSM.GetProductById(ProdID);

            if (myProd == null)
                return 1;

            string FilePath = System.Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("FP.xls", FilePath + "FP_" + myProd.Reference + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(!(CConfig.ExcelMode == 1));

            Bitmap b = PrepaBarcode(myProd.Reference);
            ME.InsertImage(b, 7, 8, false);

            //remplacements de textes
            ME.Replace("§CLIENT§", CConfig.PalClientAuto, true);
            ME.Replace("§PCB§", myProd.Unit, true);
            ME.Replace("§NBCOLIS§", myProd.Mini.ToString(), true);
            ME.Replace("§REF§", myProd.Ref[0], true);
            ME.Replace("§POIDS§", myProd.Ref[3], true);

            //Enregistrement en PDF (auto); Impression; fermeture du document (auto)
            string PdfFile = ME.m_FileName.Replace(".xls", ".pdf");
            ME.MakePdf(PdfFile);
            ME.PrintDirectSheet();
            ME.CloseExcelDocument(false);

            return 0;
        }

        /// <summary>
        /// Pallet label with client, date, place, lot, net weight, designation and pallet numbers,
        /// then PDF, direct print and close; m_GSM is used as it is.
        /// </summary>
        public int ProductSheetBrarovan(int ProdID, string sLot, string Empl, string client)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CProduct myProd = m_GSM.GetProductById(ProdID);

            if (myProd == null)
                return 1;

            string FilePath = System.Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("FP.xls", FilePath + "FP_" + myProd.Reference + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(!(CConfig.ExcelMode == 1));

            Bitmap b = PrepaBarcode(myProd.Reference);
            ME.InsertImage(b, 2, 9, false);

            //remplacements de textes
            ME.Replace("§CLIENT§", client, true);
            ME.Replace("§DLUO§", myProd.ProprieteDate.ToShortDateString(), true);
            ME.Replace("§EMP§", Empl, true);
            ME.Replace("§LOT§", sLot, true);
            ME.Replace("§PNET§", myProd.Ref[3] + " kg", true);  //caractère inséparable 
            ME.Replace("§DESIGNATION§", myProd.Designation, true);
            ME.Replace("§NUMPAL§", myProd.Ref[4], true);
            ME.Replace("§NOPAL§", myProd.Reference, true);
            ME.Replace("§NBCOL§", myProd.Mini.ToString() + " colis", true);

            //Enregistrement en PDF (auto); Impression; fermeture du document (auto)
            string PdfFile = ME.m_FileName.Replace(".xls", ".pdf");
            ME.MakePdf(PdfFile);
            ME.PrintDirectSheet();
            ME.CloseExcelDocument(false);

            return 0;
        }

        /// <summary>
        /// Pallet label variant with client, Ref[0], place, lot, weight from Ref[2] and unit count,
        /// then PDF, direct print and close.
        /// </summary>
        public int ProductSheetQuaneLix(int ProdID, string sLot, string Empl, string client)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CProduct myProd = m_GSM.GetProductById(ProdID);

            if (myProd == null)
                return 1;

            string FilePath = System.Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("FP.xls", FilePath + "FP_" + myProd.Reference + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(!(CConfig.ExcelMode == 1));

            Bitmap b = PrepaBarcode(myProd.Reference);
            ME.InsertImage(b, 4, 9, false);

            //remplacements de textes
            ME.Replace("§CLIENT§", client, true);
            ME.Replace("§REF2§", myProd.Ref[0], true);
            ME.Replace("§EMP§", myProd.Emplacement, true);
            ME.Replace("§LOT§", sLot, true);
            ME.Replace("§POIDS§", myProd.Ref[2] + " kg", true);  //caractère inséparable 
            ME.Replace("§DESIGNATION§", myProd.Designation, true);
            ME.Replace("§REF§", myProd.Reference, true);
            ME.Replace("§NBCOLIS§", myProd.Unit.ToString() + " colis", true);

            //Enregistrement en PDF (auto); Impression; fermeture du document (auto)
            string PdfFile = ME.m_FileName.Replace(".xls", ".pdf");
            ME.MakePdf(PdfFile);
            ME.PrintDirectSheet();
            ME.CloseExcelDocument(false);

            return 0;
        }

        /// <summary>
        /// Generic pallet label with client, place, designation, reference and unit count, then
        /// PDF, direct print and close.
        /// </summary>
        public int ProductSheetPalette(int ProdID, string client, List<string> infoSupplementaire = null)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CProduct myProd = m_GSM.GetProductById(ProdID);

            if (myProd == null)
                return 1;

            string FilePath = System.Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("FP.xls", FilePath + "FP_" + myProd.Reference + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(!(CConfig.ExcelMode == 1));

            Bitmap b = PrepaBarcode(myProd.Reference);
            ME.InsertImage(b, 4, 8, false);

            //remplacements de textes
            ME.Replace("§CLIENT§", client, true);
            ME.Replace("§EMP§", myProd.Emplacement, true);
            ME.Replace("§DESIGNATION§", myProd.Designation, true);
            ME.Replace("§REF§", myProd.Reference, true);
            ME.Replace("§NBCOLIS§", myProd.Unit.ToString() + " colis", true);

            // Optional texts fill §TEXT0§, §TEXT1§ and so on in list order.
            if (infoSupplementaire != null)
            {
                for (int i = 0; i < infoSupplementaire.Count; i++)
                {
                    ME.Replace("§TEXT" + i + "§", infoSupplementaire[i], true);
                }
            }

            //Enregistrement en PDF (auto); Impression; fermeture du document (auto)
            string PdfFile = ME.m_FileName.Replace(".xls", ".pdf");
            ME.MakePdf(PdfFile);
            ME.PrintDirectSheet();
            ME.CloseExcelDocument(false);

            return 0;
        }

        /// <summary>
        /// Pallet label with four barcodes: client reference (size 1), pallet reference (2),
        /// quantity Ref[2] (3) and a fixed code (4), plus weights from the SODA record; printed
        /// directly and closed.
        /// </summary>
        public int ProductSheetPelvanex(CProduct palet, Dictionary<string, string> prod)
        {
            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            String filepath = Environment.CurrentDirectory + "\\DOC\\";
            CExcelDoc ME = CreateDocument("FP.xls", filepath + "FP_" + palet.Reference + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(false);

            //Impression direct
            ME.Replace2("§REF_CLIENT§", prod["Reference_Client"], true);
            Bitmap b = PrepaBarcode(prod["Reference_Client"], 1);
            ME.InsertImage(b, 3, 10, false);

            ME.Replace2("§NUM_PALETTE§", palet.Reference, true);
            b = PrepaBarcode(palet.Reference, 2);
            ME.InsertImage(b, 3, 17, false);

            ME.Replace2("§QUANTITE§", palet.Ref[2], true);
            b = PrepaBarcode(palet.Ref[2], 3);
            ME.InsertImage(b, 11, 10, false);

            b = PrepaBarcode("A00DL5", 4);
            ME.InsertImage(b, 9, 21, false);

            ME.Replace2("§NB_PAL§", "1", true);
            ME.Replace2("§DESIGNATION§", palet.Designation, true);

            ME.Replace2("§POIDS_BRUT§", prod["Poids_BRUT_Palette_c"] + " kg", true);
            ME.Replace2("§POIDS_NET§", prod["Poids_NET_Palette_co"] + " kg", true);
            ME.Replace2("§DATE§", System.DateTime.Now.ToString("g"), true);

            ME.PrintDirectSheet();
            ME.CloseExcelDocument(false);

            return 0;
        }

        /// <summary>
        /// Loads the product and its Reference_Client record, then prints the label; returns 1 when
        /// the product is missing.
        /// </summary>
        public int ProductSheetPelvanex(int prodID)
        {
            int Error = m_GSM.Open();
            m_GSM.Error(Error);

            CProduct myProd = m_GSM.GetProductById(prodID);
            if (myProd == null)
                return 1;
            Dictionary<string, string> prod = m_GSM.GetSodaKeyValue("Reference_Client", myProd.Ref[0], 'A');
            m_GSM.Close();

            return ProductSheetPelvanex(myProd, prod);
        }


        /// <summary>
        /// Exports the selected rows of DGV (all rows if none) keeping only columns whose index is
        /// listed in ColumnsList, e.g. "0,2" keeps cells 0 and 2. Returns 1 or 2 on template or
        /// database errors.
        /// </summary>
        public int PrintExcelColumns(DataGridView DGV, string Name, string ColumnsList)
        {
            bool AllSelected = false;
            if (DGV.SelectedRows.Count == 0)
            {
                DGV.SelectAll();
                AllSelected = true;
            }

            int num = Persistant2.Add("PrintColumns.txt", 1);
            string FileName = System.Environment.CurrentDirectory + "\\DOC\\" + Name + num.ToString("000") + ".xls";

            CPrintParams PP = new CPrintParams();
            PP.LoadParams(Name + ".ini");

            //On utilise le moteur Excel ?
            CExcelDoc xl = new CExcelDoc();
            int Error = xl.StartExcelDocument(Name + ".xls", FileName);
            if (Error != 0)
                return 1;

            Error = m_GSM.Open();
            m_GSM.Error(Error);
            if (Error != 0)
                return 2;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            string[] cols = ColumnsList.Split(',');
            int x = 1;
            int y = 10;

            xl.ShowDocument(true);

            //On récupère les lignes où on va inverser l'ordre entre les deux tableaux
            int countReverse = DGV.SelectedRows.Count;

            // SelectedRows is walked backwards; x restarts at 1 for each row and advances per kept
            // cell, while y starts at 10 and grows per row.
            for(int j = 0; j < countReverse; j++)
            {
                DataGridViewRow Row = DGV.SelectedRows[(countReverse - j - 1)];

                int i = 0;
                foreach (DataGridViewCell Cell in Row.Cells)
                {
                    // Index matching is exact text, so the list must not contain spaces.
                    int indexCol = Array.IndexOf(cols, i.ToString());
                    i++;
                    if (indexCol < 0)
                        continue;

                    if (Cell.Value is System.DateTime)
                        xl.WriteExcelString(x++, y, ((System.DateTime)Cell.Value).ToString("dd/MM/yyyy"));
                    else
                        xl.WriteExcelString(x++, y, Cell.Value.ToString());
                }
                x = 1;
                y++;
            }

            m_GSM.Close();

            // A selection made by this method is cleared again.
            if (AllSelected)
                DGV.ClearSelection();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            return Error;
        }

        /// <summary>
        /// Fills the FP template's placeholders for one product: barcode at §CODEBARRE§, family,
        /// reference, Ref[0] to Ref[8] as §REF2§ to §REF10§, stock values, date, place and prices.
        /// Then saves a PDF, optionally prints, and closes.
        /// </summary>
        public int ProductSheet(int ProdID, bool autoPrint = false)
        {
            m_GSM.Open();

            CPrintParams PP = new CPrintParams();
            PP.LoadParams();

            CProduct myProd = m_GSM.GetProductById(ProdID);
            if (myProd == null)
                return 1;

            string FilePath = Environment.CurrentDirectory + "\\DOC\\";

            CExcelDoc ME = CreateDocument("FP.xls", FilePath + "FP_" + myProd.Reference + ".xls");
            if (ME == null)
                return 1;
            ME.ShowDocument(!(CConfig.ExcelMode == 1));


            int cpt = 0;
            if (CConfig.ProdDetails == 1)
                cpt = 2;

            Bitmap bmp = PrepaBarcode(myProd.Reference, cpt);
            ME.InsertImage(bmp, "§CODEBARRE§", true);

            ME.Replace2("§CODEBARRE§", "", true); //Remplacement du Code Text

            //Utilisation des colonnes
            ME.Replace2("§FAMILLE§", myProd.Famille, true);
            ME.Replace2("§REFERENCE§", myProd.Reference, true);

            //Insertion des ref libres
            ME.Replace2("§REF2§", myProd.Ref[0], true);
            ME.Replace2("§REF3§", myProd.Ref[1], true);
            ME.Replace2("§REF4§", myProd.Ref[2], true);
            ME.Replace2("§REF5§", myProd.Ref[3], true);
            ME.Replace2("§REF6§", myProd.Ref[4], true);
            ME.Replace2("§REF7§", myProd.Ref[5], true);
            ME.Replace2("§REF8§", myProd.Ref[6], true);
            ME.Replace2("§REF9§", myProd.Ref[7], true);
            ME.Replace2("§REF10§", myProd.Ref[8], true);

            ME.Replace2("§FOURNISSEUR§", myProd.Fournisseur, true);
            ME.Replace2("§DESIGNATION§", myProd.Designation, true);
            ME.Replace2("§QUANTITE§", myProd.Quantite.ToString(), true);
            ME.Replace2("§UNITE§", myProd.Unit, true);
            ME.Replace2("§MINI§", myProd.Mini.ToString(), true);

            string dateStr = "";
            DateTime dateT = myProd.ProprieteDate;
            // A date with year 1, the default DateTime, prints as empty.
            if (myProd.ProprieteDate.Year > 1)
                dateStr = myProd.ProprieteDate.ToString("d");
            ME.Replace2("§PROPRIETE§", dateStr, true);

            ME.Replace2("§EMPLACEMENT§", myProd.Emplacement, true);
            ME.Replace2("§PUA§", myProd.PUA.ToString(), true);
            ME.Replace2("§PUV§", myProd.PUV.ToString(), true);

            //On enregistre le fichier en PDF.
            string PdfFile = ME.m_FileName.Replace(".xls", ".pdf");
            ME.MakePdf(PdfFile);

            if (autoPrint)
            {
                ME.PrintDirectSheet();
            }

            ME.CloseExcelDocument(false);

            m_GSM.Close();

            return 0;
        }

        /// <summary>
        /// Hooks the plain-text page handler to printDocument1 and sets the preview window to open
        /// maximised at zoom 1.
        /// </summary>
        private void InitPrintPreview()
        {
            printDocument1.PrintPage += new PrintPageEventHandler
             (this.printDocument1_PrintPage);

            printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            printPreviewDialog1.ClientSize = new Size(400, 300);
            printPreviewDialog1.Enabled = true;

            printPreviewDialog1.PrintPreviewControl.Zoom = 1;
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Switches printDocument1's default page settings to landscape.
        /// </summary>
        public void Landscape()
        {
            printDocument1.DefaultPageSettings.Landscape = true;
        }

        /// <summary>
        /// Previews or prints m_LP, then disposes it, so the next document needs a new printer.
        /// </summary>
        private void EndOfPrint(bool Preview)
        {
            if (Preview)
            {
                printPreviewDialog1.Document = m_LP;
                printPreviewDialog1.ShowDialog();
            }
            else
                m_LP.Print();

            m_LP.Dispose();
        }


        /// <summary>
        /// Header on m_LP: FILE_IMAGE1 logo if present, else FILE_IMAGE, then the header file read
        /// as UTF-8 at x 250 in size 12.
        /// </summary>
        private void PageHeader()
        {
            Image image = null;
            if (File.Exists(FILE_IMAGE1))
                image = Image.FromFile(FILE_IMAGE1);
            else if (File.Exists(FILE_IMAGE))
                image = Image.FromFile(FILE_IMAGE);

            if (image != null)
                m_LP.AddImageX(40, image);

            if (m_LP != null)
                m_LP.SetSize(12);

            if (File.Exists(FILE_HEADER))
            {
                StreamReader stream = new StreamReader(FILE_HEADER, System.Text.Encoding.UTF8, false);
                while (!stream.EndOfStream)
                    m_LP.AddLineX(250, stream.ReadLine(), true);
                stream.Close();
            }
        }

        /// <summary>
        /// Footer lines from FILE_FOOTER in size 5 at x 50, read with UTF-7 decoding.
        /// </summary>
        private void PageFooter()
        {
            if (m_LP != null)
                m_LP.SetSize(5);

            if (File.Exists(FILE_FOOTER))
            {
                StreamReader stream = new StreamReader(FILE_FOOTER, System.Text.Encoding.UTF7, false);
                while (!stream.EndOfStream)
                    m_LP.AddLineX(50, stream.ReadLine(), false);
                stream.Close();
            }
        }

        /// <summary>
        /// Reads a counter without changing it and formats it as " #" plus five digits: 42 gives "
        /// #00042".
        /// </summary>
        private string GetNextFileNum(string file)
        {
            int Num = Persistant2.GetInt(file);
            return " #" + Num.ToString("00000");
        }


        /// <summary>
        /// Title per document kind with the current BE, FA or BS counter; pro-forma has no number
        /// and carts no title. Bordereau 15 always uses the delivery title.
        /// </summary>
        private string GetPrintTitle()
        {
            string Title = null;

            switch (m_Type)
            {
                case TypeDoc.BonRecep:
                    Title = Local.Text("Bon de réception", 217) + GetNextFileNum(@".\BE.txt");
                    break;
                case TypeDoc.Facture:
                    Title = Local.Text("Facture", 218) + GetNextFileNum(@".\FA.txt");
                    break;
                case TypeDoc.BonLivr:
                    Title = Local.Text("Bon de livraison", 217) + GetNextFileNum(@".\BS.txt");
                    break;
                case TypeDoc.ProFormat:
                    Title = Local.Text("PRO FORMA", 218);
                    break;
            }

            if (CConfig.Bordereau == 15)
                Title = "Bon de livraison" + GetNextFileNum(@".\BS.txt");

            return Title;
        }



        /// <summary>
        /// Stores the context and rebuilds m_ListBox from the grid: each row with a value in cell 0
        /// becomes "cell0 TAB cell1 TAB" or, for carts, "cell0 TAB cell2 TAB cell1". The graphic
        /// layouts split these lines on tabs. An empty project falls back to Destination.
        /// </summary>
        public void Init(LibGSM GSM, TypeIO recep, string Client, string Supplier, string Proj, DataGridView dgv, string textBox, string Comment, string Destination, string substock = "")
        {
            InitPrintPreview();
            m_GSM = GSM;
            m_Direction = recep;
            m_Client = Client;
            m_Supplier = Supplier;
            m_Project = Proj;
            m_DGV = dgv;
            m_SubStock = substock;

            m_ListBox = new System.Windows.Forms.ListBox();
            foreach (DataGridViewRow Row in m_DGV.Rows)
            {
                string Way = "";
                string Ref = "";
                string Line = "";
                string NumLot = "";
                if (Row.Cells[0].Value != null)
                {
                    Way = Row.Cells[0].Value.ToString();
                    if (recep == TypeIO.Cart)
                    {
                        NumLot = Row.Cells[1].Value.ToString();       //désignation
                        Ref = Row.Cells[2].Value.ToString();
                    }
                    else
                        Ref = Row.Cells[1].Value.ToString();                  //référence
                    Line = Way + "\t" + Ref + "\t" + NumLot;
                    m_ListBox.Items.Add(Line);
                }
            }

            m_TextInfos = textBox;

            m_Comment = Comment;
            if (!Tools.IsValidString(m_Project))
                m_Project = Destination;
        }

        /// <summary>
        /// Same context without a grid: the given list box is kept as m_ListBox2 and m_DGV keeps
        /// its previous value.
        /// </summary>
        public void InitOld(LibGSM GSM, TypeIO recep, string Client, string Supplier, string Proj, ListBox lst, string textBox, string Comment, string Destination)
        {
            InitPrintPreview();
            m_GSM = GSM;
            m_Direction = recep;
            m_Client = Client;
            m_Supplier = Supplier;
            m_Project = Proj;
            m_ListBox2 = lst;
            m_TextInfos = textBox;
            m_Comment = Comment;
            if (!Tools.IsValidString(m_Project))
                m_Project = Destination;
        }

        /// <summary>
        /// Records the file name without folder and a description in the documents table; the
        /// connection is opened and closed here.
        /// </summary>
        private void RegisterDocument(string Name, string descrip)
        {
            ELMERIA.CDocument Doc = new ELMERIA.CDocument(Path.GetFileName(Name), descrip);
            m_GSM.Open();
            int Ret = m_GSM.InsertDocument(Doc);
            m_GSM.Close();
            m_GSM.Error(Ret);
        }

        /// <summary>
        /// Registers the document when enabled, then runs the writer selected by CConfig.BORDEREAU
        /// and returns its error code; writers that return nothing leave 0. Unknown formats show a
        /// help text.
        /// </summary>
        public int Execute(string Model, string Path, string FileName)
        {
            if (CConfig.Documents != 0)
                RegisterDocument(Path, m_Project + " " + m_Client + " " + m_Supplier);

            int Error = 0;
            switch (CConfig.BORDEREAU)
            {
                case CConfig.EBORDEREAU.IMPACT_1:
                    PrintWithGraphicsImpact(true, 0);
                    break;
                case CConfig.EBORDEREAU.EXCEL1_2:
                    Error = Excel1(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.VALRITIX_3:
                    PrintWithGraphicsValritix(true);
                    break;
                case CConfig.EBORDEREAU.TALVIVIK_4:
                    PrintWithGraphicsTalvivik(true, false);
                    break;
                case CConfig.EBORDEREAU.IMPACT2_5:
                    PrintWithGraphicsImpact(true, 1);
                    break;
                // Prints a preview, then makes CConfig.PdfPrinter the default for a second print
                // and restores the previous default, read from a new PrintDocument's settings.
                case CConfig.EBORDEREAU.GALROLOR_6:
                    PrintWithGraphicsImpact(true, 0, m_Project);
                    PrintDocument P = new PrintDocument();
                    string filePrinteur = P.PrinterSettings.PrinterName;
                    SetDefaultPrinter(CConfig.PdfPrinter);
                    PrintWithGraphicsImpact(false, 0, m_Project);
                    SetDefaultPrinter(filePrinteur);
                    break;
                case CConfig.EBORDEREAU.PARAMS1_8:
                    PrintWithParams(true);
                    break;
                case CConfig.EBORDEREAU.PARAMS2_9:
                    PrintWithParams(false);
                    break;
                case CConfig.EBORDEREAU.GALSADEX_10:
                    PrintWithParams(true);
                    PrintDocument P1 = new PrintDocument();
                    string filePrinteur1 = P1.PrinterSettings.PrinterName;
                    SetDefaultPrinter(CConfig.PdfPrinter);
                    PrintWithParams(false);
                    SetDefaultPrinter(filePrinteur1);
                    break;
                case CConfig.EBORDEREAU.DOUBLEPARAMS_11:
                    PrintWithParams(false);
                    PrintWithParams(false);
                    break;
                case CConfig.EBORDEREAU.SYSABEX_12:
                    PrintWithParams(true, "PREPARATION");
                    break;
                // The user may pick one of five models B1 to B5; cancelling keeps the given model.
                case CConfig.EBORDEREAU.EXCEL_MULTI_56:
                    FendatraSelectForm myForm = new FendatraSelectForm();
                    myForm.Set(new List<String> { "B1", "B2", "B3", "B4", "B5" });
                    DialogResult z = myForm.ShowDialog();
                    if (z == DialogResult.OK)
                        Model = myForm.GetString() + ".xls";
                    Error = Excel50(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.EXCEL50_13:
                case CConfig.EBORDEREAU.EXCEL50:
                    Error = Excel50(Model, Path, FileName);
                    // Impression spéciale avec le nom de fichier préfixé
                    if (CConfig.Custom == CConfig.OEM.TELVAVIO_66)
                    {
                        FileName = FileName.Replace("PF", "BP");
                        Path = Path.Replace("PF", "BP");
                        Error += Excel50("BP.xls", Path, FileName);
                    }
                    break;
                case CConfig.EBORDEREAU.ESATBARONCOLIBRI_14:
                    Error = ExportSpecial(Path, FileName);
                    break;
                case CConfig.EBORDEREAU.EXCEL55_15:
                    Error = Excel55(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.EXCELLISTBOX_16:
                    Error = ExcelListBox(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.TORVOTIX_20:
                    PrintWithParams(true);
                    break;
                case CConfig.EBORDEREAU.DRAREDOR_57:
                    ExcelDraredor(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.GAEC_PETIT_MAS_58:
                    ExcelVelsaRel(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.SYSABEX_59:
                    ExcelSysabex(Model, Path, FileName);
                    break;
                case CConfig.EBORDEREAU.ALSACE_LOGISTIQUE_60:
                    // These two writers take the document name second and create their file at
                    // Path.
                    ExcelQuaneLix(Model, FileName, Path);
                    break;
                case CConfig.EBORDEREAU.OMEGA_61:
                    ExcelOmega(Model, FileName, Path);
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("Format de bordereau inconnu : " + CConfig.Bordereau.ToString());

                    string doc = "Consulter le manuel utilisateur\r\n";
                    doc += "Formats de bordereaux:\r\n";
                    doc += "20.Imprimante avec prévisualisation\r\n";
                    doc += "21.Imprimante sans prévisualisation\r\n";
                    doc += "24.Idem 20, pas de famille\r\n";
                    doc += "26.Idem 24 + PDF\r\n";
                    doc += "40.Excel, sans ouverture\r\n";
                    doc += "41.Excel, ouverture de fichier\r\n";
                    doc += "50.Excel, sans ouverture\r\n";
                    doc += "51.Excel, ouverture de fichier\r\n";
                    doc += "56.Excel, choix mutiples\r\n";

                    System.Windows.Forms.MessageBox.Show(doc);
                    return Error;
            }

            return Error;
        }

        /// <summary>
        /// Sets the document kind before dispatching.
        /// </summary>
        public int Execute(string Model, string Path, string FileName, TypeDoc Typ)
        {
            m_Type = Typ;
            return Execute(Model, Path, FileName);
        }
    }
}
