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
			// A refused login ("Abandonner") closes the window in its constructor: nothing is left to run.
			Form main = File.Exists("version5.txt") ? (Form)new MainForm5() : new MainForm();
			if (!main.IsDisposed)
				Application.Run(main);
		}
	}
}
