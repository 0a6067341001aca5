/*
 * Carries one contact's names, phones, mail, lists and count as strings, plus an optional model
 * and sector. The constructor casts each object argument to string, so a non-string value throws
 * InvalidCastException; a null model becomes "" and a null sector becomes "0".
 */
using TelneRo;
using System.Data.OleDb;

namespace ELMERIA
{
	public class CDocData
	{
		public string Nom;
		public string Prenom;
		public string Tel1;
		public string Tel2;
		public string Mail;
		public string Listes;
		public string Nombre;
		public string Model;
		public string Secteur;

        public TelneRo.CCustom Custom;

        public CDocData(object N, object P, object T1, object T2, object M,object L,object N1,object Mod=null,object Sect=null)
		{
			Nom = (string)N;
			Prenom = (string)P;
			Tel1 = (string)T1;
			Tel2 = (string)T2;
			Listes = (string)L;
			Mail = (string)M;
			Listes = (string)L;
            Nombre = (string)N1;
            if(Mod==null)
            {
                Model = "";
            }
            else
            {
                Model =(string)Mod;
            }
            if(Sect==null)
            {
                Secteur = "0";
            }
            else
            {
                Secteur = (string)Sect;
            }

        }
      

	}
}
