/*
 * Holds one sale for a company: its type, quote and period dates, amounts and comment;
 * ToStringSQL2 rewrites typ in place through Tools.FilterSQL.
 */
using System;
using System.Data.OleDb;

using TelneRo;

namespace ELMERIA
{
	public class CVente
	{
        public int id;
        public int societe;
        public string typ;
        public DateTime Devis;
        public DateTime Debut;
        public DateTime Fin;
        public decimal estimation;
        public decimal montant;
        public decimal reel;
        public string commentaire;

        public void ToStringSQL2()
        {
            typ = Tools.FilterSQL(typ);
        }
	}
}
