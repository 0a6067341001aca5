using System.Drawing.Imaging;
using Fendatra;
using BarcodeLib;



namespace IxroZa
{
    /// <summary>
    /// Label layout and barcode options, held in static fields and filled by Open from the
    /// "Etiquette", "Data" and "OPTION" sections.
    /// </summary>
    public static class CConfBC
    {




        public static int m_Largeur = 0, m_Hauteur = 0;
        public static int m_PrinterAuto = 0;
        static Fendatra.CSession m_Session = new Fendatra.CSession();
        public static string m_ErrorMsg = "";
        public static string m_Printer = "";
        public static int m_OffsetX = 0, m_OffsetY = 0;
        public static string m_DefaultQuantity = "";
        public static string m_DefaultTitle = "";
        public static int X1, Y1, X2, Y2, X3, Y3, X4, Y4;
        public static int m_Code39 = 0, m_Code128 = 0, m_CodeEAN = 0;
        public static string m_EAN_Header = "37008395";
        public static bool m_AutoEAN = false;
        public static int m_X_STEP = 0, m_Y_STEP = 0;
        public static int m_NX = 0, m_NY = 0;
        public static string m_StartRef = "";
        public static int m_Zoom = 0;
        public static bool m_UseFamily = false;

        public static bool m_UseSerialNumbers = false;
        public static int m_Serie = 0;

        /// <summary>
        /// Returns the error from Open3 unchanged if the file cannot be opened, leaving every field
        /// as it was. Otherwise returns 0.
        /// </summary>
        public static int Open(string FileName)
        {
            int ret;

            ret = m_Session.Open3(FileName);
            if (ret != 0) return (ret);

            m_AutoEAN = m_Session.GetBoolValue("Etiquette", "AutoEAN", 0);
            m_X_STEP = m_Session.GetIntValue("Etiquette", "PAS_HORIZONTAL", 0);
            m_Y_STEP = m_Session.GetIntValue("Etiquette", "PAS_VERTICAL", 0);
            m_NX = m_Session.GetIntValue("Etiquette", "NB_HORIZONTAL", 1);
            m_NY = m_Session.GetIntValue("Etiquette", "NB_VERTICAL", 1);

            m_Code128 = m_Session.GetIntValue("Etiquette", "Code128", 0);
            m_Code39 = m_Session.GetIntValue("Etiquette", "Code39", 0);
            m_CodeEAN = m_Session.GetIntValue("Etiquette", "CodeEAN", 0);

            m_PrinterAuto = m_Session.GetIntValue("Etiquette", "Auto", 0);
            m_OffsetX = m_Session.GetIntValue("Etiquette", "OffsetX", 0);
            m_OffsetY = m_Session.GetIntValue("Etiquette", "OffsetY", 0);
            // Stored positions already include the offset, e.g. OffsetX=5 with X1=20 gives X1=25,
            // so callers must not add the offset again.
            X1 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X1", 0);
            Y1 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y1", 0);
            X2 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X2", 0);
            Y2 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y2", 0);
            X3 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X3", 0);
            Y3 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y3", 0);
            X4 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X4", 0);
            Y4 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y4", 0);
            m_Hauteur = m_Session.GetIntValue("Etiquette", "Hauteur", 0);
            m_Largeur = m_Session.GetIntValue("Etiquette", "Largeur", 0);
            m_Zoom = m_Session.GetIntValue("Etiquette", "Zoom", 0);

            m_Printer = m_Session.GetValue("Etiquette", "Imprimante");

            m_DefaultQuantity = m_Session.GetValue("Data", "Nombre");
            m_DefaultTitle = m_Session.GetValue("Data", "Titre");
            m_StartRef = m_Session.GetValue("Data", "Reference");
            m_Serie = m_Session.GetIntValue("OPTION", "Serie", (int)0);
            m_UseFamily = m_Session.GetBoolValue("OPTION", "FAMILLE", 1);
            // A non-zero SHOES value forces m_Serie to 1, whatever the Serie key says.
            if (m_Session.GetIntValue("OPTION", "SHOES", (int)0) != 0)
                m_Serie = 1;
            m_UseSerialNumbers = m_Session.GetBoolValue("OPTION", "NUMERO_SERIE", 0);

            // If the key is absent, the header falls back to the same value as the field
            // initialiser.
            m_EAN_Header = m_Session.GetValue("OPTION", "EAN", "37008395");
            return (0);
        }







        /// <summary>
        /// Checked in priority order: Code 39, then Code 128, then EAN. Returns an empty string if
        /// no barcode type is enabled.
        /// </summary>
        public static string GetLabelCode()
        {
            if (m_Code39 != 0) return ("Code 39");
            if (m_Code128 != 0) return ("Code 128");
            // CodeEAN picks a variant, 1 or 2. Any other non-zero value matches nothing.
            if (m_CodeEAN == 1) return ("Code EAN13 id");
            if (m_CodeEAN == 2) return ("Code EAN13 ref");

            return ("");
        }



    }

    public class CLabel
    {
        public string reference;
        public string designation;

        public CLabel(string r, string d)
        {
            reference = r;
            designation = d;
        }
    }


    public class CLab
    {

    }
    public class CLabel3 : CLab
    {
        public string line1;
        public string line2;
        public string line3;
        public CLabel3(string l1, string l2, string l3)
        {
            line1 = l1;
            line2 = l2;
            line3 = l3;
        }
    }

    public class CLabel4 : CLab
    {
        public string line1;
        public string line2;
        public string line3;
        public string line4;
        public CLabel4(string l1, string l2, string l3, string l4)
        {
            line1 = l1;
            line2 = l2;
            line3 = l3;
            line4 = l4;
        }
    }
}
