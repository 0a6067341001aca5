/*
 * Static helpers for the file system and Windows Forms. They copy and mirror folders, fill list
 * boxes, combo boxes and grids from folder listings, show open and save dialogs, read and write
 * text and CSV files line by line, and play feedback sounds. Many methods catch exceptions and
 * report through an integer code (0 for success, 1 or 2 for failure) or a null result, while some
 * stream-based ones let exceptions reach the caller. Several paths are built from
 * Environment.CurrentDirectory with backslashes, so the current directory at call time decides
 * where files land. XCopy adds to a static counter that GetXCopyCount reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelneRo
{
    public static class FendatraFile
    {
        /// <summary>"Excel csv(*.csv) |*.csv"</summary>
        public static string CSV = "Excel csv(*.csv) | *.csv";
        /// <summary>"Excel xls(*.xls) |*.xls"</summary>
        public static string XLS = "Excel xls(*.xls) | *.xls";
        /// <summary>"Excel xls(*.xlsx) |*.xlsx"</summary>
        public static string XLSX = "Excel xlsx(*.xlsx) | *.xlsx";
        /// <summary>"Web html(*.html) |*.html"</summary>
        public static string HTML = "Web html(*.html) | *.html";
        /// <summary>"All Files |*.*"</summary>
        public static string ALL = "All Files| *.*";
        /// <summary>"Recopie le dossier sourceDirName specifie dans le dossier destDirName</summary>
        /// <param name="sourceDirName">Nom du dossier a recopier</param>
        /// <param name="destDirName">Nom du dossier de destination</param>
        /// <param name="copySubDirs">Indique s'il doit recopier les dossiers enfants dans le dossier destDirName</param>
        //*********************************************************************
        public static int DirectoryCopy(string sourceDirName, string destDirName,
            bool copySubDirs)
        {
            // Determine whether the directory exists.
            DirectoryInfo mydir = new DirectoryInfo(sourceDirName);
            // Return code 1 means the source folder does not exist, and nothing is created in that
            // case.
            if (!mydir.Exists)
            {
                return 1;
            }
            DirectoryInfo[] dirs = mydir.GetDirectories();

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists ( destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = mydir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // Overwrite is false, so a file of the same name already at the destination makes
                // CopyTo throw. The exception is not caught here, and copies made before it stay
                // in place.
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Each child folder is copied into a same-named folder under the destination,
                    // and the flag is passed on, so the whole tree is copied.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
            return 0;
        }
        //******************************************************************
        // Create Direcory if not exists
        public static int CreateDirectoryIfNotExists(string path)
        {
            // Returns 0 when the folder already existed or was created, and 1 if the path is
            // invalid or creation throws.
            try
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar); // the code's "EXPORT\\" paths, under Mono too
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch
            {
                return 1;
            }
            return 0;
        }
        // Create File if not exists
        public static int CreateFileIfNotExists(string path,string content="")
        { 
            try
            {
                // The two-argument StringToFile is chosen here, and it uses WriteLine, so a new
                // file holds content plus a line break. An existing file is left untouched and the
                // method still returns 0.
                if (!File.Exists(path))
                    FendatraFile.StringToFile(content, path);
            }
            catch
            {
                return 1;
            }
            return 0;
        }
        //******************************************************************
        public static void DirToList(ListBox List, string directory, string filter, bool KeepExtension=false)
        {

            // The box is cleared first. An empty folder leaves it empty, while a missing or
            // unreadable folder leaves the single entry "No files".
            List.Items.Clear();
            try
            {
                // GetFileSystemEntries returns folders as well as files, so matching subfolder
                // names are listed too. GetUpperBound(0)+1 is the array length.
                string[] fileList = Directory.GetFileSystemEntries(directory, filter);
                int fileEntries = fileList.GetUpperBound(0) + 1;
                for (int fileIndex = 0; fileIndex < fileEntries; fileIndex++)
                {
                    string file = fileList[fileIndex];
                    if(KeepExtension)
                        file = Path.GetFileName(file);
                    else
                        file = Path.GetFileNameWithoutExtension(file);
                    List.Items.Add(file);
                }
            }
            catch
            {
                List.Items.Add("No files");
                return;
            }
        }
        /// <summary>
        /// Same listing as the ListBox overload, but returned as a list. Any error returns whatever
        /// was collected before it, with no message.
        /// </summary>
        public static List<string> DirToList(string directory, string filter, bool KeepExtension = false, bool onlyFiles=false)
        {
            List<string> res = new List<string>();
            try
            {
                List<string> fileList = Directory.GetFileSystemEntries(directory, filter).ToList();
                foreach (string f in fileList)
                {
                    // Exclude Folders
                    if(onlyFiles)
                    {
                        // Entries are still full paths at this point, so Directory.Exists can tell
                        // folders apart before the name is shortened.
                        if (Directory.Exists(f))
                            continue;
                    }
                    string file = f;
                    if (KeepExtension)
                        file = Path.GetFileName(file);
                    else
                        file = Path.GetFileNameWithoutExtension(file);
                    res.Add(file);
                }
            }
            catch
            {
            }
            return res;
        }
        //***************************************************
        public static void DeleteFiles(string DirName, string Mask, bool Recursive = true)
        {
            // The listing is outside any try, so a missing folder throws to the caller. A file
            // that cannot be deleted is skipped silently.
            string[] fileList = null;
            if(Recursive)
                fileList = Directory.GetFiles(DirName, Mask, SearchOption.AllDirectories);
            else
                fileList = Directory.GetFiles(DirName, Mask, SearchOption.TopDirectoryOnly);
            foreach (string file in fileList)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// File.Delete does not throw for a missing file, so 0 comes back both when the file was
        /// deleted and when it was not there. 1 means an exception such as access denied or a
        /// malformed path.
        /// </summary>
        public static int DeleteFile(string FileName)
        {
            try
            {
                File.Delete(FileName);
            }
            catch
            {
                return 1;
            }
            return 0;
        }
        //***************************************************
        public static int DirToCombo(ComboBox List, string directory, string filter)
        {
            // Returns the number of entries found, or 0 when the listing fails. Names are added
            // without their extension.
            int fileEntries = 0;
            List.Items.Clear();
            try
            {
                string[] fileList = Directory.GetFileSystemEntries(directory, filter);
                fileEntries = fileList.GetUpperBound(0) + 1;
                for (int fileIndex = 0; fileIndex < fileEntries; fileIndex++)
                {
                    string file = fileList[fileIndex];
                    file = Path.GetFileNameWithoutExtension(file);
                    List.Items.Add(file);
                }
            }
            catch
            {
            }
            return fileEntries;
        }
        //***************************************************
        public static void DirToGrid(DataGridView DGV, string directory, string filter)
        {
            DGV.Rows.Clear();
            try
            {
                string[] fileList = Directory.GetFileSystemEntries(directory, filter);
                int fileEntries = fileList.GetUpperBound(0) + 1;
                for (int fileIndex = 0; fileIndex < fileEntries; fileIndex++)
                {
                    string file = fileList[fileIndex];
                    // The two cells are the full path and its creation date in the current
                    // culture's short date format.
                    DGV.Rows.Add(file, File.GetCreationTime(file).ToShortDateString());
                }
            }
            catch
            {
                // This placeholder row comes after any rows added before the failure.
                DGV.Rows.Add("Aucun fichier", DateTime.Now.ToShortDateString());
            }
        }
        //***************************************************
        public static string CreateDirectoryHTML(string Name)
        {
            // The folder sits under the current directory. When it is first created, logo.gif and
            // style1.css are copied into it from the current directory. When it already exists,
            // all its .html files, subfolders included, are deleted instead so the export starts
            // empty.
            string dest = Environment.CurrentDirectory;
            dest += "\\" + Name;
            if (!Directory.Exists(dest))
            {
                try
                {
                    Directory.CreateDirectory(dest);
                    File.Copy(@".\logo.gif", dest + "\\logo.gif", true);
                    File.Copy(@".\style1.css", dest + "\\style1.css", true);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
            else
                DeleteFiles(dest, "*.html", true);
            // The path is returned even if creation or copying failed and a message was shown.
            return dest;
        }
        //***************************************************
        public static int Sauvegarde(string MdbFile)
        {
            // Keeps two rolling backups next to the file. For base.mdb, base_02.mdb is deleted,
            // base_01.mdb is renamed to base_02.mdb, then base.mdb is copied to base_01.mdb. The
            // result counts the failed stages, 0 to 2, and each failure is also shown in a message
            // box.
            string ext = System.IO.Path.GetExtension(MdbFile);

            string bkp = MdbFile;
            string bk1 = MdbFile.Replace(ext, "_01" + ext);
            string bk2 = MdbFile.Replace(ext, "_02" + ext);
            int res = 0;
            try
            {
                if (File.Exists(bk2))
                    File.Delete(bk2);
                if (File.Exists(bk1))
                    File.Move(bk1, bk2);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                res++;
            }
            try
            {
                // After a successful rename bk1 is already gone. This delete covers a failed first
                // stage, because File.Copy without overwrite throws when bk1 exists.
                if (File.Exists(bk1))
                    File.Delete(bk1);
                File.Copy(bkp, bk1);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                res++;
            }
            return res;
        }
        //***************************************************
        public static string BrowseSave(SaveFileDialog MyOpenDialog, string Filter)
        {
            MyOpenDialog.Filter = Filter;
            MyOpenDialog.FilterIndex = 1; //default to first filter
            // RestoreDirectory puts the process current directory back after the dialog closes.
            // Other methods here build paths from Environment.CurrentDirectory, so this keeps them
            // pointing at the same place.
            MyOpenDialog.RestoreDirectory = true; //change the current directory after selection
            // Clearing FileName keeps a reused dialog from proposing the previous choice.
            MyOpenDialog.FileName = "";
            DialogResult result = MyOpenDialog.ShowDialog();
            // Null means the user cancelled or closed the dialog.
            if (result != DialogResult.OK)
                return null;
            else
                return MyOpenDialog.FileName;
        }
        public static string BrowseSave(string Filter)
        {
            SaveFileDialog MyOpenDialog = new SaveFileDialog();
            return BrowseSave(MyOpenDialog, Filter);
        }
        public static string BrowseOpen(OpenFileDialog MyOpenDialog, string Filter, string initialDirectory = null)
        {
            MyOpenDialog.Filter = Filter;
            MyOpenDialog.FilterIndex = 1; //default to first filter
            // A leading dot means relative to the current directory: ".\Data" becomes the current
            // directory followed by "\Data". Without an initial directory the dialog restores the
            // current directory on close. With one, RestoreDirectory keeps whatever value the
            // dialog already had.
            if (Tools.IsValidString(initialDirectory))
            {
                if (initialDirectory[0] == '.')
                {
                    initialDirectory = initialDirectory.Remove(0, 1);
                    initialDirectory = Environment.CurrentDirectory + initialDirectory;
                }
                MyOpenDialog.InitialDirectory = initialDirectory;
            }
            else
                MyOpenDialog.RestoreDirectory = true; //change the current directory after selection
            MyOpenDialog.FileName = "";
            DialogResult result = MyOpenDialog.ShowDialog();
            if (result != DialogResult.OK)
                return null;
            else 
                return MyOpenDialog.FileName;
        }
        public static string BrowseOpen(string Filter, string initialDirectory = null)
        {
            OpenFileDialog MyOpenDialog = new OpenFileDialog();
            return BrowseOpen(MyOpenDialog, Filter, initialDirectory);
        }
        public static string[] BrowseOpenMultiple(string Filter, string initialDirectory = null)
        {
            OpenFileDialog MyOpenDialog = new OpenFileDialog();
            MyOpenDialog.Filter = Filter;
            MyOpenDialog.FilterIndex = 1; //default to first filter
            MyOpenDialog.Multiselect = true;
            // Same initial-directory handling as BrowseOpen. The result holds every selected path,
            // or null on cancel.
            if (Tools.IsValidString(initialDirectory))
            {
                if (initialDirectory[0] == '.')
                {
                    initialDirectory = initialDirectory.Remove(0, 1);
                    initialDirectory = Environment.CurrentDirectory + initialDirectory;
                }
                MyOpenDialog.InitialDirectory = initialDirectory;
            }
            else
                MyOpenDialog.RestoreDirectory = true; //change the current directory after selection
            DialogResult result = MyOpenDialog.ShowDialog();
            if (result != DialogResult.OK)
                return null;
            else
                return MyOpenDialog.FileNames;
        }
        /// <summary>
        /// Running total of files copied by all XCopy calls. Nothing shown here resets it.
        /// </summary>
        private static int m_XCount = 0;
        public static int GetXCopyCount()
        {
            return m_XCount;
        }
        //***************************************************
        public static int XCopy(string sourceFolder, string destFolder, string mask, string[] mask_excluded)
        {
            //
            // source and destination location are passed in
            //
            string old = "";
            // Result code: 0 when the walk completed, 2 when an exception stopped it. The first
            // failure ends the whole copy, so files after it are not copied.
            int ok = 1;
            // 
            // create a Try-Catch clause for normal error-handling
            // 
            string name = "";
            try
            {
                // 
                // add trailing slashes if this has been ommitted
                // 
                if (!sourceFolder.EndsWith("\\"))
                {
                    // The trailing backslashes matter because the relative part of each file path
                    // is cut out and appended directly to destFolder.
                    sourceFolder += "\\";
                }
                if (!destFolder.EndsWith("\\"))
                {
                    destFolder += "\\";
                }
                // 
                // create a DirectoryInfo object for the
                // source folder
                // 
                string path = sourceFolder;
                DirectoryInfo myDirectoryInfo = new DirectoryInfo(path);
                // 
                // retrieve each file in the source folder
                // 
                foreach (string f in Directory.GetFiles(myDirectoryInfo.ToString(), mask, System.IO.SearchOption.AllDirectories))
                {
                    bool Match_Excluded = false;
                    // 
                    // create a FileInfo object for this next file
                    // 
                    FileInfo fileInfoObject = new FileInfo(f);
                    name = fileInfoObject.Name;
                    // Exclusions are plain substring tests on the file name, not wildcard masks.
                    // An entry "~" would exclude both "~report.doc" and "a~b.txt".
                    if (mask_excluded != null)
                    {
                        foreach (string ex in mask_excluded)
                        {
                            if (name.Contains(ex))
                                Match_Excluded = true;
                        }
                    }
                    // The destination keeps the path below the source. With source C:\A\ and
                    // destination D:\B\, the file C:\A\sub\f.txt becomes D:\B\sub\f.txt.
                    if (!Match_Excluded)
                    {
                        // 
                        // derive source and destination file-paths
                        // 
                        FileInfo destFileInfo = new FileInfo(destFolder + fileInfoObject.FullName.Replace(myDirectoryInfo.FullName, ""));
                        // 
                        // create a file-copy if the file doesn't already
                        // exist, or if it was recently modified
                        // 
                        if (old != destFileInfo.DirectoryName)
                        {
                            // The last directory handled is remembered in old, so consecutive
                            // files from the same folder skip the repeated existence check.
                            CreateDirectoryIfNotExists(destFileInfo.DirectoryName);
                            old = destFileInfo.DirectoryName;
                        }
                        // A file is copied only when the destination is missing or older than the
                        // source, so a repeated run copies only changed files. Destination paths
                        // containing "desktop.ini" or "Conflict" anywhere (case-sensitive) are
                        // skipped.
                        if ((fileInfoObject.LastWriteTime > destFileInfo.LastWriteTime) || (!destFileInfo.Exists))
                        {
                            if (!destFileInfo.FullName.Contains("desktop.ini"))
                            {
                                if (!destFileInfo.FullName.Contains("Conflict"))
                                {
                                    File.Copy(fileInfoObject.FullName, destFileInfo.FullName, true);
                                    // Only files actually copied are counted.
                                    m_XCount++;
                                }
                            }
                        }
                    }
                }
                // 
                ok = 0;
            }
            // 
            // add appropriate exception-handlers
            // 
            catch (Exception ex)
            {
                // 
                string msg = ex.Message + Environment.NewLine + name + Environment.NewLine + ex.StackTrace;
                // The message names the file being handled when the exception occurred, and the
                // same text goes to CLog.Trace.
                MessageBox.Show(msg);
                CLog.Trace(msg);
                ok = 2;
            }
            // 
            return ok;
        }
        /// <summary>
        /// The two flags are accepted and ignored. The call is passed to the four-argument XCopy.
        /// </summary>
        public static int XCopy(string sourceFolder, string destFolder, string mask, string[] mask_excluded, bool b1, bool b2)
        {
            return XCopy(sourceFolder, destFolder, mask,mask_excluded);
        }
        //************************ FILE MANAGEMENT ************************
        public static string MyReadLine(StreamReader Sr, int MaxLine = 1000)
        {
            // Reads one line character by character into a buffer of MaxLine chars. The returned
            // string keeps the terminating "\r\n". A '\r' not followed by '\n' is kept along with
            // the character after it, and reading continues. The method returns null only when the
            // stream is already at its end.
            int cur = 0;
            char[] car = new char[MaxLine];

            while (Sr.EndOfStream == false)
            {
                int r = Sr.Read(car, cur++, 1);
                if (r < 1) 
                {
                    break;
                }
                if (car[cur - 1] == '\r')
                {
                    r = Sr.Read(car, cur++, 1);
                    if (car[cur - 1] == '\n')
                    {
                        break;
                    }
                }
                if (cur > MaxLine - 2)
                {
                    break;
                }
            }
            if (cur == 0) // EndOfStream
                return null;
            car[cur] = '\0';
            // This message appears when the MaxLine-2 limit, not a line end, stopped the read.
            if (cur > MaxLine - 2)
                MessageBox.Show("Line too long\r\n" + new String(car));
            // Only the cur characters read are copied, so the '\0' marker is not part of the
            // result.
            string word = "";
            for (int i = 0; i < cur; i++)
            {
                word += car[i];
            }
            return word;
        }
        //************************ FILE MANAGEMENT ************************
        public static string MyReadLineCSV(StreamReader Sr, char EOF1, char EOF2, int MaxLine = 1000)
        {
            // Works like MyReadLine but ends on the caller's two-character terminator EOF1 EOF2,
            // which is kept at the end of the result.
            int cur = 0;
            char[] car = new char[MaxLine];
            char[] tmp = new char[4];

            while (Sr.EndOfStream == false)
            {
                int r = Sr.Read(car, cur++, 1);
                if (r < 1) // EOF
                {
                    break;
                }
                if (car[cur - 1] == '"')
                {
                    // After a '"' the stream is advanced to the next '"' through the scratch array
                    // tmp. The quoted text and the closing quote are consumed but not stored, so
                    // a"x;y"b yields a"b.
                    while (r > 0)
                    {
                        r = Sr.Read(tmp, 0, 1);
                        if (tmp[0] == '"')
                        {
                            break;
                        }
                    }

                }
                if (car[cur - 1] == EOF1)
                {
                    r = Sr.Read(car, cur++, 1);
                    if (car[cur - 1] == EOF2)
                    {
                        break;
                    }
                }
                if (cur > MaxLine - 2)
                {
                    break;
                }
            }
            if (cur == 0) // EndOfStream
                return null;
            car[cur] = '\0';
            if (cur > MaxLine - 2)
                MessageBox.Show("Line too long\r\n" + new String(car));
            string word = "";
            for (int i = 0; i < cur; i++)
                word += car[i];
            return word;
        }
        //**************************************************
        private static String[] ArrayFromList(List<string> lst) 
        {
            String[] res = new String[lst.Count];
            int i = 0;
            foreach (string val in lst)
                res[i++] = val;
            return res;
        }
        /// <summary>
        /// Splits one record into fields while reading one character at a time, ending at EOF1
        /// followed by EOF2 or at the end of the stream. The terminator characters are not stored.
        /// Inside quotes the quote characters stay in the field, and any SEP found there is removed
        /// rather than split on.
        /// </summary>
        public static string[] GetLineCSV(StreamReader Sr, char SEP, char EOF1, char EOF2, int MaxCharInLine=1000)
        {
            List<string> champs=new List<string>();
            string word = "";
            int CHARSIZE = 2;
            char[] car = new char[CHARSIZE + 2];

            while (Sr.EndOfStream == false)
            {
                int r = Sr.Read(car, 0, 1);
                if (r < 1) // EOF
                {
                    break;
                }
                if (car[0] == '"')
                {
                    word += car[0];
                    while (r > 0)
                    {
                        r = Sr.Read(car, 0, 1);
                        if (car[0] != SEP)
                            word += car[0];
                        if (car[0] == '"')
                        {
                            break;
                        }
                    }

                }
                // EOF1 itself is never stored, because the next character overwrites it. Unless
                // that character is EOF2, it is handled below as an ordinary character.
                if (car[0] == EOF1)
                {
                    r = Sr.Read(car, 0, 1);
                    if (car[0] == EOF2)
                    {
                        champs.Add(word);
                        return ArrayFromList(champs);
                    }
                }
                // A separator closes the current field, so two adjacent separators produce an
                // empty field.
                if (car[0] == SEP) 
                {
                    champs.Add(word);
                    word = "";
                } 
                else
                    word += car[0];
            }
            // At the end of the stream the last field is kept only if Tools.IsValidString accepts
            // it. A record without a terminator is returned the same way.
            if(Tools.IsValidString(word))
                champs.Add(word);
            return ArrayFromList (champs);
        }
        /// <summary>
        /// Writes each item's ToString on its own line, replacing any existing file. Returns 0 on
        /// success and 2 if anything throws, a null item included.
        /// </summary>
        public static int ListToFile(List<object> Lst, string FileName)
        {
            int res = 1;
            try
            {
                StreamWriter Sw = new StreamWriter(FileName);
                foreach (object txt in Lst)
                    Sw.WriteLine(txt.ToString());
                Sw.Close();
                res = 0;
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        public static int ListToFile(List<string> Lst, string FileName, bool utf8=false)
        {
            int res = 1;
            try
            {
                StreamWriter Sw = new StreamWriter(FileName);
                // Reopening with Encoding.UTF8 adds a byte order mark. The first writer, which
                // uses StreamWriter's default UTF-8 without one, has already created or emptied
                // the file.
                if(utf8)
                {
                    Sw.Close();
                    Sw = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);
                }
                foreach (object txt in Lst)
                    Sw.WriteLine(txt.ToString());
                Sw.Close();
                res = 0;
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        /// <summary>
        /// WriteLine adds a line break after Txt. The three-argument overload further down writes
        /// the text as is.
        /// </summary>
        public static int StringToFile(string Txt, string FileName)
        {
            int res = 1;
            try
            {
                StreamWriter Sw = new StreamWriter(FileName);
                Sw.WriteLine(Txt);
                Sw.Close();
                res = 0;
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        public static int ListBoxToFile(ListBox Lst, string FileName)
        {
            int res = 1;
            try
            {
                StreamWriter Sw = new StreamWriter(FileName);
                foreach (object txt in Lst.Items)
                    Sw.WriteLine(txt.ToString());
                Sw.Close();
                res = 0;
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        /// <summary>
        /// Lines are appended to the caller's list without clearing it. Returns 0 on success and 2
        /// on any read error.
        /// </summary>
        public static int FileToList(string FileName, List<object> Lst)
        {
            int res = 1;
            try
            {
                StreamReader Sr = new StreamReader(FileName);
                while (!Sr.EndOfStream)
                {
                    string txt = Sr.ReadLine();
                    Lst.Add(txt);
                }
                Sr.Close();
                res = 0;
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        /// <summary>
        /// Null means the file could not be read, which differs from the empty list returned for an
        /// empty file.
        /// </summary>
        public static List<string> FileToList(string FileName)
        {
            List<string> res = new List<string>();
            try
            {
                StreamReader Sr = new StreamReader(FileName);
                while (!Sr.EndOfStream)
                {
                    string txt = Sr.ReadLine();
                    res.Add(txt);
                }
                Sr.Close();
            }
            catch
            {
                return null;
            }
            return res;
        }
        /// <summary>
        /// Lines are appended to what the box already holds.
        /// </summary>
        public static int FileToListBox(string FileName, ListBox Lst)
        {
            int res = 1;
            try
            {
                StreamReader Sr = new StreamReader(FileName);
                while (!Sr.EndOfStream)
                {
                    string txt = Sr.ReadLine();
                    Lst.Items.Add(txt);
                }
                Sr.Close();
                res = 0;
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        /// <summary>
        /// Null on any failure, while an empty file gives an empty string.
        /// </summary>
        public static string FileToString(string FileName)
        {
            string res = null;
            try
            {
                StreamReader Sr = new StreamReader(FileName);
                res = Sr.ReadToEnd();
                Sr.Close();
            }
            catch
            {
                res = null;
            }
            return res;
        }
        /// <summary>
        /// Unlike the other readers here, a failure is also reported in a message box before 2 is
        /// returned.
        /// </summary>
        public static int FileToStringList(string FileName, List<string> Lst)
        {
            if (Lst == null)
                Lst = new List<string>();
            int res = 1;
            try
            {
                StreamReader Sr = new StreamReader(FileName);
                while (!Sr.EndOfStream)
                {
                    string txt = Sr.ReadLine();
                    Lst.Add(txt);
                }
                Sr.Close();
                res = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                res = 2;
            }
            return res;
        }
        //*********************************************
        public static void MySound(string file, bool OK = true)
        {
            // A missing sound file falls back to a system sound: Exclamation for success, Beep for
            // failure. Relative names resolve against the current directory.
            if (!File.Exists(file))
            {
                if (OK)
                    System.Media.SystemSounds.Exclamation.Play();
                else
                    System.Media.SystemSounds.Beep.Play();
                return;
            }
            System.Media.SoundPlayer simpleSound = new System.Media.SoundPlayer(file);
            // SoundPlayer.Play returns at once and plays in the background, so the caller is not
            // held up.
            simpleSound.Play();
        }
        public static void SoundBad()
        {
            MySound("FAIL.wav", false);
        }
        /// <summary>
        /// Plays the failure sound count times. Zero or a negative count plays nothing.
        /// </summary>
        public static void SoundBad(int count)
        {
            while (count-- > 0)SoundBad();
        }
        public static void SoundOK()
        {
            MySound("OK.Wav");
        }
        /// <summary>
        /// Unlike the two-argument overload, this writes str without a trailing line break. With
        /// Open set, it passes the file to Tools.Launcher after closing it.
        /// </summary>
        public static int StringToFile(string str, string FileName, bool Open = false)
        {
            int res = 1;
            try
            {
                StreamWriter Sw = new StreamWriter(FileName);
                Sw.Write(str);
                Sw.Close();
                res = 0;
                if (Open)
                    Tools.Launcher(FileName, true);
            }
            catch
            {
                res = 2;
            }
            return res;
        }
        public static string GetTempName(string root)
        {
            // The Temp folder under the current directory must exist, since DeleteFiles lists it
            // outside any try. Files there whose names contain root are deleted first. The result
            // is a path such as Temp\report123456, with no extension, and no file is created.
            string Temp = Environment.CurrentDirectory + "\\Temp\\";
            DeleteFiles(Temp, "*" + root + "*", false);
            Random r = new Random();
            return Temp + root + r.Next().ToString();
        }
        public static int CSV_InsertColumn(string source, string dest, string title, string svalue)
        {
            int count = 0;
            // Adds one column in front: title before the first line, svalue before every other
            // line, each joined with ';'. Copying stops at the first line shorter than 20
            // characters, after a message giving its zero-based index, and the number of lines
            // written is returned.
            StreamReader Sr = new StreamReader(source);
            StreamWriter Sw = new StreamWriter(dest);
            while (!Sr.EndOfStream)
            {
                string txt = Sr.ReadLine();
                if (txt.Length < 20)
                {
                    MessageBox.Show("Ligne " + (count).ToString() + " trop courte: " + txt);
                    break;
                }
                if (count++ == 0)
                    Sw.WriteLine(title + ";" + txt);
                else
                    Sw.WriteLine(svalue + ";" + txt);
            }
            Sw.Close();
            Sr.Close();
            return count;
        }
        public static int CSV_RemoveColumn(string source, string dest, int numcol)
        {
            int res = 0;
            StreamReader Sr = new StreamReader(source);
            StreamWriter Sw = new StreamWriter(dest);
            while (!Sr.EndOfStream)
            {
                string txt = Sr.ReadLine();
                // Copying stops silently at the first line shorter than 55 characters, and the
                // method returns 0 in every case.
                if (txt.Length < 55)
                {
                    break;
                }
                // Drops the zero-based column numcol and writes a ';' after every kept field, so
                // "a;b;c" with numcol 1 becomes "a;c;".
                string[] Items = txt.Split(';');
                string ligne = "";
                for (int i = 0; i < Items.Length; i++)
                    if (i != numcol)
                    {
                        ligne = ligne + Items[i] + ";";
                    }
                Sw.WriteLine(ligne);
            }
            Sw.Close();
            Sr.Close();
            return res;
        }
        /// <summary>
        /// A missing file reports 0, the same as an empty one.
        /// </summary>
        public static long GetFileSize(string Name)
        {
            FileInfo fi = new FileInfo(Name);
            if (!fi.Exists)
                return 0;
            return fi.Length;
        }
        /// <summary>
        /// Looks up Text in a file of key/value lines split on SEPARATOR: with ';' and a line
        /// "Yes;Oui", "Yes" gives "Oui". The first exact match wins and extra fields are ignored.
        /// An unreadable file, which also brings a message box from FileToStringList, or no match
        /// returns Text unchanged.
        /// </summary>
        public static string GetFromDictionary(string FileName, string Text, char SEPARATOR)
        {
            List<string> Lignes = new List<string>();
            int res = FendatraFile.FileToStringList(FileName, Lignes);
            if (res != 0)
                return Text;
            foreach (string L in Lignes)
            {
                string[] items = L.Split(SEPARATOR);
                if (items.Length > 1)
                {
                    if (items[0] == Text)
                        return items[1];
                }
            }
            return Text;
        }
        public static string GetDownloadPath()
        {
            // Registry.GetValue returns the String.Empty default when the value is absent under an
            // existing key.
            return Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "{374DE290-123F-4565-9164-39C4925E467B}", String.Empty).ToString();
        }
        /// <summary>
        /// Picks the most frequent of ',', ';' and tab in the line. Ties follow the comparisons:
        /// comma wins only when strictly above both others, and semicolon only when strictly above
        /// tab. So "a;b,c" gives ';', and a line with none of the three, or an empty one, gives
        /// tab.
        /// </summary>
        public static char GetSeparator(string FirstLine)
        {
            int coma = 0;
            int point = 0;
            int tab = 0;
            foreach (char c in FirstLine)
            {
                if (c == ',') coma++;
                if (c == ';') point++;
                if (c == '\t') tab++;
            }
            char sep = ';';
            if (coma > point)
            {
                if (coma > tab) sep = ',';
                else sep = '\t';
            }
            else
            {
                if (point > tab) sep = ';';
                else sep = '\t';
            }
            return sep;
        }
        /// <summary>
        /// Returns '\0' when the file cannot be opened or is empty. MakeSeparator relies on this
        /// value as the inaccessible marker.
        /// </summary>
        public static char GetSeparatorCSV(string FileName)
        {
            string line = null;
            try
            {
                StreamReader Sr = new StreamReader(FileName);
                line = Sr.ReadLine();
                Sr.Close();
            }
            catch
            {
                Local.MsgBox("Fichier inacessible. Déjà ouvert ?", "Cannot acces file. Already opened ? ");
            }
            if (line == null) return '\0';
            return FendatraFile.GetSeparator(line);
        }
        public static void ReplaceInFile(string FileName, string s1, string s2)
        {
            // Persistant.GetAll supplies the text and Persistant.Set stores the result, with every
            // occurrence of s1 replaced.
            string res = Persistant.GetAll(FileName);
            res = res.Replace(s1, s2);
            Persistant.Set(FileName, res);
        }
        public static void ReplaceInFile(string FileName, char c1, char c2)
        {
            string res = Persistant.GetAll(FileName);
            res = res.Replace(c1, c2);
            Persistant.Set(FileName, res);
        }
        public static bool FindInFile(string FileName, string target)
        {
            string src = Persistant.GetAll(FileName);
            // A null from Persistant.GetAll counts as not found.
            if (src == null)
                return false;
            return src.Contains(target);
        }
        public static int MakeSeparator(string FileName, char NewSep)
        {
            char OldSep = FendatraFile.GetSeparatorCSV(FileName);
            // Equality is tested first, so a file already using NewSep returns 0 without being
            // rewritten. Otherwise every OldSep character in the whole file is replaced, including
            // any inside field values.
            if (OldSep == NewSep)
                return 0;
            if (OldSep == '\0') // Inacessible
                return 1;
            FendatraFile.ReplaceInFile(FileName, OldSep, NewSep);
            return 0;
        }
        /// <summary>
        /// Removes the nine characters Windows forbids in file names: "a/b:c?" becomes "abc".
        /// </summary>
        public static string FilterFileName(string str)
        {
            str = str.Replace("/", "");
            str = str.Replace("\\", "");
            str = str.Replace(":", "");
            str = str.Replace("*", "");
            str = str.Replace("?", "");
            str = str.Replace("\"", "");
            str = str.Replace("<", "");
            str = str.Replace(">", "");
            str = str.Replace("|", "");
            return str;
        }
        public static string MakeCSVLineFromList(List<string> myList)
        {
            string res = "";
            // An empty string comes back when Tools.IsValidList rejects the list. Otherwise every
            // value is followed by ';', so ["a","b"] gives "a;b;".
            if(!Tools.IsValidList(myList))
                return res;
            foreach (string V in myList)
            {
                res += V + ";";
            }
            return res;
        }
        /// <summary>
        /// Splits a text file into numbered parts. For "data.csv" they are "data001.csv",
        /// "data002.csv" and so on, because the number is inserted before every '.' in the whole
        /// path. A part closes once Line, tested before its increment, exceeds MaxLines, so with
        /// MaxLines 10 each part takes 12 source lines. With header set, the first source line is
        /// also written at the top of every later part. Returns the source line count of the last
        /// part.
        /// </summary>
        public static int FileSplit(string FileName, int MaxLines, bool header)
        {
            String Header = null;
            int Line = 0;
            int FNum = 1;
            string NewFileName = FileName.Replace(".", FNum.ToString("000") + ".");
            StreamReader Sr= new StreamReader(FileName);
            StreamWriter Sw=new StreamWriter(NewFileName);
            while (!Sr.EndOfStream)
            {
                string L = Sr.ReadLine();
                if (header)
                {
                    if (Line == 0)
                    {
                        // Header is null only for the very first line, so the first part gets it
                        // once, as ordinary data.
                        if (Header == null)
                            Header = L;
                        else
                            Sw.WriteLine(Header);
                    }
                }
                Sw.WriteLine(L);
                if (Line++ > MaxLines)
                {
                    Sw.Close();
                    FNum++;
                    NewFileName = FileName.Replace(".", FNum.ToString("000") + ".");
                    Sw = new StreamWriter(NewFileName);
                    Line = 0;
                    // DoEvents lets the window process messages between parts during a long split.
                    Application.DoEvents();
                }
            }
            // If the source ends right after a part was closed, the newly opened part stays empty
            // and 0 is returned.
            Sw.Close();
            Sr.Close();

            return Line;
        }
    }// END CLASS FendatraFile
}
