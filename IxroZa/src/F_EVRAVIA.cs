using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// EVRAVIA (OEM 109) tables: BR receptions (t_br), stock-update log, sums per project
	/// (t_sommes), place flags (t_emplacements); the editable ones are saved back.
	/// </summary>
	public class F_CustomEVRAVIA : F_TableView
	{
		public void SetFormTitle(string Title) { Text = Title; }
		public void SetBr() { m_Sql = "SELECT * FROM t_br ORDER BY ID DESC"; m_Editable = true; }
		public void SetMAJStock() { m_Sql = "SELECT * FROM t_journal WHERE Type LIKE 'MAJ%' ORDER BY ID DESC"; }
		public void SetSumAffaire() { m_Sql = "SELECT affaire, SUM(quantite) AS quantite, SUM(quantite * prix) AS total FROM t_sommes GROUP BY affaire ORDER BY affaire"; }
		public void SetFlag() { Text = "Gestion des flags"; m_Sql = "SELECT * FROM t_emplacements ORDER BY emplacement"; m_Editable = true; }
	}

	/// <summary>EVRAVIA place management: the custom places (t_custom_places), editable.</summary>
	public class F_PlaceEvravia : F_TableView
	{
		public F_PlaceEvravia()
		{
			Text = "Gestion des emplacements";
			m_Sql = "SELECT ID, place, reference FROM t_custom_places ORDER BY place";
			m_Editable = true;
		}
	}

	/// <summary>
	/// EVRAVIA transfer of a quantity of a product (by Ref2 or reference) from one project to
	/// another (an output of the first and an input of the second in the logbook, stock
	/// unchanged) or, in place mode, from one place to another.
	/// </summary>
	public class F_TransfertEVRAVIA : Form
	{
		LibGSM m_GSM;
		bool m_Place = false;
		TextBox textBoxRef = new TextBox(), textBoxQty = new TextBox();
		ComboBox comboBoxFrom = new ComboBox(), comboBoxTo = new ComboBox();
		Label labelFrom = new Label { Text = "Affaire source" }, labelTo = new Label { Text = "Affaire destination" };
		Button buttonSave = new Button { Text = "Transférer" }, buttonQuit = new Button { Text = "Quitter" };

		public F_TransfertEVRAVIA()
		{
			Text = "Transfert";
			Size = new Size(460, 260);
			StartPosition = FormStartPosition.CenterParent;
			Control[] labels = { new Label { Text = "Référence (Ref2)" }, labelFrom, labelTo, new Label { Text = "Quantité" } };
			Control[] fields = { textBoxRef, comboBoxFrom, comboBoxTo, textBoxQty };
			for (int i = 0; i < 4; i++)
			{
				labels[i].SetBounds(10, 12 + i * 32, 140, 22);
				fields[i].SetBounds(155, 10 + i * 32, 270, 24);
			}
			buttonSave.SetBounds(10, 150, 110, 28);
			buttonQuit.SetBounds(130, 150, 110, 28);
			buttonSave.Click += (s, e) => Transfer();
			buttonQuit.Click += (s, e) => Close();
			Controls.AddRange(labels);
			Controls.AddRange(fields);
			Controls.AddRange(new Control[] { buttonSave, buttonQuit });
		}

		public void Set(LibGSM GSM) { m_GSM = GSM; }
		public void SetColors(Color Back, Color Buttons) { BackColor = Back; buttonSave.BackColor = buttonQuit.BackColor = Buttons; }

		/// <summary>Project transfer: both lists hold the projects.</summary>
		public void SetComboTransfert()
		{
			m_GSM.Open();
			m_GSM.FillComboBox2(comboBoxFrom, "SELECT Societe FROM t_affaires ORDER BY Societe");
			m_GSM.FillComboBox2(comboBoxTo, "SELECT Societe FROM t_affaires ORDER BY Societe");
			m_GSM.Close();
		}

		/// <summary>Place transfer: from one place of the product to another.</summary>
		public void SetTransertPlace()
		{
			m_Place = true;
			Text = "Transfert emplacement";
			labelFrom.Text = "Emplacement source";
			labelTo.Text = "Emplacement destination";
			m_GSM.Open();
			m_GSM.FillComboBox2(comboBoxFrom, "SELECT DISTINCT emplacement FROM t_places ORDER BY emplacement");
			m_GSM.FillComboBox2(comboBoxTo, "SELECT place FROM t_custom_places ORDER BY place");
			m_GSM.Close();
		}

		public void SetReferenceForTransfert(string Ref2, string Reference)
		{
			textBoxRef.Text = Tools.IsValidString(Ref2) ? Ref2 : Reference;
		}

		void Transfer()
		{
			decimal qty = Tools.ConvToDecimal2(textBoxQty.Text);
			if (qty <= 0 || !Tools.IsValidString(comboBoxFrom.Text) || !Tools.IsValidString(comboBoxTo.Text) || comboBoxFrom.Text == comboBoxTo.Text)
			{
				MessageBox.Show("Quantité, source ou destination incorrecte");
				return;
			}
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			CProduct prod = m_GSM.GetProductByRef2(textBoxRef.Text) ?? m_GSM.GetProductByReference(textBoxRef.Text);
			int err = 1;
			if (prod == null)
				MessageBox.Show("Référence inconnue: " + textBoxRef.Text);
			else if (m_Place)
			{
				CBox box = m_GSM.GetBoxByLocation(comboBoxFrom.Text, prod.Reference);
				if (box == null || box.quantite < qty)
					MessageBox.Show("Quantité insuffisante en " + comboBoxFrom.Text);
				else
				{
					err = m_GSM.UpdatePlacements(prod.Reference, comboBoxFrom.Text, -qty);
					if (err == 0) err = m_GSM.UpdatePlacements(prod.Reference, comboBoxTo.Text, qty);
					if (err == 0) err = m_GSM.InsertLogbook3("Transfert", prod, 0, null, null, comboBoxFrom.Text + " > " + comboBoxTo.Text);
				}
			}
			else
			{
				err = m_GSM.Operation(prod, -qty, comboBoxFrom.Text, "Transfert vers " + comboBoxTo.Text, null, "Transfert");
				if (err == 0) err = m_GSM.Operation(prod, qty, comboBoxTo.Text, "Transfert de " + comboBoxFrom.Text, null, "Transfert");
			}
			m_GSM.Close();
			if (err == 0)
			{
				MessageBox.Show("Transfert effectué");
				textBoxQty.Text = "";
			}
			else if (prod != null) m_GSM.Error(err);
		}
	}

	/// <summary>
	/// EVRAVIA stock update: sets the counted quantity of a product (the difference is booked
	/// as "MAJ Stock"), or empties a place (each product on it leaves the stock).
	/// </summary>
	public class F_MAJ_StockEVRAVIA : Form
	{
		LibGSM m_GSM;
		bool m_EmptyPlace = false;
		TextBox textBoxRef = new TextBox(), textBoxQty = new TextBox();
		ComboBox comboBoxPlace = new ComboBox();
		Label labelRef = new Label { Text = "Référence (Ref2)" }, labelQty = new Label { Text = "Quantité comptée" };
		Button buttonSave = new Button { Text = "Valider" }, buttonQuit = new Button { Text = "Quitter" };

		public F_MAJ_StockEVRAVIA()
		{
			Text = "MAJ Stock";
			Size = new Size(460, 200);
			StartPosition = FormStartPosition.CenterParent;
			labelRef.SetBounds(10, 12, 140, 22);
			textBoxRef.SetBounds(155, 10, 270, 24);
			comboBoxPlace.SetBounds(155, 10, 270, 24);
			comboBoxPlace.Visible = false;
			labelQty.SetBounds(10, 44, 140, 22);
			textBoxQty.SetBounds(155, 42, 270, 24);
			buttonSave.SetBounds(10, 90, 110, 28);
			buttonQuit.SetBounds(130, 90, 110, 28);
			buttonSave.Click += (s, e) => { if (m_EmptyPlace) EmptyPlace(); else UpdateStock(); };
			buttonQuit.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { labelRef, textBoxRef, comboBoxPlace, labelQty, textBoxQty, buttonSave, buttonQuit });
		}

		public void Set(LibGSM GSM) { m_GSM = GSM; }

		public void SetReferenceForTransfert(CProduct Prod)
		{
			textBoxRef.Text = Tools.IsValidString(Prod.Ref2) ? Prod.Ref2 : Prod.Reference;
			textBoxQty.Text = Prod.Quantite.ToString();
		}

		public void SetEmptyPlace(string Title)
		{
			m_EmptyPlace = true;
			Text = Title;
			labelRef.Text = "Emplacement";
			textBoxRef.Visible = labelQty.Visible = textBoxQty.Visible = false;
			comboBoxPlace.Visible = true;
			m_GSM.Open();
			m_GSM.FillComboBox2(comboBoxPlace, "SELECT DISTINCT emplacement FROM t_places WHERE quantite > 0 ORDER BY emplacement");
			m_GSM.Close();
		}

		void UpdateStock()
		{
			decimal counted;
			if (!decimal.TryParse(textBoxQty.Text, out counted) || counted < 0)
			{
				MessageBox.Show("Quantité incorrecte");
				return;
			}
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			CProduct prod = m_GSM.GetProductByRef2(textBoxRef.Text) ?? m_GSM.GetProductByReference(textBoxRef.Text);
			int err = prod == null ? 1 : m_GSM.Operation(prod, counted - prod.Quantite, null, "MAJ Stock", null, "MAJ Stock");
			m_GSM.Close();
			if (prod == null) MessageBox.Show("Référence inconnue: " + textBoxRef.Text);
			else if (err != 0) m_GSM.Error(err);
			else Close();
		}

		void EmptyPlace()
		{
			string place = comboBoxPlace.Text;
			if (!Tools.IsValidString(place) || !Local.MyQuestion(this, "Vider l'emplacement " + place + " ?")) return;
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			int err = 0;
			foreach (CBox box in m_GSM.GetBoxesByLocationOnly(place))
			{
				CProduct prod = m_GSM.GetProductByReference(box.reference);
				err += m_GSM.UpdatePlacements(box.reference, place, -box.quantite);
				if (prod != null) err += m_GSM.Operation(prod, -box.quantite, null, "Vidage " + place, null, "Sortie");
			}
			m_GSM.Close();
			m_GSM.Error(err);
			if (err == 0) Close();
		}
	}
}
