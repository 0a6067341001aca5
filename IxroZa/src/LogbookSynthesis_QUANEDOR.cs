/*
 * Builds a stock table by shoe size from t_produits. ExecuteQuanedor stores the LibGSM connection
 * in a static field, clears csv files from the QUANEDOR folder and runs DetailStock while the
 * connection is open. DetailStock walks every distinct combination of four fields, level by level.
 * For each combination, MakeResultStock3 fills the shared LINE array through AddToLine, and
 * GetText renders it as one cell per half size plus a total. DetailConsos walks t_journal the same
 * way within a date range, appends rows to one csv per combination and merges them into a workbook
 * with CExcelDoc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using TelneRo;
using System.Drawing;

namespace IxroZa
{
    public class LogbookSynthesis_QUANEDOR: LogbookPrint
    {
        /// <summary>
        /// Counts journal rows written by MakeResult; it is only ever incremented, so it keeps
        /// adding up across calls on the same instance.
        /// </summary>
        private int m_count = 0;
        /// <summary>
        /// Static, so every instance shares the connection last given to ExecuteQuanedor; all query
        /// helpers below read it, so it must be set before any of them runs.
        /// </summary>
        private static LibGSM m_GSM = null;
        /// <summary>
        /// Sizes must stay below 50 so that twice the size, the LINE index, is at most 99 within
        /// the 100 slots.
        /// </summary>
        private const int MAX_PT = 50;

        private string FIRSTLINE = "Famille;Saison; Emplacement; Fournisseur;Mouvement;User;PUA;PTA";
        /// <summary>
        /// Marks of the combinations visited, each kept once; DetailConsos turns each into a csv
        /// path to merge.
        /// </summary>
        private List<string> ListVehicules = new List<string>();

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. l'été becomes
        /// l''été; null is returned as null, which string concatenation writes as nothing, giving
        /// ''.
        /// </summary>
        private static string Quote(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Makes a relative path in the QUANEDOR folder from a mark after Tools.CutString with 30,
        /// with both slash kinds turned into underscores so no extra folder level appears; marks
        /// that end up equal share one file.
        /// </summary>
        private string FileNameCsvFrom(string sst)
        {
            string s = Tools.CutString(sst, 30);
            s = s.Replace('\\', '_');
            s = s.Replace('/', '_');
            return "QUANEDOR\\" + s + ".csv";
        }
        /// <summary>
        /// Appends the day of the year, e.g. SYNTHESE on day 45 becomes SYNTHESE45.xlsx, so the
        /// same day number in another year gives the same name.
        /// </summary>
        private string FullName( string TargetDir, string sst)
        {
            return TargetDir + "\\" + sst + DateTime.Now.DayOfYear.ToString() + ".xlsx";
        }


        /// <summary>
        /// Appends one journal row to the mark's csv, writing the header first only when the file
        /// did not exist yet; fields are Dates, Type, Commentaire, Designation, Ref2, an empty
        /// cell, Mouvement, PUA and PTA.
        /// </summary>
        private void WriteToFileDetailConso(string sMark, CLogbook Log)
        {
            string File = FileNameCsvFrom(sMark);
            bool FirstTime = !System.IO.File.Exists(File);
            System.IO.StreamWriter sr = System.IO.File.AppendText(File);
            if (FirstTime) sr.WriteLine(FIRSTLINE);
            sr.WriteLine(Log.Dates.ToString() + ";" + Log.Type + ";" + Log.Commentaire + ";" + Log.Designation + ";" + Log.Ref2 + ";;" + Log.Mouvement.ToString() + ";" + Log.PUA.ToString() + ";" + Log.PTA.ToString());
            sr.Close();
        }
        /// <summary>
        /// Returns the first adresse of the society named in the row's Client, with slashes turned
        /// into underscores, or null when the query gives no list or no rows.
        /// </summary>
        private string GetMarkVehicule(CLogbook Log)
        {
            string lv = Log.Client;
            string sql = "SELECT adresse FROM t_clients WHERE societe = '" + Quote(lv) + "'";
            List<object> L = m_GSM.ExecuteReader(sql);
            if (L == null) return null;
            if (L.Count == 0) return null;
            string s= L[0].ToString();
            s = s.Replace('\\', '_');
            s = s.Replace('/', '_');
            return s;
        }
        /// <summary>
        /// Writes every journal row matching all four field/value pairs to the csv of their joined
        /// mark and adds one to m_count per row; values A, B, C, D give mark A_B_C_D. Field names
        /// enter the SQL as given, and only values are quoted. Every path returns 0.
        /// </summary>
        private int MakeResult(
                    string F1, string R1,
                    string F2, string R2,
                    string F3, string R3,
                    string F4, string R4
                    )
        {
            string sql = "SELECT ID FROM t_journal ";
            sql += " WHERE " + F1 + " = '" + Quote(R1) + "'";
            sql += " AND " + F2 + " = '" + Quote(R2) + "'";
            sql += " AND " + F3 + " = '" + Quote(R3) + "'";
            sql += " AND " + F4 + " = '" + Quote(R4) + "'";
            string sMark = R1 + "_" + R2 + "_" + R3 + "_" + R4;
            if (!ListVehicules.Contains(sMark))
                ListVehicules.Add(sMark);

            List<int> L = m_GSM.GetMyIntList(sql);
            if (L == null) return 0;
            foreach (int nb in L)
            {
                CLogbook Log = m_GSM.GetLogbookById(nb);
                WriteToFileDetailConso(sMark, Log);
                m_count++;
            }

            return 0;
        }

        public class ListVh
        {
            public string Name = "";
            public string Mark = "";
            public List<int> List = new List<int>();
        }
        private List<ListVh> MyBigList = new List<ListVh>();

        /// <summary>
        /// Walks the distinct values of F1, then of F2 within each, F3 within each pair and F4
        /// within each triple, each limited to the inclusive Start to Stop dates, and calls
        /// MakeResult for every combination. It then merges the csv of each recorded mark into
        /// SYNTHESE plus the day of year in QUANEDOR and opens it.
        /// </summary>
        private void DetailConsos(DateTime Start, DateTime Stop,
                        string F1, string F2, string F3, string F4)
        {
            string TargetDir = Environment.CurrentDirectory + "\\QUANEDOR";

            ListVehicules = new List<string>();

            string sql1 = "SELECT DISTINCT " + F1 + " FROM t_journal ";
            sql1 += " WHERE (Dates BETWEEN #" + Start.ToString("yyyy-MM-dd") + "# AND #" + Stop.ToString("yyyy-MM-dd") + "#)";

            List<string> res1 = m_GSM.GetMyList(sql1);

            // An empty result here, or at any deeper level, shows a message and returns, so
            // nothing gets merged.
            if (res1 == null || res1.Count== 0)
            {
                MessageBox.Show("Aucune " + F1 + " sur cette période");
                return;
            }

            foreach (string vh in res1)
            {
                string sql2 = "SELECT DISTINCT " + F2 + " FROM t_journal ";
                sql2 += " WHERE " + F1 + " = '" + Quote(vh) + "'";
                sql2 += " AND (Dates BETWEEN #" + Start.ToString("yyyy-MM-dd") + "# AND #" + Stop.ToString("yyyy-MM-dd") + "#)";
                List<string> res2 = m_GSM.GetMyList(sql2);
                if (res2== null || res2.Count == 0)
                {
                    MessageBox.Show("Aucun " + F2 + " sur cette période");
                    return;
                }


                foreach (string s in res2)
                {
                    // A modal box for every F1/F2 pair pauses the walk until it is dismissed.
                    MessageBox.Show(vh + " " + s);
                    string sql3 = "SELECT DISTINCT " + F3 + " FROM t_journal ";
                    sql3 += " WHERE " + F1 + " = '" + Quote(vh) + "'";
                    sql3 += " AND " + F2 + " = '" + Quote(s) + "'";
                    sql3 += " AND (Dates BETWEEN #" + Start.ToString("yyyy-MM-dd") + "# AND #" + Stop.ToString("yyyy-MM-dd") + "#)";
                    List<string> res3 = m_GSM.GetMyList(sql3);
                    if (res3 == null || res3.Count == 0)
                    {
                        MessageBox.Show("Aucun " + F3 + " sur cette période");
                        return;
                    }

                    foreach (string cp in res3)
                    {

                        string sql4 = "SELECT DISTINCT " + F4 + " FROM t_journal ";
                        sql4 += " WHERE " + F1 + " = '" + Quote(vh) + "'";
                        sql4 += " AND " + F2 + " = '" + Quote(s) + "'";
                        sql4 += " AND " + F3 + " = '" + Quote(cp) + "'";
                        sql4 += " AND (Dates BETWEEN #" + Start.ToString("yyyy-MM-dd") + "# AND #" + Stop.ToString("yyyy-MM-dd") + "#)";
                        List<string> res4 = m_GSM.GetMyList(sql4);
                        if (res4 == null || res4.Count == 0)
                        {
                            MessageBox.Show("Aucun " + F4 + " sur cette période");
                            return;
                        }

                        foreach (string ds in res4)
                        {
                            MakeResult(F1, vh, F2, s, F3, cp, F4, ds);
                        }
                    }
                }
            }

            MessageBox.Show(m_count.ToString() + " lignes traitées, synthèse en cours");

            CExcelDoc eDoc = new CExcelDoc();
            int ret = eDoc.MergeOpen();
            // Files are added only when MergeOpen returns 0.
            if (ret == 0)
            {

                foreach (string Act in ListVehicules)
                {
                    // Marks that fail Tools.IsValidString, or are a single space, are skipped.
                    if (!Tools.IsValidString(Act))
                        continue;
                    if (Act == " ") continue;

                    // The relative csv path is made absolute with the current directory, matching
                    // where WriteToFileDetailConso wrote it.
                    eDoc.MergeAdd(Environment.CurrentDirectory + "\\" + FileNameCsvFrom(Act));
                }
            }

            string FileName = FullName(TargetDir , "SYNTHESE");
            eDoc.MergeClose(FileName);
            Tools.Launcher(FileName, true);
        }


        /// <summary>
        /// Quantities per size for the combination being built: slot i holds size i/2, e.g. slot 77
        /// is 38.5. Static and shared by all instances; MakeResultStock3 zeroes it before each use.
        /// </summary>
        private static int[] LINE = new int[100];

        /// <summary>
        /// Appends a journal row in the same layout as WriteToFileDetailConso to a file named
        /// Stock_Quanedor without extension, separate from the Stock_Quanedor.csv that DetailStock
        /// writes.
        /// </summary>
        private void WriteToFileDetailStock(string sMark, CLogbook Log)
        {
            string File = "Stock_Quanedor";
            bool FirstTime = !System.IO.File.Exists(File);
            System.IO.StreamWriter sr = System.IO.File.AppendText(File);
            if (FirstTime) sr.WriteLine(FIRSTLINE);
            sr.WriteLine(Log.Dates.ToString() + ";" + Log.Type + ";" + Log.Commentaire + ";" + Log.Designation + ";" + Log.Ref2 + ";;" + Log.Mouvement.ToString() + ";" + Log.PUA.ToString() + ";" + Log.PTA.ToString());
            sr.Close();
        }
        /// <summary>
        /// Returns the five values joined by semicolons, then the summed quantite of products
        /// matching all five, or 0 when the query gives no list or no rows.
        /// </summary>
        private string MakeResultStock(
                    string F1, string R1,
                    string F2, string R2,
                    string F3, string R3,
                    string F4, string R4,
                    string F5, string R5
                    )
        {
            string sql = "SELECT SUM(quantite) FROM t_produits ";
            sql += " WHERE " + F1 + " = '" + Quote(R1) + "'";
            sql += " AND " + F2 + " = '" + Quote(R2) + "'";
            sql += " AND " + F3 + " = '" + Quote(R3) + "'";
            sql += " AND " + F4 + " = '" + Quote(R4) + "'";
            sql += " AND " + F5 + " = '" + Quote(R5) + "'";

            string sRet = R1 + ";" + R2 + ";" + R3 + ";" + R4 + ";"  + R5;

            List<object> L = m_GSM.ExecuteReader(sql);
            if (L == null || L.Count == 0) return (sRet + ";0");
            return (sRet + ";" + L[0].ToString());
        }
        /// <summary>
        /// Returns the four values, then 14 cells of summed quantite for Ref2 values 3, 3.5, 4 and
        /// so on up to 9.5, in that order, with one query per cell; a null from GetValue becomes 0.
        /// </summary>
        private string MakeResultStock2(
            string F1, string R1,
            string F2, string R2,
            string F3, string R3,
            string F4, string R4
            )
        {
            string sql = "SELECT SUM(quantite) FROM t_produits ";
            sql += " WHERE " + F1 + " = '" + Quote(R1) + "'";
            sql += " AND " + F2 + " = '" + Quote(R2) + "'";
            sql += " AND " + F3 + " = '" + Quote(R3) + "'";
            sql += " AND " + F4 + " = '" + Quote(R4) + "'";

            string sRet = R1 + ";" + R2 + ";" + R3 + ";" + R4 + ";";

            for (int i = 3; i < 10; i++)
            {
                string p = i.ToString();
                object o = m_GSM.GetValue(sql + " AND Ref2 = '" + p + "'", true);
                if (o == null)
                    sRet += "0;";
                else
                    sRet += o.ToString() + ";";

                o = m_GSM.GetValue(sql + " AND Ref2 = '" + p + ".5'", true);
                if (o == null)
                    sRet += "0;";
                else
                    sRet += o.ToString() + ";";
            }
            return sRet;
        }

        /// <summary>
        /// LINE_HEADER holds the four field names for the csv header; LINE_TOTAL is the sum of
        /// quantities added to LINE for the current combination.
        /// </summary>
        private string LINE_HEADER = "";
        private string LINE_EMPTY = "";
        private int LINE_TOTAL = 0;

        /// <summary>
        /// The dot becomes a comma before Tools.ConvToDecimal, then twice the size, cut to an
        /// integer, picks the slot. For example, 38.5 with quantity 3 gives 38,5 and slot 77,
        /// adding 3 to LINE[77] and to LINE_TOTAL; 38.3 would land in slot 76 with 38.
        /// </summary>
        private void AddToLine(string pointure, object quantite)
        {
            pointure = pointure.Replace('.', ',');
            decimal dPoint = Tools.ConvToDecimal(pointure);
            // A size converting to 0 is skipped, and its quantity stays out of the total.
            if (dPoint == (decimal)0) return;

            // Sizes of 50 and above get a message and are skipped, since their slot would lie past
            // the end of LINE.
            if (dPoint >= MAX_PT)
            {
                MessageBox.Show("Pointure incorrecte: " + pointure.ToString());
                return;
            }

            int iQuantite = Tools.ConvToInt(quantite);
            int indtab = (int)(dPoint * 2);
            LINE[indtab] += iQuantite;
            LINE_TOTAL = LINE_TOTAL + iQuantite;
        }
        /// <summary>
        /// Returns an empty string when the total is 0, so such a combination shows only its four
        /// values. Otherwise it gives 100 cells in size order, a number for non-zero slots and an
        /// empty cell for the rest, then the total; LINE[76]=2 and LINE[77]=1 give 76 empty cells,
        /// 2;1;, 22 empty cells and 3;.
        /// </summary>
        private string GetText()
        {
            string ret = "";

            if (LINE_TOTAL != 0)
            {

                for (int i = 0; i < 100; i++)
                {
                    if (LINE[i] != 0)
                        ret += LINE[i].ToString();
                    ret += ";";
                }
                ret += LINE_TOTAL.ToString() + ";";
            }

            return ret;
        }

        private string MakeResultStock3(
                    string F1, string R1,
                    string F2, string R2,
                    string F3, string R3,
                    string F4, string R4
                    )
        {
            string sql = "SELECT ref2, quantite FROM t_produits ";
            sql += " WHERE " + F1 + " = '" + Quote(R1) + "'";
            sql += " AND " + F2 + " = '" + Quote(R2) + "'";
            sql += " AND " + F3 + " = '" + Quote(R3) + "'";
            sql += " AND " + F4 + " = '" + Quote(R4) + "'";

            // LINE and LINE_TOTAL still hold the previous combination, so both are cleared first.
            for (int i = 0; i < 100; i++)
                LINE[i] = 0;
            LINE_TOTAL = 0;

            List<object> L = m_GSM.ExecuteReader(sql);
            if (L != null)
            {
                string pointure = null;
                // Values are consumed in pairs: the first is held as the size and the second is
                // its quantity; an odd value left at the end is not used.
                foreach (object o in L)
                {
                    if (pointure == null)
                        pointure = o.ToString();
                    else
                    {
                        AddToLine(pointure, o);
                        pointure = null;
                    }
                }
            }

            string sRet = R1 + ";" + R2 + ";" + R3 + ";" + R4 + ";";
            sRet += GetText();
            return sRet;
        }


        /// <summary>
        /// Writes Stock_Quanedor.csv in the current directory, replacing any earlier one, with one
        /// line per distinct combination of the four product fields found level by level, then
        /// opens it. An empty level for any value shows a message, closes the file without opening
        /// it and ends the export.
        /// </summary>
        private void DetailStock(
                    string F1, string F2,
                    string F3, string F4)
        {
            StreamWriter sr = null;
            string File = "Stock_Quanedor.csv";
            try {
                sr = new StreamWriter(File);
            } catch {
                MessageBox.Show("Ouverture impossible: " + File);
                return;
            }

            LINE_HEADER = F1 + ";" + F2 + ";" + F3 + ";" + F4 + ";";
            LINE_EMPTY = "";
            for (int i = 0; i < MAX_PT; i++)
                LINE_EMPTY += "0;";

            // Header cells for slots 0 to 99 read 0, 0.5, 1 and so on up to 49.5, with the current
            // culture's decimal separator, lining up with GetText's cells.
            string sizes = "";
            for (int i = 0; i < 100; i++)
                sizes += ((decimal)i / 2).ToString() + ";";
            sr.WriteLine(LINE_HEADER + sizes);
            ListVehicules = new List<string>();
            string sql = "SELECT DISTINCT " + F1 + " FROM t_produits ";
            List<string> res = m_GSM.GetMyList(sql);
            if (res == null || res.Count == 0)
            {
                MessageBox.Show("Aucune données");
                sr.Close();
                return;
            }

            int i1 = 0;
            foreach (string e1 in res)
            {
                i1++;
                // A modal progress box, e.g. 2/7 with the value, holds the walk until it is
                // closed.
                MessageBox.Show(i1.ToString() + "/" + res.Count.ToString() + ": " + e1);
                string sql2 = "SELECT DISTINCT " + F2 + " FROM t_produits ";
                sql2 += " WHERE " + F1 + " = '" + Quote(e1) + "'";
                List<string> res2 = m_GSM.GetMyList(sql2);
                if (res2 == null || res2.Count == 0)
                {
                    MessageBox.Show("Aucun " + F2 + "");
                    sr.Close();
                    return;
                }

                foreach (string e2 in res2)
                {
                    string sql3 = "SELECT DISTINCT " + F3 + " FROM t_produits ";
                    sql3 += " WHERE " + F1 + " = '" + Quote(e1) + "'";
                    sql3 += " AND " + F2 + " = '" + Quote(e2) + "'";
                    List<string> res3 = m_GSM.GetMyList(sql3);
                    if (res3 == null || res3.Count == 0)
                    {
                        MessageBox.Show("Aucun " + F3 + "");
                        sr.Close();
                        return;

                    }
                    foreach (string e3 in res3)
                    {
                        string sql4 = "SELECT DISTINCT " + F4 + " FROM t_produits ";
                        sql4 += " WHERE " + F1 + " = '" + Quote(e1) + "'";
                        sql4 += " AND " + F2 + " = '" + Quote(e2) + "'";
                        sql4 += " AND " + F3 + " = '" + Quote(e3) + "'";

                        List<string> res4 = m_GSM.GetMyList(sql4);
                        if (res4 == null || res4.Count == 0)
                        {
                            MessageBox.Show("Aucun " + F4 + "");
                            sr.Close();
                            return;
                        }
                        foreach (string e4 in res4)
                        {
                            sr.WriteLine(MakeResultStock3(F1, e1, F2, e2, F3, e3, F4, e4));
                        }
                    }
                }
            }
            sr.Close();
            Tools.Launcher(File, true);
        }

        public void ExecuteQuanedor(LibGSM gsm, Color C1)
        {
            // Set before any helper runs, because all of them query through it.
            m_GSM = gsm;

            Cursor.Current = Cursors.WaitCursor;
            FendatraFile.CreateDirectoryIfNotExists("QUANEDOR");
            string TargetDir = Environment.CurrentDirectory + "\\QUANEDOR";
            FendatraFile.DeleteFiles(TargetDir, "*.csv", true);
            // The four levels in order; each later field is listed within the values of the ones
            // before it.
            string F1 = "Famille";
            string F2 = "Ref3";
            string F3 = "Emplacement";
            string F4 = "Designation";

            // The connection stays open for the whole walk; the finally block closes it and resets
            // the cursor even when DetailStock throws.
            m_GSM.Open(null);
            try
            {
                this.DetailStock(F1, F2, F3, F4);
            }
            finally
            {
                m_GSM.Close();

                Cursor.Current = Cursors.Default;
            }
        }
    }
}
