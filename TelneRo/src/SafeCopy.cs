using System;
using System.Globalization;

namespace TelneRo
{
	/// <summary>
	/// Copies a value into a field only when it converts; the field keeps its value otherwise.
	/// Returns true when copied.
	/// </summary>
	public static class SafeCopy
	{
		public static bool Int(ref int dest, object value)
		{
			int n;
			if (value == null || !int.TryParse(value.ToString().Trim(), out n)) return false;
			dest = n;
			return true;
		}

		/// <summary>
		/// French dates ("dd/MM/yyyy", with or without the time).
		/// </summary>
		public static bool DateTime(ref DateTime dest, string value)
		{
			DateTime d;
			if (!System.DateTime.TryParse(value, CultureInfo.GetCultureInfo("fr-FR"), DateTimeStyles.None, out d)) return false;
			dest = d;
			return true;
		}

		public static bool String(ref string dest, string value)
		{
			if (value == null) return false;
			dest = value;
			return true;
		}
	}
}
