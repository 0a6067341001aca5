/*
 * Imports stock data into the database from delimited text files and Excel workbooks, and runs
 * maintenance on that data. The importers open m_GSM, read the file line by line and split each
 * line on a separator. Each row then looks up or inserts products, contacts, compositions or
 * places, and m_GSM is closed at the end. m_ImportCount is shared as the running row counter: it
 * starts at 1 and is decremented at the end to give the processed count. Button handlers and
 * MyImport pick a file, InputCSV routes it by table name, and CConfig settings choose formats and
 * customer-specific variants. Maintenance routines zero quantities, prune journal entries, find
 * duplicate column values and create a custom places table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using System.IO;

using TelneRo;

namespace IxroZa
{
    public partial class UC_ToolsDB : TelneRo.UC_Mother
    {
        /////////////////////////////////////////////////////////////////////////////
        
        public int InputPrironex(string Name, int MAX_IMPORT)
        {
            // Reads a semicolon file of stock lines, creating each unknown product and then
            // applying the line's quantity as a movement. Returns 9 when the database cannot be
            // opened, 1 when a product insert fails or an exception is thrown, and 0 otherwise,
            // including when the loop stopped on a failed movement or on MAX_IMPORT. m_ImportCount
            // starts at 1 and rises after each applied line, so the decrement at the end turns it
            // into the number of lines applied.
            m_ImportCount = 1;

            // The connection stays open for the whole loop; each exit after this point, including
            // the exception path, closes it again.
            int rc = m_GSM.Open(null);  // from CGlobal
            if (rc != 0) return 9;

            try
            {
                // UTF-7 decoding is fixed here, whereas LoadContactFromFile chooses the encoding
                // from configuration.
                StreamReader file = new StreamReader(Name, Encoding.UTF7);
                while (true)
                {
                    string line = file.ReadLine();
                    if (line == null)
                    {
                        break;
                    }

                    string[] tokens = line.Split(';');
                    // A row with fewer than 13 columns ends the import rather than being skipped,
                    // so a blank or truncated line stops reading there; columns up to index 12 are
                    // read below.
                    if (tokens.Length < 13)
                    {
                        break;
                    }

                    string Ref = tokens[0];
                    // Any row whose first column contains "Numéro" is treated as a heading and
                    // skipped without being counted.
                    if (Ref.Contains("Numéro")) continue;

                    string Qteq = tokens[2];
                    // Existing products keep their stored fields; only rows for new references
                    // fill fields from columns 1, 3, 6, 7, 9, 10 and 12.
                    CProduct p = m_GSM.GetProductByReference(Ref);
                    if (p == null)
                    {
                        p = new CProduct();
                        p.Reference = Ref;
                        p.Unit = tokens[3];         // GDE-UNITE
                        p.Emplacement = tokens[6];  // Emplacement
                        p.Fournisseur = tokens[7];  // Fournisseur
                        p.Famille = Tools.StringSQL(tokens[9]);     //Libelle Famille
                        p.Designation = Tools.StringSQL(tokens[1]);  // AR-LIB
                        p.Ref[0] = Tools.StringSQL(tokens[10]);      // AR-LIB

                        string prix = tokens[12];     //Prix Unitaire
                        // The price text goes through Filter before being converted to a decimal
                        // for PUA.
                        prix = Filter(prix);
                        p.PUA = Tools.ConvToDecimal2(prix);
                        rc = m_GSM.InsertProduct(p);
                        if (rc != 0)
                        {
                            m_GSM.Close();
                            MessageBox.Show(m_GSM.ErrorMsg);
                            return 1;
                        }
                        // The product is read back after insertion so that Movement receives the
                        // record as stored in the database.
                        p = m_GSM.GetProductByReference(Ref);
                    }


                    // Column 2 is applied as a movement even when it converts to zero, unlike
                    // InputJalvirel, which skips zero quantities.
                    decimal q = Tools.ConvToDecimal2(Qteq);
                    rc = Movement(p, q, null, null);
                    if (rc != 0)
                    {
                        // At this point m_ImportCount is one more than the number of rows already
                        // applied, so it gives the failing row's position among counted rows.
                        Local.MsgBox("Erreur sur la ligne " + m_ImportCount.ToString() + "\r\n", "Error line\r\n", line);
                        Local.MsgBox(m_GSM.ErrorMsg);
                        break;
                    }

                    // Pre-increment: with MAX_IMPORT 2, the second applied row raises the counter
                    // to 3, which exceeds the limit, so exactly MAX_IMPORT rows are applied before
                    // stopping.
                    if (++m_ImportCount > MAX_IMPORT)
                    {
                        Local.MsgBox("Vous intégrez trop de produits à la fois\r\nFaites des fichiers plus petits", "To many data at a time\r\nMake smaller files", "");
                        break;
                    }

                    // The progress window is refreshed each time the counter reaches a multiple of
                    // 1000, and FendatraWait.Launch receives the current count.
                    if((m_ImportCount%1000)==0) 
                        FendatraWait.Launch("Input:", m_ImportCount);
                }

                file.Close();

                rc = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                rc = 1;
            }

            // Counter correction: after 3 applied rows the counter is 4, so the summary reports 3.
            m_ImportCount--;

            Local.MsgBox(m_ImportCount.ToString() + " références traitées", m_ImportCount.ToString() + " references processed", "");
            m_GSM.Close();

            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        public int InputJalvirel(string Name, int MAX_IMPORT, bool SELREZO=false)
        {
            // Follows the same flow as InputPrironex for another layout. Colons are turned into
            // separators, and headings, totals and rows with an empty first column are skipped.
            // Unknown articles are created with a zero price, and nonzero quantities produce both
            // a movement and a box record. Returns 9 if the open fails, 1 on an insert failure or
            // exception, and 0 otherwise.
            m_ImportCount = 1;
            // line is declared outside the try so that the catch can show the row being processed
            // when the exception occurred.
            string line = "";
            int rc = m_GSM.Open(null);  // from CGlobal
            if (rc != 0) return 9;
            try
            {
                StreamReader file = new StreamReader(Name, Encoding.UTF7);
                while (true)
                {
                    line = file.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    // Any line shorter than 10 characters ends the import, so a short trailing
                    // line acts as the end of the data.
                    if (line.Length < 10)
                    {
                        break;
                    }

                    // Colons become separators too, so a value containing a colon is split into
                    // extra columns and shifts every later index.
                    line = line.Replace(':', ';');
                    
                    string[] tokens = line.Split(';');
                    if (tokens.Length == 0)
                    {
                        break;
                    }

                    // Rows whose first column is empty are skipped without being counted.
                    if(tokens[0].Length==0)
                    {
                        continue;
                    }

                    if (line.Contains("code_et_designation_article"))
                    {
                        continue;
                    }

                    if (line.Contains("Totaux"))
                    {
                        continue;
                    }

                    // SELREZO only lifts this nine-column check; the reads below still use indexes
                    // 1 to 8, and an out-of-range index throws into the catch, which reports the
                    // line and returns 1.
                    if (!SELREZO && tokens.Length < 9)
                    {
                        break;
                    }

                    // n°de_groupe";"libellé;"n°de_sous-groupe";"libellé;"code_et_designation_article";"r1_designation_article";"r2_designation_article";"emplacement";"quantite_en_stock

                    string groupUp = Tools.StringSQL(tokens[1]);
                    // Column 1 is the group and column 3 the subgroup; columns 0 and 2 are never
                    // read.
                    string subGroupUp = Tools.StringSQL(tokens[3]);

                    string artCode = Tools.StringSQL(tokens[4]);

                    // Double quotes in the designation are replaced by spaces and the result is
                    // trimmed; unlike the group, subgroup, code and r2 columns, it does not pass
                    // through Tools.StringSQL.
                    string artDes = tokens[5];
                    artDes = artDes.Replace('"',' ');
                    artDes = artDes.Trim();

                    // r2 goes through Tools.StringSQL first and then has its double quotes
                    // replaced by spaces, without trimming.
                    string r2 = Tools.StringSQL(tokens[6]);
                    r2 = r2.Replace('"', ' ');

                    string plac = tokens[7];

                    string qtyStr = tokens[8];

                    decimal qty = Tools.ConvToDecimal2(qtyStr);

                    // try to read product
                    CProduct p = m_GSM.GetProductByReference(artCode);

                    // New articles get an empty unit and supplier and a zero purchase price;
                    // artDes goes to Ref[0] and r2 to Designation.
                    if (p == null) // does not exist
                    {
                        p = new CProduct();
                        p.Reference = artCode; // CODE
                        p.Ref[0] = artDes; // REFERENCE
                        p.Designation = r2; // REF2
                        p.Famille = groupUp; // GROUP
                        p.SousFamille = subGroupUp; // SUBGROUP
                        p.Unit = "";
                        p.Emplacement = plac; // PLACEMENT
                        p.Fournisseur = "";
                        p.PUA = decimal.Zero;
                        rc = m_GSM.InsertProduct(p);
                        if (rc != 0)
                        {
                            m_GSM.Close();
                            MessageBox.Show(m_GSM.ErrorMsg);
                            return 1;
                        }
                        p = m_GSM.GetProductByReference(artCode);
                    }


                    // Zero-quantity rows still create the product above but add neither a movement
                    // nor a box, and they are still counted.
                    if (qty != decimal.Zero)
                    {
                        rc = Movement(p, qty, null, null);
                        if (rc != 0)
                        {
                            Local.MsgBox("Erreur sur la ligne " + m_ImportCount.ToString() + "\r\n", "Error line\r\n", line);
                            m_GSM.Error();
                            break;
                        }

                        // add the box
                        CBox box = new CBox();
                        // Each nonzero row also records a box holding the article code, its place
                        // and the quantity; the insert result is passed to m_GSM.Error and the
                        // loop continues.
                        box.reference = artCode;
                        box.emplacement = plac;
                        box.quantite = qty;
                        rc = m_GSM.InsertBox(box);
                        m_GSM.Error(rc);
                    }

                    if (++m_ImportCount > MAX_IMPORT)
                    {
                        Local.MsgBox("Vous intégrez trop de produits à la fois\r\nFaites des fichiers plus petits", "To many data at a time\r\nMake smaller files", "");
                        break;
                    }

                    if ((m_ImportCount % 1000) == 0)
                        FendatraWait.Launch("Input:", m_ImportCount);
                }

                file.Close();

                rc = 0;
            }
            catch (Exception e)
            {
                // The catch shows the raw line being processed, then the exception text.
                MessageBox.Show("Erreur sur la ligne: " + line);
                Local.MsgBox("Erreur ", "Error ", e.Message);
                rc = 1;
            }

            m_ImportCount--;

            Local.MsgBox(m_ImportCount.ToString() + " références traitées", m_ImportCount.ToString() + " references processed", "");
            m_GSM.Close();

            // A last dialog repeats the count together with the connection string and the working
            // directory, which shows the database the rows went to.
            MessageBox.Show(m_ImportCount.ToString() + " enregistrements dans la base  " + m_GSM.GetConnexionString() + "\r\nDepuis " + Environment.CurrentDirectory);

            return rc;
        }

        ///////////////////////////////////////////////////////////////////////////////

        private bool IsBarcode(string str)
        {
            // Returns true for null, or for text made of more than three space-separated pieces of
            // at most two characters each. For example, "12 34 56 78" gives four two-character
            // pieces and true, "12 34 56" gives three pieces and false, and "1234" fails on
            // length. An empty string splits into one empty piece and gives false.
            if (str == null) return true;
            string [] ret = str.Split(' ');

            foreach (string s in ret)
            {
                if (s.Length > 2) return false;
            }
            if (ret.Length > 3) return true;

            return false;
        }

        ///////////////////////////////////////////////////////////////////////////////

        public int InputCompositionsFromFile(string Name)
        {
            // Reads product;component;quantity rows and inserts each one as a composition. A
            // composition is inserted even when its product reference is unknown; such references
            // are collected in errors, written to FILE_ERR and opened afterwards. Returns 9 if the
            // open fails, 1 on an exception, and 0 otherwise, even when a failed insert stopped
            // the loop.
            int nerr = 0;
            List<string> errors = new List<string>();

            m_ImportCount = 1;

            int rc = m_GSM.Open(null);  // from CGlobal
            if (rc != 0) return 9;

            try
            {
                StreamReader file = new StreamReader(Name, Encoding.UTF7);
                while (true)
                {
                    string line = file.ReadLine();
                    if (line == null)
                    {
                        break;
                    }

                    string[] tokens = line.Split(';');
                    // A row with fewer than 3 columns ends the import instead of being skipped.
                    if (tokens.Length < 3)
                    {
                        break;
                    }

                    // Compo;Composant;Quantite

                    string produit = tokens[0];
                    string composant = tokens[1];
                    string qt = tokens[2];

                    decimal nombre = Tools.ConvToDecimal2(qt);

                    CCompo c = new CCompo();
                    c.composition = produit;
                    c.composant   = composant;

                    // A quantity that converts to zero is replaced by 1, with a warning naming the
                    // product.
                    if (nombre == decimal.Zero)
                    {
                        nombre = decimal.One;
                        MessageBox.Show("ATTENTION: Vérifier la quantité 1 pour " + produit);
                    }
                    c.nombre      = nombre;

                    // Only the composite product is checked for existence; the component reference
                    // is inserted without a check.
                    CProduct p = m_GSM.GetProductByReference(produit);
                    if (p == null) errors.Add(produit + " n'existe pas");

                    rc = m_GSM.InsertCompo(c);
                    if (rc != 0)
                    {
                        Local.MsgBox("Erreur sur la ligne " + m_ImportCount.ToString() + "\r\n", "Error line\r\n", line);
                        Local.MsgBox(m_GSM.ErrorMsg);
                        break;
                    }

                    // Post-increment: the test uses the value before incrementing, so progress is
                    // shown when a row is handled with the counter at 1000, 2000 and so on, and
                    // the counter ends one above the rows inserted.
                    if ((m_ImportCount++ % 1000) == 0)
                        FendatraWait.Launch("Input:", m_ImportCount);
                }

                file.Close();

                rc = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                rc = 1;
            }

            m_ImportCount--;

            // The second argument of MessageBox.Show is the caption, so the error count appears in
            // the title bar rather than in the text.
            MessageBox.Show(m_ImportCount.ToString() + " lignes traitées ", nerr.ToString() + " erreurs");

            if (errors.Count > 0)
            {
                // The error file is written only when some product was missing; it is recreated on
                // each run and then opened with Tools.Launcher.
                StreamWriter err = File.CreateText(FILE_ERR);
                if (err != null)
                {
                    foreach (string line in errors)
                    {
                        err.WriteLine(line);
                    }
                    err.Close();
                    Tools.Launcher(FILE_ERR, true);
                }
            }

            m_GSM.Close();

            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        private bool IsHeaderContact(string Line)
        {
            // Callers pass the line upper-cased. Any line containing "ID" anywhere counts as a
            // header; otherwise both "SIGLE" and "ADRESS" must appear, and "ADRESSE" satisfies the
            // second check.
            if (Line.Contains("ID")) return true;
            if (!Line.Contains("SIGLE")) return false;
            if (!Line.Contains("ADRESS")) return false;

            return true;
        }

        /// <summary>
        /// Parses one row of the custom contact layout by position and returns null when the row is
        /// too short for the required address column. In each "if (nb &gt; z) ...; z++;" pair, the
        /// assignment happens only when the column exists, but the z++ is a separate statement that
        /// always runs, so column positions stay fixed. The traced mapping is: 0 Societe, 1 Sigle,
        /// 2 Nom, 3 Prenom, 4 and 6 Adresse, 8 Code, 9 Ville, 10 Web, 11 Poste, 13 Tel1 and 14
        /// Pays; columns 5, 7 and 12 are skipped.
        /// </summary>
        static public CContactGSM FromTextRalsatoDranoria(string Line, int Num)
        {
            string err = "";
            CContactGSM c = new CContactGSM();
            c.Init();

            string [] tok = Line.Split(';');
            int nb = tok.Length;
            if (nb == 0) return null;

            // ADRESSE;1;AD1;ADRE1;ADRESSE1;ADRE2;ADRESSE2;CODE;VILLE;VEND;G;MAT;M;F;FONCTION;ACCOMPAGNEMENT DES FORMALITES

            try
            {
                int z = 0;
                err = "Societe incorrecte";
                if (nb > z) c.Societe = tok[z]; z++;
                err = "Sigle incorrect";
                if (nb > z) c.Sigle = tok[z]; z++;

                err = "Nom incorrect";
                if (nb > z) c.Nom = tok[z]; z++;
                err = "Prenom incorrect";
                if (nb > z) c.Prenom = tok[z]; z++;

                err = "Adresse incorrecte";
                if (nb > z) c.Adresse = tok[z]; z++;
                z++;
                // Column 6 is read without a length check, so a row with fewer than 7 columns
                // throws here and the catch returns null.
                c.Adresse += " " + tok[z];
                z++;z++;

                err = "Code incorrect";
                if (nb > z) c.Code = tok[z]; z++;
                err = "Ville incorrecte";
                if (nb > z) c.Ville = tok[z]; z++;

                err = "Matricule";
                if (nb > z) c.Web = tok[z]; z++;
                err = "Genre";
                // Two increments follow Poste, so column 12 is skipped.
                if (nb > z) c.Poste = tok[z]; z++;z++;

                err = "Tel1  incorrect";
                if (nb > z) c.Tel1 = tok[z]; z++;

                err = "Naissance incorrecte";
                if (nb > z) c.Pays = tok[z]; z++;
                // A row with more than 15 columns has Pays replaced by "France", so column 14 is
                // kept only on rows of exactly 15 columns.
                if (nb > z) c.Pays = "France";

                // Tel2, Mail and Fax are emptied for every row in this layout.
                c.Tel2 = "";
                c.Mail = "";
                c.Fax = "";
            }
            catch
            {
                err = "Format incorrect ligne " + Num.ToString() + "\n";
                err += Line + "\r\n";
                err += err + "\r\n";
                // Any exception, such as a missing column 6, yields null, which makes
                // LoadContactFromFile stop the import.
                c = null;
            }
            return c;
        }

        /////////////////////////////////////////////////////////////////////////////


        private int LoadContactFromFile(string TableName, string Name)
        {
            // Imports contact-like rows from a delimited file into TableName, or into jobs when it
            // is "t_jobs". The caller must have opened m_GSM; this method neither opens nor closes
            // it. Returns 1 when an exception is thrown and 0 otherwise, even when a bad row or a
            // failed insert stopped the import.
            int rc=0;
            m_ImportCount = 1;
            bool firstIdCol = false;

            try
            {
                StreamReader file;

                string newName = "TEMP/import.txt";
                // The source is copied over TEMP/import.txt and only the copy is read; the TEMP
                // folder must exist under the working directory, or File.Copy throws into the
                // catch.
                System.IO.File.Copy(Name, newName, true);

                char sep = ';';
                // ImportCSV_UTF7 set to 0 selects UTF-8, and any other value selects UTF-7.
                if (CConfig.ImportCSV_UTF7 == 0)
                    file = new StreamReader(newName, Encoding.UTF8);
                else
                    file = new StreamReader(newName, Encoding.UTF7);

                bool headerDone = false;

                while (true)
                {
                    string line = file.ReadLine();
                    if (line == null)
                    {
                        break;
                    }

                    // Only the first line is examined for a header, and the separator is always
                    // taken from it. When it is a header, headerDone stops the next line, which is
                    // also seen with the counter at 1, from being examined again. When it is not a
                    // header, the line falls through and is imported as data.
                    if (m_ImportCount == 1 && !headerDone)
                    {
                        sep = FendatraFile.GetSeparator(line);
                        string upper = line.ToUpper();
                        //ID           SIGLE        NOM                 PRENOM     ADRESSE                           CODE     VILLE  TEL           EMAIL                     RAISON SOCIALE               METIER PAYS      REMISE
                        if (IsHeaderContact(upper))
                        {
                            string [] h = upper.Split(sep);
                            // firstIdCol is set only when the header's first column is exactly ID;
                            // it is then passed to CContactGSM.FromText for every row.
                            if(h[0] == "ID")
                            {
                                firstIdCol = true;
                                Local.MsgBox("La colonne ID est ignorée", "ID column is ignored");
                            }
                            headerDone = true;
                            continue;
                        }
                    }

                    // Vertical tabs, single quotes and double quotes are replaced by spaces before
                    // parsing, so none of them reaches the contact fields.
                    line = line.Replace("\x0B", " ");
                    line = line.Replace("'", " ");
                    line = line.Replace("\"", " ");

                    CContactGSM c;
                    // The DranoriaRalsato build uses the fixed positional layout and ignores both
                    // sep and the ID column.
                    if(CConfig.Custom == CConfig.OEM.DranoriaRalsato)
                        c = FromTextRalsatoDranoria(line, m_ImportCount);
                    else
                        c = CContactGSM.FromText(line, m_ImportCount, sep, firstIdCol);
                    // A row that cannot be parsed stops the whole import after showing
                    // CContactGSM.ErrorMsg; rows already inserted remain in the table.
                    if (c == null)
                    {
                        MessageBox.Show(CContactGSM.ErrorMsg);
                        break;
                    }

                    if (c != null)
                    {
                        if (TableName == "t_jobs")
                            rc = m_GSM.InsertJob(c);
                        else
                        {
                            // With CheckIfContactExist on, an existing contact is skipped silently
                            // and rc keeps its previous value, which is 0 because any positive rc
                            // has already ended the loop; the skipped row is still counted as
                            // imported.
                            if (CConfig.CheckIfContactExist)
                            {
                                bool exist = m_GSM.VerifIfContactExist(m_GSM, c);
                                if (!exist)
                                    rc = m_GSM.InsertContact(TableName, c);
                            }
                            else
                                rc = m_GSM.InsertContact(TableName, c);
                        }

                        // Only positive return codes stop the import; zero and negative values let
                        // it continue.
                        if (rc > 0)
                        {
                            Local.MsgBox("Erreur sur la ligne " + m_ImportCount.ToString() + "\r\n", "Error line\r\n", line);
                            Local.MsgBox(m_GSM.ErrorMsg);
                            break;
                        }
                        m_ImportCount++;
                    }
                }

                file.Close();
                rc = 0;

            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                rc = 1;
            }

            // The counter starts at 1 and rises once per row handled, so after 5 rows it is 6 and
            // the message reports 5.
            m_ImportCount--;

            Local.MsgBox(m_ImportCount.ToString() + " contacts importés", m_ImportCount.ToString() + " contacts imported", "");

            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        private int InputProductCSV(string FileName)
        {
            // m_GSM is opened and handed to CImportProduct before LoadProductFromFile runs; the
            // SQL filter is turned off when CConfig.FiltreSQL is false, and the connection is
            // closed afterwards.
            m_GSM.Open(null);

            // The wait cursor covers the whole load and is restored only after the connection is
            // closed.
            Cursor.Current = Cursors.WaitCursor;

            CImportProduct.Set(m_GSM);

            // Set filter OFF
            if (!CConfig.FiltreSQL)
                Tools.DisableFiltreSQL();

            int rc = LoadProductFromFile(FileName);

            m_GSM.Close();

            Cursor.Current = Cursors.Default;

            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        private int InputContactCSV(string TableName, string FileName)
        {
            // Wraps LoadContactFromFile with the open and close it requires; a positive open code
            // is returned unchanged.
            int rc = m_GSM.Open(null);
            if (rc > 0) return rc;

            rc = LoadContactFromFile(TableName, FileName);

            m_GSM.Close();

            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        private int InputSpecialCSV(string FileName)
        {
            int max = 2000;
            if (m_License) max = 2000;

            int rc = m_GSM.Open(null);
            if (rc > 0) return rc;

            Cursor.Current = Cursors.WaitCursor;

            // FileName goes to OutputSimpleReferenceFromFile with the 2000 limit while the
            // connection opened above stays open.
            rc = OutputSimpleReferenceFromFile(FileName, max, 2);

            m_GSM.Close();

            Cursor.Current = Cursors.Default;

            return rc;
        }

    /////////////////////////////////////////////////////////////////////////////

    private int InputPlacesCSV(string FileName)
        {
            int rc = m_GSM.Open(null);
            if (rc > 0) return rc;

            Cursor.Current = Cursors.WaitCursor;

            // Flexible3 has its own loader, while Simple1, Flexible8 and Flexible9 all use
            // UpdatePlacementsFromFile8. Any other placement mode only shows a message and returns
            // the 0 left by the successful open.
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    rc = UpdatePlacementsFromFile3(FileName);
                    break;
                case CConfig.Placements.Simple1:
                case CConfig.Placements.Flexible8:
                    rc = UpdatePlacementsFromFile8(FileName);
                    break;
                case CConfig.Placements.Flexible9:
                    rc = UpdatePlacementsFromFile8(FileName);
                    break;
                default:
                    MessageBox.Show("Pas d'import fichier pour ce type d'emplacement");
                    break;
            }

            m_GSM.Close();

            Cursor.Current = Cursors.Default;

            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        private int InputCSV(string FileName, string tableName)
        {
            // Routes a CSV file to its importer by exact table name, and an unknown name returns
            // 1. Supplier, client, affaire, job, machine and technician tables all go through the
            // contact loader, where only "t_jobs" is handled differently.
            int rc = 1;
            if (tableName == "t_produits") rc = InputProductCSV(FileName);
            if (tableName == "t_fournisseurs") rc = InputContactCSV(tableName, FileName);
            if (tableName == "t_clients") rc = InputContactCSV(tableName, FileName);
            if (tableName == "t_Special") rc = InputSpecialCSV(FileName);
            if (tableName == "t_affaires") rc = InputContactCSV(tableName, FileName);
            if (tableName == "t_places") rc = InputPlacesCSV(FileName);
            if (tableName == "t_jobs") rc = InputContactCSV(tableName, FileName);
            if (tableName == "t_machines") rc = InputContactCSV(tableName, FileName);
            if (tableName == "t_techs") rc = InputContactCSV(tableName, FileName);
            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        public string ImportGagnantIXVOTIA()
        {
            // Imports winners for one customer build. The chosen file is converted to a semicolon
            // CSV, and each row with at least 9 columns becomes a client contact; shorter rows and
            // failed inserts are counted as errors. Returns the chosen file name, or an empty
            // string when the dialog is cancelled.
            string FileName = "";
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Tous *.*|*.*";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result != DialogResult.OK) return FileName;
            FileName = openFileDialog1.FileName;

            int nb = 0;
            int ntotal = 0;
            // Convert to CSV
            int ret = CExcelDoc.ConvertExcelToCSV(FileName, ';', null);

            // A nonzero conversion result stops here, before m_GSM is opened.
            if (ret != 0)
            {
                MessageBox.Show("Problème avec la convertion du fichier");
                return FileName;
            }

            // read the CSV
            StreamReader file = new StreamReader(CExcelDoc.m_CSV_FILE);

            // The connection stays open for all rows and is closed after the reader.
            m_GSM.Open(null);
            while (!file.EndOfStream)
            {
                CContactGSM c = new CContactGSM();
                string line = file.ReadLine();
                string[] t = line.Split(';');
                if (t.Length < 9) { ntotal++; continue; }
                c.Tel2 = t[0];
                // Societe joins the upper-cased column 1 and column 2 with an underscore: "abc"
                // and "Def" give "ABC_Def". Column 0 goes to Tel2.
                c.Societe = t[1].ToUpper() + "_" + t[2];
                c.Nom = t[1];
                c.Prenom = t[2];
                c.Adresse = t[3];
                c.Code = t[4];
                c.Ville = t[5];
                c.Pays = t[6];
                c.Tel1 = t[7];
                c.Mail = t[8];
                ret = m_GSM.InsertContact("t_clients", c);
                if (ret==0) { nb++; }
                else { ntotal++; }
            }
            file.Close();
            m_GSM.Close();
            MessageBox.Show("Import de " + nb.ToString() + " gagnants avec " + ntotal.ToString() + " erreurs");

            return FileName;
        }

        /////////////////////////////////////////////////////////////////////////////

        private string MyImport(string tableName)
        {
            // Picks a file and imports it into tableName. In the IXVOTIA_47 build, "t_clients"
            // goes to the winner import instead of the CSV dialog. A null tableName only browses
            // for the file, and a failed import shows a message naming it; the chosen file name is
            // returned in every case.
            string fileName = "";
            string pattern = ".\\*.csv";

            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
            {
                switch (tableName)
                {
                    case "t_clients": //Gagnants
                        fileName = ImportGagnantIXVOTIA();
                        return fileName;
                }
            }

            // openFileDialog1 here is the control's own dialog member, restricted to CSV through
            // FendatraFile.BrowseOpen.
            fileName = FendatraFile.BrowseOpen(openFileDialog1, FendatraFile.CSV);
            int ret = 0;
            if (tableName != null)
            {
                ret = InputCSV(fileName, tableName);
                if (ret != 0) Local.MsgBox("Erreur à l'importation de " + fileName);
            }
            return fileName;
        }

        /////////////////////////////////////////////////////////////////////////////

        private void MyImportContacts(string tableName)
        {
            // The expected contact column layout stays visible in textBoxHelp while the file is
            // chosen and imported, and is hidden once MyImport returns.
            textBoxHelp.Visible = true;
            textBoxHelp.Text = CContactGSM.ExpectedImport();
            MyImport(tableName);
            textBoxHelp.Visible = false;
        }

        /////////////////////////////////////////////////////////////////////////////

        private void MyImportProducts(string tableName)
        {
            // Works like MyImportContacts, but shows the product column layout from LibGSM.
            textBoxHelp.Visible = true;
            textBoxHelp.Text = LibGSM.ExpectedProductImport();
            MyImport(tableName);
            textBoxHelp.Visible = false;
        }

        /////////////////////////////////////////////////////////////////////////////

        private int AddColumn(string Table, string Col, string Typ)
        {
            // Table, Col and Typ are concatenated into an ALTER TABLE statement that runs only if
            // the open succeeded. The connection is closed before any error is shown, and the
            // return value is the open or query code.
            int rc = m_GSM.Open(null);
            string query = "ALTER TABLE " + Table + " ADD COLUMN " + Col + " " + Typ;
            if (rc== 0) rc = m_GSM.NonQuery(query);
            m_GSM.Close();
            if (rc != 0) Local.MsgBox(query + "\n" + m_GSM.ErrorMsg);
            return rc;
        }

        /////////////////////////////////////////////////////////////////////////////

        private int ConvertExcelToCSV(string FileName)
        {
            // The workbook is converted with the configured CSV separator, and callers then read
            // the result from CExcelDoc.m_CSV_FILE.
            return CExcelDoc.ConvertExcelToCSV(FileName, CConfig.SeparatorCSV, null);
        }

        //////////////////////////////////////////////////////////////////////////////

        void BRALELOR()
        { 
            // read the CSV
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // Renames products from a three-column file: a product found by its second reference
            // in column 1 gets column 2 as its new Reference, and column 0 is not used. Rows
            // without a matching product count as neither an update nor an error. Every line must
            // have at least three columns.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            int ntotal = 0;
            int nUpdate = 0;
            StreamReader file = new StreamReader(openFileDialog1.FileName);
            m_GSM.Open(null);

            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                string[] t = line.Split(';');
                string ref1 = t[0]; // ref trouvee au scan
                string ref2 = t[1]; // ref (title case insensitive) dans STOCKS.XLS                 
                string ref3 = t[2]; // ref du fichier de remise a jour 2017                             

                CProduct p = m_GSM.GetProductByRef2(ref2);
                if (p != null)
                {
                    p.Reference = ref3;
                    int rc = m_GSM.UpdateProduct(p);
                    // ntotal counts failed updates and nUpdate counts successful ones; both are
                    // reported at the end.
                    if (rc != 0) ntotal++; else nUpdate++;
                }
            }
            m_GSM.Close();
            file.Close();
            MessageBox.Show("Traitement terminée avec " + ntotal.ToString() + " erreurs et " + nUpdate.ToString() + " mis à jour");
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonProducts_Click(object sender, EventArgs e)
        {
            // The EVRAVIA_109 build replaces this whole import with its own inventory routine.
            if(CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                Specifique_EVRAVIA.Inventory(m_GSM);
                return;
            }

            F_Export f = new F_Export();
            f.SetColors(BackColor, buttonBatchs.BackColor);
            f.SetDbTools(true);
            if(Local.GetLocal()!=0)
                f.InitText(Local.Text(273), Local.Text(259));
            f.ShowDialog();

            // The export dialog is reused to choose a source format: "none" cancels, and "server"
            // exports the database through CExportMySQL instead of importing.
            if (f.m_Choice == F_Export.Format.none) return;

            if (f.m_Choice == F_Export.Format.server)
            {
                CExportMySQL export = new CExportMySQL();
                int erro = export.ExportDataBase();
                if (erro!=0) MessageBox.Show(erro.ToString());
                return;
            }

            string filter;

            string Xls = "Excel (.xls)|*.xls";
            string Xlsx = "Excel (.xlsx)|*.xlsx";
            string Csv = "Import/Export(.csv)|*.csv";

            // The chosen format is placed first in the filter, so FilterIndex 1 preselects it
            // while the other two stay available.
            switch (f.m_Choice)
            {
                case F_Export.Format.xls:  filter = Xls + "|" + Xlsx + "|" + Csv;   break;
                case F_Export.Format.xlsx: filter = Xlsx + "|" + Xls + "|" + Csv;   break;
                default:                   filter = Csv + "|" + Xls + "|" + Xlsx;   break;
            }

            openFileDialog1.Filter = filter;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.FileName = "";
            DialogResult result = openFileDialog1.ShowDialog();

            if (result != DialogResult.OK) return;
            if(openFileDialog1.FileName == null) return;

            // Every file, whether Excel or CSV, goes through the Excel-to-CSV conversion, and a
            // nonzero result ends the handler without a message; the converted file is then
            // imported as products.
            int ret = ConvertExcelToCSV(openFileDialog1.FileName);
            if (ret != 0) return;

            ret = InputCSV(CExcelDoc.m_CSV_FILE, "t_produits");
            if (ret != 0) Local.MsgBox("Erreur à l'importation de " + CExcelDoc.m_CSV_FILE);

            textBoxHelp.Visible = false;
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonSpecial_Click(object sender, EventArgs e)
        {
            // Shows the expected product layout while MyImport runs the "t_Special" import.
            textBoxHelp.Visible = true;
            textBoxHelp.Text = CProduct.ExpectedImport();
            MyImport("t_Special");
            textBoxHelp.Visible = false;
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonSpecial2_Click(object sender, EventArgs e)
        {
            // Prunes t_journal so that only the entry with the highest id remains for each
            // product. For example, ids 7, 3 and 12 for one product sort to 3, 7, 12; 3 and 7 are
            // deleted and 12 is kept. A failed deletion stops work on that product only, and the
            // loop moves on to the next one.
            m_GSM.Open(null);
            List<int> list = m_GSM.ExecReadIntColumn("SELECT DISTINCT ID_Prod FROM t_journal");
            if (list == null)
            {
                MessageBox.Show("Probleme de liste " + m_GSM.ErrorMsg);
                m_GSM.Close();
                return;
            }

            foreach (int i in list)
            {
                List<int> products = m_GSM.ExecReadIntColumn("SELECT id FROM t_journal WHERE id_prod = " + i.ToString());
                if (products != null)
                {
                    products.Sort();
                    // Each product comes from the DISTINCT query over the same table, so its list
                    // holds at least one id and n - 1 is a valid index.
                    int n = products.Count;
                    int maxProduct = products[n - 1];
                    foreach (int id in products)
                    {
                        if (id == maxProduct) break;
                        int rc = m_GSM.DeleteLogbook(id);
                        if(rc != 0)
                        {
                            MessageBox.Show("Erreur suppression " + id.ToString() + "\r\n" + m_GSM.ErrorMsg);
                            break;
                        }
                    }
                }
            }
            m_GSM.Close();
        }

        /////////////////////////////////////////////////////////////////////////////

        private void ClearQuantities()
        {
            // Resets stock after confirmation: quantite, PTA and PTV are zeroed on every product,
            // and a "RAZ" logbook entry with an empty product is added. Sub-stock columns, lots,
            // placements and the FIFO table are then reset according to CConfig.
            bool yes = Local.MyQuestion(this, "Voulez-vous vraiment initialiser toutes les quantités à zéro ? ", Local.Text(344), false);
            if (!yes) return;

            // Do it
            m_GSM.Open(null);
            string query = "UPDATE t_produits SET quantite=0, PTA=0, PTV=0";

            // Purchase and sale prices are offered for reset only when CConfig.CUMP is nonzero.
            if (CConfig.CUMP != 0)
            {
                yes = Local.MyQuestion(this, "Aussi les prix", "Prices as well", false);
                if (yes)
                    query += ", PUA=0, PUV=0";
            }

            int rc = m_GSM.NonQuery(query);
            if (rc != 0) MessageBox.Show(m_GSM.ErrorMsg);

            // add a line to resore the stock
            m_GSM.InsertLogbook3("RAZ", new CProduct(), decimal.Zero, "", null, null, null, null);

            if (CConfig.SousStock != 0)
            {
                // Sous stock
                string query2 = "UPDATE t_produits SET sst1=0";
                // Builds one assignment per sub-stock column; with SousStock 3, the query becomes
                // "UPDATE t_produits SET sst1=0, sst2 =0, sst3 =0".
                for (int i = 1; i < CConfig.SousStock; i++)
                    query2 += ", sst"+(i+1).ToString()+" =0";

                rc = m_GSM.NonQuery(query2);
                if (rc != 0) MessageBox.Show(m_GSM.ErrorMsg);
            }

            // LOTS
            m_GSM.Close();
            // The connection is closed before this point: MyDelete is called while it is closed,
            // and the later steps reopen it around their own queries.
            if (CConfig.Lot != CConfig.Lots.No)
            {
                m_GSM.MyDelete(this, "t_lots", true);
                // t_sublots is also emptied when sub-stocks or placements are in use, and
                // propriete is then cleared on every product.
                if (CConfig.SousStock != 0 || CConfig.Placement > 0)
                    m_GSM.MyDelete(this, "t_sublots", true);
                m_GSM.Open(null);
                rc = m_GSM.NonQuery("UPDATE t_produits SET propriete=null");
                m_GSM.Close();
            }

            // EMPLACEMENTS
            if (CConfig.Placement != 0)
            {
                string query3 = "UPDATE t_produits SET Emplacement = ''";
                m_GSM.Open(null);
                rc = m_GSM.NonQuery(query3);
                m_GSM.Close();
                m_GSM.Error(rc);
                // Placement values are cleared on every product, and the places table is emptied
                // only in the Lorvivel_12 mode.
                if (CConfig.Placement == CConfig.Placements.Lorvivel_12)
                    m_GSM.MyDelete(this, "t_places", true);
            }

            // FIFO
            if (CConfig.Fifo == 1)
            {
                // In FIFO mode 1, FifoCreateTable runs after the reset.
                m_GSM.Open(null);
                m_GSM.FifoCreateTable();
                m_GSM.Close();
            }
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonDocuments_Click(object sender, EventArgs e)
        {
            // Open .\PDF
            Tools.Launcher(System.Environment.CurrentDirectory + "\\PDF", true);
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonEmplacements_Click(object sender, EventArgs e)
        {
            // The places table window opens modeless, so this handler returns at once.
            F_PlacesTable dlg = new F_PlacesTable();
            dlg.Show();
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonImporter_Click(object sender, EventArgs e)
        {
            // The BRAROVAN_72 build imports into its own custom places table instead.
            if(CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                ImportPlaceCustom();
                return;
            }

            // Emptying t_places happens before the file is chosen, so if the user confirms and
            // then cancels the dialog, the table is still left empty.
            bool yes = Local.MyQuestion(this, "Voulez-vous vider tous les emplacements ?", false);
            if (yes)
                m_GSM.MyDelete(this, "t_places", false);

            MyImport("t_places");
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonLogs_Click(object sender, EventArgs e)
        {
            // The log path is relative to the working directory.
            Tools.Launcher(".\\Temp\\Log.txt", true);
        }

        /////////////////////////////////////////////////////////////////////////////

        private void buttonOrders_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Importation des commandes en option seulement");
        }

        /////////////////////////////////////////////////////////////////////////////

        private void DropPropriete()
        {
            // The propriete column is dropped only when lots are disabled and ProprieteDate is
            // off; the query result is ignored.
            if (CConfig.Lot != CConfig.Lots.No) return;
            if (CConfig.ProprieteDate) return;

            m_GSM.Open(null);
            m_GSM.NonQuery("ALTER TABLE t_produits DROP COLUMN propriete");
            m_GSM.Close();
        }

        /////////////////////////////////////////////////////////////////////////////

        private void SearchDoubles(string column)
        {
            m_GSM.Open(null);
            // Lists values of column that occur on more than one product; the column name is
            // concatenated into the query, and callers pass a name chosen in Doublons.
            string search = "SELECT " + column + " FROM t_produits GROUP BY " + column + " HAVING count(*) > 1 ";

            List<string> list = m_GSM.ExecReadStringColumn(search);

            m_GSM.Close();

            // A failed query, which returns null, is reported the same way as no duplicates.
            if (list == null || list.Count == 0)
            {
                Local.MsgBox("Aucun doublon de ", "No duplicate of ", column);
            }
            else
            {
                // The report overwrites doublons.txt in the working directory with a count line
                // followed by one duplicated value per line, and is then opened.
                StreamWriter file = new StreamWriter(".\\doublons.txt");
                file.WriteLine(list.Count.ToString() + Local.Text(" doublons de ", " duplicates of ") + column + Local.Text(" trouvés", " detected"));
                foreach (string line in list) file.WriteLine(line);
                file.Close();
                Tools.Launcher(".\\doublons.txt", true);
            }
        }

        /////////////////////////////////////////////////////////////////////////////

        private void Doublons()
        {
            string column = "";

            FendatraSelectForm d = new FendatraSelectForm();
            d.SetColors(BackColor);
            d.Set(new string[] { "Famille", "SousFamille", "Reference", "ref2", "ref3", "ref4", "ref5", "ref6", "Designation", "Propriete" });
            d.SetRadio();
            d.ShowDialog();
            column = d.GetString();

            // Choosing "Propriete" does not search; it calls DropPropriete, which may remove that
            // column.
            if (column == "Propriete") DropPropriete(); else SearchDoubles(column);
        }

        /////////////////////////////////////////////////////////////////////////////

        public void ImportPlaceCustom()
        {
            // Imports rows of room, aisle, level, two carton counts and type into the custom
            // places table, creating the table first if the probe query fails. The connection is
            // opened before the dialog, and a cancelled dialog leaves an empty file name, which
            // closes it and returns. A failed row shows a message and the import continues. Every
            // line needs at least six columns.
            m_GSM.Open(null);
            // Create table
            CheckIfTableExist("t_custom_places");

            int error = 0;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.ShowDialog();
            string fileName = openFileDialog1.FileName;
            if (fileName == "")
            {
                m_GSM.Close();
                return;
            }

            StreamReader file = new StreamReader(fileName);
            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                string[] t = line.Split(';');

                string salle = t[0];            // Salle
                string allee = t[1];            // Allee
                string niveau = t[2];           // Niveau
                string cartons80 = t[3];        // 80/30 N
                string cartons100 = t[4];       // 100/80/50 H            
                string type = t[5];             // Type

                CBoxCustom box = new CBoxCustom();
                box.salle = salle;
                box.allee = allee;
                box.niveau = niveau;
                // Both carton counts are converted with Tools.ConvToInt before insertion.
                box.p80 = Tools.ConvToInt(cartons80);
                box.p100 = Tools.ConvToInt(cartons100);
                box.type = type;

                error = m_GSM.InsertBoxCustom(box);
                if (error != 0) MessageBox.Show("Impossible d'importer l'emplacement :\r\n" + box.GetCustomPlace());
            }
            file.Close();
            m_GSM.Close();
        }

        public void CheckIfTableExist(string table)
        {
            // Probes the table with a SELECT run through NonQuery; any nonzero code is taken as a
            // missing table, and CreateTableCustomBox is called whatever name was passed. The
            // caller must have m_GSM open.
            string query = "SELECT * FROM " + table;
            int error = m_GSM.NonQuery(query);
            if (error != 0)
            {
                error = m_GSM.CreateTableCustomBox();
                if (error == 0) MessageBox.Show("La table " + table + " a été crée");
            }
            return;
        }

        /////////////////////////////////////////////////////////////////////////////

        private void CheckDoubles()
        {
            // Delegates to Doublons.
            Doublons();
            return;
        }
    }
}
