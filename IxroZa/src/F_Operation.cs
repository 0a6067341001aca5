/*
 * Edits one manufacturing order: Load either fills the controls from an existing record or
 * prepares a new one, FormToData turns the controls into a COperation, and SaveOperation inserts
 * or updates it. Configuration switches (Composition == 5, the Calverel_4 lot type,
 * OperationPartial, CompoCustomizable and the Custom value) change which fields show, how saving
 * and printing go, and what Execute does. Execute moves a non-Calverel order from ENCOURS to LANCE
 * by creating its composition, or from LANCE to SOLDE by moving the finished product. Delete
 * removes the record and can return components to stock. Set must be called before Load runs,
 * because Load reads m_OperationID and m_PrintOnly. Each group of database calls on the shared
 * m_GSM sits between Open and Close.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using static TelneRo.Local;
using static TelneRo.Tools;
using static TelneRo.CConfig;

namespace IxroZa
{
    public partial class F_Operation : F_Mother
    {
        /// <summary>
        /// Main database interface. The constructor gives it the default connection, and each
        /// method opens and closes it around its own calls.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Its connection string is set only at the end of Load, so it must not be used before the
        /// form has loaded.
        /// </summary>
        LibGSM m_GSM_CP = new LibGSM(); //the connexion to compo db.
                                        //this interface is a "cgsm" to support compo in another db=another software
        private const string FILE_OPERATIONS = @".\operations.txt";

        /// <summary>
        /// Zero means a new order. It selects insert or update in SaveOperation, the quantity rules
        /// in FormToData and the branch taken in Load.
        /// </summary>
        public int m_OperationID = 0;
        /// <summary>
        /// Read only by the delete handler, which deletes by this number when Composition == 5.
        /// </summary>
        public int m_Numero = 0;

        /// <summary>
        /// Set by the caller. When Composition == 5 it replaces the reference shown for an existing
        /// order and pre-fills the lot box for a new one. An empty string means no override.
        /// </summary>
        public string m_Reference = "";
        /// <summary>
        /// When true, Load prints the order and then closes the form.
        /// </summary>
        private bool m_PrintOnly = false;
        /// <summary>
        /// The order as last loaded or saved. Execute and Delete read its status rather than the
        /// status box, so status edits only count once they are saved.
        /// </summary>
        COperation m_Op = new COperation();
        /// <summary>
        /// Connection string for m_GSM_CP, read from the Compositions/Connexion setting, or copied
        /// from m_GSM when that setting is absent.
        /// </summary>
        string m_ConnexionCP = null;

        /// <summary>
        /// Sets up the controls and the main connection. The quantity starts at "1", so a new order
        /// with no edit saves a quantity of 1.
        /// </summary>
        public F_Operation()
        {
            InitializeComponent();
            m_GSM.SetDefaultConnection();

            // In the case where the composition is custom
            textBoxQty.Text = "1";
        }

        /// <summary>
        /// Stores the identity and the print-only flag. In print-only mode Execute, Delete and Save
        /// are hidden, although Load shows Save again when Composition == 5.
        /// </summary>
        public void Set(int Id, int Numero, bool PrintOnly, bool Launch)
        {
            m_OperationID = Id;
            m_Numero = Numero;
            m_PrintOnly = PrintOnly;

            buttonExecute.Visible = (PrintOnly == false);
            buttonDelete.Visible = (PrintOnly == false);
            buttonSave.Visible = (PrintOnly == false);
        }

        /// <summary>
        /// Sets only the id. The number and the print-only flag keep their current values.
        /// </summary>
        public void Set(int id)
        {
            m_OperationID = id;
        }

        /// <summary>
        /// Returns null after a message when the number or a quantity will not convert, and every
        /// caller stops on null. When Composition == 5 it first checks that the product exists and
        /// offers the creation dialog if it does not; the order is still built after that dialog
        /// closes.
        /// </summary>
        internal COperation FormToData()
        {
            COperation Op = new COperation();

            if (CConfig.Composition == 5) //lot check
            {
                string lot = comboBoxLot.Text;
                CProduct prod= new CProduct();
                int err = 0;
                // With no lot typed, the reference box is looked up by its Ref2 field. Otherwise
                // the lot text is looked up as a product reference.
                if (lot == null || lot == "")
                {
                    string refe = comboBoxReference.Text;
                    err=m_GSM.Open();
                    prod = m_GSM.GetProductByRef2(refe);
                    m_GSM.Close();
                }
                else
                {
                    err=m_GSM.Open();
                    prod = m_GSM.GetProductByReference(lot);
                    m_GSM.Close();
                }
                // err holds only the result of Open, not of the lookup.
                if (err != 0)
                    m_GSM.Error();

                // A null product opens the creation dialog. Whatever happens there, building the
                // order carries on below.
                if (prod==null)
                {
                    MessageBox.Show("Lot inconnu, validez pour le créer automatiquement.");
                    AddMyRef();
                }
            }

            Op.reference = comboBoxReference.Text;
            Op.creation = dateTimePickerCreation.Value;
            Op.lancement = dateTimePickerLancement.Value;
            Op.livraison = dateTimePickerLivraison.Value;
            Op.cloture = dateTimePickerCloture.Value;
            Op.statut = comboBoxStatus.Text;
            // Single quotes become spaces, so "l'atelier" is stored as "l atelier".
            Op.comment = textBoxComment.Text.Replace("'", " ");
            // In Calverel lot mode the lot text, not the reference box, becomes the stored
            // reference.
            if (CConfig.Composition == 5 && CConfig.Lot==CConfig.TypLot.Calverel_4)
                Op.reference = comboBoxLot.Text; //for lot only
            try
            {
                Op.numero = ConvToInt(textBoxOperationNum.Text);
                Op.quantite = ConvToDecimal3(textBoxQty.Text);

                // New order: nothing is finished yet and the total equals the entered quantity, so
                // a quantity of 10 gives total 10 and finished 0.
                if (m_OperationID == 0)
                {
                    Op.quantiteTermine = 0;
                    Op.quantiteTotale = Op.quantite;
                }
                else
                { // if existing operation
                    Op.quantiteTermine = ConvToDecimal3(textBoxFinishedQty.Text);
                    // While ENCOURS the quantity can still be edited, so the total follows it.
                    // Otherwise the total comes from the initial-quantity box, which DataToForm
                    // fills only when OperationPartial is on.
                    if (Op.statut == COperation.ENCOURS) // if edit an operation
                        Op.quantiteTotale = Op.quantite;
                    else
                        Op.quantiteTotale = ConvToDecimal(textBoxInitialQty.Text);
                }
            }
            catch
            {
                // Reached on any exception from the conversions above.
                MessageBox.Show("Numéro ou quantité incorrecte");
                return null;
            }

            return Op;
        }

        // if edit a MO, launch its manufacturing process and print MO listing
        public void SaveOperation(bool launch=false,bool sold=false, COperation Op=null)
        {
            // Calverel lot mode hands the whole save to the helper and ignores all three
            // parameters.
            if (CConfig.Composition == 5 && CConfig.Lot == CConfig.TypLot.Calverel_4)
            {
                SaveCalverel();
                return;
            }
            else
            {
                // A caller-supplied order skips reading the form.
                if (Op == null)
                    Op = FormToData();
                if (Op == null)
                    return;
                // The flags override the status from the form. If both are true, SOLDE wins
                // because it is assigned last.
                if (launch)
                    Op.statut = COperation.LANCE;
                if (sold)
                    Op.statut = COperation.SOLDE;

                // ret is overwritten by the insert or update below, so an Open failure is not
                // reported by itself.
                int ret = m_GSM.Open();

                // test validity of reference = is it a composition
                if (!m_GSM.IsCompo(Op.reference))
                {
                    // A reference that IsCompo rejects stops the save. The connection is closed
                    // first, so nothing is written.
                    MsgBox("Veuillez selectionner une référence de composition valide", "Please, select a valid assembly reference");
                    m_GSM.Close();
                    return;
                }

                // Id 0 inserts. Otherwise the stored id is put on the order so the update targets
                // the loaded record.
                if (m_OperationID == 0)
                {
                    ret = m_GSM.InsertOperation(Op); // record the creation
                }
                else
                {
                    Op.id = m_OperationID;
                    ret = m_GSM.UpdateOperation(Op);
                }
                // Reports the insert or update result, then releases the connection.
                m_GSM.Error(ret);
                m_GSM.Close();
                // Keeps the order just written, so Execute and Delete see its new status.
                m_Op = Op;
            }
        }

        //save the operation and also create a new lot with the calverel rules
        private void SaveCalverel()
        {
            // The helper receives this form and the main connection and does the Calverel save.
            Specifique_Calverel.SaveOperation(this, m_GSM);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The form closes after SaveOperation returns, including on its early returns.
            SaveOperation();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Copies an order into the controls. ShowClosingDate runs after the status is set, so the
        /// closing-date row matches that status. The partial quantities are filled only when
        /// OperationPartial is on.
        /// </summary>
        public void DataToForm(COperation Op)
        {
            textBoxOperationNum.Text = Op.numero.ToString();
            comboBoxReference.Text = Op.reference;
            textBoxQty.Text = Op.quantite.ToString(); ;
            dateTimePickerCreation.Value = Op.creation;
            dateTimePickerLancement.Value = Op.lancement;
            dateTimePickerLivraison.Value = Op.livraison;
            dateTimePickerCloture.Value = Op.cloture;
            comboBoxStatus.Text = Op.statut;
            textBoxComment.Text = Op.comment;

            ShowClosingDate();

            // With Composition == 5, a non-empty m_Reference replaces the reference loaded from
            // the record.
            if (CConfig.Composition == 5)
                if (m_Reference != "")
                    comboBoxReference.Text = m_Reference;

            if (CConfig.OperationPartial)
            {
                textBoxInitialQty.Text= Op.quantiteTotale.ToString();
                textBoxFinishedQty.Text = Op.quantiteTermine.ToString();
            }
        }

        /// <summary>
        /// Stacks the visible rows from the order-number row downward, one step per row, so hidden
        /// rows leave no gaps. It adds 20 px before the quantity group and before the dates, and 50
        /// px after the closing date. The buttons are then stacked upward from the bottom of the
        /// comment box, and the form height is fitted to them.
        /// </summary>
        void ResizeMe()
        {
            // Row step: with the designer's 26 px text box the step is 31, so the reference label
            // goes from y 19 to y 50.
            int deltaplus = textBoxOperationNum.Height + 5;
            int delta = deltaplus;
            int xlabel = labelOperationNum.Location.X;
            int xtext = textBoxOperationNum.Location.X;
            int y = labelOperationNum.Location.Y;
            int y2 = textBoxOperationNum.Location.Y;
            y = y + deltaplus;
            y2 = y2 + delta;
            labelReference.Location = new System.Drawing.Point(xlabel, y);
            comboBoxReference.Location = new System.Drawing.Point(xtext, y2);
            y = y + deltaplus;
            y2 = y2 + delta;

            // The lot row takes a slot only while it is visible.
            if (labelNumberLot.Visible)
            {
                labelNumberLot.Location = new System.Drawing.Point(xlabel, y);
                comboBoxLot.Location = new System.Drawing.Point(xtext, y2);
                y = y + deltaplus;
                y2 = y2 + delta;
            }

            labelStatus.Location = new System.Drawing.Point(xlabel, y);
            comboBoxStatus.Location = new System.Drawing.Point(xtext, y2);
            y = y + deltaplus;
            y2 = y2 + delta;
            // Blank 20 px between the status row and the quantity group.
            y = y + 20;
            y2 = y2 + 20;
            labelQty.Location = new System.Drawing.Point(xlabel, y);
            textBoxQty.Location = new System.Drawing.Point(xtext, y2);
            y = y + deltaplus;
            y2 = y2 + delta;

            if (labelInitialQty.Visible)
            {
                labelInitialQty.Location = new System.Drawing.Point(xlabel, y);
                textBoxInitialQty.Location = new System.Drawing.Point(xtext, y2);
                y = y + deltaplus;
                y2 = y2 + delta;
            }

            if (labelFinishedQty.Visible)
            {
                labelFinishedQty.Location = new System.Drawing.Point(xlabel, y);
                textBoxFinishedQty.Location = new System.Drawing.Point(xtext, y2);
                y = y + deltaplus;
                y2 = y2 + delta;
            }

            y = y + 20;
            y2 = y2 + 20;
            labelDateCreate.Location = new System.Drawing.Point(xlabel, y);
            dateTimePickerCreation.Location = new System.Drawing.Point(xtext, y2);
            y = y + deltaplus;
            y2 = y2 + delta;
            labelDateStart.Location = new System.Drawing.Point(xlabel, y);
            dateTimePickerLancement.Location = new System.Drawing.Point(xtext, y2);
            y = y + deltaplus;
            y2 = y2 + delta;
            labelDateDelivery.Location = new System.Drawing.Point(xlabel, y);
            dateTimePickerLivraison.Location = new System.Drawing.Point(xtext, y2);
            y = y + deltaplus;
            y2 = y2 + delta;
            labelDateEnd.Location = new System.Drawing.Point(xlabel, y);
            dateTimePickerCloture.Location = new System.Drawing.Point(xtext, y2);
            // The 50 px gap is added even when the closing-date row is hidden.
            y = y + 50;
            y2 = y2 + 50;
            labelComment.Location = new System.Drawing.Point(xlabel, y);
            textBoxComment.Location = new System.Drawing.Point(xtext, y2);

            // Vertical spacing of the buttons: a 53 px button gives a 63 px step.
            int ofsx = buttonExecute.Height + 10;
            // Lines up the bottom of Execute with the bottom of the comment box. The column sits
            // 90 px right of that box, and Save, Cancel, Delete and Print go upward from there.
            int fy2 = textBoxComment.Location.Y + textBoxComment.Height - buttonExecute.Height;
            int fx2 = textBoxComment.Location.X + textBoxComment.Width + 90;

            buttonExecute.Location = new System.Drawing.Point(fx2, fy2);
            fy2 = fy2 - ofsx;
            buttonSave.Location = new System.Drawing.Point(fx2, fy2);
            fy2 = fy2 - ofsx;
            buttonCancel.Location = new System.Drawing.Point(fx2, fy2);
            fy2 = fy2 - ofsx;
            buttonDelete.Location = new System.Drawing.Point(fx2, fy2);
            fy2 = fy2 - ofsx;
            buttonPrint.Location = new System.Drawing.Point(fx2, fy2);

            // Leaves 100 px below the lowest button.
            this.Height = buttonExecute.Height + buttonExecute.Location.Y + 100;
        }

        private void buttonAddLot_Click(object sender, EventArgs e)
        {
            // The button acts only for the Calverel_4 lot type.
            if (CConfig.Lot== CConfig.TypLot.Calverel_4)
                AddMyRef();
        }

        /// <summary>
        /// Looks up the product whose Ref2 equals the reference text, then opens F_ProductModif2 in
        /// create mode with that product's id, or -1 when the lookup returns null. The lot list is
        /// refreshed after the modal dialog closes.
        /// </summary>
        void AddMyRef()//product creation
        {
            string myref = comboBoxReference.Text;
            CProduct prod = new CProduct();
            // An empty reference skips the lookup and keeps the freshly built CProduct.
            if (myref != null && myref != "")
            {
                m_GSM.Open();
                prod = m_GSM.GetProductByRef2(myref);
                m_GSM.Close();
            }
            F_ProductModif2 modif = new F_ProductModif2();
            modif.SetCreate(true);
            int id = -1;
            if (prod!=null)
                id = prod.Id;
            modif.Set(m_GSM, id);
            modif.ShowDialog();
            // Reloads the lots so a product just created can be picked.
            LoadComboboxLots();
        }

        /// <summary>
        /// Lists every product reference, or only those whose Ref2 equals the reference text.
        /// Quotes are doubled for SQL, so AB'1 becomes AB''1.
        /// </summary>
        void LoadComboboxLots()
        {
            string query = "SELECT Reference FROM t_produits";
            if (comboBoxReference.Text != null && comboBoxReference.Text != "")
                query += " WHERE Ref2 = '" + comboBoxReference.Text.Replace("'", "''") + "'";
            m_GSM.Open();
            m_GSM.FillComboBox4(comboBoxLot, query, 1);
            m_GSM.Close();
        }

        private void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new reference choice narrows the lot list to that reference.
            LoadComboboxLots();
        }

        /// <summary>
        /// Builds the order's spreadsheet from the OF.xls template. Order number 42 gives the base
        /// name OF00042 and the file DOC\OF00042.xls under the current directory.
        /// </summary>
        public void Print()
        {
            // compose the document name with the operation number

            OperationPrintClass opp = new OperationPrintClass();

            // Returns on invalid input. When Composition == 5 this call can also open the
            // product-creation dialog.
            COperation Op = FormToData();

            if (Op == null)
                return;

            opp.Set(Op);

            string filePrefix = "OF";
            string fileTxt = filePrefix + ".txt"; // label names
            string fileExcel = filePrefix + ".xls"; //label names
            // Convert.ToInt32 throws on text that is not a whole number.
            int id = Convert.ToInt32(textBoxOperationNum.Text);
            string name = filePrefix + id.ToString("00000"); //the doc base name
            string dir = Environment.CurrentDirectory + @"\DOC";
            // Creates the DOC folder on first use.
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            string docPath = dir + @"\" + name + ".xls"; //the doc path
            // Template name, output path and base name go to the print class, which composes and
            // saves the document.
            int errint = opp.Excel(fileExcel, docPath, name); // compose and save the document
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Calverel lot mode with Composition == 5 prints through the helper, using the raw
            // order-number text.
            if (CConfig.Lot == CConfig.TypLot.Calverel_4 && CConfig.Composition == 5)
                Specifique_Calverel.PrintOperation2(textBoxOperationNum.Text, m_GSM);
            else
            Print();
        }

        /// <summary>
        /// Asks for confirmation, then deletes by number when Composition == 5 and by id otherwise.
        /// An order whose saved status is ENCOURS just closes. For any other status the user may
        /// return components to stock, using the quantity in the box.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            bool ok = TelneRo.Local.MyQuestion(this, "Voulez-vous supprimer l'OF ?", "Delete operation ?");
            if (ok == false)
                return;

            // The delete runs only if Open succeeded, and err then carries whichever step failed.
            int err = m_GSM.Open();
            if (err == 0)
            {
                if (CConfig.Composition == 5)
                {
                    err = m_GSM.DeleteOperationFromNumber(m_Numero);
                }
                else
                    err = m_GSM.DeleteOperation(m_OperationID);
            }

            if (err != 0)
                m_GSM.Error();
            m_GSM.Close();

            // Stops Execute from acting on the deleted record if the form stays open.
            buttonExecute.Enabled = false;

            // Uses the loaded or saved status, not the status box.
            if (m_Op.statut == COperation.ENCOURS)
            {
                this.Close();
            }
            else
            {
                // ask confirmation for restore the assembly componants to stock
                ok = TelneRo.Local.MyQuestion(this, "Voulez-vous restituer les consommables en stock ?", "Bring components back to stock ?");
                if (ok == false)
                    return;

                UC_Compositions uc = new UC_Compositions();
                decimal qty = ConvToDecimal2(textBoxQty.Text);

                // Talvivik uses OFDestroy with a negated quantity and the status text; every other
                // setup uses CompositionDestroy.
                if (CConfig.Custom != CConfig.OEM.Talvivik)
                    uc.CompositionDestroy(m_GSM, m_GSM_CP, comboBoxReference.Text, qty, m_OperationID);
                else
                {
                    string statut = comboBoxStatus.Text;
                    // The quantity is negated, so 5 in the box is passed as -5.
                    uc.OFDestroy(m_GSM, m_GSM_CP, comboBoxReference.Text, -qty, m_OperationID, statut);
                    this.Close();
                }

                this.Close();
            }
        }

        /// <summary>
        /// envoi and reception come from m_Op's status. Calverel_4 offers to create the composition
        /// and never saves. Otherwise an ENCOURS order creates its composition and a LANCE order
        /// moves its finished product, and then the status change is saved.
        /// </summary>
        private void buttonExecute_Click(object sender, EventArgs e)
        {
            bool envoi = m_Op.statut == COperation.ENCOURS;
            bool reception = m_Op.statut == COperation.LANCE;

            UC_Compositions uc = new UC_Compositions();
            decimal qty = ConvToDecimal2(textBoxQty.Text);
 
            //the specific way to create compo from MO for calverel
            if(CConfig.Lot== CConfig.TypLot.Calverel_4)
            {
                //composition creation popup only if date<=now
                if (dateTimePickerLancement.Value.Date <= DateTime.Now.Date)
                {
                    // respect saving and confirmation to create compo chain sequence
                    var result = MessageBox.Show("Voulez-vous créer la composition ?\r\nCliquez sur \"non\" pour enregistrer.", "Création de composition", MessageBoxButtons.YesNoCancel);
                    // Only Yes creates the composition. No and Cancel leave the form open, and
                    // nothing is saved.
                    if (result == DialogResult.Yes)
                    {
                        int myMOid = ConvToInt(textBoxOperationNum.Text);
                        // An order number of zero stops here.
                        if (myMOid == 0)
                            return;
                        Specifique_Calverel.CompositionCreateFromOperations(myMOid, m_GSM);
                    }
                }
                else
                    Close();
            }
            else
            {
                if (envoi)
                { // we create the composition
                    string prefix = textBoxOperationNum.Text;
                    // With CompoCustomizable == 1, UC_Operations does the launch instead of
                    // creating the composition directly.
                    if (CConfig.CompoCustomizable == 1)
                    {
                        UC_Operations opatt = new UC_Operations();
                        // A false result stops before the status is saved.
                        if (opatt.LaunchCustomizable(m_Op, qty) == false)
                            return;
                        // SaveOperation rebuilds the order from the form, so copying
                        // m_Op.lancement into the picker is what gets that date saved.
                        this.dateTimePickerLancement.Value = m_Op.lancement;
                    }
                    else
                    {
                        // The order-number text is passed as the composition prefix.
                        uc.CompositionCreate(m_GSM, m_GSM_CP, comboBoxReference.Text, qty, false, prefix);
                        int err = uc.getError();
                        // A composition error stops before the status is saved.
                        if (err != 0)
                            return;
                    }
                }

                if (reception)
                {
                    UC_Compositions ucarticles = new UC_Compositions();
                    // Uses the saved order's reference and quantity, not the current form values,
                    // with the label "EOF " plus the number.
                    ucarticles.SimpleMovePF(m_GSM, m_Op.reference, m_Op.quantite, "EOF " + m_Op.numero.ToString());
                }
                // ENCOURS is saved as LANCE, and LANCE is saved as SOLDE. Any other status is
                // saved unchanged.
                SaveOperation(envoi, reception);
                Close();
            }
        }

        /// <summary>
        /// The closing-date row shows only when the status text equals CRental.SOLDEE.
        /// </summary>
        void ShowClosingDate()
        {
            if (comboBoxStatus.Text == CRental.SOLDEE)
            {
                labelDateEnd.Visible = true;
                dateTimePickerCloture.Visible = true;

            }
            else
            {
                labelDateEnd.Visible = false;
                dateTimePickerCloture.Visible = false;
            }
        }

        private void comboBoxStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the closing-date row in step with the chosen status.
            ShowClosingDate();
        }

        /// <summary>
        /// Sets French or English captions through Local.Text. The Execute caption is not touched,
        /// so the Lancer or Solder label chosen in Load stays.
        /// </summary>
        void SetText()
        {
            Text = Local.Text("Ordre de fabrication", "Production order");
            labelOperationNum.Text = Local.Text("Numéro d'OF", "PO Number");
            labelReference.Text = Local.Text("Référence produit", "Product reference");
            labelStatus.Text = Local.Text("Statut", "Status");
            labelQty.Text = Local.Text("Quantité", "Quantity");
            labelDateCreate.Text = Local.Text("Création", "Creation");
            labelDateStart.Text = Local.Text("Lancement", "Launch");
            labelDateDelivery.Text = Local.Text("Livraison prévue", "Expected delivery");
            labelDateEnd.Text = Local.Text("Clôture", "Close");
            labelComment.Text = Local.Text("Commentaire", "Comment");
            labelInitialQty.Text = Local.Text("Quantité Initiale", "Initial Quantity");
            labelFinishedQty.Text = Local.Text("Quantité Terminée", "Finished Quantity");
            buttonPrint.Text = Local.Text("Imprimer", "Print");
            buttonDelete.Text = Local.Text("Supprimer", "Delete");
            buttonCancel.Text = Local.Text("Abandonner", "Cancel");
            buttonSave.Text = Local.Text("Sauvegarder", "Save");
        }

        /// <summary>
        /// The order of steps matters. Visibility is decided first, ResizeMe lays out whatever is
        /// visible, then the captions are set, and they override earlier label changes.
        /// </summary>
        private void OperationForm_Load(object sender, EventArgs e)
        {
            FendatraDesign.ChangeAppearance(this, 0);

            m_GSM.Open();
            // The reference choices are the distinct composition names.
            m_GSM.FillComboBox2(comboBoxReference, "SELECT DISTINCT composition FROM t_compos ORDER BY composition ASC", true);

            if (m_OperationID != 0)
            {
                if (CConfig.Composition == 5)
                {
                    labelNumberLot.Visible = false;
                    comboBoxLot.Visible = false;
                    buttonAddLot.Visible = false;
                }

                // Status choices come from the statuses already used in t_operations.
                m_GSM.FillComboBox2(comboBoxStatus, "SELECT DISTINCT statut FROM t_operations ORDER BY statut ASC", true);

                COperation Op = m_GSM.GetOperation(m_OperationID);

                DataToForm(Op);
                m_Op = Op;

                // correct the labels of begin/end action button
                if (Op.statut == COperation.ENCOURS)
                    buttonExecute.Text = Local.Text("Lancer", "Launch");
                if (Op.statut == COperation.LANCE)
                    buttonExecute.Text = Local.Text("Solder", "Close");

                if (Op.statut == COperation.SOLDE)
                    buttonExecute.Visible = false;

            }
            else
            {
                // A new order is forced to ENCOURS, and its status and closing date are hidden.
                comboBoxStatus.Text = COperation.ENCOURS;
                buttonExecute.Visible = false;

                comboBoxStatus.Visible = false;
                labelStatus.Visible = false;

                labelDateEnd.Visible = false;
                dateTimePickerCloture.Visible = false; // new operation is not finished

                // Next number is MAX(id) + 1. An empty table, or a value that will not unbox to
                // int, gives 0 and so number 1; a max of 41 gives 42.
                int max = 0;
                object objmax = m_GSM.GetValue("SELECT MAX(id) FROM t_operations", true);
                if (objmax != null)
                {
                    try
                    {
                        max = (int)objmax;
                    }
                    catch { }
                }

                textBoxOperationNum.Text = (max + 1).ToString();

                // permet de créer un numéro de lot sans un produit fini
                if (CConfig.Composition == 5)
                {
                    // Clearing the items turns the reference into free text, while the lot box
                    // gets the composition names.
                    comboBoxReference.Items.Clear(); // remove items for free entry
                    m_GSM.FillComboBox2(comboBoxLot, "SELECT DISTINCT composition FROM t_compos ORDER BY composition ASC", true);
                    if (m_Reference != "")
                        comboBoxLot.Text = m_Reference;

                    labelNumberLot.Visible = true;
                    comboBoxLot.Visible = true;
                    buttonAddLot.Visible = true;
                }

                // move buttons: Print goes where Cancel was.. left shift
                if (buttonCancel.Visible == false)
                    buttonPrint.Location = buttonCancel.Location;
                // or Save button was hidden
                if (buttonSave.Visible == false)
                    buttonCancel.Location = buttonSave.Location; //etc
            }

            if (CConfig.Composition == 5)
            { // labels ajustements / particular case of manufacturing management
                // Composition == 5 lists the lots, shows Save, hides Execute and hides all the
                // date rows.
                LoadComboboxLots();

                buttonSave.Visible = true;
                buttonExecute.Visible = false;

                labelReference.Text = "Numero lot";
                labelNumberLot.Text = "Ref interne";

                labelDateDelivery.Visible = false;
                labelDateStart.Visible = false;
                labelDateCreate.Visible = false;
                labelDateEnd.Visible = false;// no necessary for this
                dateTimePickerCloture.Visible=false;

                dateTimePickerCreation.Visible = false;
                dateTimePickerLancement.Visible = false;
                dateTimePickerLivraison.Visible = false;
            }

            // Closes the connection opened at the start of Load.
            m_GSM.Close();

            if (m_PrintOnly == true)
            {
                // Print-only mode prints and closes, and the rest of Load still runs after Close
                // returns.
                Print();
                Close();
            }

            // Composition operations use the configured connection string, or the main one if none
            // is set.
            m_ConnexionCP = CConfig.GetValue("Compositions", "Connexion", null);
            if (m_ConnexionCP == null)
                m_ConnexionCP = m_GSM.GetConnexionString();
            m_GSM_CP.SetConnexionStringB(m_ConnexionCP);

            if (CConfig.Custom == CConfig.OEM.Talvivik)
            {
                labelDateEnd.Visible = false;
                dateTimePickerCloture.Visible = false;
            }

            if (CConfig.Custom == CConfig.OEM.Ralvolio)
            {
                labelDateEnd.Visible = false;
                dateTimePickerCloture.Visible = false;
            }


            // The partial-quantity rows show only for existing orders with OperationPartial on.
            if (CConfig.OperationPartial == false || m_OperationID == 0)
            { // if partial manag. then no edition, execute button is used for ADD time
                labelInitialQty.Visible = false;
                textBoxInitialQty.Visible = false;

                labelFinishedQty.Visible = false;
                textBoxFinishedQty.Visible = false;
            }

            // ResizeMe runs only when the lot row is hidden, to close up the gaps it leaves.
            if (CConfig.Lot== CConfig.TypLot.Calverel_4 && CConfig.Composition == 5)
            {
                LoadComboboxLots();
            }
            else
            {
                labelNumberLot.Visible = false;
                comboBoxLot.Visible = false;
                buttonAddLot.Visible = false;
                //fields are not visible, we must resize MO popup
                ResizeMe();
            }

            CConfig.ChangeAppearance(this);
            // Runs after the Composition == 5 block, so the reference label is reset to its
            // localized caption while the lot label keeps "Ref interne".
            SetText();

            // We don't need the Execute button here
            if (CConfig.OperationPartial)
                buttonExecute.Visible = false;

            //cyledex97 improvement with username in the comment when creating a new OF
            if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97)
            && CConfig.Login)
            {
                // New orders only: the login user name and a line break go in front of the
                // comment.
                if (m_OperationID==0)
                {
                    textBoxComment.Text = CConfig.LoginUser + "\r\n" + textBoxComment.Text;
                }
            }

        }
    }
}
