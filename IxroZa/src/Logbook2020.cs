/*
 * Builds period reports from the journal table through LibGSM. One method stages outgoing rows
 * into two working tables and returns the query that joins their per-reference totals with product
 * data. The other two write semicolon-separated files and open them with Tools.Launcher. Each
 * method opens the connection before its queries and closes it afterwards. Both file writers use
 * today's date for the file name, so running either one twice on the same day overwrites the same
 * file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TelneRo;

namespace IxroZa
{
    public class Logbook2020
    {
        public String GetSleepingRefsFensatia(LibGSM m_GSM, DateTime StartPeriod, DateTime EndPeriod)
        {
            // Moving the end forward one day lets rows from any time on the last chosen day pass
            // the <= test below.
            EndPeriod = EndPeriod + new TimeSpan(1, 0, 0, 0);
            string sql = "SELECT *  INTO t_outputs from t_journal ";
            sql += " WHERE (Type ='Sortie'";
            sql += " OR Type ='Output')";
            sql += " AND (Dates >= #" + StartPeriod.ToString("yyyy-MM-dd") + "#) ";
            sql += " AND (Dates <= #" + EndPeriod.ToString("yyyy-MM-dd") + "#)";

            // SELECT INTO creates t_outputs, so any copy left by an earlier call is dropped first.
            m_GSM.Open(null);
            int NbLig = m_GSM.DropTable("t_outputs");
            NbLig = m_GSM.NonQuery(sql);
            m_GSM.Close();

            // Totals Mouvement per reference from the staged rows into t_outputs2, smallest total
            // first; it reads t_outputs, so it must run after the step above.
            string sql2 = "Select reference,  SUM(Mouvement) as Mouvements INTO t_outputs2 ";
            sql2 += " from t_outputs GROUP BY reference";
            sql2 += " ORDER BY SUM(Mouvement)";

            m_GSM.Open(null);
            NbLig = m_GSM.DropTable("t_outputs2");
            NbLig = m_GSM.NonQuery(sql2);
            m_GSM.Close();

            // Only the query text is returned; the caller runs it, and it reads t_outputs2 as this
            // call left it.
            string sql3 = "SELECT Mouvements, t_produits.* FROM t_outputs2, t_produits WHERE t_outputs2.reference = t_produits.reference";

            return sql3;
        }
        public void Synthesis_Vapoteurs(LibGSM GSM, DateTime StartPeriod, DateTime EndPeriod)
        {

            // The name is today's short date with slashes turned into underscores; as a relative
            // path it lands in the current directory.
            string File = DateTime.Now.ToShortDateString();
            File = File.Replace("/", "_");
            File += ".csv";

            DateTime dt1 = DateTime.Now;

            DateTime Start = dt1;
            DateTime Stop = dt1;


            GSM.Open(null);

            StreamWriter sr = new StreamWriter(File);
            string bsql =
                "SELECT Reference, Famille, Designation, Sum(Mouvement) as Sorties";
            bsql += " from t_journal ";
            bsql += " WHERE Type = 'Sortie'";
            bsql += " AND (Dates >= #" + StartPeriod.ToString("yyyy-MM-dd") + "#) ";
            // The end bound is the day after EndPeriod with a strict <, so the whole last day is
            // included.
            bsql += " AND (Dates < #" + EndPeriod.AddDays(1).ToString("yyyy-MM-dd") + "#)";
            bsql += " GROUP BY Famille, Reference, Designation ORDER BY Famille";


            // The result is read as four consecutive entries per row, so the loop steps by four
            // and ends every cell, the last included, with a semicolon.
            List<string> L2 = GSM.GetMyListN(bsql, 4);

            sr.WriteLine("Reference; Famille; Designation; Sorties");

            if (L2 != null)
            {

                for (int i = 0; i < L2.Count; i += 4)
                {
                    for (int j = i; j < i + 4; j++)
                        sr.Write(L2[j] + ";");
                    sr.WriteLine();
                }
            }
            GSM.Close();
            sr.Close();
            Tools.Launcher(File, true);
        }
        public void Synthesis_VALRITIX(LibGSM GSM, DateTime StartPeriod, DateTime EndPeriod)
        {
            // Rejects an empty or reversed range before any file or connection is opened.
            if (EndPeriod <= StartPeriod)
            {
                MessageBox.Show("Choisissez les dates");
                return;
            }

            string File = DateTime.Now.ToShortDateString();
            File = File.Replace("/", "_");
            File += ".csv";

            DateTime dt1 = DateTime.Now;

            DateTime Start = dt1;
            DateTime Stop = dt1;


            GSM.Open(null);

            StreamWriter sr = new StreamWriter(File);
            string bsql =
                "SELECT ID";
            bsql += " from t_journal ";
            bsql += " WHERE Type = 'Sortie'";
            bsql += " AND (Dates >= #" + StartPeriod.ToString("yyyy-MM-dd") + "#) ";
            bsql += " AND (Dates < #" + EndPeriod.AddDays(1).ToString("yyyy-MM-dd") + "#)";


            // Only IDs are fetched here; each row is then read by its own query below, one round
            // trip per ID.
            List<int> L2 = GSM.GetMyIntList(bsql);

            sr.WriteLine("Dates; Designation; Quantite; Mouvement; PUA; PTA; PUV; PTV; Affaire; Client");

            if (L2 != null)
            {

                foreach (int id in L2)
                {

                    string calc = "SELECT Dates, Designation, Quantite, Mouvement, PUA, PTA, PUV, PTV, Affaire, Client";
                    calc += " from t_journal ";
                    calc += " WHERE ID = " + id.ToString();

                    List<object> L1 = GSM.ExecReadLine(calc);

                    if (L1 != null)
                    {
                        foreach (object o in L1)
                            sr.Write(o.ToString() + ";");
                        sr.WriteLine();
                    }
                }
            }
            GSM.Close();
            sr.Close();

            // The header-only file is still written when nothing matched; in that case a message
            // is shown instead of opening it.
            if (L2 == null || L2.Count == 0)
                MessageBox.Show("Aucune données entre " + StartPeriod.ToShortDateString() + " et " + EndPeriod.ToShortDateString());
            else
                Tools.Launcher(File, true);
        }
    }
}
