using System;
using System.IO;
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
    }
}
