using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    // Produits (t_produits)
    public partial class LibGSM
    {
        #region Lecture
        public CProduct GetProductByReference(string Reference) { return One(ToProduct, "SELECT * FROM t_produits WHERE Reference = @p0", Reference); }
        public CProduct GetProductById(int Id) { return One(ToProduct, "SELECT * FROM t_produits WHERE ID = @p0", Id); }
        public CProduct GetProductByIdSQL(int Id) { return GetProductById(Id); }
        public CProduct GetProductByRef2(string Ref) { return One(ToProduct, "SELECT * FROM t_produits WHERE Ref2 = @p0", Ref); }
        public CProduct GetProductByRef3(string Ref) { return One(ToProduct, "SELECT * FROM t_produits WHERE Ref3 = @p0", Ref); }
        public CProduct GetProductByRef4(string Ref) { return One(ToProduct, "SELECT * FROM t_produits WHERE Ref4 = @p0", Ref); }
        public CProduct GetProductByRef2345(string Ref) { return One(ToProduct, "SELECT * FROM t_produits WHERE Ref2 = @p0 OR Ref3 = @p0 OR Ref4 = @p0 OR Ref5 = @p0", Ref); }
        // Référence chez le fournisseur multiple n° Index/2 (colonne Reff<Index>)
        public CProduct GetProductByReff(int Index, string Ref) { return One(ToProduct, "SELECT * FROM t_produits WHERE Reff" + Index + " = @p0", Ref); }
        public CProduct GetProductByDesignation(string Designation) { return One(ToProduct, "SELECT * FROM t_produits WHERE Designation = @p0", Designation); }
        public CProduct GetProductByDesignationSubFamilly(string Designation, string SousFamille) { return One(ToProduct, "SELECT * FROM t_produits WHERE Designation = @p0 AND SousFamille = @p1", Designation, SousFamille); }
        public List<CProduct> GetAllProductsByFamilly(string Famille) { return Many(ToProduct, "SELECT * FROM t_produits WHERE Famille = @p0 ORDER BY Reference", Famille); }
        public int GetProductIdByReference(string Reference) { return Tools.ConvToInt(Scalar("SELECT ID FROM t_produits WHERE Reference = @p0", Reference)); }
        public decimal GetProductQuantity(string Reference) { return SumP("SELECT Quantite FROM t_produits WHERE Reference = @p0", Reference); }
        public decimal GetStock(string Reference) { return GetProductQuantity(Reference); }
        public decimal ProdGetPTA(string Reference) { return SumP("SELECT PTA FROM t_produits WHERE Reference = @p0", Reference); }
        public string GetLocation(string Reference) { object o = Scalar("SELECT Emplacement FROM t_produits WHERE Reference = @p0", Reference); return o == null ? "" : o.ToString(); }

        // Plus grande référence numérique / plus grand ID
        public int GetLastReference()
        {
            int max = 0;
            List<object> l = Column("SELECT Reference FROM t_produits");
            if (l != null) foreach (object o in l) if (int.TryParse(o.ToString(), out int n) && n > max) max = n;
            return max;
        }

        public int GetLastReferenceById() { return Tools.ConvToInt(Scalar("SELECT Reference FROM t_produits WHERE ID = (SELECT MAX(ID) FROM t_produits)")); }
        public int GetNextReference() { return GetLastReference() + 1; }
        public int GetMaxProdID(char Base = 'X') { DataTable t = QueryX(Base == 'B' ? 'B' : 'A', "SELECT MAX(ID) FROM t_produits", new object[0]); return t == null || t.Rows.Count == 0 ? 0 : Tools.ConvToInt(t.Rows[0][0]); }

        public static string ExpectedProductImport() { return CProduct.ExpectedImport(); }
        #endregion

        #region Ecriture
        public int InsertProduct(CProduct Prod)
        {
            int id = InsertGetId("t_produits", ProductFields(Prod));
            if (id == 0) return 1;
            Prod.Id = id;
            return 0;
        }

        // Création avec les sous-stocks sst1..sstNbSST à 0
        public int InsertProduct2(CProduct Prod, int NbSST = 0)
        {
            Dictionary<string, object> f = ProductFields(Prod);
            for (int i = 1; i <= NbSST; i++) f["sst" + i] = 0;
            int id = InsertGetId("t_produits", f);
            if (id == 0) return 1;
            Prod.Id = id;
            return 0;
        }

        public int UpdateProduct(CProduct Prod)
        {
            if (Prod == null) return 1;
            return Update("t_produits", ProductFields(Prod), "ID", Prod.Id);
        }

        public int UpdateProductRef2(CProduct Prod) { return Exec("UPDATE t_produits SET Ref2 = @p0 WHERE ID = @p1", Prod.Ref[0], Prod.Id); }
        public int UpdateProductQuantity(string Reference, int Qty) { return Exec("UPDATE t_produits SET Quantite = @p0 WHERE Reference = @p1", Qty, Reference); }
        public int UpdateMaxi(int Id, decimal Maxi) { return Exec("UPDATE t_produits SET Maxi = @p0 WHERE ID = @p1", Maxi, Id); }
        public int UpdateProductProperty(int Id, DateTime Date, char Base = 'X') { return Exec("UPDATE t_produits SET Propriete = @p0 WHERE ID = @p1", Date, Id); }
        public int UpdateProductProperty(CProduct Prod) { return UpdateProductProperty(Prod.Id, Prod.ProprieteDate); }
        public int ClearProductProperty(int Id) { return Exec("UPDATE t_produits SET Propriete = NULL WHERE ID = @p0", Id); }

        // Date de propriété = DLC du plus ancien lot restant
        public int UpdateProductOldestDLC(CProduct Prod, char Base = 'X')
        {
            object o = Scalar("SELECT MIN(Dlc) FROM t_lots WHERE Reference = @p0 AND Qty > 0", Prod.Reference);
            if (o == null || o is DBNull) return ClearProductProperty(Prod.Id);
            Prod.ProprieteDate = Convert.ToDateTime(o);
            return UpdateProductProperty(Prod.Id, Prod.ProprieteDate);
        }

        // Ligne de grille remise à jour depuis la base : les colonnes nommées comme celles de t_produits
        public int UpdateProductsRow2(DataGridViewRow Row, CProduct Prod)
        {
            DataTable t = Query("SELECT * FROM t_produits WHERE ID = @p0", Prod.Id);
            if (t == null || t.Rows.Count == 0) return 1;
            foreach (DataGridViewCell c in Row.Cells)
            {
                string col = Tools.IsValidString(c.OwningColumn.DataPropertyName) ? c.OwningColumn.DataPropertyName : c.OwningColumn.Name;
                if (t.Columns.Contains(col)) c.Value = t.Rows[0][col];
            }
            return 0;
        }
        #endregion

        #region Mouvements de stock
        // Entrée (Qty > 0) ou sortie : quantité, prix totaux, journal. Refusée sous zéro si [DIVERS] ZERO
        public int Operation(CProduct Prod, decimal Qty, string Project = null, string Comment = null, string User1 = null, string LogType = null)
        {
            if (Prod == null) return 1;
            if (CConfig.Zero > 0 && Qty < 0 && Prod.Quantite + Qty < 0)
            {
                m_ErrorMsg = Local.Text("Stock insuffisant", "Insufficient stock") + " : " + Prod.Reference;
                return 2;
            }
            if (Tools.IsValidString(Project)) Prod.Project = Project;
            Prod.Quantite += Qty;
            Prod.UpdateTotalPrices(Qty);
            int error = UpdateProduct(Prod);
            if (error == 0)
                error = InsertLogbook3(Tools.IsValidString(LogType) ? LogType : (Qty < 0 ? LOG_OUTPUT : LOG_INPUT), Prod, Qty, null, null, Comment, User1);
            return error;
        }

        // Mouvement d'un lot nommé : la quantité du lot suit
        public int OperationLot(CProduct Prod, decimal Qty, string LotName)
        {
            CLot lot = GetLotByNameAndRef(LotName, Prod.Reference);
            string before = m_LotName;
            SetLotName(LotName);
            int error = Operation(Prod, Qty);
            SetLotName(before);
            if (error == 0 && lot != null)
                error = UpdateLotQty(lot.Id, lot.Qty + Qty);
            return error;
        }

        // Numéro de série en ligne : le numéro est noté dans le journal
        public int OperationOnline(CProduct Prod, decimal Qty, string Project, string Serial)
        {
            return Operation(Prod, Qty, Project, Serial);
        }

        public int SpecialProductUpdateCozip(string Reference) { return UpdateProductQtyFromTotalPlaces(GetProductByReference(Reference)); }
        public int SpecialProductUpdateDraredor(string Reference) { return UpdateProductQtyFromTotalPlaces(GetProductByReference(Reference)); }
        #endregion

        #region Sous-stocks (colonnes sst1..sstN de t_produits)
        static string SSTColumn(int Num1N) { return "sst" + Num1N; }

        public decimal GetSST(int Id, string Field) { return Tools.IsValidString(Field) ? SumP("SELECT " + Field + " FROM t_produits WHERE ID = @p0", Id) : 0; }
        public int IncrementSST(int Id, string Field, decimal Qty) { return Exec("UPDATE t_produits SET " + Field + " = COALESCE(" + Field + ", 0) + @p0 WHERE ID = @p1", Qty, Id); }
        public int IncrementSST(int Id, int Num0N, decimal Qty) { return IncrementSST0N(Id, Num0N, Qty); }
        public int IncrementSST0N(int Id, int Num0N, decimal Qty) { return IncrementSST(Id, SSTColumn(Num0N + 1), Qty); }
        public int IncrementSST1N(int Id, int Num1N, decimal Qty) { return Num1N < 1 ? 0 : IncrementSST(Id, SSTColumn(Num1N), Qty); }
        public int UpdateSST(int Id, string Field, decimal Qty) { return Exec("UPDATE t_produits SET " + Field + " = @p0 WHERE ID = @p1", Qty, Id); }
        public int UpdateSST(int Id, int Num0N, decimal Qty) { return UpdateSST(Id, SSTColumn(Num0N + 1), Qty); }

        public int UpdateAllSubstocksQtys(int Id, decimal Qty)
        {
            int error = 0;
            for (int i = 1; i <= CConfig.SousStock; i++) error += UpdateSST(Id, SSTColumn(i), Qty);
            return error;
        }

        // Quantité = somme des sous-stocks
        public int UpdateProductQtyFromSSTQtys(string Reference)
        {
            CProduct p = GetProductByReference(Reference);
            if (p == null || CConfig.SousStock < 1) return 1;
            decimal q = 0;
            for (int i = 1; i <= CConfig.SousStock; i++) q += GetSST(p.Id, SSTColumn(i));
            p.Quantite = q;
            p.UpdateTotalPricesAbsolute();
            return UpdateProduct(p);
        }
        #endregion

        #region Inventaire (t_inventaire : Reel = quantité comptée, NULL ou -1 = pas compté)
        public int ClearInventory() { return Exec("UPDATE t_inventaire SET Reel = -1"); }

        int LoadInventoryFrom(string Where, string QtyCol, string Place)
        {
            int error = Exec("DELETE FROM t_inventaire");
            DataTable t = Query("SELECT * FROM t_produits " + (Where ?? ""));
            if (t == null) return 1;
            foreach (DataRow r in t.Rows)
            {
                CProduct p = ToProduct(r);
                decimal q = QtyCol == null ? p.Quantite : D(r, QtyCol);
                if (Place != null)
                {
                    CBox b = GetBoxByLocation(Place, p.Reference);
                    if (b == null) continue;
                    q = b.quantite;
                }
                error += Insert("t_inventaire", new Dictionary<string, object> { { "Famille", p.Famille }, { "SousFamille", p.SousFamille },
                    { "Reference", p.Reference }, { "Ref2", p.Ref[0] }, { "Designation", p.Designation }, { "Unite", p.Unit },
                    { "Emplacement", Place ?? p.Emplacement }, { "Quantite", q }, { "Jour", DateTime.Now } });
            }
            return error;
        }

        public int LoadInventory(string Where = null, string SST = null) { return LoadInventoryFrom(Where, CConfig.GetSousStockField(SST ?? ""), null); }
        public int LoadInventoryPlace(string Where, string Place) { return LoadInventoryFrom(Where, null, Place); }

        public decimal GetInventoryQty(string Reference)
        {
            object o = Scalar("SELECT Reel FROM t_inventaire WHERE Reference = @p0", Reference);
            return (o == null || o is DBNull) ? -1 : Tools.ConvToDecimal3(o);
        }

        // Quantité comptée
        public int UpdateInventoryQuantity(CProduct Prod)
        {
            if (Scalar("SELECT ID FROM t_inventaire WHERE Reference = @p0", Prod.Reference) == null)
                Insert("t_inventaire", new Dictionary<string, object> { { "Famille", Prod.Famille }, { "Reference", Prod.Reference }, { "Designation", Prod.Designation }, { "Quantite", 0 }, { "Jour", DateTime.Now } });
            return Exec("UPDATE t_inventaire SET Reel = @p0, Difference = @p0 - COALESCE(Quantite, 0) WHERE Reference = @p1", Prod.Quantite, Prod.Reference);
        }

        // Ajoute la quantité comptée à celle déjà comptée
        public int UpdateInventoryQuantity2(CProduct Prod)
        {
            decimal q = GetInventoryQty(Prod.Reference);
            CProduct p = new CProduct { Reference = Prod.Reference, Famille = Prod.Famille, Designation = Prod.Designation, Quantite = Prod.Quantite + (q < 0 ? 0 : q) };
            return UpdateInventoryQuantity(p);
        }
        #endregion
    }
}
