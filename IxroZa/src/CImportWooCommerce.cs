/*
 * Imports WooCommerce CSV exports into the product store passed as LibGSM, using one of seven
 * layouts chosen by a type number. InputWoo resets the shared static counters, opens the store and
 * the woo.txt log, and dispatches to one importer. It then writes a summary, closes everything and
 * opens the log. Each importer checks the comma-separated header with WooFileFormat, splits every
 * line with GetTokens or GetTokens3, and matches products by UGS through GetProductByRef2 or by ID
 * through GetProductByRef4. Per-line failures are counted and logged without stopping the import;
 * only an exception ends it early, through WooError.
 */
using TelneRo;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IxroZa
{
    public static class CImportWooCommerce
    {
        /// <summary>
        /// Lines read, counted in GetTokens and GetTokens3 for every line including the header;
        /// InputWoo resets it to 0 before each import.
        /// </summary>
        static int m_Lines = 1;
        /// <summary>
        /// Along with the next two fields, counts updated, failed or unknown, and created products;
        /// InputWoo resets them and WriteResults reports them.
        /// </summary>
        static int m_Diff = 0;
        static int m_Err = 0;
        static int m_Create = 0;
        /// <summary>
        /// Assigned only in InputWoo, so the per-format importers rely on being called through it.
        /// </summary>
        static StreamWriter MyLog = null;

        /// <summary>
        /// Reads only the first line and splits it on commas. With two expected headers, extra
        /// columns are accepted, so ID,UGS,Nom passes the ID,UGS check. When h3 is given, exactly
        /// three columns are required. An empty file yields one empty field and fails.
        /// </summary>
        static bool WooFileFormat(string FN, string h1, string h2, string h3=null)
        {
            // The file is opened just for the header and closed before the importer reopens it.
            StreamReader sr = new StreamReader(FN, Encoding.UTF8);
            string Line = sr.ReadLine();
            sr.Close();
            if (Line == null) Line = "";

            string[] entetes = Line.Split(',');
            int err = 0;
            string error = "Format attendu: "+ h1 + "," + h2;
            if (entetes.Length < 2) err++;
            if (entetes[0] != h1) err++;
            if (entetes.Length >= 2 && entetes[1] != h2) err++;
            if (h3 != null)
            {
                if (entetes.Length != 3) err++;
                else if (entetes[2] != h3) err++;
                error = error + "," + h3;
            }
            if (err != 0)
            {
                error = error + "\r\nFormat lu: " + Line;
                MessageBox.Show(error);
                // On a mismatch the caller returns 2 without reading further.
                return false;
            }

            return true;
        }

        // Enlever les guillemets et les points-virgules qui posent pb
        static string FilterLine(string Line)
        {
            Line = Line.Replace("\"", "");
            Line = Line.Replace(";", "");
            return Line;
        }

        // Ajoute la ligne contenant le résumé d'importation
        static void WriteResults(StreamWriter MyLog, int C1, int C2, int C3, int C4)
        {
            // The first figure is the raw line count, header included.
            MyLog.WriteLine(C1.ToString() + " références traitées");
            MyLog.WriteLine(C2.ToString() + " références modifiées");
            MyLog.WriteLine(C3.ToString() + " références inconnues");
            MyLog.WriteLine(C4.ToString() + " références créées");
        }

        /// <summary>
        /// Splits at the first comma only, so 12,AB,x gives id 12 and ugs AB,x. A line with no
        /// comma, or a comma at position 0, gives (0, 0). Returns null when the first field equals
        /// FirstLineToken, which drops the header row.
        /// </summary>
        static Tuple<string,string> GetTokens(string Line, string FirstLineToken)
        {
            string id = "0"; string ugs = "0";
            Line = FilterLine(Line);
            m_Lines++;
            int pos = Line.IndexOf(',');
            if (pos > 0)
            {
                id = Line.Substring(0, pos);
                if (id == FirstLineToken) return null; // premiere ligne
                ugs = Line.Substring(pos+1);
            }

            return new Tuple<string, string>(id, ugs);
        }
        /// <summary>
        /// Like GetTokens, but the remainder is split again at its first comma. 5,AB12,Chaise, bois
        /// gives id 5, ugs AB12 and name 'Chaise, bois', so the name keeps any later commas.
        /// Without a second comma the name stays 0.
        /// </summary>
        static Tuple<string, string, string> GetTokens3(string Line, string FirstLineToken)
        {
            string id = "0"; string ugs = "0"; string nom = "0";
            Line = FilterLine(Line);
            m_Lines++;
            int pos = Line.IndexOf(',');
            if (pos > 0)
            {
                id = Line.Substring(0, pos);
                if (id == FirstLineToken) return null; // premiere ligne
                ugs = Line.Substring(pos + 1);
                pos = ugs.IndexOf(',');
                if (pos > 0)
                {
                    nom = ugs.Substring(pos + 1);
                    ugs = ugs.Substring(0, pos);
                }
            }
            return new Tuple<string, string, string>(id, ugs, nom);
        }

        /// <summary>
        /// Shows the line number and content, then the exception message through Local.MsgBox; the
        /// 1 it returns becomes the importer's result.
        /// </summary>
        static int WooError(string Line,int count, Exception ex)
        {
            MessageBox.Show("Erreur sur la ligne " + count.ToString()+"\r\n"+Line);
            Local.MsgBox("Erreur ", "Error ", ex.Message);
            return 1;
        }
        // Importation   Product ID;UGS
        public static int InputWooUGS(LibGSM GSM, string CsvFileName)
        {
            // Stores the WooCommerce ID from column 0 in Ref[2] of the product whose UGS matches
            // column 1.
            int err = 0;
            if (WooFileFormat(CsvFileName, "ID", "UGS") == false) return 2;
            string Line = "";
            string id = null;
            string ugs = null;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(CsvFileName, Encoding.UTF8);
                while (true)
                {
                    Line = sr.ReadLine();
                    if (Line == null) break;
                    Tuple<string, string> tuple = GetTokens(Line, "ID");
                    // The header row comes back as null and is skipped.
                    if (tuple == null) continue;
                    id = tuple.Item1;
                    ugs = tuple.Item2;
                    CProduct prod = GSM.GetProductByRef2(ugs);
                    if (prod == null)
                    {
                        MyLog.WriteLine("Inconnu: " + id + "\t" + ugs);
                        m_Err++;
                    }
                    else
                    {
                        // Only an ID different from the stored Ref[2] triggers a write.
                        if (prod.Ref[2] != id)
                        {
                            prod.Ref[2] = id;
                            int ret = GSM.UpdateProduct(prod);
                            string s = "Mise à jour: " + id + "\t" + ugs;
                            // err keeps the last failing update status. Unlike the other
                            // importers, it is not reset after the loop, so any failed update is
                            // returned.
                            if (ret != 0) { s = "Erreur " + s; m_Err++; err = ret; } else m_Diff++;
                            MyLog.WriteLine(s);
                        }
                    }
                }

                sr.Close();
            }

            catch (Exception ex) { if (sr != null) sr.Close(); err = WooError(Line, m_Lines, ex); }
            return err;
        }

        // Importation   UGS;Nom de Produit
        public static int InputWooNames(LibGSM GSM, string CsvFileName)
        {
            // Column 0 is the UGS and the rest of the line the name. An unknown UGS creates a
            // product with zero stock; a known one has its designation replaced when it differs.
            if (WooFileFormat(CsvFileName, "UGS", "Nom") == false) return 2;
            string Line = "";
            string ugs = null;
            string nom = null;

            int err = 0;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(CsvFileName, Encoding.UTF8);
                while (true)
                {
                    Line = sr.ReadLine();
                    if (Line == null) break;
                    Tuple<string, string> tuple = GetTokens(Line, "UGS");
                    if (tuple == null) continue;
                    ugs = tuple.Item1;
                    nom = tuple.Item2;

                    // filtrer les produits gérés en prix au poids
                    if (ugs.Length < 5)
                    {
                        MyLog.WriteLine("Ignoré: " + ugs + "\t" + nom);
                        continue;
                    }

                    CProduct prod = GSM.GetProductByRef2(ugs);
                    if (prod == null)
                    {
                        MyLog.WriteLine("Création: " + ugs + "\t" + nom);
                        // A new product uses the UGS both as Reference and as Ref[0].
                        prod = new CProduct();
                        prod.Reference = ugs;
                        prod.Designation = nom;
                        prod.Ref[0] = ugs;
                        prod.Quantite = 0;
                        err = GSM.InsertProduct(prod);
                        if (err != 0) { MyLog.WriteLine("Erreur création: " + ugs + "\t" + nom); m_Err++; }
                        else m_Create++;
                    }
                    else
                    {
                        // Names are compared exactly, after FilterLine has removed quotes and
                        // semicolons.
                        if(nom != prod.Designation)
                        {
                            prod.Designation = nom;
                            err = GSM.UpdateProduct(prod);
                            string s = "Mise à jour: " + prod.Reference + "\t" + ugs + "\t" + nom;
                            if (err != 0) { s = "Erreur " + s; m_Err++; } else m_Diff++;
                            MyLog.WriteLine(s);
                        }
                    }
                }

                sr.Close();
                // Per-line insert or update failures are only logged and counted; after a full
                // read the result is 0.
                err = 0;
            }

            catch (Exception ex) { if (sr != null) sr.Close(); err = WooError(Line, m_Lines, ex); }
            return err;
        }

        // Importation   Product ID;UGS;Nom de Produit
        public static int InputWooIdUgsNames(LibGSM GSM, string CsvFileName)
        {
            // Like InputWooNames but with the ID in column 0. The ID is stored in Ref[2] only for
            // newly created products; existing products only have their designation compared and
            // updated.
            if (WooFileFormat(CsvFileName, "ID", "UGS", "Nom") == false) return 2;
            string Line = null;
            string id = null;
            string ugs = null;
            string nom = null;
            int err = 0;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(CsvFileName, Encoding.UTF8);
                while (true)
                {
                    Line = sr.ReadLine();
                    if (Line == null) break;
                    Tuple<string, string, string> tuple = GetTokens3(Line, "ID");
                    if (tuple == null) continue;
                    id = tuple.Item1;
                    ugs = tuple.Item2;
                    nom = tuple.Item3;
                    CProduct prod = GSM.GetProductByRef2(ugs);
                    if (prod == null)
                    {
                        MyLog.WriteLine("Création: " + ugs + "\t" + nom);
                        prod = new CProduct();
                        prod.Reference = ugs;
                        prod.Designation = nom;
                        prod.Ref[0] = ugs;
                        prod.Ref[2] = id;
                        prod.Quantite = 0;
                        err = GSM.InsertProduct(prod);
                        if (err != 0) { MyLog.WriteLine("Erreur création: " + ugs + "\t" + nom); m_Err++; }
                        else m_Create ++;
                    }
                    else
                    {
                        if (nom != prod.Designation)
                        {
                            prod.Designation = nom;
                            err = GSM.UpdateProduct(prod);
                            string s = "Mise à jour: " + prod.Reference + "\t" + ugs + "\t" + nom;
                            if (err != 0) { s = "Erreur " + s; m_Err++; } else m_Diff++;
                            MyLog.WriteLine(s);
                        }
                    }
                }

                sr.Close();
                err = 0;
            }

            catch (Exception ex) { if (sr != null) sr.Close(); err = WooError(Line, m_Lines, ex); }
            return err;
        }

        // Importation des prix WooCommerce des produits   UGS;PUV = Prix de vente
        public static int InputWooPrices(LibGSM GSM, string CsvFileName)
        {
            // The expected second header keeps its quotes because the header line is compared
            // before FilterLine strips them.
            if (WooFileFormat(CsvFileName, "UGS", "\"Tarif régulier\"") == false) return 2;
            string Line = "";
            string ugs = null;
            string prix = null;
            int err = 0;
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(CsvFileName, Encoding.UTF8);
                while (true)
                {
                    Line = sr.ReadLine();
                    if (Line == null) break;
                    Tuple<string, string> tuple = GetTokens(Line, "UGS");
                    if (tuple == null) continue;
                    ugs = tuple.Item1;
                    prix = tuple.Item2;
                    CProduct prod = GSM.GetProductByRef2(ugs);
                    if (prod == null)
                    {
                        MyLog.WriteLine("Inconnu: " + ugs + "\t" + prix);
                        m_Err++;
                    }
                    else
                    {
                        // The price text is parsed with ConvToDecimal3. Only a changed price is
                        // written, so importing the same file twice leaves m_Diff at 0 the second
                        // time.
                        decimal nume = Tools.ConvToDecimal3(prix);
                        if (prod.PUV != nume)
                        {
                            prod.PUV = nume;
                            prod.UpdateTotalPrices(0);
                            err = GSM.UpdateProduct(prod);
                            string s = "Mise à jour: " + prod.Reference + "\t" + ugs + "\t" + prix;
                            if (err != 0) { s = "Erreur " + s; m_Err++; } else m_Diff++;
                            MyLog.WriteLine(s);
                        }
                    }
                }
                sr.Close();
                err = 0;
            }

            catch (Exception ex) { if (sr != null) sr.Close(); err = WooError(Line, m_Lines, ex); }
            return err;
        }

        // Ajouter une quantité
        static int Operation(LibGSM GSM, CProduct Prod, decimal Nb)
        {
            // Adds the signed difference to stock and recomputes totals with it. A positive amount
            // logs Entree with Retour WC; otherwise it logs Sortie with Vente WC. The update and
            // logbook statuses are summed, so any failure gives a nonzero result and calls
            // GSM.Error.
            Prod.Quantite += Nb;
            Prod.UpdateTotalPrices(Nb);
            int err = GSM.UpdateProduct(Prod);

            if (Nb > 0) err += GSM.InsertLogbook3("Entree", Prod, Nb, null, null, "Retour WC", null, null);
            else err += GSM.InsertLogbook3("Sortie", Prod, Nb, null, null, "Vente WC", null, null);

            if (err != 0) GSM.Error();
            return err;
        }

        // Importation des stocks   ID;Stock,ce sont les quantités en stock
        public static int InputWooQuantities(LibGSM GSM, string CsvFileName)
        {
            // Matches products by WooCommerce ID through GetProductByRef4 and treats Ref[1] as the
            // stock text last imported, applying only the difference.
            if (WooFileFormat(CsvFileName, "ID", "Stock")==false) return 2;
            string Line = "";
            string id = null;
            string stck = null;
            int err = 0;
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(CsvFileName, Encoding.UTF8);
                while (true)
                {
                    Line = sr.ReadLine();
                    if (Line == null) break;
                    Tuple<string, string> tuple = GetTokens(Line, "ID");
                    if (tuple == null) continue;
                    // Lines with no usable first comma come back with ID 0 and are skipped.
                    if (tuple.Item1 == "0") continue;
                    id = tuple.Item1;
                    stck = tuple.Item2;
                    CProduct prod = GSM.GetProductByRef4(id);
                    if (prod == null)
                    {
                        MyLog.WriteLine("Inconnu: " + id + "\t" + stck);
                        m_Err++;
                    }
                    else
                    {
                        string myStock = prod.Ref[1];
                        // The comparison is on raw text, so 10 against 10.0 still counts in
                        // m_Diff. If both parse to the same value, the change is 0 and nothing is
                        // written.
                        if (myStock != stck)
                        {
                            decimal newq = Tools.ConvToDecimal(stck);
                            decimal oldq = Tools.ConvToDecimal(prod.Ref[1]);
                            m_Diff++;
                            prod.Ref[1] = stck;
                            // Example: Ref[1] is 10 and the file says 7, so q is -3, and Operation
                            // lowers stock by 3 and logs a Sortie. Ref[1] was set just before, so
                            // the product passed to Operation already carries the new text.
                            decimal q = newq - oldq;
                            if (q != 0)
                            {
                                err = Operation(GSM, prod, q);
                                string s = "Mise à jour: " + prod.Reference + "\t" + id + "\t" + myStock + "\t" + stck;
                                if (err != 0) s = "Erreur " + s;
                                MyLog.WriteLine(s);
                            }
                        }
                    }
                }
                sr.Close();
                err = 0;
            }

            catch (Exception ex) { if (sr != null) sr.Close(); err = WooError(Line, m_Lines, ex); }
            return err;
        }

        // Importation des stocks sous la forme ref,qté
        // si le produit n'existe pas on le crée quand Create est vrai
        public static int InputWooUgsQuantities(LibGSM GSM, string CsvFileName,bool Create)
        {
            // Same difference logic as InputWooQuantities but matched by UGS. With Create true, an
            // unknown UGS becomes a new product whose stock and Ref[1] come from the file.
            if (WooFileFormat(CsvFileName, "UGS", "Stock") == false) return 2;
            string Line = "";
            string ugs = null;
            string stck = null;
            int err = 0;
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(CsvFileName, Encoding.UTF8);
                while (true)
                {
                    Line = sr.ReadLine();
                    if (Line == null) break;
                    Tuple<string, string> tuple = GetTokens(Line, "UGS");
                    if (tuple == null) continue;
                    if (tuple.Item1 == "0") continue;
                    ugs = tuple.Item1;
                    stck = tuple.Item2;
                    CProduct prod = GSM.GetProductByRef2(ugs);
                    if (prod == null)
                    {
                        if(Create)
                        {
                            // When the stock contains a minus sign, apostrophes are removed, so
                            // '-3 becomes -3 before parsing.
                            if (stck.Contains("-")) stck = stck.Replace("'", "");
                            prod = new CProduct();
                            prod.Ref[0] = ugs; prod.Reference = ugs;
                            prod.Quantite = Tools.ConvToDecimal(stck);
                            // Ref[1] stores the text of the parsed quantity, which later imports
                            // compare with the file value; creation writes no logbook entry.
                            prod.Ref[1] = prod.Quantite.ToString();
                            err = GSM.InsertProduct(prod);
                            if (err != 0) { MyLog.WriteLine("Erreur création: " + ugs + "\t" + stck); m_Err++; }
                            else { MyLog.WriteLine("Creation produit nouveau: " + ugs + "\t" + stck); m_Create++; }
                        }
                        else
                        {
                            MyLog.WriteLine("Inconnu: " + ugs + "\t" + stck);
                            m_Err++;
                        }
                    }
                    else
                    {
                        string myStock = prod.Ref[1];
                        if (myStock != stck)
                        {
                            // Apostrophes are stripped here too, after the text comparison, so '-3
                            // against a stored -3 still counts as a difference.
                            if (stck.Contains("-")) stck = stck.Replace("'", "");
                            decimal newq = Tools.ConvToDecimal(stck);
                            decimal oldq = Tools.ConvToDecimal(prod.Ref[1]);
                            m_Diff++;
                            prod.Ref[1] = stck;
                            decimal q = newq - oldq;
                            if (q != 0)
                            {
                                err = Operation(GSM, prod, q);
                                string s = "Mise à jour: " + prod.Reference + "\t" + ugs + "\t" + myStock + "\t" + stck;
                                if (err != 0) s = "Erreur " + s;
                                MyLog.WriteLine(s);
                            }
                        }
                    }
                }
                sr.Close();
                err = 0;
            }

            catch (Exception ex) { if (sr != null) sr.Close(); err = WooError(Line, m_Lines, ex); }
            return err;
        }

        // Appel générique à l'ouverture d'un fichier CSV de WooCommerce
        public static int InputWoo(LibGSM GSM, string FName, int typ)
        {
            // The counters are static and shared by all importers, so each call resets them.
            Cursor.Current = Cursors.WaitCursor;
            m_Lines = 0;
            m_Diff = 0;
            m_Err = 0;
            m_Create = 0;
            int err = GSM.Open(null);
            // A failed open returns 9 before the log is created.
            if (err != 0) return 9;

            // The log is woo.txt in the current directory and is overwritten on each import.
            MyLog = new StreamWriter(".\\woo.txt");
            // typ values: 1 IDs, 2 prices, 3 names, 4 stock by ID, 5 ID with UGS and names, 6
            // stock by UGS, 7 stock by UGS with creation. Any other value runs no importer but
            // still writes a summary of zeros.
            if (typ == 1) err = InputWooUGS(GSM, FName);
            if (typ == 2) err = InputWooPrices(GSM, FName);
            if (typ == 3) err = InputWooNames(GSM, FName);
            if (typ == 4) err = InputWooQuantities(GSM, FName);
            if (typ == 5) err = InputWooIdUgsNames(GSM, FName);
            if (typ == 6) err = InputWooUgsQuantities(GSM, FName, false);
            if (typ == 7) err = InputWooUgsQuantities(GSM, FName, true);
            // The summary is written even when an importer returned early, such as after a header
            // mismatch.
            WriteResults(MyLog, m_Lines, m_Diff, m_Err, m_Create);
            MyLog.Close();
            GSM.Close();

            Cursor.Current = Cursors.Default;
            // The log is closed above before its path is handed to Tools.Launcher.
            Tools.Launcher(".\\woo.txt", true);
            return err;
        }

        /// <summary>
        /// Shows a file-open dialog limited to .csv files and returns the path given by
        /// FendatraFile.BrowseOpen.
        /// </summary>
        static string SelectFileToImport()
        {
            OpenFileDialog fon = new OpenFileDialog();
            return FendatraFile.BrowseOpen(fon, "fichier csv (*.csv)|*.csv");
        }

        // Select a WooCommerce CSV file and import it
        public static void InputWoo(LibGSM GSM,  int typ)
        {
            // The import runs only when Tools.IsValidString accepts the returned name; the status
            // code is discarded.
            string FileName = SelectFileToImport();
            if (Tools.IsValidString(FileName)) InputWoo(GSM, FileName, typ);
        }
    }
}
