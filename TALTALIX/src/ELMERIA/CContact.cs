using TelneRo;

namespace ELMERIA
{
    /// <summary>
    /// One contact of t_contacts (same fields as OBDERO.CContact). Text line:
    /// id_societe;nom;prenom;poste;mail;tel1;tel2;listes
    /// </summary>
    public class CContact
    {
        public int id;
        public string nom = "";
        public string prenom = "";
        public string poste = "";
        public string mail = "";
        public string tel1 = "";
        public string tel2 = "";
        public string listes = "";
        public int id_societe;

        /**********************************************************************/
        public string ToText()
        {
            string[] f = { nom, prenom, poste, mail, tel1, tel2, listes };
            string Line = id_societe.ToString();
            foreach (string s in f)
                Line += ";" + (s ?? "").Replace(';', ',');
            return Line;
        }

        /**********************************************************************/
        /// <summary>
        /// Reads a ToText line for the company CompanyId (the id the company got when imported).
        /// </summary>
        public static CContact FromText2(string Line, int CompanyId)
        {
            string[] Res = Line.Split(';');
            CContact Cont = new CContact();
            Cont.ReadFields(Res, 1);
            Cont.id_societe = CompanyId;
            return Cont;
        }

        /**********************************************************************/
        /// <summary>
        /// Fills nom..listes from Res[j] on; returns the next index.
        /// </summary>
        internal int ReadFields(string[] Res, int j)
        {
            nom = CCompany.GetString(Res, j++);
            prenom = CCompany.GetString(Res, j++);
            poste = CCompany.GetString(Res, j++);
            mail = CCompany.GetString(Res, j++);
            tel1 = CCompany.GetString(Res, j++);
            tel2 = CCompany.GetString(Res, j++);
            listes = CCompany.GetString(Res, j++);
            return j;
        }

        /**********************************************************************/
        /// <summary>
        /// Reads a line of the contacts CSV (ToText format, the company id taken from the line).
        /// A header line (first field not a number) gives null.
        /// </summary>
        public static CContact FromText(string Line, int Index)
        {
            string[] Res = Line.Split(';');
            if (!Tools.IsNum(CCompany.GetString(Res, 0)))
                return null;
            return FromText2(Line, Tools.ConvToInt(Res[0]));
        }
    }
}
