/*
 * Provides a barcode entry form for stock movements. The user scans into the input or output box,
 * and Save checks the required sub-stock, client, project and place fields. It then resolves the
 * product by reference or by alternate references, and offers to create unknown codes. The stock
 * is moved either directly through SaveAuto in repeat mode, or through a BCMovementForm dialog, or
 * counted as an inventory. Some configurations take their own paths: online serial numbers, a
 * picking table, and a season badge check. The camera buttons launch an external scanner and poll
 * its result file through a timer state machine kept in static fields.
 */
using System.Media;
using System;
using System.Drawing;
using System.IO;
using System.Messaging;
using System.Windows.Forms;
using GsmMvt;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Save is the main entry point, reached from the ENTREE and SORTIE key handlers. The other
    /// private methods are steps it calls, and each opens m_GSM before its database work and closes
    /// it afterwards.
    /// </summary>
    public class F_BarCode : F_BarcodeMother
    {
        /// <summary>
        /// Queue read by ButtonRFID2, which waits at most three seconds for one message.
        /// </summary>
        public MessageQueue mq;
        /// <summary>
        /// Copied from the sub-stock combo at the start of Save's movement path. SaveAuto turns it
        /// into a sub-stock number.
        /// </summary>
        private string m_BarCodeSousStock  = "";
        /// <summary>
        /// Client captured by Save through GetClient. It is copied onto the product and the
        /// movement dialog, and Save overwrites it with MAINTENANCE for the maintenance output.
        /// </summary>
        private string m_BarCodeClient  = "";
        /// <summary>
        /// Project captured by Save through GetProject and passed to the movement dialog. The
        /// repeat paths read comboBoxProject directly instead.
        /// </summary>
        private string m_BarCodeProject  = "";
        /// <summary>
        /// Product resolved by the last Save. A quantity-label scan skips the lookup, so it then
        /// reuses the product found by the previous scan.
        /// </summary>
        private CProduct m_Prod = null;
        /// <summary>
        /// InSimple or OutSimple, their Repeat variants when the repeat box is checked, or their
        /// Create variants after ManageBarCode created the reference.
        /// </summary>
        private ActionGSM m_NumAction = ActionGSM.None;
        /// <summary>
        /// Badge code parsed from the scanned input in the STAND_TIR_123 path. The parsed code
        /// replaces m_Input before the movement.
        /// </summary>
        static public string m_LicenceCode = "";
        /// <summary>
        /// Season value read from VALIDITY/YEAR at load. Every badge's parsed validity must equal
        /// it exactly.
        /// </summary>
        static public string m_YearValidity = "";
        /// <summary>
        /// True when either scanned text is a quantity label. Save then skips product lookup, and
        /// BarCodeAction2 routes to QuantityLabel.
        /// </summary>
        private bool m_Quantity = false;
        /// <summary>
        /// When true, a resolved product is counted through BarcodeInventory instead of being
        /// moved.
        /// </summary>
        public bool m_Inventory = false;
        /// <summary>
        /// Set through Clone and read by Init, which then hides the repeat box and colors the form
        /// lime.
        /// </summary>
        private bool m_Clone = false;
        /// <summary>
        /// Incremented each time ManageBarCode handles an unknown code.
        /// </summary>
        private int m_BarCodeErrors = 0;
        public static System.Diagnostics.Process p;
        /// <summary>
        /// Created on the first badge scan. Its 4000 ms tick returns focus to the input box and
        /// stops it.
        /// </summary>
        private System.Windows.Forms.Timer timerSDT;
        /// <summary>
        /// Tells timer1_Tick_1 which box receives the camera result. CameraInput and CameraOutput
        /// always set these two flags to opposite values.
        /// </summary>
        public bool m_CameraInput = false;
        public bool m_CameraOutput = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>Constructeur</summary>
        public F_BarCode()
        {
            InitializeComponent();
        }
        /// <summary>Cloner</summary>
        public void Clone(bool Yes) { m_Clone = Yes; }
        /// <summary>Stocker le GSM</summary>
        public void Set(LibGSM gsm) { m_GSM = gsm; }
        /// <summary>Initialiser</summary>
        public void Init( LibGSM gsm)
        {
            // The clone settings must be applied here, because Clone has to be called before Init
            // for m_Clone to be set.
            if (m_Clone)
            {
                checkBoxRepeat.Checked = false;
                checkBoxRepeat.Visible = false;
                BackColor = Color.Lime;
            }
            m_GSM = gsm;
        }
        /// <summary>
        /// Camera state, one of stop, start, wait, exist or timeout. It is static, so every
        /// instance of this form shares it.
        /// </summary>
        static public string m_Step = "stop";
        /// <summary>
        /// Counts ticks spent in wait; reaching 1000 switches to timeout.
        /// </summary>
        static public int m_Timeout = 0;
        /// <summary>
        /// Counts ticks spent in exist. Because of the post-increment test m_Delay++ &gt; 5, the
        /// file is read on the seventh such tick.
        /// </summary>
        static public int m_Delay = 0;

        //MAJ DLC et Lot
        public int UpdateInputLotDLC(CProduct Product, decimal qtnew)
        {
            if (qtnew == 0) return 1;
            LotInputForm form = new LotInputForm();
            form.SetData(m_GSM, Product, (int)qtnew, "");
            DialogResult ret = form.ShowDialog();
            if (ret == DialogResult.Cancel) return 3;
            return 0;
        }
        /// <summary>
        /// Applies one movement without a dialog; BarCodeAction2 calls it with +1 or -1. It returns
        /// 1 when the database will not open, 2 when the product is gone (and it also closes the
        /// form), and 3 when lot handling fails. Otherwise it returns the error of its last
        /// database step.
        /// </summary>
        private int SaveAuto( CProduct Prod, decimal qtnew)
        {
            CLot lot = null;
            int err = m_GSM.Open();
            if (err != 0)
            {
                Local.MsgBox("Impossible d'ouvrir la base", 246, m_GSM.ErrorMsg);
                return 1;
            }
            // In this placement mode the whole movement is delegated to PlaceExpeRecept with the
            // place typed in the combo. No lot, logbook or sub-stock step runs.
            if (CConfig.CodeBarre == CConfig.BC.PLACE_7 && CConfig.Placement == CConfig.Placements.Simple1)
            {
                string place = comboBoxPlace.Text;
                err = m_GSM.PlaceExpeRecept(Prod, place, qtnew);
                m_GSM.Close();
                return err;
            }    
            // Reloading by Id makes the new quantity and PTA start from the stored values rather
            // than those held since the scan.
            CProduct atiprod = m_GSM.GetProductById(Prod.Id);
            if (atiprod == null)
            {
                m_GSM.Close();
                Close();
                return 2;
            }
            Prod.Quantite = atiprod.Quantite;
            Prod.PTA = atiprod.PTA;
            // Si besoin gérer le N° de lot ou RFID
            if (CConfig.Lot != CConfig.AskLot.NONE && atiprod.NeedsLot())
            {
                // MakeLotMovement returns null on failure. The user is then shown the lot names
                // available for the reference and the method returns 3.
                lot = m_GSM.MakeLotMovement(Prod, qtnew, BackColor);
                if (lot == null)
                {
                    string s = Local.Msg("Disponible:\r\n", "Available:\r\n");
                    System.Collections.Generic.List<CLot> lotlist = m_GSM.GetLotList(Prod.Reference);
                    foreach (CLot l in lotlist) s += l.Nom + "\r\n";
                    MessageBox.Show(s);
                    m_GSM.Close();
                    return 3;
                }
                // Here err still holds the result of Open, which was already checked to be 0.
                if (err == 0)
                {
                    // With DLC enabled, the expiry comes from the next lot, and a missing lot
                    // leaves the property untouched. Otherwise the current time is written.
                    if (CConfig.DLC != 0)
                    {
                        CLot clot = m_GSM.GetNextLot(Prod.Reference);
                        // S'il n'y pas de Lot la date de péremption est effacée
                        if (clot != null) err = m_GSM.UpdateProductProperty(Prod.Id, clot.Dlc);
                    }
                    else err = m_GSM.UpdateProductProperty(m_Prod.Id, DateTime.Now);
                    if (err != 0) MessageBox.Show("Erreur à la mise à jour de la date" + m_GSM.ErrorMsg);
                }
            }
            // Ecrire dans le journal (avec un lot, la saisie des lots a déjà ajouté sa quantité et écrit le journal)
            if (lot == null)
            {
                // Only the lot-less path adds the quantity here. The sign picks the journal label:
                // -1 writes Sortie with -1, and +1 writes Entree.
                Prod.Quantite += qtnew;
                if (qtnew < 0) m_GSM.InsertLogbook3( "Sortie", Prod, qtnew, "", lot, null, null, null);
                else m_GSM.InsertLogbook3( "Entree", Prod, qtnew, "", lot, null, null, null);
            }
            // Prices are recomputed with the signed quantity on both the lot and the lot-less
            // paths.
            Prod.UpdateTotalPrices(qtnew);
            err = m_GSM.UpdateProduct(Prod);
            if (err != 0) Local.MsgBox("Erreur à la modification en base", 254, m_GSM.ErrorMsg);
            // Sous stocks
            if (CConfig.SousStock != 0)
            {
                // The name maps to a 1-based number, and 0 means unknown. An unknown name falls
                // back to sub-stock 1 after a message.
                int numataiss = CConfig.GetSousStockNum1N(m_BarCodeSousStock);
                if (numataiss == 0)
                {
                    MessageBox.Show("Sous stock inconnu: " + m_BarCodeSousStock);
                    numataiss = 1;
                }
                // IncrementSST0N takes a 0-based index, hence the -1: sub-stock 3 becomes index 2.
                err = m_GSM.IncrementSST0N(Prod.Id, numataiss-1, qtnew);
                m_GSM.Error(err);
            }
            m_GSM.Close();
            return err;
        }
        /// <summary>
        /// Applies the quantity carried by a quantity label of the form code;qty. It needs m_Input
        /// or m_Output set and containing a semicolon, otherwise reading a[1] throws. When both are
        /// set, the input text is the one split, because it is read last.
        /// </summary>
        private void QuantityLabel( CProduct prod)
        {
            string[] a=null;
            if (m_Output != null) a = m_Output.Split(';');
            if (m_Input != null) a = m_Input.Split(';');
            decimal qty = Tools.ConvToDecimal3(a[1]);
            // Outputs are negated, so "X;10" scanned as an output gives -10.
            if (m_Output != null) qty = -qty;
            // The unit counted at the first scan (m_FirstQtyLabel) is removed so it is not counted
            // twice. With m_FirstQtyLabel 1, an input of 10 adds 9 and an output of 10 gives -9.
            if (qty > 1) qty -= m_FirstQtyLabel;
            if (qty < -1) qty += m_FirstQtyLabel;
            // Reset, so the next label applies its full quantity.
            m_FirstQtyLabel = 0;
            int err = 0;
            m_GSM.Open();
            // Reloaded by Id so the addition is based on the stored quantity.
            prod = m_GSM.GetProductById(prod.Id);
            prod.Quantite = prod.Quantite + qty;
            prod.UpdateTotalPrices(qty);
            err = m_GSM.UpdateProduct(prod);
            if (err != 0) m_GSM.Error();
            // The journal line is written only when the product update succeeded.
            if (err==0)
            {
                if (m_Input != null) err = m_GSM.InsertLogbook3("Entree", prod, qty, "", null, null, null, null);
                if (m_Output != null) err = m_GSM.InsertLogbook3("Sortie", prod, qty, "", null, null, null, null);
                if (err != 0) m_GSM.ErrorLogbook();
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Returns 1 for a null product, the SaveAuto error for the repeat cases, and 0 for the
        /// other paths. The Create parameter is not read.
        /// </summary>
        private int BarCodeAction2( ActionGSM Type, CProduct prod, bool Create = false)
        {
            int err = 0;
            if (prod == null) 
                return 1;
            if (m_Quantity)
            {
                QuantityLabel(prod);
                return 0;
            }
            // QTY_4 applies the typed quantity directly. The last client and project are set on
            // the product after its update, so they reach only the journal lines.
            if (CConfig.CodeBarre == CConfig.BC.QTY_4)
            {
                m_GSM.Open();
                m_FirstQtyLabel = Tools.ConvToDecimal3(textBoxQty.Text);
                if (m_Output != null) prod.Quantite = prod.Quantite - m_FirstQtyLabel;
                if (m_Input != null) prod.Quantite = prod.Quantite + m_FirstQtyLabel;
                prod.UpdateTotalPrices(m_Output != null ? -m_FirstQtyLabel : m_FirstQtyLabel);
                err = m_GSM.UpdateProduct(prod);
                m_GSM.Error(err);
                prod.Project = m_LastProject;
                prod.Client = m_LastClient;
                if (m_Input != null) err += m_GSM.InsertLogbook3("Entree", prod, m_FirstQtyLabel, "", null, null, null, null);
                if (m_Output != null) err += m_GSM.InsertLogbook3("Sortie", prod, -m_FirstQtyLabel, "", null, null, null, null);
                m_GSM.Close();
                return 0;
            }
            // One unit is the default. It is kept in m_FirstQtyLabel so a later quantity label for
            // the same item subtracts it.
            m_FirstQtyLabel = 1;
            // When CConfig.Zero is positive, simple outputs that would go negative are refused. A
            // stock of 0 gives 0 - 1 = -1, so the code is logged as ignored.
            if (CConfig.Zero > 0 && (Type == ActionGSM.OutSimple || Type == ActionGSM.OutSimpleRepeat))
            {
                if (prod.Quantite - m_FirstQtyLabel < 0)
                {
                    MessageBox.Show("Stock insuffisant!");
                    Clear();
                    textBoxOutput.Focus();
                    listBox1.Items.Insert(0,  "-" + m_Output + "\t" + m_Prod.Designation + " - Ignoré, stock inssufisant");
                    return 1;
                }
            }
            // The dialog serves every case that does not save itself. Client and project are given
            // to both the product and the dialog.
            BCMovementForm af = new BCMovementForm();
            prod.Client = m_BarCodeClient;
            prod.Project = m_BarCodeProject;
            af.SetClient(m_BarCodeClient);
            af.SetProject(m_BarCodeProject);
            af.SetColors(BackColor, buttonQuit.BackColor);
            // Set to false for the cases that save directly or are unknown, so no dialog opens for
            // them.
            bool showrecorder = true;
            switch (Type)
            {
                case ActionGSM.In:
                    af.Set(prod, ActionGSM.In);
                    break;
                case ActionGSM.Out:
                    af.Set(prod, ActionGSM.Out);
                    break;
                case ActionGSM.OutSimple:
                    af.Set(prod, ActionGSM.OutSimple);
                    break;
                // Repeat mode moves one unit immediately through SaveAuto, using the project typed
                // in the combo.
                case ActionGSM.OutSimpleRepeat:
                    prod.Client = m_BarCodeClient;
                    prod.Project = comboBoxProject.Text;
                    err =  SaveAuto(prod, -1);
                    showrecorder = false;
                    break;
                case ActionGSM.InSimpleRepeat:
                    prod.Client = m_BarCodeClient;
                    prod.Project = comboBoxProject.Text;
                    // In PLACE_7 mode the typed place is stored on the product before SaveAuto,
                    // which uses it in its placement shortcut.
                    if (CConfig.CodeBarre==CConfig.BC.PLACE_7) prod.Emplacement = comboBoxPlace.Text;
                    err =  SaveAuto(prod, 1);
                    showrecorder = false;
                    break;
                case ActionGSM.InSimple:
                    af.Set(prod, ActionGSM.InSimple);
                    break;
                case ActionGSM.InSimpleCreate:
                    af.Set(prod, ActionGSM.InSimpleCreate);
                    break;
                case ActionGSM.OutSimpleCreate:
                    af.Set(prod, ActionGSM.OutSimpleCreate);
                    break;
                // Fast creation hands over to FastCreate and shows no dialog.
                case ActionGSM.InFastCreate:
                    prod.Client = m_BarCodeClient;
                    prod.Project = comboBoxProject.Text;
                    FastCreate( prod);
                    showrecorder = false;
                    break;
                default:
                    MessageBox.Show("Action non prévue : " + Type.ToString());
                    showrecorder = false;
                    break;
            }
            if (showrecorder) af.ShowDialog();
            return err;
        }
        /// <summary>
        /// Adds one unit to the counted inventory. GetInventoryQty returns -1 when there is no
        /// count yet, which is treated as 0, so successive scans give 1, 2, 3 and so on. The
        /// journal always records 1.
        /// </summary>
        private void InventorySimple( CProduct Prod)
        {
            int err = m_GSM.Open();
            decimal Saisie = 1m;
            decimal AtiQty = m_GSM.GetInventoryQty(Prod.Reference);
            if (AtiQty == -1) AtiQty = 0;
            Prod.Quantite = AtiQty + 1m;
            err = m_GSM.UpdateInventoryQuantity(Prod);
            if (err != 0) m_GSM.Error();
            else FendatraFile.SoundOK();
            err = m_GSM.InsertLogbook2("INVENT", Prod, Saisie, "");
            if (err != 0) Local.MsgBox("Ecriture dans le journal impossible : ", Local.Text(93), m_GSM.ErrorMsg);
            m_GSM.Close();
        }
        /// <summary>
        /// Asks for a counted quantity in a dialog before opening the database, then adds it to the
        /// existing count. An existing count of 4 plus an entry of 3 stores 7. Nothing is written
        /// when the dialog returns no product.
        /// </summary>
        private void InventoryMultiple( CProduct Prod)
        {
            BCMovementForm em = new BCMovementForm();
            em.SetInventory();
            em.SetSousStock("");
            em.Set(Prod, ActionGSM.In);
            em.ShowDialog();
            int err = m_GSM.Open();
            decimal Saisie = 0;
            decimal AtiQty = m_GSM.GetInventoryQty(Prod.Reference);
            if (AtiQty == -1) AtiQty = 0;
            CProduct Prod2 = em.GetProduct();
            if (Prod2 != null)
            {
                Saisie = Prod2.Quantite;
                Prod.Quantite = AtiQty + Saisie;
                err = m_GSM.UpdateInventoryQuantity(Prod);
                if (err != 0) m_GSM.Error();
                else FendatraFile.SoundOK();
                err = m_GSM.InsertLogbook2("INVENT", Prod, Saisie, "");
                if (err != 0) Local.MsgBox("Ecriture dans le journal impossible : ", Local.Text(93), m_GSM.ErrorMsg);
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Only InSimpleRepeat counts one unit at a time; every other action, including
        /// OutSimpleRepeat, asks for a quantity.
        /// </summary>
        private void BarcodeInventory( CProduct Prod, ActionGSM Simple)
        {
            if (Simple == ActionGSM.InSimpleRepeat)
                InventorySimple(Prod);
            else InventoryMultiple(Prod);
        }
        /// <summary>
        /// Inserts a minimal product whose reference is the scanned code, with placeholder text in
        /// family, sub-family and designation. It uses the connection Save already opened.
        /// </summary>
        private void NewBarCodeCreate( string Ref)
        {
            string newText = Local.Text( "Nouveau", 33);
            CProduct p = new CProduct();
            p.Reference = Ref;
            p.Famille = newText;
            
            // For the phone configuration, the IMEI typed by the user goes into Ref[0].
            if (CConfig.CUSTOM(CConfig.OEM.PHONE))
            {
                FendatraMessageForm f = new FendatraMessageForm();
                f.SetColors(BackColor, buttonClient.BackColor);
                string s = f.GetString("IMEI", "", null);
                p.Ref[0] = s;
            }

            p.SousFamille = newText;
            // When the web box is checked, the Barcode_Data address is opened with the code
            // appended.
            if (checkBoxWeb.Checked)
            {
                string uri = CConfig.Barcode_Data;
                if (uri != null) Tools.Launcher(uri + Ref.ToString(), true);
            }
            p.Designation = newText;
            // With Ref2_Ref3, "ABC_123" gives Ref[0] = ABC and Ref[1] = 123, replacing any IMEI
            // already in Ref[0].
            if (CConfig.Ref2_Ref3)
            {
                string[] barcodes = p.Reference.Split('_');
                p.Ref[0] = barcodes[0];
                if (barcodes.Length > 1) p.Ref[1] = barcodes[1];
            }
            int err = m_GSM.InsertProduct(p);
            if (err != 0) m_GSM.Error();
        }
        /// <summary>
        /// Decides what to do with an unknown code. It returns 3 after creating the reference, 2
        /// after adding the code to an existing reference, 4 to ignore it, and 1 when the supplier
        /// dialog ends with any other choice.
        /// </summary>
        private int ManageBarCode( ref string Ref)
        {
            m_BarCodeErrors++;
            FendatraMessageForm fm = new FendatraMessageForm();
            // With multiple suppliers, the user picks in a three-way dialog where 0 means create
            // and 1 means add.
            if (CConfig.MultipleSuppliers != 0)
            {
                FendatraSelectForm fs = new FendatraSelectForm();
                fs.SetText("Code-barre " + Ref + " inconnu!");
                fs.SetAllTexts(new string[] { "Créer la référence", "Ajouter à une référence", "Ignorer" });
                fs.SetColors(BackColor);
                fs.ShowDialog();
                int result = fs.GetResult();
                if (result == 0)
                {
                    NewBarCodeCreate(Ref);
                    return 3;
                }
                if (result == 1)
                {
                    NewBarCodeAdd(Ref);
                    return 2;
                }
            }
            else
            {
                // In ONU_2 mode codes are never created. The warning repeats while the user
                // answers yes and the method returns 4 once they answer no.
                if ( CConfig.CreateBarcode== CConfig.CreateBC.ONU_2)
                {
                    bool retry = true;
                    while(retry)
                    {
                        SystemSounds.Exclamation.Play();
                        string t = "Code-barre " + Ref + " inconnu.\r\nNON pour continuer";
                        if(! Local.French()) t = Local.Text(444) + " " + Ref + "\r\n" + Local.Text(445);
                        retry = Local.MyQuestion(this, t, false);
                    }
                    return 4;
                }
                SystemSounds.Exclamation.Play();
                // BC_1 and QUANEDOR_5 ask for confirmation unless the ONLINE_39 configuration is
                // active. Every other mode creates without asking.
                if (CConfig.CreateBarcode == CConfig.CreateBC.BC_1 || CConfig.CreateBarcode == CConfig.CreateBC.QUANEDOR_5)
                {
                    if (CConfig.Custom != CConfig.OEM.ONLINE_39)
                    {
                        string q = "Code-barre " + Ref + " inconnu.\r\n Voulez-vous créer la référence (NON = ignorer) ?";
                        if (!Local.French()) q = Local.Text(444) + " " + Ref + "\r\n" + Local.Text(445);

                        bool ok = false;
                        // QUANEDOR_5 uses a yes/no/cancel question, and only Yes creates.
                        if (CConfig.CreateBarcode == CConfig.CreateBC.QUANEDOR_5) ok = Local.MyQuestionCancel(this, q) == DialogResult.Yes;
                        else ok = Local.MyQuestion(this, q, false);
                        if (!ok)
                            return 4;
                    }
                }
                NewBarCodeCreate(Ref);
                return 3;
            }
            return 1;
        }        
        /// <summary>
        /// Handles serial numbers kept online. An output needs an existing serial: the lot's
        /// product is moved by -1 and the lot is then removed. An input needs a new serial and an
        /// existing reference from the family combo: a lot of quantity 1 is inserted and then moved
        /// by +1.
        /// </summary>
        private void SaveInfoOnline()
        {
            bool bout = false;
            string reference = null;
            string num = null;
            if (Tools.IsValidString(textBoxInput.Text)) 
            { 
                num = textBoxInput.Text;
                bout = false;
            }
            // The output box is read second, so it wins when both boxes are filled.
            if (Tools.IsValidString(textBoxOutput.Text))
            {
                num = textBoxOutput.Text;
                bout = true;
            }
            if (num == null)
            {
                MessageBox.Show("Saisisez un No de série");
                return;
            }
            int err = m_GSM.Open();
            // An open error is reported but the method carries on.
            if (err != 0) m_GSM.Error();
            CLot atilot = m_GSM.GetUniqueLotByName(num);
            if (bout)
            {
                if (atilot !=null)
                {
                    reference = atilot.Reference;
                    CProduct prodOut = m_GSM.GetProductByReference(reference);
                    if (CConfig.Custom != CConfig.OEM.ONLINE_39)
                        err = m_GSM.OperationLot(prodOut, -1, atilot.Nom);
                    else err =m_GSM.OperationOnline(prodOut, -1, "", num);
                    if (err == 0) err = m_GSM.RemoveLot(atilot);
                }
                else MessageBox.Show("Numéro de série inconnu!");
            }
            else
            {
                if (atilot != null)
                {
                    MessageBox.Show("Numéro de série existant!");
                    m_GSM.Close();
                    return;
                }
                reference = comboBoxFamily.Text;
                if (!Tools.IsValidString(reference))
                {
                    MessageBox.Show("Entrez la référence");
                    m_GSM.Close();
                    comboBoxFamily.Focus();
                    return;
                }
                CProduct prod = m_GSM.GetProductByReference(reference);
                if (prod == null) MessageBox.Show("Cette référence n'existe pas");
                else
                {
                    atilot = new CLot();
                    atilot.Reference = reference;
                    atilot.Nom = num;
                    atilot.Qty = 1;
                    err = m_GSM.InsertLot(atilot);
                    if (err != 0) m_GSM.Error();
                    else
                    {
                        if (CConfig.Custom != CConfig.OEM.ONLINE_39)
                            err = m_GSM.Operation(prod, +1);
                        else err = m_GSM.OperationOnline(prod, +1, "", num);
                    }
                }
            }
            m_GSM.Close();

            // The list shows a line only when the whole operation succeeded and a lot is known.
            // Both boxes are cleared in every case that reaches here.
            if (err != 0) m_GSM.Error();
            else
            {
                if (atilot != null)
                {
                    if (bout) listBox1.Items.Insert(0, "-" + atilot.Reference + " " + atilot.Nom);
                    else listBox1.Items.Insert(0,  "+" + atilot.Reference + " " + atilot.Nom);
                }
            }
            textBoxInput.Text = "";
            textBoxOutput.Text = "";
        }
        /// <summary>
        /// Picks one unit for the scanned reference. It takes the first t_places row with a
        /// positive quantity, in the order ExecuteReader returns them, and writes a t_picking line
        /// with that row's emplacement. No stock quantity is changed here.
        /// </summary>
        private void SaveSunglass()
        {
            string bout = textBoxOutput.Text;
            m_GSM.Open();
            CProduct prodOut = m_GSM.GetProductByReference(bout);
            if (prodOut == null)
            {
                MessageBox.Show("Le produit n'existe pas dans la base de données");
                m_GSM.Close();
                return;
            }
            // Single quotes are doubled, so a quote inside a reference stays inside the SQL string
            // literal.
            string sel = "SELECT ID FROM t_places WHERE Reference = '" + bout.Replace("'", "''") + "'";
            System.Collections.Generic.List<object> l = m_GSM.ExecuteReader(sel);
            if ( l.Count == 0)
            {
                MessageBox.Show("Pas de stock pour ce produit");
                m_GSM.Close();
                return;
            }
            string id = "";
            foreach( var i in l)
            {
                string sel2 = "SELECT quantite FROM t_places WHERE ID = " + (i != null ? i.ToString() : null);
                object ob = m_GSM.GetValue(sel2);
                decimal qty;
                qty = Tools.ConvToDecimal3(ob);
                if (qty > 0)
                {
                    id = i.ToString();
                    // The search stops at the first row holding stock.
                    break;
                }
            }
            if (id == "")
            {
                MessageBox.Show("Pas de stock pour ce produit");
                m_GSM.Close();
                return;
            }
            string sel3 = "SELECT emplacement FROM t_places WHERE ID = " + id;
            object ob3 = m_GSM.GetValue(sel3);
            string place = ob3 != null ? ob3.ToString() : null;
            string ins = "INSERT INTO t_picking (Barcode, Designation, Emplacement, Quantite) VALUES ('" +
                (prodOut.Reference ?? "").Replace("'", "''") + "','" + (prodOut.Designation ?? "").Replace("'", "''") + "','" + (place ?? "").Replace("'", "''") + "', 1)";
            string s = "-" + prodOut.Reference ;
            // This line is appended at the bottom, while the other paths insert at the top.
            listBox1.Items.Add(s);
            textBoxOutput.Text = "";
            m_GSM.NonQuery(ins);
            m_GSM.Close();
        }
        /// <summary>Sauver</summary>
        public override void Save()
        {
        switch(ChangeField())
            {
            case 'O': break;
            case 'I': break;
            case 'C': break;
            default:
                // The configuration-specific paths are checked first, and each one replaces the
                // normal movement.
                if (CConfig.CUSTOM(CConfig.OEM.SUNGLASS_118))
                {
                    SaveSunglass();
                    break;
                }
                // Numero de serie online
                if( CConfig.NumeroSerie == 3)
                {
                    SaveInfoOnline();
                    break;
                }
                // Both texts are reset so values from the previous scan cannot leak in. An empty
                // form closes the window.
                m_Input = null;
                m_Output = null;
                if (Tools.IsValidString(textBoxInput.Text)) m_Input = textBoxInput.Text;
                if (Tools.IsValidString(textBoxOutput.Text)) m_Output = textBoxOutput.Text;
                if (m_Input == null && m_Output == null)
                {
                    Close();
                    return;
                }
                if (CConfig.SousStock != 0)
                {
                    if (!Tools.IsValidString(comboBoxSousStock.Text))
                    {
                        MessageBox.Show("Choisissez un sous stock");
                        break;
                    }
                }
                // A client is required for outputs, or for inputs when EntreeClient is set. In
                // rental mode with unique products an input does not need one.
                if (CConfig.Client && !CConfig.EntreeClientBacodeValritix && CConfig.Custom != CConfig.OEM.Talvivik)
                {
                    if (Tools.IsValidString(textBoxOutput.Text) || CConfig.EntreeClient)
                    {
                        if (!CConfig.RentalUniqueProducts || m_Input == null)
                        {
                            if (!Tools.IsValidString(comboBoxClient.Text))
                            {
                                MessageBox.Show(Local.Text("Choisissez un ", 355) + " " + labelClient.Text);
                                break;
                            }
                        }
                    }
                }
                m_LastClient = comboBoxClient.Text;
                m_LastProject = comboBoxProject.Text;

                // A project is required for outputs, when EntreeAffaire is set, or for OEM 94. For
                // OEM 94 the message uses the configured page label.
                if (CConfig.Affaire && CConfig.Custom != CConfig.OEM.SYLARO_29)
                {
                    if (m_Output != null || CConfig.EntreeAffaire || CConfig.CUSTOM(CConfig.OEM.EPSM_PROJECT_TO_PLACE_94))
                    {
                        if (!Tools.IsValidString(m_LastProject))
                        {
                            if (CConfig.CUSTOM(CConfig.OEM.EPSM_PROJECT_TO_PLACE_94))
                            {
                                string label = CConfig.GetValue("AFFAIRES", "PAGE", "Affaire");
                                MessageBox.Show("Choisissez " + label);
                            }
                            else Local.MsgBox("Choisissez une affaire", 354);
                            comboBoxProject.Focus();
                            break;
                        }
                    }
                }
                // With Placements_Always, the place must be filled in. The message uses the
                // column's configured name when there is one.
                if (CConfig.Placements_Always && !Tools.IsValidString(comboBoxPlace.Text))
                {
                    string s = CConfig.GetColumnName("PRODUITS", "Emplacement");
                    if (!Tools.IsValidString(s)) s = Local.Text("emplacement", " place");
                    Local.MsgBox("Choisissez un ", "Select a ", s);
                    break;
                }
                m_Quantity = IsQuantityLabel(m_Input) || IsQuantityLabel(m_Output);
                int err = 0;
                
                // Splits a badge into code and validity on underscore, then degree sign, then
                // hyphen, and each split reassigns both parts. "A7_S1" gives code A7 and validity
                // S1, and a slash in the validity becomes §. A mismatch with m_YearValidity stops
                // the save. A code already present in the list clears the input and returns
                // without any movement.
                if( CConfig.CUSTOM(CConfig.OEM.STAND_TIR_123))
                {
                    string YearValidity = "";
                    m_LicenceCode = m_Input;
                    if (m_LicenceCode.Contains("_"))
                    {
                        string [] parse = m_LicenceCode.Split('_');
                        m_LicenceCode = parse[0];
                        YearValidity = parse[1];
                    }
                    if (m_LicenceCode.Contains("°"))
                    {
                        string[] parse = m_LicenceCode.Split('°');
                        m_LicenceCode = parse[0];
                        YearValidity = parse[1];
                    }
                    if (m_LicenceCode.Contains("-"))
                    {
                        string[] parse = m_LicenceCode.Split('-');
                        m_LicenceCode = parse[0];
                        YearValidity = parse[1];
                    }
                    if (YearValidity.Contains("/"))
                        YearValidity = YearValidity.Replace("/", "§");
                    if(YearValidity != m_YearValidity)
                    {
                        MessageBox.Show("Le badge n'est pas valide cette saison");
                        break;
                    }
                    m_Input = m_LicenceCode;
                    // The timer is created once and restarted for each badge, so focus returns to
                    // the input box four seconds later.
                    if (timerSDT == null)
                    {
                        timerSDT = new System.Windows.Forms.Timer();
                        timerSDT.Interval = 4000;
                        timerSDT.Tick += new EventHandler(TimerTick);
                    }
                    timerSDT.Start();
                    foreach (String item in listBox1.Items)
                    {
                        if (item.Contains(m_LicenceCode))
                        {
                            textBoxInput.Text = "";
                            return;
                        }
                    }
                }
                if (!m_Quantity)
                {
                    m_Repeat = checkBoxRepeat.Checked;
                    if (CConfig.CodeBarre== CConfig.BC.DRADAVIO_5  )
                    {
                        m_Input = F2D_Filter(m_Input);
                        m_Output = F2D_Filter(m_Output);
                    }
                    string prod = null;
                    // Output is tested second, so it decides the action when both boxes are
                    // filled.
                    if (m_Input != null)
                    {
                        m_NumAction = ActionGSM.InSimple;
                        prod = m_Input;
                        if (m_Repeat) m_NumAction = ActionGSM.InSimpleRepeat;
                    }
                    if (m_Output != null)
                    {
                        m_NumAction = ActionGSM.OutSimple;
                        prod = m_Output;
                        if (m_Repeat) m_NumAction = ActionGSM.OutSimpleRepeat;
                    }
                    m_BarCodeSousStock = GetSousStock();
                    m_BarCodeClient = GetClient();
                    m_BarCodeProject = GetProject();
                    // This branch runs only if the action is still None.
                    if (m_NumAction == ActionGSM.None)
                    {
                        Close();
                        break;
                    }
                    err = m_GSM.Open();
                    m_GSM.Error( err);
                    // The lookup tries, in order, MyGetProduct, then Ref2 when Ref1_Ref2 is set,
                    // then Ref2345 when Ref12345 is set.
                    m_Prod = MyGetProduct(prod);
                    if(m_Prod==null && CConfig.Ref1_Ref2) m_Prod = m_GSM.GetProductByRef2(prod);
                    // mantis #0000078: Proposer une alternative à la méthode par Ref1+Ref2
                    if (m_Prod == null && CConfig.Ref12345) m_Prod = m_GSM.GetProductByRef2345(prod);
                    if (m_Prod == null)
                    {
                        FendatraFile.SoundBad();
                        int r = ManageBarCode(ref prod);
                        if (r == -1)
                        {
                            m_GSM.Close();
                            break;
                        }
                        // A freshly created reference switches to the Create actions, so the
                        // movement dialog opens for the new product.
                        if (r == 3)
                        {
                            if (m_Input != null) m_NumAction = ActionGSM.InSimpleCreate;
                            if (m_Output != null) m_NumAction = ActionGSM.OutSimpleCreate;
                        }
                        // After a create or add, the product is read again by reference. Result 4
                        // leaves it null, so only Clear runs, and result 2 falls back to a Ref2
                        // lookup.
                        if(r != 4)
                            m_Prod  = m_GSM.GetProductByReference(prod);
                        else m_Prod = null;
                        if (m_Prod == null && r == 2) m_Prod = m_GSM.GetProductByRef2(prod);
                    }
                    m_GSM.Close();
                }
                if (m_Prod != null)
                {
                    FendatraFile.SoundOK();
                    if (m_Inventory) BarcodeInventory(m_Prod, m_NumAction);
                    else
                    {
                        // A failed movement returns before Clear, so the scanned text stays in the
                        // box.
                        err = BarCodeAction2(m_NumAction, m_Prod);
                        if (err != 0) return;
                        // When the maintenance box is checked, a second automatic output of one
                        // unit is recorded under client MAINTENANCE.
                        if (checkBoxMaintenance.Visible && checkBoxMaintenance.Checked)
                        {
                            m_BarCodeClient = "MAINTENANCE";
                            m_NumAction = ActionGSM.OutSimpleRepeat;
                            BarCodeAction2(m_NumAction, m_Prod);
                        }
                    }
                    // Ajouter au journal
                    if (listBox1.Visible)
                    {
                        if (m_Input != null) 
                            listBox1.Items.Insert(0, "+" + m_Input + "\t" + m_Prod.Designation);
                        if (m_Output != null) 
                             listBox1.Items.Insert(0,  "-" + m_Output + "\t" + m_Prod.Designation);
                        labelCount.Text = listBox1.Items.Count.ToString();
                    }
                    // Mise à jour de l'emplacement avec 94=Projet
                    if (CConfig.CUSTOM(CConfig.OEM.EPSM_PROJECT_TO_PLACE_94) ) 
                        m_GSM.NonQuery("UPDATE t_produits SET emplacement = '" + (m_Prod.Project ?? "").Replace("'", "''") + "' WHERE id = " + m_Prod.Id.ToString());
                }
                Clear();
                break;
            }
        }
        /// <summary>
        /// Invoke runs the focus change on the thread that owns the text box. Stopping the timer
        /// makes each Start fire exactly once.
        /// </summary>
        public void TimerTick(Object sender, EventArgs e)
        {
            textBoxInput.Invoke(new Action(() => { textBoxInput.Focus(); }));
            timerSDT.Stop();
        }
        /// <summary>Bouton ENTREE</summary>
        public override void InputKeyPressed()
        {
            // When the quantity box is visible, the key only moves focus there and Save runs
            // later; the two flags record the chosen direction.
            checkInput = true;
            checkOutput = false;
            if (textBoxQty.Visible)
            {
                textBoxQty.Focus();
                return;
            }
            Save();
        }
        /// <summary>Bouton SORTIE</summary>
        public override void OutputKeyPressed()
        {
            // Mirrors InputKeyPressed with the direction reversed.
            checkOutput = true;
            checkInput = false;
            if (textBoxQty.Visible)
            {
                textBoxQty.Focus();
                return;
            }
            Save();
        }
        /// <summary>
        /// Also stores the text as the last sub-stock, and BarCodeForm_Load falls back to that
        /// value.
        /// </summary>
        public string GetSousStock()
        {
            m_LastSousStock = comboBoxSousStock.Text;
            return comboBoxSousStock.Text;
        }
        /// <summary>
        /// Stacks the labels at X = 20 and their controls at X = 140. Each NextControl call returns
        /// the y for the next row. The form is then sized to the buttonQuit position plus 200 wide
        /// and the final y plus 50 high, with the list height added when the list is visible.
        /// </summary>
        protected void AlignControls()
        {
            X = 20;
            int y = LineHeight;
            y = NextControl(labelFamily, y);
            y = NextControl(labelClient, y);
            y = NextControl(labelProject, y);
            y = NextControl(labelSousStock, y);
            y = NextControl(labelPlace, y);
            y = NextControl(labelInput, y);
            y = NextControl(labelOutput, y);
            y = NextControl(labelQty, y);

            y = LineHeight;
            X = 140;

            y = NextControl(comboBoxFamily, y);
            y = NextControl(comboBoxClient, y);
            buttonClient.Location = new Point(comboBoxClient.Location.X + comboBoxClient.Width + 10, comboBoxClient.Location.Y);
            y = NextControl(comboBoxProject, y);
            y = NextControl(comboBoxSousStock, y);
            y = NextControl(comboBoxPlace, y);
            y = NextControl(textBoxInput, y);
            y = NextControl(textBoxOutput, y);
            y = NextControl(textBoxQty, y);
            y = NextControl(listBox1, y);
            if (listBox1.Visible) y += listBox1.Height;
            
            int w = buttonQuit.Location.X + 200;
            int h = y + 50;
            MinimumSize = new Size(w,h);
            Width = w;
            Height = h;
        }
        /// <summary>
        /// Repeat mode starts on. The sub-stock combo is filled with the configured names, and the
        /// text is restored from the last value or from SousStock.txt.
        /// </summary>
        protected void BarCodeForm_Load( System.Object sender, System.EventArgs e)
        {
            checkBoxRepeat.Checked = true;
            m_Repeat = true;
            if (CConfig.SousStock != 0)
            {
                for (int i = 0; i < CConfig.SousStock; i++)
                     comboBoxSousStock.Items.Add(CConfig.SousStockNames[i]);
                if (!Tools.IsValidString2(m_LastSousStock)) m_LastSousStock = Persistant2.Get("SousStock.txt");
                // SUBSTOCKS.txt holds machine names separated by semicolons, and a name's position
                // selects the sub-stock index. With "PC1;PC2", machine PC2 gets index 1, and
                // positions beyond the item count are ignored.
                if (File.Exists("SUBSTOCKS.txt"))
                {
                    string machinename = Environment.MachineName;
                    string s = FendatraFile.FileToString("SUBSTOCKS.txt");
                    string[] a = s.Split(';');
                    int num = 0;
                    foreach (string machine in a)
                    {
                        if (machine == machinename)
                        {
                            if (comboBoxSousStock.Items.Count > num)
                                comboBoxSousStock.SelectedIndex = num;
                        }
                        num++;
                    }
                }
                else comboBoxSousStock.Text = m_LastSousStock;
            }
            // Texts are set before alignment, so the layout is computed from the final labels.
            SetLocalTexts();
            AlignControls();

            if (File.Exists("WebDataBase.txt")) checkBoxWeb.Visible = true;
            if (CConfig.CUSTOM(CConfig.OEM.HR)) m_Print = true;
            if (CConfig.CUSTOM(CConfig.OEM.OBLAZA_76)) 
            {
                comboBoxClient.Text = CConfig.LoginUser;
                comboBoxClient.Enabled = false;
            }
            string s2 = CConfig.GetColumnName("PRODUITS", "Emplacement");
            if (Tools.IsValidString(s2)) labelPlace.Text = s2;
            if (CConfig.CUSTOM(CConfig.OEM.SUNGLASS_118))
            {
                checkBoxRepeat.Visible = false;
                buttonClose.Visible = false;
            }
            // The badge configuration hides the output and refuses to open without a configured
            // season.
            if (CConfig.CUSTOM(CConfig.OEM.STAND_TIR_123))
            {
                textBoxOutput.Visible = false;
                labelOutput.Visible = false;
                if( CConfig.GetValue("VALIDITY", "YEAR", "") == "")
                {
                    MessageBox.Show("Il manque un paramètre pour la date de la saison");
                    Close();
                    return;
                }
                else m_YearValidity = CConfig.GetValue("VALIDITY", "YEAR", "");                
            }
        }
        /// <summary>
        /// Appends the body of one string message from mq. A timeout or any other failure appends a
        /// placeholder text instead.
        /// </summary>
        private void ButtonRFID2()
        {
            string s2;
            try
            {
                System.Messaging.Message received = mq.Receive(new TimeSpan(0, 0, 3));
                received.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
                s2 = received.Body.ToString();
            }
            catch
            {
                s2 = "No CodeBar Scanned";
            }
            textBoxInput.Text += s2.ToString();
        }
        /// <summary>Boutton RFID</summary>
        public override void ButtonRFID()
        {
            // Appends rather than replaces, so several reads build up in the box.
            textBoxInput.Text += CBarCodeRFID.GetText();
        }
        /// <summary>Camera en sortie</summary>
        public override void CameraOutput()
        {
            m_CameraOutput = true;
            m_CameraInput = false;
            OpenCamera();
        }
        /// <summary>Camera en entree</summary>
        public override void CameraInput()
        {
            m_CameraInput = true;
            m_CameraOutput = false;
            OpenCamera();
        }
        /// <summary>Démarrer la capture d'un autre programme</summary>
        public void OpenCamera()
        {
            timer1.Start();
            if( m_Step == "start")
            {
                m_Step = "wait";
                return;
            }
            m_Step = "start";
        }
        /// <summary>
        /// The start step launches CameraScan.exe, wait polls for camera.txt for up to 1000 ticks,
        /// and exist reads the file's first line and stops the timer. After a read the step stays
        /// at exist until OpenCamera sets start again.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            switch (m_Step) 
            {
                case "stop":
                    m_Timeout = 0;
                    m_Delay = 0;
                    break;

                case "start":
                    m_Timeout = 0;
                    m_Delay = 0;
                    // Deleting the old file keeps a previous result from being taken as the new
                    // scan.
                    if (File.Exists("camera.txt")) File.Delete("camera.txt");
                    Tools.Launcher("CameraScan.exe",true);
                    m_Step = "wait";
                    break;
                case "wait":
                    m_Timeout++;
                    // The timeout check runs before the file check, so a file that appears on the
                    // 1000th tick still wins.
                    if( m_Timeout == 1000)
                    {
                        m_Step = "timeout";
                    }
                    if (File.Exists("camera.txt"))
                    {
                        m_Step = "exist";
                    }
                    break;
                case "exist":
                    // The extra ticks give the scanner time to finish writing the file before it
                    // is read.
                    if (m_Delay++ > 5)
                    {
                        StreamReader read = new StreamReader("camera.txt");
                        string s = read.ReadLine();
                        read.Close();
                        // Only the box for the chosen direction receives the code, and the
                        // quantity is set to 1.
                        if (m_CameraInput)
                        {
                            textBoxInput.Text = s;
                            textBoxQty.Text = "1";
                        }
                        if (m_CameraOutput)
                        {
                            textBoxOutput.Text = s;
                            textBoxQty.Text = "1";
                        }
                        timer1.Stop();
                    }
                    break;
                case "timeout":
                    MessageBox.Show("Le temps de scan est dépassé");
                    m_Step = "stop";
                    timer1.Stop();
                    break;

            }
        }
        /// <summary>
        /// Also disposes timerSDT, which is created outside the component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && timerSDT != null)
            {
                timerSDT.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets control sizes and DPI scaling. It also connects timer1's Tick to the camera state
        /// machine and Load to BarCodeForm_Load; without that Load hookup, none of the
        /// configuration in BarCodeForm_Load would run.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // comboBoxCustom2
            // 
            this.comboBoxCustom2.Size = new System.Drawing.Size(335, 29);
            // 
            // comboBoxCustom1
            // 
            this.comboBoxCustom1.Size = new System.Drawing.Size(335, 29);
            // 
            // comboBoxPlace
            // 
            this.comboBoxPlace.Size = new System.Drawing.Size(335, 29);
            // 
            // comboBoxFamily
            // 
            this.comboBoxFamily.Size = new System.Drawing.Size(335, 29);
            // 
            // listBox1
            // 
            this.listBox1.ItemHeight = 21;
            this.listBox1.Location = new System.Drawing.Point(224, 310);
            this.listBox1.Size = new System.Drawing.Size(477, 214);
            // 
            // comboBoxSousStock
            // 
            this.comboBoxSousStock.Size = new System.Drawing.Size(335, 29);
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.Size = new System.Drawing.Size(335, 29);
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.Size = new System.Drawing.Size(335, 29);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // F_BarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(148, 253);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(2000, 1000);
            this.Name = "F_BarCode";
            this.Text = "Saisie code-barres";
            this.Load += new System.EventHandler(this.BarCodeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
