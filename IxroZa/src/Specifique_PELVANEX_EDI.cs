using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// PELVANEX (OEM 101) EDI files: fixed-width lines whose layout (PelvanexEDIField rows:
	/// prefix, field index, length, type, start, end, description) comes from a mapping file
	/// imported from Excel into EDI\mapping.csv; ReadFile shows the fields of each line.
	/// </summary>
	public class Specifique_PELVANEX_EDI
	{
		/// <summary>Kind of EDI stock message sent.</summary>
		public enum PelvanexStockRecapType { NONE, STOCK, RECEPTION, EMISSION }

		public static string MAPPING_FILE = ".\\EDI\\mapping.csv";
		LibGSM m_GSM;
		Control m_Parent = null;

		public Specifique_PELVANEX_EDI(LibGSM GSM) { m_GSM = GSM; }

		public void SetParentControl(Control Parent) { m_Parent = Parent; }

		/// <summary>Takes the first sheet of an Excel (or CSV) mapping as the layout of the EDI lines.</summary>
		public void ImportExcelFileMapping()
		{
			using (OpenFileDialog d = new OpenFileDialog())
			{
				d.Filter = "Excel|*.xls;*.xlsx|CSV|*.csv";
				if (d.ShowDialog(m_Parent) != DialogResult.OK) return;
				if (CExcelDoc.ConvertExcelToCSV(d.FileName, ';') != 0) return;
				List<PelvanexEDIField> fields = ReadMapping(CExcelDoc.m_CSV_FILE);
				if (fields.Count == 0)
				{
					MessageBox.Show("Aucun champ dans " + d.FileName);
					return;
				}
				Directory.CreateDirectory(Path.GetDirectoryName(MAPPING_FILE));
				File.Copy(CExcelDoc.m_CSV_FILE, MAPPING_FILE, true);
				MessageBox.Show(fields.Count + " champs importés");
			}
		}

		/// <summary>Mapping rows "prefix;index;length;type;start;end;description" (header and bad rows skipped).</summary>
		public static List<PelvanexEDIField> ReadMapping(string File_)
		{
			List<PelvanexEDIField> fields = new List<PelvanexEDIField>();
			if (!File.Exists(File_)) return fields;
			foreach (string line in File.ReadAllLines(File_))
			{
				string[] t = line.Split(';');
				int index, length, start, end;
				if (t.Length < 6 || !int.TryParse(t[1], out index) || !int.TryParse(t[2], out length)
					|| !int.TryParse(t[4], out start) || !int.TryParse(t[5], out end)) continue;
				fields.Add(new PelvanexEDIField { id = fields.Count + 1, prefix = t[0].Trim(), indexChamp = index, longueur = length,
					type = t[3].Trim(), debut = start, fin = end, description = t.Length > 6 ? t[6].Trim() : "" });
			}
			return fields;
		}

		/// <summary>Values of one line: the fields whose prefix starts it, cut at their 1-based positions.</summary>
		public static List<string[]> SplitLine(List<PelvanexEDIField> Fields, string Line)
		{
			List<string[]> values = new List<string[]>();
			foreach (PelvanexEDIField f in Fields)
			{
				if (!Line.StartsWith(f.prefix) || f.debut < 1 || f.debut > Line.Length) continue;
				int len = Math.Min(f.fin - f.debut + 1, Line.Length - f.debut + 1);
				values.Add(new[] { f.prefix, f.description, Line.Substring(f.debut - 1, Math.Max(0, len)).Trim() });
			}
			return values;
		}

		/// <summary>Shows the fields of every line of an EDI file.</summary>
		public void ReadFile(string Path_)
		{
			if (!File.Exists(Path_))
			{
				MessageBox.Show("Fichier introuvable: " + Path_);
				return;
			}
			List<PelvanexEDIField> fields = ReadMapping(MAPPING_FILE);
			Form f = new Form { Text = Path.GetFileName(Path_), Size = new Size(700, 500) };
			DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
			dgv.Columns.Add("line", "Ligne");
			dgv.Columns.Add("prefix", "Préfixe");
			dgv.Columns.Add("field", "Champ");
			dgv.Columns.Add("value", "Valeur");
			int n = 0;
			foreach (string line in File.ReadAllLines(Path_))
			{
				n++;
				foreach (string[] v in SplitLine(fields, line))
					dgv.Rows.Add(n, v[0], v[1], v[2]);
			}
			f.Controls.Add(dgv);
			f.ShowDialog(m_Parent);
		}
	}
}
