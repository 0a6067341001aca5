/*
 * Derives a Windows Forms button that adds no behavior of its own.
 */
using System.Windows.Forms;

namespace TaltalixLib
{
    public class RButton : System.Windows.Forms.Button
    {
        public RButton () { }
    }
}
