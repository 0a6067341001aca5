namespace IxroZa
{
    partial class MovingBoxForm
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
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.labelDestination = new System.Windows.Forms.Label();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.labelQty = new System.Windows.Forms.Label();
            this.comboBoxFree = new System.Windows.Forms.ComboBox();
            this.labelComboRef = new System.Windows.Forms.Label();
            this.labelComboFree = new System.Windows.Forms.Label();
            this.comboBoxRangee = new System.Windows.Forms.ComboBox();
            this.comboBoxPlace = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(308, 70);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(132, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(308, 129);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(132, 50);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Origine";
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new System.Drawing.Point(128, 48);
            this.textBoxQty.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(138, 22);
            this.textBoxQty.TabIndex = 2;
            this.textBoxQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.Location = new System.Drawing.Point(13, 86);
            this.labelDestination.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(75, 16);
            this.labelDestination.TabIndex = 4;
            this.labelDestination.Text = "Destination";
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(128, 83);
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.Size = new System.Drawing.Size(138, 22);
            this.textBoxDestination.TabIndex = 3;
            // 
            // textBoxSource
            // 
            this.textBoxSource.Location = new System.Drawing.Point(128, 16);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(138, 22);
            this.textBoxSource.TabIndex = 1;
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Location = new System.Drawing.Point(13, 51);
            this.labelQty.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(57, 16);
            this.labelQty.TabIndex = 7;
            this.labelQty.Text = "Quantité";
            // 
            // comboBoxFree
            // 
            this.comboBoxFree.FormattingEnabled = true;
            this.comboBoxFree.Location = new System.Drawing.Point(196, 150);
            this.comboBoxFree.Name = "comboBoxFree";
            this.comboBoxFree.Size = new System.Drawing.Size(94, 24);
            this.comboBoxFree.TabIndex = 6;
            this.comboBoxFree.Visible = false;
            this.comboBoxFree.SelectedIndexChanged += new System.EventHandler(this.comboBoxFree_SelectedIndexChanged);
            this.comboBoxFree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxFree_KeyPress);
            // 
            // labelComboRef
            // 
            this.labelComboRef.AutoSize = true;
            this.labelComboRef.Location = new System.Drawing.Point(13, 119);
            this.labelComboRef.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelComboRef.Name = "labelComboRef";
            this.labelComboRef.Size = new System.Drawing.Size(75, 16);
            this.labelComboRef.TabIndex = 10;
            this.labelComboRef.Text = "Destination";
            // 
            // labelComboFree
            // 
            this.labelComboFree.AutoSize = true;
            this.labelComboFree.Location = new System.Drawing.Point(15, 153);
            this.labelComboFree.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelComboFree.Name = "labelComboFree";
            this.labelComboFree.Size = new System.Drawing.Size(38, 16);
            this.labelComboFree.TabIndex = 11;
            this.labelComboFree.Text = "Libre";
            this.labelComboFree.Visible = false;
            // 
            // comboBoxRangee
            // 
            this.comboBoxRangee.FormattingEnabled = true;
            this.comboBoxRangee.Location = new System.Drawing.Point(126, 150);
            this.comboBoxRangee.Name = "comboBoxRangee";
            this.comboBoxRangee.Size = new System.Drawing.Size(64, 24);
            this.comboBoxRangee.TabIndex = 5;
            this.comboBoxRangee.Visible = false;
            this.comboBoxRangee.SelectedIndexChanged += new System.EventHandler(this.comboBoxRangee_SelectedIndexChanged);
            // 
            // comboBoxPlace
            // 
            this.comboBoxPlace.FormattingEnabled = true;
            this.comboBoxPlace.Location = new System.Drawing.Point(128, 119);
            this.comboBoxPlace.Name = "comboBoxPlace";
            this.comboBoxPlace.Size = new System.Drawing.Size(138, 24);
            this.comboBoxPlace.TabIndex = 12;
            // 
            // MovingBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 192);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxPlace);
            this.Controls.Add(this.comboBoxRangee);
            this.Controls.Add(this.labelComboFree);
            this.Controls.Add(this.labelComboRef);
            this.Controls.Add(this.comboBoxFree);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.textBoxSource);
            this.Controls.Add(this.textBoxDestination);
            this.Controls.Add(this.labelDestination);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MovingBoxForm";
            this.Text = "Déplacement";
            this.Load += new System.EventHandler(this.MovingBoxForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.TextBox textBoxDestination;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.ComboBox comboBoxFree;
        private System.Windows.Forms.Label labelComboRef;
        private System.Windows.Forms.Label labelComboFree;
        private System.Windows.Forms.ComboBox comboBoxRangee;
        private System.Windows.Forms.ComboBox comboBoxPlace;
    }
}
