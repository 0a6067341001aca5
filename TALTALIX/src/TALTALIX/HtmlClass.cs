/*
 * Writes a fixed stylesheet (body, links, and the menu, soc and contact boxes) to the given path,
 * returning 0 on success or 2 on failure instead of throwing.
 */
using System.IO;
namespace TALTALIX
  {
  public static class HtmlClass
    {

    public static int CreateCss(string Name)
      {
      int Code=1;
      try
        {
        // Passing false for append replaces any existing file, and the text is written as UTF-8.
        StreamWriter Setting = new StreamWriter(Name,false,System.Text.Encoding.UTF8);
        Setting.WriteLine("body{padding:10px 10px;font-family:arial, sans-serif;font-size: 2.0rem;background-color:#eff;}");   
        Setting.WriteLine("a{text-decoration:none;}");
        // The .menu and .soc rules each span three WriteLine calls and close on the third.
        Setting.WriteLine(".menu{padding:2rem  2rem;margin:2rem  2rem;float: left;border: 1px solid #FF0000;background-color: #C0FFC0;");
        Setting.WriteLine("border: 1px solid gray;border-radius: 1rem;-moz-box-shadow:0px 0px 10px 7px #777777;");
        Setting.WriteLine("-webkit-box-shadow:0px 0px 10px 7px #777777;box-shadow:0px 0px 10px 7px #777777;font-size: 4.0rem; }");
        Setting.WriteLine(".soc{padding:2rem  2rem;margin:2rem  2rem;float: left;border: 1px solid #FF0000;background-color: #C0C0FF;");
        Setting.WriteLine("border: 1px solid gray;border-radius: 1rem;-moz-box-shadow:0px 0px 10px 7px #777777;");
        Setting.WriteLine("-webkit-box-shadow:0px 0px 10px 7px #777777;box-shadow:0px 0px 10px 7px #777777;font-size: 3.0rem; }");
        Setting.WriteLine(".contact{   clear: both;   margin:30px;   font-size: 1.8rem; }");
        Setting.Close();
        // This is reached only after every write and the close succeed; any exception in the try,
        // such as a bad path, gives 2 instead.
        Code=0;
        }
      catch
        {
        Code=2;
        }
      return Code;
      }
    }
  }
