/*
 * Stores and reads alert rows in t_alertes, keyed by an affaire string, by building SQL text and
 * passing it to the inherited NonQuery and ExecReadLine. Every string value passes through SqlText
 * before it is quoted into a statement. Table creation puts the columns from CreateTableBegin
 * ahead of alerte, affaire and lastmodif.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using TelneRo;

namespace OBDERO
{
    public class LibObderoAlerte : IxroZa.LibSOLBENO
    {
        public int DeleteAlerte(string aff)
        {
            string sql = "DELETE FROM t_alertes WHERE affaire= '" + SqlText(aff) + "'";
            return NonQuery(sql);
        }
        private static string SqlText(string s)
        {
            // Backslashes are doubled before quotes so the added characters are not escaped twice:
            // O'B\ becomes O''B\\. A null input stays null and concatenates as nothing.
            return s == null ? null : s.Replace("\\", "\\\\").Replace("'", "''");
        }
        public string RequestCreateTableAlerte(char Base = 'X')
        {
            string sql = "CREATE TABLE `t_alertes` (";
            sql = sql + CreateTableBegin(Base) + ",";
            sql += "  `alerte` INT,";
            sql += "  `affaire` VARCHAR(45),";
            sql += "  `lastmodif` DATE)";
            return sql;
        }
        public int CreateTableAlerte()
        {
            string sql = RequestCreateTableAlerte('X');
            return NonQuery(sql);
        }
        public int InsertAlerte(CAlertes alerte)
        {
            string sql = "INSERT into t_alertes (alerte, affaire, lastmodif) VALUES(";

            sql = sql + "'" + alerte.Alerte.ToString()   + "'";
            sql = sql + ",'" + SqlText(alerte.affaire) + "'";
            // The invariant culture keeps the yyyy-MM-dd text the same on any machine locale.
            sql = sql + ",'" + alerte.LastModif.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
            sql = sql + ")";

            return NonQuery(sql);
        }
        public CAlertes GetAlerte(string affaire)
        {
            List<Object> lst = ExecReadLine("SELECT * FROM t_alertes WHERE affaire = '" + SqlText(affaire) + "'");
            // A null row returns null rather than an empty alert.
            if (lst == null) return null;

            CAlertes al = new CAlertes();
            try
            {
                // These indexes assume the row's columns come in the order ID, alerte, affaire,
                // lastmodif.
                al.ID       = (int)lst[0];
                al.Alerte = (int)lst[1];
                al.affaire = (string)lst[2];
                al.LastModif = Tools.DateSQLToSharpFrench(lst[3].ToString());
            }
            catch
            {
                // On a failed cast, the alert is returned with only the fields set before the
                // failure.
                return al;
            }
            return al;
        }
    }
}
