/*
 * Imports, exports and repairs stock data from a tools panel of the UC_ToolsDB control. Place
 * imports turn a user-chosen spreadsheet into a CSV file through CExcelDoc, then update products
 * and insert place rows through m_GSM. The server export copies local tables to the database
 * behind m_GSM_B. ExportOfTable first builds a CREATE TABLE request, which also sets the shared
 * counter nbFieldOfTable, and only then runs InsertDataWithID or InsertDataWithoutID, which cut
 * the values read back into rows of that many fields. The m_ExportIds flag, set from the selection
 * dialog, decides whether ID columns appear in the INSERT header and values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using ZentaLin;

namespace IxroZa
{
    public partial class UC_ToolsDB : UC_Mother
    {
        ///////////////////////////////////////////////////////////////////////
        //                       EVENEMENTS                                  //
        ///////////////////////////////////////////////////////////////////////

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            // Nothing is backed up, neither web nor file, when the configured save path fails
            // IsValidString.
            string pathSave = CConfig.Sauvegarde;
            if (! pathSave.IsValidString())
                return;

            // BackupWeb runs only when GetConnexionMySQL returns true; the file backup to pathSave
            // runs in both cases, after the web one.
            if (m_GSM.GetConnexionMySQL())
                BackupWeb();
            BackupFile(pathSave);
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; the value is turned to text first with Convert.ToString.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Reads a spreadsheet of reference, quantity and place per line, with SEP as the field
        /// separator, and adds each quantity to the matching product while recording its place
        /// through InsertBox.
        /// </summary>
        public void ImportPlace(char SEP)
        {
            // Emplacements sous stock

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The dialog result is not checked; only the FileName test below decides whether the
            // import goes on.
            openFileDialog1.ShowDialog();
            int res = 0;

            string pathFileExcel = openFileDialog1.FileName;
            if (! pathFileExcel.IsValidString())
                return;

            // True adds the imported quantity to the stored one; false would replace it and first
            // clear the t_places rows of that reference.
            bool bSum = true;

            // The connection is opened before the try block so the finally block closes it on
            // every path, including the early return after a failed conversion.
            m_GSM.Open();
            StreamReader file = null;
            try
            {
            // The conversion writes the CSV file named by CExcelDoc.m_CSV_FILE, which the reader
            // below opens; any nonzero result stops the import.
            res = CExcelDoc.ConvertExcelToCSV(pathFileExcel, SEP);
            if (res != 0)
            {
                MessageBox.Show("Problème avec la conversion du fichier");
                return;
            }

            file = new StreamReader(CExcelDoc.m_CSV_FILE);
            while (! file.EndOfStream)
            {
                // Lets the window repaint and handle input between lines of a long file.
                Application.DoEvents();
                string ligne = file.ReadLine();

                string[] tab = ligne.Split(SEP);
                // Lines with fewer than three fields are skipped without a message.
                if (tab == null || tab.Length < 3)
                { }
                else
                {
                    string reference = tab[0];
                    if (!reference.IsValidString())
                    {
                        continue;
                    }

                    string sQuantite = tab[1];
                    // The second field is the quantity; the third, read below, is the place name
                    // stored in the box row.
                    decimal quantite = sQuantite.ConvToDecimal3();

                    string sst = tab[2];

                    // Produit existant
                    CProduct p = m_GSM.GetProductByReference(reference);
                    // A reference with no product in the database is skipped: no quantity change
                    // and no box row.
                    if (p != null)
                    {
                        // si bSum plus qty
                        if (!bSum)
                        {
                            // Replace mode: the stock becomes the imported quantity before the
                            // reference's old place rows are deleted.
                            p.Quantite = quantite;
                            res = m_GSM.UpdateProduct(p);
                            if (res != 0)
                                m_GSM.Error();

                            // On supprime anciens enregistrements pour les emplacements
                            string ReqDelAll = "DELETE FROM t_places WHERE reference = '" + EscapeSql(reference) + "'";
                            res = m_GSM.NonQuery(ReqDelAll);
                            if (res != 0)
                                m_GSM.Error();
                        }
                        else
                        {
                            // Sum mode example: stored quantity 10 and line "REF1;5;A2" give 15.
                            p.Quantite = p.Quantite + quantite;
                            // Only the added quantity is passed, before UpdateProduct saves the
                            // product with its new totals.
                            p.UpdateTotalPrices(quantite);
                            res = m_GSM.UpdateProduct(p);
                            if (res != 0)
                                m_GSM.Error();
                        }

                        // ajouter la ref dans la table box
                        CBox box = new CBox();
                        // The box row keeps the imported quantity, not the new total, together
                        // with its place; it is inserted in both modes.
                        box.reference = reference;
                        box.quantite = quantite;
                        box.emplacement = sst;
                        res = m_GSM.InsertBox(box);
                        if (res != 0)
                            m_GSM.Error();
                    }
                }
            }
            }
            finally
            {
                // The reader is closed before the connection so the CSV file is released on every
                // exit.
                if (file != null)
                    file.Close();
                m_GSM.Close();
            }
        }

        /// <summary>
        /// Imports a list of place names, one per line, into t_custom_places; the separator is
        /// always ';'.
        /// </summary>
        private void ImportPlaceSUNGLASS()
        {
            // Emplacements things
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.ShowDialog();
            int res = 0;

            string pathFileExcel = openFileDialog1.FileName;
            if (!pathFileExcel.IsValidString())
                return;

            m_GSM.Open();
            res = CExcelDoc.ConvertExcelToCSV(pathFileExcel, ';');
            if (res != 0)
            {
                MessageBox.Show("Problème avec la conversion du fichier");
                // The connection is closed here because this method has no finally block.
                m_GSM.Close();
                return;
            }

            StreamReader file = new StreamReader(CExcelDoc.m_CSV_FILE);
            while (! file.EndOfStream)
            {
                string ligne = file.ReadLine();

                string[] tab = ligne.Split(';');
                // Only the first field is used; a line without ';' gives its whole text as the
                // place.
                string place = tab[0];

                string req = "INSERT INTO t_custom_places (place) VALUES ('"
                    + EscapeSql(place) + "')";
                // Each line gives one INSERT and its result is not checked, so blank lines also
                // add a row.
                m_GSM.NonQuery(req);
            }
            file.Close();
            m_GSM.Close();
        }

        private void buttonPlacesImport_Click(object sender, EventArgs e)
        {
            // The import is picked from the CUSTOM settings: BRAROVAN_72 first, then SUNGLASS_118,
            // otherwise the generic import with ';'.
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                ImportPlaceCustom();
            else if (CConfig.CUSTOM(CConfig.OEM.SUNGLASS_118))
                ImportPlaceSUNGLASS();
            else
                ImportPlace(';');
        }

        /// <summary>
        /// Rebuilds the stock, the sub-stock columns and the lots of every product whose total
        /// disagrees with the sum of its sub-stocks, by replaying its 'Input' journal entries.
        /// </summary>
        private void CorrectSSTFromLogbook()
        {
            m_GSM.Open();

            int res = 0;

            // verification
            string req = "SELECT reference FROM t_produits WHERE quantite <> ";
            // With SousStock = 3 the loop appends "sst1 + sst2 + sst3", giving a query for
            // references whose quantite differs from that sum.
            for (int i = 0; i < CConfig.SousStock; i++)
            {
                req += "sst" + (i + 1);
                if (i < CConfig.SousStock - 1)
                    req += " + ";
            }
            // Each value returned is a reference, quoted and escaped in the requests below.
            List<object> verifRef = m_GSM.ExecuteReader(req);
            string reference = "";

            if (verifRef.Count > 0)
            {
                // Nothing is changed when the user declines; the connection is closed before
                // returning.
                if (!Local.MyQuestion(this,
                    "Le logiciel va tenter de corriger les quantités des sous stocks grâce au journal, voulez-vous continuer ?", false))
                {
                    m_GSM.Close();
                    return;
                }

                foreach (var v in verifRef)
                {
                    // The total is reset first so that adding the journal movements below does not
                    // count them on top of the old stock.
                    string reqUpproduit =
                        @"UPDATE t_produits SET Quantite = 0 WHERE Reference = '" + EscapeSql(v) + "'";

                    res = m_GSM.NonQuery(reqUpproduit);
                    if (res != 0)
                        m_GSM.Error();

                    // The reset always covers sst1 to sst16, whatever CConfig.SousStock holds.
                    reqUpproduit =
                        @"UPDATE t_produits SET sst1 = 0, sst2 = 0, sst3 = 0, sst4 = 0, sst5 = 0, sst6 = 0, sst7 = 0, sst8 = 0, sst9 = 0, sst10 = 0, sst11 = 0, sst12 = 0, sst13 = 0, sst14 = 0, sst15 = 0, sst16 = 0 WHERE Reference = '" + EscapeSql(v) + "'";
                   
                    res = m_GSM.NonQuery(reqUpproduit);
                    if (res != 0)
                        m_GSM.Error();

                    // Existing lots are deleted because the replay below inserts a new lot row for
                    // each journal entry that names one.
                    reqUpproduit =
                        @"DELETE FROM t_lots WHERE Reference = '" + EscapeSql(v) + "'";

                    res = m_GSM.NonQuery(reqUpproduit);
                    if (res != 0)
                        m_GSM.Error();

                    // Only entries of Type 'Input' are read, so the rebuilt quantities are the sum
                    // of those movements.
                    reqUpproduit =
                        @"SELECT ID FROM t_journal WHERE Type = 'Input' AND Reference = '" + EscapeSql(v) + "'";

                    // Lecture du journal des entrés pour la reference
                    List<object> lstLogbook = m_GSM.ExecuteReader(reqUpproduit);

                    if (lstLogbook.Count == 0)
                    { }
                    else
                    {
                        foreach (var logline in lstLogbook)
                        {
                            // Each journal ID is loaded in full to get its sub-stock name,
                            // movement and lot.
                            CLogbook logbookLine = m_GSM.GetLogbookById(Tools.ConvToInt(logline));

                            // Sous stock
                            string sous_stock = logbookLine.SST;
                            double qte = logbookLine.Mouvement;
                            string lot = logbookLine.Lot;
                            // The sub-stock name is turned into a number that forms the column
                            // name, for example 3 gives sst3.
                            int numSST = CConfig.GetSousStockNum1N(sous_stock);
                            string sst = "sst" + numSST;

                            // Quantité stock
                            string reqUpQTE = @"UPDATE t_produits SET Quantite = Quantite + " + qte.ToString(CultureInfo.InvariantCulture)
                                + " WHERE Reference = '" + EscapeSql(v) + "'";
                            // Example: movement 2.5 adds "Quantite = Quantite + 2.5"; invariant
                            // culture keeps a dot as decimal separator whatever the system
                            // settings.
                            res = m_GSM.NonQuery(reqUpQTE);
                            if (res != 0)
                                m_GSM.Error();

                            // Quantité stock sous stock
                            string reqUpQTE2 = @"UPDATE t_produits SET " + sst + " = "
                                + sst + " + " + qte.ToString(CultureInfo.InvariantCulture)
                                + " WHERE Reference = '" + EscapeSql(v) + "'";
                            // The same movement is added to the sub-stock column, so the total and
                            // the sst columns grow together.
                            res = m_GSM.NonQuery(reqUpQTE2);
                            if (res != 0)
                                m_GSM.Error();

                            // The lot's Dlc is set to today's date, written with ToShortDateString
                            // and so in the current culture's short format.
                            if (lot != "")
                            {
                                // Lots
                                string reqInLot = @"INSERT INTO t_lots"
                                    + " (Reference, Nom, Qty, Dlc)"
                                    + " VALUES ('" + EscapeSql(v) + "', '" + EscapeSql(lot) + "', " + qte.ToString(CultureInfo.InvariantCulture) + ", '"
                                    + DateTime.Now.ToShortDateString() + "')";
                                res = m_GSM.NonQuery(reqInLot);
                                if (res != 0)
                                    m_GSM.Error();
                            }
                        }
                    }
                }
            }
            // Reached both when nothing is out of balance and after the repair loop.
            m_GSM.Close();
        }
        
        /// <summary>
        /// Hands the whole table t_sublots to m_GSM.MyDelete together with this control.
        /// </summary>
        private void buttonSubLotsSuppression_Click(object sender, EventArgs e)
        {
            // Supprimer toute la table t_sublots
            m_GSM.MyDelete(this, "t_sublots");
        }

        /// <summary>
        /// Lists the table names of the database that m_GSM's connection string points to, through
        /// the OleDb provider factory.
        /// </summary>
        private List<string> GetAccessTableNames()
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory("System.Data.OleDb");

            DataTable dt = null;
            using (DbConnection con = factory.CreateConnection())
            {
                con.ConnectionString = m_GSM.GetConnexionString();
                // The fourth restriction filters on table type, so only tables of type "Table" are
                // listed.
                string[] restrictions = new string[] { null, null, null, "Table" };
                con.Open();
                dt = con.GetSchema("Tables", restrictions);
            }
            List<string> res = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 2 of the "Tables" schema is the table name.
                res.Add(dt.Rows[i][2].ToString());
            }
            return res;
        }

        /// <summary>
        /// Drops the table on the m_GSM_B side, recreates it from the local column layout, and
        /// copies the rows. Returns false when opening or table creation fails.
        /// </summary>
        private bool ExportOfTable(string tableName, bool all)
        {
            int res = m_GSM_B.OpenB();
            if (res != 0)
            {
                m_GSM_B.Error();
                return false;
            }
            // The drop result is ignored, so a table not yet present on the target does not stop
            // the export.
            res = m_GSM_B.DropTableB(tableName);

            // Besides the request, this call sets nbFieldOfTable, which the insert methods rely on
            // to cut values into rows; the insert must therefore come after it.
            string reqCreateTable = RequestCreateTable(tableName);
            if (reqCreateTable != null)
            {
                res = m_GSM_B.NonQueryB(reqCreateTable);
                if (res != 0)
                {
                    m_GSM_B.CloseB();
                    Local.MsgBox("Problème lors de la création de la table " + tableName, "Problem when creating the table " + tableName);

                    return false;
                }

                // t_batchs and t_encours are created without an ID column, so their rows are
                // copied without ID; "Tout" is only a menu entry and has no rows.
                switch (tableName)
                {
                    case "t_batchs":
                    case "t_encours":
                        InsertDataWithoutID(tableName, all);
                        break;
                    case "Tout":
                        break;
                    // Export des données
                    default:
                        InsertDataWithID(tableName, all);
                        break;
                }
            }
            else
            {
                m_GSM_B.CloseB();
                Local.MsgBox("Problème lors de la création de la table " + tableName, "Problem when creating the table " + tableName);
                return false;
            }
            // True means the table was created; rows that failed to insert are only shown in the
            // count message.
            return true;
        }

        /// <summary>
        /// Lets the user pick one table, or "Tout" for all, and exports it to the database given by
        /// CONNECTION2 in the DIVERS section.
        /// </summary>
        private void ExportToSQL()
        {
            string strConn = CConfig.GetValue("DIVERS", "CONNECTION2");

            if (strConn == "" || strConn == null)
            {
                Local.MsgBox("La chaine de connexion n'est pas valide", "Connection string is not valid");
                return;
            }
            // The target connection string must be set before ExportOfTable opens m_GSM_B.
            m_GSM_B.SetConnexionStringB(strConn);

            // Fenetre de param
            List<string> lstTables = GetAccessTableNames();
            if (lstTables.Count > 0)
            {
                // On ajoute tout
                lstTables.Add("Tout");

                // The selection dialog lists every local table plus the added "Tout" entry, with a
                // check labelled "Export IDs".
                FendatraSelectForm fenSelFile = new FendatraSelectForm();
                fenSelFile.SetColors(BackColor);
                fenSelFile.SetRadio();
                fenSelFile.Set(lstTables);
                fenSelFile.SetFileCheck(Local.Text("Exporter les ID", "Export IDs"));
                fenSelFile.ShowDialog();

                // m_ExportIds takes the dialog's OpenFile result and is read later by
                // constructHeaderInsert and InsertDataWithID.
                m_ExportIds = fenSelFile.OpenFile();
                string selected = fenSelFile.GetString();

                // Annulé
                if (selected == "")
                    return;
                // An empty selection or this error text ends the export without touching any
                // table.
                if (selected == "Error 2 Select Form")
                    return;

                // With "Tout" each table is exported with all = true, which silences per-table
                // messages; one message is shown at the end.
                if (selected == "Tout")
                {
                    // Parcourir chaque table et exporter
                    foreach (string str in lstTables)
                    {
                        if (str == "Tout")
                        { }
                        else
                            ExportOfTable(str, true);
                    }
                    Local.MsgBox("Export terminé", "Export done");
                }
                else
                    ExportOfTable(selected, false);
            }
            else
                MessageBox.Show("Impossible de charger les tables de la base de données");
        }

        /// <summary>
        /// Reads the column names and type codes of a table from the schema of GSM.mdb and counts
        /// the columns in nbFieldOfTable.
        /// </summary>
        private Dictionary<string, int> GetFieldNameAndTypeOfTable(string tableName)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();

            // Data Source is a relative file name, so GSM.mdb is found in the current working
            // directory.
            OleDbConnection conn = new OleDbConnection(
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=GSM.mdb");

            conn.Open();

            // The counter is reset on each call, so it always holds the column count of the last
            // table read.
            nbFieldOfTable = 0;

            //Select from the field name from Columns schema
            DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
            foreach (DataRow myField in dt.Rows)
            {
                nbFieldOfTable++;

                string sField = myField["COLUMN_NAME"].ToString();
                int field_type = myField["DATA_TYPE"].ConvToInt();
                // Dictionary.Add throws on a repeated column name.
                result.Add(sField, field_type);
            }
            conn.Close();
            return result;
        }

        /// <summary>
        /// Builds the CREATE TABLE request for the target, using column names from m_GSM and column
        /// types from the GSM.mdb schema; returns null when a column has no known type.
        /// </summary>
        private string RequestCreateTable(string tableName)
        {
            Dictionary<string, int> fieldTypeNameTable =
                GetFieldNameAndTypeOfTable(tableName);

            m_GSM.Open();
            List<string> lFieldTable = m_GSM.GetColumnsNameFromTable(tableName);
            m_GSM.Close();

            // Example for columns ID, Nom (type 130) and Qty (type 5): "CREATE TABLE t_x (" +
            // CreateTableBegin('B') + ",Nom VARCHAR(500) NOT NULL,Qty DOUBLE)".
            string result = "CREATE TABLE " + tableName + " (";
            switch (tableName)
            {
                // Pas d'ID
                case "t_batchs":
                case "t_encours":
                    break;
                default:
                    // Whatever CreateTableBegin('B') returns comes first, followed by a comma; the
                    // two tables without ID skip it.
                    result += m_GSM_B.CreateTableBegin('B');

                    // Ajouter ","
                    result += ",";
                    break;
            }

            // Colonea
            int nbFields = lFieldTable.Count;
            int nbField = 0;
            foreach (string colName in lFieldTable)
            {
                // Every spelling of an ID column is skipped here but still counted, so the comma
                // test below stays right.
                if (colName == "ID")
                {
                    nbField++;
                    continue;
                }
                if (colName == "Id")
                {
                    nbField++;
                    continue;
                }
                if (colName == "iD")
                {
                    nbField++;
                    continue;
                }
                if (colName == "id")
                {
                    nbField++;
                    continue;
                }
                
                // A column name that is missing from the schema dictionary stops the build, and
                // ExportOfTable then reports that the table could not be created.
                if (fieldTypeNameTable.ContainsKey(colName))
                {
                    result += constructReqCreate(colName, fieldTypeNameTable[colName]);
                    nbField++;
                }
                else
                {
                    Local.MsgBox("Impossible de trouvez le champ " + colName, 
                        "Impossible to find the field " + colName);
                    return null;
                }

                // Ajout virgule
                if (nbField != nbFields)
                    result += ",";
            }
            result += ")";

            // The finished request goes through LibSQL.FilterSQLServerRequest before it is
            // returned.
            result = ZentaLin.LibSQL.FilterSQLServerRequest(result);

            return result;
        }

        /// <summary>
        /// Appends a target column type to a field name from its schema type code.
        /// </summary>
        private string constructReqCreate(string field, int type)
        {
            string result = "";

            result = field;

            // The codes follow the OleDbType numbering, as the named cases below use; a code not
            // listed leaves the field name with no type.
            switch (type)
            {
                // Integer
                case 3:
                    result += " int NOT NULL";
                    break;

                // Double
                case 5:
                    result += " DOUBLE";
                    break;
                case 6:
                    result += " DOUBLE";
                    break;

                // Date/time
                case 7:
                    result += " DATETIME";
                    break;

                // Bool
                case 11:
                    result += " BOOLEAN";
                    break;

                // Le reste en text
                case 130:
                    // The BELNOLIA_CAR_43 custom setting gets LONGTEXT; every other setting gets
                    // VARCHAR(500).
                    if (CConfig.CUSTOM(CConfig.OEM.BELNOLIA_CAR_43))
                        result += " LONGTEXT NOT NULL";
                    else
                        result += " VARCHAR(500) NOT NULL";
                    break;

                // Double
                case 131:
                    result += " DOUBLE";
                    break;

                // Entiers courts
                case (int)OleDbType.SmallInt:
                case (int)OleDbType.TinyInt:
                case (int)OleDbType.UnsignedTinyInt:
                    result += " int NOT NULL";
                    break;

                // Simple
                case (int)OleDbType.Single:
                    result += " DOUBLE";
                    break;

                // Le reste on ne sait pas
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds the comma-separated column list of an INSERT; ID columns are left out unless
        /// m_ExportIds is true.
        /// </summary>
        private string constructHeaderInsert(string tableName)
        {
            List<string> lFieldTable = m_GSM.GetColumnsNameFromTable(tableName);

            // " INSERT INTO t_offers (ID"

            int nbFields = lFieldTable.Count;
            int nbField = 0;
            string str = "";

            foreach (string colName in lFieldTable)
            {
                // When IDs are exported, ID columns are listed like any other.
                if (!m_ExportIds)
                {
                    if (colName == "ID")
                    {
                        nbField++;
                        continue;
                    }
                    if (colName == "Id")
                    {
                        nbField++;
                        continue;
                    }
                    if (colName == "iD")
                    {
                        nbField++;
                        continue;
                    }
                    if (colName == "id")
                    {
                        nbField++;
                        continue;
                    }
                }
                // Example without IDs, columns ID, Nom, Qty: ID counts 1 and is skipped, Nom
                // counts 2 and gets "Nom,", Qty counts 3 and gets "Qty", giving "Nom,Qty".
                nbField++;
                if (nbFields == nbField)
                    str += colName;
                else
                    str += colName + ",";
            }

            return str;
        }

        /// <summary>
        /// Copies every row of a table that has no ID column, sending one INSERT per row and
        /// counting successes.
        /// </summary>
        private void InsertDataWithoutID(string tableName, bool all)
        {
            // Forces the header to leave ID columns out, matching the table created without one.
            m_ExportIds = false;

            m_GSM.Open();
            string req = "SELECT * FROM " + tableName;
            // All rows come back as one flat list of values, row after row, which the loop cuts
            // every nbFieldOfTable values.
            List<object> lRes = m_GSM.ExecuteReader(req);

            string reqNbLine = "SELECT COUNT(*) FROM " + tableName;
            object objNbLine = m_GSM.GetValue(reqNbLine);
            // The total row count is only used in the final message.
            int nbLine = objNbLine.ConvToInt();

            m_GSM.Close();

            m_GSM_B.Open();

            int NbExport = 0;

            if (lRes.Count > 0)
            {
                string request = "INSERT INTO " + tableName + " (";
                request += constructHeaderInsert(tableName) + ") ";
                request += "VALUES (";

                // Ligne de champs
                int iRef = 0;
                string currentreq = "";
                foreach (var v in lRes)
                {
                    string sVal = v.ToString();

                    // Correction de la virgule
                    if (sVal.Contains(",")) sVal = sVal.Replace(",", ".");
                    // Every comma becomes a dot, in decimals and in text alike, before quotes are
                    // escaped.
                    sVal = EscapeSql(sVal);

                    // Correction de la date pour 14/12/2020 00:02:13
                    // Pour pas d'erreur MySQL
                    if (CountNbOfSlash(sVal) == 2 && v is DateTime)
                    {
                        // Only DateTime values whose text holds two slashes are rewritten into the
                        // SQL date form.
                        DateTime value = new DateTime();
                        value = sVal.ConvToDate();

                        bool withTime = true;
                        sVal = Tools.DateSharpToSQL(value);
                    }

                    string fullreq = request;

                    // Si dernier champs
                    if (iRef == nbFieldOfTable - 1)
                    {
                        // With nbFieldOfTable = 3 and values a, b, c, d, e, f, this branch sends
                        // "VALUES ('a','b','c')" and then "('d','e','f')".
                        currentreq = currentreq + "'" + sVal + "'";
                        fullreq += currentreq;
                        fullreq += ")";

                        currentreq = "";
                        int res = m_GSM_B.NonQueryB(fullreq);
                        if (res == 0)
                            NbExport++;

                        iRef = 0;
                    }
                    else
                    {
                        // Every value, numbers included, is sent quoted.
                        currentreq = currentreq + "'" + sVal + "'" + ",";

                        iRef++;
                    }
                }

                // With all true the message is left out so "Tout" shows only one message at the
                // end.
                if (!all)
                {
                    m_GSM_B.CloseB();

                    Local.MsgBox(NbExport + " lignes exportées sur " + nbLine + " lignes au total", NbExport
                        + " lines exported out of " + nbLine + " total lines");
                }
            }
            else
            {
                m_GSM_B.CloseB();
                if (! all)
                    Local.MsgBox("Aucune données à exporter dans la table " + tableName, 
                            "No data to export for the table " + tableName);
            }
            // The target is closed here as well, after the branches above.
            m_GSM_B.CloseB();
        }

        // 12/02/2021 10:59:9
        private int CountNbOfSlash(string str)
        {
            // Counts '/' characters; for example "a/b/c" gives 2.
            int res = 0;
            string chain = str;
            foreach (var c in chain)
            {
                if (c == '/')
                    res++;
            }
            return res;
        }
        
        /// <summary>
        /// Copies a table row by row in ID order: each ID is read again with SELECT * and sent as
        /// one INSERT.
        /// </summary>
        private void InsertDataWithID(string tableName, bool all)
        {
            m_GSM.Open();
            // Sorting by ID sends rows to the target in ascending ID order.
            string req = "SELECT ID FROM " + tableName + " ORDER BY ID";
            List<object> lRes = m_GSM.ExecuteReader(req);

            string reqNbLine = "SELECT COUNT(*) FROM " + tableName;
            object objNbLine = m_GSM.GetValue(reqNbLine);
            int nbLine = objNbLine.ConvToInt();

            m_GSM.Close();

            m_GSM_B.Open();

            int NbExport = 0;

            if (lRes.Count > 0)
            {
                // Lignes de champs
                foreach (var v in lRes)
                {
                    string request = "INSERT INTO " + tableName + " (";
                    // The header is rebuilt for every row, each time asking m_GSM for the column
                    // names.
                    request += constructHeaderInsert(tableName) + ") ";
                    request += "VALUES (";

                    // The ID is placed unquoted in the WHERE clause.
                    string reqResOpen = "SELECT * FROM " + tableName + " WHERE ID = " + v;
                    List<object> resRecOpen = m_GSM.ExecuteReader(reqResOpen);

                    int iRef = 0;
                    string currentreq = "";
                    foreach (var v2 in resRecOpen)
                    {
                        string sVal = v2.ToString();

                        // Correction de la virgule
                        if (sVal.Contains(",")) sVal = sVal.Replace(",", ".");
                        sVal = EscapeSql(sVal);

                        // Correction de la date pour 14/12/2020 00:02:13
                        // Pour pas d'erreur MySQL
                        if (CountNbOfSlash(sVal) == 2 && v2 is DateTime)
                        {
                            // Text containing one of the status phrases is left as it is even when
                            // it holds two slashes.
                            if (! FilterStatutBelnolia(sVal))
                            {
                                DateTime value = new DateTime();
                                value = sVal.ConvToDate();
                            
                                bool withTime = true;
                                // DateToSQL's surrounding single quotes are removed because the
                                // value gets its own quotes below.
                                sVal = LibSQL.DateToSQL(value, 'B');
                                sVal = sVal.Trim(new char[] { '\'' });
                            }
                        }

                        string fullreq = request;

                        if (! m_ExportIds)
                        {
                            // Without IDs the first value of each row is dropped, which matches
                            // the header only when ID is the first column.
                            if(iRef == 0)
                            {
                                iRef++;
                                continue;
                            }
                        }

                        // Si dernier champs
                        if (iRef == nbFieldOfTable - 1)
                        {
                            // Example with columns ID, A, B, C and IDs off: nbFieldOfTable is 4,
                            // index 0 is skipped, A and B add "'A','B',", and C at index 3 closes
                            // and sends the INSERT.
                            currentreq = currentreq + "'" + sVal + "'";
                            fullreq += currentreq;
                            fullreq += ")";

                            currentreq = "";
                            int res = m_GSM_B.NonQueryB(fullreq);
                            if (res == 0)
                                NbExport++;

                            iRef = 0;
                        }
                        else
                        {
                            currentreq = currentreq + "'" + sVal + "'" + ",";

                            iRef++;
                        }
                    }
                }

                if (!all)
                {
                    m_GSM_B.CloseB();

                    Local.MsgBox(NbExport + " lignes exportées sur " + nbLine + " lignes au total", NbExport
                        + " lines exported out of " + nbLine + " total lines");
                }
            }
            else
            {
                m_GSM_B.CloseB();
                if (!all)
                    Local.MsgBox("Aucune données à exporter dans la table " + tableName,
                            "No data to export for the table " + tableName);
            }
            m_GSM_B.CloseB();
        }

        /// <summary>
        /// Returns true when the text contains any of the listed status phrases; InsertDataWithID
        /// then skips its date conversion.
        /// </summary>
        private bool FilterStatutBelnolia(string str)
        {
            bool res = false;
            if (str.Contains("Traitée"))
                res = true;
            if (str.Contains("Prêt le"))
                res = true;
            if (str.Contains("Commandée le"))
                res = true;
            if (str.Contains("Réservée"))
                res = true;
            if (str.Contains("Commandée/Réservée"))
                res = true;
            if (str.Contains("Cloturée le"))
                res = true;
            if (str.Contains("Annulee"))
                res = true;
            if (str.Contains("Colis en préparation"))
                res = true;
            if (str.Contains("Colis embalé le"))
                res = true;
            if (str.Contains("Etiqueté le"))
                res = true;
            if (str.Contains("Partiellement dispo le"))
                res = true;
            if (str.Contains("Envoyé le"))
                res = true;
            return res;
        }

        private void buttonExportServer_Click(object sender, EventArgs e)
        {
            // Runs the whole server export: connection check, table choice and copy.
            ExportToSQL();
        }

        private void buttonSubLots_Click(object sender, EventArgs e)
        {
            // Opens the sub-lots window on the same m_GSM and returns at once, as Show does not
            // wait.
            F_Sublots fsubLots = new F_Sublots();
            fsubLots.Set(m_GSM);
            fsubLots.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
