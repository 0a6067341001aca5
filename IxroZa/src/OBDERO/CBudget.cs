/*
 * Carries one row of t_budgets: an ID, the total and one integer amount per cost category. It also
 * holds id_affaire, which ties the budget to its affaire and is the key UpdateBudget matches on.
 * Every field starts at zero.
 */
namespace OBDERO
{
    public class CBudget
    {
        public int ID;
        public int budgetTotal;
        
        public int ossatures;
        public int plancher_duripanel;
        public int isolation_plancher;
        public int sol_pvc;
        public int mur_ext;
        public int mur_int;
        public int cloisons;
        public int plafond;
        public int couverture;
        public int menuiserie_interieur;
        public int menuiserie_ext;
        public int peinture;
        public int kit_assemblage;
        public int plomberie;
        public int electricite;
        public int climatisation;
        public int informatique;
        public int terasse_bardage;
        public int auvent_escalier;
        public int main_oeuvre;
        public int divers;
        /// <summary>
        /// Must be set before UpdateBudget or InsertBudget, since both use it to find or link the
        /// row; a zero id_affaire targets rows whose id_affaire is 0.
        /// </summary>
        public int id_affaire;

        public CBudget()
        {
            ID = 0;
            budgetTotal = 0;
            ossatures = 0;
            plancher_duripanel = 0;
            isolation_plancher = 0;
            sol_pvc = 0;
            mur_ext = 0;
            mur_int = 0;
            cloisons = 0;
            plafond = 0;
            couverture = 0;
            menuiserie_interieur = 0;
            menuiserie_ext = 0;
            peinture = 0;
            kit_assemblage = 0;
            plomberie = 0;
            electricite = 0;
            climatisation = 0;
            informatique = 0;
            terasse_bardage = 0;
            auvent_escalier = 0;
            main_oeuvre = 0;
            divers = 0;
            id_affaire = 0;
        }
    }
}
