/*
 * Shows a topmost, borderless-control dialog that downloads one file from a web address to a local
 * path on a worker thread and closes itself when done. The caller sets RemotingFile, LocalFile and
 * optionally Title and Value before showing the form. OnLoad then starts DownThread, which calls
 * DownLoadFile and turns its result or exception into the DialogResult. The cancel button and the
 * download loop share only the _isCancel flag: the button sets it and the loop polls it after each
 * chunk.
 */
namespace Priratec.Windows.Forms
{
	using System;
	using System.Net;
	using System.Threading;
	using System.Runtime.Remoting;
    using System.Windows.Forms;
    using System.IO;
    using System.Drawing;

    public class DownLoad : CForm
    {
        #region 属性
        /// <summary>
        /// Reset to false in OnLoad, so a cancel from an earlier showing of the form does not carry
        /// over.
        /// </summary>
        private bool _isCancel = false;
        /// <summary>
        /// Holds the requested value so that OnLoad can apply it to the bar when the form is shown.
        /// </summary>
        private int _value = 0;
        private string _remotingFile;
        private string _localFile;
        private string _title = "";
        private System.Threading.Thread _thread;
        #endregion

        public DownLoad()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.SetResource();
        }
        
        #region 属性
        /// <summary>
        /// 本地下载的文件
        /// </summary>
        public string LocalFile
        {
            set { this._localFile = value; }
            get { return this._localFile; }
        }

        /// <summary>
        /// 要下载远程文件
        /// </summary>
        public string RemotingFile
        {
            set { this._remotingFile = value; }
            get { return this._remotingFile; }
        }

        public string Title
        {
            get { return this._title; }
            set 
            {
                this._title = value;
                this.gBox.Text = this._title;
            }
        }

        public int MaxValue
        {
            get { return this.pBar.Maximum; }
            set { this.pBar.Maximum = value; }
        }

        /// <summary>
        /// Clamps at the top only: with MaxValue 100, setting 150 shows 100, while 40 shows 40.
        /// </summary>
        public int Value
        {
            get { return this.pBar.Value; }
            set 
            {
                this._value = value;

                if (this._value >= this.pBar.Maximum)
                {
                    this.pBar.Value = this.pBar.Maximum;
                }
                else
                {
                    this.pBar.Value = this._value;
                }
            }
        }
        #endregion

        private System.Windows.Forms.GroupBox gBox;
        private Priratec.Windows.Forms.CButtonXP btnCancel;
        private System.Windows.Forms.ProgressBar pBar;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownLoad));
            this.gBox = new System.Windows.Forms.GroupBox();
            this.pBar = new Priratec.Windows.Forms.CProgressBar();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.gBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBox
            // 
            this.gBox.Controls.Add(this.pBar);
            resources.ApplyResources(this.gBox, "gBox");
            this.gBox.Name = "gBox";
            this.gBox.TabStop = false;
            // 
            // pBar
            // 
            resources.ApplyResources(this.pBar, "pBar");
            this.pBar.Name = "pBar";
            this.pBar.Step = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.BtnStyle = Priratec.Windows.Forms.XPStyle.Bottom;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DownLoad
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DownLoad";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.gBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The download starts on every load, so LocalFile and RemotingFile must already be set
        /// when the form is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);

            this.pBar.Value = this._value;
            this.gBox.Text = this._title;
            this._isCancel = false;

            _thread = new System.Threading.Thread(new ThreadStart(DownThread));
            _thread.Start();
        }

        /// <summary>
        /// 启动下载进程
        /// </summary>
        private void DownThread()
        {
            try
            {
                // A false result covers both a user cancel and a response without a positive
                // content length; both close with Cancel.
                if (this.DownLoadFile(this._remotingFile, this._localFile))
                    this.Invoke(new MethodInvoker(delegate { this.DialogResult = DialogResult.OK; }));
                else
                    this.Invoke(new MethodInvoker(delegate { this.DialogResult = DialogResult.Cancel; }));
            }
            catch (Exception err)
            {
                this.Invoke(new MethodInvoker(delegate { this.DialogResult = DialogResult.Cancel; }));
                string msg = "";
                // The culture name is uppercased, so "zh-TW" matches "ZH-TW". Any culture other
                // than the three listed gets the Simplified Chinese text.
                switch (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToUpper())
                {
                    case "ZH-TW":
                        msg = "無法更新程序,請關閉IE后重新打開網站進行更新.";
                        break;
                    case "EN-US":
                        msg = "Update error,Please open DRP programe after close all IE windows";
                        break;
                    case "ZH-CN":
                    default:
                        msg = "无法更新程序,请关闭IE后重新打开网站进行更新.";
                        break;
                }

                CMessageBox.Show (msg + "\n{ " + err.Message + " }");
            }
            finally
            {
                // Runs on success, cancel and error alike, so the dialog always closes.
                if (this.DialogResult == DialogResult.None)
                    this.Invoke(new MethodInvoker(this.Close));

                this._thread.Abort();
            }
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// 下载文件处理函数,不会返回中间值
        /// </summary>
        /// <param name="remotingFile">下载地址</param>
        /// <param name="localFile">目标文件</param>
        /// <returns>是否下载完成</returns>
        public bool DownLoadFile(string remotingFile, string localFile)
        {
            bool flag = false;
            FileStream stream = null;
            WebResponse response = null;
            
            try
            {
                // 建立目录
                if (File.Exists(localFile))
                    File.Delete(localFile);
                string dir = Path.GetDirectoryName(localFile);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);

                // 下载文件
                WebRequest request = WebRequest.Create(remotingFile);
                // Sends the current Windows user's credentials, for servers that need integrated
                // authentication.
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Timeout = int.MaxValue;
                response = request.GetResponse();

                Stream resStream = response.GetResponseStream();

                long totLong = 100000000;
                long count = 0;

                // Data is written only when the server reports a length. Otherwise no file is
                // created and flag stays false.
                if (response.ContentLength > 0)
                {
                    totLong = response.ContentLength;

                    float maxsize = totLong / 1024;
                    float repsize = 0;

                    this.Invoke(new MethodInvoker(delegate { this.pBar.Value = 0; }));
                    // The bar counts bytes. For a 20480-byte response the maximum is 20480, and
                    // the loop reads up to four 5120-byte chunks.
                    this.Invoke(new MethodInvoker(delegate { this.pBar.Maximum = (int)totLong; }));

                    stream = new FileStream(localFile, FileMode.Create, FileAccess.Write);

                    byte[] buffer = new byte[5120];

                    int byteSize;
                    while ((byteSize = resStream.Read(buffer, 0, 5120)) > 0)
                    {
                        stream.Write(buffer, 0, byteSize);

                        count += byteSize;

                        this.Invoke(new MethodInvoker(delegate { this.pBar.Value = (int)count; }));

                        if (5120 > byteSize)
                        {
                            if (byteSize > 0)
                                repsize += byteSize / 1024;
                            else
                                repsize = maxsize;
                        }
                        else
                        {
                            repsize += 5;
                        }
                        // The flag is checked after each write, so up to one more chunk lands
                        // after Cancel is clicked. The partial file then stays on disk.
                        if (this._isCancel)
                        {
                            flag = false;
                            break;
                        }
                    }
                    this.Invoke(new MethodInvoker(delegate { this.pBar.Value = this.pBar.Maximum; }));

                    resStream.Close();
                    stream.Close();

                    // flag is true only when the loop ran to the end of the stream without a
                    // cancel.
                    if (!this._isCancel)
                        flag = true;
                }
                response.Close();
            }
            catch (Exception err)
            {
                // Any failure to delete the partial file is swallowed, so the caller sees the
                // original exception instead.
                try
                {
                    if (stream != null)
                        stream.Close();
                    if (response != null)
                        response.Close();
                    if (File.Exists(localFile))
                        File.Delete(localFile);
                }
                catch {}
                // The exception goes back to DownThread, which shows the localized message with
                // err.Message appended.
                throw err;
            }

            return flag;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this._isCancel = true;
        }

        /// <summary>
        /// Runs after InitializeComponent, so this text replaces whatever the resources gave the
        /// button.
        /// </summary>
        private void SetResource()
        {
            this.btnCancel.Text = "取消";
        }
    }
}
