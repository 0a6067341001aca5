using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Entry of a licence code (a number). m_Code is 0 when nothing valid is entered or the form
	/// is cancelled. Only a user with the administration right (bit 7) may enter it.
	/// </summary>
	public class InputCodeForm : Form
	{
		public ulong m_Code = 0;
		TextBox textBoxCode = new TextBox();
		Button buttonOK = new Button();
		Button buttonCancel = new Button();

		public InputCodeForm()
		{
			Text = Local.Text("Code de licence", "License code");
			ClientSize = new Size(340, 120);
			StartPosition = FormStartPosition.CenterScreen;
			textBoxCode.SetBounds(12, 12, 316, 24);
			buttonCancel.SetBounds(12, 55, 150, 50);
			buttonCancel.Text = Local.Text("Annuler", "Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonOK.SetBounds(178, 55, 150, 50);
			buttonOK.Text = "OK";
			buttonOK.Click += (s, e) => {
				if (!ulong.TryParse(textBoxCode.Text.Trim(), out m_Code)) m_Code = 0;
				DialogResult = DialogResult.OK;
			};
			Controls.AddRange(new Control[] { textBoxCode, buttonCancel, buttonOK });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>Shows the text (the serial the code is asked for) as the form's title.</summary>
		public void SetText(string text)
		{
			Text = text;
		}

		public void SetRights(uint rights)
		{
			buttonOK.Enabled = Tools.TestBit(rights, 7);
		}
	}
}
