/*
 * Saves and restores DataGridView layout through CSession as section/key/value entries in text
 * files under .\TEMP: column widths, header row height and column display order. Section names are
 * either passed in or built from the upper-cased parent and grid names. Loaders reuse the static
 * m_Session while its file name matches. Savers always open a new session and keep it in
 * m_Session, so a later load of that file reads what was just saved.
 */
using System;
using System.Windows.Forms;

namespace TelneRo {
	public class FendatraGrid {
		private static CSession m_Session;

		//; Legacy
		public static void LoadColWidth(DataGridView DGV, string IniFile, string name, object obj) {
			MessageBox.Show("Legacy");
		}


		public static void LoadColWidth2(DataGridView DGV, string IniFile, string Name) {
			if (m_Session == null ||
				IniFile != m_Session.GetFileName()) {
				m_Session = new CSession();
				m_Session.Open(IniFile);
			}
			int Count = DGV.Columns.Count;
			if (Count == 0) return;
			// Columns with no stored value get an equal share of the grid width, at least 10; for
			// example, a 400-wide grid with 3 columns gives 133 each, and with 50 columns gives
			// 10.
			int w = DGV.Width / Count;
			if (w < 10) w = 10;
			for (int k = 0; k < Count; k++) {
				string Col = k.ToString();
				// Keys are column positions, so a stored width applies to whichever column sits at
				// that index; 0 or a missing key selects the fallback width.
				int valw = m_Session.GetIntValue(Name, Col, 0);
				if (valw != 0)
					DGV.Columns[k].Width = valw;
				else
					DGV.Columns[k].Width = w;
			}
		}

		public static int SaveColWidth(DataGridView DGV, string IniFile, string Name) {
			// Replaces the cached session rather than reusing it, so later loads see these values.
			m_Session = new CSession();
			int ok = m_Session.Open(IniFile);
			int Count = DGV.Columns.Count;
			for (int k = 0; k < Count; k++) {
				int Width = DGV.Columns[k].Width;
				m_Session.Set(Name, k.ToString(), Width.ToString());
			}
			m_Session.Save();
			// Returns 0 whatever Open reported in ok.
			return 0;
		}

		public static int SaveColWidth3(DataGridView DGV, string Name) {
			return FendatraGrid.SaveColWidth(DGV, ".\\TEMP\\grids2.txt", Name.ToUpper());
		}

		public static void LoadColWidth3(DataGridView DGV, string Name) {
			FendatraGrid.LoadColWidth2(DGV, ".\\TEMP\\grids2.txt", Name.ToUpper());
		}

		public static int SaveColWidth4(DataGridView DGV) {
			// The section is the upper-cased parent name, so grids under one parent share their
			// entries.
			return FendatraGrid.SaveColWidth(DGV, ".\\TEMP\\grids4.txt", DGV.Parent.Name.ToUpper());
		}

		public static void LoadColWidth4(DataGridView DGV) {
			FendatraGrid.LoadColWidth2(DGV, ".\\TEMP\\grids4.txt", DGV.Parent.Name.ToUpper());
		}

		public static int SaveColWidth5(DataGridView DGV) {
			// The section joins the parent and grid names, and keys are column names, so stored
			// widths follow columns that are added or reordered.
			return SaveColWidthFromColName(DGV, ".\\TEMP\\grids5.txt", DGV.Parent.Name.ToUpper() + "_" + DGV.Name.ToUpper());
		}

		public static void LoadColWidth5(DataGridView DGV) {
			LoadColWidthFromColName(DGV, ".\\TEMP\\grids5.txt", DGV.Parent.Name.ToUpper() + "_" + DGV.Name.ToUpper());
		}

		public static void LoadColWidthFromColName(DataGridView DGV, string IniFile, string Name) {
			if (m_Session == null ||
				IniFile != m_Session.GetFileName()) {
				m_Session = new CSession();
				m_Session.Open(IniFile);
			}
			int Count = DGV.Columns.Count;
			if (Count == 0) return;
			int w = DGV.Width / Count;
			if (w < 10) w = 10;

			foreach (DataGridViewColumn column in DGV.Columns) {
				int valw = m_Session.GetIntValue(Name, column.Name, 0);
				if (valw != 0)
					column.Width = valw;
				else
					column.Width = w;
			}
		}

		public static int SaveColWidthFromColName(DataGridView DGV,  string IniFile, string Name) {
			m_Session = new CSession();
			int ok = m_Session.Open(IniFile);
			int Count = DGV.Columns.Count;
			// An empty grid leaves the file unchanged.
			if (Count == 0) return 0;
			
			foreach (DataGridViewColumn column in DGV.Columns) {
				m_Session.Set(Name, column.Name, column.Width.ToString());
			}
			m_Session.Save();
			return 0;
		}



		public static void LoadHeaderRowHeight(DataGridView DGV, string IniFile, string Name) {
			if (m_Session == null ||
				IniFile != m_Session.GetFileName()) {
				m_Session = new CSession();
				m_Session.Open(IniFile);
			}
			int valw = m_Session.GetIntValue(Name, "HeaderRowHeight", 0);
			// A missing or zero entry keeps the current header height.
			if (valw != 0)
				DGV.ColumnHeadersHeight = valw;
		}

		public static int SaveHeaderRowHeight(DataGridView DGV, string IniFile, string Name) {
			m_Session = new CSession();
			int ok = m_Session.Open(IniFile);
			int Heigh = DGV.ColumnHeadersHeight;
			m_Session.Set(Name, "HeaderRowHeight", Heigh.ToString());
			m_Session.Save();
			return 0;
		}

		public static int SaveHeaderRowHeight(DataGridView DGV) {
			// Writes to the same file and section as SaveColWidth5, under a fixed key beside the
			// column-name keys.
			return FendatraGrid.SaveHeaderRowHeight(DGV, ".\\TEMP\\grids5.txt", DGV.Parent.Name.ToUpper() + "_" + DGV.Name.ToUpper());
		}

		public static void LoadHeaderRowHeight(DataGridView DGV) {
			FendatraGrid.LoadHeaderRowHeight(DGV, ".\\TEMP\\grids5.txt", DGV.Parent.Name.ToUpper() + "_" + DGV.Name.ToUpper());
		}



		public static int SaveColumnOrder(DataGridView dgv, string IniFile, string Name) {
			CSession Session = new CSession();
			Session.Open(IniFile);
			int Count = dgv.Columns.Count;
			for (int k = 0; k < Count; k ++) {
				DataGridViewColumn el = dgv.Columns[k];
				// Value = column name
				string NomCol = el.Name ?? "";
				// Key = display index
				string IndexCol = el.DisplayIndex.ToString();
				// An unnamed column is stored as an empty name, which LoadColumnOrder skips.
				Session.Set(Name, IndexCol, NomCol);
			}
			Session.Save();
			return 0;
		}

		public static int SaveColumnOrder(DataGridView dgv) {
			string 	IniFile2 = ".\\TEMP\\columnOrder.txt";
			string Name2 = dgv.Parent.Name.ToUpper() + "_" + dgv.Name.ToUpper();
			return FendatraGrid.SaveColumnOrder(dgv, IniFile2, Name2);
		}

		public static void LoadColumnOrder(DataGridView dgv, string IniFile, string Name) {
			CSession Session = new CSession();
			Session.Open(IniFile);
			int Count = dgv.Columns.Count;
			// Walks display positions upward; moving a column to k shifts only columns at k or
			// beyond, so the columns already placed keep their positions.
			for (int k = 0; k < Count; k ++) {
				string IndexCol = k.ToString();
				string NomCol = Session.GetValue(Name, IndexCol);
				if (!string.IsNullOrEmpty(NomCol)) {
					// Find the grid column with the stored name
					DataGridViewColumn col = dgv.Columns[NomCol];
					// Stored names with no matching column in the grid are skipped.
					if (col != null) {
						col.DisplayIndex = k;
					}
				}
			}
		}

		public static void LoadColumnOrder(DataGridView dgv) {
			string 	IniFile2 = ".\\TEMP\\columnOrder.txt";
			string Name2 = dgv.Parent.Name.ToUpper() + "_" + dgv.Name.ToUpper();
			FendatraGrid.LoadColumnOrder(dgv, IniFile2, Name2);
		}

	}


}
