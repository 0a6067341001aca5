using System;
using System.Globalization;

namespace TelneRo
{
	/// <summary>
	/// Dates : formats français et SQL, semaines, période de planification (en heures).
	/// </summary>
	public static class CPeriod
	{
		// Période de planification en heures (GSM.ini [DIVERS] PERIOD, 24 = à la journée)
		static int m_Period = 24;

		static readonly string[] FORMATS = {
			"dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "d/M/yyyy H:m:s", "d/M/yyyy H:m", "d/M/yyyy", "dd/MM/yy",
			"yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd HH:mm", "yyyy/MM/dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
			"yyyy-MM-ddTHH:mm:ss", "yyyyMMdd" };

		public static void Set(int Period)
		{
			m_Period = Period;
		}
		public static bool IsDay()
		{
			return m_Period >= 24;
		}

		#region Conversions
		// "15/03/2024", "15/03/2024 14:05:00", "2024-03-15 14:05:00" ou "2024/03/15" ; DateTime.MinValue si illisible
		public static DateTime DateSQLToSharpFrench(string str)
		{
			if (str == null) return DateTime.MinValue;
			str = str.Trim();
			DateTime d;
			if (DateTime.TryParseExact(str, FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
			if (DateTime.TryParse(str, new CultureInfo("fr-FR"), DateTimeStyles.AllowWhiteSpaces, out d)) return d;
			return DateTime.MinValue;
		}
		public static DateTime StringToDate(string str)
		{
			return Tools.ConvToDate(str);
		}
		// " BETWEEN '2024-03-01' AND '2024-03-31'" (comme ZentaLin.SqlTools.DateRangeSQL)
		public static string DateRangeSQL(DateTime dBegin, DateTime dEnd)
		{
			return " BETWEEN '" + Tools.DateSharpToSQL(dBegin) + "' AND '" + Tools.DateSharpToSQL(dEnd) + "'";
		}
		#endregion

		#region Jours et semaines
		public static DateTime GetDay(DateTime d)
		{
			return d.Date;
		}
		public static DateTime GetNextDay(DateTime d)
		{
			return d.Date.AddDays(1);
		}
		// À l'heure la plus proche
		public static DateTime RoundToHour(DateTime d)
		{
			DateTime h = new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0, d.Kind);
			return d.Minute >= 30 ? h.AddHours(1) : h;
		}
		// Du lundi 0h au lundi suivant 0h
		public static Tuple<DateTime, DateTime> GetWeek(DateTime d)
		{
			int offset = ((int)d.DayOfWeek + 6) % 7;
			DateTime monday = d.Date.AddDays(-offset);
			return new Tuple<DateTime, DateTime>(monday, monday.AddDays(7));
		}
		// Numéro de semaine ISO 8601
		public static int GetWeekNumber(DateTime d)
		{
			DayOfWeek day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(d);
			if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday) d = d.AddDays(3);
			return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}
		#endregion
	}
}
