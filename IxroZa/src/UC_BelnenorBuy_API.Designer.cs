namespace IxroZa
{
	partial class UC_BelnenorBuy_API
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonDeleteLogs = new TelneRo.FendatraRButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerFin = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerDebut = new System.Windows.Forms.DateTimePicker();
			this.buttonImportOrders = new TelneRo.FendatraRButton();
			this.groupBoxCompleteStock = new System.Windows.Forms.GroupBox();
			this.buttonUpdateQtyFromBelnenorBuy = new System.Windows.Forms.Button();
			this.buttonForceQtyAll = new TelneRo.FendatraRButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonRefreshProd = new System.Windows.Forms.Button();
			this.comboBoxIdBelnenorBuy = new System.Windows.Forms.ComboBox();
			this.buttonForceQty = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBoxLogs = new System.Windows.Forms.RichTextBox();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxCompleteStock.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.buttonDeleteLogs );
			this.panel1.Controls.Add( this.groupBox2 );
			this.panel1.Controls.Add( this.groupBoxCompleteStock );
			this.panel1.Controls.Add( this.groupBox1 );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point( 1047, 0 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 510, 857 );
			this.panel1.TabIndex = 0;
			// 
			// buttonDeleteLogs
			// 
			this.buttonDeleteLogs.BorderRadius = 7;
			this.buttonDeleteLogs.Location = new System.Drawing.Point( 63, 668 );
			this.buttonDeleteLogs.Name = "buttonDeleteLogs";
			this.buttonDeleteLogs.Size = new System.Drawing.Size( 335, 47 );
			this.buttonDeleteLogs.TabIndex = 8;
			this.buttonDeleteLogs.Text = "Vider traces";
			this.buttonDeleteLogs.UseVisualStyleBackColor = true;
			this.buttonDeleteLogs.Click += new System.EventHandler( this.buttonDeleteLogs_Click );
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add( this.label1 );
			this.groupBox2.Controls.Add( this.dateTimePickerFin );
			this.groupBox2.Controls.Add( this.dateTimePickerDebut );
			this.groupBox2.Controls.Add( this.buttonImportOrders );
			this.groupBox2.Location = new System.Drawing.Point( 37, 467 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 382, 160 );
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Import commande";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 178, 49 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 32, 21 );
			this.label1.TabIndex = 7;
			this.label1.Text = "au";
			// 
			// dateTimePickerFin
			// 
			this.dateTimePickerFin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFin.Location = new System.Drawing.Point( 226, 43 );
			this.dateTimePickerFin.Name = "dateTimePickerFin";
			this.dateTimePickerFin.Size = new System.Drawing.Size( 135, 27 );
			this.dateTimePickerFin.TabIndex = 6;
			// 
			// dateTimePickerDebut
			// 
			this.dateTimePickerDebut.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDebut.Location = new System.Drawing.Point( 26, 46 );
			this.dateTimePickerDebut.Name = "dateTimePickerDebut";
			this.dateTimePickerDebut.Size = new System.Drawing.Size( 135, 27 );
			this.dateTimePickerDebut.TabIndex = 5;
			// 
			// buttonImportOrders
			// 
			this.buttonImportOrders.BorderRadius = 7;
			this.buttonImportOrders.Location = new System.Drawing.Point( 26, 95 );
			this.buttonImportOrders.Name = "buttonImportOrders";
			this.buttonImportOrders.Size = new System.Drawing.Size( 335, 47 );
			this.buttonImportOrders.TabIndex = 4;
			this.buttonImportOrders.Text = "Importer";
			this.buttonImportOrders.UseVisualStyleBackColor = true;
			this.buttonImportOrders.Click += new System.EventHandler( this.buttonImportOrders_Click );
			// 
			// groupBoxCompleteStock
			// 
			this.groupBoxCompleteStock.Controls.Add( this.buttonUpdateQtyFromBelnenorBuy );
			this.groupBoxCompleteStock.Controls.Add( this.buttonForceQtyAll );
			this.groupBoxCompleteStock.Location = new System.Drawing.Point( 37, 225 );
			this.groupBoxCompleteStock.Name = "groupBoxCompleteStock";
			this.groupBoxCompleteStock.Size = new System.Drawing.Size( 382, 225 );
			this.groupBoxCompleteStock.TabIndex = 5;
			this.groupBoxCompleteStock.TabStop = false;
			this.groupBoxCompleteStock.Text = "Stock complet";
			// 
			// buttonUpdateQtyFromBelnenorBuy
			// 
			this.buttonUpdateQtyFromBelnenorBuy.Location = new System.Drawing.Point( 27, 109 );
			this.buttonUpdateQtyFromBelnenorBuy.Name = "buttonUpdateQtyFromBelnenorBuy";
			this.buttonUpdateQtyFromBelnenorBuy.Size = new System.Drawing.Size( 335, 85 );
			this.buttonUpdateQtyFromBelnenorBuy.TabIndex = 5;
			this.buttonUpdateQtyFromBelnenorBuy.Text = "Création / MAJ Quantité depuis BelnenorBuy";
			this.buttonUpdateQtyFromBelnenorBuy.UseVisualStyleBackColor = true;
			this.buttonUpdateQtyFromBelnenorBuy.Click += new System.EventHandler( this.buttonUpdateQtyFromBelnenorBuy_Click );
			// 
			// buttonForceQtyAll
			// 
			this.buttonForceQtyAll.BorderRadius = 7;
			this.buttonForceQtyAll.Location = new System.Drawing.Point( 27, 38 );
			this.buttonForceQtyAll.Name = "buttonForceQtyAll";
			this.buttonForceQtyAll.Size = new System.Drawing.Size( 335, 47 );
			this.buttonForceQtyAll.TabIndex = 4;
			this.buttonForceQtyAll.Text = "Forcer Quantité GSM";
			this.buttonForceQtyAll.UseVisualStyleBackColor = true;
			this.buttonForceQtyAll.Click += new System.EventHandler( this.buttonForceQtyAll_Click );
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.buttonRefreshProd );
			this.groupBox1.Controls.Add( this.comboBoxIdBelnenorBuy );
			this.groupBox1.Controls.Add( this.buttonForceQty );
			this.groupBox1.Location = new System.Drawing.Point( 37, 35 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 382, 170 );
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Produits";
			// 
			// buttonRefreshProd
			// 
			this.buttonRefreshProd.Font = new System.Drawing.Font( "Century Gothic", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.buttonRefreshProd.Location = new System.Drawing.Point( 277, 48 );
			this.buttonRefreshProd.Name = "buttonRefreshProd";
			this.buttonRefreshProd.Size = new System.Drawing.Size( 85, 29 );
			this.buttonRefreshProd.TabIndex = 5;
			this.buttonRefreshProd.Text = "Refresh";
			this.buttonRefreshProd.UseVisualStyleBackColor = true;
			this.buttonRefreshProd.Click += new System.EventHandler( this.buttonRefreshProd_Click );
			// 
			// comboBoxIdBelnenorBuy
			// 
			this.comboBoxIdBelnenorBuy.FormattingEnabled = true;
			this.comboBoxIdBelnenorBuy.Location = new System.Drawing.Point( 26, 48 );
			this.comboBoxIdBelnenorBuy.Name = "comboBoxIdBelnenorBuy";
			this.comboBoxIdBelnenorBuy.Size = new System.Drawing.Size( 245, 29 );
			this.comboBoxIdBelnenorBuy.TabIndex = 4;
			// 
			// buttonForceQty
			// 
			this.buttonForceQty.Location = new System.Drawing.Point( 26, 97 );
			this.buttonForceQty.Name = "buttonForceQty";
			this.buttonForceQty.Size = new System.Drawing.Size( 335, 47 );
			this.buttonForceQty.TabIndex = 1;
			this.buttonForceQty.Text = "Forcer Quantité GSM";
			this.buttonForceQty.UseVisualStyleBackColor = true;
			this.buttonForceQty.Click += new System.EventHandler( this.buttonForceQty_Click );
			// 
			// panel2
			// 
			this.panel2.Controls.Add( this.textBoxLogs );
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point( 0, 0 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 1047, 857 );
			this.panel2.TabIndex = 1;
			// 
			// textBoxLogs
			// 
			this.textBoxLogs.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
			| System.Windows.Forms.AnchorStyles.Left ) 
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textBoxLogs.Location = new System.Drawing.Point( 42, 35 );
			this.textBoxLogs.Name = "textBoxLogs";
			this.textBoxLogs.Size = new System.Drawing.Size( 951, 778 );
			this.textBoxLogs.TabIndex = 0;
			this.textBoxLogs.Text = "";
			// 
			// UC_BelnenorBuy_API
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 10F, 21F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.panel2 );
			this.Controls.Add( this.panel1 );
			this.Margin = new System.Windows.Forms.Padding( 5 );
			this.Name = "UC_BelnenorBuy_API";
			this.Size = new System.Drawing.Size( 1557, 857 );
			this.Load += new System.EventHandler( this.UC_BelnenorBuy_API_Load );
			this.panel1.ResumeLayout( false );
			this.groupBox2.ResumeLayout( false );
			this.groupBox2.PerformLayout();
			this.groupBoxCompleteStock.ResumeLayout( false );
			this.groupBox1.ResumeLayout( false );
			this.panel2.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RichTextBox textBoxLogs;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonForceQty;
		private System.Windows.Forms.ComboBox comboBoxIdBelnenorBuy;
		private System.Windows.Forms.Button buttonRefreshProd;
		private System.Windows.Forms.GroupBox groupBoxCompleteStock;
		private TelneRo.FendatraRButton buttonForceQtyAll;
		private System.Windows.Forms.GroupBox groupBox2;
		private TelneRo.FendatraRButton buttonImportOrders;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerFin;
		private System.Windows.Forms.DateTimePicker dateTimePickerDebut;
		private TelneRo.FendatraRButton buttonDeleteLogs;
		private System.Windows.Forms.Button buttonUpdateQtyFromBelnenorBuy;
	}
}
