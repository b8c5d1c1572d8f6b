/*
 * Copies the files a caller lists from a web application's UserControls folder on the local disk
 * into a local cache folder, showing an Updater progress window while it works. CopyDLLToLocal
 * first finds the source folder. For the root application it uses a relative path; otherwise
 * GetWebRootPath reads the physical path from the local IIS metabase. It then collects the
 * subfolders named in the list, copies matching top-level files, and finally recreates each
 * subfolder under the target and copies its matching files. Source and target folders are joined
 * to names by plain string concatenation, so each must end with a directory separator.
 */
using System;
using System.Collections;
using System.Windows.Forms; 
using System.IO;
using System.Collections.Generic;

namespace UserControlsLoader
{
    /// <summary>
    /// 下載絡上檔案到local
    /// </summary>
    /// 
    public static class AssemblyCopy
    {
        /// <summary>
        /// Extensions allowed to be copied: a file passes when its upper-cased extension, dot
        /// included, occurs anywhere in this string, so ".DLL" and ".CONFIG" match.
        /// </summary>
        static string ExtractList = ".DLL.EXE.ZIP.XML.RESOURCES.CONFIG";

        #region 將WebSite UserControlLoad.aspx 相關的檔案copy to LOCAL_APP_DATA_FOLDER 
        /// <summary>
        /// Copy *.DLL to LOCAL_APP_DATA_FOLDER ,如果修改UserControlLoad.aspx - HTML_HEADER 時，集體會update 
        /// </summary>
        /// <param name="DLLList">WebSite UserControlLoad.aspx 內容</param>
        /// <param name="WebVPath"></param>
        public static void CopyDLLToLocal(ArrayList DLLList, string WebVPath, string LocalPath)
        {
            Form _form = new Form();

            // Collects distinct subfolder prefixes such as "LANG\\", each keeping its trailing
            // backslash, so they can be concatenated to both the source and the target root.
            List<string> _folders = new List<string>();

            // The using block disposes the progress window, and the finally below closes it even
            // when a copy throws.
            using (Updater fmProg = new Updater())
            {

                // DoEvents lets pending window messages run so the UI stays responsive before the
                // blocking file work starts.
                Application.DoEvents();
                string sCommonDataPath = LocalPath;
                string sRootPath = "";
                // A virtual path of "/" means the root application, whose files are found by a
                // path relative to the process's current directory rather than by querying IIS.
                if (WebVPath == "/"){ //root path
                    sRootPath = Path.GetFullPath("../../ERPWEB/UserControls/"); 
                }else{ 
                    sRootPath = GetWebRootPath(WebVPath); 
                }
                int pos;
                string sfolder;
                //先將父層目錄加進去
                foreach (string sfile in DLLList)
                {
                    // Entries are relative names such as "LANG\\MSG.DLL"; the part up to and
                    // including the last backslash is the folder, so "LANG\\MSG.DLL" yields
                    // "LANG\\" while a plain "A.DLL" yields no folder.
                    pos = sfile.LastIndexOf('\\');  /// 只做一層子目錄
                    if (pos > -1)
                    {
                        sfolder = sfile.Substring(0, pos + 1);
                        // A folder is kept once, and only if it exists under the source root;
                        // entries under a missing folder are never copied.
                        if (!_folders.Contains(sfolder) && Directory.Exists(sRootPath + sfolder))
                        {
                            _folders.Add(sfolder);
                        }
                    }
                }
                // Progress runs from 5 to 100 for top-level files and then up to 200 for subfolder
                // files. Each copied file adds 1 until its band's cap, so a long list holds the
                // bar at the cap instead of passing Maximum.
                fmProg.Value = 5;
                fmProg.Title = "Copy WebSite\\Usercontrols\\*.* to LOCAL_APP_DATA_FOLDER";
                fmProg.Maximum = 200;
                fmProg.Show();

                #region 複制檔案到相應的本機目錄

                try
                {
                    //複製檔案
                    FileInfo[] _Files = new DirectoryInfo(sRootPath).GetFiles();
                    for (int i = 0; i < _Files.Length; i++)
                    {
                        string sfilename = _Files[i].Name.ToUpper();
                        string sext = _Files[i].Extension.ToUpper();

                        // ArrayList.IndexOf compares with Equals against the upper-cased file
                        // name, so only list entries written in upper case can match; a list
                        // holding "a.dll" never copies A.DLL.
                        if (ExtractList.IndexOf(sext) >= 0 && DLLList.IndexOf(sfilename) > -1)
                        {
                            // Overwrites any existing copy, then sets the attributes to Archive
                            // alone, which drops a read-only flag carried over from the source.
                            _Files[i].CopyTo(sCommonDataPath + _Files[i].Name, true);

                            System.IO.File.SetAttributes(sCommonDataPath + _Files[i].Name, FileAttributes.Archive);
                            if (fmProg.Value < 100)
                            {
                                Application.DoEvents();
                                fmProg.Value += 1;
                            }
                        }
                    }

                    //複製子目錄
                    for (int i = 0; i < _folders.Count; i++)
                    {
                        // The target subfolder is created first, because FileInfo.CopyTo fails
                        // when the destination directory does not exist.
                        if (!Directory.Exists(sCommonDataPath + _folders[i]))
                        {
                            Directory.CreateDirectory(sCommonDataPath + _folders[i]);
                        }

                        var _folder = new DirectoryInfo(sRootPath + _folders[i]);
                        _Files = _folder.GetFiles();

                        for (int j = 0; j < _Files.Length; j++)
                        {
                            string sfilename = _Files[j].Name.ToUpper();
                            string sext = _Files[j].Extension.ToUpper();

                            if (ExtractList.IndexOf(sext) >= 0)
                            {
                                // Subfolder files are matched by folder prefix plus name, e.g.
                                // "LANG\\" + "MSG.DLL" = "LANG\\MSG.DLL", the same form the list
                                // entry had when the folder was extracted.
                                string s = _folders[i].ToUpper() + sfilename;
                                if (DLLList.IndexOf(s) > -1)
                                {
                                    _Files[j].CopyTo(sCommonDataPath + _folders[i] + _Files[j].Name, true);

                                    File.SetAttributes(sCommonDataPath + _folders[i] + _Files[j].Name, FileAttributes.Archive);

                                    if (fmProg.Value < 200)
                                    {
                                        fmProg.Value += 1;
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                    }
                    // Forces the bar to full no matter how many files were actually copied.
                    fmProg.Value = 200;
                }
                finally
                {
                    fmProg.Close();
                }

                #endregion
            }
        }


        /// <summary>
        /// 用VirtualPath取得WebRoot路徑
        /// </summary>
        /// <param name="WebPath"></param>
        private static string GetWebRootPath(string WebPath)
        { 
            System.DirectoryServices.DirectoryEntry rootEntry = null;
            string localPath = string.Empty;

            // Every slash is removed, so "/DRP58/" becomes "DRP58"; a nested path such as "/a/b"
            // collapses to "ab".
            WebPath = WebPath.Replace("/", "");
            string msg = "IIS://localhost/W3Svc/1/Root/" + WebPath;

            /// DebugMode && Admin  
            try
            {
                // First attempt: read the Path property of the virtual directory under site 1 in
                // the local IIS metabase. Any failure, including a missing property, drops to the
                // fallback.
                using (rootEntry = new System.DirectoryServices.DirectoryEntry(msg))
                    localPath = rootEntry.Properties["Path"].Value.ToString(); 
            }
            catch (Exception ex)
            {

                try
                {
                    // Fallback: take the physical path of site 1's root and append the virtual
                    // directory name unless the path already contains "\\" + name, so a root of
                    // "C:\\web" becomes "C:\\web\\DRP58".
                    msg = "IIS://localhost/W3Svc/1/Root";
                    using (rootEntry = new System.DirectoryServices.DirectoryEntry(msg))
                        localPath = rootEntry.Properties["Path"].Value.ToString();

                    // This exception is caught by the catch below and not rethrown, so the empty
                    // path is reported by the same check after both blocks.
                    if (localPath == "")
                        throw new Exception("Web Site Is Not Exist.");

                    if (localPath.IndexOf("\\" + WebPath.Replace("/", "\\"), StringComparison.OrdinalIgnoreCase) == -1)
                        localPath = localPath + "\\" + WebPath.Replace("/", "\\");

                }
                catch (Exception e)
                {
                    // Only a COMException is shown, with a message asking to run the executable as
                    // administrator, and rethrown; other fallback errors are swallowed and leave
                    // localPath as it was.
                    if (e is System.Runtime.InteropServices.COMException)
                    {
                        MessageBox.Show(string.Format("权限不足!!\r\n目前处于Debug模式，请将以下路径的 EXE 设定为 [用管理员身份运行] .\r\n\r\nEXE 路径: {0} ",
                             System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName));
                        throw e;
                    }
                }

            }

            if (localPath == "")
                throw new Exception("Web Site Is Not Exist.");
                         
            // Callers get the UserControls folder with a trailing backslash, e.g.
            // "C:\\web\\DRP58\\UserControls\\", ready for concatenation.
            return localPath + "\\UserControls\\";
        }
        #endregion

    }
}
