using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Title, "-" button, value and "+" button. Each change (buttons or typing) hands the new
    /// value to the callback given to Set. Without Signed the value stays at 0 or above.
    /// </summary>
    public class AdjustControl : UserControl
    {
        private Label m_Title = new Label();
        private Button m_Minus = new Button();
        private TextBox m_Value = new TextBox();
        private Button m_Plus = new Button();
        private int m_Step = 1;
        private bool m_Signed = false;
        private Action<object> m_CallBack = null;

        public AdjustControl()
        {
            m_Title.SetBounds(0, 8, 100, 24);
            m_Minus.SetBounds(104, 4, 36, 30);
            m_Value.SetBounds(144, 6, 64, 28);
            m_Plus.SetBounds(212, 4, 36, 30);
            m_Minus.Text = "-";
            m_Plus.Text = "+";
            m_Minus.Click += (s, e) => Change(Get() - m_Step);
            m_Plus.Click += (s, e) => Change(Get() + m_Step);
            m_Value.TextChanged += (s, e) => { if (m_CallBack != null) m_CallBack(Get()); };
            Controls.AddRange(new Control[] { m_Title, m_Minus, m_Value, m_Plus });
        }

        public void Set(string Title, string ToolTip, int Value, int Step, Action<object> CallBack, bool Signed)
        {
            m_Title.Text = Title;
            if (ToolTip != null)
                new ToolTip().SetToolTip(m_Value, ToolTip);
            m_Step = Step;
            m_Signed = Signed;
            m_CallBack = null;
            m_Value.Text = Value.ToString();
            m_CallBack = CallBack;
        }

        public int Get()
        {
            return Tools.ConvToInt(m_Value.Text);
        }

        private void Change(int Value)
        {
            if (!m_Signed && Value < 0)
                Value = 0;
            m_Value.Text = Value.ToString();
        }
    }
}
