namespace IxroZa
{
    partial class UserControlInventory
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
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.comboBoxFamille = new System.Windows.Forms.ComboBox();
            this.buttonFamilly = new System.Windows.Forms.Button();
            this.buttonReference = new System.Windows.Forms.Button();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.buttonEmplacement = new System.Windows.Forms.Button();
            this.comboBoxEmplacement = new System.Windows.Forms.ComboBox();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonDesignation = new System.Windows.Forms.Button();
            this.comboBoxDesignation = new System.Windows.Forms.ComboBox();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonNewInventory = new System.Windows.Forms.Button();
            this.buttonRecord = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonBatch = new System.Windows.Forms.Button();
            this.buttonBarcode = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(4, 30);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(750, 400);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(3, 260);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(92, 24);
            this.buttonClear.TabIndex = 8;
            this.buttonClear.Text = "Supprimer";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(3, 49);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(92, 40);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonProducts_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // comboBoxFamille
            // 
            this.comboBoxFamille.FormattingEnabled = true;
            this.comboBoxFamille.Location = new System.Drawing.Point(4, 6);
            this.comboBoxFamille.Name = "comboBoxFamille";
            this.comboBoxFamille.Size = new System.Drawing.Size(90, 21);
            this.comboBoxFamille.TabIndex = 9;
            this.comboBoxFamille.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxFamille_KeyPress);
            // 
            // buttonFamilly
            // 
            this.buttonFamilly.Location = new System.Drawing.Point(100, 5);
            this.buttonFamilly.Name = "buttonFamilly";
            this.buttonFamilly.Size = new System.Drawing.Size(77, 22);
            this.buttonFamilly.TabIndex = 10;
            this.buttonFamilly.Text = "Famille";
            this.buttonFamilly.UseVisualStyleBackColor = true;
            this.buttonFamilly.Click += new System.EventHandler(this.buttonFamily_Click);
            // 
            // buttonReference
            // 
            this.buttonReference.Location = new System.Drawing.Point(300, 5);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Size = new System.Drawing.Size(77, 22);
            this.buttonReference.TabIndex = 14;
            this.buttonReference.Text = "Référence";
            this.buttonReference.UseVisualStyleBackColor = true;
            this.buttonReference.Click += new System.EventHandler(this.buttonReference_Click);
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(202, 6);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(92, 21);
            this.comboBoxReference.TabIndex = 13;
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress);
            // 
            // buttonEmplacement
            // 
            this.buttonEmplacement.Location = new System.Drawing.Point(489, 4);
            this.buttonEmplacement.Name = "buttonEmplacement";
            this.buttonEmplacement.Size = new System.Drawing.Size(81, 22);
            this.buttonEmplacement.TabIndex = 17;
            this.buttonEmplacement.Text = "Emplacement";
            this.buttonEmplacement.UseVisualStyleBackColor = true;
            this.buttonEmplacement.Click += new System.EventHandler(this.buttonEmplacement_Click);
            // 
            // comboBoxEmplacement
            // 
            this.comboBoxEmplacement.FormattingEnabled = true;
            this.comboBoxEmplacement.Location = new System.Drawing.Point(393, 5);
            this.comboBoxEmplacement.Name = "comboBoxEmplacement";
            this.comboBoxEmplacement.Size = new System.Drawing.Size(90, 21);
            this.comboBoxEmplacement.TabIndex = 16;
            this.comboBoxEmplacement.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEmplacement_KeyPress);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(3, 232);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(92, 24);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonDesignation
            // 
            this.buttonDesignation.Location = new System.Drawing.Point(681, 5);
            this.buttonDesignation.Name = "buttonDesignation";
            this.buttonDesignation.Size = new System.Drawing.Size(77, 22);
            this.buttonDesignation.TabIndex = 21;
            this.buttonDesignation.Text = "Designation";
            this.buttonDesignation.UseVisualStyleBackColor = true;
            this.buttonDesignation.Click += new System.EventHandler(this.buttonDesignation_Click);
            // 
            // comboBoxDesignation
            // 
            this.comboBoxDesignation.FormattingEnabled = true;
            this.comboBoxDesignation.Location = new System.Drawing.Point(585, 5);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(90, 21);
            this.comboBoxDesignation.TabIndex = 20;
            this.comboBoxDesignation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxDesignation_KeyPress);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(3, 354);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(92, 40);
            this.buttonQuit.TabIndex = 22;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonNewInventory
            // 
            this.buttonNewInventory.Location = new System.Drawing.Point(3, 95);
            this.buttonNewInventory.Name = "buttonNewInventory";
            this.buttonNewInventory.Size = new System.Drawing.Size(92, 43);
            this.buttonNewInventory.TabIndex = 23;
            this.buttonNewInventory.Text = "Nouveau";
            this.buttonNewInventory.UseVisualStyleBackColor = true;
            this.buttonNewInventory.Click += new System.EventHandler(this.buttonNewInventory_Click);
            // 
            // buttonRecord
            // 
            this.buttonRecord.Location = new System.Drawing.Point(3, 310);
            this.buttonRecord.Name = "buttonRecord";
            this.buttonRecord.Size = new System.Drawing.Size(92, 40);
            this.buttonRecord.TabIndex = 24;
            this.buttonRecord.Text = "Enregistrer";
            this.buttonRecord.UseVisualStyleBackColor = true;
            this.buttonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(3, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(92, 40);
            this.buttonHelp.TabIndex = 25;
            this.buttonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.Text = "Aide";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Controls.Add(this.buttonBarcode);
            this.panel1.Controls.Add(this.buttonBatch);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Controls.Add(this.buttonNewInventory);
            this.panel1.Controls.Add(this.buttonRecord);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Location = new System.Drawing.Point(760, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(102, 398);
            this.panel1.TabIndex = 26;
            // 
            // buttonBatch
            // 
            this.buttonBatch.Location = new System.Drawing.Point(3, 187);
            this.buttonBatch.Name = "buttonBatch";
            this.buttonBatch.Size = new System.Drawing.Size(92, 40);
            this.buttonBatch.TabIndex = 26;
            this.buttonBatch.Text = "Batch";
            this.buttonBatch.UseVisualStyleBackColor = true;
            this.buttonBatch.Click += new System.EventHandler(this.buttonBatch_Click);
            // 
            // buttonBarcode
            // 
            this.buttonBarcode.Location = new System.Drawing.Point(3, 144);
            this.buttonBarcode.Name = "buttonBarcode";
            this.buttonBarcode.Size = new System.Drawing.Size(92, 40);
            this.buttonBarcode.TabIndex = 27;
            this.buttonBarcode.Text = "Code-barres";
            this.buttonBarcode.UseVisualStyleBackColor = true;
            this.buttonBarcode.Click += new System.EventHandler(this.buttonBarcode_Click);
            // 
            // UserControlInventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonDesignation);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.buttonEmplacement);
            this.Controls.Add(this.comboBoxEmplacement);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.buttonFamilly);
            this.Controls.Add(this.comboBoxFamille);
            this.Controls.Add(this.dataGridView1);
            this.Name = "UserControlInventory";
            this.Size = new System.Drawing.Size(892, 440);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ComboBox comboBoxFamille;
        private System.Windows.Forms.Button buttonFamilly;
        private System.Windows.Forms.Button buttonReference;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Button buttonEmplacement;
        private System.Windows.Forms.ComboBox comboBoxEmplacement;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonDesignation;
        private System.Windows.Forms.ComboBox comboBoxDesignation;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonNewInventory;
        private System.Windows.Forms.Button buttonRecord;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonBatch;
        private System.Windows.Forms.Button buttonBarcode;
    }
}
