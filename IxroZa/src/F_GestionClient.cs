using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Choice of the client of a sale among t_clients (typed text filters the list): m_nomClient
	/// is the company chosen, "CANCEL" when the choice is abandoned.
	/// </summary>
	public class F_GestionClient : Form
	{
		public const string CANCEL = "CANCEL";
		public string m_nomClient = CANCEL;
		LibGSM m_GSM;
		TextBox textBoxSearch = new TextBox();
		ListBox listBoxClients = new ListBox();

		public F_GestionClient()
		{
			Text = Local.Text("Client", "Customer");
			Size = new Size(420, 460);
			StartPosition = FormStartPosition.CenterParent;
			textBoxSearch.SetBounds(10, 10, 380, 25);
			listBoxClients.SetBounds(10, 40, 380, 320);
			Button ok = new Button { Text = "OK" }, cancel = new Button { Text = Local.Text("Annuler", "Cancel") };
			ok.SetBounds(10, 375, 100, 28);
			cancel.SetBounds(120, 375, 100, 28);
			textBoxSearch.TextChanged += (s, e) => Fill();
			listBoxClients.DoubleClick += (s, e) => Choose();
			ok.Click += (s, e) => Choose();
			cancel.Click += (s, e) => { m_nomClient = CANCEL; Close(); };
			Controls.AddRange(new Control[] { textBoxSearch, listBoxClients, ok, cancel });
		}

		public void Set(LibGSM GSM)
		{
			m_GSM = GSM;
			Fill();
		}

		void Fill()
		{
			listBoxClients.Items.Clear();
			if (m_GSM.Open() != 0) return;
			string filter = textBoxSearch.Text.Trim().Replace("'", "''");
			foreach (string s in m_GSM.GetMyList("SELECT Societe FROM t_clients" +
				(filter.Length > 0 ? " WHERE Societe LIKE '%" + filter + "%'" : "") + " ORDER BY Societe"))
				listBoxClients.Items.Add(s);
			m_GSM.Close();
		}

		void Choose()
		{
			if (listBoxClients.SelectedItem == null) return;
			m_nomClient = listBoxClients.SelectedItem.ToString();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
