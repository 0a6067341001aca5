using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    // Emplacements (t_places), lots (t_lots, t_sublots), affectations, locations (t_locations)
    public partial class LibGSM
    {
        #region Emplacements
        public CBox GetBoxByID(int Id) { return One(ToBox, "SELECT * FROM t_places WHERE ID = @p0", Id); }
        public CBox GetBoxByLocation(string Place, string Reference) { return One(ToBox, "SELECT * FROM t_places WHERE Emplacement = @p0 AND Reference = @p1", Place, Reference); }
        public CBox GetBoxByReferenceAndLocation(string Reference, string Place) { return GetBoxByLocation(Place, Reference); }
        public CBox GetBoxByLocationOnly(string Place) { return One(ToBox, "SELECT * FROM t_places WHERE Emplacement = @p0", Place); }
        public List<CBox> GetBoxesByLocationOnly(string Place) { return Many(ToBox, "SELECT * FROM t_places WHERE Emplacement = @p0", Place); }
        public List<CBox> GetBoxesByReference(string Reference) { return Many(ToBox, "SELECT * FROM t_places WHERE Reference = @p0 ORDER BY Emplacement", Reference); }
        public List<CBox> GetBoxesContainingFamilly(string Famille) { return Many(ToBox, "SELECT t_places.* FROM t_places INNER JOIN t_produits ON t_produits.Reference = t_places.Reference WHERE t_produits.Famille = @p0 AND t_places.Quantite > 0", Famille); }
        public List<CBox> GetBoxPickingsContainingFamilly(string Famille) { return Many(ToBox, "SELECT t_pickings.* FROM t_pickings INNER JOIN t_produits ON t_produits.Reference = t_pickings.Reference WHERE t_produits.Famille = @p0", Famille); }
        public bool UsedLocation(string Place) { return SumP("SELECT SUM(Quantite) FROM t_places WHERE Emplacement = @p0", Place) > 0; }

        public int InsertBox(CBox Box)
        {
            int id = InsertGetId("t_places", new Dictionary<string, object> { { "Jour", Box._date }, { "Reference", Box.reference }, { "Emplacement", Box.emplacement }, { "Quantite", Box.quantite }, { "Reserve", Box.reserve } });
            if (id == 0) return 1;
            Box.id = id;
            return 0;
        }

        public int RemoveBox(int Id) { return Exec("DELETE FROM t_places WHERE ID = @p0", Id); }
        public int RemoveBox(CBox Box) { return RemoveBox(Box.id); }
        public int RemoveAllBoxesByReference(string Reference) { return Exec("DELETE FROM t_places WHERE Reference = @p0", Reference); }
        public int UpdateBoxQty(int Id, decimal Qty, string Reserve = null)
        {
            if (Reserve != null) return Exec("UPDATE t_places SET Quantite = @p0, Reserve = @p1 WHERE ID = @p2", Qty, Reserve, Id);
            return Exec("UPDATE t_places SET Quantite = @p0 WHERE ID = @p1", Qty, Id);
        }
        public int UpdateBoxQtyPlace(int Id, decimal Qty, string Place, string Reserve = null)
        {
            int error = Exec("UPDATE t_places SET Emplacement = @p0 WHERE ID = @p1", Place, Id);
            return error == 0 ? UpdateBoxQty(Id, Qty, Reserve) : error;
        }
        public int UpdateBoxQtyByLocation(string Reference, string Place, decimal Qty) { return Exec("UPDATE t_places SET Quantite = @p0 WHERE Reference = @p1 AND Emplacement = @p2", Qty, Reference, Place); }

        // Retire Qty de la case, la case vide disparaît
        public int UpdateRemoveBoxQty(CBox Box, decimal Qty, string Reserve = null)
        {
            Box.quantite -= Qty;
            if (Box.quantite <= 0) return RemoveBox(Box);
            return UpdateBoxQty(Box.id, Box.quantite, Reserve);
        }

        // Déplacement de Qty de la case Source vers Destination
        public int MoveBox(Control Parent, CBox Source, string Destination, decimal Qty, string Project)
        {
            return MoveProduct2(Source, Destination, Qty, Parent != null, Project);
        }

        // Qty de plus à Place pour la référence (Project gardé comme réservation)
        public int UpdatePlacements(string Reference, string Place, decimal Qty, string Project = null)
        {
            if (!Tools.IsValidString(Place)) return 0;
            int error = UpdateCreateRemoveBoxQty(Reference, Place, Qty);
            if (error == 0 && Tools.IsValidString(Project))
                error = Exec("UPDATE t_places SET Reserve = @p0 WHERE Reference = @p1 AND Emplacement = @p2", Project, Reference, Place);
            return error;
        }
        #endregion

        #region Lots
        public int InsertLot(CLot Lot)
        {
            if (Lot.Prod_Id == 0 && Tools.IsValidString(Lot.Reference)) Lot.Prod_Id = GetProductIdByReference(Lot.Reference);
            if (!Tools.IsValidString(Lot.Reference) && Lot.Prod_Id != 0) { CProduct p = GetProductById(Lot.Prod_Id); if (p != null) Lot.Reference = p.Reference; }
            int id = InsertGetId("t_lots", new Dictionary<string, object> { { "Nom", Lot.Nom }, { "Reference", Lot.Reference }, { "prod_Id", Lot.Prod_Id }, { "Qty", Lot.Qty }, { "Dlc", Lot.Dlc }, { "Jour", DateTime.Now } });
            if (id == 0) return 1;
            Lot.Id = id;
            return 0;
        }

        public int RemoveLot(int Id) { return Exec("DELETE FROM t_lots WHERE ID = @p0", Id); }
        public int RemoveLot(CLot Lot) { return RemoveLot(Lot.Id); }
        public CLot GetLotById(int Id) { return One(ToLot, "SELECT * FROM t_lots WHERE ID = @p0", Id); }
        public CLot GetLotByName(string Name) { return One(ToLot, "SELECT * FROM t_lots WHERE Nom = @p0", Name); }
        public CLot GetUniqueLotByName(string Name) { List<CLot> l = Many(ToLot, "SELECT * FROM t_lots WHERE Nom = @p0", Name); return l != null && l.Count == 1 ? l[0] : null; }
        public CLot GetLotByNameAndProdID(string Name, int ProdId) { return One(ToLot, "SELECT * FROM t_lots WHERE Nom = @p0 AND prod_Id = @p1", Name, ProdId); }
        public CLot GetLotByNameAndRef(string Name, string Reference) { return One(ToLot, "SELECT * FROM t_lots WHERE Nom = @p0 AND Reference = @p1", Name, Reference); }
        public CLot GetLotByProdAndName(int ProdId, string Name) { return GetLotByNameAndProdID(Name, ProdId); }
        public CLot GetLotByProdAndName(string Reference, string Name) { return GetLotByNameAndRef(Name, Reference); }

        // Lots disponibles (quantité > 0), le plus ancien d'abord
        public List<CLot> GetLotList(string Reference, char Base = 'X') { return Many(ToLot, "SELECT * FROM t_lots WHERE Reference = @p0 AND Qty > 0 ORDER BY Dlc, ID", Reference); }
        public CLot GetNextLot(string Reference, char Base = 'X') { List<CLot> l = GetLotList(Reference); return l == null || l.Count == 0 ? null : l[0]; }
        public CLot GetNextLot(int ProdId) { return One(ToLot, "SELECT * FROM t_lots WHERE prod_Id = @p0 AND Qty > 0 ORDER BY Dlc, ID", ProdId); }

        public int UpdateLotQty(int Id, decimal Qty, char Base = 'X') { return Exec("UPDATE t_lots SET Qty = @p0 WHERE ID = @p1", Qty, Id); }
        public int UpdateLotBydID(CLot Lot) { return Exec("UPDATE t_lots SET Nom = @p0, Reference = @p1, prod_Id = @p2, Qty = @p3, Dlc = @p4 WHERE ID = @p5", Lot.Nom, Lot.Reference, Lot.Prod_Id, Lot.Qty, Lot.Dlc, Lot.Id); }
        public int ExpeditionUpdateLot(CLot Lot, decimal Qty) { Lot.Qty += Qty; return UpdateLotQty(Lot.Id, Lot.Qty); }
        public int ClearEmptyLots(int ProdId) { return Exec("DELETE FROM t_lots WHERE prod_Id = @p0 AND Qty <= 0", ProdId); }
        public decimal GetRefQtyInAllLots(int ProdId) { return SumP("SELECT SUM(Qty) FROM t_lots WHERE prod_Id = @p0", ProdId); }
        public int SetLotCertificat(string Name, bool Certificat) { return Exec("UPDATE t_lots SET Certificat = @p0 WHERE Nom = @p1 OR Reference = @p1", Certificat ? "1" : "0", Name); }

        // Saisie du lot du mouvement (LotInputForm), ou pour une sortie choix des lots (F_LotOutput) : chacun baissé
        // de sa part, avec la quantité du produit et le journal comme à la saisie ; null si abandon
        public CLot MakeLotMovement(CProduct Prod, decimal Qty, Color Back)
        {
            if (Qty < 0)
            {
                F_LotOutput o = new F_LotOutput(this);
                o.BackColor = Back;
                o.SetData(Prod, Qty);
                if (o.ShowDialog() != System.Windows.Forms.DialogResult.OK) return null;
                for (int i = 0; i < o.m_Selection.Count; i++)
                {
                    Prod.Quantite -= o.m_Quantities[i];
                    InsertLogbook3(LOG_OUTPUT, Prod, -o.m_Quantities[i], "", o.m_Selection[i], null, null, null);
                    ExpeditionUpdateLot(o.m_Selection[i], -o.m_Quantities[i]);
                }
                return o.m_Selection[0];
            }
            LotInputForm f = new LotInputForm();
            f.BackColor = Back;
            f.SetData(this, Prod, Qty, null);
            return f.ShowDialog() == System.Windows.Forms.DialogResult.OK ? f.GetLot() : null;
        }

        // Sous-lots : part d'un lot dans un sous-stock (SubstockIndex, 0..N-1)
        public int InsertSubLot(CLot Lot, int SubStock, string Place) { return Insert("t_sublots", new Dictionary<string, object> { { "Lot_Id", Lot.Id }, { "SubstockIndex", SubStock }, { "Emplacement", Place }, { "Reference", Lot.Reference }, { "Qty", Lot.Qty } }); }
        public int GetSubLotID(int LotId, int SubStock) { return Tools.ConvToInt(Scalar("SELECT MAX(ID) FROM t_sublots WHERE Lot_Id = @p0 AND SubstockIndex = @p1", LotId, SubStock)); }
        public decimal GetSubLotsQuantity(int SubId) { return SumP("SELECT Qty FROM t_sublots WHERE ID = @p0", SubId); }
        public int UpdateSubLotsQuantity(int LotId, decimal Qty, int SubStock) { return Exec("UPDATE t_sublots SET Qty = @p0 WHERE Lot_Id = @p1 AND SubstockIndex = @p2", Qty, LotId, SubStock); }
        #endregion

        #region Affectations (quantités de lot réservées aux affaires)
        static CAffectation ToAffectation(System.Data.DataRow r)
        {
            CAffectation a = new CAffectation();
            a.Set2(I(r, "Prod_id"), I(r, "Proj_id"), D(r, "Qty"), I(r, "Lot_Id"));
            a.Id = I(r, "ID");
            return a;
        }

        public CAffectation GetAffectationById(int Id) { return One(ToAffectation, "SELECT * FROM t_affectations WHERE ID = @p0", Id); }

        public int AddAffectation2(int ProdId, int ProjId, decimal Qty, int LotId)
        {
            object id = Scalar("SELECT ID FROM t_affectations WHERE Prod_id = @p0 AND Proj_id = @p1 AND Lot_Id = @p2", ProdId, ProjId, LotId);
            if (id != null) return Exec("UPDATE t_affectations SET Qty = Qty + @p0 WHERE ID = @p1", Qty, id);
            return Insert("t_affectations", new Dictionary<string, object> { { "Prod_id", ProdId }, { "Proj_id", ProjId }, { "Lot_Id", LotId }, { "Qty", Qty } });
        }

        public decimal GetAffectationAvaibleQty(int ProdId, int ProjId, int LibreId) { return SumP("SELECT SUM(Qty) FROM t_affectations WHERE Prod_id = @p0 AND (Proj_id = @p1 OR Proj_id = @p2)", ProdId, ProjId, LibreId); }
        public decimal GetQtyInAffectations(int LotId) { return SumP("SELECT SUM(Qty) FROM t_affectations WHERE Lot_Id = @p0", LotId); }
        public decimal GetRefQtyInAllAffectations(int ProdId) { return SumP("SELECT SUM(Qty) FROM t_affectations WHERE Prod_id = @p0", ProdId); }
        public bool CheckAllAffectationsPositive(int ProdId) { return Tools.ConvToInt(Scalar("SELECT COUNT(*) FROM t_affectations WHERE Prod_id = @p0 AND Qty < 0", ProdId)) == 0; }
        #endregion

        #region Locations
        public CRental GetRental(string Reference, string Client) { return One(ToRental, "SELECT * FROM t_locations WHERE Reference = @p0 AND Client = @p1 AND Statut <> @p2 ORDER BY ID DESC", Reference, Client ?? "", CRental.SOLDEE); }
        public CRental GetRentalUnique(string Reference) { return One(ToRental, "SELECT * FROM t_locations WHERE Reference = @p0 AND Statut <> @p1 ORDER BY ID DESC", Reference, CRental.SOLDEE); }
        public List<CRental> GetRentalsRunningForClient(string Client) { return Many(ToRental, "SELECT * FROM t_locations WHERE Client = @p0 AND Statut <> @p1", Client, CRental.SOLDEE); }
        public int InsertRental(CRental Rental) { return Insert("t_locations", RentalFields(Rental)); }
        public int UpdateRental(CRental Rental) { return Update("t_locations", RentalFields(Rental), "ID", Rental.id); }
        #endregion
    }
}
