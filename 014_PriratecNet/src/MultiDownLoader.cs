/*
 * Downloads one remote file by first requesting it once to learn its length and splitting that
 * length into byte segments. It then queues one thread-pool work item per segment; each item
 * requests its range and writes the bytes at their offsets in a single shared local file. Start
 * builds the DownLoadInfo records, opens the file and hands each record to SingleDownLoader. The
 * records share the FileStream, the segment list and the instance's counter of active workers. The
 * caller's handler hears Preparing and Prepared from the calling thread, then Loading after every
 * chunk and Finished once, from pool threads, when every segment is marked finished.
 */
using System;
using System.IO;
using System.Net;
using System.Collections;
using System.Threading;

namespace Priratec.Net
{
	/// <summary>
	/// MultiDownLoader
	/// 多线程下载器
	/// </summary>
	public class MultiDownLoader
	{
		#region Public
		/// <summary>
		/// 委托方法
		/// </summary>
		public delegate void MultiThreadHandler(MultiThreadArgs args);

		/// <summary>
		/// 多线程信息参数类型
		/// </summary>
		public class MultiThreadArgs
		{
			private EDownLoadAction _action;
			private string _fileName; 
			private long _curPosition;
			private long _startPosition;
			private long _endPosition;
			private long _totalLength;
			private long _doneData;

			private string _downLoadID;
			private int _currentThreads;
			private int _totalThreads;

			/// <summary>
			/// CurrentPosition and DoneData are not set here; only Loading events fill them in, so
			/// Preparing, Prepared and Finished events carry zero for both.
			/// </summary>
			public MultiThreadArgs(string downLoadID,string fileName, long start, long end, long totalLength, EDownLoadAction action,int currentThreads,int totalThreads)
			{
				this._downLoadID=downLoadID;
				this._fileName=fileName;
				this._startPosition = start;
				this._endPosition = end;
				this._totalLength = totalLength;
				this._action = action;
				this._currentThreads=currentThreads;
				this._totalThreads=totalThreads;
			}

			#region Properties

			/// <summary>
			/// currentThreads
			/// 当前总的线程数
			/// </summary>
			public int CurrentThreads
			{
				get{return this._currentThreads;}
			}
			/// <summary>
			/// totalThreads
			/// 总线程数
			/// </summary>
			public int TotalThreads
			{
				get{return this._totalThreads;}
			}
			/// <summary>
			/// _downLoadID
			/// 下载识别号
			/// </summary>
			public string DownLoadID
			{
				get{return this._downLoadID;}
			}

			/// <summary>
			/// action
			/// 下载操作行为
			/// </summary>
			public EDownLoadAction Action
			{
				get{return this._action;}
			}

			/// <summary>
			/// fileName
			/// 下载文件名称
			/// </summary>
			public string FileName
			{
				get{return this._fileName;}
			}

			/// <summary>
			/// startPosition
			/// 下载起始位置
			/// </summary>
			public long StartPosition
			{
				get{return this._startPosition;}
			}
			/// <summary>
			/// endPosition
			/// 下载结束位置
			/// </summary>
			public long EndPosition
			{
				get{ return this._endPosition;}
			}
			/// <summary>
			/// totalLength
			/// 下载文件总长度
			/// </summary>
			public long TotalLength
			{
				get{return this._totalLength;}
			}

			/// <summary>
			/// currentPosition
			/// 当前位置
			/// </summary>
			public long CurrentPosition
			{
				get{return this._curPosition;}
				set{this._curPosition=value;}
			}

			/// <summary>
			/// DoneData
			/// 已下载数据
			/// </summary>
			public long DoneData
			{
				get{return this._doneData;}
				set{this._doneData=value;}
			}
			#endregion
		}
	
		#endregion

		#region Private
		/// <summary>
		/// 远程地址
		/// </summary>
		private string _remotingPath;
		/// <summary>
		/// 本地路径
		/// </summary>
		private string _localPath;
		/// <summary>
		/// 文件名称
		/// </summary>
		private string _fileName;
		/// <summary>
		/// 线程数
		/// </summary>
		private int _threadCount;
		/// <summary>
		/// 多线程信息委托
		/// </summary>
		private MultiThreadHandler _handler;

		/// <summary>
		/// Single output stream shared by all segment workers; it is closed by the last worker
		/// to end.
		/// </summary>
		private FileStream _fileStream;

		/// <summary>
		/// One DownLoadInfo per segment in file order; every record points back to this same list
		/// through Parent so a worker can check whether all segments are done.
		/// </summary>
		private ArrayList _downLoadAry;

		/// <summary>
		/// The id made in the constructor, copied into every callback so a caller running several
		/// downloads can tell them apart.
		/// </summary>
		private string _id;
		/// <summary>
		/// Count of workers currently inside their read loop, raised and lowered by
		/// SingleDownLoader and reported to the handler as CurrentThreads.
		/// </summary>
		private int _curThreads;
		/// <summary>
		/// Count of workers that have ended, finished or not; the one that brings it to the
		/// segment count closes the shared file.
		/// </summary>
		private int _endedWorkers;

		/// <summary>
		/// 动作行为枚举
		/// </summary>
		public enum EDownLoadAction
		{
			/// <summary>
			/// Preparing always comes first, but Loading events may arrive before Prepared because
			/// the workers are queued before Prepared is raised.
			/// </summary>
			Preparing=0,
			Prepared,
			Loading,
			Finished
		}
		/// <summary>
		/// 下载信息类型
		/// </summary>
		private class DownLoadInfo
		{
			#region Properties
			private string _fileUrl;
			private string _filaName;
			private long _startPosition;
			private long _endPosition;
			private long _totalLength;
			/// <summary>
			/// IsFinished is set only after a segment's read loop ends; the last-finisher check in
			/// SingleDownLoader reads it across threads.
			/// </summary>
			private bool _isFinished;
			private bool _isRunning;
			private ArrayList _parent;
			private FileStream _fileStream;
			private string _downLoadID;
			private int _currentThreads;
			private int _totalThreads;

			#endregion

			/// <summary>
			/// FileStream
			/// 文件流
			/// </summary>
			public FileStream FileStream
			{
				get
				{
					return this._fileStream;
				}
				set
				{
					this._fileStream=value;
				}
			}

			/// <summary>
			/// FileUrl
			/// 下载文件地址
			/// </summary>
			public string FileUrl
			{
				get
				{
					return this._fileUrl;
				}
				set
				{
					this._fileUrl=value;
				}
			}

			/// <summary>
			/// DownLoadID
			/// 下载识别号
			/// </summary>
			public string DownLoadID
			{
				get
				{
					return this._downLoadID;
				}
				set
				{
					this._downLoadID=value;
				}
			}
			

			/// <summary>
			/// TotalThreads
			///总线程数
			/// </summary>
			public int TotalThreads
			{
				get
				{
					return this._totalThreads;
				}
				set
				{
					this._totalThreads=value;
				}
			}

			/// <summary>
			/// CurrentThreads
			///当前线程数
			/// </summary>
			public int CurrentThreads
			{
				get
				{
					return this._currentThreads;
				}
				set
				{
					this._currentThreads=value;
				}
			}
			/// <summary>
			/// FileName
			/// 文件名称
			/// </summary>
			public string FileName
			{
				get
				{
					return this._filaName;
				}
				set
				{
					this._filaName=value;
				}
			}

			/// <summary>
			/// StartPosition
			/// 起始位置
			/// </summary>
			public long StartPosition
			{
				get
				{
					return this._startPosition;
				}
				set
				{
					this._startPosition=value;
				}
			}

			/// <summary>
			/// EndPosition
			/// 结束位置
			/// </summary>
			public long EndPosition
			{
				get{return this._endPosition;}
				set{this._endPosition=value;}
			}

			/// <summary>
			/// TotalLength
			/// 总长度
			/// </summary>
			public long TotalLength
			{
				get
				{
					return this._totalLength;
				}
				set
				{
					this._totalLength=value;
				}
			}

			/// <summary>
			/// Parent
			/// </summary>
			public ArrayList Parent
			{
				get
				{
					return this._parent;
				}
				set
				{
					this._parent=value;
				}
			}

			/// <summary>
			/// IsFinished
			/// </summary>
			public bool IsFinished
			{
				get
				{
					return this._isFinished;
				}
				set
				{
					this._isFinished=value;
				}
			}

			/// <summary>
			/// IsRunning
			/// </summary>
			public bool IsRunning
			{
				get
				{
					return this._isRunning;
				}
				set
				{
					this._isRunning=value;
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		///  MultiDownLoader Constructor
		/// </summary>
		/// <param name="remotingPath"> 远程地址</param>
		/// <param name="localPath">本地目录</param>
		/// <param name="fileName">文件名称</param>
		/// <param name="threadCount">线程数</param>
		/// <param name="handler">委托方法</param>
		public MultiDownLoader(string remotingPath,string localPath, string fileName, int threadCount, MultiThreadHandler handler)
		{
			this._remotingPath = remotingPath;
			this._localPath = localPath;
			this._fileName = fileName;
			this._threadCount = threadCount;
			this._handler = handler;
			// 32 hex digits: the hyphens are stripped from a new GUID.
			this._id=Guid.NewGuid().ToString().Replace("-","");
		}
		/// <summary>
		/// Start
		/// 开始下载
		/// </summary>
		public void Start()
		{
			try
			{
				if(this._handler!=null )
				{
					// Start, end and length are zero here because the remote length is not yet
					// known.
					MultiThreadArgs tArgs=new MultiThreadArgs(this._id,this._fileName,0,0,0,EDownLoadAction.Preparing,0,0);
					this._handler(tArgs);
				}
			}
			catch(Exception exc)
			{
				throw new Exception("Current error in MulitDownLoader.Start() { Running DownLoad Preparing " + exc.Message + " }");
			}

			WebResponse webResponse = null;
			try
			{
				// The URL is a plain concatenation, so remotingPath must end with a separator when
				// fileName doesn't begin with one; the same string is reused for every segment
				// request.
				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(_remotingPath + _fileName);
				webRequest.Credentials=CredentialCache.DefaultCredentials;
				// When the process-wide default proxy is a WebProxy, it gets the logged-on user's
				// credentials and is used for this request; each worker repeats this.
				if(	GlobalProxySelection.Select!=null 
					&& 	GlobalProxySelection.Select is WebProxy)
				{
					WebProxy proxyObj=(WebProxy)GlobalProxySelection.Select;
					proxyObj.Credentials=CredentialCache.DefaultCredentials;
					webRequest.Proxy=proxyObj;
				}//end if
				// This first response is used only for its ContentLength; no body is read from it.
				webResponse = webRequest.GetResponse();
				// An unknown or zero length skips the whole download: the caller then gets only
				// the Preparing event, with no Prepared or Finished.
				if(webResponse.ContentLength > 0)
				{
					long totalLength=webResponse.ContentLength;

					long start = 0;
					// Segment count rules, applied only when more than one thread was asked for:
					// over 512000 bytes uses the requested count; over 204800 bytes uses 2 when
					// more than 3 were asked for, else the request; anything smaller uses 2.
					// Example: 300000 bytes with 5 requested gives 2 segments; with 3 requested
					// gives 3.
					int threadCount=this._threadCount; //线程数
					//根据线程数量，将文件分成若干份
					if(this._threadCount>1)
					{
						if(totalLength>512000)
						{
							threadCount=this._threadCount;
						}
						else if(totalLength>204800)
						{
							threadCount=(this._threadCount>3)?2:this._threadCount;
						}
						else
						{
							threadCount=2;
						}
					}
					this._downLoadAry = new ArrayList();
					this._endedWorkers = 0;

					// Integer division; the remainder goes to the last segment. Example: 1000003
					// bytes over 4 gives 250000 each, segments at 0, 250000 and 500000 end at the
					// next start, and the last runs 750000 to 1000003. A thread count of zero
					// makes this division throw, which Start rethrows wrapped.
					long everyThreadLength = totalLength/threadCount;

					int i;
					for( i = 0; i < threadCount; i++)
					{
						DownLoadInfo downLoadObj=new DownLoadInfo();
						downLoadObj.DownLoadID=this._id;
						// Holds the active-worker count at setup time, which is zero before any
						// worker of this instance has run.
						downLoadObj.CurrentThreads=this._curThreads;
						downLoadObj.TotalThreads=threadCount;
						downLoadObj.FileUrl=this._remotingPath + this._fileName;
						downLoadObj.FileName=this._fileName;
						downLoadObj.Parent=this._downLoadAry;
						downLoadObj.IsRunning=false;
						downLoadObj.IsFinished=false;
						downLoadObj.TotalLength=totalLength;

						if( i < threadCount - 1)
						{
							downLoadObj.StartPosition=start;
							downLoadObj.EndPosition=start + everyThreadLength;
							start += everyThreadLength;
						}
						else
						{
							// The last segment always ends at totalLength, absorbing the division
							// remainder.
							downLoadObj.StartPosition=start;
							downLoadObj.EndPosition=totalLength;
						}
					
						this._downLoadAry.Add(downLoadObj);
					}

					/**下载文件
					 * */
					string dirName=System.IO.Path.GetDirectoryName(this._localPath+this._fileName);
                    // fileName may contain folders, so the target's directory is created first;
                    // localPath is concatenated directly, as with the URL.
                    if (!System.IO.Directory.Exists(dirName))
                    {
                        System.IO.Directory.CreateDirectory(dirName);
                    }
					// FileMode.Create truncates any existing file of that name; segments are
					// written at absolute offsets, so the file grows as pieces arrive.
					this._fileStream = new FileStream(this._localPath+this._fileName, FileMode.Create, FileAccess.Write);
					// The probe connection is released before the range requests are made.
					webResponse.Close();

					for( i=0;i<threadCount;i++)
					{
						DownLoadInfo downLoadObj=(DownLoadInfo)this._downLoadAry[i];
						// All segments share this one stream; SingleDownLoader locks on it before
						// each positioned write.
						downLoadObj.FileStream=this._fileStream;
						ThreadPool.QueueUserWorkItem(new WaitCallback(this.SingleDownLoader), downLoadObj);
					}
					try
					{
						if(this._handler!=null )
						{
							// start now holds the start of the last segment, and the thread count
							// is the adjusted one. Workers are already queued, so Loading events
							// can reach the handler before this one.
							MultiThreadArgs tArgs=new MultiThreadArgs(this._id,this._fileName,start,totalLength,totalLength,EDownLoadAction.Prepared,this._curThreads,threadCount);
							this._handler(tArgs);
						}
					
					}
					catch(Exception exc)
					{
						throw new Exception("Current error in MulitDownLoader.Start() { Running DownLoad Prepared " + exc.Message + " }");
					}
				}
				webResponse.Close();
			}
			catch(Exception exc)
			{
				// Every failure, including those thrown by the handler, surfaces as a plain
				// Exception carrying only the inner message.
				if(webResponse!=null) webResponse.Close();
				throw new Exception("Current error in MulitDownLoader.Start() { " + exc.Message + " }");
			}
		}//end of Start()
		/// <summary>
		/// 单线程下载器
		/// </summary>
		/// <param name="obj">下载信息</param>
		private void SingleDownLoader(object obj)
		{
			// Runs on a pool thread per segment: requests the segment's byte range, copies the
			// response into the shared file at matching offsets and reports each chunk. In finally
			// it checks whether every segment of the download is finished, so that the last one
			// closes the file and raises Finished.
			try
			{
				// Anything other than a DownLoadInfo is ignored.
				if(obj!=null && obj is DownLoadInfo)
				{
					DownLoadInfo downLoadObj = (DownLoadInfo)obj;

					HttpWebRequest webRequest;
					WebProxy proxyObj;
					WebResponse webResponse = null;
					Stream stream = null;
					long curPosition;
					long endPosition;
					byte[] dataBuff;
					int curReadLen;
					MultiThreadArgs tArgs;
					try
					{
						Thread.Sleep(50);
						webRequest = (HttpWebRequest)WebRequest.Create(downLoadObj.FileUrl);
						webRequest.Credentials = CredentialCache.DefaultCredentials;
						// int.MaxValue in effect removes the timeout on getting the response.
						webRequest.Timeout = int.MaxValue;

						if(GlobalProxySelection.Select!=null 
							&& 	GlobalProxySelection.Select is WebProxy)
						{
							proxyObj=(WebProxy)GlobalProxySelection.Select;
							proxyObj.Credentials=CredentialCache.DefaultCredentials;
							webRequest.Proxy=proxyObj;
						}//end if

						// Asks the server for just this segment's bytes through an HTTP Range
						// header.
						webRequest.AddRange(downLoadObj.StartPosition,downLoadObj.EndPosition);
						webResponse = webRequest.GetResponse();
						stream = webResponse.GetResponseStream();
						// Only a ranged response (or a full one for the first segment) with a
						// positive length is copied; otherwise IsFinished stays false for this
						// segment, so no worker raises Finished for this download.
						if(webResponse.ContentLength>0 && (((HttpWebResponse)webResponse).StatusCode==HttpStatusCode.PartialContent || downLoadObj.StartPosition==0))
						{
							Interlocked.Increment(ref this._curThreads);
							curPosition = downLoadObj.StartPosition;
							endPosition = downLoadObj.EndPosition;
							// 5 << 10 is a 5120-byte read buffer.
							dataBuff = new byte[5 << 10];
							downLoadObj.IsRunning=true;
							// The loop stops when the stream is drained or the write offset has
							// reached the segment end; the read happens before the offset test.
							while((curReadLen = stream.Read(dataBuff, 0, 5 << 10)) > 0 && curPosition < endPosition)
							{
								// The lock keeps each Position-then-Write pair together, since all
								// workers share one stream and another could move Position in
								// between. The handler also runs inside the lock, so Loading
								// callbacks are serialised, on pool threads.
								lock((downLoadObj.FileStream))
								{
									downLoadObj.FileStream.Position = curPosition;
									downLoadObj.FileStream.Write(dataBuff, 0, curReadLen);
									curPosition += curReadLen;

									if(this._handler!=null )
									{
										tArgs=new MultiThreadArgs(downLoadObj.DownLoadID,downLoadObj.FileName,downLoadObj.StartPosition,downLoadObj.EndPosition,downLoadObj.TotalLength,EDownLoadAction.Loading,this._curThreads,downLoadObj.TotalThreads);
										// CurrentPosition is the absolute file offset this segment
										// has reached; DoneData is only this chunk's byte count,
										// so a caller sums DoneData for overall progress. Example:
										// a 5120-byte read starting at offset 250000 reports
										// 255120 and 5120.
										tArgs.CurrentPosition=curPosition;
										tArgs.DoneData=curReadLen;
										this._handler(tArgs);
									}
								}
							}
							downLoadObj.IsRunning=false;
							downLoadObj.IsFinished=true;
							stream.Close();
							Interlocked.Decrement(ref this._curThreads);
						}
					}
					catch(Exception exc)
					{
						// The error is rethrown, after finally has run, to the outer catch, which traces it.
						throw new Exception("Current error in MultiDownLoader.SingleDownLoader() { DownLoading ThreadName: " + Thread.CurrentThread.Name + " " + exc.Message + " }");
					}
					finally
					{
						if(stream!=null) stream.Close();
						if(webResponse!=null) webResponse.Close();
						// Every worker, even a failed one, counts itself as ended and scans the
						// shared segment list; the last to end closes the file, and reports
						// Finished only when all are marked finished.
						bool isLastEnded=Interlocked.Increment(ref this._endedWorkers)==downLoadObj.Parent.Count;
						bool isAllFinished=true;
						for(int j=0;j<downLoadObj.Parent.Count;j++)
						{
							if(((DownLoadInfo)downLoadObj.Parent[j]).IsFinished==false)
							{
								isAllFinished=false;
								break;
							}
						}
						if(isLastEnded)
						{
							downLoadObj.FileStream.Close();
							//回调显示所有数据下载完成
							if(isAllFinished && this._handler!=null )
							{
								// Finished carries the range of the segment whose worker made the
								// check, and a CurrentThreads of zero.
								MultiThreadArgs tArgs1=new MultiThreadArgs(downLoadObj.DownLoadID,downLoadObj.FileName,downLoadObj.StartPosition,downLoadObj.EndPosition,downLoadObj.TotalLength,EDownLoadAction.Finished,0,downLoadObj.TotalThreads);
								this._handler(tArgs1);
							}
						}
					}//end try
				}
			}
			catch(Exception exc)
			{
				System.Diagnostics.Trace.WriteLine("Current error in MultiDownLoader.SingleDownLoader() { " + exc.Message + " }");
			}
		}//end of SingleDownLoader
		#endregion
	}//end of class MultiDownLoader

}
