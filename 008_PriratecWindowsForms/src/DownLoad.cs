using System;
using System.Threading;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Summary description for DownLoad.
	/// </summary>
	partial class DownLoad : System.Windows.Forms.Form
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownLoad));
            this.gBox = new System.Windows.Forms.GroupBox();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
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
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DownLoad
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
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

        #endregion

        private bool _isCancel =false;
		private int _value =0;
        private string _title ="";
        private string _remotingFile;
        private string _localFile;
		private System.Threading.Thread _thread;
        private System.Windows.Forms.GroupBox gBox;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar pBar;

        #region 属性
        
        public string LocalFile
        {
            get { return _localFile; }
            set { _localFile = value; }
        }
        public string RemotingFile
        {
            get { return _remotingFile; }
            set { _remotingFile = value; }
        }
        public string Title
        {
            get { return _title; }
            set 
            { 
                _title = value;
                this.gBox.Text = _title;
            }
        }
        public int MaxValue
        {
            get { return pBar.Maximum; }
            set { pBar.Maximum = value; }
        }
        public int Value
        {
            get { return pBar.Value; }
            set 
            {
                _value = value;
                if (_value >= pBar.Maximum)
                {
                    pBar.Value = this.pBar.Maximum;
                }
                else
                    pBar.Value = this._value;                
            }
        }
        #endregion

        #region 构造
		public DownLoad()
        {
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

            this.SetResource();
		}
        #endregion

        #region 事件重写
        /// <summary>
        /// 窗体加载时，启动线程下载文件
        /// </summary>
        /// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.pBar.Value = this._value;
			this.gBox.Text = this._title;
			this._isCancel = false;

            this._thread = new Thread(new ThreadStart(this.DownThread));
			this._thread.Start();
		}
		#endregion

		#region 函数
		private void DownThread()
		{
			try
			{
				bool isSuccess = this.DownLoadFile(_remotingFile,_localFile);
				if (isSuccess)
				{
					this.Invoke(new MethodInvoker(() => this.DialogResult = DialogResult.OK));
				}
				else this.Invoke(new MethodInvoker(() => this.DialogResult = DialogResult.Cancel));
			}
			catch(System.Exception err)
			{
				this.Invoke(new MethodInvoker(() => this.DialogResult = DialogResult.Cancel));
                string languageString = "";
                switch (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToUpper())
                {
                    case"ZH-CN":
                        { languageString = "无法更新程序,请关闭IE后重新打开网站进行更新."; break; }
                    case"ZH-TW":
                        { languageString = "無法更新程序,請關閉IE后重新打開網站進行更新."; break; }
                    case"EN-US":
                        { languageString = "Update error,Please open DRP programe after close all IE windows"; break; }
                    default:
                        { languageString = "无法更新程序,请关闭IE后重新打开网站进行更新."; break; }
                }
				CMessageBox.Show(languageString+"\n{ "+err.Message+" }");
			}
			finally
			{
				if (this.DialogResult == DialogResult.None)
					this.Invoke(new MethodInvoker(this.Close));
				this._thread.Abort();
			}
			Thread.Sleep(500);
		}


        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="remotingFile">要下载的远程文件地址</param>
        /// <param name="localFile">保存到本地的文件地址</param>
        /// <returns>返回是否成功下载</returns>
        public bool DownLoadFile(string remotingFile, string localFile)
        {
            bool success = false;
            System.Net.WebResponse webResponse = null;
            System.IO.FileStream fileWriter = null;
            try
            {
                if (System.IO.File.Exists(localFile))
                {
                    System.IO.File.Delete(localFile);
                }

                string fullDir = System.IO.Path.GetDirectoryName(localFile);
                if (!System.IO.Directory.Exists(fullDir))
                {
                    System.IO.Directory.CreateDirectory(fullDir);
                }

                long fileLength = 100000000;
                long ContentLength = 0;

                //getting rsponse
                System.Net.WebRequest webRequest = System.Net.WebRequest.Create(remotingFile);
                webRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
                webRequest.Timeout = Int32.MaxValue;
                webResponse = webRequest.GetResponse();
                System.IO.Stream ResponseStream = webResponse.GetResponseStream();

                //file length
                if (webResponse.ContentLength > 0)
                {
                    fileLength = webResponse.ContentLength;
                    //progress bar (Mono paints a control only on its own thread: the worker hands the values over)
                    this.Invoke(new MethodInvoker(() => { this.pBar.Value = 0; this.pBar.Maximum = (int)fileLength; }));

                    //writing the file
                    fileWriter = new System.IO.FileStream(localFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                    //Buffer
                    Byte[] buffer = new byte[5 * 1024];
                    int byteRead;

                    while ((byteRead = ResponseStream.Read(buffer, 0, 5 * 1024)) > 0)
                    {
                        fileWriter.Write(buffer, 0, byteRead);
                        ContentLength += byteRead;

                        this.Invoke(new MethodInvoker(() => this.pBar.Value = (int)ContentLength));

                        if (_isCancel)
                        {
                            success = false;
                            break;
                        }
                    }
                    this.Invoke(new MethodInvoker(() => this.pBar.Value = this.pBar.Maximum));
                    ResponseStream.Close();
                    fileWriter.Close();

                    //wrting the return value
                    if (!_isCancel)
                    {
                        success = true;
                    }
                }
                webResponse.Close();
            }
            catch (Exception er)
            {
                //delete the file
                try
                {
                    if (fileWriter != null)
                    {
                        fileWriter.Close();
                    }
                    if (webResponse != null)
                    {
                        webResponse.Close();
                    }
                    if (System.IO.File.Exists(localFile))
                    {
                        System.IO.File.Delete(localFile);
                    }
                }
                catch
                {
                }
                throw er;
            }

            return success;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._isCancel = true;
        }

        private void SetResource()
        {
            this.btnCancel.Text = "取消";
        }

		#endregion

	}
}
