/*
 * Fills the location combo box and handles a few events of this properties control. One path loads
 * location names from m_GSM sorted ascending; the other replaces the list with a single fixed
 * entry and selects it. Under the EVRAVIA_109 customization, pressing Enter resolves the typed
 * location through Specifique_EVRAVIA. Clicking the date label toggles a sentinel date and a red
 * highlight.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class UC_Properties : UC_Mother
    {
        public void InitPlacesTALDATRO()
        {
            // Clearing first keeps repeated calls from duplicating entries.
            comboBoxLocation.Items.Clear();
            List<string> dispos = m_GSM.GetCustomPlace("emplacement", "ORDER BY emplacement ASC");
            foreach (string s in dispos)
                comboBoxLocation.Items.Add(s);
        }

        public void InitPlaceEvravia()
        {
            comboBoxLocation.Items.Clear();
            comboBoxLocation.Items.Add("SYM_REC_000/NON DISPO");
            // Selecting index 0 shows the only entry; otherwise the box would look empty.
            comboBoxLocation.SelectedIndex=(0);
        }
        #region Colorer le label proprietedate
        private void labelProprietedate_Click(object sender, EventArgs e)
        {
            var lol = new DateTime(2111,11,11);
            // When the sentinel is already set, only the label color resets; the picker keeps the
            // sentinel date.
            if (dateTimePickerProprietedate.Value == lol) labelProprietedate.BackColor = BackColor;
            else
            {
                dateTimePickerProprietedate.Value =lol; 
                labelProprietedate.BackColor = Color.Red;
            }
        }
        #endregion

        private void ComboBoxLocation_DrawItem(object sender, DrawItemEventArgs e)
        {
        }

        private void comboBoxLocation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                // Only Enter triggers the lookup; other keys type normally.
                if (e.KeyChar != '\r')
                    return;
                string text;
                Tuple<string, string, string> place = Specifique_EVRAVIA.PlaceChangedEvravia(comboBoxLocation.Text, m_GSM, false, false);
                text = place.Item1;
                // A null resolved name clears the text instead of keeping what was typed.
                if (text!=null)
                    comboBoxLocation.Text = text;
                else comboBoxLocation.Text = "";

            }
        } 

        private void dateTimePickerProprietedate_ValueChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
