namespace Cash
{
    partial class UC_Catalog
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
            this.buttonAll = new System.Windows.Forms.Button();
            this.buttonFamily = new System.Windows.Forms.Button();
            this.comboBoxFamily = new System.Windows.Forms.ComboBox();
            this.buttonDesignation = new System.Windows.Forms.Button();
            this.comboBoxDesignation = new System.Windows.Forms.ComboBox();
            this.buttonReference = new System.Windows.Forms.Button();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.labelPlace = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonAll
            // 
            this.buttonAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAll.Location = new System.Drawing.Point(543, 0);
            this.buttonAll.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.Size = new System.Drawing.Size(167, 37);
            this.buttonAll.TabIndex = 106;
            this.buttonAll.Text = "Toutes";
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click_1);
            // 
            // buttonFamily
            // 
            this.buttonFamily.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFamily.Location = new System.Drawing.Point(368, 0);
            this.buttonFamily.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonFamily.Name = "buttonFamily";
            this.buttonFamily.Size = new System.Drawing.Size(167, 37);
            this.buttonFamily.TabIndex = 105;
            this.buttonFamily.Text = "Famille";
            this.buttonFamily.UseVisualStyleBackColor = true;
            this.buttonFamily.Click += new System.EventHandler(this.buttonFamily_Click_1);
            // 
            // comboBoxFamily
            // 
            this.comboBoxFamily.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxFamily.FormattingEnabled = true;
            this.comboBoxFamily.Location = new System.Drawing.Point(24, 1);
            this.comboBoxFamily.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.comboBoxFamily.Name = "comboBoxFamily";
            this.comboBoxFamily.Size = new System.Drawing.Size(335, 33);
            this.comboBoxFamily.TabIndex = 104;
            this.comboBoxFamily.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamily_SelectedIndexChanged);
            this.comboBoxFamily.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxFamily_KeyPress);
            // 
            // buttonDesignation
            // 
            this.buttonDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDesignation.Location = new System.Drawing.Point(835, 278);
            this.buttonDesignation.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonDesignation.Name = "buttonDesignation";
            this.buttonDesignation.Size = new System.Drawing.Size(167, 37);
            this.buttonDesignation.TabIndex = 103;
            this.buttonDesignation.Text = "Designation";
            this.buttonDesignation.UseVisualStyleBackColor = true;
            this.buttonDesignation.Click += new System.EventHandler(this.buttonDesignation_Click_1);
            // 
            // comboBoxDesignation
            // 
            this.comboBoxDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDesignation.FormattingEnabled = true;
            this.comboBoxDesignation.Location = new System.Drawing.Point(548, 278);
            this.comboBoxDesignation.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(277, 33);
            this.comboBoxDesignation.TabIndex = 102;
            this.comboBoxDesignation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxDesignation_KeyPress_1);
            // 
            // buttonReference
            // 
            this.buttonReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReference.Location = new System.Drawing.Point(372, 278);
            this.buttonReference.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Size = new System.Drawing.Size(167, 37);
            this.buttonReference.TabIndex = 101;
            this.buttonReference.Text = "Référence";
            this.buttonReference.UseVisualStyleBackColor = true;
            this.buttonReference.Click += new System.EventHandler(this.buttonReference_Click_1);
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(31, 278);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(332, 33);
            this.comboBoxReference.TabIndex = 100;
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress_1);
            // 
            // labelPlace
            // 
            this.labelPlace.AutoSize = true;
            this.labelPlace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlace.Location = new System.Drawing.Point(754, 4);
            this.labelPlace.Name = "labelPlace";
            this.labelPlace.Size = new System.Drawing.Size(46, 25);
            this.labelPlace.TabIndex = 107;
            this.labelPlace.Text = "Site";
            // 
            // UC_Catalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.labelPlace);
            this.Controls.Add(this.buttonAll);
            this.Controls.Add(this.buttonFamily);
            this.Controls.Add(this.comboBoxFamily);
            this.Controls.Add(this.buttonDesignation);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.comboBoxReference);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "UC_Catalog";
            this.Size = new System.Drawing.Size(1032, 581);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public int MAX_BUTTON_X = 6;							// Nombres de Button en X
        public int MAX_BUTTON_Y = 4;                            // Nombres de Button en Y

        const string RC ="\r\n";
        private System.Windows.Forms.Button buttonAll;
        private System.Windows.Forms.Button buttonFamily;
        private System.Windows.Forms.ComboBox comboBoxFamily;
        private System.Windows.Forms.Button buttonDesignation;
        private System.Windows.Forms.ComboBox comboBoxDesignation;
        private System.Windows.Forms.Button buttonReference;
        private System.Windows.Forms.ComboBox comboBoxReference;

        private int m_DX = 100;									// Largeur d'un bloc
        private int m_DY = 52;									// Hauteur d'un bloc

        private int m_MARGIN_X = 10;							// Marge gauche

        private System.Drawing.Image m_ButtonImage = null;

        // COLLECTION des boutons
        private System.Collections.Generic.List<System.Windows.Forms.Button> m_ButtonsF = new System.Collections.Generic.List<System.Windows.Forms.Button>();        // Boutons des familles
        private System.Collections.Generic.List<System.Windows.Forms.Button> m_ButtonsP = new System.Collections.Generic.List<System.Windows.Forms.Button>();        // Boutons des produits


        public IxroZa.CProduct m_Product = null;                     // Le produit choisi
        private string m_Family = "";							// la famille en cours d'utilisation
        private IxroZa.LibGSM m_GSM = null;                          // accès a la GSM

        private System.Windows.Forms.ToolTip TP = TelneRo.FendatraDesign.MyToolTip();

        public delegate void MyDelegate();
        private MyDelegate m_Delegate = null;
        private System.Windows.Forms.Label labelPlace;
    }
}
