using System;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Operations" page: the production orders (t_operations), created, edited, launched and
    /// printed through F_Operation; launch of a customizable composition for F_Operation.
    /// </summary>
    public class UC_Operations : UC_GridPage
    {
        const string REFRESH_REQ = "SELECT * FROM t_operations ORDER BY id DESC";

        public UC_Operations()
        {
            Name = "UC_Operations";
            m_DefaultRequest = REFRESH_REQ;
            AddSearch("Reference", "SELECT * FROM t_operations WHERE reference");
            AddSearch(Local.Text("Statut", "Status"), "SELECT * FROM t_operations WHERE statut");
            AddButton(Local.Text("Rafraîchir", "Refresh"), (s, e) => RefreshFromDB(REFRESH_REQ));
            AddButton(Local.Text("Nouveau", "New"), (s, e) => OpenOperation(0, false));
            AddButton(Local.Text("Modifier", "Modify"), (s, e) => OpenSelected(false));
            AddButton(Local.Text("Imprimer", "Print"), (s, e) => OpenSelected(true));
            AddButton("Export", (s, e) => ExportGrid());
            DGV1.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenSelected(false); };
        }

        void OpenSelected(bool PrintOnly)
        {
            DataGridViewRow row = SelectedRow();
            if (row == null) return;
            OpenOperation(Tools.ConvToInt(Cell(row, "id")), PrintOnly, Tools.ConvToInt(Cell(row, "numero")));
        }

        /// <summary>Id 0 creates a new order numbered after the last one.</summary>
        void OpenOperation(int Id, bool PrintOnly, int Numero = 0)
        {
            if (Id == 0)
            {
                m_GSM.Open(null);
                Numero = Tools.ConvToInt(m_GSM.GetValue("SELECT MAX(numero) FROM t_operations")) + 1;
                m_GSM.Close();
            }
            using (F_Operation F = new F_Operation())
            {
                F.Set(Id, Numero, PrintOnly, false);
                F.ShowDialog(this);
            }
            RefreshFromDB(m_LastRequest);
        }

        /// <summary>
        /// [COMPOSITIONS] CUSTOMIZABLE: the components of the order are chosen in
        /// F_Composition_CUSTOMIZABLE; false when the user cancels.
        /// </summary>
        public bool LaunchCustomizable(COperation Op, decimal Qty)
        {
            F_Composition_CUSTOMIZABLE F = new F_Composition_CUSTOMIZABLE();
            F.Set(m_GSM, Op.reference);
            F.SetOperation(Op);
            F.SetQtyCible(Qty);
            F.OutputComponents(true);
            F.InputComposition(false);
            F.ShowDialog();
            if (F.IsCancelled()) return false;
            Op.lancement = DateTime.Now;
            return true;
        }
    }
}
