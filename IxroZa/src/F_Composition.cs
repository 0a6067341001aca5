using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Composition screen (F_Composition_CUSTOMIZABLE) that also takes, while it is open, the
	/// references picked by Ctrl-click in the products tab (m_CallBackAdd) as new components.
	/// </summary>
	public class F_Composition : F_Composition_CUSTOMIZABLE
	{
		public delegate void CallBackAdd(string reference);
		public static CallBackAdd m_CallBackAdd = null;

		public F_Composition()
		{
			Load += (s, e) => m_CallBackAdd = Add;
			FormClosed += (s, e) => m_CallBackAdd = null;
		}

		void Add(string reference)
		{
			m_GSM.Open();
			CProduct prod = m_GSM.GetProductByReference(reference);
			m_GSM.Close();
			if (prod != null) AddComponent(prod, 1);
		}
	}

	/// <summary>
	/// Creation of a supplier order (t_commandes, status "Création") and its lines (t_colis); the
	/// references picked by Ctrl-click in the products tab are added while it is open.
	/// </summary>
	public class F_OrderCreate : F_TableView
	{
		public delegate void CallBackAdd(string reference);
		public static CallBackAdd m_CallBackAdd = null;
		System.Windows.Forms.ComboBox comboBoxSupplier = new System.Windows.Forms.ComboBox();

		public F_OrderCreate()
		{
			Text = Local.Text("Nouvelle commande", "New order");
			DGV.Top = 45;
			DGV.Height -= 35;
			comboBoxSupplier.SetBounds(10, 10, 300, 24);
			Controls.Add(comboBoxSupplier);
			DGV.Columns.Add("reference", Local.Text("Référence", "Reference"));
			DGV.Columns.Add("quantite", Local.Text("Quantité", "Quantity"));
			m_Editable = true;
			Load += (s, e) =>
			{
				m_GSM.Open();
				m_GSM.FillComboBox2(comboBoxSupplier, "SELECT Societe FROM t_fournisseurs ORDER BY Societe");
				m_GSM.Close();
				m_CallBackAdd = reference => DGV.Rows.Add(reference, 1);
			};
			FormClosed += (s, e) => m_CallBackAdd = null;
		}

		protected override void SaveRows()
		{
			if (!Tools.IsValidString(comboBoxSupplier.Text))
			{
				System.Windows.Forms.MessageBox.Show(Local.Text("Choisissez un fournisseur", "Choose a supplier"));
				return;
			}
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			COrder order = new COrder { fournisseur = comboBoxSupplier.Text, statut = COrder.CREATION, creation = System.DateTime.Now };
			int err = m_GSM.InsertOrder(order);
			int id = m_GSM.GetLastOrder();
			foreach (System.Windows.Forms.DataGridViewRow row in DGV.Rows)
			{
				string reference = Tools.ConvToString(row.Cells["reference"].Value);
				decimal qty = Tools.ConvToDecimal3(row.Cells["quantite"].Value);
				if (err == 0 && Tools.IsValidString(reference) && qty > 0)
					err = m_GSM.InsertColis(new CColis { operation = id, reference = reference, quantite = qty });
			}
			m_GSM.Close();
			m_GSM.Error(err);
			if (err == 0) Close();
		}
	}
}
