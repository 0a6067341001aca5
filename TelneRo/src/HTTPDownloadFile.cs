using System;
using System.IO;
using System.Net;

namespace TelneRo
{
	public static class HTTPDownloadFile
	{
		/// <summary>
		/// Downloads url into the local file; returns the number of bytes written, 0 on failure.
		/// </summary>
		public static int DownloadFile(string url, string localFile)
		{
			try {
				using (WebClient wc = new WebClient()) wc.DownloadFile(url, localFile);
				return (int)new FileInfo(localFile).Length;
			}
			catch (Exception ex) {
				CLog.Trace("DownloadFile " + url + ": " + ex.Message);
				return 0;
			}
		}
	}
}
