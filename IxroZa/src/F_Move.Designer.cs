namespace IxroZa
{
	partial class F_Move
	{
		public System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Label labelMini;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelInternal;
		public System.Windows.Forms.ComboBox comboBoxInternal2;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.ComboBox comboBoxSousStock2;
		private System.Windows.Forms.Label labelSousStock2;
		public System.Windows.Forms.ComboBox comboBoxComment2;
		private System.Windows.Forms.Label labelComment2;
		public System.Windows.Forms.DateTimePicker dateTimePickerFacturation;
		private System.Windows.Forms.Label labelFacturation;
		protected UC_Properties userControlProperties1;
		private System.Windows.Forms.Button buttonPrint;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.labelMini = new System.Windows.Forms.Label();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelInternal = new System.Windows.Forms.Label();
			this.comboBoxInternal2 = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxSousStock2 = new System.Windows.Forms.ComboBox();
			this.labelSousStock2 = new System.Windows.Forms.Label();
			this.comboBoxComment2 = new System.Windows.Forms.ComboBox();
			this.labelComment2 = new System.Windows.Forms.Label();
			this.dateTimePickerFacturation = new System.Windows.Forms.DateTimePicker();
			this.labelFacturation = new System.Windows.Forms.Label();
			this.userControlProperties1 = new UC_Properties();
			this.buttonPrint = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(3, 87);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(12);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(166, 72);
			this.buttonCancel.TabIndex = 119;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(3, 168);
			this.buttonSave.Margin = new System.Windows.Forms.Padding(12);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(166, 73);
			this.buttonSave.TabIndex = 118;
			this.buttonSave.Text = "Enregistrer";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelMini
			// 
			this.labelMini.AutoSize = true;
			this.labelMini.Location = new System.Drawing.Point(60, 878);
			this.labelMini.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.labelMini.Name = "labelMini";
			this.labelMini.Size = new System.Drawing.Size(45, 23);
			this.labelMini.TabIndex = 113;
			this.labelMini.Text = "Mini";
			// 
			// buttonDetails
			// 
			this.buttonDetails.Location = new System.Drawing.Point(3, 11);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(166, 67);
			this.buttonDetails.TabIndex = 135;
			this.buttonDetails.Text = "Détails";
			this.buttonDetails.UseVisualStyleBackColor = true;
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(855, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(166, 163);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 146;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// labelInternal
			// 
			this.labelInternal.AutoSize = true;
			this.labelInternal.Location = new System.Drawing.Point(12, 356);
			this.labelInternal.Name = "labelInternal";
			this.labelInternal.Size = new System.Drawing.Size(194, 23);
			this.labelInternal.TabIndex = 150;
			this.labelInternal.Text = "Déplacement vers";
			// 
			// comboBoxInternal2
			// 
			this.comboBoxInternal2.FormattingEnabled = true;
			this.comboBoxInternal2.Location = new System.Drawing.Point(233, 353);
			this.comboBoxInternal2.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.comboBoxInternal2.Name = "comboBoxInternal2";
			this.comboBoxInternal2.Size = new System.Drawing.Size(312, 31);
			this.comboBoxInternal2.TabIndex = 152;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonDetails);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Controls.Add(this.buttonSave);
			this.panel1.Location = new System.Drawing.Point(855, 188);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(175, 254);
			this.panel1.TabIndex = 156;
			// 
			// comboBoxSousStock2
			// 
			this.comboBoxSousStock2.FormattingEnabled = true;
			this.comboBoxSousStock2.Location = new System.Drawing.Point(233, 413);
			this.comboBoxSousStock2.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.comboBoxSousStock2.Name = "comboBoxSousStock2";
			this.comboBoxSousStock2.Size = new System.Drawing.Size(188, 31);
			this.comboBoxSousStock2.TabIndex = 162;
			// 
			// labelSousStock2
			// 
			this.labelSousStock2.AutoSize = true;
			this.labelSousStock2.Location = new System.Drawing.Point(12, 413);
			this.labelSousStock2.Name = "labelSousStock2";
			this.labelSousStock2.Size = new System.Drawing.Size(194, 23);
			this.labelSousStock2.TabIndex = 163;
			this.labelSousStock2.Text = "Déplacement vers";
			// 
			// comboBoxComment2
			// 
			this.comboBoxComment2.BackColor = System.Drawing.SystemColors.Window;
			this.comboBoxComment2.FormattingEnabled = true;
			this.comboBoxComment2.Location = new System.Drawing.Point(233, 299);
			this.comboBoxComment2.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.comboBoxComment2.Name = "comboBoxComment2";
			this.comboBoxComment2.Size = new System.Drawing.Size(188, 31);
			this.comboBoxComment2.TabIndex = 164;
			// 
			// labelComment2
			// 
			this.labelComment2.AutoSize = true;
			this.labelComment2.Location = new System.Drawing.Point(12, 302);
			this.labelComment2.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.labelComment2.Name = "labelComment2";
			this.labelComment2.Size = new System.Drawing.Size(175, 23);
			this.labelComment2.TabIndex = 165;
			this.labelComment2.Text = "Type d'opération";
			// 
			// dateTimePickerFacturation
			// 
			this.dateTimePickerFacturation.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFacturation.Location = new System.Drawing.Point(556, 250);
			this.dateTimePickerFacturation.Name = "dateTimePickerFacturation";
			this.dateTimePickerFacturation.Size = new System.Drawing.Size(142, 32);
			this.dateTimePickerFacturation.TabIndex = 173;
			// 
			// labelFacturation
			// 
			this.labelFacturation.AutoSize = true;
			this.labelFacturation.Location = new System.Drawing.Point(542, 184);
			this.labelFacturation.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelFacturation.Name = "labelFacturation";
			this.labelFacturation.Size = new System.Drawing.Size(121, 23);
			this.labelFacturation.TabIndex = 172;
			this.labelFacturation.Text = "Facturation";
			// 
			// userControlProperties1
			// 
			this.userControlProperties1.BackColor = System.Drawing.Color.OrangeRed;
			this.userControlProperties1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.userControlProperties1.Location = new System.Drawing.Point(7, -1);
			this.userControlProperties1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.userControlProperties1.MaximumSize = new System.Drawing.Size(700, 243);
			this.userControlProperties1.MinimumSize = new System.Drawing.Size(700, 225);
			this.userControlProperties1.Name = "userControlProperties1";
			this.userControlProperties1.Size = new System.Drawing.Size(700, 225);
			this.userControlProperties1.TabIndex = 174;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new System.Drawing.Point(716, 396);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(104, 33);
			this.buttonPrint.TabIndex = 191;
			this.buttonPrint.Text = "print";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
			// 
			// F_Move
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1068, 507);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.userControlProperties1);
			this.Controls.Add(this.dateTimePickerFacturation);
			this.Controls.Add(this.labelFacturation);
			this.Controls.Add(this.labelComment2);
			this.Controls.Add(this.comboBoxComment2);
			this.Controls.Add(this.labelSousStock2);
			this.Controls.Add(this.comboBoxSousStock2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.comboBoxInternal2);
			this.Controls.Add(this.labelInternal);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelMini);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MinimumSize = new System.Drawing.Size(740, 546);
			this.Name = "F_Move";
			this.Text = "MoveForm";
			this.Load += new System.EventHandler(this.MoveForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
