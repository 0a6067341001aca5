namespace IxroZa
{
    partial class F_EDI
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libérer les ressources utilisées.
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSave = new TelneRo.FendatraRButton();
            this.panelInfos = new System.Windows.Forms.Panel();
            this.buttonOpenFile = new TelneRo.FendatraRButton();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.labelPreview = new System.Windows.Forms.Label();
            this.buttonExploreFiles = new TelneRo.FendatraRButton();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.labelDTSent = new System.Windows.Forms.Label();
            this.labelDTReception = new System.Windows.Forms.Label();
            this.dateTimePickerEmission = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerReception = new System.Windows.Forms.DateTimePicker();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.buttonDelete = new TelneRo.FendatraRButton();
            this.buttonSend = new TelneRo.FendatraRButton();
            this.panelInfos.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.BorderRadius = 7;
            this.buttonSave.Location = new System.Drawing.Point(25, 685);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(158, 64);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelInfos
            // 
            this.panelInfos.Controls.Add(this.buttonOpenFile);
            this.panelInfos.Controls.Add(this.textBoxComment);
            this.panelInfos.Controls.Add(this.labelComment);
            this.panelInfos.Controls.Add(this.textBoxFileName);
            this.panelInfos.Controls.Add(this.labelPreview);
            this.panelInfos.Controls.Add(this.buttonExploreFiles);
            this.panelInfos.Controls.Add(this.textBoxPath);
            this.panelInfos.Controls.Add(this.labelPath);
            this.panelInfos.Controls.Add(this.labelFileName);
            this.panelInfos.Controls.Add(this.labelStatus);
            this.panelInfos.Controls.Add(this.comboBoxStatus);
            this.panelInfos.Controls.Add(this.labelDTSent);
            this.panelInfos.Controls.Add(this.labelDTReception);
            this.panelInfos.Controls.Add(this.dateTimePickerEmission);
            this.panelInfos.Controls.Add(this.dateTimePickerReception);
            this.panelInfos.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfos.Location = new System.Drawing.Point(0, 0);
            this.panelInfos.Name = "panelInfos";
            this.panelInfos.Size = new System.Drawing.Size(1073, 361);
            this.panelInfos.TabIndex = 1;
            // 
            // buttonOpenFile
            // 
            this.buttonOpenFile.BorderRadius = 7;
            this.buttonOpenFile.Location = new System.Drawing.Point(764, 285);
            this.buttonOpenFile.Name = "buttonOpenFile";
            this.buttonOpenFile.Size = new System.Drawing.Size(100, 35);
            this.buttonOpenFile.TabIndex = 13;
            this.buttonOpenFile.Text = "Ouvrir";
            this.buttonOpenFile.UseVisualStyleBackColor = true;
            this.buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(176, 122);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(552, 108);
            this.textBoxComment.TabIndex = 12;
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(34, 125);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(134, 21);
            this.labelComment.TabIndex = 11;
            this.labelComment.Text = "Commentaire :";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Enabled = false;
            this.textBoxFileName.Location = new System.Drawing.Point(176, 289);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(552, 28);
            this.textBoxFileName.TabIndex = 10;
            // 
            // labelPreview
            // 
            this.labelPreview.AutoSize = true;
            this.labelPreview.Location = new System.Drawing.Point(34, 334);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(82, 21);
            this.labelPreview.TabIndex = 9;
            this.labelPreview.Text = "Aperçu :";
            // 
            // buttonExploreFiles
            // 
            this.buttonExploreFiles.BorderRadius = 7;
            this.buttonExploreFiles.Location = new System.Drawing.Point(764, 240);
            this.buttonExploreFiles.Name = "buttonExploreFiles";
            this.buttonExploreFiles.Size = new System.Drawing.Size(100, 35);
            this.buttonExploreFiles.TabIndex = 2;
            this.buttonExploreFiles.Text = "Parcourir";
            this.buttonExploreFiles.UseVisualStyleBackColor = true;
            this.buttonExploreFiles.Click += new System.EventHandler(this.buttonExploreFiles_Click);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(176, 244);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(552, 28);
            this.textBoxPath.TabIndex = 8;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(34, 247);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(136, 21);
            this.labelPath.TabIndex = 7;
            this.labelPath.Text = "Emplacement :";
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(34, 292);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(71, 21);
            this.labelFileName.TabIndex = 6;
            this.labelFileName.Text = "Fichier :";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(644, 29);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(61, 21);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "Statut";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(644, 60);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(220, 29);
            this.comboBoxStatus.TabIndex = 4;
            // 
            // labelDTSent
            // 
            this.labelDTSent.AutoSize = true;
            this.labelDTSent.Location = new System.Drawing.Point(295, 29);
            this.labelDTSent.Name = "labelDTSent";
            this.labelDTSent.Size = new System.Drawing.Size(54, 21);
            this.labelDTSent.TabIndex = 3;
            this.labelDTSent.Text = "Envoi";
            // 
            // labelDTReception
            // 
            this.labelDTReception.AutoSize = true;
            this.labelDTReception.Location = new System.Drawing.Point(34, 29);
            this.labelDTReception.Name = "labelDTReception";
            this.labelDTReception.Size = new System.Drawing.Size(96, 21);
            this.labelDTReception.TabIndex = 2;
            this.labelDTReception.Text = "Reception";
            // 
            // dateTimePickerEmission
            // 
            this.dateTimePickerEmission.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEmission.Location = new System.Drawing.Point(295, 61);
            this.dateTimePickerEmission.Name = "dateTimePickerEmission";
            this.dateTimePickerEmission.ShowCheckBox = true;
            this.dateTimePickerEmission.Size = new System.Drawing.Size(170, 28);
            this.dateTimePickerEmission.TabIndex = 1;
            this.dateTimePickerEmission.ValueChanged += new System.EventHandler(this.dateTimePickerEmission_ValueChanged);
            // 
            // dateTimePickerReception
            // 
            this.dateTimePickerReception.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerReception.Location = new System.Drawing.Point(34, 62);
            this.dateTimePickerReception.Name = "dateTimePickerReception";
            this.dateTimePickerReception.ShowCheckBox = true;
            this.dateTimePickerReception.Size = new System.Drawing.Size(176, 28);
            this.dateTimePickerReception.TabIndex = 0;
            this.dateTimePickerReception.ValueChanged += new System.EventHandler(this.dateTimePickerReception_ValueChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonSend);
            this.panelButtons.Controls.Add(this.buttonDelete);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonSave);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(1073, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(208, 788);
            this.panelButtons.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderRadius = 7;
            this.buttonCancel.Location = new System.Drawing.Point(25, 599);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(158, 64);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelPreview
            // 
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview.Location = new System.Drawing.Point(0, 361);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Padding = new System.Windows.Forms.Padding(30);
            this.panelPreview.Size = new System.Drawing.Size(1073, 427);
            this.panelPreview.TabIndex = 2;
            // 
            // buttonDelete
            // 
            this.buttonDelete.BorderRadius = 7;
            this.buttonDelete.Location = new System.Drawing.Point(25, 361);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(158, 64);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.BorderRadius = 7;
            this.buttonSend.Location = new System.Drawing.Point(25, 41);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(158, 64);
            this.buttonSend.TabIndex = 3;
            this.buttonSend.Text = "Envoyer";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // F_EDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1281, 788);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.panelInfos);
            this.Controls.Add(this.panelButtons);
            this.Name = "F_EDI";
            this.Text = "Détails EDI";
            this.Load += new System.EventHandler(this.F_EDI_Load);
            this.panelInfos.ResumeLayout(false);
            this.panelInfos.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TelneRo.FendatraRButton buttonSave;
        private System.Windows.Forms.Panel panelInfos;
        private System.Windows.Forms.Panel panelButtons;
        private TelneRo.FendatraRButton buttonCancel;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.Label labelDTSent;
        private System.Windows.Forms.Label labelDTReception;
        private System.Windows.Forms.DateTimePicker dateTimePickerEmission;
        private System.Windows.Forms.DateTimePicker dateTimePickerReception;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Label labelFileName;
        private TelneRo.FendatraRButton buttonExploreFiles;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelComment;
        private TelneRo.FendatraRButton buttonOpenFile;
        private TelneRo.FendatraRButton buttonSend;
        private TelneRo.FendatraRButton buttonDelete;
    }
}
