/*
 * Writes the items of a list box into an Excel workbook made from a template, saves it, increments
 * a persisted counter keyed by the template name and opens the file. Each item is split on ';' and
 * its fields are written down one column, items sharing the same second field being placed side by
 * side.
 */
using System;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
	public class PrintPrevisionsExcel
	{
		CExcelDoc CreateDocument(string Model, string FileName)
		{
			CExcelDoc Excel = new CExcelDoc();
			int Result = Excel.StartExcelDocument(Model, FileName);
			if (Result != 0)
			{
				Local.MsgBox("Erreur (91) à la création de " + FileName + " à partir de " + Model + " depuis " + Environment.CurrentDirectory);
				Local.MsgBox("Code: " + Result.ToString());
				MessageBox.Show(Excel.m_Message);

				return null;
			}

			return Excel;
		}

		int CloseExcelDocument(CExcelDoc Excel, bool ShowFile)
		{
			int Result = Excel.CloseExcelDocument(ShowFile);
			if (Result != 0) Local.MsgBox("Erreur à l'écriture du fichier : " + Result.ToString());
			return Result;
		}

		/// <summary>
		/// Returns 1 when the workbook can't be created, 99 on an item with fewer than three ';'
		/// fields, otherwise 0.
		/// </summary>
		public int PrintPrevisionsExel(ListBox listBox)
		{
			int Result = 0;

			string xlsName = "";

			string Shortname = "Previsions";
			string Model = Shortname + ".txt";
			xlsName = Shortname + ".xlsx";

			string xlsPath;
			string complete = F_ExpeRecep.PrepareExcel(Shortname, out xlsPath, ".xlsx");

			CExcelDoc Doc = CreateDocument(Shortname + ".xlsx", complete);
			if (Doc == null) return 1;

			int Line = 1;
			int Col = 2;

			string PrevNOF = "";
			int PrevCOL = 1;

			foreach (string Item in listBox.Items)
			{
				string[] Lines = Item.Split(';');
				if (Lines == null || Lines.Length == 0 || Lines.Length < 3) return 99;
				
				string NOF = Lines[1].ToString();
				if (NOF == null) continue;
				
				if (PrevNOF == "") PrevNOF = NOF;
				else
				{
					if (PrevNOF != NOF)
					{
						PrevCOL ++;
						PrevNOF = NOF;
						Col = 2;
					}
					// Groups after the first get two rows each: the second group starts at row 4,
					// the third at row 6.
					Line = (PrevCOL > 1) ? ((PrevCOL-1)*2)+2 : 1;
				}
				
				// Only the first group writes field 0, filling rows 1 to 3.
				if (PrevCOL < 2) Doc.WriteExcelString(Line++, Col, Lines[0].ToString());

				Doc.WriteExcelString(Line++, Col, NOF);
				Doc.WriteExcelString(Line++, Col, Lines[2].ToString());

				Col ++;
								
			}
			CloseExcelDocument(Doc, false);

			int Inc = Persistant.Increment(Model);

			Tools.Launcher(Doc.GetFileName(), true);			

			return Result;
		}
	}
}
