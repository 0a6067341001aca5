namespace IxroZa
{
    partial class F_SelectPlaceNestedLocations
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
            this.DGVAvailable = new System.Windows.Forms.DataGridView();
            this.DGVSelection = new System.Windows.Forms.DataGridView();
            this.labelAvailable = new System.Windows.Forms.Label();
            this.labelSelection = new System.Windows.Forms.Label();
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.buttonSelect = new TelneRo.FendatraRButton();
            this.labelQtyAsked = new System.Windows.Forms.Label();
            this.labelSelectedRemove = new System.Windows.Forms.Label();
            this.labelSelectedAdd = new System.Windows.Forms.Label();
            this.labelAvailableQty = new System.Windows.Forms.Label();
            this.labelSelectedAddQty = new System.Windows.Forms.Label();
            this.labelSelectedRemoveQty = new System.Windows.Forms.Label();
            this.labelSelectedQty = new System.Windows.Forms.Label();
            this.labelQtyAskedQty = new System.Windows.Forms.Label();
            this.labelQty = new System.Windows.Forms.Label();
            this.textBoxRemoveQty = new System.Windows.Forms.TextBox();
            this.buttonRemove = new TelneRo.FendatraRButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonAutoSelect = new TelneRo.FendatraRButton();
            this.treeViewAvailable = new System.Windows.Forms.TreeView();
            this.treeViewSelection = new System.Windows.Forms.TreeView();
            this.labelSynthesisAvailable = new System.Windows.Forms.Label();
            this.labelSynthesisSelection = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGVAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGVSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // DGVAvailable
            // 
            this.DGVAvailable.AllowUserToAddRows = false;
            this.DGVAvailable.AllowUserToDeleteRows = false;
            this.DGVAvailable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVAvailable.Location = new System.Drawing.Point(54, 122);
            this.DGVAvailable.Name = "DGVAvailable";
            this.DGVAvailable.ReadOnly = true;
            this.DGVAvailable.RowTemplate.Height = 24;
            this.DGVAvailable.Size = new System.Drawing.Size(713, 318);
            this.DGVAvailable.TabIndex = 0;
            this.DGVAvailable.SelectionChanged += new System.EventHandler(this.DGVAvailable_SelectionChanged);
            // 
            // DGVSelection
            // 
            this.DGVSelection.AllowUserToAddRows = false;
            this.DGVSelection.AllowUserToDeleteRows = false;
            this.DGVSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVSelection.Location = new System.Drawing.Point(54, 480);
            this.DGVSelection.Name = "DGVSelection";
            this.DGVSelection.ReadOnly = true;
            this.DGVSelection.Size = new System.Drawing.Size(713, 318);
            this.DGVSelection.TabIndex = 1;
            this.DGVSelection.SelectionChanged += new System.EventHandler(this.DGVSelection_SelectionChanged);
            // 
            // labelAvailable
            // 
            this.labelAvailable.AutoSize = true;
            this.labelAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAvailable.Location = new System.Drawing.Point(54, 99);
            this.labelAvailable.Name = "labelAvailable";
            this.labelAvailable.Size = new System.Drawing.Size(88, 20);
            this.labelAvailable.TabIndex = 2;
            this.labelAvailable.Text = "Disponible";
            // 
            // labelSelection
            // 
            this.labelSelection.AutoSize = true;
            this.labelSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelection.Location = new System.Drawing.Point(54, 457);
            this.labelSelection.Name = "labelSelection";
            this.labelSelection.Size = new System.Drawing.Size(78, 20);
            this.labelSelection.TabIndex = 3;
            this.labelSelection.Text = "Selection";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderRadius = 7;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(1114, 623);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(200, 75);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BorderRadius = 7;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(1114, 723);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(200, 75);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.BorderRadius = 7;
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelect.Location = new System.Drawing.Point(927, 395);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(122, 41);
            this.buttonSelect.TabIndex = 6;
            this.buttonSelect.Text = "Ajouter";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // labelQtyAsked
            // 
            this.labelQtyAsked.AutoSize = true;
            this.labelQtyAsked.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQtyAsked.Location = new System.Drawing.Point(907, 28);
            this.labelQtyAsked.Name = "labelQtyAsked";
            this.labelQtyAsked.Size = new System.Drawing.Size(164, 20);
            this.labelQtyAsked.TabIndex = 7;
            this.labelQtyAsked.Text = "Quantité demandée :";
            // 
            // labelSelectedRemove
            // 
            this.labelSelectedRemove.AutoSize = true;
            this.labelSelectedRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedRemove.Location = new System.Drawing.Point(576, 457);
            this.labelSelectedRemove.Name = "labelSelectedRemove";
            this.labelSelectedRemove.Size = new System.Drawing.Size(106, 20);
            this.labelSelectedRemove.TabIndex = 8;
            this.labelSelectedRemove.Text = "Sélectionné :";
            // 
            // labelSelectedAdd
            // 
            this.labelSelectedAdd.AutoSize = true;
            this.labelSelectedAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedAdd.Location = new System.Drawing.Point(576, 99);
            this.labelSelectedAdd.Name = "labelSelectedAdd";
            this.labelSelectedAdd.Size = new System.Drawing.Size(106, 20);
            this.labelSelectedAdd.TabIndex = 9;
            this.labelSelectedAdd.Text = "Sélectionné :";
            // 
            // labelAvailableQty
            // 
            this.labelAvailableQty.AutoSize = true;
            this.labelAvailableQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAvailableQty.Location = new System.Drawing.Point(148, 99);
            this.labelAvailableQty.Name = "labelAvailableQty";
            this.labelAvailableQty.Size = new System.Drawing.Size(18, 20);
            this.labelAvailableQty.TabIndex = 10;
            this.labelAvailableQty.Text = "0";
            // 
            // labelSelectedAddQty
            // 
            this.labelSelectedAddQty.AutoSize = true;
            this.labelSelectedAddQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedAddQty.Location = new System.Drawing.Point(688, 99);
            this.labelSelectedAddQty.Name = "labelSelectedAddQty";
            this.labelSelectedAddQty.Size = new System.Drawing.Size(18, 20);
            this.labelSelectedAddQty.TabIndex = 11;
            this.labelSelectedAddQty.Text = "0";
            // 
            // labelSelectedRemoveQty
            // 
            this.labelSelectedRemoveQty.AutoSize = true;
            this.labelSelectedRemoveQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedRemoveQty.Location = new System.Drawing.Point(688, 457);
            this.labelSelectedRemoveQty.Name = "labelSelectedRemoveQty";
            this.labelSelectedRemoveQty.Size = new System.Drawing.Size(18, 20);
            this.labelSelectedRemoveQty.TabIndex = 12;
            this.labelSelectedRemoveQty.Text = "0";
            // 
            // labelSelectedQty
            // 
            this.labelSelectedQty.AutoSize = true;
            this.labelSelectedQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedQty.Location = new System.Drawing.Point(148, 457);
            this.labelSelectedQty.Name = "labelSelectedQty";
            this.labelSelectedQty.Size = new System.Drawing.Size(18, 20);
            this.labelSelectedQty.TabIndex = 13;
            this.labelSelectedQty.Text = "0";
            // 
            // labelQtyAskedQty
            // 
            this.labelQtyAskedQty.AutoSize = true;
            this.labelQtyAskedQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQtyAskedQty.Location = new System.Drawing.Point(1077, 28);
            this.labelQtyAskedQty.Name = "labelQtyAskedQty";
            this.labelQtyAskedQty.Size = new System.Drawing.Size(18, 20);
            this.labelQtyAskedQty.TabIndex = 14;
            this.labelQtyAskedQty.Text = "0";
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQty.Location = new System.Drawing.Point(790, 376);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(82, 20);
            this.labelQty.TabIndex = 15;
            this.labelQty.Text = "Quantité :";
            // 
            // textBoxRemoveQty
            // 
            this.textBoxRemoveQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRemoveQty.Location = new System.Drawing.Point(790, 399);
            this.textBoxRemoveQty.Name = "textBoxRemoveQty";
            this.textBoxRemoveQty.Size = new System.Drawing.Size(122, 34);
            this.textBoxRemoveQty.TabIndex = 16;
            // 
            // buttonRemove
            // 
            this.buttonRemove.BorderRadius = 7;
            this.buttonRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemove.Location = new System.Drawing.Point(790, 480);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(122, 41);
            this.buttonRemove.TabIndex = 17;
            this.buttonRemove.Text = "Retirer";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(54, 19);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(63, 29);
            this.labelTitle.TabIndex = 18;
            this.labelTitle.Text = "Titre";
            // 
            // buttonAutoSelect
            // 
            this.buttonAutoSelect.BorderRadius = 7;
            this.buttonAutoSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAutoSelect.Location = new System.Drawing.Point(1100, 348);
            this.buttonAutoSelect.Name = "buttonAutoSelect";
            this.buttonAutoSelect.Size = new System.Drawing.Size(128, 92);
            this.buttonAutoSelect.TabIndex = 19;
            this.buttonAutoSelect.Text = "Sélection automatique";
            this.buttonAutoSelect.UseVisualStyleBackColor = true;
            this.buttonAutoSelect.Click += new System.EventHandler(this.buttonAutoSelect_Click);
            // 
            // treeViewAvailable
            // 
            this.treeViewAvailable.CheckBoxes = true;
            this.treeViewAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewAvailable.Location = new System.Drawing.Point(790, 156);
            this.treeViewAvailable.Name = "treeViewAvailable";
            this.treeViewAvailable.Size = new System.Drawing.Size(290, 205);
            this.treeViewAvailable.TabIndex = 26;
            this.treeViewAvailable.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewAvailable_AfterCheck);
            // 
            // treeViewSelection
            // 
            this.treeViewSelection.CheckBoxes = true;
            this.treeViewSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewSelection.Location = new System.Drawing.Point(790, 588);
            this.treeViewSelection.Name = "treeViewSelection";
            this.treeViewSelection.Size = new System.Drawing.Size(290, 210);
            this.treeViewSelection.TabIndex = 27;
            this.treeViewSelection.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSelection_AfterCheck);
            // 
            // labelSynthesisAvailable
            // 
            this.labelSynthesisAvailable.AutoSize = true;
            this.labelSynthesisAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSynthesisAvailable.Location = new System.Drawing.Point(790, 122);
            this.labelSynthesisAvailable.Name = "labelSynthesisAvailable";
            this.labelSynthesisAvailable.Size = new System.Drawing.Size(88, 20);
            this.labelSynthesisAvailable.TabIndex = 28;
            this.labelSynthesisAvailable.Text = "Synthèse :";
            // 
            // labelSynthesisSelection
            // 
            this.labelSynthesisSelection.AutoSize = true;
            this.labelSynthesisSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSynthesisSelection.Location = new System.Drawing.Point(790, 553);
            this.labelSynthesisSelection.Name = "labelSynthesisSelection";
            this.labelSynthesisSelection.Size = new System.Drawing.Size(88, 20);
            this.labelSynthesisSelection.TabIndex = 29;
            this.labelSynthesisSelection.Text = "Synthèse :";
            // 
            // F_SelectPlaceNestedLocations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1347, 844);
            this.Controls.Add(this.labelSynthesisSelection);
            this.Controls.Add(this.labelSynthesisAvailable);
            this.Controls.Add(this.treeViewSelection);
            this.Controls.Add(this.treeViewAvailable);
            this.Controls.Add(this.buttonAutoSelect);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.textBoxRemoveQty);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.labelQtyAskedQty);
            this.Controls.Add(this.labelSelectedQty);
            this.Controls.Add(this.labelSelectedRemoveQty);
            this.Controls.Add(this.labelSelectedAddQty);
            this.Controls.Add(this.labelAvailableQty);
            this.Controls.Add(this.labelSelectedAdd);
            this.Controls.Add(this.labelSelectedRemove);
            this.Controls.Add(this.labelQtyAsked);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelSelection);
            this.Controls.Add(this.labelAvailable);
            this.Controls.Add(this.DGVSelection);
            this.Controls.Add(this.DGVAvailable);
            this.Name = "F_SelectPlaceNestedLocations";
            this.Text = "F_SelectPlaceNestedLocations";
            this.Load += new System.EventHandler(this.F_SelectPlaceNestedLocations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGVAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGVSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView DGVAvailable;
        private System.Windows.Forms.DataGridView DGVSelection;
        private System.Windows.Forms.Label labelAvailable;
        private System.Windows.Forms.Label labelSelection;
        private TelneRo.FendatraRButton buttonCancel;
        private TelneRo.FendatraRButton buttonSave;
        private TelneRo.FendatraRButton buttonSelect;
        private System.Windows.Forms.Label labelQtyAsked;
        private System.Windows.Forms.Label labelSelectedRemove;
        private System.Windows.Forms.Label labelSelectedAdd;
        private System.Windows.Forms.Label labelAvailableQty;
        private System.Windows.Forms.Label labelSelectedAddQty;
        private System.Windows.Forms.Label labelSelectedRemoveQty;
        private System.Windows.Forms.Label labelSelectedQty;
        private System.Windows.Forms.Label labelQtyAskedQty;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.TextBox textBoxRemoveQty;
        private TelneRo.FendatraRButton buttonRemove;
        private System.Windows.Forms.Label labelTitle;
        private TelneRo.FendatraRButton buttonAutoSelect;
        private System.Windows.Forms.TreeView treeViewAvailable;
        private System.Windows.Forms.TreeView treeViewSelection;
        private System.Windows.Forms.Label labelSynthesisAvailable;
        private System.Windows.Forms.Label labelSynthesisSelection;
    }
}
