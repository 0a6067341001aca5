using System.Windows.Forms;
using TelneRo;
using FenviRia;

namespace IxroZa
{
    /// <summary>
    /// Page layout of a label list (A4 sheets): labels across and down and the step between
    /// them, saved in the label section of GSM.ini (NB_HORIZONTAL, PAS_HORIZONTAL, NB_VERTICAL,
    /// PAS_VERTICAL).
    /// </summary>
    public class F_LabelList : Form
    {
        private AdjustControl m_NX = new AdjustControl();
        private AdjustControl m_XStep = new AdjustControl();
        private AdjustControl m_NY = new AdjustControl();
        private AdjustControl m_YStep = new AdjustControl();
        private Button m_Save = new Button();
        private Button m_Cancel = new Button();

        public F_LabelList()
        {
            Text = Local.Text("Mise en page A4", "Page settings for label list");
            ClientSize = new System.Drawing.Size(280, 250);
            m_NX.SetBounds(10, 10, 256, 41);
            m_XStep.SetBounds(10, 52, 256, 41);
            m_NY.SetBounds(10, 94, 256, 41);
            m_YStep.SetBounds(10, 136, 256, 41);
            m_NX.Set(Local.Text("Nb horizontal", "Across"), null, CConfBC.m_NX, 1, null, false);
            m_XStep.Set(Local.Text("Pas horizontal", "X step"), null, CConfBC.m_X_STEP, 5, null, false);
            m_NY.Set(Local.Text("Nb vertical", "Down"), null, CConfBC.m_NY, 1, null, false);
            m_YStep.Set(Local.Text("Pas vertical", "Y step"), null, CConfBC.m_Y_STEP, 5, null, false);
            m_Save.SetBounds(10, 190, 120, 40);
            m_Cancel.SetBounds(146, 190, 120, 40);
            m_Save.Text = Local.Text("Enregistrer", "Save");
            m_Cancel.Text = Local.Text("Abandonner", "Cancel");
            m_Save.Click += (s, e) => Save();
            m_Cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { m_NX, m_XStep, m_NY, m_YStep, m_Save, m_Cancel });
        }

        private void Save()
        {
            string Section = CConfig.Etiquette1_2 == 1 ? UC_BarCode.m_Conf : "ETIQUETTE";
            CConfBC.m_NX = m_NX.Get();
            CConfBC.m_X_STEP = m_XStep.Get();
            CConfBC.m_NY = m_NY.Get();
            CConfBC.m_Y_STEP = m_YStep.Get();
            CConfBC.SetValue(Section, "NB_HORIZONTAL", CConfBC.m_NX);
            CConfBC.SetValue(Section, "PAS_HORIZONTAL", CConfBC.m_X_STEP);
            CConfBC.SetValue(Section, "NB_VERTICAL", CConfBC.m_NY);
            CConfBC.SetValue(Section, "PAS_VERTICAL", CConfBC.m_Y_STEP);
            CConfBC.Save();
            Close();
        }
    }
}
