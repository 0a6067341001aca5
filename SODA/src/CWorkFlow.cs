/*
 * Maps status values to display colors for three status columns. InitColors fills one of three
 * static color lists from numbered configuration keys. A cell value is turned into a number, by
 * its first character for strings. GetColorFromNum then wraps that number around the chosen list
 * to pick a color.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;


using BeldaTro;
using TelneRo;


namespace SODA
{
  public class CWorkFlow
  {
    const int MAX_STATUS_TEXT = 35;
    /// <summary>
    /// Reads keys "0" upward and stops at the first value Tools.IsValidString rejects, but index 0
    /// is always added. Unknown names and black become White. If only index 0 was read, 14 fixed
    /// colors follow it, giving 15 entries. Nothing here clears the list, so each call appends.
    /// </summary>
    private static List<string> InitStatusColors(List<Color> m_Colors, string sParam)
    {

      int i = 0;
      for (i = 0; i < 100; i++)
      {
        string s = CConfig.GetValue(sParam, i.ToString(), "");
        CLog.Trace(sParam + " " + i.ToString());
        if (!Tools.IsValidString(s) && (i != 0))   // the terminator  or default
        {
          break;
        }

        Color c = Color.FromName(s);
        if ((c.B + c.R + c.G == 0))
          c = Color.White;
        CLog.Trace(c.ToString());
        m_Colors.Add(c);
      }

      if (i < 2)
      {
        m_Colors.Add(Color.Red);
        m_Colors.Add(Color.Blue);
        m_Colors.Add(Color.Lime);
        m_Colors.Add(Color.Orange);
        m_Colors.Add(Color.MediumVioletRed);
        m_Colors.Add(Color.Yellow);
        m_Colors.Add(Color.Brown);
        m_Colors.Add(Color.Cyan);
        m_Colors.Add(Color.Gray);
        m_Colors.Add(Color.Blue);
        m_Colors.Add(Color.Plum);
        m_Colors.Add(Color.Azure);
        m_Colors.Add(Color.LightPink);
        m_Colors.Add(Color.Violet);
      }
      return null;

    }

    public static void InitColors(int TabNum)
    {
      switch (TabNum)
      {
        case 1:
          InitStatusColors(m_Colors1, "STATUS1");
          break;
        case 2:
          InitStatusColors(m_Colors2, "STATUS2");
          break;
        case 3:
          InitStatusColors(m_Colors3, "STATUS3");
          break;

      }
    }

    /// <summary>
    /// A digit maps to its value and any other character counts from 'A', so "7…" gives 7 and "C…"
    /// gives 2. Non-strings go through Tools.ConvToInt.
    /// </summary>
    public static int ColoredCellText(object val)
    {
      int num = 0;

      if (val is string)
      {
        if (((string)val).Length > 0)
        {
          char c = ((string)val)[0];
          if (c <= '9')
            num = c - '0';
          else
            num = c - 'A';
        }
      }
      else num = Tools.ConvToInt(val);
      return num;
    }

    public static int ColoredCell(DataGridView DGV, int x, int y)
    {
      DataGridViewCell cell = DGV.Rows[y].Cells[x];
      if (cell == null) return 0;
      return ColoredCellText(cell.Value);

    }
    private static List<Color> m_Colors1 = new List<Color>();
    private static List<Color> m_Colors2 = new List<Color>();
    private static List<Color> m_Colors3 = new List<Color>();

    static string[] m_StatusTexts = new string[MAX_STATUS_TEXT];

    /// <summary>
    /// With the 15-entry default list, 16 picks index 1; an empty list yields White.
    /// </summary>
    private static Color GetColorFromList(List<Color> Lst, int num)
    {
      int n = Lst.Count;
      if (n == 0)
        return Color.White;
      return Lst[num % n];
    }

    /// <summary>
    /// Negative numbers, such as ':' gives from counting from 'A', are made positive before the
    /// lookup; a statut other than 1 to 3 gives White.
    /// </summary>
    public static Color GetColorFromNum(int num, int statut)
    {
      if (num < 0) num = -num;
      switch (statut)
      {
        case 1:
          return GetColorFromList(m_Colors1, num);
        case 2:
          return GetColorFromList(m_Colors2, num);
        case 3:
          return GetColorFromList(m_Colors3, num);
      }
      return Color.White;
    }

    #region Color Functions

    /// <summary>
    /// True only when the value converts to a decimal above zero; a value Convert.ToDecimal cannot
    /// convert gives false.
    /// </summary>
    public static bool GetCellColor2(DataGridView DGV, int x, int y)
    {
      object val = DGV.Rows[y].Cells[x].Value;
      try
      {
        decimal num = Convert.ToDecimal(val);
        if (num > 0)
        {
          return true;
        }
      }
      catch
      {
      }
      return false;
    }

    #endregion
  }
}
