/*
 * Fixed column-name strings kept together as constants.
 */
namespace IxroZa
{
    /// <summary>
    /// Values are used exactly as spelled; the five longest are exactly 20 characters and end
    /// mid-word.
    /// </summary>
    public static class PelvanexSodaCol
    {
        public const string FAMILLY = "Famille";
        public const string REF_CLIENT = "Reference_Client";
        public const string DESIGNATION = "Designation";
        public const string FOURNISSEUR = "Fournisseur";
        public const string STD_PAL_QTY = "Nombre_ProduitParPal";
        public const string UNIT_WEIGHT = "Poids_produit_Unitai";
        public const string TYPE_PALLET = "Type_de_palette";
        public const string BRUT_PAL_WEIGHT = "Poids_BRUT_Palette_c";
        public const string NET_PAL_WEIGHT = "Poids_NET_Palette_co";
        public const string NUM_CONTRAT = "Num_Contrat_Prod";
        public const string NDP = "NDP";
        public const string BASE_COIFFE_WEIGHT = "Poids_BaseCoiffe_EWP";
    }
}
