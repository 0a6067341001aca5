/*
 * Builds two billing reports for one client over a date range from the logbook (t_journal),
 * product, client and supplier tables: StatsFacturation fills an Excel template with per-product
 * blocks, and StatsEbp writes a semicolon CSV with one priced line per product. Both start from
 * the client's distinct designations, narrowed by GetFinalLstProduct. Excel writes go through the
 * shared cursor m_Row/m_Col: each helper writes one product column, resets the row to its block
 * start and steps right. Entree, Sortie, Stock and Calcul expect an open connection; AnalyseProd
 * and GetInfoProduct open and close it around them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelneRo;
using ZentaLin;
using System.IO;
using System.Windows.Forms;

namespace IxroZa.Other
{
    public class LogbookSynthesis_Calberix
    {
        /// <summary>
        /// Template workbook passed to StartExcelDocument2 as the model for each statistics
        /// document.
        /// </summary>
        public string m_ModelFacturationProducts = "STAT_FACTURATION.xls";
        /// <summary>
        /// Base name shared by the persistent counter file (with ".txt" added) and every generated
        /// document name, so changing it also changes which counter file is incremented.
        /// </summary>
        public string m_ModelFacturationCFProducts = "STAT_FACTURATION";

        /// <summary>
        /// Excel write cursor shared by all helpers; row 7, column 4 is where the product-name
        /// block starts. Every helper moves it, including Entree and Calcul when called without a
        /// document, so a second report on the same instance starts from wherever the last call
        /// left it.
        /// </summary>
        public int m_Row = 7;
        public int m_Col = 4;

        /// <summary>
        /// Designations with at least one entry in the searched window; Entree appends on every
        /// call with a non-zero count, without de-duplication, so the list grows across reports on
        /// the same instance.
        /// </summary>
        public List<string> lstDesignationInput = new List<string>();
        /// <summary>
        /// Designations for which Sortie found no exit in the window, appended in the same way.
        /// </summary>
        public List<string> lstDesignationOutput = new List<string>();

        /// <summary>
        /// Calcul adds this many days once per pallet it treats as still in stock, and multiplies
        /// each pallet's unit weight by it; it is 0 unless set on the instance.
        /// </summary>
        public int nbJourFacture = 0;

        /// <summary>
        /// Writes the CSV for one client and opens it. The client name and code are read first,
        /// then the priced lines; each helper opens and closes the connection itself, so none needs
        /// to be open on entry.
        /// </summary>
        public void StatsEbp(LibGSM m_GSM, DateTime dtDebut, DateTime dtFin, string client)
        {
            // The file name uses today's date, not the period, with month and day unpadded;
            // StreamWriter(string) overwrites an existing file, so two exports on the same day
            // replace each other.
            string strPath = Environment.CurrentDirectory + @"\DOC\EBP_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".csv";
            Tuple<string, string> infoClientForEbp = GetInfoClientForEbp(m_GSM, client);
            List<CInfoEbpCalberix> lstEbp = GetInfoProduct(m_GSM, client, dtDebut, dtFin);

            StreamWriter sw = new StreamWriter(strPath);

            sw.WriteLine("Date;Code client;Nom client;Code article;Ref client;Description;Quantite;PV HT");
            
            // With no priced lines the file is closed holding only the header row and is not
            // opened; the user gets a message instead.
            if (!(lstEbp.Count > 0))
            {
                sw.Close();
                MessageBox.Show("Impossible de générer le document pour EBP");
                return;
            }

            foreach (CInfoEbpCalberix infoEbp in lstEbp)
            {
               // Each line carries the period end date, then the client code (Item2) before the
               // client name (Item1); the date, quantity and amount are formatted by the current
               // culture, and fields are joined with ';' without quoting.
               sw.WriteLine(dtFin.ToShortDateString() + ";" + infoClientForEbp.Item2 + ";"
                   + infoClientForEbp.Item1 + ";" + infoEbp.codeArticle + ";" +
                   infoEbp.refClient + ";" + infoEbp.description + ";" + infoEbp.quantite + ";" + infoEbp.total);
            }

            sw.Close();

            // Launched only after Close, which flushes the writer, so the opened file holds every
            // line.
            Tools.Launcher(strPath, true);
        }

        /// <summary>
        /// Returns one line item per product whose supplier value is one of six pallet types,
        /// priced as billable days times the client's price for that pallet type plus entry count
        /// times the client's entry/exit price. The connection opened here serves every query
        /// below, including those inside Entree and Calcul, and is closed at the end.
        /// </summary>
        public List<CInfoEbpCalberix> GetInfoProduct(LibGSM m_GSM, string client, DateTime dtDebut, DateTime dtFin)
        {
            List<CInfoEbpCalberix> lstInfoEbp = new List<CInfoEbpCalberix>();

            m_GSM.Open();

            // Client is matched with LIKE and wildcards on both sides, so any client whose name
            // contains this text also contributes designations.
            string strCommande = @"SELECT DISTINCT Designation FROM t_journal WHERE Client LIKE '%" + EscapeSql(client) + "%'";

            List<Object> lstDesignation = m_GSM.ExecuteReader(strCommande);

            //Obtenir la liste des produits en geant qui ont ete en entree ou en sortie pendant la periode specifiee
            List<string> lstFinalProduct = GetFinalLstProduct(m_GSM, lstDesignation, client, dtDebut, dtFin);

            //Obtenir la quantite de produit entré
            Dictionary<string, decimal> dicoEntree = new Dictionary<string, decimal>();
            // Entree is called without a document only for its return value, the number of entries
            // between the period start and the end of the day after dtFin; it still moves
            // m_Row/m_Col and fills lstDesignationInput.
            foreach (string designation in lstFinalProduct)
            {
                decimal quantiteEntree = Entree(m_GSM, null, designation, client, dtDebut, dtFin);
                // Designations come from a DISTINCT query, so Add meets no duplicate key here.
                dicoEntree.Add(designation, quantiteEntree);
            }
                        
            //Obtenir les dicos contenant les informations necessaires
            Dictionary<string, decimal> dicoCalcul = Calcul(m_GSM, null, dtDebut, dtFin, lstFinalProduct, client);

            //Construire la liste des informations de chaque produit
            foreach (KeyValuePair<string, decimal> kvp in dicoCalcul)
            {
                CInfoEbpCalberix infoEbp = new CInfoEbpCalberix();

                // Ref2 and Fournisseur are read from whichever single journal value GetValue
                // returns for this designation, with no client or date filter.
                strCommande = @"SELECT Ref2 FROM t_journal WHERE Designation = '" + EscapeSql(kvp.Key) + "'";
                infoEbp.refClient = m_GSM.GetValue(strCommande, true).ToString();

                strCommande = @"SELECT Fournisseur FROM t_journal WHERE Designation = '" + EscapeSql(kvp.Key) + "'";
                object fournisseur = m_GSM.GetValue(strCommande, true);

                string colonneValue = "";
                // The supplier value selects a pallet type: the t_fournisseurs row named after it
                // gives the article code (Sigle), and colonneValue names the t_clients column
                // holding this client's price for that type, the same column ReplacePrice puts
                // into the matching placeholder (Adresse for 80/120 NEGATIF through Prenom for
                // 100/120 SEC).
                switch (fournisseur.ToString())
                {
                    case "Palette 80/120 NEGATIF":
                        strCommande = @"SELECT Sigle FROM t_fournisseurs WHERE Societe = '" + "Palette 80/120 NEGATIF" + "'";
                        colonneValue = "Adresse";
                        break;
                    case "Palette 80/120 POSITIF":
                        strCommande = @"SELECT Sigle FROM t_fournisseurs WHERE Societe = '" + "Palette 80/120 POSITIF" + "'";
                        colonneValue = "Code";
                        break;
                    case "Palette 80/120 SEC":
                        strCommande = @"SELECT Sigle FROM t_fournisseurs WHERE Societe = '" + "Palette 80/120 SEC" + "'";
                        colonneValue = "Ville";
                        break;
                    case "Palette 100/120 NEGATIF":
                        strCommande = @"SELECT Sigle FROM t_fournisseurs WHERE Societe = '" + "Palette 100/120 NEGATIF" + "'";
                        colonneValue = "Pays";
                        break;
                    case "Palette 100/120 POSITIF":
                        strCommande = @"SELECT Sigle FROM t_fournisseurs WHERE Societe = '" + "Palette 100/120 POSITIF" + "'";
                        colonneValue = "Nom";
                        break;
                    case "Palette 100/120 SEC":
                        strCommande = @"SELECT Sigle FROM t_fournisseurs WHERE Societe = '" + "Palette 100/120 SEC" + "'";
                        colonneValue = "Prenom";
                        break;
                    default:
                        // Any other supplier value skips the product: continue applies to the
                        // foreach, so the product gets no line even though it has billable days.
                        continue;
                }

                object oCodeArticle= m_GSM.GetValue(strCommande, true);

                // A pallet type with no supplier row leaves the article code empty.
                if (oCodeArticle == null)
                    infoEbp.codeArticle = "";
                else
                    infoEbp.codeArticle = oCodeArticle.ToString();
                        
                // colonneValue only ever holds one of the six names set in the switch; the query
                // reads that price column and Poste for the exact client name.
                strCommande = @"SELECT " + colonneValue + ", Poste FROM t_clients WHERE Societe = '" + EscapeSql(client) + "'";
                List<Object> lstLastPrice = m_GSM.ExecuteReader(strCommande);

                // Index 0 is read as the price for the pallet type and index 1 as the entry/exit
                // price, in SELECT-list order.
                decimal prixFacturation = Tools.ConvToDecimal3(lstLastPrice[0]); //Dernier prix de facturation
                decimal prixE_S = Tools.ConvToDecimal3(lstLastPrice[1]); //Prix en entree/sortie

                // For example 40 billable days at 0.50 plus 3 entries at 2.00 gives 20.00 + 6.00 =
                // 26.00.
                decimal totalJourPal = kvp.Value * prixFacturation;
                // dicoEntree was built from the same product list as dicoCalcul, so this lookup
                // always finds the key.
                decimal totalE_S = dicoEntree[kvp.Key] * prixE_S;

                decimal totalFinal = totalJourPal + totalE_S;

                infoEbp.description = kvp.Key;
                // Quantity is fixed at 1; the whole amount sits in total, which StatsEbp writes as
                // the PV HT column.
                infoEbp.quantite = 1;
                infoEbp.total = totalFinal;

                lstInfoEbp.Add(infoEbp);
            }

            m_GSM.Close();

            return lstInfoEbp;
        }

        /// <summary>
        /// Returns (company name, client code). The code comes from Sigle: with a '/', the part
        /// after the first slash is used untrimmed ("AB/CD/EF" gives "CD"); otherwise the whole
        /// Sigle is trimmed. An unknown client gives two empty strings, and the CSV lines are still
        /// written with blank name and code.
        /// </summary>
        public Tuple<string, string> GetInfoClientForEbp(LibGSM m_GSM, string client)
        {
            m_GSM.Open();

            CContactGSM contact = m_GSM.GetClientByCompany(client);

            // The connection is closed right after the lookup; the returned contact is read
            // afterwards.
            m_GSM.Close();

            if (contact != null)
            {
                string nomClient = contact.Societe;

                if (contact.Sigle.Contains('/'))
                {
                    string[] splitted = contact.Sigle.Split('/');

                    string code1 = splitted[0];
                    string code2 = splitted[1];

                    return Tuple.Create(nomClient, code2);
                }
                else
                {
                    return Tuple.Create(nomClient, contact.Sigle.Trim());
                }
            }
            else
            {
                
                return Tuple.Create("", "");
            }
        }

        /// <summary>
        /// Builds the Excel statistics document: bumps the persistent counter, copies the template,
        /// fills the header and price placeholders, writes the per-product blocks, then closes and
        /// opens the file. ReplacePrice and AnalyseProd each open and close the connection
        /// themselves.
        /// </summary>
        public void StatsFacturation(LibGSM m_GSM, string client, DateTime dtDebut, DateTime dtFin)
        {
            int iRetour = 0;

            //Compteur de document
            ExpeRecepPrintClass.m_CounterFile = m_ModelFacturationCFProducts + ".txt";
            // The counter file name is left on ExpeRecepPrintClass's static field for any later
            // reader; the counter is incremented before it is read, so each document gets a new
            // number, and a read of 0 becomes 1.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);
            int counter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (counter == 0)
                counter = 1;

            // Output name is the DOC folder, base name, client name as-is and counter padded to
            // five digits, so counter 42 ends in "_00042".
            string finalFileName = Directory.GetCurrentDirectory() + @"\DOC\" + m_ModelFacturationCFProducts + "_" + client + "_" + counter.ToString("00000");
            
            // Inclusive day count: a period from day 1 to day 10 at the same time of day gives 9
            // days plus 1 = 10; only the whole-day part reaches the header.
            TimeSpan nbJourToBill = (dtFin - dtDebut) + TimeSpan.FromDays(1);

            //Generation du document excel
            CExcelDoc xlDoc = new CExcelDoc();
            // The extension is passed apart from the base name; the final path is read back from
            // xlDoc.m_FileName for launching.
            iRetour = xlDoc.StartExcelDocument2(m_ModelFacturationProducts, finalFileName, ".xls", false);
            xlDoc.ShowDocument(true);

            ReplaceHeader(xlDoc, client, dtDebut, dtFin, nbJourToBill);
            ReplacePrice(m_GSM, client, xlDoc);

            AnalyseProd(m_GSM, xlDoc, client, dtDebut, dtFin);
            
            // The workbook is closed before the launch, so the file opened from m_FileName holds
            // everything written above.
            xlDoc.CloseExcelDocument(false); //Auto closing

            Tools.Launcher(xlDoc.m_FileName, true);
        }

        /// <summary>
        /// Writes the product blocks, one column per product: rows 7–8 name and supplier value,
        /// 9–11 stock, 12–14 entries, 15–17 exits and row 18 billable days. Every block walks the
        /// same ordered product list, so a product's column matches across blocks as long as the
        /// first block also starts at column 4.
        /// </summary>
        public void AnalyseProd(LibGSM m_GSM, CExcelDoc xlDoc, string client, DateTime dtDebut, DateTime dtFin)
        {
            m_GSM.Open();

            // Same LIKE match on the client as GetInfoProduct, so designations of any client whose
            // name contains this text are considered.
            string strCommande = @"SELECT DISTINCT Designation FROM t_journal WHERE Client LIKE '%" + EscapeSql(client) + "%'";

            List<Object> lstDesignation = m_GSM.ExecuteReader(strCommande);

            //Obtenir la liste des produits en geant qui ont ete en entree ou en sortie pendant la periode specifiee
            List<string> lstFinalProduct = GetFinalLstProduct(m_GSM, lstDesignation, client, dtDebut, dtFin);

            //Type de palette
            foreach (string designation in lstFinalProduct)
            {
                // This first block starts wherever the cursor is: row 7, column 4 only if nothing
                // has moved it on this instance, whereas each later block resets it first.
                DisplayProdAndTypePal(m_GSM, xlDoc, designation, client);
            }

            // Each later block returns the cursor to its first row and column 4, because the
            // previous block left the column past the last product.
            SetRowAndCol(9, 4);

            //Quantite en stock
            Stock(m_GSM, xlDoc, lstFinalProduct, client);

            SetRowAndCol(12, 4);

            //Quantite en entree
            foreach (string designation in lstFinalProduct)
            {
                // Entree and Sortie handle one product per call, resetting the row to their block
                // start and stepping the column themselves.
                Entree(m_GSM, xlDoc, designation, client, dtDebut, dtFin);
            }

            SetRowAndCol(15, 4);

            //Quantite en sortie
            foreach (string designation in lstFinalProduct)
            {
                Sortie(m_GSM, xlDoc, designation, client, dtDebut, dtFin);
            }

            SetRowAndCol(18, 4);

            //Gestion des jours facturés
            Calcul(m_GSM, xlDoc, dtDebut, dtFin, lstFinalProduct, client);

            m_GSM.Close();
        }

        /// <summary>
        /// Returns billable pallet-days per product and, when a document is given, writes each
        /// total on row 18 of the product's column. Exits in the window count days from entry (or
        /// period start) to exit; window entries without a matching exit count up to the end of the
        /// day after dateFin; other pallets still in stock add nbJourFacture each.
        /// </summary>
        public Dictionary<string, decimal> Calcul(LibGSM m_GSM, CExcelDoc xlDoc, DateTime dateDebut, DateTime dateFin, List<string> lstProduct, string Client)
        {
            // The window end is the day after dateFin at 23:59:59: a period ending on day 10
            // counts open entries up to day 11, 23:59:59.
            DateTime dateFinOrigine = dateFin;
            TimeSpan tsOneDay = new TimeSpan(1, 0, 0, 0);
            dateFinOrigine = dateFinOrigine + tsOneDay;
            dateFinOrigine = new DateTime(dateFinOrigine.Year, dateFinOrigine.Month, dateFinOrigine.Day, 23, 59, 59);

            //Preparer les dates avant de faire les recherches, elles ne changent pas durant les itérations
            string dateDebutSQL = LibSQL.DateToSQL(dateDebut, 'X');
            // Only the text before the first space of the SQL literal is kept and a fixed time
            // appended, ending with the quote that closes the literal, so the query window runs
            // from the start of dateDebut's day to the end of the day after dateFin.
            string[] splitted = dateDebutSQL.Split(' ');
            dateDebutSQL = splitted[0] + " 00:00:00'";

            string dateFinSQL = LibSQL.DateToSQL(dateFinOrigine, 'X');
            string[] splittedBis = dateFinSQL.Split(' ');
            dateFinSQL = splittedBis[0] + " 23:59:59'";

            //Fonctionnement global
            //Un produit entre et ses informations (type d'article) sont generees, il entre en jour facturables
            //Un produit sort le jour même pour etre enregistre, il n'a pas eu de jour facturables
            //Un produit sort le lendemain pour retour client, il faut prendre en compte le temps de stockage passé
            //Les jours doivent etre facture, jusqu'à la date de validation du document

            //Pour chaque produit, trouver les entrée dans la base
            Dictionary<string, decimal> dico = new Dictionary<string, decimal>();

            foreach (string designation in lstProduct)
            {
                decimal calcul;
                calcul = 0;
                decimal poidsUnitaire;
                poidsUnitaire = 0;
                decimal totalPoids;
                totalPoids = 0;

                // Row 18 is fixed for every product; only the column moves.
                m_Row = 18;

                // Entry and exit IDs within the window, filtered by exact designation and by
                // client substring.
                string entree = @"SELECT ID FROM t_journal WHERE Designation = '" + EscapeSql(designation) + "' AND Type = 'Entree' AND Client LIKE '%"+ EscapeSql(Client) + "%'";
                entree = entree + " AND Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL;

                string sortie = @"SELECT ID FROM t_journal WHERE Designation = '" + EscapeSql(designation) + "' AND Type = 'Sortie' AND Client LIKE '%" + EscapeSql(Client) + "%'";
                sortie = sortie + " AND Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL;

                List<Object> lstEntree = m_GSM.ExecuteReader(entree);

                if (lstEntree.Count == 0)
                {
                    TimeSpan tsOneLastDay = new TimeSpan(1, 0, 0, 0);
                    dateFin += tsOneLastDay;
                    
                    entree = @"SELECT ID FROM t_journal WHERE Designation = '" + EscapeSql(designation) + "' AND Type = 'Entree' AND Client LIKE '%" + EscapeSql(Client) + "%'";
                    entree = entree + " AND Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL;

                    lstEntree = m_GSM.ExecuteReader(entree);

                    dateFin = dateFinOrigine;
                }

                List<Object> lstSortie = m_GSM.ExecuteReader(sortie);

                //Les produits sont en sortie
                List<Object> lstEntreeCheck = new List<object>();
                // For each exit, the entry with the same Reference (any date, any client) is taken
                // as that pallet's entry; its ID is recorded so the entry passes below do not
                // count the pallet again.
                if (lstSortie.Count > 0)
                {
                    foreach (object idSortie in lstSortie)
                    {
                        CLogbook sortieLog = m_GSM.GetLogbookById(Tools.ConvToInt(idSortie));

                        string entreeCheckCommand = "SELECT ID FROM t_journal WHERE Reference = '" 
                            + EscapeSql(sortieLog.Reference) + "' AND Type = 'Entree'";
                        
                        object oRetourEntreeCheck = m_GSM.GetValue(entreeCheckCommand, true);
                        lstEntreeCheck.Add(oRetourEntreeCheck);

                        CLogbook entreeCheck = m_GSM.GetLogbookById(Tools.ConvToInt(oRetourEntreeCheck));

                        // Days are counted per exit; the branch depends on when the pallet entered
                        // relative to dateDebut, compared on full date and time.
                        DateTime dtOut = Tools.DateSQLToSharpFrench(sortieLog.Dates);
                        DateTime dtIn = Tools.DateSQLToSharpFrench(entreeCheck.Dates);

                        DateTime dtOutDay = new DateTime(dtOut.Year, dtOut.Month, dtOut.Day);
                        DateTime dtInDay = new DateTime(dtIn.Year, dtIn.Month, dtIn.Day);
                        DateTime dtStart = new DateTime(dateDebut.Year, dateDebut.Month, dateDebut.Day);

                        TimeSpan ts;
                        int intTs = 0;

                        //Le calcul ne depend pas de l'heure, mais du replacement des entrees sorties par rapport à la période demandée
                        //Le produit n'est pas rentré durant la période
                        if (dtIn == dateDebut)
                        {
                            // Entry at exactly dateDebut: days from the start day to the exit day
                            // inclusive; start day 1 and exit day 5 give 4 + 1 = 5.
                            intTs = (dtOutDay - dtStart).Days + 1;
                        }
                        else if(dtIn < dateDebut)
                        {
                            // Entered before the period: counted from the period's first day to
                            // the exit day inclusive, as in the previous case.
                            ts = dtOutDay - dtStart;
                            intTs = ts.Days;
                            intTs++;
                        }
                        else
                        {
                            // Entered within the period: full timestamps are subtracted, partial
                            // days dropped, then 1 added; in at day 3 14:00 and out at day 5 09:00
                            // is 1 day 19 hours, so 1 + 1 = 2, and a same-day exit counts 1.
                            ts = dtOut - dtIn;
                            intTs = ts.Days;
                            intTs++;
                        }

                        calcul = calcul + intTs;

                        poidsUnitaire = Tools.ConvToDecimal3(sortieLog.Ref5);
                        totalPoids = totalPoids + (poidsUnitaire * intTs);
                    }
                }

                // Entries in the window not matched to an exit count from entry time to the end of
                // the day after dateFin, with partial days dropped.
                if (lstEntree.Count > 0)
                {
                    foreach (object idEntree in lstEntree)
                    {
                        if (lstEntreeCheck.Contains(idEntree))
                        {
                            continue;
                        }
                        else
                        {
                            CLogbook entreeLog = m_GSM.GetLogbookById(Tools.ConvToInt(idEntree));

                            DateTime dtIn = Tools.DateSQLToSharpFrench(entreeLog.Dates);

                            // Entered day 8 at 10:00 with a period ending day 10: day 11 23:59:59
                            // minus that is 3 days 13 hours, so 3 days.
                            TimeSpan ts = dateFinOrigine - dtIn;
                            int intTs = ts.Days;

                            calcul = calcul + intTs;

                            poidsUnitaire = Tools.ConvToDecimal3(entreeLog.Ref5);
                            totalPoids = totalPoids + (poidsUnitaire * intTs);

                            // Recorded so the stock pass below skips this entry.
                            lstEntreeCheck.Add(idEntree);
                        }
                    }

                    // All entries for this designation and client with no date filter, kept only
                    // if a product record with the entry's Reference still exists.
                    entree = @"SELECT ID FROM t_journal WHERE Designation = '" + EscapeSql(designation) + "' AND Type = 'Entree' AND Client LIKE '%" + EscapeSql(Client) + "%'";

                    List<Object> lstEntreeSearch = m_GSM.ExecuteReader(entree);

                    List<Object> lstEntreeReal = new List<object>();

                    foreach (object idEntree in lstEntreeSearch)
                    {
                        CLogbook entreeLog = m_GSM.GetLogbookById(Tools.ConvToInt(idEntree));

                        CProduct prod = m_GSM.GetProductByReference(entreeLog.Reference);

                        if (prod != null)
                            lstEntreeReal.Add(idEntree);
                    }

                    //Apres prise en compte de tous les articles encore en stock et qui ne sont pas en sortie
                    foreach (object idEntree in lstEntreeReal)
                    {
                        // Entries already counted, from an exit or from the window, are skipped;
                        // every other remaining pallet adds nbJourFacture days.
                        if (lstEntreeCheck.Contains(idEntree))
                        {
                            continue;
                        }
                        else
                        {
                            CLogbook entreeLog = m_GSM.GetLogbookById(Tools.ConvToInt(idEntree));
                            
                            calcul = calcul + nbJourFacture;
                                                        
                            poidsUnitaire = Tools.ConvToDecimal3(entreeLog.Ref5);
                            totalPoids = totalPoids + (poidsUnitaire * nbJourFacture);
                        }
                    }

                    //Remplissage du document
                    if (xlDoc != null)
                        xlDoc.WriteDecimal(m_Row, m_Col, calcul);
                }
                else
                {
                    //Les articles ne sont plus en stock, aucunes entrees ou sorties pendant la période
                    //il faut compter le nombre de jour total de la période (par palette en stock)

                    string entreeCheckCommand = "SELECT ID FROM t_produits WHERE Designation = '"
                            + EscapeSql(designation) + "' AND Famille = '" + EscapeSql(Client) + "' AND Quantite > 0";
                    
                    // No entries in the window: each product of this designation whose Famille
                    // equals the client exactly and whose Quantite is above 0 adds nbJourFacture
                    // days; Stock and GetFinalLstProduct match Famille with LIKE instead.
                    List<Object> lstNbPalEnStock = m_GSM.ExecuteReader(entreeCheckCommand);

                    if (lstNbPalEnStock.Count > 0)
                    {
                        foreach (object idProduit in lstNbPalEnStock)
                        {
                            CProduct prod = m_GSM.GetProductById(Tools.ConvToInt(idProduit));

                            calcul = calcul + nbJourFacture;

                            poidsUnitaire = Tools.ConvToDecimal3(prod.Ref[3]);
                            totalPoids = totalPoids + (poidsUnitaire * nbJourFacture);
                        }
                    }

                    //Remplissage du document
                    if (xlDoc != null)
                        xlDoc.WriteDecimal(m_Row, m_Col, calcul);
                }

                // Each designation is added once, so lstProduct must hold no duplicates or Add
                // throws.
                dico.Add(designation, calcul);

                //Colonne suivante
                m_Col = m_Col + 1;
            }

            return dico;
        }

        /// <summary>
        /// Writes the exit block for one product: the number of exits in the window at the current
        /// row, then the summed Mini and summed Ref5 of those exits on the next two rows. Unlike
        /// Entree, every write is unconditional, so xlDoc must not be null.
        /// </summary>
        public void Sortie(LibGSM m_GSM, CExcelDoc xlDoc, string designation, string Client, DateTime dateDebut, DateTime dateFin)
        {
            TimeSpan tsOneDay = new TimeSpan(1, 0, 0, 0);
            // The window runs from the start of dateDebut's day to the end of the day after
            // dateFin, one day further than GetFinalLstProduct's window.
            dateFin = dateFin + tsOneDay;

            //Preparer les dates avant de faire les recherches, elles ne changent pas durant les itérations
            string dateDebutSQL = LibSQL.DateToSQL(dateDebut, 'X');
            string[] splitted = dateDebutSQL.Split(' ');
            dateDebutSQL = splitted[0] + " 00:00:00'";

            string dateFinSQL = LibSQL.DateToSQL(dateFin, 'X');
            string[] splittedBis = dateFinSQL.Split(' ');
            dateFinSQL = splittedBis[0] + " 23:59:59'";

            //Faire la recherche qui correspond
            string commande = @"SELECT ID FROM t_journal WHERE Type = 'Sortie' AND Client LIKE '%"+ EscapeSql(Client) + "%' AND Designation = '" + EscapeSql(designation) + "'";
            commande = commande + " AND Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL;

            List<Object> lstRetour = m_GSM.ExecuteReader(commande);
                        
            // The count is the number of journal rows, one per exit movement.
            decimal qte = lstRetour.Count;

            //Informer du nombre total de palette
            xlDoc.WriteDecimal(m_Row, m_Col, qte);

            //Informer le min de palette et le type
            if (qte != 0)
            {
                //Informer du min de palette
                decimal minPalette = 0;
                decimal poidsBrutTotal = 0;

                foreach (object id in lstRetour)
                {
                    CLogbook log = m_GSM.GetLogbookById(Tools.ConvToInt(id));

                    minPalette = minPalette + (decimal)log.Mini;
                    poidsBrutTotal = poidsBrutTotal + Tools.ConvToDecimal3(log.Ref5); //Ref5 = quantité par article
                }
                
                m_Row = m_Row + 1;
                xlDoc.WriteDecimal(m_Row, m_Col, minPalette);

                m_Row = m_Row + 1;
                xlDoc.WriteDecimal(m_Row, m_Col, poidsBrutTotal);
            }
            else
            {
                // Designations with no exit in the window are recorded, and zeros keep the block's
                // rows filled.
                lstDesignationOutput.Add(designation.ToString());

                m_Row = m_Row + 1;
                xlDoc.WriteDecimal(m_Row, m_Col, 0);

                m_Row = m_Row + 1;
                xlDoc.WriteDecimal(m_Row, m_Col, 0);
            }

            // Row goes back to the block start (15) and the column steps right for the next
            // product.
            m_Row = 15;
            m_Col = m_Col + 1;
        }

        /// <summary>
        /// Counts one product's entries in the window and returns that count; with a document it
        /// also writes the count, summed Mini and summed Ref5 on three rows. With a null document
        /// it still updates the cursor and lstDesignationInput.
        /// </summary>
        public decimal Entree(LibGSM m_GSM, CExcelDoc xlDoc, string designation, string Client, DateTime dateDebut, DateTime dateFin)
        {
            decimal quantite = 0;
            
            TimeSpan tsOneDay = new TimeSpan(1, 0, 0, 0);
            // Same window as Sortie: start of dateDebut's day to the end of the day after dateFin.
            dateFin = dateFin + tsOneDay;

            //Preparer les dates avant de faire les recherches, elles ne changent pas durant les itérations
            string dateDebutSQL = LibSQL.DateToSQL(dateDebut, 'X');
            string[] splitted = dateDebutSQL.Split(' ');
            dateDebutSQL = splitted[0] + " 00:00:00'";

            string dateFinSQL = LibSQL.DateToSQL(dateFin, 'X');
            string[] splittedBis = dateFinSQL.Split(' ');
            dateFinSQL = splittedBis[0] + " 23:59:59'";

            //Faire la recherche qui correspond
            string commande = @"SELECT ID FROM t_journal WHERE Type = 'Entree' AND Client LIKE '%" + EscapeSql(Client) + "%' AND Designation = '" + EscapeSql(designation) + "'";
            commande = commande + " AND Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL;

            List<Object> lstRetour = m_GSM.ExecuteReader(commande);
            
            decimal qte = lstRetour.Count;

            //Remplissage du document
            if (xlDoc != null)
                xlDoc.WriteDecimal(m_Row, m_Col, qte);

            quantite = qte; //Variable de retour

            //Informer le min de palette et le type
            if (qte != 0)
            {
                // Added only when at least one entry was found; repeated calls add the designation
                // again.
                lstDesignationInput.Add(designation);

                //Informer du min de palette
                decimal minPalette = 0;
                decimal poidsBrutTotal = 0;

                foreach (object id in lstRetour)
                {
                    CLogbook log = m_GSM.GetLogbookById(Tools.ConvToInt(id));

                    minPalette = minPalette + (decimal)log.Mini;
                    poidsBrutTotal = poidsBrutTotal + Tools.ConvToDecimal3(log.Ref5); //Ref5 = quantité par article
                }

                
                m_Row = m_Row + 1;
                //Remplissage du document
                if (xlDoc != null)
                    xlDoc.WriteDecimal(m_Row, m_Col, minPalette);

                m_Row = m_Row + 1;
                //Remplissage du document
                if (xlDoc != null)
                    xlDoc.WriteDecimal(m_Row, m_Col, poidsBrutTotal);
            }
            else
            {
                m_Row = m_Row + 1;
                //Remplissage du document
                if (xlDoc != null)
                    xlDoc.WriteDecimal(m_Row, m_Col, 0);


                m_Row = m_Row + 1;
                //Remplissage du document
                if (xlDoc != null)
                    xlDoc.WriteDecimal(m_Row, m_Col, 0);
            }

            // Back to row 12 and one column right, whether or not anything was written.
            m_Row = 12;
            m_Col = m_Col + 1;

            return quantite;
        }

        /// <summary>
        /// For each product, sums Quantite, Mini and Ref[2] over its stocked products (Famille
        /// containing the client, Quantite above 0), writes them on three rows, then returns to row
        /// 9 in the next column. A product with no stock still gets a column of zeros.
        /// </summary>
        public void Stock(LibGSM m_GSM, CExcelDoc xlDoc, List<string> lstProduct, string Client)
        {
            foreach (string product in lstProduct)
            {
                string commande = @"SELECT ID FROM t_produits WHERE Designation = '" + EscapeSql(product) + "' AND Famille LIKE '%" + EscapeSql(Client) + "%'" 
                    + @" AND Quantite > 0";

                List<Object> lstRetour = m_GSM.ExecuteReader(commande);

                decimal stock = 0;
                decimal strikeLine = 0;
                decimal poids = 0;

                foreach (object id in lstRetour)
                {
                    CProduct prod = m_GSM.GetProductById(Tools.ConvToInt(id));

                    stock = stock + Tools.ConvToDecimal3(prod.Quantite);
                    strikeLine = strikeLine + Tools.ConvToDecimal3(prod.Mini);
                    poids = poids + Tools.ConvToDecimal3(prod.Ref[2]);
                }

                //Remplissage du document
                xlDoc.WriteDecimal(m_Row, m_Col, stock);

                //Remplissage du document
                m_Row = m_Row + 1;
                xlDoc.WriteDecimal(m_Row, m_Col, strikeLine);

                //Remplissage du document
                m_Row = m_Row + 1;
                xlDoc.WriteDecimal(m_Row, m_Col, poids);

                m_Row = 9;
                m_Col = m_Col + 1;
            }
        }

        /// <summary>
        /// Writes the designation and, one row below, a supplier value from the journal for this
        /// designation with Famille exactly equal to the client, or an empty cell if none; then
        /// returns to row 7 and steps one column right.
        /// </summary>
        public void DisplayProdAndTypePal(LibGSM m_GSM, CExcelDoc xlDoc, string designation, string Client)
        {
            xlDoc.Write(m_Row, m_Col, designation);

            m_Row = m_Row + 1;

            string commande = @"SELECT Fournisseur FROM t_journal WHERE Designation = '" + EscapeSql(designation) + "' AND Famille = '" + EscapeSql(Client) + "'";
            object oRetourFournisseur = m_GSM.GetValue(commande, true);

            if (oRetourFournisseur == null)
                oRetourFournisseur = "";

            xlDoc.Write(m_Row, m_Col, oRetourFournisseur.ToString());

            m_Col = m_Col + 1;
            m_Row = 7;
        }

        #region private

        /// <summary>
        /// Keeps a designation when it has any stocked product (Famille containing the client,
        /// Quantite above 0), any entry or any exit in the window; all three must be empty for it
        /// to be dropped. Input order is kept. The window here ends at dateFin's own 23:59:59, a
        /// day earlier than the counts in Entree, Sortie and Calcul.
        /// </summary>
        private List<string> GetFinalLstProduct(LibGSM m_GSM, List<Object> lst, string Client, DateTime dateDebut, DateTime dateFin)
        {
            //Liste des produits uniques
            List<string> lstUnique = new List<string>();

            //Liste des designations qui sont présentes
            List<string> lstRetour = new List<string>();

            // Nothing is de-duplicated here; the source query is DISTINCT.
            foreach (object item in lst)
                lstUnique.Add(item.ToString());

            //Preparer les dates avant de faire les recherches, elles ne changent pas durant les itérations
            string dateDebutSQL = LibSQL.DateToSQL(dateDebut, 'X');
            string[] splitted = dateDebutSQL.Split(' ');
            dateDebutSQL = splitted[0] + " 00:00:00'";

            string dateFinSQL = LibSQL.DateToSQL(dateFin, 'X');
            string[] splittedBis = dateFinSQL.Split(' ');
            dateFinSQL = splittedBis[0] + " 23:59:59'";

            foreach (string designation in lstUnique)
            {
                bool bIn = true;
                bool bInput = true;
                bool bOutput = true;

                string commande = @"SELECT ID FROM t_produits WHERE Designation = '" + EscapeSql(designation) + "' AND Famille LIKE '%" + EscapeSql(Client) + "%'"
                    + @" AND Quantite > 0";

                List<Object> lstCheckInput = m_GSM.ExecuteReader(commande);

                // A null result is treated the same as an empty one, as for the two journal
                // queries below.
                if (lstCheckInput == null || lstCheckInput.Count == 0)
                    bIn = false;

                commande = @"SELECT ID FROM t_journal WHERE Type = 'Entree' AND Client LIKE '%" + EscapeSql(Client) + "%' AND Designation = '" + EscapeSql(designation) + "'";
                commande = commande + " AND (Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL + ")";

                List<Object> lstInput = m_GSM.ExecuteReader(commande);

                if (lstInput == null || lstInput.Count == 0)
                    bInput = false;

                commande = @"SELECT ID FROM t_journal WHERE Type = 'Sortie' AND Client LIKE '%" + EscapeSql(Client) + "%' AND Designation = '" + EscapeSql(designation) + "'";
                commande = commande + " AND (Dates >= " + dateDebutSQL + @" AND Dates <= " + dateFinSQL + ")";

                List<Object> lstOutput = m_GSM.ExecuteReader(commande);

                if (lstOutput == null || lstOutput.Count == 0)
                    bOutput = false;

                if (!bIn && !bInput && !bOutput)
                    continue;
                else
                    lstRetour.Add(designation);
            }

            return lstRetour;
        }

        /// <summary>
        /// Doubles single quotes, so "l'atelier" becomes "l''atelier" inside a quoted SQL literal.
        /// Null stays null, and concatenation turns it into nothing, so a null client gives LIKE
        /// '%%'. Only quotes are handled: % and _ in a value keep their wildcard meaning in the
        /// LIKE filters.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills the four header placeholders; dates use the current culture's short format and the
        /// day count is the whole-day part of nbJourToBill.
        /// </summary>
        public void ReplaceHeader(CExcelDoc xlDoc, string client, DateTime dtDebut, DateTime dtFin, TimeSpan nbJourToBill)
        {
            xlDoc.Replace2(@"§CLIENT§", client, true);
            xlDoc.Replace2(@"§DATEDEBUT§", dtDebut.ToShortDateString(), true);
            xlDoc.Replace2(@"§DATEFIN§", dtFin.ToShortDateString(), true);
            xlDoc.Replace2(@"§NBJOURFACTURE§", nbJourToBill.Days.ToString(), true);
        }

        /// <summary>
        /// Fills the seven price placeholders from the client record; the six pallet prices come
        /// from the same columns GetInfoProduct reads for the CSV, and the entry/exit price from
        /// Poste. If the client is not found, the placeholders stay in the document unchanged.
        /// </summary>
        public void ReplacePrice(LibGSM m_GSM, string client, CExcelDoc xlDoc)
        {
            m_GSM.Open();

            CContactGSM contact = m_GSM.GetClientByCompany(client);

            if (contact != null)
            {
                xlDoc.Replace2(@"§PRIX80/120N§", contact.Adresse, true);
                xlDoc.Replace2(@"§PRIX80/120P§", contact.Code, true);
                xlDoc.Replace2(@"§PRIX80/120S§", contact.Ville, true);
                xlDoc.Replace2(@"§PRIX100/120N§", contact.Pays, true);
                xlDoc.Replace2(@"§PRIX100/120P§", contact.Nom, true);
                xlDoc.Replace2(@"§PRIX100/120S§", contact.Prenom, true);
                xlDoc.Replace2(@"§PRIX/E/S§", contact.Poste, true);
            }

            m_GSM.Close();
        }

        /// <summary>
        /// Moves the shared write cursor; the next helper call writes there.
        /// </summary>
        public void SetRowAndCol(int row, int col)
        {
            m_Row = row;
            m_Col = col;
        }

        #endregion
    }
}
