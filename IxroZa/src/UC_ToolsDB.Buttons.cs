/*
 * Database maintenance screen logic. On load, CConfig decides which buttons, panels and labels
 * show and what some of them say. The delete panel starts disabled; buttonUnlockDelete must enable
 * it before any table-clearing button can be used. Other handlers import CSV files of prices,
 * logbook lines or compositions, find and remove duplicate OEM codes, fill blank references, and
 * replace values in a chosen table column. Most database steps open m_GSM, run SQL built as
 * strings, and close it again. The import handlers run their work on a new UC_ToolsDB instance
 * rather than on this control.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;
using static TaltalixLib.Datas;

using System.Net.Sockets;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Schema;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Net.Cache;
using System.Text;
using BeldaTro;
using TaltalixLib;

namespace IxroZa
{
    public partial class UC_ToolsDB : UC_Mother
    {
        /// <summary>
        /// Lists every ref2 value shared by more than one product into doublons.txt and opens it.
        /// If the user confirms, it deletes, within each duplicated ref2, every row whose supplier
        /// already appeared earlier for that code.
        /// </summary>
        void DoublonsBelnolia()
        {
            // The relative path resolves against the process working directory, so the report
            // lands wherever the application was started from.
            var sw = new StreamWriter(@".\doublons.txt");

            m_GSM.Open();

            string cmd = "SELECT ref2 FROM t_produits GROUP BY ref2 HAVING count(*) > 1 ";
            List<string> liste = m_GSM.ExecReadStringColumn(cmd);
            m_GSM.Close();

            // A null list is reported as having no duplicates. An empty list writes the zero count
            // and returns before the file is displayed.
            if (liste == null) { MessageBox.Show("Aucun doublon de CODE OEM"); return; }
            sw.WriteLine(liste.Count.ToString() + " doublons OEM trouvés");
            if (liste.Count == 0) return;
            
            foreach (string id in liste)
                sw.WriteLine(id);
            sw.Close();

            // The writer is closed just above so the whole list is on disk before the file is
            // launched.
            Tools.Launcher(".\\doublons.txt", true);

            bool delete = Local.MyQuestion(this, "Supprimer les doublons ?", false);
            if (!delete) return;

            var swsuppr = new StreamWriter("suppressions.txt");

            CProduct prod = new CProduct();

            m_GSM.Open();
            int nb = liste.Count;
            foreach (string id in liste)
            {
                // The modulo tests the value before the decrement, and the message shows the value
                // after it. With 1000 codes, the first pass tests 1000, which matches, and shows
                // "Plus que 999"; the next message appears when 500 is tested.
                if (nb-- % 500 == 0) MessageBox.Show("Plus que " + nb.ToString());
                if (!Tools.IsValidString(id)) continue;
                // Apostrophes are doubled so that a code such as O'R stays inside the SQL string
                // literal.
                string cmd2 = "SELECT id, fournisseur from t_produits WHERE ref2 = '" + id.Replace("'", "''") + "'";
                // ExecuteReader returns the selected fields as one flat list, so each row appears
                // as an id followed by its supplier. The loop below relies on that alternation.
                List<object> doublons = m_GSM.ExecuteReader(cmd2);


                int i = 0;
                int id_produit = 0;
                string fournisseur = "";
                List<string> fournisseurs = new List<string>();
                foreach (object lst in doublons)
                {
                    // Even positions hold the id. The odd position that follows reads the supplier
                    // and decides the fate of the id just read.
                    if (i++ % 2 == 0) // id
                        id_produit = Tools.ConvToInt(lst);
                    else
                    {
                        fournisseur = lst.ToString();
                        // Example for rows (5,A), (8,A), (9,B): supplier A is recorded at id 5, id
                        // 8 is deleted because A is already known, and id 9 is kept because B is
                        // new.
                        if (fournisseurs.Contains(fournisseur))
                        {
                            m_GSM.NonQuery("DELETE from t_produits WHERE id = " + id_produit);
                        }
                        else fournisseurs.Add(lst.ToString());
                    }
                }
            }
            swsuppr.Close();

            Tools.Launcher(@"suppressions.txt", true);


            m_GSM.Close();
        }

        /// <summary>
        /// Gives every product with an empty reference a reference of 10000 plus its id, so id 42
        /// becomes 10042.
        /// </summary>
        void MakeReference()
        {
            m_GSM.Open();
            String cmd = "UPDATE t_produits SET reference = 10000 + id WHERE reference = '';";
            m_GSM._Exec(cmd);
            m_GSM.Close();
            MessageBox.Show("Empty references updated");
        }

        private void buttonDoubles_Click(object sender, EventArgs e)
        {
            // Holding Ctrl switches the button from CheckDoubles to the reference repair, or to
            // lot-product creation for the PRIVONEX_117 configuration.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if(CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
                    MakeLotPRIVONEX();
                else 
                    MakeReference();
            }
            else CheckDoubles();
        }

        /// <summary>
        /// For each lot, it creates a product copied from the product that carries the lot's
        /// reference. The new product's reference is the lot reference and lot name joined by an
        /// underscore, so lot "A12" named "L3" gives "A12_L3". Its stock starts at zero and is then
        /// raised by the lot quantity.
        /// </summary>
        void MakeLotPRIVONEX()
        {
            m_GSM.Open();
            string cmd = "SELECT ID FROM t_lots";
            List<object> liste = m_GSM.ExecuteReader(cmd);
            if(liste.Count>0)
            {
                foreach (object ID in liste)
                {
                    CLot lot = m_GSM.GetLotById(Tools.ConvToInt(ID));
                    CProduct p = m_GSM.GetProductByReference(lot.Reference);
                    string newref = lot.Reference + "_" + lot.Nom;
                    // np and p name the same object, so the changes to reference and quantity
                    // below are made on the product just read. The original row is only read here.
                    CProduct np = p;
                    np.Reference = newref;
                    // The quantity is inserted as zero, and the lot quantity is added afterwards
                    // by the two UPDATE statements.
                    np.Quantite = 0;
                    m_GSM.InsertProduct(np);
                    // The product is reread by its new reference to obtain the Id assigned on
                    // insert. The UPDATE statements need that Id.
                    CProduct nprod = m_GSM.GetProductByReference(newref);
                    // The invariant culture keeps a dot as the decimal separator, so 2.5 stays a
                    // valid SQL number under a French locale.
                    string cmd1 = "UPDATE t_produits SET Quantite = Quantite + " + lot.Qty.ToString(CultureInfo.InvariantCulture) + " WHERE ID = " + nprod.Id.ToString();
                    string cmd2 = "UPDATE t_produits SET sst1 = sst1 + " + lot.Qty.ToString(CultureInfo.InvariantCulture) + " WHERE ID = " + nprod.Id.ToString();
                    m_GSM.NonQuery(cmd1);
                    m_GSM.NonQuery(cmd2);
                }
            }

            m_GSM.Close();
        }

        #region LOAD_BUTTONS
        /// <summary>
        /// Sets the visibility and captions of the controls from CConfig each time the control
        /// loads. Several controls are assigned more than once, so the last assignment in this
        /// method is the one that counts.
        /// </summary>
        private void ToolsDBControl_Load(object sender, EventArgs e)
        {
            m_GSM.SetDefaultConnection();

            // The remote button shows only when REMOTE.ini exists in the current working
            // directory.
            if (File.Exists(Environment.CurrentDirectory + "\\REMOTE.ini"))
                buttonRemote.Visible = true;
            else
                buttonRemote.Visible = false;

            // buttonAppros is set again from bcommande and finally from Demands alone further
            // down. Only that last assignment decides what the user sees.
            buttonAppros.Visible = (CConfig.Demands != 0);
            buttonAppros.Visible = (CConfig.Demands != 6); // pas de demandes en Box
            buttonAppros.Visible = ((CConfig.Demands != 0) && (CConfig.Demands != 6));

            buttonLots.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots || CConfig.NumeroSerie != CConfig.NS.Non_gere);
            buttonSubLots.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots && (CConfig.Placement > CConfig.Placements.Standard || CConfig.SousStock != CConfig.SST.Sans_sous_stocks));
            buttonDocuments.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots || CConfig.NumeroSerie != CConfig.NS.Non_gere);

            panelActLots.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots || CConfig.NumeroSerie != CConfig.NS.Non_gere);
            labelPropriete.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots || CConfig.NumeroSerie != CConfig.NS.Non_gere);
            buttonOperations.Visible = CConfig.Operation != CConfig.Operations.Op_none;
            buttonJobLogbook.Visible = false;
            buttonDropBox.Visible = CConfig.CRM != CConfig.CR.Aucun;
            buttonPaniers.Visible = CConfig.Panier != CConfig.Paniers.NonGeres;
            buttonSpecial.Visible = CConfig.SpecialCSV != CConfig.FileSpecial.NONE;
            buttonLogFilter.Visible = CConfig.SpecialCSV != CConfig.FileSpecial.NONE;

            // The backup panel shows when a backup path is configured. A CONNECTION2 entry under
            // DIVERS also shows it, and in that case export to server replaces the backup button.
            panelBackup.Visible = Tools.IsValidString(CConfig.Sauvegarde);

            string backup = CConfig.GetValue("DIVERS", "CONNECTION2");
            if (backup != null)
            {
                panelBackup.Visible = true;
                buttonBackUp.Visible = false;
                buttonExportServer.Visible = true;
            }
            panelActEmpl.Visible = (CConfig.Placement != CConfig.Placements.Standard);
            labelPlaces.Visible = (CConfig.Placement != CConfig.Placements.Standard);
            buttonPlaces.Visible = (CConfig.Placement != CConfig.Placements.Standard);
            buttonPlacesImport.Visible = (CConfig.Placement != CConfig.Placements.Standard);
            buttonDeleteCompos.Visible = (CConfig.Composition != CConfig.Compositions.Non_gere);

            bool bcommande = (CConfig.Commande != CConfig.CO.None) && (CConfig.Commande != CConfig.CO.Talvivik);
            buttonColis.Visible = bcommande;
            buttonOrders.Visible = bcommande;
            buttonDeleteOrders.Visible = bcommande;
            buttonAppros.Visible = bcommande;
            buttonPrices.Visible = CConfig.PrixCSV > 0;

            if (CConfig.Rental == 0 && CConfig.Storage == 0)
                buttonRental.Visible = false;

            if (CConfig.ImportLogBook)
                buttonImportLogBook.Visible = true;
            else buttonImportLogBook.Visible = false;

            buttonCustomDelete.Visible = false;
            // In the PENNYLANE configuration, the custom delete button is relabelled, and its
            // click handler calls DeletePennylane instead of clearing t_custom.
            if (CConfig.ERP == "PENNYLANE")
            {
                buttonCustomDelete.Visible = true;
                buttonCustomDelete.Text = "Pennylane";
            }

            if (CConfig.Batch == CConfig.Batchs.Sans_mini_lots)
                buttonBatchs.Visible = false;

            buttonImportCompos.Visible = (CConfig.Composition != CConfig.Compositions.Non_gere);
            buttonAppros.Visible = (CConfig.Demands != 0);

            labelSynchro.Visible = ((CConfig.MultiStocks && CConfig.SousStock != CConfig.SST.Sans_sous_stocks));
            panelActStock.Visible = ((CConfig.MultiStocks && CConfig.SousStock != CConfig.SST.Sans_sous_stocks));
            buttonSynchro.Visible = ((CConfig.MultiStocks && CConfig.SousStock != CConfig.SST.Sans_sous_stocks));

            groupBoxReplace.Visible = CConfig.Replace;
            buttonCheckLogbook.Visible = CConfig.SQL;
            buttonMessages.Visible = (CConfig.Messages != CConfig.MSG.Sans_Mobi);

            buttonSousStocks.Visible = (CConfig.SousStock != CConfig.SST.Sans_sous_stocks);

            // buttonCustomImport starts hidden. Each matching configuration below shows it and
            // sets its caption, so when several match, the last one checked (SELRODEX_131)
            // supplies the text.
            buttonCustomImport.Visible = false;

            // FIFO
            buttonFifo.Visible = (CConfig.Fifo != 0);
            buttonImportFifo.Visible = (CConfig.Fifo != 0);
            // WOO
            if (CConfig.EntreeCSV == 9)
            {
                buttonCustomImport.Visible = true;
                buttonCustomImport.Text = "Woo Commerce";
            }
            if (CConfig.ERP == "PENNYLANE")
            {
                buttonCustomImport.Visible = true;
                buttonCustomImport.Text = "Produits Pennylane";
            }
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                buttonProducts.Text = "Inventaire";
            }
            if (CConfig.GetValue("API", "ZENMENIA") == "1")
            {
                buttonCustomImport.Visible = true;
                buttonCustomImport.Text = "API";
            }
            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                buttonCustomImport.Visible = true;
                buttonCustomImport.Text = "Import PRIVONEX";
            }
            if (CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
            {
                buttonCustomImport.Visible = true;
                buttonCustomImport.Text = "Import SELRODEX";
            }
            // Captions assigned after this call, such as the Sage and PRIVONEX texts, come later
            // than anything SetTexts sets.
            SetTexts();

            buttonSAGE_BELNOLIA.Visible = (CConfig.Sage != CConfig.Sages.Sans_Sage) ||
                CConfig.Custom == CConfig.OEM.BELNOLIA_CAR_43 ||
                CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72) ||
                CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117);

            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                buttonSAGE_BELNOLIA.Text = "Produits (BRAROVAN)";

            if (CConfig.Storage != 0)
                buttonRental.Text = "Storage";

            buttonFifo.Visible = (CConfig.Fifo != 0);
            buttonLotSuppression.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots);

            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                labelPropriete.Text = "SN";
                buttonLotSuppression.Text = "SN";
                buttonSAGE_BELNOLIA.Text = "Num reporting";
            }

            buttonSubLotsSuppression.Visible = (CConfig.Lot != CConfig.Lots.Sans_lots) && CConfig.SousStock != CConfig.SST.Sans_sous_stocks;
            buttonBatigest.Visible = (CConfig.Batigest != null);
            buttonPickings.Visible = CConfig.CartPicking;

            // Deletion stays locked on every load until buttonUnlockDelete is confirmed.
            panelDelete.Enabled = false;
            if (CConfig.Placement == CConfig.Placements.Standard)
                buttonEmplacementSupp.Visible = false;

            // Runs after all visibility and caption settings are final.
            PlaceButtonPanel();
        }
        #endregion

        /// <summary>
        /// Asks for a CSV file and passes it to InputSimplePricesFromFile2 on a new UC_ToolsDB
        /// instance. The arguments depend on CConfig.PrixCSV: 2 passes 2 and "PUA", 12 passes 2 and
        /// "PUV", and any other value passes 1 and "PUA".
        /// </summary>
        private void InputPricesCSV()
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "produits (*.csv)|*.csv";
            OpenFileDialog1.Title = "Mise à jour des prix";
            DialogResult result = OpenFileDialog1.ShowDialog();
            if (result != DialogResult.OK) return;
            UC_ToolsDB tools = new UC_ToolsDB();
            Cursor.Current = Cursors.WaitCursor;
            int ret = 0;
            string fname = OpenFileDialog1.FileName;
            switch (CConfig.PrixCSV)
            {
                case 2:
                    ret = tools.InputSimplePricesFromFile2(fname, 4000, 2, "PUA");
                    break;
                case 12:
                    ret = tools.InputSimplePricesFromFile2(fname, 4000, 2, "PUV");
                    break;
                default:
                    ret = tools.InputSimplePricesFromFile2(fname, 4000, 1, "PUA");
                    break;
            }
            Cursor.Current = Cursors.Default;
            // A nonzero return from the import is treated as failure and reported to the user.
            if (ret != 0) MessageBox.Show("Une erreur s'est produite pendant l'intégration des prix");
        }

        /// <summary>
        /// Imports a semicolon-separated logbook file line by line into the logbook through
        /// InsertLogbookUnformated. It returns 9 if the database cannot be opened and 1 after an
        /// exception. Otherwise it returns the result of the last insert attempted, so a failure on
        /// an earlier line is not reflected when the last line succeeds.
        /// </summary>
        public int InputLogbookCSV(string Name)
        {
            double mouv = 0;
            string sst = "";
            List<string> emplacements = new List<string>();
            int errors = 0;

            // The counter starts at 1 and is decremented after the loop. With N lines reaching the
            // insert step, whether they succeed or fail, it ends at N+1 and reports N.
            m_ImportCount = 1;

            int ret = m_GSM.Open();
            if (ret != 0) return 9;

            string cmd = "";
            int fcolumn = 0;
            string[] cols = null;

            try
            {
                // TEMP/IMPORTS
                string tmp = "TEMP/import.txt";
                // The loop reads a copy placed in TEMP, overwritten on each import, rather than
                // the chosen file itself. The TEMP folder must exist relative to the working
                // directory.
                File.Copy(Name, tmp, true);
                // The text is decoded as UTF-7. A file saved in another encoding may have its
                // accented characters read differently.
                StreamReader sw = new StreamReader(tmp, System.Text.Encoding.UTF7);
                while (!sw.EndOfStream)
                {
                    cmd = sw.ReadLine();
                    // A header line is recognised by containing "Dates;Type" and is skipped.
                    if (cmd.Contains("Dates;Type")) continue;
                    cols = cmd.Split(new Char[] { ';' });
                    CLogbook log = new CLogbook();
                    fcolumn = 0;
                    // fcolumn++ yields 0 before moving to 1, so Id is always 0 and the file's
                    // first column is never read. Dates comes from column 1.
                    log.Id = fcolumn++;
                    log.Dates = cols[fcolumn++];
                    log.Type = cols[fcolumn++];
                    log.Commentaire = cols[fcolumn++];
                    log.Famille = cols[fcolumn++];
                    // The column layout depends on configuration. There is an optional sub-family
                    // column, then up to six extra reference columns, one per unit of
                    // CConfig.Option above zero. The reading order here must match the exported
                    // file exactly.
                    if (CConfig.SousFamille) log.SousFamille = cols[fcolumn++];
                    log.ID_prod = Tools.ConvToInt(cols[fcolumn++]);
                    log.Reference = cols[fcolumn++];
                    if (CConfig.Option > 0) log.Ref2 = cols[fcolumn++];
                    if (CConfig.Option > 1) log.Ref3 = cols[fcolumn++];
                    if (CConfig.Option > 2) log.Ref4 = cols[fcolumn++];
                    if (CConfig.Option > 3) log.Ref5 = cols[fcolumn++];
                    if (CConfig.Option > 4) log.Ref6 = cols[fcolumn++];
                    if (CConfig.Option > 5) log.Ref7 = cols[fcolumn++];
                    log.Designation = cols[fcolumn++];
                    log.Fournisseur = cols[fcolumn++];
                    // A non-numeric quantity skips only this line. A non-numeric movement or
                    // minimum below stops the whole import with break.
                    if (!Tools.IsDecimal(cols[fcolumn])) { MessageBox.Show("Valeur numérique attendue: " + cols[fcolumn]); continue; }
                    log.Quantite = Tools.ConvToDouble(cols[fcolumn++]);
                    if (!Tools.IsDecimal(cols[fcolumn])) { MessageBox.Show("Valeur numérique attendue: " + cols[fcolumn]); break; }
                    log.Mouvement = Tools.ConvToDouble(cols[fcolumn++]);
                    mouv = log.Mouvement;
                    if (!Tools.IsDecimal(cols[fcolumn])) { MessageBox.Show("Valeur numérique attendue: " + cols[fcolumn]); break; }
                    log.Mini = Tools.ConvToDouble(cols[fcolumn++]);
                    log.Emplacement = cols[fcolumn++];
                    if (CConfig.PUA)
                    {
                        log.PUA = Tools.ConvToDouble(cols[fcolumn++]);
                        log.PTA = Tools.ConvToDouble(cols[fcolumn++]);
                    }
                    // Each optional value is read only while index fcolumn is below the last
                    // index. With 20 columns, a value at index 19 is therefore never read by these
                    // three tests.
                    if (fcolumn < cols.Length - 1) log.PUV = Tools.ConvToDouble(cols[fcolumn++]);
                    if (fcolumn < cols.Length - 1) log.PTV = Tools.ConvToDouble(cols[fcolumn++]);
                    if (fcolumn < cols.Length - 1) log.User = cols[fcolumn++];
                    if (CConfig.SousStock != CConfig.SST.Sans_sous_stocks) log.SST = cols[fcolumn++];
                    sst = log.SST;
                    // For the QUADEVAN15 format, each line also changes the product's stock
                    // directly, before the column-count check below, so that change already
                    // applies if the line is then skipped.
                    if (CConfig.ImportCart == CConfig.ImportCartFormat.QUADEVAN15)
                    {
                        string SQL = "";
                        // For outputs, the movement is appended with no operator, so its own sign
                        // supplies one: -3 produces "Quantite -3". Other types add the movement
                        // explicitly.
                        if (log.Type.Contains("Sortie"))
                            SQL = "UPDATE t_produits SET Quantite = Quantite " + mouv.ToString(CultureInfo.InvariantCulture) + ", sst2 = sst2 " + mouv.ToString(CultureInfo.InvariantCulture) +
                                " WHERE ID = " + log.ID_prod.ToString();
                        else SQL = "UPDATE t_produits SET Quantite = Quantite + " + mouv.ToString(CultureInfo.InvariantCulture) + ", sst2 = sst2 + " + mouv.ToString(CultureInfo.InvariantCulture) +
                                " WHERE ID = " + log.ID_prod.ToString();
                        m_GSM.NonQuery(SQL);
                        // This statement has no WHERE clause, so the purchase total is recomputed
                        // for every product after each imported line.
                        string SQL2 = "UPDATE t_produits SET PTA = PUA * Quantite";
                        m_GSM.NonQuery(SQL2);
                    }

                    // Checks that enough columns remain for the configured destinations. With
                    // fcolumn 18, Destination 3 and 20 columns, 21 > 20 and the line is skipped.
                    // The optional invoice date column is not included in this count.
                    if (fcolumn + CConfig.Destination > cols.Length) { Local.MsgBox("Pas assez de colonnes", "Not enough columns"); continue; }

                    if (CConfig.Destination > 0) log.Destination1 = cols[fcolumn++];
                    if (CConfig.Destination > 1) log.Destination2 = cols[fcolumn++];
                    if (CConfig.Destination > 2) log.Destination3 = cols[fcolumn++];
                    if (CConfig.Destination > 3) log.Destination4 = cols[fcolumn++];
                    if (CConfig.Destination > 4) log.Destination5 = cols[fcolumn++];
                    if (CConfig.Destination > 5) log.Destination6 = cols[fcolumn++];
                    if (CConfig.Facturation)
                        log.Facture = Convert.ToDateTime(cols[fcolumn++]);

                    ret = m_GSM.InsertLogbookUnformated(log);
                    // errors is compared before it is incremented, so the import stops on the
                    // seventh failed insert.
                    if (ret != 0) { m_GSM.Error(); if (errors++ > 5) { break; } }

                    // The check uses the count before the increment, so the wait display first
                    // appears at the 1000th line reaching this point.
                    if (m_ImportCount++ % 1000 == 0) FendatraWait.Launch("Input:", m_ImportCount); // affichage en attente
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                // The bounds check prevents a second exception when the failure happened on a
                // missing column, for example a short line where cols[fcolumn] ran past the end.
                string column = (cols != null && fcolumn >= 0 && fcolumn < cols.Length) ? cols[fcolumn] : "";
                Local.MsgBox("Erreur\r\n" + cmd + "\r\n" + column, "Error ", ex.Message); ret = 1;
            }

            // Reached after both normal completion and an exception, so the connection is closed
            // and the count is shown in either case.
            m_GSM.Close();
            m_ImportCount--;
            Local.MsgBox(m_ImportCount.ToString() + " lignes importées avec succès", m_ImportCount.ToString() + Local.Text(446));

            return ret;
        }
        
        private void buttonPrices_Click(object sender, EventArgs e)
        {
            InputPricesCSV();
        }

        private void buttonProdSpecial_Click(object sender, EventArgs e)
        {
            // For EVRAVIA_109, answering yes runs the specific product import and returns.
            // Answering no falls through to the generic import form.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (Local.MyQuestion(this, "Import product number ?", false))
                {
                    Specifique_EVRAVIA.ImportSpecifiqueEVRAVIA(m_GSM);
                    return;
                }
            }
            F_Import f = new F_Import();
            f.ShowDialog();
        }

        private void buttonInventory_Click(object sender, EventArgs e)
        {
        }

        private void buttonImportExcel_Click(object sender, EventArgs e)
        {
            F_Import f = new F_Import();
            f.SetFileAuto(true);
            f.ShowDialog();
        }

        private void buttonImportLogBook_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "logbook (*.csv)|*.csv";
            OpenFileDialog1.Title = "Import logbook";
            DialogResult result = OpenFileDialog1.ShowDialog();
            if (result != DialogResult.OK) return;
            // The import runs on a separate control instance, and its nonzero return is the only
            // failure signal reported here.
            UC_ToolsDB tools = new UC_ToolsDB();
            Cursor.Current = Cursors.WaitCursor;

            int ret = 0;
            string fname = OpenFileDialog1.FileName;
            ret = tools.InputLogbookCSV(fname);
            Cursor.Current = Cursors.Default;
            if (ret != 0) MessageBox.Show("Une erreur s'est produite");
        }

        private void buttonBatchs_Click(object sender, EventArgs e)
        {
            F_BatchLogs f = new F_BatchLogs();
            f.SetColors(BackColor, buttonBatchs.BackColor);
            f.ShowDialog();
        }

        private void buttonImportCompos_Click(object sender, EventArgs e)
        {
            // EVRAVIA_109 and SELRODEX_131 use their own composition imports. All other
            // configurations ask for a file.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.EVRAVIA_109:
                    Specifique_EVRAVIA.ImportCompoEvravia(m_GSM, this);
                    break;
                case CConfig.OEM.SELRODEX_131:
                    Specifique_SELRODEX.ImportCompo(m_GSM);
                    break;
                default:
                    OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
                    // The BRARETEC18 format accepts a PDF bill of materials, which ConvertFromEBP
                    // turns into a file name. InputCompositionsFromFile then receives that name.
                    if (CConfig.ImportCart == CConfig.ImportCartFormat.BRARETEC18)
                        OpenFileDialog1.Filter = "nomenclature (*.pdf)|*.pdf";
                    else
                        OpenFileDialog1.Filter = "compositions (*.csv)|*.csv";
                    DialogResult result = OpenFileDialog1.ShowDialog();
                    if (result != DialogResult.OK) return;
                    string fname = OpenFileDialog1.FileName;
                    UC_ToolsDB tools = new UC_ToolsDB();
                    if (CConfig.ImportCart == CConfig.ImportCartFormat.BRARETEC18)
                        fname = CompositionImport.ConvertFromEBP(fname);
                    int ret = tools.InputCompositionsFromFile(fname);
                    if (ret != 0) MessageBox.Show("Une erreur s'est produite pendant l'intégration");
                    break;
            }
        }

        private void buttonPlanningIn_Click(object sender, EventArgs e)
        {
            // Both movements and carts are passed to MyDelete, in this order.
            m_GSM.MyDelete(this, "t_mouvements");
            m_GSM.MyDelete(this, "t_paniers");
        }

        private void buttonDeleteCompos_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_compos");
        }

        private void buttonDeleteProducts_Click(object sender, EventArgs e)
        {
            // Holding Ctrl passes false as MyDelete's third argument instead of true, for the
            // product table and for each dependent table below.
            bool fsql = true;
            if (Tools.ControlKeyPressed()) fsql = false;
            m_GSM.MyDelete(this, "t_produits", fsql);
            // Lots, places and sub-lots go to MyDelete together with products only when the
            // configuration manages them.
            if (CConfig.Lot != CConfig.Lots.Sans_lots || CConfig.NumeroSerie != CConfig.NS.Non_gere)
                m_GSM.MyDelete(this, "t_lots", fsql);
            if (CConfig.Placement != CConfig.Placements.Standard)
                m_GSM.MyDelete(this, "t_places", fsql);
            if (CConfig.Placement != CConfig.Placements.Standard && CConfig.Lot != CConfig.Lots.Sans_lots)
                m_GSM.MyDelete(this, "t_sublots", fsql);

            // With FIFO mode 1, the FIFO table is recreated after the deletions.
            if (CConfig.Fifo == 1)
            {
                m_GSM.Open();
                m_GSM.FifoCreateTable();
                m_GSM.Close();
            }
        }

        private void buttonDeleteLogs_Click(object sender, EventArgs e)
        {
            // Follows the same convention as product deletion: Ctrl passes false.
            m_GSM.MyDelete(this, "t_journal", !Tools.ControlKeyPressed());
        }

        private void buttonDeleteOperations_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_operations");
            m_GSM.MyDelete(this, "t_colis");
        }

        private void buttonDeleteOrders_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_commandes");
            m_GSM.MyDelete(this, "t_colis");
        }

        private void buttonJobLogbook_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_journal_jobs");
        }
        
        private void buttonColis_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_colis");
        }

        private void buttonPlacesDelete_Click(object sender, EventArgs e)
        {
            // BRAROVAN_72 uses its own places table. Other configurations send t_places to
            // MyDelete only when placement management is not standard.
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                m_GSM.MyDelete(this, "t_custom_places"); // table spéciale BRAROVAN
            }
            else
                if (CConfig.Placement != CConfig.Placements.Standard)
                m_GSM.MyDelete(this, "t_places");
        }

        private void buttonRental_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_locations");
        }

        private void buttonDemands_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_demandes");
        }

        private void buttonCustomDelete_Click(object sender, EventArgs e)
        {
            if (CConfig.ERP == "PENNYLANE")
                DeletePennylane();
            else m_GSM.MyDelete(this, "t_custom");
        }

        private void buttonDotations_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_dotations");
        }

        private void buttonMesages_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_messages");
        }

        private void buttonAppros_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_GSM.MyDelete(this, "t_appros");
            Cursor.Current = Cursors.Default;
        }

        private void buttonPaniers_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_paniers");
            m_GSM.MyDelete(this, "t_mouvements");
        }

        /// <summary>
        /// After lots, the propriete field is set to null on every product row.
        /// </summary>
        private void buttonLotSuppression_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_lots");
            m_GSM.Open();
            m_GSM.NonQuery("UPDATE t_produits SET propriete =null");
            m_GSM.Close();
        }

        /// <summary>
        /// Sub-lots are sent to MyDelete together with places when lots are managed.
        /// </summary>
        private void buttonEmplacementSupp_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_places");
            if (CConfig.Lot != CConfig.Lots.Sans_lots)
                m_GSM.MyDelete(this, "t_sublots");
        }

        private void buttonOperations_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_operations");
        }

        private void buttonDeletePickings_Click(object sender, EventArgs e)
        {
            m_GSM.MyDelete(this, "t_pickings");
        }

        private void buttonUnlockDelete_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when unlocking. Locking again happens immediately without
            // a question.
            if (!panelDelete.Enabled)
            {
                string ftxt = "ATTENTION, cette section permet de réinitialiser les données !\r\nVoulez vous continuer ?";
                string etxt = "BEWARE, this enables the datas initialization !\r\nContinue ?";
                bool ret = Local.MyQuestion(this, ftxt, etxt, false);
                if (!ret) return;
            }
            
            // The caption shows the action the next click will perform.
            panelDelete.Enabled = !(panelDelete.Enabled);
            if (panelDelete.Enabled)
                buttonUnlockDelete.Text = Local.Text("Verrouiller", "Lock");
            if (!panelDelete.Enabled)
                buttonUnlockDelete.Text = Local.Text("Déverrouiller", "Unlock");
        }

        private void buttonSynchro_Click(object sender, EventArgs e)
        {
            F_MultiStock f = new F_MultiStock();
            f.Set(m_GSM);
            f.ShowDialog();
        }

        private void comboBoxTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected table name goes into the SQL text unquoted. Only letters, digits,
            // underscores and dots are accepted, so "dbo.t_produits" loads while "t produits" is
            // ignored.
            if (!Regex.IsMatch(comboBoxTable.Text, @"^[\w\.]+$")) return;
            loadDGVRecupHeader("SELECT * FROM " + comboBoxTable.Text, dataGridView1);
        }

        /// <summary>
        /// Replaces every exact occurrence of the target value in the chosen column of the chosen
        /// table with the new value.
        /// </summary>
        private void buttonReplace_Click(object sender, EventArgs e)
        {
            try
            {
                // All four fields must be filled. An empty field only shows a message and sends
                // nothing to the database.
                if (comboBoxTable.Text == "" || comboBoxColonne.Text == "" || textBoxMotCible.Text == "" || textBoxMotReplace.Text == "")
                {
                    MessageBox.Show("Vous devez remplir les champs !");
                }
                else
                {
                    m_GSM.Open();

                    // The two values are quoted with doubled apostrophes, so O'Neil is sent as
                    // 'O''Neil'. Table and column names come from the combo boxes and are inserted
                    // unquoted.
                    string cmd = "UPDATE " + comboBoxTable.Text + " SET " + comboBoxColonne.Text + " = '" + textBoxMotReplace.Text.Replace("'", "''") + "' WHERE " + comboBoxColonne.Text + " = '" + textBoxMotCible.Text.Replace("'", "''") + "'";
                    int resultat = m_GSM.NonQuery(cmd);
                    m_GSM.Close();
                    // A nonzero NonQuery result is treated as an error and handed to m_GSM.Error.
                    if (resultat != 0)
                    {
                        m_GSM.Error();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Loads the query result into a new DataTable bound to both bindingSource1 and the grid.
        /// It then refills comboBoxColonne with the grid's column headers, so the column choices
        /// for a replacement always follow the table last loaded.
        /// </summary>
        public void loadDGVRecupHeader(string cmd, DataGridView dgv)
        {
            comboBoxColonne.Items.Clear();
            DataTable table = new DataTable();
            int resultat = m_GSM.LoadTable1(cmd, table);
            bindingSource1.DataSource = table;
            dgv.DataSource = table;
            // A positive result from LoadTable1 is reported through m_GSM.Error. The grid is still
            // bound to whatever the table received.
            if (resultat > 0)
            {
                m_GSM.Error();
            }
            int nbcolumn = dgv.Columns.Count;
            string[] tableau = new string[nbcolumn];

            for (int i = 0; i < nbcolumn; i++)
            {
                string DataGridView1col1 = dgv.Columns[i].HeaderText;
                tableau[i] = DataGridView1col1;
                comboBoxColonne.Items.Add(DataGridView1col1);
            }
        }

        private void buttonCheckLogbook_Click_1(object sender, EventArgs e)
        {
            F_LogBookCheck f = new F_LogBookCheck();
            f.Set(m_GSM);
            f.ShowDialog();
        }
    }
}
