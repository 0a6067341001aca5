/*
 * Lets the user split a stored cart into a new cart, or pick lines for a partial execution, by
 * moving quantities between two grids. On load, the source grid is filled from the cart's moves in
 * t_mouvements joined to t_produits. The destination grid starts as an empty in-memory table. Each
 * move updates both tables, hides rows whose quantity reaches zero and recolors rows against
 * stock. In split mode, saving inserts the new cart and its moves, then rewrites or deletes the
 * old cart's moves; in partial execution mode nothing is written, and the caller reads the chosen
 * quantities and sub-stock afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public class F_CartSplit : F_Mother
    {
        /// <summary>
        /// Mode values held in m_Mode; the load handler falls back to ModeSplit when no mode was
        /// set, and the save button branches on ModePartialExecution.
        /// </summary>
        public static string ModeSplit = "Split";
        public static string ModePartialExecution = "PartialExecution";
        //---------------------------------------------------------------------------------
        private int m_CartId = 0;
        /// <summary>
        /// Replaced by the instance passed to Set; most database calls in this form are bracketed
        /// by Open and Close on it.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// The source table holds the cart's moves as loaded, including the id column that
        /// SaveOldCart uses to match grid rows to stored moves; the destination table is built in
        /// CreateDGVDest and has no id.
        /// </summary>
        private DataTable m_DTSource = new DataTable();
        private DataTable m_DTDest = new DataTable();
        /// <summary>
        /// Views bound to the grids; FilterDV sets their row filter so zero-quantity rows disappear
        /// from the grids while staying in the tables.
        /// </summary>
        private DataView m_DVSource = new DataView();
        private DataView m_DVDest = new DataView();
        private string m_Req = "";
        /// <summary>
        /// Set by every accepted move and by partial output generation, and cleared only after a
        /// successful save; exit asks for confirmation while it is true.
        /// </summary>
        private Boolean m_Modif = false;
        private string m_Mode = "";
        private string m_CartName = "";
        private string m_Client = "";
        private string m_Affaire = "";
        private string m_SSTName = "";
        /// <summary>
        /// Null until a partial execution runs; then maps each cart move found for a destination
        /// reference to the quantity taken from it.
        /// </summary>
        private Dictionary<CMouvement, decimal> m_PartialOutput = null;
        //---------------------------------------------------------------------------------
        private DataGridView DGVSource;
        private DataGridView DGVDest;
        private Label labelDest;
        private Label labelSource;
        private Button buttonSourceToDest;
        private Button buttonDestToSource;
        private Button buttonSave;
        private Button buttonQuit;
        private TextBox textBoxDest;
        private Label labelSST;
        private ComboBox comboBoxSST;
        private Panel panelButtonsRight;
        private Panel panelDGVRight;
        private Panel panelDGVSource;
        private Panel panelButtonsCenter;
        private TableLayoutPanel tableLayoutPanelFill;
        private TextBox textBoxScanRef;
        private Label labelScanRef;
        //---------------------------------------------------------------------------------
        public F_CartSplit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sub-stock name chosen in partial execution mode; stays empty when the sub-stock combo is
        /// hidden.
        /// </summary>
        public string GetSST()
        {
            return m_SSTName;
        }

        /// <summary>
        /// Must be called before the form loads, since the load handler is where the destination
        /// name controls are hidden and where an unset mode becomes split.
        /// </summary>
        public void SetModePartialExecution()
        {
            m_Mode = ModePartialExecution;
        }

        /// <summary>
        /// Rebuilds both tables from scratch: the source from the query result plus an extra
        /// transferer column for the amount the user types, the destination empty. Both grids are
        /// colored right after binding.
        /// </summary>
        private void RefreshDGV(string cmd)
        {
            m_DTSource = new DataTable();
            m_DTDest = new DataTable();
            m_DTSource.AcceptChanges();
            m_DTDest.AcceptChanges();
            int IsOk = m_GSM.LoadTable(cmd, m_DTSource);
            // The load result is passed to Error, and the rest of the refresh runs regardless of
            // it.
            m_GSM.Error(IsOk);
            m_DVSource = new DataView(m_DTSource);
            m_DVSource.Table.Columns.Add("transferer");
            DGVSource.DataSource = m_DVSource;
            CreateDGVDest();
            ColorProductsAvailability(DGVSource);
            ColorProductsAvailability(DGVDest);
        }
        //------------------------------------------------------------------------------------------------------
        private void CreateDGVDest()
        {
            // Columns are added by name only, which gives them the string type.
            m_DVDest = new DataView(m_DTDest);
            m_DVDest.Table.Columns.Add("reference");
            m_DVDest.Table.Columns.Add("designation");
            m_DVDest.Table.Columns.Add("quantite");
            m_DVDest.Table.Columns.Add("transferer");
            DGVDest.DataSource = m_DVDest;
        }
        /// <summary>
        /// Leaves only the transferer column editable in both grids; it must run after the grids
        /// are bound, because the columns come from the bound tables.
        /// </summary>
        private void DisableColumns()
        {
            foreach (DataGridViewColumn column in DGVSource.Columns)
            {
                if (column.Name != "transferer")
                    column.ReadOnly = true;
            }
            foreach (DataGridViewColumn column in DGVDest.Columns)
            {
                if (column.Name != "transferer")
                    column.ReadOnly = true;
            }
        }
        /// <summary>
        /// Supplies the cart id and the LibGSM instance; the load handler builds its query from the
        /// id, so this must be called before showing the form.
        /// </summary>
        public void Set (int Id, LibGSM GSM)
        {
            m_CartId = Id;
            m_GSM = GSM;
        }
        /// <summary>
        /// Moves each selected row from one table to the other. The transferer cell is negated and
        /// compared with quantite, so the checks read cart quantities as negative: with quantite
        /// -5, transferer 3 gives -3, accepted, leaving -2; an empty transferer gives 0 and moves
        /// all -5; 7 gives -7, below -5, rejected; -2 gives 2, rejected. Rejected rows are skipped
        /// with a message and the others still move.
        /// </summary>
        private void Moves (DataGridView DGVFrom, DataTable TableSource, DataTable TableDest)
        {

            // Only fully selected rows count, so selecting cells alone moves nothing and sets no
            // flag.
            if (DGVFrom.SelectedRows.Count < 1)
            {
                MessageBox.Show("Veuillez selectionner au moins une ligne à transférer");
                return;
            }
            foreach (DataGridViewRow dgvRow in DGVFrom.SelectedRows)
            {
                string Ref = dgvRow.Cells["reference"].Value.ToString();
                string Des = dgvRow.Cells["designation"].Value.ToString();
                decimal Qty = Tools.ConvToDecimal(dgvRow.Cells["quantite"].Value);
                decimal Transf = -Tools.ConvToDecimal(dgvRow.Cells["Transferer"].Value);
                if (Transf > 0)
                {
                    MessageBox.Show("Saisir une quantité positive \r\nRef : " + Ref);
                    continue;
                }
                if (Transf < Qty)
                {
                    MessageBox.Show("Quantité à transférer plus grande que la quantité du panier \r\nRef : " + Ref);
                    continue;
                }
                decimal QtyToMove = Qty;
                if (Transf < 0)
                    QtyToMove = Transf;
                // Quotes are doubled so a reference containing an apostrophe stays a valid
                // DataTable.Select literal.
                string filterRef = Ref.Replace("'", "''");
                DataRow[] Rows = TableDest.Select("reference='" + filterRef + "'");
                DataRow rowddec;
                // An existing destination row for the same reference absorbs the quantity, so each
                // reference appears once in the destination.
                if (Rows.Length != 0)
                {
                    rowddec = Rows[0];
                    rowddec["quantite"] = QtyToMove + Tools.ConvToDecimal(rowddec["quantite"]);
                }
                else
                {
                    rowddec = TableDest.NewRow();
                    rowddec["reference"] = Ref;
                    rowddec["designation"] = Des;
                    rowddec["quantite"] = QtyToMove;
                    TableDest.Rows.Add(rowddec);
                }
                // The first origin row with this reference takes the remainder, and its transferer
                // is cleared so the typed amount is not applied again.
                Rows = TableSource.Select("reference='" + filterRef + "'");
                DataRow row0 = Rows[0];
                row0["quantite"] = Qty - QtyToMove;
                row0["transferer"] = "";
                m_Modif = true;
            }
        }
        //------------------------------------------------------------------------------------------------------
        // Moves active selected products from Source to Destination.
        private void MoveFromSourceToDest()
        {
            Moves(DGVSource, m_DTSource, m_DTDest);
            // Filtering hides rows that reached zero, and both grids are recolored because their
            // quantities changed.
            FilterDV();
            ColorProductsAvailability(DGVSource);
            ColorProductsAvailability(DGVDest);
        }
        // Moves active selected products from Destination to Source.
        private void MoveFromDestToSource()
        {
            Moves(DGVDest, m_DTDest, m_DTSource);
            FilterDV();
            ColorProductsAvailability(DGVSource);
            ColorProductsAvailability(DGVDest);
        }
        //------------------------------------------------------------------------------------------------------
        private void ColorProductsAvailability(DataGridView WorkingDGV)
        {
            // One open connection serves the whole loop. Rows start light green, turn orange when
            // stock is below the negated sum across all carts, and orange-red when stock is below
            // this row's negated quantity; the later test wins. With stock 10, a cart sum of -12
            // gives orange, and a row quantity of -15 gives orange-red.
            m_GSM.Open();
            foreach (DataGridViewRow row in WorkingDGV.Rows)
            {
                string reference = Tools.ConvToString(row.Cells["reference"].Value);
                decimal qteCart = -Tools.ConvToDecimal(row.Cells["quantite"].Value);
                row.DefaultCellStyle.BackColor = Color.LightGreen;
                Dictionary<string, decimal> qteInOtherCarts = m_GSM.GetSumOfAllCartsQuantities(reference, false);
                decimal qteStock = m_GSM.GetProductQuantity(reference);

                //Control of the quantities of the product in all the carts.
                if (qteStock < -qteInOtherCarts[reference])
                {
                    row.DefaultCellStyle.BackColor = Color.Orange;
                }

                //Control of the product quantity in the current cart
                if (qteStock < qteCart)
                {
                    row.DefaultCellStyle.BackColor = Color.OrangeRed;
                }

            }
            m_GSM.Close();
        }
        //------------------------------------------------------------------------------------------------------
        // Shows only the rows with quantities different from 0
        private void FilterDV ()
        {
            // Rows at zero stay in the tables; SaveOldCart depends on this, since a hidden source
            // row is absent from the grid and its move is then deleted.
            m_DVSource.RowFilter = "quantite <> 0";
            DGVSource.CurrentCell = DGVSource.FirstDisplayedCell;
            m_DVDest.RowFilter = "quantite <> 0";
            DGVDest.CurrentCell = DGVDest.FirstDisplayedCell;
        }
        //------------------------------------------------------------------------------------------------------
        private void buttonSourceToDest_Click(object sender, EventArgs e)
        {
            MoveFromSourceToDest();
        }
        //------------------------------------------------------------------------------------------------------
        private void buttonDestToSource_Click(object sender, EventArgs e)
        {
            MoveFromDestToSource();
        }
        private void exit()
        {
            // Column widths are saved before the confirmation, so they are kept even when the user
            // chooses to stay.
            FendatraGrid.SaveColWidth3(DGVSource, "panierssplit1");
            FendatraGrid.SaveColWidth3(DGVDest, "panierssplit2");
            if (m_Modif)
            {
                // Answering no keeps the form open with its unsaved moves.
                if (!Local.MyQuestion(new Form(), "Les mouvements de paniers n'ont pas été sauvegardés.\n\rQuitter ?", false))
                    return;
            }
            this.Close();
        }
        //------------------------------------------------------------------------------------------------------
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            exit();
        }
        //------------------------------------------------------------------------------------------------------
        private bool NewCartNameExists()
        {
            // Expects the connection to be open, as Save does; shows a message and returns true
            // when a cart with the typed name already exists.
            string name = textBoxDest.Text;
            CPanier panier = m_GSM.GetPanier(name);
            if (panier != null)
            {
                System.Windows.Forms.MessageBox.Show("Ce nom de panier existe déjà, veuillez le modifier");
                return true;
            }
            return false;
        }
        //------------------------------------------------------------------------------------------------------
        private void Save()
        {
            // AllowUserToAddRows is off, so this count holds only real destination rows.
            if (DGVDest.Rows.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Le nouveau panier est vide");
                return;
            }
            // One connection spans the name check and both writes.
            m_GSM.Open();
            if (NewCartNameExists())
            {
                m_GSM.Close();
                return;
            }
            int IsOk = 0;
            //Create New Cart (DGVDest)
            IsOk = SaveNewCart();
            //Save old cart (DGVSource) only once the new cart is complete
            if (IsOk == 0)
                IsOk = SaveOldCart();
            // The form closes only when both steps returned 0; otherwise the first error code is
            // reported and the form stays open with m_Modif still set.
            m_GSM.Close();
            if (IsOk == 0)
            {
                m_Modif = false;
                this.Close();
            }
            else
                m_GSM.Error(IsOk);
        }
        //------------------------------------------------------------------------------------------------------
        private static int KeepError(int current, int result)
        {
            // Keeps the first non-zero code while later calls still run: 0 then 3 gives 3, and 3
            // then 5 stays 3.
            return current != 0 ? current : result;
        }
        //------------------------------------------------------------------------------------------------------
        private int SaveOldCart()
        {
            // Rewrites the old cart from the source grid: each stored move whose id is still shown
            // gets the grid quantity, plus initialqty when CConfig.CartWithInitialQty is set, and
            // each stored move not shown, including those filtered out at zero, is deleted.
            int IsOk = 0;
            List<int> MoveList = m_GSM.GetMovesFromCart(m_CartId);
            Dictionary<int, decimal> Dict = new Dictionary<int, decimal>();
            //Fill Dictionary with all the rows of the DGVSource grid
            foreach (DataGridViewRow row in DGVSource.Rows)
            {
                int id = Tools.ConvToInt(row.Cells["id"].Value);
                decimal quantite = Tools.ConvToDecimal(row.Cells["quantite"].Value);
                // Dict.Add throws if the grid holds the same id twice.
                Dict.Add(id, quantite);
            }
            //For each move of the cart
            foreach (int id in MoveList)
            {
                //Check if the id is present in the dictionary
                if (Dict.ContainsKey(id))
                {
                    //Update row with the quantity in the Dictionary
                    IsOk = KeepError(IsOk, m_GSM.UpdateMove(id, "quantite", Dict[id].ToString()));
                    if (CConfig.CartWithInitialQty)
                        IsOk = KeepError(IsOk, m_GSM.UpdateMove(id, "initialqty", Dict[id].ToString()));
                }
                else //Delete move in db
                    IsOk = KeepError(IsOk, m_GSM.DeleteMove(id));
            }
            return IsOk;
        }
        //------------------------------------------------------------------------------------------------------
        private int SaveNewCart()
        {
            // Creates the cart named in textBoxDest, then inserts one move per destination row
            // with its reference and quantity. An id of 0 means creation failed; the connection is
            // closed and 1 returned, so Save skips SaveOldCart. Insert failures are kept via
            // KeepError and the remaining rows are still inserted.
            int IsOk = 0;
            string name = textBoxDest.Text;
            int idCart = CreateCart(name);
            if (idCart == 0)
            {
                m_GSM.Close();
                return 1;
            }
            foreach (DataGridViewRow row in DGVDest.Rows)
            {
                decimal quantite = Tools.ConvToDecimal(row.Cells["quantite"].Value);
                string reference = row.Cells["reference"].Value.ToString();
                CBac Bac = new CBac();
                Bac.quantite = quantite;
                Bac.reference = reference;
                CMouvement Move = new CMouvement();
                Move.id_cart = idCart;
                Move.bac = Bac;
                IsOk = KeepError(IsOk, m_GSM.InsertEntreeSortie(Move));

            }
            return IsOk;
        }
        private int CreateCart(string name)
        {
            // Returns the new cart's id, read with GetLastPanierID on the same connection right
            // after the insert, or 0 after reporting a failed insert.
            CPanier cart = new CPanier();
            cart.name = name;
            int done = m_GSM.InsertPanier(cart);
            if (done != 0)
            {
                m_GSM.Error();
                return 0;
            }
            else
                return m_GSM.GetLastPanierID();
        }
        //------------------------------------------------------------------------------------------------------
        public Dictionary<CMouvement, decimal> GetPartialOutputs()
        {
            // Null unless a partial execution has run; the caller reads it after the form returns
            // DialogResult.OK.
            return m_PartialOutput;
        }
        //Generate a Dictionary storing a CMovement as key and the partial output quantity as value
        private int GeneratePartialOutputMoveQty()
        {

            // Nothing is written to the database here. Each destination reference is looked up as
            // a move of this cart; rows with no reference or no matching move are skipped, and a
            // move already present has the quantity added to it. Returns 1 only when the
            // destination grid is empty.
            int IsOk = 0;
            //Verify the existence of moves in the DGVDest table
            if (DGVDest.Rows.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Aucun article à sortir du panier");
                return 1;
            }
            //Instanciate a Dictionnary to temporary store the outputs
            m_PartialOutput = new Dictionary<CMouvement, decimal>();
            m_GSM.Open();
            foreach (DataGridViewRow row in DGVDest.Rows)
            {
                string reference = Tools.ConvToString(row.Cells["reference"].Value);
                decimal qtySortie = Tools.ConvToDecimal(row.Cells["quantite"].Value);
                if (!Tools.IsValidString(reference))
                    continue;
                CMouvement move = m_GSM.GetMouvement("t_mouvements", reference, m_CartId);
                //Verify the existence of the move in the cart
                if (move == null)
                {
                    continue;
                }
                //If move exists in the dictionary
                //increment the quantity instead of adding a new row
                if (m_PartialOutput.ContainsKey(move))
                    m_PartialOutput[move] += qtySortie;
                else //Put a new row in dictionary
                    m_PartialOutput.Add(move, qtySortie);
                m_Modif = true;
            }
            m_GSM.Close();
            return IsOk;
        }
        //------------------------------------------------------------------------------------------------------
        private int PartialExecution ()
        {
            // The sub-stock choice is required only when the combo is shown, that is when
            // CConfig.SousStock is non-zero; it is stored for GetSST before the outputs are built.
            int IsOk = 0;
            if (comboBoxSST.Visible)
            {
                if (!Tools.IsValidString(comboBoxSST.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Veuillez selectionner un sous stock");
                    return 1;
                }
                m_SSTName = comboBoxSST.Text;
            }
            IsOk = GeneratePartialOutputMoveQty();

            return IsOk;
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // In partial execution mode success ends the dialog with OK and saves nothing here; in
            // split mode Save writes both carts.
            if (m_Mode == ModePartialExecution)
            {
                int IsOk = PartialExecution();
                if (IsOk == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                return;
            }
            Save();
        }
        private void ScanAction(string scannedRef)
        {
            // Moves one unit of the first source row whose reference equals the scanned text
            // exactly: transferer is set to 1 and that row alone is selected, so Moves reads it as
            // -1 and a quantity of -5 becomes -4. An unknown reference does nothing.
            if (!Tools.IsValidString(scannedRef))
                return;
            bool foundRef = false;
            foreach (DataGridViewRow row in DGVSource.Rows)
            {
                string tableRef = Tools.ConvToString(row.Cells["reference"].Value);
                if (!Tools.IsValidString(tableRef))
                    continue;
                if (tableRef != scannedRef)
                    continue;
                foundRef = true;
                row.Cells["transferer"].Value = "1";
                DGVSource.ClearSelection();
                row.Selected = true;
                MoveFromSourceToDest();
                break;
            }
        }

        private void F_CartSplit_Load(object sender, EventArgs e)
        {
            // Without the blank new-row line, row counts and loops over the grids see only data
            // rows.
            DGVDest.AllowUserToAddRows = false;
            DGVSource.AllowUserToAddRows = false;
            if (!Tools.IsValidString(m_Mode))
                m_Mode = ModeSplit;
            // The inner join drops moves whose reference has no row in t_produits; such moves
            // never reach the grid, so SaveOldCart deletes them.
            m_Req = "SELECT t_mouvements.id, t_mouvements.reference, t_produits.designation, t_mouvements.quantite FROM t_mouvements, t_produits WHERE t_mouvements.id_cart=" + m_CartId.ToString() + " AND t_mouvements.reference=t_produits.reference";
            RefreshDGV(m_Req);
            m_GSM.Open();
            string name = m_GSM.GetCartName(m_CartId);
            labelSource.Text += name;
            m_GSM.Close();
            m_CartName = name;
            // The default destination name prefixes 2 to the source name, so ABC becomes 2ABC.
            textBoxDest.Text = "2" + name;
            //Adaptations for the OEM : increment the leading digit of the old cart name to create the new one.
            if (CConfig.Custom == CConfig.OEM.FENVEDEXS_89)
            {
                // Examples of the increment: 3ABC becomes 4ABC, and 9ABC becomes 10ABC.
                string firstChar = name.Substring(0, 1);
                if (Tools.IsNum(firstChar))
                {
                    int counter = Tools.ConvToInt(firstChar) + 1;
                    name = name.Remove(0, 1);
                    name = counter.ToString() + name;
                    textBoxDest.Text = name;
                }
            }
            // Runs after RefreshDGV so the bound columns exist before they are locked and sized.
            DisableColumns();
            CConfig.ChangeAppearance(this);
            FendatraGrid.LoadColWidth3(DGVSource, "panierssplit1");
            FendatraGrid.LoadColWidth3(DGVDest, "panierssplit2");
            if (m_Mode == ModePartialExecution)
            {
                labelDest.Visible = false;
                textBoxDest.Visible = false;
                Text = "Execution partielle";
            }
            //Manage Visibility of comboboxSST upon CConfig.SousStock parameter
            if (CConfig.SousStock == 0)
            {
                labelSST.Visible = false;
                comboBoxSST.Visible = false;
            }
            else
            {
                List<string> SSTNames = CConfig.GetSousStockNames();
                FendatraCombo.CopyListToCombo(SSTNames, comboBoxSST, true);
            }
        }

        private void DGVSource_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click on a data row shows that product's current stock; clicks on the header
            // row, index -1, are ignored.
            if (e.Button == MouseButtons.Right)
            {
                int i = e.RowIndex;
                int j = e.ColumnIndex;
                if (i < 0)
                    return;
                string reference = DGVSource.Rows[i].Cells["reference"].Value.ToString();
                m_GSM.Open();
                decimal quantiteStock = m_GSM.GetProductQuantity(reference);
                m_GSM.Close();
                Local.Popup(this, "En stock : " + quantiteStock.ToString());
            }

        }

        private void DGVDest_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Same stock popup as the source grid, for destination rows.
            if (e.Button == MouseButtons.Right)
            {
                int i = e.RowIndex;
                int j = e.ColumnIndex;
                if (i < 0)
                    return;
                string reference = DGVDest.Rows[i].Cells["reference"].Value.ToString();
                m_GSM.Open();
                decimal quantiteStock = m_GSM.GetProductQuantity(reference);
                m_GSM.Close();
                Local.Popup(this, "En stock : " + quantiteStock.ToString());
            }

        }

        private void textBoxScanRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            //If Enter
            if (e.KeyChar != '\r')
                return;
            // The text is kept after the scan; focus passes through the source grid and ends back
            // in the scan box.
            string search = textBoxScanRef.Text;
            ScanAction(search);
            DGVSource.Focus();
            textBoxScanRef.Focus();
        }

       
        //------------------------------------------------------------------------------------------------------
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DGVSource = new System.Windows.Forms.DataGridView();
            this.DGVDest = new System.Windows.Forms.DataGridView();
            this.labelDest = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.buttonSourceToDest = new System.Windows.Forms.Button();
            this.buttonDestToSource = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.textBoxDest = new System.Windows.Forms.TextBox();
            this.labelSST = new System.Windows.Forms.Label();
            this.comboBoxSST = new System.Windows.Forms.ComboBox();
            this.panelButtonsRight = new System.Windows.Forms.Panel();
            this.panelDGVRight = new System.Windows.Forms.Panel();
            this.panelDGVSource = new System.Windows.Forms.Panel();
            this.textBoxScanRef = new System.Windows.Forms.TextBox();
            this.labelScanRef = new System.Windows.Forms.Label();
            this.panelButtonsCenter = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFill = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.DGVSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGVDest)).BeginInit();
            this.panelButtonsRight.SuspendLayout();
            this.panelDGVRight.SuspendLayout();
            this.panelDGVSource.SuspendLayout();
            this.panelButtonsCenter.SuspendLayout();
            this.tableLayoutPanelFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // DGVSource
            // 
            this.DGVSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DGVSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVSource.Location = new System.Drawing.Point(25, 102);
            this.DGVSource.Name = "DGVSource";
            this.DGVSource.RowHeadersWidth = 62;
            this.DGVSource.RowTemplate.Height = 28;
            this.DGVSource.Size = new System.Drawing.Size(569, 633);
            this.DGVSource.TabIndex = 0;
            this.DGVSource.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGVSource_CellMouseDown);
            // 
            // DGVDest
            // 
            this.DGVDest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DGVDest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVDest.Location = new System.Drawing.Point(18, 102);
            this.DGVDest.Name = "DGVDest";
            this.DGVDest.RowHeadersWidth = 62;
            this.DGVDest.RowTemplate.Height = 28;
            this.DGVDest.Size = new System.Drawing.Size(579, 633);
            this.DGVDest.TabIndex = 1;
            this.DGVDest.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGVDest_CellMouseDown);
            // 
            // labelDest
            // 
            this.labelDest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDest.AutoSize = true;
            this.labelDest.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDest.Location = new System.Drawing.Point(14, 63);
            this.labelDest.Name = "labelDest";
            this.labelDest.Size = new System.Drawing.Size(162, 20);
            this.labelDest.TabIndex = 3;
            this.labelDest.Text = "Panier Destination : ";
            // 
            // labelSource
            // 
            this.labelSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSource.AutoSize = true;
            this.labelSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSource.Location = new System.Drawing.Point(21, 63);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(125, 20);
            this.labelSource.TabIndex = 4;
            this.labelSource.Text = "Panier Source :";
            // 
            // buttonSourceToDest
            // 
            this.buttonSourceToDest.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSourceToDest.Location = new System.Drawing.Point(3, 279);
            this.buttonSourceToDest.Name = "buttonSourceToDest";
            this.buttonSourceToDest.Size = new System.Drawing.Size(83, 47);
            this.buttonSourceToDest.TabIndex = 5;
            this.buttonSourceToDest.Text = ">>>";
            this.buttonSourceToDest.UseVisualStyleBackColor = true;
            this.buttonSourceToDest.Click += new System.EventHandler(this.buttonSourceToDest_Click);
            // 
            // buttonDestToSource
            // 
            this.buttonDestToSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDestToSource.Location = new System.Drawing.Point(3, 364);
            this.buttonDestToSource.Name = "buttonDestToSource";
            this.buttonDestToSource.Size = new System.Drawing.Size(83, 45);
            this.buttonDestToSource.TabIndex = 6;
            this.buttonDestToSource.Text = "<<<";
            this.buttonDestToSource.UseVisualStyleBackColor = true;
            this.buttonDestToSource.Click += new System.EventHandler(this.buttonDestToSource_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(22, 544);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(140, 75);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonQuit.Location = new System.Drawing.Point(22, 666);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(140, 72);
            this.buttonQuit.TabIndex = 8;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // textBoxDest
            // 
            this.textBoxDest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDest.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDest.Location = new System.Drawing.Point(181, 60);
            this.textBoxDest.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxDest.Name = "textBoxDest";
            this.textBoxDest.Size = new System.Drawing.Size(378, 26);
            this.textBoxDest.TabIndex = 9;
            // 
            // labelSST
            // 
            this.labelSST.AutoSize = true;
            this.labelSST.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSST.Location = new System.Drawing.Point(14, 21);
            this.labelSST.Name = "labelSST";
            this.labelSST.Size = new System.Drawing.Size(99, 20);
            this.labelSST.TabIndex = 0;
            this.labelSST.Text = "SousStock :";
            // 
            // comboBoxSST
            // 
            this.comboBoxSST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSST.FormattingEnabled = true;
            this.comboBoxSST.Location = new System.Drawing.Point(181, 17);
            this.comboBoxSST.Name = "comboBoxSST";
            this.comboBoxSST.Size = new System.Drawing.Size(378, 29);
            this.comboBoxSST.TabIndex = 11;
            // 
            // panelButtonsRight
            // 
            this.panelButtonsRight.Controls.Add(this.buttonSave);
            this.panelButtonsRight.Controls.Add(this.buttonQuit);
            this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsRight.Location = new System.Drawing.Point(1328, 0);
            this.panelButtonsRight.Name = "panelButtonsRight";
            this.panelButtonsRight.Size = new System.Drawing.Size(181, 761);
            this.panelButtonsRight.TabIndex = 1;
            // 
            // panelDGVRight
            // 
            this.panelDGVRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDGVRight.Controls.Add(this.labelSST);
            this.panelDGVRight.Controls.Add(this.comboBoxSST);
            this.panelDGVRight.Controls.Add(this.labelDest);
            this.panelDGVRight.Controls.Add(this.textBoxDest);
            this.panelDGVRight.Controls.Add(this.DGVDest);
            this.panelDGVRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDGVRight.Location = new System.Drawing.Point(717, 3);
            this.panelDGVRight.Name = "panelDGVRight";
            this.panelDGVRight.Size = new System.Drawing.Size(608, 755);
            this.panelDGVRight.TabIndex = 2;
            // 
            // panelDGVSource
            // 
            this.panelDGVSource.AutoSize = true;
            this.panelDGVSource.Controls.Add(this.textBoxScanRef);
            this.panelDGVSource.Controls.Add(this.labelScanRef);
            this.panelDGVSource.Controls.Add(this.labelSource);
            this.panelDGVSource.Controls.Add(this.DGVSource);
            this.panelDGVSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDGVSource.Location = new System.Drawing.Point(3, 3);
            this.panelDGVSource.Name = "panelDGVSource";
            this.panelDGVSource.Size = new System.Drawing.Size(608, 755);
            this.panelDGVSource.TabIndex = 7;
            // 
            // textBoxScanRef
            // 
            this.textBoxScanRef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScanRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxScanRef.Location = new System.Drawing.Point(112, 18);
            this.textBoxScanRef.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBoxScanRef.Name = "textBoxScanRef";
            this.textBoxScanRef.Size = new System.Drawing.Size(378, 26);
            this.textBoxScanRef.TabIndex = 10;
            this.textBoxScanRef.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxScanRef_KeyPress);
            // 
            // labelScanRef
            // 
            this.labelScanRef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelScanRef.AutoSize = true;
            this.labelScanRef.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScanRef.Location = new System.Drawing.Point(21, 21);
            this.labelScanRef.Name = "labelScanRef";
            this.labelScanRef.Size = new System.Drawing.Size(57, 20);
            this.labelScanRef.TabIndex = 5;
            this.labelScanRef.Text = "Scan :";
            // 
            // panelButtonsCenter
            // 
            this.panelButtonsCenter.Controls.Add(this.buttonDestToSource);
            this.panelButtonsCenter.Controls.Add(this.buttonSourceToDest);
            this.panelButtonsCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtonsCenter.Location = new System.Drawing.Point(617, 3);
            this.panelButtonsCenter.MaximumSize = new System.Drawing.Size(100, 0);
            this.panelButtonsCenter.MinimumSize = new System.Drawing.Size(0, 170);
            this.panelButtonsCenter.Name = "panelButtonsCenter";
            this.panelButtonsCenter.Size = new System.Drawing.Size(94, 755);
            this.panelButtonsCenter.TabIndex = 8;
            // 
            // tableLayoutPanelFill
            // 
            this.tableLayoutPanelFill.ColumnCount = 3;
            this.tableLayoutPanelFill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelFill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelFill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelFill.Controls.Add(this.panelDGVRight, 2, 0);
            this.tableLayoutPanelFill.Controls.Add(this.panelDGVSource, 0, 0);
            this.tableLayoutPanelFill.Controls.Add(this.panelButtonsCenter, 1, 0);
            this.tableLayoutPanelFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFill.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFill.Name = "tableLayoutPanelFill";
            this.tableLayoutPanelFill.RowCount = 1;
            this.tableLayoutPanelFill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFill.Size = new System.Drawing.Size(1328, 761);
            this.tableLayoutPanelFill.TabIndex = 2;
            // 
            // F_CartSplit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1509, 761);
            this.Controls.Add(this.tableLayoutPanelFill);
            this.Controls.Add(this.panelButtonsRight);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "F_CartSplit";
            this.Text = "F_CartSplit";
            this.Load += new System.EventHandler(this.F_CartSplit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGVSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGVDest)).EndInit();
            this.panelButtonsRight.ResumeLayout(false);
            this.panelDGVRight.ResumeLayout(false);
            this.panelDGVRight.PerformLayout();
            this.panelDGVSource.ResumeLayout(false);
            this.panelDGVSource.PerformLayout();
            this.panelButtonsCenter.ResumeLayout(false);
            this.tableLayoutPanelFill.ResumeLayout(false);
            this.tableLayoutPanelFill.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        //------------------------------------------------------------------------------------------------------
    }
}
