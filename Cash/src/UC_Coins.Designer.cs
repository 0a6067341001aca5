namespace Cash
{
    partial class UC_Coins
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxRenduMonnaie = new System.Windows.Forms.TextBox();
            this.textBoxRendu = new System.Windows.Forms.TextBox();
            this.labelRendu = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonValid = new System.Windows.Forms.Button();
            this.userControlKbd1 = new Cash.UC_Kbd();
            this.SuspendLayout();
            // 
            // textBoxRenduMonnaie
            // 
            this.textBoxRenduMonnaie.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRenduMonnaie.Location = new System.Drawing.Point(380, 149);
            this.textBoxRenduMonnaie.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxRenduMonnaie.MaximumSize = new System.Drawing.Size(298, 613);
            this.textBoxRenduMonnaie.Multiline = true;
            this.textBoxRenduMonnaie.Name = "textBoxRenduMonnaie";
            this.textBoxRenduMonnaie.ReadOnly = true;
            this.textBoxRenduMonnaie.Size = new System.Drawing.Size(253, 356);
            this.textBoxRenduMonnaie.TabIndex = 160;
            // 
            // textBoxRendu
            // 
            this.textBoxRendu.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRendu.Location = new System.Drawing.Point(380, 46);
            this.textBoxRendu.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.textBoxRendu.MaximumSize = new System.Drawing.Size(298, 400);
            this.textBoxRendu.Name = "textBoxRendu";
            this.textBoxRendu.ReadOnly = true;
            this.textBoxRendu.Size = new System.Drawing.Size(253, 66);
            this.textBoxRendu.TabIndex = 154;
            // 
            // labelRendu
            // 
            this.labelRendu.AutoSize = true;
            this.labelRendu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRendu.Location = new System.Drawing.Point(382, 10);
            this.labelRendu.Margin = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.labelRendu.MaximumSize = new System.Drawing.Size(300, 615);
            this.labelRendu.Name = "labelRendu";
            this.labelRendu.Size = new System.Drawing.Size(105, 29);
            this.labelRendu.TabIndex = 155;
            this.labelRendu.Text = "À rendre";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.MaximumSize = new System.Drawing.Size(300, 615);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 29);
            this.label2.TabIndex = 159;
            this.label2.Text = "Donné";
            // 
            // buttonValid
            // 
            this.buttonValid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonValid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonValid.Image = global::Cash.Properties.Resources.ok1;
            this.buttonValid.Location = new System.Drawing.Point(276, 47);
            this.buttonValid.Margin = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.buttonValid.MaximumSize = new System.Drawing.Size(300, 615);
            this.buttonValid.Name = "buttonValid";
            this.buttonValid.Size = new System.Drawing.Size(94, 93);
            this.buttonValid.TabIndex = 158;
            this.buttonValid.UseVisualStyleBackColor = true;
            this.buttonValid.Click += new System.EventHandler(this.buttonValid_Click);
            // 
            // userControlKbd1
            // 
            this.userControlKbd1.Location = new System.Drawing.Point(-9, 43);
            this.userControlKbd1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.userControlKbd1.Name = "userControlKbd1";
            this.userControlKbd1.Size = new System.Drawing.Size(290, 475);
            this.userControlKbd1.TabIndex = 1;
            // 
            // UserControlCoins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlKbd1);
            this.Controls.Add(this.textBoxRenduMonnaie);
            this.Controls.Add(this.buttonValid);
            this.Controls.Add(this.textBoxRendu);
            this.Controls.Add(this.labelRendu);
            this.Controls.Add(this.label2);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UserControlCoins";
            this.Size = new System.Drawing.Size(672, 537);
            this.Load += new System.EventHandler(this.UserControlCoins_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.TextBox textBoxRenduMonnaie;
        private System.Windows.Forms.Button buttonValid;
        private System.Windows.Forms.TextBox textBoxRendu;
        private System.Windows.Forms.Label labelRendu;
        private System.Windows.Forms.Label label2;
        private UC_Kbd userControlKbd1;
    }
}
