/*
 * Empty user control, 1053 by 704 pixels, holding only its designer layout.
 */
using System.Windows.Forms;
using ELMERIA;
using TelneRo;
using ZentaLin;

namespace TALTALIX
{
    public partial class UC_Test : UserControl
    {
        public UC_Test()
        {
            InitializeComponent();
        }
    }
}
