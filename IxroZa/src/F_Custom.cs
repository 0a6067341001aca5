using System;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Details record (CCustom, fields champ0..champ29, champ0 = reference) of a product, edited
	/// field by field. With a table name set (m_TableCustomName) the form saves the record
	/// itself; otherwise the caller reads GetCustom() (null when cancelled) and saves it.
	/// </summary>
	public class F_Custom : F_Mother
	{
		protected LibGSM m_GSM = null;
		protected CCustom m_Custom = null;
		protected string m_TableCustomName = null;
		protected string m_Reference = null;
		protected Panel panelFields = new Panel();
		protected Panel panelButtons = new Panel();
		protected FendatraRButton buttonSave = new FendatraRButton();
		protected FendatraRButton buttonCancel = new FendatraRButton();
		protected FendatraRButton buttonPrint = new FendatraRButton();
		TextBox[] m_Fields = null;
		const int FIELDS = 30;

		public F_Custom()
		{
			Text = "Détails";
			Size = new Size(600, 520);
			panelButtons.Dock = DockStyle.Right;
			panelButtons.Width = 150;
			panelFields.Dock = DockStyle.Fill;
			panelFields.AutoScroll = true;
			buttonSave.Text = "Enregistrer";
			buttonCancel.Text = "Annuler";
			buttonPrint.Text = "Imprimer";
			buttonSave.SetBounds(20, 20, 110, 35);
			buttonCancel.SetBounds(20, 70, 110, 35);
			buttonPrint.SetBounds(20, 120, 110, 35);
			buttonPrint.Visible = false;
			buttonSave.Click += (s, e) => Save();
			buttonCancel.Click += (s, e) => { m_Custom = null; DialogResult = DialogResult.Cancel; Close(); };
			panelButtons.Controls.AddRange(new Control[] { buttonSave, buttonCancel, buttonPrint });
			Controls.Add(panelFields);
			Controls.Add(panelButtons);
			Load += (s, e) => { if (m_Fields == null && panelFields.Controls.Count == 0) CreateFields(); if (m_Custom != null) DataToForm(); };
		}

		/// <summary>One labelled box per field; labels from GSM.ini [CUSTOM] CHAMPn.</summary>
		void CreateFields()
		{
			m_Fields = new TextBox[FIELDS];
			for (int i = 1; i < FIELDS; i++)
			{
				Label l = new Label { Text = CConfig.GetValue("CUSTOM", "CHAMP" + i, "Champ " + i), AutoSize = false };
				l.SetBounds(10, 10 + (i - 1) * 28, 150, 22);
				m_Fields[i] = new TextBox();
				m_Fields[i].SetBounds(170, 8 + (i - 1) * 28, 250, 22);
				panelFields.Controls.Add(l);
				panelFields.Controls.Add(m_Fields[i]);
			}
		}

		public void Set(LibGSM GSM, CCustom Custom)
		{
			m_GSM = GSM;
			m_Custom = Custom;
		}

		public void SetLibGSM(LibGSM GSM) { m_GSM = GSM; }

		public CCustom GetCustom() { return m_Custom; }

		public void SetReference(string Reference) { m_Reference = Reference; }

		/// <summary>Opens the record of the product with this id in the form's table.</summary>
		public void SetProduct(int Id)
		{
			m_GSM.Open();
			CProduct prod = m_GSM.GetProductById(Id);
			if (prod != null)
			{
				m_Reference = prod.Reference;
				CheckAndCreateTableCustom();
				m_Custom = m_GSM.GetCustom("champ0", prod.Reference, m_TableCustomName ?? "t_custom");
			}
			m_GSM.Close();
		}

		/// <summary>Creates the form's table when the base does not hold it (connection opened here if needed).</summary>
		protected void CheckAndCreateTableCustom()
		{
			string table = m_TableCustomName ?? "t_custom";
			bool opened = !m_GSM.IsOpen() && m_GSM.Open() == 0;
			if (m_GSM.GetCount(table) == -1 && m_GSM.CreateTableCustom(table) != 0)
				MessageBox.Show(m_GSM.ErrorMsg);
			if (opened) m_GSM.Close();
		}

		protected virtual void DataToForm()
		{
			for (int i = 1; i < FIELDS; i++)
				m_Fields[i].Text = m_Custom.GetChamp(i);
		}

		protected virtual int FormToData()
		{
			for (int i = 1; i < FIELDS; i++)
				m_Custom.SetChamp(i, m_Fields[i].Text);
			return 0;
		}

		void Save()
		{
			if (m_Custom == null)
				m_Custom = new CCustom(0);
			if (m_Reference != null)
				m_Custom.SetChamp(0, m_Reference);
			if (FormToData() != 0)
				return;
			if (m_TableCustomName != null)
			{
				m_GSM.Open();
				int err = m_Custom.ID > 0 ? m_GSM.UpdateCustom(m_Custom, m_TableCustomName) : m_GSM.InsertCustom(m_Custom, m_TableCustomName);
				m_GSM.Close();
				if (err != 0)
				{
					m_GSM.Error();
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>Life sheet of a product (ProdDetails = 1): the details kept in their own table.</summary>
	public class F_CustomRentevia : F_Custom
	{
		public static string TABLE_NAME = "t_custom_rentevia";

		public F_CustomRentevia()
		{
			Text = "Fiche de vie";
			m_TableCustomName = TABLE_NAME;
		}
	}
}
