using System.Windows.Forms;

namespace TelneRo
{
    /// <summary>
    /// Progress of a long import: a small window shows the text and the count reached; it is
    /// reused from call to call and closes itself two seconds after the last one.
    /// </summary>
    public static class FendatraWait
    {
        static Form m_Form = null;
        static Label m_Label = null;
        static Timer m_Timer = null;

        public static void Launch(string Text, int Count)
        {
            if (m_Form == null || m_Form.IsDisposed)
            {
                m_Form = new Form();
                m_Form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                m_Form.StartPosition = FormStartPosition.CenterScreen;
                m_Form.Size = new System.Drawing.Size(320, 110);
                m_Form.Text = "GSM";
                m_Label = new Label();
                m_Label.Dock = DockStyle.Fill;
                m_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                m_Form.Controls.Add(m_Label);
                m_Timer = new Timer();
                m_Timer.Interval = 2000;
                m_Timer.Tick += (s, e) => { m_Timer.Stop(); m_Form.Close(); };
                m_Form.Show();
            }
            m_Label.Text = Text + " " + Count;
            m_Timer.Stop();
            m_Timer.Start();
            Application.DoEvents();
        }
    }
}
