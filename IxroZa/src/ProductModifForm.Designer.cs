namespace IxroZa
{
    partial class ProductModifForm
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
            this.labelUnit = new System.Windows.Forms.Label();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelFamily = new System.Windows.Forms.Label();
            this.labelRef2 = new System.Windows.Forms.Label();
            this.labelEmplacement = new System.Windows.Forms.Label();
            this.labelRef3 = new System.Windows.Forms.Label();
            this.labelPUA = new System.Windows.Forms.Label();
            this.labelDesignation = new System.Windows.Forms.Label();
            this.labelSupplier = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelPUV = new System.Windows.Forms.Label();
            this.comboBoxSupplier = new System.Windows.Forms.ComboBox();
            this.comboBoxFamily = new System.Windows.Forms.ComboBox();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.comboBoxRef2 = new System.Windows.Forms.ComboBox();
            this.comboBoxRef3 = new System.Windows.Forms.ComboBox();
            this.comboBoxLocation = new System.Windows.Forms.ComboBox();
            this.textBoxDesignation = new System.Windows.Forms.TextBox();
            this.textBoxPUA = new System.Windows.Forms.TextBox();
            this.textBoxPUV = new System.Windows.Forms.TextBox();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxMini = new System.Windows.Forms.TextBox();
            this.labelMini = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.comboBoxSubFamily = new System.Windows.Forms.ComboBox();
            this.labelSubFamily = new System.Windows.Forms.Label();
            this.buttonPhoto = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonSupplier = new System.Windows.Forms.Button();
            this.textBoxMaxi = new System.Windows.Forms.TextBox();
            this.labelMaxi = new System.Windows.Forms.Label();
            this.textBoxPUV2 = new System.Windows.Forms.TextBox();
            this.textBoxPUV3 = new System.Windows.Forms.TextBox();
            this.labelMoney = new System.Windows.Forms.Label();
            this.comboBoxMoney = new System.Windows.Forms.ComboBox();
            this.comboBoxTVA = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(24, 488);
            this.labelUnit.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(47, 20);
            this.labelUnit.TabIndex = 142;
            this.labelUnit.Text = "Unité";
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Location = new System.Drawing.Point(24, 140);
            this.labelReference.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(84, 20);
            this.labelReference.TabIndex = 133;
            this.labelReference.Text = "Référence";
            this.labelReference.Click += new System.EventHandler(this.labelReference_Click);
            // 
            // labelFamily
            // 
            this.labelFamily.AutoSize = true;
            this.labelFamily.Location = new System.Drawing.Point(24, 78);
            this.labelFamily.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelFamily.Name = "labelFamily";
            this.labelFamily.Size = new System.Drawing.Size(59, 20);
            this.labelFamily.TabIndex = 132;
            this.labelFamily.Text = "Famille";
            // 
            // labelRef2
            // 
            this.labelRef2.AutoSize = true;
            this.labelRef2.Location = new System.Drawing.Point(24, 172);
            this.labelRef2.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelRef2.Name = "labelRef2";
            this.labelRef2.Size = new System.Drawing.Size(44, 20);
            this.labelRef2.TabIndex = 135;
            this.labelRef2.Text = "Réf2";
            // 
            // labelEmplacement
            // 
            this.labelEmplacement.AutoSize = true;
            this.labelEmplacement.Location = new System.Drawing.Point(24, 272);
            this.labelEmplacement.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelEmplacement.Name = "labelEmplacement";
            this.labelEmplacement.Size = new System.Drawing.Size(107, 20);
            this.labelEmplacement.TabIndex = 141;
            this.labelEmplacement.Text = "Emplacement";
            // 
            // labelRef3
            // 
            this.labelRef3.AutoSize = true;
            this.labelRef3.Location = new System.Drawing.Point(24, 205);
            this.labelRef3.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelRef3.Name = "labelRef3";
            this.labelRef3.Size = new System.Drawing.Size(44, 20);
            this.labelRef3.TabIndex = 136;
            this.labelRef3.Text = "Réf3";
            // 
            // labelPUA
            // 
            this.labelPUA.AutoSize = true;
            this.labelPUA.Location = new System.Drawing.Point(24, 423);
            this.labelPUA.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelPUA.Name = "labelPUA";
            this.labelPUA.Size = new System.Drawing.Size(77, 20);
            this.labelPUA.TabIndex = 139;
            this.labelPUA.Text = "PU Achat";
            // 
            // labelDesignation
            // 
            this.labelDesignation.AutoSize = true;
            this.labelDesignation.Location = new System.Drawing.Point(24, 239);
            this.labelDesignation.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelDesignation.Name = "labelDesignation";
            this.labelDesignation.Size = new System.Drawing.Size(94, 20);
            this.labelDesignation.TabIndex = 137;
            this.labelDesignation.Text = "Désignation";
            // 
            // labelSupplier
            // 
            this.labelSupplier.AutoSize = true;
            this.labelSupplier.Location = new System.Drawing.Point(24, 47);
            this.labelSupplier.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelSupplier.Name = "labelSupplier";
            this.labelSupplier.Size = new System.Drawing.Size(93, 20);
            this.labelSupplier.TabIndex = 138;
            this.labelSupplier.Text = "Fournisseur";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(539, 326);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(162, 65);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(539, 399);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(12);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(162, 65);
            this.buttonSave.TabIndex = 14;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelPUV
            // 
            this.labelPUV.AutoSize = true;
            this.labelPUV.Location = new System.Drawing.Point(24, 455);
            this.labelPUV.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelPUV.Name = "labelPUV";
            this.labelPUV.Size = new System.Drawing.Size(78, 20);
            this.labelPUV.TabIndex = 147;
            this.labelPUV.Text = "PU Vente";
            // 
            // comboBoxSupplier
            // 
            this.comboBoxSupplier.FormattingEnabled = true;
            this.comboBoxSupplier.Location = new System.Drawing.Point(152, 40);
            this.comboBoxSupplier.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxSupplier.Name = "comboBoxSupplier";
            this.comboBoxSupplier.Size = new System.Drawing.Size(312, 28);
            this.comboBoxSupplier.TabIndex = 2;
            // 
            // comboBoxFamily
            // 
            this.comboBoxFamily.FormattingEnabled = true;
            this.comboBoxFamily.Location = new System.Drawing.Point(152, 73);
            this.comboBoxFamily.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxFamily.Name = "comboBoxFamily";
            this.comboBoxFamily.Size = new System.Drawing.Size(312, 28);
            this.comboBoxFamily.TabIndex = 3;
            this.comboBoxFamily.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamily_SelectedIndexChanged);
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(152, 137);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(312, 28);
            this.comboBoxReference.TabIndex = 4;
            // 
            // comboBoxRef2
            // 
            this.comboBoxRef2.FormattingEnabled = true;
            this.comboBoxRef2.Location = new System.Drawing.Point(152, 169);
            this.comboBoxRef2.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxRef2.Name = "comboBoxRef2";
            this.comboBoxRef2.Size = new System.Drawing.Size(312, 28);
            this.comboBoxRef2.TabIndex = 5;
            // 
            // comboBoxRef3
            // 
            this.comboBoxRef3.BackColor = System.Drawing.Color.White;
            this.comboBoxRef3.FormattingEnabled = true;
            this.comboBoxRef3.Location = new System.Drawing.Point(152, 202);
            this.comboBoxRef3.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxRef3.Name = "comboBoxRef3";
            this.comboBoxRef3.Size = new System.Drawing.Size(312, 28);
            this.comboBoxRef3.TabIndex = 6;
            // 
            // comboBoxLocation
            // 
            this.comboBoxLocation.FormattingEnabled = true;
            this.comboBoxLocation.Location = new System.Drawing.Point(152, 265);
            this.comboBoxLocation.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(312, 28);
            this.comboBoxLocation.TabIndex = 8;
            // 
            // textBoxDesignation
            // 
            this.textBoxDesignation.Location = new System.Drawing.Point(152, 235);
            this.textBoxDesignation.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxDesignation.Name = "textBoxDesignation";
            this.textBoxDesignation.Size = new System.Drawing.Size(314, 26);
            this.textBoxDesignation.TabIndex = 7;
            // 
            // textBoxPUA
            // 
            this.textBoxPUA.Location = new System.Drawing.Point(152, 418);
            this.textBoxPUA.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxPUA.Name = "textBoxPUA";
            this.textBoxPUA.Size = new System.Drawing.Size(116, 26);
            this.textBoxPUA.TabIndex = 16;
            this.textBoxPUA.TextChanged += new System.EventHandler(this.textBoxPUA_TextChanged);
            // 
            // textBoxPUV
            // 
            this.textBoxPUV.Location = new System.Drawing.Point(152, 450);
            this.textBoxPUV.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxPUV.Name = "textBoxPUV";
            this.textBoxPUV.Size = new System.Drawing.Size(116, 26);
            this.textBoxPUV.TabIndex = 17;
            this.textBoxPUV.TextChanged += new System.EventHandler(this.textBoxPUV_TextChanged);
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Location = new System.Drawing.Point(152, 480);
            this.comboBoxUnit.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(187, 28);
            this.comboBoxUnit.TabIndex = 12;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(152, 10);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(314, 26);
            this.textBoxComment.TabIndex = 0;
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(24, 15);
            this.labelComment.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(104, 20);
            this.labelComment.TabIndex = 158;
            this.labelComment.Text = "Commentaire";
            // 
            // textBoxMini
            // 
            this.textBoxMini.Location = new System.Drawing.Point(152, 358);
            this.textBoxMini.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxMini.Name = "textBoxMini";
            this.textBoxMini.Size = new System.Drawing.Size(116, 26);
            this.textBoxMini.TabIndex = 14;
            // 
            // labelMini
            // 
            this.labelMini.AutoSize = true;
            this.labelMini.Location = new System.Drawing.Point(24, 362);
            this.labelMini.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelMini.Name = "labelMini";
            this.labelMini.Size = new System.Drawing.Size(72, 20);
            this.labelMini.TabIndex = 160;
            this.labelMini.Text = "Minimum";
            // 
            // labelQuantity
            // 
            this.labelQuantity.AutoSize = true;
            this.labelQuantity.Location = new System.Drawing.Point(24, 300);
            this.labelQuantity.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(70, 20);
            this.labelQuantity.TabIndex = 162;
            this.labelQuantity.Text = "Quantité";
            this.labelQuantity.Visible = false;
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new System.Drawing.Point(152, 295);
            this.textBoxQty.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(116, 26);
            this.textBoxQty.TabIndex = 9;
            this.textBoxQty.Visible = false;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(539, 255);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(12);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(162, 65);
            this.buttonDelete.TabIndex = 16;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // comboBoxSubFamily
            // 
            this.comboBoxSubFamily.FormattingEnabled = true;
            this.comboBoxSubFamily.Location = new System.Drawing.Point(152, 105);
            this.comboBoxSubFamily.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxSubFamily.Name = "comboBoxSubFamily";
            this.comboBoxSubFamily.Size = new System.Drawing.Size(312, 28);
            this.comboBoxSubFamily.TabIndex = 163;
            // 
            // labelSubFamily
            // 
            this.labelSubFamily.AutoSize = true;
            this.labelSubFamily.Location = new System.Drawing.Point(24, 109);
            this.labelSubFamily.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelSubFamily.Name = "labelSubFamily";
            this.labelSubFamily.Size = new System.Drawing.Size(95, 20);
            this.labelSubFamily.TabIndex = 164;
            this.labelSubFamily.Text = "Sous famille";
            // 
            // buttonPhoto
            // 
            this.buttonPhoto.Location = new System.Drawing.Point(539, 181);
            this.buttonPhoto.Name = "buttonPhoto";
            this.buttonPhoto.Size = new System.Drawing.Size(162, 68);
            this.buttonPhoto.TabIndex = 165;
            this.buttonPhoto.Text = "Photo";
            this.buttonPhoto.UseVisualStyleBackColor = true;
            this.buttonPhoto.Click += new System.EventHandler(this.buttonPhoto_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(539, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(162, 155);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 166;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // buttonSupplier
            // 
            this.buttonSupplier.Location = new System.Drawing.Point(476, 40);
            this.buttonSupplier.Margin = new System.Windows.Forms.Padding(12);
            this.buttonSupplier.Name = "buttonSupplier";
            this.buttonSupplier.Size = new System.Drawing.Size(48, 31);
            this.buttonSupplier.TabIndex = 167;
            this.buttonSupplier.Text = "+";
            this.buttonSupplier.UseVisualStyleBackColor = true;
            this.buttonSupplier.Click += new System.EventHandler(this.buttonSupplier_Click);
            // 
            // textBoxMaxi
            // 
            this.textBoxMaxi.Location = new System.Drawing.Point(152, 388);
            this.textBoxMaxi.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxMaxi.Name = "textBoxMaxi";
            this.textBoxMaxi.Size = new System.Drawing.Size(116, 26);
            this.textBoxMaxi.TabIndex = 15;
            // 
            // labelMaxi
            // 
            this.labelMaxi.AutoSize = true;
            this.labelMaxi.Location = new System.Drawing.Point(24, 392);
            this.labelMaxi.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelMaxi.Name = "labelMaxi";
            this.labelMaxi.Size = new System.Drawing.Size(76, 20);
            this.labelMaxi.TabIndex = 169;
            this.labelMaxi.Text = "Maximum";
            // 
            // textBoxPUV2
            // 
            this.textBoxPUV2.Location = new System.Drawing.Point(272, 450);
            this.textBoxPUV2.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxPUV2.Name = "textBoxPUV2";
            this.textBoxPUV2.Size = new System.Drawing.Size(79, 26);
            this.textBoxPUV2.TabIndex = 170;
            // 
            // textBoxPUV3
            // 
            this.textBoxPUV3.Location = new System.Drawing.Point(356, 450);
            this.textBoxPUV3.Margin = new System.Windows.Forms.Padding(12);
            this.textBoxPUV3.Name = "textBoxPUV3";
            this.textBoxPUV3.Size = new System.Drawing.Size(83, 26);
            this.textBoxPUV3.TabIndex = 171;
            // 
            // labelMoney
            // 
            this.labelMoney.AutoSize = true;
            this.labelMoney.Location = new System.Drawing.Point(24, 329);
            this.labelMoney.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(57, 20);
            this.labelMoney.TabIndex = 172;
            this.labelMoney.Text = "Devise";
            // 
            // comboBoxMoney
            // 
            this.comboBoxMoney.FormattingEnabled = true;
            this.comboBoxMoney.Location = new System.Drawing.Point(152, 326);
            this.comboBoxMoney.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.comboBoxMoney.Name = "comboBoxMoney";
            this.comboBoxMoney.Size = new System.Drawing.Size(116, 28);
            this.comboBoxMoney.TabIndex = 173;
            // 
            // comboBoxTVA
            // 
            this.comboBoxTVA.FormattingEnabled = true;
            this.comboBoxTVA.Location = new System.Drawing.Point(356, 415);
            this.comboBoxTVA.Name = "comboBoxTVA";
            this.comboBoxTVA.Size = new System.Drawing.Size(149, 28);
            this.comboBoxTVA.TabIndex = 174;
            // 
            // ProductModifForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 542);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxTVA);
            this.Controls.Add(this.comboBoxMoney);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.textBoxPUV3);
            this.Controls.Add(this.textBoxPUV2);
            this.Controls.Add(this.textBoxMaxi);
            this.Controls.Add(this.labelMaxi);
            this.Controls.Add(this.buttonSupplier);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonPhoto);
            this.Controls.Add(this.comboBoxSubFamily);
            this.Controls.Add(this.labelSubFamily);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.textBoxMini);
            this.Controls.Add(this.labelMini);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.comboBoxUnit);
            this.Controls.Add(this.textBoxPUV);
            this.Controls.Add(this.textBoxPUA);
            this.Controls.Add(this.textBoxDesignation);
            this.Controls.Add(this.comboBoxLocation);
            this.Controls.Add(this.comboBoxRef3);
            this.Controls.Add(this.comboBoxRef2);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.comboBoxFamily);
            this.Controls.Add(this.comboBoxSupplier);
            this.Controls.Add(this.labelPUV);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.labelReference);
            this.Controls.Add(this.labelFamily);
            this.Controls.Add(this.labelRef2);
            this.Controls.Add(this.labelEmplacement);
            this.Controls.Add(this.labelRef3);
            this.Controls.Add(this.labelPUA);
            this.Controls.Add(this.labelDesignation);
            this.Controls.Add(this.labelSupplier);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MaximumSize = new System.Drawing.Size(740, 600);
            this.MinimumSize = new System.Drawing.Size(740, 530);
            this.Name = "ProductModifForm";
            this.Text = "Produit";
            this.Load += new System.EventHandler(this.ProductModifForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelUnit;
        private System.Windows.Forms.Label labelReference;
        private System.Windows.Forms.Label labelFamily;
        private System.Windows.Forms.Label labelRef2;
        private System.Windows.Forms.Label labelEmplacement;
        private System.Windows.Forms.Label labelRef3;
        private System.Windows.Forms.Label labelPUA;
        private System.Windows.Forms.Label labelDesignation;
        private System.Windows.Forms.Label labelSupplier;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelPUV;
        private System.Windows.Forms.ComboBox comboBoxSupplier;
        private System.Windows.Forms.ComboBox comboBoxFamily;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.ComboBox comboBoxRef2;
        private System.Windows.Forms.ComboBox comboBoxRef3;
        private System.Windows.Forms.ComboBox comboBoxLocation;
        private System.Windows.Forms.TextBox textBoxDesignation;
        private System.Windows.Forms.TextBox textBoxPUA;
        private System.Windows.Forms.TextBox textBoxPUV;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxMini;
        private System.Windows.Forms.Label labelMini;
        private System.Windows.Forms.Label labelQuantity;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ComboBox comboBoxSubFamily;
        private System.Windows.Forms.Label labelSubFamily;
        private System.Windows.Forms.Button buttonPhoto;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonSupplier;
        private System.Windows.Forms.TextBox textBoxMaxi;
        private System.Windows.Forms.Label labelMaxi;
        private System.Windows.Forms.TextBox textBoxPUV2;
        private System.Windows.Forms.TextBox textBoxPUV3;
        private System.Windows.Forms.Label labelMoney;
        private System.Windows.Forms.ComboBox comboBoxMoney;
        private System.Windows.Forms.ComboBox comboBoxTVA;
    }
}
