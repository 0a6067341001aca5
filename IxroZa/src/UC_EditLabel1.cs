/*
 * A user control for picking a product through linked combo boxes for family, sub-family,
 * designation and reference, plus an optional lot, all filled from the t_produits and t_lots
 * tables through one LibGSM instance. Each selection handler opens the connection, refills the
 * dependent lists, copies matching values into the sibling combos, then closes it. Four boolean
 * guards silence the SelectedIndexChanged handlers while code changes a combo itself, so a
 * programmatic change does not start another cascade. On load, CConfig and Local set the layout
 * and captions and the family list is filled. GetLabel then builds a CLabel4 from the current
 * selection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelneRo;
using FenviRia;
using System.Data.SqlClient;


namespace IxroZa
{
    public partial class UC_EditLabel1 : UC_Mother
    {
        /// <summary>
        /// Shared data-access object. The Fill and Update helpers never open it themselves; each
        /// handler opens it before calling them and closes it afterwards.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Each guard is set to false while code changes the matching combo, so that combo's
        /// handler returns at once; it is set back to true afterwards.
        /// </summary>
        bool m_FamilyChangedEnabled = true;
        bool m_SubFamilyChangedEnabled = true;
        bool m_DesignationChangedEnabled = true;
        bool m_ReferenceChangedEnabled = true;
        public UC_EditLabel1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. l'eau
        /// becomes l''eau; null is returned as null.
        /// </summary>
        static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// When the factory reports that no product is needed, the label is built straight from the
        /// five combo texts with an empty last argument; otherwise the factory builds it from the
        /// reference and lot.
        /// </summary>
        public CLabel4 GetLabel()
        {
            if (!LibLabelFactory.LabelNeedsProduct())
                return new CLabel4(comboBoxFamily.Text, comboBoxDesignation.Text, comboBoxReference.Text, comboBoxLot.Text, comboBoxSubFamily.Text, "");
            else
                return LibLabelFactory.MakeLabelFromProduct2(m_GSM, comboBoxReference.Text, comboBoxLot.Text, false);
        }
        public void LoadCombos3()
        {
        }

        public string GetReference()
        {
            return comboBoxReference.Text;
        }
        public string GetLot()
        {
            return comboBoxLot.Text;
        }

        /// <summary>
        /// LIKE is used, so a % or _ typed in the family acts as a wildcard. The sub-family guard
        /// stays off during the fill so its handler does not refill designations and references
        /// again.
        /// </summary>
        void FillComboSubFamily()
        {
            string SQL = "SELECT DISTINCT SousFamille FROM t_produits WHERE Famille LIKE '" + Escape(comboBoxFamily.Text) + "'";
            m_SubFamilyChangedEnabled = false;
            m_GSM.FillComboBox(comboBoxSubFamily, SQL);
            m_SubFamilyChangedEnabled = true;
        }

        void FillComboDesignation()
        {
            string SQL = "SELECT DISTINCT Designation FROM t_produits WHERE famille LIKE '" + Escape(comboBoxFamily.Text) + "'";
            // The sub-family filter is added only when sub-families are enabled in the
            // configuration and the sub-family text passes Tools.IsValidString; otherwise every
            // designation in the family is listed.
            if (CConfig.SousFamille && Tools.IsValidString(comboBoxSubFamily.Text))
                SQL += " AND SousFamille LIKE '" + Escape(comboBoxSubFamily.Text) + "'";
            m_DesignationChangedEnabled = false;
            m_GSM.FillComboBox(comboBoxDesignation, SQL);
            m_DesignationChangedEnabled = true;
        }

        void FillComboReference()
        {
            string SQL = "SELECT DISTINCT Reference FROM t_produits WHERE Famille LIKE '" + Escape(comboBoxFamily.Text) + "'";
            if (CConfig.SousFamille && Tools.IsValidString(comboBoxSubFamily.Text))
                SQL += " AND SousFamille LIKE '" + Escape(comboBoxSubFamily.Text) + "'";
            m_ReferenceChangedEnabled = false;
            m_GSM.FillComboBox(comboBoxReference, SQL);
            m_ReferenceChangedEnabled = true;
        }

        /// <summary>
        /// A reference with no product shows a message and leaves the text as it was; the guard is
        /// restored on both paths.
        /// </summary>
        void UpdateComboSubFamily(string reference)
        {
            m_SubFamilyChangedEnabled = false;
            CProduct prod = m_GSM.GetProductByReference(reference);
            if (prod != null)
                comboBoxSubFamily.Text = prod.SousFamille;
            else
                MessageBox.Show("Imossible de remplir la sous famille");
            m_SubFamilyChangedEnabled = true;
        }
        void UpdateComboFamily(string reference)
        {
            m_FamilyChangedEnabled = false;
            CProduct prod = m_GSM.GetProductByReference(reference);
            if (prod != null)
                comboBoxFamily.Text = prod.Famille;
            else
                MessageBox.Show("Imossible de remplir la famille");
            m_FamilyChangedEnabled = true;
        }

        void UpdateComboDesignation(string reference)
        {
            string SQL = "SELECT Designation FROM t_produits WHERE reference LIKE '" + Escape(reference) + "'";
            object val = m_GSM.GetValue(SQL, true);
            // Returning here, before the guard is touched, leaves the current designation text
            // unchanged.
            if (val == null)
                return;
            m_DesignationChangedEnabled = false;
            comboBoxDesignation.Text = val.ToString();
            m_DesignationChangedEnabled = true;
        }

        void UpdateComboReference(string designation)
        {
            string SQL = "SELECT Reference FROM t_produits WHERE designation LIKE '" + Escape(designation) + "'";
            object val = m_GSM.GetValue(SQL, true);
            if (val == null)
                return;
            m_ReferenceChangedEnabled = false;
            comboBoxReference.Text = val.ToString();
            m_ReferenceChangedEnabled = true;
        }

        /// <summary>
        /// Returns 1, with no message, when no product has this reference. Otherwise returns
        /// FillComboBox2's result and shows ErrorMsg when it is non-zero. Lots are matched on the
        /// exact reference.
        /// </summary>
        int FillComboLotFromRef()
        {
            CProduct prod = m_GSM.GetProductByReference(comboBoxReference.Text);
            if (prod == null)
                return 1;
            int res = m_GSM.FillComboBox2(comboBoxLot, "SELECT nom FROM t_lots WHERE Reference = '" + Escape(prod.Reference) + "'", true);
            if (res != 0)
                MessageBox.Show(m_GSM.ErrorMsg);
            return res;
        }
        int FillComboLotFromDesignation()
        {
            // The product is found by designation, but the lots are still looked up by that
            // product's reference.
            CProduct prod = m_GSM.GetProductByDesignation(comboBoxDesignation.Text);
            if (prod == null)
                return 1;
            int res = m_GSM.FillComboBox2(comboBoxLot, "SELECT nom FROM t_lots WHERE Reference = '" + Escape(prod.Reference) + "'", true);
            if (res != 0)
                MessageBox.Show(m_GSM.ErrorMsg);
            return res;
        }


        /// <summary>
        /// Leaves the family guard false on return, so filling the list starts no cascade; the Load
        /// handler resets it after setting the placeholder text.
        /// </summary>
        public void LoadCombos()
        {
            m_FamilyChangedEnabled = false;
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxFamily, "SELECT DISTINCT Famille FROM t_produits", true);
            m_GSM.Close();
        }

        void LoadReferences()
        {
            m_GSM.Open(null);
            m_GSM.FillComboBox2(comboBoxReference, "SELECT Reference FROM t_produits", true);
            m_GSM.Close();
        }

        /// <summary>
        /// The reference list is refilled first and the matching reference set next, both with the
        /// reference guard off, so the reference handler does not run in turn. Lots are filled only
        /// when a lot mode is configured.
        /// </summary>
        private void comboBoxDesignation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_DesignationChangedEnabled)
                return;
            m_GSM.Open(null);
            FillComboReference();
            UpdateComboReference(comboBoxDesignation.Text);
            if (CConfig.Lot != CConfig.TypLot.NONE)
                FillComboLotFromDesignation();
            m_GSM.Close();
        }

        /// <summary>
        /// The designation, sub-family and family are each found through their own product lookup;
        /// each Update helper turns off its own guard, so these assignments start no cascades.
        /// </summary>
        private void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_ReferenceChangedEnabled)
                return;
            m_GSM.Open(null);
            FillComboDesignation();
            UpdateComboDesignation(comboBoxReference.Text);
            UpdateComboSubFamily(comboBoxReference.Text);
            UpdateComboFamily(comboBoxReference.Text);
            if (CConfig.Lot != CConfig.TypLot.NONE)
                FillComboLotFromRef();
           m_GSM.Close();
        }

        /// <summary>
        /// A sub-family change refills the designation and reference lists only; the family and lot
        /// combos are left as they are.
        /// </summary>
        private void comboBoxLine1B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_SubFamilyChangedEnabled)
                return;
            m_GSM.Open(null);
            FillComboDesignation();
            FillComboReference();
            m_GSM.Close();
        }

        private void comboBoxFamille_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_FamilyChangedEnabled)
                return;
            int res = m_GSM.Open(null);
            // After this message, execution carries on into the fills below.
            if (res != 0)
                MessageBox.Show("La base n'est pas accessible pour comboBoxFamily_SelectedIndexChanged dans ControlBarCode");
            if (CConfig.SousFamille)
                FillComboSubFamily();
            FillComboDesignation();
            FillComboReference();
            m_GSM.Close();
        }


        /// <summary>
        /// Reacts only to Enter (character 13). Only the family guard is turned off here; the
        /// designation and sub-family guards stay on while their texts are set.
        /// </summary>
        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 13)
                return;
            m_FamilyChangedEnabled = false;
            string designation = comboBoxReference.Text;
            m_GSM.Open(null);
            CProduct prod = m_GSM.GetProductByReference(designation);
            if (prod != null)
            {
                comboBoxDesignation.Text = prod.Designation;
                comboBoxFamily.Text = prod.Famille;
                comboBoxSubFamily.Text = prod.SousFamille;
            }
            else
                MessageBox.Show("La référence n'existe pas !");
            m_GSM.Close();
            m_FamilyChangedEnabled = true;
        }

        /// <summary>
        /// Captions come from localized strings by numeric id; for the SYLARO_29 custom setting,
        /// three captions are then replaced with fixed English text.
        /// </summary>
        void SetLocalTexts()
        {
            labelLine1.Text = Local.Text(373);
            labelLine1B.Text = Local.Text(37);
            labelLine2.Text = Local.Text(375);
            labelLine3.Text = Local.Text(374);
            if (CConfig.Custom == CConfig.OEM.SYLARO_29)
            {
                labelLine1B.Text = "REF_SAP";
                labelLine2.Text = "Name";
                labelLine3.Text = "Barcode";
            }
        }

        private void UserControlEditLabel_Load(object sender, EventArgs e)
        {
            labelLine1B.Text = "Sous-famille";
            if (!CConfig.SousFamille)
            {
                // Without sub-families each lower row moves up one slot, and the order matters:
                // labelLine3 takes labelLine2's position (10,95) before labelLine2 moves up to
                // (10,52).
                labelLine3.Location = labelLine2.Location;
                comboBoxReference.Location = comboBoxDesignation.Location;
                labelLine2.Location = labelLine1B.Location;
                comboBoxDesignation.Location = comboBoxSubFamily.Location;
            }
            if (CConfig.Lot == CConfig.TypLot.NONE)
            {
                comboBoxLot.Visible = false;
                labelLot.Visible = false;
            }
            labelLine1.Text = "Famille";
            labelLine2.Text = "Désignation";
            labelLine3.Text = "Référence";
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73))
                LoadReferences();

            // The default connection is set before LoadCombos, which opens with null.
            m_GSM.SetDefaultConnection();
            LoadCombos();
            // The placeholder text is set while the family guard is still off from LoadCombos, so
            // it starts no cascade.
            comboBoxFamily.Text = "Famille";
            m_FamilyChangedEnabled = true;
            if (!Local.French())
                SetLocalTexts();
            // Runs last so that column names from the configuration override both the French and
            // the localized captions.
            RenameLabel();
        }
        /// <summary>
        /// Each of the four captions is replaced by its PRODUITS configuration value when one
        /// exists; a null value keeps the current caption.
        /// </summary>
        void RenameLabel()
        {
            string nouveau_nom = CConfig.GetValue("PRODUITS", "COL_FAMILLE");
            if (nouveau_nom != null)
                labelLine1.Text = nouveau_nom;
            nouveau_nom = CConfig.GetValue("PRODUITS", "COL_SOUSFAMILLE");
            if (nouveau_nom != null)
                labelLine1B.Text = nouveau_nom;
            nouveau_nom = CConfig.GetValue("PRODUITS", "COL_DESIGNATION");
            if (nouveau_nom != null)
                labelLine2.Text = nouveau_nom;
            nouveau_nom = CConfig.GetValue("PRODUITS", "COL_REFERENCE");
            if (nouveau_nom != null)
                labelLine3.Text = nouveau_nom;
        }


    }
}
