using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// The six destination fields of a movement (journal columns Destination1..6), each a combo of
    /// the values already used; labels from the column names of the configuration.
    /// </summary>
    public class UC_Destination : UserControl
    {
        readonly List<UC_MyCombo> m_Combos = new List<UC_MyCombo>();

        public UC_Destination()
        {
            SuspendLayout();
            for (int i = 1; i <= 6; i++)
            {
                UC_MyCombo C = new UC_MyCombo();
                C.Location = new System.Drawing.Point(0, (i - 1) * 38);
                C.Name = "comboDestination" + i;
                m_Combos.Add(C);
                Controls.Add(C);
            }
            Name = "UC_Destination";
            Size = new System.Drawing.Size(828, 237);
            ResumeLayout(false);
            Load += (s, e) => FillCombos();
        }

        void FillCombos()
        {
            if (CConfig.Nogo) return;
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            bool open = GSM.Open(null) == 0;
            for (int i = 1; i <= 6; i++)
            {
                m_Combos[i - 1].SetLabel(CConfig.ColumnGet("DESTINATION" + i, "Destination " + i));
                if (open) GSM.FillComboBox2(m_Combos[i - 1].comboBox, "SELECT DISTINCT Destination" + i + " FROM t_journal", true);
            }
            if (open) GSM.Close();
        }

        /// <summary>Text of field Num (1..6).</summary>
        public string GetDestination(int Num)
        {
            return m_Combos[Num - 1].GetText().Trim();
        }

        /// <summary>False, with a message, when a shown field is empty.</summary>
        public bool CheckNotNull()
        {
            List<string> empty = new List<string>();
            foreach (UC_MyCombo C in m_Combos)
                if (C.Visible && C.GetText().Trim().Length == 0) empty.Add(C.GetLabel());
            if (empty.Count == 0) return true;
            Local.MsgBox("Champs vides : " + string.Join(", ", empty), "Empty fields: " + string.Join(", ", empty));
            return false;
        }
    }
}
