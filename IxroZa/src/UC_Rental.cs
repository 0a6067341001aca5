using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Locations" / "Storage" page: the rentals of t_locations (created by the stock movements),
    /// and the check of the rentals whose end date has passed.
    /// </summary>
    public class UC_Rental : UC_GridPage
    {
        const string REFRESH_REQ = "SELECT * FROM t_locations ORDER BY id DESC";

        public UC_Rental()
        {
            Name = "UC_Rental";
            m_DefaultRequest = REFRESH_REQ;
            AddSearch("Reference", "SELECT * FROM t_locations WHERE reference");
            AddSearch(CConfig.GetValue("CLIENTS", "PAGE", "Client"), "SELECT * FROM t_locations WHERE client");
            AddSearch(Local.Text("Statut", "Status"), "SELECT * FROM t_locations WHERE statut");
            AddButton(Local.Text("Rafraîchir", "Refresh"), (s, e) => RefreshFromDB(REFRESH_REQ));
            AddButton(Local.Text("En cours", "Running"), (s, e) => RefreshFromDB(RunningRequest(false)));
            AddButton(Local.Text("Echues", "Overdue"), (s, e) => RefreshFromDB(RunningRequest(true)));
            AddButton("Export", (s, e) => ExportGrid());
        }

        string RunningRequest(bool Overdue)
        {
            string sql = "SELECT * FROM t_locations WHERE statut <> " + Quote(CRental.SOLDEE) + " AND statut <> 'Done'";
            if (Overdue) sql += " AND fin < " + ZentaLin.LibSQL.DateToSQL(DateTime.Today, 'X');
            return sql + " ORDER BY fin";
        }

        /// <summary>Daily check: lists the running rentals whose end date has passed.</summary>
        public int CheckRentals()
        {
            m_GSM.Open(null);
            List<object> L = m_GSM.ExecuteReader(RunningRequest(true).Replace("SELECT *", "SELECT reference, client, fin"));
            m_GSM.Close();
            if (L == null || L.Count == 0) return 0;
            string msg = Local.Text("Locations échues :", "Overdue rentals:");
            for (int i = 0; i + 2 < L.Count; i += 3)
                msg += "\r\n" + L[i] + " - " + L[i + 1] + " - " + Tools.ConvToDate(L[i + 2]).ToShortDateString();
            MessageBox.Show(msg);
            return L.Count / 3;
        }
    }
}
