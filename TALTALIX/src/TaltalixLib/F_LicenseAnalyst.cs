using System.Windows.Forms;
using TelneRo;
using static TelneRo.Pro;

namespace TaltalixLib
{
    /// <summary>
    /// "Analyseur de licences" of the licences tab: reads a licence number (V5 form, then V4, as
    /// the licence details do) and shows its version, options, end date and serial. It makes no key.
    /// </summary>
    public class F_LicenseAnalyst : Form
    {
        TextBox textBoxLicence = new TextBox();
        Button buttonAnalyse = new Button();
        Label labelResult = new Label();

        public F_LicenseAnalyst()
        {
            Text = "Analyseur de licences";
            textBoxLicence.SetBounds(10, 10, 250, 24);
            buttonAnalyse.SetBounds(270, 5, 110, 34);
            buttonAnalyse.Text = "Analyser";
            labelResult.SetBounds(10, 45, 370, 90);
            buttonAnalyse.Click += (s, e) => labelResult.Text = Analyse(textBoxLicence.Text);
            Controls.AddRange(new Control[] { textBoxLicence, buttonAnalyse, labelResult });
            ClientSize = new System.Drawing.Size(390, 140);
        }

        public static string Analyse(string Number)
        {
            if (!Number.IsValidString())
                return "Pas de licence saisie";
            CLicense license = SOK3(Number);
            LicenseVersionName version = LicenseVersionName.V5;
            if (!license.Serial.IsValidString())
            {
                version = LicenseVersionName.V4;
                license = SOK2(Number);
                license.NbMois = 90;
                license.ValidityDate = license.GetEnd();
            }
            if (!license.Serial.IsValidString())
                return "Numéro de licence non reconnu";
            return "Version: " + version + "\r\nOptions: " + license.Options + "\r\nFin: " + license.ValidityDate.ToShortDateString() + "\r\nSérie: " + license.Serial;
        }
    }
}
