namespace IxroZa
{
  partial class UC_BarCode100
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.uC_EditLabel100 = new IxroZa.UC_EditLabel100();
      this.SuspendLayout();
      // 
      // comboBoxPage
      // 
      this.comboBoxPage.Size = new System.Drawing.Size(526, 31);
      this.comboBoxPage.SelectedIndexChanged += new System.EventHandler(this.comboBoxPage_SelectedIndexChanged);
      // 
      // uC_EditLabel100
      // 
      this.uC_EditLabel100.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.uC_EditLabel100.Location = new System.Drawing.Point(6, 233);
      this.uC_EditLabel100.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
      this.uC_EditLabel100.Name = "uC_EditLabel100";
      this.uC_EditLabel100.Size = new System.Drawing.Size(1033, 239);
      this.uC_EditLabel100.TabIndex = 112;
      // 
      // UC_BarCode100
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 23F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.uC_EditLabel100);
      this.Margin = new System.Windows.Forms.Padding(3);
      this.Name = "UC_BarCode100";
      this.Size = new System.Drawing.Size(1692, 881);
      this.Load += new System.EventHandler(this.UC_BarCode100_Load);
      this.Controls.SetChildIndex(this.labelPage, 0);
      this.Controls.SetChildIndex(this.textBoxTitle, 0);
      this.Controls.SetChildIndex(this.comboBoxPage, 0);
      this.Controls.SetChildIndex(this.uC_EditLabel100, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
