using System;
using System.Collections.Generic;
using System.Data;
using TelneRo;

namespace IxroZa
{
    // Seconde base ("B") : création des tables et copie des enregistrements avec leur ID
    public partial class LibGSM
    {
        // CREATE TABLE de la seconde base d'après les champs d'un enregistrement
        int CreateTableB(string Table, Dictionary<string, object> Fields)
        {
            string sql = "CREATE TABLE " + Table + " (" + CreateTableBegin('B');
            foreach (KeyValuePair<string, object> f in Fields)
            {
                if (f.Key == "ID") continue;
                string type = f.Value is DateTime ? "DATETIME" : (f.Value is int ? "INT" : (f.Value is decimal || f.Value is double ? "DOUBLE" : "VARCHAR(255)"));
                sql += ", " + f.Key + " " + type;
            }
            return NonQueryB(FilterSQLServerRequest(sql + ")", 'B'));
        }

        int InsertWithIdB(string Table, Dictionary<string, object> Fields, int Id)
        {
            Fields["ID"] = Id;
            return InsertB(Table, Fields);
        }

        public int CreateTableProductsB() { Dictionary<string, object> f = ProductFields(new CProduct()); f["Propriete"] = DateTime.Now; return CreateTableB("t_produits", f); }
        public int CreateTableJournalB() { return NonQueryB(RequestCreateTableJournal('B')); }
        public int CreateTableBoxB() { return CreateTableB("t_places", new Dictionary<string, object> { { "Jour", DateTime.Now }, { "Reference", "" }, { "Emplacement", "" }, { "Quantite", 0m }, { "Reserve", "" } }); }
        public int CreateTableColisB() { return CreateTableB("t_colis", ColisFields(new CColis())); }
        public int CreateTableComposB() { return CreateTableB("t_compos", new Dictionary<string, object> { { "Composition", "" }, { "Composant", "" }, { "Nombre", 0m } }); }
        public int CreateTableContactsB(string Table) { return CreateTableB(ContactTable(Table), ContactFields(new CContactGSM())); }
        public int CreateTableMouvementsB() { return CreateTableB("t_mouvements", MouvementFields(new CMouvement())); }
        public int CreateTableOrdersB() { return CreateTableB("t_commandes", OrderFields(new COrder())); }
        public int CreateTablePanierB() { return CreateTableB("t_paniers", PanierFields(new CPanier())); }

        public List<object> RecupProductList() { return GetListID("t_produits"); }
        public List<object> RecupJournalList() { return GetListID("t_journal"); }
        public List<object> RecupOrderList() { return GetListID("t_commandes"); }
        public List<object> RecupColisList() { return GetListID("t_colis"); }
        public List<object> RecupContactList(string Table) { return GetListID(ContactTable(Table)); }

        public int InsertProductB(CProduct P) { return InsertWithIdB("t_produits", ProductFields(P), P.Id); }
        public int InsertBoxB(CBox B) { return InsertWithIdB("t_places", new Dictionary<string, object> { { "Jour", B._date }, { "Reference", B.reference }, { "Emplacement", B.emplacement }, { "Quantite", B.quantite }, { "Reserve", B.reserve } }, B.id); }
        public int InsertColisB(CColis C) { return InsertWithIdB("t_colis", ColisFields(C), C.id); }
        public int InsertComposB(CCompo C) { return InsertB("t_compos", new Dictionary<string, object> { { "Composition", C.composition }, { "Composant", C.composant }, { "Nombre", C.nombre } }); }
        public int InsertEntreeSortieB(CMouvement M) { return InsertWithIdB("t_mouvements", MouvementFields(M), M.id); }
        public int InsertOrderB(COrder O) { return InsertWithIdB("t_commandes", OrderFields(O), O.id); }
        public int InsertPanierB(CPanier P) { return InsertWithIdB("t_paniers", PanierFields(P), P.id); }
        public int InsertJobB(CContactGSM J) { return InsertContactB("t_jobs", J); }

        public CProduct GetProductByReferenceB(string Reference)
        {
            DataTable t = QueryX('B', "SELECT * FROM t_produits WHERE Reference = @p0", new object[] { Reference });
            return t == null || t.Rows.Count == 0 ? null : ToProduct(t.Rows[0]);
        }

        // Création du produit dans la seconde base
        public int OperationCreateB(CProduct P) { return InsertB("t_produits", ProductFields(P)); }
    }
}
