namespace IxroZa
{
  partial class UC_CartsNewStyle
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
      this.uC_SearchGlobal = new IxroZa.UC_SearchGlobal();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
      this.groupBox2.SuspendLayout();
      this.panelDGVCarts.SuspendLayout();
      this.panelTop.SuspendLayout();
      this.panelDGVMoves.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonRefresh
      // 
      this.buttonRefresh.Location = new System.Drawing.Point(5, 33);
      // 
      // labelCart
      // 
      this.labelCart.Location = new System.Drawing.Point(16, -5);
      // 
      // labelArticles
      // 
      this.labelArticles.Location = new System.Drawing.Point(16, -5);
      // 
      // groupBox2
      // 
      this.groupBox2.Location = new System.Drawing.Point(1261, 0);
      this.groupBox2.Size = new System.Drawing.Size(195, 883);
      // 
      // checkBoxCLOSED
      // 
      this.checkBoxCLOSED.Location = new System.Drawing.Point(10, 40);
      // 
      // checkBoxAvailability
      // 
      this.checkBoxAvailability.Location = new System.Drawing.Point(172, 40);
      // 
      // panelDGVCarts
      // 
      this.panelDGVCarts.Location = new System.Drawing.Point(10, 85);
      this.panelDGVCarts.Size = new System.Drawing.Size(1234, 329);
      // 
      // panelTop
      // 
      this.panelTop.Controls.Add(this.uC_SearchGlobal);
      this.panelTop.Size = new System.Drawing.Size(1261, 72);
      this.panelTop.Controls.SetChildIndex(this.checkBoxCLOSED, 0);
      this.panelTop.Controls.SetChildIndex(this.checkBoxAvailability, 0);
      this.panelTop.Controls.SetChildIndex(this.uC_SearchGlobal, 0);
      // 
      // panelDGVMoves
      // 
      this.panelDGVMoves.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelDGVMoves.Location = new System.Drawing.Point(316, 424);
      this.panelDGVMoves.Size = new System.Drawing.Size(625, 430);
      // 
      // uC_SearchGlobal
      // 
      this.uC_SearchGlobal.AutoSize = true;
      this.uC_SearchGlobal.Location = new System.Drawing.Point(372, 2);
      this.uC_SearchGlobal.Margin = new System.Windows.Forms.Padding(2);
      this.uC_SearchGlobal.Name = "uC_SearchGlobal";
      this.uC_SearchGlobal.Size = new System.Drawing.Size(156, 70);
      this.uC_SearchGlobal.TabIndex = 17;
      // 
      // UC_CartsNewStyle
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "UC_CartsNewStyle";
      this.Size = new System.Drawing.Size(1456, 883);
      this.Load += new System.EventHandler(this.UC_CartsNewStyle_Load);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.panelDGVCarts.ResumeLayout(false);
      this.panelDGVCarts.PerformLayout();
      this.panelTop.ResumeLayout(false);
      this.panelTop.PerformLayout();
      this.panelDGVMoves.ResumeLayout(false);
      this.panelDGVMoves.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private UC_SearchGlobal uC_SearchGlobal;
  }
}
