namespace IxroZa {
    partial class UC_BarCode2 {

        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private UC_Printer userControlPrinter1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonHelp;

        UC_EditLabel0 uc_EditLabel0;

        UC_EditLabel1 uc_EditLabel1;

        UC_EditLabel2 uC_EditLabel2;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.uC_EditLabel2 = new UC_EditLabel2();
            this.uc_EditLabel1 = new UC_EditLabel1();
            this.uc_EditLabel0 = new UC_EditLabel0();
            this.SuspendLayout();
            // 
            // textBoxQty
            // 
            this.textBoxQty.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Margin = new System.Windows.Forms.Padding(2);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(0, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 0;
            //
            // uC_EditLabel2
            // 
            this.uC_EditLabel2.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_EditLabel2.Location = new System.Drawing.Point(25, 152);
            this.uC_EditLabel2.Margin = new System.Windows.Forms.Padding(4);
            this.uC_EditLabel2.Name = "uC_EditLabel2";
            this.uC_EditLabel2.Size = new System.Drawing.Size(719, 122);
            this.uC_EditLabel2.TabIndex = 111;

            // 
            // uc_EditLabel1
            // 
            this.uc_EditLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.uc_EditLabel1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc_EditLabel1.Location = new System.Drawing.Point(13, 148);
            this.uc_EditLabel1.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.uc_EditLabel1.Name = "uc_EditLabel1";
            this.uc_EditLabel1.Size = new System.Drawing.Size(732, 179);
            this.uc_EditLabel1.TabIndex = 103;
            //
            // uc_EditLabel0
            // 
            this.uc_EditLabel0.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uc_EditLabel0.Location = new System.Drawing.Point(13, 148);
            this.uc_EditLabel0.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.uc_EditLabel0.Name = "uc_EditLabel0";
            this.uc_EditLabel0.Size = new System.Drawing.Size(732, 179);
            this.uc_EditLabel0.TabIndex = 103;
            // 
            // UC_BarCode2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uC_EditLabel2);
            this.Controls.Add(this.uc_EditLabel1);
            this.Controls.Add(this.uc_EditLabel0);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "UC_BarCode2";
            this.Controls.SetChildIndex(this.textBoxTitle, 0);
            this.Controls.SetChildIndex(this.comboBoxPage, 0);
            this.Controls.SetChildIndex(this.labelPage, 0);
            this.Controls.SetChildIndex(this.uc_EditLabel0, 0);
            this.Controls.SetChildIndex(this.uc_EditLabel1, 0);
            this.Controls.SetChildIndex(this.uC_EditLabel2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
