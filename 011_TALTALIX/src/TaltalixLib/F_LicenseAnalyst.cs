using System.Windows.Forms;

namespace TaltalixLib
{
    /// <summary>
    /// "Analyseur de licences" of the licences tab: the licence details control (code decoding and
    /// encoding through TelneRo.Pro) in its own window.
    /// </summary>
    public class F_LicenseAnalyst : Form
    {
        public F_LicenseAnalyst()
        {
            UC_LicenceDetails details = new UC_LicenceDetails();
            details.Dock = DockStyle.Fill;
            Controls.Add(details);
            Text = "Analyseur de licences";
            ClientSize = details.Size;
        }
    }
}
