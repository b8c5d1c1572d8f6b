/*
 * Record navigation bar with move-to-top, previous, next and bottom buttons next to a status
 * label. Each click raises the MoveButton event with a CMoveButtonEventArgs naming the move. The
 * host decides what each move does and writes any status text through LblPageBar. Button tooltips
 * are localized at load time, and the theme font and colour are applied after the designer layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Priratec.Windows.Forms.ResourceMng;
using System.Drawing.Imaging;

namespace Priratec.Windows.Forms
{
	[System.Drawing.ToolboxBitmap(typeof(CPagingButton), "EmbeddedImages.CMoveButton.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CPagingButton : UserControl
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private CLabel lblPageBar;
        private System.Windows.Forms.Panel panButton;
        private CPanel panMain;
        private CButtonXP btnMoveBottom;
        private CButtonXP btnMoveNext;
        private CButtonXP btnMovePrevious;
        private CButtonXP btnMoveTop;

        [Browsable(true),Description("PageButtonVisible"),Category("OnlineERP")]
        public bool PageButtonVisible
        {
            // Reports only btnMoveNext's visibility, while the setter shows or hides all four
            // buttons together.
            get { return btnMoveNext.Visible; }
            set
            {
                this.btnMoveBottom.Visible = value;
                this.btnMoveNext.Visible = value;
                this.btnMovePrevious.Visible = value;
                this.btnMoveTop.Visible = value;
            }
        }

        [Browsable(true), Description("LblPageBar"), Category("OnlineERP")]
        public string LblPageBar
        {
            get { return lblPageBar.Text; }
            set { lblPageBar.Text = value; }
        }

		/// <summary>
		/// 移动按钮事件
		/// </summary>
		protected MoveButtonEventHandler mMoveButton;

        [Category("OnlineERP")]
		public event MoveButtonEventHandler MoveButton
		{
			add
			{
				mMoveButton += value;
			}
			remove
			{
				mMoveButton -= value;
			}
		}
		public CPagingButton()
		{
            InitializeComponent();
            // Applied after InitializeComponent, so the theme replaces any font or colour set in
            // the designer.
            this.Font = AppTheme.Font;
            this.BackColor = AppTheme.BackColor;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The button panel is docked left at 220 pixels and the label fills the rest, so resizing
        /// the control only widens the label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnMoveBottom = new CButtonXP();
            this.btnMoveNext = new CButtonXP();
            this.btnMovePrevious = new CButtonXP();
            this.btnMoveTop = new CButtonXP();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panMain = new CPanel();
            this.lblPageBar = new CLabel();
            this.panButton = new System.Windows.Forms.Panel();
            this.panMain.SuspendLayout();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMoveBottom
            // 
            this.btnMoveBottom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnMoveBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnMoveBottom.Location = new System.Drawing.Point(168, 1);
            this.btnMoveBottom.Name = "btnMoveBottom";
            this.btnMoveBottom.Size = new System.Drawing.Size(48, 24);
            this.btnMoveBottom.TabIndex = 5;
            this.btnMoveBottom.Text = ">>|";
            this.btnMoveBottom.UseVisualStyleBackColor = false;
            this.btnMoveBottom.Click += new System.EventHandler(this.btnMoveBottom_Click);
            // 
            // btnMoveNext
            // 
            this.btnMoveNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnMoveNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnMoveNext.Location = new System.Drawing.Point(112, 1);
            this.btnMoveNext.Name = "btnMoveNext";
            this.btnMoveNext.Size = new System.Drawing.Size(48, 24);
            this.btnMoveNext.TabIndex = 4;
            this.btnMoveNext.Text = ">";
            this.btnMoveNext.UseVisualStyleBackColor = false;
            this.btnMoveNext.Click += new System.EventHandler(this.btnMoveNext_Click);
            // 
            // btnMovePrevious
            // 
            this.btnMovePrevious.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnMovePrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnMovePrevious.Location = new System.Drawing.Point(56, 1);
            this.btnMovePrevious.Name = "btnMovePrevious";
            this.btnMovePrevious.Size = new System.Drawing.Size(48, 24);
            this.btnMovePrevious.TabIndex = 3;
            this.btnMovePrevious.Text = "<";
            this.btnMovePrevious.UseVisualStyleBackColor = false;
            this.btnMovePrevious.Click += new System.EventHandler(this.btnMovePrevious_Click);
            // 
            // btnMoveTop
            // 
            this.btnMoveTop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnMoveTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnMoveTop.Location = new System.Drawing.Point(0, 1);
            this.btnMoveTop.Name = "btnMoveTop";
            this.btnMoveTop.Size = new System.Drawing.Size(48, 24);
            this.btnMoveTop.TabIndex = 2;
            this.btnMoveTop.Text = "|<<";
            this.btnMoveTop.UseVisualStyleBackColor = false;
            this.btnMoveTop.Click += new System.EventHandler(this.btnMoveTop_Click);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.lblPageBar);
            this.panMain.Controls.Add(this.panButton);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(2);
            this.panMain.Size = new System.Drawing.Size(336, 32);
            this.panMain.TabIndex = 11;
            // 
            // lblPageBar
            // 
            this.lblPageBar.BorderColor = System.Drawing.Color.Empty;
            this.lblPageBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPageBar.DataMember = null;
            this.lblPageBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPageBar.Location = new System.Drawing.Point(222, 2);
            this.lblPageBar.Name = "lblPageBar";
            this.lblPageBar.Size = new System.Drawing.Size(112, 28);
            this.lblPageBar.TabIndex = 7;
            this.lblPageBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPageBar.UseCompatibleTextRendering = true;
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnMoveBottom);
            this.panButton.Controls.Add(this.btnMoveNext);
            this.panButton.Controls.Add(this.btnMovePrevious);
            this.panButton.Controls.Add(this.btnMoveTop);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.panButton.Location = new System.Drawing.Point(2, 2);
            this.panButton.Name = "panButton";
            this.panButton.Size = new System.Drawing.Size(220, 28);
            this.panButton.TabIndex = 6;
            // 
            // CPagingButton
            // 
            this.Controls.Add(this.panMain);
            this.Name = "CPagingButton";
            this.Size = new System.Drawing.Size(336, 32);
            this.panMain.ResumeLayout(false);
            this.panButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Tooltips are set before base.OnLoad raises Load, so Load subscribers already see them
		/// and can replace them.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			toolTip1.SetToolTip(btnMoveTop, ResourceMng.CResourceManager.GetValue("CPAGINGBUTTON.MOVETOP"));
			toolTip1.SetToolTip(btnMovePrevious, ResourceMng.CResourceManager.GetValue("CPAGINGBUTTON.MOVEPREVIOUS"));
			toolTip1.SetToolTip(btnMoveNext, ResourceMng.CResourceManager.GetValue("CPAGINGBUTTON.MOVENEXT"));
			toolTip1.SetToolTip(btnMoveBottom, ResourceMng.CResourceManager.GetValue("CPAGINGBUTTON.MOVEBOTTM"));
			base.OnLoad (e);
		}
		
		private void btnMoveTop_Click(object sender, System.EventArgs e)
		{
			// Subscribers are called only when there are any; with none the click has no effect.
			CMoveButtonEventArgs face=new CMoveButtonEventArgs(EMoveButtonEventType.MoveTop);
			if(mMoveButton != null)
			{
				mMoveButton(this,face);
			}	
		}
		private void btnMovePrevious_Click(object sender, System.EventArgs e)
		{
			CMoveButtonEventArgs face=new CMoveButtonEventArgs(EMoveButtonEventType.MovePrevious);
			if(mMoveButton != null)
			{
				mMoveButton(this,face);
			}
		}
		
		private void btnMoveNext_Click(object sender, System.EventArgs e)
		{
			CMoveButtonEventArgs face=new CMoveButtonEventArgs(EMoveButtonEventType.MoveNext);
			if(mMoveButton != null)
			{
				mMoveButton(this,face);
			}
		}
		private void btnMoveBottom_Click(object sender, System.EventArgs e)
		{
			CMoveButtonEventArgs face=new CMoveButtonEventArgs(EMoveButtonEventType.MoveBottom);
			if(mMoveButton != null)
			{
				mMoveButton(this,face);
			}
		}
	}
}
