/*
 * Picks one of fifty drawers and one of ten columns and converts the pair to and from a string
 * such as "Tiroir_07_03". SetPlacementLorvivel must run before the lists are usable, because it
 * both loads the items and restores a saved location. GetPlacementLorvivel rebuilds the same
 * format from the two box texts.
 */
using TelneRo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public class UC_Placement0 : UC_Mother
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox comboBox0;
        private ComboBox comboBox1;

        public UC_Placement0() : base()
        {
            InitializeComponent();
            comboBox1.BackColor = System.Drawing.Color.Lime;
        }

        public string GetPlacementLorvivel()
        {
            string res = "";
            // Drawer items already contain one underscore, so the result has two, such as
            // "Tiroir_07_03", which is the shape the setter's split expects.
            res += comboBox0.Text + "_" + comboBox1.Text;
            return res;
        }

        public void SetPlacementLorvivel(string emplacement=null)
        {

            // The lists are built on every call without clearing, so calling twice duplicates all
            // sixty entries.
            for (int i = 0; i < 50; i++)
                comboBox0.Items.Add("Tiroir_" + (i + 1).ToString("00"));
            for (int i = 0; i < 10; i++)
                comboBox1.Items.Add((i + 1).ToString("00"));
            //10 COLONNES
            string colonne = "";
            string tiroir = "";
            if (emplacement != null && emplacement != "")
            {
                string[] parts = emplacement.Split('_');
                // "Tiroir_07_03" splits into "Tiroir", "07" and "03"; the first two rejoin as
                // "Tiroir_07". Input with fewer than three parts leaves both boxes unset, and any
                // parts after the third are ignored.
                if (parts.Length >= 3)
                {
                    tiroir = parts[0] + "_" + parts[1];
                    colonne = parts[2];
                }
            }
            if (tiroir != "")
                comboBox0.Text = tiroir;
            if (colonne != "")
                comboBox1.Text = colonne;
            return;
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox0 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(80, 0);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(73, 25);
            this.comboBox1.TabIndex = 159;
            // 
            // comboBox0
            // 
            this.comboBox0.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox0.FormattingEnabled = true;
            this.comboBox0.Location = new System.Drawing.Point(1, 0);
            this.comboBox0.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBox0.Name = "comboBox0";
            this.comboBox0.Size = new System.Drawing.Size(75, 25);
            this.comboBox0.TabIndex = 158;
            // 
            // UC_Placement0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.comboBox0);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UC_Placement0";
            this.Size = new System.Drawing.Size(164, 29);
            this.ResumeLayout(false);
        }

    }
}
