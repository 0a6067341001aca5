using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace TelneRo
{
	public static class FendatraProcess
	{
		/// <summary>
		/// Starts a program, document or URL; 0 ok, 1 error.
		/// </summary>
		public static int Start(string path, string args = null)
		{
			try {
				if (args == null) Process.Start(path);
				else Process.Start(path, args);
			}
			catch (Exception ex) {
				CLog.Trace("Start " + path + ": " + ex.Message);
				return 1;
			}
			return 0;
		}

		public static void Sleep(int ms)
		{
			Thread.Sleep(ms);
		}

		/// <summary>
		/// Puts the windows of the processes of that name in front.
		/// </summary>
		public static void BringToFront(string processName)
		{
			foreach (Process p in Process.GetProcessesByName(processName)) {
				try { Microsoft.VisualBasic.Interaction.AppActivate(p.Id); }
				catch { }
			}
		}

		/// <summary>
		/// Restarts the program: hides the owner's window, waits delay ms, starts the program again
		/// with the same arguments and ends this one.
		/// </summary>
		public static void Suicide(Control owner, string processName, int delay = 0)
		{
			CLog.Trace("Restart " + processName);
			Form f = owner == null ? null : owner.FindForm();
			if (f != null) f.Hide();
			Sleep(delay);
			string[] args = Environment.GetCommandLineArgs();
			try {
				Process.Start(new ProcessStartInfo(Application.ExecutablePath, args.Length > 1 ? "\"" + String.Join("\" \"", args, 1, args.Length - 1) + "\"" : "") { UseShellExecute = false });
			}
			catch (Exception ex) {
				CLog.Trace("Restart: " + ex.Message);
			}
			Environment.Exit(0);
		}

		public static void Suicide3(Control owner)
		{
			Suicide(owner, Application.ProductName);
		}
	}
}
