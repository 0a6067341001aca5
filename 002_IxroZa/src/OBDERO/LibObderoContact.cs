using System.Windows.Forms;
using TelneRo;
using OBDERO;

namespace OBDERO
{
    public class LibObderoContact : IxroZa.LibSOLBENO
    {
        public int CreateContact(CContact Cont)
        {
            string sql = "INSERT into t_contacts (nom, prenom, poste, mail, tel1, tel2, listes, id_societe) VALUES(";

            sql = sql + "'" + Cont.nom + "'";
            sql = sql + ",'" + Cont.prenom + "'";
            sql = sql + ",'" + Cont.poste + "'";
            sql = sql + ",'" + Cont.mail + "'";
            sql = sql + ",'" + Cont.tel1 + "'";
            sql = sql + ",'" + Cont.tel2 + "'";
            sql = sql + ",'" + Cont.listes + "'";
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
                sql = sql + " nom = '" + Cont.nom + "'";
                sql = sql + ", prenom = '" + Cont.prenom + "'";
                sql = sql + ", poste = '" + Cont.poste + "'";
                sql = sql + ", mail = '" + Cont.mail + "'";
                sql = sql + ", tel1 = '" + Cont.tel1 + "'";
                sql = sql + ", tel2 = '" + Cont.tel2 + "'";
                sql = sql + ", listes = '" + Cont.listes + "'";
                sql = sql + ", id_societe = '" + Cont.id_societe.ToString() + "'";
                sql = sql + " where id=" + Cont.id.ToString();
                return NonQuery(sql);
            }
        }
    }
}
