/*
 * Finds products whose Quantite is below Mini, split by whether REF2 is 'OUI' or 'NON'. Each
 * non-empty set is written to a dated CSV file under the DOC folder of the current directory, and
 * those files are mailed as attachments through the MAPI wrapper. Init must run before
 * CreateAlarmsValritix, because it sets the default database connection and builds both file
 * paths; otherwise the paths stay empty. WriteValritixFiles is static and turns any table into
 * separator-joined text with a header row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using TelneRo;
using System.IO;
using System.Linq;
using System.Collections.Generic;


using System.Net.Mail;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroZa
{
    public class AlarmsValritix
    {
        #region "Variables locales"

        //=======================================
        //      VARIABLES LOCALES
        //=======================================

        private LibGSM m_GSM = new LibGSM();

        private string m_FileValritix1 = "";
        private string m_FileValritix2 = "";

        #endregion
        #region "Constructeurs"

        //=======================================
        //      CONSTRUCTEURS
        //=======================================





        #endregion
        #region "Propriétés"

        //=======================================
        //      PROPRIETES
        //=======================================


        

        #endregion

        #region "Fonctions"
        //=======================================
        //      FONCTIONS
        //=======================================
        //===============================================
        public void Init()
        {
            m_GSM.SetDefaultConnection();
            // Names use day of year and year, so on 5 February 2024 this gives EasyBuy36_2024.csv.
            // Every call on the same day yields the same names, so earlier files are overwritten.
            m_FileValritix1 = Directory.GetCurrentDirectory() + @"\DOC\EasyBuy" + DateTime.Now.DayOfYear.ToString() + "_" + DateTime.Now.Year.ToString() + ".csv";
            m_FileValritix2 = Directory.GetCurrentDirectory() + @"\DOC\Autres" + DateTime.Now.DayOfYear.ToString() + "_" + DateTime.Now.Year.ToString() + ".csv";

        }
        //===============================================
        public void CreateAlarmsValritix(bool silentMode=false)
        {
            string Query;
            Query = "SELECT REF3, REF4, REF5, REF6, REF7, REF8, REF9, REF10, REF11";
            Query += " FROM t_produits";
            Query += " WHERE (Quantite < Mini)";
            Query += " AND REF2 = \'OUI\'";

            string Query1;
            // The second query differs only in the REF2 literal, so both tables share the same
            // nine columns.
            Query1 = Query.Replace("\'OUI\'", "\'NON\'");

            DataTable myTable1 = new DataTable();
            DataTable myTable2 = new DataTable();

            int ret = m_GSM.LoadTable1(Query, myTable1);

            // A failed load only reports the error when not silent, and processing continues with
            // whatever the table holds.
            if (ret != 0)
                if (!silentMode)
                    m_GSM.Error();

            ret = m_GSM.LoadTable1(Query1, myTable2);

            if (ret != 0)
                if (!silentMode)
                    m_GSM.Error();

            // Short-circuiting means a file is written only when its table has at least one row,
            // and ok1 is true only if that write returned 0. An empty result gives no attachment.
            bool ok1 = myTable1 != null && myTable1.Rows.Count >= 1
                && WriteValritixFiles(myTable1, m_FileValritix1) == 0;

            bool ok2 = myTable2 != null && myTable2.Rows.Count >= 1
                && WriteValritixFiles(myTable2, m_FileValritix2) == 0;

            string subject = "test alarmes";
            string messageBody = "Bonjour, voici un test des alarmes pour le "+DateTime.Now.ToString();
            // The mail is built and sent even when neither file is attached.
            TelneRo.MAPI myMail = new MAPI();
            myMail.AddRecipientTo("contact@stock-alerts.example");
            if (ok1)
                myMail.AddAttachment(m_FileValritix1);
            if (ok2)
                myMail.AddAttachment(m_FileValritix2);

            
            if (silentMode)
                myMail.SendMailSilent(subject, messageBody);
            else
                myMail.SendMailWithNotice(subject, messageBody);
            
        }
        //===============================================
        public static int WriteValritixFiles(DataTable myTable, string filename, string separateCharacter=";")
        {
            try
            {
                var sb = new StringBuilder();

                // Each column name is passed to CConfig.GetValue under the "Produits" section,
                // with the raw column name as the last argument.
                IEnumerable<string> columnNames = myTable.Columns.Cast<DataColumn>().
                                                  Select(column => CConfig.GetValue("Produits", column.ColumnName, column.ColumnName)
                                                  );                
                sb.AppendLine(string.Join(separateCharacter, columnNames));

                foreach (DataRow row in myTable.Rows)
                {
                    // DBNull values become empty strings through ToString.
                    IEnumerable<string> fields = row.ItemArray.Select(field => field.ToString());
                    sb.AppendLine(string.Join(separateCharacter, fields));
                }

                // The whole text is built in memory and written in one call, replacing any
                // existing file; Encoding.UTF8 also writes a byte order mark.
                File.WriteAllText(filename, sb.ToString(), Encoding.UTF8);
            }
            catch
            {
                // Any exception returns 2 instead of propagating, and the caller treats anything
                // other than 0 as a failed write.
                return 2;
            }
            return 0;
        }
        #endregion

    }
}
