/*
 * Builds spreadsheet and CSV reports from logbook grid rows, product records and direct SQL
 * queries, through the data object held in m_GSM. Most report methods follow the same sequence:
 * set the static ExpeRecepPrintClass.m_CounterFile, call Persistant.Increment and read the number
 * back, copy a template into the DOC folder under a zero-padded name, fill placeholders and rows,
 * close the workbook and hand it to Tools.Launcher. Cell writes go through the shared m_Row/m_Col
 * cursor, which each report resets with SetRow/SetCol before its first row. The stock-sheet
 * methods read existing cells and add movements to them, the inventory methods group products by
 * Ref3 and subtract quantities from GetPrepaEnCours, and SyntheseTormedex exports CSV files and
 * mails them.
 */
using TelneRo;
using ZentaLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FendatraSmtp = TALTALIX.FendatraSmtp;

namespace IxroZa
{
    public class LogbookSynthesis_Specific : LogbookPrint
    {
        /// <summary>
        /// Counter key shared by OpenPrivonexReport and NewSynthesePrivonex, so both kinds of stock
        /// report take their numbers from one sequence.
        /// </summary>
        const string PRIVONEX_FILE = "PRIVONEX.txt";
        /// <summary>
        /// Template and counter names; each _CF value is used both as the counter file name (with
        /// ".txt" appended) and as the prefix of the generated document.
        /// </summary>
        public string m_ModelPRIVOLIX = "SYNTHESE_PRIVOLIX.xls";
        public string m_ModelPRIVOLIX_CF = "SYNTHESE_PRIVOLIX";
        public string m_ModelBiscuit = "SYNTHESE_ALTERO.xls";
        public string m_ModelBiscuit_CF = "SYNTHESE_ALTERO";
        /// <summary>
        /// Has no extension, unlike the .xls templates; SyntheseMairieQuatelio appends ".xlsx" when
        /// it opens the template and names the output.
        /// </summary>
        public string m_ModelQuatelio = "SYNTHESE_QUATELIO";

        /// <summary>
        /// A default instance exists so the reports work without a SetLibGSM call; each report
        /// opens it at its start and closes it at its end.
        /// </summary>
        protected LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Write cursor shared by the report methods and moved by SetRow/SetCol; every report
        /// resets it before writing, so a value left by an earlier report has no effect.
        /// </summary>
        int m_Row = 0;
        int m_Col = 0;

        /// <summary>
        /// Replaces the data object used by every report and by GetPrepaEnCours, GetRowCol,
        /// MakeDictInput and MakeDictOutput.
        /// </summary>
        public void SetLibGSM(LibGSM gsm)
        {
            m_GSM = gsm;
        }

        /// <summary>
        /// Fills the PRIVOLIX template with one row per grid row whose logbook type is "Entree" or
        /// "Sortie": designation, movement and PUA in columns 2 to 4, starting at row 8.
        /// </summary>
        public void SynthesePRIVOLIX(string affaire, DataGridView DGV, string client)
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            // The counter file name must be set before Increment and GetInt, which read it from
            // this static field.
            ExpeRecepPrintClass.m_CounterFile = m_ModelPRIVOLIX_CF + ".txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            // A counter value of 0 is turned into 1, so the first document is numbered 00001.
            if (num == 0) num = 1;
            // The path has no extension; StartExcelDocument2 is given ".xls" separately. A counter
            // of 42 gives "..._00042".
            string path = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelPRIVOLIX_CF + "_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            res = excelDocument.StartExcelDocument2(m_ModelPRIVOLIX, path, ".xls", false);

            excelDocument.ShowDocument(true);

            // The "true" argument is passed to every Replace call in this class.
            excelDocument.Replace("§AFFAIRE§", affaire, true);
            excelDocument.Replace("§CLIENT§", client, true);

            SetRow(8);
            SetCol(2);
            string date = "";
            // The grid is read row by row, and each row's logbook record is fetched again from
            // m_GSM by the id in cell 0.
            foreach (DataGridViewRow dr in DGV.Rows)
            {
                // Cell 0 must hold a boxed int; the direct cast fails for any other type,
                // including null.
                var myId = (int)dr.Cells[0].Value;

                var objLog = m_GSM.GetLogbookById(myId);

                // Taken from every row, whatever its type, so §DATE§ ends up holding the date of
                // the last grid row; on an empty grid it stays "".
                date = objLog.Dates;

                if (objLog.Type == "Entree" || objLog.Type == "Sortie")
                {
                    excelDocument.Write(m_Row, m_Col, objLog.Designation);
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.Mouvement.ToString());
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.PUA.ToString());
                    m_Row++;
                    // Each written line ends by returning the cursor to column 2 and moving down
                    // one row; rows of other types leave no gap.
                    m_Col = 2;
                }


            }
            // Replaced only after the loop because the value comes from the last row read.
            excelDocument.Replace("§DATE§", date, true);

            // Puts the cursor back to the starting cell after writing.
            SetRow(8);
            SetCol(2);
            // The workbook is closed before the connection and before Launcher opens the saved
            // file.
            excelDocument.CloseExcelDocument();

            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);

        }
        /// <summary>
        /// Same template, counter and row filter as SynthesePRIVOLIX, but writes six columns
        /// (client, dates, designation, unit, movement, PUA) in columns 2 to 7 and fills only
        /// §AFFAIRE§.
        /// </summary>
        public void SynthesePRIVOLIX2(string affaire, DataGridView DGV, string client)
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            ExpeRecepPrintClass.m_CounterFile = m_ModelPRIVOLIX_CF + ".txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            string path = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelPRIVOLIX_CF + "_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            res = excelDocument.StartExcelDocument2(m_ModelPRIVOLIX, path, ".xls", false);

            excelDocument.ShowDocument(true);

            excelDocument.Replace("§AFFAIRE§", affaire, true);

            SetRow(8);
            SetCol(2);
            string date = "";
            foreach (DataGridViewRow dr in DGV.Rows)
            {
                var myId = (int)dr.Cells[0].Value;

                var objLog = m_GSM.GetLogbookById(myId);

                date = objLog.Dates;

                // Only "Entree" and "Sortie" rows are written; every other type is skipped without
                // a blank line.
                if (objLog.Type == "Entree" || objLog.Type == "Sortie")
                {
                    excelDocument.Write(m_Row, m_Col, objLog.Client);
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.Dates);
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.Designation);
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.Unit);
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.Mouvement.ToString());
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objLog.PUA.ToString());
                    m_Row++;
                    // Resets to column 2 for the next written line.
                    m_Col = 2;
                }
            }

            excelDocument.CloseExcelDocument();

            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);

        }

        /// <summary>
        /// Builds a delivery summary for one client from every grid row, starting at row 16: date,
        /// user, product designation, unsigned quantity, lot, limit date and product PUV in columns
        /// 2 to 8.
        /// </summary>
        public void SyntheseAlteRo(string client, DataGridView DGV)
        {
            int res = 0;
            Cursor.Current = Cursors.WaitCursor;
            m_GSM.Open();
            ExpeRecepPrintClass.m_CounterFile = m_ModelBiscuit_CF + ".txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            string path = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelBiscuit_CF + "_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            res = excelDocument.StartExcelDocument2(m_ModelBiscuit, path, ".xls", false);

            excelDocument.ShowDocument(true);

            // §DATE§ is the current date here, not a date taken from the logbook.
            excelDocument.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);
            excelDocument.Replace("§CLIENT§", client, true);
            // The leading apostrophe makes Excel keep the number as text, so leading zeros such as
            // "00042" are not lost.
            excelDocument.Replace("§NUMERO§", "\'" + num.ToString("00000"), true);

            // Address fields and the discount are filled only when a client contact with this
            // company name exists; otherwise those placeholders stay in the sheet.
            var contact = m_GSM.GetContactByTableAndCompanyName("t_clients", client);
            Decimal remise = 0;
            if (contact != null)
            {
                excelDocument.Replace("§ADRESSE§", contact.Adresse, true);
                excelDocument.Replace("§CP§", contact.Code, true);
                excelDocument.Replace("§VILLE§", contact.Ville, true);
                // The discount is parsed from the contact's Fax field and written as given; it is
                // not applied to any amount.
                remise = Tools.ConvToDecimal3(contact.Fax);
                excelDocument.Replace("§REMISE§", remise.ToString(), true);
            }
            SetRow(16);
            SetCol(2);
            string idProduit = "";
            string idLogbook = "";
            Decimal tva = 0;
            Decimal qte = 0;
            foreach (DataGridViewRow dr in DGV.Rows)
            {
                // Cell 0 holds the logbook id and cell 5 the product id; both are read as text and
                // converted with Tools.ConvToInt.
                idLogbook = dr.Cells[0].Value.ToString();
                idProduit = dr.Cells[5].Value.ToString();
                var objLog = m_GSM.GetLogbookById(Tools.ConvToInt(idLogbook));
                var objProd = m_GSM.GetProductById(Tools.ConvToInt(idProduit));
                string datesOnly = objLog.Dates;
                // Keeps only the part before the first space, so a "dd/mm/yyyy hh:mm:ss" value
                // prints as "dd/mm/yyyy".
                string[] dates = datesOnly.Split(' ');
                excelDocument.Write(m_Row, m_Col, dates[0]);
                m_Col++;
                excelDocument.Write(m_Row, m_Col, objLog.User1);
                m_Col++;
                excelDocument.Write(m_Row, m_Col, objProd.Designation);
                m_Col++;
                // Minus signs are stripped from the movement text before parsing, so an outgoing
                // movement of -12.5 prints as 12.5.
                qte = Tools.ConvToDecimal3(objLog.Mouvement.ToString().Replace("-", ""));
                excelDocument.Write(m_Row, m_Col, qte.ToString());
                m_Col++;
                excelDocument.Write(m_Row, m_Col, objLog.Lot);
                m_Col++;
                // The limit date is read from grid cell 21, not from the logbook record.
                string dateLimite = dr.Cells[21].Value.ToString();
                string[] datesOnly2 = dateLimite.Split(' ');
                string date1 = datesOnly2[0];
                string[] datesSplit = date1.Split('/');
                // With at least three '/' parts the first three are joined back with '/', so
                // "dd/mm/yyyy" is unchanged; with fewer parts the text before the space is kept as
                // it is.
                string dateFormat = datesSplit.Length > 2 ? datesSplit[0] + "/" + datesSplit[1] + "/" + datesSplit[2] : date1;
                excelDocument.Write(m_Row, m_Col, dateFormat);
                m_Col++;
                excelDocument.Write(m_Row, m_Col, objProd.PUV.ToString());

                m_Col++;

                // The column is reset and the row advanced once per grid row, so every grid row
                // produces exactly one sheet row.
                SetCol(2);
                m_Row++;
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);
        }

        /// <summary>
        /// Builds an invoice from the selected grid rows with a price tier chosen in a dialog, then
        /// writes the invoice number into each row's logbook comment.
        /// </summary>
        public void SyntheseTortavo(string client, DataGridView DGV)
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            // "FA.txt" is the same counter used by SyntheseGaecLePrinoTra, SyntheseZaltaDex and
            // SyntheseMairieBririFen, so all these invoices share one number sequence.
            ExpeRecepPrintClass.m_CounterFile = "FA.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;

            string path = Directory.GetCurrentDirectory() + "\\DOC\\FA_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            res = excelDocument.StartExcelDocument2("FA_JOURNAL.xls", path, ".xls", false);

            excelDocument.ShowDocument(true);

            excelDocument.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            excelDocument.Replace("§NUMERO§", "\'" + num.ToString("00000"), true);

            // The client argument is replaced by the Client column of the first selected row, so
            // at least one row must be selected.
            client = DGV.SelectedRows[0].Cells["Client"].Value.ToString();

            var contact = m_GSM.GetContactByTableAndCompanyName("t_clients", client);
            if (contact != null)
            {
                excelDocument.Replace("§SOCIETE2§", contact.Societe, true);
                excelDocument.Replace("§ADRESSE2§", contact.Adresse, true);
                excelDocument.Replace("§CODE2§", contact.Code, true);
                excelDocument.Replace("§VILLE2§", contact.Ville, true);
            }
            // Lines start at row 18, column 3.
            SetRow(18);
            SetCol(3);

            FendatraSelectForm _selectionTarif = new FendatraSelectForm();

            int selectedPrice = 0;

            _selectionTarif.SetRadio();

            // The three options are the configured names of the PUV, PUV2 and PUV3 columns,
            // falling back to those names.
            _selectionTarif.SetAllTexts(new string[] {
                  CConfig.GetValue("PRODUITS", "COL_PUV", "PUV"),
                  CConfig.GetValue("PRODUITS", "COL_PUV2", "PUV2"),
                  CConfig.GetValue("PRODUITS", "COL_PUV3", "PUV3") });


            _selectionTarif.SetText("Choix du tarif de vente");

            _selectionTarif.ShowDialog();

            // The result chosen here applies to every selected row.
            selectedPrice = _selectionTarif.GetResult();

            foreach (DataGridViewRow dr in DGV.SelectedRows)
            {
                Decimal qte = 0;
                string str_mouv = "";

                string idProduit = dr.Cells[5].Value.ToString();

                CProduct objProd = m_GSM.GetProductById(Tools.ConvToInt(idProduit));

                DateTime dateOut = Convert.ToDateTime(dr.Cells[1].Value);

                Decimal tarif = 0;

                // A GetResult value of 1 selects PU1, 2 selects PU2 and any other value PUV; when
                // the product is not found the tarif stays 0 and nothing is written for the row.
                if (objProd != null)
                switch (selectedPrice)
                {
                    case 1:
                        tarif = objProd.PU1;
                        break;
                    case 2:
                        tarif = objProd.PU2;
                        break;
                    default:
                        tarif = objProd.PUV;
                        break;
                }

                // Column layout: date in 3, Ref[0] in 4, then a jump to 7 for Ref[3], 8 for
                // designation, 9 for quantity, and a jump to 14 for the unit price.
                if (objProd != null)
                {
                    excelDocument.Write(m_Row, m_Col, dateOut.ToShortDateString());
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objProd.Ref[0]);
                    m_Col = 7;

                    excelDocument.Write(m_Row, m_Col, objProd.Ref[3]);
                    m_Col++;

                    excelDocument.Write(m_Row, m_Col, objProd.Designation);
                    m_Col++;

                    qte = Tools.ConvToDecimal3(dr.Cells["mouvement"].Value);
                    // A negative parsed value sends the raw cell text through the minus strip
                    // before parsing again, so "-3" becomes 3 while "3" is used as is.
                    if (qte.ToString().Contains("-"))
                    {
                        str_mouv = dr.Cells["mouvement"].Value.ToString().Replace("-", "");
                    }
                    else
                    {
                        str_mouv = dr.Cells["mouvement"].Value.ToString();
                    }



                    qte = Tools.ConvToDecimal3(str_mouv);

                    excelDocument.Write(m_Row, m_Col, qte.ToString());
                    m_Col = 14;
                    excelDocument.Write(m_Row, m_Col, tarif.ToString());

                    m_Col++;
                }
                // The row advances even when the product was not found, which leaves an empty line
                // in the invoice.
                m_Row++;
                SetCol(3);

                // The logbook record is looked up by cell 0 whether or not the product was found,
                // so every selected row gets the invoice number in its comment.
                var objFac = m_GSM.GetLogbookById(Tools.ConvToInt(dr.Cells[0].Value));

                string historique = "";
                string old_Histo = objFac.Commentaire;
                // Default when no invoice is recorded yet: "Facture 00042 \r\n" followed by the
                // old comment.
                historique = "Facture " + num.ToString("00000") + " \r\n" + objFac.Commentaire;

                // If a number is already recorded, the five characters after the first "Facture "
                // are replaced by the new number, so "Facture 00017 ..." becomes "Facture 00042
                // ..."; Remove needs at least five characters after the marker.
                if (old_Histo.Contains("Facture "))
                {
                    int first = old_Histo.IndexOf("Facture ") + 8;
                    historique = old_Histo.Remove(first, 5).Insert(first, num.ToString("00000"));
                }

                m_GSM.UpdateLogbookComment(objFac.Id, historique);
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);

        }

        /// <summary>
        /// Builds an invoice that groups all grid rows by product reference and prints, per
        /// reference, the line count, designation, quantity, purchase price and total, and sale
        /// price and total.
        /// </summary>
        public void SyntheseGaecLePrinoTra(string client, DataGridView DGV)
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            ExpeRecepPrintClass.m_CounterFile = "FA.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            string path = Directory.GetCurrentDirectory() + "\\DOC\\FA_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            res = excelDocument.StartExcelDocument2("FA.xls", path, ".xls", false);

            excelDocument.ShowDocument(true);

            excelDocument.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);
            excelDocument.Replace("§NUMERO§", "\'" + num.ToString("00000"), true);

            var contact = m_GSM.GetContactByTableAndCompanyName("t_clients", client);
            if (contact != null)
            {
                excelDocument.Replace("§SOCIETE2§", contact.Societe, true);
                excelDocument.Replace("§ADRESSE2§", contact.Adresse, true);
                excelDocument.Replace("§CODE2§", contact.Code, true);
                excelDocument.Replace("§VILLE2§", contact.Ville, true);
            }
            // Lines start at row 12, column 2.
            SetRow(12);
            SetCol(2);

            // Per reference: element 0 is the total unsigned quantity, element 1 the number of
            // grid lines. Rows (A, -2), (A, -3), (B, 1) give A → [5, 2] and B → [1, 1].
            Dictionary<string, List<Decimal>> mesArticles = new Dictionary<string, List<decimal>>();
            int nbArticles = 0;
            foreach (DataGridViewRow dr in DGV.Rows)
            {
                // Cell 6 holds the reference and cell 10 the movement; the minus strip makes
                // outgoing quantities positive before they are summed.
                string newRef = dr.Cells[6].Value.ToString();
                string newQty = dr.Cells[10].Value.ToString();
                newQty = newQty.Replace("-", "");
                if (mesArticles.ContainsKey(newRef))
                {
                    mesArticles[newRef][0] += Tools.ConvToDecimal3(newQty);
                    mesArticles[newRef][1] += 1;//nb lignes
                }
                else
                {
                    var myList = new List<decimal>
                    {
                        Tools.ConvToDecimal3(newQty),
                        +1//nb lignes
                    };
                    mesArticles.Add(newRef, myList);
                }
            }

            foreach (var item in mesArticles)
            {
                // Each grouped reference must match a product; its designation and prices come
                // from that record.
                var objProd = m_GSM.GetProductByReference(item.Key);

                excelDocument.WriteDecimal(m_Row, m_Col, item.Value[1]);
                m_Col++;

                excelDocument.Write2(m_Row, m_Col, objProd.Designation);
                m_Col++;

                excelDocument.WriteDecimal(m_Row, m_Col, item.Value[0]);
                m_Col++;

                excelDocument.WriteDecimal(m_Row, m_Col, objProd.PUA);
                m_Col++;

                // Purchase amount is the grouped quantity times PUA, e.g. 5 × 2.40 = 12.00; the
                // sale amount below is computed the same way with PUV.
                var mtA = item.Value[0] * objProd.PUA;
                excelDocument.WriteDecimal(m_Row, m_Col, mtA);
                m_Col++;

                excelDocument.WriteDecimal(m_Row, m_Col, objProd.PUV);
                m_Col++;

                var mtV = item.Value[0] * objProd.PUV;
                excelDocument.WriteDecimal(m_Row, m_Col, mtV);
                m_Col++;

                m_Row++;
                SetCol(2);
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);

        }

        /// <summary>
        /// Builds an invoice grouping grid rows by reference with their summed unsigned quantity,
        /// then writes designation, quantity and PUV from row 17.
        /// </summary>
        public void SyntheseZaltaDex(DataGridView DGV, string client)
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            ExpeRecepPrintClass.m_CounterFile = "FA.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            string path = Directory.GetCurrentDirectory() + "\\DOC\\FA_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            res = excelDocument.StartExcelDocument2("FA.xls", path, ".xls", false);

            excelDocument.ShowDocument(true);

            excelDocument.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            excelDocument.Replace("§NUMERO§", "\'" + num.ToString("00000"), true);

            // Adds phone and mail to the fields filled by the other invoice methods, again only
            // when the contact is found.
            var contact = m_GSM.GetContactByTableAndCompanyName("t_clients", client);
            if (contact != null)
            {
                excelDocument.Replace("§SOCIETE2§", contact.Societe, true);
                excelDocument.Replace("§ADRESSE2§", contact.Adresse, true);
                excelDocument.Replace("§CODE2§", contact.Code, true);
                excelDocument.Replace("§VILLE2§", contact.Ville, true);
                excelDocument.Replace("§TEL12§", contact.Tel1, true);
                excelDocument.Replace("§MAIL2§", contact.Mail, true);
            }
            SetRow(17);
            SetCol(2);

            // Only the quantity is kept per reference; rows with the same reference are summed,
            // e.g. -2 and -3 give 5.
            Dictionary<string, decimal> mesArticles = new Dictionary<string,decimal>(); 

            foreach (DataGridViewRow dr in DGV.Rows)
            {
                string newRef = dr.Cells[6].Value.ToString();
                string newQty = dr.Cells[10].Value.ToString();
                newQty = newQty.Replace("-", "");
                if (mesArticles.ContainsKey(newRef))
                    mesArticles[newRef] += Tools.ConvToDecimal3(newQty);
                else
                    mesArticles.Add(newRef,Tools.ConvToDecimal3(newQty));//cles articles chiffres les qtés seuleument
            }

            // One sheet row per distinct reference, each needing a matching product record.
            foreach (var item in mesArticles)
            {
                var objProd = m_GSM.GetProductByReference(item.Key);
                excelDocument.Write2(m_Row, m_Col, objProd.Designation);
                m_Col++;

                excelDocument.WriteDecimal(m_Row, m_Col, item.Value);
                m_Col++;

                excelDocument.WriteDecimal(m_Row, m_Col, objProd.PUV);
                m_Row++;

                SetCol(2);
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);

        }

        /// <summary>
        /// Copies the Dates, Affaire, Client, Reference, Designation and Mouvement columns of the
        /// selected grid rows into an .xlsx sheet from row 5, column 2.
        /// </summary>
        public void SyntheseMairieQuatelio(DataGridView DGV)
        {
            string extension = ".xlsx";
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            ExpeRecepPrintClass.m_CounterFile = m_ModelQuatelio + ".txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;

            string path = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelQuatelio + "_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            // Both the template name and the output use the ".xlsx" extension held in the local
            // variable.
            res = excelDocument.StartExcelDocument2(m_ModelQuatelio + extension, path, extension, false);

            SetRow(5);
            SetCol(2);

            foreach (DataGridViewRow dr in DGV.SelectedRows)
            {
                // Cells are read by column name with the Tools conversion helpers rather than by
                // position.
                DateTime date = Tools.ConvToDate(dr.Cells["Dates"].Value);
                string affaire = Tools.ConvToString(dr.Cells["Affaire"].Value);
                string client = Tools.ConvToString(dr.Cells["Client"].Value);
                string reference = Tools.ConvToString(dr.Cells["Reference"].Value);
                string designation = Tools.ConvToString(dr.Cells["Designation"].Value);
                Decimal mouvement = Tools.ConvToDecimal3(dr.Cells["Mouvement"].Value);

                // The post-increment writes at the current column and then advances, so the six
                // values land in columns 2 to 7.
                excelDocument.WriteDate(m_Row, m_Col++, date);
                excelDocument.Write2(m_Row, m_Col++, affaire);
                excelDocument.Write2(m_Row, m_Col++, client);
                excelDocument.Write2(m_Row, m_Col++, reference);
                excelDocument.Write2(m_Row, m_Col++, designation);
                excelDocument.WriteDecimal(m_Row, m_Col, mouvement);

                SetCol(2);
                m_Row++;
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);

        }

        /// <summary>
        /// Moves the shared cursor used by the report methods.
        /// </summary>
        void SetRow(int row)
        {
            m_Row = row;
        }

        void SetCol(int col)
        {
            m_Col = col;
        }

        /// <summary>
        /// Maps a reason label to a sheet column letter; labels not listed fall back to "J", the
        /// same letter as "SVC Loaner".
        /// </summary>
        string GetFromReason(string reason)
        {
            string ret = "";

            switch (reason)
            {
                case "TMP HP (TS)":
                    ret = "M";
                    break;
                case "TMP HP (Titan)":
                    ret = "N";
                    break;
                case "TMP HP (Other)":
                    ret = "O";
                    break;
                case "SVC Expense Equipment":
                    ret = "P";
                    break;
                case "DEMO Refurb":
                    ret = "Q";
                    break;
                case "SVC Loaner":
                    ret = "J";
                    break;
                case "Distrib ICT US":
                    ret = "Z";
                    break;
                default: //SVC Loaner
                    ret = "J";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Turns a column letter into a 1-based column number from its first character only: "A" →
        /// 1, "J" → 74 - 65 + 1 = 10, "Z" → 26. A two-letter name such as "AA" gives 1, and an
        /// empty string has no first character to read.
        /// </summary>
        int NumColFromName(string ColName)
        {
            ColName = ColName.ToUpper();
            int first = (int)ColName[0];
            return first - 65 + 1;
        }

        /// <summary>
        /// Returns the text between the first '(' and the next ')': "Name (K)" splits into "Name ",
        /// "K", "" and gives "K". Without a '(' or ')' the default "J" is returned.
        /// </summary>
        string ColFromClient(string client)
        {
            string ret = "J";

            string[] words = client.Split('(', ')');
            if (words.Length > 1)
                ret = words[1];

            return ret;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. "l'article"
        /// → "l''article"; a null value gives null.
        /// </summary>
        static string EscapeSql(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        /// <summary>
        /// Copies the PRIVONEX.xlsx template to a new numbered file and opens it, returning null
        /// after a message box if opening fails; callers must check for null.
        /// </summary>
        CExcelDoc OpenPrivonexReport()
        {
            int count = Persistant.Increment(PRIVONEX_FILE);
            // Uses three-digit padding, e.g. 7 → "PRIVONEX_007.xlsx", unlike the five-digit names
            // elsewhere.
            string reportName = Directory.GetCurrentDirectory() + "\\DOC\\PRIVONEX_" + count.ToString("000") + ".xlsx";
            // File.Copy without overwrite throws if a report with this name already exists in DOC.
            File.Copy("PRIVONEX.xlsx", reportName);

            CExcelDoc excelDocument = new CExcelDoc();
            int ret = excelDocument.OpenExcelDocument(reportName);
            if (ret != 0)
            {
                MessageBox.Show("Cannot open " + reportName);
                return null;
            }

            return excelDocument;
        }

        /// <summary>
        /// Adds the unsigned movement of each selected row to the matching stock cell of a copied
        /// PRIVONEX sheet, choosing the row from the grid's Ref2 column and the column from its
        /// sub-stock.
        /// </summary>
        public void SynthesePrivonex(DataGridView DGV, string client)
        {
            // Starts at 10 (column J) but is recomputed for every row before use.
            int col = 10;

            Cursor.Current = Cursors.WaitCursor;

            // On failure the wait cursor is reset before returning, since nothing was written.
            CExcelDoc excelDocument = OpenPrivonexReport();
            if (excelDocument == null)
            {
                Cursor.Current = Cursors.Default;
                return;
            }
            // The workbook stays hidden while it is being filled.
            excelDocument.ShowDocument(false);

            // With no selection every row is selected, so the report then covers the whole grid.
            if (DGV.SelectedRows.Count == 0)
                DGV.SelectAll();

            m_GSM.Open();

            foreach (DataGridViewRow dr in DGV.SelectedRows)
            {
                string type = dr.Cells["Type"].Value.ToString();
                // Rows of type "Modif" change nothing in the sheet.
                if (type == "Modif")
                    continue;

                string reference = dr.Cells["Reference"].Value.ToString();
                string strMouvement = dr.Cells["Mouvement"].Value.ToString();
                strMouvement = strMouvement.Replace("-", "");
                Decimal mvt = Tools.ConvToDecimal3(strMouvement);
                string sousstock = dr.Cells["Sousstock"].Value.ToString();
                // The Client column is used as a reason text; for one sub-stock its parenthesised
                // part gives the column letter.
                string reason = dr.Cells["Client"].Value.ToString();
                string strRow = dr.Cells["Ref2"].Value.ToString();

                // Rows without a Ref2 value get a message box and are skipped.
                if (Tools.IsValidString(strRow) == false)
                    MessageBox.Show("No report line for " + reference);
                else
                {

                    m_Row = Tools.ConvToInt(strRow);

                    // Only rows whose reference matches a product are written; others get a
                    // message box.
                    CProduct objProd = m_GSM.GetProductByReference(reference);
                    if (objProd == null)
                        MessageBox.Show(reference + " not found");
                    else
                    {
                        string strCol = "J";

                        // Sub-stocks not listed keep column "J".
                        switch (sousstock)
                        {
                            case "FR-Lieusaint":
                                strCol = "J";
                                break;
                            case "FR-Hugo":
                                strCol = "K";
                                break;
                            case "FR-Refurb Lieusaint":
                                strCol = "K";
                                break;
                            case "FR-RMA Lieusaint":
                                strCol = ColFromClient(reason);
                                break;
                            case "BE-Bruno":
                                strCol = "J";
                                break;
                            case "UK-Oliver":
                                strCol = "R";
                                break;
                            case "DE-Stefan":
                                strCol = "S";
                                break;
                            case "DE-Lukas":
                                strCol = "T";
                                break;
                            case "SP-Spain Office":
                                strCol = "U";
                                break;
                            case "SP-Pablo":
                                strCol = "V";
                                break;
                            case "SW-Suisse Office":
                                strCol = "W";
                                break;
                            case "UK-Instinctive":
                                strCol = "Z";
                                break;
                            case "UK-RMA Instinctive":
                                strCol = "Z";
                                break;
                            case "DE-Medsecure":
                                strCol = "Z";
                                break;
                            case "DE-Distri Marco":
                                strCol = "Z";
                                break;
                            case "DE-RMA Medsecure":
                                strCol = "Z";
                                break;

                        }
                        col = NumColFromName(strCol);
                        // The existing cell value is read so the movement is added to it rather
                        // than overwriting it: a cell holding 4 and a movement of -3 becomes 7.
                        string ret2 = excelDocument.ReadCell(m_Row, col);

                        // Records the reference, target cell and previous value in the log before
                        // the write.
                        CLog.Trace("Reference: " + reference + " Row: " + m_Row.ToString() + " Col: " + col.ToString() + " Value: " + ret2);
                        Decimal managerQty = Tools.ConvToDecimal3(ret2);

                        excelDocument.WriteDecimal(m_Row, col, managerQty + mvt);


                    }
                }
            }

            m_GSM.Close();

            excelDocument.CloseExcelDocument();
            Cursor.Current = Cursors.Default;


            Tools.Launcher(excelDocument.m_FileName);
        }
        /// <summary>
        /// Rebuilds the PRIVONEX stock sheet from logbook records: summed input quantities go into
        /// column H, and output quantities are added to cells whose position comes from product and
        /// client data.
        /// </summary>
        public void NewSynthesePrivonex(DataGridView DGV)
        {
            int col = 0;
            int row = 0;
            List<string> lstInput = new List<string>();
            List<string> lstOutput = new List<string>();
            Dictionary<string, Decimal> dictInput = new Dictionary<string, decimal>();
            List<CObjectPrivonex> outRowCol = new List<CObjectPrivonex>();

            Cursor.Current = Cursors.WaitCursor;

            ExpeRecepPrintClass.m_CounterFile = PRIVONEX_FILE;

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            // Unlike OpenPrivonexReport this uses five-digit padding and the StartExcelDocument2
            // path, though both use the same counter key.
            string pathPrivonex = Directory.GetCurrentDirectory() + "\\DOC\\PRIVONEX_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            int res = excelDocument.StartExcelDocument2("PRIVONEX.xlsx", pathPrivonex, ".xlsx", false);

            m_GSM.Open();

            //ajouter les quantitées dans la feuille EXCEL
            //- recuperer les ref et qté dans les lignes des mvts journal Input
            foreach (DataGridViewRow dr in DGV.Rows)
            {
                // Rows whose logbook record is not found are skipped silently.
                var objLog = m_GSM.GetLogbookById(Tools.ConvToInt(dr.Cells[0].Value));
                if (objLog != null)
                {
                    // Lines are packed as ';'-separated text and split again in MakeDictInput and
                    // MakeDictOutput, so a reference, client or SST value containing ';' would
                    // shift the fields.
                    string inputline = objLog.Reference + ";" + objLog.Mouvement.ToString();
                    string outputline = objLog.Reference + ";" + objLog.Mouvement.ToString() + ";" + objLog.Client + ";" + objLog.SST;
                    // Types other than the four listed are ignored.
                    switch (objLog.Type)
                    {
                        case "Input":
                        case "Entree":
                            lstInput.Add(inputline);
                            break;
                        case "Sortie":
                        case "Output":
                            lstOutput.Add(outputline);
                            break;
                    }
                }
            }
            //via un dictionnaire="cut_reference, somme qté" pour reconstituer le stock
            MakeDictInput(lstInput, dictInput);

            //via un autre dictionnaire, recuperer les lignes de ref selon les Shipto (blocs stock/loan/dépot..)
            MakeDictOutput(lstOutput, outRowCol);

            //- ecrire dans l'excel manager (cut_references et Current inventory) (IT ou Controller)
            col = NumColFromName("H");
            foreach (KeyValuePair<string, Decimal> entry in dictInput)
            {
                CProduct objProd = m_GSM.GetProductByReference(entry.Key);
                // The sheet row comes from the product's Ref[0]; MakeDictInput only keeps
                // references with a product, so the lookup finds one. The value written replaces
                // whatever the cell held.
                row = Tools.ConvToInt(objProd.Ref[0]);
                excelDocument.WriteDecimal(row, col, entry.Value);
            }
            //ecrire dans les blocs remplacer les lignes de ref
            foreach (CObjectPrivonex item in outRowCol)
            {
                string qte = item.qte;
                if (qte.Contains("-"))
                    qte = qte.Replace("-", "");
                Decimal deltaQ = Tools.ConvToDecimal3(qte);
                // Items with no column letter are skipped; MakeDictOutput produces that case when
                // the SST is unknown or the client contact is missing.
                if (!Tools.IsValidString(item.col))
                    continue;
                row = Tools.ConvToInt(item.row);
                col = NumColFromName(item.col);
                // As in SynthesePrivonex, the unsigned output quantity is added to the existing
                // cell value.
                string existingQte = excelDocument.ReadCell(row, col);
                Decimal q1 = Tools.ConvToDecimal3(existingQte);
                Decimal total = q1 + deltaQ;
                excelDocument.WriteDecimal(row, col, total);
            }

            m_GSM.Close();

            Cursor.Current = Cursors.Default;
            excelDocument.CloseExcelDocument();
            Tools.Launcher(excelDocument.m_FileName);
        }
        /// <summary>
        /// Turns each "ref;qty;client;sst" line into a CObjectPrivonex carrying the reference,
        /// quantity and target row and column strings.
        /// </summary>
        public void MakeDictOutput(List<string> lst, List<CObjectPrivonex> lstPrivonex)
        {
            foreach (string item in lst)
            {
                string[] values = item.Split(';');
                string refe = values[0];
                string qte = values[1];
                string client = values[2];
                string sst = values[3];
                string localisation = "";

                CProduct objProd = m_GSM.GetProductByReference(refe);
                if (objProd != null)
                {

                    string key = refe + ";" + qte;
                    // Sub-stocks are grouped into three locations that decide which contact field
                    // holds the column; some names are listed with both a hyphen and an en dash so
                    // either spelling matches. Unlisted names leave the location empty.
                    switch (sst)
                    {
                        case "FR-Lieusaint":
                        case "FR-Hugo":
                        case "FR–Hugo":
                        case "FR-Refurb Lieusaint":
                        case "FR-RMA Lieusaint":
                            localisation = "FR";
                            break;
                        case "BE-Bruno":
                        case "UK-Oliver":
                        case "UK–Oliver":
                        case "DE-Stefan":
                        case "DE-Lukas":
                        case "SP-Spain Office":
                        case "SP-Pablo":
                        case "SW-Suisse Office":
                            localisation = "EU";
                            break;
                        case "UK-Instinctive":
                        case "UK-RMA Instinctive":
                        case "DE-Medsecure":
                        case "DE-Distri Marrco":
                        case "DE-Distri Marco":
                        case "DE-RMA Medsecure":
                            localisation = "OTHER";
                            break;
                    }

                    // With an empty location GetRowCol returns "ref2;" so the column is ""; with
                    // no contact it returns "", giving an empty row and column. Both end up
                    // skipped by the caller.
                    string rowCol = GetRowCol(localisation, client, objProd.Ref[0]);
                    string[] words = rowCol.Split(';');
                    string ro = words[0];
                    string co = words.Length > 1 ? words[1] : "";

                    CObjectPrivonex objCut = new CObjectPrivonex();
                    objCut.reference = refe;
                    objCut.qte = qte;
                    objCut.row = ro;
                    objCut.col = co;

                    lstPrivonex.Add(objCut);
                }
                else
                {
                    // References without a product are reported and left out of the list.
                    MessageBox.Show(refe + " not found");
                }

            }
        }

        /// <summary>
        /// Sums the signed quantity per reference; the sign is kept here, so "A;5" and "A;-2" give
        /// A → 3.
        /// </summary>
        public void MakeDictInput(List<string> lst, Dictionary<string, Decimal> dict)
        {
            foreach (string item in lst)
            {
                string[] values = item.Split(';');
                string refe = values[0];
                string qte = values[1];

                CProduct objProd = m_GSM.GetProductByReference(refe);
                if (objProd != null)
                {
                    if (dict.ContainsKey(refe))
                        dict[refe] += Tools.ConvToDecimal3(qte);
                    else
                        dict.Add(refe, Tools.ConvToDecimal3(qte));
                }
                else
                {
                    MessageBox.Show(refe + " not found");
                }

            }
        }
        /// <summary>
        /// Returns "row;column", with the row taken from ref2 and the column letter from one field
        /// of the client contact chosen by location: Web for FR, Adresse for EU, Code for OTHER.
        /// Returns "" if the contact is not found.
        /// </summary>
        public string GetRowCol(string localisation, string reason, string ref2)
        {
            string strRet = "";
            string r1 = "";
            var objContact = m_GSM.GetContactByTableAndCompanyName("t_clients", reason);
            if (objContact != null)
            {
                r1 = ref2 + ";";
                switch (localisation)
                {
                    case "FR":
                        r1 += objContact.Web;
                        break;
                    case "EU":
                        r1 += objContact.Adresse;
                        break;
                    case "OTHER":
                        r1 += objContact.Code;
                        break;
                }

            }
            strRet = r1;
            return strRet;
        }
        /// <summary>
        /// Writes one inventory line per distinct Ref3 value, with the price column holding PUA for
        /// the management version and PU1 for the sales version.
        /// </summary>
        public void InventaireDirectionOrCommercial(bool inventDirection)
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            if (inventDirection)
                ExpeRecepPrintClass.m_CounterFile = "INVENTAIRE_DIRECTION.txt";
            else
                ExpeRecepPrintClass.m_CounterFile = "INVENTAIRE_COMMERCIAL.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;

            string path = "";

            if (inventDirection)
                path = Directory.GetCurrentDirectory() + "\\DOC\\INVENTAIRE_DIRECTION_" + num.ToString("00000");
            else
                path = Directory.GetCurrentDirectory() + "\\DOC\\INVENTAIRE_COMMERCIAL_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            // Both branches open their own template; only the management branch stores the return
            // code.
            if (inventDirection)
                res = excelDocument.StartExcelDocument2("INVENTAIRE_DIRECTION.xls", path, ".xls", false);
            else
                excelDocument.StartExcelDocument2("INVENTAIRE_COMMERCIAL.xls", path, ".xls", false);

            excelDocument.ShowDocument(true);
            excelDocument.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            SetRow(5);
            SetCol(2);

            // Each distinct Ref3 gives one sheet row, starting at row 5.
            string request = "SELECT DISTINCT Ref3 FROM t_produits";
            List<Object> lstRef3 = m_GSM.ExecuteReader(request);
            if (lstRef3.Count > 0)
            {
                foreach (var item in lstRef3)
                {
                    string ean = "";
                    string designation = "";

                    Decimal pua = 0;
                    Decimal pu1 = 0;

                    int nb = 0;
                    Decimal mini = 0;
                    Decimal unit = 0;

                    string request2 = "SELECT ID FROM t_produits WHERE Ref3 = '" + EscapeSql(item) + "'";
                    List<Object> lstIds = m_GSM.ExecuteReader(request2);
                    if (lstIds.Count > 0)
                    {
                        // nb counts every id with this Ref3, even ids whose product is not found,
                        // and the descriptive fields are overwritten on each pass, so the line
                        // shows the values of the last product found.
                        foreach (var id in lstIds)
                        {
                            nb++;
                            var objProd = m_GSM.GetProductById(Tools.ConvToInt(id));
                            {
                                if (objProd != null)
                                {
                                    ean = objProd.Ref[2];
                                    designation = objProd.Ref[0];
                                    mini = objProd.Mini;
                                    unit = Tools.ConvToDecimal3(objProd.Unit);
                                    pua = objProd.PUA;
                                    pu1 = objProd.PU1;
                                }
                            }
                        }
                    }

                    excelDocument.Write2(m_Row, m_Col, item.ToString());
                    m_Col++;

                    excelDocument.Write2(m_Row, m_Col, ean);
                    m_Col++;

                    excelDocument.Write2(m_Row, m_Col, designation);
                    m_Col++;

                    // Total stock is count × mini × unit: 3 products with mini 10 and unit 6 give
                    // 180; the preparation quantity from GetPrepaEnCours is then subtracted for
                    // the next column.
                    var col = (Decimal)nb * mini * unit;
                    Decimal prepa = GetPrepaEnCours(item.ToString());

                    Decimal col2 = col - prepa;

                    // Columns 5 and 6 hold the stock after and before the preparation deduction.
                    excelDocument.WriteDecimal(m_Row, m_Col, col2);
                    m_Col++;

                    excelDocument.WriteDecimal(m_Row, m_Col, col);
                    m_Col++;

                    excelDocument.WriteDecimal(m_Row, m_Col, unit);
                    m_Col++;

                    //inventaire et cout moyen selon l'appel associé
                    if (inventDirection)
                        excelDocument.WriteDecimal(m_Row, m_Col, pua);
                    else
                        excelDocument.WriteDecimal(m_Row, m_Col, pu1);

                    // The cursor returns to column 2 and moves down one row for the next Ref3.
                    SetCol(2);
                    m_Row++;
                }
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);
        }

        /// <summary>
        /// Writes one logistics line per distinct Ref3 with identifiers, available stock, product
        /// type, a product of three Ref fields, one more Ref field and the supplier reference.
        /// </summary>
        public void InventaireLogistique()
        {
            int res = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            ExpeRecepPrintClass.m_CounterFile = "INVENTAIRE_LOGISTIQUE.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            string path = Directory.GetCurrentDirectory() + "\\DOC\\INVENTAIRE_LOGISTIQUE_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            excelDocument.StartExcelDocument2("INVENTAIRE_LOGISTIQUE.xls", path, ".xls", false);

            excelDocument.ShowDocument(true);
            excelDocument.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            SetRow(5);
            SetCol(2);

            string request = "SELECT DISTINCT Ref3 FROM t_produits";
            List<Object> lstRef3 = m_GSM.ExecuteReader(request);
            if (lstRef3.Count > 0)
            {
                foreach (var item in lstRef3)
                {
                    string ean = "";
                    string designation = "";
                    string type2 = "";
                    string refFrsInConfig = "";
                    Decimal mini = 0;
                    Decimal unit = 0;
                    Decimal Ref7 = 0;
                    Decimal Ref8 = 0;
                    Decimal Ref9 = 0;
                    Decimal Ref5 = 0;
                    int nb = 0;

                    string request2 = "SELECT ID FROM t_produits WHERE Ref3 = '" + EscapeSql(item) + "'";
                    List<Object> lstIds = m_GSM.ExecuteReader(request2);
                    if (lstIds.Count > 0)
                    {
                        foreach (var id in lstIds)
                        {
                            // As in InventaireDirectionOrCommercial, nb counts all ids and the
                            // fields hold the values of the last product found.
                            nb++;
                            var objProd = m_GSM.GetProductById(Tools.ConvToInt(id));
                            if (objProd != null)
                            {
                                ean = objProd.Ref[2];
                                designation = objProd.Ref[0];
                                type2 = objProd.Designation;
                                refFrsInConfig = objProd.Ref[3];
                                mini = objProd.Mini;
                                unit = Tools.ConvToDecimal3(objProd.Unit);
                                // The local names do not match the array slots: Ref7, Ref8 and
                                // Ref9 read Ref[5], Ref[6] and Ref[7], and Ref5 reads Ref[4].
                                Ref7 = Tools.ConvToDecimal3(objProd.Ref[5]);
                                Ref8 = Tools.ConvToDecimal3(objProd.Ref[6]);
                                Ref9 = Tools.ConvToDecimal3(objProd.Ref[7]);
                                Ref5 = Tools.ConvToDecimal3(objProd.Ref[4]);
                            }
                        }
                    }

                    excelDocument.Write2(m_Row, m_Col, item.ToString());
                    m_Col++;

                    excelDocument.Write2(m_Row, m_Col, ean);
                    m_Col++;

                    excelDocument.Write2(m_Row, m_Col, designation);
                    m_Col++;

                    // Same total as in InventaireDirectionOrCommercial; the value written is this
                    // total minus GetPrepaEnCours.
                    var col = (Decimal)nb * mini * unit; //stock total = nb ref * mini*unité
                    Decimal prepa = GetPrepaEnCours(item.ToString());

                    Decimal col2 = col - prepa;

                    excelDocument.WriteDecimal(m_Row, m_Col, col2);
                    m_Col++;

                    excelDocument.Write2(m_Row, m_Col, type2);
                    m_Col++;

                    // Multiplies the three parsed Ref values, e.g. 2 × 3 × 4 = 24.
                    Decimal col3 = Ref7 * Ref8 * Ref9;
                    excelDocument.WriteDecimal(m_Row, m_Col, col3);
                    m_Col++;

                    excelDocument.WriteDecimal(m_Row, m_Col, Ref5);
                    m_Col++;

                    excelDocument.Write2(m_Row, m_Col, refFrsInConfig);
                    m_Col++;
                    SetCol(2);
                    m_Row++;
                }
            }

            excelDocument.CloseExcelDocument();
            m_GSM.Close();

            Tools.Launcher(excelDocument.m_FileName);
        }

        /// <summary>
        /// Sums the quantity held in movements for all references sharing this Ref3: a "Palette"
        /// movement adds mini × unit and a "Colis" movement adds its quantite × unit, while any
        /// other type adds nothing. A Palette with mini 10 and unit 6 plus a Colis of 2 with unit 6
        /// gives 60 + 12 = 72.
        /// </summary>
        public Decimal GetPrepaEnCours(string ref3)
        {
            Decimal ret = 0;

            List<int> lstIdPrep = new List<int>();

            string request1 = "SELECT DISTINCT(Reference) FROM t_produits WHERE Ref3 = '" + EscapeSql(ref3) + "'";

            List<Object> lstRef = m_GSM.ExecuteReader(request1);

            if (lstRef != null && lstRef.Count > 0)
            {
                foreach (var refe in lstRef)
                {
                    // Movement ids for every reference are collected first and then read one by
                    // one below.
                    string request2 = "SELECT ID FROM t_mouvements WHERE reference = '" + EscapeSql(refe) + "'";
                    List<Object> lstIdMvt = m_GSM.ExecuteReader(request2);

                    if (lstIdMvt != null)
                    {
                        foreach (var idMvt in lstIdMvt)
                            lstIdPrep.Add(Tools.ConvToInt(idMvt));
                    }
                }

                if (lstIdPrep.Count > 0)
                {
                    foreach (var idPrepa in lstIdPrep)
                    {
                        // Quantity, type and reference are fetched with three separate
                        // single-value queries per movement id.
                        string request2 = "SELECT quantite FROM t_mouvements WHERE ID = " + idPrepa;
                        string request3 = "SELECT type FROM t_mouvements WHERE ID = " + idPrepa;
                        string request4 = "SELECT reference FROM t_mouvements WHERE ID = " + idPrepa;
                        var colis = m_GSM.GetValue(request2);
                        var type = m_GSM.GetValue(request3);
                        var refe = m_GSM.GetValue(request4);
                        // The product is looked up from the movement's own reference to get its
                        // mini and unit.
                        var objProd = m_GSM.GetProductByReference(refe.ToString());
                        Decimal mini = objProd.Mini;
                        Decimal unit = Tools.ConvToDecimal3(objProd.Unit);
                        Decimal qtyColis = Tools.ConvToDecimal3(colis);
                        switch (type.ToString())
                        {
                            case "Palette":
                                ret = ret + mini * unit;
                                break;
                            case "Colis":
                                ret = ret + qtyColis * unit;
                                break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Exports products, alarms, the journal, closed and open orders and ordered products to
        /// CSV files in EXPORT\, then mails the files that were created, either through SMTP or
        /// through MAPI depending on the MAIL/AUTO setting.
        /// </summary>
        public void SyntheseTormedex(bool chooseLogBegin = false)
        {
            List<string> exportedFiles;

            // By default the journal export starts on the first day of the year two years before
            // the current one; the optional dialog can change it, and cancelling it stops before
            // any export.
            DateTime logbeginDate = new DateTime(DateTime.Now.Year - 2, 1, 1);

            if (chooseLogBegin)
            {
                FendatraDatePicker frmDate = new FendatraDatePicker();
                frmDate.Set("Selectionner une date de début d'export du journal", "Selection date journal");
                frmDate.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
                frmDate.SetDate(logbeginDate);
                frmDate.ShowDialog();
                if (frmDate.DialogResult == DialogResult.Cancel)
                    return;
                logbeginDate = frmDate.GetDate().Date;
            }

            exportedFiles = new List<string>();

            LibGSM_Export m_Export = new LibGSM_Export();

            int ret = 0;
            string dirPath = "EXPORT\\";

            FendatraFile.CreateDirectoryIfNotExists(dirPath);

            string csvFile = dirPath + "Produits.csv";
            string request = "SELECT * FROM t_produits";

            ret = m_Export.FromRequestToCSV(m_GSM, request, csvFile, true, "PRODUITS");
            // Only files whose export returned 0 are attached to the mail.
            if (ret == 0)
                exportedFiles.Add(csvFile);

            csvFile = dirPath + "Alarmes.csv";
            AlarmsSpecific mySp = new AlarmsSpecific();
            // The alarms query text is built by AlarmsSpecific from the current data.
            request = mySp.AlarmsWithOrders(m_GSM);
            ret = m_Export.FromRequestToCSV(m_GSM, request, csvFile, true, "PRODUITS");
            if (ret == 0)
                exportedFiles.Add(csvFile);

            csvFile = dirPath + "Journal.csv";
            // Journal rows from the chosen start date, newest id first.
            request = "SELECT * FROM t_journal WHERE Dates >= " + LibSQL.DateTimeToSQL(logbeginDate, 'X') + " ORDER BY Id Desc";
            ret = m_Export.FromRequestToCSV(m_GSM, request, csvFile, true, "JOURNAL");
            if (ret == 0)
                exportedFiles.Add(csvFile);

            csvFile = dirPath + "Commandes soldées" + ".csv";
            // Orders are split on the COrder.SOLDEE status: equal for closed orders and different
            // for open ones.
            request = "SELECT * FROM t_commandes WHERE statut = '" + COrder.SOLDEE + "'";
            ret = m_Export.FromRequestToCSV(m_GSM, request, csvFile, false, "");
            if (ret == 0)
                exportedFiles.Add(csvFile);

            csvFile = dirPath + "Commandes en cours" + ".csv";
            request = "SELECT * FROM t_commandes WHERE statut <> '" + COrder.SOLDEE + "'";
            ret = m_Export.FromRequestToCSV(m_GSM, request, csvFile, false, "");
            if (ret == 0)
                exportedFiles.Add(csvFile);

            // exporter les produits deja commandés
            csvFile = dirPath + "Produits commandés" + ".csv";
            UC_Orders myOrd = new UC_Orders();
            // The ordered-products query is built by a new UC_Orders instance with a null
            // argument.
            request = myOrd.RequestButtonGlobal(null);
            ret = m_Export.FromRequestToCSV(m_GSM, request, csvFile, false, "");
            if (ret == 0)
                exportedFiles.Add(csvFile);

            string title = CConfig.GetValue("MAIL", "TITRE", "Export GSM");
            string body = FendatraFile.FileToString("MailExport.txt");
            string recipient = CConfig.GetValue("MAIL", "DESTINATAIRE", "");

            // With AUTO set the mail is sent through the configured SMTP server using relative
            // file paths; otherwise MAPI gets absolute paths and the subject gets the current date
            // and time appended.
            if (CConfig.GetBoolValue("MAIL", "AUTO", 0))
            {
                FendatraSmtp objSmtp = new FendatraSmtp();

                string smtp = CConfig.GetValue("MAIL", "SMTP");
                string port = CConfig.GetValue("MAIL", "PORT");
                string password = CConfig.GetValue("MAIL", "PASSWORD");
                string user = CConfig.GetValue("MAIL", "USER");
                objSmtp.ConnectServer(smtp, port, password, user);

                objSmtp.m_From = user;
                objSmtp.m_Body = body;
                objSmtp.m_Subject = title;
                objSmtp.AddAttachements(exportedFiles);
                // Recipients are taken from one configured string split on ';'.
                objSmtp.AddRecipients(recipient, ";");
                objSmtp.SendMultiRecipients();
            }
            else
            {
                MAPI simpleMapi = new MAPI();
                foreach (var file in exportedFiles)
                {
                    simpleMapi.AddAttachment(Environment.CurrentDirectory + "\\" + file);
                }

                simpleMapi.AddRecipientTo(recipient);
                title = title + " - " + DateTime.Now.ToString("f");
                simpleMapi.SendMailWithNotice(title, body);
            }
        }

        /// <summary>
        /// Builds an invoice for one client over a period from all grid rows, merging rows with the
        /// same reference and unit price and writing family, reference, designation, quantity, PUV
        /// and PTV from row 14.
        /// </summary>
        public void SyntheseMairieBririFen(DataGridView DGV, DateTime begin, DateTime end, string client)
        {
            ExpeRecepPrintClass.m_CounterFile = "FA.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            // The client name is appended to the numbered file name, so the name depends on the
            // client text.
            string path = Directory.GetCurrentDirectory() + "\\DOC\\FABririFen" + num.ToString("00000") + "_" + client;

            CExcelDoc excelDocument = new CExcelDoc();

            int res = excelDocument.StartExcelDocument2("FABririFen.xlsx", path, ".xlsx", false);

            excelDocument.Replace("§DATE§", ("Du " + begin.ToString("d") + " au " + end.ToString("d")), true);
            excelDocument.Replace("§NUMERO§", "\'" + num.ToString("00000"), true);
            excelDocument.Replace("§SOCIETE2§", client, true);

            List<CProduct> liste = new List<CProduct>();

            foreach (DataGridViewRow dr in DGV.Rows)
            {
                CProduct newProd = new CProduct();
                newProd.Famille = dr.Cells["Famille"].Value.ToString();
                newProd.Reference = dr.Cells["Reference"].Value.ToString();
                newProd.Designation = dr.Cells["Designation"].Value.ToString();
                // The movement is negated, so an outgoing -4 becomes a quantity of 4.
                newProd.Quantite = Tools.ConvToDecimal(dr.Cells["Mouvement"].Value)*-1;
                newProd.PUV = Tools.ConvToDecimal(dr.Cells["PUV"].Value);
                newProd.PTV = newProd.PUV * newProd.Quantite;
                // Rows merge only when both reference and PUV match, so one reference sold at two
                // prices gives two lines. Two rows at 2.5 with movements -4 and -6 give quantity
                // 10 and PTV 25.
                CProduct find = liste.Find(x => x.Reference == newProd.Reference && x.PUV == newProd.PUV);
                if (find != null)
                {
                    find.Quantite += newProd.Quantite;
                    // PTV is recomputed from the merged quantity rather than added up.
                    find.PTV = find.PUV * find.Quantite;
                }
                else
                    liste.Add(newProd);
            }

            SetRow(14);
            foreach (CProduct costumer in liste)
            {
                SetCol(2);
                excelDocument.Write2(m_Row, m_Col++, costumer.Famille);
                excelDocument.Write2(m_Row, m_Col++, costumer.Reference);
                excelDocument.Write2(m_Row, m_Col++, costumer.Designation);
                excelDocument.WriteDecimal(m_Row, m_Col++, costumer.Quantite);
                excelDocument.WriteDecimal(m_Row, m_Col++, costumer.PUV);
                excelDocument.WriteDecimal(m_Row, m_Col++, costumer.PTV);
                m_Row++;
            }
            
            // The document is shown only after all lines are written.
            excelDocument.ShowDocument(true);
        }

        /// <summary>
        /// Writes, for each product of the families listed in a text file, its minimum quantity,
        /// its outgoing consumption over the last 12, 6 and 1 months, its stock and an unavailable
        /// flag.
        /// </summary>
        public void SyntheseGarledorFenlevikDoc()
        {
            string fileName = "GARLEDOR_FENLEVIK_FAMILLE.txt";

            List<string> lstFamillies = FendatraFile.FileToList(Environment.CurrentDirectory + "\\" + fileName);

            // A missing or empty family file shows a message and produces no document.
            if (lstFamillies == null || lstFamillies.Count == 0)
            {
                MessageBox.Show("Aucune famille de renseigné dans le fichier " + fileName);
            }
            else
            {
                ExpeRecepPrintClass.m_CounterFile = "STATS_DOC.txt";

                Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
                int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
                if (num == 0) num = 1;
                string path = Directory.GetCurrentDirectory() + "\\DOC\\STATS_DOC_" + num.ToString("00000");

                CExcelDoc excelDocument = new CExcelDoc();

                excelDocument.StartExcelDocument2("STATS_DOC.xls", path, ".xls", false);

                excelDocument.ShowDocument();

                // Row 1 holds the title and row 3 the headers, so data starts at row 4.
                int row = 1;
                int col = 1;

                excelDocument.Write2(row, col, "Statistique au " + DateTime.Now.ToString());
                row++;
                row++;

                // write title
                excelDocument.Write2(row, col, "Référence");
                col++;
                excelDocument.Write2(row, col, "Désignation");
                col++;
                excelDocument.Write2(row, col, "Quantité mini");
                col++;
                excelDocument.Write2(row, col, "Conso 12 mois");
                col++;
                excelDocument.Write2(row, col, "Conso 6 mois");
                col++;
                excelDocument.Write2(row, col, "Conso 1 mois");
                col++;
                excelDocument.Write2(row, col, "Stock");
                col++;
                excelDocument.Write2(row, col, "Indisponible");
                col++;
                excelDocument.Write2(row, col, "Famille");
                row++;
                //end title

                col = 1;

                m_GSM.Open();

                string dateEnd = LibSQL.DateToSQL(DateTime.Now, 'X');
                // The three periods are 365, 183 and 30 days back from now, all ending at the
                // current date.
                string dateBegin1 = LibSQL.DateToSQL(DateTime.Now - new TimeSpan(365, 0, 0, 0), 'X');
                string dateBegin2 = LibSQL.DateToSQL(DateTime.Now - new TimeSpan(183, 0, 0, 0), 'X');
                string dateBegin3 = LibSQL.DateToSQL(DateTime.Now - new TimeSpan(30, 0, 0, 0), 'X');

                foreach (var famille in lstFamillies)
                {
                    // Family names are uppercased before the query.
                    string request = "SELECT DISTINCT(Reference) FROM t_produits WHERE Famille = '" + EscapeSql(famille.ToUpper()) + "'";
                    List<Object> lstRef = m_GSM.ExecuteReader(request);
                    if (lstRef.Count > 0)
                    {
                        // The foreach casts each query value to string, so every Reference value
                        // must be a string.
                        foreach (string item in lstRef)
                        {
                            var objProd = m_GSM.GetProductByReference(item);
                            if (objProd != null)
                            {
                                // Each sum covers only "Sortie" rows for this reference within its
                                // period.
                                string request1 = "SELECT SUM(Mouvement) FROM t_journal WHERE Dates >= "
                                    + dateBegin1
                                    + " AND Dates <= "
                                    + dateEnd
                                    + " AND Type = 'Sortie' AND Reference = '" + EscapeSql(item) + "'";

                                string request2 = "SELECT SUM(Mouvement) FROM t_journal WHERE Dates >= "
                                    + dateBegin2
                                    + " AND Dates <= "
                                    + dateEnd
                                    + " AND Type = 'Sortie' AND Reference = '" + EscapeSql(item) + "'";

                                string request3 = "SELECT SUM(Mouvement) FROM t_journal WHERE Dates >= "
                                    + dateBegin3
                                    + " AND Dates <= "
                                    + dateEnd
                                    + " AND Type = 'Sortie' AND Reference = '" + EscapeSql(item) + "'";

                                string conso1 = Tools.ConvToString(m_GSM.GetValue(request1));
                                // The minus sign is removed from the text, so a sum of -35 prints
                                // as 35; an empty sum stays an empty string.
                                if (conso1.Contains("-"))
                                    conso1 = conso1.Replace("-", "");

                                string conso2 = Tools.ConvToString(m_GSM.GetValue(request2));
                                if (conso2.Contains("-"))
                                    conso2 = conso2.Replace("-", "");

                                string conso3 = Tools.ConvToString(m_GSM.GetValue(request3));
                                if (conso3.Contains("-"))
                                    conso3 = conso3.Replace("-", "");

                                excelDocument.Write2(row, col, objProd.Reference);
                                col++;

                                excelDocument.Write2(row, col, objProd.Designation);
                                col++;

                                excelDocument.Write2(row, col, objProd.Mini.ToString());
                                col++;

                                excelDocument.Write2(row, col, conso1);
                                col++;

                                excelDocument.Write2(row, col, conso2);
                                col++;

                                excelDocument.Write2(row, col, conso3);
                                col++;

                                excelDocument.WriteDecimal(row, col, objProd.Quantite);
                                col++;

                                // Zero or negative stock is flagged "VRAI", positive stock "FAUX".
                                if (objProd.Quantite <= 0)
                                {
                                    excelDocument.Write2(row, col, "VRAI");
                                    col++;
                                }
                                else
                                {
                                    excelDocument.Write2(row, col, "FAUX");
                                    col++;
                                }

                                excelDocument.Write2(row, col, objProd.Famille);
                                row++;

                                // After each product the column goes back to 1 for the next row.
                                col = 1;
                            }
                        }
                    }
                }
                m_GSM.Close();
                excelDocument.CloseExcelDocument();
                Tools.Launcher(excelDocument.m_FileName);
            }
        }

        /// <summary>
        /// Lists, for each client with outgoing movements in the period and each reference that
        /// client took, the total quantity and the monthly average over the period.
        /// </summary>
        public void SyntheseGarledorFenlevikOut(DateTime dtDebut, DateTime dtFin)
        {
            string datebegin = LibSQL.DateToSQL(dtDebut, 'X');
            string dateEnd = LibSQL.DateToSQL(dtFin, 'X');
                       
            ExpeRecepPrintClass.m_CounterFile = "STATS_SORTIES.txt";

            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int num = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (num == 0) num = 1;
            string path = Directory.GetCurrentDirectory() + "\\DOC\\STATS_SORTIES_" + num.ToString("00000");

            CExcelDoc excelDocument = new CExcelDoc();

            excelDocument.StartExcelDocument2("STATS_SORTIES.xls", path, ".xls", false);

            excelDocument.ShowDocument();

            int row = 1;
            int col = 1;

            excelDocument.Write2(row, col, "Période du " + dtDebut.ToShortDateString() + " au " + dtFin.ToShortDateString());
            row++;
            row++;

            // write title
            excelDocument.Write2(row, col, "Référence");
            col++;
            excelDocument.Write2(row, col, "Famille");
            col++;
            excelDocument.Write2(row, col, "Désignation");
            col++;
            excelDocument.Write2(row, col, "Quantité");
            col++;
            excelDocument.Write2(row, col, "Quantité moyenne sur la période");
            col++;
            excelDocument.Write2(row, col, "Commercial");
            row++;
            //end title

            col = 1;

            // The month count is computed once and used to average every line.
            int nbMonth = CountMonths(dtDebut, dtFin);

            Decimal moyenne = 0;

            m_GSM.Open();

            // Each distinct client with a "Sortie" row in the period gives one block of lines.
            string request = "SELECT DISTINCT Client FROM t_journal WHERE Dates >= "
                            + datebegin
                        + " AND Dates <= "
                        + dateEnd
                    + " AND Type = 'Sortie'";

            List<Object> lstClients = m_GSM.ExecuteReader(request);
            if (lstClients.Count > 0)
            {
                foreach (var clt in lstClients)
                {
                    string request1 = "SELECT DISTINCT(Reference) FROM t_journal WHERE Dates >= "
                            + datebegin
                        + " AND Dates <= "
                        + dateEnd
                    + " AND Type = 'Sortie' AND Client = '" + EscapeSql(clt) + "'";
                    List<Object> lstRef = m_GSM.ExecuteReader(request1);
                    if (lstRef.Count > 0)
                    {
                        foreach (var refe in lstRef)
                        {
                            var objProd = m_GSM.GetProductByReference(refe.ToString());
                            if (objProd != null)
                            {
                                // Sums the movements of this reference for this client within the
                                // period.
                                string conso12 = "SELECT SUM(Mouvement) FROM t_journal WHERE Dates >= "
                                         + datebegin
                                        + " AND Dates <= "
                                         + dateEnd
                                        + " AND Type = 'Sortie' AND Reference = '" + EscapeSql(refe) + "' AND Client = '" + EscapeSql(clt) + "'";
                                string conso12String = Tools.ConvToString(m_GSM.GetValue(conso12));
                                if (conso12String.Contains("-"))
                                    conso12String = conso12String.Replace("-", "");

                                moyenne = 0;

                                // With a count of 0 the average is the full total; e.g. 120 over 4
                                // months gives 30.
                                if (nbMonth != 0)
                                    moyenne = Tools.ConvToDecimal3(conso12String) / nbMonth;
                                else
                                    moyenne = Tools.ConvToDecimal3(conso12String);

                                excelDocument.Write2(row, col, refe.ToString());
                                col++;

                                excelDocument.Write2(row, col, objProd.Famille);
                                col++;

                                excelDocument.Write2(row, col, objProd.Designation.ToString());
                                col++;

                                excelDocument.Write2(row, col, conso12String);
                                col++;

                                excelDocument.WriteDecimal(row, col, moyenne);
                                col++;

                                // The client is written last, in column 6.
                                excelDocument.Write2(row, col, clt.ToString());

                                row++;

                                col = 1;
                            }
                        }
                    }
                }
            }

            m_GSM.Close();
            excelDocument.CloseExcelDocument();
            Tools.Launcher(excelDocument.m_FileName);
        }


        /// <summary>
        /// Exports to CSV the outgoing "CASH..." journal rows of a period with their margin and
        /// margin VAT, and opens the file if the export succeeded.
        /// </summary>
        public void SyntheseBravaRio(DateTime begin, DateTime end)
        {
            LibGSM_Export m_Export = new LibGSM_Export();

            string query = "SELECT Dates, Type, Reference, Designation";
            query += ", Mouvement, PUA, PTA, PUV, PTV";
            // The margin flips the sign of PTV - PTA: with PTV -15 and PTA -10 it is (-5) × -1 =
            // 5, and the VAT part is 20 % of that, 1.
            query += " ,(PTV - PTA)*-1 AS Marge, (PTV - PTA)*-1*0.2 As TVAMarge";
            query += " FROM t_journal WHERE Type LIKE 'CASH%'";
            query += $" AND Dates >= {LibSQL.DateToSQL(begin, 'X')} AND Dates <= {LibSQL.DateToSQL(end, 'X')}";
            // Only negative movements are exported.
            query += " AND Mouvement < 0";

            string csvFile = "ExportCashTVAMarge.csv";
            int result = m_Export.FromRequestToCSV(m_GSM, query, csvFile, true, "JOURNAL");
            if(result == 0)
            {
                Tools.Launcher(csvFile);
            }
            
        }

        /// <summary>
        /// Counts whole calendar months, one fewer when the end day is earlier than the start day:
        /// from day 15 of month 1 to day 10 of month 3 gives 2 - 1 = 1. The same month gives 0, and
        /// an end before the start gives a negative count.
        /// </summary>
        public int CountMonths(DateTime startDate, DateTime endDate)
        {
            int months = (endDate.Year - startDate.Year) * 12 + endDate.Month - startDate.Month;

            if (endDate.Day < startDate.Day)
                months--;

            return months;
        }


        /// <summary>
        /// Lets the user choose a purchase-price or sale-price synthesis and exports the matching
        /// query to CSV, then opens the file.
        /// </summary>
        public void SyntheseCyledex() 
        {
            List<string> modeImpression = new List<string>();
            modeImpression.Add("Synthèse prix d'achats");
            modeImpression.Add("Synthèse prix de vente");

            FendatraSelectForm _actionSelector = new FendatraSelectForm();
            _actionSelector.Set(modeImpression);
            _actionSelector.SetRadio();
            _actionSelector.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            _actionSelector.ShowDialog();
            // 0 selects the purchase synthesis and 1 the sale synthesis; any other result returns
            // without exporting.
            int selectedOrder = _actionSelector.GetResult();
            string query = "";
            string csvfile = "";
            switch (selectedOrder)
            {
                case 0:
                    // Joins orders to products through the parcels that share the product
                    // reference and whose operation is the order id; the GROUP BY keeps one line
                    // per distinct combination.
                    query = "SELECT p.reference, p.designation, p.pua, col.prix AS prixCommande, com.code, com.fournisseur";
                    query += " FROM t_commandes AS com, t_produits AS p";
                    query += " LEFT JOIN t_colis AS col ON p.reference=col.reference";
                    query += " WHERE com.id=col.operation";
                    query += " GROUP BY p.reference, p.designation, p.pua, col.prix, com.code, com.fournisseur";
                    query += " ORDER BY p.reference";
                    csvfile = "SynthesePrixAchat.csv";
                    break;
                case 1:
                    // Links each movement to its product and its cart, and brings in the movement
                    // price when one exists; the GROUP BY again removes duplicate lines.
                    query = "SELECT p.reference, p.designation, p.pua, p.puv, mp.prix AS prixVente, c.nom";
                    query += " FROM t_produits AS p, t_paniers AS c, t_mouvements AS m";
                    query += " LEFT JOIN t_mouvementprix AS mp ON mp.id_mouvement=m.id";
                    query += " WHERE m.reference=p.reference AND m.id_cart=c.id";
                    query += " GROUP BY p.reference, p.designation, p.pua, p.puv, mp.prix, c.nom";
                    query += " ORDER BY p.reference";
                    csvfile = "SynthesePrixVente.csv";
                    break;
                default:
                    return;
            }
            if (!Tools.IsValidString(query)) return;                       
            LibGSM_Export myexport = new LibGSM_Export();
            myexport.FromRequestToCSV(m_GSM, query, csvfile, false, "");
            Tools.Launcher(csvfile);
        }
    }
}
