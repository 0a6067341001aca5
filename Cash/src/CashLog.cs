using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using TelneRo;
using ZentaLin;

namespace Cash
{
    /// <summary>
    /// Fiscal (NF525) sales journal: table t_nf (id, Dates, vente, famille, reference, quantite,
    /// prix, tva) in the GSM base, which is the "B" connection of m_Lib. Each ticket has one sale
    /// number (vente): its product rows have famille "CASH_n" (or "CASH_n_CANCELATION" for the rows
    /// of a cancellation), its payment rows the payment mode and no reference.
    /// </summary>
    public class CashLog
    {
        public class CLibNF : LibSQL
        {
            public void SetError(string Msg) { m_ErrorMsg = Msg; }
        }

        public CLibNF m_Lib = new CLibNF();
        DbConnection m_Con = null;

        public CashLog()
        {
            m_Lib.SetConnexionStringB(CConfig.Connection);
        }

        DbConnection NewConnection()
        {
            string cs = m_Lib.GetConnexionStringB();
            DbConnection c;
            if (LibSQL.GetEngine(cs) == LibSQL.Engine.MYSQL) c = new MySqlConnection(cs);
            else c = new OleDbConnection(cs);
            c.Open();
            return c;
        }

        // Job on the request Sql whose values are @p0, @p1 ...; Failed on an error (text in m_Lib)
        T Run<T>(string Sql, Func<DbCommand, T> Job, T Failed, params object[] Values)
        {
            DbConnection c = null;
            try
            {
                c = m_Con ?? NewConnection();
                using (DbCommand cmd = LibSQL.Command(c, Sql, Values))
                {
                    return Job(cmd);
                }
            }
            catch (Exception e)
            {
                m_Lib.SetError(e.Message + "\r\n" + Sql);
                return Failed;
            }
            finally
            {
                if (c != null && c != m_Con) c.Close();
            }
        }

        int Exec(string Sql, params object[] Values)
        {
            return Run(Sql, c => { c.ExecuteNonQuery(); return 0; }, 1, Values);
        }

        bool Exists(string Sql, params object[] Values)
        {
            return Tools.ConvToInt(Run<object>(Sql, c => c.ExecuteScalar(), null, Values)) > 0;
        }

        /// <summary>
        /// Connects and checks that t_nf can be read: 0 ok, 1 error (shown by Error).
        /// </summary>
        public int Open()
        {
            if (m_Con == null)
            {
                try { m_Con = NewConnection(); }
                catch (Exception e) { m_Lib.SetError(e.Message); return 1; }
            }
            return Run("SELECT COUNT(*) FROM t_nf", c => { c.ExecuteScalar(); return 0; }, 1);
        }

        public void Close()
        {
            if (m_Con != null) m_Con.Close();
            m_Con = null;
            m_Lib.CloseB();
        }

        public void Error(int Code)
        {
            m_Lib.Error(Code);
        }

        /// <summary>
        /// One row of sale Sale: Doc is "CASH_n", "CASH_n_CANCELATION" or a payment mode.
        /// </summary>
        public int Insert(int Sale, string Doc, string Reference, decimal Qty, decimal Amount, decimal TVA)
        {
            return Exec("INSERT INTO t_nf (Dates, vente, famille, reference, quantite, prix, tva) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                DateTime.Now, Sale, Doc, Reference, (double)Qty, (double)Amount, (double)TVA);
        }

        /// <summary>
        /// Gives the ticket its sale number, the one after the last ticket counted in
        /// NumeroTicketCash.txt, and writes one row per payment mode used (and the VAT total).
        /// </summary>
        public int InsertPayment(CashTools.CTicketData Ticket)
        {
            Ticket.ID = CashTools.TicketNumberGet() + 1;
            int err = 0;
            err += InsertMode(Ticket.ID, "CASH", Ticket.Cash);
            err += InsertMode(Ticket.ID, "CB", Ticket.CCB);
            err += InsertMode(Ticket.ID, "Cheque", Ticket.Check);
            err += InsertMode(Ticket.ID, "Cadeau", Ticket.GiftCard);
            err += InsertMode(Ticket.ID, "Fidélité", Ticket.Fidelity);
            err += InsertMode(Ticket.ID, "En compte", Ticket.Account);
            err += InsertMode(Ticket.ID, "Rendu", Ticket.Rendu);
            err += InsertMode(Ticket.ID, "TVA", Ticket.MultiTVA);
            err += InsertMode(Ticket.ID, CCashConfig.PayPersonalized, Ticket.Personalized);
            return err;
        }

        int InsertMode(int Sale, string Mode, decimal Amount)
        {
            if (Amount == 0) return 0;
            return Insert(Sale, Mode, "", 0, Amount, 0);
        }

        /// <summary>
        /// Drops and creates the table t_nf (empty).
        /// </summary>
        public void ResetTable()
        {
            Exec("DROP TABLE t_nf");
            int err = Exec("CREATE TABLE t_nf (" + m_Lib.CreateTableBegin('B') + ", Dates DATETIME, vente INT, famille VARCHAR(255), reference VARCHAR(255), quantite DOUBLE, prix DOUBLE, tva DOUBLE, Mouvement DOUBLE)");
            Error(err);
        }

        /// <summary>
        /// Rows of the sale, in the order they were written; null on an error.
        /// </summary>
        public List<CLineNF525> GetListLineNF525(int Sale)
        {
            return Run("SELECT id, Dates, vente, famille, reference, quantite, prix, tva FROM t_nf WHERE vente = @p0 ORDER BY id", c =>
            {
                List<CLineNF525> L = new List<CLineNF525>();
                using (DbDataReader R = c.ExecuteReader())
                    while (R.Read())
                    {
                        List<string> Fields = new List<string>();
                        for (int i = 0; i < 8; i++)
                            Fields.Add(R.IsDBNull(i) ? "" : Convert.ToString(R.GetValue(i)));
                        CLineNF525 Line = new CLineNF525();
                        Line.SetFromList(Fields);
                        L.Add(Line);
                    }
                return L;
            }, null, Sale);
        }

        public bool IsSaleAlreadyCancelled(int Sale)
        {
            return Exists("SELECT COUNT(*) FROM t_nf WHERE famille = @p0", "CASH_" + Sale + "_CANCELATION");
        }

        public bool IsSaleACancelation(int Sale)
        {
            return Exists("SELECT COUNT(*) FROM t_nf WHERE vente = @p0 AND famille LIKE @p1", Sale, "%_CANCELATION");
        }
    }
}
