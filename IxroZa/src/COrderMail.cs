/*
 * Builds and sends purchase-order emails through several routes: a mailto link with the order text
 * placed on the clipboard, a MAPI client, an Outlook helper, or direct SMTP. The grid-based route
 * first exports the order rows to a tab-separated text file under the DOC folder, then reads that
 * file back into the clipboard text. SMTP sending takes its host, port, login and title from the
 * ORDERS configuration section through PrepareMail. Depending on the configured customer, it
 * rebuilds the subject from the attachment name, then sends one message per recipient.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public class COrderMail
    {
        /// <summary>
        /// Mail settings with built-in defaults; PrepareMail overwrites each field from
        /// configuration and uses these values only as fallbacks.
        /// </summary>
        public class CMailParams
        {
            /// <summary>
            /// A port of zero makes SendMailSMTP stop with a parameter error before any connection.
            /// </summary>
            public int PORT = 25;
            public string FROM = "orders@sender.example";
            public string USER = "orders@sender.example";
            public string SMTP = "smtp.orange.fr";
            public string TITLE = "Commande";
            public string PASSWD = "<SMTP_PASSWORD>";
            public string ATTACHED = "Commande.csv";
            public string CONTENT = "Texte";
            public bool SSL = false;
        };

        /// <summary>
        /// Used by SendMiralin to swap the spreadsheet extension for .pdf when looking for a PDF
        /// copy.
        /// </summary>
        private const string EXTENSION = ".xls";
        //------------------------------------------------------------------------------
        private static void ExportCommande(string FileName, DataGridView DGV, string Separator)
        {
            // Writes a header, then one line per grid row: cell 2 as text, then cells 3 and 4
            // formatted as "00.00", so 5m becomes 05.00. The header ends with CRLF, so an empty
            // line follows it. Cells 3 and 4 must hold decimals because they are cast before the
            // try.
            StreamWriter str = new StreamWriter(FileName, false, Encoding.UTF8);
            if (str == null) return;
            int iRows = DGV.Rows.Count;
            str.WriteLine("Référence" + Separator + "Quantité" + Separator + "Prix\r\n");
            // Counts only lines whose write threw; a nonzero count is shown once, after the file
            // is closed.
            int iErrors = 0;
            for (int i = 0; i < iRows; i++)
            {
                string line = (string)DGV.Rows[i].Cells[2].Value + Separator;
                line = line + ((decimal)DGV.Rows[i].Cells[3].Value).ToString("00.00") + Separator;
                line += ((decimal)DGV.Rows[i].Cells[4].Value).ToString("00.00");
                try
                {
                    str.WriteLine(line);
                }
                catch
                {
                    iErrors++;
                    continue;
                }
            }
            str.WriteLine("");
            str.Close();
            if (iErrors != 0) MessageBox.Show(iErrors.ToString()+"  ligne(s) en erreur");
        }

        //------------------------------------------------------------------------------
        public static void DefaultMail(DataGridView dataGridView1, string Destination, string sNum)
        {
            // The file goes to DOC under the current directory, named BC_ plus the number padded
            // to five digits, so "42" gives BC_00042.txt. Convert.ToInt32 throws on a non-numeric
            // sNum.
            string pathname = Environment.CurrentDirectory + "\\DOC";
            int num = Convert.ToInt32(sNum);

            string attachedpath = "OrderTextHeader.txt";
            string attachedfooter = "OrderTextFooter.txt";

            // le nom 
            string fileName = pathname + "\\BC_" + num.ToString("00000") + ".txt";

            // Generation du fichier attaché
            ExportCommande(fileName, dataGridView1, '\t' + "");

            Clipboard.Clear();

            // Reopens the exported file so its rows can be embedded in the clipboard text.
            StreamReader s = new StreamReader(fileName);

            // Le corps du message
            string bodymsg = "Bonjour,\r\n\r\nVeuillez trouver ci-joint notre commande ";
            if (CConfig.Commande == CConfig.CO.Talvivik)
                bodymsg = "Veuillez trouver ci-joint notre demande de prix ";

            // A header file in the current directory replaces the default greeting, including the
            // Talvivik variant.
            if (File.Exists(attachedpath))
            {
                StreamReader s1 = new StreamReader(attachedpath);
                bodymsg = s1.ReadToEnd();
                s1.Close();
            }
            // Les fonctions du signataire
            string footerpath = "Cordialement\r\n";

            if (File.Exists(attachedfooter))
            {
                StreamReader s2 = new StreamReader(attachedfooter);
                footerpath = s2.ReadToEnd();
                s2.Close();
            }

            // Mise a jour du clipboard
            Clipboard.SetText(bodymsg + sNum + "\r\n" + s.ReadToEnd() + "\r\n" + footerpath);

            // The reader is closed only after its content was pasted into the clipboard text:
            // greeting, order number, rows, then signature.
            s.Close();

            // Message complet
            string emessage = "Attachez le fichier " + fileName + " \r\nou Ctrl-V";

            // Sujet du mail
            string esubject = "Commande";

            if (CConfig.Commande == CConfig.CO.Talvivik)
                esubject = "Devis";

            // The subject and body are percent-escaped so spaces and line breaks survive in the
            // URI. The body only tells the user to attach the file or press Ctrl-V, since the rows
            // are already on the clipboard. Process.Start passes the URI to the default mail
            // handler.
            string emailbody = "mailto:" + Destination;

            emailbody = emailbody + "?subject=" + Uri.EscapeDataString(esubject);
            emailbody = emailbody + "&body=" + Uri.EscapeDataString(emessage);
            System.Diagnostics.Process.Start(emailbody);
        }

        //------------------------------------------------------------------------------
        public static int DefaultMail(string destination, string attached)
        {
            string message = "Commande";
            // The subject comes from the Titre key, and the body comes from mailOrder.txt when
            // that file exists.
            string subject = CConfig.GetValue("ORDERS", "Titre", "Commande");

            if (Tools.FileExist(".\\mailOrder.txt"))
                message = FendatraFile.FileToString(".\\mailOrder.txt");

            MAPI msg = new MAPI();

            if (Tools.IsValidString(destination))
            { 
                // Semicolon-separated addresses are added unchanged. If the destination is not
                // valid, no recipient is added, but the attachment is still added and the send is
                // still attempted.
                string[] tmpto = destination.Split(new char[] { ';' });
            
                for (int i = 0; i < tmpto.Length; i++)
                    msg.AddRecipientTo(tmpto[i]);
            }
            msg.AddAttachment(attached);
            // Returns the MAPI send result unchanged to the caller.
            return msg.SendMailWithNotice(subject, message);
        }

        //------------------------------------------------------------------------------
        public static void SendMail(string DEST)
        {
            // The attachment name is passed as a quoted ATTACHMENT parameter, outside the standard
            // mailto fields.
            string strMessage = "mailto:" + DEST + "?SUBJECT=Commande";

            strMessage += "&ATTACHMENT=\"commande.csv\"";
            System.Diagnostics.Process.Start(strMessage);
        }

        //--------------------------------------------------------

        public static void SmtpMail(string Destination, string attached)
        {
            // A result of 0 means success; for BELNOLIA_CAR_43 the success message is not shown.
            int res = SendMailSMTP(Destination, "Commande", attached);
            if (res == 0)
            {
                if (!CConfig.CUSTOM(CConfig.OEM.BELNOLIA_CAR_43))
                    Local.MsgBox("Mail envoyé à " + Destination, "eMail Sent to " + Destination);
            }
            else
                Local.MsgBox("Erreur eMail vers " + Destination, "eMail Serror to " + Destination);
        }
        //--------------------------------------------------------
        public static void MapiMail(string Destination, string attached)
        {
             MessageBox.Show("Mail IMAP");
            MAPI m = new MAPI();

            // Unlike the overload above, this one does not check the destination before splitting
            // it.
            string[] tmpto = Destination.Split(new char[] { ';' });

            for (int i = 0; i < tmpto.Length; i++)
                m.AddRecipientTo(tmpto[i]);

            m.AddAttachment(attached);
            // Sends without showing a dialog, using a fixed subject and body; 0 means success.
            int res = m.SendMailSilent("COMMANDE BELNOLIACAR", "COMMANDE BELNOLIACAR");
            if (res == 0)
                Local.MsgBox("Mail envoyé à " + Destination, "eMail Sent to " + Destination);
            else
                Local.MsgBox("Erreur eMail vers " + Destination, "eMail Serror to " + Destination);
        }

        //-------------------------------------------------------------------------------
        // Envoyer mail
        // attention voir port 25 habituel 587
        // MAIL_TO, MAIL_CONTENT, ATTACHED
        //-------------------------------------------------------------------------------
        public static int SendMailSMTP(string MAIL_TO, string MAIL_CONTENT, string ATTACHED )
        {
            // Retour 
            int r = 0;

            // Pour mail
            CMailParams Mail = PrepareMail();

            // Personalisation texte mail par fichier
            if (Tools.FileExist(".\\mailOrder.txt"))
                MAIL_CONTENT = FendatraFile.FileToString(".\\mailOrder.txt");

            // For OBDERO_80 and BELNOLIA_CAR_43 the subject is rebuilt from the attachment path;
            // when both apply, the second one wins.
            if (CConfig.Custom == CConfig.OEM.OBDERO_80)
            {
                Mail.TITLE = getTitleObdero(ATTACHED, Mail);
            }

            if (CConfig.CUSTOM(CConfig.OEM.BELNOLIA_CAR_43))
            {
                Mail.TITLE = getTitleBelnoliaCar(ATTACHED, Mail);
            }

            if (Mail.PORT == 0)
            {
                Local.MsgBox("Paramètres de mail incorrects", "Incorrect eMail parameters");
                return 1;
            }

            // Space and semicolon both separate addresses, and empty entries are dropped, so "a;
            // b" yields two recipients.
            string sep = " ;";
            char[] delimiter = sep.ToCharArray();
            string Destination = MAIL_TO;

            System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient(Mail.SMTP);
            SmtpServer.Credentials = new System.Net.NetworkCredential(Mail.FROM, Mail.PASSWD);
            SmtpServer.Port = Mail.PORT;

            r = 0;

            // These credentials replace the ones set from FROM, so USER is the login while FROM
            // stays the sender address.
            SmtpServer.Credentials = new System.Net.NetworkCredential(Mail.USER, Mail.PASSWD);
            SmtpServer.EnableSsl = Mail.SSL;

            string[] words = Destination.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < words.Length; i++)
            {
                if (!Tools.IsValidString(words[i]))
                    continue;

                try
                {
                    // Each recipient gets its own message, and disposing it through using releases
                    // the attachment file.
                    using (System.Net.Mail.MailMessage MO
     = new System.Net.Mail.MailMessage(Mail.FROM, words[i], Mail.TITLE, MAIL_CONTENT))
                    {

                    if (File.Exists(ATTACHED))
                    {
                        // The file is attached only if it exists, otherwise the mail goes without
                        // it. The disposition dates are copied from the file system.
                        System.Net.Mail.Attachment at = new System.Net.Mail.Attachment(ATTACHED, "application/octet-stream");

                        System.Net.Mime.ContentDisposition disposition = at.ContentDisposition;
                        disposition.CreationDate = File.GetCreationTime(ATTACHED);
                        disposition.ModificationDate = File.GetLastWriteTime(ATTACHED);
                        disposition.ReadDate = File.GetLastAccessTime(ATTACHED);

                        MO.Attachments.Add(at);
                    }
                    SmtpServer.Send(MO);
                    }
                }
                catch (System.Net.Mail.SmtpException e)
                {
                    // On an SMTP failure, the status and the message details are shown and r
                    // becomes 1. Only SmtpException is caught here.
                    MessageBox.Show(e.StatusCode.ToString());
                    MessageBox.Show(e.Message + "\r\n" + Mail.FROM + "\r\n" + words[i] + "\r\n" + Mail.TITLE + "\r\n" + MAIL_CONTENT);
                    r = 1;
                }

                // The loop stops at the first failure, so recipients already sent keep their mail
                // and later ones are skipped.
                if (r != 0)
                {
                    break;
                }
            }

            // Returns 0 when every send succeeded or no address passed the check, and 1 after a
            // failure.
            return r;
        }

        //-------------------------------------------------------------------------------
        // Méthode pour envoyer mail 
        //-------------------------------------------------------------------------------
        public static CMailParams PrepareMail()
        {
            // Each field is read from the ORDERS section with its current value as fallback. Port
            // goes through Convert.ToInt32, so a non-numeric setting throws. SSL is read without a
            // fallback.
            CMailParams Mail = new CMailParams();
            Mail.FROM = CConfig.GetValue("ORDERS", "Emetteur", Mail.FROM);
            Mail.PASSWD = CConfig.GetValue("ORDERS", "MotDePasse", Mail.PASSWD);
            Mail.USER = CConfig.GetValue("ORDERS", "User", Mail.USER);
            Mail.TITLE = CConfig.GetValue("ORDERS", "Titre", Mail.TITLE);
            Mail.SMTP = CConfig.GetValue("ORDERS", "SMTP", Mail.SMTP);
            Mail.PORT = Convert.ToInt32(CConfig.GetValue("ORDERS", "Port", Mail.PORT.ToString()));
            Mail.SSL = CConfig.GetBoolValue("ORDERS", "SSL");
            return Mail;
        }

        public static void SendMiralin(string Destination, string Path, string CurDir)
        {
            // Does nothing unless the order mode is MIRALIN_REF2.
            if (CConfig.Commande == CConfig.CO.MIRALIN_REF2)
            {
                var m = new SendMailOutlook();
                if (!File.Exists(Path))
                    MessageBox.Show("Le récapitulatif de la commande " + Path + " est introuvable.");
                else
                {
                    // Prefers a PDF of the same name, so X.xls becomes X.pdf when that file
                    // exists. Replace changes every occurrence of the extension.
                    string file = Path.Replace(EXTENSION, ".pdf");
                    if (File.Exists(file))
                        Path = file;
                    m.m_FileList.Add(Path);
                }

                // The mail is opened even when the recap file is missing, in which case the file
                // list is left empty.
                m.SendMailMApi(Destination, "Commande", "");

                try
                {
                    // Resets the working directory to CurDir plus a backslash; a failure is only
                    // shown to the user.
                    Environment.CurrentDirectory = CurDir + "\\";         
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private static string getTitleObdero(string attachedFileName, CMailParams mailParams ) 
        {
            string title = mailParams.TITLE;
            string tag = "DOC\\";
            // Keeps the text after "DOC\" and strips "_.pdf" and "BC", so "...\DOC\BC123_.pdf"
            // gives "BC123" and order 123. The title becomes the configured title, then "BC123",
            // then the order's affaire code.
            string fileName = attachedFileName.Substring(attachedFileName.IndexOf(tag) + tag.Length);
            fileName = fileName.Replace("_.pdf", "");

            int num = Tools.ConvToInt(fileName.Replace("BC", ""));

            LibGSM GSM = new LibGSM();
            // The order is fetched between Open and Close, so the link is held only for the
            // lookup.
            GSM.Open();
            COrder Op = GSM.GetOrder(num);
            GSM.Close();

            string CODE_CHANTIER = Op.affaire;

            title = title + " " + fileName + " " + CODE_CHANTIER;
            return title;
        }

        private static string getTitleBelnoliaCar(string attached, CMailParams mailParams)
        {
            string title = "";
            // Uses the last path segment up to its first hyphen, so "out\1234-A.pdf" gives
            // "Commande - 1234" with the default title.
            string[] parts = attached.Split('\\');
            string legacy = parts[parts.Length - 1];
            string[] vals = legacy.Split('-');
            string num = vals[0];
            title = mailParams.TITLE + " - " + num;
            return title;
        }

    }
}
