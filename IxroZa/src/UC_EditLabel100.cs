using System.Collections.Generic;
using System.Windows.Forms;
using TelneRo;
using FenviRia;

namespace IxroZa
{
    /// <summary>
    /// Six-line label of a page table. The model, in GSM.ini section LABEL100_&lt;TABLE&gt; keys
    /// LINE1..LINE6, names the column printed on each line; the six boxes hold a label typed by
    /// hand for a test print.
    /// </summary>
    public class UC_EditLabel100 : UserControl
    {
        private Label[] m_Titles = new Label[6];
        private TextBox[] m_Texts = new TextBox[6];
        private List<string> m_Columns = new List<string>();

        public UC_EditLabel100()
        {
            for (int i = 0; i < 6; i++)
            {
                m_Titles[i] = new Label();
                m_Titles[i].SetBounds(4, 8 + 36 * i, 300, 28);
                m_Texts[i] = new TextBox();
                m_Texts[i].SetBounds(310, 4 + 36 * i, 400, 28);
                Controls.Add(m_Titles[i]);
                Controls.Add(m_Texts[i]);
            }
        }

        public void Set(string TableName)
        {
            m_Columns.Clear();
            for (int i = 0; i < 6; i++)
            {
                string Col = CConfig.GetValue("LABEL100_" + TableName.ToUpper(), "LINE" + (i + 1), "");
                m_Columns.Add(Col);
                m_Titles[i].Text = Local.Text("Ligne ", "Line ") + (i + 1) + " : " + Col;
            }
        }

        /// <summary>The six columns of the model ("" for a line without one), null when the model names none.</summary>
        public List<string> GetLabelColumns()
        {
            return m_Columns.Exists(C => C != "") ? m_Columns : null;
        }

        public CLabel4 GetLabel()
        {
            return new CLabel4(m_Texts[0].Text, m_Texts[1].Text, m_Texts[2].Text, m_Texts[3].Text, m_Texts[4].Text, m_Texts[5].Text);
        }
    }
}
