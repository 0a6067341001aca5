using System;
using System.Collections.Generic;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace TelneRo
{
	/// <summary>
	/// SFTP exchange of files with a server (SSH.NET): list, download a folder, send a file.
	/// Methods return 0 when done, 1 on error (m_ErrorMsg).
	/// </summary>
	public class FendatraSFTP
	{
		string m_Host, m_User, m_Password = "";
		int m_Port = 22;
		List<string> m_Downloaded = new List<string>();
		public string m_ErrorMsg = "";

		/// <summary>
		/// url: host name or sftp://host
		/// </summary>
		public FendatraSFTP(string url, string user)
		{
			m_Host = url.Replace("sftp://", "").TrimEnd('/');
			m_User = user;
		}
		public void SetPassword(string password) { m_Password = password; }
		public void SetPort(int port) { m_Port = port; }

		SftpClient Connect()
		{
			SftpClient c = new SftpClient(m_Host, m_Port, m_User, m_Password);
			c.Connect();
			return c;
		}

		/// <summary>
		/// Names of the files of the remote folder, null on error.
		/// </summary>
		public List<string> GetFileNamesFromFTP(string remoteDir)
		{
			try {
				using (SftpClient c = Connect()) {
					List<string> l = new List<string>();
					foreach (ISftpFile f in c.ListDirectory(remoteDir))
						if (f.IsRegularFile) l.Add(f.Name);
					return l;
				}
			}
			catch (Exception ex) {
				m_ErrorMsg = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// Copies every file of the remote folder into the local folder; their local paths are
		/// then given by GetDownloadedFilesLocalLinks.
		/// </summary>
		public int DownloadFilesFromFTP(string remoteDir, string localFolder)
		{
			m_Downloaded.Clear();
			try {
				using (SftpClient c = Connect()) {
					Directory.CreateDirectory(localFolder);
					foreach (ISftpFile f in c.ListDirectory(remoteDir)) {
						if (!f.IsRegularFile) continue;
						string local = Path.Combine(localFolder, f.Name);
						using (FileStream fs = File.Create(local)) c.DownloadFile(f.FullName, fs);
						m_Downloaded.Add(local);
					}
				}
			}
			catch (Exception ex) {
				m_ErrorMsg = ex.Message;
				return 1;
			}
			return 0;
		}

		public List<string> GetDownloadedFilesLocalLinks()
		{
			return m_Downloaded;
		}

		public int SendFileToFTP(string fileName, string remoteDir)
		{
			try {
				using (SftpClient c = Connect())
				using (FileStream fs = File.OpenRead(fileName))
					c.UploadFile(fs, remoteDir.TrimEnd('/') + "/" + Path.GetFileName(fileName));
			}
			catch (Exception ex) {
				m_ErrorMsg = ex.Message;
				return 1;
			}
			return 0;
		}
	}
}
