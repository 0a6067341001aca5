/*
 * A user control for choosing a storage location, either as one entry from a list of output places
 * or as four combo boxes whose texts are joined together. SetOutput picks the mode. In output mode
 * it hides the four combos and moves comboBoxLocOut into their position. FillOutputPlaces then
 * fills that list with "place  (quantity)" entries, which GetPlacement and GetAvailable later
 * split at the opening parenthesis. Otherwise the first-level combo is loaded, and each selection
 * in it refills the other three combos through comboBoxAllee_SelectedIndexChanged.
 */
using System;
using System.Windows.Forms;


namespace IxroZa
{
    public partial class UC_Placement2 : TelneRo.UC_Mother
    {
        /// <summary>
        /// First-level codes: several are matched by name in the selection handler, and any others
        /// fall through to the 16-rack default.
        /// </summary>
        string[] L_Allees = { "A01", "A02", "B03", "B04", "C05", "C06", "D07", "D08", "DEF","EXT","BIB","LOG","N09","P12", "S10","TIO", "ZAT", "ZCO", "ZZA" };
        /// <summary>
        /// FillStandardCombos takes the first NbRack entries, so NbRack must not exceed this
        /// array's 16 entries.
        /// </summary>
        string[] L_Racks = { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16" };
        string[] L_Palettes = { "A", "B", "C" };

        string[] L_Niveaux = { "00","01", "02", "03", "04", "05" };



        public UC_Placement2()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Example: "A01", "05", "B" and "02" give "A0105B02"; in output mode "X  (12)" splits to
        /// "X  " and trims to "X".
        /// </summary>
        public string GetPlacement()
        {
            if (comboBoxLocOut.Visible)
            {
                string[] sp = comboBoxLocOut.Text.Split('(');
                return sp[0].TrimEnd();
            } else
                return comboBoxAllee.Text+ comboBoxRack.Text+ comboBoxPalette.Text + comboBoxNiveau.Text;
        }
        

        /// <summary>
        /// Example: "X  (12.5)" splits to "12.5)", loses its ")" and converts to 12.5; text without
        /// "(" gives -1, and a non-numeric part makes Convert.ToDecimal throw.
        /// </summary>
        public decimal GetAvailable()
        {
            string[] sp = comboBoxLocOut.Text.Split('(');
            if (sp.Length < 2) return -1;
            string av = sp[1];
            av=av.Replace(")","");
            return Convert.ToDecimal(av);
        }

        /// <summary>
        /// Places holds alternating pairs: each even-index item is cast to string as the place
        /// name, and the next item is its quantity. For example, ["X", 3, "Y", 7] adds "X  (3)" and
        /// "Y  (7)". A trailing unpaired name is dropped, and existing items are kept, so repeated
        /// calls append.
        /// </summary>
        public void FillOutputPlaces(System.Collections.Generic.List<object> Places)
        {
            if (Places == null)
            {
                comboBoxLocOut.Text = "Aucun produit";
                return;
            }
            string s = "";
            int i = 0;
            foreach (object o in Places)
            {
               
                if (i % 2 == 0) s = (string)o;
                else
                {
                    s += "  (" + o.ToString() + ")";
                    comboBoxLocOut.Items.Add(s);

                }
                i++;
            }

        }


        /// <summary>
        /// Rack gets the first NbRack codes, while palette and level get all of their codes.
        /// </summary>
        private void FillStandardCombos(int NbRack)
        {
            comboBoxRack.Items.Clear();
            comboBoxRack.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxNiveau.Items.Clear();
            for (int j = 0; j < NbRack; j++)
                comboBoxRack.Items.Add(L_Racks[j]);
            for (int j = 0; j < L_Palettes.Length; j++)
                comboBoxPalette.Items.Add(L_Palettes[j]);
            for (int j= 0; j < L_Niveaux.Length; j++)
                comboBoxNiveau.Items.Add(L_Niveaux[j]);

        }

        /// <summary>
        /// Rack offers "Z0" or "RE" with "Z0" preset, and palette offers A, B and C plus "G". The
        /// level list stays empty, with only its text set.
        /// </summary>
        private void FillCombosP12()
        {

          
            comboBoxRack.Items.Clear();
            comboBoxRack.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxRack.Text = "Z0";
            comboBoxRack.Items.Add("Z0");
            comboBoxRack.Items.Add("RE");
            // The j < 6 bound never binds here, since L_Palettes holds three entries.
            for (int j = 0; j < 6 && j < L_Palettes.Length; j++)
                comboBoxPalette.Items.Add(L_Palettes[j]);
            comboBoxPalette.Items.Add("G");
            
            comboBoxNiveau.Text = "00";

        }

        /// <summary>
        /// Rack offers "00" or "LO"; the palette and level lists stay empty and only their text is
        /// preset.
        /// </summary>
        private void FillCombosDEF()
        {
            comboBoxRack.Items.Clear();
            comboBoxRack.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxRack.Text = "00";
            comboBoxRack.Items.Add("00");
            comboBoxRack.Items.Add("LO");
            
            comboBoxPalette.Text = "00";
            comboBoxNiveau.Text = "00";


        }

        /// <summary>
        /// All three lists are left empty, so these fixed texts are the only values shown.
        /// </summary>
        private void FillCombosEXT()
        {
            comboBoxRack.Items.Clear();
            comboBoxRack.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxPalette.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxNiveau.Items.Clear();
            comboBoxRack.Text = "LO";

            comboBoxPalette.Text = "0I";
            comboBoxNiveau.Text = "00";
        }


        /// <summary>
        /// In non-output mode the codes are appended without clearing, so a second call lists them
        /// twice.
        /// </summary>
        public void SetOutput(bool outp)
        {
            if (outp)
            {
                comboBoxAllee.Visible = false;
                comboBoxRack.Visible = false;
                comboBoxPalette.Visible = false;
                comboBoxNiveau.Visible = false;
                comboBoxLocOut.Location = comboBoxAllee.Location;
            }
            else
            {
                comboBoxLocOut.Visible = false;

                    for (int j = 0; j < L_Allees.Length; j++)
                        comboBoxAllee.Items.Add(L_Allees[j]);
                
            }
        }

        /// <summary>
        /// Leaves CB with exactly one choice, already shown as its text.
        /// </summary>
        private void SetCombo(ComboBox CB, string str)
        {
            CB.Items.Clear();
            CB.Items.Add(str);
            CB.Text = str;
        }

        private void comboBoxAllee_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(comboBoxAllee.Text)
            {
                // These codes pin rack, palette and level to "00".
                case "BIB":
                case "LOG":
                case "TIO":
                case "ZAT":
                case "ZCO":
                case "ZZA":
                   SetCombo(comboBoxRack, "00");
                    SetCombo(comboBoxPalette, "00");

                  
                   SetCombo(comboBoxNiveau, "00");
               
                    break;
                case "S10":
                    FillStandardCombos(4);
                    break;
                case "N09":
                    FillStandardCombos(3);
                    break;
                case "DEF":
                    FillCombosDEF();
                    break;
                case "P12":
                    FillCombosP12();
                    break;
                case "EXT":
                    FillCombosEXT();
                    break;
                default:
                    FillStandardCombos(16);
                    break;
            }
        }
    }
}
