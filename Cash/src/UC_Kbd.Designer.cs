namespace Cash {
    partial class UC_Kbd {
        private System.Windows.Forms.Button buttonDigit12;
        private System.Windows.Forms.Button buttonDigit11;
        private System.Windows.Forms.Button buttonDigit10;
        private System.Windows.Forms.Button buttonDigit9;
        private System.Windows.Forms.Button buttonDigit8;
        private System.Windows.Forms.Button buttonDigit7;
        private System.Windows.Forms.Button buttonDigit6;
        private System.Windows.Forms.Button buttonDigit5;
        private System.Windows.Forms.Button buttonDigit4;
        private System.Windows.Forms.Button buttonDigit3;
        private System.Windows.Forms.Button buttonDigit2;
        private System.Windows.Forms.Button buttonDigit1;
        private System.Windows.Forms.RichTextBox richTextBoxQty;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.buttonDigit12 = new System.Windows.Forms.Button();
            this.buttonDigit11 = new System.Windows.Forms.Button();
            this.buttonDigit10 = new System.Windows.Forms.Button();
            this.buttonDigit9 = new System.Windows.Forms.Button();
            this.buttonDigit8 = new System.Windows.Forms.Button();
            this.buttonDigit7 = new System.Windows.Forms.Button();
            this.buttonDigit6 = new System.Windows.Forms.Button();
            this.buttonDigit5 = new System.Windows.Forms.Button();
            this.buttonDigit4 = new System.Windows.Forms.Button();
            this.buttonDigit3 = new System.Windows.Forms.Button();
            this.buttonDigit2 = new System.Windows.Forms.Button();
            this.buttonDigit1 = new System.Windows.Forms.Button();
            this.richTextBoxQty = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // buttonDigit12
            // 
            this.buttonDigit12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit12.Location = new System.Drawing.Point(198, 385);
            this.buttonDigit12.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit12.Name = "buttonDigit12";
            this.buttonDigit12.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit12.TabIndex = 88;
            this.buttonDigit12.Text = ",";
            this.buttonDigit12.UseVisualStyleBackColor = true;
            this.buttonDigit12.Click += new System.EventHandler(this.buttonDigit12_Click);
            // 
            // buttonDigit11
            // 
            this.buttonDigit11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit11.Location = new System.Drawing.Point(105, 385);
            this.buttonDigit11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit11.Name = "buttonDigit11";
            this.buttonDigit11.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit11.TabIndex = 87;
            this.buttonDigit11.Text = "0";
            this.buttonDigit11.UseVisualStyleBackColor = true;
            this.buttonDigit11.Click += new System.EventHandler(this.buttonDigit11_Click);
            // 
            // buttonDigit10
            // 
            this.buttonDigit10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit10.Location = new System.Drawing.Point(12, 385);
            this.buttonDigit10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit10.Name = "buttonDigit10";
            this.buttonDigit10.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit10.TabIndex = 86;
            this.buttonDigit10.Text = "Clear";
            this.buttonDigit10.UseVisualStyleBackColor = true;
            this.buttonDigit10.Click += new System.EventHandler(this.buttonDigit10_Click);
            // 
            // buttonDigit9
            // 
            this.buttonDigit9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit9.Location = new System.Drawing.Point(198, 292);
            this.buttonDigit9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit9.Name = "buttonDigit9";
            this.buttonDigit9.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit9.TabIndex = 85;
            this.buttonDigit9.Text = "9";
            this.buttonDigit9.UseVisualStyleBackColor = true;
            this.buttonDigit9.Click += new System.EventHandler(this.buttonDigit9_Click);
            // 
            // buttonDigit8
            // 
            this.buttonDigit8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit8.Location = new System.Drawing.Point(105, 292);
            this.buttonDigit8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit8.Name = "buttonDigit8";
            this.buttonDigit8.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit8.TabIndex = 84;
            this.buttonDigit8.Text = "8";
            this.buttonDigit8.UseVisualStyleBackColor = true;
            this.buttonDigit8.Click += new System.EventHandler(this.buttonDigit8_Click);
            // 
            // buttonDigit7
            // 
            this.buttonDigit7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit7.Location = new System.Drawing.Point(12, 292);
            this.buttonDigit7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit7.Name = "buttonDigit7";
            this.buttonDigit7.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit7.TabIndex = 83;
            this.buttonDigit7.Text = "7";
            this.buttonDigit7.UseVisualStyleBackColor = true;
            this.buttonDigit7.Click += new System.EventHandler(this.buttonDigit7_Click);
            // 
            // buttonDigit6
            // 
            this.buttonDigit6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit6.Location = new System.Drawing.Point(198, 200);
            this.buttonDigit6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit6.Name = "buttonDigit6";
            this.buttonDigit6.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit6.TabIndex = 82;
            this.buttonDigit6.Text = "6";
            this.buttonDigit6.UseVisualStyleBackColor = true;
            this.buttonDigit6.Click += new System.EventHandler(this.buttonDigit6_Click);
            // 
            // buttonDigit5
            // 
            this.buttonDigit5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit5.Location = new System.Drawing.Point(105, 200);
            this.buttonDigit5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit5.Name = "buttonDigit5";
            this.buttonDigit5.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit5.TabIndex = 81;
            this.buttonDigit5.Text = "5";
            this.buttonDigit5.UseVisualStyleBackColor = true;
            this.buttonDigit5.Click += new System.EventHandler(this.buttonDigit5_Click);
            // 
            // buttonDigit4
            // 
            this.buttonDigit4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit4.Location = new System.Drawing.Point(12, 200);
            this.buttonDigit4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit4.Name = "buttonDigit4";
            this.buttonDigit4.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit4.TabIndex = 80;
            this.buttonDigit4.Text = "4";
            this.buttonDigit4.UseVisualStyleBackColor = true;
            this.buttonDigit4.Click += new System.EventHandler(this.buttonDigit4_Click);
            // 
            // buttonDigit3
            // 
            this.buttonDigit3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit3.Location = new System.Drawing.Point(198, 108);
            this.buttonDigit3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit3.Name = "buttonDigit3";
            this.buttonDigit3.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit3.TabIndex = 79;
            this.buttonDigit3.Text = "3";
            this.buttonDigit3.UseVisualStyleBackColor = true;
            this.buttonDigit3.Click += new System.EventHandler(this.buttonDigit3_Click);
            // 
            // buttonDigit2
            // 
            this.buttonDigit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit2.Location = new System.Drawing.Point(105, 108);
            this.buttonDigit2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit2.Name = "buttonDigit2";
            this.buttonDigit2.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit2.TabIndex = 78;
            this.buttonDigit2.Text = "2";
            this.buttonDigit2.UseVisualStyleBackColor = true;
            this.buttonDigit2.Click += new System.EventHandler(this.buttonDigit2_Click);
            // 
            // buttonDigit1
            // 
            this.buttonDigit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDigit1.Location = new System.Drawing.Point(12, 108);
            this.buttonDigit1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDigit1.Name = "buttonDigit1";
            this.buttonDigit1.Size = new System.Drawing.Size(84, 86);
            this.buttonDigit1.TabIndex = 77;
            this.buttonDigit1.Text = "1";
            this.buttonDigit1.UseVisualStyleBackColor = true;
            this.buttonDigit1.Click += new System.EventHandler(this.buttonDigit1_Click_1);
            // 
            // richTextBoxQty
            // 
            this.richTextBoxQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxQty.Location = new System.Drawing.Point(15, 5);
            this.richTextBoxQty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBoxQty.Name = "richTextBoxQty";
            this.richTextBoxQty.Size = new System.Drawing.Size(266, 92);
            this.richTextBoxQty.TabIndex = 91;
            this.richTextBoxQty.Text = "";
            this.richTextBoxQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBoxQty_KeyPress);
            // 
            // UC_Kbd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBoxQty);
            this.Controls.Add(this.buttonDigit12);
            this.Controls.Add(this.buttonDigit11);
            this.Controls.Add(this.buttonDigit10);
            this.Controls.Add(this.buttonDigit9);
            this.Controls.Add(this.buttonDigit8);
            this.Controls.Add(this.buttonDigit7);
            this.Controls.Add(this.buttonDigit6);
            this.Controls.Add(this.buttonDigit5);
            this.Controls.Add(this.buttonDigit4);
            this.Controls.Add(this.buttonDigit3);
            this.Controls.Add(this.buttonDigit2);
            this.Controls.Add(this.buttonDigit1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UserControlKbd";
            this.Size = new System.Drawing.Size(304, 475);
            this.ResumeLayout(false);
        }
    }
}
