namespace IxroZa
{
    partial class F_Batch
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonIn2001 = new System.Windows.Forms.Button();
            this.buttonSimul = new System.Windows.Forms.Button();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.labelClient = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelSousStock = new System.Windows.Forms.Label();
            this.comboBoxSST = new System.Windows.Forms.ComboBox();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.labelProject = new System.Windows.Forms.Label();
            this.comboBoxProject = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.checkBoxClear = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOut2001 = new System.Windows.Forms.Button();
            this.radioButtonNoPrint = new System.Windows.Forms.RadioButton();
            this.radioButtonBill = new System.Windows.Forms.RadioButton();
            this.radioButtonProFormat = new System.Windows.Forms.RadioButton();
            this.radioButtonDelivery = new System.Windows.Forms.RadioButton();
            this.radioButtonReception = new System.Windows.Forms.RadioButton();
            this.comboBoxPlace = new System.Windows.Forms.ComboBox();
            this.labelPlace = new System.Windows.Forms.Label();
            this.buttonValidPlace = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(20, 86);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.Size = new System.Drawing.Size(905, 552);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(947, 284);
            this.buttonRead.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(207, 66);
            this.buttonRead.TabIndex = 1;
            this.buttonRead.Text = "Lecture";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(947, 573);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(207, 66);
            this.buttonQuit.TabIndex = 2;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonIn2001
            // 
            this.buttonIn2001.Location = new System.Drawing.Point(947, 357);
            this.buttonIn2001.Margin = new System.Windows.Forms.Padding(4);
            this.buttonIn2001.Name = "buttonIn2001";
            this.buttonIn2001.Size = new System.Drawing.Size(207, 43);
            this.buttonIn2001.TabIndex = 3;
            this.buttonIn2001.Text = "Entrées";
            this.buttonIn2001.UseVisualStyleBackColor = true;
            this.buttonIn2001.Click += new System.EventHandler(this.buttonInputs_Click);
            // 
            // buttonSimul
            // 
            this.buttonSimul.Location = new System.Drawing.Point(947, 457);
            this.buttonSimul.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSimul.Name = "buttonSimul";
            this.buttonSimul.Size = new System.Drawing.Size(207, 34);
            this.buttonSimul.TabIndex = 6;
            this.buttonSimul.Text = "Simulation";
            this.buttonSimul.UseVisualStyleBackColor = true;
            this.buttonSimul.Click += new System.EventHandler(this.buttonSimul_Click);
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.FormattingEnabled = true;
            this.comboBoxClient.Location = new System.Drawing.Point(172, 6);
            this.comboBoxClient.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(175, 29);
            this.comboBoxClient.TabIndex = 8;
            this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            this.comboBoxClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxClient_KeyPress);
            // 
            // labelClient
            // 
            this.labelClient.Location = new System.Drawing.Point(28, 6);
            this.labelClient.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(66, 23);
            this.labelClient.TabIndex = 9;
            this.labelClient.Text = "Client";
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(25, 42);
            this.labelComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(124, 21);
            this.labelComment.TabIndex = 11;
            this.labelComment.Text = "Commentaire";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(172, 43);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(610, 28);
            this.textBoxComment.TabIndex = 1;
            // 
            // labelSousStock
            // 
            this.labelSousStock.AutoSize = true;
            this.labelSousStock.Location = new System.Drawing.Point(810, 9);
            this.labelSousStock.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSousStock.Name = "labelSousStock";
            this.labelSousStock.Size = new System.Drawing.Size(92, 21);
            this.labelSousStock.TabIndex = 13;
            this.labelSousStock.Text = "SousStock";
            // 
            // comboBoxSST
            // 
            this.comboBoxSST.FormattingEnabled = true;
            this.comboBoxSST.Location = new System.Drawing.Point(930, 6);
            this.comboBoxSST.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSST.Name = "comboBoxSST";
            this.comboBoxSST.Size = new System.Drawing.Size(176, 29);
            this.comboBoxSST.TabIndex = 12;
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(1050, 90);
            this.buttonCheck.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(114, 39);
            this.buttonCheck.TabIndex = 14;
            this.buttonCheck.Text = "Vérification";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Visible = false;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // labelProject
            // 
            this.labelProject.AutoSize = true;
            this.labelProject.Location = new System.Drawing.Point(355, 9);
            this.labelProject.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProject.Name = "labelProject";
            this.labelProject.Size = new System.Drawing.Size(64, 21);
            this.labelProject.TabIndex = 15;
            this.labelProject.Text = "Affaire";
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.FormattingEnabled = true;
            this.comboBoxProject.Location = new System.Drawing.Point(415, 6);
            this.comboBoxProject.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxProject.Name = "comboBoxProject";
            this.comboBoxProject.Size = new System.Drawing.Size(367, 29);
            this.comboBoxProject.TabIndex = 16;
            this.comboBoxProject.SelectedIndexChanged += new System.EventHandler(this.comboBoxProject_SelectedIndexChanged);
            this.comboBoxProject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxProject_KeyPress);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // checkBoxClear
            // 
            this.checkBoxClear.AutoSize = true;
            this.checkBoxClear.Location = new System.Drawing.Point(945, 95);
            this.checkBoxClear.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxClear.Name = "checkBoxClear";
            this.checkBoxClear.Size = new System.Drawing.Size(90, 25);
            this.checkBoxClear.TabIndex = 17;
            this.checkBoxClear.Text = "Effacer";
            this.checkBoxClear.UseVisualStyleBackColor = true;
            this.checkBoxClear.CheckedChanged += new System.EventHandler(this.checkBoxClear_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(947, 499);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(207, 66);
            this.buttonSave.TabIndex = 19;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonOut2001
            // 
            this.buttonOut2001.Location = new System.Drawing.Point(947, 406);
            this.buttonOut2001.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOut2001.Name = "buttonOut2001";
            this.buttonOut2001.Size = new System.Drawing.Size(207, 43);
            this.buttonOut2001.TabIndex = 20;
            this.buttonOut2001.Text = "Sorties";
            this.buttonOut2001.UseVisualStyleBackColor = true;
            this.buttonOut2001.Click += new System.EventHandler(this.buttonOutputs_Click_1);
            // 
            // radioButtonNoPrint
            // 
            this.radioButtonNoPrint.AutoSize = true;
            this.radioButtonNoPrint.Location = new System.Drawing.Point(950, 135);
            this.radioButtonNoPrint.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonNoPrint.Name = "radioButtonNoPrint";
            this.radioButtonNoPrint.Size = new System.Drawing.Size(164, 25);
            this.radioButtonNoPrint.TabIndex = 88;
            this.radioButtonNoPrint.Text = "Pas d'impression";
            this.radioButtonNoPrint.UseVisualStyleBackColor = true;
            this.radioButtonNoPrint.CheckedChanged += new System.EventHandler(this.radioButtonNoPrint_CheckedChanged);
            // 
            // radioButtonBill
            // 
            this.radioButtonBill.AutoSize = true;
            this.radioButtonBill.Location = new System.Drawing.Point(950, 255);
            this.radioButtonBill.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonBill.Name = "radioButtonBill";
            this.radioButtonBill.Size = new System.Drawing.Size(95, 25);
            this.radioButtonBill.TabIndex = 87;
            this.radioButtonBill.Text = "Facture";
            this.radioButtonBill.UseVisualStyleBackColor = true;
            this.radioButtonBill.CheckedChanged += new System.EventHandler(this.radioButtonBill_CheckedChanged);
            // 
            // radioButtonProFormat
            // 
            this.radioButtonProFormat.AutoSize = true;
            this.radioButtonProFormat.Location = new System.Drawing.Point(950, 225);
            this.radioButtonProFormat.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonProFormat.Name = "radioButtonProFormat";
            this.radioButtonProFormat.Size = new System.Drawing.Size(113, 25);
            this.radioButtonProFormat.TabIndex = 86;
            this.radioButtonProFormat.Text = "Pro Forma";
            this.radioButtonProFormat.UseVisualStyleBackColor = true;
            this.radioButtonProFormat.CheckedChanged += new System.EventHandler(this.radioButtonProFormat_CheckedChanged);
            // 
            // radioButtonDelivery
            // 
            this.radioButtonDelivery.AutoSize = true;
            this.radioButtonDelivery.Location = new System.Drawing.Point(950, 163);
            this.radioButtonDelivery.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonDelivery.Name = "radioButtonDelivery";
            this.radioButtonDelivery.Size = new System.Drawing.Size(139, 25);
            this.radioButtonDelivery.TabIndex = 85;
            this.radioButtonDelivery.Text = "Bon de sortie";
            this.radioButtonDelivery.UseVisualStyleBackColor = true;
            this.radioButtonDelivery.CheckedChanged += new System.EventHandler(this.radioButtonDelivery_CheckedChanged);
            // 
            // radioButtonReception
            // 
            this.radioButtonReception.AutoSize = true;
            this.radioButtonReception.Location = new System.Drawing.Point(950, 194);
            this.radioButtonReception.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonReception.Name = "radioButtonReception";
            this.radioButtonReception.Size = new System.Drawing.Size(137, 25);
            this.radioButtonReception.TabIndex = 89;
            this.radioButtonReception.Text = "Bon d'entrée";
            this.radioButtonReception.UseVisualStyleBackColor = true;
            this.radioButtonReception.CheckedChanged += new System.EventHandler(this.radioButtonReception_CheckedChanged);
            // 
            // comboBoxPlace
            // 
            this.comboBoxPlace.FormattingEnabled = true;
            this.comboBoxPlace.Location = new System.Drawing.Point(930, 43);
            this.comboBoxPlace.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPlace.Name = "comboBoxPlace";
            this.comboBoxPlace.Size = new System.Drawing.Size(176, 29);
            this.comboBoxPlace.TabIndex = 90;
            // 
            // labelPlace
            // 
            this.labelPlace.AutoSize = true;
            this.labelPlace.Location = new System.Drawing.Point(810, 46);
            this.labelPlace.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPlace.Name = "labelPlace";
            this.labelPlace.Size = new System.Drawing.Size(126, 21);
            this.labelPlace.TabIndex = 91;
            this.labelPlace.Text = "Emplacement";
            // 
            // buttonValidPlace
            // 
            this.buttonValidPlace.Location = new System.Drawing.Point(1114, 37);
            this.buttonValidPlace.Margin = new System.Windows.Forms.Padding(4);
            this.buttonValidPlace.Name = "buttonValidPlace";
            this.buttonValidPlace.Size = new System.Drawing.Size(50, 39);
            this.buttonValidPlace.TabIndex = 92;
            this.buttonValidPlace.Text = "Ok";
            this.buttonValidPlace.UseVisualStyleBackColor = true;
            this.buttonValidPlace.Visible = false;
            this.buttonValidPlace.Click += new System.EventHandler(this.buttonValidPlace_Click);
            // 
            // F_Batch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1186, 679);
            this.Controls.Add(this.buttonValidPlace);
            this.Controls.Add(this.labelPlace);
            this.Controls.Add(this.comboBoxPlace);
            this.Controls.Add(this.radioButtonReception);
            this.Controls.Add(this.radioButtonNoPrint);
            this.Controls.Add(this.radioButtonBill);
            this.Controls.Add(this.radioButtonProFormat);
            this.Controls.Add(this.radioButtonDelivery);
            this.Controls.Add(this.buttonOut2001);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkBoxClear);
            this.Controls.Add(this.comboBoxProject);
            this.Controls.Add(this.labelProject);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.labelSousStock);
            this.Controls.Add(this.comboBoxSST);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.comboBoxClient);
            this.Controls.Add(this.buttonSimul);
            this.Controls.Add(this.buttonIn2001);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "F_Batch";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Batch";
            this.Load += new System.EventHandler(this.BatchForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonIn2001;
        private System.Windows.Forms.Button buttonSimul;
        private System.Windows.Forms.ComboBox comboBoxClient;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelSousStock;
        private System.Windows.Forms.ComboBox comboBoxSST;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.ComboBox comboBoxProject;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox checkBoxClear;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonOut2001;
        protected System.Windows.Forms.RadioButton radioButtonNoPrint;
        protected System.Windows.Forms.RadioButton radioButtonBill;
        protected System.Windows.Forms.RadioButton radioButtonProFormat;
        protected System.Windows.Forms.RadioButton radioButtonDelivery;
        protected System.Windows.Forms.RadioButton radioButtonReception;
        private System.Windows.Forms.ComboBox comboBoxPlace;
        private System.Windows.Forms.Label labelPlace;
        private System.Windows.Forms.Button buttonValidPlace;
    }
}
