using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Date dialog (or period: begin and end dates after SetPeriod). OK gives DialogResult.OK,
	/// Cancel or closing gives Cancel and m_Cancel.
	/// </summary>
	public class FendatraDatePicker : Form
	{
		public bool m_Cancel = true;
		Label label1 = new Label();
		DateTimePicker dateTimePicker1 = new DateTimePicker();
		DateTimePicker dateTimePicker2 = new DateTimePicker();
		Button buttonOK = new Button();
		Button buttonCancel = new Button();

		public FendatraDatePicker()
		{
			Text = "Date";
			ClientSize = new Size(360, 170);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			label1.SetBounds(12, 12, 336, 40);
			dateTimePicker1.SetBounds(12, 60, 160, 24);
			dateTimePicker2.SetBounds(188, 60, 160, 24);
			dateTimePicker2.Visible = false;
			buttonCancel.SetBounds(12, 110, 160, 45);
			buttonCancel.Text = Local.Text("Annuler", "Cancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonOK.SetBounds(188, 110, 160, 45);
			buttonOK.Text = "OK";
			buttonOK.Click += (s, e) => { m_Cancel = false; DialogResult = DialogResult.OK; Close(); };
			Controls.AddRange(new Control[] { label1, dateTimePicker1, dateTimePicker2, buttonCancel, buttonOK });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		public void Set(string text, string title)
		{
			label1.Text = text;
			Text = title;
		}
		public void SetColors(Color c1, Color c2)
		{
			FendatraDesign.ChangeAppearance(this, c1, c2);
		}
		public void SetDate(DateTime date)
		{
			if (date >= dateTimePicker1.MinDate && date <= dateTimePicker1.MaxDate) dateTimePicker1.Value = date;
		}
		/// <summary>
		/// Asks a period: the second date (the end) is shown.
		/// </summary>
		public void SetPeriod()
		{
			dateTimePicker2.Visible = true;
		}
		public DateTime GetDate() { return dateTimePicker1.Value; }
		public DateTime GetDateEnd() { return dateTimePicker2.Value; }
	}
}
