/*
 * Binds one product record to a set of WinForms controls in both directions. Set loads a product
 * from the database by reference string or by numeric id, or creates an empty one, then fills the
 * lookup combos and pushes the values in through UpdateProductDisplay. UpdateProductDisplay ends
 * by calling UpdateDispo, which fills the location controls and the availability label. GetProduct
 * copies the control contents back into the same m_Product instance and returns it. The
 * m_EventMode flag is raised around programmatic control updates. The m_GSM connection is opened
 * only when it is not already open, and closed only by the method that opened it. Most visibility
 * and data-source choices depend on CConfig switches and on the current m_Mode.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using static TelneRo.Tools;

namespace IxroZa
{
    public partial class UC_Properties : UC_Mother
    {
        /// <summary>
        /// Read back by TALDERO_NC().
        /// </summary>
        public CheckBox checkBoxTALDERO_NC;
        public UC_MyText textBoxComment;
        public UC_MyCombo comboBoxSupplier;
        public UC_MyCombo comboBoxFamily;
        protected UC_MyCombo comboBoxSubFamily;
        public UC_MyCombo comboBoxReference;
        public UC_MyCombo comboBoxRef2;
        public UC_MyCombo comboBoxRef3;
        public UC_MyCombo comboBoxRef4;
        public UC_MyCombo comboBoxRef5;
        public UC_MyCombo comboBoxRef6;
        public UC_MyCombo comboBoxRef7;
        public UC_MyCombo comboBoxRef8;
        public UC_MyCombo comboBoxDesignation;
        protected UC_MyCombo comboBoxProject;
        public UC_MyCombo comboBoxClient;
        public TextBox textBoxPUA;
        private Label labelQty;
        public TextBox textBoxQty;
        private Label labelAvailable;
        public TextBox textBoxMini;
        public TextBox textBoxMaxi;
        public ComboBox comboBoxUnit;
        public TextBox textBoxPUV;
        public Label labelLocation;
        public ComboBox comboBoxLocation;
        protected ComboBox comboBoxMoney;
        /// <summary>
        /// Four text box and combo pairs, one pair per extra supplier slot.
        /// CConfig.MultipleSuppliers decides how many pairs are filled and read; each combo lists
        /// supplier company names.
        /// </summary>
        private TextBox textBoxReff3;
        private ComboBox comboBoxReff3;
        private TextBox textBoxReff2;
        private ComboBox comboBoxReff2;
        private TextBox textBoxReff0;
        private TextBox textBoxReff1;
        private ComboBox comboBoxReff1;
        private ComboBox comboBoxReff0;
        public TextBox textBoxPUV2;
        public TextBox textBoxPUV4;
        public TextBox textBoxPUV3;
        private DateTimePicker dateTimePickerProprietedate;
        private DateTimePicker dateTimePickerDateMovement;

        #region Accesseurs
        /// <summary>
        /// Alternative to comboBoxRef2 for Ref[0]. GetProduct takes whichever of the two is
        /// visible; if both are visible this text box wins because it is read second.
        /// </summary>
        private TextBox textBoxRef2;
        public CheckBox checkBoxNoDLC;
        protected UC_MyCombo comboBoxRef9;
        protected UC_MyCombo comboBoxRef10;
        protected UC_MyCombo comboBoxRef11;
        protected UC_MyCombo comboBoxRef12;
        protected UC_MyCombo comboBoxRef13;
        public UC_MyCombo comboBoxSubStock;
        /// <summary>
        /// Both placement sub-controls are hidden at the start of Placement_Load. Only the
        /// Lorvivel_12 and RowCol2 placement kinds show them again.
        /// </summary>
        private UC_Placement0 uc_PlacementLorviVel;
        private UC_Placement4 uc_PlacementRowCol;
        public ComboBox comboBoxMultiStockDest;

        /// <summary>
        /// Returns -1 when nothing is selected, as ComboBox.SelectedIndex does.
        /// </summary>
        public int GetSousStockIndex()
        {
            return comboBoxSubStock.comboBox.SelectedIndex;
        }
        public string GetMultiStockDest()
        {
            return comboBoxMultiStockDest.Text;
        }
        public void SetSousStock(string ss)
        {
            comboBoxSubStock.SetText(ss);
        }
        public bool TALDERO_NC()
        {
            return checkBoxTALDERO_NC.Checked;
        }
        public void SetComment(string str)
        {
            textBoxComment.SetText(str);
        }
        public void SetQty(string Qty)
        {
            textBoxQty.Text = Qty;
        }
        public void SetLabelComment(string str)
        {
            textBoxComment.SetLabel(str);
        }
        public void SetRef2(string str)
        {
            comboBoxRef2.comboBox.Text = str;
        }
        public void SetRef3(string str)
        {
            comboBoxRef3.comboBox.Text = str;
        }
        public void SetRef5(string str)
        {
            comboBoxRef5.comboBox.Text = str;
        }
        /// <summary>
        /// Writes to the wrapper's own Text property, whereas SetRef2, SetRef3 and SetRef5 write to
        /// its inner comboBox.
        /// </summary>
        public void SetRef6(string st)
        {
            comboBoxRef6.Text = st;
        }
        /// <summary>
        /// Fills every control from the product first, then wires the index-changed handlers for
        /// client, designation and supplier.
        /// </summary>
        public void SetProduct(CProduct Prod, bool BaseOpened)
        {
            UpdateProductDisplay(Prod, BaseOpened);
            SetEnventIndexChangeClient();
            SetEventIndexChangedDesignation();
            SetEventIndexChangedSupplier();
        }
        #endregion

        #region Privates Variables
        #endregion

        /// <summary>
        /// Copies the picked date straight into m_Product.Facture as soon as it changes. Nothing
        /// happens while no product is loaded. GetProduct also writes Facture from this picker for
        /// IXVOTIA_47.
        /// </summary>
        private void DateMovement_ValueChanged(object sender, EventArgs e)
        {
            if (m_Product == null) return;
            if (sender is DateTimePicker)
            {
                DateTimePicker d = (DateTimePicker)sender;
                m_Product.Facture = d.Value;
            }
        }

        #region Combos
        /// <summary>
        /// Loads the item lists of the lookup combos from the database; the source depends on
        /// CConfig options. Later calls for the same combo run after earlier ones, so a
        /// customer-specific query below is applied after the generic one.
        /// </summary>
        private void FillComboBox()
        {
            //----------------------------COMBO FOURNISSEURS-----------------------------------------------
            string str1 = "SELECT DISTINCT societe FROM t_fournisseurs";
            string str2 = "SELECT DISTINCT fournisseur FROM t_produits";
            // UNION merges supplier names from the supplier table with those used on products and
            // drops duplicates.
            MyFillCombo(comboBoxSupplier.comboBox, str1 + " UNION " + str2, false);
            // "*" is inserted at index 0 after the fill, so it stays first whatever the query
            // returned.
            comboBoxSupplier.comboBox.Items.Insert(0, "*");
            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
                MyFillCombo(comboBoxSupplier.comboBox, str2, false);

            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
                MyFillCombo(comboBoxSupplier.comboBox, "SELECT Societe FROM t_fournisseurs ORDER BY Societe ASC", false);
            //----------------------------COMBO FAMILY-----------------------------------------------

            if (CConfig.Placement == CConfig.Placements.ANGEL_17)
                MyFillCombo(comboBoxFamily.comboBox, str1, false);
            else
                MyFillCombo(comboBoxFamily.comboBox, "SELECT DISTINCT famille FROM t_produits", false);
            // With CRM enabled (non-zero), clients come from t_societes; otherwise they come from
            // t_clients, sorted.
            if (CConfig.Client)
            {
                if (CConfig.CRM != 0)
                    MyFillCombo(comboBoxClient.comboBox, "SELECT DISTINCT nom FROM t_societes", false);
                else
                    MyFillCombo(comboBoxClient.comboBox, "SELECT DISTINCT societe FROM t_clients ORDER BY Societe ASC", false);
            }
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
                MyFillCombo(comboBoxClient.comboBox, "SELECT Societe FROM t_clients ORDER BY Societe ASC", false);

            MyFillCombo(comboBoxProject.comboBox, "SELECT DISTINCT societe FROM t_affaires ORDER BY societe ASC", false);
            // EVRAVIA_109 also gets an autocompletion list built from the same project table.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                List<object> L2 = m_GSM.ExecuteReader("SELECT DISTINCT societe FROM t_affaires");
                FendatraCombo.FillAutoCompletion(comboBoxProject.comboBox, L2);
            }
            // Each threshold enables one more supplier pair. For example, MultipleSuppliers = 2
            // fills comboBoxReff0 and comboBoxReff1 only; values above 3 fill all four.
            if (CConfig.MultipleSuppliers > 0)
                MyFillCombo(comboBoxReff0, "SELECT DISTINCT societe FROM t_fournisseurs", false);
            if (CConfig.MultipleSuppliers > 1)
                MyFillCombo(comboBoxReff1, "SELECT DISTINCT societe FROM t_fournisseurs", false);
            if (CConfig.MultipleSuppliers > 2)
                MyFillCombo(comboBoxReff2, "SELECT DISTINCT societe FROM t_fournisseurs", false);
            if (CConfig.MultipleSuppliers > 3)
                MyFillCombo(comboBoxReff3, "SELECT DISTINCT societe FROM t_fournisseurs", false);
        }

        /// <summary>
        /// Sets the quantity box text and visibility from the edit mode. Within a case the later
        /// test wins, so its order matters.
        /// </summary>
        private void DisplayQuantities()
        {
            switch (m_Mode)
            {
                // Product creation
                case EditMode.CreateNew:
                    if (CConfig.SousStock != 0 || CConfig.Placement > 0)
                    {
                        textBoxQty.Text = "0";
                        labelQty.Visible = false;
                        textBoxQty.Visible = false;
                    }
                    // Date-tracked stock shows the quantity on creation even when the sub-stock or
                    // placement test just above hid it.
                    if (CConfig.ProprieteDate)
                    {
                        textBoxQty.Text = "0";
                        labelQty.Visible = true;
                        textBoxQty.Visible = true;
                    }
                    break;

                // Product modification
                case EditMode.Modif:
                    if ((CConfig.SousStock != 0) || (CConfig.Placement != CConfig.Placements.Standard))
                    {
                        labelQty.Visible = false;
                        textBoxQty.Visible = false;
                    }
                    // DisplayQty re-shows the quantity after the sub-stock or placement rule hid
                    // it.
                    if (CConfig.DisplayQty != 0)
                    {
                        labelQty.Visible = true;
                        textBoxQty.Visible = true;
                    }
                    if (m_Product != null)
                        textBoxQty.Text = m_Product.Quantite.ToString();
                    break;

                // Movement and reference-creation modes start with an empty quantity for the user
                // to type.
                case EditMode.InputSingle:
                case EditMode.InputList:
                case EditMode.OutputList:
                case EditMode.CreateReference:
                    textBoxQty.Text = "";
                    break;

                // Output : quantity is equal to 1

                case EditMode.OutputSingle:
                    // A single output defaults to one unit.
                    textBoxQty.Text = "1";
                    break;
            }


        }

        /// <summary>
        /// Accepts a reference string or an Int32 id. An invalid string or -1 gives a new empty
        /// CProduct; any other type leaves m_Product as it was. The loaded product is displayed and
        /// also returned.
        /// </summary>
        public CProduct Set(object obj)
        {
            SetEvent();
            bool opened = m_GSM.IsOpen();
            // The connection is opened only here when the caller has not already opened it. The
            // same flag decides the close below.
            if (!opened) m_GSM.Open("Properties Set");
            int n = m_GSM.GetMyCount("t_produits");
            FillComboBox();
            // short ref string
            if (obj is string)
            {
                if (!IsValidString((string)obj)) m_Product = new CProduct();
                else m_Product = m_GSM.GetProductByReference((string)obj);
            }
            if (obj is Int32)
            {
                if ((Int32)obj == -1) m_Product = new CProduct();
                else m_Product = m_GSM.GetProductById((int)obj);
            }
            // BaseOpened is true because the connection is open at this point, so
            // UpdateProductDisplay does not open or close it.
            SetProduct(m_Product, true);
            if (!opened) m_GSM.Close();
            // UpdateProductDisplay ends with ClearEvent, so the event flag raised at the top of
            // Set is already false when this runs.
            DisplayQuantities();
            ClearEvent();
            return m_Product;
        }
        /// <summary>
        /// Copies every control back into m_Product, the same instance that Set returned, so
        /// earlier holders of that reference see the changes. On any exception it shows the message
        /// and returns null; fields assigned before the failure stay changed.
        /// </summary>
        public CProduct GetProduct()
        {
            // Uppercasing runs before the reads below so that the stored values come out
            // uppercased. It applies only in create and modify modes.
            if (CConfig.Custom == CConfig.OEM.SYLARO_29 || CConfig.ProdToUpper)
            {
                if (m_Mode == EditMode.CreateNew || m_Mode == EditMode.Modif)
                    Uppercase();
            }
            try
            {
                m_Product.Fournisseur = comboBoxSupplier.GetText();
                m_Product.Famille = comboBoxFamily.GetText();
                m_Product.SousFamille = comboBoxSubFamily.GetText();
                m_Product.Reference = comboBoxReference.GetText();
                // Slot k uses m_reff[2k] for the text box and m_reff[2k+1] for the supplier combo.
                // For example, slot 2 writes indices 4 and 5.
                if (CConfig.MultipleSuppliers > 0)
                {
                    m_Product.m_reff[0] = textBoxReff0.Text;
                    m_Product.m_reff[1] = comboBoxReff0.Text;
                }
                if (CConfig.MultipleSuppliers > 1)
                {
                    m_Product.m_reff[2] = textBoxReff1.Text;
                    m_Product.m_reff[3] = comboBoxReff1.Text;
                }
                if (CConfig.MultipleSuppliers > 2)
                {
                    m_Product.m_reff[4] = textBoxReff2.Text;
                    m_Product.m_reff[5] = comboBoxReff2.Text;
                }
                if (CConfig.MultipleSuppliers > 3)
                {
                    m_Product.m_reff[6] = textBoxReff3.Text;
                    m_Product.m_reff[7] = comboBoxReff3.Text;
                }
                // Hidden controls leave the loaded Ref value untouched. The Ref index is the combo
                // number minus two; for example, comboBoxRef5 goes to Ref[3].
                if (comboBoxRef2.Visible) m_Product.Ref[0] = comboBoxRef2.GetText();
                if (textBoxRef2.Visible) m_Product.Ref[0] = textBoxRef2.Text;
                if (comboBoxRef3.Visible) m_Product.Ref[1] = comboBoxRef3.GetText();
                if (comboBoxRef4.Visible) m_Product.Ref[2] = comboBoxRef4.GetText();
                if (comboBoxRef5.Visible) m_Product.Ref[3] = comboBoxRef5.GetText();
                if (comboBoxRef6.Visible) m_Product.Ref[4] = comboBoxRef6.GetText();
                if (comboBoxRef7.Visible) m_Product.Ref[5] = comboBoxRef7.GetText();
                if (comboBoxRef8.Visible) m_Product.Ref[6] = comboBoxRef8.GetText();
                if (comboBoxRef9.Visible) m_Product.Ref[7] = comboBoxRef9.GetText();
                if (comboBoxRef10.Visible) m_Product.Ref[8] = comboBoxRef10.GetText();
                if (comboBoxRef11.Visible) m_Product.Ref[9] = comboBoxRef11.GetText();
                if (comboBoxRef12.Visible) m_Product.Ref[10] = comboBoxRef12.GetText();
                if (comboBoxRef13.Visible) m_Product.Ref[11] = comboBoxRef13.GetText();

                // A date is kept only when the feature is on and the picker is visible and
                // enabled. Otherwise DateTime.MinValue is stored, which UpdateProductDisplay reads
                // back as "no date" through its Year > 1 test.
                if (CConfig.ProprieteDate && dateTimePickerProprietedate.Visible && dateTimePickerProprietedate.Enabled)
                    m_Product.ProprieteDate = dateTimePickerProprietedate.Value.Date;
                else
                    m_Product.ProprieteDate = DateTime.MinValue;

                m_Product.Designation = comboBoxDesignation.GetText();
                m_Product.Emplacement = GetPlacement();
                m_Product.Comment = textBoxComment.GetText();
                m_Product.Quantite = ConvToDecimal2(textBoxQty.Text);
                m_Product.Money = comboBoxMoney.Text;
                m_Product.Mini = Tools.ConvToDecimal2(textBoxMini.Text);
                m_Product.Maxi = Tools.ConvToDecimal2(textBoxMaxi.Text);
                m_Product.PUA = Tools.ConvToDecimal2(textBoxPUA.Text);
                // Total purchase value is unit price times quantity; for example, 2.50 × 4 gives
                // 10.00. PTV below is computed the same way from PUV.
                m_Product.PTA = m_Product.PUA * m_Product.Quantite;
                m_Product.PUV = Tools.ConvToDecimal2(textBoxPUV.Text);
                m_Product.PU1 = Tools.ConvToDecimal(textBoxPUV2.Text);
                m_Product.PU2 = Tools.ConvToDecimal2(textBoxPUV3.Text);
                m_Product.PU3 = Tools.ConvToDecimal2(textBoxPUV4.Text);
                m_Product.PTV = m_Product.PUV * m_Product.Quantite;
                m_Product.Unit = comboBoxUnit.Text;
                m_Product.Project = comboBoxProject.GetText();
                m_Product.Client = comboBoxClient.GetText();
                // Overrides the reference read from comboBoxReference with Ref[0] and Ref[1]
                // joined by an underscore; for example, "AB" and "12" give "AB_12".
                if (CConfig.Ref2_Ref3)
                    m_Product.Reference = m_Product.Ref[0] + "_" + m_Product.Ref[1];
                if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
                    m_Product.Facture = dateTimePickerDateMovement.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetProduct: " + ex.Message);
                return null;
            }
            return m_Product;
        }
        /// <summary>
        /// Uppercases the reference, family, designation, sub-family, unit and Ref2 to Ref13 texts.
        /// The event flag is raised for the duration so that handlers can tell these edits are not
        /// the user's. Sub-family and unit are changed through Text directly.
        /// </summary>
        public void Uppercase()
        {
            SetEvent();
            comboBoxRef2.ToUpper();
            comboBoxRef3.ToUpper();
            comboBoxRef4.ToUpper();
            comboBoxRef5.ToUpper();
            comboBoxRef6.ToUpper();
            comboBoxRef7.ToUpper();
            comboBoxRef8.ToUpper();
            comboBoxRef9.ToUpper();
            comboBoxRef10.ToUpper();
            comboBoxRef11.ToUpper();
            comboBoxRef12.ToUpper();
            comboBoxRef13.ToUpper();
            comboBoxDesignation.ToUpper();
            comboBoxSubFamily.Text = comboBoxSubFamily.Text.ToUpper();
            comboBoxUnit.Text = comboBoxUnit.Text.ToUpper();
            comboBoxReference.ToUpper();
            comboBoxFamily.ToUpper();
            ClearEvent();
        }
        #endregion

        #region Placements
        /// <summary>
        /// Decides whether the location combo and the placement sub-controls are shown or enabled,
        /// from the placement kind and the edit mode.
        /// </summary>
        private void Placement_Load()
        {
            bool visible = true;
            // A negative placement setting, or a location column configured as "NULL", hides the
            // location entirely.
            if (CConfig.Placement < 0) visible = false;
            if (CConfig.GetValue("PRODUITS", "COL_EMPLACEMENT") == "NULL") visible = false;
            if (!visible)
            {
                labelLocation.Visible = false;
                comboBoxLocation.Visible = false;
            }
            else
            {
                labelLocation.Visible = true;
                comboBoxLocation.Visible = true;
                comboBoxLocation.Enabled = true;
                uc_PlacementRowCol.Visible = false;
                uc_PlacementLorviVel.Visible = false;
                switch (m_Mode)
                {
                    case EditMode.Modif:
                    case EditMode.CreateNew:
                    case EditMode.CreateReference:
                        // In create and modify modes: IXVOTIA_47 hides the combo, Pallet 1
                        // disables it, and PlaceOnCreation pre-loads the locations already in use.
                        if (CConfig.Custom == CConfig.OEM.IXVOTIA_47) comboBoxLocation.Visible = false;
                        if (CConfig.Pallet == 1) comboBoxLocation.Enabled = false;
                        if (CConfig.PlaceOnCreation) DisplayPlaceOnCreation();
                        // Among the non-standard placements, only BRAROVAN_16 and ANGEL_17 keep
                        // the location combo during create and modify.
                        if ((CConfig.Placement != CConfig.Placements.Standard))
                        {
                            switch (CConfig.Placement)
                            {
                                case CConfig.Placements.BRAROVAN_16:
                                case CConfig.Placements.ANGEL_17:
                                    break;

                                default:
                                    comboBoxLocation.Visible = false;
                                    labelLocation.Visible = false;
                                    break;
                            }
                        }
                        break;

                    // input - output base VUE product
                    case EditMode.InputSingle:
                    case EditMode.OutputSingle:
                    case EditMode.InputList:
                    case EditMode.OutputList:
                        // In movement modes: Removed hides the location, Standard shows it
                        // read-only, and the listed kinds keep the combo as prepared above.
                        switch (CConfig.Placement)
                        {
                            case CConfig.Placements.Removed:
                                comboBoxLocation.Visible = false;
                                labelLocation.Visible = false;
                                break;

                            case CConfig.Placements.Standard :
                                comboBoxLocation.Enabled = false;
                                break;

                            case CConfig.Placements.Simple1:
                            case CConfig.Placements.Flexible3:
                            case CConfig.Placements.Jalvirel4:
                            case CConfig.Placements.Entry5:
                            case CConfig.Placements.Flexible7:
                            case CConfig.Placements.Flexible8:
                            case CConfig.Placements.Flexible9:
                            case CConfig.Placements.BRARETEC_14:
                            case CConfig.Placements.BRAROVAN_16:
                            case CConfig.Placements.ANGEL_17:
                            case CConfig.Placements.MELMENIX_13:
                                break;

                            case CConfig.Placements.RowCol2:
                                // SetOutput gets true for the output modes and false for the two
                                // input modes.
                                uc_PlacementRowCol.SetOutput(!(m_Mode == EditMode.InputSingle || m_Mode == EditMode.InputList));
                                uc_PlacementRowCol.Visible = true;
                                break;

                            case CConfig.Placements.Lorvivel_12:
                                uc_PlacementLorviVel.Visible = true;
                                break;
                        }
                        break;

                    default:
                        // Any mode not handled above only shows its name in a message box.
                        MessageBox.Show("User ControlProperties Mode: " + m_Mode.ToString());
                        break;
                }
                // A new ANGEL_17 product with no reference yet gets the list of empty locations.
                // This branch opens and closes the connection itself.
                if (CConfig.Placement == CConfig.Placements.ANGEL_17 && m_Mode == EditMode.CreateNew)
                {
                    if (m_Product.Reference == null)
                    {
                        m_GSM.Open(null);
                        FillEmptyLocationsAngel();
                        m_GSM.Close();
                    }

                }
                // The location list is taken from a text file and copied into the combo only if
                // the file yields a valid list.
                if (CConfig.ProdDetails == 1)
                {
                    List<string> L = new List<string>();
                    FendatraFile.FileToStringList("FVLieuStockage.txt", L);
                    if (Tools.IsValidList(L))
                        FendatraCombo.CopyListToCombo(L, comboBoxLocation, true);
                }
            }
        }
        /// <summary>
        /// Appends every distinct stored location to the combo items without clearing them first.
        /// It opens and closes the connection itself.
        /// </summary>
        private void DisplayPlaceOnCreation()
        {
            m_GSM.Open(null);
            string str = "SELECT DISTINCT Emplacement FROM t_produits";
            List<object> L = m_GSM.ExecuteReader(str);
            if (L.Count > 0)
            {
                foreach (object o in L)
                    comboBoxLocation.Items.Add(o.ToString());
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Fills the location controls for the product, first by customer and then by placement
        /// kind. The TALDATRO_73 and EVRAVIA_109 input modes return early, which also skips the
        /// pallet and text-clearing steps at the end.
        /// </summary>
        private void DisplayPlaces(CProduct Prod)
        {
            switch (CConfig.Custom)
            {
                case CConfig.OEM.TALDATRO_73:
                    if (m_Mode == EditMode.InputList || m_Mode == EditMode.InputSingle)
                    {
                        InitPlacesTALDATRO();
                        return;
                    }
                    break;

                case CConfig.OEM.EVRAVIA_109:
                    if (m_Mode == EditMode.InputList || m_Mode == EditMode.InputSingle)
                    {
                        InitPlaceEvravia();
                        return;
                    }
                    break;

                case CConfig.OEM.EPSM_PROJECT_TO_PLACE_94:
                    if (comboBoxLocation.Visible) MyFillCombo(comboBoxLocation, "SELECT DISTINCT emplacement FROM t_produits", true);
                    break;
            }
            switch (CConfig.Placement)
            {
                // Standard placement shows the stored location as read-only text.
                case CConfig.Placements.Standard:
                    comboBoxLocation.Text = Prod.Emplacement;
                    comboBoxLocation.Enabled = false;
                    break;
                // NORSAVO_54 skips the per-place fill. Otherwise the per-place stock from the
                // database is extended with the lines of PlacesList.txt when that file exists. An
                // empty list is created first if the query gave null.
                case CConfig.Placements.Simple1:
                    if (CConfig.Custom == CConfig.OEM.NORSAVO_54)
                    {
                        break;
                    }
                    List<object> L = m_GSM.GetPlacesQuantity(Prod.Reference);
                    if (Tools.FileExist(".\\PlacesList.txt"))
                    {
                        if (L == null) L = new List<object>();
                        FendatraFile.FileToList(".\\PlacesList.txt", L);
                    }
                    FillOutputPlaces(L);
                    labelAvailable.Visible = false;
                    break;
                case CConfig.Placements.RowCol2:
                    List<object> L1 = m_GSM.GetPlacesQuantity(Prod.Reference);
                    uc_PlacementRowCol.FillOutputPlaces(L1);
                    labelAvailable.Visible = false;
                    break;
                // In Modif the first place is selected. If its text contains a space, only the
                // part before the first space is kept, as the single item; for example, "A1 B"
                // becomes "A1". With no items the case stops early.
                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Entry5:
                case CConfig.Placements.Flexible7:
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                case CConfig.Placements.BRARETEC_14:
                case CConfig.Placements.OBRITIA_15:
                case CConfig.Placements.BRAROVAN_16:
                case CConfig.Placements.Flexible_19:
                    List<object> L2 = m_GSM.GetPlacesQuantity(Prod.Reference);
                    FillOutputPlaces(L2);
                    if (m_Mode == EditMode.Modif)
                    {
                        if (comboBoxLocation.Items.Count == 0)
                        {
                            break;
                        }
                        if (comboBoxLocation.Items.Count > 0)
                            comboBoxLocation.SelectedIndex = 0;
                        string loc = comboBoxLocation.Text;
                        string[] ll;

                        if (loc.Contains(" "))
                        {
                            ll = loc.Split(' ');
                            comboBoxLocation.Items.Clear();
                            comboBoxLocation.Items.Add(ll[0]);
                            comboBoxLocation.SelectedIndex = 0;
                        }
                    }

                    labelAvailable.Visible = false;
                    break;

                case CConfig.Placements.Lorvivel_12:
                    uc_PlacementLorviVel.SetPlacementLorvivel(Prod.Emplacement);
                    labelAvailable.Visible = false;
                    uc_PlacementLorviVel.Visible = true;
                    break;

                // ANGEL_17 lists stocked places when outputting, empty locations when creating,
                // and both when modifying or inputting.
                case CConfig.Placements.ANGEL_17:
                    List<object> L4 = m_GSM.GetPlacesQuantity(Prod.Reference);
                    switch (m_Mode)
                    {
                        case EditMode.OutputSingle:
                        case EditMode.OutputList:
                            FillOutputPlaces(L4);
                            break;

                        case EditMode.CreateNew:
                            FillEmptyLocationsAngel();
                            break;

                        case EditMode.Modif:
                        case EditMode.InputSingle:
                        case EditMode.InputList:
                            FillOutputPlaces(L4);
                            FillEmptyLocationsAngel();
                            break;
                    }
                    break;
                // Any other placement kind shows the availability label.
                default: labelAvailable.Visible = true; break;
            }
            // In pallet mode with Modif, the stored location text is restored after the lists
            // above were filled.
            if (CConfig.Pallet == 1 && m_Mode == EditMode.Modif)//palette
            {
                comboBoxLocation.Text = Prod.Emplacement;
            }

            // The location text is cleared for EVRAVIA_109 outside the input modes, and for
            // SELRODEX_131 in every mode that reaches this line.
            if ((!(m_Mode == EditMode.InputList || m_Mode == EditMode.InputSingle) && CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)) || CConfig.CUSTOM(CConfig.OEM.SELRODEX_131))
                comboBoxLocation.Text = "";
        }

        #endregion

        #region DispoLabel 
        /// <summary>
        /// Refreshes the photo, the location lists and the availability label for a stored product.
        /// It returns at once for Id &lt;= 0, which covers new products. When several customer
        /// rules match, the later ones overwrite dqcom.
        /// </summary>
        public void UpdateDispo(CProduct Prod)
        {
            decimal dqcom;
            dqcom = 0.0M;
            decimal dqpan;
            dqpan = 0.0M;
            if (Prod.Id <= 0) return;

            // display photo on photo block
            if (CConfig.Photo != 0 && m_UpdatePhoto != null)
            {
                string file = CPhotoAlbum.GetPhotoFile(Prod.Id);
                if (file != null) m_UpdatePhoto(file);
            }

            // Opens the connection only if needed and closes it after the queries, so the
            // DisplayPlaces call below runs with an open connection.
            bool opened = m_GSM.IsOpen();
            if (!opened) m_GSM.Open("UpdateDispo");
            DisplayPlaces(Prod);
            if (CConfig.Commande != 0)
            {
                dqcom = m_GSM.GetCommandesPending(Prod.Reference, DateTime.Now);
            }
            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                // These are static fields, so the new status strings stay in effect for all later
                // COrder use. The pending count then uses the overload without a date.
                COrder.SOLDEE = "Balanced";
                COrder.CREATION = "Created";
                dqcom = m_GSM.GetCommandesPending(Prod.Reference);
            }
            if (CConfig.Panier != 0)
            {
                dqpan = m_GSM.GetCartsQuantities(Prod.Reference);
            }
            if (CConfig.CUSTOM(CConfig.OEM.MELTAVAN_79))
            {
                dqcom = m_GSM.GetCommandesPending(Prod.Reference);
            }
            if (!opened) m_GSM.Close();

            // In InputList mode the label is hidden and its text is left as it was.
            if (m_Mode == EditMode.InputList)
                labelAvailable.Visible = false;
            else
            {
                if (Prod != null)
                {
                    // Example: with quantity 12, 3 pending and 1 reserved, the text is the stock
                    // word, ": 12", the ordered word, ": 3", then a new line with the reserved
                    // word and ": 1".
                    string availability = Local.Text("Dispo", 439) + ": " + Prod.Quantite;
                    if (CConfig.Commande != 0)
                    {
                        availability += Local.Text(" Commandé", " Ordered")
                            + ": " + dqcom;
                    }
                    if (CConfig.Panier != 0)
                    {
                        availability += "\r\n" + Local.Text(" Réservé", " Reserved")
                            + ": " + dqpan;
                    }
                    // When CompoCustomizable is 2 and the product is a composition, a line with
                    // the manufacturable quantity is added.
                    if (CConfig.CompoCustomizable == 2)
                    {
                        if (m_GSM.IsCompo(Prod.Reference))
                            availability += "\r\nFabricable : " + m_GSM.GetQteManufacturable(Prod.Reference);
                    }
                    labelAvailable.Text = availability;
                }
            }
            // PRIVONEX_117 always shows the label, even in InputList mode, and rebuilds the text
            // without the manufacturable line.
            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                labelAvailable.Visible = true;
                if (Prod != null)
                {
                    string availability = Local.Text("Dispo", 439) + ": " + Prod.Quantite;
                    if (CConfig.Commande != 0)
                    {
                        availability += Local.Text(" Commandé", " Ordered")
                            + ": " + dqcom;
                    }
                    if (CConfig.Panier != 0)
                    {
                        availability += "\r\n" + Local.Text(" Réservé", " Reserved")
                            + ": " + dqpan;
                    }
                    labelAvailable.Text = availability;
                }
            }
            switch (CConfig.Custom)
            {
                case CConfig.OEM.HELIOS_61:
                    // HELIOS_61: a designation containing "_C" forces the place to "OPS" and locks
                    // the location combo.
                    if (Prod.Designation.Contains("_C"))
                    {
                        SetPlace("OPS");
                        comboBoxLocation.Enabled = false;
                    }
                    break;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// m_EventMode is a plain bool, not a counter. A nested SetEvent/ClearEvent pair therefore
        /// clears the flag for the outer caller too, as happens when Set calls
        /// UpdateProductDisplay.
        /// </summary>
        bool InsideEvent()
        {
            return m_EventMode;
        }
        public void SetEvent()
        {
            m_EventMode = true;
        }
        public void ClearEvent()
        {
            m_EventMode = false;
        }
        #endregion

        #region DisplayProduct
        /// <summary>
        /// Writes every product field into its control, refilling the reference and designation
        /// lists for the product's family. It does nothing for a null product. When BaseOpened is
        /// false, it opens and closes the connection around its own queries.
        /// </summary>
        private void UpdateProductDisplay(CProduct Prod, bool BaseOpened = true)
        {
            if (Prod == null) return;
            SetEvent();
            // new product comment
            if (IsValidString(Prod.Comment))
                textBoxComment.SetText(Prod.Comment);
            comboBoxSupplier.SetText(Prod.Fournisseur);
            comboBoxFamily.SetText(Prod.Famille);
            if (!BaseOpened) m_GSM.Open("UpdateProductDisplay");
            if (IsValidString(Prod.Famille))
            {
                // Doubling single quotes keeps the family inside the SQL string literal; for
                // example, O'Neil becomes O''Neil.
                string famille = Prod.Famille.Replace("'", "''");
                MyFillCombo(comboBoxReference.comboBox, "SELECT DISTINCT reference FROM t_produits WHERE famille = '" + famille + "'", false);
                MyFillCombo(comboBoxDesignation.comboBox, "SELECT DISTINCT designation FROM t_produits WHERE famille = '" + famille + "' ORDER BY designation", false);
            }
            else
            {
                MyFillCombo(comboBoxDesignation.comboBox, "SELECT DISTINCT Designation FROM t_produits ORDER BY Designation ASC", false);
            }
            if (!BaseOpened) m_GSM.Close();
            comboBoxSubFamily.SetText(Prod.SousFamille);
            comboBoxReference.SetText(Prod.Reference);
            // Same index layout as in GetProduct: slot k reads m_reff[2k] and m_reff[2k+1].
            if (CConfig.MultipleSuppliers > 0)
            {
                textBoxReff0.Text = Prod.m_reff[0];
                comboBoxReff0.Text = Prod.m_reff[1];
            }
            if (CConfig.MultipleSuppliers > 1)
            {
                textBoxReff1.Text = Prod.m_reff[2];
                comboBoxReff1.Text = Prod.m_reff[3];
            }
            if (CConfig.MultipleSuppliers > 2)
            {
                textBoxReff2.Text = Prod.m_reff[4];
                comboBoxReff2.Text = Prod.m_reff[5];
            }
            if (CConfig.MultipleSuppliers > 3)
            {
                textBoxReff3.Text = Prod.m_reff[6];
                comboBoxReff3.Text = Prod.m_reff[7];
            }
            LoadRef2_6(Prod);
            comboBoxDesignation.SetText(Prod.Designation);
            comboBoxMoney.Text = Prod.Money;
            // These three flags are true only while the purchase and sale price boxes are being
            // written, so code that checks them sees these writes as coming from here.
            m_ModifTTC = true;
            m_NoEventPUA = true;
            m_NoEventPUV = true;
            textBoxPUA.Text = Prod.PUA.ToString();
            textBoxPUV.Text = Prod.PUV.ToString();
            m_NoEventPUA = false;
            m_NoEventPUV = false;
            m_ModifTTC = false;
            textBoxPUV2.Text = Prod.PU1.ToString();
            textBoxPUV3.Text = Prod.PU2.ToString();
            textBoxPUV4.Text = Prod.PU3.ToString();
            comboBoxUnit.Text = Prod.Unit;
            textBoxMini.Text = Prod.Mini.ToString();
            textBoxMaxi.Text = Prod.Maxi.ToString();
            // In pallet mode the family is copied into the product's own Client field, which
            // changes the object that was passed in.
            if (CConfig.PALLET == 1)//palette
            {
                Prod.Client = Prod.Famille;
            }
            if (IsValidString(Prod.Client)) comboBoxClient.SetText(Prod.Client);
            if (IsValidString(Prod.Project)) comboBoxProject.SetText(Prod.Project);
            // The date is skipped on creation. A year above 1 means a real date; DateTime.MinValue
            // (year 1) ticks the no-date box instead. DateTimePicker throws for a value outside
            // its range, which the catch reports.
            if (m_Mode != EditMode.CreateNew)
            {
                if (CConfig.ProprieteDate)
                {
                    try
                    {
                        if (Prod.ProprieteDate.Year > 1)
                            dateTimePickerProprietedate.Value = Prod.ProprieteDate;
                        else
                            checkBoxNoDLC.Checked = true;
                    }
                    catch
                    {
                        MessageBox.Show("Date  " + Prod.Reference + " = " + Prod.ProprieteDate.ToShortDateString() + " incorrecte ");
                    }
                }
            }
            // The serial combo is filled from the reference text now shown, not directly from
            // Prod.Reference.
            FillComboSerial(comboBoxReference.GetText());
            // The supplier is set again only when the combo already shows non-empty text.
            if (IsValidString(comboBoxSupplier.Text)) comboBoxSupplier.SetText(Prod.Fournisseur);

            // For PRIVONEX_117 with a known reference, the quantity defaults to 1 and is locked
            // when the family contains "§".
            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                if (Prod.Reference != null)
                {
                    textBoxQty.Text = "1";
                    bool b = Prod.Famille.Contains("§");
                    textBoxQty.Enabled = !b;
                }
            }
            // The customer-specific display runs before the availability refresh. The event flag
            // is cleared last, after both.
            SpecificProductDisplay(Prod);
            UpdateDispo(Prod);
            ClearEvent();
        }
        #endregion
    }
}
