using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Grid of the rows an SQL query returns, saved back to its table when editable; the base of
	/// the table dialogs (lots, sub-lots, batch logs, EVRAVIA tables). Without Set, the default
	/// connection is used.
	/// </summary>
	public class F_TableView : Form
	{
		protected LibGSM m_GSM = null;
		protected string m_Sql = null;
		protected bool m_Editable = false;
		protected DataGridView DGV = new DataGridView();
		protected DataTable m_Table = new DataTable();
		protected Button buttonSave = new Button(), buttonQuit = new Button();

		public F_TableView()
		{
			Size = new Size(900, 560);
			DGV.SetBounds(10, 10, 860, 460);
			DGV.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			buttonSave.Text = Local.Text("Enregistrer", "Save");
			buttonQuit.Text = Local.Text("Quitter", "Quit");
			buttonSave.SetBounds(10, 480, 110, 28);
			buttonQuit.SetBounds(130, 480, 110, 28);
			buttonSave.Anchor = buttonQuit.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			buttonSave.Click += (s, e) => SaveRows();
			buttonQuit.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { DGV, buttonSave, buttonQuit });
			Load += (s, e) => Fill();
		}

		public void Set(LibGSM GSM) { m_GSM = GSM; }
		public void SetColors(Color Back, Color Buttons) { BackColor = Back; buttonSave.BackColor = buttonQuit.BackColor = Buttons; }

		protected void Fill()
		{
			if (m_GSM == null)
			{
				m_GSM = new LibGSM();
				m_GSM.SetDefaultConnection();
			}
			buttonSave.Visible = m_Editable;
			DGV.ReadOnly = !m_Editable;
			DGV.AllowUserToAddRows = m_Editable;
			if (m_Sql == null) return;
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			m_Table = new DataTable();
			if (m_GSM.LoadTable1(m_Sql, m_Table) != 0) m_GSM.Error();
			m_GSM.Close();
			DGV.DataSource = m_Table;
		}

		protected virtual void SaveRows()
		{
			DGV.EndEdit();
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			int err = m_GSM.UpdateTable1(m_Sql, m_Table);
			m_GSM.Close();
			m_GSM.Error(err);
			if (err == 0) Fill();
		}
	}
}
