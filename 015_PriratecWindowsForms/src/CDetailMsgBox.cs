/*
 * Fixed-size, top-most message dialog that shows a message with an error icon and a read-only
 * detail text that can be expanded. Constructors store the message, content and title and show
 * either an Exit button or Yes/No buttons. Load copies the stored text into the controls, sets
 * localized button captions and starts collapsed at a scaled height of 165. If ShowDetail was set
 * beforehand, Load then expands the dialog at once. The Detail button switches between 165 and
 * 600, and OnResize keeps the right-hand buttons placed relative to the form width. The result is
 * Yes, No, or None from Exit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Message box with an expandable detail text.
	/// </summary>
	public class CDetailMsgBox : CForm
	{

		private CPanel cPanel1;
		private CGroupBox cGroupBox1;
		private CTextBox txtContent;
		private string message;
		private string title;
		private string content;
		private CPanel pnlButtom;
		private CButtonXP btnNo;
		private CButtonXP btnYes;
		private CButtonXP btnExit;
		private CButtonXP btnDetail;
		private CPanel pnlLabel;
		private CPanel cPanel2;
		private CLabel lblTitle;
		private CPictureBox picBox;
		/// <summary>
		/// Read only in Load, and the property has only a setter, so it must be set before the
		/// dialog is shown.
		/// </summary>
		private bool bShowDetail = false;

		public bool ShowDetail
		{
			set{ this.bShowDetail = value;}
		}

#region class constructors ﹠ destructors

		/// <summary>
		/// The shorter constructors default to an empty title and the Exit button.
		/// </summary>
		public CDetailMsgBox(string message,string content):this(message, content, "", EDetailMsgBoxButton.Exit)
		{
		}

		public CDetailMsgBox(string message,string content,string title):this(message,content,title, EDetailMsgBoxButton.Exit)
		{
		}

		public CDetailMsgBox(string message ,string content , string title , EDetailMsgBoxButton buttonEnum)
		{
			this.message = message;
			this.content =content;
			this.title = title;

			InitializeComponent();	

			// Any other enum value leaves Exit, Yes and No all hidden, so only Detail remains.
			switch (buttonEnum)
			{
				case EDetailMsgBoxButton.Exit:
					btnExit.Visible = true;
					this.AcceptButton = btnExit;
					// In Yes/No mode the result starts as No and changes only when Yes is clicked.
					this.DialogResult = DialogResult.None;
					break;
				case EDetailMsgBoxButton.YesNo:
					btnYes.Visible = true;
					btnNo.Visible = true;
					this.AcceptButton=btnYes;
					this.CancelButton = btnNo;
					this.DialogResult = DialogResult.No;
					break;
			}
            lblTitle.TextAlign = ContentAlignment.TopLeft;
        }
#endregion 
        #region 設計工具產生的方法
        /// <summary>
        /// 設計工具產生的方法
        /// </summary>
        private void InitializeComponent()
		{
			this.cPanel1 = new CPanel();
			this.pnlLabel = new CPanel();
			this.lblTitle = new CLabel();
			this.picBox = new CPictureBox();
			this.cPanel2 = new CPanel();
			this.pnlButtom = new CPanel();
			this.btnNo = new CButtonXP();
			this.btnYes = new CButtonXP();
			this.btnExit = new CButtonXP();
			this.btnDetail = new CButtonXP();
			this.cGroupBox1 = new CGroupBox();
			this.txtContent = new CTextBox();
			this.cPanel1.SuspendLayout();
			this.pnlLabel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
			this.pnlButtom.SuspendLayout();
			this.cGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cPanel1
			// 
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel1.Controls.Add(this.pnlLabel);
			this.cPanel1.Controls.Add(this.picBox);
			this.cPanel1.Controls.Add(this.cPanel2);
			this.cPanel1.Controls.Add(this.pnlButtom);
			this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.cPanel1.Location = new System.Drawing.Point(0, 0);
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.Padding = new System.Windows.Forms.Padding(8);
			this.cPanel1.Size = new System.Drawing.Size(584, 145);
			this.cPanel1.TabIndex = 0;
			// 
			// pnlLabel
			// 
			this.pnlLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.pnlLabel.Controls.Add(this.lblTitle);
			this.pnlLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLabel.Location = new System.Drawing.Point(72, 18);
			this.pnlLabel.Name = "pnlLabel";
			this.pnlLabel.Size = new System.Drawing.Size(504, 85);
			this.pnlLabel.TabIndex = 6;
			// 
			// lblTitle
			// 
			this.lblTitle.BorderColor = System.Drawing.Color.Empty;
			this.lblTitle.DataMember = null;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F);
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 85);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseCompatibleTextRendering = true;
			// 
			// picBox
			// 
			this.picBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.picBox.Location = new System.Drawing.Point(8, 18);
			this.picBox.Name = "picBox";
			this.picBox.Padding = new System.Windows.Forms.Padding(10, 5, 0, 0);
			this.picBox.Size = new System.Drawing.Size(64, 85);
			this.picBox.TabIndex = 5;
			this.picBox.TabStop = false;
			// 
			// cPanel2
			// 
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.cPanel2.Location = new System.Drawing.Point(8, 8);
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.Size = new System.Drawing.Size(568, 10);
			this.cPanel2.TabIndex = 3;
			// 
			// pnlButtom
			// 
			this.pnlButtom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.pnlButtom.Controls.Add(this.btnNo);
			this.pnlButtom.Controls.Add(this.btnYes);
			this.pnlButtom.Controls.Add(this.btnExit);
			this.pnlButtom.Controls.Add(this.btnDetail);
			this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtom.Location = new System.Drawing.Point(8, 103);
			this.pnlButtom.Name = "pnlButtom";
			this.pnlButtom.Size = new System.Drawing.Size(568, 34);
			this.pnlButtom.TabIndex = 1;
			// 
			// btnNo
			// 
			this.btnNo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnNo.Location = new System.Drawing.Point(484, 0);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 32);
			this.btnNo.TabIndex = 8;
			this.btnNo.Text = "No";
			this.btnNo.Visible = false;
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// btnYes
			// 
			this.btnYes.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnYes.BtnStyle = XPStyle.Primary;
			this.btnYes.Location = new System.Drawing.Point(396, 0);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(75, 32);
			this.btnYes.TabIndex = 7;
			this.btnYes.Text = "Yes";
			this.btnYes.Visible = false;
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnExit
			// 
			this.btnExit.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnExit.Location = new System.Drawing.Point(483, 0);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 32);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "Exit";
			this.btnExit.Visible = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnDetail
			// 
			this.btnDetail.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnDetail.Location = new System.Drawing.Point(8, 0);
			this.btnDetail.Name = "btnDetail";
			this.btnDetail.Size = new System.Drawing.Size(75, 32);
			this.btnDetail.TabIndex = 5;
			this.btnDetail.Text = "Detail";
			this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
			// 
			// cGroupBox1
			// 
			this.cGroupBox1.Controls.Add(this.txtContent);
			this.cGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cGroupBox1.Location = new System.Drawing.Point(0, 145);
			this.cGroupBox1.Name = "cGroupBox1";
			this.cGroupBox1.Size = new System.Drawing.Size(584, 319);
			this.cGroupBox1.TabIndex = 1;
			this.cGroupBox1.TabStop = false;
			// 
			// txtContent
			// 
			this.txtContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
			this.txtContent.BorderColor = System.Drawing.Color.Empty;
			this.txtContent.DataMember = null;
			this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtContent.Enter2Tab = true;
			this.txtContent.FormatNullText = true;
			this.txtContent.Location = new System.Drawing.Point(3, 18);
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ReadOnly = true;
			this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtContent.Size = new System.Drawing.Size(578, 298);
			this.txtContent.TabIndex = 0;
			// 
			// CDetailMsgBox
			// 
			this.ClientSize = new System.Drawing.Size(584, 464);
			this.Controls.Add(this.cGroupBox1);
			this.Controls.Add(this.cPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CDetailMsgBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CDetailMsgBox_Load);
			this.cPanel1.ResumeLayout(false);
			this.pnlLabel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
			this.pnlButtom.ResumeLayout(false);
			this.cGroupBox1.ResumeLayout(false);
			this.cGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion
        #region private method
        /// <summary>
        /// 更改窗口大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetail_Click(System.Object sender, System.EventArgs e)
        {
			// Toggles the detail box: hiding it shrinks the form to a scaled 165, and showing it
			// grows the form to a scaled 600.
			if(cGroupBox1.Visible)
			{
				cGroupBox1.Visible = false;
				this.Height = global::ControlUtils.ControlHelper.ScaleByDefault(165);
			}
			else
			{
				cGroupBox1.Visible = true;
				this.Height = global::ControlUtils.ControlHelper.ScaleByDefault(600);
			}
        }

        /// <summary>
        ///關閉窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(System.Object sender, System.EventArgs e)
        {
			// Exit reports None so callers can tell it apart from Yes and No.
			DialogResult =DialogResult.None;
			Close();
        }
        /// <summary>
        /// 取得圖示圖片
        /// </summary>
        /// <param name="mbxicon"></param>
        /// <returns></returns>
        private static System.Drawing.Image BX(System.Windows.Forms.MessageBoxIcon mbxicon)
        {
            System.Drawing.Image img = null;

            // Warning, Error and Information are aliases of Exclamation, Hand and Asterisk, so
            // they match these cases too. Question and None fall through to the Information icon.
            switch (mbxicon)
            {
                case MessageBoxIcon.Exclamation:
                    img = System.Drawing.SystemIcons.Warning.ToBitmap();
                    break;
                case MessageBoxIcon.Asterisk:
                    img = System.Drawing.SystemIcons.Asterisk.ToBitmap();
                    break;
                case MessageBoxIcon.Hand:
                    img = System.Drawing.SystemIcons.Error.ToBitmap();
                    break;
                default:
                    img = System.Drawing.SystemIcons.Information.ToBitmap();
                    break;
            }

            return img;
        }

        /// <summary>
        /// 開啟窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CDetailMsgBox_Load(object sender, System.EventArgs e)
        {
            picBox.Image = BX(MessageBoxIcon.Hand);
            cGroupBox1.Visible = false;
			this.Height = global::ControlUtils.ControlHelper.ScaleByDefault(165);
			this.Text = title;
            lblTitle.Text = message;
            // Turns bare \n line breaks into \r\n so the multiline text box shows them as separate
            // lines.
            txtContent.Text = content.Replace("\n", "\r\n");

            btnDetail.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CDETAILMSGBOX.DETAIL");
            btnExit.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CDETAILMSGBOX.EXIT");
            btnNo.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CDETAILMSGBOX.NO");
            btnYes.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CDETAILMSGBOX.YES");
            // The group box was just hidden, so this simulated click runs the toggle and expands
            // the dialog.
            if (bShowDetail)
                btnDetail.PerformClick();
        }

        /// <summary>
        /// 調整按鈕位置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Buttons not yet created are skipped. At a width of 584 this places No at 484, Yes at
            // 384 and Exit at 474.
            if (!DesignMode)
            {
                if (btnNo != null)
                {
                    btnNo.Left = this.Width - 100;
                }

                if (btnYes != null)
                {
                    btnYes.Left = this.Width - 200;
                }

                if (btnExit != null)
                {
                    btnExit.Left = this.Width - 110;
                }
            }
        }

        private void btnNo_Click(System.Object sender, System.EventArgs e)
		{			
			DialogResult =DialogResult.No;
			Close();
		}

        private void btnYes_Click(System.Object sender, System.EventArgs e)
        {
			DialogResult =DialogResult.Yes;
			Close();
        }
        #endregion
    }
}
