using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>Confirmation of a move dropped on the places map: the quantity moved from the source to the destination.</summary>
	public class F_MovingBox2 : Form
	{
		Label labelMove = new Label();
		TextBox textBoxQty = new TextBox();
		decimal m_Max = 0;
		Button ok = new Button { Text = "OK" }, cancel = new Button();

		public F_MovingBox2()
		{
			Text = Local.Text("Déplacement", "Move");
			Size = new Size(380, 170);
			StartPosition = FormStartPosition.CenterParent;
			cancel.Text = Local.Text("Annuler", "Cancel");
			labelMove.SetBounds(10, 10, 350, 22);
			Label l = new Label { Text = Local.Text("Quantité", "Quantity") };
			l.SetBounds(10, 42, 100, 22);
			textBoxQty.SetBounds(115, 40, 120, 24);
			ok.SetBounds(10, 80, 100, 28);
			cancel.SetBounds(120, 80, 100, 28);
			ok.Click += (s, e) =>
			{
				decimal q = GetQuantity();
				if (q <= 0 || q > m_Max) { MessageBox.Show(Local.Text("Quantité incorrecte", "Wrong quantity")); return; }
				DialogResult = DialogResult.OK;
			};
			cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			Controls.AddRange(new Control[] { labelMove, l, textBoxQty, ok, cancel });
		}

		public void SetColors(Color Back, Color Buttons) { BackColor = Back; ok.BackColor = cancel.BackColor = Buttons; }

		/// <summary>Source and destination places; Qty is the quantity at the source (the most that can move).</summary>
		public void Set(string Source, string Destination, string Qty)
		{
			labelMove.Text = Source + " -> " + Destination;
			textBoxQty.Text = Qty;
			m_Max = Tools.ConvToDecimal3(Qty);
		}

		public decimal GetQuantity() { return Tools.ConvToDecimal3(textBoxQty.Text); }
	}
}
