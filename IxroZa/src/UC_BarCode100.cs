/*
 * Prints barcode labels from the embedded label editor and exports database rows as a CSV label
 * list. The print buttons copy the editor's single label into m_Labels through FillMyListFromForm,
 * then call the inherited PrintLabels. The list export and PrintLabel query through m_GSM, each
 * query wrapped in Open and Close. The page combo box picks the table, "t_" plus the lowercased
 * page name, and hands it to the editor, which supplies the columns for each SELECT. Query results
 * arrive as one flat object list that is cut into labels six values at a time.
 */
using FenviRia;
using TelneRo;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace IxroZa
{
  //   **********************************************************************************************
  // *  C O N T R O L   :   U C _ B a r C o d e 1 0 0
  //  **********************************************************************************************
  //


  public partial class UC_BarCode100 : UC_BarCode
  {
    #region variables

    UC_EditLabel100 uC_EditLabel100;
    /// <summary>
    /// Incremented once per column added by GetLabelsList and getLabelFromId, so it keeps growing
    /// across calls.
    /// </summary>
    int ColumnsCount = 0;

    #endregion variables

    #region main

    public UC_BarCode100()
    {
      InitializeComponent();
    }
    #endregion main

    #region public functions

    /// <summary>
    /// Returns 5 when the editor gives no label and 0 on success. An empty barcode line3 is
    /// replaced with "1234" after the warning, so printing still goes ahead.
    /// </summary>
    int FillMyListFromForm()
    {
      CLabel4 label = uC_EditLabel100.GetLabel();
      if (label == null) return 5;

      if (!Tools.IsValidString(label.line3))
      {
        Local.MsgBox("Pas de code-barre!", 631);
        label.line3 = "1234";
      }
      if (label == null) return 1;

      m_Labels.Clear();
      m_Labels.Add(label);
      return 0;
    }
    #endregion public functions

    #region private functions

    protected override void buttonPrintTest_Click(Object sender, EventArgs e)
    {
      int err = 1;

      err = FillMyListFromForm();
      if (err != 0) return;

      PrintLabels();
      if (m_PrintError != 0) MessageBox.Show("Barcode value error (2) : " + m_PrintError.ToString()
      + "\r\n" + CLabel2.ErrorMsg);
    }

    protected override void buttonPrint_Click(Object sender, EventArgs e)
    {
      // Each pass rebuilds the list and prints one label, so a quantity of zero or less prints
      // nothing. The first non-zero code stops the remaining copies.
      int copies = Tools.ConvToInt(textBoxQty.Text);
      int err;
      for (int i = 0; i < copies; i++)
      {
        err = FillMyListFromForm();
        if (err != 0) return;

        err += PrintLabels();
        if (err != 0) return;
      }
    }

    protected override void buttonBuildList_Click(Object sender, EventArgs e)
    {
      saveFileDialog1.FileName = m_LastFile;
      if (Local.IsFrench()) saveFileDialog1.Filter = "fichier liste (*.csv)|*.csv";
      else saveFileDialog1.Filter = "list (*.csv)|*.csv";
      saveFileDialog1.FilterIndex = 1;
      string title = Local.Text(603); // C r é e r  U N E    N O U V E L L E    L I S T E
      // The current directory is saved before the file dialog and restored after it, because the
      // dialog can change it.
      string currentDir = Environment.CurrentDirectory;
      DialogResult choice = saveFileDialog1.ShowDialog();
      Environment.CurrentDirectory = currentDir;
      if (choice != DialogResult.OK) return;
      m_LastFile = saveFileDialog1.FileName;

      int err;
      // If the connection fails, the error is reported and the method stops before any query runs.
      err = m_GSM.Open(null);
      if (err != 0)
      {
        m_GSM.Error();
        return;
      }

      List<CLabel4> MyLabels = GetLabelsList();
      m_GSM.Close();
      // A null list means the template has no columns; GetLabelsList has already shown the
      // message.
      if (MyLabels == null) return;

      int nbLines = 0;
      nbLines = GenerateListLabel(MyLabels);
      string question = Local.Text(259); // open the file ?
      string message = saveFileDialog1.FileName + "\r\ngénéré avec succès: " + nbLines.ToString() + " lignes\r\n";
      bool answer = Local.MyQuestion(this, message + "\r\nOuvrir le fichier", question, false);
      if (answer) Tools.Launcher(saveFileDialog1.FileName, true);
    }

    protected int GenerateListLabel(List<CLabel4> MyList)
    {
      int nbLines = 0;

      Cursor.Current = Cursors.WaitCursor;
      // The file is overwritten rather than appended to, and written as UTF-8.
      System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog1.FileName, false, Encoding.UTF8);

      m_GSM.Open(null);
      foreach (CLabel4 l in MyList)
      {
        // Writing stops at the first null label, and nbLines counts only the lines written.
        if (l == null) break;
        // Each label becomes one line of six fields, each followed by ';'. For example, values A,
        // B and four empty fields give "A;B;;;;;".
        sw.WriteLine(l.line1 + ";" + l.line2 + ";" + l.line3 + ";" + l.line4 + ";" + l.line5 + ";" + l.line6 + ";");
        ++nbLines;
      }
      m_GSM.Close();
      sw.Close();
      Cursor.Current = Cursors.Default;
      return nbLines;
    }

    private List<CLabel4> GetLabelsList()
    {
      List<object> items = null;
      List<CLabel4> labelsql = new List<CLabel4>();
      List<string> columns = uC_EditLabel100.GetLabelColumns();
      if (columns == null) // this tindicates an error
      {
        MessageBox.Show("Aucune colonne définie dans votre modèle d'étiquette");
        return null;
      }
      // SELECT Col1,col2, .. FROM table ORDER BY mycolumn DESC
      string req = "SELECT ";
      bool comma = false;
      foreach (string s in columns)
      {
        // An empty column name is selected as NULL, so every remaining column keeps its position
        // in the result.
        if (s != "")
        {
          ++ColumnsCount;
          if (comma) req += " ,";
          req += s;
          comma = true;
        }
        else
        {
          ++ColumnsCount;
          if (comma) req += " ,";
          req += "NULL";
          comma = true;
        }
      }
      // For example, a page name Stock becomes the table t_stock, the same mapping
      // comboBoxPage_SelectedIndexChanged uses.
      string tableName = GetOriginalNamePage(comboBoxPage.Text);
      tableName = tableName.ToLower();
      tableName = "t_" + tableName;
      req += " FROM " + tableName;

      req += " ORDER BY ID DESC";

      items = m_GSM.ExecuteReader(req);

      // Six values are read per row, with i advanced five times inside the loop and once by the
      // loop itself. For example, 12 items give one label from items 0–5 and another from items
      // 6–11. This relies on every row having six columns.
      for (int i = 0; i < items.Count; i++)
      {
        string s1 = items[i++].ToString();
        string s2 = items[i++].ToString();
        string s3 = items[i++].ToString();
        string s4 = items[i++].ToString();
        string s5 = items[i++].ToString();
        string s6 = items[i].ToString();
        CLabel4 labelText = new CLabel4();
        labelText.Set(s1, s2, s3, s4, s5, s6);
        labelsql.Add(labelText);
      }
      return labelsql;
    }

    public override int PrintLabel(string reference, string table)
    {
      try
      {
        // The editor's table is set first so its columns match the table being queried. Any
        // exception in these steps, including a failed product lookup, is shown and returns 1.
        SetLabel100TableName(table);
        InitParams(null);
        ClearList();
        m_GSM.Open(null);
        CProduct product = m_GSM.GetProductByReference(reference);
        m_GSM.Close();
        CLabel4 l = getLabelFromId(product.Id, table);
        AddList(l);

        int printErr = PrintLabels();
        if (printErr != 0) return printErr;
      }
      catch (Exception err)
      {
        MessageBox.Show("Print error: " + err.Message);
        return 1;
      }
      return 0;
    }

    public CLabel4 getLabelFromId(int id, string tableName)
    {
      List<object> items = null;
      CLabel4 labelText = new CLabel4();
      List<string> columns = uC_EditLabel100.GetLabelColumns();
      if (columns == null) return null;

      // SELECT Col1,col2, .. FROM table WHERE ID=id
      string req = "SELECT ";
      bool comma = false;
      foreach (string s in columns)
      {
        if (s != "")
        {
          ++ColumnsCount;
          if (comma) req += " ,";
          req += s;
          comma = true;
        }
        else
        {
          ++ColumnsCount;
          if (comma) req += " ,";
          req += "NULL";
          comma = true;
        }
      }
      // The table name is used exactly as passed, without the "t_" prefix that GetLabelsList adds.
      req += " FROM " + tableName;
      req += " WHERE ID=" + id.ToString();

      m_GSM.Open(null);
      items = m_GSM.ExecuteReader(req);
      m_GSM.Close();

      // Each row overwrites labelText, so the last row wins. With no rows, the empty CLabel4 is
      // returned.
      for (int i = 0; i < items.Count; i++)
      {
        string s1 = items[i++].ToString();
        string s2 = items[i++].ToString();
        string s3 = items[i++].ToString();
        string s4 = items[i++].ToString();
        string s5 = items[i++].ToString();
        string s6 = items[i].ToString();
        labelText.Set(s1, s2, s3, s4, s5, s6);
      }
      return labelText;
    }

    public void SetLabel100TableName(string tableName)
    {
      uC_EditLabel100.Set(tableName);
    }

    #endregion private functions

    private void UC_BarCode100_Load(object sender, EventArgs e)
    {
      UserControlBarCode_Load(sender, e);
      comboBoxPage.Visible = true;
      labelPage.Visible = true;
      // Changing SelectedIndex raises SelectedIndexChanged, which loads the first page's table
      // into the editor.
      comboBoxPage.SelectedIndex = 0;
    }

    private void comboBoxPage_SelectedIndexChanged(object sender, EventArgs e)
    {
      string tableName = GetOriginalNamePage(comboBoxPage.Text);
      tableName = tableName.ToLower();
      tableName = "t_" + tableName;

      uC_EditLabel100.Set(tableName);
    }
  }
}
