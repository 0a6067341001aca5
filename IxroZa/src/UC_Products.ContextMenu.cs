/*
 * Presents the product grid and runs its right-click actions. When one OEM customisation is
 * active, a cell-formatting handler colours three columns. The report handlers read the selected
 * product's reference, query m_GSM between Open and Close calls, and show the result as text in a
 * MessageBox. The other menu handlers read the current row and open a modal dialog, handing most
 * of them m_GSM. A selection handler rewrites the count label around its " / " separator, and
 * Dispose releases the designer components before the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;


namespace IxroZa
{
    public partial class UC_Products : UC_Mother
    {
        //============================================================================================================================
        #region CORE

        //============================================================================================================================
        private static readonly Font m_FontArial12Bold = new Font("Arial", 12, FontStyle.Bold);
        /// <summary>
        /// Both fonts are static and shared because CellFormatting runs for each painted cell.
        /// Reusing these instances avoids building a new Font per call, and the 10-point font
        /// serves both the Ref4 and Quantite columns.
        /// </summary>
        private static readonly Font m_FontArial10Bold = new Font("Arial", 10, FontStyle.Bold);

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Styling applies only under this OEM customisation; in every other configuration the
            // cells keep the grid's default style.
            if (CConfig.CUSTOM(CConfig.OEM.GALSADEX_110))
            {
                // Column positions are resolved by name on every call rather than cached, so the
                // checks below follow the named columns and not fixed positions.
                int index_Unite = DGV1.Columns.IndexOf(DGV1.Columns["Unite"]);
                int index_Ref4 = DGV1.Columns.IndexOf(DGV1.Columns["Ref4"]);
                int index_Quantite = DGV1.Columns.IndexOf(DGV1.Columns["Quantite"]);

                // Unite cells get the largest font, 12-point bold, with red text on a yellow
                // background. Ref4 and Quantite below use 10-point bold.
                if (e.ColumnIndex == index_Unite)
                {
                    e.CellStyle.BackColor = Color.FromArgb(255, 253, 96);
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.Font = m_FontArial12Bold;
                }

                if (e.ColumnIndex == index_Ref4)
                {
                    e.CellStyle.BackColor = Color.FromArgb(77, 242, 238);
                    e.CellStyle.ForeColor = Color.DarkGreen;
                    e.CellStyle.Font = m_FontArial10Bold;
                }

                if (e.ColumnIndex == index_Quantite)
                {
                    e.CellStyle.BackColor = Color.FromArgb(255, 175, 51);
                    e.CellStyle.ForeColor = Color.Purple;
                    e.CellStyle.Font = m_FontArial10Bold;
                }
            }
        }

        //============================================================================================================================
        #endregion CORE
        //============================================================================================================================
        #region PROCESS

        //============================================================================================================================
        private void toolStripMenuCart_Click(object sender, EventArgs e)
        {
            // The same reference drives the product lookup, the cart query and, further down, the
            // operations query.
            string reference = GetSelectedProductReference();

            // The connection is held only for these two lookups and is closed before the report
            // text is built.
            m_GSM.Open();
            CProduct local_Product = m_GSM.GetProductByReference(reference);
            Dictionary<string, decimal> carts = m_GSM.GetCartsContainingProduct(reference);
            m_GSM.Close();

            // The report starts as "reference  :  designation". Each cart then adds a line "key :
            // quantity", so a cart A1 holding 3 yields "  A1 : 3".
            string text = local_Product.Reference + "  :  " + local_Product.Designation + "\r\n";
            // A null result and an empty dictionary both produce the same "absent from carts"
            // line.
            if (carts == null || carts.Count < 1) 
                text += "\r\nProduit absent des paniers";
            else
            {
                text += "\r\nPaniers :";
                foreach (var cart in carts)
                {
                    text += "\r\n  " + cart.Key + " : " + cart.Value.ToString();
                }
            }
            // The operations section appears only when CConfig.Operation is positive. It needs its
            // own Open/Close because the connection was already closed above.
            if (CConfig.Operation > 0)
            {
                m_GSM.Open();
                Dictionary<string, decimal> operations = m_GSM.GetReservedComponantsByOperation(reference);
                m_GSM.Close();
                   
                if (operations == null || operations.Count < 1) text += "\r\n\r\nProduit absent des opérations";
                else
                {
                    text += "\r\n\r\nOperations :";
                    foreach (var operation in operations)
                    {
                        text += "\r\n  " + operation.Key + " : " + operation.Value.ToString();
                    }
                }
            }
            MessageBox.Show(text);
        }

        //============================================================================================================================
        private void toolStripMenuCompos_Click(object sender, EventArgs e)
        {
            string reference = GetSelectedProductReference();

            m_GSM.Open();
            CProduct local_Product = m_GSM.GetProductByReference(reference);
            // The heading is built while the connection is still open, since IsCompo below also
            // needs it.
            string text = local_Product.Reference + "  :  " + local_Product.Designation + "\r\n";

            Dictionary<string, decimal> compos_using_reference = m_GSM.GetComposQtyUsingReference(reference);
            // This note only says whether the product is itself a composition. It is independent
            // of how many compositions use it.
            if (m_GSM.IsCompo(reference)) text += "\r\n  Ce produit est une composition\r\n";
            m_GSM.Close();

            if (compos_using_reference == null || compos_using_reference.Count<1)
                text += "\r\n  Produit utilisé dans 0 compositions";
            else
            {
                // The heading gives the number of compositions, followed by one line each, e.g. "
                // C1 (Table) : 4" for composition C1 using 4 of this product.
                text += "\r\n  Produit utilisé dans " + compos_using_reference.Count.ToString() + " compositions : ";
                // The connection is opened once for the whole loop rather than once per
                // composition lookup.
                m_GSM.Open();
                foreach (var compo in compos_using_reference)
                {
                    CProduct product = m_GSM.GetProductByReference(compo.Key);
                    text += "\r\n  " + compo.Key;
                    // When a composition reference has no product, the line omits the designation
                    // and shows only the key and the quantity.
                    if (product != null) text += " (" + product.Designation + ")";
                    text += " : " + compo.Value.ToString();
                }
                m_GSM.Close();
            }

            MessageBox.Show(text);
        }

        //============================================================================================================================
        private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            F_Custom myF_Custom = null;
            // Only ProdDetails value 1 opens a details dialog; for any other value, the menu item
            // does nothing.
            switch (CConfig.ProdDetails)
            {
                case 1:
                    myF_Custom = new F_CustomRentevia();
                    myF_Custom.SetLibGSM(m_GSM);
                    myF_Custom.SetProduct(this.GetSelectedProductID());
                    myF_Custom.ShowDialog();
                    // The dialog is disposed explicitly because a form shown with ShowDialog is
                    // not disposed when it closes.
                    myF_Custom.Dispose();
                    break;
            }
        }

        //============================================================================================================================
        private void DGV1_SelectionChanged(object sender, EventArgs e)
        {
            int selected_count = DGV1.SelectedRows.Count;
            // The label is rebuilt around " / ". The part returned by CutStringAfter becomes the
            // right-hand side, and the new selection count is prefixed, so 3 selected rows give "3
            // / " followed by that part.
            labelCount.Text = TelneRo.Tools.CutStringAfter(labelCount.Text, " / ");
            labelCount.Text = selected_count.ToString() + " / " + labelCount.Text;
        }

        //============================================================================================================================
        private void toolStripMenuPlaces_Click(object sender, EventArgs e)
        {
            // The handler passes the current row's index, not a product id or reference.
            DisplayPlacements(DGV1.CurrentRow.Index);
        }

        //============================================================================================================================
        private void toolStripMenuTransfert_Click(object sender, EventArgs e)
        {
            // ------------------------------------------
            //EVRAVIA TRANSFERT
            if (CConfig.LoginUser == "CONSULTATION")
            {
                // The CONSULTATION login is refused before any dialog is created.
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }
            F_TransfertEVRAVIA myF_TransfertEVRAVIA = new F_TransfertEVRAVIA();
            myF_TransfertEVRAVIA.Set(m_GSM);
            myF_TransfertEVRAVIA.SetComboTransfert();

            // Two identifiers are taken from the current row, the Ref2 value and the Reference
            // value, and passed together as the transfer target.
            string reference = DGV1.CurrentRow.Cells["Ref2"].Value.ToString();
            string local = DGV1.CurrentRow.Cells["Reference"].Value.ToString();
            myF_TransfertEVRAVIA.SetReferenceForTransfert(reference, local);

            // The dialog adopts this control's background colour and the alarm button's colour.
            myF_TransfertEVRAVIA.SetColors(this.BackColor, buttonAlarms.BackColor );
            myF_TransfertEVRAVIA.ShowDialog();
            return;
            // ------------------------------------------
        }

        //============================================================================================================================
        private void toolStripMenuItMajStock_Click(object sender, EventArgs e)
        {
            // Stock update requires PROD_ rights from CheckUserRights, and the CONSULTATION login
            // is refused even if it has them.
            if (!Specifique_EVRAVIA.CheckUserRights(CConfig.LoginUser, "PROD_")
                || CConfig.LoginUser == "CONSULTATION")
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }
            string reference = DGV1.CurrentRow.Cells["Reference"].Value.ToString();
            m_GSM.Open();
            CProduct product = m_GSM.GetProductByReference(reference);
            m_GSM.Close();

            // The dialog opens only when the reference resolves to a product; otherwise the click
            // has no effect.
            if (product != null)
            {
                F_MAJ_StockEVRAVIA myF_MAJ_StockEVRAVIA = new F_MAJ_StockEVRAVIA();
                myF_MAJ_StockEVRAVIA.Set(m_GSM);
                myF_MAJ_StockEVRAVIA.SetReferenceForTransfert(product);
                myF_MAJ_StockEVRAVIA.ShowDialog();
            }
        }

        //============================================================================================================================
        private void toolStripMenuFlag_Click(object sender, EventArgs e)
        {
            // The id is read from the first column of the current row and converted with
            // ConvToInt.
            int id = TelneRo.Tools.ConvToInt(DGV1.CurrentRow.Cells[0].Value);
            F_FlagEvravia myF_FlagEvravia = new F_FlagEvravia();
            myF_FlagEvravia.Set(m_GSM);
            myF_FlagEvravia.SetId(id);
            myF_FlagEvravia.ShowDialog();
        }

		private void toolStripMenuLot_Click(object sender, EventArgs e)
		{		
			F_LotsTable f_LotsTable = new F_LotsTable();
			// The lot table is set up from the current row's Reference value, not from its id.
			f_LotsTable.SetProduct(DGV1.CurrentRow.Cells["Reference"].Value.ToString());
			f_LotsTable.ShowDialog();
		}

		//============================================================================================================================
		#endregion PROCESS
		//============================================================================================================================

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only when disposing is true and the container
            // exists. The base class is then disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
