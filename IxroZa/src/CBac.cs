namespace IxroZa
{
    // Contenu d'une ligne de panier : référence, quantité, type
    public class CBac
    {
        public string reference = "";
        public decimal quantite = 0;
        public decimal initialQty = 0;
        public string type = "";
    }
}
