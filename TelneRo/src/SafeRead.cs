/*
 * Turns loosely typed objects, such as values read from data, into typed values. Each method
 * checks the runtime type and returns a default when nothing matches: MinValue, "", false, 0 or
 * 0.0. Only exact boxed types are unboxed, so a boxed long passed to Int gives 0.
 */
using System;

namespace TelneRo
{

	public static class SafeRead
	{

		public static System.DateTime DateTime (object MyObj)
		{
			if (MyObj is System.DateTime) {
				return (System.DateTime)MyObj;
			} else if (MyObj is string) {
				// switching date separators to slash
				string str = MyObj.ToString().Replace(".", "/");
				str = str.Replace("-", "/");
				try {
					return CPeriod.DateSQLToSharpFrench(str);
				} catch {
				}
			}
			return System.DateTime.MinValue;
		}

		public static string String (object MyObj)
		{
			if (MyObj is string) {
				return (string)MyObj;
			} else {
				return "";
			}
		}

		public static bool Boolean (object MyObj)
		{
			if (MyObj is bool) {
				return (bool)MyObj;
			} else {
				return (false);
			}
		}

		public static string String2 (object MyObj)
		{
			if (MyObj is string) {
				return (string)MyObj;
			} else {
				return "";
			}
		}

		/// <summary>
		/// Boxed ints are unboxed and strings go through Convert.ToInt32. A string that fails to
		/// convert gives 0.
		/// </summary>
		public static int Int (object MyObj)
		{
			try {
				if (MyObj is int) {
					return (int)MyObj;
				} else if (MyObj is string) {
					return Convert.ToInt32(MyObj);
				}
			} catch {
			}
			return 0;
		}

		public static string StringSQL (object MyObj)
		{
			// Unlike String, this uses ToString on any object, so numbers and dates come back as
			// text.
			return (MyObj.ToString());
		}

		public static double Double (object MyObj)
		{
			if (MyObj is double) {
				return (double)MyObj;
			} else if (MyObj is string) {
				return System.Convert.ToDouble(MyObj);
			}
			return (0.0);
		}

		public static double Double2 (object MyObj)
		{
			// Widens more types than Double does: decimal and int are also converted instead of
			// giving 0.0.
			if (MyObj is double) {
				return (double)MyObj;
			} else if (MyObj is string) {
				return System.Convert.ToDouble(MyObj);
			} else if (MyObj is decimal) {
				return Convert.ToDouble(MyObj);
			} else if (MyObj is int) {
				return Convert.ToDouble(MyObj);
			}
			return (0.0);
		}

		public static decimal Decimal (object MyObj)
		{
			if (MyObj is decimal) {
				return (decimal)MyObj;
			} else if (MyObj is string) {
				return System.Convert.ToDecimal(MyObj);
			} else if (MyObj is double) {
				return System.Convert.ToDecimal(MyObj);
			} else if (MyObj is int) {
				return System.Convert.ToDecimal(MyObj);
			}
			return (0);
		}
	}
}
