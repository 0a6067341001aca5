/*
 * Declares the public contacts control, whose constructor builds all child controls.
 */
using System.Windows.Forms;


namespace IxroZa
{
    public partial class UserControlContacts : UserControl
    {
        public UserControlContacts()
        {
            // Creates the controls and hooks the Load handler that later fills the grid.
            InitializeComponent();
        }
    }
}
