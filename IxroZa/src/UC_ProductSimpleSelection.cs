/*
 * Lets the user pick a product by family, then by reference or designation, and enter a quantity.
 * Init loads the families from t_produits. Choosing a family refills and clears the reference and
 * designation lists for that family. Resolving a reference or a designation fills in the other
 * combo and loads the product into m_Prod and m_ProdRef, while m_Qty follows the quantity box.
 * NoRefresh stops these handlers from setting each other off, and Init must run before any
 * selection because every handler uses m_GSM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public partial class UC_ProductSimpleSelection : UC_Mother
    {
        private LibGSM m_GSM = null;

        public CProduct m_Prod = null;
        public String m_ProdRef = null;

        public Decimal m_Qty = 0;

        public delegate void ChangeDelegate();
        private ChangeDelegate m_Delegate = null;

        /// <summary>
        /// Set while one handler writes into another combo, so the SelectedIndexChanged it raises
        /// returns early instead of running a second lookup.
        /// </summary>
        private bool NoRefresh = false;

        public bool m_AutoComplete = false;

        /// <summary>
        /// Read only in the Load handler, so NoQuantity must be called before the control loads.
        /// </summary>
        private bool m_NoQuantity = false;

        public UC_ProductSimpleSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback runs after a family change and after a reference is resolved, but not after
        /// a designation change.
        /// </summary>
        public void SetDelegate( ChangeDelegate Proc ) { 
            
            m_Delegate = Proc;
        }

        /// <summary>
        /// m_AutoComplete is read here, so SetAutoCompletion must come first to affect the family
        /// list. With autocompletion on, the same query runs a second time to build the suggestion
        /// list.
        /// </summary>
        public void Init(LibGSM gsm)
        {
            m_GSM = gsm;

            m_GSM.Open();

            string Query = "SELECT DISTINCT famille FROM t_produits";
            m_GSM.FillComboBox2(this.comboBoxFamilly, Query, true);
            if (m_AutoComplete)
            {
                List<object> values = m_GSM.ExecuteReader(Query);
                FendatraCombo.FillAutoCompletion(this.comboBoxFamilly, values);
            }

            // Under this configuration, every reference in the table becomes an autocompletion
            // entry, whatever m_AutoComplete says.
            if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117))
            {
                List<object> values = m_GSM.ExecuteReader("SELECT DISTINCT Reference FROM t_produits");
                FendatraCombo.FillAutoCompletion(this.comboBoxReference, values);
            }

            m_GSM.Close();
        }

        public void NoQuantity() { 
            m_NoQuantity = true;
        }
       

        public void SetAutoCompletion(bool autoComplete) { 
            m_AutoComplete = autoComplete;
        }

        public void SetEnglishTexts() { 
            labelFamilly.Text = "Category";
            labelQuantity.Text = " Quantity";
            labelReference.Text = "Reference";
            labelDesignation.Text = "Description";
        }

        public string SelectComboBoxFamily( int index )
        {
            // Setting the index can raise SelectedIndexChanged, which refills the reference and
            // designation lists before the text is returned.
            comboBoxFamilly.SelectedIndex = index;
            return comboBoxFamilly.Text;
        }

        public string GetComboBoxFamilyText()
        {
            return comboBoxFamilly.Text;
        }

        public string GetComboBoxReferenceText()
        {
            return comboBoxReference.Text;
        }

        public string GetComboBoxDesignationText()
        {
            return comboBoxDesignation.Text;
        }

        private void comboBoxFamilly_SelectedIndexChanged(object sender, EventArgs e)
        {

            string text = this.comboBoxFamilly.Text;
            if (!Tools.IsValidString2(text))
                return;

            // Raised before refilling and clearing the other two combos, so any selection events
            // they raise do not trigger lookups.
            NoRefresh = true;

            // A failed Open is reported, but the queries still run.
            if (m_GSM.Open() != 0)
            {
                m_GSM.Error();
            }

            string Query = "";

            Query = "SELECT DISTINCT reference FROM t_produits WHERE ";
            // Single quotes are doubled for SQL, so O'Neil becomes O''Neil inside the literal.
            Query += " (famille = '" + text.Replace("'", "''") + "') ";

            m_GSM.FillComboBox2(this.comboBoxReference, Query, true);
            if (m_AutoComplete)
            {
                List<object> values = m_GSM.ExecuteReader(Query);
                FendatraCombo.FillAutoCompletion(this.comboBoxReference, values);
            }

            Query = "SELECT DISTINCT designation FROM t_produits WHERE ";
            Query += " (famille = '" + text.Replace("'", "''") + "') ";


            m_GSM.FillComboBox2(this.comboBoxDesignation, Query, true);
            if (m_AutoComplete)
            {
                List<object> values = m_GSM.ExecuteReader(Query);
                FendatraCombo.FillAutoCompletion(this.comboBoxDesignation, values);
            }

            m_GSM.Close();

            this.comboBoxReference.Text = "";
            this.comboBoxDesignation.Text = "";

            NoRefresh = false;

            if (m_Delegate != null)
                m_Delegate();
            
        }

        /// <summary>
        /// Shared by the reference selection event and by Enter or Tab in the reference box, so a
        /// typed reference is resolved too.
        /// </summary>
        private void RefChanged() {

          if (NoRefresh == true)
                return;

            if (!Tools.IsValidString2(this.comboBoxReference.Text))
                return;
            int ret = 0;

            // When the connection is already open, ret stays 0 and no error is reported.
            if (m_GSM.IsOpen() == false)
             ret = m_GSM.Open();
            if (ret != 0)
            {
                m_GSM.Error();
            }

            string Query = "";

            Query = "SELECT designation FROM t_produits WHERE reference ='" + this.comboBoxReference.Text.Replace("'", "''") + "'";
            // Under this configuration, the designation handler is silenced so writing the
            // designation does not start a reverse lookup into the reference.
            if( CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117)) NoRefresh = true;
            this.comboBoxDesignation.Text = (string)m_GSM.GetValue(Query, true);

            // When the connection is no longer open, m_Prod keeps its previous product.
            if (m_GSM.IsOpen())
                m_Prod = m_GSM.GetProductByReference(this.comboBoxReference.Text);

            // Stored even when no product matches the text.
            m_ProdRef = this.comboBoxReference.Text;

            m_GSM.Close();

            NoRefresh = false;

            if (m_Delegate != null)
                m_Delegate();

        }

        private void ComboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefChanged();
        }

        /// <summary>
        /// Reverse lookup from designation to reference, and it does not call the change callback.
        /// </summary>
        private void ComboBoxDesignation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NoRefresh == true)
                return;
            if (!Tools.IsValidString2( this.comboBoxDesignation.Text))
                return;
            int ret = 0;


            if (m_GSM.IsOpen() == false)
                ret = m_GSM.Open();
            if (ret != 0)
            {
                m_GSM.Error();
            }

            string Query = "";

            Query = "SELECT reference  FROM t_produits WHERE designation ='" + this.comboBoxDesignation.Text.Replace("'", "''") + "'";

            this.comboBoxReference.Text = (string)m_GSM.GetValue(Query, true);

            if (m_GSM.IsOpen())
                m_Prod = m_GSM.GetProductByReference(this.comboBoxReference.Text);

            m_ProdRef = this.comboBoxReference.Text;
            m_GSM.Close();
            NoRefresh = false;
        }

        private void UC_ProductSimpleSelection_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);

            // With the designer sizes 331 and 108, each combo becomes 331 - 108 - 50 = 173 pixels
            // wide.
            comboBoxFamilly.Width = Width - labelDesignation.Width - 50;
            comboBoxReference.Width = Width - labelDesignation.Width - 50;
            comboBoxDesignation.Width =  Width - labelDesignation.Width - 50;

            // Widens the range so that any decimal, negative values included, can be entered.
            numericUpDownQuantity.Minimum = Decimal.MinValue;
            numericUpDownQuantity.Maximum = Decimal.MaxValue;

            if (m_NoQuantity)
            {
                // Changing the value from 0 to 1 raises ValueChanged, so m_Qty also becomes 1
                // while the box is hidden.
                numericUpDownQuantity.Value = 1;
                numericUpDownQuantity.Visible = false;
                labelQuantity.Visible = false;
            }


            // Runs at load time, so it overwrites labels set earlier, including the "Description"
            // text from SetEnglishTexts.
            if (!Local.IsFrench())
            {
                
                this.labelFamilly.Text = "Category";
                this.labelQuantity.Text = "Quantity";
                this.labelReference.Text = "Reference";
                this.labelDesignation.Text = "Designation";
            }
        }

        private void numericUpDownQuantity_ValueChanged(object sender, EventArgs e)
        {
            // m_Qty only changes here, so it stays 0 until the value first changes.
            m_Qty = numericUpDownQuantity.Value;
        }

        private void comboBoxReference_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Lets a reference typed by hand be resolved without picking it from the list.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
                RefChanged();
        }
    }
}
