/*
 * Holds one shipment record: a name, an optional sub-stock string, an id and a date that defaults
 * to the current time.
 */
using System;
using System.Windows.Forms;
using TelneRo;


namespace IxroZa
{
  public class CExpedition
  {
    public string name = null;
    public string sstock;
    public int id = 0;
    public DateTime jour = default(DateTime);

    public CExpedition(DateTime dt, string lib, string sst = "")
    {
      jour = dt;
      name = lib;
      sstock = sst;
    }

    public CExpedition()
    {
      jour = DateTime.Now;
      name = "";
    }
  }
}
