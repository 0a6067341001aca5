using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// The GSM.ini of this machine (the first folder above the tests that holds one) and the
    /// base its [DIVERS] CONNECTION names, as the tests of the pages and dialogs open them.
    /// </summary>
    static class LocalBase
    {
        public static string Ini()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "GSM.ini"))) dir = Path.GetDirectoryName(dir);
            Assert.NotNull(dir);
            return Path.Combine(dir, "GSM.ini");
        }

        public static void Open(LibSQL DB)
        {
            Assert.Equal(0, CConfig.Open(Ini()));
            CConfig.Nogo = false;
            DB.SetConnexionString(CConfig.GetValue("DIVERS", "CONNECTION"));
            Assert.Equal(0, DB.Open());
        }

        // A module page shown by a window: its Load runs as in the main window's content panel.
        public static T Show<T>(Form Window, T Page) where T : Control
        {
            Page.Dock = DockStyle.Fill;
            Window.Size = new System.Drawing.Size(1400, 900);
            Window.Controls.Add(Page);
            Window.Show();
            Application.DoEvents();
            return Page;
        }
    }
}
