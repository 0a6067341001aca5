/*
 * A WinForms user control for picking or typing a storage location, working in one of two modes
 * chosen by SetOutput. In output mode only comboBoxLocOut is shown, filled by FillOutputPlaces
 * with "place  (quantity)" entries that GetPlacement and GetAvailable split back apart. In input
 * mode the location is the aisle code from comboBoxAllee joined to the text box contents.
 * SetOutput should run once after construction, before the combos are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public class UC_Placement3 : TelneRo.UC_Mother
    {
        public ComboBox comboBoxLocOut;
        public ComboBox comboBoxAllee;
        private TextBox textBoxLocIn;
        private string[] L_Allees = { "A01", "A02", "B03", "B04", "C05", "C06", "D07", "D08", "DEF", "EXT", "BIB", "LOG", "N09", "P12", "S10", "TIO", "ZAT", "ZCO", "ZZA" };

        private System.ComponentModel.IContainer components = null;

        public UC_Placement3()
        {
            InitializeComponent();
        }
        
        public string GetPlacement()
        {
            if (comboBoxLocOut.Visible)
            {
                // Drops the quantity suffix, e.g. "A01X  (5)" gives "A01X".
                string[] st1 = comboBoxLocOut.Text.Split('(');  // enlève la quantité
                return st1[0].TrimEnd();
            }
            else return comboBoxAllee.Text + textBoxLocIn.Text;
        }

        public decimal GetAvailable()
        {
            // Returns -1 when no quantity can be found, e.g. text without "(".
            if (comboBoxLocOut.Text.Length < 2) return -1;
            string[] st = comboBoxLocOut.Text.Split('(');
            if (st.Length < 2) return -1;
            string st2 = st[1];
            st2 = st2.Replace(")", "");
            // For "A01X  (5)", st[1] is "5)" and becomes 5; a non-numeric remainder makes
            // Convert.ToDecimal throw.
            return Convert.ToDecimal(st2);
        }

        /// <summary>
        /// Places alternates name, quantity; even entries are cast to string, and a trailing name
        /// without a quantity is never added. Items are appended, not cleared first.
        /// </summary>
        public void FillOutputPlaces(List<object> Places)
        {
            if (Places == null)
            {
                comboBoxLocOut.Text = "Aucun produit";
                return;
            }

            string str = "";
            int i = 0;
            foreach (var w in Places)
            {
                if (i % 2 == 0) str = (string)w;   // 1er = Part
                else
                {
                    str = str + "  (" + w.ToString() + ")";  // 2ème = quantity
                    comboBoxLocOut.Items.Add(str);
                }
                i++;
            }
        }

        private void FillStandardCombos(int NbRack)
        {
        }

        private void FillCombosP12()
        {
        }

        private void FillCombosDEF()
        {
        }

        private void FillCombosEXT()
        {
        }

        // Fonction pour préparer l'affichage
        public void SetOutput(bool outp)
        {
            if (outp)
            {
                comboBoxAllee.Visible = false;
                textBoxLocIn.Visible = false;
                // The output combo takes the aisle combo's position so it appears at the left
                // edge.
                comboBoxLocOut.Location = comboBoxAllee.Location;
            }
            else
            {
                comboBoxLocOut.Visible = false;
                // Adds the aisles on every call, so a second call duplicates them.
                for (int i = 0; i < L_Allees.Length; i++) comboBoxAllee.Items.Add(L_Allees[i]);
            }
        }

        // Pour remplir une combo avec un seul item
        private void SetCombo(ComboBox CB, string str)
        {
            // Leaves the combo with exactly one item, also shown as its text.
            CB.Items.Clear();
            CB.Items.Add(str);
            CB.Text = str;
        }

        private void comboBoxAllee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These aisles get a preset "000000" suffix; every other code, including unknown ones,
            // clears it.
            switch(comboBoxAllee.Text)
            {
                case "BIB":
                case "LOG":
                case "TIO":
                case "ZAT":
                case "ZCO":
                case "ZZA":
                case "S10":
                {
                    textBoxLocIn.Text = "000000";
                    break;
                }
                case "N09":
                case "DEF":
                case "P12":
                case "EXT":
                default:
                {
                    textBoxLocIn.Text = "";
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxLocOut = new System.Windows.Forms.ComboBox();
            this.comboBoxAllee = new System.Windows.Forms.ComboBox();
            this.textBoxLocIn = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            // comboBoxLocOut
            this.comboBoxLocOut.FormattingEnabled = true;
            this.comboBoxLocOut.Location = new System.Drawing.Point(173, -2);
            this.comboBoxLocOut.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocOut.Name = "comboBoxLocOut";
            this.comboBoxLocOut.Size = new System.Drawing.Size(146, 21);
            this.comboBoxLocOut.TabIndex = 160;
            // comboBoxAllee
            this.comboBoxAllee.FormattingEnabled = true;
            this.comboBoxAllee.Location = new System.Drawing.Point(-2, -2);
            this.comboBoxAllee.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxAllee.Name = "comboBoxAllee";
            this.comboBoxAllee.Size = new System.Drawing.Size(47, 21);
            this.comboBoxAllee.TabIndex = 158;
            this.comboBoxAllee.SelectedIndexChanged += new System.EventHandler(this.comboBoxAllee_SelectedIndexChanged);
            // textBoxLocIn
            this.textBoxLocIn.Location = new System.Drawing.Point(54, -1);
            this.textBoxLocIn.Name = "textBoxLocIn";
            this.textBoxLocIn.Size = new System.Drawing.Size(119, 20);
            this.textBoxLocIn.TabIndex = 161;


            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxLocIn);
            this.Controls.Add(this.comboBoxLocOut);
            this.Controls.Add(this.comboBoxAllee);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UC_Placement3";
            this.Size = new System.Drawing.Size(473, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
