using System.Management;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using System.Collections.Generic;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using System.Drawing;
using Priratec.Web.DataCache;
using Priratec.Windows.Assistant;

namespace Priratec.Windows.Forms
{
    partial class CMFlowMenu
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// 清除所有使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMFlowMenu));
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlContainer = new FMPanel();
            this.lblDataInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmMtnMode = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(232, 235, 237);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.pnlContainer);
            this.panel2.Name = "panel2";
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // pnlContainer
            // 
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlContainer.Bg1Img = null;
            this.pnlContainer.BgImg = null;
            this.pnlContainer.MyThemeType = ThemeType.Normal;
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Title = null;
            this.pnlContainer.TitleBG = null;
            // 
            // lblDataInfo
            // 
            this.lblDataInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDataInfo, "lblDataInfo");
            this.lblDataInfo.ForeColor = System.Drawing.Color.Black;
            this.lblDataInfo.Name = "lblDataInfo";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(23, 128, 188);
            this.panel1.BackgroundImage = Properties.Resources.FMTitleBG;
            this.panel1.Controls.Add(this.lblDataInfo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmMtnMode,
            this.btnRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tsmMtnMode
            // 
            this.tsmMtnMode.Name = "tsmMtnMode";
            resources.ApplyResources(this.tsmMtnMode, "tsmMtnMode");
            this.tsmMtnMode.Click += new System.EventHandler(this.tsmMtnMode_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // CMFlowMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CMFlowMenu";
            this.Load += new System.EventHandler(this.CMFlowMenu_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmMtnMode;
        private System.Windows.Forms.Label label1;
        private FMPanel pnlContainer;
        private System.Windows.Forms.Label lblDataInfo;
        private System.Windows.Forms.ToolStripMenuItem btnRefresh;
    }
}
