using System;

namespace IxroZa
{
    // Panier (t_paniers)
    public class CPanier
    {
        public const string TODO = "A faire";
        public const string FINISHED = "Terminé";

        public int id = 0;
        public string name = "", sstock = "", status = "", client = "", affaire = "", comment = "", user = "";
        public DateTime jour = DateTime.Now;
    }
}
