/*
 * Builds Excel reports from logbook rows shown in a DataGridView. Each report method opens the GSM
 * data source and bumps a persisted counter that numbers the output file. It then copies an Excel
 * template into the DOC folder, fills its § placeholders and writes lines, and finally closes the
 * workbook and launches the file. Lines are written through the shared m_Row/m_Col cursor, which
 * each report resets with SetRow/SetCol before its loop. Invoice methods total movements per
 * product reference in dictionaries before writing. The stock reports turn sub-stock or client
 * names into sheet column letters and add movements onto the values already in the template cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa.Other
{
    class LogbookSynthesis_Specific : LogbookPrint
    {
        /// <summary>
        /// Template passed to StartExcelDocument2 by both maintenance syntheses; the _CF field
        /// below is the output file stem and, with ".txt" appended, the name of its counter.
        /// </summary>
        public string m_ModelPRIVOLIX           = "SYNTHESE_PRIVOLIX.xls";
        public string m_ModelPRIVOLIX_CF        = "SYNTHESE_PRIVOLIX";
        /// <summary>
        /// Same pair for the biscuit synthesis: template file, then file stem and counter name.
        /// </summary>
        public string m_ModelBiscuit        = "SYNTHESE_BISCUIT_ZENRIVEX.xls";
        public string m_ModelBiscuit_CF     = "SYNTHESE_BISCUIT_ZENRIVEX";
        /// <summary>
        /// Counter name shared by both stock reports; OpenPrivonexReport formats its value with
        /// three digits, NewSynthesePrivonex with five.
        /// </summary>
        const string PRIVONEX_FILE = "PRIVONEX.txt";

        /// <summary>
        /// Data access object; each report opens it with Open(null) and closes it before launching
        /// the generated file.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Write cursor shared by all report methods; each report sets it with SetRow/SetCol before
        /// its first line, so none depends on where another stopped.
        /// </summary>
        int m_Row    = 0;
        int m_Col    = 0;

        //--------------------------------------------------------------
        // Synthesis Maintenance PRIVOLIX
        //--------------------------------------------------------------
        public void SynthesePRIVOLIX(string affaire, DataGridView DGV, string client)
        {
            int hr;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open(null);

            // Compteur du nom de fichier
            ExpeRecepPrintClass.m_CounterFile = m_ModelPRIVOLIX_CF + ".txt";
            // The static m_CounterFile is set before Increment so ExpeRecepPrintClass sees the
            // same counter name; GetInt then reads the value just incremented.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            // A zero read is treated as 1, so the first file is numbered 00001 either way, e.g.
            // counter 7 gives the suffix _00007.
            if (fileCounter == 0) fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelPRIVOLIX_CF + "_" + fileCounter.ToString("00000");

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            hr = xls.StartExcelDocument2(m_ModelPRIVOLIX, destFile);

            // Rend le document visible a l'ecran
            xls.ShowDocument(true);

            // Header placeholders are filled before the lines; DATE waits until after the loop
            // because it comes from the logbooks themselves.
            xls.Replace("§AFFAIRE§", affaire, true);
            xls.Replace("§CLIENT§", client, true);

            // Data lines start at sheet row 8, column 2.
            SetRow(8);
            SetCol(2);

            // Ends up holding Dates of the last grid row read, whatever its type, and that value
            // fills DATE after the loop.
            string date = "";
            // Parcours des lignes des logbooks
            foreach (DataGridViewRow row in DGV.Rows)
            {
                // Cell 0 must hold a boxed int logbook id; the direct cast fails on any other
                // type, including a string.
                int id = (int)row.Cells[0].Value;
                CLogbook lgb = m_GSM.GetLogbookById(id);
                date = lgb.Dates;

                // Si on a coche le logbook d'entree (OK)
                if (lgb.Type == "Entree" || lgb.Type == "Sortie")
                {
                    // Only entry and exit logbooks produce a line (designation, movement, purchase
                    // price in columns 2 to 4); other types are read but do not advance the row.
                    xls.Write(m_Row, m_Col, lgb.Designation);
                    m_Col++;
                    xls.Write(m_Row, m_Col, lgb.Mouvement.ToString());
                    m_Col++;
                    xls.Write(m_Row, m_Col, lgb.PUA.ToString());
                    // Next line: row moves down and the column returns to 2.
                    m_Row++;
                    m_Col = 2;
                }
            }

            xls.Replace("§DATE§", date, true);

            SetRow(8);
            SetCol(2);

            // The workbook is closed and the data source released before the file named by
            // m_FileName is launched.
            xls.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(xls.m_FileName, true);
        }

        //--------------------------------------------------------------
        // Synthesis Maintenance PRIVOLIX Second 
        //--------------------------------------------------------------
        public void SynthesePRIVOLIX2(string affaire, DataGridView DGV, string client)
        {
            int hr;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open(null);

            // Compteur du nom de fichier
            ExpeRecepPrintClass.m_CounterFile = m_ModelPRIVOLIX_CF + ".txt";
            // Same counter as SynthesePRIVOLIX, so both maintenance syntheses draw numbers from
            // one sequence and write under the same file stem.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileCounter == 0) fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelPRIVOLIX_CF + "_" + fileCounter.ToString("00000");

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            hr = xls.StartExcelDocument2(m_ModelPRIVOLIX, destFile);

            // Rend le document visible a l'ecran
            xls.ShowDocument(true);

            // Client and date go into each line here, so only the AFFAIRE placeholder is filled.
            xls.Replace("§AFFAIRE§", affaire, true);

            SetRow(8);
            SetCol(2);

            string date = "";
            // Parcours des lignes des logbooks
            foreach (DataGridViewRow row in DGV.Rows)
            {
                int id = (int)row.Cells[0].Value;
                CLogbook lgb = m_GSM.GetLogbookById(id);
                date = lgb.Dates;

                // Si on a coche le logbook d'entree (OK)
                if (lgb.Type == "Entree" || lgb.Type == "Sortie")
                {
                    // Six columns, 2 to 7: client, dates, designation, unit, movement, purchase
                    // price; again only entry and exit logbooks are written.
                    xls.Write(m_Row, m_Col, lgb.Client);
                    m_Col++;
                    xls.Write(m_Row, m_Col, lgb.Dates);
                    m_Col++;
                    xls.Write(m_Row, m_Col, lgb.Designation);
                    m_Col++;
                    xls.Write(m_Row, m_Col, lgb.Unit);
                    m_Col++;                
                    xls.Write(m_Row, m_Col, lgb.Mouvement.ToString());
                    m_Col++;
                    xls.Write(m_Row, m_Col, lgb.PUA.ToString());
                    m_Row++;
                    m_Col = 2;
                }
            }

            xls.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(xls.m_FileName, true);
        }

        //--------------------------------------------------------------
        // Synthesis Biscuit ZENRIVEX
        //--------------------------------------------------------------
        public void SyntheseBiscuitZenrivex(string client, DataGridView DGV)
        {
            int hr;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open(null);

            // Compteur du nom de fichier
            ExpeRecepPrintClass.m_CounterFile = m_ModelBiscuit_CF + ".txt";
            // The biscuit synthesis keeps its own counter, separate from the maintenance and
            // invoice numbering.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileCounter == 0) fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\" + m_ModelBiscuit_CF + "_" + fileCounter.ToString("00000");

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            hr = xls.StartExcelDocument2(m_ModelBiscuit, destFile);

            // Rend le document visible a l'ecran
            xls.ShowDocument(true);

            // DATE is today; NUMERO gets a leading apostrophe so Excel keeps it as text with its
            // zeros, e.g. counter 7 is written as '00007.
            xls.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);
            xls.Replace("§CLIENT§", client, true);
            xls.Replace("§NUMERO§", "'" + fileCounter.ToString("00000"), true);


            // Contact is found by company name in t_clients; if none matches, the address,
            // postcode, town and discount placeholders stay unreplaced.
            CContactGSM ct = m_GSM.GetContactByTableAndCompanyName("t_clients", client);
            decimal Remise;

            if (ct != null)
            {
                xls.Replace("§ADRESSE§", ct.Adresse, true);
                xls.Replace("§CP§", ct.Code, true);
                xls.Replace("§VILLE§", ct.Ville, true);
                // The discount shown in REMISE is taken from the contact's Fax field, converted
                // with ConvToDecimal3.
                Remise = Tools.ConvToDecimal3(ct.Fax);
                xls.Replace("§REMISE§", Remise.ToString(), true);
            }

            // Lines start at sheet row 16, column 2.
            SetRow(16);
            SetCol(2);

            string date = "";
            string LogbookID = "";
            decimal ConvMouvement = 0;
            // Parcours des lignes des logbooks
            foreach (DataGridViewRow row in DGV.Rows)
            {
                // Column 0 holds the logbook id and column 5 the product id; both are read as text
                // and converted with ConvToInt, and both objects are used without a null check.
                LogbookID = row.Cells[0].Value.ToString();
                string ProdID = row.Cells[5].Value.ToString();
                CLogbook lgb = m_GSM.GetLogbookById(Tools.ConvToInt(LogbookID));
                CProduct prod = m_GSM.GetProductById(Tools.ConvToInt(ProdID));


                date = lgb.Dates;          // String contenant la date et l'heure
                // Only the part before the first space is written, dropping the time from Dates.
                string[] date_split = date.Split(' '); // String d'array
                xls.Write(m_Row, m_Col, date_split[0]); // ligne 17 = Date
                m_Col++;                                     // colonne 2


                // Login, colonne 3 ligne 17
                xls.Write(m_Row, m_Col, lgb.User1);
                m_Col++;

                // Designation, colonne 4 ligne 17
                xls.Write(m_Row, m_Col, prod.Designation);
                m_Col++;


                // The sign is stripped from the text before conversion, so an exit of -3 is
                // written as 3.
                ConvMouvement = Tools.ConvToDecimal3(lgb.Mouvement.ToString().Replace("-", "")); // Conversion du mouvement du logbook en decimal
                xls.Write(m_Row, m_Col, ConvMouvement.ToString());  // colonne 5 ligne 17


                m_Col++; // Ajout d'une colonnes
                xls.Write(m_Row, m_Col, lgb.Lot); // colonne 6 ligne 17
            

                m_Col++; // Ajout d'une colonnes
                // Cell 21 holds a date: the part before the first space is split on '/' and its
                // first three parts joined again, so it needs at least three parts or the indexing
                // throws.
                string ConvDate = row.Cells[21].Value.ToString();
                string[] NewDate = ConvDate.Split(' ');
                string NewDate2 = NewDate[0];
                string[] Annee = NewDate2.Split('/');
                string MoisAnnee = Annee[0] + "/" + Annee[1] + "/" + Annee[2];
                xls.Write(m_Row, m_Col, MoisAnnee); // colonne 7 ligne 17


                m_Col++;
                // Column 8 is the product's sale price PUV, not a price from the logbook.
                xls.Write(m_Row, m_Col, prod.PUV.ToString()); // colonne 8 ligne 17

                // Every grid row makes one line here, whatever the logbook type.
                m_Col = 2;
                m_Row++;
            }

            xls.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(xls.m_FileName, true);
        }

        //--------------------------------------------------------------
        // Synthesis FA
        //--------------------------------------------------------------
        public void SyntheseTortavo(string client, DataGridView DGV)
        {
            int hr;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open(null);

            // Compteur du nom de fichier
            ExpeRecepPrintClass.m_CounterFile = "FA.txt";
            // The three invoice methods share the FA counter, so their invoice numbers form one
            // sequence.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileCounter == 0) fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\FA_" + fileCounter.ToString("00000");

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            hr = xls.StartExcelDocument2("FA_JOURNAL.xls", destFile);

            // Rend le document visible a l'ecran
            xls.ShowDocument(true);

            xls.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);
            xls.Replace("§NUMERO§", "'" + fileCounter.ToString("00000"), true);

            // The client argument is replaced by the Client cell of the first selected row; at
            // least one row must be selected.
            client = DGV.SelectedRows[0].Cells["Client"].Value.ToString();
            CContactGSM contact = m_GSM.GetContactByTableAndCompanyName("t_clients",client);

            if (contact != null)
            {
                xls.Replace("§SOCIETE2§", contact.Societe, true);
                xls.Replace("§ADRESSE2§", contact.Adresse, true);
                xls.Replace("§CODE2§", contact.Code, true);
                xls.Replace("§VILLE2§", contact.Ville, true);
            }

            // Lines start at sheet row 18, column 3.
            SetRow(18);
            SetCol(3);

            int Choix = 0;

            // A radio dialog asks which sale price to use; its three labels come from CConfig with
            // PUV, PUV2 and PUV3 as fallbacks.
            FendatraSelectForm form = new FendatraSelectForm();
            form.SetRadio();
            form.SetAllTexts(new string[] { CConfig.GetValue("PRODUITS", "COL_PUV", "PUV"), CConfig.GetValue("PRODUITS", "COL_PUV2", "PUV2"), CConfig.GetValue("PRODUITS", "COL_PUV3", "PUV3") });
            form.SetText("Choix du tarif de vente");
            form.ShowDialog();
            // GetResult 1 selects PU1, 2 selects PU2, and any other value falls back to PUV.
            Choix = form.GetResult();

            // Only selected rows are invoiced and annotated.
            foreach (DataGridViewRow row in DGV.SelectedRows)
            {
                decimal Convert = 0;
                decimal PUV = 0;
                string Negative = "";
                string idx = row.Cells[5].Value.ToString();
                CProduct product = m_GSM.GetProductById(Tools.ConvToInt(idx));
                // Cell 1 is converted with Convert.ToDateTime; only its short date is written.
                DateTime Date = System.Convert.ToDateTime(row.Cells[1].Value);
                
                // When the product is missing the price stays 0 and no line is written.
                if (product != null)
                switch(Choix)
                {
                    case 1:
                        PUV = product.PU1;
                        break;
                    case 2:
                        PUV = product.PU2;
                        break;
                    default:
                        PUV = product.PUV;
                        break;
                }

                // Layout: date in column 3, Ref[0] in 4, then Ref[3] in 7, designation in 8,
                // quantity in 9 and price in 14; the skipped columns keep the template's content.
                if (product != null)
                {
                    xls.Write(m_Row, m_Col, Date.ToShortDateString());
                    m_Col++;

                    xls.Write(m_Row, m_Col, product.Ref[0]);
                    m_Col = 7;

                    xls.Write(m_Row, m_Col, product.Ref[3]);
                    m_Col++;

                    xls.Write(m_Row, m_Col, product.Designation);
                    m_Col++;

                    Convert = Tools.ConvToDecimal3(row.Cells["mouvement"].Value);

                    // The sign is removed from the cell text, so both -5 and 5 give a quantity of
                    // 5.
                    if (Convert.ToString().Contains("-"))
                        Negative = row.Cells["mouvement"].Value.ToString().Replace("-", "");
                    else
                        Negative = row.Cells["mouvement"].Value.ToString();

                    Convert = Tools.ConvToDecimal3(Negative);
                    xls.Write(m_Row, m_Col, Convert.ToString());
                    m_Col = 14;

                    xls.Write(m_Row, m_Col, PUV.ToString());
                    m_Col++;
                }

                // The row advances even when the product is missing, leaving a blank line.
                m_Row++;
                SetCol(3);


                //INSERER LE NUMERO DE FA DANS LE CHAMPS COMMENTAIRE
                CLogbook Log = m_GSM.GetLogbookById(Tools.ConvToInt(row.Cells[0].Value));

                string DGVChamps = "";
                string LGBchamps = Log.Commentaire;
                // By default the comment becomes "Facture 00012 " plus a line break, followed by
                // the existing comment.
                DGVChamps = "Facture " + fileCounter.ToString("00000") + " \r\n" + Log.Commentaire;

                //remplacement si champs deja remplis.
                if (LGBchamps.Contains("Facture "))
                {
                    // If the comment already contains "Facture ", Temp points just past those 8
                    // characters and the next 5 are swapped for the new number, e.g. "Facture
                    // 00011" becomes "Facture 00012"; at least 5 characters must follow the
                    // marker.
                    int Temp = LGBchamps.IndexOf("Facture ") + 8;
                    DGVChamps = LGBchamps.Remove(Temp, 5).Insert(Temp, fileCounter.ToString("00000"));
                }

                // The comment is written back right away, one update per row, before the workbook
                // is closed.
                m_GSM.UpdateLogbookComment(Log.Id, DGVChamps);
            }

            xls.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(xls.m_FileName, true);
        }

        //--------------------------------------------------------------
        // Synthesis FA GaecTellaTo
        //--------------------------------------------------------------
        public void SyntheseGaecTellaTo(string client, DataGridView DGV)
        {
            int hr;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open(null);

            // Compteur du nom de fichier
            ExpeRecepPrintClass.m_CounterFile = "FA.txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileCounter == 0) fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\FA_" + fileCounter.ToString("00000");

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            hr = xls.StartExcelDocument2("FA.xls", destFile);

            // Rend le document visible a l'ecran
            xls.ShowDocument(true);

            xls.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);
            xls.Replace("§NUMERO§", "'" + fileCounter.ToString("00000"), true);


            // This invoice uses the client argument as given to find the contact.
            CContactGSM contact = m_GSM.GetContactByTableAndCompanyName("t_clients", client);

            if (contact != null)
            {
                xls.Replace("§SOCIETE2§", contact.Societe, true);
                xls.Replace("§ADRESSE2§", contact.Adresse, true);
                xls.Replace("§CODE2§", contact.Code, true);
                xls.Replace("§VILLE2§", contact.Ville, true);
            }

            // Lines start at sheet row 12, column 2.
            SetRow(12);
            SetCol(2);

            // Per product reference from cell 6, the list holds [0] the unsigned movement total
            // from cell 10 and [1] the number of grid rows, e.g. rows of -2 and -3 give [5, 2].
            Dictionary<string, List<decimal>> dict = new Dictionary<string, List<decimal>>();

            foreach (DataGridViewRow row in DGV.Rows)
            {
                string product        = row.Cells[6].Value.ToString();
                string mouvement    = row.Cells[10].Value.ToString();
                mouvement = mouvement.Replace("-", "");

                if (dict.ContainsKey(product))
                {
                    dict[product][0] += Tools.ConvToDecimal3(mouvement);
                    dict[product][1] += 1;
                }
                else
                {
                    List<decimal> lst = new List<decimal>();
                    lst.Add(Tools.ConvToDecimal3(mouvement));
                    lst.Add(1);
                    dict.Add(product, lst);
                }
            }

            // One line per reference in dictionary order; columns 2 to 8 hold row count,
            // designation, quantity, PUA, quantity times PUA, PUV, quantity times PUV.
            foreach (KeyValuePair<string, List<decimal>> node in dict)
            {
                // The reference must resolve to a product, as its fields are read without a null
                // check.
                CProduct Product  = m_GSM.GetProductByReference(node.Key);
                xls.WriteDecimal(m_Row, m_Col, node.Value[1]);
                m_Col++;
                xls.Write2(m_Row, m_Col, Product.Designation);
                m_Col++;

                xls.WriteDecimal(m_Row, m_Col, node.Value[0]);
                m_Col++;

                xls.WriteDecimal(m_Row, m_Col, Product.PUA);
                m_Col++;

                // Purchase total, e.g. quantity 5 at PUA 2.50 gives 12.50; the sale total below
                // uses PUV the same way.
                decimal X = node.Value[0] * Product.PUA;
                xls.WriteDecimal(m_Row, m_Col, X);         
                m_Col++;


                xls.WriteDecimal(m_Row, m_Col, Product.PUV);
                m_Col++;


                decimal Y = node.Value[0] * Product.PUV;
                xls.WriteDecimal(m_Row, m_Col, Y);
                m_Col++;
                m_Row++;
                SetCol(2);
            }

            xls.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(xls.m_FileName, true);
        }

        //--------------------------------------------------------------
        // Synthesis FA ZaltaDex
        //--------------------------------------------------------------
        public void SyntheseZaltaDex(DataGridView DGV, string client)
        {
            int hr;
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open(null);

            // Compteur du nom de fichier
            ExpeRecepPrintClass.m_CounterFile = "FA.txt";
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileCounter == 0) fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\FA_" + fileCounter.ToString("00000");

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            hr = xls.StartExcelDocument2("FA.xls", destFile);

            // Rend le document visible a l'ecran
            xls.ShowDocument(true);

            xls.Replace("§DATE§", DateTime.Now.ToShortDateString(), true);
            xls.Replace("§NUMERO§", "'" + fileCounter.ToString("00000"), true);


            // This invoice also fills phone and mail placeholders from the contact.
            CContactGSM contact = m_GSM.GetContactByTableAndCompanyName("t_clients", client);

            if (contact != null)
            {
                xls.Replace("§SOCIETE2§", contact.Societe, true);
                xls.Replace("§ADRESSE2§", contact.Adresse, true);
                xls.Replace("§CODE2§", contact.Code, true);
                xls.Replace("§VILLE2§", contact.Ville, true);
                xls.Replace("§TEL12§", contact.Tel1, true);
                xls.Replace("§MAIL2§", contact.Mail, true);
            }

            // Lines start at sheet row 17, column 2.
            SetRow(17);
            SetCol(2);

            // Only the unsigned movement total is kept per reference, e.g. -2 and -3 give 5.
            Dictionary<string, decimal> dict = new Dictionary<string, decimal>();

            foreach (DataGridViewRow row in DGV.Rows)
            {
                string product      = row.Cells[6].Value.ToString();
                string mouvement    = row.Cells[10].Value.ToString();
                mouvement = mouvement.Replace("-", "");

                if (dict.ContainsKey(product))
                    dict[product] += Tools.ConvToDecimal3(mouvement);
                else
                    dict.Add(product, Tools.ConvToDecimal3(mouvement));
            }

            // Three columns per reference: designation, total quantity and PUV; no line totals are
            // computed.
            foreach (KeyValuePair<string, decimal> node in dict)
            {
                CProduct Product = m_GSM.GetProductByReference(node.Key);
                xls.Write2(m_Row, m_Col, Product.Designation);
                m_Col++;
                xls.WriteDecimal(m_Row, m_Col, node.Value);
                m_Col++;
                xls.WriteDecimal(m_Row, m_Col, Product.PUV);
                m_Row++;
                SetCol(2);
            }

            xls.CloseExcelDocument(false);
            m_GSM.Close();

            Tools.Launcher(xls.m_FileName, true);
        }

        #region ProductsPrivonex

        private void SetRow(int row)
        {
            m_Row = row;
        }

        private void SetCol(int col)
        {
            m_Col = col;
        }

        /// <summary>
        /// Maps a fixed set of reason labels to one column letter; any unlisted label, null
        /// included, falls to the default J.
        /// </summary>
        private string GetFromReason(string reason)
        {
            switch (reason)
            {
                case "TMP HP (TS)":
                    return "M";

                case "TMP HP (Titan)":
                    return "N";

                case "TMP HP (Other)":
                    return "O";

                case "SVC Expense Equipment":
                    return "P";

                case "DEMO Refurb":
                    return "Q";

                case "SVC Loaner":
                    return "J";

                case "Distrib ICT US":
                    return "Z";

                default:
                    return "J";
            }

        }

        /// <summary>
        /// Only the first letter counts, as a 1-based column number: "h" is upper-cased to 'H'
        /// (72), giving 72 - 65 + 1 = 8; "AB" gives 1, and an empty name throws.
        /// </summary>
        private int NumColFromName(string ColName)
        {
            ColName = ColName.ToUpper();
            int index = ColName[0];
            return index - 'A' + 1;
        }


        // Retourne la colonne en fonction du client
        // Pas de parenthese = J | ()=ColName
        private string ColFromClient(string client)
        {
            // Colonne Default: J
            string ColName = "J";

            // Split la chaine avec parenthese
            string[] lsParen = client.Split('(', ')');

            // S'il y a plus de 1 element split
            // On a la colonne, sinon on garde la colonne par defaut
            if (lsParen.Length > 1)
                ColName = lsParen[1];

            // E.g. "Depot (M)" splits into "Depot ", "M" and "" and gives M; a name without '(' or
            // ')' keeps J.
            return ColName;
        }

        /// <summary>
        /// Copies the stock template to a numbered file in DOC and opens it; File.Copy throws if
        /// that destination file already exists.
        /// </summary>
        private CExcelDoc OpenPrivonexReport()
        {
            // Increment returns the new count, which is used here with three digits: 7 gives
            // PRIVONEX_007.xlsx.
            int Count = Persistant.Increment(PRIVONEX_FILE);
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\PRIVONEX_" + Count.ToString("000") + ".xlsx";
            System.IO.File.Copy("PRIVONEX.xlsx", destFile);

            // Ouverture de l'objet Report
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du document auquel on associe l'objet Report
            int hr = xls.OpenExcelDocument(destFile);
            // A failed open shows a message and returns null.
            if (hr != 0)
            {
                MessageBox.Show("Cannot open " + destFile);
                return null;
            }

            return xls;
        }


        /// <summary>
        /// Adds each selected row's unsigned movement to the cell whose row comes from Ref2 and
        /// whose column comes from the sub-stock, reading the cell first so repeated rows
        /// accumulate.
        /// </summary>
        public void SynthesePrivonex(DataGridView DGV, string client)
        {
            int NumCol      = 10;
            Cursor.Current = Cursors.WaitCursor;
            CExcelDoc xls   = OpenPrivonexReport();
            if (xls == null)
            {
                // No report exists on this path, so the cursor is restored before returning.
                Cursor.Current = Cursors.Default;
                return;
            }

            // The workbook stays hidden while it is filled.
            xls.ShowDocument(false);

            // With nothing selected, all rows are selected so the whole grid is used; this changes
            // the grid's visible selection.
            if (DGV.SelectedRows.Count == 0)
                DGV.SelectAll();

            m_GSM.Open(null);
            foreach (DataGridViewRow row in DGV.SelectedRows)
            {
                string type         = row.Cells["Type"].Value.ToString();

                // Modif rows are skipped and never touch the counts.
                if(type=="Modif")
                    continue;

                string reference    = row.Cells["Reference"].Value.ToString();

                string mouvement    = row.Cells["Mouvement"].Value.ToString();
                mouvement = mouvement.Replace("-", "");
                decimal mouve = Tools.ConvToDecimal3(mouvement);

                string sousstock = row.Cells["Sousstock"].Value.ToString();
                string tmp_client = row.Cells["Client"].Value.ToString();

                string ref2 = row.Cells["Ref2"].Value.ToString();

                // A row with no usable Ref2 has no sheet row and is reported and skipped.
                if (!Tools.IsValidString(ref2))
                {
                    MessageBox.Show("No report line for " + reference);
                    continue;
                }

                // Ref2 is taken directly as the sheet row number.
                m_Row = Tools.ConvToInt(ref2);

                CProduct produit = m_GSM.GetProductByReference(reference);
                if (produit == null)
                {
                    MessageBox.Show(reference + " not found");
                    continue;
                }



                // Unlisted sub-stocks keep column J; the RMA sub-stock takes its column from the
                // parentheses in the client name through ColFromClient.
                string ColRef = "J";
                switch (sousstock)
                {
                    case "FR-Lieusaint":
                        ColRef = "J";
                        break;

                    case "FR-Hugo":
                    case "FR-Refurb Lieusaint":
                        ColRef = "K";
                        break;

                    case "FR-RMA Lieusaint":
                        ColRef = ColFromClient(tmp_client);
                        break;

                    case "BE-Paul":
                        ColRef = "J";
                        break;

                    case "UK-Simon":
                        ColRef = "R";
                        break;

                    case "DE-Jonas":
                        ColRef = "S";
                        break;

                    case "DE-Lukas":
                        ColRef = "T";
                        break;

                    case "SP-Spain Office":
                        ColRef = "U";
                        break;

                    case "SP-Pablo":
                        ColRef = "V";
                        break;

                    case "SW-Suisse Office":
                        ColRef = "W";
                        break;

                    case "UK-Instinctive":
                        ColRef = "Z";
                        break;

                    case "UK-RMA Instinctive":
                        ColRef = "Z";
                        break;

                    case "DE-Medsecure":
                        ColRef = "Z";
                        break;

                    case "DE-Distri Marco":
                        ColRef = "Z";
                        break;

                    case "DE-RMA Medsecure":
                        ColRef = "Z";
                        break;
                }

                // E.g. a cell holding 4 and a movement of -3 gives 4 + 3 = 7 written back.
                NumCol = NumColFromName(ColRef);
                string result = xls.ReadCell(m_Row, NumCol);
                TelneRo.CLog.Trace("Reference: " + reference + " Row: " + m_Row.ToString() + " Col: " + NumCol.ToString() + " Value: " + result);

                decimal temp = Tools.ConvToDecimal3(result);
                xls.WriteDecimal(m_Row, NumCol, temp + mouve);
            }
            // Data source is closed first, then the workbook is closed and launched.
            m_GSM.Close();
            xls.CloseExcelDocument(false);
            Cursor.Current = Cursors.Default;
            Tools.Launcher(xls.m_FileName, true);
        }


        // Expedie la synthese Privonex
        //-------------------------------
        // Entrees: colonne H, ligne = Ref[0] du produit
        // Sorties: ligne et colonne donnees par le client du logbook
        public void NewSynthesePrivonex(DataGridView DGV)
        {
            int NumCol  = 0;
            int Row     = 0;

            // Liste d'entree
            List<string> EntryList  = new List<string>();

            // Liste de Sortie
            List<string> OutputList = new List<string>();

            // Key: Ref     //////  Val: Somme
            Dictionary<string, decimal> EntryOutDict  = new Dictionary<string, decimal>();

            // Key: Ref,Mouvement    //////   Val: Ref2,Colonne
            Dictionary<string, string> OutputDict     = new Dictionary<string, string>();

            // Cursor important
            Cursor.Current = Cursors.WaitCursor;

            // Create les rapports
            ExpeRecepPrintClass.m_CounterFile = PRIVONEX_FILE;
            // Same counter name as OpenPrivonexReport, so both stock reports share one numbering,
            // written here with five digits.
            Persistant.Increment(ExpeRecepPrintClass.m_CounterFile);

            // Lecture du compteur
            int fileCounter = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);
            if (fileCounter == 0)
                fileCounter = 1;

            // Generation du nom du fichier de sortie
            string destFile = System.IO.Directory.GetCurrentDirectory() + "\\DOC\\PRIVONEX_" + fileCounter.ToString("00000");

            // Instanciation de l'object Excel
            CExcelDoc xls = new CExcelDoc();

            // Ouverture du Template et copie vers destFile
            int hr = xls.StartExcelDocument2("PRIVONEX.xlsx", destFile, ".xlsx", false);
            // Logbooks are read while the template copy stays hidden, as StartExcelDocument2 gets
            // false here.
            m_GSM.Open(null);
            // Parcours chaque DGV et extrait les entree et sortie
            // On met les Entree et Sortie dans deux liste distincte
            foreach (DataGridViewRow NodeRow in DGV.Rows)
            {
                // Lecture du logbook de la ligne
                CLogbook Log = m_GSM.GetLogbookById(Tools.ConvToInt(NodeRow.Cells[0].Value));
                // Rows whose logbook is not found are ignored.
                if(Log!=null)
                {
                    // Clé "%REF%;%MV%"
                    string keyDict      = Log.Reference + ";" + Log.Mouvement.ToString();
                    // MakeDictOutput splits this on ';' and expects reference, movement, client
                    // and sub-stock in that order.
                    string keyOutDict   = Log.Reference + ";" + Log.Mouvement.ToString() + ";" + Log.Client + ";" + Log.SST;
                    // Both French and English type names are accepted; any other type is dropped.
                    switch (Log.Type)
                    {
                        // Entree
                        case "Entree":
                        case "Input":
                            EntryList.Add(keyDict);
                            break;
                        // Sortie
                        case "Sortie":
                        case "Output":
                            OutputList.Add(keyOutDict);
                            break;
                        // Neither Sortie|Entree, Skip
                        default: break;
                    }
                }
            }


            // Inputs become signed totals per reference; outputs stay one entry each, with a
            // "row;column" target as value.
            MakeDictInput(EntryList,EntryOutDict);
            MakeDictOutput(OutputList,OutputDict);

            // Every input total goes into column H, number 8.
            NumCol = NumColFromName("H");

            // Pour Chaque ref produit dans le dictionnaire...
            foreach(KeyValuePair<string,decimal> node in EntryOutDict)
            {
                // Get Champs produit
                CProduct prodNode = m_GSM.GetProductByReference(node.Key);
                // Only references with a product were added by MakeDictInput; the product's Ref[0]
                // gives the sheet row.
                Row = Tools.ConvToInt(prodNode.Ref[0]);

                // The input total replaces whatever that cell held.
                xls.WriteDecimal(Row, NumCol, node.Value);
            }


            foreach (KeyValuePair<string, string> nodeOut in OutputDict)
            {
                // Any ';' added for key uniqueness sits at the end, so index 1 is still the
                // movement.
                string[] ListAux = nodeOut.Key.Split(';');
                string tmp_mvnt = ListAux[1];

                if (tmp_mvnt.Contains("-"))
                    tmp_mvnt = tmp_mvnt.Replace("-", "");

                decimal Mouvement = Tools.ConvToDecimal3(tmp_mvnt);

                // Si ligne et colonne trouvees
                if (nodeOut.Value != "")
                {
                    // E.g. "42;M" gives row 42 and column 13; an empty value means no contact was
                    // found and the output is skipped.
                    string[] Stock=  nodeOut.Value.Split(';');
                    Row    = Tools.ConvToInt(Stock[0]);
                    NumCol = NumColFromName(Stock[1]);

                    // Pour eviter l'ecraser lis d'abord
                    string StrRead  = xls.ReadCell(Row, NumCol);
                    decimal Whrite  = Tools.ConvToDecimal3(StrRead);
                    // Outputs add up in the cell, e.g. a cell holding 3 and a movement of -2
                    // becomes 5.
                    decimal Result  = Whrite + Mouvement;

                    xls.WriteDecimal(Row, NumCol, Result);
                }
            }

            m_GSM.Close();
            Cursor.Current = Cursors.Default;
            xls.CloseExcelDocument(false);
            Tools.Launcher(xls.m_FileName, true);
        }

        // Make le dictionnaire des Outputs
        public void MakeDictOutput(List<string> lst, Dictionary<string, string> dict)
        {
            // Holds the "row;column" target built for each output.
            string OutputStock  = "";

            foreach (string node in lst)
            {
                // Each entry must have four ';' fields or the indexing throws.
                string[] Aux    = node.Split(';');
                string Ref      = Aux[0];
                string Mvnt     = Aux[1];
                string Client   = Aux[2];
                string SST      = Aux[3];
                string Id       = "";

                CProduct Product = m_GSM.GetProductByReference(Ref);

                // Si Refs trouvées
                if (Product != null)
                {
                    string Key = Ref + ";" + Mvnt;

                    // Sub-stock picks the region whose contact field gives the column; an unlisted
                    // sub-stock leaves Id empty, so GetRowCol appends no column.
                    switch (SST)
                    {
                        // Sorties France
                        case "FR-Lieusaint":
                        case "FR-Hugo":
                        case "FR-Refurb Lieusaint":
                        case "FR-RMA Lieusaint":
                            Id = "FR";
                            break;

                        // Sorties Etranger
                        case "BE-Paul":
                        case "UK-Simon":
                        case "UK–Simon":
                        case "DE-Jonas":
                        case "DE-Lukas":
                        case "SP-Spain Office":
                        case "SP-Pablo":
                        case "SW-Suisse Office":
                            Id = "EU";
                            break;

                        // Sorties Autre
                        case "UK-Instinctive":
                        case "UK-RMA Instinctive":
                        case "DE-Medsecure":
                        case "DE-Distri Marrco":
                        case "DE-Distri Marco":
                        case "DE-RMA Medsecure":
                            Id = "OTHER";
                            break;
                    }

                    // The product's Ref[0] is the sheet row, and the client name is used to find
                    // the contact.
                    OutputStock = GetRowCol(Id, Client, Product.Ref[0]);

                    // Every output is kept. A repeated reference and movement gets an extra ';'
                    // appended so its key stays unique.
                    while (dict.ContainsKey(Key))
                        Key += ";";
                    dict.Add(Key, OutputStock);
                }
                // Sinon on affiche Error
                else
                {
                    // Unknown references are reported and dropped from the output.
                    MessageBox.Show(Ref + " not found");
                }
            }
        }

        public void MakeDictInput(List<string> lst, Dictionary<string, decimal> dict)
        {
            foreach (string node in lst)
            {
                string[] Aux    = node.Split(';');
                string Ref      = Aux[0];
                // The movement keeps its sign, so inputs of 5 and -2 for one reference total 3.
                string mouvement = Aux[1];

                CProduct Product = m_GSM.GetProductByReference(Ref);

                if (Product != null)
                {
                    if (dict.ContainsKey(Ref))
                    {
                        dict[Ref] += Tools.ConvToDecimal3(mouvement);
                    }
                    else
                    {
                        dict.Add(Ref, Tools.ConvToDecimal3(mouvement));
                    }
                }
                else
                {
                    // Unknown references are reported and left out of the totals.
                    MessageBox.Show(Ref + " not found");
                }
            }
        }

        // Retourne le nom de la colonne et la ligne correspondant aux infos recues
        public string GetRowCol(string localisation, string reason, string ref2)
        {
            // Stays empty when no contact matches, which NewSynthesePrivonex treats as no target.
            string StockRet = "";

            // Par rapport a la société, on retourne la colonne dans Privonex. (Colonne seulement pour les autre)
            CContactGSM contact = m_GSM.GetContactByTableAndCompanyName("t_clients", reason);

            // The row comes first, then the column read from a contact field chosen by region: Web
            // for FR, Adresse for EU, Code for OTHER; e.g. ref2 "42" and Web "M" give "42;M".
            if (contact != null)
            {
                // Envoyer la ligne en premier
                StockRet = ref2 + ";";

                // Dictionnaire des companies
                switch (localisation)
                {
                    case "FR":
                        StockRet += contact.Web;
                        break;

                    case "EU":
                        StockRet += contact.Adresse;
                        break;

                    case "OTHER":
                        StockRet += contact.Code;
                        break;
                }
            }

            return StockRet;
        }

        #endregion ProductsPrivonex
    }
}
