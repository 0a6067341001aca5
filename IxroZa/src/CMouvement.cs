using System;

namespace IxroZa
{
    // Ligne de panier (t_mouvements)
    public class CMouvement
    {
        public int id = 0;
        public int id_cart = 0;
        public CBac bac = new CBac();
        public DateTime jour = DateTime.Now;
        public string place = "";
        public decimal price = 0;

        public void Set(string Reference, decimal Qty, DateTime Jour, int CartId, string Place)
        {
            bac.reference = Reference;
            bac.quantite = Qty;
            bac.initialQty = Qty;
            jour = Jour;
            id_cart = CartId;
            place = Place;
        }
    }
}
