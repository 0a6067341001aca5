/*
 * Rebuilds one past sale from its NF525 log lines so it can be viewed, printed again as a
 * duplicate, cancelled, or copied into the main cash form's cart. Set must run before the form is
 * shown: it supplies the product store, the sale number and a fresh log handle, and without it the
 * sale number stays 0 and Load closes the form. On Load, product log lines become grid rows and
 * other lines fill the payment fields of m_Ticket, then RefreshGlobalSaleInfos fills the labels.
 * Cancelling first negates the grid and m_Ticket in ReverseSale, then CancelSale writes those
 * negated values back to the log and the stock.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BeldaTro;
using System.Collections.Generic;
using TelneRo;
using ZentaLin;
using IxroZa;

namespace Cash
{
    public class F_SaleDetail : Form
    {
        /// <summary>
        /// Replaced by the instance passed to Set, so this initial object is only used if Set is
        /// never called.
        /// </summary>
        IxroZa.LibGSM m_GSM = new IxroZa.LibGSM();

        /// <summary>
        /// Created in Load and shared by every later step: grid totals, payment amounts and client
        /// are written here, then read for the labels, the duplicate print and the cancellation.
        /// </summary>
        private CashTools.CTicketData m_Ticket;
        private Button buttonPrint;
        private Label labelTotalTVA;
        private Label labelTotalHT;
        private Label labelTotalTTC;
        private Label labelPaymentModes;
        private Label labelTotalHTValue;
        private Label labelTotalTVAValue;
        private Label labelTotalTTCValue;
        private Label labelPaymentModesValue;
        private Button buttonCancelSale;
        private Label labelClient;
        private Label labelClientValue;
        private Button buttonQuit;

        /// <summary>
        /// 0 means no sale was given, and Load then closes the form.
        /// </summary>
        int m_SaleNumber = 0;
        /// <summary>
        /// Both flags are read from the log by RefreshGlobalSaleInfos. Either one disables the
        /// cancel button.
        /// </summary>
        bool m_AlreadyCancelled = false;
        bool m_ThisIsACancelation = false;
        CashLog m_NF525;
        private Label labelAlreadyCancelled;
        private Button buttonResell;
        /// <summary>
        /// Only products whose grid append succeeded are added here. The resell button copies these
        /// into the main cart.
        /// </summary>
        List<COutputGSM> m_Outputs = new List<COutputGSM>();


        /// <summary>
        /// Stays empty unless placement is enabled in both configs. CancelSale passes it to each
        /// stock movement.
        /// </summary>
        string m_Emplacement = "";

        private System.ComponentModel.IContainer components = null;

        public F_SaleDetail()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Registers PanierChangedEvent as the grid's change callback, so grid edits keep
        /// m_Ticket's totals current.
        /// </summary>
        public void Set(LibGSM GSM, int saleNum)
        {
            m_GSM = GSM;
            userControlPanier.Init(GSM, new UC_DataGrid.MyDelegate(PanierChangedEvent));

            m_SaleNumber = saleNum;

            m_NF525 = new CashLog();
        }


        #region Bouton

        private UC_DataGrid userControlPanier;
     

        /// <summary>
        /// Sums the TTC, HT and Final columns of the whole grid into m_Ticket. It skips the update
        /// while the grid reports its list as not ready. m_Ticket must already exist, which Load
        /// ensures before anything fills the grid.
        /// </summary>
        public void PanierChangedEvent()
        {
            if (!userControlPanier.ListOK)
                return;

            m_Ticket.TTC = userControlPanier.GetTotalFromGrid("TTC");
            m_Ticket.HT = userControlPanier.GetTotalFromGrid("HT");
            m_Ticket.Total = userControlPanier.GetTotalFromGrid("Final");
        }

        #endregion

        #region Loading Data
        /// <summary>
        /// Price conversion is switched off only around the append and back on right after. A
        /// nonzero return means the row was not added, so the product is neither kept in m_Outputs
        /// nor counted in the totals.
        /// </summary>
        void AddProductSaleToDGV(COutputGSM outputGSM)
        {
            CashTools.DisablePriceConversion();

            int ret = userControlPanier.ApendToDataGrid(outputGSM);
            CashTools.EnablePriceConversion();
            if (ret != 0)
                return;

            m_Outputs.Add(outputGSM);
            PanierChangedEvent();
        }


        /// <summary>
        /// Returns 1 and shows a message when the log has no lines for the sale, 0 otherwise. Lines
        /// with a reference are products; the rest are payment or VAT lines matched by family under
        /// either a French or an English label. A later line of the same family overwrites an
        /// earlier one, and families that match nothing are ignored.
        /// </summary>
        int LoadSaleProducts()
        {

            // Retrieve NF Traces
            m_NF525.Open();

            List<CLineNF525> list = m_NF525.GetListLineNF525(m_SaleNumber);
            m_NF525.Close();

            if (list == null || list.Count == 0)
            {
                Local.MsgBox("Impossible de récupérer la vente " + m_SaleNumber, "Unable to retrieve sale " + m_SaleNumber);

                return 1;
            }
            // The list starts again empty once log lines have been found.
            m_Outputs = new List<COutputGSM>();

            // The product store is opened once around the whole loop because each product line
            // looks up its product by reference.
            m_GSM.Open(null);

            foreach (CLineNF525 item in list)
            {
                if (item.Reference.IsValidString())
                {
                    // This is a product   
                    COutputGSM outputGSM = RetrieveOutputGSMFromNF525Line(item);

                    if (outputGSM != null)
                        AddProductSaleToDGV(outputGSM);
                }
                else
                {
                    switch (item.Familly)
                    {
                        case "VAT":
                        case "TVA":
                            m_Ticket.MultiTVA = item.Price;
                            break;
                        case "CASH":
                            m_Ticket.Cash = item.Price;
                            break;
                        case "Card":
                        case "CB":
                            m_Ticket.CCB = item.Price;
                            break;
                        case "Check":
                        case "Cheque":
                            m_Ticket.Check = item.Price;
                            break;
                        case "Gift":
                        case "Cadeau":
                            m_Ticket.GiftCard = item.Price;
                            break;
                        case "Fidelity":
                        case "Fidélité":
                            m_Ticket.Fidelity = item.Price;
                            break;
                        case "Account":
                        case "En compte":
                            m_Ticket.Account = item.Price;
                            break;
                        case "Cash back":
                        case "Rendu":
                            m_Ticket.Rendu = item.Price;
                            break;
                    }

                    // Checked separately after the switch, so a personalized family name equal to
                    // one of the labels above sets both fields.
                    if (item.Familly == CCashConfig.PayPersonalized)
                    {
                        m_Ticket.Personalized = item.Price;
                    }
                }
            }

            m_GSM.Close();

            return 0;
        }

        /// <summary>
        /// Turns one product log line into a grid entry. The product is fetched by reference, and
        /// the unit price recovered from the line is written into whichever price field the
        /// configuration uses. It returns null on a null line, a line without a reference, or an
        /// unknown product, and the caller then skips that line.
        /// </summary>
        COutputGSM RetrieveOutputGSMFromNF525Line(CLineNF525 nfTrace)
        {
            if (nfTrace == null)
                return null;

            if (!nfTrace.Reference.IsValidString())
                return null;                  

            CProduct product = m_GSM.GetProductByReference(nfTrace.Reference);

            if (product == null)
                return null;


            // Extract PU from NF525 : Price per TVA / Quantity
            // But : we store value in DB always as Price without TVA
            decimal unitPrice = nfTrace.Price;

            // The rate is stored as a percentage, so 20 gives 0.2.
            decimal tva = nfTrace.TVA / 100;
            // The logged quantity's sign is flipped: a logged -2 gives qty 2, while a positive
            // logged quantity gives a negative qty.
            decimal qty = nfTrace.Quantity * -1;

            unitPrice /= qty;

            // The price is always kept positive, so the sign of the sale or return lives only in
            // qty. For example, Price 24 with qty 2 gives 12, and Price 24 with qty -2 also gives
            // 12.
            if (unitPrice < 0)
                unitPrice *= -1;

            // We stored in DB  price after TVA
            bool wasHTPrice = (CCashConfig.Col_HT != null);
            // When no HT column is configured, the price is stored with tax: 12 at a 20 rate
            // becomes 12 × 1.2 = 14.4.
            if (!wasHTPrice)
                unitPrice *= (1 + tva);


            bool isProductReturn = false;
            // A negative qty counts as a return only when products are bought back at PUA. Its
            // price then goes to PUA instead of the sale price column.
            if (CCashConfig.ProductBuyFromPUA && qty < 0)
                isProductReturn = true;

            string fieldPrice = "";
            if (isProductReturn)
                fieldPrice = "PUA";
            else if(wasHTPrice)
                fieldPrice = CCashConfig.Col_HT;
            else
                fieldPrice = CCashConfig.Col_TTC;

            // The configured column name picks the product field. "PUV2" maps to PU2, and any
            // unlisted name falls back to PUV.
            switch (fieldPrice)
            {
                case "PUA":
                    product.PUA = unitPrice;
                    break;
                case "PU1":
                    product.PU1 = unitPrice;
                    break;
                case "PUV":
                    product.PUV = unitPrice;
                    break;
                case "PUV2":
                    product.PU2 = unitPrice;
                    break;
                default:
                    product.PUV = unitPrice;
                    break;
            }

            COutputGSM outputGSM = new COutputGSM();

            outputGSM.m_Prod = product;
            outputGSM.m_TVA = nfTrace.TVA;
            outputGSM.m_Qty = qty;
            return outputGSM;
        }

        /// <summary>
        /// Runs after Load and again after a cancellation. It re-reads both cancellation flags from
        /// the log each time, then fills every label from the current m_Ticket.
        /// </summary>
        void RefreshGlobalSaleInfos()
        {
            // Retrieve data
            int ret = m_NF525.Open();
            m_AlreadyCancelled = m_NF525.IsSaleAlreadyCancelled(m_SaleNumber);
            m_ThisIsACancelation = m_NF525.IsSaleACancelation(m_SaleNumber);
            m_NF525.Close();

            // Fill Labels
            labelTotalHTValue.Text = CashTools.DV(m_Ticket.HT, true);
            labelTotalTTCValue.Text = CashTools.DV(m_Ticket.TTC, true);
            labelTotalTVAValue.Text = CashTools.DV(m_Ticket.MultiTVA, true);

            labelPaymentModesValue.Text = "";
            bool firstItem = true;
            // Lists each payment on its own line, with "\r\n" placed only between entries.
            foreach (KeyValuePair<string, decimal> item in m_Ticket.GetPaymentList())
            {
                if (!firstItem)
                    labelPaymentModesValue.Text += "\r\n";

                labelPaymentModesValue.Text += item.Key + " : " + CashTools.DV(item.Value, true);

                firstItem = false;
            }

            if (CConfig.Client)
            {
                labelClientValue.Text = m_Ticket.Client;

            }
            else
            {
                labelClient.Visible = false;
                labelClientValue.Visible = false;
            }


            // When cancellation is disabled, nothing here touches the button or label; Load hides
            // both instead.
            if (CCashConfig.SaleCancelation)
            {
                if (m_AlreadyCancelled || m_ThisIsACancelation)
                {

                    string texte = Local.Text("Vente annulée", "Sale Cancelled");
                    // A sale that is itself a cancellation shows this text even if it was also
                    // cancelled.
                    if (m_ThisIsACancelation)
                        texte = Local.Text("Cette vente est une annulation", "This sale is a cancelation");

                    labelAlreadyCancelled.Visible = true;
                    buttonCancelSale.Enabled = false;
                    labelAlreadyCancelled.Text = texte;
                }
                else
                {
                    labelAlreadyCancelled.Visible = false;
                    buttonCancelSale.Enabled = true;
                }
            }
        }
        #endregion

        #region Button


        /// <summary>
        /// Negates quantity, HT, TTC and Final in every row, then each payment field of m_Ticket.
        /// For example, quantity 2 with TTC 14.4 becomes -2 and -14.4. On an empty grid it returns
        /// before touching the payments.
        /// </summary>
        void ReverseSale()
        {
            if (userControlPanier.DGV1.Rows.Count < 1)
                return;

            foreach (DataGridViewRow item in userControlPanier.DGV1.Rows)
            {
                int i = item.Index;

                string qty = "Quantité";
                string ht = "HT";
                string ttc = "TTC";
                string final = "Final";

                decimal decimalQTY = userControlPanier.GetFromGrid(i, qty);
                decimalQTY *= -1;
                userControlPanier.SetToGrid(i, qty, decimalQTY, false);

                decimal decimalHT = userControlPanier.GetFromGrid(i, ht);
                decimalHT *= -1;
                userControlPanier.SetToGrid(i, ht, decimalHT, true);

                decimal decimalTTC = userControlPanier.GetFromGrid(i, ttc);
                decimalTTC *= -1;
                userControlPanier.SetToGrid(i, ttc, decimalTTC, true);

                decimal decimalFinal = userControlPanier.GetFromGrid(i, final);
                decimalFinal *= -1;
                userControlPanier.SetToGrid(i, final, decimalFinal, true);

                // Totals are recomputed after each row. The call after the last row leaves them
                // fully negated.
                PanierChangedEvent();
            }


            m_Ticket.MultiTVA *= -1;
            m_Ticket.Cash *= -1;
            m_Ticket.CCB*= -1;
            m_Ticket.Check *= -1;
            m_Ticket.GiftCard *= -1;
            m_Ticket.Fidelity *= -1;
            m_Ticket.Account *= -1;
            m_Ticket.Rendu *= -1;
            m_Ticket.Personalized *= -1;

            // The labels now show the negated amounts. The cancellation flags do not change until
            // CancelSale has written to the log.
            RefreshGlobalSaleInfos();
        }

        void SetSaleClient()
        {
            string client = CashTools.GetCustomerBySaleNumber(m_GSM, m_SaleNumber);

            m_Ticket.Client = client;
        }

        void SetSalePlacement()
        {
            string placement = CashTools.GetSalePlacement(m_GSM, m_SaleNumber);

            m_Emplacement = placement;
        }        

        /// <summary>
        /// Must run after ReverseSale, because it records whatever m_Ticket and the grid hold at
        /// that moment. The payment is written first, then one stock movement per grid row.
        /// </summary>
        void CancelSale()
        {
            // Do Sale and Stock

            m_GSM.Open(null);
            int ret = m_NF525.Open();
            m_NF525.Error(ret);

            // If the log cannot be opened, nothing is written at all.
            if (ret != 0)
                return;

            ret = m_NF525.InsertPayment(m_Ticket);

            for (int i = 0; i < userControlPanier.DGV1.RowCount; i++)
            {
                COutputGSM outputGSM = userControlPanier.GetVente(i, true);
                // Stops the whole loop at the first row that yields no sale entry, so later rows
                // are not moved in stock.
                if (outputGSM == null)
                    break;

                CashTools.SortieStock(m_GSM, m_NF525, m_Ticket, outputGSM, true, m_Emplacement);
            }
            // The client account gets the sale's account payment back once
            if (CCashConfig.Client && CCashConfig.ClientAccount) CashTools.UpdateClientAccount(m_GSM, m_Ticket);
            CashTools.TicketNumberInc(); // the cancellation took the next ticket number


            m_NF525.Close();
            m_GSM.Close();
        }
        #endregion


        #region F_Load

        /// <summary>
        /// m_Ticket is created before the sale-number check, since grid callbacks during loading
        /// write into it. The grid is made read-only before any rows arrive. LoadSaleProducts'
        /// failure code is ignored, so the form still opens, with zero totals.
        /// </summary>
        private void F_SaleDetail_Load(object sender, EventArgs e)
        {
            this.Text = Local.Text("Détail Vente", "Sale Detail");

            m_Ticket = new CashTools.CTicketData();

            userControlPanier.DGV1.ReadOnly = true;
            userControlPanier.DGV1.AllowUserToDeleteRows = false;
            userControlPanier.m_DisableEvent = true;

            if (m_SaleNumber == 0)
            {
                Local.MsgBox("Numéro de vente non valide", "Invalid sale number");

                Close();
                return;
            }

            CConfig.ChangeAppearance(this); // Change Font Size depending of maxResolution

            m_Ticket.ID = m_SaleNumber;
            m_Ticket.SaleNumber = m_SaleNumber;

            int ret = LoadSaleProducts();
            SetSaleClient();

            // The placement is looked up only when placements exist and are kept in the product
            // store.
            if (CConfig.Placement > 0 && CCashConfig.PlacementInGSM)
                SetSalePlacement();


            RefreshGlobalSaleInfos();

            if (!CCashConfig.SaleCancelation)
            {
                buttonCancelSale.Visible = false;
                labelAlreadyCancelled.Visible = false;
            }
        }

     
        #endregion

        #region Event

        /// <summary>
        /// Sets the duplicate flag on the shared ticket before handing it and the grid to the print
        /// form. The flag stays set on m_Ticket afterwards.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            F_PrintTicket f = new F_PrintTicket();
            m_Ticket.Duplicata = true;
            f.SetColors(this.BackColor, buttonPrint.BackColor);
            f.Set(userControlPanier.DGV1, m_Ticket);
            f.ShowDialog();
        }
        /// <summary>
        /// The order matters: amounts are negated first, then written, then the labels are
        /// refreshed so the new cancelled state from the log is shown.
        /// </summary>
        private void buttonCancelSale_Click(object sender, EventArgs e)
        {
            bool ret = Local.MyQuestion(this,
                "Etes vous sur de vouloir annuler cette vente ?\r\nC'est une action irreversible.",
                "Are you sure you want to cancel this sale ?\r\nThis action is irreversible.");

            if (!ret)
                return;

            ReverseSale();

            CancelSale();
            RefreshGlobalSaleInfos(); // the sale now reads as cancelled

        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the loaded products into the main cash form's cart, recomputes its totals and
        /// closes this form. It refuses when that cart already has rows.
        /// </summary>
        private void buttonResell_Click(object sender, EventArgs e)
        {
            AA_MainCashForm frmMainCash;

            try
            {
                // Assumes the first open form is the main cash form. A failed index or cast is
                // caught and its message shown.
                frmMainCash = (AA_MainCashForm)Application.OpenForms[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            int rowCount = frmMainCash.userControlPanier.DGV1.Rows.Count;
            string textFR = "Des articles sont présents dans vote panier actif. Veuillez le vider avant de reproduire la vente.";
            string textENG = "There are items in your active cart. Please empty it before reproducing the sale.";

            if (rowCount > 0)
            {
                Local.MsgBox(textFR, textENG);
                return;
            }

            bool ret = Local.MyQuestion(this,
                "Reproduire cette vente ?",
                "Repeat this Sale ?");

            if (!ret)
                return;

            // Uses m_Outputs, the products as first loaded, rather than reading the grid rows
            // back.
            foreach (COutputGSM product in m_Outputs)
            {
                frmMainCash.userControlPanier.ApendToDataGrid(product);
            }

            frmMainCash.PanierChangedEvent();

            Close();
        }
        #endregion

        #region Dispose - Designer

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires the button and Load handlers. The icon comes
        /// from the resource manager created first.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(F_SaleDetail));
            this.buttonPrint = new System.Windows.Forms.Button();
            this.labelTotalTVA = new System.Windows.Forms.Label();
            this.labelTotalHT = new System.Windows.Forms.Label();
            this.labelTotalTTC = new System.Windows.Forms.Label();
            this.labelPaymentModes = new System.Windows.Forms.Label();
            this.labelTotalHTValue = new System.Windows.Forms.Label();
            this.labelTotalTVAValue = new System.Windows.Forms.Label();
            this.labelTotalTTCValue = new System.Windows.Forms.Label();
            this.labelPaymentModesValue = new System.Windows.Forms.Label();
            this.buttonCancelSale = new System.Windows.Forms.Button();
            this.labelClient = new System.Windows.Forms.Label();
            this.labelClientValue = new System.Windows.Forms.Label();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.userControlPanier = new Cash.UC_DataGrid();
            this.labelAlreadyCancelled = new System.Windows.Forms.Label();
            this.buttonResell = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(1120, 182);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(173, 70);
            this.buttonPrint.TabIndex = 1;
            this.buttonPrint.Text = "Ticket Duplicata";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // labelTotalTVA
            // 
            this.labelTotalTVA.AutoSize = true;
            this.labelTotalTVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalTVA.Location = new System.Drawing.Point(44, 515);
            this.labelTotalTVA.Name = "labelTotalTVA";
            this.labelTotalTVA.Size = new System.Drawing.Size(83, 20);
            this.labelTotalTVA.TabIndex = 2;
            this.labelTotalTVA.Text = "Total TVA";
            // 
            // labelTotalHT
            // 
            this.labelTotalHT.AutoSize = true;
            this.labelTotalHT.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalHT.Location = new System.Drawing.Point(44, 475);
            this.labelTotalHT.Name = "labelTotalHT";
            this.labelTotalHT.Size = new System.Drawing.Size(74, 20);
            this.labelTotalHT.TabIndex = 3;
            this.labelTotalHT.Text = "Total HT";
            // 
            // labelTotalTTC
            // 
            this.labelTotalTTC.AutoSize = true;
            this.labelTotalTTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalTTC.Location = new System.Drawing.Point(44, 555);
            this.labelTotalTTC.Name = "labelTotalTTC";
            this.labelTotalTTC.Size = new System.Drawing.Size(83, 20);
            this.labelTotalTTC.TabIndex = 4;
            this.labelTotalTTC.Text = "Total TTC";
            // 
            // labelPaymentModes
            // 
            this.labelPaymentModes.AutoSize = true;
            this.labelPaymentModes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPaymentModes.Location = new System.Drawing.Point(494, 475);
            this.labelPaymentModes.Name = "labelPaymentModes";
            this.labelPaymentModes.Size = new System.Drawing.Size(131, 20);
            this.labelPaymentModes.TabIndex = 5;
            this.labelPaymentModes.Text = "Moyen paiement";
            // 
            // labelTotalHTValue
            // 
            this.labelTotalHTValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalHTValue.Location = new System.Drawing.Point(162, 475);
            this.labelTotalHTValue.Name = "labelTotalHTValue";
            this.labelTotalHTValue.Size = new System.Drawing.Size(144, 20);
            this.labelTotalHTValue.TabIndex = 6;
            this.labelTotalHTValue.Text = "Value";
            this.labelTotalHTValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTotalTVAValue
            // 
            this.labelTotalTVAValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalTVAValue.Location = new System.Drawing.Point(162, 515);
            this.labelTotalTVAValue.Name = "labelTotalTVAValue";
            this.labelTotalTVAValue.Size = new System.Drawing.Size(144, 20);
            this.labelTotalTVAValue.TabIndex = 7;
            this.labelTotalTVAValue.Text = "Value";
            this.labelTotalTVAValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTotalTTCValue
            // 
            this.labelTotalTTCValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalTTCValue.Location = new System.Drawing.Point(162, 555);
            this.labelTotalTTCValue.Name = "labelTotalTTCValue";
            this.labelTotalTTCValue.Size = new System.Drawing.Size(144, 20);
            this.labelTotalTTCValue.TabIndex = 8;
            this.labelTotalTTCValue.Text = "Value";
            this.labelTotalTTCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPaymentModesValue
            // 
            this.labelPaymentModesValue.AutoSize = true;
            this.labelPaymentModesValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPaymentModesValue.Location = new System.Drawing.Point(673, 475);
            this.labelPaymentModesValue.Name = "labelPaymentModesValue";
            this.labelPaymentModesValue.Size = new System.Drawing.Size(51, 20);
            this.labelPaymentModesValue.TabIndex = 9;
            this.labelPaymentModesValue.Text = "Value";
            // 
            // buttonCancelSale
            // 
            this.buttonCancelSale.Location = new System.Drawing.Point(1120, 283);
            this.buttonCancelSale.Name = "buttonCancelSale";
            this.buttonCancelSale.Size = new System.Drawing.Size(172, 70);
            this.buttonCancelSale.TabIndex = 10;
            this.buttonCancelSale.Text = "Annulation vente";
            this.buttonCancelSale.UseVisualStyleBackColor = true;
            this.buttonCancelSale.Click += new System.EventHandler(this.buttonCancelSale_Click);
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClient.Location = new System.Drawing.Point(44, 405);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(52, 20);
            this.labelClient.TabIndex = 11;
            this.labelClient.Text = "Client";
            // 
            // labelClientValue
            // 
            this.labelClientValue.AutoSize = true;
            this.labelClientValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClientValue.Location = new System.Drawing.Point(158, 405);
            this.labelClientValue.Name = "labelClientValue";
            this.labelClientValue.Size = new System.Drawing.Size(51, 20);
            this.labelClientValue.TabIndex = 12;
            this.labelClientValue.Text = "Value";
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(1118, 577);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(172, 70);
            this.buttonQuit.TabIndex = 13;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // userControlPanier
            // 
            this.userControlPanier.Location = new System.Drawing.Point(35, 32);
            this.userControlPanier.Margin = new System.Windows.Forms.Padding(4);
            this.userControlPanier.Name = "userControlPanier";
            this.userControlPanier.Size = new System.Drawing.Size(1049, 321);
            this.userControlPanier.TabIndex = 0;
            // 
            // labelAlreadyCancelled
            // 
            this.labelAlreadyCancelled.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlreadyCancelled.Location = new System.Drawing.Point(1120, 356);
            this.labelAlreadyCancelled.Name = "labelAlreadyCancelled";
            this.labelAlreadyCancelled.Size = new System.Drawing.Size(170, 51);
            this.labelAlreadyCancelled.TabIndex = 14;
            this.labelAlreadyCancelled.Text = "Moyen paiement";
            this.labelAlreadyCancelled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonResell
            // 
            this.buttonResell.Location = new System.Drawing.Point(1120, 32);
            this.buttonResell.Name = "buttonResell";
            this.buttonResell.Size = new System.Drawing.Size(173, 70);
            this.buttonResell.TabIndex = 15;
            this.buttonResell.Text = "Revendre";
            this.buttonResell.UseVisualStyleBackColor = true;
            this.buttonResell.Click += new System.EventHandler(this.buttonResell_Click);
            // 
            // F_SaleDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1316, 735);
            this.Controls.Add(this.buttonResell);
            this.Controls.Add(this.labelAlreadyCancelled);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.labelClientValue);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.buttonCancelSale);
            this.Controls.Add(this.labelPaymentModesValue);
            this.Controls.Add(this.labelTotalTTCValue);
            this.Controls.Add(this.labelTotalTVAValue);
            this.Controls.Add(this.labelTotalHTValue);
            this.Controls.Add(this.labelPaymentModes);
            this.Controls.Add(this.labelTotalTTC);
            this.Controls.Add(this.labelTotalHT);
            this.Controls.Add(this.labelTotalTVA);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.userControlPanier);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "F_SaleDetail";
            this.Text = "F_SaleDetail";
            this.Load += new System.EventHandler(this.F_SaleDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
