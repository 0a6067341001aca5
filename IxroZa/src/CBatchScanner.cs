using System;
using System.Collections.Generic;
using System.IO;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Batch readers that drop their movement files in a folder ([BATCH_MULTI_0n] PATH): each new
    /// .csv is imported with CImportVellarix, renamed _DONE.csv, and the folder's file counter moves on.
    /// </summary>
    public class CBatchScanner
    {
        /// <summary>Name of the Persistant counter of the files read from DataPath.</summary>
        public static string GetFileCount(string DataPath)
        {
            return Path.Combine(DataPath ?? ".", "VellarixCount.txt");
        }

        /// <summary>Imports the waiting files of every configured reader folder, then refreshes the products.</summary>
        public int ReadVellarix2(UC_Products Products, LibGSM GSM, bool Verbose)
        {
            int files = 0, errors = 0;
            CImportVellarix.Set(GSM);
            for (int n = 1; n <= 9; n++)
            {
                string dir = CConfig.GetValue("BATCH_MULTI_0" + n, "PATH", null);
                if (!Tools.IsValidString(dir) || !Directory.Exists(dir)) continue;
                List<string> L = new List<string>(Directory.GetFiles(dir, "*.csv"));
                L.Sort();
                foreach (string file in L)
                {
                    if (file.EndsWith("_DONE.csv", StringComparison.OrdinalIgnoreCase)) continue;
                    if (CImportVellarix.InputVellarix(file) != 0) { errors++; continue; }
                    File.Move(file, file.Substring(0, file.Length - 4) + "_DONE.csv");
                    Persistant.Increment(GetFileCount(dir));
                    files++;
                }
            }
            if (Verbose) Local.MsgBox(files + " fichier(s) lu(s), " + errors + " erreur(s)", files + " file(s) read, " + errors + " error(s)");
            if (files > 0) Products.RefreshAll();
            return errors;
        }
    }
}
