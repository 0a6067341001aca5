using IxroZa;
using System;

namespace Cash
{
    /// <summary>
    /// Implémentation C# des fonctions métier liées à la programmation de remise client.
    /// Calcul des remises basé sur un seuil de dépenses et l'historique du client.
    /// </summary>
    public class CashCustomerProgClass
    {
        private LibGSM m_GSM= new LibGSM();
        private LibGSM m_CASH= new LibGSM();
        public decimal m_TotalExpenses = 0m;
        public int m_NBRemises = 0;
        private static string m_TableName = "t_clients";
        private static string m_FieldClientName = "Societe";
        private static string m_FieldNbRemises = "Fax";
        private static decimal m_MontantSeuil = 500m;

        /// <summary>
        /// Détermine si une remise est requise pour un client donné.
        /// </summary>
        public bool RemiseRequired(string customerName)
        {
            // Returns false when no customer matches the name or the match has an empty Societe,
            // leaving the previous totals in the fields.
            bool remiseRequired = false;
            var ClientGSM = CashTools.GetCustomerGSM(customerName, m_GSM);
            if (ClientGSM == null || ClientGSM.Societe == "")
                return remiseRequired;

            this.m_TotalExpenses = CashTools.GetExpensesByCustomer(ClientGSM, m_GSM, m_CASH);
            this.m_NBRemises = CashTools.GetNbRemiseByCustomer(ClientGSM, m_GSM, m_FieldNbRemises, m_TableName, m_FieldClientName);

            // A negative total is turned positive, so refunds recorded as negative amounts still
            // count toward the threshold.
            if (this.m_TotalExpenses < 0) this.m_TotalExpenses = -m_TotalExpenses;

            // Discounts earned minus discounts already granted, e.g. 1250 / 500 - 1 = 1.5, which
            // is at least 1, so a discount is due.
            decimal remise = this.m_TotalExpenses / m_MontantSeuil - this.m_NBRemises;
            if (remise >= 1.0m) remiseRequired = true;
            return remiseRequired;
        }

        /// <summary>
        /// Incrémente le compteur de remises d'un client.
        /// </summary>
        public void IncrementNBRemises(string customerName)
        {
            // Reloads m_NBRemises from the database so the increment starts from the stored count,
            // not a stale field value.
            RemiseRequired(customerName); // pour mettre à jour les valeurs
            m_NBRemises = m_NBRemises + 1;
            string SQL = "UPDATE " + m_TableName;
            SQL = SQL + " SET " + m_FieldNbRemises + " = '" + m_NBRemises.ToString() + "'";
            // Quotes in the name are doubled so the literal stays well formed; a null name matches
            // an empty Societe.
            SQL = SQL + " WHERE " + m_FieldClientName + " = '" + (customerName ?? "").Replace("'", "''") + "'";
            m_GSM.Open(null);
            int result = m_GSM.NonQuery(SQL);
            m_GSM.Close();
            // Any non-zero result from NonQuery is treated as an error.
            if (result != 0) m_GSM.Error();
        }
    }
}
