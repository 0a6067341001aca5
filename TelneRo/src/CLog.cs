/*
 * Appends timestamped lines to a text log, creating the file when it is absent and moving it to an
 * "_Old" copy after about 500 writes. Trace stamps each line with date and time. TraceTime instead
 * prefixes the seconds since its own previous call, kept in m_LastDate. The first exception while
 * writing sets m_NoTrace, and every later call then returns without logging.
 */
using System;
using System.IO;

namespace TelneRo
{
	public static class CLog {
		public static string FileName = ".\\Temp\\" + "log.txt";

		public static DateTime m_LastDate = DateTime.Now;
		private static int m_LineCount = 0;
		private static bool m_NoTrace = false;

		public static void Trace(string txt) {
			MyLog(txt, FileName, true);
		}

		public static void TraceTime(string txt) {
			// Calculated the number of sec from last log
			DateTime DT = DateTime.Now;
			TimeSpan TS = DT - TelneRo.CLog.m_LastDate;
			TelneRo.CLog.m_LastDate = DT;
			double Sec = TS.TotalMilliseconds / 1000;
			// Add the number of sec from last log
			txt = "    " + Sec.ToString("0.000") + " " + txt;
			MyLog(txt, TelneRo.CLog.FileName, false);
		}
		public static void Start() {
			Trace("START: " + Environment.MachineName);
		}
		public static void Exit() {
			Trace("EXIT: " + Environment.MachineName);
		}

		public static void MyLog(string strLogMessage, string FileName, bool Day = false) {
			if (m_NoTrace) return;
			try {
				if (!File.Exists(FileName)) {
					FileStream fs = File.Create(FileName);
					if (fs != null)
						fs.Close();
				}
				StreamWriter log = File.AppendText(FileName);
				if (log != null) {
					string str = "";
					if (Day) str += DateTime.Now.ToShortDateString() + " ";
					string Heure = DateTime.Now.ToLongTimeString();
					str += Heure + ": " + strLogMessage;
					str += "\r\n";
					log.Write(str);
					log.Flush();
					log.Close();

					// Move the file to the _Old file when more than 500 lines
					if (m_LineCount++ > 500) {
						// The post-increment test rolls the file over on the 502nd write since
						// start. The counter is shared by every file name passed here and does not
						// count lines already in the file.
						string OldName = FileName.Replace(".txt", "_Old.txt");
						File.Delete(OldName);
						File.Move(FileName, OldName);
						m_LineCount = 0;
					}
				}
			}
			catch(Exception ex) {
				string SS = ex.Message;
				// From here on, logging stays off for the rest of the process.
				m_NoTrace = true;
			}

		}

	}
}
