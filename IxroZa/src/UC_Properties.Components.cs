/*
 * Creates, positions and wires event handlers for this control's input fields and buttons.
 */
namespace IxroZa
{
    public partial class UC_Properties : TelneRo.UC_Mother
    {
        /// <summary>
        /// Layout stays suspended until every child control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxReff0 = new System.Windows.Forms.TextBox();
            this.comboBoxReff0 = new System.Windows.Forms.ComboBox();
            this.labelReff0 = new System.Windows.Forms.Label();
            this.textBoxReff1 = new System.Windows.Forms.TextBox();
            this.comboBoxReff1 = new System.Windows.Forms.ComboBox();
            this.labelReff2 = new System.Windows.Forms.Label();
            this.textBoxReff2 = new System.Windows.Forms.TextBox();
            this.comboBoxReff2 = new System.Windows.Forms.ComboBox();
            this.textBoxReff3 = new System.Windows.Forms.TextBox();
            this.comboBoxReff3 = new System.Windows.Forms.ComboBox();
            this.labelReff4 = new System.Windows.Forms.Label();
            this.labelReff6 = new System.Windows.Forms.Label();
            this.textBoxPUA = new System.Windows.Forms.TextBox();
            this.labelPUA = new System.Windows.Forms.Label();
            this.textBoxPUV2 = new System.Windows.Forms.TextBox();
            this.textBoxPUV4 = new System.Windows.Forms.TextBox();
            this.textBoxPUV3 = new System.Windows.Forms.TextBox();
            this.labelPUV2 = new System.Windows.Forms.Label();
            this.checkBoxTALDERO_NC = new System.Windows.Forms.CheckBox();
            this.labelUnit = new System.Windows.Forms.Label();
            this.buttonSupplier = new System.Windows.Forms.Button();
            this.dateTimePickerDLC = new System.Windows.Forms.DateTimePicker();
            this.labelLotSerial = new System.Windows.Forms.Label();
            this.textBoxLot = new System.Windows.Forms.TextBox();
            this.comboBoxSerial = new System.Windows.Forms.ComboBox();
            this.labelQty = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.labelAvailable = new System.Windows.Forms.Label();
            this.labelMini = new System.Windows.Forms.Label();
            this.textBoxMini = new System.Windows.Forms.TextBox();
            this.textBoxMaxi = new System.Windows.Forms.TextBox();
            this.labelMaxi = new System.Windows.Forms.Label();
            this.buttonClientPlus = new System.Windows.Forms.Button();
            this.buttonProjectPlus = new System.Windows.Forms.Button();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.textBoxPUV = new System.Windows.Forms.TextBox();
            this.labelPUV = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.comboBoxLocation = new System.Windows.Forms.ComboBox();
            this.comboBoxMoney = new System.Windows.Forms.ComboBox();
            this.labelMoney = new System.Windows.Forms.Label();
            this.comboBoxTVA = new System.Windows.Forms.ComboBox();
            this.labelSetBarCode = new System.Windows.Forms.Label();
            this.comboBoxSST2 = new System.Windows.Forms.ComboBox();
            this.labelSST2 = new System.Windows.Forms.Label();
            this.labelProprietedate = new System.Windows.Forms.Label();
            this.dateTimePickerProprietedate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDateMovement = new System.Windows.Forms.DateTimePicker();
            this.labelDateMovement = new System.Windows.Forms.Label();
            this.textBoxRef2 = new System.Windows.Forms.TextBox();
            this.checkBoxNoDLC = new System.Windows.Forms.CheckBox();
            this.labelTVA = new System.Windows.Forms.Label();
            this.labelIXVOTIA = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.labelPUV3 = new System.Windows.Forms.Label();
            this.labelMultiStockDest = new System.Windows.Forms.Label();
            this.comboBoxMultiStockDest = new System.Windows.Forms.ComboBox();
            this.buttonReferencePlus = new System.Windows.Forms.Button();
            this.comboBoxRef12 = new UC_MyCombo();
            this.comboBoxRef13 = new UC_MyCombo();
            this.uc_PlacementRowCol = new UC_Placement4();
            this.uc_PlacementLorviVel = new UC_Placement0();
            this.comboBoxSubStock = new UC_MyCombo();
            this.comboBoxRef11 = new UC_MyCombo();
            this.comboBoxRef10 = new UC_MyCombo();
            this.comboBoxRef9 = new UC_MyCombo();
            this.comboBoxRef8 = new UC_MyCombo();
            this.comboBoxRef7 = new UC_MyCombo();
            this.comboBoxRef6 = new UC_MyCombo();
            this.comboBoxRef5 = new UC_MyCombo();
            this.comboBoxRef4 = new UC_MyCombo();
            this.comboBoxRef3 = new UC_MyCombo();
            this.comboBoxRef2 = new UC_MyCombo();
            this.comboBoxSubFamily = new UC_MyCombo();
            this.comboBoxProject = new UC_MyCombo();
            this.textBoxComment = new UC_MyText();
            this.comboBoxDesignation = new UC_MyCombo();
            this.comboBoxClient = new UC_MyCombo();
            this.comboBoxReference = new UC_MyCombo();
            this.comboBoxFamily = new UC_MyCombo();
            this.comboBoxSupplier = new UC_MyCombo();
            this.SuspendLayout();
            // 
            // textBoxReff0
            // 
            this.textBoxReff0.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxReff0.Location = new System.Drawing.Point(499, 870);
            this.textBoxReff0.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.textBoxReff0.Name = "textBoxReff0";
            this.textBoxReff0.Size = new System.Drawing.Size(84, 23);
            this.textBoxReff0.TabIndex = 189;
            // 
            // comboBoxReff0
            // 
            this.comboBoxReff0.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxReff0.FormattingEnabled = true;
            this.comboBoxReff0.Location = new System.Drawing.Point(603, 870);
            this.comboBoxReff0.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBoxReff0.Name = "comboBoxReff0";
            this.comboBoxReff0.Size = new System.Drawing.Size(134, 25);
            this.comboBoxReff0.TabIndex = 188;
            // 
            // labelReff0
            // 
            this.labelReff0.AutoSize = true;
            this.labelReff0.Location = new System.Drawing.Point(418, 873);
            this.labelReff0.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelReff0.Name = "labelReff0";
            this.labelReff0.Size = new System.Drawing.Size(39, 17);
            this.labelReff0.TabIndex = 187;
            this.labelReff0.Text = "Reff0";
            // 
            // textBoxReff1
            // 
            this.textBoxReff1.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxReff1.Location = new System.Drawing.Point(499, 899);
            this.textBoxReff1.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.textBoxReff1.Name = "textBoxReff1";
            this.textBoxReff1.Size = new System.Drawing.Size(84, 23);
            this.textBoxReff1.TabIndex = 192;
            // 
            // comboBoxReff1
            // 
            this.comboBoxReff1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxReff1.FormattingEnabled = true;
            this.comboBoxReff1.Location = new System.Drawing.Point(604, 899);
            this.comboBoxReff1.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBoxReff1.Name = "comboBoxReff1";
            this.comboBoxReff1.Size = new System.Drawing.Size(134, 25);
            this.comboBoxReff1.TabIndex = 191;
            // 
            // labelReff2
            // 
            this.labelReff2.AutoSize = true;
            this.labelReff2.Location = new System.Drawing.Point(418, 934);
            this.labelReff2.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelReff2.Name = "labelReff2";
            this.labelReff2.Size = new System.Drawing.Size(39, 17);
            this.labelReff2.TabIndex = 193;
            this.labelReff2.Text = "Reff2";
            // 
            // textBoxReff2
            // 
            this.textBoxReff2.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxReff2.Location = new System.Drawing.Point(500, 926);
            this.textBoxReff2.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.textBoxReff2.Name = "textBoxReff2";
            this.textBoxReff2.Size = new System.Drawing.Size(84, 23);
            this.textBoxReff2.TabIndex = 195;
            // 
            // comboBoxReff2
            // 
            this.comboBoxReff2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxReff2.FormattingEnabled = true;
            this.comboBoxReff2.Location = new System.Drawing.Point(606, 927);
            this.comboBoxReff2.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBoxReff2.Name = "comboBoxReff2";
            this.comboBoxReff2.Size = new System.Drawing.Size(134, 25);
            this.comboBoxReff2.TabIndex = 194;
            // 
            // textBoxReff3
            // 
            this.textBoxReff3.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxReff3.Location = new System.Drawing.Point(499, 953);
            this.textBoxReff3.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.textBoxReff3.Name = "textBoxReff3";
            this.textBoxReff3.Size = new System.Drawing.Size(87, 23);
            this.textBoxReff3.TabIndex = 198;
            // 
            // comboBoxReff3
            // 
            this.comboBoxReff3.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxReff3.FormattingEnabled = true;
            this.comboBoxReff3.Location = new System.Drawing.Point(607, 955);
            this.comboBoxReff3.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.comboBoxReff3.Name = "comboBoxReff3";
            this.comboBoxReff3.Size = new System.Drawing.Size(134, 25);
            this.comboBoxReff3.TabIndex = 197;
            // 
            // labelReff4
            // 
            this.labelReff4.AutoSize = true;
            this.labelReff4.Location = new System.Drawing.Point(418, 906);
            this.labelReff4.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelReff4.Name = "labelReff4";
            this.labelReff4.Size = new System.Drawing.Size(39, 17);
            this.labelReff4.TabIndex = 190;
            this.labelReff4.Text = "Reff4";
            // 
            // labelReff6
            // 
            this.labelReff6.AutoSize = true;
            this.labelReff6.Location = new System.Drawing.Point(420, 958);
            this.labelReff6.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelReff6.Name = "labelReff6";
            this.labelReff6.Size = new System.Drawing.Size(39, 17);
            this.labelReff6.TabIndex = 196;
            this.labelReff6.Text = "Reff6";
            // 
            // textBoxPUA
            // 
            this.textBoxPUA.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPUA.Location = new System.Drawing.Point(177, 997);
            this.textBoxPUA.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPUA.Name = "textBoxPUA";
            this.textBoxPUA.Size = new System.Drawing.Size(169, 23);
            this.textBoxPUA.TabIndex = 131;
            this.textBoxPUA.TextChanged += new System.EventHandler(this.textBoxPUA_TextChanged);
            this.textBoxPUA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPUA_KeyPress);
            // 
            // labelPUA
            // 
            this.labelPUA.AutoSize = true;
            this.labelPUA.BackColor = System.Drawing.SystemColors.Control;
            this.labelPUA.Location = new System.Drawing.Point(0, 999);
            this.labelPUA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPUA.Name = "labelPUA";
            this.labelPUA.Size = new System.Drawing.Size(58, 17);
            this.labelPUA.TabIndex = 132;
            this.labelPUA.Text = "Prix U.A.";
            // 
            // textBoxPUV2
            // 
            this.textBoxPUV2.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPUV2.Location = new System.Drawing.Point(177, 1059);
            this.textBoxPUV2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPUV2.Name = "textBoxPUV2";
            this.textBoxPUV2.Size = new System.Drawing.Size(169, 23);
            this.textBoxPUV2.TabIndex = 200;
            this.textBoxPUV2.TextChanged += new System.EventHandler(this.textBoxPUV2_TextChanged);
            // 
            // textBoxPUV4
            // 
            this.textBoxPUV4.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPUV4.Location = new System.Drawing.Point(177, 1121);
            this.textBoxPUV4.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPUV4.Name = "textBoxPUV4";
            this.textBoxPUV4.Size = new System.Drawing.Size(77, 23);
            this.textBoxPUV4.TabIndex = 201;
            // 
            // textBoxPUV3
            // 
            this.textBoxPUV3.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPUV3.Location = new System.Drawing.Point(177, 1090);
            this.textBoxPUV3.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPUV3.Name = "textBoxPUV3";
            this.textBoxPUV3.Size = new System.Drawing.Size(169, 23);
            this.textBoxPUV3.TabIndex = 203;
            this.textBoxPUV3.TextChanged += new System.EventHandler(this.textBoxPUA3_TextChanged);
            // 
            // labelPUV2
            // 
            this.labelPUV2.AutoSize = true;
            this.labelPUV2.BackColor = System.Drawing.SystemColors.Control;
            this.labelPUV2.Location = new System.Drawing.Point(0, 1062);
            this.labelPUV2.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelPUV2.Name = "labelPUV2";
            this.labelPUV2.Size = new System.Drawing.Size(64, 17);
            this.labelPUV2.TabIndex = 205;
            this.labelPUV2.Text = "LabPUV2";
            // 
            // checkBoxTALDERO_NC
            // 
            this.checkBoxTALDERO_NC.AutoSize = true;
            this.checkBoxTALDERO_NC.Location = new System.Drawing.Point(518, 835);
            this.checkBoxTALDERO_NC.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxTALDERO_NC.Name = "checkBoxTALDERO_NC";
            this.checkBoxTALDERO_NC.Size = new System.Drawing.Size(131, 21);
            this.checkBoxTALDERO_NC.TabIndex = 118;
            this.checkBoxTALDERO_NC.Text = "Pas de certificat";
            this.checkBoxTALDERO_NC.UseVisualStyleBackColor = true;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.BackColor = System.Drawing.SystemColors.Control;
            this.labelUnit.Location = new System.Drawing.Point(0, 966);
            this.labelUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(40, 17);
            this.labelUnit.TabIndex = 114;
            this.labelUnit.Text = "Unité";
            // 
            // buttonSupplier
            // 
            this.buttonSupplier.Location = new System.Drawing.Point(640, 82);
            this.buttonSupplier.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.buttonSupplier.Name = "buttonSupplier";
            this.buttonSupplier.Size = new System.Drawing.Size(64, LineHeight);
            this.buttonSupplier.TabIndex = 168;
            this.buttonSupplier.Text = "+";
            this.buttonSupplier.UseVisualStyleBackColor = true;
            this.buttonSupplier.Click += new System.EventHandler(this.buttonSupplier_Click);
            // 
            // dateTimePickerDLC
            // 
            this.dateTimePickerDLC.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDLC.Location = new System.Drawing.Point(539, 785);
            this.dateTimePickerDLC.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePickerDLC.Name = "dateTimePickerDLC";
            this.dateTimePickerDLC.Size = new System.Drawing.Size(110, 23);
            this.dateTimePickerDLC.TabIndex = 129;
            // 
            // labelLotSerial
            // 
            this.labelLotSerial.AutoSize = true;
            this.labelLotSerial.BackColor = System.Drawing.SystemColors.Control;
            this.labelLotSerial.Location = new System.Drawing.Point(0, 905);
            this.labelLotSerial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLotSerial.Name = "labelLotSerial";
            this.labelLotSerial.Size = new System.Drawing.Size(28, 17);
            this.labelLotSerial.TabIndex = 128;
            this.labelLotSerial.Text = "Lot";
            // 
            // textBoxLot
            // 
            this.textBoxLot.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxLot.Location = new System.Drawing.Point(177, 902);
            this.textBoxLot.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxLot.Name = "textBoxLot";
            this.textBoxLot.Size = new System.Drawing.Size(169, 23);
            this.textBoxLot.TabIndex = 127;
            // 
            // comboBoxSerial
            // 
            this.comboBoxSerial.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxSerial.FormattingEnabled = true;
            this.comboBoxSerial.Location = new System.Drawing.Point(386, 784);
            this.comboBoxSerial.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSerial.Name = "comboBoxSerial";
            this.comboBoxSerial.Size = new System.Drawing.Size(121, 25);
            this.comboBoxSerial.TabIndex = 126;
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.BackColor = System.Drawing.SystemColors.Control;
            this.labelQty.Location = new System.Drawing.Point(0, 937);
            this.labelQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(65, 17);
            this.labelQty.TabIndex = 140;
            this.labelQty.Text = "Quantité";
            // 
            // textBoxQty
            // 
            this.textBoxQty.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxQty.Location = new System.Drawing.Point(177, 933);
            this.textBoxQty.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(169, 23);
            this.textBoxQty.TabIndex = 141;
            this.textBoxQty.TextChanged += new System.EventHandler(this.textBoxQty_TextChanged);
            // 
            // labelAvailable
            // 
            this.labelAvailable.AutoSize = true;
            this.labelAvailable.BackColor = System.Drawing.SystemColors.Control;
            this.labelAvailable.Location = new System.Drawing.Point(382, 836);
            this.labelAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAvailable.Name = "labelAvailable";
            this.labelAvailable.Size = new System.Drawing.Size(44, 17);
            this.labelAvailable.TabIndex = 142;
            this.labelAvailable.Text = "Dispo";
            // 
            // labelMini
            // 
            this.labelMini.AutoSize = true;
            this.labelMini.BackColor = System.Drawing.SystemColors.Control;
            this.labelMini.Location = new System.Drawing.Point(14, 740);
            this.labelMini.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMini.Name = "labelMini";
            this.labelMini.Size = new System.Drawing.Size(33, 17);
            this.labelMini.TabIndex = 143;
            this.labelMini.Text = "Mini";
            // 
            // textBoxMini
            // 
            this.textBoxMini.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxMini.Location = new System.Drawing.Point(189, 737);
            this.textBoxMini.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMini.Name = "textBoxMini";
            this.textBoxMini.Size = new System.Drawing.Size(169, 23);
            this.textBoxMini.TabIndex = 144;
            // 
            // textBoxMaxi
            // 
            this.textBoxMaxi.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxMaxi.Location = new System.Drawing.Point(189, 767);
            this.textBoxMaxi.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMaxi.Name = "textBoxMaxi";
            this.textBoxMaxi.Size = new System.Drawing.Size(169, 23);
            this.textBoxMaxi.TabIndex = 146;
            // 
            // labelMaxi
            // 
            this.labelMaxi.AutoSize = true;
            this.labelMaxi.BackColor = System.Drawing.SystemColors.Control;
            this.labelMaxi.Location = new System.Drawing.Point(14, 768);
            this.labelMaxi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaxi.Name = "labelMaxi";
            this.labelMaxi.Size = new System.Drawing.Size(37, 17);
            this.labelMaxi.TabIndex = 145;
            this.labelMaxi.Text = "Maxi";
            // 
            // buttonClientPlus
            // 
            this.buttonClientPlus.Location = new System.Drawing.Point(640, 520);
            this.buttonClientPlus.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.buttonClientPlus.Name = "buttonClientPlus";
            this.buttonClientPlus.Size = new System.Drawing.Size(64, 30);
            this.buttonClientPlus.TabIndex = 169;
            this.buttonClientPlus.Text = "+";
            this.buttonClientPlus.UseVisualStyleBackColor = true;
            this.buttonClientPlus.Click += new System.EventHandler(this.buttonClient_Click);
            // 
            // buttonProjectPlus
            // 
            this.buttonProjectPlus.Location = new System.Drawing.Point(640, 561);
            this.buttonProjectPlus.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.buttonProjectPlus.Name = "buttonProjectPlus";
            this.buttonProjectPlus.Size = new System.Drawing.Size(64, LineHeight);
            this.buttonProjectPlus.TabIndex = 170;
            this.buttonProjectPlus.Text = "+";
            this.buttonProjectPlus.UseVisualStyleBackColor = true;
            this.buttonProjectPlus.Click += new System.EventHandler(this.buttonProject_Click);
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Location = new System.Drawing.Point(177, 964);
            this.comboBoxUnit.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(169, 25);
            this.comboBoxUnit.TabIndex = 171;
            // 
            // textBoxPUV
            // 
            this.textBoxPUV.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPUV.Location = new System.Drawing.Point(177, 1028);
            this.textBoxPUV.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPUV.Name = "textBoxPUV";
            this.textBoxPUV.Size = new System.Drawing.Size(169, 23);
            this.textBoxPUV.TabIndex = 172;
            this.textBoxPUV.TextChanged += new System.EventHandler(this.textBoxPUV_TextChanged);
            // 
            // labelPUV
            // 
            this.labelPUV.AutoSize = true;
            this.labelPUV.BackColor = System.Drawing.SystemColors.Control;
            this.labelPUV.Location = new System.Drawing.Point(0, 1031);
            this.labelPUV.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPUV.Name = "labelPUV";
            this.labelPUV.Size = new System.Drawing.Size(58, 17);
            this.labelPUV.TabIndex = 173;
            this.labelPUV.Text = "Prix U.V.";
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.BackColor = System.Drawing.SystemColors.Control;
            this.labelLocation.Location = new System.Drawing.Point(-9, 809);
            this.labelLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(99, 17);
            this.labelLocation.TabIndex = 174;
            this.labelLocation.Text = "Emplacement";
            // 
            // comboBoxLocation
            // 
            this.comboBoxLocation.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxLocation.FormattingEnabled = true;
            this.comboBoxLocation.Location = new System.Drawing.Point(177, 806);
            this.comboBoxLocation.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(169, 25);
            this.comboBoxLocation.TabIndex = 175;
            this.comboBoxLocation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxLocation_KeyPress);
            this.comboBoxLocation.Leave += new System.EventHandler(this.comboBoxLocation_Leave);
            // 
            // comboBoxMoney
            // 
            this.comboBoxMoney.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMoney.FormattingEnabled = true;
            this.comboBoxMoney.Location = new System.Drawing.Point(177, 836);
            this.comboBoxMoney.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxMoney.Name = "comboBoxMoney";
            this.comboBoxMoney.Size = new System.Drawing.Size(169, 25);
            this.comboBoxMoney.TabIndex = 177;
            // 
            // labelMoney
            // 
            this.labelMoney.AutoSize = true;
            this.labelMoney.BackColor = System.Drawing.SystemColors.Control;
            this.labelMoney.Location = new System.Drawing.Point(-6, 844);
            this.labelMoney.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new System.Drawing.Size(64, 17);
            this.labelMoney.TabIndex = 176;
            this.labelMoney.Text = "Monnaie";
            // 
            // comboBoxTVA
            // 
            this.comboBoxTVA.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxTVA.FormattingEnabled = true;
            this.comboBoxTVA.Location = new System.Drawing.Point(177, 869);
            this.comboBoxTVA.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxTVA.Name = "comboBoxTVA";
            this.comboBoxTVA.Size = new System.Drawing.Size(169, 25);
            this.comboBoxTVA.TabIndex = 178;
            this.comboBoxTVA.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTVA_SelectedIndexChanged);
            this.comboBoxTVA.TextChanged += new System.EventHandler(this.comboBoxTVA_TextChanged);
            // 
            // labelSetBarCode
            // 
            this.labelSetBarCode.AutoSize = true;
            this.labelSetBarCode.ForeColor = System.Drawing.Color.OrangeRed;
            this.labelSetBarCode.Location = new System.Drawing.Point(18, 4);
            this.labelSetBarCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSetBarCode.Name = "labelSetBarCode";
            this.labelSetBarCode.Size = new System.Drawing.Size(84, 17);
            this.labelSetBarCode.TabIndex = 199;
            this.labelSetBarCode.Text = "SetBarCode";
            this.labelSetBarCode.Visible = false;
            // 
            // comboBoxSST2
            // 
            this.comboBoxSST2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxSST2.FormattingEnabled = true;
            this.comboBoxSST2.Location = new System.Drawing.Point(157, 705);
            this.comboBoxSST2.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSST2.Name = "comboBoxSST2";
            this.comboBoxSST2.Size = new System.Drawing.Size(180, 25);
            this.comboBoxSST2.TabIndex = 206;
            this.comboBoxSST2.Visible = false;
            // 
            // labelSST2
            // 
            this.labelSST2.AutoSize = true;
            this.labelSST2.BackColor = System.Drawing.SystemColors.Control;
            this.labelSST2.Location = new System.Drawing.Point(14, 708);
            this.labelSST2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSST2.Name = "labelSST2";
            this.labelSST2.Size = new System.Drawing.Size(148, 17);
            this.labelSST2.TabIndex = 207;
            this.labelSST2.Text = "SousStock Destination";
            this.labelSST2.Visible = false;
            // 
            // labelProprietedate
            // 
            this.labelProprietedate.AutoSize = true;
            this.labelProprietedate.ForeColor = System.Drawing.Color.White;
            this.labelProprietedate.Location = new System.Drawing.Point(631, 171);
            this.labelProprietedate.Name = "labelProprietedate";
            this.labelProprietedate.Size = new System.Drawing.Size(40, 17);
            this.labelProprietedate.TabIndex = 208;
            this.labelProprietedate.Text = "Date";
            this.labelProprietedate.Click += new System.EventHandler(this.labelProprietedate_Click);
            // 
            // dateTimePickerProprietedate
            // 
            this.dateTimePickerProprietedate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerProprietedate.Location = new System.Drawing.Point(632, 201);
            this.dateTimePickerProprietedate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerProprietedate.Name = "dateTimePickerProprietedate";
            this.dateTimePickerProprietedate.Size = new System.Drawing.Size(105, 23);
            this.dateTimePickerProprietedate.TabIndex = 209;
            this.dateTimePickerProprietedate.ValueChanged += new System.EventHandler(this.dateTimePickerProprietedate_ValueChanged);
            // 
            // dateTimePickerDateMovement
            // 
            this.dateTimePickerDateMovement.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDateMovement.Location = new System.Drawing.Point(633, 268);
            this.dateTimePickerDateMovement.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerDateMovement.Name = "dateTimePickerDateMovement";
            this.dateTimePickerDateMovement.Size = new System.Drawing.Size(105, 23);
            this.dateTimePickerDateMovement.TabIndex = 220;
            this.dateTimePickerDateMovement.Visible = false;
            this.dateTimePickerDateMovement.ValueChanged += new System.EventHandler(this.DateMovement_ValueChanged);
            // 
            // labelDateMovement
            // 
            this.labelDateMovement.AutoSize = true;
            this.labelDateMovement.Location = new System.Drawing.Point(632, 240);
            this.labelDateMovement.Name = "labelDateMovement";
            this.labelDateMovement.Size = new System.Drawing.Size(124, 17);
            this.labelDateMovement.TabIndex = 221;
            this.labelDateMovement.Text = "Date mouvement";
            this.labelDateMovement.Visible = false;
            // 
            // textBoxRef2
            // 
            this.textBoxRef2.AcceptsReturn = true;
            this.textBoxRef2.Location = new System.Drawing.Point(634, 307);
            this.textBoxRef2.Multiline = true;
            this.textBoxRef2.Name = "textBoxRef2";
            this.textBoxRef2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxRef2.Size = new System.Drawing.Size(149, 93);
            this.textBoxRef2.TabIndex = 222;
            this.textBoxRef2.Visible = false;
            // 
            // checkBoxNoDLC
            // 
            this.checkBoxNoDLC.AutoSize = true;
            this.checkBoxNoDLC.Location = new System.Drawing.Point(527, 750);
            this.checkBoxNoDLC.Name = "checkBoxNoDLC";
            this.checkBoxNoDLC.Size = new System.Drawing.Size(101, 21);
            this.checkBoxNoDLC.TabIndex = 223;
            this.checkBoxNoDLC.Text = "Pas de DLC";
            this.checkBoxNoDLC.UseVisualStyleBackColor = true;
            this.checkBoxNoDLC.Visible = false;
            this.checkBoxNoDLC.CheckedChanged += new System.EventHandler(this.CheckBoxNoDLC_CheckedChanged);
            // 
            // labelTVA
            // 
            this.labelTVA.AutoSize = true;
            this.labelTVA.BackColor = System.Drawing.SystemColors.Control;
            this.labelTVA.Location = new System.Drawing.Point(0, 869);
            this.labelTVA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTVA.Name = "labelTVA";
            this.labelTVA.Size = new System.Drawing.Size(31, 17);
            this.labelTVA.TabIndex = 224;
            this.labelTVA.Text = "TVA";
            // 
            // labelIXVOTIA
            // 
            this.labelIXVOTIA.AutoSize = true;
            this.labelIXVOTIA.Location = new System.Drawing.Point(637, 415);
            this.labelIXVOTIA.Name = "labelIXVOTIA";
            this.labelIXVOTIA.Size = new System.Drawing.Size(67, 17);
            this.labelIXVOTIA.TabIndex = 225;
            this.labelIXVOTIA.Text = "labelIXVOTIA";
            // 
            // timePicker
            // 
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(634, 438);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(106, 23);
            this.timePicker.TabIndex = 226;
            // 
            // labelPUV3
            // 
            this.labelPUV3.AutoSize = true;
            this.labelPUV3.BackColor = System.Drawing.SystemColors.Control;
            this.labelPUV3.Location = new System.Drawing.Point(0, 1093);
            this.labelPUV3.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.labelPUV3.Name = "labelPUV3";
            this.labelPUV3.Size = new System.Drawing.Size(64, 17);
            this.labelPUV3.TabIndex = 233;
            this.labelPUV3.Text = "LabPUV3";
            // 
            // labelMultiStockDest
            // 
            this.labelMultiStockDest.AutoSize = true;
            this.labelMultiStockDest.BackColor = System.Drawing.SystemColors.Control;
            this.labelMultiStockDest.Location = new System.Drawing.Point(412, 705);
            this.labelMultiStockDest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMultiStockDest.Name = "labelMultiStockDest";
            this.labelMultiStockDest.Size = new System.Drawing.Size(109, 17);
            this.labelMultiStockDest.TabIndex = 234;
            this.labelMultiStockDest.Text = "MultiStock Dest.";
            this.labelMultiStockDest.Visible = false;
            // 
            // comboBoxMultiStockDest
            // 
            this.comboBoxMultiStockDest.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMultiStockDest.FormattingEnabled = true;
            this.comboBoxMultiStockDest.Location = new System.Drawing.Point(603, 700);
            this.comboBoxMultiStockDest.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxMultiStockDest.Name = "comboBoxMultiStockDest";
            this.comboBoxMultiStockDest.Size = new System.Drawing.Size(180, 25);
            this.comboBoxMultiStockDest.TabIndex = 235;
            this.comboBoxMultiStockDest.Visible = false;
            // 
            // buttonReferencePlus
            // 
            this.buttonReferencePlus.Location = new System.Drawing.Point(640, 483);
            this.buttonReferencePlus.Margin = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.buttonReferencePlus.Name = "buttonReferencePlus";
            this.buttonReferencePlus.Size = new System.Drawing.Size(64, 30);
            this.buttonReferencePlus.TabIndex = 239;
            this.buttonReferencePlus.Text = "+";
            this.buttonReferencePlus.UseVisualStyleBackColor = true;
            this.buttonReferencePlus.Click += new System.EventHandler(this.buttonReferencePlus_Click);
            // 
            // comboBoxRef12
            // 
            this.comboBoxRef12.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef12.Location = new System.Drawing.Point(189, 550);
            this.comboBoxRef12.Margin = new System.Windows.Forms.Padding(9);
            this.comboBoxRef12.Name = "comboBoxRef12";
            this.comboBoxRef12.Size = new System.Drawing.Size(573, 30);
            this.comboBoxRef12.TabIndex = 238;
            // 
            // comboBoxRef13
            // 
            this.comboBoxRef13.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef13.Location = new System.Drawing.Point(227, 585);
            this.comboBoxRef13.Margin = new System.Windows.Forms.Padding(9);
            this.comboBoxRef13.Name = "comboBoxRef13";
            this.comboBoxRef13.Size = new System.Drawing.Size(573, LineHeight);
            this.comboBoxRef13.TabIndex = 237;
            // 
            // uc_PlacementRowCol
            // 
            this.uc_PlacementRowCol.BackColor = System.Drawing.SystemColors.Control;
            this.uc_PlacementRowCol.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc_PlacementRowCol.Location = new System.Drawing.Point(386, 1079);
            this.uc_PlacementRowCol.Margin = new System.Windows.Forms.Padding(5);
            this.uc_PlacementRowCol.Name = "uc_PlacementRowCol";
            this.uc_PlacementRowCol.Size = new System.Drawing.Size(161, 29);
            this.uc_PlacementRowCol.TabIndex = 232;
            // 
            // uc_PlacementLorviVel
            // 
            this.uc_PlacementLorviVel.BackColor = System.Drawing.SystemColors.Control;
            this.uc_PlacementLorviVel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc_PlacementLorviVel.Location = new System.Drawing.Point(385, 991);
            this.uc_PlacementLorviVel.Margin = new System.Windows.Forms.Padding(5);
            this.uc_PlacementLorviVel.Name = "uc_PlacementLorviVel";
            this.uc_PlacementLorviVel.Size = new System.Drawing.Size(285, 29);
            this.uc_PlacementLorviVel.TabIndex = 231;
            // 
            // comboBoxSubStock
            // 
            this.comboBoxSubStock.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxSubStock.Location = new System.Drawing.Point(22, 667);
            this.comboBoxSubStock.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxSubStock.Name = "comboBoxSubStock";
            this.comboBoxSubStock.Size = new System.Drawing.Size(428, 29);
            this.comboBoxSubStock.TabIndex = 230;
            // 
            // comboBoxRef11
            // 
            this.comboBoxRef11.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef11.Location = new System.Drawing.Point(21, 559);
            this.comboBoxRef11.Margin = new System.Windows.Forms.Padding(7);
            this.comboBoxRef11.Name = "comboBoxRef11";
            this.comboBoxRef11.Size = new System.Drawing.Size(430, 30);
            this.comboBoxRef11.TabIndex = 229;
            // 
            // comboBoxRef10
            // 
            this.comboBoxRef10.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef10.Location = new System.Drawing.Point(21, 489);
            this.comboBoxRef10.Margin = new System.Windows.Forms.Padding(7);
            this.comboBoxRef10.Name = "comboBoxRef10";
            this.comboBoxRef10.Size = new System.Drawing.Size(430, 30);
            this.comboBoxRef10.TabIndex = 228;
            // 
            // comboBoxRef9
            // 
            this.comboBoxRef9.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef9.Location = new System.Drawing.Point(21, 452);
            this.comboBoxRef9.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxRef9.Name = "comboBoxRef9";
            this.comboBoxRef9.Size = new System.Drawing.Size(430, 33);
            this.comboBoxRef9.TabIndex = 227;
            // 
            // comboBoxRef8
            // 
            this.comboBoxRef8.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef8.Location = new System.Drawing.Point(22, 417);
            this.comboBoxRef8.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef8.Name = "comboBoxRef8";
            this.comboBoxRef8.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef8.TabIndex = 219;
            // 
            // comboBoxRef7
            // 
            this.comboBoxRef7.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef7.Location = new System.Drawing.Point(22, 380);
            this.comboBoxRef7.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef7.Name = "comboBoxRef7";
            this.comboBoxRef7.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef7.TabIndex = 217;
            // 
            // comboBoxRef6
            // 
            this.comboBoxRef6.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef6.Location = new System.Drawing.Point(22, 343);
            this.comboBoxRef6.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef6.Name = "comboBoxRef6";
            this.comboBoxRef6.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef6.TabIndex = 215;
            // 
            // comboBoxRef5
            // 
            this.comboBoxRef5.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef5.Location = new System.Drawing.Point(22, 306);
            this.comboBoxRef5.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef5.Name = "comboBoxRef5";
            this.comboBoxRef5.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef5.TabIndex = 212;
            // 
            // comboBoxRef4
            // 
            this.comboBoxRef4.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef4.Location = new System.Drawing.Point(22, 271);
            this.comboBoxRef4.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef4.Name = "comboBoxRef4";
            this.comboBoxRef4.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef4.TabIndex = 210;
            // 
            // comboBoxRef3
            // 
            this.comboBoxRef3.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef3.Location = new System.Drawing.Point(22, 236);
            this.comboBoxRef3.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef3.Name = "comboBoxRef3";
            this.comboBoxRef3.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef3.TabIndex = 124;
            // 
            // comboBoxRef2
            // 
            this.comboBoxRef2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxRef2.Location = new System.Drawing.Point(22, 200);
            this.comboBoxRef2.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef2.Name = "comboBoxRef2";
            this.comboBoxRef2.Size = new System.Drawing.Size(429, 31);
            this.comboBoxRef2.TabIndex = 97;
            // 
            // comboBoxSubFamily
            // 
            this.comboBoxSubFamily.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxSubFamily.Location = new System.Drawing.Point(22, 129);
            this.comboBoxSubFamily.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSubFamily.Name = "comboBoxSubFamily";
            this.comboBoxSubFamily.Size = new System.Drawing.Size(429, 31);
            this.comboBoxSubFamily.TabIndex = 95;
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxProject.Location = new System.Drawing.Point(21, 630);
            this.comboBoxProject.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxProject.Name = "comboBoxProject";
            this.comboBoxProject.Size = new System.Drawing.Size(429, 31);
            this.comboBoxProject.TabIndex = 100;
            // 
            // textBoxComment
            // 
            this.textBoxComment.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxComment.Location = new System.Drawing.Point(22, 22);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(429, 31);
            this.textBoxComment.TabIndex = 102;
            // 
            // comboBoxDesignation
            // 
            this.comboBoxDesignation.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxDesignation.Location = new System.Drawing.Point(21, 524);
            this.comboBoxDesignation.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(429, 31);
            this.comboBoxDesignation.TabIndex = 98;
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxClient.Location = new System.Drawing.Point(21, 593);
            this.comboBoxClient.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(429, 31);
            this.comboBoxClient.TabIndex = 99;
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxReference.Location = new System.Drawing.Point(22, 164);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(429, 31);
            this.comboBoxReference.TabIndex = 96;
            // 
            // comboBoxFamily
            // 
            this.comboBoxFamily.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxFamily.Location = new System.Drawing.Point(22, 94);
            this.comboBoxFamily.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxFamily.Name = "comboBoxFamily";
            this.comboBoxFamily.Size = new System.Drawing.Size(429, 31);
            this.comboBoxFamily.TabIndex = 94;
            // 
            // comboBoxSupplier
            // 
            this.comboBoxSupplier.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxSupplier.Location = new System.Drawing.Point(22, 58);
            this.comboBoxSupplier.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSupplier.Name = "comboBoxSupplier";
            this.comboBoxSupplier.Size = new System.Drawing.Size(429, 31);
            this.comboBoxSupplier.TabIndex = 93;
            // 
            // UC_Properties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OrangeRed;
            this.Controls.Add(this.buttonReferencePlus);
            this.Controls.Add(this.comboBoxRef12);
            this.Controls.Add(this.comboBoxRef13);
            this.Controls.Add(this.comboBoxMultiStockDest);
            this.Controls.Add(this.labelMultiStockDest);
            this.Controls.Add(this.labelPUV3);
            this.Controls.Add(this.uc_PlacementRowCol);
            this.Controls.Add(this.uc_PlacementLorviVel);
            this.Controls.Add(this.comboBoxSubStock);
            this.Controls.Add(this.comboBoxRef11);
            this.Controls.Add(this.comboBoxRef10);
            this.Controls.Add(this.comboBoxRef9);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.labelIXVOTIA);
            this.Controls.Add(this.labelTVA);
            this.Controls.Add(this.checkBoxNoDLC);
            this.Controls.Add(this.textBoxRef2);
            this.Controls.Add(this.labelDateMovement);
            this.Controls.Add(this.dateTimePickerDateMovement);
            this.Controls.Add(this.comboBoxRef8);
            this.Controls.Add(this.comboBoxRef7);
            this.Controls.Add(this.comboBoxRef6);
            this.Controls.Add(this.comboBoxRef5);
            this.Controls.Add(this.comboBoxRef4);
            this.Controls.Add(this.dateTimePickerProprietedate);
            this.Controls.Add(this.labelProprietedate);
            this.Controls.Add(this.comboBoxSST2);
            this.Controls.Add(this.labelSST2);
            this.Controls.Add(this.labelPUV2);
            this.Controls.Add(this.textBoxPUV3);
            this.Controls.Add(this.textBoxPUV4);
            this.Controls.Add(this.textBoxPUV2);
            this.Controls.Add(this.labelSetBarCode);
            this.Controls.Add(this.textBoxReff3);
            this.Controls.Add(this.comboBoxReff3);
            this.Controls.Add(this.labelReff6);
            this.Controls.Add(this.textBoxReff2);
            this.Controls.Add(this.comboBoxReff2);
            this.Controls.Add(this.labelReff4);
            this.Controls.Add(this.textBoxReff1);
            this.Controls.Add(this.comboBoxReff1);
            this.Controls.Add(this.labelReff2);
            this.Controls.Add(this.textBoxReff0);
            this.Controls.Add(this.comboBoxReff0);
            this.Controls.Add(this.labelReff0);
            this.Controls.Add(this.comboBoxTVA);
            this.Controls.Add(this.comboBoxMoney);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.comboBoxLocation);
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.textBoxPUV);
            this.Controls.Add(this.labelPUV);
            this.Controls.Add(this.comboBoxUnit);
            this.Controls.Add(this.buttonProjectPlus);
            this.Controls.Add(this.buttonClientPlus);
            this.Controls.Add(this.buttonSupplier);
            this.Controls.Add(this.textBoxMaxi);
            this.Controls.Add(this.labelMaxi);
            this.Controls.Add(this.textBoxMini);
            this.Controls.Add(this.labelMini);
            this.Controls.Add(this.labelAvailable);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.textBoxPUA);
            this.Controls.Add(this.labelPUA);
            this.Controls.Add(this.dateTimePickerDLC);
            this.Controls.Add(this.labelLotSerial);
            this.Controls.Add(this.textBoxLot);
            this.Controls.Add(this.comboBoxSerial);
            this.Controls.Add(this.comboBoxRef3);
            this.Controls.Add(this.comboBoxRef2);
            this.Controls.Add(this.checkBoxTALDERO_NC);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.comboBoxSubFamily);
            this.Controls.Add(this.comboBoxProject);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.comboBoxClient);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.comboBoxFamily);
            this.Controls.Add(this.comboBoxSupplier);
            this.Name = "UC_Properties";
            this.Size = new System.Drawing.Size(846, 1159);
            this.Load += new System.EventHandler(this.ProductPropertiesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
