using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>Quick creation of a product: reference (unique), designation, family, supplier and opening stock.</summary>
	public class F_CustomCreateProduct : Form
	{
		LibGSM m_GSM;
		TextBox[] m_Boxes = new TextBox[5];

		public F_CustomCreateProduct()
		{
			Text = Local.Text("Nouveau produit", "New product");
			Size = new Size(440, 260);
			StartPosition = FormStartPosition.CenterParent;
			string[] captions = { Local.Text("Référence", "Reference"), Local.Text("Désignation", "Designation"), Local.Text("Famille", "Family"),
				Local.Text("Fournisseur", "Supplier"), Local.Text("Quantité", "Quantity") };
			for (int i = 0; i < 5; i++)
			{
				Label l = new Label { Text = captions[i] };
				l.SetBounds(10, 12 + i * 30, 110, 22);
				m_Boxes[i] = new TextBox();
				m_Boxes[i].SetBounds(125, 10 + i * 30, 280, 24);
				Controls.Add(l);
				Controls.Add(m_Boxes[i]);
			}
			Button ok = new Button { Text = Local.Text("Créer", "Create") }, cancel = new Button { Text = Local.Text("Annuler", "Cancel") };
			ok.SetBounds(10, 170, 100, 28);
			cancel.SetBounds(120, 170, 100, 28);
			ok.Click += (s, e) => Create();
			cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { ok, cancel });
		}

		public void Set(LibGSM GSM) { m_GSM = GSM; }

		void Create()
		{
			string reference = m_Boxes[0].Text.Trim();
			if (reference.Length == 0) { MessageBox.Show(Local.Text("Référence obligatoire", "Reference required")); return; }
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			int err = 1;
			if (m_GSM.GetProductByReference(reference) != null)
				MessageBox.Show(Local.Text("Référence existante", "Reference exists"));
			else
			{
				CProduct p = new CProduct { Reference = reference, Designation = m_Boxes[1].Text, Famille = m_Boxes[2].Text, Fournisseur = m_Boxes[3].Text };
				err = m_GSM.InsertProduct(p);
				decimal qty = Tools.ConvToDecimal3(m_Boxes[4].Text);
				CProduct created = err == 0 && qty != 0 ? m_GSM.GetProductByReference(reference) : null;
				if (created != null) err = m_GSM.Operation(created, qty);
			}
			m_GSM.Close();
			if (err == 0) DialogResult = DialogResult.OK;
		}
	}
}
