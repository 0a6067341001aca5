namespace IxroZa
{
    /// <summary>
    /// Lot mode Sincopharm: one product line per lot; with "Lots" unticked the products page shows
    /// the lines of a reference added together.
    /// </summary>
    public static class Specifique_Sincopharm
    {
        public static string m_RefreshReqProducts = "SELECT MIN(ID) AS ID, Famille, Reference, Designation, Fournisseur, SUM(Quantite) AS Quantite, Mini FROM t_produits";
        public static string m_RefreshReqProducts_GroupBy = " GROUP BY Famille, Reference, Designation, Fournisseur, Mini";
    }
}
