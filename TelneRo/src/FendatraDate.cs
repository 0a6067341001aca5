using System;
using System.Globalization;

namespace TelneRo
{
	public static class FendatraDate
	{
		/// <summary>
		/// French date text ("dd/MM/yyyy") one year later.
		/// </summary>
		public static DateTime AddOneYearToStringDate(string date)
		{
			DateTime d;
			DateTime.TryParse(date, CultureInfo.GetCultureInfo("fr-FR"), DateTimeStyles.None, out d);
			return d.AddYears(1);
		}
	}
}
