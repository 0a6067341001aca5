using System;
using System.Collections.Generic;
using System.Data;
using TelneRo;

namespace IxroZa
{
    // Paniers (t_paniers), lignes (t_mouvements), préparation (t_pickings), en-cours (t_encours)
    public partial class LibGSM
    {
        // Valeurs numériques en double (les appelants les déballent ainsi)
        List<object> Doubles(string Sql, params object[] Values)
        {
            List<object> l = Column(Sql, Values);
            return l == null ? null : l.FindAll(o => Tools.IsValidString(o.ToString())).ConvertAll(o => (object)Convert.ToDouble(o));
        }

        // Référence, quantité, référence, quantité ...
        List<object> RefQtyPairs(string Sql, params object[] Values)
        {
            DataTable t = Query(Sql, Values);
            if (t == null) return null;
            List<object> l = new List<object>();
            foreach (DataRow r in t.Rows) { l.Add(r[0].ToString()); l.Add(Convert.ToDouble(D(r, t.Columns[1].ColumnName))); }
            return l;
        }

        Dictionary<string, decimal> KeyQty(string Sql, params object[] Values)
        {
            DataTable t = Query(Sql, Values);
            Dictionary<string, decimal> d = new Dictionary<string, decimal>();
            if (t != null) foreach (DataRow r in t.Rows) d[r[0].ToString()] = D(r, t.Columns[1].ColumnName);
            return d;
        }

        #region Paniers
        public CPanier GetPanier(int Id) { return One(ToPanier, "SELECT * FROM t_paniers WHERE ID = @p0", Id); }
        public CPanier GetPanier(string Name) { return One(ToPanier, "SELECT * FROM t_paniers WHERE Nom = @p0", Name); }
        public int GetLastPanierID() { return Tools.ConvToInt(Scalar("SELECT MAX(ID) FROM t_paniers")); }
        public int GetCartID(string Name) { return Tools.ConvToInt(Scalar("SELECT ID FROM t_paniers WHERE Nom = @p0", Name)); }
        public string GetCartName(int Id) { object o = Scalar("SELECT Nom FROM t_paniers WHERE ID = @p0", Id); return o == null ? null : o.ToString(); }

        public int InsertPanier(CPanier Panier)
        {
            int id = InsertGetId("t_paniers", PanierFields(Panier));
            if (id == 0) return 1;
            Panier.id = id;
            return 0;
        }

        public int UpdatePanier(CPanier Panier) { return Update("t_paniers", PanierFields(Panier), "ID", Panier.id); }
        public int UpdatePanierById(CPanier Panier) { return UpdatePanier(Panier); }

        public int DeleteCartAndMoves(int Id)
        {
            int error = DeleteMoves(Id);
            return error + Exec("DELETE FROM t_paniers WHERE ID = @p0", Id);
        }
        #endregion

        #region Lignes de panier
        public int InsertEntreeSortie(CMouvement M)
        {
            int id = InsertGetId("t_mouvements", MouvementFields(M));
            if (id == 0) return 1;
            M.id = id;
            return 0;
        }

        public CMouvement GetMouvement(string Table, int Id) { return One(ToMouvement, "SELECT * FROM " + ContactTable(Table) + " WHERE ID = @p0", Id); }
        public CMouvement GetMouvement(string Table, string Reference, int CartId) { return One(ToMouvement, "SELECT * FROM " + ContactTable(Table) + " WHERE Reference = @p0 AND id_cart = @p1", Reference, CartId); }
        public CMouvement GetMovement(string Table, int Id) { return GetMouvement(Table, Id); }
        // Lignes du panier (non nulles seulement si NotEmpty)
        public List<CMouvement> GetMouvementByIDCart(int CartId, bool NotEmpty = false) { return Many(ToMouvement, "SELECT * FROM t_mouvements WHERE id_cart = @p0" + (NotEmpty ? " AND Quantite <> 0" : "") + " ORDER BY ID", CartId); }
        public List<int> GetMovesFromCart(int CartId) { List<object> l = Column("SELECT ID FROM t_mouvements WHERE id_cart = @p0", CartId); return l == null ? null : l.ConvertAll(o => Tools.ConvToInt(o)); }
        public int UpdateMove(CMouvement M) { return Update("t_mouvements", MouvementFields(M), "ID", M.id); }
        public int UpdateMove(int Id, string Column, string Value) { return Exec("UPDATE t_mouvements SET " + ContactTable(Column) + " = @p0 WHERE ID = @p1", Value, Id); }
        public int DeleteMove(int Id) { return Exec("DELETE FROM t_mouvements WHERE ID = @p0", Id); }
        public int DeleteMoves(int CartId) { return Exec("DELETE FROM t_mouvements WHERE id_cart = @p0", CartId); }
        public int InsertMovementPrice(CMouvement M) { return Exec("UPDATE t_mouvements SET Prix = @p0 WHERE ID = @p1", M.price, M.id); }

        public int InsertPicking(CMouvement M) { return Insert("t_pickings", new Dictionary<string, object> { { "id_cart", M.id_cart }, { "Reference", M.bac.reference }, { "Emplacement", M.place }, { "Quantite", M.bac.quantite } }); }
        public List<CMouvement> GetPickingsFromCartId(int CartId) { return Many(ToMouvement, "SELECT * FROM t_pickings WHERE id_cart = @p0 ORDER BY Emplacement", CartId); }
        public int DeletePickingsAndMovesFromCartId(int CartId) { return Exec("DELETE FROM t_pickings WHERE id_cart = @p0", CartId) + DeleteMoves(CartId); }
        #endregion

        #region Quantités en paniers (paniers non terminés)
        const string PENDING_MOVES = " FROM t_mouvements INNER JOIN t_paniers ON t_paniers.ID = t_mouvements.id_cart WHERE (t_paniers.Statut IS NULL OR t_paniers.Statut <> @p1)";

        public decimal GetCartsQuantities(string Reference) { return SumP("SELECT SUM(t_mouvements.Quantite)" + PENDING_MOVES + " AND t_mouvements.Reference = @p0", Reference, CPanier.FINISHED); }
        public Dictionary<string, decimal> GetCartsContainingProduct(string Reference) { return KeyQty("SELECT t_paniers.Nom, SUM(t_mouvements.Quantite)" + PENDING_MOVES + " AND t_mouvements.Reference = @p0 GROUP BY t_paniers.Nom", Reference, CPanier.FINISHED); }

        // Somme par référence (tous les paniers si AllCarts)
        public Dictionary<string, decimal> GetSumOfAllCartsQuantities(string Reference, bool AllCarts)
        {
            Dictionary<string, decimal> d = KeyQty("SELECT t_mouvements.Reference, SUM(t_mouvements.Quantite)" + PENDING_MOVES.Replace("(t_paniers.Statut IS NULL OR t_paniers.Statut <> @p1)", AllCarts ? "@p1 = @p1" : "(t_paniers.Statut IS NULL OR t_paniers.Statut <> @p1)")
                + " AND t_mouvements.Reference = @p0 GROUP BY t_mouvements.Reference", Reference, CPanier.FINISHED);
            if (!d.ContainsKey(Reference)) d[Reference] = 0;
            return d;
        }

        public List<object> PendingCarts(string Reference, DateTime Begin, DateTime End) { return Doubles("SELECT t_mouvements.Quantite" + PENDING_MOVES + " AND t_mouvements.Reference = @p0 AND t_paniers.Jour BETWEEN @p2 AND @p3", Reference, CPanier.FINISHED, Begin, End); }
        public decimal PendingCartsFromFamilly(string Famille, DateTime Begin, DateTime End) { return SumP("SELECT SUM(t_mouvements.Quantite)" + PENDING_MOVES + " AND t_mouvements.Reference IN (SELECT Reference FROM t_produits WHERE Famille = @p0) AND t_paniers.Jour BETWEEN @p2 AND @p3", Famille, CPanier.FINISHED, Begin, End); }
        public List<object> GetPaniersBefore(string Reference, DateTime Jour) { return Doubles("SELECT t_mouvements.Quantite" + PENDING_MOVES + " AND t_mouvements.Reference = @p0 AND t_paniers.Jour <= @p2", Reference, CPanier.FINISHED, Jour); }
        public List<object> GetProductsFromCarts() { return RefQtyPairs("SELECT t_mouvements.Reference, SUM(t_mouvements.Quantite)" + PENDING_MOVES.Replace("@p1", "@p0") + " GROUP BY t_mouvements.Reference", CPanier.FINISHED); }
        // Paniers à faire seulement
        public List<object> GetProductsFromCartsCOGIT() { return RefQtyPairs("SELECT t_mouvements.Reference, SUM(t_mouvements.Quantite) FROM t_mouvements INNER JOIN t_paniers ON t_paniers.ID = t_mouvements.id_cart WHERE t_paniers.Statut = @p0 GROUP BY t_mouvements.Reference", CPanier.TODO); }
        #endregion

        #region En-cours (t_encours : quantité attendue par référence)
        public int CreateTableEnCours() { return CheckTableExistance("t_encours") ? Exec("DELETE FROM t_encours") : CreateTable("t_encours"); }
        public decimal GetEnCours(string Reference) { object o = Scalar("SELECT Quantite FROM t_encours WHERE Reference = @p0", Reference); return o == null ? -1 : Tools.ConvToDecimal3(o); }
        public int InsertEnCours(string Reference, decimal Qty, string Column) { return Exec("INSERT INTO t_encours (" + ContactTable(Column) + ", Quantite) VALUES (@p0, @p1)", Reference, Qty); }
        public int UpdateEnCours(string Reference, decimal Qty, string Column) { return Exec("UPDATE t_encours SET Quantite = @p0 WHERE " + ContactTable(Column) + " = @p1", Qty, Reference); }
        #endregion
    }
}
