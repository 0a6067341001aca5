/*
 * Keeps the data table's column names and types in static lists and builds SQL fragments from
 * them: the insert column list, log table column definitions and single SET assignments. m_Name
 * and m_Type are parallel, with index i of each describing one column, so InsertColumn and
 * DeleteColumn change both together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TelneRo;

namespace SODA
{
  public static class Format
  {
    /// <summary>
    /// this is where the configuration happens
    /// </summary>
    static List<string> m_Name=new List<string>();
    public static List<string> m_NameLogbook = new List<string>();
    public static List<string> m_NameCustom = new List<string>();
    public static List<string> m_Type = new List<string>();


    public static int NbCol
    {
      get
      {
        return m_Name.Count;
      }
    }

    /// <summary>
    /// Returns null for a negative index, for an index past the chosen list, or for a table other
    /// than t_data, t_logbook and t_custom.
    /// </summary>
    public static string NameCol(int Nb, string table = "t_data")
    {
      if (Nb < 0)
        return null;
      if ((table == "t_data") && (Nb < m_Name.Count)) return m_Name[Nb];
      if ((table == "t_logbook") && (Nb < m_NameLogbook.Count)) return m_NameLogbook[Nb];
      if ((table == "t_custom") && (Nb < m_NameCustom.Count)) return m_NameCustom[Nb];

      return null;
    }

    public static int GetNumColumn(string Name)
    {
      for (int i = 0; i < m_Name.Count; i++)
      {
        if (m_Name[i] == Name)
          return i;
      }
      return -1;
    }
    public static string NameColLogbook(int Nb)
    {
      return m_NameLogbook[Nb];
    }

    /// <summary>
    /// Stores the caller's list itself, so later InsertColumn and DeleteColumn calls change that
    /// list too; m_Type is left as it is.
    /// </summary>
    public static void Init(List<string> Lst)
    {
      m_Name = Lst;
    }
    /// <summary>
    /// Interface to all CONFIG Columns
    /// </summary>
    /// <returns></returns>
    public static List<string> GetNames()
    {
      return m_Name;
    }

    /// <summary>
    /// Needs at least two names; for ID, Ref, Qty it yields "Ref,Qty".
    /// </summary>
    public static string GetInsertLabels()
    {
      string s = m_Name[1];      //no ID !!!
      for (int i = 2; i < NbCol; i++)
        s = s + "," + m_Name[i];
      return s;
    }

    /// <summary>
    /// Each definition starts with a comma so the result can be appended to other column
    /// definitions, and index 0 is skipped only when it is named ID. For ID, Ref, Qty it yields
    /// ",Ref VARCHAR(128),Qty VARCHAR(128)". With the OEM option, a column whose name ends in _Doc
    /// becomes TEXT.
    /// </summary>
    public static string GetCreateLabelsForLogs()
    {
      string s = "";

      for (int i = 0; i < NbCol; i++)
      {

        if ((i == 0) && (m_Name[0] == "ID"))  //no ID here!
          continue;
        s = s + "," + m_Name[i] + " VARCHAR(128)";



      }
      if (CConfig.CUSTOM(CConfig.OEM.OBMEVIO_114))
      {
        s = s.Replace("_Doc VARCHAR(128)", "_Doc TEXT");
      }

      return s;
    }


    /// <summary>
    /// Commas become dots for every type. The REAL value "1 234,5" becomes "1234.5" and gives "Qty
    /// =1234.5", and text that cannot be parsed gives 0. Other types are quoted after
    /// CSODALib.FilterSimpleLine.
    /// </summary>
    public static string UpdateStr(int Num, string val)
    {
      string str1 = m_Name[Num];
      val = val.Replace(',', '.');   //misc fix 29.05.2012
      if (m_Type[Num] == "DATE")
      {
        val = Tools.CutStringBefore(val, " ");
      }

      if (m_Type[Num] == "REAL")
      {
        if (!Tools.IsValidString(val)) val = "0";
        if (val == " ") val = "0";
        val = val.Replace(" ", "");
        decimal number;
        if (!decimal.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
          number = 0;
        str1 = str1 + " =" + number.ToString(CultureInfo.InvariantCulture);
      }
      else
        str1 = str1 + " ='" + CSODALib.FilterSimpleLine(val, false) + "'";
      return str1;
    }

    /// <summary>
    /// This is called whenever a column from the column admin is added
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int InsertColumn(string name, string type)
    {
      m_Name.Add(name);
      m_Type.Add(type);
      return 0;
    }

    /// <summary>
    /// This is called whenever a column from the column admin is deleted
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static int DeleteColumn(string name)
    {
      // Removes the first matching column from both lists. If the name is absent, i equals the
      // count and RemoveAt throws ArgumentOutOfRangeException.
      int i = 0;
      foreach (string col in m_Name)
      {
        if (col == name)
          break;
        i++;
      }
      m_Name.RemoveAt(i);
      m_Type.RemoveAt(i);
      return 0;
    }

    /// <summary>
    /// Gives the same result as GetNumColumn: the first matching index, or -1.
    /// </summary>
    public static int FindColumn(string column)
    {
      int i = 0;
      foreach (string col in m_Name)
      {
        if (col == column)
          return i;
        i++;
      }
      return -1;
    }

    public static List<string> getListColumns()
    {
      return m_Name;
    }
    //column numbers
    public static int ColBarCode = 0;
    public static string Barcode = null;
    public static int ColQty = 0;
    public static int ColPlace = 0;
    public static string Quantite = null;
    public static string Place = null;
    public static int ColStatus1 = 0;
    public static string Status1 = null;
    public static int ColStatus2 = 0;
    public static string Status2 = null;
    public static int ColStatus3 = 0;
    public static string Status3 = null;
    public static string LText = null;
    public static int ColLText = 0;	//longtext column
    public static int ColTask1 = 0;
    public static string Task1 = null;
    public static int ColTask2 = 0;
    public static string Task2 = null;

    public static List<char> m_Total = new List<char>();


  }
  
}
