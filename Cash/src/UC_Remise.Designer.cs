namespace Cash {
    partial class UC_Remise {
        private System.Windows.Forms.Label labelRemise;
        private System.Windows.Forms.ComboBox comboBoxDiscount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelTotalApresRemise;
        public System.Windows.Forms.Label labelFidelite;
        public System.Windows.Forms.CheckBox checkBoxValidRemise;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.labelRemise = new System.Windows.Forms.Label();
            this.comboBoxDiscount = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTotalApresRemise = new System.Windows.Forms.Label();
            this.labelFidelite = new System.Windows.Forms.Label();
            this.checkBoxValidRemise = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelRemise
            // 
            this.labelRemise.AutoSize = true;
            this.labelRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemise.Location = new System.Drawing.Point(2, 8);
            this.labelRemise.Name = "labelRemise";
            this.labelRemise.Size = new System.Drawing.Size(87, 26);
            this.labelRemise.TabIndex = 0;
            this.labelRemise.Text = "Remise";
            // 
            // comboBoxDiscount
            // 
            this.comboBoxDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDiscount.FormattingEnabled = true;
            this.comboBoxDiscount.Location = new System.Drawing.Point(94, 5);
            this.comboBoxDiscount.Name = "comboBoxDiscount";
            this.comboBoxDiscount.Size = new System.Drawing.Size(121, 33);
            this.comboBoxDiscount.TabIndex = 1;
            this.comboBoxDiscount.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 26);
            this.label1.TabIndex = 2;
            this.label1.Text = "Payer";
            // 
            // labelTotalApresRemise
            // 
            this.labelTotalApresRemise.AutoSize = true;
            this.labelTotalApresRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalApresRemise.Location = new System.Drawing.Point(89, 45);
            this.labelTotalApresRemise.Name = "labelTotalApresRemise";
            this.labelTotalApresRemise.Size = new System.Drawing.Size(24, 26);
            this.labelTotalApresRemise.TabIndex = 3;
            this.labelTotalApresRemise.Text = "0";
            // 
            // labelFidelite
            // 
            this.labelFidelite.AutoSize = true;
            this.labelFidelite.Location = new System.Drawing.Point(3, 78);
            this.labelFidelite.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelFidelite.Name = "labelFidelite";
            this.labelFidelite.Size = new System.Drawing.Size(521, 13);
            this.labelFidelite.TabIndex = 4;
            this.labelFidelite.Text = "Ce client peut bénéficier d'une remise de 15€\r\n selon son relevé de dépenses. Appliquer la remise de 15€ ?";
            this.labelFidelite.Visible = false;
            // 
            // checkBoxValidRemise
            // 
            this.checkBoxValidRemise.AutoSize = true;
            this.checkBoxValidRemise.Location = new System.Drawing.Point(16, 127);
            this.checkBoxValidRemise.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxValidRemise.Name = "checkBoxValidRemise";
            this.checkBoxValidRemise.Size = new System.Drawing.Size(121, 17);
            this.checkBoxValidRemise.TabIndex = 5;
            this.checkBoxValidRemise.Text = "Remise fidélité (15€)";
            this.checkBoxValidRemise.UseVisualStyleBackColor = true;
            this.checkBoxValidRemise.Visible = false;
            this.checkBoxValidRemise.CheckedChanged += new System.EventHandler(this.checkBoxValidRemise_CheckedChanged);
            // 
            // UC_Remise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxValidRemise);
            this.Controls.Add(this.labelFidelite);
            this.Controls.Add(this.labelTotalApresRemise);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDiscount);
            this.Controls.Add(this.labelRemise);
            this.Name = "UserControlRemise";
            this.Size = new System.Drawing.Size(224, 162);
            this.Load += new System.EventHandler(this.UserControlRemise_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
