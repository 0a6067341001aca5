using System;

namespace IxroZa
{
    // Quantité d'une référence à un emplacement (ligne de t_places)
    public class CBox
    {
        public int id = 0;
        public string reference = "";
        public string emplacement = "";
        public decimal quantite = 0;
        public string reserve = "";
        public DateTime _date = DateTime.Now;

        public string ToMyString()
        {
            return emplacement + " " + reference + " (" + quantite + ")";
        }
    }
}
