/*
 * Loads every place holding the reference into the upper grid, lets the user move whole rows or
 * part of one row's quantity into the lower grid, and returns the result as expedition lines. Set
 * must be called before the form loads, because Load runs the query through m_GSM. Adding and
 * removing keep m_QtyLeftToRemove in step with the moved quantities, and each ends in
 * UpdateQtyFields, which refreshes the totals, sorts both grids and, under PELVANEX, rebuilds the
 * pallet trees. Under PELVANEX, checking pallets in a tree selects their rows in the grid below
 * it, and saving turns the selection into F_ExpeRecep.CER items that GetSelectedDatas returns.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class F_SelectPlaceNestedLocations : Form
    {
        /// <summary>
        /// Opened and closed around each individual query rather than held open for the form's
        /// lifetime.
        /// </summary>
        private LibGSM m_GSM;
        private string m_Reference;
        /// <summary>
        /// Quantity passed to Set; ValidSelection and AutoSelectPelvanex compare against it.
        /// </summary>
        private decimal m_NeededQty;
        private decimal m_AvailableQty;
        private decimal m_SelectedQty;
        /// <summary>
        /// Parsed back from labelAvailableQty's text by UpdateAvailableQty, so it holds the
        /// available grid's total as last displayed.
        /// </summary>
        private decimal m_AvailableQtyLeft;
        /// <summary>
        /// Starts at the needed quantity, goes down by each amount moved into the selection and
        /// back up on removal; it may go negative if more than needed is added.
        /// </summary>
        private decimal m_QtyLeftToRemove;
        /// <summary>
        /// Set by the caller before Load; it feeds the PELVANEX query condition.
        /// </summary>
        public string m_CartTypePelvanex;
        /// <summary>
        /// Pallet quantity that counts as complete; a pallet whose summed rows equal it exactly
        /// goes under the complete tree node.
        /// </summary>
        private decimal m_StdPalQtyPelvanex;
        private List<F_ExpeRecep.CER> m_ItemsForExpedition;
        /// <summary>
        /// Compared against each available row's emplDirect; matching rows are dropped when the
        /// grid is filled.
        /// </summary>
        private List<string> m_ProductsAlreadyInGlobalSelection;

        public F_SelectPlaceNestedLocations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until a PELVANEX save has run.
        /// </summary>
        public List<F_ExpeRecep.CER> GetSelectedDatas()
        {
            return m_ItemsForExpedition;
        }

        /// <summary>
        /// Must run before Load. It also seeds m_QtyLeftToRemove, so calling it again after rows
        /// were moved would reset that running balance.
        /// </summary>
        public void Set(LibGSM gsm, string reference, decimal neededQty)
        {
            m_GSM = gsm;
            m_Reference = reference;
            m_NeededQty = neededQty;
            labelQtyAskedQty.Text = neededQty.ToString();
            m_QtyLeftToRemove = neededQty;
        }

        public void SetAlreadySelected(List<string> alreadySelected)
        {
            m_ProductsAlreadyInGlobalSelection = alreadySelected;
        }

        /// <summary>
        /// Column order in the SELECT must match the columns InitAvailableDGV creates, because
        /// results are copied into cells by position. p1 is the place holding the reference
        /// directly and p2 is the place that p1's location belongs to; the LEFT JOIN keeps rows
        /// with no outer place.
        /// </summary>
        private string GetRequestRefreshAvailable()
        {
            string request = "SELECT prod.reference, p1.quantite, p1.emplacement AS emplDirect, p2.emplacement AS emplFinal";

            // Appended after the four base columns so that it lands in the fifth grid column,
            // which is added only under the same condition.
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101)) request += ", prod.fournisseur";

            request += " FROM (t_produits AS prod INNER JOIN t_places AS p1 ON prod.reference = p1.reference)";
            request += " LEFT JOIN t_places AS p2 ON p1.emplacement = p2.reference";

            // Doubling single quotes keeps a quote inside the reference from ending the SQL
            // literal; a null reference becomes an empty literal.
            string safeReference = m_Reference == null ? "" : m_Reference.Replace("'", "''");
            string cond = " WHERE p1.reference = '" + safeReference + "' AND p1.quantite > 0";

            // The custom condition replaces the default one entirely, including the quantity
            // filter.
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
                cond = Specifique_PELVANEX.GetNestedLocationsRequestCondition(m_Reference, m_CartTypePelvanex);

            // Adds an opening parenthesis before the first join so that each join sits in its own
            // parenthesised group, then anti-joins t_mouvements on the outer place.
            if (CConfig.Panier > 0)
            {
                request = request.Replace("(t_produits", "((t_produits");
                request += ")";
                request += " LEFT JOIN t_mouvements ON p2.reference = t_mouvements.reference";

                // LEFT JOIN plus IS NULL keeps only rows whose outer place has no t_mouvements
                // row. The appended AND assumes cond already starts with a WHERE clause.
                cond += " AND t_mouvements.reference IS NULL";
            }

            request += cond;

            return request;
        }

        /// <summary>
        /// Returns 0 on success and 1 after showing an error; Load stops on 1. The result is one
        /// flat list of values, row after row, with no row boundaries.
        /// </summary>
        private int InitAvailableDGV()
        {
            DGVAvailable.Columns.Clear();

            DGVAvailable.Columns.Add("reference", "reference");
            DGVAvailable.Columns.Add("quantite", "quantite");
            DGVAvailable.Columns.Add("emplDirect", "emplDirect");
            DGVAvailable.Columns.Add("emplFinal", "emplFinal");
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101)) DGVAvailable.Columns.Add("fournisseur", "fournisseur");

            string request = GetRequestRefreshAvailable();

            m_GSM.Open();
            List<object> result = m_GSM.ExecuteReader(request);
            m_GSM.Close();

            // An invalid list covers both the null and the empty case; null gets the retrieval
            // error message and any other invalid list gets the no-pallet message.
            if (!Tools.IsValidList(result))
            {
                string msg = "Aucune palette disponible";
                if (result == null) msg = "Erreur à la récupération des données";
                MessageBox.Show(msg);
                return 1;
            }

            // With 4 columns, 8 values make two rows, while 9 values leave a remainder of 1 and
            // are rejected rather than shifting later values into the wrong columns.
            int colCount = DGVAvailable.Columns.Count;
            int rem = result.Count % colCount;
            if (rem != 0)
            {
                MessageBox.Show("Données non cohérentes");
                return 1;
            }

            // Placeholder only: at i = 0, i % colCount is 0, so a real grid row replaces it before
            // any cell is written.
            DataGridViewRow row = new DataGridViewRow();

            for (int i = 0; i < result.Count; i++)
            {
                if (i % colCount == 0)
                {
                    int index = DGVAvailable.Rows.Add();
                    row = DGVAvailable.Rows[index];
                }

                // Cell index is the value's position within its row: with 4 columns, value 6 goes
                // to row 2, column 2 (emplDirect).
                row.Cells[i % colCount].Value = Tools.ConvToString(result[i]);
            }

            // Matches are collected first and removed afterwards, because removing rows while
            // enumerating Rows would change the collection being enumerated.
            if (Tools.IsValidList(m_ProductsAlreadyInGlobalSelection))
            {
                List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();

                foreach (DataGridViewRow r in DGVAvailable.Rows)
                {
                    string emplDirect = Tools.ConvToString(r.Cells["emplDirect"].Value);
                    if (m_ProductsAlreadyInGlobalSelection.Contains(emplDirect))
                        rowsToRemove.Add(r);
                }

                foreach (DataGridViewRow r in rowsToRemove)
                    DGVAvailable.Rows.Remove(r);
            }


            DGV.NormalizeColumnsNames(DGVAvailable);

            return 0;
        }

        /// <summary>
        /// Copies the available grid's columns one for one, so it must run after InitAvailableDGV.
        /// Both grids then share names and order, which the positional row arrays in the add and
        /// remove methods depend on.
        /// </summary>
        private void InitSelectionDGV()
        {
            foreach (DataGridViewColumn col in DGVAvailable.Columns)
            {
                DGVSelection.Columns.Add(col.Name, col.HeaderText);
            }

            DGV.NormalizeColumnsNames(DGVSelection);
        }

        /// <summary>
        /// Must run before UpdateQtyFields in Load, since LoadTreeView compares pallet totals with
        /// this value.
        /// </summary>
        private void SetStandardPalletQtyPelvanex()
        {
            m_GSM.Open();
            object qty = m_GSM.GetValueSODA("Reference_Client", m_Reference, "Nombre_ProduitParPal");
            m_GSM.Close();

            m_StdPalQtyPelvanex = Tools.ConvToDecimal3(qty);
        }

        /// <summary>
        /// The available total round-trips through the label's text before being stored in
        /// m_AvailableQtyLeft.
        /// </summary>
        private void UpdateAvailableQty()
        {
            UpdateLabelQty(labelAvailableQty, DGVAvailable.Rows.Cast<DataGridViewRow>().ToList());
            m_AvailableQtyLeft = Tools.ConvToDecimal3(labelAvailableQty.Text);
        }

        private void UpdateSelectedQty()
        {
            UpdateLabelQty(labelSelectedQty, DGVSelection.Rows.Cast<DataGridViewRow>().ToList());
            m_SelectedQty = Tools.ConvToDecimal3(labelSelectedQty.Text);
        }

        /// <summary>
        /// Sums the quantite cell of the given rows, skipping any row whose first cell (reference)
        /// is null, and writes the total into the label; an empty list shows 0.
        /// </summary>
        private void UpdateLabelQty(Label label, List<DataGridViewRow> rows)
        {
            decimal qty = 0;

            foreach (DataGridViewRow r in rows)
            {
                if (r.Cells[0].Value == null) continue;

                decimal rowQty = Tools.ConvToDecimal(r.Cells["quantite"].Value);
                qty += rowQty;
            }

            label.Text = qty.ToString();
        }
   
        private void UpdateQtyLeft()
        {
            textBoxRemoveQty.Text = m_QtyLeftToRemove.ToString();
        }

        /// <summary>
        /// Called after every add or remove. Totals are refreshed first, then both grids are sorted
        /// by emplDirect, and only then, under PELVANEX, are trees and colours rebuilt from the
        /// sorted rows.
        /// </summary>
        private void UpdateQtyFields()
        {
            UpdateAvailableQty();
            UpdateSelectedQty();
            UpdateQtyLeft();
            OrderDGV(DGVAvailable, "emplDirect");
            OrderDGV(DGVSelection, "emplDirect");

            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
            {
                CalculateCompleteIncompletePalletsPelvanex(DGVAvailable);
                CalculateCompleteIncompletePalletsPelvanex(DGVSelection);

                ColorDGVsPelvanex(DGVAvailable);
                ColorDGVsPelvanex(DGVSelection);
            }
        }

        /// <summary>
        /// Cells hold strings, so the sort on emplDirect is a text sort.
        /// </summary>
        private void OrderDGV(DataGridView dgv, string colName)
        {
            dgv.Sort(dgv.Columns[colName], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Only sets the colour on matching rows and never clears it on others.
        /// </summary>
        private void ColorDGVsPelvanex(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                string fournisseur = Tools.ConvToString(row.Cells["fournisseur"].Value);
                if (!Tools.IsValidString(fournisseur)) continue;
                // Same "chi" test as in CheckSelectionPelvanex.
                if (fournisseur.ContainsIgnoreCase("chi"))
                    row.DefaultCellStyle.BackColor = Color.CornflowerBlue;
            }
        }

        /// <summary>
        /// Accumulates quantity per pallet (emplDirect) and per reference into the caller's
        /// dictionaries. For rows (A,10,P1), (A,5,P1) and (A,20,P2) it gives P1 = 15, P2 = 20 and A
        /// = 35.
        /// </summary>
        private void SetCompleteIncompletePalletsDictionaries(DataGridView dgv, Dictionary<string, decimal> qtyPerPallet, Dictionary<string, decimal> qtyPerDK)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                string reference = Tools.ConvToString(row.Cells["reference"].Value);
                decimal qty = Tools.ConvToDecimal3(row.Cells["quantite"].Value);
                string emplDirect = Tools.ConvToString(row.Cells["emplDirect"].Value);
                string emplFinal = Tools.ConvToString(row.Cells["emplFinal"].Value);

                if (qtyPerPallet.ContainsKey(emplDirect)) qtyPerPallet[emplDirect] += qty;
                else qtyPerPallet.Add(emplDirect, qty);

                if (qtyPerDK.ContainsKey(reference)) qtyPerDK[reference] += qty;
                else qtyPerDK.Add(reference, qty);
            }
        }

        /// <summary>
        /// Picks the tree by the grid's Name, so renaming DGVAvailable or DGVSelection so that they
        /// no longer contain those words would leave the tree unrefreshed.
        /// </summary>
        private void CalculateCompleteIncompletePalletsPelvanex(DataGridView dgv)
        {
            Dictionary<string, decimal> qtyPerPallet = new Dictionary<string, decimal>();
            Dictionary<string, decimal> qtyPerDK = new Dictionary<string, decimal>();

            SetCompleteIncompletePalletsDictionaries(dgv, qtyPerPallet, qtyPerDK);

            if (dgv.Name.Contains("Available")) LoadTreeView(qtyPerPallet, qtyPerDK, treeViewAvailable);
            if (dgv.Name.Contains("Selection")) LoadTreeView(qtyPerPallet, qtyPerDK, treeViewSelection);
        }

        /// <summary>
        /// Rebuilds the tree with two roots, each holding one child per pallet. With a standard
        /// quantity of 20, P2 at 20 goes under complete and P1 at 15 under incomplete.
        /// </summary>
        private void LoadTreeView(Dictionary<string, decimal> qtyPerPallet, Dictionary<string, decimal> qtyPerDK, TreeView treeView)
        {
            bool validPerPallet = Tools.IsValidDictionary(qtyPerPallet);
            bool validPerDK = Tools.IsValidDictionary(qtyPerDK);
            treeView.Nodes.Clear();

            TreeNode nodeComplete = new TreeNode();
            int completeCount = 0;

            TreeNode nodeIncomplete = new TreeNode();
            int incompleteCount = 0;

            foreach (KeyValuePair<string, decimal> item in qtyPerPallet)
            {
                TreeNode incompleteChildNode = new TreeNode();
                TreeNode parentNode = nodeComplete;

                // Exact equality: a pallet holding more than the standard quantity counts as
                // incomplete too.
                if (item.Value == m_StdPalQtyPelvanex)
                    completeCount++;
                else
                {
                    incompleteCount++;
                    parentNode = nodeIncomplete;
                }

                // The "place : qty" format is parsed back by UpdateDGVFromTreeView, which keeps
                // the text before " :"; changing it breaks tree-driven row selection.
                incompleteChildNode.Text = item.Key + " : " + item.Value.ToString();
                parentNode.Nodes.Add(incompleteChildNode);
            }

            nodeComplete.Text = "Palletes complètes : " + completeCount.ToString();
            nodeIncomplete.Text = "Palettes incomplètes : " + incompleteCount.ToString();

            // The complete node must stay first, because AutoSelectPelvanex reads
            // treeViewAvailable.Nodes[0].
            treeView.Nodes.Add(nodeComplete);
            treeView.Nodes.Add(nodeIncomplete);
        }

        /// <summary>
        /// Places each tree exactly over its grid, taking the grid's size and position.
        /// </summary>
        private void ResizeTreeViews()
        {
            treeViewAvailable.Size = DGVAvailable.Size;
            treeViewAvailable.Location = DGVAvailable.Location;

            treeViewSelection.Size = DGVSelection.Size;
            treeViewSelection.Location = DGVSelection.Location;
        }

        /// <summary>
        /// Flattens the tree depth first, each parent before its children.
        /// </summary>
        private List<TreeNode> GetAllNodes(TreeNodeCollection nodes)
        {
            List<TreeNode> ret = new List<TreeNode>();

            foreach (TreeNode node in nodes)
            {
                ret.Add(node);

                if (node.Nodes.Count > 0)
                {
                    ret.AddRange(GetAllNodes(node.Nodes));
                }
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the grid selection from scratch: rows whose emplDirect matches a checked leaf
        /// are selected and all others stay unselected. Selecting rows raises SelectionChanged,
        /// which updates the selected-quantity labels.
        /// </summary>
        private void UpdateDGVFromTreeView(TreeView treeView, DataGridView dgv)
        {
            dgv.ClearSelection();

            List<string> places = new List<string>();
            List<TreeNode> nodes = GetAllNodes(treeView.Nodes);
            foreach (TreeNode node in nodes)
            {
                // Roots are skipped because they have children; a root with no pallets under it
                // yields a name that matches no row.
                if (node.Nodes.Count > 0) continue;

                string place = Tools.CutStringBefore(node.Text, " :").Trim();

                if (node.Checked) places.Add(place);
            }

            foreach (DataGridViewRow row in dgv.Rows)
            {
                string emplDirect = Tools.ConvToString(row.Cells["emplDirect"].Value);
                if (places.Contains(emplDirect)) row.Selected = true;
            }
        }

        /// <summary>
        /// With one selected row, the quantity typed in the box may move only part of that row;
        /// with several rows each is moved whole. The selected total in labelSelectedAddQty must
        /// not exceed the quantity still needed.
        /// </summary>
        private void ProcessAddSelectedPlaces()
        {
            bool fullySelected = true;

            int selCount = DGVAvailable.SelectedRows.Count;
            if (selCount < 1) return;

            // The box was last filled by UpdateQtyLeft with m_QtyLeftToRemove, so it shows the
            // remaining need unless the user edited it.
            decimal qty = Tools.ConvToDecimal3(textBoxRemoveQty.Text);

            if (selCount == 1)
            {
                decimal availQty = Tools.ConvToDecimal(DGVAvailable.SelectedRows[0].Cells["quantite"].Value);
                // Partial mode when the row holds more than is still needed or the typed amount is
                // below it. Needed 30, row 50, typed 30 moves 30 and leaves 20; needed 30, row 20,
                // typed 30 moves all 20; typed above either limit is refused.
                if (availQty > m_QtyLeftToRemove || qty < m_QtyLeftToRemove)
                {
                    fullySelected = false;

                    if (qty > m_QtyLeftToRemove || qty > availQty)
                    {
                        MessageBox.Show("Quantité incorrecte!");
                        return;
                    }
                }
            }

            // Relies on the label that DGVAvailable_SelectionChanged keeps current for the
            // selected rows.
            if (fullySelected)
            {
                decimal sumSelectedQty = Tools.ConvToDecimal3(labelSelectedAddQty.Text);

                if (sumSelectedQty > m_QtyLeftToRemove)
                {
                    string fr = "La somme des selections doit être inférieure à " + m_QtyLeftToRemove.ToString() + " " +
                                "\r\nL'emplacement complémentaire devra être sélectionné à part";

                    string en = "Sum of selection must be inferior to " + m_QtyLeftToRemove.ToString() + "\r\n" +
                                "The complement needs to be selected apart";

                    Local.MsgBox(fr, en);
                    return;
                }
            }

            // Rows are removed only after the loop because SelectedRows is being enumerated.
            List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();

            foreach (DataGridViewRow row in DGVAvailable.SelectedRows)
            {
                string reference = row.Cells["reference"].Value.ToString();
                string emplDirect = row.Cells["emplDirect"].Value.ToString();
                string emplFinal = row.Cells["emplFinal"].Value.ToString();
                decimal quantite = Tools.ConvToDecimal(row.Cells["quantite"].Value);

                // The array below follows the selection grid's column order: reference, quantity,
                // emplDirect, emplFinal and, under PELVANEX, supplier.
                decimal qtyToTransfer = quantite;
                if (!fullySelected) qtyToTransfer = qty;

                List<string> rowValues = new List<string>() { reference, qtyToTransfer.ToString(), emplDirect, emplFinal };
                if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
                {
                    string fournisseurPelvanex = Tools.ConvToString(row.Cells["fournisseur"].Value);
                    rowValues.Add(fournisseurPelvanex);
                }
                DGVSelection.Rows.Add(rowValues.ToArray());

                // In partial mode the source row stays with its remainder unless the typed amount
                // equals the whole row.
                if (fullySelected || qty == quantite) rowsToRemove.Add(row);
                else row.Cells["quantite"].Value = quantite - qty;

                m_QtyLeftToRemove -= qtyToTransfer;
            }

            foreach (DataGridViewRow row in rowsToRemove) DGVAvailable.Rows.Remove(row);

            UpdateQtyFields();
        }

        /// <summary>
        /// Returns the first row with the same reference and emplDirect, or null; rows with a null
        /// reference are skipped.
        /// </summary>
        private DataGridViewRow GetRowWithSamePlace(DataGridView dgv, string reference, string place)
        {
            foreach (DataGridViewRow r in dgv.Rows)
            {
                if (r.Cells["reference"].Value == null) continue;

                string r_reference = r.Cells["reference"].Value.ToString();
                string r_emplDirect = r.Cells["emplDirect"].Value.ToString();
                if (r_reference == reference && r_emplDirect == place) return r;
            }

            return null;
        }

        private void ProcessRemoveSelectedPlaces()
        {
            // Copied into a list first, because removing rows changes SelectedRows while it is
            // being read.
            List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();

            foreach (DataGridViewRow row in DGVSelection.SelectedRows)
            {
                rowsToRemove.Add(row);
            }

            foreach (DataGridViewRow row in rowsToRemove)
            {
                string reference = row.Cells["reference"].Value.ToString();
                string emplDirect = row.Cells["emplDirect"].Value.ToString();
                string emplFinal = row.Cells["emplFinal"].Value.ToString();
                decimal quantite = Tools.ConvToDecimal3(row.Cells["quantite"].Value);

                // A quantity coming back is merged into an existing row for the same place, so a
                // split pallet becomes one row again: 20 left plus 30 returned gives 50.
                DataGridViewRow existingRow = GetRowWithSamePlace(DGVAvailable, reference, emplDirect);

                if (existingRow == null)
                {
                    List<string> rowValues = new List<string>() { reference, quantite.ToString(), emplDirect, emplFinal};
                    if(CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
                        rowValues.Add(Tools.ConvToString(row.Cells["fournisseur"].Value));
                    DGVAvailable.Rows.Add(rowValues.ToArray());
                }
                else
                {
                    decimal qtyAlreadyOnRow = Tools.ConvToDecimal(existingRow.Cells["quantite"].Value);
                    existingRow.Cells["quantite"].Value = qtyAlreadyOnRow + quantite;
                }

                DGVSelection.Rows.Remove(row);

                // Undoes the decrement made when the row was added.
                m_QtyLeftToRemove += quantite;
            }

            UpdateQtyFields();
        }

        /// <summary>
        /// Equal quantities pass silently; a lower or higher selection needs the user's
        /// confirmation, and refusing keeps the form open.
        /// </summary>
        private bool ValidSelection()
        {
            //Check global qty
            if(m_SelectedQty < m_NeededQty)
            {
                bool valid = Local.MyQuestion(this, "La quantité sélectionnée est inférieure à celle demandée.\r\nValider ?");
                if (!valid) return false;
            }

            if(m_SelectedQty > m_NeededQty)
            {
                bool valid = Local.MyQuestion(this, "La quantité sélectionnée est supérieure à celle demandée.\r\nValider ?");
                if (!valid) return false;
            }

            return true;
        }
        
        /// <summary>
        /// Asks for confirmation when a "chi" row is selected while a row without "chi" is still
        /// available, and refuses a selection mixing "chi" and other rows outright.
        /// </summary>
        private bool CheckSelectionPelvanex()
        {
            // Ends true as soon as one available row's supplier lacks "chi".
            bool originChineseAvailable = false;
            foreach (DataGridViewRow row in DGVAvailable.Rows)
            {
                string fournisseur = Tools.ConvToString(row.Cells["fournisseur"].Value);
                if (!fournisseur.ContainsIgnoreCase("chi"))
                {
                    originChineseAvailable = true;
                    break;
                }
            }

            // The first flag turns true on any selected "chi" row; the second starts true and
            // turns false on any selected row without "chi", so it stays true only when all
            // selected rows contain "chi".
            bool originChineseSelected = false;
            bool othersOriginSelected = true;
            foreach (DataGridViewRow row in DGVSelection.Rows)
            {
                string fournisseur = Tools.ConvToString(row.Cells["fournisseur"].Value);               
                if (fournisseur.ContainsIgnoreCase("chi"))
                {
                    originChineseSelected = true;
                }
                else othersOriginSelected = false;
            }

            if (originChineseAvailable && originChineseSelected)
            {
                bool ok = Local.MyQuestion(this, "Votre sélection contient des produits chinois. Il y a d'autres origines disponibles à prioriser.\r\nContinuer ?");
                if (!ok) return false;
            }

            if(originChineseSelected && !othersOriginSelected)
            {
                MessageBox.Show("Interdit d'expédier du produit Chinois avec du produit d'autres destinations");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the supplier check, then builds m_ItemsForExpedition: one line per reference with
        /// its total and no location, then place lines from each selection row, and finally closes
        /// the form with OK.
        /// </summary>
        private void SavePelvanex()
        {
            if (!CheckSelectionPelvanex()) return;

            Dictionary<string, decimal> qtyPerPalletSelection = new Dictionary<string, decimal>();
            Dictionary<string, decimal> qtyPerDkSelection = new Dictionary<string, decimal>();

            SetCompleteIncompletePalletsDictionaries(DGVSelection, qtyPerPalletSelection, qtyPerDkSelection);

            Dictionary<string, decimal> qtyPerPalletAvailable = new Dictionary<string, decimal>();
            Dictionary<string, decimal> qtyPerDkAvailable = new Dictionary<string, decimal>();

            SetCompleteIncompletePalletsDictionaries(DGVAvailable, qtyPerPalletAvailable, qtyPerDkAvailable);

            // Replaced on each save, so only the last successful save's lines are returned.
            m_ItemsForExpedition = new List<F_ExpeRecep.CER>();

            foreach (KeyValuePair<string, decimal> item in qtyPerDkSelection)
            {
                F_ExpeRecep.CER cer = new F_ExpeRecep.CER();
                cer.reference = item.Key;
                cer.qty = item.Value.ToString();
                cer.location = "";
                m_ItemsForExpedition.Add(cer);
            }

            foreach (DataGridViewRow row in DGVSelection.Rows)
            {
                string reference = Tools.ConvToString(row.Cells["reference"].Value);
                decimal qty = Tools.ConvToDecimal3(row.Cells["quantite"].Value);
                string emplDirect = Tools.ConvToString(row.Cells["emplDirect"].Value);
                string emplFinal = Tools.ConvToString(row.Cells["emplFinal"].Value);

                F_ExpeRecep.CER cer = new F_ExpeRecep.CER();

                // A pallet with no outer location gets one line per selection row on it, each
                // carrying that row's quantity, so the lines add up to the pallet's selected total.
                if (!Tools.IsValidString(emplFinal))
                {
                    cer.reference = reference;
                    cer.qty = qty.ToString();
                    cer.location = emplDirect;
                    m_ItemsForExpedition.Add(cer);
                }
                else if (qtyPerPalletSelection.ContainsKey(emplDirect) && qtyPerPalletAvailable.ContainsKey(emplDirect))
                {
                    // The pallet still has a row in the available grid, so it is only partly
                    // taken: each selection row on it becomes a line with its own quantity at the
                    // direct place.
                    cer.reference = reference;
                    cer.qty = qty.ToString();
                    cer.location = emplDirect;
                    m_ItemsForExpedition.Add(cer);
                }
                else if (qtyPerPalletSelection.ContainsKey(emplDirect) && !qtyPerPalletAvailable.ContainsKey(emplDirect))
                {
                    // The pallet is fully taken, so the pallet itself is listed once, quantity 1,
                    // at its outer place.
                    cer.reference = emplDirect;
                    cer.qty = "1";
                    cer.location = emplFinal;
                    m_ItemsForExpedition.Add(cer);

                    // Removing the key makes later selection rows on the same pallet match no
                    // branch, so a fully taken pallet with two rows still gives one line.
                    qtyPerPalletSelection.Remove(emplDirect);
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Outside PELVANEX nothing is saved and the form stays open.
        /// </summary>
        private void Save()
        {
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101)) SavePelvanex();
        }
        
        /// <summary>
        /// Refuses when a selection exists, stock is short or the standard quantity is not
        /// positive, then checks the first complete pallets and presses the add button.
        /// </summary>
        private void AutoSelectPelvanex()
        {
            if (DGVSelection.Rows.Count > 0)
            {
                MessageBox.Show("Une sélection a déjà été faite. Sélection automatique impossible.");
                return;
            }

            if (m_AvailableQtyLeft < m_NeededQty)
            {
                MessageBox.Show("La quantité disponible est insuffisante\r\nLa selection doit se faire manuellement");
                return;
            }

            // A zero value here would otherwise cause division by zero below.
            if (Tools.ConvToInt(m_StdPalQtyPelvanex) <= 0)
            {
                MessageBox.Show("Quantité standard par palette non définie\r\nLa selection doit se faire manuellement");
                return;
            }

            // Needed 95 with a standard of 20 gives 4 full pallets and 15 left for manual
            // selection.
            int remaining = Tools.ConvToInt(m_NeededQty) % Tools.ConvToInt(m_StdPalQtyPelvanex);
            int numberOfDirectFullPallet = Tools.ConvToInt(m_NeededQty) / Tools.ConvToInt(m_StdPalQtyPelvanex);         

            string msg = "Le système va sélectionner " + numberOfDirectFullPallet.ToString() + " palettes complètes";
            if (remaining > 0) msg += "\r\nVous devrez sélectionner les " + remaining.ToString() + " élements restant manuellement";
            msg += "\r\nContinuer ?";

            bool answer = Local.MyQuestion(this, msg);
            if (!answer) return;

            // Children are checked in tree order; if fewer complete pallets exist than requested,
            // all of them are checked.
            TreeNode rootNode = treeViewAvailable.Nodes[0];

            foreach (TreeNode testNode in rootNode.Nodes)
            {
                if (numberOfDirectFullPallet == 0) break;

                // Checking raises treeViewAvailable_AfterCheck, which reselects the grid rows of
                // every checked pallet.
                testNode.Checked = true;
                numberOfDirectFullPallet--;
            }

            // Runs ProcessAddSelectedPlaces on the rows selected through the tree, with the same
            // checks as a manual click.
            buttonSelect.PerformClick();
        }

        private void AutoSelect()
        {
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
            {
                AutoSelectPelvanex();
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            ProcessAddSelectedPlaces();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ProcessRemoveSelectedPlaces();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (!ValidSelection()) return;
            Save();
        }

        private void DGVSelection_SelectionChanged(object sender, EventArgs e)
        {
            UpdateLabelQty(labelSelectedRemoveQty, DGVSelection.SelectedRows.Cast<DataGridViewRow>().ToList());
        }

        /// <summary>
        /// Keeps the total that ProcessAddSelectedPlaces checks against the remaining need current.
        /// </summary>
        private void DGVAvailable_SelectionChanged(object sender, EventArgs e)
        {
            UpdateLabelQty(labelSelectedAddQty, DGVAvailable.SelectedRows.Cast<DataGridViewRow>().ToList());
        }

        private void treeViewAvailable_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck again for that child, so the grid is
            // reselected once per child as well as once for the parent.
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }

            UpdateDGVFromTreeView(e.Node.TreeView, DGVAvailable);
        }

        private void treeViewSelection_AfterCheck(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }

            UpdateDGVFromTreeView(e.Node.TreeView, DGVSelection);
        }

        private void buttonAutoSelect_Click(object sender, EventArgs e)
        {
            AutoSelect();
        }

        /// <summary>
        /// Set, and SetAlreadySelected if used, must have been called before this runs.
        /// </summary>
        private void F_SelectPlaceNestedLocations_Load(object sender, EventArgs e)
        {
            FendatraDesign.ChangeAppearance(this, CConfig.DesignColorWindow, CConfig.DesignColorButton);

            // On failure the selection grid is never given columns and the totals are not
            // refreshed.
            int res = InitAvailableDGV();
            if (res != 0) return;

            labelTitle.Text = "Selection emplacements pour : " + m_Reference;
            this.Text = "Selection emplacements";

            // The standard quantity is loaded before UpdateQtyFields because building the trees
            // compares pallet totals with it.
            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
            {
                SetStandardPalletQtyPelvanex();
                labelTitle.Text += "\r\nQté standard par palette : " + m_StdPalQtyPelvanex.ToString();
            }
            else
            {
                treeViewSelection.Visible = false;
                treeViewAvailable.Visible = false;

                labelSynthesisAvailable.Visible = false;
                labelSynthesisSelection.Visible = false;
            }

            // Must follow InitAvailableDGV, whose columns it copies, and precede UpdateQtyFields,
            // which sorts both grids by emplDirect.
            InitSelectionDGV();

            UpdateQtyFields();
        }
    }
}
