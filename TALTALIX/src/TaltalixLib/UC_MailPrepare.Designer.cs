namespace TaltalixLib
{
    partial class UC_MailPrepare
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
            this.richTextBoxContent = new System.Windows.Forms.RichTextBox();
            this.buttonAttach = new TelneRo.FendatraRButton();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDocument = new System.Windows.Forms.TextBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonPreview = new TelneRo.FendatraRButton();
            this.panelPrepareButtons = new System.Windows.Forms.Panel();
            this.buttonModifMail = new TelneRo.FendatraRButton();
            this.buttonSaveAs = new TelneRo.FendatraRButton();
            this.buttonOpen = new TelneRo.FendatraRButton();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxMail = new System.Windows.Forms.GroupBox();
            this.panelPrepareButtons.SuspendLayout();
            this.groupBoxMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxContent
            // 
            this.richTextBoxContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.richTextBoxContent.Location = new System.Drawing.Point(14, 114);
            this.richTextBoxContent.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxContent.Name = "richTextBoxContent";
            this.richTextBoxContent.Size = new System.Drawing.Size(609, 280);
            this.richTextBoxContent.TabIndex = 82;
            this.richTextBoxContent.Text = "";
            // 
            // buttonAttach
            // 
            this.buttonAttach.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonAttach.Location = new System.Drawing.Point(516, 51);
            this.buttonAttach.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(107, 54);
            this.buttonAttach.TabIndex = 80;
            this.buttonAttach.Text = "Attacher";
            this.buttonAttach.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 99);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 76;
            this.label5.Text = "Texte";
            // 
            // textBoxDocument
            // 
            this.textBoxDocument.Location = new System.Drawing.Point(66, 60);
            this.textBoxDocument.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDocument.Name = "textBoxDocument";
            this.textBoxDocument.Size = new System.Drawing.Size(418, 20);
            this.textBoxDocument.TabIndex = 79;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(66, 23);
            this.textBoxTitle.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(557, 20);
            this.textBoxTitle.TabIndex = 75;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 63);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Document";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 26);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 77;
            this.label6.Text = "Objet";
            // 
            // buttonPreview
            // 
            this.buttonPreview.Location = new System.Drawing.Point(0, 0);
            this.buttonPreview.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(114, 58);
            this.buttonPreview.TabIndex = 70;
            this.buttonPreview.Text = "Aperçu";
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // panelPrepareButtons
            // 
            this.panelPrepareButtons.Controls.Add(this.buttonModifMail);
            this.panelPrepareButtons.Controls.Add(this.buttonPreview);
            this.panelPrepareButtons.Controls.Add(this.buttonSaveAs);
            this.panelPrepareButtons.Controls.Add(this.buttonOpen);
            this.panelPrepareButtons.Location = new System.Drawing.Point(645, 3);
            this.panelPrepareButtons.Name = "panelPrepareButtons";
            this.panelPrepareButtons.Size = new System.Drawing.Size(119, 270);
            this.panelPrepareButtons.TabIndex = 83;
            // 
            // buttonModifMail
            // 
            this.buttonModifMail.Location = new System.Drawing.Point(0, 66);
            this.buttonModifMail.Margin = new System.Windows.Forms.Padding(4);
            this.buttonModifMail.Name = "buttonModifMail";
            this.buttonModifMail.Size = new System.Drawing.Size(114, 58);
            this.buttonModifMail.TabIndex = 71;
            this.buttonModifMail.Text = "Modifier";
            this.buttonModifMail.UseVisualStyleBackColor = true;
            this.buttonModifMail.Click += new System.EventHandler(this.buttonModifMail_Click);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.Location = new System.Drawing.Point(1, 198);
            this.buttonSaveAs.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.Size = new System.Drawing.Size(114, 58);
            this.buttonSaveAs.TabIndex = 73;
            this.buttonSaveAs.Text = "Archiver";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(1, 132);
            this.buttonOpen.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(114, 58);
            this.buttonOpen.TabIndex = 72;
            this.buttonOpen.Text = "Ouvrir";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog1";
            // 
            // groupBoxMail
            // 
            this.groupBoxMail.Controls.Add(this.richTextBoxContent);
            this.groupBoxMail.Controls.Add(this.buttonAttach);
            this.groupBoxMail.Controls.Add(this.label5);
            this.groupBoxMail.Controls.Add(this.textBoxDocument);
            this.groupBoxMail.Controls.Add(this.textBoxTitle);
            this.groupBoxMail.Controls.Add(this.label7);
            this.groupBoxMail.Controls.Add(this.label6);
            this.groupBoxMail.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMail.Name = "groupBoxMail";
            this.groupBoxMail.Size = new System.Drawing.Size(639, 417);
            this.groupBoxMail.TabIndex = 84;
            this.groupBoxMail.TabStop = false;
            this.groupBoxMail.Text = "Contenu";
            // 
            // UC_MailPrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMail);
            this.Controls.Add(this.panelPrepareButtons);
            this.Name = "UC_MailPrepare";
            this.Size = new System.Drawing.Size(862, 440);
            this.Load += new System.EventHandler(this.UC_MailPrepare_Load);
            this.panelPrepareButtons.ResumeLayout(false);
            this.groupBoxMail.ResumeLayout(false);
            this.groupBoxMail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.RichTextBox richTextBoxContent;
        private TelneRo.FendatraRButton buttonAttach;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxDocument;
        public System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private TelneRo.FendatraRButton buttonPreview;
        private System.Windows.Forms.Panel panelPrepareButtons;
        private TelneRo.FendatraRButton buttonModifMail;
        private TelneRo.FendatraRButton buttonSaveAs;
        private TelneRo.FendatraRButton buttonOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.Windows.Forms.GroupBox groupBoxMail;
    }
}
