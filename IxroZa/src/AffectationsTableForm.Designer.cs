namespace IxroZa
{
    partial class AffectationsTableForm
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
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.buttonAffectations = new System.Windows.Forms.Button();
            this.buttonAffectation2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.labelCombo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxFamilly = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonGoto = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "openFileDialog1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 94);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(601, 527);
            this.dataGridView1.TabIndex = 0;
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(5, 468);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(153, 57);
            this.buttonQuit.TabIndex = 2;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(5, 312);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(153, 49);
            this.buttonExport.TabIndex = 4;
            this.buttonExport.Text = "Exporter";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(5, 208);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(153, 49);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(5, 156);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(153, 49);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonModif_Click);
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(5, 260);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(153, 49);
            this.buttonCheck.TabIndex = 7;
            this.buttonCheck.Text = "Vérifier";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // buttonAffectations
            // 
            this.buttonAffectations.Location = new System.Drawing.Point(5, 364);
            this.buttonAffectations.Name = "buttonAffectations";
            this.buttonAffectations.Size = new System.Drawing.Size(153, 49);
            this.buttonAffectations.TabIndex = 9;
            this.buttonAffectations.Text = "Affectations";
            this.buttonAffectations.UseVisualStyleBackColor = true;
            this.buttonAffectations.Click += new System.EventHandler(this.buttonAffectations_Click);
            // 
            // buttonAffectation2
            // 
            this.buttonAffectation2.Location = new System.Drawing.Point(5, 416);
            this.buttonAffectation2.Name = "buttonAffectation2";
            this.buttonAffectation2.Size = new System.Drawing.Size(153, 49);
            this.buttonAffectation2.TabIndex = 10;
            this.buttonAffectation2.Text = "Affectations en clair";
            this.buttonAffectation2.UseVisualStyleBackColor = true;
            this.buttonAffectation2.Click += new System.EventHandler(this.buttonAffectation2_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.buttonAffectation2);
            this.panel1.Controls.Add(this.buttonAffectations);
            this.panel1.Controls.Add(this.buttonCheck);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Location = new System.Drawing.Point(619, 94);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(158, 529);
            this.panel1.TabIndex = 3;
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(135, 52);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(296, 28);
            this.comboBoxReference.TabIndex = 5;
            this.comboBoxReference.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            // 
            // labelCombo
            // 
            this.labelCombo.AutoSize = true;
            this.labelCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCombo.Location = new System.Drawing.Point(12, 56);
            this.labelCombo.Name = "labelCombo";
            this.labelCombo.Size = new System.Drawing.Size(84, 20);
            this.labelCombo.TabIndex = 6;
            this.labelCombo.Text = "Référence";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "Famille";
            // 
            // comboBoxFamilly
            // 
            this.comboBoxFamilly.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxFamilly.FormattingEnabled = true;
            this.comboBoxFamilly.Location = new System.Drawing.Point(135, 13);
            this.comboBoxFamilly.Name = "comboBoxFamilly";
            this.comboBoxFamilly.Size = new System.Drawing.Size(296, 28);
            this.comboBoxFamilly.TabIndex = 8;
            this.comboBoxFamilly.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamilly_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(450, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "rien = toutes les références";
            // 
            // buttonGoto
            // 
            this.buttonGoto.Location = new System.Drawing.Point(619, 3);
            this.buttonGoto.Name = "buttonGoto";
            this.buttonGoto.Size = new System.Drawing.Size(153, 49);
            this.buttonGoto.TabIndex = 10;
            this.buttonGoto.Text = "Table des lots";
            this.buttonGoto.UseVisualStyleBackColor = true;
            this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
            // 
            // AffectationsTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ClientSize = new System.Drawing.Size(790, 635);
            this.ControlBox = false;
            this.Controls.Add(this.buttonGoto);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxFamilly);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelCombo);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "AffectationsTableForm";
            this.Text = "Table des affectations";
            this.Load += new System.EventHandler(this.PropertyTableForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button buttonAffectations;
        private System.Windows.Forms.Button buttonAffectation2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Label labelCombo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxFamilly;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonGoto;
    }
}
