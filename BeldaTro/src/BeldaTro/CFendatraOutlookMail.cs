using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using TelneRo;
using System.IO;


namespace BeldaTro
{
    public class CFendatraOutlookMail
    {
        public int DisplayOutlookMail(string myDest, string myObj, string myBody, List<string> myAttachements)
        {
            int iRet = 0;
            try
            {

                Microsoft.Office.Interop.Outlook.Application Application = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook.MailItem Mail = Application.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook.MailItem;
                {
                    Mail.Subject = myObj;
                    Mail.Recipients.Add(myDest);



                    Mail.BodyFormat = OlBodyFormat.olFormatHTML;
                    // The image heads the mail only when the working directory holds it.
                    string image = Directory.GetCurrentDirectory() + "\\PHOTO\\00000.jpg";
                    if (File.Exists(image))
                    {
                        Attachment attachment = Mail.Attachments.Add(image,
                                              OlAttachmentType.olEmbeddeditem, null, "Some image display name");
                        string PR_ATTACH_CONTENT_ID = "http://schemas.microsoft.com/mapi/proptag/0x3712001E";
                        string cid = "image001.jpg@123";
                        attachment.PropertyAccessor.SetProperty(PR_ATTACH_CONTENT_ID, cid);
                        Mail.HTMLBody = string.Format("<body><img src=\"cid:{0}\"></body>", cid);
                    }

                    Mail.HTMLBody += myBody;

                    if (myAttachements != null && myAttachements.Count > 0)
                    {
                        foreach (String attach in myAttachements)
                        {
                            Mail.Attachments.Add(attach, Type.Missing, Type.Missing, Type.Missing);//13/03
                        }
                    }
                    Mail.Display(Type.Missing);//13/03
                }
            }
            catch (System.Exception eX)
            {
                iRet = 1;
                MessageBox.Show(eX.Message);
            }
            return iRet;
        }





        public int CreateEmailFromModel(string templatePath, string myDest, string subject, string body, List<string> myAttachments)
        {
            int iRet = 0;
            try
            {
                // Start Outlook
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();

                // Create a new mail item based on the template
                Microsoft.Office.Interop.Outlook.MailItem mailItem = oApp.CreateItemFromTemplate(templatePath) as Microsoft.Office.Interop.Outlook.MailItem;

                // Create mail item
                mailItem = oApp.CreateItemFromTemplate(templatePath) as Microsoft.Office.Interop.Outlook.MailItem;

                mailItem.Recipients.Add(myDest);
                if (!string.IsNullOrEmpty(subject)) mailItem.Subject = subject;

                if (myAttachments != null && myAttachments.Count > 0)
                {
                    foreach (String attach in myAttachments)
                    {
                        mailItem.Attachments.Add(attach, Type.Missing, Type.Missing, Type.Missing);//13/03
                    }
                }
              
                mailItem.Display(Type.Missing);

            }
            catch (System.Exception eX)
            {
                iRet = 1;
                MessageBox.Show(eX.Message);
            }
            return iRet;
        }





        object MSV_true = true;
        object MSV_false = false;
        object MSV = System.Reflection.Missing.Value;

        Microsoft.Office.Interop.Outlook.Application olkApp1 = new Microsoft.Office.Interop.Outlook.Application();
        Microsoft.Office.Interop.Outlook.MailItem mailItem = null;


        //*******************************************************************
        // Nom:			Replace
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Remplace un motif par une chaine
        // Entree:		object findText, object replaceText
        // Sortie:	    int
        // Retour:		
        //*******************************************************************
        public int Replace( object findText , object replaceText)
        {
            if (!Tools.IsValidString2(replaceText )) return 0;
            String sSearch = (String) findText;
            if (sSearch == "§MAIL§")
            {
                mailItem.Recipients.Add((String)replaceText);
            }
            else
            {
                if (mailItem.Body.Contains(sSearch))
                              mailItem.Body=mailItem.Body.Replace(sSearch, (string) replaceText);

            }
            return 0;
        }
        //*******************************************************************
        // Nom:			SetTargetAddress
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Ajoute un destinataire au mail
        // Entree:		string Text
        // Sortie:	    void
        // Retour:		
        //*******************************************************************
        public void SetTargetAddress(string Text)
        {
            if (!Tools.IsValidString2(Text)) return;
            mailItem.Recipients.Add(Text);
        }
        //*******************************************************************
        // Nom:			ReplaceNeeded
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Indique si il faut remplacer des informations
        //              dans le mail
        // Entree:		
        // Sortie:	    bool
        // Retour:		
        //*******************************************************************
        public bool ReplaceNeeded()
        {
            return mailItem.Body.Contains("§");
        }

        //*******************************************************************
        // Nom:			Display
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Display le mail
        // Entree:		
        // Sortie:	    void
        // Retour:		
        //*******************************************************************
        public void Display()
        {
            mailItem.Display(Type.Missing);
        }

        //*******************************************************************
        // Nom:			Open
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Ouvre un mail sauvé sur le disque
        // Entree:		object FileName
        // Sortie:	    int
        // Retour:		0 Ok 1 KO
        //*******************************************************************
        public int Open(object FileName)
        {
            int Ret = 1;
            try
            {
                mailItem = olkApp1.Session.OpenSharedItem((string)FileName) as Microsoft.Office.Interop.Outlook.MailItem;
                if (mailItem != null) Ret = 0;
            }

            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Ret = 2;
            }

            return Ret;

        }
        //*******************************************************************
        // Nom:			Open
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Ouvre un mail sauvé sur le disque et l'affiche
        //              s'il a pu être ouvert
        // Entree:		 object FileName, bool visible
        // Sortie:	    int
        // Retour:		0 Ok 1 KO
        //*******************************************************************
        public int Open(object FileName, bool visible)
        {
            int Ret = Open(FileName);
            if (Ret == 0 && visible) Display();
            return Ret;

        }


        //*******************************************************************
        // Nom:			Send
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Envoie le mail
        // Entree:		bool Verbose
        // Sortie:	    int
        // Retour:		
        //*******************************************************************
        public int Send(bool Verbose)
        {
            int Ret = 1;
            try
            {
                mailItem.Send();
                Ret = 0;
            }
            catch
            {
                Ret = 2;
            }
            return Ret;
        }



        //*******************************************************************
        // Nom:			Close
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Ferme l'objet mail
        // Entree:		 bool Save
        // Sortie:	    void
        // Retour:		
        //*******************************************************************
        public void Close(bool Save)
        {
            mailItem.Close(Save ? Microsoft.Office.Interop.Outlook.OlInspectorClose.olSave : Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
            olkApp1.Quit();
        }
        //*******************************************************************
        // Nom:			Close
        // Nature:		Fonction
        // Utilisation:	Classe
        // But:			Ferme l'objet mail
        // Entree:		
        // Sortie:	    void
        // Retour:		
        //*******************************************************************
        public void Close()
        {
            mailItem.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
            olkApp1.Quit();
        }
    }
}
