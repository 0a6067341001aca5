/*
 * Shows a selection dialog built around one combo box. A caller sets colours and the autocomplete
 * option, fills the list with Set or SetFromFile, and reads the choice with GetString once the
 * dialog has closed. Load applies the stored colours and switches the button captions to English
 * when Local.French() is false. Validate and the Enter key close the dialog with OK, and Cancel
 * closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TelneRo
{
	public partial class FendatraSelectCombo : Form
	{
		/// <summary>
		/// These are applied only in Load, so SetColors must come before the form is shown.
		/// </summary>
		private Color m_BackColor;
		private Color m_ControlColor;

		public FendatraSelectCombo()
		{
			InitializeComponent();
		}
		private void F_FendatraSelectCombo_Load(object sender, EventArgs e)
		{
			FendatraDesign.ChangeAppearance(this, m_BackColor, m_ControlColor);
			if (!Local.French())
			{
				buttonCancel.Text = "Cancel";
				buttonValidate.Text = "Validate";
			}
			
		}

		/// <summary>
		/// Only Set and SetFromFile read this flag, so SetAutoComplete has to be called before them
		/// to take effect.
		/// </summary>
		private bool m_AutoComplete = false;
		public void Clear()
		{
			comboBox1.Items.Clear();
		}
		public void SetText(string str)
		{
			comboBox1.Text = str;
		}
		public void SetColors (Color backColor, Color controlColor)
		{
			m_BackColor = backColor;
			m_ControlColor = controlColor;
		}
		public void Set(List<string> List, string question, string title = "Sélection")
		{
			label1.Text = question;
			Text = title;
			if (m_AutoComplete) FendatraCombo.FillAutoCompletion(comboBox1, List);

			foreach (string str in List)
			{
				// Null entries are not added as items.
				if (str == null) continue;
				comboBox1.Items.Add(str);
			}
		}
		public void Set(List<object> objClient, string question, string title = "Sélection")
		{
			Set(Tools.ConvObjListToStringList(objClient), question, title);
		}
		public void SetFromFile(string fileName, string question, string title = "Sélection", bool shortText = false)
		{
			label1.Text = question;
			Text = title;
			if (!shortText)
				FendatraCombo.LoadComboBox(comboBox1, fileName);
			else FendatraCombo.LoadComboBox5(comboBox1, fileName);

			List<object> List = new List<object>();
			// The file is read a second time into a list that is used only for autocompletion, and
			// only when the list is non-empty and the flag is set.
			FendatraFile.FileToList(fileName, List);
			if (List.Count > 0 && m_AutoComplete) FendatraCombo.FillAutoCompletion(comboBox1, List);
		}
		public void SetSelectedIndex(int index)
		{
			comboBox1.SelectedIndex = index;
		}
		public void SetReadOnly()
		{
			// With DropDownList the user cannot type, so only items in the list can be chosen.
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
		}
		/// <summary>
		/// If the user typed "abc" without picking an item, SelectedIndex stays -1 and the result
		/// is "", unless authorizeTypedValue returns the typed text as it is.
		/// </summary>
		public string GetString(bool authorizeTypedValue = false)
		{
			if (authorizeTypedValue)
			{
				return comboBox1.Text;
			}
			else
			if (comboBox1.SelectedIndex == -1 || string.IsNullOrEmpty(comboBox1.Text)) return "";
			return comboBox1.SelectedItem.ToString();
		}
		public void SetAutoComplete(bool autoComplete)
		{
			m_AutoComplete = autoComplete;
		}
		public void SetAutoCompletionSource(List<object> List)
		{
			List<string> l = Tools.ConvObjListToStringList(List);

			string[] ArrayNames = l.ToArray();
			AutoCompleteStringCollection dataSource = new AutoCompleteStringCollection();
			dataSource.AddRange(ArrayNames);
			// This source works independently of m_AutoComplete and replaces any earlier custom
			// source.
			comboBox1.AutoCompleteCustomSource = dataSource;
			comboBox1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			comboBox1.AutoCompleteSource = AutoCompleteSource.CustomSource; ;
		}

		public void DisableCancelButton()
		{
			buttonCancel.Visible = false;
		}
		private void ButtonValidate_Click(object sender, EventArgs e)
		{
			// DialogResult is set before Close so the caller of ShowDialog receives OK.
			DialogResult = DialogResult.OK;
			Close();
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter accepts the dialog, and every other key passes through to the combo box
			// unchanged.
			if (e.KeyChar != '\r') return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
