namespace TALTALIX
  {
  partial class UC_ControlCompany
    {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null)) {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    #region Component Designer generated code

    private void InitializeComponent()
      {
      this.comboBoxCountry = new System.Windows.Forms.ComboBox();
      this.labelCountry = new System.Windows.Forms.Label();
      this.comboBoxActivity = new System.Windows.Forms.ComboBox();
      this.labelEffectif = new System.Windows.Forms.Label();
      this.labelCA = new System.Windows.Forms.Label();
      this.textBoxDocuments = new System.Windows.Forms.TextBox();
      this.buttonDocuments = new TelneRo.FendatraRButton();
      this.labelActivity = new System.Windows.Forms.Label();
      this.textBoxVille = new System.Windows.Forms.TextBox();
      this.textBoxCP = new System.Windows.Forms.TextBox();
      this.textBoxAdresse = new System.Windows.Forms.TextBox();
      this.labelCity = new System.Windows.Forms.Label();
      this.labelCP = new System.Windows.Forms.Label();
      this.buttonWeb = new TelneRo.FendatraRButton();
      this.comboBoxStatus = new System.Windows.Forms.ComboBox();
      this.labelStatut = new System.Windows.Forms.Label();
      this.dateTimePickerNext = new System.Windows.Forms.DateTimePicker();
      this.dateTimePickerLast = new System.Windows.Forms.DateTimePicker();
      this.labelNext = new System.Windows.Forms.Label();
      this.labelPrevious = new System.Windows.Forms.Label();
      this.labelCompany = new System.Windows.Forms.Label();
      this.label_ID = new System.Windows.Forms.Label();
      this.textBoxWeb = new System.Windows.Forms.TextBox();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.textBoxID = new System.Windows.Forms.TextBox();
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labelGroup = new System.Windows.Forms.Label();
      this.buttonAddress = new TelneRo.FendatraRButton();
      this.comboBoxCA = new System.Windows.Forms.ComboBox();
      this.comboBoxEffectif = new System.Windows.Forms.ComboBox();
      this.comboBoxGroup = new System.Windows.Forms.ComboBox();
      this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
      this.labelOwner = new System.Windows.Forms.Label();
      this.textBoxOwner = new System.Windows.Forms.TextBox();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // comboBoxCountry
      // 
      this.comboBoxCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxCountry.FormattingEnabled = true;
      this.comboBoxCountry.Location = new System.Drawing.Point(330, 87);
      this.comboBoxCountry.Name = "comboBoxCountry";
      this.comboBoxCountry.Size = new System.Drawing.Size(120, 24);
      this.comboBoxCountry.TabIndex = 6;
      this.comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
      this.comboBoxCountry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxCountry_KeyPress);
      // 
      // labelCountry
      // 
      this.labelCountry.AutoSize = true;
      this.labelCountry.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCountry.Location = new System.Drawing.Point(287, 89);
      this.labelCountry.Name = "labelCountry";
      this.labelCountry.Size = new System.Drawing.Size(36, 17);
      this.labelCountry.TabIndex = 105;
      this.labelCountry.Text = "Pays";
      this.labelCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelCountry.Click += new System.EventHandler(this.labelCountry_Click_1);
      // 
      // comboBoxActivity
      // 
      this.comboBoxActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxActivity.FormattingEnabled = true;
      this.comboBoxActivity.ItemHeight = 16;
      this.comboBoxActivity.Location = new System.Drawing.Point(104, 57);
      this.comboBoxActivity.Name = "comboBoxActivity";
      this.comboBoxActivity.Size = new System.Drawing.Size(346, 24);
      this.comboBoxActivity.TabIndex = 4;
      this.comboBoxActivity.SelectedIndexChanged += new System.EventHandler(this.comboBoxActivity_SelectedIndexChanged);
      // 
      // labelEffectif
      // 
      this.labelEffectif.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelEffectif.Location = new System.Drawing.Point(5, 117);
      this.labelEffectif.Name = "labelEffectif";
      this.labelEffectif.Size = new System.Drawing.Size(77, 19);
      this.labelEffectif.TabIndex = 103;
      this.labelEffectif.Text = "Effectif";
      this.labelEffectif.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelCA
      // 
      this.labelCA.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCA.Location = new System.Drawing.Point(5, 90);
      this.labelCA.Name = "labelCA";
      this.labelCA.Size = new System.Drawing.Size(87, 19);
      this.labelCA.TabIndex = 102;
      this.labelCA.Text = "CA";
      // 
      // textBoxDocuments
      // 
      this.textBoxDocuments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxDocuments.Location = new System.Drawing.Point(574, 65);
      this.textBoxDocuments.Name = "textBoxDocuments";
      this.textBoxDocuments.ReadOnly = true;
      this.textBoxDocuments.Size = new System.Drawing.Size(372, 22);
      this.textBoxDocuments.TabIndex = 333;
      // 
      // buttonDocuments
      // 
      this.buttonDocuments.BorderRadius = 5;
      this.buttonDocuments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonDocuments.Location = new System.Drawing.Point(462, 61);
      this.buttonDocuments.Name = "buttonDocuments";
      this.buttonDocuments.Size = new System.Drawing.Size(106, 28);
      this.buttonDocuments.TabIndex = 101;
      this.buttonDocuments.Text = "Documents";
      this.buttonDocuments.UseVisualStyleBackColor = true;
      this.buttonDocuments.Click += new System.EventHandler(this.buttonDocumentsDirectory_Click);
      // 
      // labelActivity
      // 
      this.labelActivity.AutoSize = true;
      this.labelActivity.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelActivity.Location = new System.Drawing.Point(6, 62);
      this.labelActivity.Name = "labelActivity";
      this.labelActivity.Size = new System.Drawing.Size(57, 17);
      this.labelActivity.TabIndex = 100;
      this.labelActivity.Text = "Activité";
      this.labelActivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxVille
      // 
      this.textBoxVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxVille.Location = new System.Drawing.Point(574, 119);
      this.textBoxVille.Name = "textBoxVille";
      this.textBoxVille.Size = new System.Drawing.Size(372, 22);
      this.textBoxVille.TabIndex = 11;
      this.textBoxVille.TextChanged += new System.EventHandler(this.textBoxVille_TextChanged);
      // 
      // textBoxCP
      // 
      this.textBoxCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxCP.Location = new System.Drawing.Point(330, 117);
      this.textBoxCP.Name = "textBoxCP";
      this.textBoxCP.Size = new System.Drawing.Size(120, 22);
      this.textBoxCP.TabIndex = 10;
      this.textBoxCP.TextChanged += new System.EventHandler(this.textBoxCP_TextChanged);
      // 
      // textBoxAdresse
      // 
      this.textBoxAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxAdresse.Location = new System.Drawing.Point(574, 94);
      this.textBoxAdresse.Name = "textBoxAdresse";
      this.textBoxAdresse.Size = new System.Drawing.Size(372, 22);
      this.textBoxAdresse.TabIndex = 7;
      this.textBoxAdresse.TextChanged += new System.EventHandler(this.textBoxAdresse_TextChanged);
      // 
      // labelCity
      // 
      this.labelCity.AutoSize = true;
      this.labelCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCity.Location = new System.Drawing.Point(463, 124);
      this.labelCity.Name = "labelCity";
      this.labelCity.Size = new System.Drawing.Size(34, 16);
      this.labelCity.TabIndex = 99;
      this.labelCity.Text = "Ville";
      this.labelCity.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // labelCP
      // 
      this.labelCP.AutoSize = true;
      this.labelCP.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCP.Location = new System.Drawing.Point(287, 119);
      this.labelCP.Name = "labelCP";
      this.labelCP.Size = new System.Drawing.Size(27, 17);
      this.labelCP.TabIndex = 98;
      this.labelCP.Text = "CP";
      this.labelCP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // buttonWeb
      // 
      this.buttonWeb.BorderRadius = 5;
      this.buttonWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonWeb.Location = new System.Drawing.Point(462, 30);
      this.buttonWeb.Name = "buttonWeb";
      this.buttonWeb.Size = new System.Drawing.Size(106, 29);
      this.buttonWeb.TabIndex = 96;
      this.buttonWeb.Text = "Site Web";
      this.buttonWeb.UseVisualStyleBackColor = true;
      this.buttonWeb.Click += new System.EventHandler(this.buttonWeb_Click);
      // 
      // comboBoxStatus
      // 
      this.comboBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxStatus.FormattingEnabled = true;
      this.comboBoxStatus.Location = new System.Drawing.Point(104, 145);
      this.comboBoxStatus.Name = "comboBoxStatus";
      this.comboBoxStatus.Size = new System.Drawing.Size(118, 24);
      this.comboBoxStatus.TabIndex = 12;
      this.comboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxStatus_SelectedIndexChanged);
      // 
      // labelStatut
      // 
      this.labelStatut.AutoSize = true;
      this.labelStatut.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelStatut.Location = new System.Drawing.Point(7, 151);
      this.labelStatut.Name = "labelStatut";
      this.labelStatut.Size = new System.Drawing.Size(46, 17);
      this.labelStatut.TabIndex = 94;
      this.labelStatut.Text = "Statut";
      this.labelStatut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // dateTimePickerNext
      // 
      this.dateTimePickerNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dateTimePickerNext.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateTimePickerNext.Location = new System.Drawing.Point(771, 148);
      this.dateTimePickerNext.Name = "dateTimePickerNext";
      this.dateTimePickerNext.Size = new System.Drawing.Size(103, 22);
      this.dateTimePickerNext.TabIndex = 14;
      this.dateTimePickerNext.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
      // 
      // dateTimePickerLast
      // 
      this.dateTimePickerLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dateTimePickerLast.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateTimePickerLast.Location = new System.Drawing.Point(560, 148);
      this.dateTimePickerLast.Name = "dateTimePickerLast";
      this.dateTimePickerLast.Size = new System.Drawing.Size(114, 22);
      this.dateTimePickerLast.TabIndex = 13;
      this.dateTimePickerLast.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
      // 
      // labelNext
      // 
      this.labelNext.AutoSize = true;
      this.labelNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNext.Location = new System.Drawing.Point(677, 152);
      this.labelNext.Name = "labelNext";
      this.labelNext.Size = new System.Drawing.Size(83, 16);
      this.labelNext.TabIndex = 93;
      this.labelNext.Text = "Prochain RV";
      // 
      // labelPrevious
      // 
      this.labelPrevious.AutoSize = true;
      this.labelPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelPrevious.Location = new System.Drawing.Point(462, 151);
      this.labelPrevious.Name = "labelPrevious";
      this.labelPrevious.Size = new System.Drawing.Size(74, 16);
      this.labelPrevious.TabIndex = 92;
      this.labelPrevious.Text = "Dernier RV";
      // 
      // labelCompany
      // 
      this.labelCompany.AutoSize = true;
      this.labelCompany.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCompany.Location = new System.Drawing.Point(3, 32);
      this.labelCompany.Name = "labelCompany";
      this.labelCompany.Size = new System.Drawing.Size(55, 17);
      this.labelCompany.TabIndex = 91;
      this.labelCompany.Text = "Société";
      this.labelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label_ID
      // 
      this.label_ID.AutoSize = true;
      this.label_ID.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label_ID.Location = new System.Drawing.Point(287, 148);
      this.label_ID.Name = "label_ID";
      this.label_ID.Size = new System.Drawing.Size(21, 17);
      this.label_ID.TabIndex = 90;
      this.label_ID.Text = "ID";
      // 
      // textBoxWeb
      // 
      this.textBoxWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxWeb.Location = new System.Drawing.Point(574, 33);
      this.textBoxWeb.Name = "textBoxWeb";
      this.textBoxWeb.Size = new System.Drawing.Size(372, 22);
      this.textBoxWeb.TabIndex = 3;
      this.textBoxWeb.TextChanged += new System.EventHandler(this.textBoxWeb_TextChanged);
      // 
      // textBoxName
      // 
      this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxName.Location = new System.Drawing.Point(104, 30);
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new System.Drawing.Size(346, 22);
      this.textBoxName.TabIndex = 2;
      this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
      // 
      // textBoxID
      // 
      this.textBoxID.Location = new System.Drawing.Point(330, 147);
      this.textBoxID.Name = "textBoxID";
      this.textBoxID.ReadOnly = true;
      this.textBoxID.Size = new System.Drawing.Size(57, 23);
      this.textBoxID.TabIndex = 89;
      this.textBoxID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.labelGroup);
      this.panel1.Controls.Add(this.labelCompany);
      this.panel1.Controls.Add(this.labelActivity);
      this.panel1.Controls.Add(this.labelCA);
      this.panel1.Controls.Add(this.labelEffectif);
      this.panel1.Controls.Add(this.labelStatut);
      this.panel1.Location = new System.Drawing.Point(3, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(95, 170);
      this.panel1.TabIndex = 107;
      // 
      // labelGroup
      // 
      this.labelGroup.AutoSize = true;
      this.labelGroup.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelGroup.Location = new System.Drawing.Point(3, 3);
      this.labelGroup.Name = "labelGroup";
      this.labelGroup.Size = new System.Drawing.Size(57, 17);
      this.labelGroup.TabIndex = 104;
      this.labelGroup.Text = "Groupe";
      this.labelGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // buttonAddress
      // 
      this.buttonAddress.BorderRadius = 5;
      this.buttonAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonAddress.Location = new System.Drawing.Point(462, 91);
      this.buttonAddress.Name = "buttonAddress";
      this.buttonAddress.Size = new System.Drawing.Size(106, 29);
      this.buttonAddress.TabIndex = 108;
      this.buttonAddress.Text = "Adresse";
      this.buttonAddress.UseVisualStyleBackColor = true;
      this.buttonAddress.Click += new System.EventHandler(this.buttonAddress_Click);
      // 
      // comboBoxCA
      // 
      this.comboBoxCA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxCA.FormattingEnabled = true;
      this.comboBoxCA.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
      this.comboBoxCA.Location = new System.Drawing.Point(104, 87);
      this.comboBoxCA.Name = "comboBoxCA";
      this.comboBoxCA.Size = new System.Drawing.Size(118, 24);
      this.comboBoxCA.TabIndex = 6;
      // 
      // comboBoxEffectif
      // 
      this.comboBoxEffectif.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxEffectif.FormattingEnabled = true;
      this.comboBoxEffectif.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
      this.comboBoxEffectif.Location = new System.Drawing.Point(104, 115);
      this.comboBoxEffectif.Name = "comboBoxEffectif";
      this.comboBoxEffectif.Size = new System.Drawing.Size(118, 24);
      this.comboBoxEffectif.TabIndex = 9;
      // 
      // comboBoxGroup
      // 
      this.comboBoxGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxGroup.FormattingEnabled = true;
      this.comboBoxGroup.Location = new System.Drawing.Point(103, 2);
      this.comboBoxGroup.Name = "comboBoxGroup";
      this.comboBoxGroup.Size = new System.Drawing.Size(346, 24);
      this.comboBoxGroup.TabIndex = 1;
      // 
      // dateTimePickerTime
      // 
      this.dateTimePickerTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dateTimePickerTime.Location = new System.Drawing.Point(872, 148);
      this.dateTimePickerTime.Name = "dateTimePickerTime";
      this.dateTimePickerTime.ShowUpDown = true;
      this.dateTimePickerTime.Size = new System.Drawing.Size(74, 22);
      this.dateTimePickerTime.TabIndex = 334;
      // 
      // labelOwner
      // 
      this.labelOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelOwner.Location = new System.Drawing.Point(463, 6);
      this.labelOwner.Name = "fendatraRButtonOwner";
      this.labelOwner.Size = new System.Drawing.Size(105, 29);
      this.labelOwner.TabIndex = 335;
      this.labelOwner.Text = "Responsable";
      // 
      // textBoxOwner
      // 
      this.textBoxOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxOwner.Location = new System.Drawing.Point(574, 4);
      this.textBoxOwner.Name = "textBoxOwner";
      this.textBoxOwner.Size = new System.Drawing.Size(372, 22);
      this.textBoxOwner.TabIndex = 336;
      // 
      // UC_ControlCompany
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.textBoxOwner);
      this.Controls.Add(this.labelOwner);
      this.Controls.Add(this.dateTimePickerTime);
      this.Controls.Add(this.comboBoxGroup);
      this.Controls.Add(this.comboBoxEffectif);
      this.Controls.Add(this.comboBoxCA);
      this.Controls.Add(this.buttonAddress);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.comboBoxCountry);
      this.Controls.Add(this.labelCountry);
      this.Controls.Add(this.comboBoxActivity);
      this.Controls.Add(this.textBoxDocuments);
      this.Controls.Add(this.buttonDocuments);
      this.Controls.Add(this.textBoxVille);
      this.Controls.Add(this.textBoxCP);
      this.Controls.Add(this.textBoxAdresse);
      this.Controls.Add(this.labelCity);
      this.Controls.Add(this.labelCP);
      this.Controls.Add(this.buttonWeb);
      this.Controls.Add(this.comboBoxStatus);
      this.Controls.Add(this.dateTimePickerNext);
      this.Controls.Add(this.dateTimePickerLast);
      this.Controls.Add(this.labelNext);
      this.Controls.Add(this.labelPrevious);
      this.Controls.Add(this.label_ID);
      this.Controls.Add(this.textBoxWeb);
      this.Controls.Add(this.textBoxName);
      this.Controls.Add(this.textBoxID);
      this.Name = "UC_ControlCompany";
      this.Size = new System.Drawing.Size(969, 209);
      this.Load += new System.EventHandler(this.CompanyControl_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
      }

    #endregion

    public System.Windows.Forms.ComboBox comboBoxCountry;
    private System.Windows.Forms.Label labelCountry;
    public System.Windows.Forms.ComboBox comboBoxActivity;
    private System.Windows.Forms.Label labelEffectif;
    public System.Windows.Forms.Label labelCA;
    public System.Windows.Forms.TextBox textBoxDocuments;
    private TelneRo.FendatraRButton buttonDocuments;
    public System.Windows.Forms.Label labelActivity;
    public System.Windows.Forms.TextBox textBoxVille;
    public System.Windows.Forms.TextBox textBoxCP;
    public System.Windows.Forms.TextBox textBoxAdresse;
    private System.Windows.Forms.Label labelCity;
    public System.Windows.Forms.Label labelCP;
    private TelneRo.FendatraRButton buttonWeb;
    public System.Windows.Forms.ComboBox comboBoxStatus;
    public System.Windows.Forms.Label labelStatut;
    private System.Windows.Forms.DateTimePicker dateTimePickerNext;
    private System.Windows.Forms.DateTimePicker dateTimePickerLast;
    private System.Windows.Forms.Label labelNext;
    private System.Windows.Forms.Label labelPrevious;
    public System.Windows.Forms.Label labelCompany;
    private System.Windows.Forms.Label label_ID;
    public System.Windows.Forms.TextBox textBoxWeb;
    public System.Windows.Forms.TextBox textBoxName;
    public System.Windows.Forms.TextBox textBoxID;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    private System.Windows.Forms.Panel panel1;
    private TelneRo.FendatraRButton buttonAddress;
    public System.Windows.Forms.ComboBox comboBoxCA;
    public System.Windows.Forms.ComboBox comboBoxEffectif;
    public System.Windows.Forms.Label labelGroup;
    public System.Windows.Forms.ComboBox comboBoxGroup;
    private System.Windows.Forms.DateTimePicker dateTimePickerTime;
    private System.Windows.Forms.Label labelOwner;
    public System.Windows.Forms.TextBox textBoxOwner;
    }
  }
