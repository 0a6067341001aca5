/*
 * A modal dialog that can show a plain message, a long scrolling message, a three-way choice, an
 * image, or one or two text fields with labels. Callers first call the setup methods
 * (ShowYesButton, ShowCancelButton, SetTitle, SetColors, SetFont, SetMultiLinesInput1/2), then
 * exactly one showing method (Show, ShowLongMessage, Choices, GetString, GetStringTupple, GetInt),
 * which blocks in ShowDialog and reads the controls once it returns. The Load handler applies the
 * title, position, font and label heights just before display. The buttons and the Enter and
 * Escape keys in the fields all end the dialog by setting DialogResult and closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneRo {
	/// <summary>
	/// Modal dialog for messages and one or two text inputs; results are read from m_Resp,
	/// DialogResult and the text boxes after ShowDialog returns.
	/// </summary>
	public class FendatraMessageForm : Form {
		/// <summary>
		/// Both labels are read-only, borderless, multiline text boxes, so a long message can be
		/// given scroll bars.
		/// </summary>
		private TextBox label1;
		private FendatraRButton buttonYes;
		private TextBox textBox1;
		private FendatraRButton buttonChoice;
		private TextBox label2;
		private TextBox textBox2;
		private FendatraRButton buttonCancel;
		private TableLayoutPanel panelButtons;
		private TableLayoutPanel panelFields;

		/// <summary>
		/// Zero keeps the designer font; the Load handler builds a new font only when this is
		/// non-zero.
		/// </summary>
		private float m_FontSize = 0;
		/// <summary>
		/// Set true only by the yes path; Escape and Cancel leave it false.
		/// </summary>
		public bool m_Resp = false;
		public bool m_Cancel = false;
		public Point m_Position = new Point(400, 400);

		/// <summary>
		/// When set, Enter refuses to close while the first field is empty.
		/// </summary>
		public bool m_NeedResult = false;
		private string m_Title = "";

		public FendatraMessageForm() {
			InitializeComponent();
			// By default the dialog shows one label, one field, OK and the middle button; the
			// two-field and cancel modes turn the hidden controls back on.
			buttonCancel.Visible = false;
			textBox2.Visible = false;
			label2.Visible = false;
		}

		#region Utile
		/// <summary>
		/// Point just below a control, or at its top when hidden, so hidden controls take no space.
		/// </summary>
		private Point Next(Control Ctl, int DX = 0, int DY = 0) {
			int Y = Ctl.Location.Y;
			if (Ctl.Visible) Y += Ctl.Height;
			return new Point(Ctl.Location.X + DX, Y + DY);
		}
		#endregion

		private void DisplayMessage(string Txt) {
			// Matching the form colour makes the read-only box look like a plain label.
			label1.BackColor = this.BackColor;
			label1.Text = Txt;
			// Apparait parfois message d'erreur sous MF5
			try {
				// Exceptions from ShowDialog are swallowed, so callers continue with whatever the
				// text boxes hold.
				ShowDialog();
			} catch { }
		}

		private int GetHeight(TextBox TB) {
			// Only "\r\n" splits lines, so a lone "\n" stays inside one line, and empty text still
			// counts as one line.
			string[] lines = TB.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
			int Nb = lines.Length;
			// Height is lines times the form font height; 3 lines at 16 gives 48, and the box gets
			// 10 more for padding.
			int Height = Nb * FontHeight;
			TB.Height = Height + 10;
			return Height;
		}

		public void ShowCancelButton(string txt) {
			buttonCancel.Visible = true;
			buttonCancel.Text = txt;
		}

		private void AdjustLabelHeight(TextBox label, int lineIndex) {
			// Take into account the width of the dialog
			Size constrainedSize = new Size(this.Width, int.MaxValue);
			Size textSize = TextRenderer.MeasureText(label.Text, label.Font, constrainedSize, TextFormatFlags.WordBreak);
			// The cap keeps a long message at 200 pixels high; ShowLongMessage adds a vertical
			// scroll bar for the rest.
			if (textSize.Height > 200) textSize.Height = 200;
			label.Height = textSize.Height;
		}

		private void MyResize() {
			AdjustLabelHeight(label1, 0);
			// label2 is measured even when hidden, so its height is ready if a two-field mode
			// shows it.
			AdjustLabelHeight(label2, 2);
			CenterToScreen();
		}


		private void MessageForm_Load(object sender, EventArgs e) {
			if (m_Title.IsValidString()) this.Text = m_Title;
			// Set before MyResize, whose CenterToScreen overrides this position.
			Location = m_Position;
			if (buttonYes.Visible) buttonYes.Focus();
			// Select runs after the button's Focus call, so a visible field takes the focus
			// instead of the OK button.
			if (textBox1.Visible) textBox1.Select();
			if (m_FontSize != 0) {
				// Font change comes before MyResize so label heights are measured with the new
				// size.
				this.Font = new Font(this.Font.FontFamily, m_FontSize);
				this.Invalidate();
			}

			label1.BackColor = this.BackColor;
			label2.BackColor = this.BackColor;
			MyResize();
		}

		/// <summary>
		/// The OK button and Enter in either field both come here, so all three report the same OK
		/// result.
		/// </summary>
		private void ButtonYesClose() {
			this.DialogResult = DialogResult.OK;
			m_Resp = true;
			this.Close();
		}
		private void buttonYesClose_Click(object sender, EventArgs e) {
			ButtonYesClose();
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			// Clears the first field so callers reading it after Cancel get an empty result rather
			// than the default.
			textBox1.Text = null;
			this.DialogResult = DialogResult.Cancel;
			m_Resp = false;
			this.Close();
		}
		public void SetTitle(string title) {
			m_Title = title;
		}

		public void ShowYesButton(string txt) {
			buttonYes.Visible = true;
			buttonYes.Text = txt;
		}

		public void Show(string Txt) {
			// The cancel button stays hidden unless ShowCancelButton was called first, so normally
			// only OK remains.
			this.Text = "Message";
			buttonChoice.Visible = false;
			textBox1.Visible = false;
			DisplayMessage(Txt);
		}
		/// <summary>
		/// Five visible rows: with a font height of 16 this gives (16 + 2) * 5 = 90.
		/// </summary>
		private void SetMultiLinesInput(TextBox txtBox) {
			txtBox.ScrollBars = ScrollBars.Both;
			txtBox.Multiline = true;
			// Een regel is Font.Height + 2
			txtBox.Height = (txtBox.Font.Height + 2) * 5;
		}
		public void SetMultiLinesInput1() {
			SetMultiLinesInput(textBox1);
		}
		public void SetMultiLinesInput2() {
			SetMultiLinesInput(textBox2);
		}
		public void SetTextBoxFullWidth() {
			textBox1.Width = label1.Width;
			textBox2.Width = label2.Width;
		}
		public void ShowLongMessage(string txt) {
			buttonChoice.Visible = false;
			textBox1.Visible = false;
			// Works with the 200-pixel height cap in AdjustLabelHeight, so text beyond it can be
			// scrolled.
			label1.ScrollBars = ScrollBars.Vertical;
			DisplayMessage(txt);
		}

		/// <summary>
		/// Three answers: Choice1 (OK button) gives 3, Choice2 (middle button) 2, Choice3 (Cancel button) 1.
		/// </summary>
		public int Choices(string Question, string Choice1, string Choice2, string Choice3) {
			ShowYesButton(Choice1);
			buttonChoice.Visible = true;
			buttonChoice.Text = Choice2;
			ShowCancelButton(Choice3);
			textBox1.Visible = false;
			DisplayMessage(Question);
			// Cancel, and any other result that is neither OK nor Retry, maps to 1.
			if (DialogResult == DialogResult.OK) return 3;
			return DialogResult == DialogResult.Retry ? 2 : 1;
		}
		private void buttonChoice_Click(object sender, EventArgs e) {
			// Retry serves only to mark the middle button; m_Resp is not changed here.
			this.DialogResult = DialogResult.Retry;
			this.Close();
		}

		public void SetColors(Color c1, Color c2) {
			FendatraDesign.ChangeAppearance(this, c1, c2);
		}

		public void SetFont(int Size) {
			this.Font = new Font("Century Gothic", Size);
			foreach (Control Ctl in this.Controls)
				Ctl.Font = this.Font;
		}

		/// <summary>
		/// Txt1 and Txt2 go in as the label texts and come back holding the two answers;
		/// DefaultStr1 and DefaultStr2 fill the fields beforehand.
		/// </summary>
		public void GetString(ref string Txt1, string DefaultStr1, ref string Txt2, string DefaultStr2) {
			textBox1.Visible = true;
			textBox2.Visible = true;
			label1.Visible = true;
			label2.Visible = true;
			buttonChoice.Visible = false;
			textBox1.Text = DefaultStr1;
			textBox2.Text = DefaultStr2;
			textBox1.Focus();
			label1.Text = Txt1;
			label2.Text = Txt2;
			try {
				// Only this overload resizes before showing, so label heights here reflect the new
				// text before display.
				MyResize();
				ShowDialog();
			} catch { }
			Txt1 = textBox1.Text;
			Txt2 = textBox2.Text;
		}
		/// <summary>
		/// Here the titles are the label texts, while text1 and text2 both fill the fields
		/// beforehand and receive the answers.
		/// </summary>
		public void GetString(string title1, ref string text1, string title2, ref string text2) {
			textBox1.Visible = true;
			textBox2.Visible = true;
			label1.Visible = true;
			label2.Visible = true;
			buttonChoice.Visible = false;
			textBox1.Text = text1;
			textBox2.Text = text2;
			textBox1.Focus();
			label1.Text = title1;
			label2.Text = title2;
			// Apparait parfois message d'erreur sous MF5
			try {
				ShowDialog();
			} catch { }
			text1 = textBox1.Text;
			text2 = textBox2.Text;
		}
		/// <summary>
		/// Same layout as the GetString overloads, but the answers come back as a pair (first
		/// field, second field) and the arguments are left untouched.
		/// </summary>
		public Tuple<string, string> GetStringTupple(string Txt1, string DefaultStr1, string Txt2, string DefaultStr2) {
			textBox1.Visible = true;
			textBox2.Visible = true;
			label1.Visible = true;
			label2.Visible = true;
			buttonChoice.Visible = false;
			textBox1.Text = DefaultStr1;
			textBox2.Text = DefaultStr2;
			textBox1.Focus();
			label1.Text = Txt1;
			label2.Text = Txt2;
			// Apparait parfois message d'erreur sous MF5
			try {
				ShowDialog();
			} catch { }
			return Tuple.Create(textBox1.Text, textBox2.Text);
		}
		/// <summary>
		/// Caret goes to the end of the default answer unless selectedText asks to select it all;
		/// Answer must not be null.
		/// </summary>
		public string GetString(string Question, string Answer = "", string Title = null, bool selectedText = false) {
			this.Text = "Question";
			if (Title != null) this.Text = Title;
			// The same text is used for the caret position below, so Answer is dereferenced there.
			textBox1.Text = Answer;
			buttonChoice.Visible = false;
			textBox1.Visible = true;
			if (selectedText)
				textBox1.SelectAll();
			else
				textBox1.SelectionStart = Answer.Length;

			textBox1.Focus();
			DisplayMessage(Question);
			return textBox1.Text;
		}
		public string GetString2(string Txt, string Answer = "") {
			return GetString(Txt, Answer);
		}

		public int GetInt(string TXT) {
			string Ret = GetString(TXT);
			// GetString returns the box text, which is not null after a normal close, so this
			// mainly guards the cleared Cancel path.
			if (Ret == null) return 0;
			return Tools.ConvToInt(Ret);
		}

		public void SetImage(string ImageFile, string Txt) {
			textBox1.Visible = false;
			label1.Visible = false;
			// The text is stored on the hidden label; only the stretched background image is seen.
			label1.Text = Txt;
			buttonChoice.Visible = false;
			// The form keeps this image as its background; Dispose releases it when the form is
			// disposed.
			this.BackgroundImage = Image.FromFile(ImageFile);
			this.BackgroundImageLayout = ImageLayout.Stretch;
			// Fixed 500 by 500 since the background image is stretched to fill the form.
			this.Size = new Size(500, 500);
		}

		#region TxtOrNum
		private void TextBox1_KeyPress(object sender, KeyPressEventArgs e) {
			// Verification is on the fly
			if (e.KeyChar == 27) {
				// Escape behaves like the Cancel button: the field is emptied and the result is
				// Cancel.
				textBox1.Text = null;
				this.DialogResult = DialogResult.Cancel;
				Close();
			} else if (e.KeyChar == '\r') {
				if (m_NeedResult && textBox1.Text == "") {
					Local.MsgBox("Vous devez remplir le champ", "You need fill the field");
				} else {
					// With a single field Enter confirms; with two it moves on to the second
					// field.
					if (!textBox2.Visible) {
						ButtonYesClose();
					}
					textBox2.Focus();
				}
			}
		}
		private void textBox2_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar != '\r') return;
			// Enter in the second field still checks only the first field, which is the one
			// m_NeedResult requires.
			if (m_NeedResult && textBox1.Text == "") {
				Local.MsgBox("Vous devez remplir le champ", "You need fill the field");
			} else
				ButtonYesClose();
		}
		#endregion
		#region Dispose
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// Frees the image loaded by SetImage along with the form.
			if (disposing && this.BackgroundImage != null) {
				this.BackgroundImage.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.TextBox();
			this.buttonYes = new TelneRo.FendatraRButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.buttonChoice = new TelneRo.FendatraRButton();
			this.label2 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.buttonCancel = new TelneRo.FendatraRButton();
			this.panelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.panelFields = new System.Windows.Forms.TableLayoutPanel();
			this.panelButtons.SuspendLayout();
			this.panelFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.label1.Multiline = true;
			this.label1.Name = "label1";
			this.label1.ReadOnly = true;
			this.label1.Size = new System.Drawing.Size(450, 48);
			this.label1.TabIndex = 1;
			// 
			// buttonYes
			// 
			this.buttonYes.BorderRadius = 7;
			this.buttonYes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonYes.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.buttonYes.Location = new System.Drawing.Point(320, 11);
			this.buttonYes.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(146, 46);
			this.buttonYes.TabIndex = 1;
			this.buttonYes.Text = "OK";
			this.buttonYes.UseVisualStyleBackColor = true;
			this.buttonYes.Click += new System.EventHandler(this.buttonYesClose_Click);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.Window;
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.textBox1.Location = new System.Drawing.Point(16, 76);
			this.textBox1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(450, 27);
			this.textBox1.TabIndex = 4;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox1_KeyPress);
			// 
			// buttonChoice
			// 
			this.buttonChoice.BorderRadius = 7;
			this.buttonChoice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonChoice.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.buttonChoice.Location = new System.Drawing.Point(168, 11);
			this.buttonChoice.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.buttonChoice.Name = "buttonChoice";
			this.buttonChoice.Size = new System.Drawing.Size(140, 46);
			this.buttonChoice.TabIndex = 5;
			this.buttonChoice.Text = "Choice";
			this.buttonChoice.UseVisualStyleBackColor = true;
			this.buttonChoice.Click += new System.EventHandler(this.buttonChoice_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Control;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.label2.Location = new System.Drawing.Point(16, 115);
			this.label2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.label2.Multiline = true;
			this.label2.Name = "label2";
			this.label2.ReadOnly = true;
			this.label2.Size = new System.Drawing.Size(450, 48);
			this.label2.TabIndex = 6;
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.SystemColors.Window;
			this.textBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox2.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.textBox2.Location = new System.Drawing.Point(16, 175);
			this.textBox2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(450, 27);
			this.textBox2.TabIndex = 7;
			this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BorderRadius = 7;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonCancel.Font = new System.Drawing.Font("Century Gothic", 9.75F);
			this.buttonCancel.Location = new System.Drawing.Point(16, 11);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(140, 46);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.ColumnCount = 3;
			this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
			this.panelButtons.Controls.Add(this.buttonCancel, 0, 0);
			this.panelButtons.Controls.Add(this.buttonChoice, 1, 0);
			this.panelButtons.Controls.Add(this.buttonYes, 2, 0);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 367);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
			this.panelButtons.RowCount = 1;
			this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.panelButtons.Size = new System.Drawing.Size(482, 68);
			this.panelButtons.TabIndex = 11;
			// 
			// panelFields
			// 
			this.panelFields.AutoSize = true;
			this.panelFields.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelFields.ColumnCount = 1;
			this.panelFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.panelFields.Controls.Add(this.label1, 0, 0);
			this.panelFields.Controls.Add(this.textBox1, 0, 1);
			this.panelFields.Controls.Add(this.textBox2, 0, 3);
			this.panelFields.Controls.Add(this.label2, 0, 2);
			this.panelFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFields.Location = new System.Drawing.Point(0, 0);
			this.panelFields.Name = "panelFields";
			this.panelFields.Padding = new System.Windows.Forms.Padding(10);
			this.panelFields.RowCount = 4;
			this.panelFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.panelFields.Size = new System.Drawing.Size(482, 367);
			this.panelFields.TabIndex = 12;
			// 
			// MessageForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(482, 435);
			this.ControlBox = false;
			this.Controls.Add(this.panelFields);
			this.Controls.Add(this.panelButtons);
			this.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.Name = "FendatraMessageForm";
			this.Text = "Message";
			this.Load += new System.EventHandler(this.MessageForm_Load);
			this.panelButtons.ResumeLayout(false);
			this.panelFields.ResumeLayout(false);
			this.panelFields.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
