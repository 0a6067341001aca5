using System.Collections.Generic;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Shipping screen opened from the products tab and the Lorvivel places: ExpeditionForm, plus
	/// the references added by Ctrl-click in the products tab (m_CallBack) and the customers chosen
	/// in the clients tab for a multiple output (m_LstCustom, ids of t_clients).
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
			foreach (string id in customers)
			{
				m_GSM.Open();
				CContactGSM customer = m_GSM.GetCustomerById(Tools.ConvToInt(id));
				m_GSM.Close();
				if (customer == null) continue;
				userControlProperties1.SetClient(customer.Societe);
				base.buttonSaveClick();
			}
		}
	}
}
