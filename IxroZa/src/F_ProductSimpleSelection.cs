using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Dialog around UC_ProductSimpleSelection: a product (family, reference or designation) and
	/// a quantity; GetProd is null when the choice is cancelled.
	/// </summary>
	public class F_ProductSimpleSelection : Form
	{
		UC_ProductSimpleSelection uC_ProductSimpleSelection1 = new UC_ProductSimpleSelection();
		bool m_OK = false;

		public F_ProductSimpleSelection()
		{
			Text = Local.Text("Choix du produit", "Product choice");
			StartPosition = FormStartPosition.CenterParent;
			uC_ProductSimpleSelection1.Location = new Point(10, 10);
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = Local.Text("Annuler", "Cancel") };
			ok.SetBounds(10, uC_ProductSimpleSelection1.Bottom + 10, 100, 28);
			cancel.SetBounds(120, uC_ProductSimpleSelection1.Bottom + 10, 100, 28);
			ok.Click += (s, e) => { m_OK = true; DialogResult = DialogResult.OK; };
			cancel.Click += (s, e) => { m_OK = false; DialogResult = DialogResult.Cancel; };
			AcceptButton = ok;
			Controls.AddRange(new Control[] { uC_ProductSimpleSelection1, ok, cancel });
			ClientSize = new Size(uC_ProductSimpleSelection1.Right + 10, ok.Bottom + 10);
			CConfig.ChangeAppearance(this);
		}

		public void Init(LibGSM GSM) { uC_ProductSimpleSelection1.Init(GSM); }

		public void SetAutoComplete(bool AutoComplete) { uC_ProductSimpleSelection1.SetAutoCompletion(AutoComplete); }

		public CProduct GetProd() { return m_OK ? uC_ProductSimpleSelection1.m_Prod : null; }

		public decimal GetQuantity() { return m_OK ? uC_ProductSimpleSelection1.m_Qty : 0; }
	}
}
