using System;

namespace IxroZa
{
    // Location en cours (t_locations)
    public class CRental
    {
        public const string SOLDEE = "Soldée";

        public int id = 0;
        public string reference = "", client = "", statut = "";
        public decimal quantite = 0, tarif = 0;
        public DateTime debut = DateTime.Now;
        public DateTime fin = DateTime.Now;

        // Arrête la période facturée à maintenant (durée = fin - debut) au tarif Price, Qty encore louées
        public void UpdateRentalBill(decimal Price, decimal Qty)
        {
            if (Qty <= 0) return;
            tarif = Price;
            fin = DateTime.Now;
        }
    }
}
