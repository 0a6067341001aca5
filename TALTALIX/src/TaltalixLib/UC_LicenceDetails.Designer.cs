namespace TaltalixLib
{
    partial class UC_LicenceDetails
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
            this.numOptions = new System.Windows.Forms.NumericUpDown();
            this.labelLicenseNumber = new System.Windows.Forms.Label();
            this.textBoxLicence = new System.Windows.Forms.TextBox();
            this.labelCustomOptions = new System.Windows.Forms.Label();
            this.labelCustomValidity = new System.Windows.Forms.Label();
            this.labelCustomSerial = new System.Windows.Forms.Label();
            this.dateTimePickerEndValidity = new System.Windows.Forms.DateTimePicker();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.comboBoxVersion = new System.Windows.Forms.ComboBox();
            this.labelDuration = new System.Windows.Forms.Label();
            this.comboBoxDuration = new System.Windows.Forms.ComboBox();
            this.buttonLicenceToDetails = new System.Windows.Forms.Button();
            this.buttonDetailsToLicence = new System.Windows.Forms.Button();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // numOptions
            // 
            this.numOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numOptions.Location = new System.Drawing.Point(158, 153);
            this.numOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numOptions.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numOptions.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numOptions.Name = "numOptions";
            this.numOptions.Size = new System.Drawing.Size(172, 27);
            this.numOptions.TabIndex = 43;
            this.numOptions.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelLicenseNumber
            // 
            this.labelLicenseNumber.AutoSize = true;
            this.labelLicenseNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseNumber.Location = new System.Drawing.Point(31, 45);
            this.labelLicenseNumber.Name = "labelLicenseNumber";
            this.labelLicenseNumber.Size = new System.Drawing.Size(92, 20);
            this.labelLicenseNumber.TabIndex = 47;
            this.labelLicenseNumber.Text = "N° Licence";
            // 
            // textBoxLicence
            // 
            this.textBoxLicence.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLicence.Location = new System.Drawing.Point(158, 42);
            this.textBoxLicence.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxLicence.Name = "textBoxLicence";
            this.textBoxLicence.Size = new System.Drawing.Size(281, 27);
            this.textBoxLicence.TabIndex = 39;
            this.textBoxLicence.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLicence_KeyPress);
            // 
            // labelCustomOptions
            // 
            this.labelCustomOptions.AutoSize = true;
            this.labelCustomOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomOptions.Location = new System.Drawing.Point(31, 155);
            this.labelCustomOptions.Name = "labelCustomOptions";
            this.labelCustomOptions.Size = new System.Drawing.Size(67, 20);
            this.labelCustomOptions.TabIndex = 40;
            this.labelCustomOptions.Text = "Options";
            // 
            // labelCustomValidity
            // 
            this.labelCustomValidity.AutoSize = true;
            this.labelCustomValidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomValidity.Location = new System.Drawing.Point(31, 230);
            this.labelCustomValidity.Name = "labelCustomValidity";
            this.labelCustomValidity.Size = new System.Drawing.Size(64, 20);
            this.labelCustomValidity.TabIndex = 41;
            this.labelCustomValidity.Text = "Validité";
            // 
            // labelCustomSerial
            // 
            this.labelCustomSerial.AutoSize = true;
            this.labelCustomSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomSerial.Location = new System.Drawing.Point(31, 264);
            this.labelCustomSerial.Name = "labelCustomSerial";
            this.labelCustomSerial.Size = new System.Drawing.Size(93, 20);
            this.labelCustomSerial.TabIndex = 42;
            this.labelCustomSerial.Text = "N° de série";
            // 
            // dateTimePickerEndValidity
            // 
            this.dateTimePickerEndValidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickerEndValidity.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEndValidity.Location = new System.Drawing.Point(158, 225);
            this.dateTimePickerEndValidity.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateTimePickerEndValidity.Name = "dateTimePickerEndValidity";
            this.dateTimePickerEndValidity.Size = new System.Drawing.Size(172, 27);
            this.dateTimePickerEndValidity.TabIndex = 45;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(158, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(77, 20);
            this.labelMessage.TabIndex = 46;
            this.labelMessage.Text = "Message";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(31, 117);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(66, 20);
            this.labelVersion.TabIndex = 48;
            this.labelVersion.Text = "Version";
            // 
            // comboBoxVersion
            // 
            this.comboBoxVersion.FormattingEnabled = true;
            this.comboBoxVersion.Location = new System.Drawing.Point(158, 117);
            this.comboBoxVersion.Name = "comboBoxVersion";
            this.comboBoxVersion.Size = new System.Drawing.Size(172, 24);
            this.comboBoxVersion.TabIndex = 49;
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDuration.Location = new System.Drawing.Point(31, 193);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(55, 20);
            this.labelDuration.TabIndex = 50;
            this.labelDuration.Text = "Durée";
            // 
            // comboBoxDuration
            // 
            this.comboBoxDuration.FormattingEnabled = true;
            this.comboBoxDuration.Location = new System.Drawing.Point(158, 189);
            this.comboBoxDuration.Name = "comboBoxDuration";
            this.comboBoxDuration.Size = new System.Drawing.Size(172, 24);
            this.comboBoxDuration.TabIndex = 51;
            this.comboBoxDuration.SelectedValueChanged += new System.EventHandler(this.comboBoxDuration_SelectedValueChanged);
            // 
            // buttonLicenceToDetails
            // 
            this.buttonLicenceToDetails.Location = new System.Drawing.Point(337, 74);
            this.buttonLicenceToDetails.Name = "buttonLicenceToDetails";
            this.buttonLicenceToDetails.Size = new System.Drawing.Size(102, 25);
            this.buttonLicenceToDetails.TabIndex = 52;
            this.buttonLicenceToDetails.Text = "Extraire";
            this.buttonLicenceToDetails.UseVisualStyleBackColor = true;
            this.buttonLicenceToDetails.Click += new System.EventHandler(this.buttonLicenceToDetails_Click);
            // 
            // buttonDetailsToLicence
            // 
            this.buttonDetailsToLicence.Location = new System.Drawing.Point(337, 264);
            this.buttonDetailsToLicence.Name = "buttonDetailsToLicence";
            this.buttonDetailsToLicence.Size = new System.Drawing.Size(102, 25);
            this.buttonDetailsToLicence.TabIndex = 53;
            this.buttonDetailsToLicence.Text = "Générer";
            this.buttonDetailsToLicence.UseVisualStyleBackColor = true;
            this.buttonDetailsToLicence.Click += new System.EventHandler(this.buttonDetailsToLicence_Click);
            // 
            // textBoxSerial
            // 
            this.textBoxSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSerial.Location = new System.Drawing.Point(158, 261);
            this.textBoxSerial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.Size = new System.Drawing.Size(173, 27);
            this.textBoxSerial.TabIndex = 54;
            // 
            // UC_LicenceDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxSerial);
            this.Controls.Add(this.buttonDetailsToLicence);
            this.Controls.Add(this.buttonLicenceToDetails);
            this.Controls.Add(this.comboBoxDuration);
            this.Controls.Add(this.labelDuration);
            this.Controls.Add(this.comboBoxVersion);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.numOptions);
            this.Controls.Add(this.labelLicenseNumber);
            this.Controls.Add(this.textBoxLicence);
            this.Controls.Add(this.labelCustomOptions);
            this.Controls.Add(this.labelCustomValidity);
            this.Controls.Add(this.labelCustomSerial);
            this.Controls.Add(this.dateTimePickerEndValidity);
            this.Controls.Add(this.labelMessage);
            this.Name = "UC_LicenceDetails";
            this.Size = new System.Drawing.Size(473, 319);
            this.Load += new System.EventHandler(this.UC_LicenceDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numOptions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown numOptions;
        private System.Windows.Forms.Label labelLicenseNumber;
        private System.Windows.Forms.TextBox textBoxLicence;
        private System.Windows.Forms.Label labelCustomOptions;
        private System.Windows.Forms.Label labelCustomValidity;
        private System.Windows.Forms.Label labelCustomSerial;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndValidity;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.ComboBox comboBoxVersion;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.ComboBox comboBoxDuration;
        private System.Windows.Forms.Button buttonLicenceToDetails;
        private System.Windows.Forms.Button buttonDetailsToLicence;
        private System.Windows.Forms.TextBox textBoxSerial;
    }
}
