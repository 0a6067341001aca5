/*
 * Groups the WinForms controls and settings of one field; a new instance starts with an empty name
 * and value and with type "TEXT".
 */
using System;
using System.Windows.Forms;

namespace SODA
{
  public class CSoDaField
  {
    public Label label1;
    public TextBox textBox1;
    public DateTimePicker dateTimePicker1;
    public string Name;           //database name
    public string Val;            //actual value
    public bool ConditionDate;  // right to change date
    public int Num;
    public int MAX_Y;
    public string Type;
    public string childRefresh;
    public CSoDaField()
    {
      Name = "";
      Val = "";
      Type = "TEXT";
    }
  }

}
