namespace IxroZa
{
    partial class F_Casino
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonAnalyse = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.textBoxRefPrepa = new System.Windows.Forms.TextBox();
            this.labelNoPrepa = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelHelp = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxNumPiece = new System.Windows.Forms.TextBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxSimul = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.buttonTry = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.labelCount = new System.Windows.Forms.Label();
            this.buttonPrepa = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(17, 57);
            this.textBox1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(1375, 356);
            this.textBox1.TabIndex = 0;
            // 
            // buttonAnalyse
            // 
            this.buttonAnalyse.Location = new System.Drawing.Point(1523, 24);
            this.buttonAnalyse.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonAnalyse.Name = "buttonAnalyse";
            this.buttonAnalyse.Size = new System.Drawing.Size(285, 112);
            this.buttonAnalyse.TabIndex = 1;
            this.buttonAnalyse.Text = "Analyser";
            this.buttonAnalyse.UseVisualStyleBackColor = true;
            this.buttonAnalyse.Click += new System.EventHandler(this.buttonAnalyse_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(1523, 959);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(285, 112);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(1523, 705);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(285, 112);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxClient
            // 
            this.textBoxClient.Location = new System.Drawing.Point(156, 474);
            this.textBoxClient.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxClient.Multiline = true;
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(504, 96);
            this.textBoxClient.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 474);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "Client";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(703, 482);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 23);
            this.label2.TabIndex = 7;
            this.label2.Text = "Livraison";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(813, 470);
            this.textBoxAddress.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxAddress.Multiline = true;
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(568, 103);
            this.textBoxAddress.TabIndex = 6;
            // 
            // textBoxRefPrepa
            // 
            this.textBoxRefPrepa.Location = new System.Drawing.Point(157, 585);
            this.textBoxRefPrepa.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxRefPrepa.Name = "textBoxRefPrepa";
            this.textBoxRefPrepa.Size = new System.Drawing.Size(508, 31);
            this.textBoxRefPrepa.TabIndex = 8;
            // 
            // labelNoPrepa
            // 
            this.labelNoPrepa.AutoSize = true;
            this.labelNoPrepa.Location = new System.Drawing.Point(25, 593);
            this.labelNoPrepa.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelNoPrepa.Name = "labelNoPrepa";
            this.labelNoPrepa.Size = new System.Drawing.Size(113, 23);
            this.labelNoPrepa.TabIndex = 9;
            this.labelNoPrepa.Text = "Bon prépa";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(197, 672);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.Size = new System.Drawing.Size(1299, 399);
            this.dataGridView1.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(43, 713);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 11;
            this.label4.Text = "Articles";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 30);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 23);
            this.label5.TabIndex = 12;
            this.label5.Text = "PDF";
            // 
            // labelHelp
            // 
            this.labelHelp.AutoSize = true;
            this.labelHelp.Location = new System.Drawing.Point(432, 26);
            this.labelHelp.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Size = new System.Drawing.Size(115, 23);
            this.labelHelp.TabIndex = 13;
            this.labelHelp.Text = "Explication";
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(1523, 573);
            this.buttonLoad.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(285, 112);
            this.buttonLoad.TabIndex = 14;
            this.buttonLoad.Text = "Charger le scanner";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Visible = false;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(733, 592);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 23);
            this.label6.TabIndex = 15;
            this.label6.Text = "Pièce";
            // 
            // textBoxNumPiece
            // 
            this.textBoxNumPiece.Location = new System.Drawing.Point(813, 585);
            this.textBoxNumPiece.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxNumPiece.Name = "textBoxNumPiece";
            this.textBoxNumPiece.Size = new System.Drawing.Size(383, 31);
            this.textBoxNumPiece.TabIndex = 16;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(1523, 314);
            this.buttonPrint.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(285, 112);
            this.buttonPrint.TabIndex = 17;
            this.buttonPrint.Text = "Imprimer";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(197, 21);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1299, 639);
            this.pictureBox1.TabIndex = 90;
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxSimul
            // 
            this.checkBoxSimul.AutoSize = true;
            this.checkBoxSimul.Location = new System.Drawing.Point(1523, 149);
            this.checkBoxSimul.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.checkBoxSimul.Name = "checkBoxSimul";
            this.checkBoxSimul.Size = new System.Drawing.Size(134, 27);
            this.checkBoxSimul.TabIndex = 92;
            this.checkBoxSimul.Text = "Simulation";
            this.checkBoxSimul.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxDate);
            this.groupBox1.Controls.Add(this.labelDate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelNoPrepa);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.labelHelp);
            this.groupBox1.Controls.Add(this.textBoxNumPiece);
            this.groupBox1.Controls.Add(this.textBoxAddress);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxClient);
            this.groupBox1.Controls.Add(this.textBoxRefPrepa);
            this.groupBox1.Location = new System.Drawing.Point(17, 6);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBox1.Size = new System.Drawing.Size(1423, 636);
            this.groupBox1.TabIndex = 94;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBoxForm";
            // 
            // textBoxDate
            // 
            this.textBoxDate.Location = new System.Drawing.Point(156, 428);
            this.textBoxDate.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.Size = new System.Drawing.Size(265, 31);
            this.textBoxDate.TabIndex = 18;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(20, 428);
            this.labelDate.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(59, 23);
            this.labelDate.TabIndex = 17;
            this.labelDate.Text = "Date";
            // 
            // buttonTry
            // 
            this.buttonTry.Location = new System.Drawing.Point(1523, 192);
            this.buttonTry.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonTry.Name = "buttonTry";
            this.buttonTry.Size = new System.Drawing.Size(285, 112);
            this.buttonTry.TabIndex = 95;
            this.buttonTry.Text = "Essai";
            this.buttonTry.UseVisualStyleBackColor = true;
            this.buttonTry.Click += new System.EventHandler(this.buttonTry_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(1523, 443);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(285, 112);
            this.buttonClear.TabIndex = 96;
            this.buttonClear.Text = "Effacer";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(43, 672);
            this.labelCount.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(21, 23);
            this.labelCount.TabIndex = 97;
            this.labelCount.Text = "0";
            // 
            // buttonPrepa
            // 
            this.buttonPrepa.Location = new System.Drawing.Point(1523, 835);
            this.buttonPrepa.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.buttonPrepa.Name = "buttonPrepa";
            this.buttonPrepa.Size = new System.Drawing.Size(285, 112);
            this.buttonPrepa.TabIndex = 98;
            this.buttonPrepa.Text = "Bon de prépa";
            this.buttonPrepa.UseVisualStyleBackColor = true;
            this.buttonPrepa.Click += new System.EventHandler(this.buttonPrepa_Click);
            // 
            // F_Casino
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1864, 1109);
            this.Controls.Add(this.buttonPrepa);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonTry);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxSimul);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonAnalyse);
            this.MaximumSize = new System.Drawing.Size(1886, 1165);
            this.MinimumSize = new System.Drawing.Size(1886, 1018);
            this.Name = "CasinoForm";
            this.RightToLeftLayout = true;
            this.Text = "Etiquette Palette";
            this.Load += new System.EventHandler(this.SysabexForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button buttonAnalyse;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxClient;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.TextBox textBoxRefPrepa;
        private System.Windows.Forms.Label labelNoPrepa;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxNumPiece;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxSimul;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxDate;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Button buttonTry;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Button buttonPrepa;
    }
}
