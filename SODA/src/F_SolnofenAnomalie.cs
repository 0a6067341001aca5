/*
 * Edits one CAnomalie record kept in t_custom. Set must run before the form is shown: with ID 0 it
 * builds a new record from the given device fields, takes its ID from GetMaxID and inserts it at
 * once, otherwise it loads the stored record. Load copies the record into the controls and fills
 * the choice lists, Save copies the controls back and updates the row, and Cancel only closes, so
 * a record inserted by Set stays in the table.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace SODA
{
    public partial class F_SolnofenAnomalie : Form
    {
        CSODALib m_SODA = null;
        /// <summary>
        /// Record being edited; null until Set runs, then read by DataToForm and written by
        /// FormToData.
        /// </summary>
        CSODALib.CAnomalie m_Custom = null;
        public F_SolnofenAnomalie()
        {
            InitializeComponent();
        }

        public void SetColors(Color col1, Color Col2)
        {
            BackColor = col1;
            buttonCancel.BackColor = Col2;
            buttonSave.BackColor = Col2;
        }

        /// <summary>
        /// Magasin and Enseigne are only used when ID is 0; for an existing record the stored
        /// values are kept.
        /// </summary>
        public void Set(CSODALib lib, int ID, string IMEI, string Gamme, string Produit, string Magasin = "", string Enseigne = "")
        {
            m_SODA = lib;
            // Open, and the insert when there is one, add into err, which is reported through
            // Error only after Close.
            int err = m_SODA.Open();
            if (ID == 0)
            {
                m_Custom = new CSODALib.CAnomalie();
                m_Custom.IMEI = IMEI;
                m_Custom.Gamme = Gamme;
                m_Custom.Magasin = Magasin;
                m_Custom.Enseigne = Enseigne;
                m_Custom.Produit = Produit;
                m_Custom.Detail = "";                
                m_Custom.ID = m_SODA.GetMaxID("t_custom");
                err += m_SODA.InsertCustom(m_Custom);
            }
            else
                m_Custom = m_SODA.GetCustom(ID);
            m_SODA.Close();
            m_SODA.Error(err);
        }

        void DataToForm()
        {
            Text = "Anomalie " + m_Custom.IMEI;
            uC_MyComboType.SetText(m_Custom.Type);
            // Both anomaly and return dates are held as strings and converted with StringToDate
            // here; FormToData reads them back with GetValue, while DateCEAT sits in a plain text
            // control and passes through as text.
            uC_FieldDate1.SetDate(TelneRo.CPeriod.StringToDate(m_Custom.DateAnomalie));
            uC_MyTextDetail.SetText(m_Custom.Detail);
            uC_MyComboEnvoi.SetText(m_Custom.EnvoiCEAT);
            uC_FieldDateEnvoi.SetText(m_Custom.DateCEAT);
            uC_FieldDateRetour.SetDate(TelneRo.CPeriod.StringToDate(m_Custom.DateRetour));
            uC_MyTextTracking.SetText(m_Custom.Tracking);
            uC_MyComboEnseigne.SetText(m_Custom.Enseigne);
            uC_MyComboMagasin.SetText(m_Custom.Magasin);
        }

        void FormToData()
        {
            m_Custom.Type = uC_MyComboType.GetText();
            m_Custom.DateAnomalie = uC_FieldDate1.GetValue();
            m_Custom.Detail = uC_MyTextDetail.GetText();
            m_Custom.EnvoiCEAT = uC_MyComboEnvoi.GetText();
            m_Custom.DateCEAT = uC_FieldDateEnvoi.GetText();
            m_Custom.DateRetour = uC_FieldDateRetour.GetValue();
            m_Custom.Tracking = uC_MyTextTracking.GetText();
            m_Custom.Enseigne = uC_MyComboEnseigne.GetText();
            m_Custom.Magasin = uC_MyComboMagasin.GetText();
        }

        private void F_SolnofenAnomalie_Load(object sender, EventArgs e)
        {
            // Fields are filled before the lists are built, so the type is set again once its
            // items exist, falling back to PRODUIT when the record has none.
            DataToForm();
            uC_MyComboType.SetLabel("Type d'anomalie");
            uC_MyComboType.comboBox.Items.Add("SECU");
            uC_MyComboType.comboBox.Items.Add("VOL");
            uC_MyComboType.comboBox.Items.Add("PRODUIT");
            uC_MyComboType.SetText(string.IsNullOrEmpty(m_Custom.Type) ? "PRODUIT" : m_Custom.Type);
            uC_MyTextDetail.SetLabel("Détail");
            uC_FieldDate1.SetLabel("Date anomalie");
            uC_MyComboEnvoi.SetLabel("Envoi");
            uC_MyComboEnvoi.comboBox.Items.Add("W0");
            uC_MyComboEnvoi.comboBox.Items.Add("W30");
            uC_MyComboEnvoi.comboBox.Items.Add("W33");
            uC_FieldDateEnvoi.SetLabel("Date CEAT");
            // The Envoi combo's label is set twice; this later "Envoi CEAT" is the one that
            // remains.
            uC_MyComboEnvoi.SetLabel("Envoi CEAT");
            uC_MyTextTracking.SetLabel("Tracking");
            uC_FieldDateRetour.SetLabel("Date retour");
            uC_MyComboEnseigne.SetLabel("Enseigne");
            uC_MyComboEnseigne.comboBox.Items.Add("LANMERIO");
            uC_MyComboMagasin.SetLabel("Magasin");
            uC_MyComboMagasin.comboBox.Items.Add("Magasin");
            int dec = 56;
            uC_FieldDate1.SetLabelPosition(dec, 0);
            uC_FieldDateRetour.SetLabelPosition(dec, 0);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // FormToData must run first so UpdateCustom writes the edited values; the form closes
            // after Error whatever the result.
            FormToData();
            int erreur = m_SODA.Open();
            erreur += m_SODA.UpdateCustom(m_Custom);
            m_SODA.Close();
            m_SODA.Error(erreur);
            Close();
        }
    }
}
