namespace TaltalixLib
{
    partial class UC_Licence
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
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(UC_Licence));
            this.labelTitle = new System.Windows.Forms.Label();
            this.DGV1 = new TelneRo.FendatraDGV();
            this.comboBoxSerial = new System.Windows.Forms.ComboBox();
            this.comboBoxSociete = new System.Windows.Forms.ComboBox();
            this.comboBoxID = new System.Windows.Forms.ComboBox();
            this.comboBoxOptions = new System.Windows.Forms.ComboBox();
            this.dtpDateDebut = new System.Windows.Forms.DateTimePicker();
            this.dtpDateFin = new System.Windows.Forms.DateTimePicker();
            this.buttonDateFin = new TelneRo.FendatraRButton();
            this.buttonDateDeb = new TelneRo.FendatraRButton();
            this.buttonOptions = new TelneRo.FendatraRButton();
            this.buttonIdSociete = new TelneRo.FendatraRButton();
            this.buttonSociete = new TelneRo.FendatraRButton();
            this.buttonSerial = new TelneRo.FendatraRButton();
            this.buttonRefresh = new TelneRo.FendatraRButton();
            this.buttonLicenceAnalyst = new TelneRo.FendatraRButton();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(19, 13);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(167, 21);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Gestion des licences";
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.AllowUserToDeleteRows = false;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(24, 139);
            this.DGV1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowHeadersWidth = 51;
            this.DGV1.Size = new System.Drawing.Size(916, 382);
            this.DGV1.TabIndex = 1;
            this.DGV1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV1_CellMouseDoubleClick_1);
            // 
            // comboBoxSerial
            // 
            this.comboBoxSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSerial.Location = new System.Drawing.Point(357, 106);
            this.comboBoxSerial.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxSerial.Name = "comboBoxSerial";
            this.comboBoxSerial.Size = new System.Drawing.Size(108, 24);
            this.comboBoxSerial.TabIndex = 77;
            this.comboBoxSerial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSerial_KeyPress);
            // 
            // comboBoxSociete
            // 
            this.comboBoxSociete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSociete.Location = new System.Drawing.Point(215, 106);
            this.comboBoxSociete.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxSociete.Name = "comboBoxSociete";
            this.comboBoxSociete.Size = new System.Drawing.Size(129, 24);
            this.comboBoxSociete.TabIndex = 79;
            this.comboBoxSociete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSociete_KeyPress);
            // 
            // comboBoxID
            // 
            this.comboBoxID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxID.Location = new System.Drawing.Point(121, 106);
            this.comboBoxID.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.Size = new System.Drawing.Size(84, 24);
            this.comboBoxID.TabIndex = 81;
            this.comboBoxID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxID_KeyPress);
            // 
            // comboBoxOptions
            // 
            this.comboBoxOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOptions.Location = new System.Drawing.Point(24, 106);
            this.comboBoxOptions.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.comboBoxOptions.Name = "comboBoxOptions";
            this.comboBoxOptions.Size = new System.Drawing.Size(84, 24);
            this.comboBoxOptions.TabIndex = 84;
            this.comboBoxOptions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxOptions_KeyPress);
            // 
            // dtpDateDebut
            // 
            this.dtpDateDebut.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateDebut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpDateDebut.Location = new System.Drawing.Point(476, 106);
            this.dtpDateDebut.Name = "dtpDateDebut";
            this.dtpDateDebut.Size = new System.Drawing.Size(111, 23);
            this.dtpDateDebut.TabIndex = 89;
            this.dtpDateDebut.Value = new System.DateTime(2021, 12, 31, 0, 0, 0, 0);
            this.dtpDateDebut.ValueChanged += new System.EventHandler(this.dtpDateDebut_ValueChanged);
            // 
            // dtpDateFin
            // 
            this.dtpDateFin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateFin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpDateFin.Location = new System.Drawing.Point(597, 106);
            this.dtpDateFin.Name = "dtpDateFin";
            this.dtpDateFin.Size = new System.Drawing.Size(111, 23);
            this.dtpDateFin.TabIndex = 90;
            this.dtpDateFin.Value = new System.DateTime(2021, 12, 31, 0, 0, 0, 0);
            this.dtpDateFin.ValueChanged += new System.EventHandler(this.dtpDateFin_ValueChanged);
            // 
            // buttonDateFin
            // 
            this.buttonDateFin.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDateFin.Location = new System.Drawing.Point(597, 59);
            this.buttonDateFin.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDateFin.Name = "buttonDateFin";
            this.buttonDateFin.Size = new System.Drawing.Size(111, 41);
            this.buttonDateFin.TabIndex = 87;
            this.buttonDateFin.Text = "Date Fin";
            this.buttonDateFin.UseVisualStyleBackColor = true;
            this.buttonDateFin.Click += new System.EventHandler(this.buttonDateFin_Click);
            // 
            // buttonDateDeb
            // 
            this.buttonDateDeb.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDateDeb.Location = new System.Drawing.Point(476, 59);
            this.buttonDateDeb.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDateDeb.Name = "buttonDateDeb";
            this.buttonDateDeb.Size = new System.Drawing.Size(111, 41);
            this.buttonDateDeb.TabIndex = 85;
            this.buttonDateDeb.Text = "Date Début";
            this.buttonDateDeb.UseVisualStyleBackColor = true;
            this.buttonDateDeb.Click += new System.EventHandler(this.buttonDateDeb_Click);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOptions.Location = new System.Drawing.Point(23, 59);
            this.buttonOptions.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(87, 41);
            this.buttonOptions.TabIndex = 83;
            this.buttonOptions.Text = "Options";
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonIdSociete
            // 
            this.buttonIdSociete.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonIdSociete.Location = new System.Drawing.Point(120, 59);
            this.buttonIdSociete.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonIdSociete.Name = "buttonIdSociete";
            this.buttonIdSociete.Size = new System.Drawing.Size(84, 41);
            this.buttonIdSociete.TabIndex = 80;
            this.buttonIdSociete.Text = "ID Société";
            this.buttonIdSociete.UseVisualStyleBackColor = true;
            this.buttonIdSociete.Click += new System.EventHandler(this.buttonIdSociete_Click);
            // 
            // buttonSociete
            // 
            this.buttonSociete.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSociete.Location = new System.Drawing.Point(214, 59);
            this.buttonSociete.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSociete.Name = "buttonSociete";
            this.buttonSociete.Size = new System.Drawing.Size(131, 41);
            this.buttonSociete.TabIndex = 78;
            this.buttonSociete.Text = "Société";
            this.buttonSociete.UseVisualStyleBackColor = true;
            this.buttonSociete.Click += new System.EventHandler(this.buttonSociete_Click);
            // 
            // buttonSerial
            // 
            this.buttonSerial.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSerial.Location = new System.Drawing.Point(355, 59);
            this.buttonSerial.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSerial.Name = "buttonSerial";
            this.buttonSerial.Size = new System.Drawing.Size(111, 41);
            this.buttonSerial.TabIndex = 76;
            this.buttonSerial.Text = "Serial";
            this.buttonSerial.UseVisualStyleBackColor = true;
            this.buttonSerial.Click += new System.EventHandler(this.buttonSerial_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(813, 89);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(127, 41);
            this.buttonRefresh.TabIndex = 82;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonLicenceAnalyst
            // 
            this.buttonLicenceAnalyst.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLicenceAnalyst.Image = ((System.Drawing.Image)(resources.GetObject("buttonLicenceAnalyst.Image")));
            this.buttonLicenceAnalyst.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLicenceAnalyst.Location = new System.Drawing.Point(813, 13);
            this.buttonLicenceAnalyst.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonLicenceAnalyst.Name = "buttonLicenceAnalyst";
            this.buttonLicenceAnalyst.Size = new System.Drawing.Size(127, 49);
            this.buttonLicenceAnalyst.TabIndex = 91;
            this.buttonLicenceAnalyst.Text = "Analyseur de licences";
            this.buttonLicenceAnalyst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLicenceAnalyst.UseVisualStyleBackColor = true;
            this.buttonLicenceAnalyst.Click += new System.EventHandler(this.buttonLicenceAnalyst_Click);
            // 
            // UC_Licence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonLicenceAnalyst);
            this.Controls.Add(this.dtpDateFin);
            this.Controls.Add(this.dtpDateDebut);
            this.Controls.Add(this.buttonDateFin);
            this.Controls.Add(this.buttonDateDeb);
            this.Controls.Add(this.comboBoxOptions);
            this.Controls.Add(this.buttonOptions);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.comboBoxID);
            this.Controls.Add(this.buttonIdSociete);
            this.Controls.Add(this.comboBoxSociete);
            this.Controls.Add(this.buttonSociete);
            this.Controls.Add(this.comboBoxSerial);
            this.Controls.Add(this.buttonSerial);
            this.Controls.Add(this.DGV1);
            this.Controls.Add(this.labelTitle);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UC_Licence";
            this.Size = new System.Drawing.Size(959, 551);
            this.Load += new System.EventHandler(this.UC_Licence_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTitle;
        private TelneRo.FendatraDGV DGV1;
        private System.Windows.Forms.ComboBox comboBoxSerial;
        private TelneRo.FendatraRButton buttonSerial;
        private System.Windows.Forms.ComboBox comboBoxSociete;
        private TelneRo.FendatraRButton buttonSociete;
        private System.Windows.Forms.ComboBox comboBoxID;
        private TelneRo.FendatraRButton buttonIdSociete;
        private System.Windows.Forms.ComboBox comboBoxOptions;
        private TelneRo.FendatraRButton buttonOptions;
        private TelneRo.FendatraRButton buttonDateDeb;
        private TelneRo.FendatraRButton buttonDateFin;
        private System.Windows.Forms.DateTimePicker dtpDateDebut;
        private System.Windows.Forms.DateTimePicker dtpDateFin;
        private TelneRo.FendatraRButton buttonRefresh;
        private TelneRo.FendatraRButton buttonLicenceAnalyst;
    }
}
