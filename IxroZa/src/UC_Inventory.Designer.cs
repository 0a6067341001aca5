namespace IxroZa
{
    partial class UC_Inventory
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(UC_Inventory));
            this.DGV1 = new System.Windows.Forms.DataGridView();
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
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonInject = new System.Windows.Forms.Button();
            this.buttonBarcode = new System.Windows.Forms.Button();
            this.buttonBatch = new System.Windows.Forms.Button();
            this.labelSST = new System.Windows.Forms.Label();
            this.uC_SearchGlobal = new IxroZa.UC_SearchGlobal();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.DGV1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(7, 102);
            this.DGV1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowHeadersWidth = 62;
            this.DGV1.Size = new System.Drawing.Size(1250, 592);
            this.DGV1.TabIndex = 3;
            this.DGV1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.DGV1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // buttonClear
            // 
            this.buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
            this.buttonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClear.Location = new System.Drawing.Point(3, 344);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(153, 39);
            this.buttonClear.TabIndex = 8;
            this.buttonClear.Text = "Supprimer";
            this.buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(3, 5);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(153, 64);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.comboBoxFamille.Location = new System.Drawing.Point(7, 8);
            this.comboBoxFamille.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxFamille.Name = "comboBoxFamille";
            this.comboBoxFamille.Size = new System.Drawing.Size(147, 29);
            this.comboBoxFamille.TabIndex = 9;
            this.comboBoxFamille.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxFamille_KeyPress);
            // 
            // buttonFamilly
            // 
            this.buttonFamilly.Location = new System.Drawing.Point(167, 7);
            this.buttonFamilly.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonFamilly.Name = "buttonFamilly";
            this.buttonFamilly.Size = new System.Drawing.Size(150, 36);
            this.buttonFamilly.TabIndex = 10;
            this.buttonFamilly.Text = "Famille";
            this.buttonFamilly.UseVisualStyleBackColor = true;
            this.buttonFamilly.Click += new System.EventHandler(this.buttonFamily_Click);
            // 
            // buttonReference
            // 
            this.buttonReference.Location = new System.Drawing.Point(500, 7);
            this.buttonReference.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Size = new System.Drawing.Size(150, 36);
            this.buttonReference.TabIndex = 14;
            this.buttonReference.Text = "Référence";
            this.buttonReference.UseVisualStyleBackColor = true;
            this.buttonReference.Click += new System.EventHandler(this.buttonReference_Click);
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(337, 8);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(151, 29);
            this.comboBoxReference.TabIndex = 13;
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress);
            // 
            // buttonEmplacement
            // 
            this.buttonEmplacement.Location = new System.Drawing.Point(817, 6);
            this.buttonEmplacement.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonEmplacement.Name = "buttonEmplacement";
            this.buttonEmplacement.Size = new System.Drawing.Size(150, 36);
            this.buttonEmplacement.TabIndex = 17;
            this.buttonEmplacement.Text = "Emplacement";
            this.buttonEmplacement.UseVisualStyleBackColor = true;
            this.buttonEmplacement.Click += new System.EventHandler(this.buttonEmplacement_Click);
            // 
            // comboBoxEmplacement
            // 
            this.comboBoxEmplacement.FormattingEnabled = true;
            this.comboBoxEmplacement.Location = new System.Drawing.Point(657, 7);
            this.comboBoxEmplacement.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxEmplacement.Name = "comboBoxEmplacement";
            this.comboBoxEmplacement.Size = new System.Drawing.Size(147, 29);
            this.comboBoxEmplacement.TabIndex = 16;
            this.comboBoxEmplacement.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEmplacement_KeyPress);
            // 
            // buttonExport
            // 
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExport.Location = new System.Drawing.Point(3, 300);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(153, 39);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "Export";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonDesignation
            // 
            this.buttonDesignation.Location = new System.Drawing.Point(1137, 7);
            this.buttonDesignation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonDesignation.Name = "buttonDesignation";
            this.buttonDesignation.Size = new System.Drawing.Size(150, 36);
            this.buttonDesignation.TabIndex = 21;
            this.buttonDesignation.Text = "Designation";
            this.buttonDesignation.UseVisualStyleBackColor = true;
            this.buttonDesignation.Click += new System.EventHandler(this.buttonDesignation_Click);
            // 
            // comboBoxDesignation
            // 
            this.comboBoxDesignation.FormattingEnabled = true;
            this.comboBoxDesignation.Location = new System.Drawing.Point(977, 7);
            this.comboBoxDesignation.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxDesignation.Name = "comboBoxDesignation";
            this.comboBoxDesignation.Size = new System.Drawing.Size(147, 29);
            this.comboBoxDesignation.TabIndex = 20;
            this.comboBoxDesignation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxDesignation_KeyPress);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuit.Image")));
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Location = new System.Drawing.Point(3, 514);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(153, 64);
            this.buttonQuit.TabIndex = 22;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonNewInventory
            // 
            this.buttonNewInventory.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewInventory.Image")));
            this.buttonNewInventory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewInventory.Location = new System.Drawing.Point(3, 79);
            this.buttonNewInventory.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonNewInventory.Name = "buttonNewInventory";
            this.buttonNewInventory.Size = new System.Drawing.Size(153, 69);
            this.buttonNewInventory.TabIndex = 23;
            this.buttonNewInventory.Text = "Nouveau";
            this.buttonNewInventory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNewInventory.UseVisualStyleBackColor = true;
            this.buttonNewInventory.Click += new System.EventHandler(this.buttonNewInventory_Click);
            // 
            // buttonRecord
            // 
            this.buttonRecord.Image = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Image")));
            this.buttonRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRecord.Location = new System.Drawing.Point(3, 440);
            this.buttonRecord.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonRecord.Name = "buttonRecord";
            this.buttonRecord.Size = new System.Drawing.Size(153, 64);
            this.buttonRecord.TabIndex = 24;
            this.buttonRecord.Text = "Enregistrer";
            this.buttonRecord.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRecord.UseVisualStyleBackColor = true;
            this.buttonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.Location = new System.Drawing.Point(3, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(92, 40);
            this.buttonHelp.TabIndex = 25;
            this.buttonHelp.Text = "Aide";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonInject);
            this.panelButtons.Controls.Add(this.buttonBarcode);
            this.panelButtons.Controls.Add(this.buttonBatch);
            this.panelButtons.Controls.Add(this.buttonQuit);
            this.panelButtons.Controls.Add(this.buttonNewInventory);
            this.panelButtons.Controls.Add(this.buttonRecord);
            this.panelButtons.Controls.Add(this.buttonRefresh);
            this.panelButtons.Controls.Add(this.buttonClear);
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Location = new System.Drawing.Point(1267, 50);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(170, 593);
            this.panelButtons.TabIndex = 26;
            // 
            // buttonInject
            // 
            this.buttonInject.Image = ((System.Drawing.Image)(resources.GetObject("buttonInject.Image")));
            this.buttonInject.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonInject.Location = new System.Drawing.Point(3, 393);
            this.buttonInject.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonInject.Name = "buttonInject";
            this.buttonInject.Size = new System.Drawing.Size(153, 39);
            this.buttonInject.TabIndex = 28;
            this.buttonInject.Text = "Injection";
            this.buttonInject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonInject.UseVisualStyleBackColor = true;
            this.buttonInject.Click += new System.EventHandler(this.buttonInject_Click);
            // 
            // buttonBarcode
            // 
            this.buttonBarcode.Image = ((System.Drawing.Image)(resources.GetObject("buttonBarcode.Image")));
            this.buttonBarcode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBarcode.Location = new System.Drawing.Point(3, 160);
            this.buttonBarcode.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonBarcode.Name = "buttonBarcode";
            this.buttonBarcode.Size = new System.Drawing.Size(153, 64);
            this.buttonBarcode.TabIndex = 27;
            this.buttonBarcode.Text = "Code-barres";
            this.buttonBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBarcode.UseVisualStyleBackColor = true;
            this.buttonBarcode.Click += new System.EventHandler(this.buttonBarcode_Click);
            // 
            // buttonBatch
            // 
            this.buttonBatch.Image = ((System.Drawing.Image)(resources.GetObject("buttonBatch.Image")));
            this.buttonBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBatch.Location = new System.Drawing.Point(3, 228);
            this.buttonBatch.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonBatch.Name = "buttonBatch";
            this.buttonBatch.Size = new System.Drawing.Size(153, 64);
            this.buttonBatch.TabIndex = 26;
            this.buttonBatch.Text = "Batch";
            this.buttonBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBatch.UseVisualStyleBackColor = true;
            this.buttonBatch.Click += new System.EventHandler(this.buttonBatch_Click);
            // 
            // labelSST
            // 
            this.labelSST.AutoSize = true;
            this.labelSST.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSST.Location = new System.Drawing.Point(1363, 15);
            this.labelSST.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSST.Name = "labelSST";
            this.labelSST.Size = new System.Drawing.Size(38, 23);
            this.labelSST.TabIndex = 27;
            this.labelSST.Text = "SST";
            // 
            // uC_SearchGlobal
            // 
            this.uC_SearchGlobal.AutoSize = true;
            this.uC_SearchGlobal.Location = new System.Drawing.Point(811, 55);
            this.uC_SearchGlobal.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchGlobal.Name = "uC_SearchGlobal";
            this.uC_SearchGlobal.Size = new System.Drawing.Size(156, 69);
            this.uC_SearchGlobal.TabIndex = 28;
            // 
            // UC_Inventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uC_SearchGlobal);
            this.Controls.Add(this.labelSST);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.buttonDesignation);
            this.Controls.Add(this.comboBoxDesignation);
            this.Controls.Add(this.buttonEmplacement);
            this.Controls.Add(this.comboBoxEmplacement);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.buttonFamilly);
            this.Controls.Add(this.comboBoxFamille);
            this.Controls.Add(this.DGV1);
            this.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.Name = "UC_Inventory";
            this.Size = new System.Drawing.Size(1487, 711);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView DGV1;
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
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonBatch;
        private System.Windows.Forms.Button buttonBarcode;
        private System.Windows.Forms.Label labelSST;
        private System.Windows.Forms.Button buttonInject;
        private UC_SearchGlobal uC_SearchGlobal;
    }
}
