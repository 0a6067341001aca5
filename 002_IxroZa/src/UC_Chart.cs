using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Graphiques" page of the v5 window ([DIVERS] Chart): hosts the stock charts of UC_Graphics,
    /// the page the v4 window shows under the same name.
    /// </summary>
    public class UC_Chart : UC_Mother
    {
        private UC_Graphics userControlGraphics1;

        public UC_Chart()
        {
            userControlGraphics1 = new UC_Graphics();
            userControlGraphics1.Dock = DockStyle.Fill;
            Controls.Add(userControlGraphics1);
            Name = "UC_Chart";
            Size = new System.Drawing.Size(1200, 760);
        }

        public override void RefreshAll(Control Mother = null)
        {
            base.RefreshAll(Mother);
            userControlGraphics1.RefreshAll(this);
        }
    }
}
