using System;

namespace IxroZa
{
    // Ordre de fabrication (t_operations)
    public class COperation
    {
        public static string ENCOURS = "En cours";
        public static string LANCE = "Lancé";
        public static string SOLDE = "Soldé";

        public int id = 0;
        public int numero = 0;
        public string reference = "", statut = "", comment = "";
        public decimal quantite = 0, quantiteTotale = 0, quantiteTermine = 0;
        public DateTime creation = DateTime.Now, lancement = DateTime.Now, livraison = DateTime.Now, cloture = DateTime.Now;
    }
}
