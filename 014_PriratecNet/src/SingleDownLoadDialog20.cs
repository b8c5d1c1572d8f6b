/*
 * Downloads a list of files from a remote base path into a local folder on a background thread,
 * inside a borderless, double-buffered window whose panel carries a background image. The caller
 * sets FileList, LocalPath and RemotingPath before showing the form. OnLoad starts DownThread,
 * which runs DownLoadFile, sets DialogResult from its outcome and closes the form. Each existing
 * local file is copied into BackupFiles before being replaced, and on cancel or error RestoreFile
 * copies the processed files back. Progress goes to two labels and two bars, updated from the
 * worker through SetOnOwnThread and Refresh.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Priratec.Net.Properties;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;

namespace Priratec.Net
{
    public class SingleDownLoadDialog20 : Form
    {
        /// <summary>
        /// Raised by the Cancel button on the UI thread and polled by the worker only before each
        /// file, so the file in progress always completes.
        /// </summary>
        private bool _isCancel;
        private string _title = "";
        /// <summary>
        /// Raw value kept by the Value setter and written into pBar by OnLoad, without the clamp
        /// the setter applies.
        /// </summary>
        private int _value;
        private int _totalValue;
        private string _remotingPath;
        private string _localPath;
        /// <summary>
        /// Relative names appended directly to LocalPath, to RemotingPath and to the BackupFiles
        /// folder, so LocalPath must end with a separator.
        /// </summary>
        private ArrayList _fileList;
        /// <summary>
        /// Names processed in this run, including a file whose download failed; RestoreFile
        /// restores exactly these from their backups.
        /// </summary>
        private ArrayList _sucFileList;
        private ProgressBar pBar;
        private ProgressBar tpBar;
        /// <summary>
        /// Hosts every control and carries the background image that SetResource picks.
        /// </summary>
        private MyPanel panel1;
        /// <summary>
        /// Label for the current file name and its kilobyte progress.
        /// </summary>
        private Label gBox;
        /// <summary>
        /// Label for the file counter, such as 2/5.
        /// </summary>
        private Label tgBox;
        private Button btnCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// The worker thread; Refresh and SetOnOwnThread marshal only when called from it.
        /// </summary>
        private Thread _thread;

        public SingleDownLoadDialog20()
        {
            // User painting with all painting in WM_PAINT and optimized double buffering reduces
            // flicker while the image-backed form is refreshed for every chunk read.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Must follow InitializeComponent because it replaces the background image and label
            // colours set there.
            SetResource();
        }
        #region public property

        public ArrayList FileList
        {
            get { return _fileList; }
            set { _fileList = value; }
        }

        public string LocalPath
        {
            get { return _localPath; }
            set { _localPath = value; }
        }

        public string RemotingPath
        {
            get { return _remotingPath; }
            set { _remotingPath = value; }
        }

        /// <summary>
        /// Writes straight into the gBox label, so it needs the controls built; OnLoad writes
        /// _title into gBox again when the form loads.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                gBox.Text = _title;
            }
        }

        public int MaxValue
        {
            get { return pBar.Maximum; }
            set { pBar.Maximum = value; }
        }



        /// <summary>
        /// Clamps only at tpBar.Maximum, so 120 with Maximum 100 shows 100, while _totalValue keeps
        /// the raw number.
        /// </summary>
        public int TotalValue
        {
            get { return tpBar.Value; }
            set
            {
                _totalValue = value;
                if (_totalValue >= tpBar.Maximum)
                {
                    tpBar.Value = tpBar.Maximum;
                }
                else
                {
                    tpBar.Value = _totalValue;
                }
            }
        }


        /// <summary>
        /// A value at or above pBar.Maximum fills the bar; below that it is passed through
        /// unchanged.
        /// </summary>
        public int Value
        {
            get { return pBar.Value; }
            set
            {
                _value = value;
                if (_value >= pBar.Maximum)
                {
                    pBar.Value = pBar.Maximum;
                }
                else
                {
                    pBar.Value = _value;
                }
            }
        }

        /// <summary>
        /// Reflects btnCancel.Enabled only; the button is created with Visible false, which this
        /// flag does not change.
        /// </summary>
        public bool HadLoaded
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            panel1 = new MyPanel();
            btnCancel = new Button();
            tpBar = new CProgressBar();
            pBar = new CProgressBar();
            gBox = new Label();
            tgBox = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            panel1.BackColor = Color.White;
            panel1.BackgroundImage = Resources.DownloadBG_0;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(tpBar);
            panel1.Controls.Add(pBar);
            panel1.Controls.Add(gBox);
            panel1.Controls.Add(tgBox);
            panel1.Dock = DockStyle.Fill;
            panel1.Font = new Font("宋体", 10.5F);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(599, 359);
            panel1.TabIndex = 3;
            btnCancel.BackColor = Color.White;
            btnCancel.FlatAppearance.BorderColor = Color.White;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.ForeColor = Color.FromArgb(8, 70, 103);
            btnCancel.Location = new Point(493, 336);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 11);
            btnCancel.TabIndex = 2;
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Visible = false;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            tpBar.BackColor = Color.White;
            tpBar.ForeColor = Color.FromArgb(0, 185, 223);
            tpBar.Location = new Point(23, 316);
            tpBar.Name = "tpBar";
            tpBar.Size = new Size(560, 17);
            tpBar.Step = 1;
            tpBar.TabIndex = 1;
            pBar.BackColor = Color.White;
            pBar.ForeColor = Color.FromArgb(0, 185, 223);
            pBar.Location = new Point(23, 277);
            pBar.Name = "pBar";
            pBar.Size = new Size(560, 17);
            pBar.Step = 1;
            pBar.TabIndex = 0;
            gBox.BackColor = Color.Transparent;
            gBox.ForeColor = Color.FromArgb(8, 70, 103);
            gBox.Location = new Point(39, 252);
            gBox.Name = "gBox";
            gBox.Size = new Size(504, 20);
            gBox.TabIndex = 0;
            tgBox.BackColor = Color.Transparent;
            tgBox.ForeColor = Color.FromArgb(8, 70, 103);
            tgBox.Location = new Point(38, 297);
            tgBox.Name = "tgBox";
            tgBox.Size = new Size(529, 15);
            tgBox.TabIndex = 1;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(189, 222, 231);
            ClientSize = new Size(599, 359);
            ControlBox = false;
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SingleDownLoadDialog20";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        // The download thread refreshes and closes the dialog: both run on the window's own thread (Mono paints on the caller's).
        // The download thread is known by _thread: Mono's InvokeRequired, and with it Invoke, stays false while the window is still being made.
        public override void Refresh()
        {
            if (Thread.CurrentThread != _thread) base.Refresh(); else if (IsHandleCreated) BeginInvoke(new MethodInvoker(base.Refresh));
        }
        // The download thread sets the controls and the dialog result on the window's own thread as well, and waits for them.
        private void SetOnOwnThread(MethodInvoker set)
        {
            // Calls from any thread other than the worker run inline; from the worker, before the
            // handle exists, the update is skipped, and afterwards EndInvoke blocks until the UI
            // thread has run it.
            if (Thread.CurrentThread != _thread) set(); else if (IsHandleCreated) EndInvoke(BeginInvoke(set));
        }
        #region function
        /// <summary>
        /// The worker starts only after base.OnLoad, so the controls exist and the caller's
        /// properties are already in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            pBar.Value = _value;
            gBox.Text = _title;
            _isCancel = false;
            _thread = new Thread(new ThreadStart(DownThread));
            _thread.Start();
        }
        /// <summary>
        /// DownLoadFile returning true gives OK, false (a cancel) gives Cancel, and any exception
        /// gives Cancel followed by a message box on this worker thread.
        /// </summary>
        private void DownThread()
        {
            try
            {
                if (DownLoadFile(_remotingPath, _localPath, _fileList))
                {
                    SetOnOwnThread(delegate { DialogResult = DialogResult.OK; });
                }
                else
                {
                    SetOnOwnThread(delegate { DialogResult = DialogResult.Cancel; });
                }
            }
            catch (System.Exception exp)
            {
                SetOnOwnThread(delegate { DialogResult = DialogResult.Cancel; });
                string err = "";
                // Uses the worker thread's culture name in upper case; cultures other than the
                // three listed get the ZH-CN text.
                switch (Thread.CurrentThread.CurrentCulture.Name.ToUpper())
                {
                    case "ZH-CN":
                        err = "无法更新程序,请关闭IE后重新打开网站进行更新.";
                        break;
                    case "ZH-TW":
                        err = "無法更新程序,請關閉IE后重新打開網站進行更新.";
                        break;
                    case "EN-US":
                        err = "Update error,Please open DRP programe after close all IE windows";
                        break;
                    default:
                        err = "无法更新程序,请关闭IE后重新打开网站进行更新.";
                        break;
                }
                MessageBox.Show(err + "\n{ " + exp.Message + " }");
            }
            finally
            {
                // Closing is queued onto the UI thread and happens only when a handle exists.
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(Close));
                _thread.Abort();
            }
            Thread.Sleep(500);
        }
        /// <summary>
        /// Returns true when every file was handled without a cancel and false after a cancel,
        /// restoring backups first. Any other failure restores and throws a new Exception whose
        /// message starts with the failing file name. fileList must not be null, since Count is
        /// read before anything else.
        /// </summary>
        public bool DownLoadFile(string remotingPath, string localPath, ArrayList fileList)
        {
            var suc = false;
            var filename = "";
            // Overall bar share per file by integer division: 4 files give 25 each and reach 100
            // exactly; 6 files give 16 each, reaching 96 before the final set to 100.
            var totalV = fileList.Count > 0 ? Convert.ToInt32(100 / fileList.Count) : 0;
            _sucFileList = new ArrayList();
            if (!Directory.Exists(localPath + "BackupFiles"))
            {
                Directory.CreateDirectory(localPath + "BackupFiles");
            }
            try
            {
                for (var i = 0; i < fileList.Count; i++)
                {
                    if (_isCancel)
                    {
                        break;
                    }
                    filename = fileList[i].ToString();
                    // Names resolving outside localPath, for example ../x.dll, throw before any
                    // backup or delete, and the outer catch then restores files already processed.
                    if (!IsInsideLocalPath(localPath, filename))
                    {
                        throw new IOException("Invalid file path");
                    }
                    try
                    {
                        //备份
                        if (File.Exists(localPath + filename))
                        {
                            // Creates the matching subfolder inside BackupFiles so a name like
                            // bin/a.dll is backed up as BackupFiles/bin/a.dll.
                            string dir = Path.GetDirectoryName(localPath + "BackupFiles/" + filename);
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            File.Copy(localPath + filename, localPath + "BackupFiles/" + filename, true);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    // Shows the 1-based position, such as 2/5 for the second of five files.
                    SetOnOwnThread(delegate { tgBox.Text = Convert.ToString(i + 1) + "/" + fileList.Count.ToString(); });
                    Refresh();
                    try
                    {
                        //先删除本地的
                        if (File.Exists(localPath + filename))
                        {
                            // Deleting is safe here because the backup was written just above.
                            File.Delete(localPath + filename);
                        }
                        var dir = Path.GetDirectoryName(localPath + filename);
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }

                        var myRequest = WebRequest.Create(remotingPath + filename);
                        myRequest.Credentials = CredentialCache.DefaultCredentials;
                        myRequest.Timeout = int.MaxValue;
                        // Only a WebProxy instance receives the default credentials and is set on
                        // the request; other proxy objects are left unchanged.
                        if (GlobalProxySelection.Select != null && GlobalProxySelection.Select is WebProxy)
                        {
                            var defaultprxoy = (WebProxy)GlobalProxySelection.Select;
                            defaultprxoy.Credentials = CredentialCache.DefaultCredentials;
                            myRequest.Proxy = defaultprxoy;
                        }
                        var myResp = myRequest.GetResponse();
                        var istrm = myResp.GetResponseStream();
                        // This initial value is never used for progress; a positive ContentLength
                        // replaces it before use.
                        var maxbyte = (long)100000000;
                        long tbyte = 0;
                        FileStream ostrm = null;
                        try
                        {
                        // Without a positive ContentLength the body is copied in one CopyTo, so
                        // neither bar nor label moves for that file.
                        if (myResp.ContentLength > 0)
                        {
                            maxbyte = myResp.ContentLength;
                            // maxbyte / 1024 is long division done before the float conversion:
                            // 120000 bytes give 117, not 117.19.
                            float xmaxbyte = maxbyte / 1024;
                            float xbyte = 0;
                            SetOnOwnThread(delegate { gBox.Text = filename + " ( " + xbyte.ToString("F0") + "K/" + xmaxbyte.ToString("F0") +
                                        "K )"; });
                            Refresh();
                            // Setting Value to 0 before the new Maximum means each later
                            // pBar.Value is just the bytes written so far.
                            SetOnOwnThread(delegate { pBar.Value = 0; pBar.Maximum = (int)maxbyte; });
                            ostrm = new FileStream(localPath + filename, FileMode.Create, FileAccess.Write);
                            var b = new byte[51200];
                            int l;
                            while ((l = istrm.Read(b, 0, 51200)) > 0)
                            {
                                ostrm.Write(b, 0, l);
                                tbyte += l;
                                SetOnOwnThread(delegate { pBar.Value = (int)tbyte; });
                                // Full 51200-byte reads add 50K, shorter ones add l/1024. For
                                // 120000 bytes read as 51200, 51200 and 17600, the label goes 50,
                                // 100, 117.19, shown as 117K/117K.
                                if (51200 != l)
                                {
                                    xbyte = l > 0 ? xbyte + l / 1024f : xmaxbyte;
                                }
                                else
                                {
                                    xbyte += 50;
                                }
                                SetOnOwnThread(delegate { gBox.Text = filename + " ( " + xbyte.ToString("F0") + "K/" + xmaxbyte.ToString("F0") +
                                            "K )"; });
                                Refresh();
                            }
                            // Forces a full bar once the stream ends.
                            SetOnOwnThread(delegate { pBar.Value = pBar.Maximum; });

                            istrm.Close();
                            ostrm.Close();
                        }
                        else
                        {
                            ostrm = new FileStream(localPath + filename, FileMode.Create, FileAccess.Write);
                            istrm.CopyTo(ostrm);
                        }
                        }
                        finally
                        {
                            if (ostrm != null)
                            {
                                ostrm.Close();
                            }
                            istrm.Close();
                            myResp.Close();
                        }
                        // Recorded only after the streams and response have closed.
                        _sucFileList.Add(filename);
                    }
                    catch (System.Exception)
                    {
                        // Recorded even though it failed, so RestoreFile brings back its backup;
                        // the partial download is deleted, ignoring any delete error, before the
                        // exception is rethrown.
                        _sucFileList.Add(filename);
                        try
                        {
                            //删除失败的文件
                            if (File.Exists(localPath + filename))
                            {
                                File.Delete(localPath + filename);
                            }
                        }
                        catch
                        {
                        }
                        throw;
                    }
                    SetOnOwnThread(delegate { tpBar.Value += totalV; });
                    Refresh();
                }
                // A cancel breaks out before the next file and lands here: processed files are
                // restored and suc stays false.
                if (_isCancel)
                {
                    RestoreFile(localPath);
                }
                else
                {
                    SetOnOwnThread(delegate { tpBar.Value = 100; gBox.Text = ""; });
                    suc = true;
                }
            }
            catch (System.Exception exp)
            {
                // Restores backups before rethrowing; only the message of the first exception
                // survives into the new one.
                RestoreFile(localPath);
                throw new Exception("FileName: " + filename + "(" + exp.Message + ")");
            }
            finally
            {
                // Runs after any restore and removes all backups; an exception from this delete
                // replaces the method's own result or exception.
                Directory.Delete(localPath + "BackupFiles", true);
            }
            return suc;
        }
        /// <summary>
        /// The base is the parent of the full path of localPath+BackupFiles, with one trailing
        /// separator. For localPath D:/tool/ it is D:\tool\: lib/a.dll resolves to
        /// D:\tool\lib\a.dll and passes. ../a.dll resolves to D:\a.dll and fails, and an empty name
        /// resolves to the base itself and fails because it is not longer. Case is ignored.
        /// </summary>
        private static bool IsInsideLocalPath(string localPath, string filename)
        {
            var baseDir = Path.GetDirectoryName(Path.GetFullPath(localPath + "BackupFiles"));
            if (baseDir == null)
            {
                return false;
            }
            baseDir = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(localPath + filename);
            return fullPath.Length > baseDir.Length && fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 路径必须使用／，不能使用\
        /// </summary>
        /// <param name="localPath"></param>
        private void RestoreFile(string localPath)
        {
            // Copies back only files that had a backup; a file that was new in this run stays as
            // downloaded. Per-file copy errors are ignored so the remaining files still get
            // restored.
            if (Directory.Exists(localPath + "BackupFiles"))
            {
                try
                {
                    for (var i = 0; i < _sucFileList.Count; i++)
                    {
                        var filename = _sucFileList[i].ToString();
                        try
                        {
                            if (File.Exists(localPath + "BackupFiles/" + filename))
                            {
                                File.Copy(localPath + "BackupFiles/" + filename, localPath + filename, true);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {

                }
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Only sets the flag; the worker reacts before the next file, and the loop then restores
        /// what it already replaced.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isCancel = true;
        }
        #endregion

        #region SetResource
        /// <summary>
        /// Picks one of six background images by Language (exactly zh-tw, exactly en-us, or
        /// anything else) and by whether ProductName is exactly WMS; for any product other than WMS
        /// both labels also turn white.
        /// </summary>
        private void SetResource()
        {
            if (StaticHelper.Language == "zh-tw")
            {
                if (StaticHelper.ProductName == "WMS")
                {
                    panel1.BackgroundImage = Resources.DownloadBG_WMS_1;
                }
                else
                {
                    panel1.BackgroundImage = Resources.DownloadBG_1;
                    gBox.ForeColor = tgBox.ForeColor = Color.White;
                }
            }
            else if (StaticHelper.Language == "en-us")
            {
                if (StaticHelper.ProductName == "WMS")
                {
                    panel1.BackgroundImage = Resources.DownloadBG_WMS_2;
                }
                else
                {
                    panel1.BackgroundImage = Resources.DownloadBG_2;
                    gBox.ForeColor = tgBox.ForeColor = Color.White;
                }
            }
            else
            {
                if (StaticHelper.ProductName == "WMS")
                {
                    panel1.BackgroundImage = Resources.DownloadBG_WMS_0;
                }
                else
                {
                    panel1.BackgroundImage = Resources.DownloadBG_0;
                    gBox.ForeColor = tgBox.ForeColor = Color.White;
                }
            }
        }
        #endregion

    }
}
