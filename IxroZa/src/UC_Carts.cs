using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Paniers" page: the carts (t_paniers) over the moves of the selected cart (t_mouvements);
    /// opens the cart editors (F_CartModif, F_CartSplit, F_CartSelect), the cart importers chosen
    /// by [DIVERS] ImportCart, and executes a cart (stock outputs, cart renamed _CLOSED).
    /// </summary>
    public class UC_Carts : UC_Mother
    {
        protected Panel panelTop;
        protected Panel panelDGVCarts;
        protected Panel panelDGVMoves;
        protected DataGridView DGVCarts;
        protected DataGridView DGVMoves;
        protected BindingSource bindingSource1;
        protected BindingSource bindingSource2;
        protected Button buttonRefresh;
        protected CheckBox checkBoxCLOSED;
        protected CheckBox checkBoxAvailability;
        protected GroupBox groupBox2;
        protected Label labelCart;
        protected Label labelArticles;
        private System.ComponentModel.IContainer components = null;

        protected LibGSM m_GSM = new LibGSM();
        bool m_InitOK = false;
        int m_ButtonY = 33;

        public UC_Carts()
        {
            InitializeComponent();
            m_GSM.SetDefaultConnection();
        }

        private void InitializeComponent()
        {
            panelTop = new Panel();
            panelDGVCarts = new Panel();
            panelDGVMoves = new Panel();
            DGVCarts = new DataGridView();
            DGVMoves = new DataGridView();
            bindingSource1 = new BindingSource();
            bindingSource2 = new BindingSource();
            buttonRefresh = new Button();
            checkBoxCLOSED = new CheckBox();
            checkBoxAvailability = new CheckBox();
            groupBox2 = new GroupBox();
            labelCart = new Label();
            labelArticles = new Label();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource2)).BeginInit();
            groupBox2.SuspendLayout();
            panelDGVCarts.SuspendLayout();
            panelTop.SuspendLayout();
            panelDGVMoves.SuspendLayout();
            SuspendLayout();
            panelTop.Location = new Point(0, 0);
            panelTop.Size = new Size(1261, 72);
            panelTop.Name = "panelTop";
            panelTop.Controls.Add(checkBoxCLOSED);
            panelTop.Controls.Add(checkBoxAvailability);
            checkBoxCLOSED.Location = new Point(10, 40);
            checkBoxCLOSED.AutoSize = true;
            checkBoxCLOSED.Name = "checkBoxCLOSED";
            checkBoxCLOSED.Text = Local.Text("Soldés", "Closed");
            checkBoxCLOSED.CheckedChanged += (s, e) => RefreshCarts(null);
            checkBoxAvailability.Location = new Point(172, 40);
            checkBoxAvailability.AutoSize = true;
            checkBoxAvailability.Name = "checkBoxAvailability";
            checkBoxAvailability.Text = Local.Text("Disponibilité", "Availability");
            checkBoxAvailability.CheckedChanged += (s, e) => RefreshMoves();
            groupBox2.Location = new Point(1261, 0);
            groupBox2.Size = new Size(195, 883);
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            groupBox2.Name = "groupBox2";
            buttonRefresh.Location = new Point(5, 33);
            buttonRefresh.Size = new Size(180, 38);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Text = Local.Text("Rafraîchir", "Refresh");
            buttonRefresh.Click += (s, e) => RefreshCarts(null);
            groupBox2.Controls.Add(buttonRefresh);
            InitGrid(DGVCarts, bindingSource1, "DGVCarts");
            InitGrid(DGVMoves, bindingSource2, "DGVMoves");
            DGVCarts.SelectionChanged += (s, e) => RefreshMoves();
            labelCart.Dock = DockStyle.Top;
            labelCart.Name = "labelCart";
            labelCart.Text = Local.Text("Paniers", "Carts");
            labelArticles.Dock = DockStyle.Top;
            labelArticles.Name = "labelArticles";
            labelArticles.Text = Local.Text("Articles", "Items");
            panelDGVCarts.Location = new Point(10, 85);
            panelDGVCarts.Size = new Size(1234, 380);
            panelDGVCarts.Name = "panelDGVCarts";
            panelDGVCarts.Controls.Add(DGVCarts);
            panelDGVCarts.Controls.Add(labelCart);
            panelDGVMoves.Location = new Point(10, 470);
            panelDGVMoves.Size = new Size(1234, 400);
            panelDGVMoves.Name = "panelDGVMoves";
            panelDGVMoves.Controls.Add(DGVMoves);
            panelDGVMoves.Controls.Add(labelArticles);
            Controls.Add(panelTop);
            Controls.Add(groupBox2);
            Controls.Add(panelDGVCarts);
            Controls.Add(panelDGVMoves);
            Name = "UC_Carts";
            Size = new Size(1456, 883);
            Load += new EventHandler(UC_Carts_Load);
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource2)).EndInit();
            groupBox2.ResumeLayout(false);
            panelDGVCarts.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panelDGVMoves.ResumeLayout(false);
            ResumeLayout(false);
        }

        static void InitGrid(DataGridView G, BindingSource B, string Name)
        {
            G.Dock = DockStyle.Fill;
            G.Name = Name;
            G.ReadOnly = true;
            G.AllowUserToAddRows = false;
            G.AllowUserToDeleteRows = false;
            G.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            G.MultiSelect = false;
            G.DataSource = B;
        }

        void AddButton(string Text, EventHandler Click)
        {
            m_ButtonY += 44;
            Button B = new Button();
            B.Location = new Point(5, m_ButtonY);
            B.Size = new Size(180, 38);
            B.Text = Text;
            B.UseVisualStyleBackColor = true;
            B.Click += Click;
            groupBox2.Controls.Add(B);
        }

        private void UC_Carts_Load(object sender, EventArgs e)
        {
            if (CConfig.Nogo) return;
            AddButton(Local.Text("Nouveau", "New"), (s, ev) => NewCart());
            AddButton(Local.Text("Modifier", "Modify"), (s, ev) => ModifyCart());
            if (CConfig.CartSplit != 0) AddButton(Local.Text("Diviser", "Split"), (s, ev) => SplitCart());
            if (CConfig.SousStock != 0) AddButton(Local.Text("Sélection", "Select"), (s, ev) => SelectCart());
            if (CConfig.ImportCart != CConfig.ImportCartFormat.NONE) AddButton(Local.Text("Importer", "Import"), (s, ev) => ImportCarts());
            AddButton(Local.Text("Exécuter", "Execute"), (s, ev) => ExecuteCart());
            DGV.ChangeColor(DGVCarts, CConfig.DesignColorTable);
            DGV.ChangeColor(DGVMoves, CConfig.DesignColorTable);
            m_InitOK = true;
            RefreshCarts(null);
        }

        protected override void MakeSize(Size newSize)
        {
            Size = newSize;
            int w = Math.Max(200, newSize.Width - groupBox2.Width - 20);
            int h = Math.Max(100, newSize.Height - panelTop.Height - 20);
            groupBox2.Location = new Point(newSize.Width - groupBox2.Width, 0);
            groupBox2.Height = newSize.Height;
            panelTop.Width = w;
            panelDGVCarts.Size = new Size(w, h / 2);
            panelDGVMoves.Size = new Size(w, h - h / 2);
            panelDGVMoves.Location = new Point(panelDGVCarts.Location.X, panelDGVCarts.Location.Y + panelDGVCarts.Height);
        }

        public override void RefreshAll(Control Mother = null)
        {
            base.RefreshAll(Mother);
            if (m_InitOK) RefreshCarts(null);
        }

        public new void SetRights(uint rights)
        {
            m_Rights = rights;
        }

        /// <summary>Null: the open carts (all with "Soldés"); else the given request on t_paniers.</summary>
        protected void RefreshCarts(string Sql)
        {
            if (Sql == null)
            {
                Sql = "SELECT * FROM t_paniers";
                if (!checkBoxCLOSED.Checked) Sql += " WHERE nom NOT LIKE '%CLOSED%'";
                Sql += " ORDER BY id DESC";
            }
            DataTable dt = new DataTable();
            int rc = m_GSM.LoadTable(Sql, dt);
            bindingSource1.DataSource = dt;
            DGVCarts.DataSource = null; DGVCarts.DataSource = bindingSource1;
            m_GSM.Error(rc);
            labelCart.Text = Local.Text("Paniers", "Carts") + " : " + dt.Rows.Count;
            RefreshMoves();
        }

        int SelectedCartId()
        {
            DataGridViewRow row = DGVCarts.SelectedRows.Count > 0 ? DGVCarts.SelectedRows[0] : DGVCarts.CurrentRow;
            if (row == null || !DGVCarts.Columns.Contains("ID")) return -1;
            return Tools.ConvToInt(row.Cells["ID"].Value);
        }

        string SelectedCartName()
        {
            DataGridViewRow row = DGVCarts.SelectedRows.Count > 0 ? DGVCarts.SelectedRows[0] : DGVCarts.CurrentRow;
            if (row == null || !DGVCarts.Columns.Contains("Nom")) return "";
            return Convert.ToString(row.Cells["Nom"].Value);
        }

        /// <summary>Moves of the selected cart; with "Disponibilité" the stock beside them, short lines in red.</summary>
        void RefreshMoves()
        {
            int id = SelectedCartId();
            DataTable dt = new DataTable();
            if (id >= 0)
            {
                // F_CartModif copies this grid without its first column: reference, designation, quantite[, emplacement][, prix]
                string sql = "SELECT t_mouvements.ID, t_mouvements.Reference, t_produits.Designation, t_mouvements.Quantite"
                    + (CConfig.CartPicking ? ", t_mouvements.Emplacement" : "") + (CConfig.CartWithPrice ? ", t_mouvements.Prix AS prix" : "")
                    + ", t_mouvements.Type, t_mouvements.initialqty AS Initial" + (checkBoxAvailability.Checked ? ", t_produits.Quantite AS stock" : "")
                    + " FROM t_mouvements LEFT JOIN t_produits ON t_produits.Reference = t_mouvements.Reference WHERE t_mouvements.id_cart = " + id + " ORDER BY t_mouvements.ID";
                m_GSM.Error(m_GSM.LoadTable(sql, dt));
            }
            bindingSource2.DataSource = dt;
            DGVMoves.DataSource = null; DGVMoves.DataSource = bindingSource2;
            labelArticles.Text = Local.Text("Articles", "Items") + " : " + dt.Rows.Count;
            if (!checkBoxAvailability.Checked || !DGVMoves.Columns.Contains("stock")) return;
            foreach (DataGridViewRow row in DGVMoves.Rows)
            {
                decimal need = -Tools.ConvToDecimal(row.Cells["quantite"].Value);
                decimal stock = Tools.ConvToDecimal(row.Cells["stock"].Value);
                row.DefaultCellStyle.BackColor = stock < need ? Color.Salmon : Color.LightGreen;
            }
        }

        void NewCart()
        {
            FendatraMessageForm F = new FendatraMessageForm();
            CConfig.ChangeAppearance(F);
            string name = F.GetString(Local.Text("Nom du panier", "Cart name"), "", Local.Text("Nouveau panier", "New cart"));
            if (!Tools.IsValidString(name)) return;
            CPanier P = new CPanier();
            P.name = name;
            P.jour = DateTime.Now;
            m_GSM.Open(null);
            int rc = m_GSM.InsertPanier(P);
            int id = rc == 0 ? m_GSM.GetLastPanierID() : -1;
            m_GSM.Close();
            if (rc != 0) { m_GSM.Error(rc); return; }
            RefreshCarts(null);
            OpenCart(id, name);
        }

        void OpenCart(int Id, string Name)
        {
            F_CartModif F = new F_CartModif();
            F.Set(m_GSM, Id, DGVMoves, Name, false);
            F.ShowDialog(this);
            RefreshCarts(null);
        }

        void ModifyCart()
        {
            int id = SelectedCartId();
            if (id < 0) return;
            OpenCart(id, SelectedCartName());
        }

        void SplitCart()
        {
            int id = SelectedCartId();
            if (id < 0) return;
            F_CartSplit F = new F_CartSplit();
            F.Set(id, m_GSM);
            F.ShowDialog(this);
            RefreshCarts(null);
        }

        /// <summary>Saved carts of a sub-stock: the chosen one is selected in the grid.</summary>
        void SelectCart()
        {
            string sst = CConfig.SelectSousStock();
            if (!Tools.IsValidString(sst)) return;
            F_CartSelect F = new F_CartSelect();
            F.Set(m_GSM, BackColor, CConfig.DesignColorButton, sst);
            F.ShowDialog(this);
            int id = F.GetCartID();
            foreach (DataGridViewRow row in DGVCarts.Rows)
                if (DGVCarts.Columns.Contains("ID") && Tools.ConvToInt(row.Cells["ID"].Value) == id)
                {
                    DGVCarts.ClearSelection();
                    row.Selected = true;
                    DGVCarts.CurrentCell = row.Cells[0];
                }
        }

        /// <summary>Imports a customer order file as carts, in the format of [DIVERS] ImportCart.</summary>
        void ImportCarts()
        {
            CImportCarts I;
            string file = null;
            switch (CConfig.ImportCart)
            {
                case CConfig.ImportCartFormat.MELTAVAN11:
                    CImportCartsMeltavan M = new CImportCartsMeltavan();
                    M.Set(m_GSM);
                    M.ImportCartsMeltavan();
                    RefreshCarts(null);
                    return;
                case CConfig.ImportCartFormat.SYSAZO12:
                    I = new CImportCarts();
                    I.Set(m_GSM);
                    I.ImportSysazo();
                    RefreshCarts(null);
                    return;
                case CConfig.ImportCartFormat.BRARETEC18:
                    file = CImportCarts.OpenPDF();
                    break;
                case CConfig.ImportCartFormat.EBP_FTP_28:
                    new CEBP().ImportEBP_FTP(m_GSM);
                    RefreshCarts(null);
                    return;
                default:
                    file = FendatraFile.BrowseOpen("Import|*.csv;*.txt;*.xls;*.xlsx;*.pdf");
                    break;
            }
            if (!Tools.IsValidString(file)) return;
            switch (CConfig.ImportCart)
            {
                case CConfig.ImportCartFormat.WOOCOMMERCE13: I = new CImportCarts(); I.Set(m_GSM); I.ImportWC(file); break;
                case CConfig.ImportCartFormat.BRARETEC18: I = new CImportCarts(); I.Set(m_GSM); I.ImportBRARETEC(file); break;
                case CConfig.ImportCartFormat.GALTERIA_9: CImportCartsGalteRia G = new CImportCartsGalteRia(); G.Set(m_GSM); G.ImportArmor(file); break;
                case CConfig.ImportCartFormat.TALVOTOR20: CImportCartsTalvotors T = new CImportCartsTalvotors(); T.Set(m_GSM); T.ImportTalvotor(file); break;
                case CConfig.ImportCartFormat.FENVEDEX21: CImportCartsFenveDex F = new CImportCartsFenveDex(); F.Set(m_GSM); F.ImportFenveDex(file); break;
                case CConfig.ImportCartFormat.SOLMEVIA22:
                    CImportCartsSolmevia S = new CImportCartsSolmevia(); S.Set(m_GSM);
                    if (Path.GetExtension(file).ToLower() == ".pdf") S.ImportSolmeviaPDF(file); else S.ImportSolmeviaExcel(file);
                    break;
                case CConfig.ImportCartFormat.BRILAFEN_24: CImportCartsBrilafen B = new CImportCartsBrilafen(); B.Set(m_GSM); B.ImportBrilafenExcel(file); break;
                case CConfig.ImportCartFormat.OBLAFEN_25: CImportCartsOblafen O = new CImportCartsOblafen(); O.Set(m_GSM); O.ImportOblafen(file); break;
                case CConfig.ImportCartFormat.ANGEL_26: CImportCartsAngel A = new CImportCartsAngel(); A.Set(m_GSM); A.ImportAngel(file); break;
                case CConfig.ImportCartFormat.TALTARO_27: CImportCartsTaltaRo R = new CImportCartsTaltaRo(); R.Set(m_GSM); R.ImportTaltaRo(file); break;
                case CConfig.ImportCartFormat.CART2: I = new CImportCarts(); I.Set(m_GSM); I.ImportCameleon(file); break;
                default: I = new CImportCarts(); I.Set(m_GSM); I.ImportMELTAVAN(file); break;
            }
            RefreshCarts(null);
        }

        /// <summary>Every move of the selected cart leaves the stock; the cart is then renamed _CLOSED.</summary>
        void ExecuteCart()
        {
            int id = SelectedCartId();
            if (id < 0) return;
            string name = SelectedCartName();
            if (name.Contains("CLOSED")) { Local.MsgBox("Panier déjà soldé", "Cart already closed"); return; }
            if (!Local.MyQuestion(this, Local.Text("Exécuter le panier ", "Execute cart ") + name + " ?", false)) return;
            m_GSM.Open(null);
            int rc = 0;
            foreach (DataGridViewRow row in DGVMoves.Rows)
            {
                CProduct P = m_GSM.GetProductByReference(Convert.ToString(row.Cells["reference"].Value));
                if (P == null) continue;
                rc = m_GSM.Operation(P, Tools.ConvToDecimal(row.Cells["quantite"].Value), name, id.ToString());
                if (rc != 0) break;
            }
            if (rc == 0)
            {
                CPanier C = m_GSM.GetPanier(id);
                C.name = name + "_CLOSED";
                rc = m_GSM.UpdatePanierById(C);
            }
            m_GSM.Close();
            m_GSM.Error(rc);
            RefreshCarts(null);
        }
    }
}
