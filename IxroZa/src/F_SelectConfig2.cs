/*
 * Hosts the FTP browsing control, points it at the examples folder of GSM.ini [FTP] EXEMPLES,
 * applies the shared appearance, and closes when Quitter is clicked.
 */
using TelneRo;
using System;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class F_SelectConfig2 : F_Mother
    {
        public F_SelectConfig2()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates uC_FtpClient1.
            this.uC_FtpClient1.SetFTP(CConfig.GetValue("FTP", "EXEMPLES", "ftp://ftp.files-host.example/www/EXEMPLES"));
            CConfig.ChangeAppearance(this);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
