/*
 * Loads label-printing settings from a configuration file into public static fields through one
 * shared session, and offers character tests for barcode content. CConfBC.Open must run first:
 * until it succeeds, the fields keep their initializer values, and other code reads them directly
 * afterwards. Open reads the "Etiquette" section for the print area, label grid, barcode flags,
 * offsets, the five text slots, size, zoom, rotation and printer. It then reads "ETIQUETTE" for
 * default quantity, title and reference, and "OPTION" for the series, family and serial-number
 * flags. ToolsBarcode holds three independent per-character predicates.
 */
using System.Data;
using System.Windows.Forms;
using TelneRo;

namespace SODA
{
    public static class CConfBC
    {
        /// <summary>
        /// Single session instance shared by Open and GetIntValue, so every read comes from
        /// whatever file was last passed to Open3 on it.
        /// </summary>
        private static CSession m_Session = new CSession();

        public static string m_ErrorMsg = "";
        public static int m_AreaX = 0;
        public static int m_AreaY = 0;
        public static int m_Format = 0;
        public static string m_Printer = "";
        public static string m_DefaultQuantity = "1";
        public static string m_DefaultTitle = "";
        public static bool m_AutoEAN = false;
        public static string m_StartRef = "";

        public static int m_Largeur = 0;
        public static int m_Hauteur = 0;

        public static int m_Zoom = 0;
        public static int m_Rotation = 0;

        public static int m_PrinterAuto = 0;

        public static int m_OffsetX = 0;
        public static int m_OffsetY = 0;

        public static int X1, Y1; public static string F1; public static int L1;
        public static int X2, Y2; public static string F2; public static int L2;
        public static int X3, Y3; public static string F3; public static int L3;
        public static int X4, Y4; public static string F4; public static int L4;
        public static int X5, Y5; public static string F5; public static int L5;

        public static int m_Code39 = 0;
        public static int m_Code128 = 0;
        public static int m_Code2D = 0;
        public static int m_CodeEAN = 0;


        public static int m_X_STEP = 0;
        public static int m_Y_STEP = 0;
        public static int m_NX = 0;
        public static int m_NY = 0;

        // Nombre d'étiquettes à chaque saisie : pour un startup individuel, pour une taille, pour toutes les tailles
        public static bool m_UseFamily;
        // Avec ou sans gestion de numéros de série.
        public static bool m_UseSerialNumbers;
        public static int m_Serie;


        /// <summary>
        /// Returns 0 after loading every field, or Open3's non-zero code unchanged; on that early
        /// return no field is assigned, so values from any earlier successful call stay in place.
        /// </summary>
        public static int Open(string FileName)
        {
            int iRet = m_Session.Open3(FileName);
            if (iRet != 0)
                return iRet;

            m_AutoEAN = m_Session.GetBoolValue("Etiquette", "AutoEAN", 0);

            // Uses the class's own GetIntValue wrapper, which forwards to the same session as the
            // direct calls around it.
            m_AreaX = GetIntValue("Etiquette", "AREA_X", 1000);
            m_AreaY = GetIntValue("Etiquette", "AREA_Y", 600);
            m_X_STEP = m_Session.GetIntValue("Etiquette", "PAS_HORIZONTAL", 0);
            m_Y_STEP = m_Session.GetIntValue("Etiquette", "PAS_VERTICAL", 0);
            m_NX = m_Session.GetIntValue("Etiquette", "NB_HORIZONTAL", 1);
            m_NY = m_Session.GetIntValue("Etiquette", "NB_VERTICAL", 1);


            m_Code128 = m_Session.GetIntValue("Etiquette", "Code128", 0);
            m_Code39 = m_Session.GetIntValue("Etiquette", "Code39", 0);
            m_Code2D = m_Session.GetIntValue("Etiquette", "Code2D", 0);
            m_CodeEAN = m_Session.GetIntValue("Etiquette", "CodeEAN", 0);

            m_PrinterAuto = m_Session.GetIntValue("Etiquette", "Auto", 0);

            // Offsets must be read before the five slots below, because each X and Y adds them:
            // with OffsetX 5 and X2 12, X2 becomes 17. The F and L values get no offset.
            m_OffsetX = m_Session.GetIntValue("Etiquette", "OffsetX", 0);
            m_OffsetY = m_Session.GetIntValue("Etiquette", "OffsetY", 0);

            // Each of the five slots shares one suffix digit across its X, Y, F and L keys; F is
            // kept as a string and L as an int.
            X1 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X1", 0);
            Y1 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y1", 0);
            F1 = m_Session.GetValue("Etiquette", "F1", "7");
            L1 = m_Session.GetIntValue("Etiquette", "L1", 10);

            X2 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X2", 0);
            Y2 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y2", 30);
            F2 = m_Session.GetValue("Etiquette", "F2", "8B");
            L2 = m_Session.GetIntValue("Etiquette", "L2", 10);

            X3 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X3", 0);
            Y3 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y3", 60);
            F3 = m_Session.GetValue("Etiquette", "F3", "9");
            L3 = m_Session.GetIntValue("Etiquette", "L3", 25);

            X4 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X4", 0);
            Y4 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y4", 100);
            F4 = m_Session.GetValue("Etiquette", "F4", "10B");
            L4 = m_Session.GetIntValue("Etiquette", "L4", 25);

            X5 = m_OffsetX + m_Session.GetIntValue("Etiquette", "X5", 0);
            Y5 = m_OffsetY + m_Session.GetIntValue("Etiquette", "Y5", 0);
            F5 = m_Session.GetValue("Etiquette", "F5", "11");
            L5 = m_Session.GetIntValue("Etiquette", "L5", 25);

            m_Hauteur = m_Session.GetIntValue("Etiquette", "Hauteur", 20);
            m_Largeur = m_Session.GetIntValue("Etiquette", "Largeur", 80);
            m_Zoom = m_Session.GetIntValue("Etiquette", "Zoom", 0);
            m_Rotation = m_Session.GetIntValue("Etiquette", "Rotation", 0);

            // The printer name is read with no third argument, unlike the other string keys.
            m_Printer = m_Session.GetValue("Etiquette", "Imprimante");

            // These three keys are read from "ETIQUETTE" written in capitals, unlike the
            // "Etiquette" keys above.
            m_DefaultQuantity = m_Session.GetValue("ETIQUETTE", "Nombre", "1");
            m_DefaultTitle = m_Session.GetValue("ETIQUETTE", "Titre");
            m_StartRef = m_Session.GetValue("ETIQUETTE", "Reference");

            // Serie must be read before the SHOES check so the check can override it: any non-zero
            // SHOES sets m_Serie to 1 whatever Serie held, so Serie 0 with SHOES 2 gives 1.
            m_Serie = m_Session.GetIntValue("OPTION", "Serie", 0);
            m_UseFamily = m_Session.GetBoolValue("OPTION", "FAMILLE", 1);
            if (m_Session.GetIntValue("OPTION", "SHOES", 0) != 0)
            {
                m_Serie = 1;
            }

            m_UseSerialNumbers = m_Session.GetBoolValue("OPTION", "NUMERO_SERIE", 0);

            return 0;
        }
        /// <summary>
        /// Forwards section, key and ss unchanged to the shared session, so it reads from the file
        /// most recently opened through Open.
        /// </summary>
        public static int GetIntValue(string s, string k, int ss = 0) { return m_Session.GetIntValue(s, k, ss); }
    }

    public static class ToolsBarcode
    {
        /// <summary>
        /// Returns true only for space, '-', '$', '%', '.', '/' and '+'; letters and digits return
        /// false here and are tested by CarNum and CarAlpha instead.
        /// </summary>
        public static bool CarOK(char car)
        {
            switch (car)
            {
                case ' ': return true;
                case '-': return true;
                case '$': return true;
                case '%': return true;
                case '.': return true;
                case '/': return true;
                case '+': return true;
            }

            return false;
        }
        /// <summary>
        /// Two range comparisons accept only the ASCII digits '0' to '9'.
        /// </summary>
        public static bool CarNum(char car)
        {
            if (car < '0')
                return false;

            if (car > '9')
                return false;

            return true;
        }
        /// <summary>
        /// Accepts only uppercase 'A' to 'Z'; a lowercase letter such as 'a' sorts above 'Z' and
        /// returns false.
        /// </summary>
        public static bool CarAlpha(char car)
        {
            if (car < 'A')
                return false;

            if (car > 'Z')
                return false;

            return true;
        }
    }
}
