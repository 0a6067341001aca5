using System.Windows.Forms;
using TelneRo;
using OBDERO;

namespace OBDERO
{
    public class LibObderoContact : IxroZa.LibSOLBENO
    {
        private static string Esc(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        public int CreateContact(CContact Cont)
        {
            string sql = "INSERT into t_contacts (nom, prenom, poste, mail, tel1, tel2, listes, id_societe) VALUES(";

            sql = sql + "'" + Esc(Cont.nom) + "'";
            sql = sql + ",'" + Esc(Cont.prenom) + "'";
            sql = sql + ",'" + Esc(Cont.poste) + "'";
            sql = sql + ",'" + Esc(Cont.mail) + "'";
            sql = sql + ",'" + Esc(Cont.tel1) + "'";
            sql = sql + ",'" + Esc(Cont.tel2) + "'";
            sql = sql + ",'" + Esc(Cont.listes) + "'";
            sql = sql + "," + Cont.id_societe.ToString();
            sql += ");";
            return NonQuery(sql);
        }
        public int UpdateContact(CContact Cont)
        {
            if (Cont.id == 0)
            {
                return CreateContact(Cont);
            }
            else
            {
                string sql = "UPDATE t_contacts SET ";
                sql = sql + " nom = '" + Esc(Cont.nom) + "'";
                sql = sql + ", prenom = '" + Esc(Cont.prenom) + "'";
                sql = sql + ", poste = '" + Esc(Cont.poste) + "'";
                sql = sql + ", mail = '" + Esc(Cont.mail) + "'";
                sql = sql + ", tel1 = '" + Esc(Cont.tel1) + "'";
                sql = sql + ", tel2 = '" + Esc(Cont.tel2) + "'";
                sql = sql + ", listes = '" + Esc(Cont.listes) + "'";
                sql = sql + ", id_societe = '" + Cont.id_societe.ToString() + "'";
                sql = sql + " where id=" + Cont.id.ToString();
                return NonQuery(sql);
            }
        }
    }
}
