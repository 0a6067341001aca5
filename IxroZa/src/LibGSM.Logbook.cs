using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    // Journal des mouvements (t_journal) et tables créées par le programme
    public partial class LibGSM
    {
        #region Journal
        // Ligne de journal du mouvement Mouvement de Prod ; Comment s'ajoute au commentaire, User1 et User (utilisateur) si donnés
        public int InsertLogbook3(string Operation, CProduct Prod, decimal Mouvement = 0, string SST = null, CLot Lot = null, string Comment = null, string User1 = null, string User = null)
        {
            if (Prod == null) return 1;
            if (!Local.French()) Operation = Translate(Operation);
            string client = ClientForLogbook(Prod);
            client = client.Length > 3 ? client.Substring(2, client.Length - 3).Replace("''", "'") : "";
            string comment = Prod.Comment ?? "";
            if (Tools.IsValidString(Comment)) comment = Tools.IsValidString(comment) ? comment + " " + Comment : Comment;
            string lot = Lot != null ? Lot.Nom : (m_LotName ?? "");

            List<object> values = new List<object>();
            string fields = LogbookFieldList();
            string pars = "";
            foreach (string f0 in fields.Split(','))
            {
                string f = f0.Trim();
                if (f == "") continue;
                object v;
                switch (f)
                {
                    case "Dates": v = m_RealTimeLog ? m_LogDate : DateTime.Now; break;
                    case "Type": v = Operation; break;
                    case "Commentaire": v = comment; break;
                    case "Famille": v = Prod.Famille; break;
                    case "SousFamille": v = Prod.SousFamille; break;
                    case "ID_prod": v = Prod.Id; break;
                    case "Designation": v = Prod.Designation; break;
                    case "Fournisseur": v = Prod.Fournisseur; break;
                    case "Quantite": v = Prod.Quantite; break;
                    case "Mouvement": v = Mouvement; break;
                    case "Reference": v = Prod.Reference; break;
                    case "Mini": v = Prod.Mini; break;
                    case "Emplacement": v = Prod.Emplacement; break;
                    case "PUA": v = Prod.PUA; break;
                    case "PTA": v = Mouvement * Prod.PUA; break;
                    case "PUV": v = Prod.PUV; break;
                    case "PTV": v = Mouvement * Prod.PUV; break;
                    case "Unite": v = Prod.Unit; break;
                    case "Utilisateur": v = Tools.IsValidString(User) ? User : CConfig.LoginUser; break;
                    case "Facturation": v = Prod.Facture; break;
                    case "Affaire": v = Prod.Project; break;
                    case "SousStock": v = SST ?? ""; break;
                    case "Client": v = client; break;
                    case "Destination1": v = Prod.Destination1; break;
                    case "Destination2": v = Prod.Destination2; break;
                    case "Destination3": v = Prod.Destination3; break;
                    case "Destination4": v = Prod.Destination4; break;
                    case "Destination5": v = Prod.Destination5; break;
                    case "Destination6": v = Prod.Destination6; break;
                    case "Lot": v = lot; break;
                    case "DLC": v = Lot != null ? (object)Lot.Dlc : null; break;
                    case "Propriete": v = Prod.ProprieteDate == DateTime.MinValue ? null : (object)Prod.ProprieteDate; break;
                    case "User1": v = User1 ?? ""; break;
                    case "User2": v = ""; break;
                    default: v = f.StartsWith("Ref") ? Prod.Ref[Tools.ConvToInt(f.Substring(3)) - 2] : null; break;
                }
                pars += (values.Count > 0 ? ", " : "") + "@p" + values.Count;
                values.Add(v);
            }
            int error = Exec("INSERT INTO t_journal (" + fields + ") VALUES (" + pars + ")", values.ToArray());
            if (error == 0 && Mouvement != 0 && (Operation == LOG_INPUT || Operation == LOG_OUTPUT))
                error = UpdateRentals(Prod, Mouvement);
            return error;
        }

        // Ligne préparée : type, commentaire, client, affaire, sous-stock du CLogbook
        public int InsertLogbook4(CLogbook Log, CProduct Prod, CLot Lot)
        {
            if (Tools.IsValidString(Log.Client)) Prod.Client = Log.Client;
            if (Tools.IsValidString(Log.Project)) Prod.Project = Log.Project;
            if (Tools.IsValidString(Log.Emplacement)) Prod.Emplacement = Log.Emplacement;
            return InsertLogbook3(Log.Type, Prod, (decimal)Log.Mouvement, Log.SST, Lot, Log.Commentaire);
        }

        public int InsertLogbookUnformated(CLogbook Log) { return Insert("t_journal", LogbookFields(Log)); }

        public int InsertLogbookUnformated2(CLogbook Log)
        {
            Dictionary<string, object> f = LogbookFields(Log);
            f["ID"] = Log.Id;
            return InsertB("t_journal", f);
        }

        public CLogbook GetLogbookById(int Id) { return One(ToLogbook, "SELECT * FROM t_journal WHERE ID = @p0", Id); }
        public int UpdateLogbook(CLogbook Log) { return Update("t_journal", LogbookFields(Log), "ID", Log.Id); }
        public int UpdateAllLogbook(CLogbook Log, bool KeepDate, bool KeepUser)
        {
            Dictionary<string, object> f = LogbookFields(Log);
            if (KeepDate) f.Remove("Dates");
            if (KeepUser) f.Remove("Utilisateur");
            return Update("t_journal", f, "ID", Log.Id);
        }
        public int UpdateLogbookComment(int Id, string Comment) { return Exec("UPDATE t_journal SET Commentaire = @p0 WHERE ID = @p1", Comment, Id); }

        public void ErrorLogbook()
        {
            MessageBox.Show(Local.Text("Erreur d'écriture dans le journal", "Logbook write error") + "\r\n" + ErrorMsg);
        }

        // Plus grande valeur numérique de la colonne
        public string GetMaxNumFromLogbook(string Column)
        {
            long max = 0;
            List<object> l = this.Column("SELECT DISTINCT " + Column + " FROM t_journal");
            if (l != null) foreach (object o in l) if (long.TryParse(o.ToString(), out long n) && n > max) max = n;
            return max.ToString();
        }

        // Nombre de mouvements (sorties si Outputs, sinon entrées) entre deux dates : somme de Column
        public int LogBookGetCount(string Reference, DateTime Begin, DateTime End, string Column, string Table, bool Outputs)
        {
            return Tools.ConvToInt(SumP("SELECT SUM(" + Column + ") FROM " + Table + " WHERE Reference = @p0 AND Dates BETWEEN @p1 AND @p2 AND Mouvement " + (Outputs ? "< 0" : "> 0"),
                Reference, Begin, End.Date.AddDays(1)));
        }

        public List<object> LogBookGetCount2(string Reference, DateTime Begin, DateTime End, string Columns, string Table)
        {
            DataTable t = Query("SELECT " + Columns + " FROM " + Table + " WHERE Reference = @p0 AND Dates BETWEEN @p1 AND @p2 ORDER BY Dates", Reference, Begin, End.Date.AddDays(1));
            if (t == null) return null;
            List<object> l = new List<object>();
            foreach (DataRow r in t.Rows) l.AddRange(r.ItemArray);
            return l;
        }

        // Somme des mouvements depuis Date
        public decimal LogBookGetMoves(string Reference, DateTime Date) { return SumP("SELECT SUM(Mouvement) FROM t_journal WHERE Reference = @p0 AND Dates >= @p1", Reference, Date); }

        // Valeur des dernières sorties LogType (PTA) ramenée à Qty
        public decimal GetCompoPriceFromLogbook(string LogType, decimal Qty)
        {
            DataTable t = Query("SELECT Mouvement, PTA FROM t_journal WHERE Type = @p0 AND Dates = (SELECT MAX(Dates) FROM t_journal WHERE Type = @p0)", LogType);
            if (t == null || Qty == 0) return 0;
            decimal total = 0;
            foreach (DataRow r in t.Rows) total += Math.Abs(D(r, "PTA"));
            return total / Qty;
        }
        #endregion

        #region Tables
        static readonly Dictionary<string, string> m_TableColumns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "t_places", "Jour DATETIME, Reference VARCHAR(255), Emplacement VARCHAR(255), Quantite DOUBLE, Reserve VARCHAR(255)" },
            { "t_inventaire", "Famille VARCHAR(255), SousFamille VARCHAR(255), Reference VARCHAR(255), Ref2 VARCHAR(255), Designation VARCHAR(255), Unite VARCHAR(255), Emplacement VARCHAR(255), Quantite DOUBLE, Reel DOUBLE, Difference DOUBLE, Jour DATETIME" },
            { "t_encours", "Reference VARCHAR(255), Quantite DOUBLE" },
            { "t_fifo", "Reference VARCHAR(255), Jour DATETIME, Quantite DOUBLE, PUA DOUBLE" },
            { "t_edi", "status VARCHAR(255), reception DATETIME, emission DATETIME, name VARCHAR(255), link VARCHAR(255), comment TEXT, fileContent TEXT" },
            { "t_documents", "Nom VARCHAR(255), Creation DATETIME, Description VARCHAR(255)" },
            { "t_sousstocks", "Nom VARCHAR(255), Numero INT" },
            { "t_messages", "messagedate DATETIME, sender VARCHAR(255), receiver VARCHAR(255), message TEXT" },
        };

        const string CONTACT_COLUMNS = "Societe VARCHAR(255), Sigle VARCHAR(255), Web VARCHAR(255), Adresse VARCHAR(255), Code VARCHAR(255), Ville VARCHAR(255), Pays VARCHAR(255), Nom VARCHAR(255), Prenom VARCHAR(255), Poste VARCHAR(255), Tel1 VARCHAR(255), Tel2 VARCHAR(255), Fax VARCHAR(255), Mail VARCHAR(255)";

        string RequestCreateTable(string Table, char Base)
        {
            string cols;
            if (!m_TableColumns.TryGetValue(Table, out cols)) cols = CONTACT_COLUMNS + (Table.Equals("t_jobs", StringComparison.OrdinalIgnoreCase) ? ", Statut VARCHAR(255)" : "");
            return FilterSQLServerRequest("CREATE TABLE " + Table + " (" + CreateTableBegin(Base) + ", " + cols + ")", Base);
        }

        public int CreateTable(string Table) { return NonQuery(RequestCreateTable(Table, 'X')); }

        public int CreateTableIfNotExists(string Table) { return CheckTableExistance(Table) ? 0 : CreateTable(Table); }

        // Crée la table absente signalée par une erreur de lecture
        public void CreateTableOnError(Control Parent, string Table)
        {
            if (CheckTableExistance(Table)) return;
            if (Local.MyQuestion(Parent, "La table " + Table + " est absente, la créer ?", "Table " + Table + " is missing, create it?"))
                Error(CreateTable(Table));
        }

        public string RequestCreateTableJournal(char Base)
        {
            string sql = "CREATE TABLE t_journal (" + CreateTableBegin(Base) + ", Dates DATETIME, Type VARCHAR(255), Commentaire TEXT, Famille VARCHAR(255), SousFamille VARCHAR(255), ID_prod INT, Designation VARCHAR(255), Fournisseur VARCHAR(255), Quantite DOUBLE, Mouvement DOUBLE, Reference VARCHAR(255)";
            for (int i = 2; i < CProduct.MAX_REFS + 2; i++) sql += ", Ref" + i + " VARCHAR(255)";
            sql += ", Mini DOUBLE, Emplacement VARCHAR(255), PUA DOUBLE, PTA DOUBLE, PUV DOUBLE, PTV DOUBLE, Unite VARCHAR(255), Utilisateur VARCHAR(255), Facturation VARCHAR(255), Affaire VARCHAR(255), SousStock VARCHAR(255), Client VARCHAR(255)";
            for (int i = 1; i <= 6; i++) sql += ", Destination" + i + " VARCHAR(255)";
            sql += ", Lot VARCHAR(255), DLC DATETIME, Propriete VARCHAR(255), User1 VARCHAR(255), User2 VARCHAR(255))";
            return FilterSQLServerRequest(sql, Base);
        }
        #endregion
    }
}
