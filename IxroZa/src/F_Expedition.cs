using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Shipping screen opened from the products tab and the Lorvivel places: ExpeditionForm, plus
	/// the references added by Ctrl-click in the products tab (m_CallBack) and the customers chosen
	/// in the clients tab for a multiple output (m_LstCustom, their names: UC_Contacts.AddCustomersToList).
	/// </summary>
	public class F_Expedition : ExpeditionForm
	{
		public delegate void AddReference(string reference);
		public static AddReference m_CallBack = null;
		public static List<string> m_LstCustom = new List<string>();

		public F_Expedition()
		{
			Text = "Expédition";
			m_CallBack = reference => userControlProperties1.SetReferenceReady(reference);
			FormClosed += (s, e) => m_CallBack = null;
		}

		/// <summary>With customers in the list, the shipment is booked and printed once for each.</summary>
		public override void buttonSaveClick()
		{
			if (m_LstCustom.Count == 0)
			{
				base.buttonSaveClick();
				return;
			}
			List<string> customers = new List<string>(m_LstCustom);
			m_LstCustom.Clear();
			// The client stands in each line where ExpeditionForm.ValidProduct puts it
			int col = !CConfig.Client ? -1 : 2 + (CConfig.Unit != CConfig.Units.No ? 1 : 0) + (CConfig.SousStock != 0 ? 1 : 0)
				+ (CConfig.Placement == CConfig.Placements.RowCol2 || CConfig.Placement == CConfig.Placements.Simple1 ? 1 : 0);
			foreach (string customer in customers)
			{
				userControlProperties1.SetClient(customer);
				for (int i = 0; col >= 0 && i < listBox1.Items.Count; i++)
				{
					string[] fields = listBox1.Items[i].ToString().Split('\t');
					fields[col] = customer;
					listBox1.Items[i] = string.Join("\t", fields);
				}
				base.buttonSaveClick();
			}
		}
	}
}
