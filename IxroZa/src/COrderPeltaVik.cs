/*
 * Compares a supplier invoice spreadsheet with the lines of an existing order and can turn the
 * invoice into a new order. LaunchOrderComparison opens the workbook and picks a layout from a
 * sheet name or from marker text in fixed cells. The matching Read*File method sets the shared
 * column-index fields, checks the invoice number against the order code, and loads the order's
 * current lines into m_OldOrderColis. GetColisFromExcelFile then reads the rows using those column
 * fields. CompareFileWithGSMOrder writes a text report of missing, added and changed references
 * and, if the user agrees, inserts a copy of the order with the invoice lines.
 */
using TelneRo;
using ZentaLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroZa
{
    class COrderPeltaVik
    {
        #region Members

        private LibGSM m_GSM;
        private COrder m_Order;
        /// <summary>
        /// Order lines loaded before each comparison; CompareFileWithGSMOrder removes every line it
        /// matches, so what is left afterwards is the set of references absent from the file.
        /// </summary>
        private List<CColis> m_OldOrderColis;
        private Form m_ParentForm;
        /// <summary>
        /// 1-based column numbers read by GetColisFromExcelFile; a Read*File method must set them
        /// before calling it. A serial column index of 0 means no serial is read.
        /// </summary>
        private int m_ColReferenceIdx;
        private int m_ColQtyIdx;
        private int m_ColUnitPriceIdx;
        private int m_ColSerialIdx;

        #endregion

        #region Constructor

        public COrderPeltaVik(LibGSM gsm, COrder order, Form form)
        {
            m_GSM = gsm;
            m_Order = order;
            m_ParentForm = form;
        }

        #endregion

        #region Common

        /// <summary>
        /// Cancelling the file dialog or a non-zero return from OpenExcelDocument ends the method
        /// with no message. Detection is first match wins: a "Cookie" sheet is checked before any
        /// cell probe, and the cell probes are tried in the order written.
        /// </summary>
        public void LaunchOrderComparison()
        {
            string file = FendatraFile.BrowseOpen("Excel|*.xls;*.xlsx");
            if (!Tools.IsValidString(file))
                return;

            CExcelDoc doc = new CExcelDoc();
            int retVal = doc.OpenExcelDocument(file);
            if (retVal != 0)
                return;

            var sheetsNames = doc.GetWorkSheetsNames();
            //KTS SPECIAL FILE
            if (sheetsNames.ContainsIgnoreCase("Cookie"))
            {
                // Selects the first sheet whose name contains "Cookie" so that the KTS reader
                // works on that sheet and not on the default one.
                string name = sheetsNames.
                    FirstOrDefault(x => x.ContainsIgnoreCase("Cookie"));

                doc.SetWorksheet(name);
                ReadKTSFile(doc);
                doc.CloseExcelDocument(false);
            }

            //NORMAL FILE
            else {
                if (doc.ReadCell(1, 1).ContainsIgnoreCase("SHENLONG TURBO"))
                    ReadSLTURBOFile(doc);
                else if (doc.ReadCell(2, 4).ContainsIgnoreCase("E&E"))
                    ReadEEFile(doc);
                else if (doc.ReadCell(1, 1).ContainsIgnoreCase("QINGDAO"))
                    ReadTBCFile(doc);
                else if (doc.ReadCell(3, 8).ContainsIgnoreCase("EASYLAND"))
                    ReadEASYLANDFile(doc);
                else
                    MessageBox.Show("Fichier non reconnu");

                doc.CloseExcelDocument(false);
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive on the already trimmed text. On a mismatch
        /// the user is told, and the caller stops before any order data is loaded.
        /// </summary>
        private bool IsValidInvoiceNumber(string invoiceNum)
        {
            if (invoiceNum != m_Order.code)
            {
                MessageBox.Show("Le numéro de facture lu ( " + invoiceNum + " ) ne correspond pas au code de la commande ( " + m_Order.code + " )");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the GSM connection only for this fetch. The result may be null, and
        /// CompareFileWithGSMOrder handles that case.
        /// </summary>
        private void LoadGSMOrderColis()
        {
            m_GSM.Open();
            m_OldOrderColis = m_GSM.GetAllColisFromOperation(m_Order.id);
            m_GSM.Close();
        }

        /// <summary>
        /// Reads rows from startLine down to the last used row. When indexCol &gt; 0, the loop also
        /// stops at an empty index cell or one containing "#All new", and that cell's integer
        /// becomes the id. When indexCol is 0, it stops at the first empty reference cell and the
        /// row number becomes the id. For example, with startLine 14 and last row 16, rows 14, 15
        /// and 16 are read, and the loop stops once line reaches 17.
        /// </summary>
        private List<CColis> GetColisFromExcelFile(CExcelDoc excelFile, int startLine, int indexCol)
        {
            int line = startLine;
            List<CColis> newColis = new List<CColis>();
            UC_ProgressBar pb = new UC_ProgressBar();
            int lastRow = excelFile.GetLastRow();

            pb.Set(m_ParentForm, lastRow, "Lecture fichier Excel");

            while (true)
            {
                int id = line;
                if (indexCol > 0)
                {
                    var cellIndex = excelFile.ReadCell(line, indexCol);
                    if (!Tools.IsValidString(cellIndex))
                        break;

                    if (cellIndex.ContainsIgnoreCase("#All new"))
                        break;

                    // Converts the index cell's text to an integer with Tools.ConvToInt and uses
                    // it as the id.
                    id = Tools.ConvToInt(cellIndex);
                } else
                {
                    var cellIndex = excelFile.ReadCell(line, m_ColReferenceIdx);
                    if (!Tools.IsValidString(cellIndex))
                        break;
                }

                string reference = excelFile.ReadCell(line, m_ColReferenceIdx);
                // This branch is reachable only with an index column. A row that has an index but
                // no reference produces no colis and does not advance the progress bar.
                if (!Tools.IsValidString(reference))
                {
                    line++;
                    continue;
                }

                string qty = excelFile.ReadCell(line, m_ColQtyIdx);
                string unitPrice = excelFile.ReadCell(line, m_ColUnitPriceIdx);

                string serial = "";
                if (m_ColSerialIdx != 0)
                    serial = excelFile.ReadCell(line, m_ColSerialIdx);

                CColis newColi = new CColis();
                newColi.id = id;
                newColi.reference = reference;
                newColi.quantite = Tools.ConvToDecimal3(qty);
                newColi.prix = Tools.ConvToDecimal3(unitPrice);
                // The serial goes into the "custom1" custom info only when custom colis infos are
                // enabled; otherwise the value read is dropped.
                if (CConfig.OrderCustomColisInfos > 0)
                {
                    newColi.customInfos["custom1"] = serial;
                }

                newColis.Add(newColi);
                line++;

                pb.StepForward();
                if (line > lastRow)
                    break;
            }

            pb.Close();
            return newColis;
        }

        /// <summary>
        /// Each invoice line is looked up among the order lines. Lines with no match are "added",
        /// lines that match but differ in quantity or price are "different", and order lines left
        /// unmatched are "missing". This mutates m_OldOrderColis, and on confirmation it also
        /// changes the id and operation of the invoice colis objects.
        /// </summary>
        private void CompareFileWithGSMOrder(List<CColis> colisInInvoice, string invoiceNum)
        {
            List<string> deletedColis = new List<string>();
            List<string> addedColis = new List<string>();
            List<string> differentColis = new List<string>();

            foreach (var invoiceColis in colisInInvoice)
            {
                if (m_OldOrderColis == null)
                    addedColis.Add("(" + invoiceColis.id.ToString() + ") " + invoiceColis.reference);
                else
                {
                    // Matching uses the exact reference string. The first order line with that
                    // reference that has not yet been matched is used.
                    var oldColis = m_OldOrderColis.FirstOrDefault(x => x.reference == invoiceColis.reference);
                    if (oldColis == null)
                        addedColis.Add("(" + invoiceColis.id.ToString() + ") " + invoiceColis.reference);
                    else
                    {
                        string log = "";
                        if (invoiceColis.quantite != oldColis.quantite)
                        {
                            log = "(" + invoiceColis.id.ToString() + ") " + invoiceColis.reference + " : Quantité commande = " + oldColis.quantite.ToString() + " / facture = " + invoiceColis.quantite.ToString();
                        }
                        if (invoiceColis.prix != oldColis.prix)
                        {
                            if (log.IsValidString())
                            {
                                log += "\r\n";
                                // Pads the second line so the price text lines up under the
                                // quantity text. For id 12 and reference "AB-7", 3 leading spaces
                                // plus 6 more give 9 columns, the width of "(12) AB-7".
                                log += "   " + new string(' ', invoiceColis.id.ToString().Length + invoiceColis.reference.Length);
                            } else
                            {
                                log = "(" + invoiceColis.id.ToString() + ") " + invoiceColis.reference;
                            }
                            log += " : Prix commande = " + oldColis.prix.ToString() + " / facture = " + invoiceColis.prix.ToString();
                        }

                        if (log.IsValidString())
                            differentColis.Add(log);

                        // Removing the matched line lets a repeated invoice reference pair with
                        // the next order line of the same reference, and leaves only unmatched
                        // lines for the missing list.
                        m_OldOrderColis.Remove(oldColis);
                    }
                }
            }

            if (m_OldOrderColis != null)
            {
                foreach (var oldColis in m_OldOrderColis)
                    deletedColis.Add(oldColis.reference);
            }

            // A relative name, so the report is written to the current working directory and
            // replaces the previous run's report.
            string fileName = "importPeltaVik.txt";
            var sw = new System.IO.StreamWriter(fileName);
            sw.WriteLine("Commande " + invoiceNum);
            // Each section, with its count header, is written only when it has entries; a file
            // with no differences holds just the order line.
            if (deletedColis.IsValidList()) {
                sw.WriteLine();
                sw.WriteLine("Reférences manquantes : " + deletedColis.Count.ToString());
                foreach (var deleted in deletedColis)
                    sw.WriteLine(deleted);
            }

            if (addedColis.IsValidList())
            {
                sw.WriteLine();
                sw.WriteLine("Reférences ajoutées : " + addedColis.Count.ToString());
                foreach (var added in addedColis)
                    sw.WriteLine(added);
            }

            if (differentColis.IsValidList())
            {
                sw.WriteLine();
                sw.WriteLine("Quantités et prix différents : " + differentColis.Count.ToString());
                foreach (var diff in differentColis)
                    sw.WriteLine(diff);
            }

            sw.Close();

            Tools.Launcher(fileName);

            // Declining leaves the database unchanged; the report stays on disk.
            var dial = Local.MyQuestion(m_ParentForm, "Voulez vous générer une nouvelle commande depuis les données extraites ?");
            if (!dial)
                return;

            COrder newOrder = new COrder(m_Order);
            // The report text becomes the new order's comment, so the file has to be closed before
            // it is read back here.
            newOrder.comment = FendatraFile.FileToString(fileName);

            m_GSM.Open();

            int retVal = m_GSM.InsertOrder(newOrder);
            if (retVal != 0)
            {
                m_GSM.Error();
                m_GSM.Close();
                return;
            }

            // The new order's id is taken from GetLastOrder after a successful insert and not from
            // InsertOrder's return value, which only signals success as 0.
            int newOrderId = m_GSM.GetLastOrder();
            foreach (var newColis in colisInInvoice)
            {
                // Resetting id to 0 stores each line as a new colis, replacing the spreadsheet
                // index or row number that was used in the report.
                newColis.id = 0;
                newColis.operation = newOrderId;
                m_GSM.InsertColis(newColis);
            }

            m_GSM.Close();
        }
        #endregion

        #region IMPORT
        /// <summary>
        /// The KTS layout starts at row 3 and uses column 1 as the index. No invoice number is
        /// checked, and "KTS" is used as the report's order label.
        /// </summary>
        private void ReadKTSFile(CExcelDoc excelFile)
        {
            m_ColReferenceIdx = 2;
            m_ColQtyIdx = 4;
            m_ColUnitPriceIdx = 5;

            LoadGSMOrderColis();

            int startLine = 3;
            var colisInFile = GetColisFromExcelFile(excelFile, startLine, 1);
            CompareFileWithGSMOrder(colisInFile, "KTS");
        }

        /// <summary>
        /// The invoice number is in row 7, column 11. Data starts at row 14, column 2 is the index,
        /// and column 7 is the serial.
        /// </summary>
        private void ReadEEFile(CExcelDoc excelFile)
        {
            m_ColReferenceIdx = 5;
            m_ColQtyIdx = 9;
            m_ColUnitPriceIdx = 10;
            m_ColSerialIdx = 7;

            string invoiceNum = excelFile.ReadCell(7, 11).Trim();
            if (!IsValidInvoiceNumber(invoiceNum))
                return;

            LoadGSMOrderColis();

            int startLine = 14;
            var colisInFile = GetColisFromExcelFile(excelFile, startLine, 2);
            CompareFileWithGSMOrder(colisInFile, invoiceNum);
        }

        /// <summary>
        /// The invoice number comes from row 8, column 1, passed through Tools.CutStringAfter with
        /// ".:" and then trimmed. With indexCol 0, ids are row numbers and reading stops at the
        /// first empty reference from row 12.
        /// </summary>
        private void ReadTBCFile(CExcelDoc excelFile)
        {
            m_ColReferenceIdx = 5;
            m_ColQtyIdx = 6;
            m_ColUnitPriceIdx = 7;
            string invoiceNum = excelFile.ReadCell(8, 1);
            invoiceNum = Tools.CutStringAfter(invoiceNum, ".:").Trim();

            if (!IsValidInvoiceNumber(invoiceNum))
                return;

            LoadGSMOrderColis();

            int startLine = 12;
            var colisInFile = GetColisFromExcelFile(excelFile, startLine, 0);
            CompareFileWithGSMOrder(colisInFile, invoiceNum);

        }

        /// <summary>
        /// The invoice number comes from row 5, column 1, processed with ".:" like the TBC layout.
        /// Column 1 is the index from row 11, and column 2 is the serial.
        /// </summary>
        private void ReadSLTURBOFile(CExcelDoc excelFile)
        {
            m_ColReferenceIdx = 3;
            m_ColSerialIdx = 2;
            m_ColQtyIdx = 9;
            m_ColUnitPriceIdx = 10;
            string invoiceNum = excelFile.ReadCell(5, 1);
            invoiceNum = Tools.CutStringAfter(invoiceNum, ".:").Trim();

            if (!IsValidInvoiceNumber(invoiceNum))
                return;

            LoadGSMOrderColis();

            int startLine = 11;
            var colisInFile = GetColisFromExcelFile(excelFile, startLine, 1);
            CompareFileWithGSMOrder(colisInFile, invoiceNum);
        }

        /// <summary>
        /// The invoice number is in row 10, column 10. Data starts at row 20, and column 2 is the
        /// index.
        /// </summary>
        private void ReadEASYLANDFile(CExcelDoc excelFile)
        {
            m_ColReferenceIdx = 5;
            m_ColQtyIdx = 10;
            m_ColUnitPriceIdx = 12;
            string invoiceNum = excelFile.ReadCell(10, 10);
            invoiceNum = invoiceNum.Trim();

            if (!IsValidInvoiceNumber(invoiceNum))
                return;

            LoadGSMOrderColis();

            int startLine = 20;
            var colisInFile = GetColisFromExcelFile(excelFile, startLine, 2);
            CompareFileWithGSMOrder(colisInFile, invoiceNum);

        }

        #endregion

    }
}
