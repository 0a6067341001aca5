/*
 * Records stock placements in a store reached through a shared LibGSM instance, and builds
 * pipe-separated command blocks for a WMS import file. Each SendWMSFile overload reads a persisted
 * counter, formats a header and one line per location, resolves the destination folder, and then
 * creates or rewrites list.imp. FinalizeOP must run only after a successful write: it saves the
 * new counter and copies the file into a timestamped backup. A failed attempt therefore reuses the
 * same command number next time. The static fields are shared by every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public class Specifique_Lorvivel
    {
        /// <summary>
        /// One data-access instance for every static method; UpdateProductPlacement opens it on
        /// demand and closes it only if it opened it.
        /// </summary>
        static LibGSM m_GSM = new LibGSM();

        /// <summary>
        /// Default folder; SetDestinationPath overwrites it from configuration, and the new value
        /// then stays for later calls.
        /// </summary>
        static string m_DestinationPath = "C:\\SystemLogistics\\IMPEXP";
        static readonly string m_ExportFileName = "list.imp";
        /// <summary>
        /// Relative path, so backups land under the process's current working directory.
        /// </summary>
        static readonly string m_BackupDir = ".\\\\EMPLACEMENTS";
        /// <summary>
        /// Key under which Persistant2 stores the last command number used.
        /// </summary>
        static readonly string m_CompteurWMS = "WMS.txt";

        public Specifique_Lorvivel()
        {
        }

        public static void DisplayInput()
        {
            F_Reception dlg = new F_Reception();
            dlg.ShowDialog();
        }

        public static void DisplayOutput()
        {
            F_Expedition dlg = new F_Expedition();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Returns 10 when inserting a new box fails, otherwise the error code of InsertBox or
        /// UpdateBoxQty (0 on success).
        /// </summary>
        public static int UpdatePlacements(string Ref, string Empl, decimal Qty)
        {
            int err = 0;
            CBox box = m_GSM.GetBoxByLocation(Empl, Ref);
            if (box == null)
            {
                string ll_str1 = TelneRo.Local.Text(" l'emplacement est vide", 496);
                string ll_str2 = TelneRo.Local.Text(" il est crée", 497);
                string ll_str3 = TelneRo.Local.Text(" ne peut être crée", 498);

                // Both outcomes of this check insert a new box for this reference and location;
                // only the message shown to the user differs.
                CBox emptyBox = m_GSM.GetBoxByLocationOnly(Empl);
                if (emptyBox == null)
                {
                    MessageBox.Show(Empl + " " + ll_str1 + "\r\n" + ll_str2);
                    box = new CBox();
                    box.quantite = Qty;
                    box.reference = Ref;
                    box.emplacement = Empl;
                    box._date = DateTime.Now;
                    err = m_GSM.InsertBox(box);
                    if (err != 0)
                    {
                        MessageBox.Show(Empl + " " + ll_str1 + "\r\n" + Empl + ll_str3);
                        return 10;
                    }
                }
                else
                {
                    string ll_str4 = TelneRo.Local.Text(" contient déjà une autre référence,\r\npas encore celle-ci", 499);
                    string ll_str5 = TelneRo.Local.Text(" ne peut être créé", 500);
                    MessageBox.Show(Empl + ll_str4);
                    box = new CBox();
                    box.quantite = Qty;
                    box.reference = Ref;
                    box.emplacement = Empl;
                    box._date = DateTime.Now;
                    err = m_GSM.InsertBox(box);
                    if (err != 0)
                    {
                        MessageBox.Show(Ref + ll_str1 + Empl + ll_str5);
                        return 10;
                    }
                }
            }
            else
            {
                string ll_str1 = TelneRo.Local.Text("contient déja", 501);
                string ll_str2 = TelneRo.Local.Text("il est complété", 502);
                MessageBox.Show(Empl + " " + ll_str1 + " " + Ref + "\r\n" + ll_str2);
                // An existing box for this reference and location gets the new quantity added, for
                // example 4 + 3 gives 7.
                err = m_GSM.UpdateBoxQty(box.id, box.quantite + Qty, null);
            }
            return err;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets the product's main location to the one holding the largest quantity of that
        /// reference.
        /// </summary>
        public static void UpdateProductPlacement(string myRef)
        {
            int err = 0;
            bool bOuvert = false;

            string sSQL = "SELECT Emplacement FROM t_places WHERE Reference = '" + SqlQuote(myRef) + "'";
            // Descending order makes the first row the location with the most stock.
            sSQL += " ORDER BY Quantite DESC";
            if (!m_GSM.IsOpen())
            {
                bOuvert = true;
                err = m_GSM.Open(null);
            }
            if (err != 0)
            {
                m_GSM.Error();
                return;
            }

            List<object> liste = m_GSM.ExecuteReader(sSQL);
            if (liste != null && liste.Count != 0)
            {
                string empl = TelneRo.Tools.ConvToString(liste[0]);
                // Rows that convert to an empty string leave the product's location unchanged.
                if (empl != "")
                    err = m_GSM.NonQuery("UPDATE t_produits SET Emplacement = '" + SqlQuote(empl) + "' WHERE Reference = '" + SqlQuote(myRef) + "'");
            }
            if (err != 0)
                m_GSM.Error();
            // The connection is closed only if this method opened it, so a caller's open
            // connection stays open.
            if (bOuvert)
                m_GSM.Close();
        }

        /// <summary>
        /// Writes a single movement: output true gives type Sortie and symbol P, false gives Entree
        /// and symbol V.
        /// </summary>
        public static int SendWMSFile(string emplacement, string qty, bool output)
        {
            int err = 0;
            string typeOP = "Entree";
            if (output)
                typeOP = "Sortie";
            int nbCMD = GetOperationNumber();
            // The "00" format pads to two digits, so a stored counter of 7 gives 8 and "08";
            // values of 100 and above keep all their digits.
            string number = nbCMD.ToString("00");
            string wmsOP = GetOperationSymbol(typeOP);
            string intitulé = GetIntitule(typeOP, number);
            string header = GetHeader(number, wmsOP, intitulé);

            // Keeps only the first two underscore-separated parts, for example A01_02_03 becomes
            // A01_02; a value with no underscore is used as is.
            string[] splitOf = emplacement.Split('_');
            if (splitOf.Length >= 2)
                emplacement = splitOf[0] + "_" + splitOf[1];

            // With the values above and qty 5 this gives CMD08|0|A01_02|5, under the header
            // CMD08|V|Entree_CMD08_ followed by today's dd-MM-yyyy.
            string line = "CMD" + number + "|0|" + emplacement + "|" + qty;
            List<string> lines = new List<string>() { line };

            int iOk = SetDestinationPath();
            if (iOk != 0)
                return 99;

            string fileName = m_DestinationPath + "\\" + m_ExportFileName;
            if (!File.Exists(fileName))
                err = CreateWMSCommandFile(fileName, header, lines);
            else
                err = AppendWMSCommandFile(fileName, header, lines);
            if (err != 0)
                return err;

            // Reached only when the write succeeded, so the counter advances only for commands
            // actually written.
            FinalizeOP(nbCMD, fileName);

            return err;
        }

        /// <summary>
        /// Persists the counter used, then copies the file to list.imp_ followed by a
        /// yyyy-MM-dd_HHmmssfff timestamp in the backup folder.
        /// </summary>
        private static void FinalizeOP(int cpteur, string destFileName)
        {
            TelneRo.Persistant2.Set(m_CompteurWMS, cpteur.ToString());
            if (!Directory.Exists(m_BackupDir))
                Directory.CreateDirectory(m_BackupDir);
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd_HHmmssfff");
            if (File.Exists(destFileName))
                File.Copy(destFileName, m_BackupDir + "\\" + m_ExportFileName + "_" + timestamp);
        }

        /// <summary>
        /// Needs a location or emplacement column; without one, returns 99 before the counter or
        /// any file is touched.
        /// </summary>
        public static int SendWMSFile(DataGridView myDGV, string typeOP)
        {
            int err = 0;
            if (myDGV.Columns["location"] == null && myDGV.Columns["emplacement"] == null)
            {
                MessageBox.Show("Impossible de récupérer les emplacements pour l'opération !");
                return 99;
            }
            else
            {
                int nbCMD = GetOperationNumber();
                string number = nbCMD.ToString("00");
                string wmsOP = GetOperationSymbol(typeOP);
                string intitulé = GetIntitule(typeOP, number);
                string header = GetHeader(number, wmsOP, intitulé);
                List<string> lines = new List<string>();

                foreach (DataGridViewRow row in myDGV.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    string reference = "";
                    if (myDGV.Columns["reference"] != null)
                    {
                        // A row is skipped for a missing reference only when the grid has a
                        // reference column.
                        if (row.Cells["reference"].Value == null)
                            continue;
                        reference = row.Cells["reference"].Value.ToString();
                    }
                    string qty = "";
                    if (myDGV.Columns["quantite"] != null)
                        qty = row.Cells["quantite"].Value.ToString();
                    // When both quantite and qty columns exist, qty wins; likewise emplacement
                    // wins over location below.
                    if (myDGV.Columns["qty"] != null)
                        qty = row.Cells["qty"].Value.ToString();
                    string emplacement = "";
                    if (myDGV.Columns["location"] != null)
                        emplacement = row.Cells["location"].Value.ToString();
                    if (myDGV.Columns["emplacement"] != null)
                        emplacement = row.Cells["emplacement"].Value.ToString();

                    // Rows with an empty location are reported and skipped, but the header is
                    // still written even if no line is left.
                    if (emplacement == "")
                    {
                        MessageBox.Show("Erreur pour l'opération : " + typeOP + " pour la référence : " + reference);
                        continue;
                    }
                    string[] splitOf = emplacement.Split('_');
                    if (splitOf.Length >= 2)
                        emplacement = splitOf[0] + "_" + splitOf[1];

                    string line = "CMD" + number + "|0|" + emplacement + "|" + qty;
                    lines.Add(line);
                }

                int iOk = SetDestinationPath();
                if (iOk != 0)
                    return 99;

                string fileName = m_DestinationPath + "\\" + m_ExportFileName;
                if (!File.Exists(fileName))
                {
                    err = CreateWMSCommandFile(fileName, header, lines);
                }
                else
                    err = AppendWMSCommandFile(fileName, header, lines);
                if (err != 0)
                    return err;

                FinalizeOP(nbCMD, fileName);
            }
            return err;
        }

        /// <summary>
        /// Returns the stored value plus one without saving it; FinalizeOP stores it later.
        /// </summary>
        private static int GetOperationNumber()
        {
            int compteur = TelneRo.Persistant2.GetInt(m_CompteurWMS);
            compteur++;
            return compteur;
        }

        private static string GetOperationSymbol(string typeOP)
        {
            string wmsOP = "I";
            switch (typeOP)
            {
                case "Entree":
                case "Entrees":
                case "Entrée":
                case "Entrées":
                case "Input":
                case "Inputs":
                    wmsOP = "V";
                    break;
                case "Sortie":
                case "Sorties":
                case "Output":
                case "Outputs":
                    wmsOP = "P";
                    break;
                case "Inventaire":
                case "Inventory":
                    wmsOP = "I";
                    break;
            }
            return wmsOP;
        }

        private static string GetIntitule(string typeOP, string nbCMD)
        {
            DateTime maintenant = DateTime.Now;
            // Example: Sortie with number 08 gives Sortie_CMD08_ followed by the current date as
            // dd-MM-yyyy.
            return typeOP + "_CMD" + nbCMD + "_" + maintenant.ToString("dd-MM-yyyy");
        }

        private static string GetHeader(string nbCMD, string wmsOP, string intitulé)
        {
            return "CMD" + nbCMD + "|" + wmsOP + "|" + intitulé;
        }

        /// <summary>
        /// Overwrites any existing file with the header followed by each line; any exception is
        /// shown and returns 1.
        /// </summary>
        private static int CreateWMSCommandFile(string fileName, string headers, List<string> lines)
        {
            int err = 0;
            try
            {
                StreamWriter sw = new StreamWriter(fileName);
                sw.WriteLine(headers);
                foreach (string line in lines)
                    sw.WriteLine(line);
                sw.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                err = 1;
            }
            return err;
        }

        /// <summary>
        /// A non-empty EMPLACEMENTS/DESTINATION setting replaces the folder; a missing folder is
        /// created, and failure to create it returns 99.
        /// </summary>
        private static int SetDestinationPath()
        {
            int err = 0;
            if (TelneRo.CConfig.GetValue("EMPLACEMENTS", "DESTINATION", "") != "")
                m_DestinationPath = TelneRo.CConfig.GetValue("EMPLACEMENTS", "DESTINATION", "");
            if (!Directory.Exists(m_DestinationPath))
            {
                try
                {
                    Directory.CreateDirectory(m_DestinationPath);
                }
                catch
                {
                    MessageBox.Show("Le répertoire : " + m_DestinationPath + " n'existe pas !");
                    return 99;
                }
            }
            return err;
        }

        /// <summary>
        /// Rebuilds the file so the new block follows the old content: it reads every non-empty
        /// line, deletes the file, then writes old content plus header as the new header.
        /// </summary>
        private static int AppendWMSCommandFile(string fileName, string headers, List<string> lines)
        {
            int err = 0;
            if (!File.Exists(fileName))
                CreateWMSCommandFile(fileName, headers, lines);
            string result = "";
            try
            {
                StreamReader sr = new StreamReader(fileName);
                string lines2 = "";
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    if (line != "")
                        lines2 = lines2 + line + "\r\n";
                }
                sr.Close();
                result = lines2;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                err = 1;
                // A read failure returns before the delete, so the existing file is left as it
                // was.
                return err;
            }
            try
            {
                File.Delete(fileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                err = 1;
            }
            // The stored content already ends in a line break, so this extra one leaves a blank
            // line between the old commands and the new header.
            headers = result + "\r\n" + headers;
            // If the delete failed the file still exists, nothing is rewritten and 1 is returned.
            if (!File.Exists(fileName))
                CreateWMSCommandFile(fileName, headers, lines);
            return err;
        }
    }
}
