using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Product import from a CSV (';') or Excel file whose first line names the t_produits
	/// columns: a known reference is updated, an unknown one created. With SetFileAuto the file
	/// is asked for as soon as the form opens.
	/// </summary>
	public class F_Import : Form
	{
		LibGSM m_GSM = new LibGSM();
		bool m_FileAuto = false;
		ListBox listBox1 = new ListBox();

		public F_Import()
		{
			m_GSM.SetDefaultConnection();
			Text = Local.Text("Import des produits", "Product import");
			Size = new Size(520, 380);
			Button file = new Button { Text = Local.Text("Fichier...", "File...") }, quit = new Button { Text = Local.Text("Quitter", "Quit") };
			file.SetBounds(10, 10, 110, 28);
			quit.SetBounds(130, 10, 110, 28);
			listBox1.SetBounds(10, 48, 480, 280);
			file.Click += (s, e) => ImportFile();
			quit.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { file, quit, listBox1 });
			Shown += (s, e) => { if (m_FileAuto) ImportFile(); };
		}

		public void SetFileAuto(bool Auto) { m_FileAuto = Auto; }

		/// <summary>Products of the lines of a file whose first line holds the column names.</summary>
		public static List<CProduct> ParseProducts(string[] Lines, char Sep)
		{
			List<CProduct> products = new List<CProduct>();
			if (Lines.Length == 0) return products;
			string[] columns = Lines[0].Split(Sep);
			for (int i = 1; i < Lines.Length; i++)
			{
				string[] v = Lines[i].Split(Sep);
				CProduct p = new CProduct();
				for (int c = 0; c < columns.Length && c < v.Length; c++) p.SetAttribute(columns[c], v[c].Trim());
				if (Tools.IsValidString(p.Reference)) products.Add(p);
			}
			return products;
		}

		void ImportFile()
		{
			string file;
			using (OpenFileDialog d = new OpenFileDialog { Filter = "CSV, Excel|*.csv;*.xls;*.xlsx" })
			{
				if (d.ShowDialog(this) != DialogResult.OK) return;
				file = d.FileName;
			}
			if (CExcelDoc.ConvertExcelToCSV(file, ';') != 0) return;
			List<CProduct> products = ParseProducts(File.ReadAllLines(CExcelDoc.m_CSV_FILE), ';');
			if (m_GSM.Open() != 0) { m_GSM.Error(); return; }
			int created = 0, updated = 0;
			foreach (CProduct p in products)
			{
				CProduct old = m_GSM.GetProductByReference(p.Reference);
				int err;
				if (old == null) { err = m_GSM.InsertProduct(p); if (err == 0) created++; }
				else { p.Id = old.Id; err = m_GSM.UpdateProduct(p); if (err == 0) updated++; }
				if (err != 0) listBox1.Items.Add(p.Reference + " : " + m_GSM.ErrorMsg);
			}
			m_GSM.Close();
			listBox1.Items.Insert(0, created + Local.Text(" créés, ", " created, ") + updated + Local.Text(" modifiés", " updated"));
		}
	}
}
