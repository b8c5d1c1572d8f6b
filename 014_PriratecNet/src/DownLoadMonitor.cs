/*
 * Shows one file's download progress. The group caption holds the file name, and the bar's Maximum
 * and Value hold the file size and the completed amount. Text boxes show those two values divided
 * by 1024, to two decimals. Labels are localized once at construction, and Reset returns every
 * display and the IsUsed flag to their starting state so the panel can be reused.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Net
{
	public class DownLoadMonitor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox gBox;
		private System.Windows.Forms.ProgressBar pBar;
		private System.Windows.Forms.Label lblThreads;
		private System.Windows.Forms.Label txtThreads;
		private System.Windows.Forms.Label lblDoneValue;
		private System.Windows.Forms.Label txtDoneValue;
		private System.Windows.Forms.Label lblFileSize;
		private System.Windows.Forms.Label txtFileSize;
		private System.Windows.Forms.Panel panel1;
		private bool _isUsed;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DownLoadMonitor()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			//设置资源
			SetResource();
		}

		internal bool IsUsed
		{
			get{return _isUsed;}
			set{_isUsed = value;}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gBox = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtThreads = new System.Windows.Forms.Label();
			this.lblDoneValue = new System.Windows.Forms.Label();
			this.txtDoneValue = new System.Windows.Forms.Label();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.txtFileSize = new System.Windows.Forms.Label();
			this.lblThreads = new System.Windows.Forms.Label();
			this.pBar = new Priratec.Net.CProgressBar();
			this.gBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gBox
			// 
			this.gBox.Controls.Add(this.panel1);
			this.gBox.Controls.Add(this.pBar);
			this.gBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gBox.Location = new System.Drawing.Point(0, 0);
			this.gBox.Name = "gBox";
			this.gBox.Size = new System.Drawing.Size(472, 48);
			this.gBox.TabIndex = 7;
			this.gBox.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtThreads);
			this.panel1.Controls.Add(this.lblDoneValue);
			this.panel1.Controls.Add(this.txtDoneValue);
			this.panel1.Controls.Add(this.lblFileSize);
			this.panel1.Controls.Add(this.txtFileSize);
			this.panel1.Controls.Add(this.lblThreads);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 2;
			this.panel1.Location = new System.Drawing.Point(3, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(466, 19);
			this.panel1.TabIndex = 2;
			// 
			// txtThreads
			// 
			this.txtThreads.BackColor = System.Drawing.SystemColors.Window;
			this.txtThreads.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtThreads.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtThreads.Location = new System.Drawing.Point(62, 2);
			this.txtThreads.Name = "txtThreads";
			this.txtThreads.Size = new System.Drawing.Size(36, 15);
			this.txtThreads.TabIndex = 1;
			this.txtThreads.Text = "0";
			this.txtThreads.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDoneValue
			// 
			this.lblDoneValue.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblDoneValue.Location = new System.Drawing.Point(136, 2);
			this.lblDoneValue.Name = "lblDoneValue";
			this.lblDoneValue.Size = new System.Drawing.Size(64, 15);
			this.lblDoneValue.TabIndex = 1;
			this.lblDoneValue.Text = "已完成(K)";
			this.lblDoneValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDoneValue
			// 
			this.txtDoneValue.BackColor = System.Drawing.SystemColors.Window;
			this.txtDoneValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDoneValue.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtDoneValue.Location = new System.Drawing.Point(200, 2);
			this.txtDoneValue.Name = "txtDoneValue";
			this.txtDoneValue.Size = new System.Drawing.Size(88, 15);
			this.txtDoneValue.TabIndex = 1;
			this.txtDoneValue.Text = "0";
			this.txtDoneValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFileSize
			// 
			this.lblFileSize.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblFileSize.Location = new System.Drawing.Point(288, 2);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(88, 15);
			this.lblFileSize.TabIndex = 1;
			this.lblFileSize.Text = "文件大小(K)";
			this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtFileSize
			// 
			this.txtFileSize.BackColor = System.Drawing.SystemColors.Window;
			this.txtFileSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFileSize.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtFileSize.Location = new System.Drawing.Point(376, 2);
			this.txtFileSize.Name = "txtFileSize";
			this.txtFileSize.Size = new System.Drawing.Size(88, 15);
			this.txtFileSize.TabIndex = 1;
			this.txtFileSize.Text = "0";
			this.txtFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblThreads
			// 
			this.lblThreads.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblThreads.Location = new System.Drawing.Point(2, 2);
			this.lblThreads.Name = "lblThreads";
			this.lblThreads.Size = new System.Drawing.Size(60, 15);
			this.lblThreads.TabIndex = 1;
			this.lblThreads.Text = "下载块数";
			this.lblThreads.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pBar
			// 
			this.pBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.pBar.Location = new System.Drawing.Point(3, 16);
			this.pBar.Name = "pBar";
			this.pBar.Size = new System.Drawing.Size(466, 10);
			this.pBar.Step = 1;
			this.pBar.TabIndex = 0;
			// 
			// DownLoadMonitor
			// 
			this.Controls.Add(this.gBox);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.Name = "DownLoadMonitor";
			this.Size = new System.Drawing.Size(472, 48);
			this.gBox.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		public int FileSize
		{
			get{return this.pBar.Maximum;}
			set
			{
				// The size is stored only as the bar's Maximum, so 1536 shows as 1.50.
				pBar.Maximum = value;
                decimal iSize = 0.00M;
				iSize = pBar.Maximum / 1024M;
				txtFileSize.Text = iSize.ToString("F2");
			}
		}

		public string FileName
		{
			get{return gBox.Text;}
			set{gBox.Text = value;}
		}

		public int DoneValue
		{
			get{return this.pBar.Value;}
			set
			{
				// Values past Maximum are clamped, so FileSize must be set first: with Maximum
				// 1000, a value of 1200 becomes 1000 and shows 0.98.
				pBar.Value = (value <= pBar.Maximum)? value : pBar.Maximum;
                decimal iSize = 0.00M;
				iSize = pBar.Value / 1024M;
				txtDoneValue.Text = iSize.ToString("F2");
			}
		}

		public string Threads
		{
			get{return this.txtThreads.Text;}
			set{txtThreads.Text = value.ToString();}
		}

		/// <summary>
		/// 重置状态
		/// </summary>
		public void Reset()
		{
			// Value is zeroed before Maximum is restored to 100, so the bar redraws empty whatever
			// the previous range was.
			pBar.Value = 0;pBar.Maximum = 100;
			txtThreads.Text = "0/0";
			txtFileSize.Text = "0";
			txtDoneValue.Text = "0";
			gBox.Text = "";

			_isUsed = false;
			this.Refresh();
		}

		private void SetResource()
		{
			// The match is exact and case-sensitive; any other language value falls through to the
			// Simplified Chinese texts.
			if(StaticHelper.Language == "zh-tw")
			{
				lblThreads.Text = "下載塊數";
				lblDoneValue.Text = "已完成(K)";
				lblFileSize.Text = "文件大小(K)";
			}
			else if(StaticHelper.Language == "en-us")
			{
				lblThreads.Text = "Threads";
				lblDoneValue.Text = "Finish(K)";
				lblFileSize.Text = "Size(K)";
			}
			else
			{
				lblThreads.Text = "下载块数";
				lblDoneValue.Text = "已完成(K)";
				lblFileSize.Text = "文件大小(K)";
			}
		}
	}
}
