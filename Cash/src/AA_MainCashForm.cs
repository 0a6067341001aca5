/*
 * Runs the main till window of a point-of-sale program: it reads GSM.ini, checks that the required
 * DLL files are present, optionally logs a user in, then lets the cashier add products from a
 * catalog or a typed reference to a basket grid. Each basket change calls back into
 * PanierChangedEvent, which recomputes the totals kept in the shared ticket object and enables
 * payment. On an accepted payment, CloseSale2 removes each basket line from stock through
 * CashTools, updates the client account, prints the ticket and clears the basket. When a cash fund
 * is configured, a daily opening amount and an evening count bracket the session. For users with
 * full rights, a one-second watchdog timer ends the program after a period with no catalog
 * selection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using IxroZa;
using System.Threading;
using System.Drawing;
using ZentaLin;

namespace Cash
{
    public class AA_MainCashForm : Form
    {
        /// <summary>
        /// Database access object shared by every method here; callers open and close it around
        /// their queries.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        private ToolTip TP = TelneRo.FendatraDesign.MyToolTip();
        /// <summary>
        /// Product currently selected or scanned. PanierChangedEvent replaces it with an empty
        /// CProduct, which then only carries the client name into the payment step.
        /// </summary>
        CProduct m_Product = null;
        /// <summary>
        /// The basket gets one third of the window height and the catalog gets the other two
        /// thirds.
        /// </summary>
        private const int RATIO_ECRAN = 3;
        /// <summary>
        /// Counts watchdog ticks, at one second each, since the last catalog selection.
        /// </summary>
        private int m_WatchDogLogout = 0;
        /// <summary>
        /// Guards the watchdog so that a tick firing while the program is shutting down does not
        /// start a second shutdown.
        /// </summary>
        private bool m_WatchDogBusy = false;
        /// <summary>
        /// Set when the login dialog is cancelled, and checked later in Load.
        /// </summary>
        private bool m_AbortBadLogin = false;
        /// <summary>
        /// Set by QuitForm before it calls Close, so the FormClosing handler does not run QuitForm
        /// a second time.
        /// </summary>
        private bool m_Closing = false;
        /// <summary>
        /// Handed to the evening cash count form.
        /// </summary>
        private decimal m_CumulRemises = 0;
        private bool m_ButtonQuit = false; //Permet de dire si le bouton quitter a ete utilisé
        /// <summary>
        /// Ticket totals, client, payment mode and ID shared by the basket, the payment dialog and
        /// the stock output.
        /// </summary>
        private CashTools.CTicketData m_Ticket = new CashTools.CTicketData();
        private CashTools.Reglement m_CurrentMode = CashTools.Reglement.None;
        private String m_Placement = "";

        /// <summary>
        /// Both configuration readers load the same GSM.ini. If any required DLL is missing, the
        /// form exits at once and login and tooltips are skipped. libc.dll is required only when
        /// NF525 is 1.
        /// </summary>
        public AA_MainCashForm()
        {
            int ok = CCashConfig.Open(".\\GSM.ini");

            if (ok != 0)
                MessageBox.Show("Pas de fichier de configuration GSM.ini!");

            ok = TelneRo.CConfig.Open(".\\GSM.ini");
            TelneRo.CConfig.Nogo = !System.IO.File.Exists("GSM.ini");
            InitializeComponent();
            Text = "CASH " + CCashConfig.NUM_VERSION + " www.vendor.example";

            ok = 0;
            if (!TestConfigFile("IxroZa.dll")) ok++;
            if (!TestConfigFile("TelneRo.dll")) ok++;
            if (CCashConfig.NF525 == 1)
            {
                if (!TestConfigFile("libc.dll")) ok++;
            }
            if (ok != 0)
            {
                Application.Exit();
                Close();    
            }
            else
            {
                TelneRo.CConfig.ChangeAppearance(this);
                // Without the login option, the machine name is used as the user for the rest of
                // the session.
                if (CCashConfig.Login)
                    InitLogin();
                else
                    CCashConfig.LoginUser = Environment.MachineName;

                TelneRo.FendatraFile.CreateDirectoryIfNotExists("TEMP");
                SetToolTips();
            }
        }

        /// <summary>
        /// Returns false and shows which file is missing from the working directory, so the
        /// constructor can count every missing file before it exits.
        /// </summary>
        private bool TestConfigFile(String Name)
        {
            if (!System.IO.File.Exists(".\\" + Name))
            {
                MessageBox.Show("Le fichier " + Name + " n'existe pas sous " + Environment.CurrentDirectory);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Leaves the French designer texts in place unless the locale is not French.
        /// </summary>
        private void SetTexts()
        {
            if (TelneRo.Local.IsFrench()) return;
            this.labelQuantité.Text = " Quantity";
            this.buttonQuit.Text = " Exit";
            labelReference.Text = "Reference";
            userControlCatalog1.SetEnglishTexts();
            buttonPayment.Text = " Payment";
        }

        /// <summary>
        /// Called from Load after the configuration has been read again. It wires the basket and
        /// the catalog to this form's callbacks, so both must be initialised before the basket or
        /// catalog is used.
        /// </summary>
        private void Init()
        {
            //chercher l'etat de la touche MAJ cat 
            if (!System.Windows.Forms.Control.IsKeyLocked(System.Windows.Forms.Keys.CapsLock))
                m_Filter = true;

            m_GSM.SetDefaultConnection(); //Ouvre la connection vers la base

            userControlPanier.Init(m_GSM,PanierChangedEvent);
            userControlCatalog1.Init(m_GSM,CatalogChangedEvent,panelLeft.Width-50);
            
            labelTotal.Text = CCashConfig.Money;

            if (TelneRo.CConfig.SousStock != 0)
            {
                // DefaultSousStock is 1-based. For example, 2 selects SousStockNames[1], while 0
                // gives -1 and asks for configuration. Values below 0 change neither the message
                // nor the title.
                int i = CCashConfig.DefaultSousStock - 1;
                if (i == -1)
                    MessageBox.Show("Configurez un sous stock!");
                else if (i < TelneRo.CConfig.SousStockNames.Length && i >= 0)
                    Text += " sous-stock " + TelneRo.CConfig.SousStockNames[i];
            }

            EnablePayButtons(false);

            // Asks for the opening cash fund once per day when a fund is configured.
            if (CCashConfig.FondDeCaisse != 0)
                FondDeCaisseMatin();

            // The window is maximised unless the MAXIMIZED setting is set to something other than
            // 1; it defaults to 1.
            if (CCashConfig.GetIntValue("CASH", "MAXIMIZED", 1) == 1)
                this.WindowState = FormWindowState.Maximized;

            userControlKbd1.SetCallBack(ClearOK);
            SetTexts();
        }

        /// <summary>
        /// Callback from the catalog. It shows the reference, the designation cut to 20 characters,
        /// and a price chosen by DisplayRefPrice. Note that "PUV2" maps to PU2, and any other value
        /// uses the computed HT price. Selecting a product also resets the watchdog counter.
        /// </summary>
        public void CatalogChangedEvent()
        {
            m_Product = userControlCatalog1.m_Product;
	            richTextBoxProd.Text = m_Product.Reference + "\r\n" + TelneRo.Tools.CutString(m_Product.Designation,20);
				decimal prix=0;
				switch(CCashConfig.DisplayRefPrice)
				{
					case "PUA":
						prix=m_Product.PUA;
						break;
					case "PU1":
						prix=m_Product.PU1;
						break;
					case "PUV":
						prix=m_Product.PUV;
						break;
					case "PUV2":
						prix=m_Product.PU2;
						break;
					default :
						prix=CashTools.CalculHT(m_Product);
						break;
				}
	            richTextBoxProd.Text += "\r\n" + CashTools.DV(prix,true);
            m_WatchDogLogout = 0;
        }

        /// <summary>
        /// With FastLogin and at least three space-separated words on the command line, words 1 and
        /// 2 are used as user and password and no dialog is shown. Otherwise the dialog appears; a
        /// result of 1 sets m_AbortBadLogin and returns without touching the rights.
        /// </summary>
        private void InitLogin()
        {
            if (CCashConfig.Trace) TelneRo.CLog.Trace("CASH Option login");

            TelneRo.CManager mg = new TelneRo.CManager();
            mg.SetColors(BackColor, buttonHelp.BackColor);
            if (!TelneRo.Local.French())
                mg.Set(TelneRo.Local.Text(285), TelneRo.Local.Text(286), TelneRo.Local.Text(287), TelneRo.Local.Text(288), TelneRo.Local.Text(292),"Afficher");

            if (CCashConfig.Trace) TelneRo.CLog.Trace("Ligne de commande: " + Environment.CommandLine);
            string[] a = Environment.CommandLine.Split(' ');

            if (a.Length > 2 && CCashConfig.FastLogin)
            {
                mg.SetUser(a[1]);
                mg.SetPassword(a[2]);
            }
            else
            {
                if (CCashConfig.Trace) TelneRo.CLog.Trace("Show Login");
                int r = mg.ShowLogin();
                if (r == 1)
                {
                    m_AbortBadLogin = true;
                    return;
                }
            }

            this.Text += " " + mg.GetUser();
            if (CCashConfig.Trace) TelneRo.CLog.Trace("User: " + mg.GetUser());

            // Rights are reset to 0 before the check, so a wrong password leaves the user with no
            // rights.
            CCashConfig.LoginRights = 0;
            bool ok = mg.CheckPassword();
            if (ok)
            {
                CCashConfig.LoginUser = mg.GetUser();
                CCashConfig.LoginRights = mg.GetRights();
            }
            if (CCashConfig.Trace) TelneRo.CLog.Trace("User: " + mg.GetUser());
            if (CCashConfig.Trace) TelneRo.CLog.Trace("Droits: " + mg.GetRights().ToString());

            // Without rights bit 1, payment is disabled and marked in red. With it, the inactivity
            // watchdog starts.
            if (!TelneRo.Tools.TestBit(CCashConfig.LoginRights, 1))
            {
                InitButton(buttonPayment);
            }
            else
            {
                timerWatchDog.Start();
            }
        }

        private void InitButton(Button button)
        {
            button.Enabled = false;
            button.Text = "Droit réduits";
            button.BackColor = System.Drawing.Color.Red;
        }

        private void SetToolTips()
        {
            TP.SetToolTip(buttonHelp, "Aide");
            TP.SetToolTip(buttonPayment, "Finir la vente et payer");
            TP.SetToolTip(buttonValid, "Ajoute le produit au panier");
            TP.SetToolTip(buttonQuit, "Quitte l'application");
        }

        public void EnablePayButtons(bool show)
        {
            // Without rights bit 1 (reduced rights) payment stays disabled.
            buttonPayment.Enabled = show && (!CCashConfig.Login || TelneRo.Tools.TestBit(CCashConfig.LoginRights, 1));
        }

        DialogResult ShowForm(Form form)
        {
            return TelneRo.FendatraDesign.ShowForm(this, form);
        }

        /// <summary>
        /// InitialPanelPay captures the right panel width on the first call only. With the designer
        /// sizes (1591x777 and a 492-wide panel), the basket gets width 1099-10=1089 and height
        /// 777/3=259, and the catalog gets height 777*2/3=518.
        /// </summary>
        private void MyResize()
        {
            if (InitialPanelPay == 0)
                InitialPanelPay = panelRight.Width;

            Size s = ClientSize;
            int w = s.Width;
            int h = w - InitialPanelPay;
            userControlPanier.ChangeWidth(h-10,s.Height/RATIO_ECRAN);
            userControlCatalog1.Height = s.Height * 2 / RATIO_ECRAN;
        }
        
        private void MainCashForm_Resize(object sender, EventArgs e)
        {
            MyResize();
        }

        /// <summary>
        /// Callback from the basket grid, skipped while the grid reports it is not ready. The tax
        /// total stored for the ticket is TTC minus HT, for example 120 minus 100 gives 20. Payment
        /// is enabled only when the basket has lines.
        /// </summary>
        public void PanierChangedEvent()
        {
            if (!userControlPanier.ListOK) return;
            m_Ticket.TTC = userControlPanier.GetTotalFromGrid("TTC");
            m_Ticket.HT  = userControlPanier.GetTotalFromGrid("HT");
            m_Ticket.Total = userControlPanier.GetTotalFromGrid("Final");
            userControlPanier.m_multiTVA = m_Ticket.TTC - m_Ticket.HT;
            labelTotal.Text = CashTools.DV(m_Ticket.Total, true);
            // A fresh CProduct keeps m_Product non-null, so the payment button's null check passes
            // once the basket has changed.
            m_Product = new CProduct();
            bool vide = userControlPanier.IsEmpty();
            EnablePayButtons(vide ? false : true);
            this.richTextBoxProd.Focus();
        }

        /// <summary>
        /// Registered with the on-screen keyboard in Init.
        /// </summary>
        public void ClearOK()
        {
            richTextBoxProd.Text = "";
        }


        //Annule la saisie courante
        private void ClearEdit()
        {
            userControlKbd1.ClearEdit();
            this.richTextBoxProd.Focus();
            richTextBoxProd.Text = "";
        }

        //Vide le panier (suppression du tableau creer dynamiquement
        public void ClearPanier()
        {
            userControlPanier.Clear();
            labelTotal.Text = CCashConfig.Money;
            EnablePayButtons(false);
        }

        /// <summary>
        /// Only the day of the year is stored and compared. On the first start of a new day, the
        /// entered amount becomes the cash fund and the day's cash receipts are reset to "0".
        /// </summary>
        private void FondDeCaisseMatin()
        {
            int j = TelneRo.Persistant2.GetInt("DernierJourCash.txt");
            if (j != DateTime.Now.DayOfYear)
            {
                //Creer le fond de caisse du jour
                TelneRo.FendatraMessageForm m = new TelneRo.FendatraMessageForm();
                m.SetFont(16);
                m.SetColors(BackColor, buttonPayment.BackColor);
                string s = "";
                if (CCashConfig.French)
                    s = m.GetString("Saisissez le montant du fond de caisse", "", "Montant du fond de caisse", false);
                else
                    s = m.GetString("Enter your change fund", "", "Change fund", false);

                decimal montant = TelneRo.Tools.ConvToDecimal2(s);

                TelneRo.Persistant2.Set(".\\FCD_Cash.txt", montant.ToString());
                j = DateTime.Now.DayOfYear;
                TelneRo.Persistant2.Set("DernierJourCash.txt", j.ToString());
                TelneRo.Persistant2.Set("EncaissementEspecesJourCash.txt", "0");
            }
        }

        /// <summary>
        /// The form closes only when the evening count is confirmed with OK. Any other result keeps
        /// the till open.
        /// </summary>
        private DialogResult FondDeCaisseSoir()
        {
            F_Fdc2 f = new F_Fdc2();
            f.m_GlobaleRemise = m_CumulRemises;
            DialogResult dr = ShowForm(f);
            if (dr == System.Windows.Forms.DialogResult.OK)
                Close();
            return dr;
        }

        private String GetClient()
        {
            F_GestionClient f = new F_GestionClient();
            TelneRo.FendatraDesign.ResetAllControlsBackColor2(f, BackColor, buttonHelp.BackColor, 0);
            f.Set(m_GSM);
            ShowForm(f);
            // The client name comes back from the dialog; the value "CANCEL" makes the payment
            // handler stop.
            return f.m_nomClient;
        }

        /// <summary>
        /// The location list comes from the distinct values in t_places. The dialog has no cancel
        /// button and is read-only, so a choice is forced. That choice is used for stock removal
        /// and shown on the catalog.
        /// </summary>
        private void SetLocation()
        {
            TelneRo.FendatraSelectCombo sf = new TelneRo.FendatraSelectCombo();

            string cmd = "SELECT DISTINCT emplacement FROM t_places";
            sf.SetColors(TelneRo.CConfig.DesignColorWindow,TelneRo.CConfig.DesignColorButton);

            string texte = TelneRo.Local.Msg("Veuillez selectionner le site concerné par les ventes","Please select the location concerned by the sales");
            string caption = TelneRo.Local.Msg("Selection site","Location selection");
            m_GSM.Open();
            sf.Set(m_GSM.ExecuteReader(cmd),texte,caption);
            m_GSM.Close();
            sf.SetReadOnly();
            sf.DisableCancelButton();
            sf.ShowDialog(this);
            m_Placement = sf.GetString(false);
        }

        /// <summary>
        /// Blank references are ignored. After the creation dialog closes with anything other than
        /// Cancel, the product is read back by its trimmed reference so the new record becomes the
        /// current product.
        /// </summary>
        private void CreateNewProduct(String reference)
        {
            if (!TelneRo.Tools.IsValidString(reference)) return;
            reference = reference.Trim();
            F_ProductModif2 f = new F_ProductModif2();
            f.Set(m_GSM, -1);
            f.SetCreate(true);
            f.SetBarCode(reference);
            f.ShowDialog();
            if (f.DialogResult == DialogResult.Cancel)
            {
                TelneRo.Local.MsgBox("Création annulée", "Creation cancelled");
            }
            else
            {
                m_GSM.Open();
                CProduct p=m_GSM.GetProductByReference(reference);
                m_GSM.Close();
                if(p!=null)m_Product = p;
            }
        }

        /// <summary>
        /// Removes one sale line from stock. Quantities are signed: a sale of 2 lowers the stock by
        /// 2, and a return of -1 raises it by 1. dd gathers status codes; the value returned is the
        /// result of the cash log insert.
        /// </summary>
        private int SortieStock2(COutputGSM Vente)
        {
            int dd = 0;
            // For a return priced at purchase cost with CUMP enabled, the product update is
            // postponed until after the logbook entry, so that the average cost is recomputed with
            // the returned quantity.
            bool CUMPca = CCashConfig.FinalPriceToGSM && CCashConfig.ProductBuyFromPUA && Vente.m_Qty < 0 && TelneRo.CConfig.CUMP > 0;

            //Sortie ou retours
            if (TelneRo.CConfig.Placement > 0 && CCashConfig.PlacementInGSM)
            { 
                //sortir les produits du bon emplacement
                if (TelneRo.Tools.IsValidString(m_Placement))
                {
                    dd = m_GSM.UpdateCreateRemoveBoxQty(Vente.m_Prod.Reference, m_Placement, -Vente.m_Qty, true);
                    Vente.m_Prod.Emplacement = m_Placement;
                }
            }

            Vente.m_Prod.Quantite -= Vente.m_Qty;
            Vente.m_Prod.Client = m_Ticket.Client;
            if (!CUMPca)
            {
                dd = m_GSM.UpdateProduct(Vente.m_Prod);
                Vente.m_Prod.UpdateTotalPricesNoCUMP();
            }

            String numDoc = "CASH_";
            numDoc += m_Ticket.ID.ToString();
            String substock = "";

            if (TelneRo.CConfig.SousStock != 0)
            {
                if (CCashConfig.DefaultSousStock < 0)
                    MessageBox.Show("Please set SUBSTOCK parameter");
                // Same 1-based to index conversion as in Init.
                int num = CCashConfig.DefaultSousStock-1;
                dd = m_GSM.IncrementSST0N(Vente.m_Prod.Id, num, -Vente.m_Qty);
                if (dd != 0)
                    MessageBox.Show("Erreur dans la gestion du Sous stock");
                else
                    substock = TelneRo.CConfig.SousStockNames[num];
             }

            if (CCashConfig.FinalPriceToGSM) //changer le PUA ou PUV par le prix unitaire final d'achat
            {
                if (CCashConfig.GSMPriceConversionRate != 1)
                {
                    // Totals are converted into the stock database's price units before unit
                    // prices are derived from them.
                    Vente.m_HT /= CCashConfig.GSMPriceConversionRate;
                    Vente.m_TTC /= CCashConfig.GSMPriceConversionRate;
                }
                if (CCashConfig.ProductBuyFromPUA && Vente.m_Qty < 0)
                {
                    if (CCashConfig.Print_HT)
                        Vente.m_Prod.PUA = Vente.m_HT / Vente.m_Qty;
                    else
                        Vente.m_Prod.PUA = Vente.m_TTC / Vente.m_Qty;
                }
                else
                {
                    if (CCashConfig.Print_HT)
                        Vente.m_Prod.PUV = Vente.m_HT / Vente.m_Qty;
                    else
                        Vente.m_Prod.PUV = Vente.m_TTC / Vente.m_Qty;
                }
            }
            dd += m_GSM.InsertLogbook3(numDoc, Vente.m_Prod, -Vente.m_Qty, substock, null, null, null, null);
            m_GSM.Error(dd);

            //Gestion du compte client
            if (CCashConfig.Client && CCashConfig.ClientAccount)
                dd += CashTools.UpdateClientAccount(m_GSM, m_Ticket);

            if (CUMPca)
            {
                Vente.m_Prod.UpdateTotalPrices(-Vente.m_Qty);
                dd = m_GSM.UpdateProduct(Vente.m_Prod); 
            }

            CashLog log = new CashLog();
            // Logs the final line amount, which is unit price times signed quantity.
            dd = log.Insert(m_Ticket.ID, numDoc, Vente.m_Prod.Reference, -Vente.m_Qty, Vente.m_FinalUnitPrice * Vente.m_Qty, Vente.m_TVA);
            return dd;
        }

        private void EditHelp()
        {
            TelneRo.FendatraHelp f = new TelneRo.FendatraHelp();
            f.SetFrenchTexts(true);
            f.Set("logiciel-de-caisse-CASH.pdf", "http://www.product-docs.example", ".\\gsm.mdb", ".\\gsm.ini");
            f.Show();
        }

        /// <summary>
        /// Does nothing while the entry box is empty. After the entry is handled, the keypad is
        /// cleared whether or not the line was added.
        /// </summary>
        private void buttonValid_Click(object sender, EventArgs e)
        {
            if (richTextBoxProd.Text=="") return;
            ValidEntry();
            userControlKbd1.Clear();
        }
        
        /// <summary>
        /// The keypad value is the quantity, and 0 means 1. In return mode it is negated, so 3
        /// becomes -3. If the grid refuses the line, the entry stays in place for correction.
        /// </summary>
        private void ValidEntry()
        {
            if (m_Product == null) return;
            m_Ticket.Quantite = userControlKbd1.GetValue();

            if (m_Ticket.Quantite == 0) //Pas de quantité saisi
                m_Ticket.Quantite = 1;

            if (CCashConfig.ProductReturn && checkBoxProductReturn.Checked) //Mode retour
                m_Ticket.Quantite = -m_Ticket.Quantite;

            int i = userControlPanier.ApendToDataGrid(m_Product,m_Ticket.Quantite);
            if (i != 0) return;

            m_GSM.Open();
            decimal qty = m_GSM.GetProductQuantity(m_Product.Reference);

            PanierChangedEvent();
            EnablePayButtons(true);

            ClearEdit();
        }

        /// <summary>
        /// Only the Enter key triggers a lookup. Line breaks are removed from the typed text first,
        /// so the reference matches what the scanner sent. ValidEntry runs in every case and
        /// returns early when no product was found.
        /// </summary>
        private void richTextBoxProd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (CCashConfig.Majuscule) e.KeyChar = TelneRo.CKeyboard.UpperNumKeys(e.KeyChar, m_Filter, !TelneRo.CConfig.CodeBarre_Tiret);

            if (e.KeyChar != '\r') return;
            string r = richTextBoxProd.Text.Replace("\n", "");

            m_GSM.Open();
            m_Product = m_GSM.GetProductByReference(r);
            m_GSM.Close();

            // An unknown reference either offers to create the product or clears the entry,
            // depending on configuration.
            if (m_Product == null)
            {
                if (CCashConfig.CreateUnknownProduct)
                {
                    bool ok = TelneRo.Local.MyQuestion(this, "Référence inconnue, voulez vous créer le produit ?", "Unknown product, Create reference ?");
                    if (ok)
                        CreateNewProduct(r);
                }
                else
                {
                    MessageBox.Show("Référence inconnue");
                    richTextBoxProd.Text = "";
                }
            }
            else
                richTextBoxProd.Text = m_Product.Reference + "\r\n" + TelneRo.Tools.CutString(m_Product.Designation,40);
            ValidEntry();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            EditHelp();
        }

        /// <summary>
        /// Passed to the upper-case key mapping in the key-press handler.
        /// </summary>
        private bool m_Filter = false; //Pour la gestion des majuscules

        //Tout fermer proprement
        private void QuitForm()
        {
            m_Closing = true;
            userControlPanier.Save(); //Restauration panier
            if (CCashConfig.FondDeCaisse == 0)
            {
                Close();
                return;
            }
            FondDeCaisseSoir();
        }
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Ctrl+click opens the tools form instead of quitting.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                F_Tools f = new F_Tools();
                ShowForm(f);
            }
            else
            {
                // The quit confirmation is asked only when there is no fast exit and no cash fund,
                // because with a cash fund the evening count acts as the confirmation. An
                // exception from the question is ignored and quitting goes ahead.
                if (!CCashConfig.FastExit && CCashConfig.FondDeCaisse == 0)
                {
                    try
                    {
                        bool ok = TelneRo.Local.MyQuestion(this, "Voulez-vous quitter l'application ? ", TelneRo.Local.Text(21));
                        if (!ok) return;
                    }
                    catch { }
                }

                m_ButtonQuit = true;
                QuitForm();
             }
        }

        /// <summary>
        /// Because the counter is post-incremented, a Logout of 300 triggers on tick 302 after the
        /// last catalog selection. The counter is reset before the shutdown.
        /// </summary>
        private void timerWatchDog_Tick(object sender, EventArgs e)
        {
            if (m_WatchDogLogout++ > CCashConfig.Logout)
            {
                m_WatchDogLogout = 0;
                if (!m_WatchDogBusy)
                {
                    m_WatchDogBusy = true;
                    TelneRo.FendatraProcess.Suicide(this,"CASH",2000);
                    Application.Exit();
                    m_WatchDogBusy = false;
                }
            }
        }

        /// <summary>
        /// Closing from the window frame runs the same save and evening count as the quit button.
        /// </summary>
        private void MainCashForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!m_Closing)
                QuitForm();
        }

        private void MainCashForm_Load(object sender, EventArgs e)
        {
            // After a cancelled login, entry is disabled and, as no rights are set, the
            // application exits before the till opens: no basket save or cash count on the way out.
            if (m_AbortBadLogin)
            {
                buttonValid.Enabled = false;
                buttonValid.Text = "Interdit";
                if (CCashConfig.LoginRights == 0)
                {
                    m_Closing = true;
                    Application.Exit();
                    return;
                }
            }

            // Configuration is read again here, and a missing file can be accepted so the till
            // continues.
            int ok = CCashConfig.Open(".\\GSM.ini");

            if (ok != 0)
            {
                bool bYesNo = TelneRo.Local.MyQuestion(this, "Il manque le fichier de configuration GSM.ini\r\nDans " + Environment.CurrentDirectory + "\r\nVoulez-vous continuer ?",false);
                if (!bYesNo)
                    return;
            }

            ok = TelneRo.CConfig.Open(".\\GSM.ini");

            TelneRo.FendatraFile.CreateDirectoryIfNotExists(".\\TEMP");
            TelneRo.FendatraFile.CreateDirectoryIfNotExists(".\\DOC");
            Init();

            if (TelneRo.CConfig.Placement != 0 && CCashConfig.PlacementInGSM)
            {
                SetLocation();
                if(TelneRo.Tools.IsValidString(m_Placement))
                    userControlCatalog1.SetLabelPlace(m_Placement);
            }

            // The return checkbox always stays hidden and unchecked at start. The return button
            // toggles it, and the button is shown only when returns are enabled.
            if (!CCashConfig.ProductReturn) buttonProductReturn.Visible = false;
            checkBoxProductReturn.Visible = false;
            checkBoxProductReturn.Checked = false;
            MyResize();
        }

        /// <summary>
        /// Rows are processed in grid order until GetVente returns null. The ticket number is
        /// incremented only after the print dialog closes, and the basket and entry box are cleared
        /// last.
        /// </summary>
        private void CloseSale2()
        {
            //1/mettre à jour les stocks 
            m_GSM.Open();
            CashLog log = new CashLog();
            int ok = log.Open(); 

            int i = 0;
            for (i = 0; i < userControlPanier.DGV1.RowCount; i++)
            {
                COutputGSM v = userControlPanier.GetVente(i, true); //On recupere la vente sous forme de CProduct et de ses caractéristiques
                if (v == null) break;
                CashTools.SortieStock(m_GSM, log, m_Ticket, v, false, m_Placement);
            }
            // The client account is debited once per sale
            if (CCashConfig.Client && CCashConfig.ClientAccount) CashTools.UpdateClientAccount(m_GSM, m_Ticket);
            log.Close();
            F_PrintTicket f = new F_PrintTicket(); //Creation du ticket + impression
            f.SetColors(BackColor, buttonPayment.BackColor);
            f.Set(userControlPanier.DGV1, m_Ticket);
            f.ShowDialog(); //Ouvre le ticket
            m_GSM.Open();
            CashTools.TicketNumberInc(); //Incrementation du numero de dernier ticket
            userControlCatalog1.RefreshProductsText();
            m_GSM.Close(); //fermer la base
            ClearPanier(); //clear les edits
            ClearEdit();
        }

        /// <summary>
        /// A payment dialog result of OK closes the sale, No empties the basket, and any other
        /// result keeps the basket as it is.
        /// </summary>
        private void buttonPayment_Click(object sender, EventArgs e)
        {
            if (m_Product == null)
            {
                MessageBox.Show("Aucun achat");
                return;
            }

            // The client is asked for only when both configuration objects enable clients.
            if (CCashConfig.Client && TelneRo.CConfig.Client)
                m_Product.Client = GetClient();

            if (m_Product.Client == "CANCEL") return;

            m_Ticket.Client = m_Product.Client;
            m_Ticket.ModeReglement = m_CurrentMode;
            m_Ticket.MultiTVA = userControlPanier.m_multiTVA;

            F_Payment f = new F_Payment();
            f.SetColors(BackColor, buttonPayment.BackColor);
            f.Set(m_GSM, userControlPanier.DGV1, m_Ticket);
            DialogResult dr = f.ShowDialog();
            m_Product.Comment = f.Text;
            if (dr == DialogResult.OK)
                CloseSale2();
            if (dr == DialogResult.No)
            {
                ClearEdit();
                ClearPanier();
            }
        }

        /// <summary>
        /// Red marks return mode; while it is active, ValidEntry adds negative quantities.
        /// </summary>
        private void buttonProductReturn_Click(object sender, EventArgs e)
        {
            checkBoxProductReturn.Checked = !checkBoxProductReturn.Checked;
            if (checkBoxProductReturn.Checked)
            {
                buttonProductReturn.BackColor = System.Drawing.Color.Red;
            }
            else
                buttonProductReturn.BackColor = TelneRo.CConfig.DesignColorButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The right panel is docked to the right and holds the entry controls. The left panel
        /// fills the rest, with the basket docked at the top and the catalog filling below it. The
        /// watchdog timer ticks every 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(AA_MainCashForm));
            this.richTextBoxProd = new System.Windows.Forms.RichTextBox();
            this.labelTotal = new System.Windows.Forms.Label();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelQuantité = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.checkBoxProductReturn = new System.Windows.Forms.CheckBox();
            this.buttonProductReturn = new System.Windows.Forms.Button();
            this.buttonPayment = new System.Windows.Forms.Button();
            this.userControlKbd1 = new UC_Kbd();
            this.buttonTiroir = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonValid = new System.Windows.Forms.Button();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.userControlCatalog1 = new UC_Catalog();
            this.userControlPanier = new UC_DataGrid();
            this.timerWatchDog = new System.Windows.Forms.Timer(this.components);
            this.panelRight.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxProd
            // 
            this.richTextBoxProd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxProd.Location = new System.Drawing.Point(19, 254);
            this.richTextBoxProd.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxProd.Name = "richTextBoxProd";
            this.richTextBoxProd.Size = new System.Drawing.Size(415, 106);
            this.richTextBoxProd.TabIndex = 1;
            this.richTextBoxProd.Text = "";
            this.richTextBoxProd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBoxProd_KeyPress);
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotal.Location = new System.Drawing.Point(5, 149);
            this.labelTotal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(298, 69);
            this.labelTotal.TabIndex = 40;
            this.labelTotal.Text = "labelTotal";
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new System.Drawing.Point(297, 725);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(119, 69);
            this.buttonQuit.TabIndex = 41;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReference.Location = new System.Drawing.Point(13, 220);
            this.labelReference.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(125, 29);
            this.labelReference.TabIndex = 70;
            this.labelReference.Text = "Référence";
            // 
            // labelQuantité
            // 
            this.labelQuantité.AutoSize = true;
            this.labelQuantité.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuantité.Location = new System.Drawing.Point(19, 386);
            this.labelQuantité.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQuantité.Name = "labelQuantité";
            this.labelQuantité.Size = new System.Drawing.Size(103, 29);
            this.labelQuantité.TabIndex = 71;
            this.labelQuantité.Text = "Quantité";
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.checkBoxProductReturn);
            this.panelRight.Controls.Add(this.buttonProductReturn);
            this.panelRight.Controls.Add(this.buttonPayment);
            this.panelRight.Controls.Add(this.userControlKbd1);
            this.panelRight.Controls.Add(this.buttonTiroir);
            this.panelRight.Controls.Add(this.buttonHelp);
            this.panelRight.Controls.Add(this.labelQuantité);
            this.panelRight.Controls.Add(this.labelReference);
            this.panelRight.Controls.Add(this.richTextBoxProd);
            this.panelRight.Controls.Add(this.buttonQuit);
            this.panelRight.Controls.Add(this.labelTotal);
            this.panelRight.Controls.Add(this.buttonValid);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(1099, 0);
            this.panelRight.Margin = new System.Windows.Forms.Padding(4);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(492, 777);
            this.panelRight.TabIndex = 73;
            // 
            // checkBoxProductReturn
            // 
            this.checkBoxProductReturn.AutoSize = true;
            this.checkBoxProductReturn.Location = new System.Drawing.Point(297, 395);
            this.checkBoxProductReturn.Name = "checkBoxProductReturn";
            this.checkBoxProductReturn.Size = new System.Drawing.Size(122, 21);
            this.checkBoxProductReturn.TabIndex = 0;
            this.checkBoxProductReturn.Text = "ProductReturn";
            this.checkBoxProductReturn.UseVisualStyleBackColor = true;
            // 
            // buttonProductReturn
            // 
            this.buttonProductReturn.BackgroundImage = global::Cash.Properties.Resources.productRefund;
            this.buttonProductReturn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonProductReturn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonProductReturn.Location = new System.Drawing.Point(297, 423);
            this.buttonProductReturn.Margin = new System.Windows.Forms.Padding(4);
            this.buttonProductReturn.Name = "buttonProductReturn";
            this.buttonProductReturn.Size = new System.Drawing.Size(119, 74);
            this.buttonProductReturn.TabIndex = 130;
            this.buttonProductReturn.UseVisualStyleBackColor = true;
            this.buttonProductReturn.Click += new System.EventHandler(this.buttonProductReturn_Click);
            // 
            // buttonPayment
            // 
            this.buttonPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPayment.Location = new System.Drawing.Point(23, 11);
            this.buttonPayment.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPayment.Name = "buttonPayment";
            this.buttonPayment.Size = new System.Drawing.Size(416, 103);
            this.buttonPayment.TabIndex = 129;
            this.buttonPayment.Text = "Payer";
            this.buttonPayment.UseVisualStyleBackColor = true;
            this.buttonPayment.Click += new System.EventHandler(this.buttonPayment_Click);
            // 
            // userControlKbd1
            // 
            this.userControlKbd1.Location = new System.Drawing.Point(11, 418);
            this.userControlKbd1.Margin = new System.Windows.Forms.Padding(5);
            this.userControlKbd1.Name = "userControlKbd1";
            this.userControlKbd1.Size = new System.Drawing.Size(277, 402);
            this.userControlKbd1.TabIndex = 125;
            // 
            // buttonTiroir
            // 
            this.buttonTiroir.Location = new System.Drawing.Point(341, 118);
            this.buttonTiroir.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTiroir.Name = "buttonTiroir";
            this.buttonTiroir.Size = new System.Drawing.Size(93, 39);
            this.buttonTiroir.TabIndex = 79;
            this.buttonTiroir.Text = "Ouvrir tiroir";
            this.buttonTiroir.UseVisualStyleBackColor = true;
            this.buttonTiroir.Visible = false;
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackgroundImage = global::Cash.Properties.Resources.point_dinterrogation;
            this.buttonHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.Location = new System.Drawing.Point(297, 651);
            this.buttonHelp.Margin = new System.Windows.Forms.Padding(4);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(119, 69);
            this.buttonHelp.TabIndex = 75;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonValid
            // 
            this.buttonValid.BackgroundImage = global::Cash.Properties.Resources.ok;
            this.buttonValid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonValid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonValid.Location = new System.Drawing.Point(297, 503);
            this.buttonValid.Margin = new System.Windows.Forms.Padding(4);
            this.buttonValid.Name = "buttonValid";
            this.buttonValid.Size = new System.Drawing.Size(119, 144);
            this.buttonValid.TabIndex = 3;
            this.buttonValid.UseVisualStyleBackColor = true;
            this.buttonValid.Click += new System.EventHandler(this.buttonValid_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.AutoSize = true;
            this.panelLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLeft.Controls.Add(this.userControlCatalog1);
            this.panelLeft.Controls.Add(this.userControlPanier);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(1099, 777);
            this.panelLeft.TabIndex = 72;
            // 
            // userControlCatalog1
            // 
            this.userControlCatalog1.AutoScroll = true;
            this.userControlCatalog1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.userControlCatalog1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlCatalog1.Location = new System.Drawing.Point(0, 317);
            this.userControlCatalog1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.userControlCatalog1.Name = "userControlCatalog1";
            this.userControlCatalog1.Size = new System.Drawing.Size(1099, 460);
            this.userControlCatalog1.TabIndex = 75;
            // 
            // userControlPanier
            // 
            this.userControlPanier.Dock = System.Windows.Forms.DockStyle.Top;
            this.userControlPanier.Location = new System.Drawing.Point(0, 0);
            this.userControlPanier.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.userControlPanier.Name = "userControlPanier";
            this.userControlPanier.Size = new System.Drawing.Size(1099, 317);
            this.userControlPanier.TabIndex = 74;
            // 
            // timerWatchDog
            // 
            this.timerWatchDog.Interval = 1000;
            this.timerWatchDog.Tick += new System.EventHandler(this.timerWatchDog_Tick);
            // 
            // AA_MainCashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1591, 777);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelRight);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1213, 584);
            this.Name = "AA_MainCashForm";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainCashForm_FormClosing);
            this.Load += new System.EventHandler(this.MainCashForm_Load);
            this.Resize += new System.EventHandler(this.MainCashForm_Resize);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private Button buttonValid;
        private RichTextBox richTextBoxProd;
        private Label labelTotal;
        private Button buttonQuit;
        private Label labelReference;
        private Label labelQuantité;
        private Panel panelRight;
        private Panel panelLeft;
        private Button buttonHelp;
        private System.Windows.Forms.Timer timerWatchDog;
        UC_Kbd userControlKbd1;
        private CheckBox checkBoxPriceChange;
        private Button buttonPayment;
        private Button buttonProductReturn;
        private CheckBox checkBoxProductReturn;
        public UC_DataGrid userControlPanier;
        UC_Catalog userControlCatalog1;
        private Button buttonTiroir;
        /// <summary>
        /// A value of 0 means MyResize has not yet recorded the right panel's width.
        /// </summary>
        private int InitialPanelPay = 0;
    }
}
