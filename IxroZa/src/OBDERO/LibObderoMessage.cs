/*
 * Saves and deletes messages in t_messages and creates that table. UpdateMessage inserts a message
 * whose ID is 0 and otherwise rewrites its row. Both paths escape the text fields with
 * EscapeSqlText and write the creation date as yyyy-MM-dd in the invariant culture, so the date
 * text does not depend on the machine's regional settings and the time of day is dropped.
 */
using System.Globalization;
using System.Windows.Forms;
using TelneRo;
using OBDERO;

namespace OBDERO
{
    public class LibObderoMessage : IxroZa.LibSOLBENO
    {
        
        public int DeleteMessage(int ID)
        {
            string sql = "DELETE FROM t_messages WHERE id=" + ID.ToString();
            return NonQuery(sql);
        }
        /// <summary>
        /// The message and auteur columns hold up to 255 and 75 characters; this class does not
        /// shorten longer texts.
        /// </summary>
        public string RequestCreateTableMessage(char Base = 'X')
        {
            string sql = "CREATE TABLE `t_messages` (";
            sql = sql + CreateTableBegin(Base) + ",";
            sql += "  `message` VARCHAR(255),";
            sql += "  `auteur` VARCHAR(75),";
            sql += "  `creation` DATE,";
            sql += "  `id_affaire` INT)";
            return sql;
        }
        public int CreateTableMessage()
        {
            string sql = RequestCreateTableMessage('X');
            return NonQuery(sql);
        }
        /// <summary>
        /// As with contacts, the inserted row's id is not copied back, so the object keeps ID 0 and
        /// a second save inserts again.
        /// </summary>
        public int UpdateMessage(CMessage Message)
        {
            if (Message.ID == 0)
            {
                return InsertMessage( Message);
            }
            else
            {
                string sql = "UPDATE t_messages SET ";
                sql = sql + " message = '" + EscapeSqlText(Message.Message) + "'";
                sql = sql + ", auteur = '" + EscapeSqlText(Message.Auteur) + "'";
                sql = sql + ", creation = '" + Message.creation.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
                sql = sql + ", id_affaire = '" + Message.id_affaire.ToString() + "'";
                sql = sql + " where id=" + Message.ID.ToString();
                return NonQuery(sql);
            }
        }
        public int InsertMessage(CMessage  Message)
        {
            string sql = "INSERT into t_messages (message, auteur, creation, id_affaire) VALUES(";

            sql = sql + "'" + EscapeSqlText(Message.Message) + "'";
            sql = sql + ",'" + EscapeSqlText(Message.Auteur) + "'";
            sql = sql + ",'" + Message.creation.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
            sql = sql + "," + Message.id_affaire.ToString();
            sql += ");";
            return NonQuery(sql);
        }
    }
}
