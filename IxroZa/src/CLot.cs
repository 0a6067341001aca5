using System;

namespace IxroZa
{
    // Lot ou numéro de série (ligne de t_lots)
    public class CLot
    {
        public int Id = 0;
        public int Prod_Id = 0;
        public string Reference = "";
        public string Nom = "";
        public decimal Qty = 0;
        public DateTime Dlc = DateTime.Now;

        public string ToStringQty()
        {
            return Nom + " (" + Qty + ")";
        }
    }
}
