using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TelneRo
{
	/// <summary>
	/// One entry of an ini file: [section] key=value, with the comment lines (';' or '#') written
	/// just above it.
	/// </summary>
	public class CParam
	{
		internal string m_Section, m_Key, m_Value, m_Comment;
		public string GetSection() { return m_Section; }
		public string GetKey() { return m_Key; }
		public string GetValue() { return m_Value; }
		public string GetComment() { return m_Comment; }
	}

	/// <summary>
	/// Ini file read into memory, changed with Set/Add and written back with Save. Section and key
	/// names are compared without case ("PassWords", "PASSWORDS" and "Passwords" are one section).
	/// </summary>
	public class CSession
	{
		List<CParam> m_Params = new List<CParam>();
		string m_FileName = null;
		/// <summary>
		/// Keys found twice by the last Open ("[section] key" lines), null when none.
		/// </summary>
		public string m_Error = null;

		static bool Same(string a, string b) { return String.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

		CParam Find(string section, string key) {
			return m_Params.Find(p => Same(p.m_Section, section) && Same(p.m_Key, key));
		}

		/// <summary>
		/// Reads the file in place of the current entries: 0 ok, 2 file missing, 1 read error.
		/// A key found twice in a section keeps its first value and is listed in m_Error.
		/// </summary>
		public int Open(string FileName) {
			Clear();
			m_FileName = FileName;
			if (!File.Exists(FileName)) return 2;
			string[] lines;
			try { lines = File.ReadAllLines(FileName, Encoding.Default); }
			catch { return 1; }
			string section = "";
			string comment = null;
			foreach (string l in lines) {
				string line = l.Trim();
				if (line.Length == 0) continue;
				if (line[0] == ';' || line[0] == '#') {
					string c = line.Substring(1).Trim();
					comment = comment == null ? c : comment + " " + c;
				} else if (line[0] == '[' && line.IndexOf(']') > 0) {
					section = line.Substring(1, line.IndexOf(']') - 1).Trim();
				} else {
					int eq = line.IndexOf('=');
					if (eq <= 0) continue;
					string key = line.Substring(0, eq).Trim();
					if (Find(section, key) != null)
						m_Error += "[" + section + "] " + key + "\r\n";
					else
						m_Params.Add(new CParam { m_Section = section, m_Key = key, m_Value = line.Substring(eq + 1).Trim(), m_Comment = comment });
					comment = null;
				}
			}
			return 0;
		}
		public int Open3(string FileName) { return Open(FileName); }

		/// <summary>
		/// Writes every entry, section by section in the order they first appear: 0 ok, 1 error.
		/// </summary>
		public int Save() {
			StringBuilder sb = new StringBuilder();
			List<string> done = new List<string>();
			foreach (CParam s in m_Params) {
				if (done.Exists(d => Same(d, s.m_Section))) continue;
				done.Add(s.m_Section);
				if (s.m_Section != "") sb.Append("[" + s.m_Section + "]\r\n");
				foreach (CParam p in m_Params.FindAll(p => Same(p.m_Section, s.m_Section))) {
					if (!String.IsNullOrEmpty(p.m_Comment)) sb.Append("; " + p.m_Comment + "\r\n");
					sb.Append(p.m_Key + "=" + p.m_Value + "\r\n");
				}
			}
			try { File.WriteAllText(m_FileName, sb.ToString(), Encoding.Default); }
			catch { return 1; }
			return 0;
		}

		public void Clear() {
			m_Params.Clear();
			m_Error = null;
		}
		public void SetFileName(string FileName) { m_FileName = FileName; }
		public string GetFileName() { return m_FileName; }

		#region Read
		/// <summary>
		/// Value of the key, or Default when the section or the key is absent.
		/// </summary>
		public string GetValue(string section, string key, string Default = null) {
			CParam p = Find(section, key);
			return p == null ? Default : p.m_Value;
		}
		public int GetIntValue(string section, string key, int Default) {
			int n;
			return int.TryParse(GetValue(section, key), out n) ? n : Default;
		}
		public bool GetBoolValue(string section, string key, int Default) {
			return GetIntValue(section, key, Default) != 0;
		}
		public bool SectionExists(string section) {
			return m_Params.Exists(p => Same(p.m_Section, section));
		}
		/// <summary>
		/// Keys of the section followed by a null entry (an array holding only null when the
		/// section is absent).
		/// </summary>
		public string[] GetSectionKeys(string section) {
			List<string> keys = m_Params.FindAll(p => Same(p.m_Section, section)).ConvertAll(p => p.m_Key);
			keys.Add(null);
			return keys.ToArray();
		}
		/// <summary>
		/// Entry number i in file order, null after the last one.
		/// </summary>
		public CParam GetAt(int i) {
			return i >= 0 && i < m_Params.Count ? m_Params[i] : null;
		}
		#endregion

		#region Write
		/// <summary>
		/// Sets the value (and the comment when given), adding the key when absent; returns 0.
		/// </summary>
		public int Set(string section, string key, string value, string comment = null) {
			CParam p = Find(section, key);
			if (p == null) return Add(section, key, value, comment);
			p.m_Value = value;
			if (comment != null) p.m_Comment = comment;
			return 0;
		}
		public int Set(string section, string key, int value) { return Set(section, key, value.ToString()); }
		public int Add(string section, string key, string value, string comment = null) {
			m_Params.Add(new CParam { m_Section = section, m_Key = key, m_Value = value, m_Comment = comment });
			return 0;
		}
		#endregion
	}
}
