/*
 * Single-unit stock entry form built on F_Move; the constructor builds the layout, then calls
 * SetInput. MySave ignores the quantity, closes the form and returns 0. UpdateInputLotDLC opens
 * LotInputForm and returns 1 for a zero quantity, 3 on cancel and 0 otherwise. UpdateInputSerial
 * opens F_SerialInput and warns when serial numbers are skipped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
  public class F_MoveIn2 : F_Move
  {
    private System.ComponentModel.IContainer components = null;
    
    public F_MoveIn2()
    {
      InitializeComponent();
      SetInput();
    }

    public int UpdateInputLotDLC(LibGSM GSM, CProduct Product, decimal qtnew, string sstock)
    {
      if (qtnew == 0) return 1;

      LotInputForm f = new LotInputForm();
      // The cast to int drops any fraction, so 2.7 becomes 2.
      f.SetData(GSM, Product, (int)qtnew, sstock);
      DialogResult d = f.ShowDialog();
      if (d == DialogResult.Cancel) return 3;
      return 0;
    }

    private void UpdateInputSerial(LibGSM GSM, CProduct Product, decimal qtnew, string sstock)
    {
      if (qtnew == 0) return;

      F_SerialInput f = new F_SerialInput();
      f.SetData(GSM, Product, (int)qtnew, sstock);
      DialogResult d = f.ShowDialog();
      if (d == DialogResult.Cancel) MessageBox.Show("Les produits sont enregistrés sans numéros de série");
    }

    public override int MySave(decimal qtyMvt)
    {
      Close();
      return 0;
    }

    private void MoveInForm_Load(object sender, EventArgs e)
    {
      CLog.TraceTime("MoveInForm_Load");
      AlignControls();
    }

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
      this.SuspendLayout();
      // 
      // F_MoveIn2
      // 
      this.ClientSize = new System.Drawing.Size(1068, 507);
      this.Name = "F_MoveIn2";
      this.Text = "Entrée de stock unitaire";
      this.Load += new System.EventHandler(this.MoveInForm_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
