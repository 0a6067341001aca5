/*
 * Lays out nine UC_Search controls in one row inside a 1516x897 user control, each 156 wide and
 * placed 160 pixels apart from x=13; the constructor builds them through InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroZa;

namespace TelneRo
{
    public class UC_Data : UC_Mother
    {
        public UC_Search uC_Search1;
        public UC_Search uC_Search2;
        public UC_Search uC_Search3;
        public UC_Search uC_Search4;
        public UC_Search uC_Search5;
        public UC_Search uC_Search6;
        public UC_Search uC_Search8;
        public UC_Search uC_Search9;
        public UC_Search uC_Search7;
        private IContainer components = null;

        public UC_Data()
        {
            InitializeComponent();
        }

        #region 　コンポーネント デザイナで生成されたコード

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab indexes follow screen position from left to right, not field number, so uC_Search6
        /// at x=493 gets index 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.uC_Search1 = new UC_Search();
            this.uC_Search2 = new UC_Search();
            this.uC_Search3 = new UC_Search();
            this.uC_Search4 = new UC_Search();
            this.uC_Search5 = new UC_Search();
            this.uC_Search6 = new UC_Search();
            this.uC_Search8 = new UC_Search();
            this.uC_Search9 = new UC_Search();
            this.uC_Search7 = new UC_Search();
            this.SuspendLayout();
            // 
            // uC_Search1
            // 
            this.uC_Search1.AutoSize = true;
            this.uC_Search1.Location = new System.Drawing.Point(13, 2);
            this.uC_Search1.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search1.Name = "uC_Search1";
            this.uC_Search1.Size = new System.Drawing.Size(156, 69);
            this.uC_Search1.TabIndex = 0;
            // 
            // uC_Search2
            // 
            this.uC_Search2.AutoSize = true;
            this.uC_Search2.Location = new System.Drawing.Point(173, 2);
            this.uC_Search2.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search2.Name = "uC_Search2";
            this.uC_Search2.Size = new System.Drawing.Size(156, 69);
            this.uC_Search2.TabIndex = 1;
            // 
            // uC_Search3
            // 
            this.uC_Search3.AutoSize = true;
            this.uC_Search3.Location = new System.Drawing.Point(333, 2);
            this.uC_Search3.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search3.Name = "uC_Search3";
            this.uC_Search3.Size = new System.Drawing.Size(156, 69);
            this.uC_Search3.TabIndex = 2;
            // 
            // uC_Search4
            // 
            this.uC_Search4.AutoSize = true;
            this.uC_Search4.Location = new System.Drawing.Point(813, 2);
            this.uC_Search4.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search4.Name = "uC_Search4";
            this.uC_Search4.Size = new System.Drawing.Size(156, 69);
            this.uC_Search4.TabIndex = 5;
            // 
            // uC_Search5
            // 
            this.uC_Search5.AutoSize = true;
            this.uC_Search5.Location = new System.Drawing.Point(653, 2);
            this.uC_Search5.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search5.Name = "uC_Search5";
            this.uC_Search5.Size = new System.Drawing.Size(156, 69);
            this.uC_Search5.TabIndex = 4;
            // 
            // uC_Search6
            // 
            this.uC_Search6.AutoSize = true;
            this.uC_Search6.Location = new System.Drawing.Point(493, 2);
            this.uC_Search6.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search6.Name = "uC_Search6";
            this.uC_Search6.Size = new System.Drawing.Size(156, 69);
            this.uC_Search6.TabIndex = 3;
            // 
            // uC_Search8
            // 
            this.uC_Search8.AutoSize = true;
            this.uC_Search8.Location = new System.Drawing.Point(1133, 2);
            this.uC_Search8.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search8.Name = "uC_Search8";
            this.uC_Search8.Size = new System.Drawing.Size(156, 69);
            this.uC_Search8.TabIndex = 7;
            // 
            // uC_Search9
            // 
            this.uC_Search9.AutoSize = true;
            this.uC_Search9.Location = new System.Drawing.Point(973, 2);
            this.uC_Search9.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search9.Name = "uC_Search9";
            this.uC_Search9.Size = new System.Drawing.Size(156, 69);
            this.uC_Search9.TabIndex = 6;
            // 
            // uC_Search7
            // 
            this.uC_Search7.AutoSize = true;
            this.uC_Search7.Location = new System.Drawing.Point(1293, 2);
            this.uC_Search7.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search7.Name = "uC_Search7";
            this.uC_Search7.Size = new System.Drawing.Size(156, 69);
            this.uC_Search7.TabIndex = 8;
            // 
            // UC_Data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uC_Search7);
            this.Controls.Add(this.uC_Search8);
            this.Controls.Add(this.uC_Search9);
            this.Controls.Add(this.uC_Search4);
            this.Controls.Add(this.uC_Search5);
            this.Controls.Add(this.uC_Search6);
            this.Controls.Add(this.uC_Search3);
            this.Controls.Add(this.uC_Search2);
            this.Controls.Add(this.uC_Search1);
            this.Name = "UC_Data";
            this.Size = new System.Drawing.Size(1516, 897);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
