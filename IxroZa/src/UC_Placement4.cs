/*
 * Lets staff pick a slot as a number in comboBoxRow plus a letter in comboBoxCol, or pick an entry
 * from a list of output places, and returns the choice as one string. The caller first calls
 * SetOutput to choose the mode. With false it loads the seven letters and seven numbers; with true
 * it hides the letter box and widens the row box, which then lists the output places. GetPlacement
 * then joins whatever text the two boxes show.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public class UC_Placement4 : UC_Mother
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox comboBoxRow;
        private ComboBox comboBoxCol;
        string[] LocationX = new string[] { "A", "B", "C", "D", "E", "F", "G" };
        string[] LocationY = new string[] { "01", "02", "03", "04", "05", "06", "07" };
        public UC_Placement4() : base()
        {
            InitializeComponent();
            comboBoxRow.BackColor = System.Drawing.Color.Yellow;
            comboBoxCol.BackColor = System.Drawing.Color.Orange;
        }

        public string GetPlacement()
        {
            // Row comes first, so picking "03" and "B" gives "03_B"; with both boxes empty the
            // result is "_".
            return comboBoxRow.Text + "_" + comboBoxCol.Text;
        }

        public void SelectIndex(int val)
        {
            // The index must lie within comboBoxRow's current items, or WinForms throws
            // ArgumentOutOfRangeException.
            comboBoxRow.SelectedIndex = val;
        }
        public void FillOutputPlaces(List<Object> Places)
        {
            // On null the existing items stay in place and only the shown text changes.
            if (Places == null)
            {
                comboBoxRow.Text = "Aucun produit";
                return;

            }
            comboBoxRow.Items.Clear();
            // Each element is cast to string, so an element of any other type throws
            // InvalidCastException.
            foreach (string d in Places)
                comboBoxRow.Items.Add(d);

        }
        public void SetOutput(bool outp)
        {
            comboBoxCol.Visible = !outp;
            if (outp)
                comboBoxRow.Width = 400;           
            else
            {
                // Items are appended without clearing first, so a second call with false lists
                // every letter and number twice.
                comboBoxRow.Width = 200; comboBoxCol.Width = 200;

                for (int i = 0; i < LocationX.Length; i++)
                    comboBoxCol.Items.Add(LocationX[i]);
                for (int j = 0; j < LocationY.Length; j++)
                    comboBoxRow.Items.Add(LocationY[j]);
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
            this.comboBoxCol = new System.Windows.Forms.ComboBox();
            this.comboBoxRow = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBoxCol
            // 
            this.comboBoxCol.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxCol.FormattingEnabled = true;
            this.comboBoxCol.Location = new System.Drawing.Point(80, 0);
            this.comboBoxCol.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBoxCol.Name = "comboBoxCol";
            this.comboBoxCol.Size = new System.Drawing.Size(73, 25);
            this.comboBoxCol.TabIndex = 159;
            // 
            // comboBoxRow
            // 
            this.comboBoxRow.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRow.FormattingEnabled = true;
            this.comboBoxRow.Location = new System.Drawing.Point(1, 0);
            this.comboBoxRow.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBoxRow.Name = "comboBoxRow";
            this.comboBoxRow.Size = new System.Drawing.Size(75, 25);
            this.comboBoxRow.TabIndex = 158;
            // 
            // UC_Placement4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.comboBoxCol);
            this.Controls.Add(this.comboBoxRow);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UC_Placement4";
            this.Size = new System.Drawing.Size(161, 29);
            this.ResumeLayout(false);
        }

    }
}
