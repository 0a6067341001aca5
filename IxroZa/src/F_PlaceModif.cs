using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Correction of one place row (Jalvirel inventory): place, second reference and quantity
	/// can be changed; Get returns them as a box whose reference is the second reference.
	/// </summary>
	public class F_PlaceModif : Form
	{
		TextBox textBoxPlace = new TextBox(), textBoxRef2 = new TextBox(), textBoxQty = new TextBox();
		Label labelReference = new Label(), labelInfo = new Label();
		string m_Info = "";

		public F_PlaceModif()
		{
			Text = "Modification de l'emplacement";
			Size = new Size(400, 260);
			StartPosition = FormStartPosition.CenterParent;
			string[] captions = { "Emplacement", "Référence", "Référence 2", "", "Quantité" };
			Control[] fields = { textBoxPlace, labelReference, textBoxRef2, labelInfo, textBoxQty };
			for (int i = 0; i < fields.Length; i++)
			{
				Label l = new Label { Text = captions[i] };
				l.SetBounds(10, 12 + i * 30, 110, 22);
				fields[i].SetBounds(125, 10 + i * 30, 240, 22);
				Controls.Add(l);
				Controls.Add(fields[i]);
			}
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = "Annuler" };
			ok.SetBounds(10, 170, 100, 28);
			cancel.SetBounds(120, 170, 100, 28);
			ok.Click += (s, e) =>
			{
				decimal q;
				if (!decimal.TryParse(textBoxQty.Text, out q) || !Tools.IsValidString(textBoxPlace.Text))
				{
					MessageBox.Show("Emplacement ou quantité incorrects");
					return;
				}
				DialogResult = DialogResult.OK;
			};
			cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { ok, cancel });
			CConfig.ChangeAppearance(this);
		}

		/// <summary>Info: the designation or the reserve shown with the row.</summary>
		public void Set(string Place, string Reference, string Ref2, string Info, decimal Qty)
		{
			textBoxPlace.Text = Place;
			labelReference.Text = Reference;
			textBoxRef2.Text = Ref2;
			labelInfo.Text = m_Info = Info;
			textBoxQty.Text = Qty.ToString();
		}

		public CBox Get()
		{
			CBox box = new CBox();
			box.emplacement = textBoxPlace.Text.Trim();
			box.reference = textBoxRef2.Text.Trim();
			box.quantite = Tools.ConvToDecimal2(textBoxQty.Text);
			box.reserve = m_Info;
			return box;
		}
	}
}
