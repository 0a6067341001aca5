using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace IxroZa
{
	/// <summary>
	/// Multi-stock launcher: multistock.ini lists the stocks, one section [StockNN] each, with
	/// the button text (Text=) and the stock folder (Directory=, or a line holding only the
	/// folder). Launch starts the same program in that folder.
	/// </summary>
	public class CStarter
	{
		static Dictionary<string, CStarter> m_Sections = new Dictionary<string, CStarter>(StringComparer.OrdinalIgnoreCase);

		public string ButtonText = null;
		public string Directory = null;

		/// <summary>Reads the file: 0 ok, 1 missing or unreadable.</summary>
		public static int Open(string FileName)
		{
			m_Sections.Clear();
			string[] lines;
			try { lines = File.ReadAllLines(FileName); }
			catch { return 1; }
			CStarter current = null;
			foreach (string l in lines)
			{
				string line = l.Trim();
				if (line.Length == 0 || line[0] == ';') continue;
				if (line[0] == '[' && line.IndexOf(']') > 0)
				{
					current = new CStarter();
					m_Sections[line.Substring(1, line.IndexOf(']') - 1).Trim()] = current;
					continue;
				}
				if (current == null) continue;
				int eq = line.IndexOf('=');
				string key = eq > 0 ? line.Substring(0, eq).Trim() : "";
				string value = line.Substring(eq + 1).Trim();
				if (key.Equals("Text", StringComparison.OrdinalIgnoreCase)) current.ButtonText = value;
				else if (eq <= 0 || key.Equals("Directory", StringComparison.OrdinalIgnoreCase)) current.Directory = value;
			}
			return 0;
		}

		/// <summary>The stock of this section; an empty one (ButtonText null) when absent.</summary>
		public static CStarter GetParam(string Section)
		{
			CStarter s;
			return m_Sections.TryGetValue(Section, out s) ? s : new CStarter();
		}

		/// <summary>Starts this program in the stock folder with Argument: 0 started, 1 failed.</summary>
		public int Launch(string Argument = null)
		{
			if (string.IsNullOrEmpty(Directory)) return 1;
			try
			{
				string exe = Path.Combine(Directory, Path.GetFileName(Application.ExecutablePath));
				ProcessStartInfo psi = new ProcessStartInfo(exe, Argument ?? "");
				psi.WorkingDirectory = Directory;
				Process.Start(psi);
				return 0;
			}
			catch (Exception e)
			{
				MessageBox.Show("Lancement impossible: " + Directory + "\r\n" + e.Message);
				return 1;
			}
		}
	}
}
