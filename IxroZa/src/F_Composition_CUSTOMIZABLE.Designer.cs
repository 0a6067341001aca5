namespace IxroZa
{
    partial class F_Composition_CUSTOMIZABLE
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
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.numericUpDownQty = new System.Windows.Forms.NumericUpDown();
            this.labelComposition = new System.Windows.Forms.Label();
            this.labelQty = new System.Windows.Forms.Label();
            this.labelCompoName = new System.Windows.Forms.Label();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.buttonAddComponent = new System.Windows.Forms.Button();
            this.labelSST = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQty)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(35, 164);
            this.DGV1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.DGV1.Name = "DGV1";
            this.DGV1.RowHeadersWidth = 62;
            this.DGV1.RowTemplate.Height = 28;
            this.DGV1.Size = new System.Drawing.Size(715, 353);
            this.DGV1.TabIndex = 0;
            this.DGV1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV1_ColumnWidthChanged);
            // 
            // numericUpDownQty
            // 
            this.numericUpDownQty.Location = new System.Drawing.Point(161, 62);
            this.numericUpDownQty.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.numericUpDownQty.Name = "numericUpDownQty";
            this.numericUpDownQty.Size = new System.Drawing.Size(103, 24);
            this.numericUpDownQty.TabIndex = 1;
            this.numericUpDownQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownQty_KeyPress);
            // 
            // labelComposition
            // 
            this.labelComposition.AutoSize = true;
            this.labelComposition.Font = new System.Drawing.Font("Century Gothic", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComposition.Location = new System.Drawing.Point(31, 20);
            this.labelComposition.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelComposition.Name = "labelComposition";
            this.labelComposition.Size = new System.Drawing.Size(148, 23);
            this.labelComposition.TabIndex = 2;
            this.labelComposition.Text = "Composition : ";
            // 
            // labelQty
            // 
            this.labelQty.AutoSize = true;
            this.labelQty.Location = new System.Drawing.Point(33, 64);
            this.labelQty.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new System.Drawing.Size(117, 19);
            this.labelQty.TabIndex = 3;
            this.labelQty.Text = "Quantité cible :";
            // 
            // labelCompoName
            // 
            this.labelCompoName.AutoSize = true;
            this.labelCompoName.Font = new System.Drawing.Font("Century Gothic", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCompoName.Location = new System.Drawing.Point(187, 20);
            this.labelCompoName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCompoName.Name = "labelCompoName";
            this.labelCompoName.Size = new System.Drawing.Size(197, 23);
            this.labelCompoName.TabIndex = 4;
            this.labelCompoName.Text = "labelCompoName";
            // 
            // buttonExecute
            // 
            this.buttonExecute.Location = new System.Drawing.Point(783, 472);
            this.buttonExecute.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(138, 46);
            this.buttonExecute.TabIndex = 5;
            this.buttonExecute.Text = "Executer";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(783, 406);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(138, 46);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(603, 44);
            this.labelComment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(104, 19);
            this.labelComment.TabIndex = 7;
            this.labelComment.Text = "Commentaire";
            this.labelComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(606, 64);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(317, 48);
            this.textBoxComment.TabIndex = 8;
            // 
            // buttonAddComponent
            // 
            this.buttonAddComponent.Location = new System.Drawing.Point(783, 164);
            this.buttonAddComponent.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.buttonAddComponent.Name = "buttonAddComponent";
            this.buttonAddComponent.Size = new System.Drawing.Size(138, 46);
            this.buttonAddComponent.TabIndex = 9;
            this.buttonAddComponent.Text = "Ajout Composant";
            this.buttonAddComponent.UseVisualStyleBackColor = true;
            this.buttonAddComponent.Click += new System.EventHandler(this.buttonAddComponent_Click);
            // 
            // labelSST
            // 
            this.labelSST.AutoSize = true;
            this.labelSST.Font = new System.Drawing.Font("Century Gothic", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSST.Location = new System.Drawing.Point(31, 118);
            this.labelSST.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSST.Name = "labelSST";
            this.labelSST.Size = new System.Drawing.Size(89, 23);
            this.labelSST.TabIndex = 10;
            this.labelSST.Text = "labelSST";
            this.labelSST.Visible = false;
            // 
            // F_Composition_CUSTOMIZABLE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 585);
            this.Controls.Add(this.labelSST);
            this.Controls.Add(this.buttonAddComponent);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonExecute);
            this.Controls.Add(this.labelCompoName);
            this.Controls.Add(this.labelQty);
            this.Controls.Add(this.labelComposition);
            this.Controls.Add(this.numericUpDownQty);
            this.Controls.Add(this.DGV1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "F_Composition_CUSTOMIZABLE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "F_Composition_MIRAVEL";
            this.Load += new System.EventHandler(this.F_Composition_MIRAVEL_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView DGV1;
        private System.Windows.Forms.NumericUpDown numericUpDownQty;
        private System.Windows.Forms.Label labelComposition;
        private System.Windows.Forms.Label labelQty;
        private System.Windows.Forms.Label labelCompoName;
        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Button buttonAddComponent;
        private System.Windows.Forms.Label labelSST;
    }
}
