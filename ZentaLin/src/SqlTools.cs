/*
 * Helpers around a LibSQL database: they build a BETWEEN clause from two dates, run a script file
 * line by line as non-queries, and export tables to semicolon-separated CSV files through
 * ZentaLinDump. BackupWeb picks one of two table sets and calls SaveMySQL for each table, which
 * shows any export error in a message box. In the soda set, the exported files are renamed with
 * today's date.
 */
using TelneRo;
using System;
using System.IO;
using System.Windows.Forms;

namespace ZentaLin
{
    public static class SqlTools
    {
        #region Public functions
        static public string DateRangeSQL(string sBegin, string sEnd)
        {
            DateTime dBegin = Tools.ConvToDate(sBegin);
            DateTime dEnd = Tools.ConvToDate(sEnd);
            return DateRangeSQL(dBegin, dEnd);
        }

        static public string DateRangeSQL(DateTime dBegin, DateTime dEnd)
        {
            // The leading space lets the result follow a column name directly, e.g. "WHERE d" +
            // DateRangeSQL(a, b) gives "WHERE d BETWEEN … AND …", with both bounds inclusive.
            return " BETWEEN " + LibSQL.DateToSQL(dBegin) + " AND " + LibSQL.DateToSQL(dEnd);
        }

        // Execute script is one sql instruction per row
        // Return the index of the last row read, 0 if the script file is missing
        static public int ExecuteScript(LibSQL Base, string FileName)
        {
            if (!File.Exists(FileName))
            {
                MessageBox.Show("Le fichier de script " + FileName + " est introuvable");
                return 0;
            }

            // Starting at -1 makes i the zero-based index of the last line read; blank lines are
            // counted but not run, and an empty file returns -1.
            int i = -1;
            StreamReader reader = null;
            Base.Open();
            try
            {
                reader = new StreamReader(FileName);
                while (!reader.EndOfStream)
                {
                    i++;
                    string line = reader.ReadLine();
                    if (line == "") continue;
                    int res = Base.NonQuery(line);
                    // A non-zero result stops the loop here, so i stays on the failing line.
                    if (res != 0)
                    {
                        Base.Error();
                        break;
                    }
                }
                reader.Close();
            }
            catch
            { }
            finally
            {
                if (reader != null) reader.Close();
            }
            Base.Close();
            return i;
        }

        static public void SaveMySQL(string Destination, string connection, string TableName)
        {
            int nb = ZentaLinDump.CopyTableToCsv(Destination, connection, TableName, ";");
            if (nb != 0) MessageBox.Show(ZentaLinDump.Error());
        }

        static public void BackupWeb(string connection, bool soda = false, string Dest = "")
        {
            // Dest is concatenated directly with file names, so it must end with a path separator,
            // as the default does.
            if (!Tools.IsValidString(Dest)) Dest = Environment.CurrentDirectory + "\\";

            if (soda)
            {
                // The dated file acts as a once-per-day marker: if today's export already exists,
                // nothing is exported again.
                if (File.Exists(Dest + "t_data_" + DateTime.Now.ToString("dd_MM_yyyy") + ".csv")) return;
                SaveMySQL(Dest, connection, "t_data");
                SaveMySQL(Dest, connection, "t_logbook");
                // Renaming happens only when both CSV files exist, so a partial backup keeps the
                // undated names.
                if (File.Exists(Dest + "t_data.csv") && File.Exists(Dest + "t_logbook.csv"))
                {
                    FileInfo f = new FileInfo(Dest + "t_data.csv");
                    f.MoveTo(f.Directory.FullName + "\\t_data_" + DateTime.Now.ToString("dd_MM_yyyy") + ".csv");
                    f = new FileInfo(Dest + "t_logbook.csv");
                    f.MoveTo(f.Directory.FullName + "\\t_logbook_" + DateTime.Now.ToString("dd_MM_yyyy") + ".csv");
                }
            }
            else
            {
                SaveMySQL(Dest, connection, "t_produits");
                SaveMySQL(Dest, connection, "t_journal");
                SaveMySQL(Dest, connection, "t_societes");
                SaveMySQL(Dest, connection, "t_contacts");
                SaveMySQL(Dest, connection, "t_actions");
            }
        }
        #endregion
    }
}
