using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace SODA
{
    /// <summary>
    /// List field of a data record: a combo filled from a request on the SODA base, a text file
    /// or a list; a choice can refresh a child combo through the delegate.
    /// </summary>
    public class UC_FieldCombo : UC_Field
    {
        public delegate void MyDelegate(string Text);
        public ComboBox comboBox1;
        MyDelegate m_Changed = null;

        public UC_FieldCombo()
        {
            comboBox1 = new ComboBox();
            comboBox1.Location = new System.Drawing.Point(137, 0);
            comboBox1.Width = 270;
            comboBox1.SelectedIndexChanged += (s, e) => { if (m_Changed != null) m_Changed(comboBox1.Text); };
            Controls.Add(comboBox1);
            Name = "UserControlFieldCombo";
        }

        public void SetDelegate(MyDelegate Changed)
        {
            m_Changed = Changed;
        }

        /// <summary>Only the listed values can be chosen.</summary>
        public void SetReadOnly()
        {
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void RefreshCombo(string Sql)
        {
            string text = comboBox1.Text;
            comboBox1.Items.Clear();
            CSODALib Lib = new CSODALib();
            Lib.FillComboBox2(comboBox1, Sql);
            comboBox1.Text = text;
        }

        /// <summary>One value per line of FileName; Sorted orders them.</summary>
        public void FillCombo(string FileName, bool Sorted = false)
        {
            if (!File.Exists(FileName)) return;
            List<string> L = new List<string>(File.ReadAllLines(FileName));
            if (Sorted) L.Sort();
            FillComboFromList(L);
        }

        public void FillComboFromList(List<string> Values)
        {
            comboBox1.Items.Clear();
            foreach (string s in Values) if (Tools.IsValidString(s)) comboBox1.Items.Add(s);
        }

        /// <summary>The non-empty values among the six given.</summary>
        public List<string> SetListCombo(string V1, string V2, string V3, string V4, string V5, string V6)
        {
            List<string> L = new List<string>();
            foreach (string s in new[] { V1, V2, V3, V4, V5, V6 }) if (Tools.IsValidString(s)) L.Add(s);
            return L;
        }

        public override string GetValue()
        {
            return comboBox1.Text;
        }

        public override void SetTextBox(string Text)
        {
            if (comboBox1.DropDownStyle == ComboBoxStyle.DropDownList && Text != null && !comboBox1.Items.Contains(Text)) comboBox1.Items.Add(Text);
            comboBox1.Text = Text;
        }

        /// <summary>Chooses the Index-th value of the list.</summary>
        public void SetTextBox(int Index)
        {
            if (Index >= 0 && Index < comboBox1.Items.Count) comboBox1.SelectedIndex = Index;
        }
    }
}
