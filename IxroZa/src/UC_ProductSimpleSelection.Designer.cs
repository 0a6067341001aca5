namespace IxroZa
{
    partial class UC_ProductSimpleSelection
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
            this.labelReference = new System.Windows.Forms.Label();
            this.comboBoxFamilly = new System.Windows.Forms.ComboBox();
            this.labelFamilly = new System.Windows.Forms.Label();
            this.comboBoxDesignation = new System.Windows.Forms.ComboBox();
            this.labelDesignation = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.numericUpDownQuantity = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Location = new System.Drawing.Point(16, 53);
            this.labelReference.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(95, 21);
            this.labelReference.TabIndex = 60;
            this.labelReference.Text = "Référence";
            // 
            // comboBoxFamilly
            // 
            this.comboBoxFamilly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFamilly.FormattingEnabled = true;
            this.comboBoxFamilly.Location = new System.Drawing.Point(144, 10);
            this.comboBoxFamilly.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.comboBoxFamilly.Name = "comboBoxFamilly";
            this.comboBoxFamilly.Size = new System.Drawing.Size(179, 29);
            this.comboBoxFamilly.Sorted = true;
            this.comboBoxFamilly.TabIndex = 53;
            this.comboBoxFamilly.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamilly_SelectedIndexChanged);
            // 
            // labelFamilly
            // 
            this.labelFamilly.AutoSize = true;
            this.labelFamilly.Location = new System.Drawing.Point(16, 16);
            this.labelFamilly.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelFamilly.Name = "labelFamilly";
            this.labelFamilly.Size = new System.Drawing.Size(65, 21);
            this.labelFamilly.TabIndex = 59;
            this.labelFamilly.Text = "Famille";
            // 
            // comboBoxDesignation
            // 
            this.comboBoxDesignation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDesignation.FormattingEnabled = true;
            this.comboBoxDesignation.Location = new System.Drawing.Point(144, 82);
            this.comboBoxDesignation.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(179, 29);
            this.comboBoxDesignation.Sorted = true;
            this.comboBoxDesignation.TabIndex = 55;
            this.comboBoxDesignation.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDesignation_SelectedIndexChanged);
            // 
            // labelDesignation
            // 
            this.labelDesignation.AutoSize = true;
            this.labelDesignation.Location = new System.Drawing.Point(14, 89);
            this.labelDesignation.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelDesignation.Name = "labelDesignation";
            this.labelDesignation.Size = new System.Drawing.Size(108, 21);
            this.labelDesignation.TabIndex = 58;
            this.labelDesignation.Text = "Désignation";
            // 
            // labelQuantity
            // 
            this.labelQuantity.AutoSize = true;
            this.labelQuantity.Location = new System.Drawing.Point(16, 124);
            this.labelQuantity.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(85, 21);
            this.labelQuantity.TabIndex = 57;
            this.labelQuantity.Text = "Quantité";
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(144, 46);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(179, 29);
            this.comboBoxReference.Sorted = true;
            this.comboBoxReference.TabIndex = 54;
            this.comboBoxReference.SelectedIndexChanged += new System.EventHandler(this.ComboBoxReference_SelectedIndexChanged);
            this.comboBoxReference.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.comboBoxReference_PreviewKeyDown);
            // 
            // numericUpDownQuantity
            // 
            this.numericUpDownQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownQuantity.BackColor = System.Drawing.Color.White;
            this.numericUpDownQuantity.Location = new System.Drawing.Point(144, 117);
            this.numericUpDownQuantity.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownQuantity.Name = "numericUpDownQuantity";
            this.numericUpDownQuantity.Size = new System.Drawing.Size(116, 27);
            this.numericUpDownQuantity.TabIndex = 63;
            this.numericUpDownQuantity.ValueChanged += new System.EventHandler(this.numericUpDownQuantity_ValueChanged);
            // 
            // UC_ProductSimpleSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownQuantity);
            this.Controls.Add(this.labelReference);
            this.Controls.Add(this.comboBoxFamilly);
            this.Controls.Add(this.labelFamilly);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.labelDesignation);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.comboBoxReference);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UC_ProductSimpleSelection";
            this.Size = new System.Drawing.Size(331, 166);
            this.Load += new System.EventHandler(this.UC_ProductSimpleSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQuantity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Label labelFamilly;
        public System.Windows.Forms.ComboBox comboBoxFamilly;
        public System.Windows.Forms.Label labelReference;
        public System.Windows.Forms.ComboBox comboBoxReference;
        public System.Windows.Forms.Label labelDesignation;
        public System.Windows.Forms.ComboBox comboBoxDesignation;
        public System.Windows.Forms.Label labelQuantity;
        private System.Windows.Forms.NumericUpDown numericUpDownQuantity;
    }
}
