using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace TaltalixLib
{
    /// <summary>
    /// Settings of the TALTALIX module, read from GSM.ini (section [TALTALIX], colours from
    /// [APPARENCE]) the way TelneRo.CConfig reads its own. Loaded on first use from .\GSM.ini.
    /// </summary>
    public static class CConfigTALTALIX
    {
        #region ENUMS
        public enum Custom
        {
            NONE = 0,
            SELTARIX,
            BELVERA,
            PRIRORIO,
            SYDEREN,
            HOPITAL,
            UNIVERSEL,
        }
        #endregion

        #region SETTINGS
        public static CSession m_Session = new CSession();
        public static Custom Customized = Custom.NONE;
        public static bool Groupe = false;
        public static bool WorkFlow = false;
        public static int Agenda = 0;
        public static int PDF = 0;
        public static int Postal = 0;
        public static int Print = 0;
        public static string Country = "FRANCE";
        public static string DocumentsFolder = "";
        public static string ExcelViewer = null;
        public static string GoogleMap = "https://www.google.fr/maps/search/";
        public static string GoogleMapUrl = null;
        public static string GoogleMapUsr = null;
        public static string GoogleMapPass = null;
        public static string GoogleSearch = "https://www.google.fr";
        public static string WebRequest = null;
        public static string ProductsBase = null;
        public static string ProductsTable = null;
        public static Color DesignColorWindow = Color.FromArgb(unchecked((int)0xFFB4B4FF));
        public static Color DesignColorButton = Color.FromArgb(unchecked((int)0xFF8C8CD7));
        #endregion

        static CConfigTALTALIX()
        {
            Open(@".\GSM.ini");
        }

        /// <summary>
        /// Reads the settings from FileName; returns the CSession error (0 = read).
        /// </summary>
        public static int Open(string FileName)
        {
            int res = m_Session.Open(FileName);
            if (res != 0)
                return res;
            const string S = "TALTALIX";
            string cust = GetValue(S, "CUSTOM", "NONE");
            Custom c;
            if (Enum.TryParse(cust, true, out c))
                Customized = c;
            Groupe = GetBoolValue(S, "GROUPE", 0);
            WorkFlow = GetBoolValue(S, "WORKFLOW", 0);
            Agenda = GetIntValue(S, "AGENDA", 0);
            PDF = GetIntValue(S, "PDF", 0);
            Postal = GetIntValue(S, "POSTAL", 0);
            Print = GetIntValue(S, "PRINT", 0);
            Country = GetValue(S, "COUNTRY", Country);
            DocumentsFolder = GetValue(S, "DOCUMENTS", DocumentsFolder);
            ExcelViewer = GetValue(S, "EXCELVIEWER", ExcelViewer);
            GoogleMap = GetValue(S, "GOOGLEMAP", GoogleMap);
            GoogleMapUrl = GetValue(S, "GOOGLEMAP_URL", GoogleMapUrl);
            GoogleMapUsr = GetValue(S, "GOOGLEMAP_USR", GoogleMapUsr);
            GoogleMapPass = GetValue(S, "GOOGLEMAP_PASS", GoogleMapPass);
            GoogleSearch = GetValue(S, "GOOGLESEARCH", GoogleSearch);
            WebRequest = GetValue(S, "WEBREQUEST", WebRequest);
            ProductsBase = GetValue(S, "PRODUCTSBASE", ProductsBase);
            ProductsTable = GetValue(S, "PRODUCTSTABLE", ProductsTable);
            try
            {
                DesignColorWindow = FendatraDesign.GetColorFromString(GetValue("APPARENCE", "WINDOWS", "B4B4FF"));
                DesignColorButton = FendatraDesign.GetColorFromString(GetValue("APPARENCE", "BUTTONS", "8C8CD7"));
            }
            catch { }
            return 0;
        }

        public static string GetValue(string section, string val)
        {
            return m_Session.GetValue(section, val);
        }
        public static string GetValue(string section, string val, string def)
        {
            return m_Session.GetValue(section, val, def);
        }
        public static int GetIntValue(string section, string val, int def)
        {
            return m_Session.GetIntValue(section, val, def);
        }
        public static bool GetBoolValue(string section, string val, int def)
        {
            return m_Session.GetBoolValue(section, val, def);
        }

        public static void ChangeAppearance(Form MyForm)
        {
            FendatraDesign.ChangeAppearance(MyForm, DesignColorWindow, DesignColorButton, 0);
        }

        public static void ChangeAppearance(Control MyCtl)
        {
            FendatraDesign.ChangeAppearance2(MyCtl, DesignColorWindow, DesignColorButton, 0);
        }
    }
}
