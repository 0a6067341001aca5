/*
 * Creates, reads, updates and deletes rows of the t_budgets table through LibSOLBENO helpers,
 * building each statement by concatenating integer values into the SQL text. A budget row is first
 * inserted with only its total and affaire id. UpdateBudget then fills every cost column of the
 * rows whose id_affaire matches, and GetBudget looks a budget up by that same affaire id.
 */
using System;
using System.Collections.Generic;
using OBDERO;

namespace OBDERO
{
    public class LibObderoBudget : IxroZa.LibSOLBENO
    {
        
        /// <summary>
        /// Reads one line for the affaire, with the id quoted as text; a null result from
        /// ExecReadLine, or a first column that is not an int, makes the result null.
        /// </summary>
        public CBudget GetBudget(int id_aff)
        {
            List<Object> lst = ExecReadLine("SELECT * FROM t_budgets WHERE id_affaire = '" + id_aff.ToString() + "'");
            if (lst == null) return null;

            CBudget aa = new CBudget();
            try
            {
                aa.ID = (int)lst[0];
            }
            catch
            {
                return null;
            }
            return aa;
        }

        /// <summary>
        /// Deletes by the budget row's own id, not by id_affaire.
        /// </summary>
        public int DeleteAffaire(int ID)
        {
            string sql = "DELETE FROM t_budgets WHERE id=" + ID.ToString();
            return NonQuery(sql);
        }
        /// <summary>
        /// Same pattern as the affaire table: CreateTableBegin(Base) adds the leading columns, then
        /// there is one INT column per CBudget amount plus id_affaire.
        /// </summary>
        public string RequestCreateTableBudget(char Base = 'X')
        {
            string sql = "CREATE TABLE `t_budgets` (";
            sql = sql + CreateTableBegin(Base) + ",";
            sql += "  `budgetTotal` INT,";
            sql += "  `ossatures` INT,";
            sql += "  `plancher_duripanel` INT,";
            sql += "  `isolation_plancher` INT,";
            sql += "  `sol_pvc` INT,";
            sql += "  `mur_ext` INT,";
            sql += "  `mur_int` INT,";
            sql += "  `cloisons` INT,";
            sql += "  `plafond` INT,";
            sql += "  `couverture` INT,";
            sql += "  `menuiserie_interieur` INT,";
            sql += "  `menuiserie_ext` INT,";
            sql += "  `peinture` INT,";
            sql += "  `kit_assemblage` INT,";
            sql += "  `plomberie` INT,";
            sql += "  `electricite` INT,";
            sql += "  `climatisation` INT,";
            sql += "  `informatique` INT,";
            sql += "  `terasse_bardage` INT,";
            sql += "  `auvent_escalier` INT,";
            sql += "  `main_oeuvre` INT,";
            sql += "  `divers` INT,";
            sql += "  `id_affaire` INT)";
            return sql;
        }
        public int CreateTableBudget()
        {
            string sql = RequestCreateTableBudget();
            return NonQuery(sql);
        }
        /// <summary>
        /// Matches on id_affaire rather than the budget's ID, so every budget row of that affaire
        /// gets these values. Each number is written as quoted text into an INT column.
        /// </summary>
        public int UpdateBudget(CBudget Budget)
        {
            string sql = "UPDATE t_budgets SET ";
            sql = sql + "budgetTotal = '" + Budget.budgetTotal.ToString() + "', ";
            sql = sql + "ossatures = '" + Budget.ossatures.ToString() + "', ";
            sql = sql + "plancher_duripanel = '" + Budget.plancher_duripanel.ToString() + "', ";
            sql = sql + "isolation_plancher = '" + Budget.isolation_plancher.ToString() + "', ";
            sql = sql + "sol_pvc = '" + Budget.sol_pvc  + "', ";
            sql = sql + "mur_ext = '" + Budget.mur_ext  + "', ";
            sql = sql + "mur_int = '" + Budget.mur_int  + "', ";
            sql = sql + "cloisons = '" + Budget.cloisons.ToString()  + "', ";
            sql = sql + "plafond = '" + Budget.plafond.ToString()  + "', ";
            sql = sql + "couverture = '" + Budget.couverture.ToString()  + "', ";
            sql = sql + "menuiserie_interieur = '" + Budget.menuiserie_interieur.ToString()  + "', ";
            sql = sql + "menuiserie_ext = '" + Budget.menuiserie_ext.ToString()  + "', ";
            sql = sql + "peinture = '" + Budget.peinture.ToString()  + "', ";
            sql = sql + "kit_assemblage = '" + Budget.kit_assemblage.ToString()  + "', ";
            sql = sql + "plomberie = '" + Budget.plomberie.ToString()  + "', ";
            sql = sql + "electricite = '" + Budget.electricite.ToString()  + "', ";
            sql = sql + "climatisation = '" + Budget.climatisation.ToString()  + "', ";
            sql = sql + "informatique = '" + Budget.informatique.ToString()  + "', ";
            sql = sql + "terasse_bardage = '" + Budget.terasse_bardage.ToString()  + "', ";
            sql = sql + "auvent_escalier = '" + Budget.auvent_escalier.ToString()  + "', ";
            sql = sql + "main_oeuvre = '" + Budget.main_oeuvre.ToString()  + "', ";
            sql = sql + "divers = '" + Budget.divers.ToString() + "'";
            sql = sql + "WHERE id_affaire =" + Budget.id_affaire.ToString();

            return NonQuery(sql);
        }

        /// <summary>
        /// Sets only the total and the affaire id; the other cost columns are not given values by
        /// this statement.
        /// </summary>
        public int InsertBudget(CBudget Budget)
        {
            string sql = "INSERT into t_budgets (budgetTotal, id_affaire) VALUES(";

            sql = sql + "'" + Budget.budgetTotal.ToString() + "'";
            sql = sql + "," + Budget.id_affaire.ToString();
            sql += ");";
            return NonQuery(sql);
        }
    }
}
