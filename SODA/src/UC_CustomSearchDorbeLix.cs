using System.Collections.Generic;
using System.Windows.Forms;

namespace SODA
{
    /// <summary>
    /// Dorbelix search panel of the SODA tab: one check box per brand (t_data column Marque); the
    /// checked brands join the multi-criteria search, the first one prefills a new record.
    /// </summary>
    public class UC_CustomSearchDorbeLix : UserControl
    {
        public CheckedListBox checkedListBoxMarque = new CheckedListBox();

        public UC_CustomSearchDorbeLix()
        {
            checkedListBoxMarque.CheckOnClick = true;
            checkedListBoxMarque.Dock = DockStyle.Fill;
            Controls.Add(checkedListBoxMarque);
            Size = new System.Drawing.Size(180, 110);
        }

        /// <summary>Brands offered; those already checked stay checked.</summary>
        public void SetMarques(List<string> Marques)
        {
            List<string> Checked = GetChecked();
            checkedListBoxMarque.Items.Clear();
            foreach (string m in Marques)
                checkedListBoxMarque.Items.Add(m, Checked.Contains(m));
        }

        public List<string> GetChecked()
        {
            List<string> L = new List<string>();
            foreach (object o in checkedListBoxMarque.CheckedItems) L.Add(o.ToString());
            return L;
        }

        public void ClearSearch()
        {
            for (int i = 0; i < checkedListBoxMarque.Items.Count; i++)
                checkedListBoxMarque.SetItemChecked(i, false);
        }
    }
}
