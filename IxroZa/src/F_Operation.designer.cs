namespace IxroZa
{
    partial class F_Operation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxOperationNum = new System.Windows.Forms.TextBox();
            this.labelOperationNum = new System.Windows.Forms.Label();
            this.labelReference = new System.Windows.Forms.Label();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.labelQty = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.labelDateCreate = new System.Windows.Forms.Label();
            this.dateTimePickerCreation = new System.Windows.Forms.DateTimePicker();
            this.labelDateStart = new System.Windows.Forms.Label();
            this.dateTimePickerLancement = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerLivraison = new System.Windows.Forms.DateTimePicker();
            this.labelDateDelivery = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.dateTimePickerCloture = new System.Windows.Forms.DateTimePicker();
            this.labelDateEnd = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.comboBoxLot = new System.Windows.Forms.ComboBox();
            this.labelNumberLot = new System.Windows.Forms.Label();
            this.buttonAddLot = new System.Windows.Forms.Button();
            this.textBoxInitialQty = new System.Windows.Forms.TextBox();
            this.textBoxFinishedQty = new System.Windows.Forms.TextBox();
            this.labelInitialQty = new System.Windows.Forms.Label();
            this.labelFinishedQty = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(508, 323);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(134, 50);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(508, 257);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(134, 53);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxOperationNum
            // 
            this.textBoxOperationNum.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxOperationNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOperationNum.Location = new System.Drawing.Point(161, 13);
            this.textBoxOperationNum.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOperationNum.Name = "textBoxOperationNum";
            this.textBoxOperationNum.Size = new System.Drawing.Size(75, 26);
            this.textBoxOperationNum.TabIndex = 2;
            // 
            // labelOperationNum
            // 
            this.labelOperationNum.AutoSize = true;
            this.labelOperationNum.Location = new System.Drawing.Point(13, 19);
            this.labelOperationNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOperationNum.Name = "labelOperationNum";
            this.labelOperationNum.Size = new System.Drawing.Size(109, 20);
            this.labelOperationNum.TabIndex = 3;
            this.labelOperationNum.Text = "Numéro d\'OF";
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Location = new System.Drawing.Point(13, 48);
            this.labelReference.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(142, 20);
            this.labelReference.TabIndex = 4;
            this.labelReference.Text = "Référence produit";
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(161, 44);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(322, 28);
            this.comboBoxReference.TabIndex = 5;
            this.comboBoxReference.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Location = new System.Drawing.Point(13, 144);
            this.labelQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(72, 20);
            this.labelQty.TabIndex = 6;
            this.labelQty.Text = "Quantité";
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new System.Drawing.Point(161, 143);
            this.textBoxQty.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(117, 26);
            this.textBoxQty.TabIndex = 7;
            // 
            // labelDateCreate
            // 
            this.labelDateCreate.AutoSize = true;
            this.labelDateCreate.Location = new System.Drawing.Point(13, 263);
            this.labelDateCreate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDateCreate.Name = "labelDateCreate";
            this.labelDateCreate.Size = new System.Drawing.Size(72, 20);
            this.labelDateCreate.TabIndex = 8;
            this.labelDateCreate.Text = "Création";
            // 
            // dateTimePickerCreation
            // 
            this.dateTimePickerCreation.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerCreation.Location = new System.Drawing.Point(161, 261);
            this.dateTimePickerCreation.Name = "dateTimePickerCreation";
            this.dateTimePickerCreation.Size = new System.Drawing.Size(117, 26);
            this.dateTimePickerCreation.TabIndex = 9;
            // 
            // labelDateStart
            // 
            this.labelDateStart.AutoSize = true;
            this.labelDateStart.Location = new System.Drawing.Point(13, 295);
            this.labelDateStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDateStart.Name = "labelDateStart";
            this.labelDateStart.Size = new System.Drawing.Size(92, 20);
            this.labelDateStart.TabIndex = 10;
            this.labelDateStart.Text = "Lancement";
            // 
            // dateTimePickerLancement
            // 
            this.dateTimePickerLancement.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerLancement.Location = new System.Drawing.Point(161, 292);
            this.dateTimePickerLancement.Name = "dateTimePickerLancement";
            this.dateTimePickerLancement.Size = new System.Drawing.Size(117, 26);
            this.dateTimePickerLancement.TabIndex = 11;
            // 
            // dateTimePickerLivraison
            // 
            this.dateTimePickerLivraison.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerLivraison.Location = new System.Drawing.Point(161, 323);
            this.dateTimePickerLivraison.Name = "dateTimePickerLivraison";
            this.dateTimePickerLivraison.Size = new System.Drawing.Size(117, 26);
            this.dateTimePickerLivraison.TabIndex = 13;
            // 
            // labelDateDelivery
            // 
            this.labelDateDelivery.AutoSize = true;
            this.labelDateDelivery.Location = new System.Drawing.Point(13, 327);
            this.labelDateDelivery.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDateDelivery.Name = "labelDateDelivery";
            this.labelDateDelivery.Size = new System.Drawing.Size(132, 20);
            this.labelDateDelivery.TabIndex = 12;
            this.labelDateDelivery.Text = "Livraison prévue";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(161, 422);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(322, 130);
            this.textBoxComment.TabIndex = 15;
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(13, 422);
            this.labelComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(109, 20);
            this.labelComment.TabIndex = 14;
            this.labelComment.Text = "Commentaire";
            // 
            // dateTimePickerCloture
            // 
            this.dateTimePickerCloture.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerCloture.Location = new System.Drawing.Point(161, 354);
            this.dateTimePickerCloture.Name = "dateTimePickerCloture";
            this.dateTimePickerCloture.Size = new System.Drawing.Size(117, 26);
            this.dateTimePickerCloture.TabIndex = 17;
            // 
            // labelDateEnd
            // 
            this.labelDateEnd.AutoSize = true;
            this.labelDateEnd.Location = new System.Drawing.Point(13, 359);
            this.labelDateEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDateEnd.Name = "labelDateEnd";
            this.labelDateEnd.Size = new System.Drawing.Size(63, 20);
            this.labelDateEnd.TabIndex = 16;
            this.labelDateEnd.Text = "Clôture";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(13, 112);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(53, 20);
            this.labelStatus.TabIndex = 18;
            this.labelStatus.Text = "Statut";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(161, 110);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(117, 28);
            this.comboBoxStatus.TabIndex = 19;
            this.comboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxStatus_SelectedIndexChanged);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(508, 134);
            this.buttonPrint.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(134, 53);
            this.buttonPrint.TabIndex = 20;
            this.buttonPrint.Text = "Imprimer";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(508, 195);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(134, 53);
            this.buttonDelete.TabIndex = 21;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonExecute
            // 
            this.buttonExecute.Location = new System.Drawing.Point(508, 381);
            this.buttonExecute.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(134, 53);
            this.buttonExecute.TabIndex = 22;
            this.buttonExecute.Text = "Lancer";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // comboBoxLot
            // 
            this.comboBoxLot.FormattingEnabled = true;
            this.comboBoxLot.Location = new System.Drawing.Point(161, 77);
            this.comboBoxLot.Name = "comboBoxLot";
            this.comboBoxLot.Size = new System.Drawing.Size(322, 28);
            this.comboBoxLot.TabIndex = 24;
            this.comboBoxLot.Visible = false;
            // 
            // labelNumberLot
            // 
            this.labelNumberLot.AutoSize = true;
            this.labelNumberLot.Location = new System.Drawing.Point(13, 80);
            this.labelNumberLot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNumberLot.Name = "labelNumberLot";
            this.labelNumberLot.Size = new System.Drawing.Size(33, 20);
            this.labelNumberLot.TabIndex = 23;
            this.labelNumberLot.Text = "Lot";
            this.labelNumberLot.Visible = false;
            // 
            // buttonAddLot
            // 
            this.buttonAddLot.FlatAppearance.BorderSize = 0;
            this.buttonAddLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddLot.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAddLot.Location = new System.Drawing.Point(489, 74);
            this.buttonAddLot.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddLot.Name = "buttonAddLot";
            this.buttonAddLot.Size = new System.Drawing.Size(35, 34);
            this.buttonAddLot.TabIndex = 25;
            this.buttonAddLot.Text = "+";
            this.buttonAddLot.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAddLot.UseVisualStyleBackColor = true;
            this.buttonAddLot.Visible = false;
            this.buttonAddLot.Click += new System.EventHandler(this.buttonAddLot_Click);
            // 
            // textBoxInitialQty
            // 
            this.textBoxInitialQty.Location = new System.Drawing.Point(161, 177);
            this.textBoxInitialQty.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxInitialQty.Name = "textBoxInitialQty";
            this.textBoxInitialQty.Size = new System.Drawing.Size(117, 26);
            this.textBoxInitialQty.TabIndex = 26;
            // 
            // textBoxFinishedQty
            // 
            this.textBoxFinishedQty.Location = new System.Drawing.Point(161, 211);
            this.textBoxFinishedQty.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFinishedQty.Name = "textBoxFinishedQty";
            this.textBoxFinishedQty.Size = new System.Drawing.Size(117, 26);
            this.textBoxFinishedQty.TabIndex = 27;
            // 
            // labelInitialQty
            // 
            this.labelInitialQty.AutoSize = true;
            this.labelInitialQty.Location = new System.Drawing.Point(13, 180);
            this.labelInitialQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInitialQty.Name = "labelInitialQty";
            this.labelInitialQty.Size = new System.Drawing.Size(125, 20);
            this.labelInitialQty.TabIndex = 28;
            this.labelInitialQty.Text = "Quantité Initiale";
            // 
            // labelFinishedQty
            // 
            this.labelFinishedQty.AutoSize = true;
            this.labelFinishedQty.Location = new System.Drawing.Point(13, 214);
            this.labelFinishedQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFinishedQty.Name = "labelFinishedQty";
            this.labelFinishedQty.Size = new System.Drawing.Size(147, 20);
            this.labelFinishedQty.TabIndex = 29;
            this.labelFinishedQty.Text = "Quantité Terminée";
            // 
            // F_Operation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 570);
            this.Controls.Add(this.textBoxFinishedQty);
            this.Controls.Add(this.labelFinishedQty);
            this.Controls.Add(this.textBoxInitialQty);
            this.Controls.Add(this.labelInitialQty);
            this.Controls.Add(this.buttonAddLot);
            this.Controls.Add(this.comboBoxLot);
            this.Controls.Add(this.labelNumberLot);
            this.Controls.Add(this.buttonExecute);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.dateTimePickerCloture);
            this.Controls.Add(this.labelDateEnd);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.dateTimePickerLivraison);
            this.Controls.Add(this.labelDateDelivery);
            this.Controls.Add(this.dateTimePickerLancement);
            this.Controls.Add(this.labelDateStart);
            this.Controls.Add(this.dateTimePickerCreation);
            this.Controls.Add(this.labelDateCreate);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.labelReference);
            this.Controls.Add(this.labelOperationNum);
            this.Controls.Add(this.textBoxOperationNum);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(697, 512);
            this.Name = "F_Operation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ordre de fabrication";
            this.Load += new System.EventHandler(this.OperationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxOperationNum;
        private System.Windows.Forms.Label labelOperationNum;
        private System.Windows.Forms.Label labelReference;
        public System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Label labelQty;
        public System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.Label labelDateCreate;
        public System.Windows.Forms.DateTimePicker dateTimePickerCreation;
        private System.Windows.Forms.Label labelDateStart;
        public System.Windows.Forms.DateTimePicker dateTimePickerLancement;
        public System.Windows.Forms.DateTimePicker dateTimePickerLivraison;
        private System.Windows.Forms.Label labelDateDelivery;
        private System.Windows.Forms.Label labelComment;
        public System.Windows.Forms.DateTimePicker dateTimePickerCloture;
        private System.Windows.Forms.Label labelDateEnd;
        private System.Windows.Forms.Label labelStatus;
        public System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonExecute;
        public System.Windows.Forms.ComboBox comboBoxLot;
        private System.Windows.Forms.Label labelNumberLot;
        private System.Windows.Forms.Button buttonAddLot;
        public System.Windows.Forms.TextBox textBoxComment;
        public System.Windows.Forms.TextBox textBoxInitialQty;
        public System.Windows.Forms.TextBox textBoxFinishedQty;
        private System.Windows.Forms.Label labelInitialQty;
        private System.Windows.Forms.Label labelFinishedQty;
    }
}
