/*
 * Holds recap totals for one VAT rate (ticket count, revenue, VAT, discounts and amounts per
 * payment mode) and builds the SQL that lists cash journal lines with their product prices.
 */
using System;
using System.Collections.Generic;
using TelneRo;

namespace Cash
{
    public class TalvivikRecapGlobal
    {
        public string tx_TVA;
        public decimal nbTickets = 0;
        public decimal CA_HT = 0;
        public decimal Montant_TVA = 0;
        public decimal CA_TTC = 0;
        public decimal Remises = 0;
        public decimal CB = 0; //TPE
        public decimal Especes = 0;
        public decimal Cheques = 0;
        public decimal EnCompte = 0;
        public List<string> ticketList = new List<string>();

        /// <summary>
        /// Quantity and TTC amount are the negated journal Mouvement and PTV, and the HT amount is
        /// the product's PUV2 times the negated movement. The customer flag adds the Client column.
        /// Only journal types containing CASH are kept, and the join on reference drops journal
        /// lines that have no matching product.
        /// </summary>
        public static string RECAP_TALVIVIK(bool customer)
        {
            string sql = "SELECT";
            sql += " j.Dates as [Date]";
            sql += ", j.ID as Numero_Ticket";
            sql += ", j.Famille";
            sql += ", j.Reference";
            sql += ", j.Designation";
            sql += ", j.Commentaire";
            sql += ", -(j.Mouvement) as Quantite";
            sql += ", -(p.PUV2 * j.Mouvement) as [Montant HT]";
            sql += ", -(j.PTV) as [Montant TTC]";
            sql += ", j.Type as Reglement";
            if (customer) sql += ", j.Client";
            sql += " FROM t_journal as j, t_produits as p";
            sql += " WHERE j.Type LIKE '%CASH%'";
            sql += " AND j.reference = p.reference";
            return sql;
        }

    }
}
