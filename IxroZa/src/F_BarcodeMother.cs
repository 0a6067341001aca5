using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Base of the scan screens (F_BarCode, F_BarCodeDGV): an input box and an output box read
	/// by a scanner (Enter ends a code), the client / project / sub-stock / place choices that go
	/// with the movement, an optional quantity and the list of the codes booked.
	/// A scanned "INPUT" or "OUTPUT" switches box, a scanned client name selects the client.
	/// </summary>
	public class F_BarcodeMother : F_Mother
	{
		protected LibGSM m_GSM = null;
		public string m_Input = null;
		public string m_Output = null;
		protected decimal m_FirstQtyLabel = 0;
		protected string m_LastClient = "";
		protected string m_LastProject = "";
		protected string m_LastSousStock = "";
		protected bool m_Print = false;
		public bool m_Repeat = true;
		protected bool checkInput = true;
		protected bool checkOutput = false;
		protected int X = 20;
		protected int LineHeight = 35;

		protected TextBox textBoxInput = new TextBox(), textBoxOutput = new TextBox(), textBoxQty = new TextBox();
		protected ComboBox comboBoxClient = new ComboBox(), comboBoxProject = new ComboBox(), comboBoxSousStock = new ComboBox(),
			comboBoxPlace = new ComboBox(), comboBoxFamily = new ComboBox(), comboBoxCustom1 = new ComboBox(), comboBoxCustom2 = new ComboBox();
		protected Label labelClient = new Label(), labelProject = new Label(), labelSousStock = new Label(), labelPlace = new Label(),
			labelFamily = new Label(), labelInput = new Label(), labelOutput = new Label(), labelQty = new Label(), labelCount = new Label(),
			labelCustom1 = new Label(), labelCustom2 = new Label();
		protected Button buttonClient = new Button(), buttonQuit = new Button(), buttonClose = new Button(), buttonRFID = new Button(),
			buttonCustom1 = new Button(), buttonCameraInput = new Button(), buttonCameraOutput = new Button();
		protected CheckBox checkBoxRepeat = new CheckBox(), checkBoxWeb = new CheckBox(), checkBoxMaintenance = new CheckBox(), checkBoxPrint = new CheckBox();
		protected ListBox listBox1 = new ListBox();
		protected Timer timer1 = new Timer();

		public F_BarcodeMother()
		{
			foreach (Label l in new[] { labelClient, labelProject, labelSousStock, labelPlace, labelFamily, labelInput, labelOutput, labelQty, labelCustom1, labelCustom2 })
				l.AutoSize = true;
			labelCount.AutoSize = true;
			listBox1.Size = new Size(480, 200);
			buttonClient.Size = new Size(30, 26);
			buttonClient.Text = "...";
			buttonQuit.Size = buttonClose.Size = buttonRFID.Size = new Size(120, 30);	// high enough for the text of the form's font
			buttonQuit.Text = "Quitter";
			buttonQuit.Location = new Point(140 + 500, LineHeight);	// where Shown puts it (input column + 500): F_BarCode sizes the form from it
			buttonClose.Text = "Enregistrer";
			buttonRFID.Text = "RFID";
			buttonCameraInput.Text = buttonCameraOutput.Text = "Caméra";
			checkBoxRepeat.Text = "Répéter";
			checkBoxWeb.Text = "Web";
			checkBoxMaintenance.Text = "Maintenance";
			checkBoxPrint.Text = "Imprimer";
			foreach (CheckBox c in new[] { checkBoxRepeat, checkBoxWeb, checkBoxMaintenance, checkBoxPrint })
				c.AutoSize = true;
			timer1.Interval = 100;
			Controls.AddRange(new Control[] { labelClient, labelProject, labelSousStock, labelPlace, labelFamily, labelInput, labelOutput, labelQty,
				labelCount, labelCustom1, labelCustom2, comboBoxClient, comboBoxProject, comboBoxSousStock, comboBoxPlace, comboBoxFamily,
				comboBoxCustom1, comboBoxCustom2, textBoxInput, textBoxOutput, textBoxQty, buttonClient, buttonQuit, buttonClose, buttonRFID,
				buttonCustom1, buttonCameraInput, buttonCameraOutput, checkBoxRepeat, checkBoxWeb, checkBoxMaintenance, checkBoxPrint, listBox1 });

			// Which fields show follows the settings.
			labelClient.Visible = comboBoxClient.Visible = buttonClient.Visible = CConfig.Client;
			labelProject.Visible = comboBoxProject.Visible = CConfig.Affaire;
			labelSousStock.Visible = comboBoxSousStock.Visible = CConfig.SousStock != 0;
			labelPlace.Visible = comboBoxPlace.Visible = CConfig.Placement != CConfig.Placements.Standard;
			labelFamily.Visible = comboBoxFamily.Visible = CConfig.NumeroSerie == 3;
			labelQty.Visible = textBoxQty.Visible = CConfig.CodeBarre == CConfig.BC.QTY_4;
			labelCustom1.Visible = comboBoxCustom1.Visible = labelCustom2.Visible = comboBoxCustom2.Visible = buttonCustom1.Visible = false;
			checkBoxWeb.Visible = checkBoxMaintenance.Visible = checkBoxPrint.Visible = false;
			buttonRFID.Visible = File.Exists("RFID.txt");
			buttonCameraInput.Visible = buttonCameraOutput.Visible = File.Exists("CameraScan.exe");

			textBoxInput.KeyPress += (s, e) => { if (e.KeyChar == '\r') { e.Handled = true; InputKeyPressed(); } };
			textBoxOutput.KeyPress += (s, e) => { if (e.KeyChar == '\r') { e.Handled = true; OutputKeyPressed(); } };
			textBoxQty.KeyPress += (s, e) => { if (e.KeyChar == '\r') { e.Handled = true; Save(); } };
			buttonClose.Click += (s, e) => Save();
			buttonQuit.Click += (s, e) => ButtonQuit();
			buttonRFID.Click += (s, e) => ButtonRFID();
			buttonCameraInput.Click += (s, e) => CameraInput();
			buttonCameraOutput.Click += (s, e) => CameraOutput();
			Load += (s, e) => FillCombos();
			Shown += (s, e) => { buttonQuit.Location = new Point(X + 500, LineHeight); buttonClose.Location = new Point(X + 500, 2 * LineHeight);
				buttonRFID.Location = new Point(X + 500, 3 * LineHeight); checkBoxRepeat.Location = new Point(X + 500, 4 * LineHeight);
				buttonCameraInput.Location = new Point(textBoxInput.Right + 5, textBoxInput.Top);
				buttonCameraOutput.Location = new Point(textBoxOutput.Right + 5, textBoxOutput.Top);
				labelCount.Location = new Point(listBox1.Left, listBox1.Top - 18);
				(textBoxInput.Enabled ? textBoxInput : textBoxOutput).Focus(); };
		}

		void FillCombos()
		{
			if (m_GSM == null || m_GSM.Open() != 0) return;
			if (comboBoxClient.Visible) m_GSM.FillComboBox2(comboBoxClient, "SELECT Societe FROM t_clients ORDER BY Societe", true);
			if (comboBoxProject.Visible) m_GSM.FillComboBox2(comboBoxProject, "SELECT Societe FROM t_affaires ORDER BY Societe", true);
			if (comboBoxPlace.Visible) m_GSM.FillComboBox2(comboBoxPlace, "SELECT DISTINCT emplacement FROM t_places ORDER BY emplacement", true);
			if (comboBoxFamily.Visible) m_GSM.FillComboBox2(comboBoxFamily, "SELECT Reference FROM t_produits ORDER BY Reference", true);
			m_GSM.Close();
			comboBoxClient.Text = m_LastClient;
			comboBoxProject.Text = m_LastProject;
		}

		public virtual void Save() { }

		public virtual void InputKeyPressed()
		{
			checkInput = true;
			checkOutput = false;
			Save();
		}

		public virtual void OutputKeyPressed()
		{
			checkOutput = true;
			checkInput = false;
			Save();
		}

		/// <summary>Appends the code read by the RFID reader to the input box.</summary>
		public virtual void ButtonRFID()
		{
			textBoxInput.Text += CBarCodeRFID.GetText();
		}

		public virtual void CameraInput() { textBoxInput.Focus(); }

		public virtual void CameraOutput() { textBoxOutput.Focus(); }

		/// <summary>Leaves with nothing pending (m_Input null ends the caller's scan loop).</summary>
		public virtual void ButtonQuit()
		{
			m_Input = null;
			m_Output = null;
			Close();
		}

		/// <summary>
		/// Reads the code of the box just validated: 'I' or 'O' when it was the INPUT / OUTPUT
		/// keyword (focus moved to that box), 'C' when it named a client (now selected), 'X' for
		/// a product code to book.
		/// </summary>
		protected char ChangeField()
		{
			TextBox box = checkOutput ? textBoxOutput : textBoxInput;
			string code = box.Text.Trim();
			if (code.Equals("INPUT", StringComparison.OrdinalIgnoreCase) || code.Equals("OUTPUT", StringComparison.OrdinalIgnoreCase))
			{
				bool input = code.Equals("INPUT", StringComparison.OrdinalIgnoreCase) && textBoxInput.Enabled;
				box.Text = "";
				checkInput = input;
				checkOutput = !input;
				(input ? textBoxInput : textBoxOutput).Focus();
				return input ? 'I' : 'O';
			}
			if (comboBoxClient.Visible && code.Length > 0 && comboBoxClient.FindStringExact(code) >= 0)
			{
				comboBoxClient.Text = code;
				box.Text = "";
				return 'C';
			}
			return 'X';
		}

		/// <summary>Empties the boxes for the next scan, focus on the box last used.</summary>
		public void Clear()
		{
			textBoxInput.Text = "";
			textBoxOutput.Text = "";
			if (textBoxQty.Visible) textBoxQty.Text = "";
			(checkOutput || !textBoxInput.Enabled ? textBoxOutput : textBoxInput).Focus();
		}

		/// <summary>Places a visible control at (X, Y) and gives the next line's Y.</summary>
		protected int NextControl(Control Ctl, int Y)
		{
			if (!Ctl.Visible) return Y;
			Ctl.Location = new Point(X, Y);
			if (Ctl is ComboBox || Ctl is TextBox) Ctl.Width = 335;
			return Y + LineHeight;
		}

		protected void SetLocalTexts()
		{
			labelClient.Text = CConfig.GetValue("CLIENTS", "PAGE", Local.Text("Client", "Customer"));
			labelProject.Text = CConfig.GetValue("AFFAIRES", "PAGE", Local.Text("Affaire", "Project"));
			labelSousStock.Text = Local.Text("Sous-stock", "Substock");
			labelPlace.Text = Local.Text("Emplacement", "Place");
			labelFamily.Text = Local.Text("Référence", "Reference");
			labelInput.Text = Local.Text("Entrée", "Input");
			labelOutput.Text = Local.Text("Sortie", "Output");
			labelQty.Text = Local.Text("Quantité", "Quantity");
		}

		/// <summary>Code of a 2D label: the text before its first separator (GS, tab or '|'), printable characters only.</summary>
		protected string F2D_Filter(string Code)
		{
			if (Code == null) return null;
			string first = Code.Split('\x1D', '\t', '|')[0];
			string s = "";
			foreach (char c in first)
				if (!char.IsControl(c)) s += c;
			return s.Trim();
		}

		/// <summary>A quantity label reads "reference;quantity".</summary>
		protected bool IsQuantityLabel(string Code)
		{
			if (Code == null) return false;
			string[] a = Code.Split(';');
			return a.Length > 1 && Tools.IsNum(a[1]);
		}

		/// <summary>Product of a scanned code (quantity labels: the part before ';'); connection open.</summary>
		protected CProduct MyGetProduct(string Code)
		{
			if (Code == null) return null;
			if (IsQuantityLabel(Code)) Code = Code.Split(';')[0];
			return m_GSM.GetProductByReference(Code);
		}

		public string GetClient()
		{
			m_LastClient = comboBoxClient.Text;
			return m_LastClient;
		}

		public string GetProject()
		{
			m_LastProject = comboBoxProject.Text;
			return m_LastProject;
		}

		/// <summary>Books one unit of a product just created by its scan (input).</summary>
		protected int FastCreate(CProduct Prod)
		{
			int err = m_GSM.Open();
			if (err == 0) err = m_GSM.Operation(Prod, 1);
			m_GSM.Close();
			m_GSM.Error(err);
			return err;
		}

		/// <summary>Unknown code: gives it as second reference to a product the user names (connection open).</summary>
		protected void NewBarCodeAdd(string Code)
		{
			FendatraMessageForm f = new FendatraMessageForm();
			f.SetColors(BackColor, buttonQuit.BackColor);
			string reference = f.GetString(Local.Text("Référence du produit pour le code ", "Product reference for code ") + Code, "", null);
			if (!Tools.IsValidString(reference)) return;
			CProduct prod = m_GSM.GetProductByReference(reference);
			if (prod == null)
			{
				Local.MsgBox("Référence inconnue: ", "Unknown reference: ", reference);
				return;
			}
			prod.Ref[0] = Code;
			if (m_GSM.UpdateProduct(prod) != 0) m_GSM.Error();
		}

		public void DisableInput()
		{
			textBoxInput.Enabled = false;
			labelInput.Enabled = false;
			checkInput = false;
			checkOutput = true;
		}

		public void DisableOutput()
		{
			textBoxOutput.Enabled = false;
			labelOutput.Enabled = false;
			checkOutput = false;
			checkInput = true;
		}
	}
}
