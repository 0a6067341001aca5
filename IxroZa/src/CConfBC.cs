/*
 * Holds label layout and barcode settings in static fields of CConfBC, which are loaded through a
 * CSession opened on a settings file and written back through the same session. Open must run
 * before the fields reflect the file; until then they keep their initializers. SetValue changes
 * only the session, and Save then writes it. CLabel, CLabel3 and CLabel4 carry the text lines of
 * one label, CLab gives the last two a common type, and CBarCode2 names a Code 128 layout value.
 */
using System.Drawing.Imaging;
using TelneRo;



namespace FenviRia
{
    /// <summary>
    /// Label layout and barcode options, held in static fields and filled by Open from the label
    /// section ("Etiquette" by default) and "OPTION"; SetValue and Save write them back.
    /// </summary>
    public static class CConfBC
    {




        public static int m_Largeur = 0, m_Hauteur = 0;
        public static int m_PrinterAuto = 0;
        static CSession m_Session = new CSession();
        public static string m_ErrorMsg = "";
        public static string m_Printer = "";
        public static int m_OffsetX = 0, m_OffsetY = 0;
        public static string m_DefaultQuantity = "";
        public static string m_DefaultTitle = "";
        /// <summary>
        /// Six X/Y pairs, shifted by m_OffsetX and m_OffsetY when Open runs with Offset true; W5
        /// and H5 are taken as stored and are never shifted.
        /// </summary>
        public static int X1, Y1, X2, Y2, X3, Y3, X4, Y4, X5, Y5, X6, Y6, W5, H5;
        /// <summary>
        /// These initial values match the ones Open passes along with each key, e.g. F2 "8B" and L3
        /// 25.
        /// </summary>
        public static string F1 = "7", F2 = "8B", F3 = "9", F4 = "10B", F5 = "11", F6 = "11";
        public static int L1 = 10, L2 = 10, L3 = 25, L4 = 25, L5 = 25, L6 = 25;
        /// <summary>
        /// GetLabelCode checks m_Code39 first, then m_Code128, then m_CodeEAN equal to 1 or 2.
        /// </summary>
        public static int m_Code39 = 0, m_Code128 = 0, m_CodeEAN = 0, m_Code2D = 0;
        public static int m_AreaX = 1000, m_AreaY = 600, m_Format = 0, m_Rotation = 0, m_PrintRecep = 0;
        /// <summary>
        /// Read from the "EAN" key of the OPTION section, not from the label section.
        /// </summary>
        public static string m_EAN_Header = "37008395";
        public static bool m_AutoEAN = false;
        public static int m_X_STEP = 0, m_Y_STEP = 0;
        public static int m_NX = 0, m_NY = 0;
        public static string m_StartRef = "";
        public static int m_Zoom = 0;
        public static bool m_UseFamily = false;

        /// <summary>
        /// m_Serie is read from the OPTION key "Serie", but it is forced to 1 whenever the OPTION
        /// key "SHOES" is nonzero.
        /// </summary>
        public static bool m_UseSerialNumbers = false;
        public static int m_Serie = 0;

        /// <summary>
        /// Returns the error from Open3 unchanged if the file cannot be opened, leaving every field
        /// as it was. Otherwise returns 0. Offset false: X1..Y6 are the file's values and the
        /// offsets are left to the caller.
        /// </summary>
        public static int Open(string FileName, string Section = "Etiquette", bool Offset = true)
        {
            int ret;

            ret = m_Session.Open3(FileName);
            if (ret != 0) return (ret);
            // Off is 0 or 1, so it multiplies the offsets into or out of the positions below.
            int Off = Offset ? 1 : 0;

            m_AutoEAN = m_Session.GetBoolValue(Section, "AutoEAN", 0);
            m_X_STEP = m_Session.GetIntValue(Section, "PAS_HORIZONTAL", 0);
            m_Y_STEP = m_Session.GetIntValue(Section, "PAS_VERTICAL", 0);
            // NB_HORIZONTAL and NB_VERTICAL are read with 1, unlike the step keys beside them,
            // which are read with 0.
            m_NX = m_Session.GetIntValue(Section, "NB_HORIZONTAL", 1);
            m_NY = m_Session.GetIntValue(Section, "NB_VERTICAL", 1);

            m_Code128 = m_Session.GetIntValue(Section, "Code128", 0);
            m_Code39 = m_Session.GetIntValue(Section, "Code39", 0);
            m_Code2D = m_Session.GetIntValue(Section, "Code2D", 0);
            m_AreaX = m_Session.GetIntValue(Section, "AREA_X", 1000);
            m_AreaY = m_Session.GetIntValue(Section, "AREA_Y", 600);
            m_Format = m_Session.GetIntValue(Section, "Format", 0);
            m_Rotation = m_Session.GetIntValue(Section, "Rotation", 0);
            m_PrintRecep = m_Session.GetIntValue(Section, "PrintRecep", 0);
            m_CodeEAN = m_Session.GetIntValue(Section, "CodeEAN", 0);

            m_PrinterAuto = m_Session.GetIntValue(Section, "Auto", 0);
            m_OffsetX = m_Session.GetIntValue(Section, "OffsetX", 0);
            m_OffsetY = m_Session.GetIntValue(Section, "OffsetY", 0);
            // With Offset, stored positions already include the offset, e.g. OffsetX=5 with X1=20
            // gives X1=25, so callers must not add the offset again.
            X1 = Off * m_OffsetX + m_Session.GetIntValue(Section, "X1", 0);
            Y1 = Off * m_OffsetY + m_Session.GetIntValue(Section, "Y1", 0);
            X2 = Off * m_OffsetX + m_Session.GetIntValue(Section, "X2", 0);
            Y2 = Off * m_OffsetY + m_Session.GetIntValue(Section, "Y2", 0);
            X3 = Off * m_OffsetX + m_Session.GetIntValue(Section, "X3", 0);
            Y3 = Off * m_OffsetY + m_Session.GetIntValue(Section, "Y3", 0);
            X4 = Off * m_OffsetX + m_Session.GetIntValue(Section, "X4", 0);
            Y4 = Off * m_OffsetY + m_Session.GetIntValue(Section, "Y4", 0);
            X5 = Off * m_OffsetX + m_Session.GetIntValue(Section, "X5", 0);
            Y5 = Off * m_OffsetY + m_Session.GetIntValue(Section, "Y5", 0);
            X6 = Off * m_OffsetX + m_Session.GetIntValue(Section, "X6", 0);
            Y6 = Off * m_OffsetY + m_Session.GetIntValue(Section, "Y6", 0);
            // An offset moves X5 and Y5 but leaves W5 and H5 as stored.
            W5 = m_Session.GetIntValue(Section, "W5", 0);
            H5 = m_Session.GetIntValue(Section, "H5", 0);
            F1 = m_Session.GetValue(Section, "F1", "7"); L1 = m_Session.GetIntValue(Section, "L1", 10);
            F2 = m_Session.GetValue(Section, "F2", "8B"); L2 = m_Session.GetIntValue(Section, "L2", 10);
            F3 = m_Session.GetValue(Section, "F3", "9"); L3 = m_Session.GetIntValue(Section, "L3", 25);
            F4 = m_Session.GetValue(Section, "F4", "10B"); L4 = m_Session.GetIntValue(Section, "L4", 25);
            F5 = m_Session.GetValue(Section, "F5", "11"); L5 = m_Session.GetIntValue(Section, "L5", 25);
            F6 = m_Session.GetValue(Section, "F6", "11"); L6 = m_Session.GetIntValue(Section, "L6", 25);
            m_Hauteur = m_Session.GetIntValue(Section, "Hauteur", 0);
            m_Largeur = m_Session.GetIntValue(Section, "Largeur", 0);
            m_Zoom = m_Session.GetIntValue(Section, "Zoom", 0);

            m_Printer = m_Session.GetValue(Section, "Imprimante");

            m_DefaultQuantity = m_Session.GetValue(Section, "Nombre", "1");
            m_DefaultTitle = m_Session.GetValue(Section, "Titre");
            m_StartRef = m_Session.GetValue(Section, "Reference");
            // These keys come from the fixed "OPTION" section whatever Section is passed, so
            // opening another label section still refreshes them; e.g. Serie=3 with SHOES=2 leaves
            // m_Serie at 1.
            m_Serie = m_Session.GetIntValue("OPTION", "Serie", (int)0);
            m_UseFamily = m_Session.GetBoolValue("OPTION", "FAMILLE", 1);
            if (m_Session.GetIntValue("OPTION", "SHOES", (int)0) != 0)
                m_Serie = 1;
            m_UseSerialNumbers = m_Session.GetBoolValue("OPTION", "NUMERO_SERIE", 0);

            m_EAN_Header = m_Session.GetValue("OPTION", "EAN", "37008395");
            return (0);
        }







        /// <summary>
        /// Both overloads only pass the value to the session; the static fields are not touched.
        /// </summary>
        public static void SetValue(string Section, string Key, int Value) { m_Session.Set(Section, Key, Value); }
        public static void SetValue(string Section, string Key, string Value) { m_Session.Set(Section, Key, Value); }
        /// <summary>Writes the values set by SetValue into the file Open read.</summary>
        public static int Save() { return m_Session.Save(); }

        /// <summary>
        /// Returns a display name for the active barcode, and the first match wins, e.g. m_Code39=1
        /// with m_Code128=33 gives "Code 39". m_Code2D plays no part, and an m_CodeEAN other than 1
        /// or 2 with no other code set gives "".
        /// </summary>
        public static string GetLabelCode()
        {
            if (m_Code39 != 0) return ("Code 39");
            if (m_Code128 != 0) return ("Code 128");
            if (m_CodeEAN == 1) return ("Code EAN13 id");
            if (m_CodeEAN == 2) return ("Code EAN13 ref");

            return ("");
        }



    }

    /// <summary>
    /// One label's reference and designation text, stored as given.
    /// </summary>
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


    // Layout numbers of the Code 128 labels (CConfBC.m_Code128) that callers test by name.
    public static class CBarCode2
    {
        public static class TypeCode128
        {
            public const int TYV_33 = 33;
        }
    }

    /// <summary>
    /// Empty base so CLabel3 and CLabel4 can be handled through one type.
    /// </summary>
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
        /// <summary>
        /// line5 and line6 start empty, so the four-line constructor leaves them "" rather than
        /// null.
        /// </summary>
        public string line5 = "";
        public string line6 = "";
        // Number of copies to print (LibLabelFactory sets the product's quantity when asked for several).
        public int count = 1;
        public CLabel4(string l1, string l2, string l3, string l4)
        {
            line1 = l1;
            line2 = l2;
            line3 = l3;
            line4 = l4;
        }
        /// <summary>
        /// Chains to the four-line constructor, so all six lines are "".
        /// </summary>
        public CLabel4() : this("", "", "", "")
        {
        }
        /// <summary>
        /// Chains to the six-line constructor with an empty sixth line.
        /// </summary>
        public CLabel4(string l1, string l2, string l3, string l4, string l5) : this(l1, l2, l3, l4, l5, "")
        {
        }
        public CLabel4(string l1, string l2, string l3, string l4, string l5, string l6)
        {
            // Set assigns all six lines, so this constructor and Set2 share one path.
            Set(l1, l2, l3, l4, l5, l6);
        }
        public void Set(string l1, string l2, string l3, string l4, string l5, string l6)
        {
            line1 = l1;
            line2 = l2;
            line3 = l3;
            line4 = l4;
            line5 = l5;
            line6 = l6;
        }
        // Lines 1 to 6 from a list (SODA: one value per label line); missing lines are empty
        public void Set2(System.Collections.Generic.List<string> Lines)
        {
            // Entries beyond six are ignored: a list of two gives line1, line2 and four empty
            // lines, and a list of eight drops the last two.
            string[] l = new string[6];
            for (int i = 0; i < l.Length; i++) l[i] = i < Lines.Count ? Lines[i] : "";
            Set(l[0], l[1], l[2], l[3], l[4], l[5]);
        }
    }
}
