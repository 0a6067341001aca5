using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TelneRo;

namespace IxroZa
{
    // Commandes (t_commandes, t_colis), compositions (t_compos), opérations (t_operations), jobs, EDI, consultations, documents, FIFO
    public partial class LibGSM
    {
        #region Commandes
        public COrder GetOrder(int Id) { return One(ToOrder, "SELECT * FROM t_commandes WHERE ID = @p0", Id); }
        public int GetLastOrder() { return Tools.ConvToInt(Scalar("SELECT MAX(ID) FROM t_commandes")); }
        public List<int> GetIDOrdersFromFournisseur(string Fournisseur) { List<object> l = Column("SELECT ID FROM t_commandes WHERE Fournisseur = @p0 AND Statut = @p1 ORDER BY ID", Fournisseur, COrder.CREATION); return l == null ? new List<int>() : l.ConvertAll(o => Tools.ConvToInt(o)); }

        public int InsertOrder(COrder Order)
        {
            int id = InsertGetId("t_commandes", OrderFields(Order));
            if (id == 0) return 1;
            Order.id = id;
            return 0;
        }

        public int UpdateOrder(COrder Order) { return Update("t_commandes", OrderFields(Order), "ID", Order.id); }

        public CColis GetColis(int Id) { return One(ToColis, "SELECT * FROM t_colis WHERE ID = @p0", Id); }
        public List<CColis> GetAllColisFromOperation(int OrderId) { return Many(ToColis, "SELECT * FROM t_colis WHERE Operation = @p0 ORDER BY ID", OrderId); }

        public int InsertColis(CColis Colis)
        {
            int id = InsertGetId("t_colis", ColisFields(Colis));
            if (id == 0) return 1;
            Colis.id = id;
            int error = 0;
            if (Colis.customInfos.Count > 0)
            {
                Dictionary<string, object> f = new Dictionary<string, object> { { "id_colis", id } };
                foreach (KeyValuePair<string, string> kv in Colis.customInfos) f[ContactTable(kv.Key)] = kv.Value;
                error = Insert("t_colis_custom_fields", f);
            }
            return error;
        }

        public int UpdateColis(CColis Colis) { return Update("t_colis", ColisFields(Colis), "ID", Colis.id); }

        // Reste à recevoir des commandes lancées (livraison avant Jour si donné)
        const string PENDING_COLIS = " FROM t_colis INNER JOIN t_commandes ON t_commandes.ID = t_colis.Operation WHERE t_commandes.Statut = @p1 AND t_colis.Reference = @p0";
        public decimal GetCommandesPending(string Reference) { return SumP("SELECT SUM(t_colis.Quantite - COALESCE(t_colis.Reel, 0))" + PENDING_COLIS, Reference, COrder.LANCEE); }
        public decimal GetCommandesPending(string Reference, DateTime Jour) { return SumP("SELECT SUM(t_colis.Quantite - COALESCE(t_colis.Reel, 0))" + PENDING_COLIS + " AND t_commandes.Livraison <= @p2", Reference, COrder.LANCEE, Jour); }
        public List<object> GetCommandesAtDay(string Reference, DateTime Jour) { return Doubles("SELECT t_colis.Quantite - COALESCE(t_colis.Reel, 0)" + PENDING_COLIS + " AND t_commandes.Livraison >= @p2 AND t_commandes.Livraison < @p3", Reference, COrder.LANCEE, Jour.Date, Jour.Date.AddDays(1)); }
        public List<object> GetProductsFromOrders(string Statut) { return RefQtyPairs("SELECT t_colis.Reference, SUM(t_colis.Quantite - COALESCE(t_colis.Reel, 0)) FROM t_colis INNER JOIN t_commandes ON t_commandes.ID = t_colis.Operation WHERE t_commandes.Statut = @p0 GROUP BY t_colis.Reference", Statut); }
        // Produits commandés encore sous leur minimum
        public List<object> GetCriticalProductsFromOrders(string Statut) { return RefQtyPairs("SELECT t_colis.Reference, SUM(t_colis.Quantite - COALESCE(t_colis.Reel, 0)) FROM t_colis INNER JOIN t_commandes ON t_commandes.ID = t_colis.Operation INNER JOIN t_produits ON t_produits.Reference = t_colis.Reference WHERE t_commandes.Statut = @p0 AND t_produits.Quantite < t_produits.Mini GROUP BY t_colis.Reference", Statut); }
        #endregion

        #region Compositions
        public bool IsCompo(string Reference) { return Tools.ConvToInt(Scalar("SELECT COUNT(*) FROM t_compos WHERE Composition = @p0", Reference)) > 0; }
        public CCompo GetCompo(string Composition, string Composant) { return One(ToCompo, "SELECT * FROM t_compos WHERE Composition = @p0 AND Composant = @p1", Composition, Composant); }
        public CCompo[] GetCompos(string Composition) { List<CCompo> l = Many(ToCompo, "SELECT * FROM t_compos WHERE Composition = @p0 ORDER BY ID", Composition); return l == null ? new CCompo[0] : l.ToArray(); }
        public List<string> GetComposUsingReference(string Composant) { List<object> l = Column("SELECT DISTINCT Composition FROM t_compos WHERE Composant = @p0", Composant); return l == null ? new List<string>() : l.ConvertAll(o => o.ToString()); }
        public Dictionary<string, decimal> GetComposQtyUsingReference(string Composant) { return KeyQty("SELECT Composition, SUM(Nombre) FROM t_compos WHERE Composant = @p0 GROUP BY Composition", Composant); }
        public List<object> RecupComposList() { return Column("SELECT DISTINCT Composition FROM t_compos ORDER BY Composition"); }
        public int InsertCompo(CCompo C) { return Insert("t_compos", new Dictionary<string, object> { { "Composition", C.composition }, { "Composant", C.composant }, { "Nombre", C.nombre } }); }
        public int RenameInCompos(string Old, string New) { return Exec("UPDATE t_compos SET Composition = @p0 WHERE Composition = @p1", New, Old); }
        public int ReplaceComponentInCompos(string Old, string New) { return Exec("UPDATE t_compos SET Composant = @p0 WHERE Composant = @p1", New, Old); }
        public int DeleteEnsemble(string Composition) { return Exec("DELETE FROM t_compos WHERE Composition = @p0", Composition); }

        // Nombre de compositions faisables avec le stock des composants
        public decimal GetQteManufacturable(string Composition)
        {
            CCompo[] compos = GetCompos(Composition);
            if (compos.Length == 0) return 0;
            decimal max = decimal.MaxValue;
            foreach (CCompo c in compos)
                if (c.nombre > 0) max = Math.Min(max, Math.Floor(GetProductQuantity(c.composant) / c.nombre));
            return max == decimal.MaxValue ? 0 : Math.Max(0, max);
        }
        #endregion

        #region Opérations de fabrication
        public COperation GetOperation(int Id) { return One(ToOperation, "SELECT * FROM t_operations WHERE ID = @p0", Id); }
        public int InsertOperation(COperation Op)
        {
            int id = InsertGetId("t_operations", OperationFields(Op));
            if (id == 0) return 1;
            Op.id = id;
            return 0;
        }
        public int UpdateOperation(COperation Op) { return Update("t_operations", OperationFields(Op), "ID", Op.id); }
        public int DeleteOperation(int Id) { return Exec("DELETE FROM t_operations WHERE ID = @p0", Id); }
        public int DeleteOperationFromNumber(int Numero) { return Exec("DELETE FROM t_operations WHERE Numero = @p0", Numero); }
        // Fabrications lancées de Reference à terminer avant Jour (quantités à venir)
        public List<object> GetFabricationDoneBefore(string Reference, DateTime Jour) { return Doubles("SELECT Quantite FROM t_operations WHERE Reference = @p0 AND Statut = @p1 AND Fin <= @p2", Reference, COperation.LANCE, Jour); }
        // Fabrications de la composition commencées avant Jour
        public List<object> GetFabricationStartedBefore(string Composition, DateTime Jour) { return Doubles("SELECT Quantite FROM t_operations WHERE Reference = @p0 AND Statut <> @p1 AND Debut <= @p2", Composition, COperation.SOLDE, Jour); }
        // Composants réservés par les opérations non soldées : numéro -> quantité
        public Dictionary<string, decimal> GetReservedComponantsByOperation(string Composant) { return KeyQty("SELECT t_operations.Numero, SUM(t_operations.Quantite * t_compos.Nombre) FROM t_operations INNER JOIN t_compos ON t_compos.Composition = t_operations.Reference WHERE t_compos.Composant = @p0 AND t_operations.Statut <> @p1 GROUP BY t_operations.Numero", Composant, COperation.SOLDE); }
        #endregion

        #region Jobs planifiés (t_jobs2, t_jobprods)
        static Dictionary<string, object> Job2Fields(CJob2 J) { return new Dictionary<string, object> { { "Nom", J.Nom }, { "Client", J.Client }, { "Affaire", J.Affaire }, { "Tech", J.Tech }, { "Machine", J.Machine }, { "Statut", J.Statut }, { "Debut", J.Debut }, { "Fin", J.Fin }, { "Todo", J.Todo }, { "Done", J.Done } }; }
        public int InsertJob2(CJob2 J) { int id = InsertGetId("t_jobs2", Job2Fields(J)); if (id == 0) return 1; J.ID = id; return 0; }
        public int UpdateJob2(CJob2 J) { return Update("t_jobs2", Job2Fields(J), "ID", J.ID); }
        public int DeleteJobProdsFromJobId(int JobId) { return Exec("DELETE FROM t_jobprods WHERE id_job2 = @p0", JobId); }
        public int DeleteJob2AndProds(int JobId) { return DeleteJobProdsFromJobId(JobId) + Exec("DELETE FROM t_jobs2 WHERE ID = @p0", JobId); }
        public int InsertJobProd(CJobProd P) { return Insert("t_jobprods", new Dictionary<string, object> { { "id_job2", P.id_job2 }, { "Reference", P.reference }, { "Quantite", P.quantite }, { "InitialQty", P.initialQty }, { "Type", P.type } }); }
        public List<CJobProd> GetAllJobProds(int JobId)
        {
            return Many(r => new CJobProd { ID = I(r, "ID"), id_job2 = I(r, "id_job2"), reference = S(r, "Reference"), quantite = D(r, "Quantite"), initialQty = D(r, "InitialQty"), type = S(r, "Type") },
                "SELECT * FROM t_jobprods WHERE id_job2 = @p0 ORDER BY ID", JobId);
        }
        #endregion

        #region EDI (t_edi)
        static CEdi ToEdi(DataRow r) { CEdi e = new CEdi(); e.id = I(r, "ID"); e.status = S(r, "status"); e.reception = T(r, "reception"); e.emission = T(r, "emission"); e.name = S(r, "name"); e.link = S(r, "link"); e.comment = S(r, "comment"); e.fileContent = S(r, "fileContent"); return e; }
        static Dictionary<string, object> EdiFields(CEdi e) { return new Dictionary<string, object> { { "status", e.status }, { "reception", e.reception }, { "emission", e.emission }, { "name", e.name }, { "link", e.link }, { "comment", e.comment }, { "fileContent", e.fileContent } }; }
        public CEdi GetEdiById(int Id) { return One(ToEdi, "SELECT * FROM t_edi WHERE ID = @p0", Id); }
        public CEdi GetEdiByFileName(string Name) { return One(ToEdi, "SELECT * FROM t_edi WHERE name = @p0", Name); }
        public int InsertEDI(CEdi E) { int id = InsertGetId("t_edi", EdiFields(E)); if (id == 0) return 1; E.id = id; return 0; }
        public int UpdateEDI(CEdi E) { return Update("t_edi", EdiFields(E), "ID", E.id); }
        #endregion

        #region Consultations fournisseurs (t_consult_ge)
        static Dictionary<string, object> ConsultFields(CConsultGE c) { return new Dictionary<string, object> { { "operation", c.operation }, { "id_colis", c.id_colis }, { "Fournisseur", c.fournisseur }, { "Article", c.article }, { "Designation", c.designation }, { "Quantite", c.quantite }, { "Revision", c.revision }, { "Price", c.price }, { "Frais", c.frais }, { "Total", c.total }, { "Selected", c.selected ? 1 : 0 } }; }
        public CConsultGE GetConsultGeById(int Id)
        {
            return One(r => new CConsultGE { ID = I(r, "ID"), operation = I(r, "operation"), id_colis = I(r, "id_colis"), fournisseur = S(r, "Fournisseur"), article = S(r, "Article"), designation = S(r, "Designation"),
                quantite = D(r, "Quantite"), revision = S(r, "Revision"), price = D(r, "Price"), frais = D(r, "Frais"), total = D(r, "Total"), selected = I(r, "Selected") != 0 }, "SELECT * FROM t_consult_ge WHERE ID = @p0", Id);
        }
        public int InsertConsultGe(CConsultGE c) { int id = InsertGetId("t_consult_ge", ConsultFields(c)); if (id == 0) return 1; c.ID = id; return 0; }
        public int UpdateConsultGe(CConsultGE c) { return Update("t_consult_ge", ConsultFields(c), "ID", c.ID); }
        public int DeleteConsultGe(int Id) { return Exec("DELETE FROM t_consult_ge WHERE ID = @p0", Id); }
        #endregion

        #region Documents, messages
        public int CreateTableDocuments() { return CreateTableIfNotExists("t_documents"); }
        public int InsertDocument(ELMERIA.CDocument Doc) { int id = InsertGetId("t_documents", new Dictionary<string, object> { { "Nom", Doc.m_Name }, { "Creation", Doc.m_Creation }, { "Description", Doc.m_Description } }); if (id == 0) return 1; Doc.m_ID = id; return 0; }
        public ELMERIA.CDocument GetDocument(int Id) { return One(r => new ELMERIA.CDocument(S(r, "Nom"), S(r, "Description")) { m_ID = I(r, "ID"), m_Creation = T(r, "Creation") }, "SELECT * FROM t_documents WHERE ID = @p0", Id); }
        public int InsertMessages(string Table, CFendatraMessage M) { return Insert(ContactTable(Table), new Dictionary<string, object> { { "messagedate", DateTime.Now }, { "sender", M.sender }, { "receiver", M.receiver }, { "message", M.text } }); }
        #endregion

        #region FIFO (t_fifo : entrées restantes au prix d'achat)
        // Table vide : l'ancienne est supprimée (RAZ, remise à zéro des quantités ou des produits)
        public int FifoCreateTable() { if (CheckTableExistance("t_fifo")) DropTable("t_fifo"); return CreateTable("t_fifo"); }
        public int FifoWrite(string Reference, decimal Qty, decimal PUA) { CreateTableIfNotExists("t_fifo"); return Insert("t_fifo", new Dictionary<string, object> { { "Reference", Reference }, { "Jour", DateTime.Now }, { "Quantite", Qty }, { "PUA", PUA } }); }

        // Sortie de Qty prise sur les entrées les plus anciennes, le reste au PUA du produit : rend le prix moyen payé
        public decimal FifoRead(string Reference, decimal Qty)
        {
            DataTable t = Query("SELECT * FROM t_fifo WHERE Reference = @p0 AND Quantite > 0 ORDER BY Jour, ID", Reference);
            if (Qty <= 0) return 0;
            decimal left = Qty, value = 0;
            if (t != null) foreach (DataRow r in t.Rows)
            {
                if (left <= 0) break;
                decimal q = Math.Min(left, D(r, "Quantite"));
                value += q * D(r, "PUA");
                left -= q;
                Exec("UPDATE t_fifo SET Quantite = Quantite - @p0 WHERE ID = @p1", q, I(r, "ID"));
            }
            if (left > 0) value += left * GetProductByReference(Reference).PUA;
            return value / Qty;
        }

        // Fichier référence;quantité;pua : rend le nombre de lignes importées
        public int ImportFifo(string FileName)
        {
            int count = 0;
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] t = line.Split(';');
                if (t.Length < 3 || !Tools.IsDecimal(t[1])) continue;
                if (FifoWrite(t[0].Trim(), Tools.ConvToDecimal3(t[1]), Tools.ConvToDecimal3(t[2])) == 0) count++;
            }
            return count;
        }
        #endregion

        #region Données SODA (t_data)
        public Dictionary<string, string> GetSodaKeyValue(string Column, string Value, char Base = 'A')
        {
            DataTable t = Query("SELECT * FROM t_data WHERE " + ContactTable(Column) + " = @p0", Value);
            if (t == null || t.Rows.Count == 0) return null;
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (DataColumn c in t.Columns) d[c.ColumnName] = S(t.Rows[0], c.ColumnName);
            return d;
        }
        public object GetValueSODA(string Column, string Value, string Field) { return Scalar("SELECT " + ContactTable(Field) + " FROM t_data WHERE " + ContactTable(Column) + " = @p0", Value); }

        // EVBENOR : chaque ligne du bon (colonnes de F_ExpeRecep) devient une fiche SODA de statut Statut ("Devis") pour le client
        public int WriteSodaEVBENOR(System.Windows.Forms.DataGridView DGV, string Statut, string Client)
        {
            int err = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in DGV.Rows)
            {
                if (row.IsNewRow || row.Cells["reference"].Value == null) continue;
                err |= Insert("t_data", new Dictionary<string, object> { { "CodeBarres", row.Cells["reference"].Value }, { "Designation", row.Cells["designation"].Value },
                    { "Quantite", row.Cells["qty"].Value }, { "Emplacement", row.Cells["location"].Value }, { "Statut", Statut }, { "client", Client } });
            }
            return err;
        }
        #endregion
    }
}
