/*
 * Collects the quantity and destination for moving one box out of its current place. The caller
 * must pass the data source and the box through Set before the form loads, because Load reads both
 * to fill the known-places combo from t_places and the aisle combo. SetRichMode chooses whether
 * Save reads the destination from the text box or from the combos. Picking an aisle fills the
 * free-place combo; for numbered aisles this checks every generated place code against the data
 * source. Save leaves its results in the public fields and closes only when both values are valid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    public partial class MovingBoxForm : Form
    {
        /// <summary>
        /// Opened and closed around each query rather than held open; left null until Set runs.
        /// </summary>
        private LibGSM m_GSM;
        private CBox m_Box;
        /// <summary>
        /// Read by the caller after the dialog closes; Cancel sets m_Quantity to zero and leaves
        /// m_Destination as it was.
        /// </summary>
        public decimal m_Quantity;
        public string m_Destination;
        /// <summary>
        /// FreePlaces uses only the first three letters, A to C.
        /// </summary>
        char[] LIST_PAL = { 'A', 'B', 'C', 'D', 'E' };
        /// <summary>
        /// Numbered aisles; FreePlaces uses an aisle's position in this array to pick its rack
        /// count.
        /// </summary>
        string[] LIST_RANG = { "A01", "A02", "B03", "B04", "C05", "C06", "D07", "D08", "N09", "N10" };

        public MovingBoxForm()
        {
            InitializeComponent();
            // For the Jalvirel configuration only, typed destinations are forced to upper case.
            if (CConfig.Custom == CConfig.OEM.Jalvirel) textBoxDestination.CharacterCasing = CharacterCasing.Upper;
        }

        /// <summary>
        /// Mode 0 leaves only the typed destination. Mode 1 swaps it for the item's known places.
        /// Mode 2 hides the text box and shows the aisle and free-place combos, so Save reads the
        /// combos. Any other value keeps the designer layout.
        /// </summary>
        public void SetRichMode(int rich)
        {
            switch (rich)
            {
                case 0:
                    labelComboFree.Visible = false;
                    labelComboRef.Visible = false;
                    comboBoxFree.Visible = false;
                    comboBoxPlace.Visible = false;
                    break;
                case 1:
                    labelComboFree.Visible = false;

                    comboBoxFree.Visible = false;
                    comboBoxPlace.Visible = true;
                    labelComboRef.Visible = true;
                    textBoxDestination.Visible = false;
                    labelDestination.Visible = false;
                    break;
                case 2:
                    textBoxDestination.Visible = false;
                    labelDestination.Text = "Destinations:";
                    labelComboFree.Visible = true;
                    comboBoxRangee.Visible = true;
                    comboBoxFree.Visible = true;
                    break;
            }
        }
 
        /// <summary>
        /// place1 prefills the typed destination; the source and quantity boxes show the box's
        /// current place and stock.
        /// </summary>
        public void Set(LibGSM GSM, CBox box, string place1)
        {
            m_GSM = GSM;
            m_Box = box;
            textBoxDestination.Text = place1;
            textBoxSource.Text = m_Box.emplacement;
            textBoxQty.Text = m_Box.quantite.ToString();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A zero quantity is what this form leaves behind on cancel.
            m_Quantity = 0;
            Close();
        }

        private void Save()
        {
            // Parsed with the current culture; non-numeric text keeps the dialog open.
            if (!decimal.TryParse(textBoxQty.Text, out m_Quantity))
            {
                MessageBox.Show("Quantite incorrecte");
                return;
            }

            if (textBoxDestination.Visible)
                m_Destination = textBoxDestination.Text;
            else
            {
                // Both combos can hold text; comboBoxPlace is read last, so it wins when both are
                // filled. Picking a free place clears comboBoxPlace so that choice is not
                // overridden.
                if (comboBoxFree.Text.Length > 0) m_Destination = comboBoxFree.Text;
                if (comboBoxPlace.Text.Length > 0) m_Destination = comboBoxPlace.Text;
            }
            if (string.IsNullOrEmpty(m_Destination))
            {
                MessageBox.Show("Destination incorrecte");
                return;
            }
            else
            {
                this.Close();
            }
        }


        private void buttonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Builds every place code for one numbered aisle and keeps those the data source does not
        /// report as used. A code outside LIST_RANG gives an empty list.
        /// </summary>
        private List<string> FreePlaces (string Rangee)
        {
            List<string> Places = new List<string>();
            int t, u;
            string s1, s3, s4 = "";
            
            m_GSM.Open();
            for (u = 0; u < 10; u++)
            {
                if (LIST_RANG[u] != Rangee) continue;
                // Rack count per aisle: D07 and D08 (positions 6 and 7) have 16, N09 and N10 have
                // 4, and the rest have 14. For example, A01 yields 14 × 3 × 5 = 210 candidates.
                t = 14;
                if ((u == 6) || (u == 7)) t = 16;
                if ((u == 8) || (u == 9)) t = 4;
                for (int i = 0; i < t; i++) //Emp
                {
                    s1 = Rangee + (i+1).ToString("00");
                    for (int j = 0; j < 3; j++) //Pal
                    {
                        s3 = s1 + LIST_PAL[j];
                        for (int l = 0; l < 5; l++) //Niv
                        {
                            // Code is aisle + rack + pallet + level, e.g. "A01" + "01" + "A" +
                            // "00" gives "A0101A00"; levels run only from 00 to 04.
                            s4 = s3 + l.ToString("00");
                            // One lookup per candidate, all inside a single Open/Close pair.
                            if (!m_GSM.UsedLocation(s4)) Places.Add(s4);
                            
                        }
                    }
                }
            }
            m_GSM.Close();

            return Places;
        }

        private void MovingBoxForm_Load(object sender, EventArgs e)
        {
            m_GSM.Open();
            // Concatenating with "" turns a null reference into an empty string, and single quotes
            // are doubled so the value stays inside the SQL literal.
            m_GSM.FillComboBox2(comboBoxPlace, "SELECT emplacement FROM t_places WHERE reference = '" + ("" + m_Box.reference).Replace("'", "''") + "'");
            // The three special aisles come before the numbered ones;
            // comboBoxRangee_SelectedIndexChanged handles each of them separately.
            comboBoxRangee.Items.Add("TIO");
            comboBoxRangee.Items.Add("P12");
            comboBoxRangee.Items.Add("ZZ1");
            for (int i = 0; i < LIST_RANG.Length; i++)
                comboBoxRangee.Items.Add(LIST_RANG[i]);
            m_GSM.Close();
            // When a source place is already filled in, quantity gets the first tab stop and
            // source drops to 3.
            if (Tools.IsValidString2(textBoxSource.Text))
            {
                textBoxSource.TabIndex = 3; textBoxQty.TabIndex = 1;
            }
        }

        private void comboBoxRef_SelectedIndexChanged(object sender, EventArgs e)
        {
           comboBoxFree.Text = "";
        }

        private void comboBoxFree_SelectedIndexChanged(object sender, EventArgs e)
        {
           comboBoxPlace.Text = "";
        }

        void FilllRangees()
        {
            List<string> Places = FreePlaces(comboBoxRangee.Text);

            foreach (string pl in Places)
                comboBoxFree.Items.Add(pl);
        }

        private void comboBoxRangee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Old entries are cleared on every aisle change; the typed text is replaced only for
            // TIO.
            comboBoxFree.Items.Clear();
            switch (comboBoxRangee.Text)
            {
                case "TIO":
                    // TIO only sets the text and adds no list item.
                    comboBoxFree.Text = "00000";
                    break;
                case "P12":
                    comboBoxFree.Items.Add("Z0100");
                    comboBoxFree.Items.Add("Z0200");
                    comboBoxFree.Items.Add("Z0300");
                    comboBoxFree.Items.Add("Z0400");
                    comboBoxFree.Items.Add("Z0500");
                    comboBoxFree.Items.Add("Z0600");
                    comboBoxFree.Items.Add("Z0700");
                    break;
                case "ZZ1":
                    comboBoxFree.Items.Add("00000");
                    break;
                // Any other text goes through FreePlaces, which returns nothing for codes not in
                // LIST_RANG.
                default: /*"A01","A02","B03","B04","C05","C06","D07","D08","N09","N10"*/
                    FilllRangees();
                    break;
            }
        }

        private void comboBoxFree_KeyPress(object sender, KeyPressEventArgs e)
        {
             // Letters are upper-cased by hand: the key is swallowed and the current selection is
             // replaced by itself plus the upper-case letter. Other keys pass through unchanged.
             if (Char.IsLetter(e.KeyChar))
             {
                 char a = Char.ToUpper(e.KeyChar);
                 e.Handled = true;
                 ComboBox cmb = comboBoxFree;
                 cmb.SelectedText = cmb.SelectedText + a;
             }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter (13) acts; it moves focus from quantity to the known-places combo.
            if (e.KeyChar != 13) return;
            comboBoxPlace.Focus();
        }

        private void comboBoxRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            Save();
        }
    }
}
