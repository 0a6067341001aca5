/*
 * Edits a warehouse place either as four combos (aisle, rack, pallet, level) joined into one code,
 * or, in output mode, as one list of "place  (qty)" entries. SetOutput must be called first to
 * pick the mode; in input mode it loads the aisle list. Each aisle change refills the rack, pallet
 * and level combos with the values allowed for that aisle. GetPlacement and GetAvailable read back
 * whichever mode is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public partial class UserControlPlacement2 : UserControl
    {
         /// <summary>
         /// Aisle codes offered in input mode; the ones not named in
         /// comboBoxAllee_SelectedIndexChanged get the full 16 racks.
         /// </summary>
         string[] L_Allees   = { "A01","A02","B03","B04","C05","C06","D07","D08","DEF","EXT","BIB","LOG","N09","P12","S10","TIO","ZAT","ZCO","ZZA"};
        /// <summary>
        /// FillStandardCombos takes a prefix of this list, so its NbRack argument must not exceed
        /// 16.
        /// </summary>
        string[] L_Racks    = { "01","02","03","04","05","06","07","08","09","10","11","12","13","14","15","16"};
        string[] L_Palettes = { "A", "B", "C" };
        string[] L_Niveaux  = { "00","01","02","03","04","05"};

        public UserControlPlacement2()
        {
            InitializeComponent();
       }

        public string GetPlacement()
        {
            // In output mode the text before '(' is trimmed, e.g. "A0101A00  (12)" gives
            // "A0101A00". Otherwise the four texts are joined, e.g. "A01"+"03"+"B"+"02" gives
            // "A0103B02".
            if (comboBoxLocOut.Visible)
            {
                string[] s = comboBoxLocOut.Text.Split('(');
                return s[0].TrimEnd();
            }
            else
                return (comboBoxAllee.Text + comboBoxRack.Text + comboBoxPalette.Text + comboBoxNiveau.Text);
        }

        /// <summary>
        /// Expects the "place  (qty)" form written by FillOutputPlaces. Text without '(' gives -1,
        /// and a non-numeric quantity throws.
        /// </summary>
        public decimal GetAvailable()
        {
            string[] s = comboBoxLocOut.Text.Split('(');
            if (s.Length < 2) return -1;
            string str = s[1];
            str = str.Replace(")", "");
            return Convert.ToDecimal(str);
        }

        /// <summary>
        /// Places alternates place name and quantity; an odd count drops the last name. Null shows
        /// "Aucun produit" and adds no items. Items are added without clearing the earlier ones.
        /// </summary>
        public void FillOutputPlaces(System.Collections.Generic.List<object> Places)
        {
            if (Places == null)
            {
                this.comboBoxLocOut.Text = "Aucun produit";
                return;
            }

            string Emplacement = "";
            int i = 0;
            foreach (object obj in Places)
            {
                // Even positions must be strings, or the cast throws.
                if (i % 2 == 0) Emplacement = (string)obj;
                else
                {
                    Emplacement += "  (" + obj.ToString() + ")";
                    this.comboBoxLocOut.Items.Add(Emplacement);
                }
                i++;
            }
        }

        private void FillStandardCombos(int NbRack)
        {
            // Resets all three dependent combos before refilling them.
            this.comboBoxRack.Items.Clear();    this.comboBoxRack.Items.Clear();
            this.comboBoxPalette.Items.Clear(); this.comboBoxPalette.Items.Clear(); 
            this.comboBoxNiveau.Items.Clear();  this.comboBoxNiveau.Items.Clear();
            
            // For example, N09 gets racks 01 to 03 and S10 gets 01 to 04.
            for (int i = 0; i < NbRack; i++)
            { this.comboBoxRack.Items.Add(L_Racks[i]); }

            for (int i = 0; i < L_Palettes.Length; i++)
            { this.comboBoxPalette.Items.Add(L_Palettes[i]); }

            for (int i = 0; i < L_Niveaux.Length; i++)
            { this.comboBoxNiveau.Items.Add(L_Niveaux[i]); }
        }

        /// <summary>
        /// P12 offers racks Z0 or RE and pallets A, B, C plus G; the level is preset to 00 and has
        /// no list.
        /// </summary>
        private void FillCombosP12()
        {
            this.comboBoxRack.Items.Clear();    this.comboBoxRack.Items.Clear();
            this.comboBoxPalette.Items.Clear(); this.comboBoxPalette.Items.Clear();
            this.comboBoxNiveau.Items.Clear();  this.comboBoxNiveau.Items.Clear();
            this.comboBoxRack.Text = "Z0";
            this.comboBoxRack.Items.Add("Z0");
            this.comboBoxRack.Items.Add("RE");

            for (int i = 0; i < L_Palettes.Length; i++)
                this.comboBoxPalette.Items.Add(L_Palettes[i]);
            this.comboBoxPalette.Items.Add("G");
            this.comboBoxNiveau.Text = "00";
        }

        /// <summary>
        /// DEF offers racks 00 or LO; pallet and level are preset to 00 with no list entries.
        /// </summary>
        private void FillCombosDEF()
        {
            this.comboBoxRack.Items.Clear();    this.comboBoxRack.Items.Clear();
            this.comboBoxPalette.Items.Clear(); this.comboBoxPalette.Items.Clear();
            this.comboBoxNiveau.Items.Clear();  this.comboBoxNiveau.Items.Clear();
            this.comboBoxRack.Text = "00";
            this.comboBoxRack.Items.Add("00"); this.comboBoxRack.Items.Add("LO");
            this.comboBoxPalette.Text = "00";
            this.comboBoxNiveau.Text = "00";
        }

        /// <summary>
        /// EXT fills no lists; all three parts are fixed texts.
        /// </summary>
        private void FillCombosEXT()
        {
            this.comboBoxRack.Items.Clear();    this.comboBoxRack.Items.Clear();
            this.comboBoxPalette.Items.Clear(); this.comboBoxPalette.Items.Clear();
            this.comboBoxNiveau.Items.Clear();  this.comboBoxNiveau.Items.Clear();
            this.comboBoxRack.Text = "LO";
            this.comboBoxPalette.Text = "0I";
            this.comboBoxNiveau.Text = "00";
        }

        /// <summary>
        /// true shows only the output list and moves it into the aisle combo's spot; false hides
        /// that list and loads the aisles for input.
        /// </summary>
        public void SetOutput(bool outp)
        {
            if (outp)
            {
                this.comboBoxAllee.Visible = false;
                this.comboBoxRack.Visible = false;
                this.comboBoxPalette.Visible = false;
                this.comboBoxNiveau.Visible = false;
                this.comboBoxLocOut.Location = comboBoxAllee.Location;
            }
            else
            {
                this.comboBoxLocOut.Visible = false;
                for (int i = 0; i < L_Allees.Length; i++)
                    this.comboBoxAllee.Items.Add(L_Allees[i]);
            }
        }
        /// <summary>
        /// Leaves the given value as the only choice and selects it.
        /// </summary>
        private void SetCombo(ComboBox CB, string str)
        {
            CB.Items.Clear();
            CB.Items.Add(str);
            CB.Text = str;
        }
        private void comboBoxAllee_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.comboBoxAllee.Text)
            {
                case "BIB":
                case "LOG":
                case "TIO":
                case "ZAT":
                case "ZCO":
                case "ZZA":
                    // These aisles have a single place, so every part is fixed at 00.
                    SetCombo(this.comboBoxRack, "00"); SetCombo(this.comboBoxPalette, "00"); SetCombo(this.comboBoxNiveau, "00");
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
