/*
 * Exports the rows of t_inventaire or t_produits to a numbered CSV file under the DOC folder and
 * opens that file. The SQL text comes from SetRefreshReq, the file path from PrepareDocPath, and
 * the closing TOTAL line from a second aggregate query built by SetRefreshTotal. The number in the
 * file name is read from a per-header counter through Persistant, and it is only incremented once
 * the export has succeeded. The static m_Inventory flag has to match TableSource, because the
 * flag, not the table, picks the file name and the configuration section used for column titles.
 */
using System;
using System.Data;

using TelneRo;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Data.OleDb;
using BarcodeLib;


namespace IxroZa
{
    public class LibGSM_Excel_Exports_Brimefen 
    {

        /// <summary>
        /// Static and shared by all callers. When true, the file is named "Inventory" and titles
        /// come from the INVENTAIRE section; when false, "Products" and the PRODUITS section.
        /// </summary>
        public static bool m_Inventory;

        /// <summary>
        /// An unknown tableSource yields an empty query.
        /// </summary>
        private static string SetRefreshReq(string tableSource, string filter = null)
        {
            string req = "";

            switch (tableSource)
            {
                case "t_inventaire":
                    // PTA is computed here as PUA times the counted quantity Reel, taken from the
                    // joined product row.
                    req = "SELECT t_inventaire.*, t_produits.PUA, t_produits.PUA * t_inventaire.Reel as PTA";
                    req += " FROM t_inventaire, t_produits";
                    req += " WHERE t_produits.reference = t_inventaire.reference";
                    break;
                case "t_produits":
                    req = "SELECT * FROM t_produits";
                    break;
                default:
                    break;
            }

            // The filter is joined with AND when the built text already holds "WHERE", as the
            // inventory join does, and otherwise opens its own WHERE clause.
            if (filter != null)
            {
                if (req.Contains("WHERE")) req += " AND " + filter;
                else req += " WHERE " + filter;
            }
            return req;    
        }
        
        /// <summary>
        /// Returns the column sums that fill the TOTAL line. They come back in the same order as
        /// the names listed in ExportInventoryBrimefen.
        /// </summary>
        private static string SetRefreshTotal(string TableSource, string filter)
        {
            string req = "";

            switch (TableSource)
            {
                case "t_inventaire":
                    req = "SELECT SUM(t_inventaire.Quantite), SUM(t_inventaire.Reel), SUM(t_inventaire.Difference), SUM(t_produits.PUA * 0), SUM(t_produits.PUA * t_inventaire.Reel)";
                    req += " FROM t_inventaire, t_produits";
                    req += " WHERE t_produits.reference = t_inventaire.reference";
                    break;
                case "t_produits":
                    req = "SELECT SUM(Quantite), SUM(PUA * 0), SUM(PTA)";
                    req += " FROM t_produits";
                    break;
                default:
                    break;
            }

            // Uses the same filter logic as SetRefreshReq, so the totals cover exactly the
            // exported rows.
            if (filter != null)
            {
                if (req.Contains("WHERE")) req += " AND " + filter;
                else req += " WHERE " + filter;
            }

            return req;
        }

        private static string PrepareDocPath(string Header, out string FileName, string Extension, int nbBordereau = 0 )
        {
            // With the default nbBordereau of 0, the name carries the counter, e.g. Header
            // "Inventory" with counter 7 gives "Inventory00007". Any other value uses Header as
            // the name unchanged.
            if (nbBordereau == 0) FileName = GetNextDocument(Header);
            else FileName = Header;

            string path = Environment.CurrentDirectory + "\\DOC";
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            string path1 = path + "\\" + FileName + Extension;
            // A missing file is created with a single line; the caller then overwrites it.
            if (!File.Exists(path1))
            {
                StreamWriter sw = new StreamWriter(path1);
                sw.WriteLine("1");
                sw.Close();
            }

            return path1;
        }

        private static string GetNextDocument(string Header)
        {
            // Sets the shared ExpeRecepPrintClass.m_CounterFile as a side effect. The key
            // "Header.txt" is the same one that ExportInventoryBrimefen later increments.
            ExpeRecepPrintClass.m_CounterFile = Header + ".txt";
            int Nb = Persistant.GetInt(ExpeRecepPrintClass.m_CounterFile);

            string sNb = Header + Nb.ToString("00000");

            return sNb;
        }

        /// <summary>
        /// Returns 0 on success. It returns the Open or LoadTable1 code on database failure, 1 when
        /// there are no rows or writing fails, and 99 when there are no columns.
        /// </summary>
        public static int ExportInventoryBrimefen(LibGSM m_GSM, string TableSource, string filterReq = null)
        {            
            // génération commande SQL
            int res = 0;
            string request = SetRefreshReq(TableSource, filterReq);

            // chargement du contenu de la table
            DataTable m_dt = new DataTable();

            res = m_GSM.Open();
            if (res != 0)
            {
                m_GSM.Error();
                return res;
            }

            res = m_GSM.LoadTable1(request, m_dt);
            if (res != 0)
            {
                m_GSM.Error();
                return res;
            }

            m_GSM.Close();

            if (m_dt.Rows.Count == 0)
            {
                MessageBox.Show("No data, change filter!");
                return 1;                          // pas de données
            }

            int nbCol = m_dt.Columns.Count;
            if (nbCol == 0) return 99;                // pas de colonnes

            // on crée le fichier
            string Header = "Inventory";
            // The header depends on m_Inventory, not on TableSource.
            if (!m_Inventory) Header = "Products";

            // This counter key must stay equal to the one built in GetNextDocument, or the
            // numbering will not advance.
            string FileNAme = Header + ".txt";               // pour le compteur

            string Extension;
            string Filename;
            Extension = ".csv";
            Filename = Header + Extension;

            string completePath1 = PrepareDocPath(Header, out Filename, Extension);

            // char sep


            char Car = CConfig.SeparatorCSV;

            int Nb;
            try
            {
                // Passing false overwrites the placeholder line written by PrepareDocPath.
                System.IO.StreamWriter FileR = new System.IO.StreamWriter(completePath1, false, Encoding.UTF8);

                string Tmp = "";
                for (int i = 0; i< m_dt.Columns.Count; i++)
                {
                    // PUV and PTV are left out of the header, the rows and the totals alike.
                    if (m_dt.Columns[i].ColumnName == "PUV" || m_dt.Columns[i].ColumnName == "PTV")
                    { }

                    else
                    {
                        string colName = "";
                        if (m_Inventory)
                            colName = CConfig.GetValue("INVENTAIRE", "COLONNE" + i.ToString(), m_dt.Columns[i].ColumnName);
                        else
                            colName = CConfig.GetValue("PRODUITS", "COLONNE" + i.ToString(), m_dt.Columns[i].ColumnName);

                        Tmp += colName + Car.ToString();
                    }
                }
                FileR.WriteLine(Tmp);

                for (int l = 0; l < m_dt.Rows.Count; l++)
                {
                    Tmp = "";
                    DataRow dr = m_dt.Rows[l];
                    for (int j = 0; j < m_dt.Columns.Count; j++)
                    {
                        if (m_dt.Columns[j].ColumnName == "PUV" || m_dt.Columns[j].ColumnName == "PTV")
                        { }

                        else
                        {
                            Object Field = dr[j].ToString();

                            if (Field is int) Tmp += Field.ToString();
                            if (Field is uint) Tmp += Field.ToString();
                            if (Field is double) Tmp += ((double)Field).ToString("00.00");
                            if (Field is decimal) Tmp += ((Double)(decimal)Field).ToString("00.00");
                            if (Field is DateTime)
                            {
                                DateTime dtField = (DateTime)Field;
                                Tmp += dtField.ToShortDateString();
                            }
                            if (Field is string) Tmp += (string)Field;

                            // Every field, the last included, is followed by the separator.
                            Tmp += Car.ToString();
                        }

                    }

                    FileR.WriteLine(Tmp);
                }

                string reqTotal = SetRefreshTotal(TableSource, filterReq);

                m_GSM.Open();
                List<object> Result = m_GSM.ExecuteReader(reqTotal);
                m_GSM.Close();
                if (Result != null)
                {

                    int nb = 0;
                    // TOTAL lands one field to the left of Quantite. For example, Quantite at
                    // ordinal 3 gives two leading separators, so TOTAL sits in field 2 and
                    // Result[0] in field 3.
                    if (m_dt.Columns["Quantite"] != null)
                        nb = m_dt.Columns["Quantite"].Ordinal - 1;

                    Tmp = "";
                    for (int j = 0; j < nb; j++) Tmp += Car.ToString();

                    Tmp += "TOTAL" + Car.ToString();

                    // chaque total sous sa colonne (PUV et PTV ne sont pas écrites)
                    List<string> Cols = new List<string>();
                    foreach (DataColumn c in m_dt.Columns) if (c.ColumnName != "PUV" && c.ColumnName != "PTV") Cols.Add(c.ColumnName);
                    // These names line up by index with the sums returned by SetRefreshTotal.
                    string[] Names = TableSource == "t_produits" ? new[] { "Quantite", "PUA", "PTA" } : new[] { "Quantite", "Reel", "Difference", "PUA", "PTA" };

                    if (Result.Count>=1)
                            Tmp += Result[0]+ Car.ToString();

                    for (int i = 1; i < Result.Count; i++)
                    {
                        object oField = Result[i];
                        while (Tmp.Split(Car).Length - 1 < Cols.IndexOf(Names[i])) Tmp += Car.ToString();
                        // An empty or zero total leaves its cell blank.
                        if (oField.ToString()== "" || oField.ToString()== "0") Tmp += Car.ToString();
                        else
                        {
                            // Decimal totals use "00.00", so 3.5 is written as "03.50"; other
                            // totals are written as integers.
                            if (oField is double || oField is decimal)
                                Tmp += Tools.ConvToDecimal3(oField).ToString("00.00") + Car.ToString();
                            else
                                Tmp += Tools.ConvToInt(oField) + Car.ToString();
                        }
                    }
                    FileR.WriteLine(Tmp);
                }

                FileR.Close();
            }
            catch 
            {
                // Any exception during writing or the totals query ends the export. The counter is
                // then not incremented, so the same number is reused next time.
                return 1; 
            }

            // The file path is handed to Tools.Launcher after the file is written.
            Tools.Launcher(completePath1, true);

            // Advancing the counter only here makes the next successful export get the next file
            // number.
            Nb = Persistant.Increment(FileNAme);
            return res;
        }
    }
}
