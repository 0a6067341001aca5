/*
 * A WinForms user control for choosing the product a label is printed for, through linked combo
 * boxes for family, reference (or the alternate Ref2 column), designation and lot, plus an
 * optional DDM date. Choosing a family refills the reference and designation lists. Choosing a
 * reference or a designation looks up the matching value for the other box and refills the lots.
 * The three m_LineNChangedEnabled flags mute the SelectedIndexChanged handlers while code itself
 * rewrites a combo, so a refill does not cascade. Event handlers bracket their work with
 * m_GSM.Open(null) and Close(), and the private fill and update helpers they call run on that open
 * connection. GetLabel turns the current texts into a CLabel4 through LibLabelFactory, adding lot
 * data according to CConfig.Lot and CConfBC.m_Code128.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TelneRo;
using FenviRia;

namespace IxroZa
{
    /// <summary>
    /// <para> Cette classe contient un user and control </para>
    ///  
    /// </summary>

    public class UC_EditLabel0 : UC_Mother
    {

        private System.Windows.Forms.Label labelLot;
        /// <summary>
        /// Holds lot names read from t_lots for the current product. GetLot returns its text as
        /// typed or selected, with no check against the list.
        /// </summary>
        public ComboBox comboBoxLot;
        private Label labelLine3;
        private ComboBox comboBoxDesignation;
        private Label labelLine1;
        private ComboBox comboBoxFamily;
        private Label labelLine2;
        /// <summary>
        /// Lists product references, or Ref2 values when m_Ref2 is true. Every reference query in
        /// this class reads whichever column m_Ref2 selects.
        /// </summary>
        private ComboBox Reference;
        private CheckBox checkBoxRef;
        private DateTimePicker dateTimePickerDDM;
        private Label labelDDM;
        private GroupBox groupBoxLabel;
        private RadioButton radioButtonPlace;
        private RadioButton radioButtonProduct;
        /// <summary>
        /// Database helper shared by every method. Callers open it before querying and close it
        /// after, and the private fill helpers expect it to be already open.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();

        /// <summary>
        /// When a flag is false, its SelectedIndexChanged handler returns at once. Line1 guards the
        /// family combo, Line2 the designation combo and Line3 the reference combo. Each flag is
        /// cleared only around code that rewrites that combo.
        /// </summary>
        private bool m_Line1ChangedEnabled = true;
        private bool m_Line2ChangedEnabled = true;
        private bool m_Line3ChangedEnabled = true;


        private int m_LabelCode = 0;
        /// <summary>
        /// Chooses the Ref2 column over Reference in the reference queries. The checkbox and clicks
        /// on the reference caption toggle it.
        /// </summary>
        public bool m_Ref2 = false;

        /// <summary>Nécessaire pour la conception du concepteur (designer).</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds the controls only. Configuration and the family list are loaded later by the Load
        /// handler, so the combos stay empty until the control is shown.
        /// </summary>
        public UC_EditLabel0()
        {
            InitializeComponent();


        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        public void LoadCombos3()
        {
            // Reloads the family list. It does nothing under the EVRAVIA_109 customisation,
            // because FillComboFamily returns early there.
            FillComboFamily();
        }


        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/


        public string GetLot()
         {
            return comboBoxLot.Text;
         }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public void InitEVRAVIA()
        {
            // Puts the control in EVRAVIA product mode: mode 0, family and designation boxes
            // disabled, and the reference caption changed to a search prompt. Checking
            // radioButtonProduct raises its CheckedChanged handler if it was not already checked,
            // and that handler also clears the three combos.
            UC_BarCode.m_ModeEVRAVIA = 0;

            labelLine1.Text = "";


            comboBoxFamily.Enabled = false;

            labelLine2.Text = "Recherche";


            labelLine3.Text = "";


            comboBoxDesignation.Enabled = false;
            radioButtonProduct.Checked = true;
        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private static string SqlEscape(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, and turns
            // null into an empty string. For example O'Neil becomes O''Neil. In the LIKE queries,
            // % and _ keep their pattern meaning.
            return value == null ? "" : value.Replace("'", "''");
        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private CLabel4 LotLabel1(string title)
        {

            // Builds the label in the older lot layout. With no product for the reference, the
            // caller's title is kept. Otherwise the title becomes "LOT", or the lot name and its
            // short DLC date when the lot is found. When CConfBC.m_Code128 is 3 and a lot is
            // found, the lot name is also joined to the barcode.
            CLabel4 theLabel = null;


            // The connection is open only for the two lookups and is closed before
            // LibLabelFactory.GetLabel receives m_GSM.
            m_GSM.Open(null);
            CProduct prod = m_GSM.GetProductByReference(Reference.Text);

            if (prod == null)
            {
                m_GSM.Close();
                return theLabel = LibLabelFactory.GetLabel(m_GSM, Reference.Text, comboBoxDesignation.Text, comboBoxFamily.Text, title, false);
            }



            // From here on the caller's title is dropped, even when no matching lot exists.
            title = "LOT";
            CLot lot = m_GSM.GetLotByNameAndProdID(comboBoxLot.Text, prod.Id);
            m_GSM.Close();
            if (lot != null)
                title = lot.Nom + " " + lot.Dlc.ToShortDateString();

            string code = Reference.Text;

            // Example: reference "A12" with lot "L7" gives the barcode "A12_L7". Other m_Code128
            // values keep the bare reference.
            if (CConfBC.m_Code128 == 3 && lot != null)
                code = code + "_" + lot.Nom;

            theLabel = LibLabelFactory.GetLabel(m_GSM, code, comboBoxDesignation.Text, comboBoxFamily.Text, title, false);

            return theLabel;
        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private CLabel4 LotLabel2022(string title)
        {

            // Builds the label in the lot layout chosen by m_Code128 108. The barcode is always
            // the bare reference. If the product is unknown, the title is empty. If the lot is not
            // found, the caller's title stays.
            m_GSM.Open(null);
            CProduct prod = m_GSM.GetProductByReference(Reference.Text);


            if (prod == null)
            {
                m_GSM.Close();
                return LibLabelFactory.GetLabel(m_GSM, Reference.Text, comboBoxDesignation.Text, comboBoxFamily.Text, "", false);
            }


            CLot lot = m_GSM.GetLotByNameAndProdID(comboBoxLot.Text, prod.Id);
            m_GSM.Close();
            if (lot != null)
            {
                title = lot.Nom;

                // The DLC date is added only when a DLC mode is configured and PRIVONEX_117 is not
                // active. Lot "L7" gives "L7 <short date>" in the first case and just "L7"
                // otherwise.
                if (CConfig.DLC != CConfig.DLCs.NONE)
                    if (!CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
                        title = title + " " + lot.Dlc.ToShortDateString();
            }



            return LibLabelFactory.GetLabel(m_GSM, Reference.Text, comboBoxDesignation.Text, comboBoxFamily.Text, title, false);
            
            
            
        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public string GetReference()
        {
            // Returns the Reference value or the Ref2 value, depending on m_Ref2, as it stands in
            // the box.
            return Reference.Text;

        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public string GetDesignation()
        {
            return comboBoxDesignation.Text;

        }
        public string GetFamille()
        {
            return comboBoxFamily.Text;

        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public CLabel4 GetLabel(string title)
        {

            // Returns null after a message if the reference text fails Tools.IsValidString.
            // Otherwise there are three routes: with no lot mode, a plain label with the caller's
            // title; with m_Code128 108, LotLabel2022; for any other value, LotLabel1.
            CLabel4 theLabel = null;


            if (!Tools.IsValidString(Reference.Text))
            {
                Local.MsgBox("Pas de code-barres!", 631);
                return theLabel;
            }

            if (CConfig.Lot == CConfig.TypLot.NONE)
                return theLabel = LibLabelFactory.GetLabel(m_GSM, Reference.Text, comboBoxDesignation.Text, comboBoxFamily.Text, title, false);


            if (CConfBC.m_Code128 == 108)
                return LotLabel2022(title);

            theLabel = LotLabel1(title);
            return theLabel;

        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private void FillComboReference()
        {
            // Lists the distinct references of the products whose Famille matches the family text
            // through LIKE. The connection must already be open.
            string sql = "SELECT DISTINCT Reference ";
            if (m_Ref2)
                sql = "SELECT DISTINCT Ref2 ";

            sql = sql + "FROM t_produits WHERE Famille LIKE '" + SqlEscape(comboBoxFamily.Text) + "'";
            // Without the guard, the refill and the reset to -1 would fire
            // comboBoxReference_SelectedIndexChanged, which requeries the designation and the
            // lots. The -1 leaves no reference selected after a family change.
            m_Line3ChangedEnabled = false;
            m_GSM.FillComboBox(Reference, sql);
            Reference.SelectedIndex = -1;
            m_Line3ChangedEnabled = true;
            
           
        }


        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/



        private void FillComboDesignation()
        {
            // Same pattern as FillComboReference, for designations of the current family, with
            // Line2 muting the designation handler during the refill.
            string sql = "SELECT DISTINCT Designation FROM t_produits WHERE famille LIKE '" + SqlEscape(comboBoxFamily.Text) + "'";
            m_Line2ChangedEnabled = false;
            m_GSM.FillComboBox(comboBoxDesignation, sql);
            comboBoxDesignation.SelectedIndex = -1;
            m_Line2ChangedEnabled = true;

        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private void UpdateComboDesignation(string reference)
        {
            

            // Copies the first designation found for the given reference (matched on Ref2 when
            // m_Ref2 is true) into the designation box. Under the MELMENIX_13 placement, the ref2
            // column is shown there instead. If nothing is found, the box keeps its text.
            string sql = "SELECT Designation FROM t_produits ";

            if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13)) 
               sql = "SELECT ref2 FROM t_produits ";

            if (m_Ref2)
                    sql = sql + " WHERE Ref2 LIKE '" + SqlEscape(reference) + "'";
            else
                    sql = sql + " WHERE Reference LIKE '" + SqlEscape(reference) + "'";
                

            object d = m_GSM.GetValue(sql, true);
            // Setting Text can select a matching list item and raise SelectedIndexChanged, so the
            // designation handler is muted first to avoid a lookup loop back to the reference.
            m_Line2ChangedEnabled = false;

            if (d != null)
                comboBoxDesignation.Text = d.ToString();

            m_Line2ChangedEnabled = true;



        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private void UpdateComboReference(string designation)
        {
       
                // Mirror of UpdateComboDesignation: puts the first Reference (or Ref2) value whose
                // Designation matches into the reference box, and leaves it unchanged when there
                // is no match.
                string sql = "SELECT Reference ";
                if (m_Ref2)
                    sql = "SELECT Ref2 ";

                sql = sql + " FROM t_produits WHERE Designation LIKE '" + SqlEscape(designation) + "'";


            
            object d = m_GSM.GetValue(sql, true);
            m_Line3ChangedEnabled = false;
            if (d != null)
                Reference.Text = d.ToString();
            m_Line3ChangedEnabled = true;

        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public void FillComboFamily()
        {

            // Unlike the other fill helpers, this one opens and closes its own connection. Line1
            // is cleared so that loading the list does not run ComboBox1Changed.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                return;

            m_Line1ChangedEnabled = false;
            m_GSM.Open(null);

            m_GSM.FillComboBox2(comboBoxFamily, "SELECT DISTINCT Famille FROM t_produits", true);

            m_GSM.Close();
            m_Line1ChangedEnabled = true;
        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/


        private void comboBoxDesignation_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The reference list is refilled before the matching reference is set, because the
            // refill resets the selection to -1 and would otherwise clear the value just looked
            // up.
            if (!m_Line2ChangedEnabled)
                return;

            m_GSM.Open(null);
            FillComboReference();
            UpdateComboReference(comboBoxDesignation.Text);

            // Lots follow the product found by its designation.
            if (CConfig.Lot != 0)
                FillComboLotFromDesignation();

            m_GSM.Close();
        
        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Mirror of the designation handler: refill designations, show the one matching the
            // reference, then load that product's lots.
            if (!m_Line3ChangedEnabled)
                return;
            
            m_GSM.Open(null);
            FillComboDesignation();
            UpdateComboDesignation(Reference.Text);

            if (CConfig.Lot != 0)
                FillComboLotFromRef();


            m_GSM.Close();
        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private void comboBoxFamille_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Family choices made by the user refill both dependent lists. Programmatic fills of
            // the family box return here.
            if (!m_Line1ChangedEnabled)
                return;

            ComboBox1Changed();
        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private void checkBoxRef_CheckedChanged(object sender, EventArgs e)
        {
            // The reference values come from another column once m_Ref2 changes, so both lists are
            // rebuilt for the current family.
            m_Ref2 =  checkBoxRef.Checked;
            ComboBox1Changed();
        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private void ComboBox1Changed()
        {
            // A failed open only shows a message. The fills still run afterwards.
            int err = m_GSM.Open(null);
            if (err != 0)
                MessageBox.Show("Cannot access database");

            FillComboReference();
            FillComboDesignation();

            m_GSM.Close();
        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private int FillComboLotFromRef()
        {
            // Returns 1 when no product has this reference, leaving the old lot items in place.
            // Otherwise it returns FillComboBox2's code and shows the helper's message when that
            // code is not 0. Lots are matched on the product's Reference column, even when the box
            // shows Ref2.
            CProduct prod = m_GSM.GetProductByReference(Reference.Text);
            if (prod == null)
                return 1;
            int err = m_GSM.FillComboBox2(comboBoxLot, "SELECT nom FROM t_lots WHERE Reference = '" + SqlEscape(prod.Reference) + "'", true);
            if (err != 0)
                MessageBox.Show(m_GSM.ErrorMsg);

            return err;

        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private int FillComboLotFromDesignation()
        {
            // Same as FillComboLotFromRef, but the product is found by the designation text.
            CProduct prod = m_GSM.GetProductByDesignation(comboBoxDesignation.Text);
            if (prod == null)
                return 1;
            int err = m_GSM.FillComboBox2(comboBoxLot, "SELECT nom FROM t_lots WHERE Reference = '" + SqlEscape(prod.Reference) + "'", true);
            if (err != 0)
                MessageBox.Show(m_GSM.ErrorMsg);

            return err;


        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public void SetText(string tx1, string tx2, string tx3)
        {
            // Sets the three row captions: family, reference and designation, from top to bottom.
            // Under EVRAVIA_109 the captions are overwritten at once by InitEVRAVIA.
            labelLine1.Text = tx1;
            labelLine2.Text = tx2;
            labelLine3.Text = tx3;

            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                InitEVRAVIA();


        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        public void SetLabel(int Code)
        {

            // The Ref. Externe checkbox appears only when CConfig.Ref1_Ref2 is set, and then the
            // reference row caption reads "EAN".
            m_LabelCode = Code;
            checkBoxRef.Visible = CConfig.Ref1_Ref2;
            if (checkBoxRef.Visible)
                labelLine2.Text = "EAN";
        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private void SetLocalTexts()
        {

            // Text 374 goes to labelLine2 because that label captions the reference row, and
            // labelLine3 captions the designation row.
            labelLine1.Text = Local.Text(373);
            labelLine3.Text = Local.Text(375);
            labelLine2.Text = Local.Text(374);
            labelLot.Text = Local.Text(376);

        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/

        private void labelLine3_Click(object sender, EventArgs e)
        {
            // Wired to the click of labelLine2, the reference caption. Only when CConfig.Option is
            // non-zero, it toggles between Reference and Ref2 by comparing the caption text. Any
            // other caption, such as "EAN" or a translated one, switches to Reference on the first
            // click.
            if (CConfig.Option == 0)
                return;

            if (labelLine2.Text == "Reference")
            {
                labelLine2.Text = "Ref2";
                m_Ref2 = true;
            }
            else
            {
                labelLine2.Text = "Reference";
                m_Ref2 = false;
            }

            ComboBox1Changed();

        }
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private void UserControlEditLabel_Load(object sender, EventArgs e)
        {

            // Loads the barcode settings, then hides the lot controls when no lot mode is set,
            // then loads the general configuration.
            CConfBC.Open("GSM.ini");


            if (CConfig.Lot == CConfig.TypLot.NONE)
            {
                comboBoxLot.Visible = false;
                labelLot.Visible = false;
            }


            CConfig.Open("GSM.ini");

            // The default connection is set before the first Open, which FillComboFamily performs
            // next.
            m_GSM.SetDefaultConnection();
            FillComboFamily();

            if (!Local.French())
                SetLocalTexts();

            // The DDM date row is shown only for the MINOTERIE_91 customisation. GetDDM reads the
            // picker either way.
            dateTimePickerDDM.Visible = CConfig.CUSTOM(CConfig.OEM.MINOTERIE_91);
            labelDDM.Visible = CConfig.CUSTOM(CConfig.OEM.MINOTERIE_91);

            // Under PRIVONEX_117 the lot row is captioned as a serial number, and the reference
            // box autocompletes from every product reference.
            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                labelLot.Text = "SN :";

                m_GSM.Open(null);

                List<object> fams = m_GSM.ExecuteReader("SELECT Reference FROM t_produits");
                m_GSM.Close();
                FendatraCombo.FillAutoCompletion(Reference, fams);

            }

            // The product/place choice is shown only under EVRAVIA_109.
            groupBoxLabel.Visible = false;
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                groupBoxLabel.Visible = true;
            
        }

        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        /*======================================================================*/
        private void comboBox3_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Acts only on Enter. Outside EVRAVIA, Reference_PreviewKeyDown also reacts to Enter
            // with the same lookup, so both handlers run for one key press.
            if (e.KeyChar != '\r')

                return;
                // Writing the family text can select a family item. The Line1 guard stops that
                // from rebuilding and clearing the reference and designation lists.
                m_Line1ChangedEnabled = false;
                string reference = Reference.Text;


                m_GSM.Open(null);

                CProduct prod = m_GSM.GetProductByReference(reference);

                if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                {
                    
                    // Under EVRAVIA, the three boxes are filled by Specifique_EVRAVIA, which is
                    // also passed a null prod when the reference is unknown.
                    Specifique_EVRAVIA.LabelChoiceEVRAVIA(prod, reference, m_GSM, comboBoxDesignation, comboBoxFamily, Reference);

                }
                else
                {

                    if (prod != null)
                    {

                        // The reference text is replaced by the stored Reference value, so a
                        // Ref2-style entry is shown as the main reference.
                        comboBoxDesignation.Text = prod.Designation;
                        comboBoxFamily.Text = prod.Famille;
                        Reference.Text = prod.Reference;

                    }
                    else
                        MessageBox.Show("La référence n'existe pas !");
                }
                m_GSM.Close();
                m_Line1ChangedEnabled = true;



        }

        /// <summary>
        /// Clears only the displayed texts. The list items and the lot box stay as they were.
        /// </summary>
        public void ResetCombo()
        {
            comboBoxDesignation.Text = "";
            comboBoxFamily.Text = "";
            Reference.Text = "";
        }
        /*====================================================================*/
        /*====================================================================*/
        /*====================================================================*/
        public string GetDDM()
        {
            // Formats the picked date as yyMMdd with zero padding. For example, 5 March 2024 gives
            // "24" + "03" + "05" = "240305". Substring(2, 2) relies on the picker year having four
            // digits.
            string ddm = "";

            DateTime dt = dateTimePickerDDM.Value;

            string y = dt.Year.ToString();
            y = y.Substring(2, 2);

            string m = dt.Month.ToString();
            if (m.Length == 1)
                m = "0" + m;

            string d = dt.Day.ToString();
            if (d.Length == 1)
                d = "0" + d; 

            ddm = y + m + d;

            return ddm;

            }
        /*====================================================================*/
        /*====================================================================*/
        /*====================================================================*/
        /*====================================================================*/
        private void Reference_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Key value 13 is Enter. EVRAVIA is excluded because comboBox3_KeyPress handles that
            // case.
            if (e.KeyValue != 13)
                return;

            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                return;

            
            m_Line1ChangedEnabled = false;
            string reference = Reference.Text;


            m_GSM.Open(null);

            CProduct prod = m_GSM.GetProductByReference(reference);

            if (prod != null)
            {

                comboBoxDesignation.Text = prod.Designation;
                comboBoxFamily.Text = prod.Famille;
                Reference.Text = prod.Reference;

            }
            else
                MessageBox.Show("La référence n'existe pas !");
            m_GSM.Close();
            m_Line1ChangedEnabled = true;



        }

        private void radioButtonProduct_CheckedChanged(object sender, EventArgs e)
        {
            // Product labels use mode 0 in the static UC_BarCode.m_ModeEVRAVIA, and the three
            // combos are cleared so that a search starts fresh.
            UC_BarCode.m_ModeEVRAVIA = 0;

            labelLine1.Text = "";


            comboBoxFamily.Enabled = false;

            labelLine2.Text = "Recherche";


            labelLine3.Text = "";


            comboBoxDesignation.Enabled = false;

            ResetCombo();
        }

        private void radioButtonPlace_CheckedChanged(object sender, EventArgs e)
        {
            // Place labels use mode 1. Otherwise the steps are the same as for product mode.
            UC_BarCode.m_ModeEVRAVIA = 1;

            labelLine1.Text = "";


            comboBoxFamily.Enabled = false;

            labelLine2.Text = "Recherche";


            labelLine3.Text = "";


            comboBoxDesignation.Enabled = false;

            ResetCombo();

        }

        /*====================================================================*/
        /*====================================================================*/
        /*====================================================================*/

        #region Code du concepteur de composants

        protected override void Dispose(bool disposing)
        {
            // Frees the designer component container, when one exists, before the base control is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The reference combo gets three handlers (selection,
        /// KeyPress and PreviewKeyDown), and labelLine2's Click runs labelLine3_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLot = new System.Windows.Forms.Label();
            this.comboBoxLot = new System.Windows.Forms.ComboBox();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.comboBoxDesignation = new System.Windows.Forms.ComboBox();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.comboBoxFamily = new System.Windows.Forms.ComboBox();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.Reference = new System.Windows.Forms.ComboBox();
            this.checkBoxRef = new System.Windows.Forms.CheckBox();
            this.dateTimePickerDDM = new System.Windows.Forms.DateTimePicker();
            this.labelDDM = new System.Windows.Forms.Label();
            this.groupBoxLabel = new System.Windows.Forms.GroupBox();
            this.radioButtonPlace = new System.Windows.Forms.RadioButton();
            this.radioButtonProduct = new System.Windows.Forms.RadioButton();
            this.groupBoxLabel.SuspendLayout();
            this.SuspendLayout();
            // labelLot
            this.labelLot.AutoSize = true;
            this.labelLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLot.Location = new System.Drawing.Point(598, 61);
            this.labelLot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLot.Name = "labelLot";
            this.labelLot.Size = new System.Drawing.Size(33, 20);
            this.labelLot.TabIndex = 114;
            this.labelLot.Text = "Lot";
            // comboBoxLot
            this.comboBoxLot.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLot.FormattingEnabled = true;
            this.comboBoxLot.Location = new System.Drawing.Point(689, 58);
            this.comboBoxLot.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxLot.Name = "comboBoxLot";
            this.comboBoxLot.Size = new System.Drawing.Size(200, 28);
            this.comboBoxLot.TabIndex = 113;
            // labelLine3
            this.labelLine3.AutoSize = true;
            this.labelLine3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine3.Location = new System.Drawing.Point(4, 107);
            this.labelLine3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new System.Drawing.Size(98, 20);
            this.labelLine3.TabIndex = 110;
            this.labelLine3.Text = "Designation";
            // comboBoxDesignation
            this.comboBoxDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDesignation.FormattingEnabled = true;
            this.comboBoxDesignation.Location = new System.Drawing.Point(149, 104);
            this.comboBoxDesignation.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(435, 28);
            this.comboBoxDesignation.TabIndex = 109;
            this.comboBoxDesignation.SelectedIndexChanged += new System.EventHandler(this.comboBoxDesignation_SelectedIndexChanged);
            // labelLine1
            this.labelLine1.AutoSize = true;
            this.labelLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine1.Location = new System.Drawing.Point(4, 15);
            this.labelLine1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new System.Drawing.Size(63, 20);
            this.labelLine1.TabIndex = 108;
            this.labelLine1.Text = "Famille";
            // comboBoxFamily
            this.comboBoxFamily.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxFamily.FormattingEnabled = true;
            this.comboBoxFamily.Location = new System.Drawing.Point(149, 9);
            this.comboBoxFamily.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.comboBoxFamily.Name = "comboBoxFamily";
            this.comboBoxFamily.Size = new System.Drawing.Size(435, 28);
            this.comboBoxFamily.TabIndex = 107;
            this.comboBoxFamily.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamille_SelectedIndexChanged);
            // labelLine2
            this.labelLine2.AutoSize = true;
            this.labelLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine2.Location = new System.Drawing.Point(4, 62);
            this.labelLine2.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new System.Drawing.Size(86, 20);
            this.labelLine2.TabIndex = 106;
            this.labelLine2.Text = "Reference";
            this.labelLine2.Click += new System.EventHandler(this.labelLine3_Click);
            // Reference
            this.Reference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Reference.FormattingEnabled = true;
            this.Reference.Location = new System.Drawing.Point(149, 57);
            this.Reference.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.Reference.Name = "Reference";
            this.Reference.Size = new System.Drawing.Size(435, 28);
            this.Reference.TabIndex = 105;
            this.Reference.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            this.Reference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox3_KeyPress);
            this.Reference.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Reference_PreviewKeyDown);
            // checkBoxRef
            this.checkBoxRef.AutoSize = true;
            this.checkBoxRef.Location = new System.Drawing.Point(620, 16);
            this.checkBoxRef.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxRef.Name = "checkBoxRef";
            this.checkBoxRef.Size = new System.Drawing.Size(129, 25);
            this.checkBoxRef.TabIndex = 115;
            this.checkBoxRef.Text = "Ref. Externe";
            this.checkBoxRef.UseVisualStyleBackColor = true;
            this.checkBoxRef.CheckedChanged += new System.EventHandler(this.checkBoxRef_CheckedChanged);
            // dateTimePickerDDM
            this.dateTimePickerDDM.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDDM.Location = new System.Drawing.Point(689, 101);
            this.dateTimePickerDDM.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePickerDDM.Name = "dateTimePickerDDM";
            this.dateTimePickerDDM.Size = new System.Drawing.Size(200, 27);
            this.dateTimePickerDDM.TabIndex = 116;
            // labelDDM
            this.labelDDM.AutoSize = true;
            this.labelDDM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDDM.Location = new System.Drawing.Point(598, 107);
            this.labelDDM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDDM.Name = "labelDDM";
            this.labelDDM.Size = new System.Drawing.Size(49, 20);
            this.labelDDM.TabIndex = 117;
            this.labelDDM.Text = "DDM";
            // groupBoxLabel
            this.groupBoxLabel.Controls.Add(this.radioButtonPlace);
            this.groupBoxLabel.Controls.Add(this.radioButtonProduct);
            this.groupBoxLabel.Location = new System.Drawing.Point(8, 142);
            this.groupBoxLabel.Name = "groupBoxLabel";
            this.groupBoxLabel.Size = new System.Drawing.Size(355, 73);
            this.groupBoxLabel.TabIndex = 118;
            this.groupBoxLabel.TabStop = false;
            this.groupBoxLabel.Text = "Etiquettes";
            // radioButtonPlace
            this.radioButtonPlace.AutoSize = true;
            this.radioButtonPlace.Location = new System.Drawing.Point(152, 32);
            this.radioButtonPlace.Name = "radioButtonPlace";
            this.radioButtonPlace.Size = new System.Drawing.Size(154, 25);
            this.radioButtonPlace.TabIndex = 1;
            this.radioButtonPlace.TabStop = true;
            this.radioButtonPlace.Text = "Emplacements";
            this.radioButtonPlace.UseVisualStyleBackColor = true;
            this.radioButtonPlace.CheckedChanged += new System.EventHandler(this.radioButtonPlace_CheckedChanged);
            // radioButtonProduct
            this.radioButtonProduct.AutoSize = true;
            this.radioButtonProduct.Location = new System.Drawing.Point(19, 32);
            this.radioButtonProduct.Name = "radioButtonProduct";
            this.radioButtonProduct.Size = new System.Drawing.Size(96, 25);
            this.radioButtonProduct.TabIndex = 0;
            this.radioButtonProduct.TabStop = true;
            this.radioButtonProduct.Text = "Produits";
            this.radioButtonProduct.UseVisualStyleBackColor = true;
            this.radioButtonProduct.CheckedChanged += new System.EventHandler(this.radioButtonProduct_CheckedChanged);
            // UC_EditLabel0
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLabel);
            this.Controls.Add(this.labelDDM);
            this.Controls.Add(this.dateTimePickerDDM);
            this.Controls.Add(this.checkBoxRef);
            this.Controls.Add(this.labelLot);
            this.Controls.Add(this.comboBoxLot);
            this.Controls.Add(this.labelLine3);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.labelLine1);
            this.Controls.Add(this.comboBoxFamily);
            this.Controls.Add(this.labelLine2);
            this.Controls.Add(this.Reference);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UC_EditLabel0";
            this.Size = new System.Drawing.Size(916, 218);
            this.Load += new System.EventHandler(this.UserControlEditLabel_Load);
            this.groupBoxLabel.ResumeLayout(false);
            this.groupBoxLabel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
