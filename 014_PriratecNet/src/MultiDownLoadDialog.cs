/*
 * Downloads every name in the file list from a remote path into a local folder. A background loop
 * starts one MultiDownLoader per file and pauses itself once FilesPer files are in flight. Before
 * each download, the existing local copy is copied into a BackupFiles subfolder and then deleted.
 * On cancel or error, backups of files already started are copied back, and
 * BackupFiles is deleted at the end in every case. Downloader callbacks move names out of the
 * waiting list, bind each file to a free DownLoadMonitor through a synchronized hashtable keyed by
 * download ID, and advance the overall bar.
 */
namespace Priratec.Net
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Drawing.Text;
	using System.Threading;

	/// <summary>
	/// 网络文件多下载对话框
	/// </summary>
	public class MultiDownLoadDialog : Form
	{
		# region Constructor

		public MultiDownLoadDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Replaces the designer's simplified Chinese captions when StaticHelper.Language
			// selects traditional Chinese or English.
			SetResource();
		}

		# endregion

		# region Properties

		/// <summary>
		/// 待下载的文件列表
		/// </summary>
		public ArrayList FileList
		{
			get
			{
				return _fileList;
			}
			set
			{
				_fileList = value;
			}
		}

		/// <summary>
		/// 保存下载文件的本地目录
		/// </summary>
		public string LocalPath
		{
			get
			{
				return _localPath;
			}
			set
			{
				_localPath = value;
			}
		}

		/// <summary>
		/// 下载文件的远程目录
		/// </summary>
		public string RemotingPath
		{
			get
			{
				return _remotingPath;
			}
			set
			{
				_remotingPath = value;
			}
		}

		/// <summary>
		/// [判断]是否下载完成
		/// </summary>
		public bool HadLoaded
		{
			get
			{
				// Reading or setting this reads or sets whether the Cancel button can be clicked.
				return btnCancel.Enabled;
			}
			set
			{
				btnCancel.Enabled = value;
			}
		}

		# endregion

		# region Define local variable

		// 每次下载的文件数
		public static int FilesPer = 2;

		// 在同一台机器上启动的线程数
		public static int DownLoadThreads = 5;

		// 当前正在下载的文件数
		private int _curDownLoadCount;

		// 剩余待下载的文件数
		private int _remainCount;

		// 哈希表用于存放启动的线程对象 
		private Hashtable _monitorsHt;

		// 当前文件数组的下载索引
		private int _downLoadIndex;

		// 用户取消
		private bool _isCancel;

		// 下载文件列表
		private string _remotingPath;
		private string _localPath;
		/// <summary>
		/// Entries are relative names appended directly to LocalPath, so LocalPath must end with a
		/// directory separator for the joined paths to land inside it.
		/// </summary>
		private ArrayList _fileList;

		// 已下载成功的文件列表
		private ArrayList _sucFileList;

		// 主下载线程
		private Thread _downLoadThread;

		private Panel panel1;
		private GroupBox gWaiting;
		private ListBox lstFiles;
		/// <summary>
		/// FilesPer entries, created in OnLoad; GetMonitor hands out the first one whose IsUsed is
		/// false.
		/// </summary>
		private DownLoadMonitor[] _monitors;
		private ProgressBar pTotalFiles;
		private Button btnCancel;
		private GroupBox gLoading;
		private Container components=null;

		# endregion

		# region Form Designer

		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gWaiting = new System.Windows.Forms.GroupBox();
			this.lstFiles = new System.Windows.Forms.ListBox();
            this.pTotalFiles = new CProgressBar();
			this.gLoading = new System.Windows.Forms.GroupBox();
			this.panel1.SuspendLayout();
			this.gWaiting.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(403, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消下载";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 220);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(478, 24);
			this.panel1.TabIndex = 4;
			// 
			// gWaiting
			// 
			this.gWaiting.Controls.Add(this.lstFiles);
			this.gWaiting.Controls.Add(this.pTotalFiles);
			this.gWaiting.Dock = System.Windows.Forms.DockStyle.Top;
			this.gWaiting.Location = new System.Drawing.Point(0, 0);
			this.gWaiting.Name = "gWaiting";
			this.gWaiting.Size = new System.Drawing.Size(478, 176);
			this.gWaiting.TabIndex = 9;
			this.gWaiting.TabStop = false;
			this.gWaiting.Text = "待下载文件";
			// 
			// lstFiles
			// 
			this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstFiles.ItemHeight = 14;
			this.lstFiles.Location = new System.Drawing.Point(3, 16);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(472, 144);
			this.lstFiles.TabIndex = 3;
			// 
			// pTotalFiles
			// 
			this.pTotalFiles.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(222)), ((System.Byte)(231)));
			this.pTotalFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pTotalFiles.Location = new System.Drawing.Point(3, 163);
			this.pTotalFiles.Name = "pTotalFiles";
			this.pTotalFiles.Size = new System.Drawing.Size(472, 10);
			this.pTotalFiles.TabIndex = 1;
			// 
			// gLoading
			// 
			this.gLoading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gLoading.Location = new System.Drawing.Point(0, 176);
			this.gLoading.Name = "gLoading";
			this.gLoading.Size = new System.Drawing.Size(478, 44);
			this.gLoading.TabIndex = 10;
			this.gLoading.TabStop = false;
			this.gLoading.Text = "正下载文件";
			// 
			// MultiDownLoadDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(222)), ((System.Byte)(231)));
			this.ClientSize = new System.Drawing.Size(478, 244);
			this.ControlBox = false;
			this.Controls.Add(this.gLoading);
			this.Controls.Add(this.gWaiting);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MultiDownLoadDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Download";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.gWaiting.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		# endregion

		# region Reload Methods

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			try
			{
				_monitorsHt=Hashtable.Synchronized(new Hashtable());
				// Adds 48 pixels per monitor, so with FilesPer 2 the form is 340 high.
				this.Height=48*FilesPer+244;
				// FilesPer is read only here, so changing it after load does not change the number
				// of monitors.
				_monitors=new DownLoadMonitor[FilesPer]; 
				for(int i=0;i<FilesPer;i++)
				{
					_monitors[i]=new DownLoadMonitor();
					_monitors[i].Name="Monitor_"+i.ToString();
					_monitors[i].Dock=DockStyle.Bottom;
					gLoading.Controls.Add(_monitors[i]);
				}
				_isCancel=false;
				// Downloads run off the UI thread; DownLoadHandler makes this thread wait and
				// wakes it again to cap how many files are in flight.
				_downLoadThread=new Thread(new ThreadStart(DownThread));
				_downLoadThread.Start();
			}
			catch(Exception ex)
			{
				throw new Exception("Current error in MultiDownLoadDialog.OnLoad() { "+ex.Message+" }");
			}
		}

		# endregion

		# region Define Methods

		/// <summary>
		/// The download loop and the downloaders' pool threads set the controls on the window's own
		/// thread and wait for them; they are told by the thread itself, as Mono's InvokeRequired
		/// stays false while the window is still being made.
		/// </summary>
		private void SetOnOwnThread(MethodInvoker set)
		{
			if(Thread.CurrentThread!=_downLoadThread && !Thread.CurrentThread.IsThreadPoolThread) set(); else if(IsHandleCreated) EndInvoke(BeginInvoke(set));
		}

		/// <summary>
		/// 辅助下载文件的次级线程
		/// </summary>
		private void DownThread()
		{
			DialogResult result=DialogResult.Cancel;
			try
			{
				if(DownLoadFile(_remotingPath,_localPath,_fileList))
				{
					result=DialogResult.OK;
				}
				else
				{
					result=DialogResult.Cancel;
				}
			}
			catch(Exception ex)
			{
				result=DialogResult.Cancel;
				string msg="";
				// The message follows the thread culture rather than StaticHelper.Language, and
				// any unlisted culture gets simplified Chinese.
				switch(Thread.CurrentThread.CurrentCulture.Name.ToUpper())
				{
					case "EN-US":
						msg="Update error,Please open DRP programe after close all IE windows";
						break;
					case "ZH-TW":
						msg="無法更新程序,請關閉IE后重新打開網站進行更新.";
						break;
					default:
						msg="无法更新程序,请关闭IE后重新打开网站进行更新.";
						break;
				}
				MessageBox.Show(msg+"\n{ "+ex.Message+" }");
			}
			finally
			{
				Invoke((MethodInvoker)delegate
				{
					DialogResult=result;
					Close();
				});
				_downLoadThread.Abort();
			}
			Thread.Sleep(500);
		}

		public bool DownLoadFile(string remotingPath,string localPath,ArrayList fileList)
		{
			bool isSuccess=false;
			bool isLocalHost=false;
			string filename="";
			try
			{
				// 判断是否下载本机目录下的文件，是启用单线程以示区分
				Uri uri = new Uri(remotingPath);
				// Loopback, UNC, this machine's name, a name without dots, or a 192.168. or 172.
				// prefix counts as local and gets one connection per file instead of
				// DownLoadThreads.
				if (uri.IsLoopback || uri.IsUnc || 
					uri.Host.ToLower().Equals(System.Net.Dns.GetHostName()) ||
					uri.Host.ToLower().IndexOf(".")<0 ||
					uri.Host.IndexOf("192.168.")==0 ||
					uri.Host.IndexOf("172.")==0
				)
				{
					isLocalHost=true;
				}
				
				// 初始化进度条
				SetOnOwnThread(delegate
				{
					lstFiles.Items.Clear();
					for(int i=0;i<fileList.Count;i++)
					{
						lstFiles.Items.Add(fileList[i].ToString());
					}
					pTotalFiles.Maximum=fileList.Count;
					pTotalFiles.Value=0;
				});
				// 初始化备份成功列表
				_sucFileList=ArrayList.Synchronized(new ArrayList());
				// The backup tree mirrors the relative names under localPath plus BackupFiles.
				if(!Directory.Exists(localPath+"BackupFiles"))
				{
					Directory.CreateDirectory(localPath+"BackupFiles");
				}
				// 从第一个文件开始进行下载
				_remainCount=fileList.Count;
				_downLoadIndex=0;
				while(_downLoadIndex<fileList.Count)
				{
					// 先备份同名文件(如果原文件存在的话)
					if(_isCancel)
					{
						break;
					}
					filename=fileList[_downLoadIndex].ToString();
					// One bad name aborts the whole batch through the outer catch, which restores
					// backups.
					if(!IsUnderLocalPath(localPath,filename))
					{
						throw new Exception("Invalid file name");
					}
					// A failed backup copy stops the batch before the original is deleted.
					try
					{
						if(System.IO.File.Exists(localPath+filename))
						{
							string dir=Path.GetDirectoryName(localPath+"BackupFiles/"+filename);
							if(!Directory.Exists(dir))
							{
								Directory.CreateDirectory(dir);
							}
							System.IO.File.Copy(localPath+filename,localPath+"BackupFiles/"+filename,true);
						}
					}
					catch
					{
						throw;
					}
					try
					{
						if(System.IO.File.Exists(localPath+filename))
						{
							System.IO.File.Delete(localPath+filename);
						}
						_remainCount--;
						MultiDownLoader.MultiThreadHandler threadHandle=new MultiDownLoader.MultiThreadHandler(DownLoadHandler);
						MultiDownLoader multiDownLoad=new MultiDownLoader(remotingPath,localPath,filename,isLocalHost?1:MultiDownLoadDialog.DownLoadThreads,threadHandle);
						multiDownLoad.Start();
						Thread.Sleep(50);
					}
					catch(Exception ex)
					{
						// Removes whatever the failed start left locally, then rethrows so the
						// outer catch restores and reports the file name.
						try
						{
							if(System.IO.File.Exists(localPath+filename))
							{
								System.IO.File.Delete(localPath+filename);
							}
						}
						catch{}
						throw ex;
					}
					_downLoadIndex++;
				}
				// Cancel is only checked between files; downloads already started are not stopped
				// by this loop.
				if(_isCancel)
				{
					// 取消安装还原文件
					RestoreFile(localPath);
				}
				else
				{
					isSuccess=true;
				}
			}
			catch(Exception ex)
			{
				// 还原文件
				RestoreFile(localPath);
				throw new Exception("FileName: "+filename+"("+ex.Message+")");
			}
			finally
			{
				// Runs after any restore, so backups are gone whether the batch succeeded, was
				// cancelled or failed.
				if(Directory.Exists(localPath+"BackupFiles"))
				{
					Directory.Delete(localPath+"BackupFiles",true);
				}
			}
			return isSuccess;
		}

		/// <summary>
		/// 判断文件是否位于本地目录之下
		/// </summary>
		private static bool IsUnderLocalPath(string localPath,string filename)
		{
			// Appending "_" makes GetDirectoryName return localPath itself: "C:\App\" gives
			// "C:\App", then the separator is added back. A name like "..\x.dll" resolves to
			// "C:\x.dll" and is rejected, and its backup path must also stay inside.
			string baseDir=Path.GetDirectoryName(Path.GetFullPath(localPath+"_"));
			if(baseDir==null)
			{
				// GetDirectoryName returns null when localPath is a drive root, so the root is
				// used instead.
				baseDir=Path.GetPathRoot(Path.GetFullPath(localPath+"_"));
			}
			if(!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				baseDir+=Path.DirectorySeparatorChar;
			}
			string target=Path.GetFullPath(localPath+filename);
			string backup=Path.GetFullPath(localPath+"BackupFiles/"+filename);
			return target.StartsWith(baseDir,StringComparison.OrdinalIgnoreCase) &&
				backup.StartsWith(baseDir,StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// 获取下载进度监视器
		/// </summary>
		/// <returns></returns>
		private DownLoadMonitor GetMonitor()
		{
			try
			{
				// Returns null when every monitor is busy; the Preparing handler then polls until
				// one frees up.
				if(_monitors!=null && _monitors.Length>0)
				{
					for(int i=0;i<_monitors.Length;i++)
					{
						if(!_monitors[i].IsUsed)
						{
							return _monitors[i];
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exception("Current error in MultiDownLoadDialog.GetMonitor() { "+ex.Message+" }");
			}
			return null;
		}

		/// <summary>
		/// 文件下载线程退送的消息
		/// </summary>
		/// <param name="args"></param>
		private void DownLoadHandler(MultiDownLoader.MultiThreadArgs args)
		{
			try
			{
				switch(args.Action)
				{
					case MultiDownLoader.EDownLoadAction.Preparing:
						SetOnOwnThread(delegate{lstFiles.Items.Remove(args.FileName);});
						Interlocked.Increment(ref _curDownLoadCount);
						// 分配进度条事件，为单个文件指定进度条
						// 进度条可能已完成下载的Monitor，也可能是空闲的Monitor，
						// 所以在无进度条时只有锁等待，直至出现空闲的Monitor
						DownLoadMonitor monitor;
						// Polls once a second until a Finished callback clears IsUsed on some
						// monitor.
						while(true)
						{
							lock(_monitors)
							{
								if((monitor=this.GetMonitor())!=null)
								{
									monitor.IsUsed=true;
									break;
								}
							}
							Thread.Sleep(1000);
						}
						monitor.IsUsed=true;
						SetOnOwnThread(delegate{monitor.FileName=args.FileName; monitor.Threads=args.CurrentThreads+"/"+args.TotalThreads;});
						// The download ID links later Prepared, Loading and Finished callbacks to
						// this monitor.
						_monitorsHt[args.DownLoadID+"_Monitor"]=monitor;
						break;
					case MultiDownLoader.EDownLoadAction.Prepared:
						// 获取到总文件尺寸，关联进度条
						if(_monitorsHt.ContainsKey(args.DownLoadID+"_Monitor"))
						{
							DownLoadMonitor monitor1=(DownLoadMonitor)_monitorsHt[args.DownLoadID+"_Monitor"];
							// TotalLength is cast to int, so it must fit in an int.
							SetOnOwnThread(delegate{monitor1.FileSize=(int)args.TotalLength; monitor1.DoneValue=0;});
						}
						// 当下载数量等于每组数量[或最后一个文件进入线程]后，挂起主线程等待线程结束
						// Tested and waited under the lock that Finished takes, so a download that
						// finishes before this point (even the last file's own) is not missed.
						lock(this)
						{
							if(_curDownLoadCount>=FilesPer || (_remainCount==0 && _curDownLoadCount>0))
							{	
								Monitor.Wait(this);
							}
						}
						break;
					case MultiDownLoader.EDownLoadAction.Loading:
						// 变化进度条
						if(_monitorsHt.ContainsKey(args.DownLoadID+"_Monitor"))
						{
							DownLoadMonitor monitor2=(DownLoadMonitor)_monitorsHt[args.DownLoadID+"_Monitor"];
							// DoneData is treated as an increment and summed into the monitor's
							// value.
							SetOnOwnThread(delegate{monitor2.Threads=args.CurrentThreads+"/"+args.TotalThreads; monitor2.DoneValue+=(int)args.DoneData;});
						}
						break;
					case MultiDownLoader.EDownLoadAction.Finished:
						// Serializes Finished callbacks so the counter, the overall bar and the
						// hashtable change together.
						lock(this)
						{
							Interlocked.Decrement(ref _curDownLoadCount);
							SetOnOwnThread(delegate{pTotalFiles.Value+=1;});
							if(_monitorsHt.ContainsKey(args.DownLoadID+"_Monitor"))
							{
								DownLoadMonitor monitor3=(DownLoadMonitor)_monitorsHt[args.DownLoadID+"_Monitor"];
								monitor3.IsUsed=false;
								SetOnOwnThread(delegate{monitor3.Reset();});
								_monitorsHt.Remove(args.DownLoadID+"_Monitor");
							}
							// Records the names of finished files.
							_sucFileList.Add(args.FileName);
							// 通知主线程继续运行
							// Resumes when a slot is free and files remain, or when the last
							// file has finished. With 3 files and FilesPer 2, the first finish
							// drops the count to 1 and resumes the loop to start the third;
							// after that start, _remainCount is 0 and the first test no longer
							// holds.
							if((_remainCount>0 && _curDownLoadCount<FilesPer && _downLoadIndex<_fileList.Count) ||
								(_downLoadIndex+1==_fileList.Count && _curDownLoadCount==0) 
							)
							{
								Monitor.Pulse(this);
							}
						}
						break;
				}
			}
			catch(Exception ex)
			{
				throw new Exception("Current error in MultiDownLoadDialog.DownLoadHandler() { "+ex.Message+" }");
			}
		}

		/// <summary>
		/// 由未完成的备份文件还原原文件
		/// </summary>
		/// <param name="localPath"></param>
		private void RestoreFile(string localPath)
		{
			// Each file is copied back separately, and a failed copy is skipped so the others
			// still restore.
			if (Directory.Exists(localPath+"BackupFiles"))
			{
				try
				{
					for (int i=0;i<_fileList.Count && i<=_downLoadIndex;i++)
					{
						string filename=_fileList[i].ToString();
						try
						{
							if(System.IO.File.Exists(localPath+"BackupFiles/"+filename) &&
								(i<_downLoadIndex || !System.IO.File.Exists(localPath+filename)))
							{
								System.IO.File.Copy(localPath+"BackupFiles/"+filename,localPath+filename,true);
							}
						}
						catch
						{}
					}
				}
				catch
				{}
			}
		}

		#endregion

		# region Event Callback

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Only sets the flag; the download loop reads it before starting each file.
			_isCancel=true;
		}

		#endregion

		# region Resource

		private void SetResource()
		{
			// Exact lower-case match; any other value keeps simplified Chinese.
			if(StaticHelper.Language=="zh-tw")
			{
				this.gWaiting.Text = "待下載文件";
				this.gLoading.Text = "正下載文件";
				this.btnCancel.Text = "取消下載";
			}
			else if(StaticHelper.Language=="en-us")
			{
				this.gWaiting.Text = "Waitting";
				this.gLoading.Text = "Loading";
				this.btnCancel.Text = "Cancel";
			}
			else
			{
				this.gWaiting.Text = "待下载文件";
				this.gLoading.Text = "正下载文件";
				this.btnCancel.Text = "取消下载";
			}
		}

		# endregion
	}
}
