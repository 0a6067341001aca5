/*
 * Database maintenance actions behind the buttons of a tools control. The actions exchange the
 * parameter file with the t_params table, check sub-stock totals, run customer- or ERP-specific
 * product imports, delete or import contact tables, export, reset or import the t_fifo table,
 * remove sync-conflict copies and back up tables and files. Handlers share the m_GSM database
 * object, usually in an Open, query, Close pattern, and some reuse the form's openFileDialog1.
 * CConfig flags and values decide which import or special action a button runs and which labels
 * are offered.
 */
#pragma warning disable 1591
#pragma warning disable 0162
#pragma warning disable 0168
#pragma warning disable 0219
#pragma warning disable 0169

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelneRo;
using LibJson;

namespace IxroZa
{
    public partial class UC_ToolsDB : UC_Mother
    {
        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, for example
        /// l'eau becomes l''eau. Null is returned unchanged.
        /// </summary>
        static string EscapeSqlText(string s)
        {
            if (s == null) return s;
            return s.Replace("'", "''");
        }

        #region CONFIG

        /// <summary>
        /// Yes pushes the local GSM.ini into the database and No pulls it back. Cancel matches
        /// neither branch, so nothing happens. Both branches point m_GSM at the connection string
        /// read from REMOTE.ini before opening.
        /// </summary>
        private void buttonServer_Click_1(object sender, EventArgs e)
        {
            DialogResult mydlgresult = MessageBox.Show("Voulez vous ou exporter les paramètres ?", "Paramètres", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (mydlgresult == DialogResult.Yes)
            {
                string connexion = FendatraFile.FileToString("REMOTE.ini");
                m_GSM.SetConnexionString(connexion);

                try
                {
                    int err = m_GSM.Open();
                    if (err != 0) MessageBox.Show("La connexion à échoué !");
                    string data = FendatraFile.FileToString(Environment.CurrentDirectory + "\\GSM.ini");
                    // The UPDATE below has no WHERE clause and changes nothing on an empty table,
                    // so one empty row is inserted first to give it a target.
                    if (m_GSM.GetCount("t_params") == 0) m_GSM.NonQuery("INSERT INTO t_params (data) VALUES ('')");
                    // The whole file goes into a quoted literal. With the MySQL flag set,
                    // Tools.FilterSQL prepares the text. Otherwise single quotes are doubled.
                    m_GSM.ExecuteReader("UPDATE t_params SET data = '" + (m_GSM.GetConnexionMySQL() ? Tools.FilterSQL(data) : EscapeSqlText(data)) + "'");
                    m_GSM.Close();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }

            if (mydlgresult == DialogResult.No)
            {
                string connexion = FendatraFile.FileToString("REMOTE.ini");
                m_GSM.SetConnexionString(connexion);
                try
                {
                    int err = m_GSM.Open();
                    if (err != 0) MessageBox.Show("La connexion à échoué !");
                    // The reader returns each distinct data value as one item, and each item
                    // becomes one line of the rewritten GSM.ini.
                    List<object> ret = m_GSM.ExecuteReader("SELECT DISTINCT data FROM t_params");
                    if (ret == null)
                    {
                        MessageBox.Show("Aucun paramètre dans la base de données !!");
                    }
                    if (ret.Count == 0) { MessageBox.Show("Aucun paramètre dans la base de données !!"); m_GSM.Close(); return; }

                    if (!File.Exists(Environment.CurrentDirectory + "\\GSM.ini"))
                    {
                        File.Create(Environment.CurrentDirectory + "\\GSM.ini").Close();
                    }

                    // StreamWriter opened with only a path overwrites the file, so the local
                    // parameters are fully replaced by the database content.
                    StreamWriter sr = new StreamWriter(Environment.CurrentDirectory + "\\GSM.ini");
                    foreach (object r in ret)
                    {

                        string line = (string)r;
                        sr.WriteLine(line);
                    }
                    sr.Close();
                    m_GSM.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion

        #region SOUS STOCKS

        /// <summary>
        /// Lists products whose stored quantity differs from the sum of their sub-stock columns,
        /// writes them to a report and can realign the quantities.
        /// </summary>
        private void buttonSousStocks_Click(object sender, EventArgs e)
        {
            int err = m_GSM.Open();

            string req = "SELECT reference FROM t_produits WHERE quantite <> ";
            // Builds the sum of the sub-stock columns. With SousStock = 3 the query ends in
            // "quantite <> sst1 + sst2 + sst3". With 0 the expression after <> stays empty.
            for (int i = 0; i < CConfig.SousStock; i++)
            {
                req += "sst" + (i + 1);
                if (i < CConfig.SousStock - 1) req += " + ";
            }

            List<object> lst = m_GSM.ExecuteReader(req);

            if (lst.Count == 0) Local.MsgBox("Aucune erreur", " No errors");
            else
            {
                FendatraFile.ListToFile(lst, "SST_Errors.txt");
                Tools.Launcher("SST_Errors.txt", true);

                // For this OEM, the logbook-based correction replaces the question below.
                if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
                {
                    CorrectSSTFromLogbook();
                    return;
                }

                bool mydlgresult = Local.MyQuestion(new Form(), "Souhaitez vous corriger les quantités ?",
                    "Do you want to carrect quantities ?");

                if (mydlgresult == true)
                {
                    // Each listed reference is recalculated by UpdateProductQtyFromSSTQtys.
                    foreach (object r in lst)
                        m_GSM.UpdateProductQtyFromSSTQtys(r.ToString());
                }
            }
            m_GSM.Close();
        }

        #endregion

        #region INIT CUSTOM-PENNYLANE

        /// <summary>
        /// Gives a generated reference to every product whose reference is not a valid string.
        /// </summary>
        void ImportSylaro()
        {
            int count = 0;
            int count2 = 0;

            int id_prod = 0;
            string reference = null;

            m_GSM.Open();
            // ExecuteReader returns the two selected columns as one flat list, id then reference
            // for each row. The parity of count2 tells which column the current item is: even
            // items are ids, odd items are references.
            List<object> VR = m_GSM.ExecuteReader("SELECT id, reference from t_produits");
            if (VR == null) return;


            foreach (object rec in VR)
            {
                if (count2 % 2 == 0)
                    id_prod = (int)rec;
                else
                {
                    reference = (string)rec;
                    if (!Tools.IsValidString(reference))
                    {
                        CProduct prod = m_GSM.GetProductById(id_prod);
                        if (prod != null)
                        {
                            string sf = prod.SousFamille;
                            // The new reference is built from the sub-family and the first two Ref
                            // entries. count only counts products found and rewritten.
                            prod.Reference = LibGSM.MakeReferenceSylaro(prod.SousFamille, prod.Ref[0], prod.Ref[1]);
                            m_GSM.UpdateProduct(prod);

                            count++;
                        }
                    }
                }

                count2++;
            }
            m_GSM.Close();
            MessageBox.Show("Mise à jour de " + count + " code-barres OK");
        }

        /// <summary>
        /// Upserts products fetched from the remote service. A product is matched by reference and
        /// updated when it exists, otherwise it is inserted.
        /// </summary>
        void ImportPennylane()
        {
            int count = 0;
            int count2 = 0;

            int err = m_GSM.Open();

            CJSON_Pennylane pennyLane = new CJSON_Pennylane();
            // URL and token come from the PENNYLANE section of the configuration.
            pennyLane.Init(CConfig.GetValue("PENNYLANE", "URL"), CConfig.GetValue("PENNYLANE", "TOKEN"));
            pennyLane.GetPennylaneProducts();
            if (pennyLane.m_Products == null || pennyLane.m_Products.Count == 0)
            {
                MessageBox.Show("Aucun produits");
                return;
            }

            // count counts updates and count2 counts inserts. The loop stops at the first non-zero
            // error, so the totals shown cover only the products handled before it.
            foreach (CJSON_Pennylane.CPennyLaneProduct prod in pennyLane.m_Products)
            {
                CProduct prod2 = m_GSM.GetProductByReference(prod.reference);
                bool exists = prod2 != null;
                if (!exists) prod2 = new CProduct();
                prod2.Designation = prod.description;
                prod2.Reference = prod.reference;
                prod2.Famille = prod.substance;
                prod2.PUA = prod.price_before_tax;
                prod2.PUV = prod.price;
                prod2.Ref[0] = prod.source_id;
                if (exists)
                {
                    err = m_GSM.UpdateProduct(prod2);
                    count++;
                }
                else
                {
                    err = m_GSM.InsertProduct(prod2);
                    count2++;
                }
                if (err != 0) break;
            }

            MessageBox.Show("Creation: " + count2 + "   Mise à jour: " + count + "  produits");
        }

        void DeletePennylane()
        {
        }


        /// <summary>
        /// Lets the user pick a price update or a stock and restock report, then runs the chosen
        /// action over every distinct Ref7 of the matching supplier's products. The method is async
        /// void, so the caller does not wait for it to finish.
        /// </summary>
        public async void ChoiceActionZenmeNia()
        {
            FendatraSelectForm sel = new FendatraSelectForm();
            sel.SetRadio();

            //IF CHANGE YOU NEED TO CHANGE SWITCH TOO !!
            sel.Set(new List<string>() { "Mise à jour prix d'achat", "Stock TopTex + Réappro"});
            sel.ShowDialog();
            int choice = sel.GetResult();

            m_GSM.Open();
            // Ref7 holds the SKU sent to the API. Rows with an empty Ref7 are left out.
            string req = "SELECT DISTINCT Ref7 FROM t_produits WHERE Fournisseur = 'Toptex' AND Ref7 <> ''";
            List<object> lstSku = m_GSM.ExecuteReader(req);
            string reqUpdate = "";

            switch(choice)
            {
                case 0:
                    await CAPIZenmeNia.Init();
                    foreach (object sku in lstSku)
                    {
                        // Each awaited call stores its result in static fields of CAPIZenmeNia.
                        // Those fields are read right after the call, before the next SKU
                        // overwrites them.
                        await CAPIZenmeNia.GetPUABySku(sku.ToString());
                        if (CAPIZenmeNia.m_CurrentPrice != null)
                        {
                            reqUpdate = "UPDATE t_produits SET PUA = " + CAPIZenmeNia.m_CurrentPrice + " WHERE Ref7 = '" + EscapeSqlText(sku.ToString()) + "'";
                            m_GSM.NonQuery(reqUpdate);
                            // The selling price is reset to twice the new purchase price. For
                            // example, PUA 4.5 gives PUV 9.
                            reqUpdate = "UPDATE t_produits SET PUV = PUA * 2 WHERE Ref7 = '" + EscapeSqlText(sku.ToString()) + "'";
                            m_GSM.NonQuery(reqUpdate);
                        }
                    }
                    break;
                
                case 1:
                    await CAPIZenmeNia.Init();
                    foreach (object sku in lstSku)
                    {
                        await CAPIZenmeNia.GetIncomingBySku(sku.ToString());
                        // -1 marks a SKU with no stock value. Other values are stored as text in
                        // Ref8.
                        if (CAPIZenmeNia.m_CurrentStock != -1)
                        {
                            reqUpdate = "UPDATE t_produits SET Ref8 = '" + CAPIZenmeNia.m_CurrentStock + "' WHERE Ref7 = '" + EscapeSqlText(sku.ToString()) + "'";
                            m_GSM.NonQuery(reqUpdate);
                        }
                    }

                    // Each incoming entry is a line of three semicolon-separated fields: SKU, date
                    // and stock. They are rewritten as a readable line in INCOMING.txt, which then
                    // opens.
                    if(CAPIZenmeNia.m_LstIncoming.Count > 0)
                    {
                        StreamWriter sr = new StreamWriter(Environment.CurrentDirectory + "\\INCOMING.txt");
                        foreach (string line in CAPIZenmeNia.m_LstIncoming)
                        {
                            string[] token = line.Split(';');
                            sr.WriteLine("SKU : " + token[0] + " | Date : " + token[1] + " | Stock : " + token[2]);
                        }
                        sr.Close();
                        Tools.Launcher(Environment.CurrentDirectory + "\\INCOMING.txt", true);
                    }
                    break;

                default:
                    return;
            }
            m_GSM.Close();
        }



        /// <summary>
        /// Sets the family of existing products from an Excel sheet the user picks. Column 0 holds
        /// the family and column 1 the reference to look up.
        /// </summary>
        void ImportPrivonex()
        {
            OpenFileDialog dlg1 = new OpenFileDialog();
            dlg1.ShowDialog();

            int err = 0;
            string FilePath = dlg1.FileName;
            
            if (!Tools.IsValidString(FilePath)) return;

            m_GSM.Open();

            // The sheet is converted to CSV with £ as the separator, so that commas or semicolons
            // inside cells do not split fields.
            err = CExcelDoc.ConvertExcelToCSV(FilePath, '£');
            if (err != 0)
            {
                MessageBox.Show("Problème avec la conversion du fichier");
                m_GSM.Close();
                return;
            }
            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE);
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                // Any line containing Famille, such as the header, is skipped.
                if (line.Contains("Famille")) continue;
                string[] token = line.Split('£');

                string fam = token[0];
                string des = token[1];
                // References not found are skipped silently.
                CProduct prod = m_GSM.GetProductByReference(des);
                if (prod != null)
                {
                    prod.Famille = fam;
                    m_GSM.UpdateProduct(prod);
                }
            }
            m_GSM.Close();
            sr.Close();
            MessageBox.Show("MAJ Famille OK");
        }

        /// <summary>
        /// Sets the unit of products from a semicolon file of reference;unit lines. count counts
        /// failed updates and count0 counts successful ones. References not found add to neither.
        /// </summary>
        public void ImportTELVAVIO()
        {
            int count = 0;
            int count0 = 0;
            int err = 0;
            OpenFileDialog dlg1 = new OpenFileDialog();
            if (dlg1.ShowDialog() != DialogResult.OK) return;

            string FilePath = dlg1.FileName;
            StreamReader sr = new StreamReader(FilePath);

            m_GSM.Open();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] token = line.Split(';');

                string Ref1 = token[0];
                string Unit = token[1];
                CProduct prod = m_GSM.GetProductByReference(Ref1);
                if (prod != null)
                {
                    prod.Unit = Unit;
                    err = m_GSM.UpdateProduct(prod);
                    if (err != 0) count++;
                    else count0++;
                }
            }
            m_GSM.Close();
            sr.Close();

            MessageBox.Show("Import terminé avec : \r\n" + count + " erreurs \r\n" + count0 + " produits mis à jour");
            count = 0;
        }

        /// <summary>
        /// Picks one custom import by priority: the API setting first, then the OEM flags, then the
        /// ERP setting. The first match returns, so only one import runs per click.
        /// </summary>
        void buttonCustomImport_Click(object sender, EventArgs e)
        {
            #region ZenmeNia
            if (CConfig.GetValue("API", "ZENMENIA") == "1")
            {
                ChoiceActionZenmeNia();
                return;
            }
            #endregion

            #region CALRARO

            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                ImportPrivonex();
                return;
            }

            #endregion

            #region SELRODEX

            if (CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
            {
                Specifique_SELRODEX.ImportOldQuantite(m_GSM);
                return;
            }
            #endregion


            if (CConfig.ERP == "PENNYLANE") ImportPennylane();
            else ImportSylaro();
        }

        #endregion

        /// <summary>
        /// Rebuilds logbook entries from an Excel export the user picks. Each row must have at
        /// least 25 semicolon-separated fields. Field 2 is not read, and the comment is left empty.
        /// </summary>
        void BRAROVAN()
        {
            m_GSM.Open();
            OpenFileDialog dlg1 = new OpenFileDialog();
            if (dlg1.ShowDialog() != DialogResult.OK) { m_GSM.Close(); return; }
            string FilePath = dlg1.FileName;
            int err = CExcelDoc.ConvertExcelToCSV(FilePath, ';');
            if (err != 0) { m_GSM.Close(); return; }
            // The converted CSV is read as UTF-7 text.
            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE, Encoding.UTF7);
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();

                string[] token = line.Split(';');

                CLogbook logb = new CLogbook();


                logb.Dates = token[0];
                logb.Type = token[1];
                logb.Commentaire = "";

                logb.Famille = token[3];
                string refe = token[4];
                string q = "SELECT ID FROM t_produits WHERE Reference = '" + EscapeSqlText(refe) + "'";

                // The product id is looked up by reference. When no product matches, ID_prod keeps
                // its default value.
                object ret = m_GSM.GetValue(q, true);
                if (ret != null) logb.ID_prod = Tools.ConvToInt(ret);
                logb.Reference = refe;

                logb.Ref2 = token[5];
                logb.Ref3 = token[6];
                logb.Ref4 = token[7];
                logb.Ref5 = token[8];
                logb.Ref6 = token[9];
                logb.Ref7 = token[10];

                logb.Designation = token[11];
                logb.Fournisseur = token[12];

                logb.Quantite = Tools.ConvToDouble(token[13]);
                logb.Mouvement = Tools.ConvToDouble(token[14]);
                logb.Mini = Tools.ConvToDouble(token[15]);
                logb.Emplacement = token[16];
                logb.PUA = Tools.ConvToDouble(token[17]);
                logb.PTA = Tools.ConvToDouble(token[18]);

                logb.PUV = Tools.ConvToDouble(token[19]);
                logb.PTV = Tools.ConvToDouble(token[20]);

                logb.Unit = token[21];

                logb.User = token[22];
                logb.Project = token[23];
                logb.Client = token[24];

                // Inserts each row without going through the usual formatted logbook path.
                m_GSM.InsertLogbookUnformated(logb);

            }
            m_GSM.Close();

        }


        /// <summary>
        /// The special button runs the OEM logbook rebuild, the OEM report check, or else a product
        /// import from a file the user chooses.
        /// </summary>
        private void ButtonSpecial_Click(object sender, EventArgs e)
        {
            #region BRAROVAN

            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                BRAROVAN();
                return;
            }
            #endregion

            // The txt filter is set before the OEM checks, so it stays on openFileDialog1 for
            // later uses of that dialog.
            if (CConfig.Sage == 1)
            {
                openFileDialog1.Filter = "fichier txt (*.txt)|*.txt";
                openFileDialog1.FileName = "*.txt";
            }

            #region CALRARO

            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                VerifNumReport();
                return;
            }
            #endregion

            DialogResult mydlgresult = openFileDialog1.ShowDialog();
            if (mydlgresult != DialogResult.OK) return;
            string FilePath = openFileDialog1.FileName;

            if (!Tools.IsValidString(FilePath)) return;

            Cursor.Current = Cursors.WaitCursor;
            // CImportProduct receives the connection before ImportSage uses it. A non-zero code is
            // shown as is.
            CImportProduct.Set(m_GSM);
            int err = CImportProduct.ImportSage(FilePath);
            if (err != 0) MessageBox.Show("Erreur importation: " + err);
            Cursor.Current = Cursors.Default;

        }

        #region CALRARO

        /// <summary>
        /// Numbers products by their position in PRIVONEX.xlsx from the working folder and lists
        /// references that are not found.
        /// </summary>
        void VerifNumReport()
        {
            string FilePath = Environment.CurrentDirectory + "\\PRIVONEX.xlsx";
            int err = CExcelDoc.ConvertExcelToCSV(FilePath, ';');
            if (err != 0) return;

            m_GSM.Open();
            // Every product's Ref2 is emptied before the pass.
            string req = "UPDATE t_produits SET Ref2 = ''";
            m_GSM.NonQuery(req);
            List<string> MISS = new List<string>();
            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE, Encoding.UTF7);
            int count = 0;
            while (!sr.EndOfStream)
            {
                // count is incremented before any skip, so it is the 1-based line number in the
                // file. For example, the product on the fifth line gets "5" in Ref[0] even when
                // earlier lines were blank.
                count++;
                string line = sr.ReadLine();

                string[] token = line.Split(';');
                string refe = token[2];
                if (refe == "") { continue; }
                CProduct prod = m_GSM.GetProductByReference(refe);
                if (prod != null)
                {
                    prod.Ref[0] = count.ToString();
                    m_GSM.UpdateProduct(prod);
                }
                else MISS.Add(refe);
            }
            sr.Close();

            m_GSM.Close();
            // Missing references are written to REF-MANQUANTES-REPORTING.txt in the working
            // folder.
            FendatraFile.ListToFile(MISS, Environment.CurrentDirectory + "\\REF-MANQUANTES-REPORTING.txt");

            MessageBox.Show("Terminé");

        }

        #endregion

     
        /// <summary>
        /// Writes one FIFO entry per product with its current quantity and PUA.
        /// </summary>
        private void InitFifo()
        {
            int err = 0;

            List<int> VI = m_GSM.GetMyIntList("Select ID from t_produits");
            if (VI == null) return;
            if (VI.Count == 0) return;
            foreach (int id in VI)
            {
                CProduct prod = m_GSM.GetProductById(id);
                // err accumulates, so after the first failure it stays non-zero and the loop
                // stops.
                err += m_GSM.FifoWrite(prod.Reference, prod.Quantite, prod.PUA);
                if (err != 0)
                {
                    m_GSM.Error();
                    break;
                }
            }

            m_GSM.Close();
            MessageBox.Show("Erreurs: " + err);
        }

        #region CONVERTIONS SPECIALES  (OBSOLETE)

        /// <summary>
        /// Option 0 exports t_fifo to Fifo.csv and opens it. Option 1 asks for confirmation and
        /// then calls FifoCreateTable.
        /// </summary>
        private void buttonFifo_Click_1(object sender, EventArgs e)
        {
            FendatraSelectForm sel = new FendatraSelectForm();
            sel.Set(new string[] { "Exporter", "RAZ" });
            sel.ShowDialog();
            switch (sel.GetResult())
            {
                case 0:
                    // The grid exists only to feed DGV_CopyToCSV2. An explicit BindingContext lets
                    // it bind while it is on no form.
                    DataGridView Gview = new DataGridView { AllowUserToAddRows = false, BindingContext = new BindingContext() };
                    DataTable dttest2 = new DataTable();
                    bindingSource1.DataSource = dttest2;
                    m_GSM.Open();
                    // The table is created if missing, so the export still works, with no rows, on
                    // a new database.
                    m_GSM.CreateTableIfNotExists("t_fifo");
                    int err = m_GSM.LoadTable1("SELECT * from t_fifo", dttest2);
                    m_GSM.Close();
                    // bound once filled: a grid on no form takes no later changes of its source
                    Gview.DataSource = bindingSource1;
                    DGV.DGV_CopyToCSV2("Fifo.csv", Gview, true, ";");
                    Tools.Launcher("Fifo.csv", true);
                    break;

                case 1:
                    bool mydlgresult = Local.MyQuestion(this, "Voulez-vous supprimer la table t_fifo", false);
                    if (mydlgresult)
                    {
                        m_GSM.Open();
                        m_GSM.FifoCreateTable();
                        m_GSM.Close();
                    }
                    break;
            }


        }

        public static string FilterAscii(string s)
        {
            string temp = "";

            string name = s;
            for (int a = 0; a < name.Length; a++)
            {
                char x = name[a];
                if (x == 65533)
                {
                    temp += "é";
                    continue;
                }
                temp += x;
            }
            return temp;
        }
        /// <summary>
        /// Repairs Ref2 values holding the replacement character. Each update matches on the old
        /// value, so every row sharing it is rewritten at once.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            m_GSM.Open();
            List<string> VR = m_GSM.GetMyList("select ref2 from t_produits");
            foreach (string r in VR)
            {
                string result = FilterAscii(r);
                if (result != r) m_GSM.NonQuery("UPDATE t_produits SET ref2='" + EscapeSqlText(result) + "' WHERE ref2 ='" + EscapeSqlText(r) + "'");
            }

            m_GSM.Close();
        }

        #endregion

        #region CONTACTS :  FOURNISSEURS-AFFAIRES-CLIENTS-MACHINES-TECHS-JOBS


        /// <summary>
        /// Builds the import choices in a fixed order: suppliers, clients and projects (always
        /// present), then machines, techs and jobs when enabled. Configured page names replace the
        /// default labels. buttonImportContacts_Click relies on this order when it maps the chosen
        /// index to a table.
        /// </summary>
        public List<string> RenameLabelImportContact(bool delete)
        {
            List<string> ret = new List<string>();
            string supplier = CConfig.GetValue("FOURNISSEURS", "PAGE");
            string client = CConfig.GetValue("CLIENTS", "PAGE");
            string affaire = CConfig.GetValue("AFFAIRES", "PAGE");


            if (Local.IsFrench())
            {

                if (delete) ret.Add("TOUT");
                if (supplier == null) ret.Add("Fournisseurs"); else ret.Add(supplier);
                if (client == null) ret.Add("Clients"); else ret.Add(client);
                if (affaire == null) ret.Add("Affaires"); else ret.Add(affaire);
                if (CConfig.Machines) ret.Add("Machines");
                if (CConfig.Techs) ret.Add("Techs");
                if (CConfig.Jobs != 0) ret.Add("Jobs");
            }
            else
            {
                if (delete) ret.Add(Local.Text(459));
                if (supplier == null) ret.Add(Local.Text(12)); else ret.Add(supplier);
                if (client == null) ret.Add(Local.Text(340)); else ret.Add(client);
                if (affaire == null) ret.Add(Local.Text(317)); else ret.Add(affaire); //PROJECTS
                if (CConfig.Machines) ret.Add(Local.Text(651));
                if (CConfig.Techs) ret.Add(Local.Text(652));
                if (CConfig.Jobs != 0) ret.Add(Local.Text(653));

            }

            return ret;

        }
        /// <summary>
        /// Builds uppercase labels for the delete choice. buttonClearContacts_Click matches the
        /// chosen text against its case labels, so these strings must stay identical to those
        /// labels.
        /// </summary>
        public List<string> LabelImportContact(bool delete)
        {
            List<string> ret = new List<string>();


            if (Local.IsFrench())

            {
                if (delete) ret.Add("TOUT");
                if (CConfig.Supplier != 0) ret.Add("FOURNISSEURS");
                if (CConfig.Affaire) ret.Add("AFFAIRES");
            }
            else
            {
                if (delete) ret.Add("ALL");
                if (CConfig.Supplier != 0) ret.Add("SUPPLIERS");
                if (CConfig.Affaire) ret.Add("PROJECTS");
            }
            if (CConfig.Client) ret.Add("CLIENTS");
            if (CConfig.Machines) ret.Add("MACHINES");
            if (CConfig.Techs) ret.Add("TECHS");
            if (CConfig.Jobs != 0) ret.Add("JOBS");

            return ret;


        }

        /// <summary>
        /// Deletes one contact table, or after a second confirmation all six, based on the label
        /// chosen.
        /// </summary>
        private void buttonClearContacts_Click(object sender, EventArgs e)
        {
            FendatraSelectForm sel = new FendatraSelectForm();

            sel.Set(LabelImportContact(true));
            sel.SetColors(this);
            string labelChoice = null;
            sel.SetRadio();

            sel.ShowDialog();

            // Text matching makes the result independent of which optional entries were listed.
            // The delete-all case runs its deletions itself and leaves labelChoice null.
            switch (sel.GetString().ToUpper())
            {
                case "TOUS":
                case "TOUT":
                case "ALL":
                    bool mydlgresult = Local.MyQuestion(this, "Supprimer tous les contacts", "Delete all contacts", false);
                    if (mydlgresult)

                    {
                        m_GSM.MyDelete(this, "t_fournisseurs", true);
                        m_GSM.MyDelete(this, "t_clients", true);
                        m_GSM.MyDelete(this, "t_affaires", true);
                        m_GSM.MyDelete(this, "t_machines", true);
                        m_GSM.MyDelete(this, "t_techs", true);
                        m_GSM.MyDelete(this, "t_jobs", true);
                    }
                    labelChoice = null;
                    break;

                case "SUPPLIERS":
                case "FOURNISSEURS":
                    labelChoice = "t_fournisseurs";
                    break;

                case "CLIENTS":
                    labelChoice = "t_clients";
                    break;

                case "PROJECTS":
                case "AFFAIRES":
                    labelChoice = "t_affaires";
                    break;

                case "MACHINES":
                    labelChoice = "t_machines";
                    break;

                case "TECHS":
                    labelChoice = "t_techs";
                    break;

                case "JOBS":
                    labelChoice = "t_jobs";
                    break;
            }
            if (labelChoice != null) m_GSM.MyDelete(this, labelChoice, true);
        }

        private void buttonImportContacts_Click(object sender, EventArgs e)
        {
            FendatraSelectForm sel = new FendatraSelectForm();

            sel.Set(RenameLabelImportContact(false));
            sel.SetColors(this);

            sel.ShowDialog();
            string choice1 = null;
            // Machines, Techs and Jobs are listed only when enabled: the index skips the missing ones.
            int choice = sel.GetResult();
            // Example with Machines off and Techs on: the list is Fournisseurs, Clients, Affaires,
            // Techs, Jobs. Index 3 becomes 4 (t_techs) and index 4 becomes 5 (t_jobs). With both
            // off, index 3 (Jobs) becomes 4, then 5.
            if (choice >= 3 && !CConfig.Machines) choice++;
            if (choice >= 4 && !CConfig.Techs) choice++;

            switch (choice)

            {
                case 0: choice1 = "t_fournisseurs"; break;
                case 1: choice1 = "t_clients"; break;
                case 2: choice1 = "t_affaires"; break;
                case 3: choice1 = "t_machines"; break;
                case 4: choice1 = "t_techs"; break;
                case 5: choice1 = "t_jobs"; break;
            }
            if (choice1 != null) MyImportContacts(choice1);
        }


        #endregion









        #region BATIGEST

        /// <summary>
        /// Creates the documents table, inserts a test document, reads back document 1 and shows
        /// its name and creation value. Error codes are summed and passed to Error.
        /// </summary>
        private void buttonCreateDocuments_Click(object sender, EventArgs e)
        {
            int err = m_GSM.Open();
            err += m_GSM.CreateTableDocuments();
            ELMERIA.CDocument obj = new ELMERIA.CDocument("TOTO", "Document de test");
            err += m_GSM.InsertDocument(obj);
            ELMERIA.CDocument obj2 = m_GSM.GetDocument(1);
            MessageBox.Show(obj2.m_Name + "\r\n" + obj2.m_Creation);
            m_GSM.Close();
            m_GSM.Error(err);
        }


        /// <summary>
        /// Runs two statements in order on one connection and traces both. Codes are summed, so the
        /// result is non-zero if either fails.
        /// </summary>
        int BatigestCopy(string req1, string req2)
        {
            CLog.Trace(req1);
            CLog.Trace(req2);

            int err = m_GSM.Open();
            err += m_GSM.NonQuery(req1);
            err += m_GSM.NonQuery(req2);
            m_GSM.Close();

            m_GSM.Error(err);
            return err;
        }

        /// <summary>
        /// Replaces the destination table with rows whose etat is T. INSERT…SELECT maps columns by
        /// position, so CODE goes into Societe, the project reference into Sigle, and so on down to
        /// Etat into Pays.
        /// </summary>
        int BatigestContact(string TSource, string TDestination)
        {
            string reqDelete = "DELETE FROM " + TDestination;
            string reqCopy = "INSERT INTO " + TDestination + "(Societe, Sigle, Web, Adresse, Code, Ville, Pays)";
            reqCopy += " SELECT CODE, `Référence chantier`, Libelle, NomClient, VilleClient, DateDebut, Etat FROM " + TSource;
            reqCopy += " WHERE etat = 'T'";

            return BatigestCopy(reqDelete, reqCopy);
        }

        /// <summary>
        /// Replaces the destination with stock-managed rows of type F. Positional mapping puts CODE
        /// in Reference, Codebarre in Ref2, etiqueref in Ref3, etiquette in Designation and PV in
        /// PUA.
        /// </summary>
        int BatigestElements(string TSource, string TDestination)
        {
            string reqDelete = "DELETE FROM " + TDestination;
            string reqCopy = "INSERT INTO " + TDestination + "(Reference, Ref2, Ref3, Designation, PUA)";
            reqCopy += " SELECT CODE, Codebarre, etiqueref, etiquette, PV FROM " + TSource;
            reqCopy += " WHERE type = 'F' AND Geststock = -1";

            return BatigestCopy(reqDelete, reqCopy);
        }


        /// <summary>
        /// Each copy is asked for separately and fully replaces its destination table.
        /// </summary>
        private void buttonBatigest_Click(object sender, EventArgs e)
        {
            bool mydlgresult =
                Local.MyQuestion(this, "Voulez-vous mettre à jour les Affaires depuis Batigest", false);
            if (mydlgresult)
                BatigestContact("ChantierDef", "t_affaires");

            mydlgresult =
                Local.MyQuestion(this, "Voulez-vous mettre à jour les Elements", false);
            if (mydlgresult)
                BatigestElements("ElementDef", "t_produits");
        }
        #endregion


        /// <summary>
        /// Imports a CSV into t_fifo, creating the table first if needed, and shows the line count
        /// ImportFifo returns.
        /// </summary>
        private void buttonImportFifo_Click(object sender, EventArgs e)
        {
            string dirs = ".\\*.csv";

            int err = Browse.CSVRead(openFileDialog1, dirs);
            if (err != 0) return;
            string filename = openFileDialog1.FileName;
            if (!Tools.IsValidString(filename)) return;
            m_GSM.Open();
            m_GSM.CreateTableIfNotExists("t_fifo");
            int count = m_GSM.ImportFifo(filename);
            m_GSM.Close();
            MessageBox.Show("Importé " + count + " lignes");


        }

        /// <summary>
        /// Gives each import and delete button a 120x50 size, then lets MyResizeAll3 arrange each
        /// panel's controls within the panel's size.
        /// </summary>
        void PlaceButtonPanel()
        {
            List<Control> VC = new List<Control>();
            List<Control> VC2 = new List<Control>();
            List<Control> VC3 = new List<Control>();
            foreach (Control c in panelImport.Controls)
            {
                VC.Add(c);
                c.Size = new Size(120, 50);
            }
            foreach (Control c in panelDelete.Controls)
            {
                VC2.Add(c);
                c.Size = new Size(120, 50);
            }
            // The Panel loop variable casts each child, so every child of panelActions must be a
            // Panel or an InvalidCastException is thrown.
            foreach (Panel c in panelActions.Controls)
            {
                VC3.Add(c);
            }
            m_GSMResize.MyResizeAll3(panelImport, VC, panelImport.Size);
            m_GSMResize.MyResizeAll3(panelDelete, VC2, panelDelete.Size);
            m_GSMResize.MyResizeAll3(panelActions, VC3, panelActions.Size);

        }

        private void buttonQuantity_Click(object sender, EventArgs e)
        {
            ClearQuantities();
        }



        private void buttonLots_Click(object sender, EventArgs e)
        {

            F_LotsTable fr = new F_LotsTable();
            fr.Show();

        }

        #region DROPBOX

        /// <summary>
        /// Finds files in one folder whose name matches the sync-conflict copy pattern and deletes
        /// them all after one confirmation.
        /// </summary>
        public static void RemoveDropBoxErrors(Control Parent, string DirName)
        {
            DirectoryInfo d = new DirectoryInfo(DirName);
            string[] Files = Directory.GetFiles(d.ToString(), "*(Copie en conflit*.*");
            if (Files.Length == 0) return;
            bool mydlgresult = false;
            // The question is asked only when Parent is a Form or a UserControl. For any other
            // control the answer stays false and nothing is deleted.
            if (Parent is Form) mydlgresult = Local.MyQuestion(Parent as Form, "Delete " + Files.Length + " dropbox conflicts in " + DirName, false);
            if (Parent is UserControl) mydlgresult = Local.MyQuestion(Parent as UserControl, "Delete " + Files.Length + " dropbox conflicts in " + DirName, false);
            if (mydlgresult == false) return;

            foreach (string str in Files)
                File.Delete(str);
        }

        private void buttonDropBox_Click(object sender, EventArgs e)
        {
            DialogResult mydlgresult = folderBrowserDialog1.ShowDialog();
            if (mydlgresult != DialogResult.OK) return;
            string DirName = folderBrowserDialog1.SelectedPath;
            RemoveDropBoxErrors(this, DirName);
            // The TEMP subfolder is cleaned as well when it exists, with its own confirmation.
            DirName += "\\TEMP";
            if (Directory.Exists(DirName)) RemoveDropBoxErrors(this, DirName);
        }
        #endregion


        private void buttonPlaces_Click(object sender, EventArgs e)
        {
            F_PlacesTable fr = new F_PlacesTable();
            fr.Show(this);
        }




        /// <summary>
        /// The first choice opens placement management with this control's colors and the
        /// connection set before Show. The second opens the places table.
        /// </summary>
        void PlaceEvravia()
        {
            FendatraSelectForm sel = new FendatraSelectForm();
            List<string> VI = new List<string> { "Gestion des emplacements", "Tableau des produits" };

            sel.Set(VI);
            sel.SetRadio();
            sel.ShowDialog();

            int res = sel.GetResult();
            switch (res)
            {
                case 0:
                    F_PlaceEvravia fp = new F_PlaceEvravia();
                    fp.SetColors(BackColor, buttonDeleteLogs.BackColor);
                    fp.Set(m_GSM);
                    fp.Show();
                    break;

                case 1:
                    F_PlacesTable fr = new F_PlacesTable();
                    fr.Show();
                    break;
            }

        }

        #region BACKUP 
        /// <summary>
        /// Dumps one table to a CSV in Destination with ; as the separator, using the configured
        /// connection string. On failure the dump tool's error is shown and its code returned.
        /// </summary>
        int SaveMySQL(string Destination, string TableName)
        {
            int err = 0;

            err =
                ZentaLinDump.CopyTableToCsv(Destination, CConfig.Connection, TableName, ";");

            if (err != 0) MessageBox.Show(ZentaLinDump.Error());

            return err;
        }


        /// <summary>
        /// Dumps every table listed by SHOW TABLES to the working folder. The connection is closed
        /// first, since the dumps use their own connection.
        /// </summary>
        void BackupWeb()
        {
            string Destination = Environment.CurrentDirectory + "\\";
            int count = 0;
            int err = m_GSM.Open();

            // This code will return a List<string>
            // containing the names of all tables in the
            // connected database.
            List<string> VI = m_GSM.GetMyStringList("show tables");
            m_GSM.Close();
            if (VI != null)
                foreach (string str in VI)
                {
                    // The loop stops at the first failed table, so the message can read, for
                    // example, Saved 3/10 tables.
                    if (SaveMySQL(Destination, str) != 0)
                    {
                        break;
                    }
                    count++;
                }
            MessageBox.Show("Saved " + count + "/" + (VI == null ? 0 : VI.Count) + "  tables");
        }

        /// <summary>
        /// Copies the working folder into a subfolder named after the weekday number (Sunday 0 to
        /// Saturday 6). For example, a Wednesday backup goes to DestinationPath\3, giving seven
        /// rotating copies.
        /// </summary>
        public static int DistantFileBackup(string DestinationPath)
        {
            int day = (int)DateTime.Now.DayOfWeek;
            DestinationPath += "\\" + day;
            string SourcePath = Environment.CurrentDirectory;
            int ret1 = 0;
            try
            {
                ret1 = FendatraFile.XCopy(SourcePath,
                                DestinationPath,
                                "*.*",
                                null,
                                true,
                                true
                                );

                int count = FendatraFile.GetXCopyCount();

                Local.MsgBox(count + " fichiers copiés", count + " files saved ");
            }
            catch
            {
                MessageBox.Show("La sauvegarde distante n'est pas implémentée dans cette version de TelneRo");
                ret1 = 1;
            }
            return ret1;
        }

        /// <summary>
        /// Runs the file backup when Destination is a valid string and reports OK or Error with the
        /// destination in both languages.
        /// </summary>
        void BackupFile(string Destination)
        {
            if (!Tools.IsValidString(Destination)) return;
            string dest1 = "Sauvegarde des fichiers vers " + Destination;
            string dest2 = "Files copy to " + Destination;

            int err = DistantFileBackup(Destination);
            if (err != 0) Local.MsgBox(dest1, dest2, " Error");
            else Local.MsgBox(dest1, dest2, " OK");
        }

        #endregion

    }

}

#pragma warning restore 219
#pragma warning restore 162
#pragma warning restore 168
#pragma warning restore 169

#pragma warning restore 1591
