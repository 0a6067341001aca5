using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Printer box of the label pages: UC_BarCode and UC_BarCode2 declare one but choose the
    /// printer with their own comboBoxprinter, so it holds nothing of its own.
    /// </summary>
    public class UC_Printer : UserControl
    {
    }
}
