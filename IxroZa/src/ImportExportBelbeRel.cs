/*
 * Moves stock-movement CSV files between two shops, using either a local exchange folder or an FTP
 * server, chosen once in the constructor from the configuration. Each export reads the t_journal
 * rows whose Id lies above a persisted mark, writes them to a timestamped CSV under the relative
 * EXPORT folder, sends that file on through ManageExport, and advances the mark only after the
 * send succeeds. Each import first pulls files through ManageImport into the relative IMPORT
 * folder, then applies every row to products through LibGSM. Files that are fully processed get an
 * _OK suffix, so later runs skip them. The main-shop and second-shop flows use separate mark
 * files, exchange subfolders and file base names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using WellaNia;


namespace IxroZa
{
    public class ImportExportBelbeRel
    {
        /// <summary>
        /// NONE is kept when no usable local folder or FTP host is configured; ManageExport and
        /// ManageImport then do nothing and return 0.
        /// </summary>
        enum ExchangeType
        {
            NONE,
            FTP,
            LOCAL
        }

        LibGSM m_GSM;
        string m_FTP_User;        
        string m_FTP_Password;
        string m_FTP_Host;

        /// <summary>
        /// Joined directly to a subfolder name with no separator added, so the configured value
        /// must end with a path separator for the paths to fall inside it.
        /// </summary>
        string m_LocalExchangeFolder;

        

        string m_MainShopExportFileName = "ExportLibrairie.csv";
        string m_SecondShopExportFileName = "ExportLibrairie2.csv";
        /// <summary>
        /// Both folders are relative, so they resolve against the process's current working
        /// directory.
        /// </summary>
        string m_LocalImportFolder = ".\\IMPORT";
        string m_LocalExportFolder = ".\\EXPORT";
        
        string m_FTP_FolderMainShop = "MainShop";
        string m_FTP_FolderSecondShop = "SecondShop";
        bool m_WithFTP = true;
        /// <summary>
        /// Set only by SetFTPConnectionParams, and read by ManageExport and ManageImport to pick
        /// the transfer path.
        /// </summary>
        ExchangeType m_ExchangeType = ExchangeType.NONE;

        /// <summary>
        /// The exchange type is resolved here, so any configuration change needs a new instance to
        /// take effect.
        /// </summary>
        public ImportExportBelbeRel(LibGSM gsm)
        {
            m_GSM = gsm;            
            SetFTPConnectionParams();
        }

        public bool ExportApproFile()
        {
            var sst = CConfig.GetSousStockNames();
            // Uses the last configured sub-stock name, both in the prompt and as the SQL filter;
            // an empty list would make this index throw.
            string se = sst[sst.Count - 1];
            // Returns false only when the user declines; after a yes the method returns true
            // whatever the export outcome.
            var yn = Local.MyQuestion(new Form(), "Exporter les changements du magasin " + se, false);
            if (!yn) return false;

            // The persisted last-exported Id; rows at or below it are excluded from the query.
            int idFrom = Persistant2.GetInt("BelbeRelExportId.txt");
            
            FendatraFile.CreateDirectoryIfNotExists(m_LocalExportFolder);
            var fileName = m_MainShopExportFileName;            
            var destPath = m_LocalExportFolder + "\\";
            // Appends the current time in yyyy_MM_dd_HHmm form before the extension, so runs in
            // different minutes write different files.
            fileName = fileName.Replace(".csv", "_" + DateTime.Now.ToString("yyyy_MM_dd_HHmm") + ".csv");
            var req = "SELECT Famille, Reference, Ref2, Ref3, Ref4, Ref5, Designation, Mouvement, PUV FROM t_journal";
            // Doubling apostrophes keeps a sub-stock name such as O'Neil from ending the SQL
            // string literal; Modif rows are exported whatever their sub-stock and movement.
            req += " WHERE ((Mouvement <> 0 AND SousStock = '" + (se ?? "").Replace("'", "''") + "') OR (Type = 'Modif')) AND Commentaire NOT LIKE '%CASH%' AND Id > " + idFrom.ToString();
            m_GSM.Open();
            int maxId = m_GSM.GetMaxID("t_journal");
            m_GSM.Close();
            req += " AND Id <= " + maxId.ToString();

            LibGSM_Export export = new LibGSM_Export();
            int err = export.FromRequestToCSV(m_GSM, req, destPath + fileName, false, "");

            switch (err)
            {
                case 0:
                    err = ManageExport(m_FTP_FolderMainShop, destPath, fileName);
                    // A failed transfer leaves the persisted Id unchanged; the FTP path has
                    // already shown its own error message, and the local path shows none.
                    if (err > 0) break;

                    MessageBox.Show("Export de " + export.m_LinesExported.ToString() + " mouvements terminé");
                    // The high-water mark is the table's max Id read just before the export query,
                    // which bounds the query. Rows added after that read are exported next time.
                    // The mark only advances after both the CSV and the transfer succeeded, so a
                    // failed transfer retries the same range next time.
                    Persistant2.Set("BelbeRelExportId.txt", maxId.ToString());
                    break;
                // 500 is the code this method treats as an empty result; only this case gets the
                // no-movement message.
                case 500:
                    MessageBox.Show("Aucune trace de mouvement à exporter");
                    break;
                default:
                    MessageBox.Show("Erreur lors de l'export");
                    break;

            }

            return true;
        }

        /// <summary>
        /// With NONE nothing is sent and 0 is returned, so callers treat the export as successful
        /// and still advance the mark.
        /// </summary>
        int ManageExport(string destFolder, string sourcePath, string fileName)
        {
            int res = 0;
            switch(m_ExchangeType)
            {
                case ExchangeType.FTP: // export up with FTP
                    res = ExportFileToFTP(destFolder, sourcePath, fileName);
                    break;
                case ExchangeType.LOCAL:
                    res = ExportFileToLocalFolder(destFolder, sourcePath, fileName);
                    break;
            }
            return res;
        }

        int ManageImport(string folder)
        {
            int res = 0;
            switch (m_ExchangeType)
            {
                case ExchangeType.FTP:
                    res = GetFilesAndRemoveFromFTP(folder);
                    break;
                case ExchangeType.LOCAL:
                    res = GetFilesAndRemoveFromLocalFolder(folder);
                    break;
            }
            return res;
        }

        int ExportFileToLocalFolder(string destFolder, string sourcePath, string fileName)
        {
            int res = 0;
            // For example, a folder of C:\Echange\ and MainShop gives C:\Echange\MainShop.
            string dest = this.m_LocalExchangeFolder + destFolder;
            FendatraFile.CreateDirectoryIfNotExists(dest);
            try
            {                
                // File.Copy without overwrite throws if the target exists, so a second export with
                // the same name in the same minute ends up as 1.
                File.Copy(sourcePath + fileName, dest + "\\" + fileName);
            }
            catch(Exception)
            {
                res = 1;
            }
            return res;
        }


        int GetFilesAndRemoveFromLocalFolder(string folder)
        {
            int res = 0;
            // Directory.GetFiles throws if the shop subfolder does not exist; it is not created on
            // the import side.
            var fileList = Directory.GetFiles(m_LocalExchangeFolder + folder).ToList();

            if(Tools.IsValidList(fileList) == false)
            {
                MessageBox.Show("Pas de fichier à récupérer sur le serveur");
                return 1;
            }

            foreach(var s in fileList)
            {
                int index = s.LastIndexOf('\\');
                index++;
                var lastname = s.Substring(index, s.Length - index);

                try
                {
                    // The source is deleted only after the copy succeeds, because a throwing copy
                    // skips the delete; an existing file of the same name in IMPORT makes the copy
                    // throw, and the source stays for a later run.
                    File.Copy(s, m_LocalImportFolder + "\\" + lastname);
                    File.Delete(s);
                }
                catch (Exception)
                {
                    // A failure on one file does not stop the loop; the remaining files are still
                    // moved.
                    res = 1;
                }
            }
            return res;
        }

        int ExportFileToFTP(string destFolder, string sourcePath, string fileName)
        {            
            // The host is concatenated directly, so it needs a trailing slash for the folder to
            // form a separate path segment.
            string urlFilePath = m_FTP_Host + destFolder + "/" + fileName;

            CFtp.SetLogin(m_FTP_User, m_FTP_Password);

            int res = CFtp.CreateFileOnServer3(urlFilePath, sourcePath + fileName, m_FTP_User, m_FTP_Password, false);
            if (res != 0) MessageBox.Show(CFtp.m_ErrorMsg);
            return res;
        }

        int GetFilesAndRemoveFromFTP(string folder)
        {
            int res = 0;

            CFtp.SetParams(m_FTP_Host, m_FTP_User, m_FTP_Password);
            List<string> files = CFtp.GetFileList(folder);

            if (Tools.IsValidList(files) == false)
            {
                MessageBox.Show("Pas de fichier à récupérer sur le serveur");
                return 1;
            }                

            foreach(var s in files)
            {
                // Each file is deleted on the server only when its download returned 0, so failed
                // downloads stay for a later run.
                res = CFtp.GetFile(m_FTP_Host + folder + "/" + s, m_LocalImportFolder);
                if (res == 0) CFtp.DeleteFileOnServer(folder + "/" + s);
            }

            // Returns 0 whatever the per-file results were; only an empty listing gives 1.
            return 0;
        }

        public void ImportApproFiles()
        {
            FendatraFile.CreateDirectoryIfNotExists(m_LocalImportFolder);
            int res = 0;

            // Runs before the folder scan, so files fetched now are imported in the same run,
            // together with any files left from earlier runs.
            res = ManageImport(m_FTP_FolderMainShop);

            // The directory is listed again instead of using what ManageImport fetched, so
            // unprocessed files left by earlier failed imports are picked up too.
            List<string> files = Directory.GetFiles(m_LocalImportFolder).ToList();
            if(Tools.IsValidList(files) == false)
            {
                MessageBox.Show("Aucune données à importer");
                return;
            }

            // Files are removed from a copy, because removing from the list being enumerated would
            // throw.
            List<string> targetFiles = new List<string>(files);

            foreach (var s in files)
            {
                // Only files whose path contains the main-shop base name, and not the second-shop
                // base name, are imported. Names ending in _OK.csv were already processed and are skipped.
                if (s.Contains(m_MainShopExportFileName.Replace(".csv", "")) == false || s.Contains(m_SecondShopExportFileName.Replace(".csv", "")))
                {
                    targetFiles.Remove(s);
                    continue;
                }                    

                if (s.EndsWith("_OK.csv")) targetFiles.Remove(s);
            }                                

            if (Tools.IsValidList(targetFiles) == false)
            {
                MessageBox.Show("Aucune données à importer");                                
                return;
            }

            int cnt = 0;
            
            foreach (var s in targetFiles)
            {
                Dictionary<string, int> index = new Dictionary<string, int>();
                // The header line maps each column name, upper-cased, to its position; a file
                // without a REFERENCE or MOUVEMENT column throws KeyNotFoundException on its first
                // data row.
                var r = new StreamReader(s);
                var titles = r.ReadLine();
                var tab = titles.Split(new char[] { ';' });
                for (int i = 0; i < tab.Length; i++) index[tab[i].ToUpper()] = i;

                m_GSM.Open();
                try
                {
                                
                // Any exception in this loop stops the whole import after the finally block closes
                // the reader and the connection; the file is then not renamed and is read again in
                // full next time.
                while (!r.EndOfStream)
                {
                    var l = r.ReadLine();
                    if (Tools.IsValidString(l) == false) continue;
                    var tab2 = l.Split(new char[] { ';' });

                    var ean13 = tab2[index["REFERENCE"]];
                    if (Tools.IsValidString(ean13) == false)
                    {
                        continue;
                    }

                    // Rows whose reference is unknown create a new product instead of being
                    // skipped.
                    CProduct prd = m_GSM.GetProductByReference(ean13);
                    bool isNewRef = false;
                    if (prd == null)
                    {
                        isNewRef = true;
                        prd = new CProduct();
                    }
                    
                    // Every header column except MOUVEMENT is written to the product by name, so
                    // the CSV header names have to match the attribute names SetAttribute accepts.
                    foreach(var i in index)
                    {
                        string fld = i.Key.ToUpper();
                        var idx = i.Value;
                        if (i.Key.ToUpper() == "MOUVEMENT") continue;
                        prd.SetAttribute(fld, tab2[idx]);
                    }

                    res = 0;
                    if(isNewRef)
                        res = m_GSM.InsertProduct(prd);
                    else
                        res = m_GSM.UpdateProduct(prd);

                    // The movement is applied after the insert or update, through Operation, as a
                    // quantity change.
                    var dec = Tools.ConvToDecimal3(tab2[index["MOUVEMENT"]]);
                    
                    prd.Comment = "Import";                    
                    res = m_GSM.Operation(prd, dec);
                    // Counts every row that got this far, whatever the LibGSM calls returned.
                    cnt++;
                }

                }
                finally
                {
                    r.Close();
                    m_GSM.Close();
                }

                // For example, ExportLibrairie_..._1430.csv becomes
                // ExportLibrairie_..._1430_OK.csv, which the EndsWith filter skips on later runs.
                var moveFileName = s.Replace(".csv", "_OK.csv");
                File.Move(s, moveFileName);
                
            }                

            MessageBox.Show("Import terminé, " + cnt.ToString() + " lignes lues");
            
        }

        /// <summary>
        /// Unlike the main-shop export, there is no confirmation prompt and no sub-stock filter,
        /// and a separate mark file is used.
        /// </summary>
        public void ExportOutputsSecondShop()
        {            
            int idFrom = Persistant2.GetInt("BelbeRelExportId2.txt");

            FendatraFile.CreateDirectoryIfNotExists(m_LocalExportFolder);
            var fileName = m_SecondShopExportFileName;
            var destPath = m_LocalExportFolder + "\\";
            fileName = fileName.Replace(".csv", "_" + DateTime.Now.ToString("yyyy_MM_dd_HHmm") + ".csv");
            // Only rows whose Type contains CASH are taken, which the main-shop export's
            // Commentaire filter leaves out.
            var req = "SELECT Reference, Mouvement, PUV FROM t_journal WHERE Mouvement <> 0 AND Type LIKE '%CASH%' AND Id > " + idFrom.ToString();
            m_GSM.Open();
            int maxId = m_GSM.GetMaxID("t_journal");
            m_GSM.Close();
            req += " AND Id <= " + maxId.ToString();

            LibGSM_Export export = new LibGSM_Export();
            int err = export.FromRequestToCSV(m_GSM, req, destPath + fileName, false, "");

            switch (err)
            {
                case 0:
                    err = ManageExport(m_FTP_FolderSecondShop, destPath, fileName);
                    // Returns without a message and without advancing the mark, so the same Id
                    // range is retried next time.
                    if (err != 0) return;

                    MessageBox.Show("Export de " + export.m_LinesExported.ToString() + " mouvements terminé");
                    Persistant2.Set("BelbeRelExportId2.txt", maxId.ToString());
                    break;
                case 500:
                    MessageBox.Show("Aucune trace de mouvement à exporter");
                    break;
                default:
                    MessageBox.Show("Erreur lors de l'export");
                    break;

            }
        }

        public void ImportOutputsFromSecondShop()
        {
            var sst = CConfig.GetSousStockNames();            
            string se = sst[sst.Count - 1];
            // The column that holds this sub-stock's quantity; every imported movement is added to
            // it.
            string fld = CConfig.GetSousStockField(se);
            int res = 0;

            FendatraFile.CreateDirectoryIfNotExists(m_LocalImportFolder);
            res = ManageImport(m_FTP_FolderSecondShop);

            List<string> files = Directory.GetFiles(m_LocalImportFolder).ToList();
            if (Tools.IsValidList(files) == false)
            {
                MessageBox.Show("Aucune données à importer");
                return;
            }                

            List<string> targetFiles = new List<string>(files);
            
            foreach (var s in files)
            {
                // Unlike the main-shop import, a single Contains test is enough here, because the
                // main base name does not contain ExportLibrairie2.
                if (s.Contains(m_SecondShopExportFileName.Replace(".csv", "")) == false)
                {
                    targetFiles.Remove(s);
                    continue;
                }

                if (s.EndsWith("_OK.csv")) targetFiles.Remove(s);
            }

            if (Tools.IsValidList(targetFiles) == false)
            {
                MessageBox.Show("Aucune données à importer");
                return;
            }

            int cnt = 0;
                
            foreach (var s in targetFiles)
            {
                Dictionary<string, int> index = new Dictionary<string, int>();
                var r = new StreamReader(s);
                var titles = r.ReadLine();
                var tab = titles.Split(new char[] { ';' });
                for (int i = 0; i < tab.Length; i++) index[tab[i].ToUpper()] = i;

                m_GSM.Open();
                try
                {

                while (!r.EndOfStream)
                {
                    var l = r.ReadLine();
                    if (Tools.IsValidString(l) == false) continue;
                    var tab2 = l.Split(new char[] { ';' });

                    var ean13 = tab2[index["REFERENCE"]];
                    if (Tools.IsValidString(ean13) == false) continue;

                    CProduct prd = m_GSM.GetProductByReference(ean13);
                    
                    // Unknown references are skipped here, while the main-shop import creates
                    // them.
                    if (prd == null) continue;

                    res = 0;

                    var pvu = Tools.ConvToDecimal3(tab2[index["PUV"]]);
                    var dec = Tools.ConvToDecimal3(tab2[index["MOUVEMENT"]]);
                    prd.Comment = "Vente CASH " + se;
                    prd.PUV = pvu;
                    // Updates the sub-stock quantity first; the product total is then rebuilt from
                    // all sub-stock quantities.
                    res = m_GSM.IncrementSST(prd.Id, fld, dec);
                    res = m_GSM.UpdateProductQtyFromSSTQtys(prd.Reference);

                    // The logbook entry gets the product with the PUV and comment just set, and
                    // the sub-stock name.
                    res = m_GSM.InsertLogbook3("Sortie", prd, dec, se);                                                            
                    cnt++;
                }

                }
                finally
                {
                    r.Close();
                    m_GSM.Close();
                }

                var moveFileName = s.Replace(".csv", "_OK.csv");
                // Renaming happens only after the whole file went through without an exception, as
                // in ImportApproFiles.
                File.Move(s, moveFileName);

            }

            MessageBox.Show("Import terminé, " + cnt.ToString() + " lignes lues");
        }

        private void SetFTPConnectionParams()
        {
            string err = "";

            // A non-empty LOCAL_FOLDER takes priority over FTP, and FTP settings are then not read
            // at all.
            m_LocalExchangeFolder = CConfig.GetValue("FTP", "LOCAL_FOLDER", "");
            
            if(Tools.IsValidString(m_LocalExchangeFolder))
            {
                if(Directory.Exists(m_LocalExchangeFolder) == false)
                {
                    // A configured but missing folder leaves the type at NONE; there is no
                    // fallback to FTP.
                    MessageBox.Show("Le dossier renseigné est introuvable\r\n" + m_LocalExchangeFolder);
                } else m_ExchangeType = ExchangeType.LOCAL;
            }
            else 
            {
                m_FTP_Host = CConfig.FTP_URL;            
                if (Tools.IsValidString(m_FTP_Host) == false)
                {
                    m_WithFTP = false;                    
                }
                else
                {
                    // The type becomes FTP once a host is set, even if the user or password check
                    // below fails; the missing values are only reported.
                    m_ExchangeType = ExchangeType.FTP;
                    m_FTP_User = CConfig.FTP_USER;

                    if (Tools.IsValidString(m_FTP_User) == false) err += "\r\nVeuillez parametrer l'utilisateur du FTP dans GSM.ini ([FTP] USER=....";

                    m_FTP_Password = CConfig.FTP_PASSWORD;
                    if (Tools.IsValidString(m_FTP_Password) == false) err += "\r\nVeuillez parametrer le mot de passe du FTP dans GSM.ini ([FTP] PASSWORD=....";

                    // The missing-value notes are collected first, so the user sees one message
                    // with every missing setting.
                    if (Tools.IsValidString(err)) MessageBox.Show(err);
                }
            }


        }
    }
}
