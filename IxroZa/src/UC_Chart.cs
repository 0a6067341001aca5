using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Graphiques" page of the v5 window ([DIVERS] Chart): hosts the stock charts of UC_Graphics,
    /// the page the v4 window shows under the same name; the charts are built when the page is
    /// first displayed.
    /// </summary>
    public class UC_Chart : UC_Mother
    {
        private UC_Graphics userControlGraphics1 = null;

        public UC_Chart()
        {
            Name = "UC_Chart";
            Size = new System.Drawing.Size(1200, 760);
        }

        public override void RefreshAll(Control Mother = null)
        {
            base.RefreshAll(Mother);
            if (userControlGraphics1 == null)
            {
                userControlGraphics1 = new UC_Graphics();
                userControlGraphics1.Dock = DockStyle.Fill;
                Controls.Add(userControlGraphics1);
            }
            userControlGraphics1.RefreshAll(this);
        }
    }
}
