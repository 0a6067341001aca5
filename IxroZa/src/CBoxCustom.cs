using System;
using System.Net.Http;

using Newtonsoft.Json;

using System.Data.SqlClient;



using System.Net.Http.Headers;


namespace IxroZa
{
    public class CBoxCustom
    {
        public int id; // id de la boite
        public string salle;// le nom de la salle
        public string allee;// le nom de l'allee
        public string niveau;// le nom du niveau
        public int p80;
        public int p100;

        public string type;

        public CBoxCustom()
        {
            salle = ""; allee = ""; niveau = "";p80 = 0; p100 = 0;type = "";            
        }
        public string GetCustomPlace()
        {
            string ret = "";
            
            ret = "Salle : "+ salle + "\r\n";
            ret += "Allée : " + allee + "\r\n";
            ret += "Niveau : " + niveau + "\r\n";
            ret += "Type : " + type + "\r\n";

            
            return ret;
        }

    }
}
