using System;
using System.Windows.Forms;
using TelneRo;
using TaltalixLib;

namespace TALTALIX
{
    /// <summary>
    /// The "Emailing" page of the main window: tabs Préparer (UC_MailPrepare), Destinataires
    /// (UC_MailDestination) and Envoyer (the mailing window F_Mailing: sender profiles, list,
    /// sending). They share the prepared message .\Mailing.html.
    /// </summary>
    public class UC_Mailing : UC_Mother
    {
        private const string CURRENT_EMAILING = @".\Mailing.html";
        private TabControl tabControl1;
        private UC_MailPrepare uC_MailPrepare1;
        private UC_MailDestination uC_MailDestination1;
        private F_Mailing m_Mailing = null;

        public UC_Mailing()
        {
            tabControl1 = new TabControl();
            uC_MailPrepare1 = new UC_MailPrepare();
            uC_MailDestination1 = new UC_MailDestination();
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.TabPages.Add("Préparer");
            tabControl1.TabPages.Add("Destinataires");
            tabControl1.TabPages.Add("Envoyer");
            uC_MailDestination1.Dock = DockStyle.Fill;
            tabControl1.TabPages[0].Controls.Add(uC_MailPrepare1);
            tabControl1.TabPages[1].Controls.Add(uC_MailDestination1);
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            Controls.Add(tabControl1);
            Name = "UC_Mailing";
            if (System.IO.File.Exists(CURRENT_EMAILING))
                uC_MailPrepare1.RestoreMailing(CURRENT_EMAILING);
        }

        /// <summary>
        /// The sending tab holds a fresh F_Mailing each time it is chosen, so it reads the message
        /// just prepared.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex != 2)
                return;
            if (m_Mailing != null)
                m_Mailing.Dispose();
            m_Mailing = new F_Mailing();
            m_Mailing.TopLevel = false;
            m_Mailing.FormBorderStyle = FormBorderStyle.None;
            m_Mailing.Dock = DockStyle.Fill;
            tabControl1.TabPages[2].Controls.Add(m_Mailing);
            m_Mailing.Show();
        }
    }
}
