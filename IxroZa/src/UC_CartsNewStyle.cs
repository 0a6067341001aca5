/*
 * Extends the carts view with a global search box tied to the carts grid, and resizes so the carts
 * grid takes one third and the moves grid two thirds of the height below the top panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
  public partial class UC_CartsNewStyle : UC_Carts
  {
    public UC_CartsNewStyle()
    {
      InitializeComponent();
    }

    #region protected functions

    protected override void MakeSize(Size newSize)
    {
      base.Size = newSize;

      // With height 883 and a 72 top panel, 811 remains: carts gets 270 and moves 540, placed
      // right below carts.
      int myHeight = base.Height - panelTop.Height;
      this.panelDGVCarts.Height = myHeight / 3;
      this.panelDGVMoves.Height = (2 * myHeight) / 3;
      this.panelDGVMoves.Location = new Point(panelDGVMoves.Location.X, panelDGVCarts.Location.Y + panelDGVCarts.Height);
    }

    #endregion protected functions

    #region main

    private void UC_CartsNewStyle_Load(object sender, EventArgs e)
    {
      // The search box calls back RefreshCarts and works on DGVCarts with the "t_paniers" table.
      uC_SearchGlobal.SetDelegate(new UC_Search.MyDelegate(RefreshCarts));
      uC_SearchGlobal.SetDGVAndTable(this.DGVCarts, "t_paniers");
      uC_SearchGlobal.button1.Text = Local.Text("Recherche", "Search");
    }
    #endregion main
  }
}
