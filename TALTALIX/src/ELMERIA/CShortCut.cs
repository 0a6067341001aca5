/*
 * Writes an Internet shortcut (.url) file to a fixed path that points at app as a file URL and
 * uses app as the icon, with backslashes turned into slashes; Create does nothing.
 */
using System;
using System.IO;
using System.Data.Sql;
using System.Windows;
using System.Windows.Forms;
using TelneRo;

namespace ELMERIA
{
    public class CShortCut
    {

        public void Create(string app, string destName)
        {
        }
        public static void XXCreate(string app,string destName)
        {
            StreamWriter writer = new StreamWriter(@"c:\FENDATRA\shortcut.url");
            writer.WriteLine("[InternetShortcut]");
            writer.WriteLine("URL=file:///" + app);
            writer.WriteLine("IconIndex=0");
            string icon = app.Replace('\\', '/');
            writer.WriteLine("IconFile=" + icon);
            writer.Close();

        }
    }
}
