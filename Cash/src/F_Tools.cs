/*
 * Small tool window whose buttons pass paths to Tools.Launcher, open the client account form, or
 * call FendatraProcess.Suicide. Tooltips are attached after InitializeComponent has created the
 * buttons. The Load handler applies the configured appearance and hides the client button when
 * CConfig.Client is false.
 */
using System;
using System.Windows.Forms;

using TelneRo;
using IxroZa;

namespace Cash
{
    /// <summary>
    /// Menu Outils
    /// </summary>
    public partial class F_Tools : Form
    {
        public F_Tools()
        {
            InitializeComponent();

            TP.SetToolTip(buttonBilling, "Aperçu du journal des ventes");
            TP.SetToolTip(buttonConfig, "Editer les paramètres de configuration");
            TP.SetToolTip(buttonFiles, "Accéder au dossier des fichiers CASH");
            TP.SetToolTip(buttonGSM, "Lancer la gestion de stock GSM");
            TP.SetToolTip(buttonQuit, "Fermer cette fenêtre");
            TP.SetToolTip(buttonRestart, "Relance l'application pour prendre en compte les changements de paramètre");
        }
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonGSM_Click(object sender, EventArgs e)
        {
            // The relative path resolves against the process working directory. This window closes
            // after launching, unlike the configuration button.
            Tools.Launcher(".\\GSM.exe", true);
            Close();
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            Tools.Launcher(".\\GSM.ini", true);
        }

        private void buttonFiles_Click(object sender, EventArgs e)
        {
            // The folder opened is the process working directory, the same base that the relative
            // GSM paths use.
            string path = Environment.CurrentDirectory;

            // ouvrir l'explorateur windows sur ce répertoire
            Tools.Launcher(path, true);
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            TelneRo.FendatraProcess.Suicide(this, "CASH", 2000);
        }

        private void ToolsForm_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            // Checked on each load, not in the constructor.
            if (!CConfig.Client) buttonClient.Visible = false;
        }

        private void buttonClient_Click(object sender, EventArgs e)
        {
            F_Account accountForm = new F_Account();
            FendatraDesign.ShowForm(this, accountForm);
        }
    }
}
