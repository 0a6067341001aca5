namespace IxroZa
{
    partial class UserControlPlacement2
    {
        private System.ComponentModel.IContainer components = null;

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
            this.comboBoxRack = new System.Windows.Forms.ComboBox();
            this.comboBoxAllee = new System.Windows.Forms.ComboBox();
            this.comboBoxPalette = new System.Windows.Forms.ComboBox();
            this.comboBoxNiveau = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBoxLocOut
            // 
            this.comboBoxLocOut.FormattingEnabled = true;
            this.comboBoxLocOut.Location = new System.Drawing.Point(193, -2);
            this.comboBoxLocOut.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocOut.Name = "comboBoxLocOut";
            this.comboBoxLocOut.Size = new System.Drawing.Size(146, 21);
            this.comboBoxLocOut.TabIndex = 160;
            // 
            // comboBoxRack
            // 
            this.comboBoxRack.FormattingEnabled = true;
            this.comboBoxRack.Location = new System.Drawing.Point(48, -2);
            this.comboBoxRack.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxRack.Name = "comboBoxRack";
            this.comboBoxRack.Size = new System.Drawing.Size(46, 21);
            this.comboBoxRack.TabIndex = 159;
            // 
            // comboBoxAllee
            // 
            this.comboBoxAllee.FormattingEnabled = true;
            this.comboBoxAllee.Location = new System.Drawing.Point(-2, -2);
            this.comboBoxAllee.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxAllee.Name = "comboBoxAllee";
            this.comboBoxAllee.Size = new System.Drawing.Size(47, 21);
            this.comboBoxAllee.TabIndex = 158;
            this.comboBoxAllee.SelectedIndexChanged += new System.EventHandler(this.comboBoxAllee_SelectedIndexChanged);
            // 
            // comboBoxPalette
            // 
            this.comboBoxPalette.FormattingEnabled = true;
            this.comboBoxPalette.Location = new System.Drawing.Point(95, -2);
            this.comboBoxPalette.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxPalette.Name = "comboBoxPalette";
            this.comboBoxPalette.Size = new System.Drawing.Size(46, 21);
            this.comboBoxPalette.TabIndex = 161;
            // 
            // comboBoxNiveau
            // 
            this.comboBoxNiveau.FormattingEnabled = true;
            this.comboBoxNiveau.Location = new System.Drawing.Point(141, -2);
            this.comboBoxNiveau.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxNiveau.Name = "comboBoxNiveau";
            this.comboBoxNiveau.Size = new System.Drawing.Size(40, 21);
            this.comboBoxNiveau.TabIndex = 162;
            // 
            // UserControlPlacement2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxNiveau);
            this.Controls.Add(this.comboBoxPalette);
            this.Controls.Add(this.comboBoxLocOut);
            this.Controls.Add(this.comboBoxRack);
            this.Controls.Add(this.comboBoxAllee);
            this.Name = "UserControlPlacement2";
            this.Size = new System.Drawing.Size(355, 19);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ComboBox comboBoxLocOut;
        public System.Windows.Forms.ComboBox comboBoxRack;
        public System.Windows.Forms.ComboBox comboBoxAllee;
        public System.Windows.Forms.ComboBox comboBoxPalette;
        public System.Windows.Forms.ComboBox comboBoxNiveau;
    }
}
