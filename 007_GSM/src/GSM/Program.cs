using System;
using System.IO;
using System.Windows.Forms;

namespace GSM
{
	/// <summary>
	/// Starts GSM: MainForm5 when version5.txt exists (the Help button with Ctrl held switches), MainForm otherwise.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (File.Exists("version5.txt"))
				Application.Run(new MainForm5());
			else
				Application.Run(new MainForm());
		}
	}
}
