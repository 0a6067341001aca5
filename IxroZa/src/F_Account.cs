using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Client accounts of the till: each client's balance (kept in t_clients.Fax, lowered by the
	/// sales paid on account) and the credit of a payment made into it.
	/// </summary>
	public class F_Account : Form
	{
		LibGSM m_GSM = new LibGSM();
		DataGridView DGV = new DataGridView();
		TextBox textBoxAmount = new TextBox();

		public F_Account()
		{
			m_GSM.SetDefaultConnection();
			Text = Local.Text("Comptes clients", "Customer accounts");
			Size = new Size(520, 480);
			DGV.SetBounds(10, 10, 480, 340);
			DGV.AllowUserToAddRows = false;
			DGV.ReadOnly = true;
			DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			DGV.Columns.Add("client", Local.Text("Client", "Customer"));
			DGV.Columns.Add("balance", Local.Text("Solde", "Balance"));
			Label l = new Label { Text = Local.Text("Montant versé", "Amount paid in") };
			l.SetBounds(10, 365, 110, 22);
			textBoxAmount.SetBounds(125, 362, 100, 25);
			Button credit = new Button { Text = Local.Text("Créditer", "Credit") }, quit = new Button { Text = Local.Text("Quitter", "Quit") };
			credit.SetBounds(235, 360, 100, 28);
			quit.SetBounds(345, 360, 100, 28);
			credit.Click += (s, e) => Credit();
			quit.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { DGV, l, textBoxAmount, credit, quit });
			Load += (s, e) => Fill();
		}

		/// <summary>Balance after a payment of Amount into an account holding Balance ("" is 0).</summary>
		public static decimal NewBalance(string Balance, decimal Amount)
		{
			return Tools.ConvToDecimal3(Balance) + Amount;
		}

		void Fill()
		{
			DGV.Rows.Clear();
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			foreach (string client in m_GSM.GetMyList("SELECT Societe FROM t_clients ORDER BY Societe"))
			{
				CContactGSM c = m_GSM.GetClientByCompany(client);
				DGV.Rows.Add(client, Tools.ConvToDecimal3(c == null ? "" : c.Fax));
			}
			m_GSM.Close();
		}

		void Credit()
		{
			decimal amount;
			if (DGV.CurrentRow == null || !decimal.TryParse(textBoxAmount.Text, out amount) || amount == 0)
			{
				MessageBox.Show(Local.Text("Choisissez un client et un montant", "Choose a customer and an amount"));
				return;
			}
			string client = DGV.CurrentRow.Cells["client"].Value.ToString();
			int err = m_GSM.Open();
			CContactGSM c = err == 0 ? m_GSM.GetClientByCompany(client) : null;
			if (c != null)
			{
				c.Fax = NewBalance(c.Fax, amount).ToString();
				err = m_GSM.UpdateContact("t_clients", c);
			}
			m_GSM.Close();
			m_GSM.Error(err);
			textBoxAmount.Text = "";
			Fill();
		}
	}
}
