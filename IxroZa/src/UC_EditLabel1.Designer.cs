namespace IxroZa
{
    partial class UC_EditLabel1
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
            this.labelLot = new System.Windows.Forms.Label();
            this.comboBoxLot = new System.Windows.Forms.ComboBox();
            this.comboBoxSubFamily = new System.Windows.Forms.ComboBox();
            this.labelLine1B = new System.Windows.Forms.Label();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.comboBoxDesignation = new System.Windows.Forms.ComboBox();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.comboBoxFamily = new System.Windows.Forms.ComboBox();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelLot
            // 
            this.labelLot.AutoSize = true;
            this.labelLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLot.Location = new System.Drawing.Point(488, 60);
            this.labelLot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLot.Name = "labelLot";
            this.labelLot.Size = new System.Drawing.Size(26, 16);
            this.labelLot.TabIndex = 114;
            this.labelLot.Text = "Lot";
            // 
            // comboBoxLot
            // 
            this.comboBoxLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxLot.FormattingEnabled = true;
            this.comboBoxLot.Location = new System.Drawing.Point(561, 56);
            this.comboBoxLot.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxLot.Name = "comboBoxLot";
            this.comboBoxLot.Size = new System.Drawing.Size(160, 24);
            this.comboBoxLot.TabIndex = 113;
            // 
            // comboBoxSubFamily
            // 
            this.comboBoxSubFamily.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSubFamily.FormattingEnabled = true;
            this.comboBoxSubFamily.Location = new System.Drawing.Point(121, 50);
            this.comboBoxSubFamily.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxSubFamily.Name = "comboBoxSubFamily";
            this.comboBoxSubFamily.Size = new System.Drawing.Size(349, 24);
            this.comboBoxSubFamily.TabIndex = 112;
            this.comboBoxSubFamily.SelectedIndexChanged += new System.EventHandler(this.comboBoxLine1B_SelectedIndexChanged);
            // 
            // labelLine1B
            // 
            this.labelLine1B.AutoSize = true;
            this.labelLine1B.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine1B.Location = new System.Drawing.Point(10, 52);
            this.labelLine1B.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLine1B.Name = "labelLine1B";
            this.labelLine1B.Size = new System.Drawing.Size(102, 16);
            this.labelLine1B.TabIndex = 111;
            this.labelLine1B.Text = "labelSubFamily";
            // 
            // labelLine2
            // 
            this.labelLine2.AutoSize = true;
            this.labelLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine2.Location = new System.Drawing.Point(10, 95);
            this.labelLine2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new System.Drawing.Size(110, 16);
            this.labelLine2.TabIndex = 110;
            this.labelLine2.Text = "labelDesignation";
            // 
            // comboBoxDesignation
            // 
            this.comboBoxDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDesignation.FormattingEnabled = true;
            this.comboBoxDesignation.Location = new System.Drawing.Point(121, 92);
            this.comboBoxDesignation.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(349, 24);
            this.comboBoxDesignation.TabIndex = 109;
            this.comboBoxDesignation.SelectedIndexChanged += new System.EventHandler(this.comboBoxDesignation_SelectedIndexChanged);
            // 
            // labelLine1
            // 
            this.labelLine1.AutoSize = true;
            this.labelLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine1.Location = new System.Drawing.Point(10, 12);
            this.labelLine1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new System.Drawing.Size(78, 16);
            this.labelLine1.TabIndex = 108;
            this.labelLine1.Text = "labelFamily";
            // 
            // comboBoxFamily
            // 
            this.comboBoxFamily.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxFamily.FormattingEnabled = true;
            this.comboBoxFamily.Location = new System.Drawing.Point(121, 8);
            this.comboBoxFamily.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxFamily.Name = "comboBoxFamily";
            this.comboBoxFamily.Size = new System.Drawing.Size(349, 24);
            this.comboBoxFamily.TabIndex = 107;
            this.comboBoxFamily.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamille_SelectedIndexChanged);
            // 
            // labelLine3
            // 
            this.labelLine3.AutoSize = true;
            this.labelLine3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine3.Location = new System.Drawing.Point(10, 140);
            this.labelLine3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new System.Drawing.Size(101, 16);
            this.labelLine3.TabIndex = 106;
            this.labelLine3.Text = "labelReference";
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(121, 135);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(349, 24);
            this.comboBoxReference.TabIndex = 105;
            this.comboBoxReference.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress);
            // 
            // UC_EditLabel1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLot);
            this.Controls.Add(this.comboBoxLot);
            this.Controls.Add(this.comboBoxSubFamily);
            this.Controls.Add(this.labelLine1B);
            this.Controls.Add(this.labelLine2);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.labelLine1);
            this.Controls.Add(this.comboBoxFamily);
            this.Controls.Add(this.labelLine3);
            this.Controls.Add(this.comboBoxReference);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UC_EditLabel1";
            this.Size = new System.Drawing.Size(732, 178);
            this.Load += new System.EventHandler(this.UserControlEditLabel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelLot;
        private System.Windows.Forms.ComboBox comboBoxLot;
        private System.Windows.Forms.ComboBox comboBoxSubFamily;
        private System.Windows.Forms.Label labelLine1B;
        private System.Windows.Forms.Label labelLine2;
        private System.Windows.Forms.ComboBox comboBoxDesignation;
        private System.Windows.Forms.Label labelLine1;
        private System.Windows.Forms.ComboBox comboBoxFamily;
        private System.Windows.Forms.Label labelLine3;
        private System.Windows.Forms.ComboBox comboBoxReference;
    }
}
