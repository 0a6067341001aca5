using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TelneRo;
using FenviRia;

namespace IxroZa
{
    /// <summary>
    /// Label layout editor: for the line chosen in the list, X, Y, font ("10B" = bold 10) and
    /// length are edited in CConfBC (X1..Y6, F1..F6, L1..L6); the preview redraws a sample label
    /// with LabelManager after each change. The caller saves CConfBC.
    /// </summary>
    public class UC_LabelDesign : UserControl
    {
        private ComboBox m_Line = new ComboBox();
        private AdjustControl m_X = new AdjustControl();
        private AdjustControl m_Y = new AdjustControl();
        private AdjustControl m_L = new AdjustControl();
        private TextBox m_F = new TextBox();
        private Label m_FTitle = new Label();
        private Label m_Error = new Label();
        private PictureBox m_Preview = new PictureBox();
        private static CLabel4 m_Sample = new CLabel4("Ligne 1", "Ligne 2", "123456789012", "Ligne 4", "Ligne 5", "Ligne 6");
        private string m_File = null;

        public UC_LabelDesign()
        {
            m_Line.SetBounds(4, 4, 120, 28);
            m_Line.DropDownStyle = ComboBoxStyle.DropDownList;
            m_X.SetBounds(4, 36, 256, 41);
            m_Y.SetBounds(4, 78, 256, 41);
            m_FTitle.SetBounds(4, 128, 100, 24);
            m_F.SetBounds(148, 124, 64, 28);
            m_L.SetBounds(4, 156, 256, 41);
            m_Error.SetBounds(4, 196, 256, 20);
            m_Preview.SetBounds(270, 4, 540, 200);
            m_Preview.SizeMode = PictureBoxSizeMode.Zoom;
            m_Preview.BorderStyle = BorderStyle.FixedSingle;
            m_FTitle.Text = Local.Text("Police", "Font");
            m_Line.SelectedIndexChanged += (s, e) => LoadLine();
            m_F.TextChanged += (s, e) => { SetField("F", m_F.Text); };
            Controls.AddRange(new Control[] { m_Line, m_X, m_Y, m_FTitle, m_F, m_L, m_Error, m_Preview });
        }

        /// <summary>The label file: setting it reads CConfBC from it (section ETIQUETTE).</summary>
        public string m_FileName
        {
            get { return m_File; }
            set
            {
                m_File = value;
                CConfBC.Open(value, "ETIQUETTE", false);
                LoadLine();
            }
        }

        public void Set()
        {
            m_Line.Items.Clear();
            for (int i = 1; i <= 6; i++)
                m_Line.Items.Add(Local.Text("Ligne ", "Line ") + i);
            m_Line.SelectedIndex = 0;
        }

        public void HideLine4() { HideLine(4); }
        public void HideLine5() { HideLine(5); }
        public void HideLine6() { HideLine(6); }
        private void HideLine(int Line)
        {
            m_Line.Items.Remove(Local.Text("Ligne ", "Line ") + Line);
            if (m_Line.SelectedIndex < 0 && m_Line.Items.Count > 0)
                m_Line.SelectedIndex = 0;
        }

        // Number of the line chosen in the list (its text ends with the number).
        private string LineNumber()
        {
            string S = (string)m_Line.SelectedItem;
            return S == null ? null : S.Substring(S.Length - 1);
        }

        private static FieldInfo Field(string Name)
        {
            return typeof(CConfBC).GetField(Name);
        }

        private void SetField(string Prefix, object Value)
        {
            string N = LineNumber();
            if (N == null)
                return;
            Field(Prefix + N).SetValue(null, Value);
            PrintLabel();
        }

        private void LoadLine()
        {
            string N = LineNumber();
            if (N == null)
                return;
            m_X.Set("X", null, (int)Field("X" + N).GetValue(null), 1, V => SetField("X", Tools.ConvToInt(V)), false);
            m_Y.Set("Y", null, (int)Field("Y" + N).GetValue(null), 1, V => SetField("Y", Tools.ConvToInt(V)), false);
            m_L.Set(Local.Text("Longueur", "Length"), null, (int)Field("L" + N).GetValue(null), 1, V => SetField("L", Tools.ConvToInt(V)), false);
            m_F.Text = (string)Field("F" + N).GetValue(null);
            PrintLabel();
        }

        /// <summary>Draws the sample label into the preview; a layout error is shown below.</summary>
        public void PrintLabel()
        {
            Bitmap Img = new Bitmap(Math.Max(CConfBC.m_AreaX, 1), Math.Max(CConfBC.m_AreaY, 1));
            using (Graphics G = FendatraImage.PrepareGraphics(null, Img, m_Preview, CConfBC.m_Rotation != 0))
            {
                int Err = LabelManager.DrawLabel(G, m_Sample, new PointF(CConfBC.m_OffsetX, CConfBC.m_OffsetY));
                m_Error.Text = Err == 0 ? "" : CLabel2.ErrorMsg;
            }
            m_Preview.Refresh();
        }
    }
}
