/*
 * Sends a plain-text mail to one or more recipients over SMTP. PrepareMail reads the sender,
 * password, user, subject, server and port from the mail ini file into static fields, and reads
 * the body from mail.txt. SendMail then uses those fields and reads their Length, so PrepareMail
 * must have succeeded first or an unset field throws NullReferenceException. Two private helpers
 * build lists of status colors and status texts from configuration, with a default for each entry.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Net;
using System.Net.Mail;

using TelneRo;

namespace SODA
{
  class SodaTools
  {
    const string MAIL_FILE = ".\\mail.ini";


    /// <summary>
    /// Filled only by PrepareMail and read only by SendMail.
    /// </summary>
    static string Emetteur;
    static string Password;
    static string User;
    static string Titre;
    static string SMTP;
    static string Port;
    static string Content;


    #region Variables Membres Statiques
    /// <summary>
    /// Holds the opened ini file from whose Mail section PrepareMail reads.
    /// </summary>
    static CSession m_MailSettings = new CSession();

    #endregion

    /// <summary>
    /// Reads keys "0" to "9" of StatusNum, each with its own default.
    /// </summary>
    private void StatusColor()
    {
      List<string> Colors = new List<string>();

      Colors.Add(CConfig.GetValue("StatusNum", "0", "0xffffff"));
      Colors.Add(CConfig.GetValue("StatusNum", "1", "0xd0edff"));
      Colors.Add(CConfig.GetValue("StatusNum", "2", "0xb0b0ff"));
      Colors.Add(CConfig.GetValue("StatusNum", "3", "0x9090ff"));
      Colors.Add(CConfig.GetValue("StatusNum", "4", "0x8050ff"));
      Colors.Add(CConfig.GetValue("StatusNum", "5", "0x9030ef"));
      Colors.Add(CConfig.GetValue("StatusNum", "6", "0xA010d0"));
      Colors.Add(CConfig.GetValue("StatusNum", "7", "0xB000c0"));
      Colors.Add(CConfig.GetValue("StatusNum", "8", "0xD00050"));
      Colors.Add(CConfig.GetValue("StatusNum", "9", "0xF00020"));

      if (Colors.Count == 0)
      {
        Colors.Add(CConfig.GetValue("StatusColor", "0", "0xffffff"));
        Colors.Add(CConfig.GetValue("StatusColor", "1", "0xd0edff"));
        Colors.Add(CConfig.GetValue("StatusColor", "2", "0xb0b0ff"));
        Colors.Add(CConfig.GetValue("StatusColor", "3", "0x9090ff"));
        Colors.Add(CConfig.GetValue("StatusColor", "4", "0x8050ff"));
        Colors.Add(CConfig.GetValue("StatusColor", "5", "0x9030ef"));
        Colors.Add(CConfig.GetValue("StatusColor", "6", "0xA010d0"));
        Colors.Add(CConfig.GetValue("StatusColor", "7", "0xB000c0"));
        Colors.Add(CConfig.GetValue("StatusColor", "8", "0xD00050"));
        Colors.Add(CConfig.GetValue("StatusColor", "9", "0xF00020"));

      }



    }

    /// <summary>
    /// Reads 26 entries whose keys cycle through "0" to "9" while the defaults run from A to Z, so
    /// key "0" is read three times, with defaults A, K and U.
    /// </summary>
    private void StatusKeys()
    {
      List<string> Texts = new List<string>();

      Texts.Add(CConfig.GetValue("StatusText", "0", "A"));
      Texts.Add(CConfig.GetValue("StatusText", "1", "B"));
      Texts.Add(CConfig.GetValue("StatusText", "2", "C"));
      Texts.Add(CConfig.GetValue("StatusText", "3", "D"));
      Texts.Add(CConfig.GetValue("StatusText", "4", "E"));
      Texts.Add(CConfig.GetValue("StatusText", "5", "F"));
      Texts.Add(CConfig.GetValue("StatusText", "6", "G"));
      Texts.Add(CConfig.GetValue("StatusText", "7", "H"));
      Texts.Add(CConfig.GetValue("StatusText", "8", "I"));
      Texts.Add(CConfig.GetValue("StatusText", "9", "J"));
      Texts.Add(CConfig.GetValue("StatusText", "0", "K"));
      Texts.Add(CConfig.GetValue("StatusText", "1", "L"));
      Texts.Add(CConfig.GetValue("StatusText", "2", "M"));
      Texts.Add(CConfig.GetValue("StatusText", "3", "N"));
      Texts.Add(CConfig.GetValue("StatusText", "4", "O"));
      Texts.Add(CConfig.GetValue("StatusText", "5", "P"));
      Texts.Add(CConfig.GetValue("StatusText", "6", "Q"));
      Texts.Add(CConfig.GetValue("StatusText", "7", "R"));
      Texts.Add(CConfig.GetValue("StatusText", "8", "S"));
      Texts.Add(CConfig.GetValue("StatusText", "9", "T"));
      Texts.Add(CConfig.GetValue("StatusText", "0", "U"));
      Texts.Add(CConfig.GetValue("StatusText", "1", "V"));
      Texts.Add(CConfig.GetValue("StatusText", "2", "W"));
      Texts.Add(CConfig.GetValue("StatusText", "3", "X"));
      Texts.Add(CConfig.GetValue("StatusText", "4", "Y"));
      Texts.Add(CConfig.GetValue("StatusText", "5", "Z"));
    }

    #region FONCTION_DECHANGE

    /// <summary>
    /// Returns 1 without a sender, 2 without a recipient and 3 without a port, checked in that
    /// order before any connection is made. Otherwise it returns 0 if every message was sent, or 1
    /// after the first failure.
    /// </summary>
    public static int SendMail(string Destinataire)
    {
      int ret = 0;

      if (Emetteur.Length == 0)   // From
      {
        return 1;
      }
      else if (Destinataire.Length == 0) // But
      {
        return 2;
      }

      if (Port.Length == 0)
      {
        return 3;
      }
      string delimStr = " ;";
      char[] delimiter = delimStr.ToCharArray();
      string str = Destinataire;


      // A non-numeric Port makes Convert.ToInt32 throw here, outside the try block, so the
      // exception reaches the caller.
      SmtpClient writer = new SmtpClient(SMTP);
      writer.Port = Convert.ToInt32(Port);


      ret = 0;
      // An empty password uses the default credentials; otherwise User and Password are sent to
      // the server.
      if (Password.Length == 0)
      {
        writer.UseDefaultCredentials = true;
      }
      else writer.Credentials = new NetworkCredential(User, Password); // must match Username on SMTP server 

      // Recipients are split on spaces or semicolons.
      String[] split = str.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
      // Each recipient gets a separate message. On the first failure the error is shown and the
      // loop stops, so the recipients before it have already been sent to and those after it are
      // skipped.
      for (int i = 0; i < split.Length; i++)
      {
        try
        {


          using (MailMessage message = new MailMessage(Emetteur, split[i], Titre, Content))  // From, To, Title, text

            writer.Send(message);
        }

        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
          ret = 1;
        }
        if (ret != 0) break;
      }

      writer.Dispose();
      return ret;
    }

    /// <summary>
    /// Returns the result of opening the ini file. The fields and the body are read only when that
    /// result is 0; otherwise they keep their previous values.
    /// </summary>
    public static int PrepareMail()
    {
      // read Mail settings

      int ret = m_MailSettings.Open(MAIL_FILE);
      if (ret == 0)
      {
        Emetteur = m_MailSettings.GetValue("Mail", "Emetteur");
        Password = m_MailSettings.GetValue("Mail", "MotDePasse");
        User = m_MailSettings.GetValue("Mail", "User");
        Titre = m_MailSettings.GetValue("Mail", "Titre");
        SMTP = m_MailSettings.GetValue("Mail", "SMTP");
        Port = m_MailSettings.GetValue("Mail", "Port");
        Content = Persistant.GetAll("mail.txt");
      }
      return ret;
    }
    #endregion

  
  }
}
