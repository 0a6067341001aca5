using System;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Commandes" page: the supplier orders (t_commandes) and their lines (t_colis), the products
    /// still on order, the printing of an order and the comparison with a supplier invoice.
    /// </summary>
    public class UC_Orders : UC_GridPage
    {
        const string REFRESH_REQ = "SELECT * FROM t_commandes ORDER BY id DESC";

        public UC_Orders()
        {
            Name = "UC_Orders";
            m_DefaultRequest = REFRESH_REQ;
            AddSearch(Local.Text("Fournisseur", "Supplier"), "SELECT * FROM t_commandes WHERE fournisseur");
            AddSearch(CConfig.GetValue("CLIENTS", "PAGE", "Client"), "SELECT * FROM t_commandes WHERE client");
            AddSearch(Local.Text("Statut", "Status"), "SELECT * FROM t_commandes WHERE statut");
            AddSearch("Reference", "SELECT t_commandes.*, t_colis.reference, t_colis.quantite FROM t_commandes, t_colis WHERE t_colis.operation = t_commandes.id AND t_colis.reference");
            AddButton(Local.Text("Rafraîchir", "Refresh"), (s, e) => RefreshFromDB(REFRESH_REQ));
            AddButton(Local.Text("Détail", "Lines"), (s, e) => ShowLines());
            AddButton(Local.Text("Commandé", "On order"), (s, e) => ButtonGlobal(null));
            AddButton(Local.Text("Imprimer", "Print"), (s, e) => PrintOrder());
            if (CConfig.CUSTOM(CConfig.OEM.PELTAVIK_132) || CConfig.CUSTOM(CConfig.OEM.MELTAVAN_79))
                AddButton(Local.Text("Comparer facture", "Compare invoice"), (s, e) => CompareInvoice());
            AddButton("Export", (s, e) => ExportGrid());
        }

        public new void SetRights(uint rights)
        {
            m_Rights = rights;
        }

        /// <summary>Orders of one supplier (jump from the products page).</summary>
        public void SearchSupplier(string Supplier)
        {
            m_InitOK = true;
            RefreshFromDB("SELECT * FROM t_commandes WHERE fournisseur = " + Quote(Supplier) + " ORDER BY id DESC");
        }

        /// <summary>
        /// Null: quantities still on order per reference (orders neither closed nor in creation);
        /// a reference: the order lines of that reference.
        /// </summary>
        public string RequestButtonGlobal(object Reference)
        {
            if (Reference == null)
                return "SELECT t_colis.reference, SUM(t_colis.quantite) AS commande FROM t_colis, t_commandes"
                    + " WHERE t_commandes.id = t_colis.operation"
                    + " AND t_commandes.statut NOT LIKE '%" + COrder.SOLDEE + "%' AND t_commandes.statut NOT LIKE '%" + COrder.CREATION + "%'"
                    + " GROUP BY t_colis.reference";
            return "SELECT t_commandes.*, t_colis.reference, t_colis.quantite FROM t_commandes, t_colis"
                + " WHERE t_colis.operation = t_commandes.id AND t_colis.reference = " + Quote(Reference.ToString()) + " ORDER BY t_commandes.id DESC";
        }

        public void ButtonGlobal(string Reference)
        {
            m_InitOK = true;
            RefreshFromDB(RequestButtonGlobal(Reference));
        }

        int SelectedOrderId()
        {
            DataGridViewRow row = SelectedRow();
            string id = Cell(row, "ID");
            return id == null ? -1 : Tools.ConvToInt(id);
        }

        void ShowLines()
        {
            int id = SelectedOrderId();
            if (id < 0) return;
            RefreshFromDB("SELECT * FROM t_colis WHERE operation = " + id);
        }

        void PrintOrder()
        {
            int id = SelectedOrderId();
            if (id < 0) return;
            m_GSM.Open(null);
            COrder order = m_GSM.GetOrder(id);
            m_GSM.Close();
            if (order == null) return;
            COrderPrint.PrintExcelOrder(order, ParentForm, id.ToString(), Cell(SelectedRow(false), "Code") ?? id.ToString(), order.fournisseur);
        }

        void CompareInvoice()
        {
            if (CConfig.CUSTOM(CConfig.OEM.MELTAVAN_79))
            {
                new COrderMeltavan().LaunchOrderComparison();
            }
            else
            {
                int id = SelectedOrderId();
                if (id < 0) return;
                m_GSM.Open(null);
                COrder order = m_GSM.GetOrder(id);
                m_GSM.Close();
                new COrderPeltaVik(m_GSM, order, ParentForm).LaunchOrderComparison();
            }
            RefreshFromDB(m_LastRequest);
        }
    }
}
