using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// IXVOTIA attestation of a contest winner: the Excel model chosen among the Attestation*.xls*
	/// files of the working folder is filled (§NOM§, §PRENOM§, §SOCIETE§, §ADRESSE§, §CP§, §VILLE§,
	/// §EMISSION§, §DATE§, §DOTATIONn§, §VALEURn§, §DETAILSn§) into DOC\, whose path is left in
	/// m_FileName. In automatic mode the model of the first attestation serves the next ones.
	/// </summary>
	public class F_Specifique_IXVOTIA_Attestation : Form
	{
		public static string m_FileName = "";
		public static int m_AutoCount = 0;
		public static int m_ModeleIndex = -1;
		public static bool m_Abort = false;

		CContactGSM m_Contact;
		List<Specifique_IXVOTIA.CAttestationProducts> m_Products;
		string m_Emission = "", m_Date = "";
		bool m_Auto = false;
		ComboBox comboBoxModel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		Label labelWinner = new Label();

		public F_Specifique_IXVOTIA_Attestation()
		{
			Text = "Attestation";
			Size = new Size(440, 200);
			StartPosition = FormStartPosition.CenterParent;
			labelWinner.SetBounds(10, 10, 400, 40);
			comboBoxModel.SetBounds(10, 55, 400, 25);
			foreach (string f in Directory.GetFiles(Environment.CurrentDirectory, "Attestation*.xls*"))
				comboBoxModel.Items.Add(Path.GetFileName(f));
			Button ok = new Button { Text = "Générer" }, cancel = new Button { Text = "Annuler" };
			ok.SetBounds(10, 100, 100, 28);
			cancel.SetBounds(120, 100, 100, 28);
			ok.Click += (s, e) => Generate();
			cancel.Click += (s, e) => { m_Abort = true; Close(); };
			Controls.AddRange(new Control[] { labelWinner, comboBoxModel, ok, cancel });
			Shown += (s, e) => { if (m_Auto && m_AutoCount > 0 && m_ModeleIndex >= 0) Generate(); };
		}

		public void Set(CContactGSM Contact, List<Specifique_IXVOTIA.CAttestationProducts> Products, string Emission)
		{
			m_Abort = false;
			m_Contact = Contact;
			m_Products = Products;
			m_Emission = Emission;
			labelWinner.Text = Contact.Societe + " " + Contact.Prenom + " " + Contact.Nom + "\r\n" + Emission;
			if (m_ModeleIndex >= 0 && m_ModeleIndex < comboBoxModel.Items.Count) comboBoxModel.SelectedIndex = m_ModeleIndex;
			else if (comboBoxModel.Items.Count > 0) comboBoxModel.SelectedIndex = 0;
		}

		public void SetDates(string Date) { m_Date = Date; }

		public void SetAuto(bool Auto) { m_Auto = Auto; }

		void Generate()
		{
			if (comboBoxModel.SelectedIndex < 0)
			{
				MessageBox.Show("Aucun modèle Attestation*.xls dans " + Environment.CurrentDirectory);
				return;
			}
			m_ModeleIndex = comboBoxModel.SelectedIndex;
			string model = comboBoxModel.Text;
			Directory.CreateDirectory("DOC");
			string name = "Attestation_" + m_Contact.Societe + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + m_AutoCount + Path.GetExtension(model);
			foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
			string file = Path.Combine(Environment.CurrentDirectory, "DOC", name);
			CExcelDoc doc = new CExcelDoc();
			if (doc.StartExcelDocument(model, file) != 0)
			{
				MessageBox.Show(doc.m_Message);
				return;
			}
			Dictionary<string, string> values = new Dictionary<string, string> {
				{ "NOM", m_Contact.Nom }, { "PRENOM", m_Contact.Prenom }, { "SOCIETE", m_Contact.Societe }, { "ADRESSE", m_Contact.Adresse },
				{ "CP", m_Contact.Code }, { "VILLE", m_Contact.Ville }, { "EMISSION", m_Emission }, { "DATE", m_Date } };
			for (int i = 0; i < m_Products.Count; i++)
			{
				values["DOTATION" + (i + 1)] = m_Products[i].Dotation;
				values["VALEUR" + (i + 1)] = m_Products[i].Valeur;
				values["DETAILS" + (i + 1)] = m_Products[i].Details1;
			}
			foreach (KeyValuePair<string, string> v in values)
				doc.Replace2("§" + v.Key + "§", v.Value ?? "", false);
			doc.CloseExcelDocument(!m_Auto);
			m_FileName = file;
			m_AutoCount++;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
