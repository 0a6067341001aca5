using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Serial numbers of an input of N units: one scan per unit, each unknown and not yet
	/// entered. OK records each number as a lot of one unit with its logbook line; Cancel
	/// records the units without numbers. The product quantity grows by N either way (the
	/// caller saves the product).
	/// </summary>
	public class F_SerialInput : Form
	{
		LibGSM m_GSM;
		CProduct m_Product;
		int m_Count;
		string m_SousStock = "";
		List<string> m_Serials = new List<string>();
		TextBox textBoxSerial = new TextBox();
		ListBox listBox1 = new ListBox();
		Label labelCount = new Label();

		public F_SerialInput()
		{
			Text = Local.Text("Numéros de série", "Serial numbers");
			Size = new Size(380, 380);
			StartPosition = FormStartPosition.CenterParent;
			labelCount.SetBounds(10, 10, 340, 20);
			textBoxSerial.SetBounds(10, 35, 340, 25);
			listBox1.SetBounds(10, 65, 340, 210);
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = Local.Text("Annuler", "Cancel") };
			ok.SetBounds(10, 290, 100, 28);
			cancel.SetBounds(120, 290, 100, 28);
			textBoxSerial.KeyPress += (s, e) => { if (e.KeyChar == '\r') { e.Handled = true; AddSerial(); } };
			ok.Click += (s, e) => Valid();
			cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
			FormClosed += (s, e) => { if (DialogResult != DialogResult.OK) SaveWithoutSerials(); };
			Controls.AddRange(new Control[] { labelCount, textBoxSerial, listBox1, ok, cancel });
			CConfig.ChangeAppearance(this);
		}

		public void SetData(LibGSM GSM, CProduct Prod, int Count, string SousStock)
		{
			m_GSM = GSM;
			m_Product = Prod;
			m_Count = Count;
			m_SousStock = SousStock;
			m_Product.Quantite += Count;
			ShowCount();
		}

		void ShowCount()
		{
			labelCount.Text = m_Product.Reference + " : " + m_Serials.Count + " / " + m_Count;
		}

		/// <summary>Error text for a new serial number, or null when it can be taken.</summary>
		public static string CheckSerial(List<string> Entered, string Serial, int Count)
		{
			if (string.IsNullOrWhiteSpace(Serial)) return Local.Text("Numéro vide", "Empty number");
			if (Entered.Count >= Count) return Local.Text("Tous les numéros sont saisis", "All numbers are entered");
			if (Entered.Contains(Serial.Trim())) return Local.Text("Numéro déjà saisi: ", "Number already entered: ") + Serial;
			return null;
		}

		void AddSerial()
		{
			string serial = textBoxSerial.Text.Trim();
			string error = CheckSerial(m_Serials, serial, m_Count);
			if (error == null)
			{
				m_GSM.Open();
				if (m_GSM.GetLotByProdAndName(m_Product.Reference, serial) != null)
					error = Local.Text("Numéro de série existant: ", "Serial number exists: ") + serial;
				m_GSM.Close();
			}
			if (error != null)
			{
				FendatraFile.SoundBad();
				MessageBox.Show(error);
				return;
			}
			m_Serials.Add(serial);
			listBox1.Items.Add(serial);
			textBoxSerial.Text = "";
			ShowCount();
		}

		void Valid()
		{
			if (m_Serials.Count < m_Count)
			{
				MessageBox.Show(Local.Text("Il manque des numéros de série", "Serial numbers are missing"));
				return;
			}
			m_GSM.Open();
			foreach (string serial in m_Serials)
			{
				CLot lot = new CLot { Prod_Id = m_Product.Id, Reference = m_Product.Reference, Nom = serial, Qty = 1, Dlc = DateTime.Now };
				int err = m_GSM.InsertLot(lot);
				if (err == 0) err = m_GSM.InsertLogbook3("Entree", m_Product, 1, m_SousStock, lot, null, null, null);
				if (err != 0) MessageBox.Show(m_GSM.ErrorMsg);
			}
			m_GSM.Close();
			DialogResult = DialogResult.OK;
		}

		void SaveWithoutSerials()
		{
			m_GSM.Open();
			if (m_GSM.InsertLogbook3("Entree", m_Product, m_Count, m_SousStock, null, null, null, null) != 0)
				m_GSM.ErrorLogbook();
			m_GSM.Close();
		}
	}
}
