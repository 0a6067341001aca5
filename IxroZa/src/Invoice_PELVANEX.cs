/*
 * Collects invoice items and writes one CSV line of 13 fields per item to a file under DOC, then
 * can upload that file by FTP using URL and credentials from CConfig. SetFileName and
 * AddItemToInvoice must come before GenerateFile. SetNoBL and SetDateLivr fill fixed fields of
 * every line, while the item fields are copied into shared members just before each line is built.
 * SendToFTP and DeleteFile use the same path and file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WellaNia;
using TelneRo;

namespace IxroZa
{
    public class Invoice_PELVANEX
    {
        /// <summary>
        /// Evaluated when the object is built, ending in a backslash so the file name can be
        /// appended directly.
        /// </summary>
        private string m_Path = Environment.CurrentDirectory + "\\DOC\\";
        private string m_FileName;

        //******************************************************************//
        //                    Attributs                                     //
        //******************************************************************//

        private List<PelvanexInvoiceItem> m_InvoiceItems = new List<PelvanexInvoiceItem>();

        /// <summary>
        /// Fields 1 and 5 to 10 are fixed, 2 and 4 come from setters, 3 is the creation day as
        /// yyyyMMdd, and 11 to 13 are overwritten for each item.
        /// </summary>
        private string Art_1 = "ART";
        private string NoBL_2  = "";
        private string DateBL_3 = DateTime.Now.ToString("yyyyMMdd");
        private string DateLivr_4 = "";
        private string Expediteur_5 = "0931908965221";
        private string Vendeur_6 = "0060544634264";
        private string Destinataire_7 = "093181238234900023";
        private string Vide_8 = "";
        private string Vide_9 = "";
        private string Vide_10 = "";
        private string CodeArticle_11 ="";
        private string Quantite_12 = "";
        private string NoContratProduit_13 = "";


        //******************************************************************//
        //                    Setters                                       //
        //******************************************************************//

        public void SetFileName(string fileName)
        {
            this.m_FileName = fileName;
        }

        public void SetNoBL(string noBL)
        {
            this.NoBL_2 = noBL;
        }

        public void SetDateLivr(DateTime dateLivr)
        {
            // Stored as yyyyMMdd text, the same format as DateBL_3.
            this.DateLivr_4 = dateLivr.ToString("yyyyMMdd");
        }


        public void SetNumCommande(string numCommande)
        {
            // GenerateFile overwrites this from each item's NoContratProduit before writing that
            // item's line.
            this.NoContratProduit_13 = numCommande;
        }

        public void AddItemToInvoice(PelvanexInvoiceItem item)
        {
            this.m_InvoiceItems.Add(item);
        }
        //******************************************************************//
        //                    Methodes d'exportation fichier                //
        //******************************************************************//

        public int GenerateFile()
        {
            // Returns 1 when no valid file name is set, and 0 otherwise. An empty item list still
            // leaves an empty file.
            int res = 0;
            //Vérification de la complétion des paramètres d'entées
            if (!Tools.IsValidString(this.m_FileName))
                return 1;
            
            if (m_InvoiceItems == null)
                return 1;

            FendatraFile.CreateFileIfNotExists(this.m_Path+this.m_FileName);

            // This overwrites any earlier content of the file.
            StreamWriter writer = new StreamWriter(this.m_Path + this.m_FileName);

            foreach (PelvanexInvoiceItem item in this.m_InvoiceItems)
            {
                // These members must be set before GetNewLine, which reads them to build the line.
                CodeArticle_11 = item.Reference;
                Quantite_12 = item.Quantity.ToString();
                NoContratProduit_13 = item.NoContratProduit;
                string newLine = GetNewLine();
                writer.WriteLine(newLine);
            }
            writer.Close();

            System.Windows.Forms.MessageBox.Show("Fichier prêt pour envoi à la facturation");

            return res;
        }

        

        public void DeleteFile()
        {
            FendatraFile.DeleteFile(this.m_Path+this.m_FileName);
        }


        private string GetNewLine()
        {
            // The order of the 13 Add calls fixes the column order of each line.
            List<string> ligneFichier = new List<string>();
            ligneFichier.Add(Art_1);
            ligneFichier.Add(NoBL_2);
            ligneFichier.Add(DateBL_3);
            ligneFichier.Add(DateLivr_4);
            ligneFichier.Add(Expediteur_5);
            ligneFichier.Add(Vendeur_6);
            ligneFichier.Add(Destinataire_7);
            ligneFichier.Add(Vide_8);
            ligneFichier.Add(Vide_9);
            ligneFichier.Add(Vide_10);
            ligneFichier.Add(CodeArticle_11);
            ligneFichier.Add(Quantite_12);
            ligneFichier.Add(NoContratProduit_13);

            return FendatraFile.MakeCSVLineFromList(ligneFichier);
        }

        //******************************************************************//
        //                    Methode envoie fichier au ftp                  //
        //******************************************************************//

        public int SendToFTP()
        {
            // Each empty URL, user or password adds its own line to the message, so all missing
            // settings are shown together and 1 is returned. Otherwise the local file is uploaded
            // to URL/filename and CFtp's result is returned; GenerateFile should have run first.
            string message = "";
            string ftpURL = CConfig.FTP_URL;

            if (ftpURL == "")
                message += "Veuillez parametrer l'URL du FTP dans GSM.ini ([FTP] URL=....)";

            string user = CConfig.FTP_USER;
            if (user == "")
                message += "\r\nVeuillez parametrer l'utilisateur du FTP dans GSM.ini ([FTP] USER=....";

            string pwd = CConfig.FTP_PASSWORD;
            if (pwd == "")
                message += "\r\nVeuillez parametrer le mot de passe du FTP dans GSM.ini ([FTP] PASSWORD=....";

            if (message != "")
            {
                System.Windows.Forms.MessageBox.Show(message);
                return 1;
            }

            CFtp.SetLogin(user, pwd);

            int res = CFtp.CreateFileOnServer3(ftpURL + "/" +this.m_FileName, this.m_Path+this.m_FileName, user, pwd);

            return res;
        }

    }
}
