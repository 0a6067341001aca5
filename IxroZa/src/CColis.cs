using System.Collections.Generic;

namespace IxroZa
{
    // Ligne de commande (t_colis), champs en plus dans t_colis_custom_fields
    public class CColis
    {
        public int id = 0;
        public int operation = 0;
        public string reference = "";
        public decimal quantite = 0, prix = 0, reel = 0;
        public Dictionary<string, string> customInfos = new Dictionary<string, string>();
    }
}
