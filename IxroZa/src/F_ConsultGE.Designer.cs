namespace IxroZa
{
    partial class F_ConsultGE
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DGV_Items = new TelneRo.FendatraDGV();
            this.DGV_Supplier = new TelneRo.FendatraDGV();
            this.DGV_Consult = new TelneRo.FendatraDGV();
            this.buttonSendToConsult = new System.Windows.Forms.Button();
            this.buttonJoinFile = new System.Windows.Forms.Button();
            this.buttonDeleteConsult = new System.Windows.Forms.Button();
            this.buttonSelectItems = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.groupBoxSearch = new System.Windows.Forms.GroupBox();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.buttonCancelSearch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Items)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Supplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Consult)).BeginInit();
            this.groupBoxSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // DGV_Items
            // 
            this.DGV_Items.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_Items.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_Items.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Items.Location = new System.Drawing.Point(10, 9);
            this.DGV_Items.Margin = new System.Windows.Forms.Padding(2);
            this.DGV_Items.MultiSelect = false;
            this.DGV_Items.Name = "DGV_Items";
            this.DGV_Items.RowTemplate.Height = 24;
            this.DGV_Items.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_Items.Size = new System.Drawing.Size(384, 341);
            this.DGV_Items.TabIndex = 0;
            // 
            // DGV_Supplier
            // 
            this.DGV_Supplier.AllowUserToAddRows = false;
            this.DGV_Supplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_Supplier.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV_Supplier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Supplier.Location = new System.Drawing.Point(10, 354);
            this.DGV_Supplier.Margin = new System.Windows.Forms.Padding(2);
            this.DGV_Supplier.Name = "DGV_Supplier";
            this.DGV_Supplier.RowTemplate.Height = 24;
            this.DGV_Supplier.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_Supplier.Size = new System.Drawing.Size(384, 225);
            this.DGV_Supplier.TabIndex = 1;
            // 
            // DGV_Consult
            // 
            this.DGV_Consult.AllowUserToAddRows = false;
            this.DGV_Consult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_Consult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGV_Consult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV_Consult.Location = new System.Drawing.Point(455, 76);
            this.DGV_Consult.Margin = new System.Windows.Forms.Padding(2);
            this.DGV_Consult.Name = "DGV_Consult";
            this.DGV_Consult.RowTemplate.Height = 24;
            this.DGV_Consult.Size = new System.Drawing.Size(668, 503);
            this.DGV_Consult.TabIndex = 3;
            this.DGV_Consult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_Consult_CellDoubleClick);
            // 
            // buttonSendToConsult
            // 
            this.buttonSendToConsult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSendToConsult.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSendToConsult.Location = new System.Drawing.Point(398, 537);
            this.buttonSendToConsult.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSendToConsult.Name = "buttonSendToConsult";
            this.buttonSendToConsult.Size = new System.Drawing.Size(53, 42);
            this.buttonSendToConsult.TabIndex = 4;
            this.buttonSendToConsult.Text = "➜";
            this.buttonSendToConsult.UseVisualStyleBackColor = true;
            this.buttonSendToConsult.Click += new System.EventHandler(this.buttonSendToConsult_Click);
            // 
            // buttonJoinFile
            // 
            this.buttonJoinFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonJoinFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F);
            this.buttonJoinFile.Location = new System.Drawing.Point(1128, 76);
            this.buttonJoinFile.Margin = new System.Windows.Forms.Padding(2);
            this.buttonJoinFile.Name = "buttonJoinFile";
            this.buttonJoinFile.Size = new System.Drawing.Size(54, 42);
            this.buttonJoinFile.TabIndex = 5;
            this.buttonJoinFile.Text = "🔗";
            this.buttonJoinFile.UseVisualStyleBackColor = true;
            this.buttonJoinFile.Click += new System.EventHandler(this.buttonJoinFile_Click);
            // 
            // buttonDeleteConsult
            // 
            this.buttonDeleteConsult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeleteConsult.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F);
            this.buttonDeleteConsult.ForeColor = System.Drawing.Color.Red;
            this.buttonDeleteConsult.Location = new System.Drawing.Point(1128, 168);
            this.buttonDeleteConsult.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDeleteConsult.Name = "buttonDeleteConsult";
            this.buttonDeleteConsult.Size = new System.Drawing.Size(54, 42);
            this.buttonDeleteConsult.TabIndex = 6;
            this.buttonDeleteConsult.Text = "❌";
            this.buttonDeleteConsult.UseVisualStyleBackColor = true;
            this.buttonDeleteConsult.Click += new System.EventHandler(this.buttonDeleteConsult_Click);
            // 
            // buttonSelectItems
            // 
            this.buttonSelectItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectItems.ForeColor = System.Drawing.Color.Green;
            this.buttonSelectItems.Location = new System.Drawing.Point(1128, 122);
            this.buttonSelectItems.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSelectItems.Name = "buttonSelectItems";
            this.buttonSelectItems.Size = new System.Drawing.Size(55, 42);
            this.buttonSelectItems.TabIndex = 8;
            this.buttonSelectItems.Text = "✔";
            this.buttonSelectItems.UseVisualStyleBackColor = true;
            this.buttonSelectItems.Click += new System.EventHandler(this.buttonSelectItems_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.buttonExport.ForeColor = System.Drawing.Color.Black;
            this.buttonExport.Location = new System.Drawing.Point(1127, 537);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(2);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(55, 42);
            this.buttonExport.TabIndex = 9;
            this.buttonExport.Text = "CSV";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // groupBoxSearch
            // 
            this.groupBoxSearch.Controls.Add(this.textBoxSearch);
            this.groupBoxSearch.Controls.Add(this.buttonCancelSearch);
            this.groupBoxSearch.Location = new System.Drawing.Point(455, 9);
            this.groupBoxSearch.Name = "groupBoxSearch";
            this.groupBoxSearch.Size = new System.Drawing.Size(508, 61);
            this.groupBoxSearch.TabIndex = 10;
            this.groupBoxSearch.TabStop = false;
            this.groupBoxSearch.Text = "Recherche";
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSearch.Location = new System.Drawing.Point(25, 26);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(308, 25);
            this.textBoxSearch.TabIndex = 12;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // buttonCancelSearch
            // 
            this.buttonCancelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.buttonCancelSearch.ForeColor = System.Drawing.Color.Black;
            this.buttonCancelSearch.Location = new System.Drawing.Point(379, 20);
            this.buttonCancelSearch.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancelSearch.Name = "buttonCancelSearch";
            this.buttonCancelSearch.Size = new System.Drawing.Size(105, 35);
            this.buttonCancelSearch.TabIndex = 11;
            this.buttonCancelSearch.Text = "Annuler";
            this.buttonCancelSearch.UseVisualStyleBackColor = true;
            this.buttonCancelSearch.Click += new System.EventHandler(this.buttonCancelSearch_Click);
            // 
            // F_ConsultGE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 602);
            this.Controls.Add(this.groupBoxSearch);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonSelectItems);
            this.Controls.Add(this.buttonDeleteConsult);
            this.Controls.Add(this.buttonJoinFile);
            this.Controls.Add(this.buttonSendToConsult);
            this.Controls.Add(this.DGV_Consult);
            this.Controls.Add(this.DGV_Supplier);
            this.Controls.Add(this.DGV_Items);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "F_ConsultGE";
            this.Text = "Consultation";
            this.Load += new System.EventHandler(this._F_ConsultGE_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Items)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Supplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_Consult)).EndInit();
            this.groupBoxSearch.ResumeLayout(false);
            this.groupBoxSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        private TelneRo.FendatraDGV DGV_Items;
        private TelneRo.FendatraDGV DGV_Supplier;
        private TelneRo.FendatraDGV DGV_Consult;
        private System.Windows.Forms.Button buttonSendToConsult;
        private System.Windows.Forms.Button buttonJoinFile;
        private System.Windows.Forms.Button buttonDeleteConsult;
        private System.Windows.Forms.Button buttonSelectItems;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.GroupBox groupBoxSearch;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Button buttonCancelSearch;
    }
}
