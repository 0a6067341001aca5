using TelneRo;

namespace ELMERIA
{
    partial class UC_Compta
    {
        #region Variables Globales

        private System.ComponentModel.IContainer components = null;
        private TelneRo.FendatraDGV dataGridViewSales;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private TelneRo.FendatraDGV dataGridViewPayzen;
        private System.Windows.Forms.TextBox textBoxPayzen;
        private System.Windows.Forms.TextBox textBoxVenteMontant;
        private TelneRo.FendatraDGV dataGridViewBank;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.TextBox textBoxClient;
        private System.Windows.Forms.TextBox textBoxClientBank;
        private System.Windows.Forms.Label labelClientBank;
        private System.Windows.Forms.Label labelMontantBank;
        private System.Windows.Forms.TextBox textBoxMontantBank;
        private System.Windows.Forms.GroupBox groupBoxBottom;
        private System.Windows.Forms.GroupBox groupBoxTop;
        private System.Windows.Forms.TextBox textBoxVenteClient;
        private System.Windows.Forms.Label label2;
        private TelneRo.FendatraDGV dataGridViewExpenses;
        private System.Windows.Forms.BindingSource bindingSource3;

        private bool m_Msg99 = false;
        private FendatraRButton fendatraRButton1;
        private FendatraRButton buttonRefresh;
        private FendatraRButton rButtonLogs;
        private FendatraRButton rButtonPayzen;
        private FendatraRButton rButtonCreateBank;
        private FendatraRButton rButtonRefreshBank;
        private FendatraRButton rButtonBank;
        private FendatraRButton rButtonVerifTaltalix1;
        private FendatraRButton rButtonExport;
        private FendatraRButton rButtonVerifTaltalix2;
        private FendatraRButton rButtonExportVentes;
        private FendatraRButton rButtonTotal2;
        private FendatraRButton rButtonTotalDettes;
        private FendatraRButton rButtonBankAll;
        private FendatraRButton rButtonBanckMonthly;
        private FendatraRButton rButtonRelance;
        private FendatraRButton rButtonClosedSales;
        private FendatraRButton rButton1;

        #endregion
        private FendatraRButton buttonPaypal;

        #region Vue
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées</param>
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
        /// Méthode requise pour la prise en charge du concepteur.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewSales = new TelneRo.FendatraDGV();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dataGridViewPayzen = new TelneRo.FendatraDGV();
            this.textBoxPayzen = new System.Windows.Forms.TextBox();
            this.textBoxVenteMontant = new System.Windows.Forms.TextBox();
            this.dataGridViewBank = new TelneRo.FendatraDGV();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.labelClient = new System.Windows.Forms.Label();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.textBoxClientBank = new System.Windows.Forms.TextBox();
            this.labelClientBank = new System.Windows.Forms.Label();
            this.labelMontantBank = new System.Windows.Forms.Label();
            this.textBoxMontantBank = new System.Windows.Forms.TextBox();
            this.groupBoxBottom = new System.Windows.Forms.GroupBox();
            this.buttonPaypal = new TelneRo.FendatraRButton();
            this.rButton1 = new TelneRo.FendatraRButton();
            this.rButtonBanckMonthly = new TelneRo.FendatraRButton();
            this.rButtonBankAll = new TelneRo.FendatraRButton();
            this.dataGridViewExpenses = new TelneRo.FendatraDGV();
            this.rButtonTotal2 = new TelneRo.FendatraRButton();
            this.rButtonExport = new TelneRo.FendatraRButton();
            this.rButtonRefreshBank = new TelneRo.FendatraRButton();
            this.rButtonCreateBank = new TelneRo.FendatraRButton();
            this.rButtonBank = new TelneRo.FendatraRButton();
            this.rButtonLogs = new TelneRo.FendatraRButton();
            this.groupBoxTop = new System.Windows.Forms.GroupBox();
            this.rButtonClosedSales = new TelneRo.FendatraRButton();
            this.rButtonRelance = new TelneRo.FendatraRButton();
            this.rButtonTotalDettes = new TelneRo.FendatraRButton();
            this.rButtonExportVentes = new TelneRo.FendatraRButton();
            this.rButtonVerifTaltalix2 = new TelneRo.FendatraRButton();
            this.textBoxVenteClient = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rButtonVerifTaltalix1 = new TelneRo.FendatraRButton();
            this.buttonRefresh = new TelneRo.FendatraRButton();
            this.rButtonPayzen = new TelneRo.FendatraRButton();
            this.bindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.fendatraRButton1 = new TelneRo.FendatraRButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPayzen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            this.groupBoxBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExpenses)).BeginInit();
            this.groupBoxTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewSales
            // 
            this.dataGridViewSales.AllowUserToAddRows = false;
            this.dataGridViewSales.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridViewSales.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSales.BackgroundColor = System.Drawing.Color.Azure;
            this.dataGridViewSales.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSales.Location = new System.Drawing.Point(132, 51);
            this.dataGridViewSales.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridViewSales.Name = "dataGridViewSales";
            this.dataGridViewSales.ReadOnly = true;
            this.dataGridViewSales.RowHeadersVisible = false;
            this.dataGridViewSales.RowHeadersWidth = 62;
            this.dataGridViewSales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSales.Size = new System.Drawing.Size(590, 263);
            this.dataGridViewSales.TabIndex = 75;
            this.dataGridViewSales.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSales_CellDoubleClick);
            this.dataGridViewSales.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSales_MouseClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // dataGridViewPayzen
            // 
            this.dataGridViewPayzen.AllowUserToAddRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridViewPayzen.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPayzen.BackgroundColor = System.Drawing.Color.Azure;
            this.dataGridViewPayzen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPayzen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewPayzen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPayzen.Location = new System.Drawing.Point(730, 51);
            this.dataGridViewPayzen.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridViewPayzen.Name = "dataGridViewPayzen";
            this.dataGridViewPayzen.RowHeadersVisible = false;
            this.dataGridViewPayzen.RowHeadersWidth = 62;
            this.dataGridViewPayzen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPayzen.Size = new System.Drawing.Size(359, 263);
            this.dataGridViewPayzen.TabIndex = 94;
            // 
            // textBoxPayzen
            // 
            this.textBoxPayzen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPayzen.Location = new System.Drawing.Point(826, 19);
            this.textBoxPayzen.Name = "textBoxPayzen";
            this.textBoxPayzen.Size = new System.Drawing.Size(88, 26);
            this.textBoxPayzen.TabIndex = 97;
            this.textBoxPayzen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPayzen_KeyPress);
            // 
            // textBoxVenteMontant
            // 
            this.textBoxVenteMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxVenteMontant.Location = new System.Drawing.Point(457, 15);
            this.textBoxVenteMontant.Name = "textBoxVenteMontant";
            this.textBoxVenteMontant.Size = new System.Drawing.Size(88, 26);
            this.textBoxVenteMontant.TabIndex = 98;
            this.textBoxVenteMontant.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxVenteMontant_KeyPress);
            // 
            // dataGridViewBank
            // 
            this.dataGridViewBank.AllowUserToAddRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridViewBank.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewBank.BackgroundColor = System.Drawing.Color.Azure;
            this.dataGridViewBank.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBank.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewBank.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBank.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewBank.Location = new System.Drawing.Point(142, 51);
            this.dataGridViewBank.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridViewBank.Name = "dataGridViewBank";
            this.dataGridViewBank.RowHeadersVisible = false;
            this.dataGridViewBank.RowHeadersWidth = 62;
            this.dataGridViewBank.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBank.Size = new System.Drawing.Size(675, 288);
            this.dataGridViewBank.TabIndex = 100;
            this.dataGridViewBank.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBank_CellDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(396, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 16);
            this.label1.TabIndex = 105;
            this.label1.Text = "Montant";
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClient.Location = new System.Drawing.Point(236, 21);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(41, 16);
            this.labelClient.TabIndex = 106;
            this.labelClient.Text = "Client";
            // 
            // textBoxClient
            // 
            this.textBoxClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxClient.Location = new System.Drawing.Point(282, 17);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(88, 26);
            this.textBoxClient.TabIndex = 107;
            this.textBoxClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxClient_KeyPress);
            // 
            // textBoxClientBank
            // 
            this.textBoxClientBank.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxClientBank.Location = new System.Drawing.Point(432, 12);
            this.textBoxClientBank.Name = "textBoxClientBank";
            this.textBoxClientBank.Size = new System.Drawing.Size(155, 26);
            this.textBoxClientBank.TabIndex = 111;
            this.textBoxClientBank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxClientBank_KeyPress);
            // 
            // labelClientBank
            // 
            this.labelClientBank.AutoSize = true;
            this.labelClientBank.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClientBank.Location = new System.Drawing.Point(387, 14);
            this.labelClientBank.Name = "labelClientBank";
            this.labelClientBank.Size = new System.Drawing.Size(41, 16);
            this.labelClientBank.TabIndex = 110;
            this.labelClientBank.Text = "Client";
            // 
            // labelMontantBank
            // 
            this.labelMontantBank.AutoSize = true;
            this.labelMontantBank.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMontantBank.Location = new System.Drawing.Point(147, 14);
            this.labelMontantBank.Name = "labelMontantBank";
            this.labelMontantBank.Size = new System.Drawing.Size(55, 16);
            this.labelMontantBank.TabIndex = 109;
            this.labelMontantBank.Text = "Montant";
            // 
            // textBoxMontantBank
            // 
            this.textBoxMontantBank.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMontantBank.Location = new System.Drawing.Point(221, 12);
            this.textBoxMontantBank.Name = "textBoxMontantBank";
            this.textBoxMontantBank.Size = new System.Drawing.Size(155, 26);
            this.textBoxMontantBank.TabIndex = 108;
            this.textBoxMontantBank.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMontantBank_KeyPress);
            // 
            // groupBoxBottom
            // 
            this.groupBoxBottom.Controls.Add(this.fendatraRButton1);
            this.groupBoxBottom.Controls.Add(this.buttonPaypal);
            this.groupBoxBottom.Controls.Add(this.rButton1);
            this.groupBoxBottom.Controls.Add(this.rButtonBanckMonthly);
            this.groupBoxBottom.Controls.Add(this.rButtonBankAll);
            this.groupBoxBottom.Controls.Add(this.dataGridViewExpenses);
            this.groupBoxBottom.Controls.Add(this.rButtonTotal2);
            this.groupBoxBottom.Controls.Add(this.rButtonExport);
            this.groupBoxBottom.Controls.Add(this.dataGridViewBank);
            this.groupBoxBottom.Controls.Add(this.labelMontantBank);
            this.groupBoxBottom.Controls.Add(this.labelClientBank);
            this.groupBoxBottom.Controls.Add(this.textBoxMontantBank);
            this.groupBoxBottom.Controls.Add(this.textBoxClientBank);
            this.groupBoxBottom.Controls.Add(this.rButtonRefreshBank);
            this.groupBoxBottom.Controls.Add(this.rButtonCreateBank);
            this.groupBoxBottom.Controls.Add(this.rButtonBank);
            this.groupBoxBottom.Controls.Add(this.rButtonLogs);
            this.groupBoxBottom.Location = new System.Drawing.Point(13, 345);
            this.groupBoxBottom.Name = "groupBoxBottom";
            this.groupBoxBottom.Size = new System.Drawing.Size(1107, 351);
            this.groupBoxBottom.TabIndex = 112;
            this.groupBoxBottom.TabStop = false;
            this.groupBoxBottom.Text = "Bank";
            // 
            // buttonPaypal
            // 
            this.buttonPaypal.BackColor = System.Drawing.Color.Lime;
            this.buttonPaypal.BorderRadius = 7;
            this.buttonPaypal.Location = new System.Drawing.Point(7, 51);
            this.buttonPaypal.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonPaypal.Name = "buttonPaypal";
            this.buttonPaypal.Size = new System.Drawing.Size(119, 39);
            this.buttonPaypal.TabIndex = 116;
            this.buttonPaypal.Text = "Paypal";
            this.buttonPaypal.UseVisualStyleBackColor = false;
            this.buttonPaypal.Click += new System.EventHandler(this.buttonPaypal_Click);
            // 
            // rButton1
            // 
            this.rButton1.BorderRadius = 5;
            this.rButton1.Location = new System.Drawing.Point(960, 10);
            this.rButton1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButton1.Name = "rButton1";
            this.rButton1.Size = new System.Drawing.Size(70, 29);
            this.rButton1.TabIndex = 120;
            this.rButton1.Text = "Total";
            this.rButton1.UseVisualStyleBackColor = true;
            this.rButton1.Click += new System.EventHandler(this.rButton1_Click);
            // 
            // rButtonBanckMonthly
            // 
            this.rButtonBanckMonthly.BorderRadius = 5;
            this.rButtonBanckMonthly.Location = new System.Drawing.Point(665, 10);
            this.rButtonBanckMonthly.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonBanckMonthly.Name = "rButtonBanckMonthly";
            this.rButtonBanckMonthly.Size = new System.Drawing.Size(70, 29);
            this.rButtonBanckMonthly.TabIndex = 119;
            this.rButtonBanckMonthly.Text = "Ce mois";
            this.rButtonBanckMonthly.UseVisualStyleBackColor = true;
            this.rButtonBanckMonthly.Click += new System.EventHandler(this.rButtonBanckMonthly_Click);
            // 
            // rButtonBankAll
            // 
            this.rButtonBankAll.BorderRadius = 5;
            this.rButtonBankAll.Location = new System.Drawing.Point(593, 10);
            this.rButtonBankAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonBankAll.Name = "rButtonBankAll";
            this.rButtonBankAll.Size = new System.Drawing.Size(70, 29);
            this.rButtonBankAll.TabIndex = 118;
            this.rButtonBankAll.Text = "Tout";
            this.rButtonBankAll.UseVisualStyleBackColor = true;
            this.rButtonBankAll.Click += new System.EventHandler(this.rButtonBankAll_Click);
            // 
            // dataGridViewExpenses
            // 
            this.dataGridViewExpenses.AllowUserToAddRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridViewExpenses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewExpenses.BackgroundColor = System.Drawing.Color.Azure;
            this.dataGridViewExpenses.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewExpenses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewExpenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExpenses.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewExpenses.Location = new System.Drawing.Point(825, 51);
            this.dataGridViewExpenses.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridViewExpenses.Name = "dataGridViewExpenses";
            this.dataGridViewExpenses.RowHeadersVisible = false;
            this.dataGridViewExpenses.RowHeadersWidth = 62;
            this.dataGridViewExpenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewExpenses.Size = new System.Drawing.Size(251, 289);
            this.dataGridViewExpenses.TabIndex = 117;
            // 
            // rButtonTotal2
            // 
            this.rButtonTotal2.BorderRadius = 5;
            this.rButtonTotal2.Location = new System.Drawing.Point(810, 11);
            this.rButtonTotal2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonTotal2.Name = "rButtonTotal2";
            this.rButtonTotal2.Size = new System.Drawing.Size(70, 29);
            this.rButtonTotal2.TabIndex = 116;
            this.rButtonTotal2.Text = "Total";
            this.rButtonTotal2.UseVisualStyleBackColor = true;
            this.rButtonTotal2.Click += new System.EventHandler(this.rButtonTotalExpanses_Click);
            // 
            // rButtonExport
            // 
            this.rButtonExport.BorderRadius = 5;
            this.rButtonExport.Location = new System.Drawing.Point(884, 10);
            this.rButtonExport.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonExport.Name = "rButtonExport";
            this.rButtonExport.Size = new System.Drawing.Size(70, 29);
            this.rButtonExport.TabIndex = 115;
            this.rButtonExport.Text = "Export";
            this.rButtonExport.UseVisualStyleBackColor = true;
            this.rButtonExport.Click += new System.EventHandler(this.rButtonExport_Click);
            // 
            // rButtonRefreshBank
            // 
            this.rButtonRefreshBank.BorderRadius = 7;
            this.rButtonRefreshBank.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtonRefreshBank.Location = new System.Drawing.Point(7, 203);
            this.rButtonRefreshBank.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonRefreshBank.Name = "rButtonRefreshBank";
            this.rButtonRefreshBank.Size = new System.Drawing.Size(119, 39);
            this.rButtonRefreshBank.TabIndex = 102;
            this.rButtonRefreshBank.Text = "Rafraichir ";
            this.rButtonRefreshBank.UseVisualStyleBackColor = true;
            this.rButtonRefreshBank.Click += new System.EventHandler(this.rButtonRefreshBank_Click);
            // 
            // rButtonCreateBank
            // 
            this.rButtonCreateBank.BorderRadius = 7;
            this.rButtonCreateBank.Location = new System.Drawing.Point(7, 152);
            this.rButtonCreateBank.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonCreateBank.Name = "rButtonCreateBank";
            this.rButtonCreateBank.Size = new System.Drawing.Size(119, 41);
            this.rButtonCreateBank.TabIndex = 101;
            this.rButtonCreateBank.Text = "Creation";
            this.rButtonCreateBank.UseVisualStyleBackColor = true;
            this.rButtonCreateBank.Click += new System.EventHandler(this.rButtonCreateBank_Click);
            // 
            // rButtonBank
            // 
            this.rButtonBank.BackColor = System.Drawing.Color.Lime;
            this.rButtonBank.BorderRadius = 7;
            this.rButtonBank.Location = new System.Drawing.Point(7, 100);
            this.rButtonBank.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonBank.Name = "rButtonBank";
            this.rButtonBank.Size = new System.Drawing.Size(119, 42);
            this.rButtonBank.TabIndex = 103;
            this.rButtonBank.Text = "BPDA";
            this.rButtonBank.UseVisualStyleBackColor = false;
            this.rButtonBank.Click += new System.EventHandler(this.rButtonBankTable_Click);
            // 
            // rButtonLogs
            // 
            this.rButtonLogs.BorderRadius = 5;
            this.rButtonLogs.Location = new System.Drawing.Point(1032, 10);
            this.rButtonLogs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonLogs.Name = "rButtonLogs";
            this.rButtonLogs.Size = new System.Drawing.Size(70, 29);
            this.rButtonLogs.TabIndex = 92;
            this.rButtonLogs.Text = "Logs";
            this.rButtonLogs.UseVisualStyleBackColor = true;
            this.rButtonLogs.Click += new System.EventHandler(this.rButtonLogs_Click);
            // 
            // groupBoxTop
            // 
            this.groupBoxTop.Controls.Add(this.rButtonClosedSales);
            this.groupBoxTop.Controls.Add(this.rButtonRelance);
            this.groupBoxTop.Controls.Add(this.rButtonTotalDettes);
            this.groupBoxTop.Controls.Add(this.rButtonExportVentes);
            this.groupBoxTop.Controls.Add(this.rButtonVerifTaltalix2);
            this.groupBoxTop.Controls.Add(this.textBoxVenteClient);
            this.groupBoxTop.Controls.Add(this.label2);
            this.groupBoxTop.Controls.Add(this.dataGridViewPayzen);
            this.groupBoxTop.Controls.Add(this.textBoxPayzen);
            this.groupBoxTop.Controls.Add(this.rButtonVerifTaltalix1);
            this.groupBoxTop.Controls.Add(this.label1);
            this.groupBoxTop.Controls.Add(this.buttonRefresh);
            this.groupBoxTop.Controls.Add(this.labelClient);
            this.groupBoxTop.Controls.Add(this.textBoxClient);
            this.groupBoxTop.Controls.Add(this.textBoxVenteMontant);
            this.groupBoxTop.Controls.Add(this.rButtonPayzen);
            this.groupBoxTop.Controls.Add(this.dataGridViewSales);
            this.groupBoxTop.Location = new System.Drawing.Point(12, 3);
            this.groupBoxTop.Name = "groupBoxTop";
            this.groupBoxTop.Size = new System.Drawing.Size(1108, 322);
            this.groupBoxTop.TabIndex = 113;
            this.groupBoxTop.TabStop = false;
            this.groupBoxTop.Text = "Taltalix";
            // 
            // rButtonClosedSales
            // 
            this.rButtonClosedSales.BorderRadius = 5;
            this.rButtonClosedSales.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtonClosedSales.Location = new System.Drawing.Point(2, 286);
            this.rButtonClosedSales.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonClosedSales.Name = "rButtonClosedSales";
            this.rButtonClosedSales.Size = new System.Drawing.Size(119, 27);
            this.rButtonClosedSales.TabIndex = 115;
            this.rButtonClosedSales.Text = "Cloturées";
            this.rButtonClosedSales.UseVisualStyleBackColor = true;
            this.rButtonClosedSales.Click += new System.EventHandler(this.rButtonClosedSales_Click);
            // 
            // rButtonRelance
            // 
            this.rButtonRelance.BorderRadius = 7;
            this.rButtonRelance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtonRelance.Location = new System.Drawing.Point(1, 237);
            this.rButtonRelance.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonRelance.Name = "rButtonRelance";
            this.rButtonRelance.Size = new System.Drawing.Size(121, 39);
            this.rButtonRelance.TabIndex = 114;
            this.rButtonRelance.Text = "Relance";
            this.rButtonRelance.UseVisualStyleBackColor = true;
            this.rButtonRelance.Click += new System.EventHandler(this.rButtonRelance_Click);
            // 
            // rButtonTotalDettes
            // 
            this.rButtonTotalDettes.BorderRadius = 7;
            this.rButtonTotalDettes.Location = new System.Drawing.Point(564, 10);
            this.rButtonTotalDettes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonTotalDettes.Name = "rButtonTotalDettes";
            this.rButtonTotalDettes.Size = new System.Drawing.Size(59, 35);
            this.rButtonTotalDettes.TabIndex = 113;
            this.rButtonTotalDettes.Text = "Total";
            this.rButtonTotalDettes.UseVisualStyleBackColor = true;
            this.rButtonTotalDettes.Click += new System.EventHandler(this.rButtonTotalDettes_Click);
            // 
            // rButtonExportVentes
            // 
            this.rButtonExportVentes.BorderRadius = 7;
            this.rButtonExportVentes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtonExportVentes.Location = new System.Drawing.Point(3, 188);
            this.rButtonExportVentes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonExportVentes.Name = "rButtonExportVentes";
            this.rButtonExportVentes.Size = new System.Drawing.Size(119, 39);
            this.rButtonExportVentes.TabIndex = 112;
            this.rButtonExportVentes.Text = "Export";
            this.rButtonExportVentes.UseVisualStyleBackColor = true;
            this.rButtonExportVentes.Click += new System.EventHandler(this.rButtonExportVentes_Click);
            // 
            // rButtonVerifTaltalix2
            // 
            this.rButtonVerifTaltalix2.BorderRadius = 7;
            this.rButtonVerifTaltalix2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtonVerifTaltalix2.Location = new System.Drawing.Point(2, 139);
            this.rButtonVerifTaltalix2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonVerifTaltalix2.Name = "rButtonVerifTaltalix2";
            this.rButtonVerifTaltalix2.Size = new System.Drawing.Size(120, 39);
            this.rButtonVerifTaltalix2.TabIndex = 110;
            this.rButtonVerifTaltalix2.Text = "Mise en Dette";
            this.rButtonVerifTaltalix2.UseVisualStyleBackColor = true;
            this.rButtonVerifTaltalix2.Click += new System.EventHandler(this.rButtonMiseEnDette_Click);
            // 
            // textBoxVenteClient
            // 
            this.textBoxVenteClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxVenteClient.Location = new System.Drawing.Point(174, 17);
            this.textBoxVenteClient.Name = "textBoxVenteClient";
            this.textBoxVenteClient.Size = new System.Drawing.Size(56, 26);
            this.textBoxVenteClient.TabIndex = 109;
            this.textBoxVenteClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxVenteClient_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(142, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 16);
            this.label2.TabIndex = 108;
            this.label2.Text = "ID";
            // 
            // rButtonVerifTaltalix1
            // 
            this.rButtonVerifTaltalix1.BorderRadius = 7;
            this.rButtonVerifTaltalix1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rButtonVerifTaltalix1.Location = new System.Drawing.Point(2, 95);
            this.rButtonVerifTaltalix1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonVerifTaltalix1.Name = "rButtonVerifTaltalix1";
            this.rButtonVerifTaltalix1.Size = new System.Drawing.Size(120, 39);
            this.rButtonVerifTaltalix1.TabIndex = 104;
            this.rButtonVerifTaltalix1.Text = "Mise hors Dette";
            this.rButtonVerifTaltalix1.UseVisualStyleBackColor = true;
            this.rButtonVerifTaltalix1.Click += new System.EventHandler(this.rButtonSupprimeDette_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BorderRadius = 7;
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(2, 51);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(120, 39);
            this.buttonRefresh.TabIndex = 78;
            this.buttonRefresh.Text = "Rafraichir ";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // rButtonPayzen
            // 
            this.rButtonPayzen.BackColor = System.Drawing.Color.Lime;
            this.rButtonPayzen.BorderRadius = 7;
            this.rButtonPayzen.Location = new System.Drawing.Point(730, 13);
            this.rButtonPayzen.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rButtonPayzen.Name = "rButtonPayzen";
            this.rButtonPayzen.Size = new System.Drawing.Size(88, 37);
            this.rButtonPayzen.TabIndex = 95;
            this.rButtonPayzen.Text = "Payzen";
            this.rButtonPayzen.UseVisualStyleBackColor = false;
            this.rButtonPayzen.Click += new System.EventHandler(this.rButtonPayzen_Click);
            // 
            // fendatraRButton1
            // 
            this.fendatraRButton1.BorderRadius = 5;
            this.fendatraRButton1.Location = new System.Drawing.Point(737, 10);
            this.fendatraRButton1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fendatraRButton1.Name = "fendatraRButton1";
            this.fendatraRButton1.Size = new System.Drawing.Size(70, 29);
            this.fendatraRButton1.TabIndex = 121;
            this.fendatraRButton1.Text = "Avant";
            this.fendatraRButton1.UseVisualStyleBackColor = true;
            this.fendatraRButton1.Click += new System.EventHandler(this.fendatraRButton1_Click);
            // 
            // UC_Compta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxTop);
            this.Controls.Add(this.groupBoxBottom);
            this.Name = "UC_Compta";
            this.Size = new System.Drawing.Size(1257, 696);
            this.Load += new System.EventHandler(this.F_Compta_Load);
            this.Resize += new System.EventHandler(this.F_Compta_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPayzen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            this.groupBoxBottom.ResumeLayout(false);
            this.groupBoxBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExpenses)).EndInit();
            this.groupBoxTop.ResumeLayout(false);
            this.groupBoxTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
