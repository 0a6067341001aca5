using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// Outils communs : conversions tolérantes (virgule ou point décimal, valeur par défaut
	/// quand la conversion échoue), découpage de chaînes, dates SQL, combos, bits de droits.
	/// </summary>
	public static class Tools
	{
		#region Données
		// Fichier de la base pour les sauvegardes (ELMERIA FormTools)
		public static string m_DataSource = "GSM.mdb";
		// Filtre des chaînes SQL (StringSQL), coupé par DisableFiltreSQL
		static bool m_FiltreSQL = true;
		#endregion

		#region Validité
		// Vrai si la valeur n'est ni null, ni DBNull, ni une chaîne vide
		public static bool IsValidString(object obj)
		{
			if (obj == null || obj is DBNull) return false;
			return obj.ToString().Length > 0;
		}
		// Comme IsValidString, mais une chaîne faite d'espaces est refusée
		public static bool IsValidString2(object obj)
		{
			if (!IsValidString(obj)) return false;
			return obj.ToString().Trim().Length > 0;
		}
		// Vrai si la liste existe et contient au moins un élément
		public static bool IsValidList(IEnumerable list)
		{
			if (list == null) return false;
			ICollection col = list as ICollection;
			if (col != null) return col.Count > 0;
			return list.GetEnumerator().MoveNext();
		}
		public static bool IsValidList<T>(IEnumerable<T> list)
		{
			return IsValidList((IEnumerable)list);
		}
		public static bool IsValidDictionary(IDictionary dic)
		{
			return dic != null && dic.Count > 0;
		}
		public static bool FileExist(string FileName)
		{
			return IsValidString(FileName) && File.Exists(FileName);
		}
		// Chaîne non vide faite uniquement de chiffres
		public static bool IsNum(string str)
		{
			if (!IsValidString(str)) return false;
			foreach (char c in str)
				if (c < '0' || c > '9') return false;
			return true;
		}
		public static bool IsNum64(string str)
		{
			long l;
			return IsValidString(str) && long.TryParse(str.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l);
		}
		public static bool IsDecimal(string str)
		{
			decimal d;
			return ParseDecimal(str, out d);
		}
		public static bool IsUpper(char c)
		{
			return char.IsUpper(c);
		}
		public static bool ControlKeyPressed()
		{
			return (Control.ModifierKeys & Keys.Control) == Keys.Control;
		}
		#endregion

		#region Conversions
		// Lit un nombre écrit "12,5", "12.5", "1 234,50" ou "1,234.50"
		static bool ParseDecimal(string str, out decimal d)
		{
			d = 0;
			if (str == null) return false;
			str = str.Trim().Replace(" ", "").Replace("\u00A0", "").Replace("\u202F", "");
			if (str.Length == 0) return false;
			int iComa = str.LastIndexOf(',');
			int iDot = str.LastIndexOf('.');
			if (iComa >= 0 && iDot >= 0)
			{
				// Le dernier séparateur est le séparateur décimal, l'autre sépare les milliers
				if (iComa > iDot) str = str.Replace(".", "").Replace(',', '.');
				else str = str.Replace(",", "");
			}
			else if (iComa >= 0)
				str = str.Replace(',', '.');
			return decimal.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}
		// Conversion en décimal, 0 si la valeur est vide ou illisible
		public static decimal ConvToDecimal3(object obj)
		{
			if (obj == null || obj is DBNull) return 0;
			if (obj is decimal) return (decimal)obj;
			if (obj is string || obj is char)
			{
				decimal d;
				return ParseDecimal(obj.ToString(), out d) ? d : 0;
			}
			try
			{
				return Convert.ToDecimal(obj, CultureInfo.InvariantCulture);
			}
			catch
			{
				decimal d;
				return ParseDecimal(obj.ToString(), out d) ? d : 0;
			}
		}
		public static decimal ConvToDecimal(object obj)
		{
			return ConvToDecimal3(obj);
		}
		public static decimal ConvToDecimal2(object obj)
		{
			return ConvToDecimal3(obj);
		}
		// Conversion en entier, 0 si la valeur est vide, illisible ou hors limites
		public static int ConvToInt(object obj)
		{
			if (obj == null || obj is DBNull) return 0;
			if (obj is int) return (int)obj;
			try
			{
				if (obj is bool) return (bool)obj ? 1 : 0;
				if (!(obj is string) && !(obj is char)) return Convert.ToInt32(obj, CultureInfo.InvariantCulture);
				int i;
				string str = obj.ToString().Trim();
				if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
				decimal d;
				if (ParseDecimal(str, out d)) return Convert.ToInt32(d);
			}
			catch
			{
			}
			return 0;
		}
		public static double ConvToDouble(object obj)
		{
			if (obj == null || obj is DBNull) return 0;
			if (obj is double) return (double)obj;
			if (!(obj is string))
			{
				try { return Convert.ToDouble(obj, CultureInfo.InvariantCulture); }
				catch { return 0; }
			}
			decimal d;
			if (ParseDecimal((string)obj, out d)) return (double)d;
			double db;
			string str = ((string)obj).Trim().Replace(',', '.');
			return double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out db) ? db : 0;
		}
		// "" pour null ou DBNull
		public static string ConvToString(object obj)
		{
			if (obj == null || obj is DBNull) return "";
			return obj.ToString();
		}
		// Conversion en date (format français d'abord), DateTime.MinValue si illisible
		public static DateTime ConvToDate(object obj)
		{
			if (obj == null || obj is DBNull) return DateTime.MinValue;
			if (obj is DateTime) return (DateTime)obj;
			string str = obj.ToString().Trim();
			DateTime d = DateSQLToSharpFrench(str);
			if (d != DateTime.MinValue) return d;
			if (DateTime.TryParse(str, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
			return DateTime.MinValue;
		}
		public static List<string> ConvObjListToStringList(IEnumerable list)
		{
			List<string> res = new List<string>();
			if (list == null) return res;
			foreach (object obj in list)
				res.Add(obj == null ? null : obj.ToString());
			return res;
		}
		public static int AppendTextToList(string Text, ListBox List)
		{
			// Adresses séparées par ; , espace ou retour à la ligne
			if (Text == null) return 0;
			int count = 0;
			foreach (string str in Text.Split(new char[] { ';', ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				List.Items.Add(str.Trim());
				count++;
			}
			return count;
		}
		#endregion

		#region Dates SQL
		// 2024-03-15 (date seule, utilisable aussi dans un nom de fichier)
		public static string DateSharpToSQL(DateTime d)
		{
			return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}
		// 2024-03-15 14:05:00
		public static string DateSharpToSQL2(DateTime d)
		{
			return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
		public static string DateSharpToSQL3(DateTime d)
		{
			return DateSharpToSQL2(d);
		}
		// "15/03/2024", "15/03/2024 14:05:00" ou "2024-03-15 14:05:00" vers DateTime
		public static DateTime DateSQLToSharpFrench(string str)
		{
			return CPeriod.DateSQLToSharpFrench(str);
		}
		// Décimal avec un point, pour une requête SQL ; Decimals > 0 : nombre de décimales fixe
		public static string DecimalToSQL(decimal d, int Decimals = -1)
		{
			if (Decimals < 0) return d.ToString(CultureInfo.InvariantCulture);
			return Math.Round(d, Decimals).ToString("F" + Decimals.ToString(), CultureInfo.InvariantCulture);
		}
		// Décimal dans la langue courante avec un nombre fixe de décimales
		public static string DecimalToLocal(decimal d, int Decimals)
		{
			return Math.Round(d, Decimals).ToString("F" + Decimals.ToString(), CultureInfo.CurrentCulture);
		}
		#endregion

		#region Chaînes SQL
		// Double les apostrophes
		public static string FilterApos(string str)
		{
			if (str == null) return "";
			return str.Replace("'", "''");
		}
		// Apostrophes et barres obliques inverses protégées
		public static string FilterSQL(string str)
		{
			if (str == null) return "";
			return str.Replace("\\", "\\\\").Replace("'", "''");
		}
		public static string StringSQL(string str)
		{
			if (str == null) return "";
			if (!m_FiltreSQL) return str;
			return FilterSQL(str);
		}
		public static string StringSQL2(string str)
		{
			return FilterApos(str);
		}
		public static void DisableFiltreSQL()
		{
			m_FiltreSQL = false;
		}
		#endregion

		#region Chaînes
		// Coupe à Len caractères
		public static string CutString(string str, int Len)
		{
			if (str == null) return "";
			if (Len < 0) Len = 0;
			if (str.Length <= Len) return str;
			return str.Substring(0, Len);
		}
		// Position de coupure d'un texte sur deux lignes : dernier espace avant Len, sinon Len
		static int CutIndex(string str, int Len)
		{
			if (Len <= 0) return 0;
			int i = str.LastIndexOf(' ', Len);
			return i > 0 ? i : Len;
		}
		// Première ligne d'un texte coupé à Len caractères (au dernier mot entier)
		public static string CutString2(string str, int Len)
		{
			if (str == null) return "";
			if (str.Length <= Len) return str;
			return str.Substring(0, CutIndex(str, Len)).TrimEnd();
		}
		// Suite du texte après la première ligne de CutString2, "" si tout tient sur la ligne
		public static string CutString3(string str, int Len)
		{
			if (str == null || str.Length <= Len) return "";
			return str.Substring(CutIndex(str, Len)).Trim();
		}
		// Len caractères à partir de Start
		public static string CutStringFromIndex(string str, int Len, int Start)
		{
			return SubString(str, Start, Len);
		}
		// Substring sans exception : "" si Start est après la fin, coupé à la fin du texte
		public static string SubString(string str, int Start, int Len)
		{
			if (str == null || Start < 0 || Start >= str.Length || Len <= 0) return "";
			if (Start + Len > str.Length) Len = str.Length - Start;
			return str.Substring(Start, Len);
		}
		// Texte après le premier Sep, tout le texte si Sep est absent
		public static string CutStringAfter(string str, string Sep)
		{
			if (str == null) return "";
			int i = str.IndexOf(Sep);
			if (i < 0) return str;
			return str.Substring(i + Sep.Length);
		}
		// Texte avant le premier Sep, tout le texte si Sep est absent
		public static string CutStringBefore(string str, string Sep)
		{
			if (str == null) return "";
			int i = str.IndexOf(Sep);
			if (i < 0) return str;
			return str.Substring(0, i);
		}
		// Texte entre Start et End ("" si Start est absent, jusqu'à la fin si End est absent)
		public static string CutStringBetween(string str, string Start, string End)
		{
			if (str == null) return "";
			int i = str.IndexOf(Start);
			if (i < 0) return "";
			str = str.Substring(i + Start.Length);
			int j = str.IndexOf(End);
			return j < 0 ? str : str.Substring(0, j);
		}
		// Découpe en suites de chiffres et de non-chiffres : "3B07" -> "3", "B", "07"
		public static List<string> CutIntStringFromString(string str)
		{
			List<string> res = new List<string>();
			if (str == null) return res;
			StringBuilder sb = new StringBuilder();
			foreach (char c in str.Trim())
			{
				if (sb.Length > 0 && char.IsDigit(c) != char.IsDigit(sb[sb.Length - 1]))
				{
					res.Add(sb.ToString());
					sb.Clear();
				}
				sb.Append(c);
			}
			if (sb.Length > 0) res.Add(sb.ToString());
			return res;
		}
		// Une ligne sans tabulation ni retour, coupée à Len caractères
		public static string NormalizeString(string str, int Len)
		{
			if (str == null) return "";
			str = str.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
			return CutString(str, Len);
		}
		public static string Reverse(string str)
		{
			if (str == null) return null;
			char[] tab = str.ToCharArray();
			Array.Reverse(tab);
			return new string(tab);
		}
		// Index d'une lettre à partir de 0 : "A" -> 0, "Z" -> 25, "AA" -> 26 ; -1 si ce n'est pas une lettre
		public static int GetNumFromTextAZ(string str)
		{
			if (!IsValidString2(str)) return -1;
			int n = 0;
			foreach (char c in str.Trim().ToUpper())
			{
				if (c < 'A' || c > 'Z') return -1;
				n = n * 26 + (c - 'A' + 1);
			}
			return n - 1;
		}
		// Lettre d'un index à partir de 0 : 0 -> "A", 26 -> "AA"
		public static string GetLetterA0(int n)
		{
			string str = "";
			n++;
			while (n > 0)
			{
				n--;
				str = (char)('A' + n % 26) + str;
				n /= 26;
			}
			return str;
		}
		// Texte en HTML : accents en entités, retours à la ligne en <br>
		public static string ConvertToCleanHTML(string str)
		{
			if (str == null) return "";
			StringBuilder sb = new StringBuilder();
			foreach (char c in str.Replace("\r\n", "\n"))
			{
				if (c == '\n') sb.Append("<br>\r\n");
				else if (c > 127) sb.Append("&#" + ((int)c).ToString() + ";");
				else sb.Append(c);
			}
			return sb.ToString();
		}
		#endregion

		#region Bits
		public static bool TestBit(uint Mask, int Bit)
		{
			return (Mask & (1u << Bit)) != 0;
		}
		public static void SetBit(ref uint Mask, int Bit)
		{
			Mask |= (1u << Bit);
		}
		#endregion

		#region Lancement et questions
		// Ouvre un fichier, un dossier, une URL ou un programme ; ShowError : message si l'ouverture échoue
		public static void Launcher(string FileName, bool ShowError = false)
		{
			try
			{
				// Hors Windows, les chemins écrits avec '\\' sont ramenés à '/'
				if (Path.DirectorySeparatorChar == '/' && !FileName.Contains("://")) FileName = FileName.Replace('\\', '/');
				Process.Start(FileName);
			}
			catch (Exception ex)
			{
				if (ShowError) MessageBox.Show(FileName + "\r\n" + ex.Message);
			}
		}
		// Lance un programme avec ses arguments
		public static void Launcher(string FileName, string Args)
		{
			try
			{
				Process.Start(FileName, Args);
			}
			catch (Exception ex)
			{
				MessageBox.Show(FileName + " " + Args + "\r\n" + ex.Message);
			}
		}
		public static bool MyQuestion(IWin32Window Owner, string Msg, string Title = "")
		{
			return MessageBox.Show(Owner, Msg, Title ?? "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
		// Comme MyQuestion, mais "Non" est le bouton par défaut
		public static bool MyQuestion2(IWin32Window Owner, string Msg, string Title = "")
		{
			return MessageBox.Show(Owner, Msg, Title ?? "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
		}
		#endregion

		#region Combos (voir FendatraCombo)
		public static void LoadComboBox(ComboBox CB, string FileName, int Max = 0)
		{
			FendatraCombo.LoadComboBox(CB, FileName, false, Max);
		}
		public static void LoadComboBox2(ComboBox CB, string FileName, bool SelectFirst)
		{
			FendatraCombo.LoadComboBox2(CB, FileName, SelectFirst);
		}
		public static void SaveComboBox(ComboBox CB, string FileName)
		{
			FendatraCombo.SaveComboBox3(CB, FileName, false);
		}
		public static void UpdateCombo(ComboBox CB)
		{
			FendatraCombo.UpdateCombo(CB, true);
		}
		public static void CopyListToCombo(IEnumerable List, ComboBox CB, bool Clear = false)
		{
			FendatraCombo.CopyListToCombo(List, CB, Clear);
		}
		#endregion
	}
	/// <summary>
	/// Formes d'extension des outils (s.IsValidString(), x.ConvToInt()...). Elles sont à part car
	/// "using static TelneRo.Tools" ne donne pas accès aux méthodes d'extension par leur nom seul.
	/// </summary>
	public static class ToolsExt
	{
		public static bool IsValidString(this object obj) { return Tools.IsValidString(obj); }
		public static bool IsValidList(this IEnumerable list) { return Tools.IsValidList(list); }
		public static int ConvToInt(this object obj) { return Tools.ConvToInt(obj); }
		public static decimal ConvToDecimal3(this object obj) { return Tools.ConvToDecimal3(obj); }
		public static DateTime ConvToDate(this object obj) { return Tools.ConvToDate(obj); }
		public static bool ContainsIgnoreCase(this string str, string value) { return str != null && value != null && str.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0; }
		public static bool ContainsIgnoreCase(this IEnumerable<string> list, string value) { return list != null && list.Any(x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase)); }
	}
}
