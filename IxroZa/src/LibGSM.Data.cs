using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using TelneRo;
using ZentaLin;

namespace IxroZa
{
    // Requêtes à valeurs en paramètres (@p0, @p1 ...) et lecture des enregistrements
    public partial class LibGSM
    {
        public const string LOG_INPUT = "Entree";
        public const string LOG_OUTPUT = "Sortie";
        public const string LOG_NEW = "Creation";
        public const string LOG_MOVE = "Deplacement";
        public const string LOG_EN_INPUT = "Input";
        public const string LOG_EN_OUTPUT = "Output";
        public const string LOG_EN_NEW = "New";

        public static bool m_LocationCustom = false;
        private string m_LotName = null;

        #region Connexion
        public virtual void SetDefaultConnection()
        {
            if (Tools.IsValidString(CConfig.Connection))
                SetConnexionString(CConfig.Connection);
        }

        DbConnection NewConnection(char Base)
        {
            string cs = Base == 'B' ? GetConnexionStringB() : GetConnexionString();
            DbConnection c;
            if (LibSQL.GetEngine(cs) == Engine.MYSQL) c = new MySqlConnection(cs);
            else c = new OleDbConnection(cs);
            c.Open();
            return c;
        }

        T RunP<T>(char Base, string Sql, object[] Values, Func<DbCommand, T> Job, T Failed)
        {
            try
            {
                using (DbConnection c = NewConnection(Base))
                using (DbCommand cmd = Command(c, Sql, Values))
                {
                    m_ErrorMsg = "";
                    return Job(cmd);
                }
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message + "\r\n" + Sql;
                return Failed;
            }
        }

        // 0 ou 1 (erreur dans ErrorMsg)
        protected int Exec(string Sql, params object[] Values) { return RunP('A', Sql, Values, c => { c.ExecuteNonQuery(); return 0; }, 1); }
        int ExecB(string Sql, params object[] Values) { return RunP('B', Sql, Values, c => { c.ExecuteNonQuery(); return 0; }, 1); }
        object Scalar(string Sql, params object[] Values) { return RunP<object>('A', Sql, Values, c => c.ExecuteScalar(), null); }

        DataTable Query(string Sql, params object[] Values) { return QueryX('A', Sql, Values); }

        DataTable QueryX(char Base, string Sql, object[] Values)
        {
            return RunP<DataTable>(Base, Sql, Values, c =>
            {
                DataTable t = new DataTable();
                using (DbDataReader r = c.ExecuteReader()) t.Load(r);
                return t;
            }, null);
        }

        List<T> Many<T>(Func<DataRow, T> Map, string Sql, params object[] Values)
        {
            DataTable t = Query(Sql, Values);
            if (t == null) return null;
            List<T> l = new List<T>();
            foreach (DataRow r in t.Rows) l.Add(Map(r));
            return l;
        }

        T One<T>(Func<DataRow, T> Map, string Sql, params object[] Values) where T : class
        {
            List<T> l = Many(Map, Sql, Values);
            return (l == null || l.Count == 0) ? null : l[0];
        }

        List<object> Column(string Sql, params object[] Values)
        {
            return Many(r => r[0] is DBNull ? (object)"" : r[0], Sql, Values);
        }

        decimal SumP(string Sql, params object[] Values) { return Tools.ConvToDecimal3(Scalar(Sql, Values)); }

        // Insère et rend l'ID créé (0 en cas d'erreur)
        int InsertGetId(string Table, Dictionary<string, object> Fields)
        {
            string sql = "INSERT INTO " + Table + " (" + string.Join(", ", Fields.Keys) + ") VALUES (";
            int i = 0;
            foreach (string k in Fields.Keys) sql += (i > 0 ? ", " : "") + "@p" + i++;
            sql += ")";
            object[] v = new List<object>(Fields.Values).ToArray();
            return RunP('A', sql, v, c =>
            {
                c.ExecuteNonQuery();
                c.Parameters.Clear();
                c.CommandText = (c.Connection is MySqlConnection) ? "SELECT LAST_INSERT_ID()" : "SELECT @@IDENTITY";
                return Tools.ConvToInt(c.ExecuteScalar());
            }, 0);
        }

        int Insert(string Table, Dictionary<string, object> Fields) { return InsertGetId(Table, Fields) > 0 ? 0 : 1; }

        // Copie dans la seconde base
        int InsertB(string Table, Dictionary<string, object> Fields)
        {
            string sql = "INSERT INTO " + Table + " (" + string.Join(", ", Fields.Keys) + ") VALUES (";
            for (int i = 0; i < Fields.Count; i++) sql += (i > 0 ? ", " : "") + "@p" + i;
            return ExecB(sql + ")", new List<object>(Fields.Values).ToArray());
        }

        int Update(string Table, Dictionary<string, object> Fields, string KeyCol, object Key)
        {
            string sql = "UPDATE " + Table + " SET ";
            int i = 0;
            foreach (string k in Fields.Keys) sql += (i > 0 ? ", " : "") + k + " = @p" + i++;
            sql += " WHERE " + KeyCol + " = @p" + i;
            List<object> v = new List<object>(Fields.Values);
            v.Add(Key);
            return Exec(sql, v.ToArray());
        }
        #endregion

        #region Lecture des colonnes
        static object Col(DataRow r, string c) { return r.Table.Columns.Contains(c) && !(r[c] is DBNull) ? r[c] : null; }
        // A date as the journal writes and reads it (dd/MM/yyyy, CPeriod.DateSQLToSharpFrench), whatever the culture
        static string S(DataRow r, string c) { object o = Col(r, c); return o == null ? "" : o is DateTime ? ((DateTime)o).ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) : o.ToString(); }
        static int I(DataRow r, string c) { return Tools.ConvToInt(Col(r, c)); }
        static decimal D(DataRow r, string c) { return Tools.ConvToDecimal3(Col(r, c)); }
        static DateTime T(DataRow r, string c) { object o = Col(r, c); return o is DateTime ? (DateTime)o : (o == null ? DateTime.MinValue : Tools.ConvToDate(o.ToString())); }
        #endregion

        #region Enregistrements
        static CProduct ToProduct(DataRow r)
        {
            CProduct p = new CProduct();
            p.Id = I(r, "ID"); p.Reference = S(r, "Reference");
            for (int i = 0; i < CProduct.MAX_REFS; i++) p.Ref[i] = S(r, "Ref" + (i + 2));
            p.Designation = S(r, "Designation"); p.Famille = S(r, "Famille"); p.SousFamille = S(r, "SousFamille");
            p.Fournisseur = S(r, "Fournisseur"); p.Emplacement = S(r, "Emplacement"); p.Unit = S(r, "Unite"); p.Money = S(r, "Devise");
            p.Comment = S(r, "Commentaire"); p.Client = S(r, "Client"); p.Project = S(r, "Affaire");
            p.Destination1 = S(r, "Destination1"); p.Destination2 = S(r, "Destination2"); p.Destination3 = S(r, "Destination3");
            p.Destination4 = S(r, "Destination4"); p.Destination5 = S(r, "Destination5"); p.Destination6 = S(r, "Destination6");
            p.Quantite = D(r, "Quantite"); p.Mini = D(r, "Mini"); p.Maxi = D(r, "Maxi");
            p.PUA = D(r, "PUA"); p.PUV = D(r, "PUV"); p.PUV2 = D(r, "PUV2"); p.PU1 = D(r, "PU1"); p.PU2 = D(r, "PU2");
            p.PTA = D(r, "PTA"); p.PTV = D(r, "PTV");
            p.Facture = T(r, "Facture"); p.ProprieteDate = T(r, "Propriete");
            for (int i = 0; i < p.m_reff.Length; i++) p.m_reff[i] = S(r, "Reff" + i);
            return p;
        }

        static Dictionary<string, object> ProductFields(CProduct p)
        {
            Dictionary<string, object> f = new Dictionary<string, object>();
            f["Reference"] = p.Reference;
            for (int i = 0; i < CProduct.MAX_REFS; i++) f["Ref" + (i + 2)] = p.Ref[i] ?? "";
            f["Designation"] = p.Designation; f["Famille"] = p.Famille; f["SousFamille"] = p.SousFamille;
            f["Fournisseur"] = p.Fournisseur; f["Emplacement"] = p.Emplacement; f["Unite"] = p.Unit; f["Devise"] = p.Money;
            f["Commentaire"] = p.Comment; f["Client"] = p.Client; f["Affaire"] = p.Project;
            f["Destination1"] = p.Destination1; f["Destination2"] = p.Destination2; f["Destination3"] = p.Destination3;
            f["Destination4"] = p.Destination4; f["Destination5"] = p.Destination5; f["Destination6"] = p.Destination6;
            f["Quantite"] = p.Quantite; f["Mini"] = p.Mini; f["Maxi"] = p.Maxi;
            f["PUA"] = p.PUA; f["PUV"] = p.PUV; f["PUV2"] = p.PUV2; f["PU1"] = p.PU1; f["PU2"] = p.PU2; f["PTA"] = p.PTA; f["PTV"] = p.PTV;
            f["Facture"] = p.Facture;
            if (p.ProprieteDate != DateTime.MinValue) f["Propriete"] = p.ProprieteDate;
            // fournisseurs multiples : référence (paire) et fournisseur (impaire)
            for (int i = 0; i < Math.Min(2 * CConfig.MultipleSuppliers, p.m_reff.Length); i++) f["Reff" + i] = p.m_reff[i] ?? "";
            return f;
        }

        static CBox ToBox(DataRow r)
        {
            CBox b = new CBox();
            b.id = I(r, "ID"); b.reference = S(r, "Reference"); b.emplacement = S(r, "Emplacement");
            b.quantite = D(r, "Quantite"); b.reserve = S(r, "Reserve"); b._date = T(r, "Jour");
            return b;
        }

        static CLot ToLot(DataRow r)
        {
            CLot l = new CLot();
            l.Id = I(r, "ID"); l.Prod_Id = I(r, "prod_Id"); l.Reference = S(r, "Reference"); l.Nom = S(r, "Nom");
            l.Qty = D(r, "Qty"); l.Dlc = T(r, "Dlc");
            return l;
        }

        static CContactGSM ToContact(DataRow r)
        {
            CContactGSM c = new CContactGSM();
            c.Id = I(r, "ID"); c.Societe = S(r, "Societe"); c.Sigle = S(r, "Sigle"); c.Web = S(r, "Web"); c.Adresse = S(r, "Adresse");
            c.Code = S(r, "Code"); c.Ville = S(r, "Ville"); c.Pays = S(r, "Pays"); c.Nom = S(r, "Nom"); c.Prenom = S(r, "Prenom");
            c.Poste = S(r, "Poste"); c.Tel1 = S(r, "Tel1"); c.Tel2 = S(r, "Tel2"); c.Fax = S(r, "Fax"); c.Mail = S(r, "Mail");
            return c;
        }

        static Dictionary<string, object> ContactFields(CContactGSM c)
        {
            return new Dictionary<string, object> { { "Societe", c.Societe }, { "Sigle", c.Sigle }, { "Web", c.Web }, { "Adresse", c.Adresse },
                { "Code", c.Code }, { "Ville", c.Ville }, { "Pays", c.Pays }, { "Nom", c.Nom }, { "Prenom", c.Prenom }, { "Poste", c.Poste },
                { "Tel1", c.Tel1 }, { "Tel2", c.Tel2 }, { "Fax", c.Fax }, { "Mail", c.Mail } };
        }

        static CLogbook ToLogbook(DataRow r)
        {
            CLogbook l = new CLogbook();
            l.Id = I(r, "ID"); l.ID_prod = I(r, "ID_prod"); l.Dates = S(r, "Dates"); l.Type = S(r, "Type"); l.Reference = S(r, "Reference");
            l.Ref2 = S(r, "Ref2"); l.Ref3 = S(r, "Ref3"); l.Ref4 = S(r, "Ref4"); l.Ref5 = S(r, "Ref5"); l.Ref6 = S(r, "Ref6");
            l.Ref7 = S(r, "Ref7"); l.Ref8 = S(r, "Ref8"); l.Ref9 = S(r, "Ref9");
            l.Designation = S(r, "Designation"); l.Famille = S(r, "Famille"); l.SousFamille = S(r, "SousFamille"); l.Fournisseur = S(r, "Fournisseur");
            l.Emplacement = S(r, "Emplacement"); l.Unit = S(r, "Unite"); l.Client = S(r, "Client"); l.Project = S(r, "Affaire");
            l.Commentaire = S(r, "Commentaire"); l.SST = S(r, "SousStock"); l.Lot = S(r, "Lot"); l.User = S(r, "Utilisateur"); l.User1 = S(r, "User1");
            l.Destination1 = S(r, "Destination1"); l.Destination2 = S(r, "Destination2"); l.Destination3 = S(r, "Destination3");
            l.Destination4 = S(r, "Destination4"); l.Destination5 = S(r, "Destination5"); l.Destination6 = S(r, "Destination6");
            l.Mouvement = (double)D(r, "Mouvement"); l.Quantite = (double)D(r, "Quantite"); l.Mini = (double)D(r, "Mini");
            l.PUA = (double)D(r, "PUA"); l.PTA = (double)D(r, "PTA"); l.PUV = (double)D(r, "PUV"); l.PTV = (double)D(r, "PTV");
            l.Facture = T(r, "Facturation"); l.ProprieteDate = T(r, "Propriete");
            return l;
        }

        static Dictionary<string, object> LogbookFields(CLogbook l)
        {
            return new Dictionary<string, object> { { "ID_prod", l.ID_prod }, { "Dates", Tools.ConvToDate(l.Dates) }, { "Type", l.Type }, { "Reference", l.Reference },
                { "Ref2", l.Ref2 }, { "Ref3", l.Ref3 }, { "Ref4", l.Ref4 }, { "Ref5", l.Ref5 }, { "Ref6", l.Ref6 }, { "Ref7", l.Ref7 }, { "Ref8", l.Ref8 }, { "Ref9", l.Ref9 },
                { "Designation", l.Designation }, { "Famille", l.Famille }, { "SousFamille", l.SousFamille }, { "Fournisseur", l.Fournisseur },
                { "Emplacement", l.Emplacement }, { "Unite", l.Unit }, { "Client", l.Client }, { "Affaire", l.Project }, { "Commentaire", l.Commentaire },
                { "SousStock", l.SST }, { "Lot", l.Lot }, { "Utilisateur", l.User }, { "User1", l.User1 },
                { "Destination1", l.Destination1 }, { "Destination2", l.Destination2 }, { "Destination3", l.Destination3 },
                { "Destination4", l.Destination4 }, { "Destination5", l.Destination5 }, { "Destination6", l.Destination6 },
                { "Mouvement", l.Mouvement }, { "Quantite", l.Quantite }, { "Mini", l.Mini }, { "PUA", l.PUA }, { "PTA", l.PTA }, { "PUV", l.PUV }, { "PTV", l.PTV } };
        }

        static CPanier ToPanier(DataRow r)
        {
            CPanier p = new CPanier();
            p.id = I(r, "ID"); p.name = S(r, "Nom"); p.jour = T(r, "Jour"); p.sstock = S(r, "Sstock"); p.status = S(r, "Statut");
            p.client = S(r, "Client"); p.affaire = S(r, "Affaire"); p.comment = S(r, "Commentaire");
            return p;
        }

        static Dictionary<string, object> PanierFields(CPanier p)
        {
            return new Dictionary<string, object> { { "Nom", p.name }, { "Jour", p.jour }, { "Sstock", p.sstock }, { "Statut", p.status },
                { "Client", p.client }, { "Affaire", p.affaire }, { "Commentaire", p.comment } };
        }

        static CMouvement ToMouvement(DataRow r)
        {
            CMouvement m = new CMouvement();
            m.id = I(r, "ID"); m.id_cart = I(r, "id_cart"); m.bac.reference = S(r, "Reference"); m.bac.quantite = D(r, "Quantite");
            m.bac.initialQty = D(r, "initialqty"); m.bac.type = S(r, "Type"); m.place = S(r, "Emplacement"); m.price = D(r, "Prix");
            return m;
        }

        static Dictionary<string, object> MouvementFields(CMouvement m)
        {
            return new Dictionary<string, object> { { "id_cart", m.id_cart }, { "Reference", m.bac.reference }, { "Quantite", m.bac.quantite },
                { "Type", m.bac.type }, { "Emplacement", m.place }, { "Prix", m.price } };
        }

        static COrder ToOrder(DataRow r)
        {
            COrder o = new COrder();
            o.id = I(r, "ID"); o.code = S(r, "Code"); o.fournisseur = S(r, "Fournisseur"); o.client = S(r, "Client"); o.statut = S(r, "Statut");
            o.creation = T(r, "Jour"); o.livraison = T(r, "Livraison"); o.comment = S(r, "Commentaire"); o.affaire = S(r, "Affaire");
            o.lancement = T(r, "Lancement"); o.cloture = T(r, "Cloture");
            return o;
        }

        static Dictionary<string, object> OrderFields(COrder o)
        {
            return new Dictionary<string, object> { { "Code", o.code }, { "Fournisseur", o.fournisseur }, { "Client", o.client }, { "Statut", o.statut },
                { "Jour", o.creation }, { "Livraison", o.livraison }, { "Commentaire", o.comment } };
        }

        static CColis ToColis(DataRow r)
        {
            CColis c = new CColis();
            c.id = I(r, "ID"); c.operation = I(r, "Operation"); c.reference = S(r, "Reference");
            c.quantite = D(r, "Quantite"); c.prix = D(r, "Prix"); c.reel = D(r, "Reel");
            return c;
        }

        static Dictionary<string, object> ColisFields(CColis c)
        {
            return new Dictionary<string, object> { { "Operation", c.operation }, { "Reference", c.reference }, { "Quantite", c.quantite },
                { "Prix", c.prix }, { "Reel", c.reel }, { "Jour", DateTime.Now } };
        }

        static CCompo ToCompo(DataRow r)
        {
            CCompo c = new CCompo();
            c.composition = S(r, "Composition"); c.composant = S(r, "Composant"); c.nombre = D(r, "Nombre");
            return c;
        }

        static COperation ToOperation(DataRow r)
        {
            COperation o = new COperation();
            o.id = I(r, "ID"); o.numero = I(r, "Numero"); o.reference = S(r, "Reference"); o.quantite = D(r, "Quantite");
            o.statut = S(r, "Statut"); o.creation = T(r, "Debut"); o.livraison = T(r, "Fin"); o.comment = S(r, "Commentaire");
            o.quantiteTermine = D(r, "Partiel"); o.quantiteTotale = o.quantite;
            return o;
        }

        static Dictionary<string, object> OperationFields(COperation o)
        {
            return new Dictionary<string, object> { { "Numero", o.numero }, { "Reference", o.reference }, { "Quantite", o.quantite },
                { "Statut", o.statut }, { "Debut", o.creation }, { "Fin", o.livraison }, { "Commentaire", o.comment }, { "Partiel", o.quantiteTermine } };
        }

        static CRental ToRental(DataRow r)
        {
            CRental l = new CRental();
            l.id = I(r, "ID"); l.reference = S(r, "Reference"); l.client = S(r, "Client"); l.quantite = D(r, "Quantite");
            l.tarif = D(r, "Tarif"); l.statut = S(r, "Statut"); l.debut = T(r, "Debut"); l.fin = T(r, "Fin");
            return l;
        }

        static Dictionary<string, object> RentalFields(CRental l)
        {
            return new Dictionary<string, object> { { "Reference", l.reference }, { "Client", l.client }, { "Quantite", l.quantite },
                { "Tarif", l.tarif }, { "Statut", l.statut }, { "Debut", l.debut }, { "Fin", l.fin } };
        }
        #endregion
    }
}
