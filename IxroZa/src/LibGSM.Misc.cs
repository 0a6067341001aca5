using System;
using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
    // Approvisionnements, demandes, dotations, réceptions (t_appros, t_demandes, t_dotations, t_receptions) ; divers
    public partial class LibGSM
    {
        public int _Exec(string Sql) { return NonQuery(Sql); }

        // Référence : sous-famille, Ref2, Ref3 jointes par '-'
        public static string MakeReferenceSylaro(string SousFamille, string Ref2, string Ref3)
        {
            List<string> l = new List<string>();
            foreach (string s in new string[] { SousFamille, Ref2, Ref3 }) if (Tools.IsValidString(s)) l.Add(s.Trim());
            return string.Join("-", l);
        }

        // Prochaine référence de laboratoire : plus grande référence numérique + 1
        public string GetLastReferenceLab() { int n = GetLastReference(); return n == 0 ? null : (n + 1).ToString(); }

        decimal Appro(string Column, string Reference) { return SumP("SELECT " + Column + " FROM t_appros WHERE Reference = @p0", Reference); }
        int SetAppro(string Column, string Reference, decimal Qty)
        {
            if (Scalar("SELECT ID FROM t_appros WHERE Reference = @p0", Reference) == null)
                return Insert("t_appros", new Dictionary<string, object> { { "Reference", Reference }, { Column, Qty } });
            return Exec("UPDATE t_appros SET " + Column + " = @p0 WHERE Reference = @p1", Qty, Reference);
        }

        public decimal GetMyQteDemandee(string Reference) { return Appro("Demandes", Reference); }
        public decimal GetMyQteAttendue(string Reference) { return Appro("Attendues", Reference); }
        public int UpdateApprosQteDemandes(string Reference, decimal Qty) { return SetAppro("Demandes", Reference, Qty); }
        public int UpdateApprosQteAttendues(string Reference, decimal Qty) { return SetAppro("Attendues", Reference, Qty); }

        // Quantité de l'article dans la demande (ou intervention) Num
        public decimal GetMyOldOrder(string Article, object Num, string Table) { return SumP("SELECT Quantite FROM " + ContactTable(Table) + " WHERE SIMPAC = @p0 AND intervention = @p1", Article, Num); }
        public int UpdateCustomDemand(string Table, string Column, object Value, object Id) { return Exec("UPDATE " + ContactTable(Table) + " SET " + ContactTable(Column) + " = @p0 WHERE ID = @p1", Value, Id); }
        public int UpdateCustomDemand2(string Table, string Column, object Value, object Article, object Num) { return Exec("UPDATE " + ContactTable(Table) + " SET " + ContactTable(Column) + " = @p0 WHERE SIMPAC = @p1 AND intervention = @p2", Value, Article, Num); }
        public int UpdateDemandStatutGSM(object Num, string Statut) { return Exec("UPDATE t_demandes SET Statut = @p0 WHERE intervention = @p1", Statut, Num); }
        public int UpdateDotationStatutGSM(object Num, string Statut) { return Exec("UPDATE t_dotations SET Statut = @p0 WHERE intervention = @p1", Statut, Num); }
        public int UpdateReceptionQteRestante(decimal Qty, string Article, object Num) { return Exec("UPDATE t_receptions SET Quantite_preparee = Quantite - @p0 WHERE SIMPAC = @p1 AND intervention = @p2", Qty, Article, Num); }
    }
}
