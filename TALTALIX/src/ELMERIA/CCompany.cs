using System;
using System.IO;
using System.Xml.Serialization;
using TelneRo;

namespace ELMERIA
{
    /// <summary>
    /// One company of t_societes. Text lines are ';' separated:
    /// id;[groupe;]nom;website;activite;ca;effectif;status;dernierRV;prochainRV;adresse;cp;ville;pays;documents;latitude;longitude
    /// </summary>
    public class CCompany
    {
        public int id;
        public string Groupe = "";
        public string Nom = "";
        public string Website = "";
        public string activite = "";
        public string ca = "";
        public string effectif = "";
        public string status = "";
        public DateTime dernierRV = DateTime.Now;
        public DateTime prochainRV = DateTime.Now;
        public string adresse = "";
        public string cp = "";
        public string ville = "";
        public string pays = "";
        public string documents = "";
        public string latitude = "";
        public string longitude = "";

        /**********************************************************************/
        /// <summary>
        /// Field j of a split line, trimmed; "" when the line is shorter.
        /// </summary>
        public static string GetString(string[] Res, int j)
        {
            if (Res == null || j >= Res.Length)
                return "";
            return Res[j].Trim();
        }

        /**********************************************************************/
        /// <summary>
        /// Null texts become "" before the SQL requests are built (they cut and escape each text).
        /// </summary>
        public void ToStringSQL()
        {
            Groupe = Groupe ?? "";
            Nom = Nom ?? "";
            Website = Website ?? "";
            activite = activite ?? "";
            ca = ca ?? "";
            effectif = effectif ?? "";
            status = status ?? "";
            adresse = adresse ?? "";
            cp = cp ?? "";
            ville = ville ?? "";
            pays = pays ?? "";
            documents = documents ?? "";
            latitude = latitude ?? "";
            longitude = longitude ?? "";
        }

        /**********************************************************************/
        /// <summary>
        /// One line (no ';' inside a field: they become ','), with the groupe column when Groupe is true.
        /// </summary>
        public string ToText(bool Groupe)
        {
            string[] f = { Nom, Website, activite, ca, effectif, status, dernierRV.ToString("dd/MM/yyyy"), prochainRV.ToString("dd/MM/yyyy"), adresse, cp, ville, pays, documents, latitude, longitude };
            string Line = id.ToString() + ";";
            if (Groupe)
                Line += (this.Groupe ?? "").Replace(';', ',') + ";";
            foreach (string s in f)
                Line += (s ?? "").Replace(';', ',') + ";";
            return Line.TrimEnd(';');
        }

        /**********************************************************************/
        /// <summary>
        /// Fills the fields from Res[j] on (the ToText order after the id); returns the next index.
        /// </summary>
        internal int ReadFields(string[] Res, int j, bool Groupe)
        {
            if (Groupe)
                this.Groupe = GetString(Res, j++);
            Nom = GetString(Res, j++);
            Website = GetString(Res, j++);
            activite = GetString(Res, j++);
            ca = GetString(Res, j++);
            effectif = GetString(Res, j++);
            status = GetString(Res, j++);
            SafeCopy.DateTime(ref dernierRV, GetString(Res, j++));
            SafeCopy.DateTime(ref prochainRV, GetString(Res, j++));
            adresse = GetString(Res, j++);
            cp = GetString(Res, j++);
            ville = GetString(Res, j++);
            pays = GetString(Res, j++);
            documents = GetString(Res, j++);
            latitude = GetString(Res, j++);
            longitude = GetString(Res, j++);
            return j;
        }

        /**********************************************************************/
        /// <summary>
        /// Reads a line written by ToText (CSV 2023 format). The id is the one of the file.
        /// </summary>
        public static CCompany FromText(string Line, bool Groupe)
        {
            string[] Res = Line.Split(';');
            CCompany Comp = new CCompany();
            Comp.ReadFields(Res, 1, Groupe);
            Comp.id = Tools.ConvToInt(Res[0]);
            return Comp;
        }

        /**********************************************************************/
        /// <summary>
        /// Reads a company line of the companies CSV, as the t_societes export writes it: the ToText
        /// fields (groupe when CConfigTALTALIX.Groupe), Opened, then an optional action text
        /// ("§§" = line break). A header line (first field not a number) gives null. The importer
        /// gives the action the id of the company once created.
        /// </summary>
        public static CCompany FromText(string Line, int Index, ref CAction Action)
        {
            string[] Res = Line.Split(';');
            if (!Tools.IsNum(GetString(Res, 0)))
                return null;
            bool Groupe = TaltalixLib.CConfigTALTALIX.Groupe;
            CCompany Comp = new CCompany();
            int j = Comp.ReadFields(Res, 1, Groupe);
            Action.texte = GetString(Res, j + 1).Replace("§§", "\r\n");
            return Comp;
        }

        /**********************************************************************/
        /// <summary>
        /// A company saved as XML (XmlSerializer of this class).
        /// </summary>
        public CCompany Deserialize(string Xml)
        {
            XmlSerializer xs = new XmlSerializer(typeof(CCompany));
            using (StringReader sr = new StringReader(Xml))
                return (CCompany)xs.Deserialize(sr);
        }
    }
}
