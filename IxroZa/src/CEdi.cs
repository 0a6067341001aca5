/*
 * Holds one record's id, status, reception and emission dates, name, link, comment and file
 * content, plus six status labels. A new record starts with the NEW label, MinValue dates and
 * empty strings.
 */
namespace IxroZa
{
  using System;
  using System.Windows.Forms;
  using System.Collections.Generic;
  using TelneRo;

  public class CEdi
  {
    public int id;
    public string status;
    public DateTime reception;
    public DateTime emission;
    public string name;
    public string link;
    public string comment;
    public string fileContent;

    /// <summary>
    /// Each label is the string Local.Text returns for a French/English pair, stored in a static
    /// field when the type initializes.
    /// </summary>
    public static string NEW = Local.Text("Nouveau", "New");
    public static string PROCESSED = Local.Text("Traité", "Processed");
    public static string IN_PROGRESS = Local.Text("En cours", "In progress");
    public static string ARCHIVE = Local.Text("Archivé", "Archive");
    public static string TO_SEND = Local.Text("A envoyer", "To send");
    public static string RECEIVED = Local.Text("Reçu", "Received");

    public CEdi()
    {
      id = 0;
      status = NEW;
      // DateTime is a value type and cannot be null, so MinValue stands in for an unset date.
      reception = DateTime.MinValue;
      emission = DateTime.MinValue;
      name = "";
      link = "";
      comment = "";
      fileContent = "";
    }

    /// <summary>
    /// Yields the six labels in declaration order, reading the fields' current values on each
    /// enumeration.
    /// </summary>
    public static IEnumerable<string> CEdiStatus
    {
      get
      {
        yield return NEW;
        yield return PROCESSED;
        yield return IN_PROGRESS;
        yield return ARCHIVE;
        yield return TO_SEND;
        yield return RECEIVED;
      }
    }
  }
}
