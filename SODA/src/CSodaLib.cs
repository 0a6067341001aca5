/*
 * Provides the SQL data layer behind the SODA screens, built on LibSQL. It imports delimited text
 * rows into t_data, keeps an audit trail in t_logbook and manages a t_custom table whose schema
 * depends on the configured OEM customization. It also writes CSV synthesis reports. Every
 * statement is built as a string and run through the inherited NonQuery, ExecuteReader, GetValue
 * or ExecuteNonQuery helpers. Import relies on Format for column names, count and types, and on
 * InitDataClone having loaded the per-column clone flags. Logbook entries copy the t_data row as
 * it stands at call time through GetAllValues, and the report methods open and close the
 * connection themselves.
 */
using System;
using System.Collections.Generic;
using TelneRo;
using System.Windows.Forms;
using ZentaLin;
using System.IO;
using BarcodeLib;
using IxroZa;
using System.Data;
using System.Data.OleDb;

namespace SODA
{

    /// <summary>
    /// Every method here builds SQL text and hands it to the inherited LibSQL helpers. The instance
    /// keeps clone state (last_column) between InsertData calls, so consecutive import lines must
    /// go through the same instance for empty cells to inherit values.
    /// </summary>
    public class CSODALib: LibSQL
    {
        //---------------------- customization type anomalies ----------------//
        public class CAnomalie
        {
            /// <summary>
            /// Field order mirrors the t_custom column order created by CreateTableCustomSolnofen,
            /// which GetCustom depends on because it reads the row by position. Dates are kept as
            /// plain strings here and as VARCHAR(48) in the table.
            /// </summary>
            public int ID;
            public string Type;
            public string Gamme;
            public string Produit;
            public string IMEI;
            public string SERIE;
            public string Magasin;
            public string DateAnomalie;
            public string Detail;
            public string EnvoiCEAT;
            public string DateCEAT;
            public string Tracking;
            public string DateRetour;
            public string Enseigne;
        }

        /// <summary>
        /// ID is left out of the column list, so the table's AUTOINCREMENT key assigns it. Each
        /// other field is quoted text passed through FilterApos, in the same order as the column
        /// list above. Returns NonQuery's result for the statement.
        /// </summary>
        public int InsertCustom(CAnomalie Cust)
        //====================================
        {
            string MySQLCmd = "INSERT into t_custom (";
            MySQLCmd += "Gamme, Produit,  ";
            MySQLCmd += "IMEI, SERIE, Magasin, Enseigne, ";
            MySQLCmd += "Type, DateAnomalie, Detail  ";
            MySQLCmd += ", EnvoiCEAT, DateCEAT";
            MySQLCmd += ", Tracking, DateRetour";
            MySQLCmd += ") VALUES(";
            MySQLCmd += "'" + FilterApos(Cust.Gamme) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.Produit) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.IMEI) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.SERIE) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.Magasin) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.Enseigne) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.Type) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.DateAnomalie) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.Detail) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.EnvoiCEAT) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.DateCEAT) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.Tracking) + "'";
            MySQLCmd += ",'" + FilterApos(Cust.DateRetour) + "'";

            MySQLCmd += ");";
            return NonQuery(MySQLCmd);
        }

        public CAnomalie GetCustom(int id)
        //================================
        {
            // Fetches the row whose id column equals the argument as an object array; a null
            // result means no such row and is passed back to the caller as null.
            Object[] mOb = GetFromLabelInt("t_custom", id, "id");
            if (mOb == null)
                return null;
            // Tracks which field is being read so the error message below can name it.
            string param = "OK"; // paramètre en cours d'analyse
            CAnomalie Cust = new CAnomalie();
            int i = 0;
            try
            {
                int nb = mOb.Length;
                param = "ID ";
                // Values are taken strictly by position: ID, Gamme, Produit, IMEI, SERIE, Magasin,
                // Enseigne, Type, DateAnomalie, Detail, EnvoiCEAT, DateCEAT, Tracking, DateRetour.
                // Any change to the table's column order must be mirrored here.
                Cust.ID = Tools.ConvToInt (mOb[i++]);
                param = "Gamme";
                Cust.Gamme = mOb[i++].ToString();
                param = "Produit";
                Cust.Produit = mOb[i++].ToString();
                param = "IMEI";
                Cust.IMEI = mOb[i++].ToString();
                param = "SERIE";
                Cust.SERIE = mOb[i++].ToString();
                param = "Magasin";
                Cust.Magasin = mOb[i++].ToString();
                param = "Enseigne";
                Cust.Enseigne = mOb[i++].ToString();
                param = "Type";
                Cust.Type = mOb[i++].ToString();
                param = "DateAnomalie";
                Cust.DateAnomalie = mOb[i++].ToString();
                param = "Detail";
                Cust.Detail = mOb[i++].ToString();
                param = "EnvoiCEAT";
                Cust.EnvoiCEAT = mOb[i++].ToString();
                param = "DateCEAT";
                Cust.DateCEAT = mOb[i++].ToString();
                param = "Tracking";
                Cust.Tracking = mOb[i++].ToString();
                param = "DateRetour";
                Cust.DateRetour = mOb[i++].ToString();
            }
            catch
            {
                // A null cell or a row shorter than fourteen values ends up here. The index shown
                // has already been advanced past the failing field, and the partly filled object
                // is still returned.
                Local.MsgBox("Donnée custom incorrecte paramètre " + param + i.ToString());
            }
            
            return Cust;
        }

        public int UpdateCustom(CAnomalie Cust)
        //=====================================
        {
            // Overwrites all thirteen text columns of the row with ID Cust.ID, so a partly filled
            // object replaces the other columns too; load it with GetCustom first when only some
            // fields change.
            string MySQLCmd = "UPDATE t_custom SET ";
            MySQLCmd += " Gamme='" + FilterApos(Cust.Gamme) + "'";
            MySQLCmd += ", Produit='" + FilterApos(Cust.Produit) + "'";
            MySQLCmd += ", IMEI='" + FilterApos(Cust.IMEI) + "'";
            MySQLCmd += ", SERIE='" + FilterApos(Cust.SERIE) + "'";
            MySQLCmd += ", Magasin='" + FilterApos(Cust.Magasin) + "'";
            MySQLCmd += ", Enseigne='" + FilterApos(Cust.Enseigne) + "'";
            MySQLCmd += ", TYPE='" + FilterApos(Cust.Type) + "'";
            MySQLCmd += ", DateAnomalie='" + FilterApos(Cust.DateAnomalie) + "'";
            MySQLCmd += ", Detail='" + FilterApos(Cust.Detail) + "'";
            MySQLCmd += ", EnvoiCEAT='" + FilterApos(Cust.EnvoiCEAT) + "'";
            MySQLCmd += ", DateCEAT='" + FilterApos(Cust.DateCEAT) + "'";
            MySQLCmd += ",Tracking='" + FilterApos(Cust.Tracking) + "'";
            MySQLCmd += ",DateRetour='" + FilterApos(Cust.DateRetour) + "'";
            MySQLCmd += " where ID=" + Cust.ID.ToString() + ";";
            return NonQuery(MySQLCmd);
        }

        public int CreateTableCustomSolnofen()
        //================================
        {
            // This is the anomaly variant of t_custom, chosen by CreateTableCustom for
            // SOLNOFEN_74. It has an autoincrement ID and thirteen VARCHAR(48) columns in the
            // order GetCustom reads them.
            string MySQLCmd = "CREATE TABLE `t_custom` (ID AUTOINCREMENT PRIMARY KEY,";
            MySQLCmd += "  `Gamme` VARCHAR(48),";
            MySQLCmd += "  `Produit` VARCHAR(48),";
            MySQLCmd += "  `IMEI` VARCHAR(48),";
            MySQLCmd += "  `SERIE` VARCHAR(48),";
            MySQLCmd += "  `Magasin` VARCHAR(48),";
            MySQLCmd += "  `Enseigne` VARCHAR(48)," +
                "  `Type` VARCHAR(48)," +
                "  `DateAnomalie` VARCHAR(48)," +
                "  `Detail` VARCHAR(48)," +
                "  `EnvoiCEAT` VARCHAR(48)," +
                "  `DateCEAT` VARCHAR(48)," +
                "  `Tracking` VARCHAR(48)," +
                "  `DateRetour` VARCHAR(48));";
            return NonQuery(MySQLCmd);
        }

        private string GetFileName(string ROOT)
        //=====================================
        {
            // The week number is padded to two digits, so week 5 gives "05".
            string SemaineNum = CPeriod.GetWeekNumber(DateTime.Now).ToString("00");
            string fileName = FendatraFile.GetTempName(ROOT) + SemaineNum;
            return fileName + SemaineNum + ".csv";
        }

        //----------------------access base

        private int GetProduitEnseigne(string enseigne, string produit, string Condition)
        //============================================= 
        {
            // Counts t_custom rows joined to t_data on IMEI = N_IMEI for one enseigne and one
            // product. The Condition text is appended as is, so the caller must start it with its
            // own AND, as MyAnomalies does.
            string MySQLCmd = "SELECT COUNT(*) FROM t_custom, t_data ";
            MySQLCmd += " WHERE (t_data.ENSEIGNE = '" + enseigne + "')";
            MySQLCmd += " AND (t_custom.PRODUIT = '" + produit + "')";
            MySQLCmd += " AND (t_custom.IMEI = t_data.N_IMEI) ";
            MySQLCmd += Condition;
            List<object> okl;
            okl = this.ExecuteReader(MySQLCmd);
            // COUNT(*) yields a single value, read from the first element of the reader result.
            return Tools.ConvToInt(okl[0]);

        }

        private int GetCountAnomalies(string enseigne, string produit, string Condition)
        //============================================
        {
            string MySQLCmd = "SELECT COUNT(*) FROM t_custom, t_data ";
            MySQLCmd += " WHERE (t_data.ENSEIGNE = '" + enseigne + "')";
            MySQLCmd += " AND (t_custom.PRODUIT = '" + produit + "')";
            MySQLCmd += " AND (t_custom.IMEI = t_data.N_IMEI) ";
            // Same join and count as GetProduitEnseigne, but here the AND is added, so Condition
            // is a bare predicate such as TYPE='VOL'.
            MySQLCmd += " AND " + Condition;
            List<object> okl;
            okl = this.ExecuteReader(MySQLCmd);
            return Tools.ConvToInt(okl[0]);

        }

        private int GetPark(string Produit)
        //=======================
        {
            // Counts the product's t_data rows with statut MAGASIN. This is the per-product figure
            // the anomaly report uses as its park total.
            return GetCount("t_data WHERE produit = '" + Produit + "' AND statut = 'MAGASIN'");
        }

        private int GetPark(string Produit, string enseigne)
        //==================================================
        {
            // Counts the product's t_data rows for one enseigne, with no statut filter.
            return GetCount("t_data WHERE produit = '"+Produit + "' AND enseigne = '"+enseigne+"'");
        }

        /// <summary>
        /// Holds one line of the anomaly report for a product and enseigne pair. The counts are
        /// absolute, and the ratios are integer percentages produced by truncating division.
        /// </summary>
        private class CSolnofenStats
        {
            public int cumul;
            public int anomaliescumul;
            public int ratioenseigne;
            public int ratioanomaliesparc;
            public int vol;
            public int secu;
            public int produit;
            public string gamme = "";
            public string enseigne = "";
            /// <summary>
            /// The starting values of 100 are replaced by CustomSolnofenSyntheseAnomalies before a
            /// line is written.
            /// </summary>
            public int parc = 100;
            public int ratioparc = 100;

            public CSolnofenStats(string g, string e)
            {
                gamme = g;
                enseigne = e;
            }

            public string ToMyString()
            {
                // Emits nine semicolon-terminated fields in the order given by Title. The first
                // field is the value passed as g, which the report fills with the product name.
                // cumul and ratioenseigne are not part of the line.
                string str = gamme + ";" + enseigne + ";" + parc.ToString() + ";" + ratioparc.ToString() + ";" + anomaliescumul.ToString() + ";";
                str += ratioanomaliesparc.ToString() + ";" + vol.ToString() + ";" + secu.ToString() + ";" + produit.ToString() + ";";
                return str;
            }

            public static string Title()
            {
                // The header's nine columns must stay aligned with ToMyString and with the TOTAL
                // line built in CustomSolnofenSyntheseAnomalies.
                string str = "PRODUIT;A_ENSEIGNE;B_PARC;C_RATIO;D_ANOMALIES;";
                str += "E_RATIO/PARC;F_VOLS;G_SECU;H_PRODUIT;";
                return str;
            }
        }

        //---------------------------------access outside

        public void CustomSolnofenSyntheseAnomalies()
        //=======================================
        {
            DateTime d1 = new DateTime(2020, 1, 1);
            double months = (DateTime.Now - d1).TotalDays;
            months /= 30;
            DayOfWeek dayweek = DateTime.Now.DayOfWeek;
            int days = (int)dayweek - 1;
            string filename = GetFileName ("ANOMALIES");
            // The writer is created before the try, so if the file cannot be created the exception
            // leaves before the connection is opened.
            StreamWriter f = new StreamWriter(filename);
            try
            {
            f.WriteLine(CSolnofenStats.Title());

            // entête
            this.Open();
            string MySQLCmd = "SELECT DISTINCT PRODUIT FROM t_data";
            List<object> lproduits;
            lproduits = this.ExecuteReader(MySQLCmd);
            // Begins with AND because GetProduitEnseigne appends its condition without adding one.
            string MyAnomalies = " AND ANOMALIE ='OUI' ";
            int nbproduits = lproduits.Count;
            // This modal box blocks until the user dismisses it, before any counting starts.
            MessageBox.Show(nbproduits.ToString() + " Produits à analyser");
            foreach (string produit in lproduits)
            {
                int cumul = 0;
                int anomcum = 0;
                int vol = 0;
                int secu = 0;
                int produit_anom = 0;
                // The modulo test reads the counter before it is decremented, while Launch gets
                // the decremented value. With 25 products, progress shows when the counter reads
                // 20 and 10, with 19 and 9 displayed.
                if ((nbproduits--) % 10 == 0)
                {
                    FendatraWait.Launch("Produit : " + produit + "\r\n", nbproduits);
                    CLog.Trace("Produit : " + produit);
                }
                // un produit
                List<CSODALib.CSolnofenStats> mykube = new List<CSODALib.CSolnofenStats>();
                // Computed once per product and used as the denominator of every ratioparc for
                // that product.
                int parc_par_produit = GetPark(produit);

                // The distinct enseigne list is queried again for each product, so an enseigne
                // with no rows for this product still gets a line with zero counts.
                MySQLCmd = "SELECT DISTINCT ENSEIGNE FROM t_data WHERE ENSEIGNE is not null";

                List<object> lenseignes;
                lenseignes = this.ExecuteReader(MySQLCmd);
                int TotalEnseigne = 0;
                foreach (string enseigne in lenseignes)
                {
                    if (Tools.IsValidString(enseigne) == false) 
                        continue;

                    if (Tools.IsValidString(produit) == false)
                        continue;

                    CSolnofenStats Solnofen = new CSolnofenStats(produit, enseigne);
                    Solnofen.parc = GetPark(produit, enseigne);
                    // Division by zero is avoided by forcing the ratio to 0. Otherwise the result
                    // is truncated: a parc of 7 out of 30 gives 700 / 30 = 23.
                    if (parc_par_produit == 0)
                        Solnofen.ratioparc = 0;
                    else
                        Solnofen.ratioparc = (Solnofen.parc * 100) / parc_par_produit;
                    // Counts the anomalies flagged ANOMALIE = 'OUI' for this pair and adds them to
                    // the product's running total.
                    Solnofen.anomaliescumul = GetProduitEnseigne(enseigne, produit, MyAnomalies);
                    anomcum += Solnofen.anomaliescumul;
                    // This is the anomaly rate within this enseigne's own park. For example, 3
                    // anomalies out of 40 units gives 300 / 40 = 7.
                    if (Solnofen.parc == 0)
                        Solnofen.ratioanomaliesparc = 0;
                    else
                        Solnofen.ratioanomaliesparc = (Solnofen.anomaliescumul * 100) / Solnofen.parc;
                    // Three separate COUNT queries are run for each pair, one for each anomaly
                    // TYPE, and added to the product totals below.
                    Solnofen.vol = GetCountAnomalies(enseigne, produit, "TYPE='VOL'");
                    Solnofen.secu = GetCountAnomalies(enseigne, produit, "TYPE='SECU'");
                    Solnofen.produit = GetCountAnomalies(enseigne, produit, "TYPE='PRODUIT'");
                    mykube.Add(Solnofen);

                    TotalEnseigne += Solnofen.cumul;
                    vol += Solnofen.vol;
                    secu += Solnofen.secu;
                    produit_anom += Solnofen.produit;

                }
                cumul += TotalEnseigne;
                foreach (CSolnofenStats Solnofen in mykube)
                {
                    if (TotalEnseigne == 0)
                        Solnofen.ratioenseigne = 0;
                    else
                        Solnofen.ratioenseigne = (Solnofen.anomaliescumul * 100) / TotalEnseigne;
                    // Lines are written only after the whole enseigne pass, so their order follows
                    // the order of the DISTINCT ENSEIGNE result.
                    f.WriteLine(Solnofen.ToMyString());
                }
                // Empty fields keep the totals under the matching header columns: B park, D
                // anomalies, F vols, G secu and H produit. Columns C and E stay blank.
                string str = ";TOTAL;" + parc_par_produit.ToString() ;
                str += ";;" + anomcum.ToString();
                str +=";;" + vol.ToString();
                str += ";" + secu.ToString();
                str += ";" + produit_anom.ToString()+";";
                f.WriteLine(str);

            }
            }
            finally
            {
            // Runs even when a query throws, so the file handle and the database connection are
            // both released.
            f.Close();
            this.Close();
            }
            // Reached only when the report finished without an exception; it opens the CSV just
            // written.
            Tools.Launcher(filename, true);
        }

        public void CustomSolnofenSyntheseStock()
            //=======================================
        {
            // Writes counts nested three levels deep, by gamme, then product, then statut.
            // Subtotals are pushed into later columns so a spreadsheet separates them from detail
            // lines.
            string filename = GetFileName("STOCK");
            StreamWriter f = new StreamWriter(filename);
            try
            {
            // Detail lines fill the first four columns, product subtotals the fifth, and gamme
            // subtotals and the grand total the sixth.
            f.WriteLine("GAMME;PRODUIT;STATUT;TOTAL;TOTAL PRODUIT;TOTAL GAMME");

            // entête
            this.Open();
            // Null gammes are excluded in SQL, and other unusable values are dropped by
            // IsValidString2 below.
            string MySQLCmd = "SELECT DISTINCT GAMME FROM t_data  WHERE GAMME is not null";
            List<object> lstatut;
            lstatut = this.ExecuteReader(MySQLCmd);

            int cumul = 0;
            foreach (string gamme in lstatut)
            {

                // gamme
                if (Tools.IsValidString2(gamme) == false)
                    continue;

                MySQLCmd = "SELECT DISTINCT PRODUIT FROM t_data WHERE GAMME ='" + FilterApos(gamme.ToString()) + "'";
                List<object> lprod;
                lprod = this.ExecuteReader(MySQLCmd);
                int cum_produit = 0;
                foreach (string produit in lprod)
                {
                    // produit

                    if (Tools.IsValidString2(produit) == false)
                        continue;

                    // Statuts are listed by product name alone, without the gamme filter of the
                    // query above.
                    MySQLCmd = "SELECT DISTINCT STATUT FROM t_data WHERE PRODUIT = '"+ FilterApos(produit.ToString()) +"'";
                    List<object> lenseignes;
                    lenseignes = this.ExecuteReader(MySQLCmd);
                    int total_produit = 0;
                    foreach (string statut in lenseignes)
                    {
                        // One COUNT query runs per product and statut pair, so the number of
                        // queries grows with the number of distinct combinations.
                        MySQLCmd = "SELECT COUNT(*) FROM t_data WHERE PRODUIT = '"+ FilterApos(produit.ToString()) +"'";
                        MySQLCmd += " AND STATUT = '" + statut.ToString()+"'";
                        List<object> okl;
                        okl = this.ExecuteReader(MySQLCmd);
                        int total_statut = Tools.ConvToInt(okl[0]);
                        f.WriteLine(gamme.ToString() + ";" +
                            produit.ToString() + ";" + statut.ToString()+";" +
                            total_statut.ToString());
                        total_produit += total_statut;

                    }
                    // Four leading separators put the product subtotal in the TOTAL PRODUIT
                    // column.
                    f.WriteLine(";;;;"+ total_produit.ToString());
                    cum_produit += total_produit;
                }
                // Five separators put the gamme subtotal in the TOTAL GAMME column.
                f.WriteLine(";;;;;" + cum_produit.ToString());
                cumul += cum_produit;
            }
            // The grand total shares the TOTAL GAMME column and follows the last gamme subtotal.
            f.WriteLine(";;;;;" + cumul.ToString());
            }
            finally
            {
            f.Close();
            this.Close();
            }
            Tools.Launcher(filename, true);
        }


        //---------------------- customization Immo ----------------//
        public class CImmo
        {
            /// <summary>
            /// Field order matches CreateTableCustomImmo, which GetCustomImmo depends on when it
            /// reads by position. Dates are DateTime values and amounts are decimals, stored in
            /// DATE and DOUBLE columns.
            /// </summary>
            public int ID;
            public string CodeBarres;
            public string NoContrat;
            public string NoSerie;
            public string RefFournisseur;
            public string NoFacture;
            public string Garantie;
            public DateTime DateAchat;
            public string TypeAmort;
            public DateTime DebutAmort;
            public DateTime FinAmort;
            public string CodeImmmo;
            public decimal PrixAchatHT;
            public decimal PrixAchatTTC;
            public decimal Amortissement;
            public decimal Solde;
            public decimal VNC;
        }

        public int CreateTableCustomImmo()
        //================================
        {
            // This is the fixed-asset variant of t_custom, chosen by CreateTableCustom for IMMO.
            // It uses the same table name as the anomaly variant, so only one of the two schemas
            // can exist in a database.
            string MySQLCmd = "CREATE TABLE `t_custom` (ID AUTOINCREMENT PRIMARY KEY,";
            MySQLCmd += "  `CodeBarres` VARCHAR(48),";
            MySQLCmd += "  `NoContrat` VARCHAR(48),";
            MySQLCmd += "  `NoSerie` VARCHAR(48),";
            MySQLCmd += "  `RefFournisseur` VARCHAR(48),";
            MySQLCmd += "  `NoFacture` VARCHAR(48),";
            MySQLCmd += "  `Garantie` VARCHAR(48),";
            MySQLCmd += "  `DateAchat` DATE,";
            MySQLCmd += "  `TypeAmort` VARCHAR(24),";
            MySQLCmd += "  `DebutAmort` DATE,";
            MySQLCmd += "  `FinAmort` DATE,";
            MySQLCmd += "  `CodeImmmo` VARCHAR(24),";
            MySQLCmd += "  `PrixAchatHT` DOUBLE,";
            MySQLCmd += "  `PrixAchatTTC` DOUBLE,";
            MySQLCmd += "  `Amortissement` DOUBLE,";
            MySQLCmd += "  `Solde` DOUBLE,";
            MySQLCmd += "  `VNC` DOUBLE";
            MySQLCmd += ")";
            return NonQuery(MySQLCmd);
        }

        public int InsertCustomImmo(CImmo Immo)
        //=====================================
        {
            // Dates are formatted with DateSharpToSQL3 and amounts with DecimalToSQL. Text fields
            // are placed between quotes exactly as given.
            string MySQLCmd = "INSERT into t_custom (";
            MySQLCmd += "  CodeBarres,NoContrat,NoSerie,RefFournisseur,";
            MySQLCmd += "  NoFacture,Garantie,DateAchat,TypeAmort,";
            MySQLCmd += "  DebutAmort,FinAmort,CodeImmmo,PrixAchatHT,PrixAchatTTC,";
            MySQLCmd += "  Amortissement,Solde,VNC";
            MySQLCmd += ") VALUES(";
            MySQLCmd += "'" + Immo.CodeBarres + "'";
            MySQLCmd += ",'" + Immo.NoContrat + "'";
            MySQLCmd += ",'" + Immo.NoSerie + "'";
            MySQLCmd += ",'" + Immo.RefFournisseur + "'";
            MySQLCmd += ",'" + Immo.NoFacture + "'";
            MySQLCmd += ",'" + Immo.Garantie + "'";
            MySQLCmd += ",'" + Tools.DateSharpToSQL3(Immo.DateAchat) + "'";
            MySQLCmd += ",'" + Immo.TypeAmort + "'";
            MySQLCmd += ",'" + Tools.DateSharpToSQL3(Immo.DebutAmort) + "'";
            MySQLCmd += ",'" + Tools.DateSharpToSQL3(Immo.FinAmort) + "'";
            MySQLCmd += ",'" + Immo.CodeImmmo + "'";
            MySQLCmd += ",'" + Tools.DecimalToSQL(Immo.PrixAchatHT) + "'";
            MySQLCmd += ",'" + Tools.DecimalToSQL(Immo.PrixAchatTTC) + "'";
            MySQLCmd += ",'" + Tools.DecimalToSQL(Immo.Amortissement) + "'";
            MySQLCmd += ",'" + Tools.DecimalToSQL(Immo.Solde) + "'";
            MySQLCmd += ",'" + Tools.DecimalToSQL(Immo.VNC) + "'";

            MySQLCmd += ");";
            return NonQuery(MySQLCmd);
        }

        public CImmo GetCustomImmo(int id)
        //================================
        {
            // Returns null when no row matches. Otherwise the values are mapped by position in the
            // CreateTableCustomImmo column order, with SafeRead converting the date and amount
            // cells.
            Object[] mOb = GetFromLabelInt("t_custom", id, "id");
            if (mOb == null)
                return null;
            CImmo Immo = new CImmo();
            int i = 0;
            try
            {
                int nb = mOb.Length;
                Immo.ID = Tools.ConvToInt(mOb[i++]);
                Immo.CodeBarres = mOb[i++].ToString();
                Immo.NoContrat = mOb[i++].ToString();
                Immo.NoSerie = mOb[i++].ToString();
                Immo.RefFournisseur = mOb[i++].ToString();
                Immo.NoFacture = mOb[i++].ToString();
                Immo.Garantie = mOb[i++].ToString();
                Immo.DateAchat = SafeRead.DateTime(mOb[i++]);
                Immo.TypeAmort = mOb[i++].ToString();
                Immo.DebutAmort = SafeRead.DateTime(mOb[i++]);
                Immo.FinAmort = SafeRead.DateTime(mOb[i++]);
                Immo.CodeImmmo = mOb[i++].ToString();
                Immo.PrixAchatHT = SafeRead.Decimal(mOb[i++]);
                Immo.PrixAchatTTC = SafeRead.Decimal(mOb[i++]);
                Immo.Amortissement = SafeRead.Decimal(mOb[i++]);
                Immo.Solde = SafeRead.Decimal(mOb[i++]);
                Immo.VNC = SafeRead.Decimal(mOb[i++]);
            }
            catch
            {
                // i has already moved past the failing field, so mOb[i - 1] is the value being
                // read. The bounds test covers a row that is too short, where i goes beyond the
                // last element and null is printed instead.
                Local.MsgBox("Donnée immobilisation incorrecte paramètre " + i.ToString() +
                    " = "+Convert.ToString(i > 0 && i <= mOb.Length ? mOb[i - 1] : null));
            }

            return Immo;
        }

        public int UpdateCustomImmo(CImmo Immo)
        //=====================================
        {
            // Amounts are written unquoted here, while InsertCustomImmo quotes them. All sixteen
            // data columns are overwritten for the row with ID Immo.ID.
            string MySQLCmd = "UPDATE t_custom SET ";
            MySQLCmd += " CodeBarres = '" + Immo.CodeBarres + "'";
            MySQLCmd += ", NoContrat = '" + Immo.NoContrat + "'";
            MySQLCmd += ", NoSerie = '" + Immo.NoSerie + "'";
            MySQLCmd += ", RefFournisseur = '" + Immo.RefFournisseur + "'";
            MySQLCmd += ", NoFacture = '" + Immo.NoFacture + "'";
            MySQLCmd += ", Garantie = '" + Immo.Garantie + "'";
            MySQLCmd += ", DateAchat = '" + Tools.DateSharpToSQL3(Immo.DateAchat) + "'";
            MySQLCmd += ", TypeAmort = '" + Immo.TypeAmort + "'";
            MySQLCmd += ", DebutAmort = '" + Tools.DateSharpToSQL3(Immo.DebutAmort) + "'";
            MySQLCmd += ", FinAmort = '" + Tools.DateSharpToSQL3(Immo.FinAmort) + "'";
            MySQLCmd += ", CodeImmmo = '" + Immo.CodeImmmo + "'";
            MySQLCmd += ", PrixAchatHT = " + Tools.DecimalToSQL(Immo.PrixAchatHT);
            MySQLCmd += ", PrixAchatTTC = " + Tools.DecimalToSQL(Immo.PrixAchatTTC);
            MySQLCmd += ", Amortissement = " + Tools.DecimalToSQL(Immo.Amortissement);
            MySQLCmd += ", Solde = " + Tools.DecimalToSQL(Immo.Solde);
            MySQLCmd += ", VNC = " + Tools.DecimalToSQL(Immo.VNC);
            MySQLCmd += " WHERE ID=" + Immo.ID.ToString() + ";";
            return NonQuery(MySQLCmd);
        }

        //----------------------------------- DATA GENERIC ---------------------------------

        const int MAX_CLONE = 6;
        /// <summary>
        /// Remembers, for each cloned column, the last non-empty value seen during an import, so an
        /// empty cell can inherit the value from the line above.
        /// </summary>
        string[] last_column = new string[MAX_CLONE];
        /// <summary>
        /// Stays all false, the default for a bool array, until InitDataClone loads the flags from
        /// the configuration.
        /// </summary>
        bool[] last_clone_required = new bool[MAX_CLONE];
        public static bool NoTitle = true; // Pas de titre SODA si coche

        // zoom code barre
        public static string m_FileName = "";

        private OleDbConnection m_Connection = null;   // not used; a new OleDbConnection throws under Mono

        //========================================LOAD AND CLOSE======================================

        public int InitDataClone()
        //==================
        {
            // Call this before importing so InsertData sees the flags. Six flags are loaded, but
            // InsertData applies cloning only to columns 0 to 2.
            last_clone_required[0] = CConfig.GetBoolValue("IMPORT", "CLONE_COL0", 0);
            last_clone_required[1] = CConfig.GetBoolValue("IMPORT", "CLONE_COL1", 0);
            last_clone_required[2] = CConfig.GetBoolValue("IMPORT", "CLONE_COL2", 0);
            last_clone_required[3] = CConfig.GetBoolValue("IMPORT", "CLONE_COL3", 0);
            last_clone_required[4] = CConfig.GetBoolValue("IMPORT", "CLONE_COL4", 0);
            last_clone_required[5] = CConfig.GetBoolValue("IMPORT", "CLONE_COL5", 0);
            return 0;
        }

        //====================

        public int CreateTableCustom()
        //=============================
        {
            // SOLNOFEN_74 is tested first, so it wins if both customizations are active. Returns 1
            // when neither applies and no table is created.
            if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN_74))
                return CreateTableCustomSolnofen();
            if (CConfig.CUSTOM(CConfig.OEM.IMMO))
                return CreateTableCustomImmo();
            return 1;
        }
        public int DeleteLogbook(int id)
        //=================================
        {
            // Logbook rows are keyed by LID; the ID column in t_logbook holds the t_data row that
            // an entry refers to.
            string MySQLCmd = "DELETE FROM t_logbook WHERE LID=" + id.ToString();
            return NonQuery(MySQLCmd);
        }
        public Object[] GetLogbookById(int Id)
        ///================================
        {
            // Returns the raw logbook row as an object array, in table column order.
            return GetFromLabelInt("t_logbook", Id, "LID");
        }

        private void DataClone(string[] Token, int n)
        //==========================================
        {
            // A line too short to reach column n is left untouched. Otherwise a filled cell
            // updates the memory and an empty cell is replaced in place: with "A;;x" after
            // "A;B;y", cell 1 becomes "B".
            if (Token.Length <= n)
                return;
            if (Token[n].Length > 0)
                last_column[n] = Token[n];
            else
                Token[n] = last_column[n];
        }

        //----------------------------------- DATA IMPORTATION ---------------------------------

        public int Create(string tab)
        //===========================
        {
            int ret = 0;

            // Return codes: 3 means Format has no columns, 2 means an unknown table, 1 means the
            // CREATE statement failed and 0 means success.
            if (Format.GetNames() == null)
            {
                Local.MsgBox("pas de colonnes !", "No Column !");
                return 3;
            }

            string MySQLCmd = "CREATE TABLE " + tab + "(";
            if (tab == "t_data")
            {
                // t_data starts with the columns from CreateTableBegin, and each Format name then
                // becomes a VARCHAR(128) column.
                MySQLCmd += CreateTableBegin('X');
                foreach (string i in Format.GetNames())
                {
                    if (i != null)
                    {
                        // Spaces in a name become underscores, and a tab becomes a comma inside
                        // the generated definition text.
                        string j = i.Replace(" ", "_");
                        j = j.Replace("\t", ",");
                        MySQLCmd += ", " + j + " VARCHAR(128)"; ;
                    }
                }

                MySQLCmd += ");";

            }
            else if (tab == "t_logbook")
            {
                // The logbook key is LID, followed by the date, type and t_data ID of each entry,
                // then the logged columns from Format.GetCreateLabelsForLogs.
                MySQLCmd += CreateTableBegin2("LID", 'X');
                MySQLCmd += ", LogDate DATE, LogType VARCHAR(32), ID INT ";
                MySQLCmd += Format.GetCreateLabelsForLogs();
                MySQLCmd += ");";
            }
            else
            {
                MessageBox.Show("Table inconnue: " + tab);
                return 2;
            }

            if (CConfig.CUSTOM(CConfig.OEM.OCP))
            {
                // Applied before the ZENSAVIK widening, on the VARCHAR(128) text, so columns
                // ending in _Doc become TEXT.
                MySQLCmd = MySQLCmd.Replace("_Doc VARCHAR(128)", "_Doc TEXT");
            }
            if (CConfig.CUSTOM(CConfig.OEM.ZENSAVIK))
            {
                // Widens every VARCHAR(128) column to 255, which matches the 255-character
                // truncation InsertData applies for this customization.
                MySQLCmd = MySQLCmd.Replace("VARCHAR(128)", "VARCHAR(255)");
            }

            try
            {
                ExecuteNonQuery(MySQLCmd);
            }
            catch (Exception e)
            {
                // On failure, both the error and the full statement are shown and traced, and the
                // method returns 1.
                MessageBox.Show(e.Message);
                MessageBox.Show(MySQLCmd);
                CLog.Trace(MySQLCmd);
                ret = 1;
            }

            return ret;
        }

        public string InsertLogbookRequest(LogType Ope, int ID)
        //=====================================================
        {
            // The value order is LogDate, LogType, ID, then the row snapshot.
            // Format.GetInsertLabels must list the same columns, in the same order, as
            // GetAllValues yields.
            string MySQLCmd = "INSERT INTO t_logbook (LogDate, LogType, ID,";
            MySQLCmd += Format.GetInsertLabels();
            MySQLCmd += ") VALUES (";
            MySQLCmd += "'" + Tools.DateSharpToSQL2(DateTime.Now) + "'";
            // The LogType is stored by its enum name, such as "Change", so renaming a member
            // changes the value written to existing logs.
            MySQLCmd += ",'" + Ope.ToString() + "'";
            MySQLCmd += "," + ID.ToString();
            // Each value returned by GetAllValues starts with its own comma, so it follows the ID
            // directly.
            MySQLCmd += GetAllValues(ID);
            MySQLCmd += ")";
            return MySQLCmd;
        }
        public int InsertLogBook(LogType Ope, int ID)
        //=======================
        {
            // With NOLOG, Change, Delete, Other and None entries are skipped and 0 is returned as
            // if logging had succeeded. New, Input and Output are still logged.
            if (CConfig.CUSTOM(CConfig.OEM.NOLOG))
            {
                switch (Ope)
                {
                    case LogType.Change:
                    case LogType.Delete:
                    case LogType.Other:
                    case LogType.None:
                        return 0;
                }
            }
            string MySQLCmd = InsertLogbookRequest(Ope, ID);
            return NonQuery(MySQLCmd);
        }

        public int InsertLogBookFromLabel(LogType Ope, string LabName, string Labval)
        //================================
        {
            // Looks up the t_data row whose LabName column equals Labval. Returns 1 when no row is
            // found and 2 when the row is empty.
            Object[] mOb = GetFromLabel("t_data", Labval, LabName);
            if (mOb == null)
                return 1;
            if (mOb.Length == 0)
                return 2;
            // This is an unboxing cast, so the first column must come back as a boxed int or it
            // throws.
            return InsertLogBook(Ope, (int)mOb[0]);
        }

        //----------------------------------- SERVICE ---------------------------------

        public int GetMaxDataID()
        //========================
        {
            // Returns the larger of MAX(ID) in t_data and in t_logbook, so a number never appears
            // in either table. For example, 120 and 135 give 135.
            int val_t_data = 0;
            string MySQLCmd = "SELECT MAX(ID) FROM t_data";
            object obj1 = GetValue(MySQLCmd);
            int max_t_data = Tools.ConvToInt(obj1);


            MySQLCmd = "SELECT MAX(ID) FROM t_logbook";
            object obj2 = GetValue(MySQLCmd);
            int max_t_logbook = Tools.ConvToInt(obj2);

            if (max_t_logbook > max_t_data)
                val_t_data = max_t_logbook;
            else
                val_t_data = max_t_data;
            return val_t_data;
        }

        public int GetLastCode(string ColName)
        //====================================
        {
            // The connection's open state is kept as the caller left it: it is opened only if
            // closed, and closed again afterwards. Returns 0 when the query yields nothing.
            bool opened = IsOpen();
            string MySQLCmd = "SELECT MAX(" + ColName + ") FROM t_data";
            if (!opened)
                Open();
            List<object> okl = ExecuteReader(MySQLCmd);
            if (!opened)
                Close();
            if (okl == null)
                return 0;
            if(okl.Count == 0)
                return 0;
            return Tools.ConvToInt(okl[0]);
        }

        public int GetLastCode()
        //======================
        {
            // Same as the overload above, but for the Code column.
            bool opened = IsOpen();
            string MySQLCmd = "SELECT MAX(Code) FROM t_data";
            if (!opened)
                Open();
            List<object> okl = ExecuteReader(MySQLCmd);
            if (!opened)
                Close();
            if (okl == null)
                return 0;
            if (okl.Count == 0)
                return 0;
            return Tools.ConvToInt(okl[0]);

        }

        //----------------------------------- 2D -------------------------------------
        public static void SetFileName(string str)
        //============================
        {
            // m_FileName is static, so the value is shared by every instance.
            m_FileName = str;
        }








        //----------------------------------- Filiale 2 IMPORT BATCH -----------------------------------
        private IxroZa.LibGSM m_GSM = new LibGSM();
        //------------------------------------------- FILIALE 2
        private bool SysazoLineIsOK(string[] Token)
        //==========================
        {
            // A line needs at least four fields to be accepted. Lines whose first field is one of
            // two fixed markers, or whose second field contains "??", are rejected.
            if (Token.Length<4)
                return false;

            switch (Token[0])
            {
                case ("m3 "): return false;
                case ("???."): return false;
                default:
                    if (Token[1].Contains("??"))
                        return false;
                    break;
            }
            // A fourteenth field starting with "Total" marks a summary line, which is not
            // imported.
            if (Token.Length > 13)
            {
                int key = Token[13].IndexOf("Total");
                if (key == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Filled on first use by GetNewBarcode and kept for the life of the instance.
        /// </summary>
        List<string> m_SysazoDepartement = null;
        private string GetExistingBarcode(string Designation, string Fournisseur)
        //===================================================================
        {
            // Returns the barcode of the first t_data row with the same Designation and
            // Fournisseur, or null when there is none.
            string MySQLCmd = "SELECT barcode FROM t_data WHERE Designation = '"+ FilterApos(Designation)+
                                "' AND Fournisseur = '"+FilterApos(Fournisseur)+"'";

            List<object> myList = ExecuteReader(MySQLCmd);
            if (myList == null)
                return null;
            if (myList.Count == 0)
                return null;
            return (string)myList[0];
        }
        private string GetNewBarcode(string Designation, string Fournisseur)
        //========================================================
        {
            // The department list is loaded once from Departements.txt. Any nonzero return from
            // the load switches to the built-in three-entry list.
            if (m_SysazoDepartement == null)
            {
                // liste des départements
                m_SysazoDepartement = new List<string>();
                int key = FendatraFile.FileToStringList("Departements.txt",m_SysazoDepartement);
                if (key != 0)
                {
                    m_SysazoDepartement = new List<string>() { "DEP1", "VRD", "CEA"};
                }
            }
            // doit-on changer le code à barres ??
            string barcode = GetExistingBarcode(Designation, Fournisseur);
            if (barcode != null)
            {
                return barcode;
            }
            // changement de code à barres
            FendatraSelectForm mSlidt = new FendatraSelectForm();
            mSlidt.Set(m_SysazoDepartement);
            mSlidt.SetText("Departement for " + Designation + " " + Fournisseur);
            mSlidt.ShowDialog();
            string val = mSlidt.GetString()+".txt";

            // The counter is incremented before it is read, so the value returned is the one
            // stored after the increment.
            Persistant.Increment(val);
            int cmpb = Persistant.GetInt(val);
            return cmpb.ToString();
        }
        public int UpdateCommandeDratatro(string commande, string ID)
        //====================================================
        {
            // ID is inserted without quotes, so it must be the numeric text of a row ID.
            string MySQLCmd = "UPDATE t_data SET Commande = '"+commande+"' WHERE ID = "+ ID+";";
            return NonQuery(MySQLCmd);
        }

        public int InsertData(string line, bool Reset, char SEP)
        //=====================================
        {
            // For BLEU, every comma in the line becomes a dot before splitting, which also affects
            // the separator when SEP is a comma.
            if (CConfig.Custom == CConfig.OEM.BLEU)
                line = line.Replace(',','.');
            // Trailing separators are removed first, so "a;b;;" splits into two tokens rather than
            // four.
            line = line.TrimEnd(SEP);
            Char[] delimiter = { SEP };
            string[] Token = line.Split(delimiter);

            // clonage avant
            if (last_clone_required[0])
                DataClone(Token, 0);
            if (last_clone_required[1])
                DataClone(Token, 1);
            if (last_clone_required[2])
                DataClone(Token, 2);

            int ns;

            ns = Token.Length;
            // Extra fields beyond Format.NbCol are dropped.
            if (ns > Format.NbCol)
            {
                ns = Format.NbCol;
            }
            string MySQLCmd = "INSERT INTO t_data (";
            for (int i = 0; i < ns; i++)
            {
                string labName = "";
                // With Reset, names are taken from index 0. Otherwise they start at index 1, which
                // skips the first format column.
                if (Reset)
                    labName = Format.NameCol(i, "t_data");
                else
                    labName = Format.NameCol(i + 1, "t_data");
                if (labName != null)
                    MySQLCmd += labName + ",";
            }
            MySQLCmd += ") VALUES (";
            // Removes the comma left after the last column name.
            MySQLCmd = MySQLCmd.Replace(",) VALUES", ") VALUES");


            for (int i = 0; i < ns; i++)
            {
                string tok = Token[i];
                switch (CConfig.Custom)
                {
                    // For OCP, tokens starting with a digit get dots turned into commas.
                    case CConfig.OEM.OCP:
                        if (Tools.IsValidString(tok))
                        {
                            if (Tools.IsNum(tok[0].ToString()))
                                tok = tok.Replace('.', ',');
                        }
                        break;
                    
                    // For ZENSAVIK, apostrophes are swapped for § and values are cut to 255
                    // characters, the column width set by Create.
                    case CConfig.OEM.ZENSAVIK:
                        if (tok.Contains("'"))
                            tok = tok.Replace("'", "§");
                        if (tok.Length > 255)
                            tok = tok.Substring(0, 255); // troncature
                        break;
                    default:
                        // Other customizations cut values to 127 characters to fit the
                        // VARCHAR(128) columns.
                        if (tok.Length > 127)
                            tok = tok.Substring(0, 127); // troncature
                        break;
                }
                // Any apostrophes left are doubled, so the SQL literal stays closed.
                MySQLCmd += "'" + tok.Replace("'", "''") + "'";
                if (i != ns - 1)
                    MySQLCmd += ",";
                
            }


            MySQLCmd += ");";

            // A nonzero NonQuery result triggers Error and traces the statement, and the result is
            // returned unchanged.
            int key = NonQuery(MySQLCmd);
            if (key != 0)
            {
                Error();
                CLog.Trace(MySQLCmd);
            }
            return key;
        }

        public int InsertData(Dictionary<string,string> line)
        //=====================================
        {
            // Both loops walk the same unmodified dictionary, so the column and value lists come
            // out in matching order.
            string MySQLCmd = "INSERT INTO t_data (";
            bool first = true;
            foreach (KeyValuePair<string, string> item in line)
            {
                // pas d'ID SQL JAMAIS !
                string upper = item.Key.ToUpper();
                // An ID key in any letter case is skipped, so the table assigns its own key.
                if (upper == "ID")
                    continue;
                if (first == false)
                    MySQLCmd += ", ";
                MySQLCmd += item.Key;
                first = false;
            }
            MySQLCmd += ") VALUES (";
            first = true;
            foreach (KeyValuePair<string, string> item in line)
            {
                // pas d'ID SQL JAMAIS !
                string upper = item.Key.ToUpper();
                if (upper == "ID")
                    continue;
                if (first == false)
                    MySQLCmd += ", ";
                // A null value becomes an empty string, and apostrophes are doubled.
                MySQLCmd += "'" + (item.Value ?? "").Replace("'", "''") + "'";
                first = false;
            }
            MySQLCmd += ")";
            return NonQuery(MySQLCmd);
        }

        public static string FilterSimpleLine(string str, bool Header = false)
        //==============================================
        {
            // Null or empty input gives "". Apostrophes are doubled before the character filters
            // run.
            if (str == null)
                return "";
            if (str.Length < 1)
                return "";
            str = str.Replace("'", "''");
            if (Header)
            {
                str = str.Replace("\\", "_");
                str = str.Replace("/", "_");
            }

            // Headers are reduced to ASCII, which drops accents, commas and quotes. Data keeps
            // French accented letters and line breaks.
            if (Header)
                str = FilterAscii(str);
            else
                str = FilterFrench(str, true);


            return str;
        }

        public static void FilterColumnsNames(ref string[] tdata)
        //===========================================
        {

            // pour SQL
            for (int i = 0; i < tdata.Length; i++)
            {
                // Turns raw header cells into usable SQL column names, changing the array in
                // place.
                string str = tdata[i];
                str = str.TrimStart(new Char[] { ' ' });
                str = str.TrimEnd(new Char[] { ' ' });
                str = Tools.CutString(str, 20);
                str = FilterSimpleLine(str, true);
                str = str.Replace(" ", "_");
                str = str.Replace(".", "_");
                // Parentheses become doubled apostrophes and then underscores. "Prix (HT)" becomes
                // "Prix___HT__".
                str = str.Replace("(", "''");
                str = str.Replace(")", "''");
                str = str.Replace("'", "_");
                str = str.Replace("-", "_");
                // A name that Tools.IsNum accepts gets a leading C, and a reserved word gets a
                // trailing underscore, so "Date" becomes "Date_".
                if (Tools.IsNum(str)) str = "C" + str;
                if (SqlKeyWord(str)) str += "_";
                tdata[i] = str;
            }
        }

        public static List<string> filtre_Header(string[] data)
        //======================================
        {
            List<string> cols = new List<string>();
            foreach (string i in data)
            {
                if (i != "")
                {
                    // Apostrophes become underscores here, before FilterSimpleLine, so they are
                    // not doubled. Empty cells are dropped, so the result can be shorter than the
                    // input.
                    string j = i.Replace("'", "_");
                    j = FilterSimpleLine(j, true);
                    cols.Add(j);
                }
            }
            return cols;
        }

        //--------------------------------TOOLS ETC ------------------

        //==========================
        private static bool SqlKeyWord(string str)
        //==========================
        {
            // The comparison ignores case because the input is uppercased. Only the words listed
            // are treated as reserved.
            str = str.ToUpper();
            switch (str)
            {
                case ("CONDITION"):
                case ("CHAR"):
                case ("CHECK"):
                case ("CREATE"):
                case ("CURRENCY"):
                case ("COMP"):
                case ("DATE"):
                case ("EURO"):
                case ("FIRST"):
                case ("FIXED"):
                case ("ID"):
                case ("INSERT"):
                case ("INT"):
                case ("LONG"):
                case ("NOTE"):
                case ("OPTION"):
                case ("PERCENT"):
                case ("POSITION"):
                case ("SCIENTIFIC"):
                case ("SECOND"):
                case ("SECTION"):
                case ("SIZE"):
                case ("STANDARD"):
                case ("TABLE"):
                case ("TEXT"):
                case ("TOP"):
                case ("USING"):
                case ("YEAR"):
                case ("ZONE"):
                    return true;
            }
            return false;
        }
        //============================================================
        //----------------------------- COMMON IMPORT ------------------
        public enum LogType
        {
            /// <summary>
            /// Each member's name is written to t_logbook.LogType, and InsertLogBook uses the
            /// member to decide whether NOLOG skips an entry.
            /// </summary>
            None = 0,
            New = 1,
            Change = 2,
            Delete = 3,
            Input = 4,
            Output = 5,
            Other = 6
        }

        //============================
        public static char RemoveAccent(char car)
        //============================
        {
            // The Unicode replacement character maps to 'e'. Only the listed lowercase accents are
            // converted, and every other character is returned unchanged.
            var s = car;
            if (car == '\xFFFD')
                return 'e';
            switch (car)
            {
                case 'î': s = 'i'; break;
                case 'è': s = 'e'; break;
                case 'é': s = 'e'; break;
                case 'ê': s = 'e'; break;
                case 'à': s = 'a'; break;
                case 'â': s = 'a'; break;
                case 'ù': s = 'u'; break;
                case 'ô': s = 'o'; break;
            }
            return s;
        }

        //===========================================
        public static string FilterAscii(string s, bool KeepReturn = false)
        //===========================================
        {
            // Tabs are always kept, and CR and LF only with KeepReturn. After accent removal,
            // other control characters, non-ASCII characters, commas and double quotes are
            // dropped, so "Prénom, \"X\"" becomes "Prenom X".
            string ret = "";
            string chaine = s;
            for (int i = 0; i < chaine.Length; i++)
            {
                char key = chaine[i];
                char key2 = RemoveAccent(key);
                if ((key2 == '\n') && (KeepReturn == true))
                {
                    ret += key2.ToString();
                    continue;
                }
                if ((key2 == '\r') && (KeepReturn == true))
                {
                    ret += key2.ToString();
                    continue;
                }
                if ((key2 == '\t'))
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 > 127)
                    continue;
                if (key2 < ' ')
                    continue;
                if (key2 == ',')
                    continue; 
                if (key2 == '"')
                    continue;
                ret += key2.ToString();
            }
            return ret;
        }

        //===========================================
        public static string FilterFrench(string s, bool KeepReturn = false)
        //===========================================
        {
            // Like FilterAscii, but accents are kept instead of stripped, and commas are kept.
            string ret = "";
            string chaine = s;
            for (int i = 0; i < chaine.Length; i++)
            {
                char key = chaine[i];
                char key2 = key;
                if ((key2 == '\n') && (KeepReturn == true))
                {
                    ret += key2.ToString();
                    continue;
                }
                if ((key2 == '\r') && (KeepReturn == true))
                {
                    ret += key2.ToString();
                    continue;
                }
                if ((key2 == '\t'))
                {
                    ret += key2.ToString();
                    continue;
                }
                // Each of these fixed code points above 127 is kept as is; every other character
                // above 127 is dropped further down.
                if (key2 == 233)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 232)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 224)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 249)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 234)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 235)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 244)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 239)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 238)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 226)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 251)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 231)
                {
                    ret += key2.ToString();
                    continue;
                }
                if (key2 == 252)
                {
                    ret += key2.ToString();
                    continue;
                }

                if (key2 > 127)
                    continue;
                if (key2 < ' ')
                    continue;
                if (key2 == '"')
                    continue;
                ret += key2.ToString();
            }
            return ret;
        }

        public int GetID(string Ref, string Col, bool entier = false)
        //=============================
        {
            object ob;
            // With entier set, Ref is compared unquoted as a number. Returns 0 when no row
            // matches.
            if (entier == false)
                ob = GetValue("SELECT id FROM t_data WHERE " + Col + "= '" + Ref + "'");
            else
                ob = GetValue("SELECT id FROM t_data WHERE " + Col + "= " + Ref );

            if (ob == null)
            {
                return 0;
            }
            return Tools.ConvToInt(ob);
        }

        public int GetQuantity(int ID, string Col)
        //=======================
        {
            // Reads one column of the row by ID and converts it with ConvToInt.
            string MySQLCmd = "SELECT " + Col + " FROM t_data WHERE ID=" + ID.ToString();
            object ob = GetValue(MySQLCmd);
            return Tools.ConvToInt(ob);
        }


        //==================
        public F_BatchSODA.SODABatchClass GetValueBatch(string MySQLCmd)
        //=============================
        {
            // The query runs on the separate m_GSM connection, and the finally block closes it
            // even when the read throws.
            F_BatchSODA.SODABatchClass dtotptl = new F_BatchSODA.SODABatchClass();
            try
            {
                m_GSM.Open();
                List<object> myList;
                try
                {
                    myList = this.m_GSM.ExecuteReader(MySQLCmd);
                }
                finally
                {
                    m_GSM.Close();
                }

                // The first value is the barcode and the second the quantity. A result with fewer
                // values throws and ends in the catch below.
                dtotptl.barcode = myList[0].ToString();
                dtotptl.quantity = Tools.ConvToInt(myList[1]);
            }
            catch (Exception e)
            {
                // Any failure, including opening m_GSM, stores the message in m_ErrorMsg and
                // returns null.
                m_ErrorMsg = e.Message;
                dtotptl = null;
            }
            return dtotptl;
        }

        //==========================================
        public List<string> GetMyStringListSODA(string strCmd)
        //============================
        {
            // A null reader result gives an empty list, so callers can iterate without a null
            // check.
            List<object> myList = ExecReadLine(strCmd);
            List<string> sList = new List<string>();
            if (myList != null)
            {
                foreach (object o in myList)
                {
                    sList.Add(o.ToString());
                }
            }
            return sList;
        }
        //==========================================
        public bool AlreadyExists(string Barcode)
        //====================================
        {
            // The barcode column name comes from Format.Barcode, so the check follows the
            // configured format.
            List<object> myList = ExecReadLine("SELECT * FROM t_data WHERE " + Format.Barcode + " = '" + Barcode + "'");
            return myList != null && myList.Count > 0;
        }

        // get All Value from ID
        //--------------------------
        private string GetAllValues(int ID)
        //===============================
        {
            // Builds the value part of a logbook insert from the current t_data row. Each value is
            // prefixed with a comma, and the first column, the ID, is skipped.
            string str = "";

            List<string> stList = new List<string>();

            stList = GetMyStringListSODA("SELECT * FROM t_data WHERE ID=" + ID.ToString());

            if (stList == null)
            {
                return str;
            }

            // For ZALBERIA with login enabled, the last value of the row is replaced by
            // CConfig.LoginUser before formatting.
            if (CConfig.CUSTOM(CConfig.OEM.ZALBERIA))
            {
                if (CConfig.Login)
                    stList[stList.Count - 1] = CConfig.LoginUser;

            }

            int i = 0;
            foreach (string st in stList)
            {
                if (i != 0)
                {
                    string s = "";
                    // Format.m_Type is indexed at the same position as the row value, so the types
                    // must follow the t_data column order.
                    switch (Format.m_Type[i])
                    {
                        case "REAL":
                        // Numeric cells that are empty become 0, and decimal commas become dots.
                        case "INT":
                            if (st == "")
                                s = "0";
                            else
                                s = st.Replace(',', '.');
                            break;
                        case "DATE":
                            // An empty date becomes the current time, formatted by
                            // DateTime.ToString.
                            if (st == "")
                                s = "'" + DateTime.Now.ToString() + "'";
                            else
                                s = "'" + FilterSimpleLine(st, false) + "'";
                            break;
                        default:
                            s = "'" + FilterSimpleLine(st, false) + "'";
                            break;
                    }
                    str = str + "," + s;
                }
                i++;
            }

            return str;
        }

        //=========================================
        public Dictionary<string,string> GetSodaKeyValue(string colName, string value, char Base = 'A')
        //========================================
        {
            // Pairs the t_data column names with the values of the matching row. Base selects the
            // B-side reader when it is 'B'.
            Dictionary<string, string> mydic = new Dictionary<string, string>();
            List<string> lcolnames = GetColumnsNameFromTable("t_data",Base);
            string MySQLCmd = "SELECT * FROM t_data WHERE " + colName + "='" + value + "'";
            // For an ID lookup all quotes are removed, so the value is compared as a number.
            if (colName.ToUpper() == "ID")
                MySQLCmd = MySQLCmd.Replace("'","");
            List<string> lcolvals = new List<string>();
            if (Base == 'B')
                lcolvals = Tools.ConvObjListToStringList(GetMyListObjectB(MySQLCmd));
            else
                lcolvals = Tools.ConvObjListToStringList(GetMyListObject(MySQLCmd));
            // Returns null when the number of values differs from the number of columns. Duplicate
            // column names would make Add throw.
            if (lcolvals.Count != lcolnames.Count)
                return null;
            for (int i = 0; i < lcolnames.Count; i++)
                mydic.Add(lcolnames[i], lcolvals[i]);
            return mydic;
        }

    }

}
