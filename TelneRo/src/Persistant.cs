using System;
using System.IO;

namespace TelneRo
{
	/// <summary>
	/// One value per file: the key is the file path (relative to the working folder or absolute).
	/// Persistant2 uses the same files, so a counter may be read through one and advanced through
	/// the other.
	/// </summary>
	public static class Persistant
	{
		/// <summary>
		/// Whole content of the file, null when it cannot be read.
		/// </summary>
		public static string GetAll(string FileName) {
			try { return File.ReadAllText(FileName); }
			catch { return null; }
		}
		/// <summary>
		/// First line of the file, trimmed; null when the file cannot be read.
		/// </summary>
		public static string Get(string FileName) {
			string s = GetAll(FileName);
			if (s == null) return null;
			return new StringReader(s).ReadLine()?.Trim() ?? "";
		}
		public static int GetInt(string FileName, int Default = 0) {
			int n;
			return int.TryParse(Get(FileName), out n) ? n : Default;
		}
		/// <summary>
		/// Writes the whole file; 0 on success, 1 on error.
		/// </summary>
		public static int Set(string FileName, string Content) {
			try { File.WriteAllText(FileName, Content); }
			catch { return 1; }
			return 0;
		}
		/// <summary>
		/// Adds n to the stored number and returns the new number.
		/// </summary>
		public static int Add(string FileName, int n = 1) {
			int v = GetInt(FileName) + n;
			Set(FileName, v.ToString());
			return v;
		}
		public static int Increment(string FileName) { return Add(FileName, 1); }
	}

	/// <summary>
	/// Small named values (flags, counters, last choices) kept in the files of Persistant.
	/// </summary>
	public static class Persistant2
	{
		public static string Get(string Key) { return Persistant.Get(Key); }
		public static int Set(string Key, string Value) { return Persistant.Set(Key, Value); }
		public static int GetInt(string Key) { return Persistant.GetInt(Key); }
		public static uint GetUInt(string Key) {
			uint n;
			return uint.TryParse(Persistant.Get(Key), out n) ? n : 0;
		}
		/// <summary>
		/// Read as written by SetBool or by Set(key, bool.ToString()): "True"/"False"; false when absent.
		/// </summary>
		public static bool GetBool(string Key) {
			bool b;
			return bool.TryParse(Persistant.Get(Key), out b) && b;
		}
		public static int SetBool(string Key, bool Value) { return Persistant.Set(Key, Value.ToString()); }
		public static int Add(string Key, int n) { return Persistant.Add(Key, n); }
	}
}
