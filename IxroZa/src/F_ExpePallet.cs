using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Automated picking output (pallets broken up on output): a quantity of a reference leaves
	/// its places oldest first, each place and the product stock lowered at once.
	/// </summary>
	public class F_ExpePallet : Form
	{
		LibGSM m_GSM;
		TextBox textBoxRef = new TextBox(), textBoxQty = new TextBox();
		ListBox listBox1 = new ListBox();
		Button ok = new Button(), quit = new Button();

		public F_ExpePallet()
		{
			Text = Local.Text("Sortie picking", "Picking output");
			Size = new Size(460, 380);
			StartPosition = FormStartPosition.CenterParent;
			Label l1 = new Label { Text = Local.Text("Référence", "Reference") }, l2 = new Label { Text = Local.Text("Quantité", "Quantity") };
			l1.SetBounds(10, 12, 100, 22); textBoxRef.SetBounds(115, 10, 300, 24);
			l2.SetBounds(10, 44, 100, 22); textBoxQty.SetBounds(115, 42, 120, 24);
			ok.Text = Local.Text("Sortir", "Output");
			quit.Text = Local.Text("Quitter", "Quit");
			ok.SetBounds(245, 40, 100, 28);
			listBox1.SetBounds(10, 80, 420, 200);
			quit.SetBounds(10, 290, 100, 28);
			ok.Click += (s, e) => Output();
			quit.Click += (s, e) => Close();
			AcceptButton = ok;
			Controls.AddRange(new Control[] { l1, textBoxRef, l2, textBoxQty, ok, listBox1, quit });
		}

		public void Set(LibGSM GSM) { m_GSM = GSM; }
		public void SetColors(Color Back, Color Buttons) { BackColor = Back; ok.BackColor = quit.BackColor = Buttons; }

		void Output()
		{
			decimal qty = Tools.ConvToDecimal3(textBoxQty.Text);
			if (qty <= 0) { MessageBox.Show(Local.Text("Quantité incorrecte", "Wrong quantity")); return; }
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			CProduct prod = m_GSM.GetProductByReference(textBoxRef.Text.Trim());
			List<CBox> boxes = prod == null ? new List<CBox>() : m_GSM.GetBoxesByReference(prod.Reference) ?? new List<CBox>();
			boxes.RemoveAll(b => b.quantite <= 0);
			boxes.Sort((a, b) => a._date.CompareTo(b._date));
			List<decimal> taken = F_LotOutput.Distribute(boxes.ConvertAll(b => b.quantite), qty);
			decimal total = 0;
			foreach (decimal t in taken) total += t;
			int err = 0;
			if (prod == null) MessageBox.Show(Local.Text("Référence inconnue", "Unknown reference"));
			else if (total < qty) MessageBox.Show(Local.Text("Stock disponible: ", "Available stock: ") + total);
			else
			{
				for (int i = 0; i < boxes.Count && err == 0; i++)
				{
					if (taken[i] == 0) continue;
					err = m_GSM.UpdatePlacements(prod.Reference, boxes[i].emplacement, -taken[i]);
					if (err == 0) err = m_GSM.Operation(prod, -taken[i], null, boxes[i].emplacement);
					if (err == 0) listBox1.Items.Insert(0, "-" + taken[i] + " " + prod.Reference + " (" + boxes[i].emplacement + ")");
				}
				textBoxRef.Text = textBoxQty.Text = "";
			}
			m_GSM.Close();
			m_GSM.Error(err);
		}
	}
}
