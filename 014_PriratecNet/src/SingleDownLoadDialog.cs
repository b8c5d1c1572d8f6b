/*
 * Downloads a list of files from a remote base path into a local folder on a background thread,
 * showing per-file and overall progress in a small topmost window. The caller sets FileList,
 * LocalPath and RemotingPath before showing the form. OnLoad then starts DownThread, which runs
 * DownLoadFile, turns its outcome into DialogResult and closes the window. Each existing local
 * file is first copied into a BackupFiles subfolder, and on cancel or error RestoreFile copies the
 * processed files back. The worker and the UI share _isCancel, and every control update from the
 * worker goes through SetOnOwnThread or Refresh.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;

namespace Priratec.Net
{
	public class SingleDownLoadDialog : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Set by the Cancel button on the UI thread and read by the worker only before each file,
		/// so a file already downloading still finishes.
		/// </summary>
		private bool _isCancel;
		private string _title="";
		/// <summary>
		/// Raw value from the Value setter, not clamped here, which OnLoad writes into pBar.
		/// </summary>
		private int _value;
		private int _totalValue;
		private string _remotingPath;
		private string _localPath;
		/// <summary>
		/// Relative file names, each appended directly to both LocalPath and RemotingPath, so both
		/// paths need their own trailing separator.
		/// </summary>
		private ArrayList _fileList;
		/// <summary>
		/// Files touched in this run, including one that failed mid-download; RestoreFile copies
		/// back only these.
		/// </summary>
		private ArrayList _sucFileList;
		private System.Windows.Forms.GroupBox gBox;
		private System.Windows.Forms.ProgressBar pBar;
		private System.Windows.Forms.GroupBox tgBox;
		private System.Windows.Forms.ProgressBar tpBar;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The worker running DownThread; Refresh and SetOnOwnThread compare the current thread
		/// against it to decide whether to marshal.
		/// </summary>
		private Thread _thread;
		
		public SingleDownLoadDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because it overwrites the Cancel text the designer
			// set.
			SetResource();
			
		}
		#region public property
		public ArrayList FileList
		{
			get{return this._fileList;}
			set{this._fileList=value;}
		}
		public string LocalPath
		{
			get{return this._localPath;}
			set{this._localPath=value;}
		}
		public string RemotingPath
		{
			get{return this._remotingPath;}
			set{this._remotingPath=value;}
		}
		public string Title
		{
			get{ return this._title;}
			set
			{
				_title = value;
				this.gBox.Text=_title;
			}
		}
		public int MaxValue
		{
			get	{ return this.pBar.Maximum;}
			set	{ this.pBar.Maximum=value;}
		}
		public int TotalValue
		{
			get{ return this.tpBar.Value;}
			set
			{
				this._totalValue=value;
				if(this._totalValue>=this.tpBar.Maximum)
				{
					this.tpBar.Value=this.tpBar.Maximum;
				}
				else
				{
					this.tpBar.Value=this._totalValue;
				}
			}
		}
		/// <summary>
		/// Clamps only at the top: with Maximum 100, a value of 150 shows a full bar at 100.
		/// </summary>
		public int Value
		{
			get{ return this.pBar.Value;}
			set
			{
				_value = value;
				if(_value>=this.pBar.Maximum)
				{
					this.pBar.Value=this.pBar.Maximum;
				}
				else
				{
					this.pBar.Value=this._value;
				}
			}
		}
		public bool HadLoaded
		{
			get{return this.btnCancel.Enabled;}
			set{this.btnCancel.Enabled=value;}
		}
		#endregion
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tgBox = new System.Windows.Forms.GroupBox();
			this.tpBar = new Priratec.Net.CProgressBar();
			this.gBox = new System.Windows.Forms.GroupBox();
			this.pBar = new Priratec.Net.CProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tgBox.SuspendLayout();
			this.gBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tgBox
			// 
			this.tgBox.Controls.Add(this.tpBar);
			this.tgBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.tgBox.Location = new System.Drawing.Point(0, 0);
			this.tgBox.Name = "tgBox";
			this.tgBox.Size = new System.Drawing.Size(526, 32);
			this.tgBox.TabIndex = 1;
			this.tgBox.TabStop = false;
			// 
			// tpBar
			// 
			this.tpBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tpBar.Location = new System.Drawing.Point(3, 16);
			this.tpBar.Name = "tpBar";
			this.tpBar.Size = new System.Drawing.Size(520, 13);
			this.tpBar.Step = 1;
			this.tpBar.TabIndex = 0;
			// 
			// gBox
			// 
			this.gBox.Controls.Add(this.pBar);
			this.gBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.gBox.Location = new System.Drawing.Point(0, 32);
			this.gBox.Name = "gBox";
			this.gBox.Size = new System.Drawing.Size(526, 32);
			this.gBox.TabIndex = 2;
			this.gBox.TabStop = false;
			// 
			// pBar
			// 
			this.pBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pBar.Location = new System.Drawing.Point(3, 16);
			this.pBar.Name = "pBar";
			this.pBar.Size = new System.Drawing.Size(520, 13);
			this.pBar.Step = 1;
			this.pBar.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(448, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 20);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SingleDownLoadDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(189, 222, 231);
			this.ClientSize = new System.Drawing.Size(526, 84);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.gBox);
			this.Controls.Add(this.tgBox);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SingleDownLoadDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Download";
			this.TopMost = true;
			this.tgBox.ResumeLayout(false);
			this.gBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		// The download thread refreshes and closes the dialog: both run on the window's own thread (Mono paints on the caller's).
		// The download thread is known by _thread: Mono's InvokeRequired, and with it Invoke, stays false while the window is still being made.
		public override void Refresh()
		{
		    if (Thread.CurrentThread!=_thread) base.Refresh(); else if (IsHandleCreated) BeginInvoke(new MethodInvoker(base.Refresh));
		}
		// The download thread sets the controls and the dialog result on the window's own thread as well, and waits for them.
		private void SetOnOwnThread(MethodInvoker set)
		{
		    // Any thread other than the worker runs the delegate directly; from the worker, if the
		    // window has no handle yet, the update is dropped rather than queued.
		    if (Thread.CurrentThread!=_thread) set(); else if (IsHandleCreated) EndInvoke(BeginInvoke(set));
		}
		#region function
		/// <summary>
		/// Resets _isCancel and starts the worker on every load, so the properties must be set
		/// before the form is shown.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			this.pBar.Value=_value;
			this.gBox.Text=_title;
			this._isCancel=false;
			this._thread=new Thread(new ThreadStart(DownThread));
			this._thread.Start();
		}
		/// <summary>
		/// True from DownLoadFile gives OK, false (a cancel) gives Cancel, and an exception gives
		/// Cancel plus a message box holding the localized text and the exception message.
		/// </summary>
		private void DownThread()
		{
			try
			{
				if(DownLoadFile(_remotingPath,_localPath,_fileList))
				{
					SetOnOwnThread(delegate{this.DialogResult=DialogResult.OK;});
				}
				else
				{
					SetOnOwnThread(delegate{this.DialogResult=DialogResult.Cancel;});
				}
			}
			catch(System.Exception exp)
			{
				SetOnOwnThread(delegate{this.DialogResult=DialogResult.Cancel;});
				string err = "";
				// Matches the worker thread's culture name in upper case; any culture other than
				// the three listed gets the same text as ZH-CN.
				switch (System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToUpper())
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
				// Close is queued onto the UI thread; without a handle nothing is queued.
				if(this.IsHandleCreated) this.BeginInvoke(new MethodInvoker(this.Close));
				this._thread.Abort();
			}			
			Thread.Sleep(500);
		}
		/// <summary>
		/// Returns true only when the loop ends without a cancel, and false after a cancel once
		/// backups are restored. An error is rethrown with the failing file name after restoring.
		/// The BackupFiles folder under localPath is deleted in every outcome.
		/// </summary>
		public bool DownLoadFile(string remotingPath,string localPath,ArrayList fileList)
		{
			bool suc = false;
			string filename = "";
			// Per-file share of the 100-point overall bar by integer division: 3 files give 33
			// each, reaching 99 before the final set to 100; more than 100 files give 0.
			int totalV = fileList.Count > 0 ? Convert.ToInt32(100/fileList.Count) : 0;
			this._sucFileList = new ArrayList();
			if(!System.IO.Directory.Exists(localPath+"BackupFiles"))
			{
				System.IO.Directory.CreateDirectory(localPath+"BackupFiles");
			}
			try
			{
				for(int i=0;i<fileList.Count;i++)
				{
					if(_isCancel)
					{
						break;
					}
					filename = fileList[i].ToString();
					// Rejects names that resolve outside localPath, for example through .., before
					// anything is copied or deleted; the exception reaches the outer catch, which
					// restores earlier files.
					if(!IsInsideLocalPath(localPath,filename))
					{
						throw new System.IO.IOException("Invalid file path");
					}
					try
					{
						//备份
						if(System.IO.File.Exists(localPath+filename))
						{
							// Mirrors the file's relative folder inside BackupFiles so nested
							// names keep their structure.
							string dir = System.IO.Path.GetDirectoryName(localPath+"BackupFiles/"+filename);
							if(!System.IO.Directory.Exists(dir))
							{
								System.IO.Directory.CreateDirectory(dir);
							}
							System.IO.File.Copy(localPath+filename,localPath+"BackupFiles/"+filename,true);
						}
					}
					catch
					{
						throw;
					}
					SetOnOwnThread(delegate{tgBox.Text=Convert.ToString(i+1)+"/"+fileList.Count.ToString();});
					this.Refresh();
					try
					{
						//先删除本地的
						if(File.Exists(localPath+filename))
						{
							// The old copy is deleted only after its backup exists, so RestoreFile
							// can bring it back.
							File.Delete(localPath+filename);
						}
						string dir = System.IO.Path.GetDirectoryName(localPath+filename);
						if(!System.IO.Directory.Exists(dir))
						{
							System.IO.Directory.CreateDirectory(dir);
						}
					
						WebRequest myRequest = WebRequest.Create(remotingPath +filename);
						myRequest.Credentials   = CredentialCache.DefaultCredentials;
						myRequest.Timeout=int.MaxValue;
						// Only a WebProxy instance gets the default credentials and is set on the
						// request; other proxy types are left alone.
						if(GlobalProxySelection.Select!=null && GlobalProxySelection.Select is WebProxy)
						{
							 WebProxy Defaultprxoy =(WebProxy)GlobalProxySelection.Select;
							 Defaultprxoy.Credentials = CredentialCache.DefaultCredentials;
							 myRequest.Proxy = Defaultprxoy;
						}
						WebResponse myResp = myRequest.GetResponse();
						System.IO.Stream istrm = myResp.GetResponseStream();	
						long maxbyte = 100000000;
						long tbyte=0;
						System.IO.FileStream ostrm = null;
						try
						{
						// Progress is shown only when the server reports a positive length;
						// otherwise the body is copied in one CopyTo with no bar or label updates.
						if(myResp.ContentLength >0)
						{
							maxbyte = myResp.ContentLength;
							// Integer division happens before the float conversion: 10240 bytes
							// give 10, 5000 give 4.
							float xmaxbyte = maxbyte/1024;
							float xbyte=0;
							SetOnOwnThread(delegate{gBox.Text=filename+" ( "+xbyte.ToString("F0")+"K/"+xmaxbyte.ToString("F0")+"K )";});
							this.Refresh();
							// pBar.Maximum becomes the byte count, so pBar.Value can take the
							// bytes written so far directly.
							SetOnOwnThread(delegate{this.pBar.Value=0; this.pBar.Maximum=(int)maxbyte;});
							ostrm = new System.IO.FileStream(localPath+filename,System.IO.FileMode.Create,System.IO.FileAccess.Write);
							byte[] b=new byte[5120];
							int l=0;
							while((l=istrm.Read(b,0,5120))>0)
							{
								ostrm.Write(b,0,l);
								tbyte+=l;
								SetOnOwnThread(delegate{this.pBar.Value=(int)tbyte;});
								// A full 5120-byte read adds 5K and a shorter read adds l/1024:
								// for 10240 bytes, two full reads give 5 then 10, shown as
								// 10K/10K.
								if(5120 !=l)
								{
									if(l>0)
									{
										xbyte+=l/1024f;
									}
									else
									{
										xbyte=xmaxbyte;
									}
								}
								else
								{
									xbyte+=5;
								}
								SetOnOwnThread(delegate{gBox.Text=filename+" ( "+xbyte.ToString("F0")+"K/"+xmaxbyte.ToString("F0")+"K )";});
								this.Refresh();
							}
							SetOnOwnThread(delegate{this.pBar.Value=this.pBar.Maximum;});
							
							istrm.Close();
							ostrm.Close();
						}
						else
						{
							ostrm = new System.IO.FileStream(localPath+filename,System.IO.FileMode.Create,System.IO.FileAccess.Write);
							istrm.CopyTo(ostrm);
						}
						}
						finally
						{
							if(ostrm!=null)
							{
								ostrm.Close();
							}
							istrm.Close();
							myResp.Close();
						}
						this._sucFileList.Add(filename);
					}
					catch(System.Exception exp)
					{
						// The failed file is recorded so RestoreFile puts its backup back; the
						// partial download is then deleted and the exception goes on to the outer
						// catch.
						this._sucFileList.Add(filename);
						try
						{
							//删除失败的文件
							if(File.Exists(localPath+filename))
							{
								File.Delete(localPath+filename);
							}
						}
						catch
						{}
						throw exp;
					}
					SetOnOwnThread(delegate{tpBar.Value+=totalV;});
					this.Refresh();
				}
				// A cancel seen at the top of the loop lands here: processed files are restored
				// and suc stays false.
				if(_isCancel)
				{
					RestoreFile(localPath);
				}
				else
				{
					SetOnOwnThread(delegate{tpBar.Value=100; gBox.Text="";});
					suc = true;
				}
			}
			catch(System.Exception exp)
			{			
				RestoreFile(localPath);
				throw new Exception("FileName: "+filename+"("+exp.Message+")");
			}
			finally
			{
				// Runs after any restore and removes every backup; if this delete throws, its
				// exception replaces the method's result.
				System.IO.Directory.Delete(localPath+"BackupFiles",true);
			}
			return suc;
		}
		/// <summary>
		/// The base is the folder holding localPath+BackupFiles: with localPath C:/app/ the base is
		/// C:\app\, so bin/a.dll passes while ../a.dll fails, as does an empty name, which resolves
		/// to the base itself and is not longer. Case is ignored.
		/// </summary>
		private static bool IsInsideLocalPath(string localPath,string filename)
		{
			string baseDir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(localPath+"BackupFiles"));
			if(baseDir==null)
			{
				return false;
			}
			baseDir = baseDir.TrimEnd(System.IO.Path.DirectorySeparatorChar,System.IO.Path.AltDirectorySeparatorChar)+System.IO.Path.DirectorySeparatorChar;
			string fullPath = System.IO.Path.GetFullPath(localPath+filename);
			return fullPath.Length>baseDir.Length && fullPath.StartsWith(baseDir,StringComparison.OrdinalIgnoreCase);
		}
		/// <summary>
		/// 路径必须使用／，不能使用\
		/// </summary>
		/// <param name="localPath"></param>
		private void RestoreFile(string localPath)
		{
			// Does nothing once the backup folder is gone. Files that had no local copy before the
			// download have no backup and stay as downloaded, and a failed copy of one file does
			// not stop the rest.
			if(System.IO.Directory.Exists(localPath+"BackupFiles"))
			{
				try
				{
					for(int i=0;i<this._sucFileList.Count;i++)
					{
						string filename = this._sucFileList[i].ToString();
						try
						{
							if(System.IO.File.Exists(localPath+"BackupFiles/"+filename))
							{
								System.IO.File.Copy(localPath+"BackupFiles/"+filename,localPath+filename,true);
							}
						}
						catch
						{}
					}
				}
				catch
				{
					
				}
			}
		}

		#endregion

		#region Events
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this._isCancel=true;
		}
		#endregion
		#region SetResource
		/// <summary>
		/// Matches only the exact lowercase values zh-tw and en-us; any other value gets the
		/// default text.
		/// </summary>
		private void SetResource()
		{
			if (StaticHelper.Language == "zh-tw")
			{
				btnCancel.Text = "取消下載";
			}
			else if (StaticHelper.Language == "en-us")
			{
				btnCancel.Text = "Cancel";
			}
			else
			{
				btnCancel.Text = "取消下载";
			}
		}
		#endregion
	}
}
