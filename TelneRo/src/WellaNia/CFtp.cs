using TelneRo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace WellaNia
{
    /// <summary>
    /// Transfert de fichier via le protocole FTP
    /// </summary>
    public static class CFtp
    {

        #region VARIABLES STATIC
        private static string m_User = "";
        private static string m_Pass = "";
        private static string m_Server = "";

        #endregion

        #region VARIABLES PUBLIC
        public static string m_ErrorMsg = "";
        public static string m_error = "";
        #endregion

        #region FONCTIONS

        public static void SetParams(string s,string u,string p)
        {
            m_User = u;
            m_Server = s;
            m_Pass = p;
        }
        /// <summary>
        /// Retourne l'objet uri du serveur
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Uri GetUri(string str)
        {
            Uri myUri = new Uri(str);
            if (myUri.Scheme != Uri.UriSchemeFtp)
            {
                return null;
            }
            return myUri;
        }
        private static FtpWebRequest GetRequest(Uri server)
        {
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(server);
            request.Credentials = new NetworkCredential(m_User, m_Pass);
            return request;
        }

        private static HttpWebRequest GetRequest2(Uri server)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(server);
            request.Credentials = new NetworkCredential(m_User, m_Pass);
            return request;
        }

        public static void SetLogin(string user,string pass)
        {
            m_User = user;
            m_Pass = pass;
        }
        public static int CreateFileOnServer2(Uri server, string LocalFileName)
        {
            Byte[] byteBuffer = null;
            bool isGif = false;
            // Only the text files (csv, html) are read as text and sent in UTF-8; any other file, a gif or a jpg, is sent byte for byte.
            if (!LocalFileName.EndsWith(".csv") && !LocalFileName.EndsWith(".html")) { isGif = true; }
            try
            {
                if (isGif)
                {
                    using (FileStream fs = System.IO.File.Open(LocalFileName, FileMode.Open))
                    {
                        BinaryReader br = new BinaryReader(fs);
                        byteBuffer = br.ReadBytes((int)fs.Length);
                    }

                }
                else
                {
                    StreamReader sr = new StreamReader(LocalFileName);
                    byteBuffer = Encoding.UTF8.GetBytes(sr.ReadToEnd());
                    sr.Close();
                }
                
            }
            catch (Exception ex) {
                m_ErrorMsg = ex.Message;
                return 1;
            }
            FtpWebRequest request = GetRequest(server);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.UsePassive = true;
            request.Timeout = 5000;    //TimeOut=5 Seconds
            request.KeepAlive = false;
            /* Specifier la taille du fichier a envoyer */
            request.ContentLength = byteBuffer.Length;
            
            request.UseBinary = true;

            Stream stream = null;//Pour ecrire le fichier au serveur

            try
            {
                //On recupere le flux afin de lui envoyer les octets que l'ont a lu
                stream = request.GetRequestStream();
                stream.Write(byteBuffer, 0, byteBuffer.Length);
                stream.Close();
                
                //Retourne la reponse
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                m_ErrorMsg=("Upload File Complete " + response.StatusDescription.ToString());
                response.Close();

            }
            catch (Exception ex)
            {
                if (stream != null) { try { stream.Close(); } catch { } }
                m_ErrorMsg=(ex.Message);
                return 2;
            }
            
            
            return 0;
        }


        /// <summary>
        /// Crée un fichier sur un serveur FTP
        /// </summary>
        /// <param name="serverFilePath">Le chemin ou sera stocké le fichier ex :ftp://ftp.mon_serveur.com/répertoire/ou/mettre/le/fichier/mon_fichier.txt ou avec la version .NET 4 :ftp://mon_serveur.com/monFichier.jpg</param>
        /// <param name="LocalFileName"> le chemin du fichier local avec son extension ex: c:/monFichier.txt ou /répertoire/ou/mettre/le/fichier/mon_fichier.txt)</param>
        /// <param name="login">Login FTP</param>
        /// <param name="password">Mot de passe FTP</param>
        /// <param name="binary"> </param>
        /// <returns></returns>
        public  static int CreateFileOnServer3(string serverFilePath,string LocalFileName,string login,string password, bool binary = false)
        {
            /* Ouvre une connexion FTP */
            FtpWebRequest request = null;
            try
            {
                request = (FtpWebRequest)WebRequest.Create(serverFilePath);
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message;
                return 3;
            }
            /* Specifier la commande à effectuer */

            request.Method = WebRequestMethods.Ftp.UploadFile;
            /* Specifier l'autenthification */

            request.Credentials = new NetworkCredential(login, password);
            /* Copy the contents of the file to the request stream. */

            byte[] fileContents;
            if (binary)
            {
                using (FileStream fs = System.IO.File.Open(LocalFileName, FileMode.Open))
                {
                    BinaryReader br = new BinaryReader(fs);
                    fileContents = br.ReadBytes((int)fs.Length);
                }

            }
            else
            {
                using (StreamReader sourceStream = new StreamReader(LocalFileName))
                {
                    fileContents = Encoding.UTF8.GetBytes(sourceStream.ReadToEnd());
                }
            }

            /* Specifier la taille du fichier a envoyer */

            request.ContentLength = fileContents.Length;

            try
            {//On recupere le flux afin de lui envoyer les octets que l'ont a lu
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(fileContents, 0, fileContents.Length);
                    
                }
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                //Retourne la reponse
                m_ErrorMsg=("Upload File Complete " + response.StatusDescription.ToString());
            }

            }
            catch (Exception ex)
            {
                m_ErrorMsg=(ex.Message);
                return 2;
            }
            
            
            return 0;
        }
        /// <summary>
        /// Permet d'envoyer un fichier via FTP en fonction de ses octets
        /// </summary>
        /// <param name="ftpDestinationPathAndFileName">Le chemin ou sera stocké le fichier ex :ftp://ftp.mon_serveur.com/répertoire/ou/mettre/le/fichier</param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="fileContent">le fichier sous forme d'octet[]</param>
        /// <param name="binary">Trans fert du fichier en monde binaire ou non</param>
        /// <returns></returns>
        public static int  CreateFileOnServer4(string ftpDestinationPathAndFileName, string userName, string password, byte[] fileContent, bool binary = false)
        {
            /* Ouvre une connexion FTP */
            FtpWebRequest request = null;
            try
            {
                request = (FtpWebRequest)WebRequest.Create(ftpDestinationPathAndFileName);
            }
            catch(Exception ex)
            {
                m_ErrorMsg = ex.Message;
                return 3;
            }
            /* Specifier la commande à effectuer */
            request.Method = WebRequestMethods.Ftp.UploadFile;
            /* Specifier l'autenthification */
            request.Credentials = new NetworkCredential(userName, password);
            /* Specifie l'utilisation du mode passif */
            request.UsePassive = true;
            /* Les fichiers seront envoyé en mode binaire ou non */
            request.UseBinary = binary;
            
            /* Specifie la fermeture du processus ftp */
            request.KeepAlive = false;
            
            /* Envoi le fichier*/
            try {
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(fileContent, 0, fileContent.Length);
               
            }
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                m_ErrorMsg=("Upload File Complete " + response.StatusDescription.ToString());
            }
                
            }
            catch (Exception ex)
            {
                m_ErrorMsg=(ex.Message);
                return 2;
            }
            return 0;

        }

        /// <summary>
        /// Sauvegarde une image sur le serveur FTP
        /// </summary>
        /// <param name="ftpDestinationPathAndFileName"> Le chemin ou sera stocké l'image ex:ftp://ftp.monserveur.com/repertoire </param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="image"> L'image au format Image</param>
        /// <param name="binary"></param>
        /// <returns></returns>
        public static int CreateImageOnServer(string ftpDestinationPathAndFileName, string userName, string password, System.Drawing.Image image,bool binary=false)
        {
            using (System.Drawing.Bitmap bmp = new Bitmap(image))
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    bmp.Save(stream, ImageFormat.Jpeg);
                    var _pic = stream.ToArray();

                    // 2) Upload and send to server
                    return CreateFileOnServer4(ftpDestinationPathAndFileName, userName, password, _pic,binary);
                }
            }
        }

        /// <summary>
        /// Delete file on server
        /// </summary>
        /// <param name="file"></param>
        public static int DeleteFileOnServer(string file)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(m_Server+file);
            request.Method = WebRequestMethods.Ftp.DeleteFile;
            request.Credentials = new NetworkCredential(m_User, m_Pass);
            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                m_ErrorMsg="File delete " + response.StatusDescription.ToString();
                response.Close();
            }
            catch (Exception ex)
            {
                m_ErrorMsg=(ex.Message);
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Permet de télécharger sur la machine local un fichier du serveur FTP
        /// </summary>
        /// <param name="server">Chemin du serveur ex:ftp://ftp.mon_serveur.com/mon_répertoire ou ftp://mon_serveur.com/mon_répertoire</param>
        /// <param name="LocalFile">Chemin et nom du fichier s'il n'existe pas il sera crée</param>
        public static void Download(Uri server,  string LocalFile)
        {
            Stream responseStream = null;
            FtpWebResponse response=null;
            try
            {
                FtpWebRequest request = GetRequest(server);
                request.KeepAlive = false;
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message+"\r\n"+server.Host+server.AbsolutePath+"\r\nPort : "+server.Port.ToString());
                return;
            }

            FileStream writeStream = null;
            try
            {
                writeStream = new FileStream(LocalFile, FileMode.Create);
            }
            catch(Exception ex)
            {
                responseStream.Close();
                response.Close();
                MessageBox.Show(ex.Message);
                return;
            }
            byte[] readBuffer = new byte[2000];
            int bytesRead = 0;
            try
            {
                  do
            {
                bytesRead = responseStream.Read(readBuffer, 0, readBuffer.Length);
                writeStream.Write(readBuffer, 0, bytesRead);
                writeStream.Flush();
            }
            while (bytesRead != 0);
            }
            finally
            {
                response.Close();
                responseStream.Close();
                writeStream.Close();
            }
        }

        public static int Download2(Uri server, string LocalFile)
        {
            Stream responseStream = null;
            FtpWebResponse response = null;
            try
            {
                FtpWebRequest request = GetRequest(server);
                request.KeepAlive = false;
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();
            }
            catch (Exception ex)
            {
                m_ErrorMsg = (ex.Message + "\r\n" + server.Host + server.AbsolutePath + "\r\nPort : " + server.Port.ToString());
                return 1;
            }

            FileStream writeStream = null;
            try
            {
                writeStream = new FileStream(LocalFile, FileMode.Create);
            }
            catch (Exception ex)
            {
                responseStream.Close();
                response.Close();
                m_ErrorMsg=(ex.Message);
                return 2;
            }
            byte[] readBuffer = new byte[2000];
            int bytesRead = 0;
            try
            {
            do
            {
                bytesRead = responseStream.Read(readBuffer, 0, readBuffer.Length);
                writeStream.Write(readBuffer, 0, bytesRead);
                writeStream.Flush();
            }
            while (bytesRead != 0);
            }
            finally
            {
                response.Close();
                responseStream.Close();
                writeStream.Close();
            }
            return 0;
        }

        public static void GetImageFromServer(string urlServer, string urlLocal)
        {
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                Stream photoresponse = wc.OpenRead(urlServer);
                using (Bitmap img = new Bitmap(photoresponse))
                {
                    photoresponse.Flush();
                    photoresponse.Close();
                    img.Save(urlLocal, ImageFormat.Jpeg);
                }
            }
        }

        public static void SendFileToFTP(Uri address,string fileName)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Credentials= new NetworkCredential(m_User, m_Pass);
            wc.UploadFile(address,fileName);
        }
        /// <summary>
        /// Downloads the resource with the specified URI to a local file.
        /// </summary>
        /// <param name="Url">The URI from which to download data.</param>
        /// <param name="DestinationPath">The name of the local file that is to receive the data.</param>
        /// <returns></returns>
        public static int GetFile(string Url, string DestinationPath)
        {
            string FileName = DestinationPath + "\\" + System.IO.Path.GetFileName(Url);

            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                System.Net.ServicePointManager.SecurityProtocol
                    = System.Net.SecurityProtocolType.Tls
                    | System.Net.SecurityProtocolType.Tls11
                    | System.Net.SecurityProtocolType.Tls12;

                wc.Credentials = new System.Net.NetworkCredential(m_User, m_Pass);
                wc.Headers.Add("User-Agent: Other");

                wc.DownloadFile(Url, FileName);
            }

            return 0;
        }
        
        /// <summary>
        /// Permet de renommer un fichier sur un serveur ftp
        /// </summary>
        /// <param name="source">le chemin et le nom du fichier source</param>
        /// <param name="destination">le chemin et le nom du fichier destination</param>
        public static int RenameFileOneServer(string source, string destination)
        {
            try
            {
                Uri uri = new Uri(m_Server + "/" + source);
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
                request.Credentials = new NetworkCredential(m_User, m_Pass);
                request.Method = WebRequestMethods.Ftp.Rename;
                request.RenameTo = destination;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                m_error = response.StatusDescription;
                response.Close();
            }
            catch (Exception ex)
            {
                m_error = ex.Message;
                return 1;
            }
            return 0;
        }

        public static List<string> GetFileList(string folderOnURL="")
        {
            CLog.Trace("Server : "+m_Server);
            CLog.Trace("Identifiant : " + m_User);
            CLog.Trace("Mot de passe : ****");
            List<string> mylist = new List<string>();
            StringBuilder result=new StringBuilder();
            WebResponse response=null;
            StreamReader reader=null;
            try
            {
                FtpWebRequest reqFTP= (FtpWebRequest)WebRequest.Create(new Uri(m_Server));
                if(Tools.IsValidString(folderOnURL)) reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(m_Server+"/"+folderOnURL+"/"));
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(m_User, m_Pass);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;
                reqFTP.Proxy = null;
                reqFTP.KeepAlive = false;
                reqFTP.UsePassive = false;
                CLog.Trace("Avant demande réponse");
                response = reqFTP.GetResponse();
                CLog.Trace("Après demande réponse");
                CLog.Trace("Réponse : " + response?.ToString());
                reader = new StreamReader(response.GetResponseStream());
               
                string line = reader.ReadLine();
                while (line != null)
                {
                    if (line != "." && line!= "..") mylist.Add(line);
                    line = reader.ReadLine();
                }
                reader.Close();
                response.Close();
                return mylist;
            }
            catch (Exception ex)
            {
                CLog.Trace(ex.Message);
                if (reader != null) reader.Close();
                if (response != null) response.Close();
                MessageBox.Show("Error at GetFileList :>" + ex.Message);
                return mylist;
            }


        }

        #endregion
    }
}
