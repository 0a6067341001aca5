/*
 * Saves CContact objects into t_contacts by building INSERT and UPDATE statements, passing each
 * text field through EscapeSqlText before quoting it. UpdateContact is the single entry point for
 * saving: a contact whose id is still 0 is inserted, and otherwise its existing row is rewritten.
 */
using System.Windows.Forms;
using TelneRo;
using OBDERO;

namespace OBDERO
{
    public class LibObderoContact : IxroZa.LibSOLBENO
    {
        /// <summary>
        /// The new row's id is not copied back into Cont, so saving the same object again inserts a
        /// second row.
        /// </summary>
        public int CreateContact(CContact Cont)
        {
            string sql = "INSERT into t_contacts (nom, prenom, poste, mail, tel1, tel2, listes, id_societe) VALUES(";

            sql = sql + "'" + EscapeSqlText(Cont.nom) + "'";
            sql = sql + ",'" + EscapeSqlText(Cont.prenom) + "'";
            sql = sql + ",'" + EscapeSqlText(Cont.poste) + "'";
            sql = sql + ",'" + EscapeSqlText(Cont.mail) + "'";
            sql = sql + ",'" + EscapeSqlText(Cont.tel1) + "'";
            sql = sql + ",'" + EscapeSqlText(Cont.tel2) + "'";
            sql = sql + ",'" + EscapeSqlText(Cont.listes) + "'";
            sql = sql + "," + Cont.id_societe.ToString();
            sql += ");";
            return NonQuery(sql);
        }
        /// <summary>
        /// An id of 0 marks a contact that was never saved; the CContact constructor leaves it at
        /// 0.
        /// </summary>
        public int UpdateContact(CContact Cont)
        {
            if (Cont.id == 0)
            {
                return CreateContact(Cont);
            }
            else
            {
                string sql = "UPDATE t_contacts SET ";
                sql = sql + " nom = '" + EscapeSqlText(Cont.nom) + "'";
                sql = sql + ", prenom = '" + EscapeSqlText(Cont.prenom) + "'";
                sql = sql + ", poste = '" + EscapeSqlText(Cont.poste) + "'";
                sql = sql + ", mail = '" + EscapeSqlText(Cont.mail) + "'";
                sql = sql + ", tel1 = '" + EscapeSqlText(Cont.tel1) + "'";
                sql = sql + ", tel2 = '" + EscapeSqlText(Cont.tel2) + "'";
                sql = sql + ", listes = '" + EscapeSqlText(Cont.listes) + "'";
                sql = sql + ", id_societe = '" + Cont.id_societe.ToString() + "'";
                sql = sql + " where id=" + Cont.id.ToString();
                return NonQuery(sql);
            }
        }
    }
}
