using System;

namespace IxroZa
{
    // Ligne du journal (t_journal)
    public class CLogbook
    {
        public int Id = 0;
        public int ID_prod = 0;
        public string Dates = "";
        public string Type = "", Reference = "", Ref2 = "", Ref3 = "", Ref4 = "", Ref5 = "", Ref6 = "", Ref7 = "", Ref8 = "", Ref9 = "";
        public string Designation = "", Famille = "", SousFamille = "", Fournisseur = "", Emplacement = "", Unit = "";
        public string Client = "", Project = "", Commentaire = "", SST = "", Lot = "", User = "", User1 = "";
        public string Destination1 = "", Destination2 = "", Destination3 = "", Destination4 = "", Destination5 = "", Destination6 = "";
        public double Mouvement, Quantite, PUA, PTA, Mini, PUV, PTV;
        public DateTime Facture = DateTime.Now;
        public DateTime ProprieteDate = DateTime.MinValue;
    }
}
