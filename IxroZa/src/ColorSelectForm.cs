using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Colours of the application: one colour per field (GSM.ini [APPARENCE] WINDOWS, BUTTONS,
	/// PANELS, TABLES as RRGGBB), chosen with the colour dialog; saving writes them, applies them
	/// to the settings and repaints the calling window.
	/// </summary>
	public class ColorSelectForm : Form
	{
		public bool m_Modif = false;
		Form m_Parent = null;
		string[] m_Fields = new string[0];
		Panel[] m_Swatches = new Panel[0];
		Label labelTitle = new Label();
		Button buttonSave = new Button(), buttonCancel = new Button { Text = "Annuler" };
		string m_ChooseText = "Choisir";

		public ColorSelectForm()
		{
			Size = new Size(380, 300);
			StartPosition = FormStartPosition.CenterParent;
			labelTitle.SetBounds(10, 10, 340, 22);
			buttonSave.Click += (s, e) => Save();
			buttonCancel.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { labelTitle, buttonSave, buttonCancel });
		}

		/// <summary>The [APPARENCE] keys shown, one line each with its current colour.</summary>
		public void InitField(string[] Fields)
		{
			m_Fields = Fields;
			m_Swatches = new Panel[Fields.Length];
			for (int i = 0; i < Fields.Length; i++)
			{
				Label l = new Label { Text = Fields[i] };
				l.SetBounds(10, 44 + i * 34, 110, 22);
				m_Swatches[i] = new Panel { BorderStyle = BorderStyle.FixedSingle };
				m_Swatches[i].SetBounds(125, 40 + i * 34, 60, 26);
				m_Swatches[i].BackColor = Fields[i] == "WINDOWS" ? CConfig.DesignColorWindow : Fields[i] == "BUTTONS" ? CConfig.DesignColorButton
					: Fields[i] == "PANELS" ? CConfig.DesignColorPanel : CConfig.DesignColorTable; // the colours in use, GSM.ini's or their defaults
				Button b = new Button { Text = m_ChooseText, Tag = i };
				b.SetBounds(195, 40 + i * 34, 100, 26);
				b.Click += (s, e) => Choose((int)((Button)s).Tag);
				Controls.AddRange(new Control[] { l, m_Swatches[i], b });
			}
			buttonSave.SetBounds(10, 50 + Fields.Length * 34, 110, 28);
			buttonCancel.SetBounds(130, 50 + Fields.Length * 34, 110, 28);
			ClientSize = new Size(ClientSize.Width, buttonSave.Bottom + 10);
		}

		/// <summary>Window repainted with the new colours (the application name is kept for the title).</summary>
		public void Set(Form Parent, string Application)
		{
			m_Parent = Parent;
			Text = Application;
		}

		public void SetFormTexts(string Colour, string Choose, string Save, string Custom, string Title)
		{
			m_ChooseText = Choose;
			foreach (Control c in Controls)
				if (c is Button && c.Tag is int) c.Text = Choose;
			buttonSave.Text = Save;
			labelTitle.Text = Title;
			Text = Colour;
		}

		void Choose(int i)
		{
			if (!m_Modif) return;
			using (ColorDialog d = new ColorDialog { Color = m_Swatches[i].BackColor, FullOpen = true })
				if (d.ShowDialog(this) == DialogResult.OK) m_Swatches[i].BackColor = d.Color;
		}

		void Save()
		{
			for (int i = 0; i < m_Fields.Length; i++)
			{
				Color c = m_Swatches[i].BackColor;
				CConfig.m_Session.Set("APPARENCE", m_Fields[i], c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2"));
				switch (m_Fields[i])
				{
					case "WINDOWS": CConfig.DesignColorWindow = c; break;
					case "BUTTONS": CConfig.DesignColorButton = c; break;
					case "PANELS": CConfig.DesignColorPanel = c; break;
					case "TABLES": CConfig.DesignColorTable = c; break;
				}
			}
			if (CConfig.m_Session.Save() != 0) MessageBox.Show("GSM.ini");
			if (m_Parent != null) CConfig.ChangeAppearance(m_Parent);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
