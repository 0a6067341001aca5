namespace IxroZa
{
    partial class F_SelectConfig2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uC_FtpClient1 = new IxroZa.UC_FtpClient();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uC_FtpClient1
            // 
            this.uC_FtpClient1.Location = new System.Drawing.Point(0, 1);
            this.uC_FtpClient1.Margin = new System.Windows.Forms.Padding(4);
            this.uC_FtpClient1.Name = "uC_FtpClient1";
            this.uC_FtpClient1.Size = new System.Drawing.Size(309, 706);
            this.uC_FtpClient1.TabIndex = 0;
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(303, 478);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(137, 59);
            this.buttonQuit.TabIndex = 1;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // F_SelectConfig2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 548);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.uC_FtpClient1);
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.Name = "F_SelectConfig2";
            this.Text = "F_SelectConfig2";
            this.ResumeLayout(false);
        }

        #endregion

        private IxroZa.UC_FtpClient uC_FtpClient1;
        private System.Windows.Forms.Button buttonQuit;
    }
}
