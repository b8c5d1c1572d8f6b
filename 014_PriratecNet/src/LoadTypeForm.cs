/*
 * Asks whether to download with one thread or several, and counts down from ten, closing itself
 * when the count runs out. Every way of closing passes through the Closing handler, which copies
 * the checked radio button into LoadType, so LoadType is meaningful only once the form has closed.
 * The start button sets DialogResult to OK, while the timeout closes without setting a result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Net
{
	public class LoadTypeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 下载类型
		/// </summary>
		public enum ELoadType
		{
			/// <summary>
			/// 多线程下载
			/// </summary>
			MultiDownLoad,
			
			/// <summary>
			/// 单线程下载
			/// </summary>
			SingleDownLoad
		};

		/// <summary>
		/// SingleDownLoad is the default, matching radioButton1, which starts checked.
		/// </summary>
		private ELoadType _loadType = ELoadType.SingleDownLoad;

		private System.Windows.Forms.Label lblTitle;
		private System.Timers.Timer timer1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Button btnSubmit;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
		private System.ComponentModel.Container components = null;

		public LoadTypeForm()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();

			//资源文件
			SetResource();
		}

		public ELoadType LoadType
		{
			get{return _loadType;}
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
				if(timer1 != null)
				{
					timer1.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.lblTitle = new System.Windows.Forms.Label();
            this.timer1 = new System.Timers.Timer();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(474, 104);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "发现服务器上存有比本地版本更高的控件,请选择下载的方式.\n\n建议:如果服务器与本机不是在同一个网域的话,请使用多线程下" +
                "载方式.\n\n[程序会在10秒钟后以默认的方式下载]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Brown;
            this.label1.Location = new System.Drawing.Point(352, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "10";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSubmit
            // 
            this.btnSubmit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSubmit.Location = new System.Drawing.Point(384, 104);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 24);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(109, 104);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(112, 24);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "单线程";
            // 
            // radioButton2
            // 
            this.radioButton2.Enabled = false;
            this.radioButton2.Location = new System.Drawing.Point(234, 104);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(112, 24);
            this.radioButton2.TabIndex = 6;
            this.radioButton2.Text = "多线程";
            // 
            // LoadTypeForm
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(222)), ((byte)(231)));
            this.CancelButton = this.btnSubmit;
            this.ClientSize = new System.Drawing.Size(474, 130);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LoadTypeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoadTypeForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LoadTypeForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The timer's SynchronizingObject is the form, so this runs on the UI thread and may touch
		/// label1. The label text itself is the countdown state: starting from 10, ticks one to
		/// nine show 9 down to 1, and the tenth tick closes the form.
		/// </summary>
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			int num = Convert.ToInt16(label1.Text);

			num --;
			if(num <= 0)
			{
				Close();timer1.Enabled = false;
				return;
			}

			label1.Text = num.ToString();
		}

		private void LoadTypeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs on every close path, including the timeout; if neither button is checked, the
			// previous value is kept.
			timer1.Enabled = false;
			if(radioButton1.Checked)
				_loadType = ELoadType.SingleDownLoad;
			else if(radioButton2.Checked)
				_loadType = ELoadType.MultiDownLoad;
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// 根据语言设置来显示不同的提示信息
		/// </summary>
		private void SetResource()
		{
			// The match is exact and case-sensitive; other values fall back to Simplified Chinese,
			// and each title repeats the ten-second countdown that label1 drives.
			if(StaticHelper.Language == "zh-tw")
			{
				radioButton1.Text = "單線程";
				radioButton2.Text = "多線程";
				btnSubmit.Text = "開始下載";
				lblTitle.Text = "發現服務器上存有比本地版本更高的控件,請選擇下載的方式.\n\n建議:如果服務器與本機不是在同一個網域的話,請使用多線程下載方式.\n\n[程序會在10秒鐘后以默認的方式下載]";
			}
			else if(StaticHelper.Language == "en-us")
			{
				radioButton1.Text = "Single Thread";
				radioButton2.Text = "Multi Threads";
				btnSubmit.Text = "Start";
				lblTitle.Text = "Server versions of controls found that there are more than local, the choice of downloading.\n\nIf the plane was not in the same server and the network domain, Please use [Multi Threads]. \n\n[procedures will be conducted in 10 seconds to download the acquiescence]";
			}
			else
			{
				radioButton1.Text = "单线程";
				radioButton2.Text = "多线程";
				btnSubmit.Text = "开始下载";
				lblTitle.Text = "发现服务器上存有比本地版本更高的控件,请选择下载的方式.\n\n建议:如果服务器与本机不是在同一个网域的话,请使用多线程下载方式.\n\n[程序会在10秒钟后以默认的方式下载]";
			}
		}

		private void LoadTypeForm_Load(object sender, System.EventArgs e)
		{
			// The countdown starts on Load rather than in the constructor, so it begins just
			// before the form is first shown.
			timer1.Enabled = true;
		}
	}
}
