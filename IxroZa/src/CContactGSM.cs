using System;

namespace IxroZa
{
    // Un contact (t_clients, t_fournisseurs, t_affaires, t_techs, t_machines, t_jobs)
    public class CContactGSM
    {
        public static string ErrorMsg = "";

        public int Id = 0;
        public string Societe, Sigle, Web, Adresse, Code, Ville, Pays, Nom, Prenom, Poste, Tel1, Tel2, Fax, Mail;
        public DateTime Date1 = DateTime.Now;
        public DateTime Date2 = DateTime.Now;

        public CContactGSM()
        {
            Init();
        }

        public void Init()
        {
            Societe = Sigle = Web = Adresse = Code = Ville = Pays = Nom = Prenom = Poste = Tel1 = Tel2 = Fax = Mail = "";
        }

        public static string ExpectedImport()
        {
            return "SOCIETE;SIGLE;WEB;ADRESSE;CODE;VILLE;PAYS;NOM;PRENOM;POSTE;TEL1;TEL2;MAIL;FAX";
        }

        // Une ligne d'import dans l'ordre d'ExpectedImport (précédée d'un ID ignoré si FirstIdCol)
        public static CContactGSM FromText(string Line, int Num, char Sep, bool FirstIdCol)
        {
            string[] tok = Line.Split(Sep);
            int z = FirstIdCol ? 1 : 0;
            if (tok.Length <= z || tok[z].Trim() == "")
            {
                ErrorMsg = "Format incorrect ligne " + Num + "\r\n" + Line;
                return null;
            }
            CContactGSM c = new CContactGSM();
            string[] v = new string[14];
            for (int i = 0; i < 14; i++)
                v[i] = (z + i < tok.Length) ? tok[z + i].Trim() : "";
            c.Societe = v[0]; c.Sigle = v[1]; c.Web = v[2]; c.Adresse = v[3]; c.Code = v[4]; c.Ville = v[5]; c.Pays = v[6];
            c.Nom = v[7]; c.Prenom = v[8]; c.Poste = v[9]; c.Tel1 = v[10]; c.Tel2 = v[11]; c.Mail = v[12]; c.Fax = v[13];
            return c;
        }
    }
}
