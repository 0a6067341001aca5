namespace IxroZa
{
    partial class LotInputForm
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelDLC = new System.Windows.Forms.Label();
            this.dateTimePickerDLC = new System.Windows.Forms.DateTimePicker();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelNbProds = new System.Windows.Forms.Label();
            this.textBoxNbProducts = new System.Windows.Forms.TextBox();
            this.comboBoxSST = new System.Windows.Forms.ComboBox();
            this.labelSST = new System.Windows.Forms.Label();
            this.checkBoxNoLot = new System.Windows.Forms.CheckBox();
            this.labelReference = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(589, 369);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(147, 60);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(16, 172);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(549, 258);
            this.dataGridView1.TabIndex = 1;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(156, 47);
            this.textBoxName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(203, 22);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(13, 50);
            this.labelName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(72, 16);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Nom du lot";
            // 
            // labelDLC
            // 
            this.labelDLC.AutoSize = true;
            this.labelDLC.Location = new System.Drawing.Point(15, 134);
            this.labelDLC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDLC.Name = "labelDLC";
            this.labelDLC.Size = new System.Drawing.Size(34, 16);
            this.labelDLC.TabIndex = 5;
            this.labelDLC.Text = "DLC";
            // 
            // dateTimePickerDLC
            // 
            this.dateTimePickerDLC.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDLC.Location = new System.Drawing.Point(156, 129);
            this.dateTimePickerDLC.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePickerDLC.Name = "dateTimePickerDLC";
            this.dateTimePickerDLC.Size = new System.Drawing.Size(132, 22);
            this.dateTimePickerDLC.TabIndex = 6;
            this.dateTimePickerDLC.ValueChanged += new System.EventHandler(this.dateTimePickerDLC_ValueChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(589, 15);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(147, 60);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Ajouter";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(589, 289);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(147, 60);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCount.Location = new System.Drawing.Point(11, 11);
            this.labelCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(60, 24);
            this.labelCount.TabIndex = 18;
            this.labelCount.Text = "label3";
            // 
            // labelNbProds
            // 
            this.labelNbProds.AutoSize = true;
            this.labelNbProds.Location = new System.Drawing.Point(12, 105);
            this.labelNbProds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNbProds.Name = "labelNbProds";
            this.labelNbProds.Size = new System.Drawing.Size(127, 16);
            this.labelNbProds.TabIndex = 19;
            this.labelNbProds.Text = "Nombre de produits";
            // 
            // textBoxNbProducts
            // 
            this.textBoxNbProducts.Location = new System.Drawing.Point(156, 102);
            this.textBoxNbProducts.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNbProducts.Name = "textBoxNbProducts";
            this.textBoxNbProducts.Size = new System.Drawing.Size(203, 22);
            this.textBoxNbProducts.TabIndex = 20;
            // 
            // comboBoxSST
            // 
            this.comboBoxSST.FormattingEnabled = true;
            this.comboBoxSST.Location = new System.Drawing.Point(156, 74);
            this.comboBoxSST.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSST.Name = "comboBoxSST";
            this.comboBoxSST.Size = new System.Drawing.Size(203, 24);
            this.comboBoxSST.TabIndex = 21;
            this.comboBoxSST.Visible = false;
            // 
            // labelSST
            // 
            this.labelSST.AutoSize = true;
            this.labelSST.Location = new System.Drawing.Point(13, 76);
            this.labelSST.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSST.Name = "labelSST";
            this.labelSST.Size = new System.Drawing.Size(97, 16);
            this.labelSST.TabIndex = 22;
            this.labelSST.Text = "Pour la société";
            this.labelSST.Visible = false;
            // 
            // checkBoxNoLot
            // 
            this.checkBoxNoLot.AutoSize = true;
            this.checkBoxNoLot.Location = new System.Drawing.Point(381, 49);
            this.checkBoxNoLot.Name = "checkBoxNoLot";
            this.checkBoxNoLot.Size = new System.Drawing.Size(87, 20);
            this.checkBoxNoLot.TabIndex = 23;
            this.checkBoxNoLot.Text = "Pas de lot";
            this.checkBoxNoLot.UseVisualStyleBackColor = true;
            this.checkBoxNoLot.CheckedChanged += new System.EventHandler(this.checkBoxNoLot_CheckedChanged);
            // 
            // labelReference
            // 
            this.labelReference.AutoSize = true;
            this.labelReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReference.Location = new System.Drawing.Point(408, 9);
            this.labelReference.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelReference.Name = "labelReference";
            this.labelReference.Size = new System.Drawing.Size(98, 24);
            this.labelReference.TabIndex = 24;
            this.labelReference.Text = "Référence";
            // 
            // LotInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 445);
            this.ControlBox = false;
            this.Controls.Add(this.labelReference);
            this.Controls.Add(this.checkBoxNoLot);
            this.Controls.Add(this.labelSST);
            this.Controls.Add(this.comboBoxSST);
            this.Controls.Add(this.textBoxNbProducts);
            this.Controls.Add(this.labelNbProds);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.dateTimePickerDLC);
            this.Controls.Add(this.labelDLC);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(768, 484);
            this.MinimumSize = new System.Drawing.Size(768, 484);
            this.Name = "LotInputForm";
            this.Text = "LotInputForm";
            this.Load += new System.EventHandler(this.LotInputForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelDLC;
        private System.Windows.Forms.DateTimePicker dateTimePickerDLC;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelNbProds;
        private System.Windows.Forms.TextBox textBoxNbProducts;
        private System.Windows.Forms.ComboBox comboBoxSST;
        private System.Windows.Forms.Label labelSST;
        private System.Windows.Forms.CheckBox checkBoxNoLot;
        private System.Windows.Forms.Label labelReference;
    }
}
