/*
 * A small toolbox window that lays out its buttons to fit the current edition, translates its
 * labels for French users and opens the other tools: label printing, the duplicate-barcode report,
 * the expert toolbox and database archiving. Button handlers either open a modal child form or run
 * a short task on the CSODALib connection, opening and closing it inside that one task. Archiving
 * exports the grid handed in by the owner through m_GridFromParent or copies the database file.
 */
using IxroZa;
using TelneRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SODA
{
  public partial class F_ToolBox1 : Form
  {
    private const string FILE_INI = ".\\GSM.ini";
    private const string ERROR_FILE = ".\\Error.txt";
    private CSODALib m_Lib = new CSODALib();


    /// <summary>
    /// Output path for the import helpers; it stays null until PrepareDataPremiereVision sets it,
    /// so it must be set before ReplaceInFile or ImportExcelFile run.
    /// </summary>
    private string m_CSV_FILE = null;
    public DataGridView m_GridFromParent=new DataGridView();
    public bool m_SuicideValid = false;
    public bool m_Error=true;

    public F_ToolBox1()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Reads FileName but always writes the result to m_CSV_FILE, so chained calls pass m_CSV_FILE
    /// as the source from the second call on.
    /// </summary>
    private void ReplaceInFile(string FileName, string s1, string s2)
    {
      string s = Persistant.GetAll(FileName);
      s = s.Replace(s1, s2);
      Persistant.Set(m_CSV_FILE, s);
    }

    private void ReplaceInFile(string FileName, char c1, char c2)
    {
      string s = Persistant.GetAll(FileName);
      s = s.Replace(c1, c2);
      Persistant.Set(m_CSV_FILE, s);
    }
    private int ImportExcelFile(string FileName)
    {
      Cursor.Current = Cursors.WaitCursor;
      int Num = 0;
      // For CSV input, quotes are stripped into m_CSV_FILE and that copy then has ';' turned into
      // tabs; this path returns 0.
      if (FileName.ToUpper().Contains(".CSV"))
      {
        ReplaceInFile(FileName, "\"", "");
        ReplaceInFile(m_CSV_FILE, ';', '\t');
      }
      else
      {

        CExcelDoc ExcelDoc = new CExcelDoc();
        Num = ExcelDoc.ConvertFromXlsToCsv3(FileName, m_CSV_FILE, ";", false);
        ReplaceInFile(m_CSV_FILE, ',', '\t');
      }
      return Num;
    }

    private int PrepareDataPremiereVision()
    {
      openFileDialog1.Filter = "*.csv|*.csv";
      DialogResult r = openFileDialog1.ShowDialog();
      if (r != DialogResult.OK) return 1;

      {
        // The lot counter goes up on each accepted import and is zero-padded, so 7 becomes "007"
        // in the inserted Lot column.
        int Num = Persistant.Increment("NumeroLot.txt");
        MessageBox.Show(FendatraFile.CSV_InsertColumn(openFileDialog1.FileName, "Premiere_Vision.csv", "Lot", Num.ToString("000")) + " lignes");
      }
      // The temp name is set before importing because ReplaceInFile writes to it.
      m_CSV_FILE = FendatraFile.GetTempName("IMPORT") + ".csv";
      return ImportExcelFile("Premiere_Vision.csv");
    }

    /// <summary>
    /// A hidden button keeps its old position and uses no slot; a visible one is placed at Y and
    /// the next slot is 60 pixels lower.
    /// </summary>
    private int NextButton(Button bt, int Y)
    {
      if (!bt.Visible) return Y;
      bt.Location = new Point(bt.Location.X, Y);
      return Y + 60;
    }

    private void AlignButtons()
    {
      // With all five buttons visible they sit at 20, 80, 140, 200 and 260, Y ends at 320 and the
      // height is 370; with Archive hidden, Quit moves to 200 and the height is 310.
      int Y = 20;
      Y = NextButton(buttonLabel, Y);
      Y = NextButton(buttonDoubles, Y);
      Y = NextButton(buttonExpert, Y);
      Y = NextButton(buttonArchive, Y);
      Y = NextButton(buttonQuit, Y);
      Height = Y + 50;
    }

    private void ToolBoxForm_Load(object sender, EventArgs e)
    {
      CConfig.ChangeAppearance(this);
      
      ToolTip Bubble = FendatraDesign.MyToolTip();
      // The archive button is shown only for the Dallelix edition, and this must run before
      // AlignButtons so the hidden button leaves no gap.
      if (CConfig.Custom == CConfig.OEM.Dallelix)
        buttonArchive.Visible = true;
      else
        buttonArchive.Visible = false;


      AlignButtons();

      // In French only Label, Quit, Expert and the title change; Doubles and Archiver keep their
      // English text.
      if (Local.French())
      {
        buttonLabel.Text = "Etiquette";
        buttonQuit.Text = "Quitter";
        buttonExpert.Text = " Outils Expert";
        Text = "Outils";
        Bubble.SetToolTip(this.buttonQuit, "Ferme la boîte a outils");
        Bubble.SetToolTip(this.buttonLabel, "Imprime un étiquette");
      }
      else
      {
        Bubble.SetToolTip(this.buttonQuit, "Close ToolBox");
        Bubble.SetToolTip(this.buttonLabel, "Print a label");
      }
      openFileDialog1.FileName = "";
    }

    private void buttonQuit_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void SauvegardeArchive(string result)
    {
      // One archive name per day, such as 05_03_2024_ARCHIVE in the DOC folder, with .csv or .mdb
      // added.
      string FileName = ".\\DOC\\" + DateTime.Now.ToString("dd_MM_yyyy") + "_ARCHIVE";
      switch (result)
      {
        // The CSV choice breaks out of the switch to reach the export below; every other result
        // returns inside it.
        case "Excel (.csv)":
          break;
        case "Access (.mdb)":
          try
          {
            bool ForceCopy = false;
            // An existing copy from today is overwritten only after the user agrees; if they
            // refuse, nothing is copied and no message is shown.
            if (File.Exists(FileName + ".mdb"))
            {
              bool fc = Local.MyQuestion(this, "Une sauvegarde a déjà été faite aujourd'hui, voulez-vous l'écraser ?", "The database has already been saved today, do you want to replace it ?");
              if (fc)
              {
                ForceCopy = true;
                File.Copy(@".\GSM.mdb", FileName + ".mdb", ForceCopy);
              }
              else
                return;
            }
            else
              File.Copy(@".\GSM.mdb", FileName + ".mdb", ForceCopy);
            Local.MsgBox("Enregistrement réussi dans le fichier " + FileName, "Successful saving to file " + FileName);
          }
          catch
          {
            Local.MsgBox("Erreur lors de la sauvegarde", "Saving error");
          }
          return;
        // A cancelled selection or any unlisted string does nothing.
        default:
          return;
      }
      // Today's CSV file is deleted and rewritten without asking, unlike the .mdb copy.
      if (File.Exists(FileName + ".csv"))
        File.Delete(FileName + ".csv");
      DGV.ExportCSV(FileName + ".csv", m_GridFromParent, false,CConfig.SeparatorCSV);
    }


    private void buttonLabel_Click(object sender, EventArgs e)
    {
      F_LabelEdit f = new F_LabelEdit();
      f.InitSoda(true);
      f.SetFileName("GSM.ini");
      f.ShowDialog();
    }

    /// <summary>
    /// The name is put straight into SQL text, so only letters, digits and underscores pass; null
    /// or empty fails.
    /// </summary>
    private static bool IsValidColumnName(string Name)
    {
      if (string.IsNullOrEmpty(Name)) return false;
      foreach (char c in Name)
      {
        if (!char.IsLetterOrDigit(c) && c != '_') return false;
      }
      return true;
    }

    private int CreateColumn(string Name)
    {
      if (!IsValidColumnName(Name)) return 1;
      // Both ALTER statements run even if one fails, and their return codes are summed, so any
      // non-zero sum counts as failure.
      int Num = m_Lib.Open(null);
      Num += m_Lib.NonQuery($"ALTER TABLE t_data  ADD COLUMN {Name} TEXT(48)");
      Num += m_Lib.NonQuery($"ALTER TABLE t_logbook  ADD COLUMN {Name} TEXT(48)");

      m_Lib.Close();

      if(Num!=0)
      {
        m_Lib.Error();
        return 1;
      }
      // The column is registered in Format only after both tables were altered without error.
      Format.InsertColumn(Name,"TEXT");
      return 0;
    }

    private void buttonNewColumn_Click_1(object sender, EventArgs e)
    {
      FendatraMessageForm fm = new FendatraMessageForm();
      string Name = fm.GetString("Entrez le nom de la colonne","");
      CreateColumn(Name);
    }

    private void buttonExpert_Click(object sender, EventArgs e)
    {
      F_ToolBox2 f = new F_ToolBox2();
      // The expert toolbox gets the same grid reference, not a copy made here.
      f.m_GridFromParent = m_GridFromParent;
      f.ShowDialog();
    }

    public static void CheckDoubles(CSODALib Lib)
    {
      string Columns = Format.Barcode;
      Lib.Open(null);
      // Groups t_data by the barcode columns from Format and keeps only values seen more than
      // once.
      string Query = "SELECT " + Columns + " FROM t_data GROUP BY " + Columns + " HAVING count(*) > 1 ";
      List<string> ls = Lib.ExecReadStringColumn(Query);
      Lib.Close();
      // A null list means no duplicates; an empty non-null list still writes a report starting
      // with "0 doublons trouvés".
      if (ls == null)
      {
        MessageBox.Show("Aucun doublon de référence");
        return;
      }
      StreamWriter sw = new StreamWriter(".\\doublons.txt");
      sw.WriteLine(ls.Count+" doublons trouvés");
      foreach (string s in ls)
      {
        sw.WriteLine(s);
      }
      sw.Close();
      Tools.Launcher(".\\doublons.txt", true);
    }

    private void ButtonDoubles_Click(object sender, EventArgs e)
    {
      CheckDoubles(m_Lib);
    }

    private void buttonArchive_Click(object sender, EventArgs e)
    {
      FendatraSelectForm f = new FendatraSelectForm();
      f.Set(new List<String> {
        "Excel (.csv)",
        "Access (.mdb)"});
      f.m_DefaultSelection = "Excel (.csv)";
      f.ShowDialog();
      string result = f.GetString();
      SauvegardeArchive(result);
    }
  }
}
