using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Listes des combos gardées dans des fichiers texte (une valeur par ligne) et autocomplétion.
	/// </summary>
	public static class FendatraCombo
	{
		#region Chargement
		// Remplace les éléments par les lignes du fichier (Max > 0 : au plus Max lignes).
		// Un nom de fichier absent qui n'est qu'un préfixe (".\\TEMP\\CBI_") est complété par le nom du combo.
		public static int LoadComboBox(ComboBox CB, string FileName, bool SelectFirst = false, int Max = 0)
		{
			return Load(CB, FileName, SelectFirst, Max, false);
		}
		public static int LoadComboBox2(ComboBox CB, string FileName, bool SelectFirst)
		{
			return Load(CB, FileName, SelectFirst, 0, false);
		}
		public static int LoadComboBox3(ComboBox CB, string FileName, bool SelectFirst, int Max)
		{
			return Load(CB, FileName, SelectFirst, Max, false);
		}
		// Textes courts : chaque ligne est coupée avant le premier ';' ou tabulation
		public static int LoadComboBox5(ComboBox CB, string FileName)
		{
			return Load(CB, FileName, false, 0, true);
		}
		static int Load(ComboBox CB, string FileName, bool SelectFirst, int Max, bool ShortText)
		{
			if (FileName == null) return 1;
			if (!File.Exists(FileName) && File.Exists(FileName + CB.Name + ".txt"))
				FileName = FileName + CB.Name + ".txt";
			List<string> Lst = FendatraFile.FileToList(FileName);
			if (Lst == null) return 2;
			CB.BeginUpdate();
			CB.Items.Clear();
			foreach (string line in Lst)
			{
				if (Max > 0 && CB.Items.Count >= Max) break;
				string str = line;
				if (ShortText) str = str.Split(';', '\t')[0];
				if (str.Trim().Length == 0) continue;
				CB.Items.Add(str);
			}
			CB.EndUpdate();
			if (SelectFirst && CB.Items.Count > 0) CB.SelectedIndex = 0;
			return 0;
		}
		#endregion

		#region Mise à jour et sauvegarde
		// Ajoute le texte saisi à la liste (en tête si First), sans doublon
		public static void UpdateCombo(ComboBox CB, bool First)
		{
			string str = CB.Text;
			if (!Tools.IsValidString2(str)) return;
			int i = CB.Items.IndexOf(str);
			if (First)
			{
				if (i == 0) return;
				if (i > 0) CB.Items.RemoveAt(i);
				CB.Items.Insert(0, str);
			}
			else if (i < 0)
				CB.Items.Add(str);
			CB.Text = str;
		}
		// Écrit les éléments, un par ligne ; Unique : les doublons ne sont écrits qu'une fois
		public static int SaveComboBox3(ComboBox CB, string FileName, bool Unique)
		{
			List<string> Lst = new List<string>();
			foreach (object obj in CB.Items)
			{
				string str = obj == null ? "" : obj.ToString();
				if (Unique && Lst.Contains(str)) continue;
				Lst.Add(str);
			}
			return FendatraFile.ListToFile(Lst, FileName);
		}
		#endregion

		#region Listes
		public static void CopyListToCombo(IEnumerable List, ComboBox CB, bool Clear)
		{
			if (Clear) CB.Items.Clear();
			if (List == null) return;
			foreach (object obj in List)
				if (obj != null) CB.Items.Add(obj.ToString());
		}
		public static void FillAutoCompletion(ComboBox CB, IEnumerable List)
		{
			AutoCompleteStringCollection source = new AutoCompleteStringCollection();
			if (List != null)
				foreach (object obj in List)
					if (obj != null) source.Add(obj.ToString());
			CB.AutoCompleteCustomSource = source;
			CB.AutoCompleteSource = AutoCompleteSource.CustomSource;
			CB.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		}
		#endregion
	}
}
