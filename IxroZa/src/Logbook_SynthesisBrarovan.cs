/*
 * Builds Excel statistics and billing workbooks for a client from the t_clients, t_produits,
 * t_fournisseurs and t_journal tables, read through a LibGSM connection. Most report methods
 * follow the same path. They open the connection, resolve the typed client text to a company name,
 * and take the next number from a persistent counter file to name the output under DOC. They then
 * fill a template by replacing §...§ placeholders and writing cells, save and close the workbook,
 * close the connection and launch the file. The billing report relies on shared instance fields:
 * Entree, Sortie, ANALYSE and the Analyse* methods add into counters and lists, StatFacturation
 * copies them into placeholders, and Reset zeroes most of them afterwards. The per-product report
 * instead moves a shared m_Row/m_Col cursor, one column per designation, through its header,
 * stock, entry, exit and day-total sections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    //------------------------
    public class Logbook_SynthesisBrarovan: LogbookPrint
    //-----------------------
    {
        // Stat Stock -------------------
        public string m_ModelStock = "STAT_STOCK.xls";
        /// <summary>
        /// Base name shared by StatStock and StatStockRefCommande, so both reports draw their
        /// numbers from the same STAT_STOCK.txt counter; with ".txt" added it names the counter
        /// file, and it also starts the output file name.
        /// </summary>
        public string m_ModelStockCF = "STAT_STOCK";

        // Stat Stock v2
        public string m_ModelStock2 = "STAT_STOCK_V2.xls";
        /// <summary>
        /// Used only by StatStockV2, whose output name holds this base and the counter number but
        /// no client name.
        /// </summary>
        public string m_ModelStockCF2 = "STAT_STOCK_V2";

        // Stat Facturation -------------------
        public string m_ModelFacturation = "STAT_FACTURATION.xls";
        /// <summary>
        /// Used by StatFacturation both for its output name and for a counter file of its own,
        /// independent of the stock reports' numbering.
        /// </summary>
        public string m_ModelFacturationCF = "STAT_FACTURATION";

        // Stat Facturation Products -------------------
        public string m_ModelFacturationProducts = "STAT_FACTURATION_PRODUITS.xls";
        /// <summary>
        /// Used by STATS_PER_PRODUCTS, with the template beside it, for the per-product billing
        /// workbook and its counter file.
        /// </summary>
        public string m_ModelFacturationCFProducts = "STAT_FACTURATION_PRODUITS";

        /// <summary>
        /// References with no exit, and the ID of their first client entry row, appended in
        /// matching order by GetIdForFacture; AnalyseLstRef walks the IDs.
        /// </summary>
        private List<string> m_lstRef = new List<string>();
        private List<int> m_lstID = new List<int>();

        /// <summary>
        /// Same pairing for references that have both an entry and an exit; here the IDs are exit
        /// rows, walked by AnalyseLstRefInputOutput.
        /// </summary>
        private List<string> m_lstRefInputOutput = new List<string>();
        private List<int> m_lstIDInputOutput= new List<int>();

        /// <summary>
        /// Day totals per pallet category, summed by AnalyseLstRef and AnalyseLstRefInputOutput;
        /// the N and P suffixes follow the NEGATIF and POSITIF project names, and the digits follow
        /// the 80/120 and 100/120 sizes.
        /// </summary>
        private int totalJourPal80120N = 0;
        private int totalJourPal80120P = 0;
        private int totalJourPal100120N = 0;
        private int totalJourPal100120P = 0;

        /// <summary>
        /// Pallet counts across both sizes, split only by sign; StatFacturation writes them to the
        /// §NBRPAL...§ placeholders.
        /// </summary>
        private int totalPalN = 0;
        private int totalPalP = 0;

        /// <summary>
        /// Ref5 totals per category from the same two Analyse* methods.
        /// </summary>
        private decimal poidsTotalPal100120N = 0;
        private decimal poidsTotalPal100120P = 0;
        private decimal poidsTotalPal80120N = 0;
        private decimal poidsTotalPal80120P = 0;

        /// <summary>
        /// Ref5 totals across both sizes per sign, written by StatFacturation over the
        /// §TOTALPOIDSPAL...INPUT§ placeholders.
        /// </summary>
        private decimal poidsTotalPalInputN = 0;
        private decimal poidsTotalPalInputP = 0;

        /// <summary>
        /// Sums of Ref5 multiplied by days per category; for example two rows with Ref5 500 held 10
        /// and 4 days add 5000 + 2000 = 7000. StatFacturation writes them to the "-2" placeholders.
        /// </summary>
        private decimal nbJourPal100120N = 0;
        private decimal nbJourPal100120P = 0;
        private decimal nbJourPal80120N = 0;
        private decimal nbJourPal80120P = 0;


        // Input
        private int nbPalInputNegatif = 0;
        /// <summary>
        /// Filled by Entree for journal rows of the period whose type contains Entree; both pallet
        /// sizes of one sign go into the same counter.
        /// </summary>
        private int nbPalInputPositif = 0;

        /// <summary>
        /// Ref5 totals summed alongside those two counters.
        /// </summary>
        private decimal totalPoidsPalNegaInput = 0;
        private decimal totalPoidsPalPosiInput = 0;

        // Output
        private int nbPalOutputNegatif = 0;
        /// <summary>
        /// Same counters for exit rows, filled by Sortie.
        /// </summary>
        private int nbPalOutputPositif = 0;

        private decimal totalPoidsPalNegaOutput = 0 ;
        private decimal totalPoidsPalPosiOutput = 0;

        private bool haveOutputOnPeriod = true;

        /// <summary>
        /// Set by ANALYSE to the very list of product references it walks; Reset leaves it as it
        /// is.
        /// </summary>
        private List<object> m_lstReference = new List<object>();

        /// <summary>
        /// Pallet counts per category filled by ANALYSE; the pallet is counted even when its day
        /// count is 0.
        /// </summary>
        private decimal nbPal100120N = 0;
        private decimal nbPal100120P = 0;

        private decimal nbPal80120N = 0;
        private decimal nbPal80120P = 0;

        private decimal nbrPal100120NPerDays = 0;
        private decimal nbrPal100120PPerDays = 0;

        private decimal nbrPal80120NPerDays = 0;
        private decimal nbrPal80120PPerDays = 0;

        /// <summary>
        /// Ref5 totals per category, taken from the entry row in ANALYSE.
        /// </summary>
        private decimal totalPoids100120N = 0;
        private decimal totalPoids100120P = 0;
        private decimal totalPoids80120N = 0;
        private decimal totalPoids80120P = 0;

        /// <summary>
        /// Storage-day totals per category from ANALYSE; StatFacturation writes them to the "-1"
        /// placeholders and ANALYSE shows the two negative ones in message boxes.
        /// </summary>
        private decimal NbrJourStockage100120N = 0;
        private decimal NbrJourStockage100120P = 0;
        private decimal NbrJourStockage80120N = 0;
        private decimal NbrJourStockage80120P = 0;

        /// <summary>
        /// Cell cursor for the per-product workbook: each section writer starts at it, writes down
        /// the rows, then rewinds the row and moves one column right, so its current value decides
        /// where the next write lands. A new instance starts at row 8, column 3, and Reset does not
        /// restore it.
        /// </summary>
        public int m_Row = 8;
        public int m_Col = 3;

        /// <summary>
        /// Designations gathered by ENTREE (those with entries) and SORTIE (those without exits);
        /// nothing in this class clears them, so they grow across reports made with the same
        /// instance.
        /// </summary>
        public List<string> lstDesignationOutput = new List<string>();
        public List<string> lstDesignationInput = new List<string>();

        /// <summary>
        /// Inclusive day count of the period, set by STATS_PER_PRODUCTS before ANALYSE_PRODUCTS
        /// runs; CALCUL uses it as the number of days a pallet held through the whole period counts
        /// for.
        /// </summary>
        public int nbJourFacture = 0;

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, for example
        /// a'b becomes a''b; a null value becomes an empty string. Every query below passes its
        /// values through it.
        /// </summary>
        private static string SqlValue(object value)
        {
            return (Convert.ToString(value) ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Writes one row per distinct designation among products whose Famille contains the client
        /// text, starting at row 10, with count, summed Mini, summed Ref[3] and a PUA value; it
        /// returns 0 whatever the workbook start returned.
        /// </summary>
        public int StatStock(LibGSM m_GSM, string client)
        {
            int retour = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            string strQuery;
            // The client is found by substring, so any Societe containing the text matches; only
            // the first returned ID is used, and 0 stands for none found.
            strQuery = "SELECT ID FROM t_clients WHERE Societe LIKE '%" + SqlValue(client) + "%'";

            List<object> lstClient;
            lstClient = m_GSM.ExecuteReader(strQuery);
            int idClient = 0;
            if(lstClient.Count != 0)
                idClient = Tools.ConvToInt(lstClient[0]);

            // Falls back to the raw client text when no client row or contact is found; the
            // resulting name goes into the file name and the §CLIENT§ placeholder.
            string famille = client;

            if(idClient != 0)
            {
                CContactGSM cont;
                // The contact's Societe replaces the typed text only when the lookup returns a
                // contact.
                cont = m_GSM.GetContactByTableAndId("t_clients", idClient);
                if(cont != null)
                    famille = cont.Societe;
            }

            // m_CounterFile is set through the class name, so it is a static field and the value
            // stays there for any other code that reads it.
            ExpeRecepPrintClass.m_CounterFile = m_ModelStockCF + ".txt";
            // Increment comes before the read so each report gets a fresh number, and a read of 0
            // is raised to 1. Example: a counter at 6 becomes 7 and the name ends in _00007.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);

            if (nb == 0)
                nb = 1;
            // The path is built on the current working directory, so it changes with that
            // directory; the client name goes into it unchanged.
            string filename = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelStockCF + "_" + famille + "_" + nb.ToString("00000");

            CExcelDoc xlDoc = new CExcelDoc();
            retour = xlDoc.StartExcelDocument2(m_ModelStock, filename);
            xlDoc.ShowDocument(true);

            // DATE
            xlDoc.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            xlDoc.Replace("§CLIENT§", famille, true);

            // Data rows start at row 10 and column 3; each designation takes one row.
            int row = 10;
            int col = 3;

            string strQuery2;
            // Designations are matched by the same substring on Famille as the client lookup, not
            // by the resolved company name.
            strQuery2 = "SELECT DISTINCT Designation FROM t_produits WHERE Famille LIKE '%" + SqlValue(client) + "%'";

            List<object> lstDesi;
            lstDesi = m_GSM.ExecuteReader(strQuery2);

            int count = 0;
            decimal mini = 0;
            decimal plein = 0;

            decimal pua = 0;

            List<object> lstRefa = new List<object>();
            List<object> lstRefa2 = new List<object>();

            // Counters restart for each designation, so count, mini and plein are totals for that
            // group only.
            foreach (object designation in lstDesi)
            {
                col = 3;
               
                count = 0;
                mini = 0;
                plein = 0;

                string strQuery3;
                // Exact designation match inside the same substring Famille filter gives the
                // product IDs of this group.
                strQuery3 = "SELECT ID FROM t_produits WHERE Famille LIKE '%" + SqlValue(client) + "%' AND Designation = '" + SqlValue(designation) + "'";

                lstRefa =  m_GSM.ExecuteReader(strQuery3);

                foreach (object refa in lstRefa)
                {
                    // Mini is summed, the entry at index 3 of Ref is summed as plein, and PUA
                    // keeps the last product's value rather than a sum. Example: two products with
                    // Mini 2 and 3 give mini 5, and pua is the second product's PUA.
                    count++;
                    int id = Tools.ConvToInt(refa);
                    CProduct product = m_GSM.GetProductById(id);
                    mini += product.Mini;
                    plein += Tools.ConvToDecimal3(product.Ref[3]);
                    pua = product.PUA;
                }

                // The plein total is written as text with any decimal comma turned into a point,
                // so 3,5 under a comma culture is written as 3.5.
                string MiniConserve = plein.ToString();

                if (MiniConserve.Contains(','))
                {
                    MiniConserve = MiniConserve.Replace(",", ".");
                }

                string strQuery5;
                // The supplier is found by taking the designation as a substring of a supplier
                // Sigle, reading one value; a null result concatenates as nothing, giving a label
                // with empty parentheses.
                strQuery5 = "SELECT Societe FROM t_fournisseurs WHERE Sigle LIKE '%" + SqlValue(designation) + "%'";
                object socia = m_GSM.GetValue(strQuery5, true);

                // Column 3 gets the label; the double increment leaves column 4 empty, then
                // columns 5 to 8 get count, mini, plein and PUA.
                xlDoc.Write2(row, col, designation.ToString() + " (" + socia + ")" );
                col++;

                // ----------------- Nb Produits
                col++;
                xlDoc.Write2(row, col, count.ToString());
                col++;

                xlDoc.Write2(row, col, mini.ToString());
                col++;

                xlDoc.Write2(row, col, MiniConserve.ToString());
                col++;

                xlDoc.Write2(row, col, pua.ToString());

                row++;
            }


            row = 10;
            col = 3;

            // The workbook is closed before the connection, then the file recorded in m_FileName
            // is launched.
            xlDoc.CloseExcelDocument(false);

            m_GSM.Close();
            Tools.Launcher(xlDoc.m_FileName,true);

            return 0;
        }

        /// <summary>
        /// Same counter, template, header and file name as StatStock, but rows are grouped by unit
        /// (Unite) and products are matched on the resolved company name exactly rather than by
        /// substring.
        /// </summary>
        public int StatStockRefCommande(LibGSM m_GSM, string client)
        {
            int retour = 0;

            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            string strQuery;
            strQuery = "SELECT ID FROM t_clients WHERE Societe LIKE '%" + SqlValue(client) + "%'";

            List<object> lstClient;
            lstClient = m_GSM.ExecuteReader(strQuery);
            int idClient = 0;

            if (lstClient.Count != 0)
                idClient = Tools.ConvToInt(lstClient[0]);

            string famille = client;

            if (idClient != 0)
            {
                CContactGSM cont;
                cont = m_GSM.GetContactByTableAndId("t_clients", idClient);
                if (cont != null)
                    famille = cont.Societe;
            }

            ExpeRecepPrintClass.m_CounterFile = m_ModelStockCF + ".txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);

            if (nb == 0)
                nb = 1;
            string filename = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelStockCF + "_" + famille + "_" + nb.ToString("00000");

            CExcelDoc xlDoc = new CExcelDoc();
            retour = xlDoc.StartExcelDocument2(m_ModelStock, filename);
            xlDoc.ShowDocument(true);

            // DATE
            xlDoc.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            xlDoc.Replace("§CLIENT§", famille, true);

            int row = 10;
            int col = 3;

            string strQuery2;
            // The exact match uses famille, which after the lookup is the contact's Societe, not
            // the typed text.
            strQuery2 = "SELECT DISTINCT Unite FROM t_produits WHERE Famille = '" + SqlValue(famille) + "'";
            
            List<object> lstDesi;
            lstDesi = m_GSM.ExecuteReader(strQuery2);

            // With no unit found, the workbook is saved with only its header placeholders filled.
            if(lstDesi.Count > 0)
            {
                int count = 0;
                decimal mini = 0;
                decimal plein = 0;
                decimal pua = 0;

                decimal cumuleMini = 0;
                decimal cumuleRef = 0;
                decimal cumulePlein = 0;

                // Within each unit the designations are listed; the supplier is read once per unit
                // with GetValue, so every designation of that unit shows the same supplier.
                foreach (object unite in lstDesi)
                {
                    string strQueryData;
                    strQueryData = "SELECT DISTINCT Designation FROM t_produits WHERE Unite = '" + SqlValue(unite) + "' AND Famille = '" + SqlValue(famille) + "'";
                    List<object> lstDesiData;
                    lstDesiData = m_GSM.ExecuteReader(strQueryData);

                    string strQueryFournisseur;
                    strQueryFournisseur = "SELECT Fournisseur FROM t_produits WHERE Unite = '" + SqlValue(unite) + "' AND Famille = '" + SqlValue(famille) + "'";
                    object fournisseur = m_GSM.GetValue(strQueryFournisseur, true);

                    if (fournisseur == null)
                        fournisseur = "";

                    foreach (object designation in lstDesiData)
                    {
                        if(designation.ToString() != null)
                            xlDoc.Write2(row, col, designation.ToString() + " (" + fournisseur + ")");

                        // Columns run 3 label, 4 unit, 5 product count, 6 summed Mini and 7 summed
                        // Ref5, each filled by its own query over the same unit, family and
                        // designation.
                        col++;

                        xlDoc.Write2(row, col, unite.ToString());
                        col++;

                        string strQuerySumNbRef;
                        strQuerySumNbRef = "SELECT COUNT(ID) FROM t_produits WHERE Unite = '" + SqlValue(unite) + "' AND Famille = '" + SqlValue(famille) + "' AND Designation = '" + SqlValue(designation) + "'";

                        object nbRef;
                        nbRef = m_GSM.GetValue(strQuerySumNbRef, true);

                        // When an aggregate returns null the cell stays empty but the column still
                        // advances, keeping the later values in their columns.
                        if(nbRef != null)
                            xlDoc.Write2(row, col, nbRef.ToString());

                        col++;

                        // Premiere COL

                        string strQuerySumMini;
                        strQuerySumMini = "SELECT SUM(Mini) FROM t_produits WHERE Unite = '" + SqlValue(unite) + "' AND Famille = '" + SqlValue(famille) + "' AND Designation = '" + SqlValue(designation) + "'";
                       
                        object miniSom;
                        miniSom = m_GSM.GetValue(strQuerySumMini, true);

                        if (miniSom != null)
                            xlDoc.Write2(row, col, miniSom.ToString());

                        col++;

                        // Deuxieme COL 
                        // REF

                        string strQuery5;
                        // Ref5 values are read row by row and summed in code through
                        // ConvToDecimal3, then written with WriteDecimal instead of as text.
                        strQuery5 = "SELECT Ref5 FROM t_produits WHERE Unite = '" + SqlValue(unite) + "' AND Famille = '" + SqlValue(famille) + "' AND Designation = '" + SqlValue(designation) + "'";

                        List<object> lstPoidsReend;
                        lstPoidsReend = m_GSM.ExecuteReader(strQuery5);

                        decimal total;
                        total = 0;

                        foreach (object value in lstPoidsReend)
                        {
                            total = total + Tools.ConvToDecimal3(value);
                        }

                        xlDoc.WriteDecimal(row, col, total);
                        // After each designation the row advances and the column returns to 3, so
                        // every designation of every unit gets its own row.
                        row++;
                        col = 3;
                        cumuleRef = cumuleRef + Tools.ConvToDecimal3(nbRef);
                        cumuleMini = cumuleMini + Tools.ConvToDecimal3(miniSom);
                        cumulePlein = cumulePlein + Tools.ConvToDecimal3(total);
                    }
                }
            }
            row = 10;
            col = 3;

            xlDoc.CloseExcelDocument(false);

            m_GSM.Close();
            Tools.Launcher(xlDoc.m_FileName, true);

            return 0;
        }

        /// <summary>
        /// Lists every distinct company in t_clients with the Affaire values the journal holds for
        /// it, from row 9, with count, summed Mini and summed Ref[3]; companies without journal
        /// rows are left out. The output name holds no client part.
        /// </summary>
        public int StatStockV2(LibGSM m_GSM, string client)
        {
            int retour = 0;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            ExpeRecepPrintClass.m_CounterFile = m_ModelStockCF2 + ".txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);

            if (nb == 0)
                nb = 1;
            // With no client in the name, the counter alone keeps successive files apart.
            string filename = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelStockCF2 + "_" + nb.ToString("00000");

            CExcelDoc xlDoc = new CExcelDoc();
            retour = xlDoc.StartExcelDocument2(m_ModelStock2, filename);
            xlDoc.ShowDocument(true);

            xlDoc.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);

            int row = 9;
            int col = 3;

            string strQuery1;
            strQuery1 = "SELECT DISTINCT Societe FROM t_clients";

            List<object> lstClients;
            lstClients = m_GSM.ExecuteReader(strQuery1);

            foreach(object client2 in lstClients)
            {
                string strQueryAffaire;
                strQueryAffaire = "SELECT DISTINCT Affaire FROM t_journal WHERE Client = '" + SqlValue(client2) + "'";

                List<object> lstAffaire;
                lstAffaire = m_GSM.ExecuteReader(strQueryAffaire);

                if(lstAffaire.Count > 0)
                {
                    // With several affaires, each row counts only that affaire's journal
                    // References that resolve to a product. With a single affaire, the totals come
                    // from all products whose Famille equals the company name, whatever the
                    // journal holds.
                    if(lstAffaire.Count > 1)
                    {
                        foreach(object affaire in lstAffaire)
                        {

                            int countP = 0;
                            decimal valueP = 0;
                            decimal priceP = 0;

                            xlDoc.Write2(row, col, client2.ToString());
                            col++;
                            xlDoc.Write2(row, col, affaire.ToString());
                            col++;

                            string strQueryId;
                            strQueryId = "SELECT Reference FROM t_journal WHERE Client = '" + SqlValue(client2) + "' AND Affaire = '" + SqlValue(affaire) + "'";

                            List<object> lstCount2;
                            lstCount2 = m_GSM.ExecuteReader(strQueryId);

                            foreach (object idProduct in lstCount2)
                            {
                                // A reference without a matching product is skipped and not
                                // counted.
                                CProduct printProd = m_GSM.GetProductByReference(idProduct.ToString());
                                if (printProd != null)
                                {
                                    countP++;
                                    valueP = valueP + printProd.Mini;
                                    priceP = priceP + Tools.ConvToDecimal3(printProd.Ref[3]);
                                }
                            }
                            string finalPrice = priceP.ToString();
                            // Columns 3 to 7 hold company, affaire, count, summed Mini and summed
                            // Ref[3]; the row then advances and the column returns to 3.
                            xlDoc.Write2(row, col, countP.ToString());
                            col++;
                            xlDoc.Write2(row, col, valueP.ToString());
                            col++;
                            xlDoc.Write2(row, col, finalPrice);

                            col = 3;
                            row++;
                        }
                    }
                    else
                    {
                        int countG = 0;
                        decimal valueG = 0;
                        decimal priceG = 0;

                        xlDoc.Write2(row, col, client2.ToString());
                        col++;

                        xlDoc.Write2(row, col, lstAffaire[0].ToString());
                        col++;

                        string strQueryId;
                        // Every product of the family is taken here; each returned reference has
                        // to resolve to a product, since printProd is used without a null test.
                        strQueryId = "SELECT Reference FROM t_produits WHERE Famille = '" + SqlValue(client2) + "'";

                        List<object> lstCount;
                        lstCount = m_GSM.ExecuteReader(strQueryId);

                        foreach(object idProduct in lstCount)
                        {
                            countG++;
                            CProduct printProd = m_GSM.GetProductByReference(idProduct.ToString());
                            valueG = valueG + printProd.Mini;
                            priceG = priceG + Tools.ConvToDecimal3(printProd.Ref[3]);
                        }

                        string finalPrice = priceG.ToString();
                        xlDoc.Write2(row, col, countG.ToString());
                        col++;
                        xlDoc.Write2(row, col, valueG.ToString());
                        col++;
                        xlDoc.Write2(row, col, finalPrice);

                        col = 3;
                        row++;
                    }
                }
            }

            xlDoc.CloseExcelDocument(false);
            m_GSM.Close();
            Tools.Launcher(xlDoc.m_FileName, true);

            return 0;
        }

        /// <summary>
        /// Adds to the input counters every journal row whose type contains Entree, for a client
        /// containing the text, dated within the inclusive range. The #...# marks are date literals
        /// in the query's SQL dialect, written with the current culture's short-date pattern. Rows
        /// whose Project is none of the four pallet names are ignored, and totals keep growing
        /// across calls until Reset.
        /// </summary>
        public void Entree(LibGSM m_GSM, DateTime dateDebut, DateTime dateFin, string Client)
        {
            string strQueryEntree;
            strQueryEntree = "SELECT ID from t_journal " +
                "WHERE(type like '%Entree%') AND(client like '%" + SqlValue(Client) + "%') AND(Dates >= #" + dateDebut.ToShortDateString() + "#) AND (Dates <= #" + dateFin.ToShortDateString() + "#)";

            List<object> lstInput;
            lstInput = m_GSM.ExecuteReader(strQueryEntree);

            foreach (object logbook in lstInput)
            {
                CLogbook getLogbook = new CLogbook();
                // Each ID comes from the query above and is fetched without a null test, so every
                // one has to resolve to a journal row.
                getLogbook = m_GSM.GetLogbookById(Tools.ConvToInt(logbook));

                // Project has to equal one of the four names exactly, including case and spacing;
                // 100/120 and 80/120 of one sign add to the same counter and total.
                switch (getLogbook.Project)
                {
                    case "Palette 100/120 POSITIF":
                        nbPalInputPositif++;
                        totalPoidsPalPosiInput += Tools.ConvToDecimal3(getLogbook.Ref5);
                        break;
                    case "Palette 100/120 NEGATIF":
                        nbPalInputNegatif++;
                        totalPoidsPalNegaInput += Tools.ConvToDecimal3(getLogbook.Ref5);
                        break;
                    case "Palette 80/120 POSITIF":
                        nbPalInputPositif++;
                        totalPoidsPalPosiInput += Tools.ConvToDecimal3(getLogbook.Ref5);
                        break;
                    case "Palette 80/120 NEGATIF":
                        nbPalInputNegatif++;
                        totalPoidsPalNegaInput += Tools.ConvToDecimal3(getLogbook.Ref5);
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Mirror of Entree for rows whose type contains Sortie, adding into the output counters;
        /// StatFacturation calls it after Entree and reads the counters straight away.
        /// </summary>
        public void Sortie(LibGSM m_GSM, DateTime dateDebut, DateTime dateFin, string Client)
        {
            string strQuerySortie;
            strQuerySortie = "SELECT ID from t_journal WHERE(type like '%Sortie%') AND(client like '%" + SqlValue(Client) + "%') AND(Dates >= #" + dateDebut.ToShortDateString() + "#) AND (Dates <= #" + dateFin.ToShortDateString() + "#)";

            List<object> lstOutput;
            lstOutput = m_GSM.ExecuteReader(strQuerySortie);

            foreach (object logbook in lstOutput)
            {
                CLogbook getlogbook = new CLogbook();
                getlogbook = m_GSM.GetLogbookById(Tools.ConvToInt(logbook));

                switch(getlogbook.Project)
                {
                    case "Palette 100/120 POSITIF":
                        nbPalOutputPositif++;
                        totalPoidsPalPosiOutput += Tools.ConvToDecimal3(getlogbook.Ref5);
                        break;
                    case "Palette 100/120 NEGATIF":
                        nbPalOutputNegatif++;
                        totalPoidsPalNegaOutput += Tools.ConvToDecimal3(getlogbook.Ref5);
                        break;
                    case "Palette 80/120 POSITIF":
                        nbPalOutputPositif++;
                        totalPoidsPalPosiOutput += Tools.ConvToDecimal3(getlogbook.Ref5);
                        break;
                    case "Palette 80/120 NEGATIF":
                        nbPalOutputNegatif++;
                        totalPoidsPalNegaOutput += Tools.ConvToDecimal3(getlogbook.Ref5);
                        break;
                    default:
                        break;
                }
            }
        }

        // Pour la Facture ANALYSE 2


        public bool CheckIfProductIsOut(LibGSM m_GSM, string reference)
        {
            // Returns true only when the reference has at least one row typed exactly Entree and
            // one typed exactly Sortie in t_journal, for any client; a reference with exits only
            // returns false.
            bool isOut = false;

            string strQueryEntree;
            strQueryEntree = "SELECT * FROM t_journal WHERE Reference = '" + SqlValue(reference) + "' AND Type = 'Entree'";

            string strQuerySortie;
            strQuerySortie = "SELECT * FROM t_journal WHERE Reference = '" + SqlValue(reference) + "' AND Type = 'Sortie'";

            List<object> lstEntree;
            lstEntree = m_GSM.ExecuteReader(strQueryEntree);

            List<object> lstSortie;
            lstSortie = m_GSM.ExecuteReader(strQuerySortie);

            if(lstEntree.Count > 0 && lstSortie.Count > 0)
            {
                return true;
            }
            return isOut;
        }

        /// <summary>
        /// Puts each product reference whose Famille contains the client into one of two list
        /// pairs. References with both an entry and an exit go with their first client exit ID, the
        /// others with their first client entry ID. The lists are only appended to, so a second
        /// call without Reset adds every reference again.
        /// </summary>
        public void GetIdForFacture(LibGSM m_GSM, string Client)
        {
            string strGetRef;
            strGetRef = "SELECT DISTINCT Reference FROM t_produits WHERE Famille LIKE '%" + SqlValue(Client) + "%'";

            List<object> lstOut;
            lstOut = m_GSM.ExecuteReader(strGetRef);
            foreach (object reference in lstOut)
            {
                // This test ignores the client, while the ID lookups below filter on it; when a
                // lookup finds no row the reference is skipped.
                bool isOut = CheckIfProductIsOut(m_GSM, reference.ToString());

                if (isOut == true)
                {
                    string strGetOutput;
                    strGetOutput = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(reference) + "' AND Type = 'Sortie' AND Client LIKE '%" + SqlValue(Client) + "%'";

                    List<object> lstOuta;
                    lstOuta = m_GSM.ExecuteReader(strGetOutput);

                    if (lstOuta.Count == 0)
                        continue;

                    int ID = Tools.ConvToInt(lstOuta[0]);
                    m_lstIDInputOutput.Add(ID);
                    m_lstRefInputOutput.Add(reference.ToString());
                }
                else
                {
                    string strGetOutput;
                    strGetOutput = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(reference) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";

                    List<object> lstOuta;
                    lstOuta = m_GSM.ExecuteReader(strGetOutput);

                    if (lstOuta.Count == 0)
                        continue;

                    int ID = Tools.ConvToInt(lstOuta[0]);
                    m_lstID.Add(ID);
                    m_lstRef.Add(reference.ToString());
                }
            }
        }

        /// <summary>
        /// For each entry ID from GetIdForFacture, adds the days the pallet spent stored within the
        /// period, counting both ends. An entry before dateDebut counts the whole period; otherwise
        /// counting starts on its own date. Example: period from the 1st to the 31st, an entry on
        /// the 10th gives (31-10)+1 = 22, an entry last month gives 31. An entry two days after
        /// dateFin gives -2+1 = -1.
        /// </summary>
        public void AnalyseLstRef(LibGSM m_GSM, DateTime dateDebut, DateTime dateFin)
        {
            foreach (int id in m_lstID)
            {
                CLogbook realProduct = m_GSM.GetLogbookById(id);

                int nbJour = 0;
                

                DateTime dateProduct = Tools.DateSQLToSharpFrench(realProduct.Dates);

                TimeSpan ts = new TimeSpan();

                if (dateProduct < dateDebut)
                {
                    ts = dateFin - dateDebut;

                    nbJour += ts.Days;
                    nbJour++;
                }
                else
                {
                    ts = dateFin - dateProduct;
                    nbJour = ts.Days;
                    nbJour++;
                }
                
                
                // Each of the four project names adds Ref5 to its size total and its sign total,
                // one pallet to its sign count, its days to the size's day total and Ref5 times
                // days to the weighted total; any other name changes nothing.
                switch (realProduct.Project)
                {
                    case "Palette 100/120 POSITIF":
                        poidsTotalPal100120P += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputP += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalP++;
                        totalJourPal100120P += nbJour;
                        nbJourPal100120P += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    case "Palette 100/120 NEGATIF":
                        poidsTotalPal100120N += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputN += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalN++;
                        totalJourPal100120N += nbJour;
                        nbJourPal100120N += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    case "Palette 80/120 POSITIF":
                        poidsTotalPal80120P += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputP += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalP++;
                        totalJourPal80120P += nbJour;
                        nbJourPal80120P += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    case "Palette 80/120 NEGATIF":
                        poidsTotalPal80120N += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputN += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalN++;
                        totalJourPal80120N += nbJour;
                        nbJourPal80120N += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// For each exit ID from GetIdForFacture, finds the first entry row with the same reference
        /// for a client containing the exit's client, then adds the exit's days in the period to
        /// the same fields AnalyseLstRef fills. That entry row has to exist, since the first
        /// element is read without a count check.
        /// </summary>
        public void AnalyseLstRefInputOutput(LibGSM m_GSM, string Client, DateTime dateDebut, DateTime dateFin)
        {
            foreach (int id in m_lstIDInputOutput)
            {
                CLogbook realProduct = m_GSM.GetLogbookById(Tools.ConvToInt(id));

                string strGetEntree;
                strGetEntree = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(realProduct.Reference) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(realProduct.Client) + "%'";

                List<object> lstEntree;
                lstEntree = m_GSM.ExecuteReader(strGetEntree);

                CLogbook productInput = m_GSM.GetLogbookById(Tools.ConvToInt(lstEntree[0]));

                int nbJour = 0;

                DateTime dateProductOut = Tools.DateSQLToSharpFrench(realProduct.Dates);
                DateTime dateProductIn = Tools.DateSQLToSharpFrench(productInput.Dates);

                TimeSpan ts = new TimeSpan();

                // The branches run in order: an exit on dateDebut counts 1, an exit after dateFin
                // counts from the entry to dateFin inclusive, and an exit strictly inside the
                // period counts from dateDebut to the exit inclusive. An exit before dateDebut, or
                // on a dateFin later than dateDebut, keeps 0. Example: period from the 1st, exit
                // on the 12th gives (12-1)+1 = 12.
                if (dateProductOut == dateDebut)
                    nbJour = 1;

                if (dateProductOut > dateDebut && dateProductOut > dateFin)
                {
                    ts = dateFin - dateProductIn;
                    nbJour = ts.Days;
                    nbJour++;
                }

                if (dateProductOut > dateDebut && dateProductOut < dateFin)
                {
                    nbJour = (dateProductOut - dateDebut).Days;
                    nbJour++;
                }
                
                // Category and Ref5 come from the exit row, not from the entry; there is no
                // default case, so other project names are skipped.
                switch (realProduct.Project)
                {
                    case "Palette 100/120 POSITIF":
                        poidsTotalPal100120P += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputP += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalP++;
                        totalJourPal100120P += nbJour;
                        nbJourPal100120P += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    case "Palette 100/120 NEGATIF":
                        poidsTotalPal100120N += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputN += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalN++;
                        totalJourPal100120N += nbJour;
                        nbJourPal100120N += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    case "Palette 80/120 POSITIF":
                        poidsTotalPal80120P += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputP += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalP++;
                        totalJourPal80120P += nbJour;
                        nbJourPal80120P += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                    case "Palette 80/120 NEGATIF":
                        poidsTotalPal80120N += Tools.ConvToDecimal3(realProduct.Ref5);
                        poidsTotalPalInputN += Tools.ConvToDecimal3(realProduct.Ref5);
                        totalPalN++;
                        totalJourPal80120N += nbJour;
                        nbJourPal80120N += Tools.ConvToDecimal3(realProduct.Ref5) * nbJour;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the price placeholders from fields of the contact, each changed from a decimal
        /// point to a decimal comma first. Ville, Nom, Pays and Prenom feed the four pallet
        /// categories, Tel2, Poste, Tel1 and Mail the tonne and per-pallet prices, and Fax the
        /// insurance price unchanged. The contact and each of these strings have to be non-null,
        /// since Contains is called on them.
        /// </summary>
        public void ReplacePrix(CExcelDoc doc, CContactGSM cont)
        {
            // The conversion writes back into the contact, so its fields keep the comma after the
            // call.
            if (cont.Ville.Contains('.'))
                cont.Ville = cont.Ville.Replace('.', ',');

            doc.Replace("§PRIX100/120N§", cont.Ville, true);

            if (cont.Nom.Contains('.'))
                cont.Nom = cont.Nom.Replace('.', ',');

            doc.Replace("§PRIX100/120P§", cont.Nom, true);

            if (cont.Pays.Contains('.'))
                cont.Pays = cont.Pays.Replace('.', ',');

            doc.Replace("§PRIX80/120N§", cont.Pays, true);

            if (cont.Prenom.Contains('.'))
                cont.Prenom = cont.Prenom.Replace('.', ',');

            doc.Replace("§PRIX80/120P§", cont.Prenom, true);

            if (cont.Tel2.Contains('.'))
                cont.Tel2 = cont.Tel2.Replace('.', ',');

            doc.Replace("§PRIXTONNE§", cont.Tel2, true);

            if (cont.Poste.Contains('.'))
                cont.Poste = cont.Poste.Replace('.', ',');

            doc.Replace("§PRIXPALNEGA§", cont.Poste, true);

            if (cont.Tel1.Contains('.'))
                cont.Tel1 = cont.Tel1.Replace('.', ',');

            doc.Replace("§PRIXPALPOSI§", cont.Tel1, true);

            if (cont.Mail.Contains('.'))
                cont.Mail = cont.Mail.Replace('.', ',');

            doc.Replace("§PRIXTONNENEGATIF§", cont.Mail, true);

            // The positive per-tonne price is always written as 0.
            doc.Replace("§PRIXTONNEPOSITIF§", "0", true);

            doc.Replace("§PRIXASSURANCE§", cont.Fax, true);
        }

        /// <summary>
        /// Builds the billing workbook for one client and period. ANALYSE fills the storage-day
        /// totals before the workbook opens, and Entree and Sortie each fill their counters just
        /// before the placeholders that show them. Reset clears the accumulators at the end so the
        /// next call starts from zero.
        /// </summary>
        public int StatFacturation(LibGSM m_GSM, string client, DateTime dateDebut, DateTime dateFin)
        {
            int retour = 0;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            string strQuery;
            strQuery = "SELECT ID FROM t_clients WHERE Societe LIKE '%" + SqlValue(client) + "%'";

            List<object> lstClient;
            lstClient = m_GSM.ExecuteReader(strQuery);
            int idClient = 0;
            if (lstClient.Count != 0)
                idClient = Tools.ConvToInt(lstClient[0]);

            string famille = client;
            // cont starts as an empty contact, so ReplacePrix has an object when no client row is
            // found; otherwise it takes whatever GetContactByTableAndId returns.
            CContactGSM cont = new CContactGSM();

            if (idClient != 0)
            {
                
                cont = m_GSM.GetContactByTableAndId("t_clients", idClient);
                if (cont != null)
                    famille = cont.Societe;
            }


            // Analyse
            
            ANALYSE(m_GSM, dateDebut, dateFin, client);

            // Own counter and template, so billing files are numbered apart from the stock
            // reports.
            ExpeRecepPrintClass.m_CounterFile = m_ModelFacturationCF + ".txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);

            if (nb == 0)
                nb = 1;
            string filename = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelFacturationCF + "_" + famille + "_" + nb.ToString("00000");

            CExcelDoc xlDoc = new CExcelDoc();
            retour = xlDoc.StartExcelDocument2(m_ModelFacturation, filename);
            xlDoc.ShowDocument(true);

            xlDoc.Replace("§CLIENT§", famille, true);
            xlDoc.Replace("§DATEDEBUT§", dateDebut.ToShortDateString(), true);
            xlDoc.Replace("§DATEFIN§", dateFin.ToShortDateString(), true);

            // ReplacePrix changes cont's fields in place; cont is not read again afterwards.
            ReplacePrix(xlDoc, cont);

            // Entree and Sortie get the typed client text, not the resolved name, and match it as
            // a substring.
            Entree(m_GSM, dateDebut, dateFin, client);

            xlDoc.Replace("§NBPALINPUTNEGATIF§", nbPalInputNegatif.ToString(), true);
            xlDoc.Replace("§NBPALINPUTPOSITIF§", nbPalInputPositif.ToString(), true);
            xlDoc.Replace("§TOTALPOIDSPALNEGAINPUT§", totalPoidsPalNegaInput.ToString(), true);
            xlDoc.Replace("§TOTALPOIDSPALPOSIINPUT§", totalPoidsPalPosiInput.ToString(), true);

            Sortie(m_GSM, dateDebut, dateFin, client);

            xlDoc.Replace("§NBPALOUTPUTNEGATIF§", nbPalOutputNegatif.ToString(), true);
            xlDoc.Replace("§NBPALOUTPUTPOSITIF§", nbPalOutputPositif.ToString(), true);
            xlDoc.Replace("§TOTALPOIDSPALNEGAOUTPUT§", totalPoidsPalNegaOutput.ToString(), true);
            xlDoc.Replace("§TOTALPOIDSPALPOSIOUTPUT§", totalPoidsPalPosiOutput.ToString(), true);

            // The "-1" placeholders get the storage-day totals ANALYSE computed before the
            // workbook was opened.
            xlDoc.Replace("§N100/120-1§", NbrJourStockage100120N.ToString(), true);
            xlDoc.Replace("§P100/120-1§", NbrJourStockage100120P.ToString(), true);

            xlDoc.Replace("§N80/120-1§", NbrJourStockage80120N.ToString(), true);
            xlDoc.Replace("§P80/120-1§", NbrJourStockage80120P.ToString(), true);

            TimeSpan ts = dateFin - dateDebut;
            int nbrJour = ts.Days;
            nbrJour++;

            // The "-2" placeholders and the four below read fields filled only by AnalyseLstRef
            // and AnalyseLstRefInputOutput, which this method does not call; they show what
            // earlier calls left since the last Reset, or 0.
            xlDoc.Replace("§N100/120-2§", nbJourPal100120N.ToString(), true);
            xlDoc.Replace("§P100/120-2§", nbJourPal100120P.ToString(), true);

            xlDoc.Replace("§N80/120-2§", nbJourPal80120N.ToString(), true);
            xlDoc.Replace("§P80/120-2§", nbJourPal80120P.ToString(), true);

            xlDoc.Replace("§NBRPALNEGATIFINPUT§", totalPalN.ToString(), true);
            xlDoc.Replace("§NBRPALPOSIINPUT§", totalPalP.ToString(), true);
            xlDoc.Replace("§TOTALPOIDSPALNEGAINPUT§", poidsTotalPalInputN.ToString(), true);
            xlDoc.Replace("§TOTALPOIDSPALPOSIINPUT§", poidsTotalPalInputP.ToString(), true);
            
            xlDoc.CloseExcelDocument(false);

            m_GSM.Close();
            Tools.Launcher(xlDoc.m_FileName, true);

            // Reset runs only once the workbook is saved and launched; an exception before it
            // leaves the accumulated values for the next call.
            Reset();
            m_GSM.Close();
            return 0;
        }

        /// <summary>
        /// For each product reference whose Famille contains the client text, finds the storage
        /// days within the period and adds them, with one pallet and the entry's Ref5, to the
        /// per-category fields. References with both an entry and an exit use the exit date, the
        /// others only the entry date. It ends with two message boxes that block until closed.
        /// </summary>
        public void ANALYSE(LibGSM m_GSM, DateTime dateDebut, DateTime dateFin, string Client)
        {
            string GetRef;
            GetRef = "SELECT Reference FROM t_produits WHERE Famille LIKE '%" + SqlValue(Client) + "%'";

            List<object> lstProduct;
            lstProduct = m_GSM.ExecuteReader(GetRef);

            // The field now holds this same list object, and the loop below walks it.
            m_lstReference = lstProduct;

            foreach (object lstReference in lstProduct)
            {
                bool dateUnique = false;
                int nbJour = 0;

                // When this is true, both an exit and an entry exist for this reference and client
                // under the same filters as the queries below, so the first element of each list
                // is present.
                bool isOut = CHECKIFREFISOUT(m_GSM, lstReference.ToString(), Client);

                if (isOut)
                {

                    string strGetProductOut;
                    strGetProductOut = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(lstReference) + "' AND Type = 'Sortie' AND Client LIKE '%" + SqlValue(Client) + "%'";

                    List<object> lstProductOut;
                    lstProductOut = m_GSM.ExecuteReader(strGetProductOut);

                    CLogbook dataOut = m_GSM.GetLogbookById(Tools.ConvToInt(lstProductOut[0]));

                    DateTime dateProductOut = Tools.DateSQLToSharpFrench(dataOut.Dates);

                    // Get Ref IN
                    string strGetProductIn;
                    strGetProductIn = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(lstReference) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";

                    List<object> lstProductIn;
                    lstProductIn = m_GSM.ExecuteReader(strGetProductIn);

                    CLogbook dataIn = m_GSM.GetLogbookById(Tools.ConvToInt(lstProductIn[0]));

                    DateTime dateProductIn = Tools.DateSQLToSharpFrench(dataIn.Dates);

                    // Verify Dates si elle est dans l'interval //

                    if(dateProductOut < dateDebut)
                    {
                        // An exit before the period counts no days, though the pallet is still
                        // counted below.
                        nbJour = 0;
                    }

                    if (dateProductOut > dateFin)
                    {
                        // An exit after dateFin counts from the later of the entry date and
                        // dateDebut to dateFin, inclusive. Example: period from the 1st to the
                        // 30th gives (30-1)+1 = 30 for an entry last month and (30-10)+1 = 21 for
                        // an entry on the 10th.
                        nbJour = (dateFin - (dateProductIn < dateDebut ? dateDebut : dateProductIn)).Days;
                        nbJour++;
                    }

                    if (dateProductOut >= dateDebut && dateProductOut <= dateFin)
                    {
                        // An exit inside the period, both bounds included, counts from dateDebut
                        // to the exit whatever the entry date; an exit on the 10th with a period
                        // from the 1st gives 10.
                        nbJour = (dateProductOut - dateDebut).Days;
                        nbJour++;
                    }

                    // The category and Ref5 come from the entry row.
                    switch(dataIn.Project)
                    {
                        case "Palette 100/120 POSITIF":
                            nbPal100120P ++;
                            NbrJourStockage100120P += nbJour;
                            totalPoids100120P += Tools.ConvToDecimal3(dataIn.Ref5);
                            break;
                        case "Palette 100/120 NEGATIF":
                            nbPal100120N++;
                            NbrJourStockage100120N += nbJour;
                            totalPoids100120N += Tools.ConvToDecimal3(dataIn.Ref5);
                            break;
                        case "Palette 80/120 POSITIF":
                            nbPal80120P++;
                            NbrJourStockage80120P += nbJour;
                            totalPoids80120P += Tools.ConvToDecimal3(dataIn.Ref5);
                            break;
                        case "Palette 80/120 NEGATIF":
                            nbPal80120N++;
                            NbrJourStockage80120N += nbJour;
                            totalPoids80120N += Tools.ConvToDecimal3(dataIn.Ref5);
                            break;
                        default:
                            break;
                    }

                }

                else
                {
                    string strGetProductIn;
                    strGetProductIn = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(lstReference) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";

                    List<object> lstProductIn;
                    lstProductIn = m_GSM.ExecuteReader(strGetProductIn);

                    // A reference with no client entry is skipped without being counted.
                    if (lstProductIn.Count == 0)
                        continue;

                    CLogbook dataIn = m_GSM.GetLogbookById(Tools.ConvToInt(lstProductIn[0]));

                    DateTime dateProductIn = Tools.DateSQLToSharpFrench(dataIn.Dates);

                    // An entry inside the period counts to dateFin inclusive, e.g. an entry on the
                    // 25th with dateFin the 30th gives 6, and an entry before the period counts
                    // the whole period. An entry after dateFin sets dateUnique, so that pallet is
                    // not counted at all.
                    if (dateProductIn >= dateDebut && dateProductIn <= dateFin)
                    {
                        nbJour = (dateFin - dateProductIn).Days;
                        nbJour++;
                    }

                    else if(dateProductIn < dateDebut)
                    {
                        TimeSpan diff = dateFin - dateDebut;
                        nbJour = diff.Days;
                        nbJour++;
                    }
                    else if (dateProductIn > dateFin)
                    {
                        dateUnique = true;
                        nbJour = 0;
                    }

                    if (!dateUnique)
                    {
                        switch (dataIn.Project)
                        {
                            case "Palette 100/120 POSITIF":
                                nbPal100120P++;
                                NbrJourStockage100120P += nbJour;
                                totalPoids100120P += Tools.ConvToDecimal3(dataIn.Ref5);
                                break;
                            case "Palette 100/120 NEGATIF":
                                nbPal100120N++;
                                NbrJourStockage100120N += nbJour;
                                totalPoids100120N += Tools.ConvToDecimal3(dataIn.Ref5);
                                break;
                            case "Palette 80/120 POSITIF":
                                nbPal80120P++;
                                NbrJourStockage80120P += nbJour;
                                totalPoids80120P += Tools.ConvToDecimal3(dataIn.Ref5);
                                break;
                            case "Palette 80/120 NEGATIF":
                                nbPal80120N++;
                                NbrJourStockage80120N += nbJour;
                                totalPoids80120N += Tools.ConvToDecimal3(dataIn.Ref5);
                                break;
                        }
                    }
                }
            }

            // Only the two negative categories are shown, as day total and Ref5 total; processing
            // waits on each box.
            MessageBox.Show("Total palettes 100/120 negatif : "+ NbrJourStockage100120N.ToString() + " total poids : " + totalPoids100120N.ToString());
            MessageBox.Show("Total palettes 80/120 negatif : " + NbrJourStockage80120N.ToString() + " total poids : " + totalPoids80120N.ToString());
        }

        /// <summary>
        /// Client-filtered form of CheckIfProductIsOut: true when the reference has at least one
        /// Entree and one Sortie row for a client containing the text. ANALYSE runs the same two
        /// queries again and reads their first rows.
        /// </summary>
        public bool CHECKIFREFISOUT(LibGSM m_GSM, string reference, string Client)
        {
            bool isOut = false;

            string strQueryEntree;
            strQueryEntree = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(reference) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";

            string strQuerySortie;
            strQuerySortie = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(reference) + "' AND Type = 'Sortie' AND Client LIKE '%" + SqlValue(Client) + "%'";

            List<object> lstEntree;
            lstEntree = m_GSM.ExecuteReader(strQueryEntree);

            List<object> lstSortie;
            lstSortie = m_GSM.ExecuteReader(strQuerySortie);

            if (lstEntree.Count > 0 && lstSortie.Count > 0)
                isOut = true;

            return isOut;
        }

        // Analse par produit
        public void SetRowAndCol(int row, int col)
        {
            // Moves the shared cursor to the first cell of the next section; the section writers
            // start from it and advance it column by column.
            m_Row = row;
            m_Col = col;
        }

        /// <summary>
        /// Builds the per-product billing workbook. It resolves the client, names the file from its
        /// own counter, and fills the header, period and price placeholders. It then hands the open
        /// workbook to ANALYSE_PRODUCTS, saves and launches it, and calls Reset.
        /// </summary>
        public void STATS_PER_PRODUCTS(LibGSM m_GSM, string Client, DateTime dateDebut, DateTime dateFin)
        {
            int retour = 0;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();

            string strQuery;
            strQuery = "SELECT ID FROM t_clients WHERE Societe LIKE '%" + SqlValue(Client) + "%'";

            List<object> lstClient;
            lstClient = m_GSM.ExecuteReader(strQuery);
            int idClient = 0;
            if (lstClient.Count != 0)
                idClient = Tools.ConvToInt(lstClient[0]);

            // The resolved name, not the typed text, is passed to ANALYSE_PRODUCTS, so every
            // product section matches on the company name.
            string famille = Client;
            CContactGSM cont = new CContactGSM();

            if (idClient != 0)
            {

                cont = m_GSM.GetContactByTableAndId("t_clients", idClient);
                if (cont != null)
                    famille = cont.Societe;
            }

            ExpeRecepPrintClass.m_CounterFile = m_ModelFacturationCFProducts + ".txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);

            if (nb == 0)
                nb = 1;
            string filename = Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelFacturationCFProducts + "_" + famille + "_" + nb.ToString("00000");

            CExcelDoc xlDoc = new CExcelDoc();
            retour = xlDoc.StartExcelDocument2(m_ModelFacturationProducts, filename);
            xlDoc.ShowDocument(true);
            xlDoc.Replace("§CLIENT§", famille, true);
            xlDoc.Replace("§DATEDEBUT§", dateDebut.ToShortDateString(), true);
            xlDoc.Replace("§DATEFIN§", dateFin.ToShortDateString(), true);

            TimeSpan ts = dateFin - dateDebut;
            // nbJourFacture has to be set before ANALYSE_PRODUCTS, because CALCUL multiplies by
            // it; the count includes both ends, so the 1st to the 31st gives 30+1 = 31.
            nbJourFacture = ts.Days;
            nbJourFacture++;

            xlDoc.Replace("§NBJOURFACT§", nbJourFacture.ToString(), true);

            ReplacePrix(xlDoc, cont);

            // ANALYSE //
            ANALYSE_PRODUCTS(m_GSM, famille, dateDebut, dateFin, xlDoc);

            xlDoc.CloseExcelDocument(false);

            m_GSM.Close();
            Tools.Launcher(xlDoc.m_FileName, true);

            Reset();
            m_GSM.Close();
        }

        /// <summary>
        /// Keeps, in input order, each designation that has a client product with Quantite above 0,
        /// or at least one entry, or at least one exit in the period; a designation with none of
        /// the three is dropped. A null query result counts as empty.
        /// </summary>
        private List<string> GetFinalLstProduct(LibGSM m_GSM, List<object> lst, string Client, DateTime dateDebut, DateTime dateFin)
        {
            List<string> normalLst = new List<string>();
            List<string> resultLst = new List<string>();

            foreach (object designation in lst)
                normalLst.Add(designation.ToString());

            foreach (string designation in normalLst)
            {
                bool inStock = true;
                bool hasInputs = true;
                bool hasOutputs = true;

                string strQuery;
                strQuery = "SELECT ID FROM t_produits WHERE Designation = '" + SqlValue(designation) + "' AND Famille LIKE '%" + SqlValue(Client) + "%' AND Quantite > 0";

                List<object> lstReference;
                lstReference = m_GSM.ExecuteReader(strQuery);

                if (lstReference == null || lstReference.Count == 0)
                    inStock = false;
                else
                    inStock = true;

                // Entree //
                string strQueryEntree;
                strQueryEntree = "SELECT ID FROM t_journal WHERE Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%' AND Designation = '" + SqlValue(designation) + "'";
                // Both bounds go through FORMAT with a dd/mm/yyyy pattern on the culture's
                // short-date text and are inclusive; unlike ENTREE and SORTIE the end is not
                // pushed by a day here.
                strQueryEntree += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + dateFin.ToShortDateString() + "','dd/mm/yyyy'))";

                List<object> lstEntree;
                lstEntree = m_GSM.ExecuteReader(strQueryEntree);

                if(lstEntree == null || lstEntree.Count == 0)
                    hasInputs = false;
                else
                    hasInputs = true;

                // Sortie //
                string strQuerySortie;
                strQuerySortie = "SELECT ID FROM t_journal WHERE Type = 'Sortie' AND Client LIKE '%" + SqlValue(Client) + "%' AND Designation = '" + SqlValue(designation) + "'";
                strQuerySortie += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + dateFin.ToShortDateString() + "','dd/mm/yyyy'))";

                List<object> lstSortie;
                lstSortie = m_GSM.ExecuteReader(strQuerySortie);

                if (lstSortie == null || lstSortie.Count == 0)
                    hasOutputs = false;
                else
                    hasOutputs = true;

                if (!inStock && !hasInputs && !hasOutputs)
                {

                }
                else
                    resultLst.Add(designation);                

            }

            return resultLst;
        }

        /// <summary>
        /// Lays out the per-product sheet, one column per designation from GetFinalLstProduct, in
        /// the same order in every section from column 3. Rows 8 and 9 hold label and affaire, rows
        /// 10 to 13 stock, 14 to 16 entries, 17 to 19 exits, and 20 and 21 day totals.
        /// </summary>
        public void ANALYSE_PRODUCTS(LibGSM m_GSM, string Client, DateTime dateDebut, DateTime dateFin, CExcelDoc xlDoc)
        {
            
            string strQueryDesignation;
            // Candidates come from the client's journal rows, so a designation with stock but no
            // journal row never appears.
            strQueryDesignation = "SELECT DISTINCT Designation FROM t_journal WHERE Client LIKE '%" + SqlValue(Client) + "%'";

            List<object> lstDesignation;
            lstDesignation = m_GSM.ExecuteReader(strQueryDesignation);

            List<string> finalLstProduct = GetFinalLstProduct(m_GSM, lstDesignation, Client, dateDebut, dateFin);

            // The header loop uses the cursor as it stands: row 8 and column 3 on a new instance,
            // with no SetRowAndCol before it.
            foreach (string designation in finalLstProduct)
                PRODUIT_TYPE_PAL(xlDoc, designation, Client, m_GSM);

            // Each later section starts back at column 3 on its own first row, so its columns line
            // up with the headers above.
            SetRowAndCol(10, 3);
            STOCK(m_GSM, Client, dateDebut, dateFin, xlDoc, finalLstProduct);

            SetRowAndCol(14, 3);
            foreach(string designation in finalLstProduct)
                ENTREE(m_GSM, designation, Client, dateDebut, dateFin, xlDoc);

            SetRowAndCol(17, 3);
            foreach (string designation in finalLstProduct)
                SORTIE(m_GSM, designation, Client, dateDebut, dateFin, xlDoc);

            SetRowAndCol(20, 3);
            CALCUL(m_GSM, Client, dateDebut, dateFin, xlDoc, finalLstProduct);
        }

        /// <summary>
        /// Writes a designation's label with its supplier on the cursor row and its affaire on the
        /// row below, then moves one column right and back to row 8. The affaire lookup has to
        /// return a value, since ToString is called on the result.
        /// </summary>
        public void PRODUIT_TYPE_PAL(CExcelDoc xlDoc, string designation, string Client, LibGSM m_GSM)
        {
            string strQueryFournisseur;
            // The supplier is matched with Famille equal to the name, while the affaire query
            // below uses a substring match on Client; a null supplier shows as empty parentheses.
            strQueryFournisseur = "SELECT Fournisseur FROM t_journal WHERE Designation = '" + SqlValue(designation) + "' AND Famille = '" + SqlValue(Client) + "'";

            object fournisseur = m_GSM.GetValue(strQueryFournisseur, true);

            if (fournisseur == null)
                fournisseur = "";

            xlDoc.Write(m_Row, m_Col, designation.ToString() + " (" + fournisseur + ")" );
            m_Row++;

            string strQuerytest;
            strQuerytest = "SELECT Affaire FROM t_journal WHERE Client LIKE '%" + SqlValue(Client) + "%' AND Designation = '" + SqlValue(designation) + "'";

            object test = m_GSM.GetValue(strQuerytest, true);

            xlDoc.Write(m_Row, m_Col, test.ToString());
            m_Col++;
            m_Row = 8;
        }

        /// <summary>
        /// Writes, in the cursor column, the number of client entries for the designation in the
        /// period, then the sums of their Mini and their Ref5 on the next two rows, or 0 and 0 when
        /// there are none. It then moves one column right, back at row 14, and adds any designation
        /// with at least one entry to lstDesignationInput.
        /// </summary>
        public void ENTREE(LibGSM m_GSM, string designation, string Client, DateTime dateDebut, DateTime dateFin, CExcelDoc xlDoc)
        {
            TimeSpan newDay = new TimeSpan(1, 0, 0, 0);

            // The end bound is pushed one day forward, so with dateFin on the 30th, rows dated the
            // 31st also pass the <= test.
            dateFin = dateFin + newDay;

            string strQueryEntree;
            strQueryEntree = "SELECT ID FROM t_journal WHERE Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%' AND Designation = '" + SqlValue(designation) + "'";
            strQueryEntree += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + dateFin.ToShortDateString() + "','dd/mm/yyyy'))";

            List<object> lstEntree;
            lstEntree = m_GSM.ExecuteReader(strQueryEntree);

            int nbEntree = lstEntree.Count;

            xlDoc.Write(m_Row, m_Col, nbEntree.ToString());

            if(nbEntree != 0)
            {
                lstDesignationInput.Add(designation);

                decimal nombre = 0;
                decimal poids = 0;

                foreach (object value in lstEntree)
                {
                    CLogbook getLogbook = m_GSM.GetLogbookById(Tools.ConvToInt(value));

                    nombre = nombre + Tools.ConvToDecimal3(getLogbook.Mini);
                    poids = poids + Tools.ConvToDecimal3(getLogbook.Ref5);
                }

                m_Row++;
                xlDoc.Write(m_Row, m_Col, nombre.ToString());
                m_Row++;
                xlDoc.Write(m_Row, m_Col, poids.ToString());
            }

            else
            {
                m_Row++;
                xlDoc.Write(m_Row, m_Col, "0");
                m_Row++;
                xlDoc.Write(m_Row, m_Col, "0");
            }

            m_Row = 14;
            m_Col++;

        }

        /// <summary>
        /// Same layout as ENTREE for exits, rewinding to row 17; here the designation goes into
        /// lstDesignationOutput when it has no exit in the period.
        /// </summary>
        public void SORTIE(LibGSM m_GSM, string designation, string Client, DateTime dateDebut, DateTime dateFin, CExcelDoc xlDoc)
        {
            TimeSpan newDay = new TimeSpan(1, 0, 0, 0);
           
            // The same one-day push as in ENTREE, so the entry and exit sections cover the same
            // dates.
            dateFin = dateFin + newDay;
            
            string strQuerySortie;
            strQuerySortie = "SELECT ID FROM t_journal WHERE Type = 'Sortie' AND Client LIKE '%" + SqlValue(Client) + "%' AND Designation = '" + SqlValue(designation) + "'";
            strQuerySortie += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + dateFin.ToShortDateString() + "','dd/mm/yyyy'))";

            List<object> lstSortie;
            lstSortie = m_GSM.ExecuteReader(strQuerySortie);

            int nbSortie = lstSortie.Count;

            xlDoc.Write(m_Row, m_Col, nbSortie.ToString());

            if (nbSortie != 0)
            {
                decimal nombre = 0;
                decimal poids = 0;

                foreach (object value in lstSortie)
                {
                    CLogbook getLogbook = m_GSM.GetLogbookById(Tools.ConvToInt(value));

                    nombre = nombre + Tools.ConvToDecimal3(getLogbook.Mini);
                    poids = poids + Tools.ConvToDecimal3(getLogbook.Ref5);
                }

                m_Row++;
                xlDoc.Write(m_Row, m_Col, nombre.ToString());
                m_Row++;
                xlDoc.Write(m_Row, m_Col, poids.ToString());
            }
            
            else
            {
                lstDesignationOutput.Add(designation.ToString());
                m_Row++;
                xlDoc.Write(m_Row, m_Col, "0");
                m_Row++;
                xlDoc.Write(m_Row, m_Col, "0");
            }

            m_Row = 17;
            m_Col++;
            
        }

        /// <summary>
        /// For each designation, sums Quantite, Mini and Ref[3] over the client's products with
        /// Quantite above 0 and writes them on rows 10 to 12 of its column. Row 13 gets the last
        /// product's PUA. A designation with no such product gets zeros.
        /// </summary>
        public void STOCK(LibGSM m_GSM, string Client, DateTime dateDebut, DateTime dateFin, CExcelDoc xlDoc, List<string> lstProduct)
        {
            foreach (object designation in lstProduct)
            {
                string strQueryEntree;
                strQueryEntree = "SELECT ID FROM t_produits WHERE Designation = '" + SqlValue(designation) + "' AND Famille LIKE '%" + SqlValue(Client) + "%' AND Quantite > 0";

                List<object> lstEntree;
                lstEntree = m_GSM.ExecuteReader(strQueryEntree);

                decimal nombre = 0;
                decimal mini = 0;
                decimal plein = 0;
                decimal pua = 0;

                foreach (object value in lstEntree)
                {
                    CProduct getLogbook = m_GSM.GetProductById(Tools.ConvToInt(value));

                    nombre = nombre + Tools.ConvToDecimal3(getLogbook.Quantite);
                    mini = mini + Tools.ConvToDecimal3(getLogbook.Mini);
                    plein = plein + Tools.ConvToDecimal3(getLogbook.Ref[3]);
                    pua = Tools.ConvToDecimal3(getLogbook.PUA);
                }

                xlDoc.Write(m_Row, m_Col, nombre.ToString());
                m_Row++;
                xlDoc.Write(m_Row, m_Col, mini.ToString());
                m_Row++;
                xlDoc.Write(m_Row, m_Col, plein.ToString());
                m_Row++;
                xlDoc.Write(m_Row, m_Col, pua.ToString());

                m_Row = 10;
                m_Col++;

            }
        }
        
        // CALCUL 
        private string DateFormat( DateTime date)
        {
            // Wraps a date's short-date text in the same FORMAT(..., 'dd/mm/yyyy') expression the
            // queries build inline.
            return "FORMAT('" + date.ToShortDateString() + "', 'dd/mm/yyyy')";
        }

        private string IntervalDate(DateTime date1, DateTime date2)
        {
            // Builds a Dates range condition from the short-date text of both dates, in the FORMAT
            // form used by the queries.
            string strQueryCount;
            strQueryCount = "(Dates >= FORMAT('" + date1.ToShortDateString() + "', 'dd/mm/yyyy')";
            strQueryCount += " AND (Dates <= FORMAT('" + date2.ToShortDateString() + "', 'dd/mm/yyyy'))";
            return strQueryCount;
        }

        /// <summary>
        /// Computes per designation a total of storage days (nb) and a total of Ref5 times days
        /// (nombre1), written on rows 20 and 21 of its column. Exits in the period count days up to
        /// the exit, and entries in the period without a paired exit count up to dateFin. Other
        /// client entries whose reference still has a product count the full nbJourFacture. With no
        /// entry in the period, each product in stock counts nbJourFacture with its Ref[3].
        /// </summary>
        public void CALCUL(LibGSM m_GSM, string Client, DateTime dateDebut, DateTime dateFin, CExcelDoc xlDoc, List<string> lstProduct)
        {
            // finalDate is dateFin plus one day with the time dropped, and serves as the inclusive
            // upper bound of both period queries.
            DateTime finalDate = dateFin;
            TimeSpan newDays = new TimeSpan(1, 0, 0, 0);
            finalDate = finalDate + newDays;
            finalDate = new DateTime(finalDate.Year, finalDate.Month, finalDate.Day);

            foreach (object designation in lstProduct)
            {
                decimal nb = 0;
                decimal mini = 0;

                decimal nombre1 = 0;

                // Each designation starts again at row 20; only the column moves between
                // designations.
                m_Row = 20;
                string strQueryEntree;
                strQueryEntree = "SELECT ID FROM t_journal WHERE Designation = '" + SqlValue(designation) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";
                strQueryEntree += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + finalDate.ToShortDateString() + "','dd/mm/yyyy'))";

                string strQuerySortie;
                strQuerySortie = "SELECT ID FROM t_journal WHERE Designation = '" + SqlValue(designation) + "' AND Type = 'Sortie' AND Client LIKE '%" + SqlValue(Client) + "%'";
                strQuerySortie += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + finalDate.ToShortDateString() + "','dd/mm/yyyy'))";

                // SI ILY PAS D'ENTREE sur le DateFin on ajoute une journée pour l'entree
                List<object> lstEntree;
                lstEntree = m_GSM.ExecuteReader(strQueryEntree);

                // With no entry up to finalDate, the query runs again with dateFin pushed a day;
                // dateFin is set back afterwards, so the steps below use the original end.
                if(lstEntree.Count == 0)
                {
                    TimeSpan JourAdd = new TimeSpan(1, 0, 0, 0);
                    
                    dateFin = dateFin + JourAdd;

                    strQueryEntree = "SELECT ID FROM t_journal WHERE Designation = '" + SqlValue(designation) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";
                    strQueryEntree += " AND (Dates >= FORMAT('" + dateDebut.ToShortDateString() + "','dd/mm/yyyy')) AND (Dates <= FORMAT('" + dateFin.ToShortDateString() + "','dd/mm/yyyy'))";
                    lstEntree = m_GSM.ExecuteReader(strQueryEntree);

                    dateFin = dateFin - JourAdd;
                }

                List<object> lstSortie;
                lstSortie = m_GSM.ExecuteReader(strQuerySortie);

                // Liste de secour pour les valeurs Entrée mais pas de sortie
                List<object> lstSecour = new List<object>();                

                // Each exit is paired with the first Entree row of its reference for any client,
                // and that entry's ID goes into lstSecour so the entry passes below skip it.
                if(lstSortie.Count > 0)
                {
                    foreach(object product in lstSortie)
                    {
                        //product => ID Sortie
                        CLogbook getLogbook = m_GSM.GetLogbookById(Tools.ConvToInt(product));

                        string strQueryInRef;
                        strQueryInRef = "SELECT ID FROM t_journal WHERE Reference = '" + SqlValue(getLogbook.Reference) + "' AND Type = 'Entree'";
                        object refInRef = m_GSM.GetValue(strQueryInRef, true);
                        lstSecour.Add(refInRef);

                            CLogbook productInSecour = m_GSM.GetLogbookById(Tools.ConvToInt(refInRef));

                            DateTime dateOutSecour = Tools.DateSQLToSharpFrench(getLogbook.Dates);
                            DateTime dateInSecour = Tools.DateSQLToSharpFrench(productInSecour.Dates);

                            DateTime dateOutSecour2 = new DateTime(dateOutSecour.Year, dateOutSecour.Month, dateOutSecour.Day);
                            DateTime dateInSecour2 = new DateTime(dateInSecour.Year, dateInSecour.Month, dateInSecour.Day);
                            DateTime dateDebut2 = new DateTime(dateDebut.Year, dateDebut.Month, dateDebut.Day);

                        TimeSpan jourSecour;

                        int resultSecour = 0;

                        // Days up to the exit, inclusive: an entry on or before dateDebut counts
                        // from dateDebut, a later one from its own date. Example: period from the
                        // 1st, entry on the 5th and exit on the 12th give (12-5)+1 = 8, and an
                        // entry last month gives 12. The later-entry case subtracts full date
                        // values, so a time of day can drop a partial day.
                        if (dateInSecour == dateDebut)
                            resultSecour = (dateOutSecour2 - dateDebut2).Days + 1;
                        else if (dateInSecour < dateDebut)
                        {
                            jourSecour = dateOutSecour2 - dateDebut2;
                            resultSecour = jourSecour.Days;
                            resultSecour++;
                        }
                        else
                        {
                            jourSecour = dateOutSecour - dateInSecour;
                            resultSecour = jourSecour.Days;
                            resultSecour++;
                        }

                        nb +=  resultSecour;
                        // The multiplier is the exit row's Ref5; mini is overwritten each time and
                        // serves only as that multiplier.
                        mini = Tools.ConvToDecimal3(getLogbook.Ref5);
                        nombre1 += mini * resultSecour;
                    }
                }

                if (lstEntree.Count > 0)
                {
                    // Entries in the period not already paired count from the entry to dateFin
                    // without the extra day, e.g. an entry on the 21st with dateFin the 31st gives
                    // 10. They then join lstSecour so the full-period pass below skips them.
                    foreach (object product in lstEntree)
                    {
                        if (lstSecour.Contains(product))
                        {

                        }
                        else
                        {
                            CLogbook productIn = m_GSM.GetLogbookById(Tools.ConvToInt(product));

                            DateTime dateOut = Tools.DateSQLToSharpFrench(productIn.Dates);
                            TimeSpan jourOut = dateFin - dateOut;

                            int result2 = jourOut.Days;

                            nb += result2;
                            mini = Tools.ConvToDecimal3(productIn.Ref5);
                            nombre1 += mini * result2;
                            lstSecour.Add(product);
                        }
                    }

                    // Anomalie a été découvert pour les Entrée sans Sortie
                    string strQueryIDEntree;
                    // This query has no date bound. Every client entry of the designation whose
                    // reference still resolves to a product, and that was not counted above, adds
                    // nbJourFacture days and Ref5 times nbJourFacture.
                    strQueryIDEntree = "SELECT ID FROM t_journal WHERE Designation = '" + SqlValue(designation) + "' AND Type = 'Entree' AND Client LIKE '%" + SqlValue(Client) + "%'";

                    List<object> lstEntreeReference2;
                    lstEntreeReference2 = m_GSM.ExecuteReader(strQueryIDEntree);

                    List<object> lstFilter = new List<object>();

                    foreach (object product in lstEntreeReference2)
                    {
                        CLogbook entreeSecour = m_GSM.GetLogbookById(Tools.ConvToInt(product));
                        CProduct GetEntreeProduct = m_GSM.GetProductByReference(entreeSecour.Reference);

                        if (GetEntreeProduct != null)
                            lstFilter.Add(product);
                    }

                    foreach (object product in lstFilter)
                    {
                        if (lstSecour.Contains(product))
                        {

                        }
                        else
                        {
                            CLogbook productIn = m_GSM.GetLogbookById(Tools.ConvToInt(product));

                            // Example: with nbJourFacture 31 and Ref5 400, nb grows by 31 and
                            // nombre1 by 12400.
                            nb += nbJourFacture;
                            mini = Tools.ConvToDecimal3(productIn.Ref5);
                            nombre1 += mini * nbJourFacture;

                        }
                    }

                    // nb goes on row 20 and nombre1 on row 21 of the designation's column.
                    xlDoc.Write(m_Row, m_Col, nb.ToString());
                    m_Row++;
                    xlDoc.Write(m_Row, m_Col, nombre1.ToString());
                }
                else
                {
                    //***********************
                    // Si aucune entree..
                    // Reperer tous les IDs du produit concernés Designation
                    // Verifier nb jour dans stockage sur la date sélectionnée.
                    //***********************

                    string strGetProductAverage;
                    // Exact Famille match and Quantite above 0. Each such product counts the whole
                    // period with Ref[3] as the multiplier, added to any exit days counted above.
                    strGetProductAverage = "SELECT ID FROM t_produits WHERE Designation = '" + SqlValue(designation) + "' AND Famille = '" + SqlValue(Client) + "' AND Quantite > 0";

                    List<object> lstCount;
                    lstCount = m_GSM.ExecuteReader(strGetProductAverage);

                    if(lstCount.Count > 0)
                    {
                        foreach(object product in lstCount)
                        {
                            CProduct getProduct = m_GSM.GetProductById(Tools.ConvToInt(product));

                            nb += nbJourFacture;
                            mini = Tools.ConvToDecimal3(getProduct.Ref[3]);
                            nombre1 += mini * nbJourFacture;
                        }
                    }

                    xlDoc.Write(m_Row, m_Col, nb.ToString());
                    m_Row++;
                    xlDoc.Write(m_Row, m_Col, nombre1.ToString());
                }

                // The next designation writes one column to the right.
                m_Col++;
            }
        }

        // Reset

        public void Reset()
        {
            // Zeroes the billing accumulators and empties the four ID and reference lists.
            // m_lstReference, the cursor, nbJourFacture, the two designation lists and the per-day
            // fields keep their values.
            m_lstRef.Clear();
            m_lstRefInputOutput.Clear();
            m_lstID.Clear();
            m_lstIDInputOutput.Clear();
            totalJourPal80120N = 0;
            totalJourPal80120P = 0;
            totalJourPal100120N = 0;
            totalJourPal100120P = 0;

            totalPalN = 0;
            totalPalP = 0;

            poidsTotalPal100120N = 0;
            poidsTotalPal100120P = 0;
            poidsTotalPal80120N = 0;
            poidsTotalPal80120P = 0;

            poidsTotalPalInputN = 0;
            poidsTotalPalInputP = 0;

            nbPalInputNegatif = 0;
            nbPalInputPositif = 0;

            totalPoidsPalNegaInput = 0;
            totalPoidsPalPosiInput = 0;

            // Output
            nbPalOutputNegatif = 0;
            nbPalOutputPositif = 0;

            totalPoidsPalNegaOutput = 0;
            totalPoidsPalPosiOutput = 0;

            nbPal100120N = 0;
            nbPal100120P = 0;
            nbPal80120N = 0;
            nbPal80120P = 0;

            totalPoids100120N = 0;
            totalPoids100120P = 0;
            totalPoids80120N = 0;
            totalPoids80120P = 0;

            NbrJourStockage100120N = 0;
            NbrJourStockage100120P = 0;
            NbrJourStockage80120N = 0;
            NbrJourStockage80120P = 0;

            nbJourPal100120N = 0;
            nbJourPal100120P = 0;
            nbJourPal80120N = 0;
            nbJourPal80120P = 0;
        }
    }

}
