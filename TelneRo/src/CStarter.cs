using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TelneRo
{
	/// <summary>
	/// One stock of multistock.ini: a section [StockNN] holding "Text=caption" and a line with the
	/// stock's directory. Launch starts the program again in that directory (where it finds that
	/// stock's GSM.ini and database).
	/// </summary>
	public class CStarter
	{
		static Dictionary<string, CStarter> m_Stocks = new Dictionary<string, CStarter>(StringComparer.OrdinalIgnoreCase);
		public string ButtonText = null;
		public string Directory = null;

		/// <summary>
		/// Reads the file: 0 ok, 1 when it cannot be read.
		/// </summary>
		public static int Open(string FileName)
		{
			m_Stocks.Clear();
			string[] lines;
			try { lines = File.ReadAllLines(FileName); }
			catch { return 1; }
			CStarter cur = null;
			foreach (string l in lines) {
				string line = l.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
					m_Stocks[line.Trim('[', ']')] = cur = new CStarter();
				else if (cur == null || line.Length == 0) continue;
				else if (line.StartsWith("Text=", StringComparison.OrdinalIgnoreCase)) cur.ButtonText = line.Substring(5).Trim();
				else if (line.IndexOf('=') < 0) cur.Directory = line;
			}
			return 0;
		}

		/// <summary>
		/// The stock of that section; an empty one (ButtonText null) when the section is absent.
		/// </summary>
		public static CStarter GetParam(string section)
		{
			CStarter s;
			return m_Stocks.TryGetValue(section, out s) ? s : new CStarter();
		}

		/// <summary>
		/// Starts the program in the stock's directory, the badge as argument: 0 started, 1 not.
		/// </summary>
		public int Launch(string badge = null)
		{
			if (Directory == null || !System.IO.Directory.Exists(Directory)) return 1;
			try {
				ProcessStartInfo psi = new ProcessStartInfo(Application.ExecutablePath, badge ?? "");
				psi.WorkingDirectory = Directory;
				psi.UseShellExecute = false;
				Process.Start(psi);
			}
			catch (Exception ex) {
				CLog.Trace("Launch " + Directory + ": " + ex.Message);
				return 1;
			}
			return 0;
		}
	}
}
