using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Output by places, in three steps sharing the work file UC_Places.WORKFILE (one
	/// "place;reference;quantity" line per pick): F_MoveOutNewPlace plans an output, oldest places
	/// first; F_MoveOutPlaceStatus shows the picks still to do; F_MoveOutPlace books the picks done.
	/// </summary>
	public class F_MoveOutNewPlace : Form
	{
		LibGSM m_GSM = new LibGSM();
		string m_Reference = "", m_Custom = "";
		Label labelProduct = new Label();
		TextBox textBoxQty = new TextBox();

		public F_MoveOutNewPlace()
		{
			m_GSM.SetDefaultConnection();
			Text = Local.Text("Nouvelle sortie", "New output");
			Size = new Size(420, 170);
			StartPosition = FormStartPosition.CenterParent;
			labelProduct.SetBounds(10, 10, 390, 22);
			Label l = new Label { Text = Local.Text("Quantité", "Quantity") };
			l.SetBounds(10, 42, 100, 22);
			textBoxQty.SetBounds(115, 40, 120, 24);
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = Local.Text("Annuler", "Cancel") };
			ok.SetBounds(10, 80, 100, 28);
			cancel.SetBounds(120, 80, 100, 28);
			ok.Click += (s, e) => Plan();
			cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			Controls.AddRange(new Control[] { labelProduct, l, textBoxQty, ok, cancel });
		}

		/// <summary>Custom: the reserve (client) the stock must belong to, "TOUS", "*" or empty for any.</summary>
		public void Set(string Reference, string Custom, string Designation)
		{
			m_Reference = Reference;
			m_Custom = Custom;
			labelProduct.Text = Reference + " " + Designation;
		}

		void Plan()
		{
			decimal qty = Tools.ConvToDecimal3(textBoxQty.Text);
			if (qty <= 0) { MessageBox.Show(Local.Text("Quantité incorrecte", "Wrong quantity")); return; }
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			List<CBox> boxes = m_GSM.GetBoxesByReference(m_Reference) ?? new List<CBox>();
			m_GSM.Close();
			boxes.RemoveAll(b => b.quantite <= 0 || (Tools.IsValidString(m_Custom) && m_Custom != "TOUS" && m_Custom != "*" && b.reserve != m_Custom));
			boxes.Sort((a, b) => a._date.CompareTo(b._date));
			List<decimal> taken = F_LotOutput.Distribute(boxes.ConvertAll(b => b.quantite), qty);
			decimal total = 0;
			foreach (decimal t in taken) total += t;
			if (total < qty) { MessageBox.Show(Local.Text("Stock disponible: ", "Available stock: ") + total); return; }
			List<string> lines = new List<string>();
			for (int i = 0; i < boxes.Count; i++)
				if (taken[i] > 0) lines.Add(boxes[i].emplacement + ";" + m_Reference + ";" + taken[i]);
			File.AppendAllLines(UC_Places.WORKFILE, lines);
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>The picks of the output in progress.</summary>
	public class F_MoveOutPlaceStatus : Form
	{
		protected DataGridView DGV = new DataGridView();
		protected Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 45 };

		public F_MoveOutPlaceStatus()
		{
			Text = Local.Text("Sortie en cours", "Output in progress");
			Size = new Size(520, 420);
			DGV.Dock = DockStyle.Fill;
			DGV.AllowUserToAddRows = false;
			DGV.Columns.Add("place", Local.Text("Emplacement", "Place"));
			DGV.Columns.Add("reference", Local.Text("Référence", "Reference"));
			DGV.Columns.Add("qty", Local.Text("Quantité", "Quantity"));
			foreach (DataGridViewColumn c in DGV.Columns) c.ReadOnly = true;
			Button quit = new Button { Text = Local.Text("Quitter", "Quit") };
			quit.SetBounds(10, 8, 100, 28);
			quit.Click += (s, e) => Close();
			panelButtons.Controls.Add(quit);
			Controls.Add(DGV);
			Controls.Add(panelButtons);
			if (File.Exists(UC_Places.WORKFILE))
				foreach (string line in File.ReadAllLines(UC_Places.WORKFILE))
				{
					string[] t = line.Split(';');
					if (t.Length >= 3) DGV.Rows.Add(t[0], t[1], t[2]);
				}
		}
	}

	/// <summary>Books the picks ticked as done (place and product stock); the others stay in the work file.</summary>
	public class F_MoveOutPlace : F_MoveOutPlaceStatus
	{
		LibGSM m_GSM = new LibGSM();

		public F_MoveOutPlace()
		{
			m_GSM.SetDefaultConnection();
			Text = Local.Text("Fin de sortie", "End of output");
			DGV.Columns.Add(new DataGridViewCheckBoxColumn { Name = "done", HeaderText = Local.Text("Fait", "Done") });
			Button book = new Button { Text = Local.Text("Valider", "Book") };
			book.SetBounds(120, 8, 100, 28);
			book.Click += (s, e) => Book();
			panelButtons.Controls.Add(book);
		}

		void Book()
		{
			DGV.EndEdit();
			List<string> left = new List<string>();
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			int err = 0;
			foreach (DataGridViewRow row in DGV.Rows)
			{
				string place = row.Cells["place"].Value.ToString(), reference = row.Cells["reference"].Value.ToString();
				decimal qty = Tools.ConvToDecimal3(row.Cells["qty"].Value);
				if (!(row.Cells["done"].Value is bool) || !(bool)row.Cells["done"].Value)
				{
					left.Add(place + ";" + reference + ";" + qty);
					continue;
				}
				CProduct prod = m_GSM.GetProductByReference(reference);
				int e1 = m_GSM.UpdatePlacements(reference, place, -qty);
				if (e1 == 0 && prod != null) e1 = m_GSM.Operation(prod, -qty, null, place);
				if (e1 != 0) left.Add(place + ";" + reference + ";" + qty);
				err += e1;
			}
			m_GSM.Close();
			m_GSM.Error(err);
			if (left.Count == 0) File.Delete(UC_Places.WORKFILE);
			else File.WriteAllLines(UC_Places.WORKFILE, left);
			Close();
		}
	}
}
