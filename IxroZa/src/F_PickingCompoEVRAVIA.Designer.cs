namespace IxroZa
{
    partial class F_PickingCompoEVRAVIA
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_PickingCompoEVRAVIA));
            this.labelAffaire = new System.Windows.Forms.Label();
            this.labelQte = new System.Windows.Forms.Label();
            this.labelCompo = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.listBoxError = new System.Windows.Forms.ListBox();
            this.buttonLabel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelAffaire
            // 
            this.labelAffaire.AutoSize = true;
            this.labelAffaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAffaire.Location = new System.Drawing.Point(12, 40);
            this.labelAffaire.Name = "labelAffaire";
            this.labelAffaire.Size = new System.Drawing.Size(97, 20);
            this.labelAffaire.TabIndex = 0;
            this.labelAffaire.Text = "N° Affaire : ";
            // 
            // labelQte
            // 
            this.labelQte.AutoSize = true;
            this.labelQte.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQte.Location = new System.Drawing.Point(12, 72);
            this.labelQte.Name = "labelQte";
            this.labelQte.Size = new System.Drawing.Size(82, 20);
            this.labelQte.TabIndex = 1;
            this.labelQte.Text = "Quantité :";
            // 
            // labelCompo
            // 
            this.labelCompo.AutoSize = true;
            this.labelCompo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompo.Location = new System.Drawing.Point(12, 9);
            this.labelCompo.Name = "labelCompo";
            this.labelCompo.Size = new System.Drawing.Size(117, 20);
            this.labelCompo.TabIndex = 2;
            this.labelCompo.Text = "Composition : ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(16, 95);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(1306, 647);
            this.dataGridView1.TabIndex = 3;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.FlatAppearance.BorderSize = 0;
            this.buttonPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPrint.Location = new System.Drawing.Point(1328, 95);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(119, 55);
            this.buttonPrint.TabIndex = 4;
            this.buttonPrint.Text = "Imprimer";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // listBoxError
            // 
            this.listBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxError.FormattingEnabled = true;
            this.listBoxError.ItemHeight = 16;
            this.listBoxError.Location = new System.Drawing.Point(16, 750);
            this.listBoxError.Name = "listBoxError";
            this.listBoxError.Size = new System.Drawing.Size(1306, 68);
            this.listBoxError.TabIndex = 6;
            // 
            // buttonLabel
            // 
            this.buttonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLabel.FlatAppearance.BorderSize = 0;
            this.buttonLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLabel.Location = new System.Drawing.Point(1328, 156);
            this.buttonLabel.Name = "buttonLabel";
            this.buttonLabel.Size = new System.Drawing.Size(119, 55);
            this.buttonLabel.TabIndex = 7;
            this.buttonLabel.Text = "Etiquette";
            this.buttonLabel.UseVisualStyleBackColor = true;
            this.buttonLabel.Click += new System.EventHandler(this.buttonLabel_Click);
            // 
            // F_PickingCompoEVRAVIA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1459, 830);
            this.Controls.Add(this.buttonLabel);
            this.Controls.Add(this.listBoxError);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.labelCompo);
            this.Controls.Add(this.labelQte);
            this.Controls.Add(this.labelAffaire);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "F_PickingCompoEVRAVIA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Picking composition";
            this.Load += new System.EventHandler(this.F_PickingCompoEVRAVIA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelAffaire;
        private System.Windows.Forms.Label labelQte;
        private System.Windows.Forms.Label labelCompo;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.ListBox listBoxError;
        private System.Windows.Forms.Button buttonLabel;
    }
}
