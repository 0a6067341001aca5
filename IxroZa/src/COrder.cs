using System;

namespace IxroZa
{
    // Commande fournisseur (t_commandes)
    public class COrder
    {
        public static string CREATION = "Création";
        public static string LANCEE = "Lancée";
        public static string SOLDEE = "Soldée";

        public int id = 0;
        public string code = "", statut = "", fournisseur = "", client = "", affaire = "", comment = "";
        public string[] custom = new string[] { "", "", "" };
        public DateTime creation = DateTime.Now, lancement = DateTime.Now, livraison = DateTime.Now, cloture = DateTime.Now;

        public COrder()
        {
        }

        public COrder(COrder o)
        {
            id = o.id; code = o.code; statut = o.statut; fournisseur = o.fournisseur; client = o.client; affaire = o.affaire; comment = o.comment;
            custom = (string[])o.custom.Clone();
            creation = o.creation; lancement = o.lancement; livraison = o.livraison; cloture = o.cloture;
        }
    }
}
