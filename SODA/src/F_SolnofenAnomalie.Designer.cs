namespace SODA
{
    partial class F_SolnofenAnomalie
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
            this.uC_MyTextDetail = new IxroZa.UC_MyText();
            this.uC_MyComboType = new IxroZa.UC_MyCombo();
            this.uC_FieldDate1 = new SODA.UC_FieldDate();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.uC_MyComboEnvoi = new IxroZa.UC_MyCombo();
            this.uC_FieldDateEnvoi = new IxroZa.UC_MyText();
            this.uC_MyTextTracking = new IxroZa.UC_MyText();
            this.uC_FieldDateRetour = new SODA.UC_FieldDate();
            this.uC_MyComboMagasin = new IxroZa.UC_MyCombo();
            this.uC_MyComboEnseigne = new IxroZa.UC_MyCombo();
            this.SuspendLayout();
            // 
            // uC_MyTextDetail
            // 
            this.uC_MyTextDetail.Location = new System.Drawing.Point(71, 65);
            this.uC_MyTextDetail.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.uC_MyTextDetail.Name = "uC_MyTextDetail";
            this.uC_MyTextDetail.Size = new System.Drawing.Size(386, 31);
            this.uC_MyTextDetail.TabIndex = 2;
            // 
            // uC_MyComboType
            // 
            this.uC_MyComboType.Location = new System.Drawing.Point(71, 22);
            this.uC_MyComboType.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyComboType.Name = "uC_MyComboType";
            this.uC_MyComboType.Size = new System.Drawing.Size(353, 25);
            this.uC_MyComboType.TabIndex = 3;
            // 
            // uC_FieldDate1
            // 
            this.uC_FieldDate1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDate1.Location = new System.Drawing.Point(14, 104);
            this.uC_FieldDate1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.uC_FieldDate1.Name = "uC_FieldDate1";
            this.uC_FieldDate1.Size = new System.Drawing.Size(391, 22);
            this.uC_FieldDate1.TabIndex = 4;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(462, 270);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(119, 53);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(462, 211);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 53);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // uC_MyComboEnvoi
            // 
            this.uC_MyComboEnvoi.Location = new System.Drawing.Point(71, 205);
            this.uC_MyComboEnvoi.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyComboEnvoi.Name = "uC_MyComboEnvoi";
            this.uC_MyComboEnvoi.Size = new System.Drawing.Size(353, 25);
            this.uC_MyComboEnvoi.TabIndex = 7;
            // 
            // uC_FieldDateEnvoi
            // 
            this.uC_FieldDateEnvoi.Location = new System.Drawing.Point(71, 248);
            this.uC_FieldDateEnvoi.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.uC_FieldDateEnvoi.Name = "uC_FieldDateEnvoi";
            this.uC_FieldDateEnvoi.Size = new System.Drawing.Size(386, 31);
            this.uC_FieldDateEnvoi.TabIndex = 8;
            // 
            // uC_MyTextTracking
            // 
            this.uC_MyTextTracking.Location = new System.Drawing.Point(71, 283);
            this.uC_MyTextTracking.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.uC_MyTextTracking.Name = "uC_MyTextTracking";
            this.uC_MyTextTracking.Size = new System.Drawing.Size(386, 31);
            this.uC_MyTextTracking.TabIndex = 9;
            // 
            // uC_FieldDateRetour
            // 
            this.uC_FieldDateRetour.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_FieldDateRetour.Location = new System.Drawing.Point(14, 329);
            this.uC_FieldDateRetour.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.uC_FieldDateRetour.Name = "uC_FieldDateRetour";
            this.uC_FieldDateRetour.Size = new System.Drawing.Size(391, 22);
            this.uC_FieldDateRetour.TabIndex = 10;
            // 
            // uC_MyComboMagasin
            // 
            this.uC_MyComboMagasin.Location = new System.Drawing.Point(71, 134);
            this.uC_MyComboMagasin.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyComboMagasin.Name = "uC_MyComboMagasin";
            this.uC_MyComboMagasin.Size = new System.Drawing.Size(353, 25);
            this.uC_MyComboMagasin.TabIndex = 11;
            // 
            // uC_MyComboEnseigne
            // 
            this.uC_MyComboEnseigne.Location = new System.Drawing.Point(71, 170);
            this.uC_MyComboEnseigne.Margin = new System.Windows.Forms.Padding(2);
            this.uC_MyComboEnseigne.Name = "uC_MyComboEnseigne";
            this.uC_MyComboEnseigne.Size = new System.Drawing.Size(353, 25);
            this.uC_MyComboEnseigne.TabIndex = 12;
            // 
            // F_SolnofenAnomalie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 403);
            this.Controls.Add(this.uC_MyComboEnseigne);
            this.Controls.Add(this.uC_MyComboMagasin);
            this.Controls.Add(this.uC_FieldDateRetour);
            this.Controls.Add(this.uC_MyTextTracking);
            this.Controls.Add(this.uC_FieldDateEnvoi);
            this.Controls.Add(this.uC_MyComboEnvoi);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.uC_FieldDate1);
            this.Controls.Add(this.uC_MyComboType);
            this.Controls.Add(this.uC_MyTextDetail);
            this.Name = "F_SolnofenAnomalie";
            this.Text = "F_SolnofenAnomalie";
            this.Load += new System.EventHandler(this.F_SolnofenAnomalie_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private IxroZa.UC_MyText uC_MyTextDetail;
        private IxroZa.UC_MyCombo uC_MyComboType;
        private UC_FieldDate uC_FieldDate1;
        private TelneRo.FendatraRButton buttonSave;
        private TelneRo.FendatraRButton buttonCancel;
        private IxroZa.UC_MyCombo uC_MyComboEnvoi;
        private IxroZa.UC_MyText uC_FieldDateEnvoi;
        private IxroZa.UC_MyText uC_MyTextTracking;
        private UC_FieldDate uC_FieldDateRetour;
        private IxroZa.UC_MyCombo uC_MyComboMagasin;
        private IxroZa.UC_MyCombo uC_MyComboEnseigne;
    }
}
