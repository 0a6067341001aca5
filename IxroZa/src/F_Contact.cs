using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>How a contact form opens (the numbers the pages pass).</summary>
	public enum DisplayMode { Entree = 1, Sortie = 2, Modification = 3, Creation = 4 }

	/// <summary>
	/// Card of a client, supplier, project or other contact-table record (m_Table): creation or
	/// modification saves it there, the other modes only show it. m_Contact is the saved
	/// record, null when nothing was saved.
	/// </summary>
	public class F_Contact : Form
	{
		public string m_Table = "t_clients";
		public CContactGSM m_Contact = null;
		protected LibGSM m_GSM = new LibGSM();
		CContactGSM m_Edited = null;
		DisplayMode m_Mode = DisplayMode.Modification;
		static readonly string[] FIELDS = { "Societe", "Sigle", "Web", "Adresse", "Code", "Ville", "Pays", "Nom", "Prenom", "Poste", "Tel1", "Tel2", "Mail", "Fax" };
		Label[] m_Labels = new Label[FIELDS.Length];
		TextBox[] m_Boxes = new TextBox[FIELDS.Length];
		Button buttonSave = new Button(), buttonCancel = new Button();

		public F_Contact()
		{
			m_GSM.SetDefaultConnection();
			Text = "Contact";
			Size = new Size(460, 40 + FIELDS.Length * 28 + 80);
			StartPosition = FormStartPosition.CenterParent;
			for (int i = 0; i < FIELDS.Length; i++)
			{
				m_Labels[i] = new Label { Text = FIELDS[i] };
				m_Labels[i].SetBounds(10, 12 + i * 28, 120, 22);
				m_Boxes[i] = new TextBox();
				m_Boxes[i].SetBounds(135, 10 + i * 28, 290, 22);
				Controls.Add(m_Labels[i]);
				Controls.Add(m_Boxes[i]);
			}
			int y = 20 + FIELDS.Length * 28;
			buttonSave.Text = Local.Text("Enregistrer", "Save");
			buttonCancel.Text = Local.Text("Annuler", "Cancel");
			buttonSave.SetBounds(10, y, 110, 28);
			buttonCancel.SetBounds(130, y, 110, 28);
			buttonSave.Click += (s, e) => Save();
			buttonCancel.Click += (s, e) => { m_Contact = null; Close(); };
			Controls.AddRange(new Control[] { buttonSave, buttonCancel });
			CConfig.ChangeAppearance(this);
		}

		/// <summary>Captions of the table columns (index 0 is the id column, then the fields in table order).</summary>
		public void SetLabels(string[] Headers)
		{
			for (int i = 0; i < FIELDS.Length; i++)
				if (Headers != null && Headers.Length > i + 1 && Tools.IsValidString(Headers[i + 1]))
					m_Labels[i].Text = Headers[i + 1];
		}

		public void Set(CContactGSM Contact, int Mode) { Set(Contact, (DisplayMode)Mode); }

		public void Set(CContactGSM Contact, DisplayMode Mode)
		{
			m_Mode = Mode;
			m_Edited = Contact ?? new CContactGSM();
			string[] v = Values(m_Edited);
			for (int i = 0; i < FIELDS.Length; i++)
			{
				m_Boxes[i].Text = v[i];
				m_Boxes[i].ReadOnly = Mode != DisplayMode.Modification && Mode != DisplayMode.Creation;
			}
			buttonSave.Visible = !m_Boxes[0].ReadOnly;
		}

		static string[] Values(CContactGSM c)
		{
			return new[] { c.Societe, c.Sigle, c.Web, c.Adresse, c.Code, c.Ville, c.Pays, c.Nom, c.Prenom, c.Poste, c.Tel1, c.Tel2, c.Mail, c.Fax };
		}

		void Save()
		{
			string[] v = new string[FIELDS.Length];
			for (int i = 0; i < FIELDS.Length; i++) v[i] = m_Boxes[i].Text.Trim();
			if (v[0].Length == 0)
			{
				MessageBox.Show(Local.Text("Le nom est obligatoire", "The name is required"));
				return;
			}
			CContactGSM c = m_Edited;
			c.Societe = v[0]; c.Sigle = v[1]; c.Web = v[2]; c.Adresse = v[3]; c.Code = v[4]; c.Ville = v[5]; c.Pays = v[6];
			c.Nom = v[7]; c.Prenom = v[8]; c.Poste = v[9]; c.Tel1 = v[10]; c.Tel2 = v[11]; c.Mail = v[12]; c.Fax = v[13];
			int err = m_GSM.Open();
			if (err == 0)
				err = m_Mode == DisplayMode.Creation || c.Id == 0 ? m_GSM.InsertContact(m_Table, c) : m_GSM.UpdateContact(m_Table, c);
			m_GSM.Close();
			if (err != 0)
			{
				m_GSM.Error();
				return;
			}
			m_Contact = c;
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>Contact card under the name of the older pages (supplier and project lists).</summary>
	public class ContactForm : F_Contact
	{
		public enum Mode { Entree = 1, Sortie = 2, Modification = 3, Nouveau = 4 }

		public void Set(CContactGSM Contact, Mode Mode) { Set(Contact, (int)Mode); }

		/// <summary>Project cards carry the project's own title.</summary>
		public void SetCustom()
		{
			Text = CConfig.GetValue("AFFAIRES", "PAGE", "Affaire");
		}
	}

	/// <summary>Card of a task record (t_jobs).</summary>
	public class F_Job : F_Contact
	{
		public F_Job()
		{
			m_Table = "t_jobs";
			Text = CConfig.GetValue("JOBS", "PAGE", Local.Text("Tâche", "Task"));
		}
	}
}
