/*
 * Creates the main window's controls, applies their layout from resources and wires their events,
 * with every picture tile sharing btnPos_Click and hover handlers, told apart by Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO.Compression;

using Priratec.Common.Utility;

using System.Management;
using Priratec.Common.CommonVar;




namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
		/// <summary>
		/// Layout stays suspended until every control is configured, then resumes once; the quick
		/// timer ticks each second, the slow one hourly (3600000 ms).
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMMain));
			this.tssMain = new System.Windows.Forms.StatusStrip();
			this.lblLogInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.tlMain = new System.Windows.Forms.ToolStrip();
			this.tlSelectForm = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tlClose = new System.Windows.Forms.ToolStripButton();
			this.Arrow = new System.Windows.Forms.ToolStripButton();
			this.tscbSelectComp = new System.Windows.Forms.ToolStripComboBox();
			this.tslSelectComp = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.tsbReset = new System.Windows.Forms.ToolStripButton();
			this.tsB2cReset = new System.Windows.Forms.ToolStripButton();
			this.tsbBI = new System.Windows.Forms.ToolStripButton();
			this.tsbDownload = new System.Windows.Forms.ToolStripButton();
			this.tsbCache = new System.Windows.Forms.ToolStripButton();
			this.tsbTest = new System.Windows.Forms.ToolStripButton();
			this.tsbIE = new System.Windows.Forms.ToolStripButton();
			this.tsbOSK = new System.Windows.Forms.ToolStripButton();
			this.tsbFont = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tslLicenseHint = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menu_list = new Priratec.Windows.Forms.CListBox();
			this.menuStripManager1 = new Priratec.Windows.Forms.CMenuStripManager();
			this.tmQuickLoopProcess = new System.Windows.Forms.Timer(this.components);
			this.tmSlowLoopProcess = new System.Windows.Forms.Timer(this.components);
			this.pnlPos = new Priratec.Windows.Forms.CPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.cLabel1 = new Priratec.Windows.Forms.CLabel();
			this.cLabel2 = new Priratec.Windows.Forms.CLabel();
			this.cLabel3 = new Priratec.Windows.Forms.CLabel();
			this.cLabel4 = new Priratec.Windows.Forms.CLabel();
			this.cLabel5 = new Priratec.Windows.Forms.CLabel();
			this.cLabel6 = new Priratec.Windows.Forms.CLabel();
			this.cLabel7 = new Priratec.Windows.Forms.CLabel();
			this.cLabel8 = new Priratec.Windows.Forms.CLabel();
			this.cLabel9 = new Priratec.Windows.Forms.CLabel();
			this.cLabel10 = new Priratec.Windows.Forms.CLabel();
			this.pbSale = new System.Windows.Forms.PictureBox();
			this.pbTouch = new System.Windows.Forms.PictureBox();
			this.pbSB = new System.Windows.Forms.PictureBox();
			this.pbPC = new System.Windows.Forms.PictureBox();
			this.pbIC = new System.Windows.Forms.PictureBox();
			this.pbDef = new System.Windows.Forms.PictureBox();
			this.pbCard = new System.Windows.Forms.PictureBox();
			this.pbMember = new System.Windows.Forms.PictureBox();
			this.pbJB = new System.Windows.Forms.PictureBox();
			this.pbClose = new System.Windows.Forms.PictureBox();
			this.tabPage = new Priratec.Windows.Forms.CTabControl();
			this.pnl_menu = new Priratec.Windows.Forms.CPanel();
			this.pnlPosNew = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.titlePOS2 = new System.Windows.Forms.PictureBox();
			this.titlePOS1 = new System.Windows.Forms.PictureBox();
			this.titlePOS0 = new System.Windows.Forms.PictureBox();
			this.pnlOffline = new System.Windows.Forms.Panel();
			this.pbPosQuick = new System.Windows.Forms.PictureBox();
			this.lblIzQuick = new Priratec.Windows.Forms.CLabel();
			this.pbSoQuick = new System.Windows.Forms.PictureBox();
			this.lblSoQuick = new Priratec.Windows.Forms.CLabel();
			this.pbIzQuick = new System.Windows.Forms.PictureBox();
			this.lblPosQuick = new Priratec.Windows.Forms.CLabel();
			this.pnlBottom = new Priratec.Windows.Forms.CPanel();
			this.pnlBottomRight = new Priratec.Windows.Forms.CPanel();
			this.panMain = new Priratec.Windows.Forms.CPanel();
			this.panControlPanel = new Priratec.Windows.Forms.CPanel();
			this.pnlOnline = new System.Windows.Forms.Panel();
			this.pnlAll = new System.Windows.Forms.Panel();
			this.tssMain.SuspendLayout();
			this.tlMain.SuspendLayout();
			this.pnlPos.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbSale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbTouch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDef)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbMember)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbJB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
			this.pnl_menu.SuspendLayout();
			this.pnlPosNew.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.titlePOS2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.titlePOS1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.titlePOS0)).BeginInit();
			this.pnlOffline.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbPosQuick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSoQuick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIzQuick)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.panMain.SuspendLayout();
			this.panControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tssMain
			// 
			resources.ApplyResources(this.tssMain, "tssMain");
			this.tssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLogInfo});
			this.tssMain.Name = "tssMain";
			this.tssMain.DoubleClick += new System.EventHandler(this.tssMain_DoubleClick);
			// 
			// lblLogInfo
			// 
			this.lblLogInfo.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblLogInfo.BackColor = System.Drawing.SystemColors.Control;
			this.lblLogInfo.Name = "lblLogInfo";
			resources.ApplyResources(this.lblLogInfo, "lblLogInfo");
			this.lblLogInfo.Spring = true;
			// 
			// mnuMain
			// 
			this.mnuMain.AllowDrop = true;
			this.mnuMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(97)))), ((int)(((byte)(173)))));
			resources.ApplyResources(this.mnuMain, "mnuMain");
			this.mnuMain.Name = "mnuMain";
			// 
			// tlMain
			// 
			this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlSelectForm,
            this.toolStripSeparator1,
            this.tlClose,
            this.Arrow,
            this.tscbSelectComp,
            this.tslSelectComp,
            this.toolStripSeparator4,
            this.tsbHelp,
            this.tsbReset,
            this.tsB2cReset,
            this.tsbBI,
            this.tsbDownload,
            this.tsbCache,
            this.tsbTest,
            this.tsbIE,
            this.tsbOSK,
            this.tsbFont,
            this.toolStripSeparator2,
            this.tslLicenseHint,
            this.toolStripSeparator3});
			resources.ApplyResources(this.tlMain, "tlMain");
			this.tlMain.Name = "tlMain";
			// 
			// tlSelectForm
			// 
			this.tlSelectForm.AutoToolTip = true;
			this.tlSelectForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tlSelectForm.Name = "tlSelectForm";
			resources.ApplyResources(this.tlSelectForm, "tlSelectForm");
			this.tlSelectForm.SelectedIndexChanged += new System.EventHandler(this.tlSelectForm_SelectedIndexChanged);
			this.tlSelectForm.Enter += new System.EventHandler(this.tlSelectForm_Enter);
			this.tlSelectForm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tlSelectForm_KeyDown);
			this.tlSelectForm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tlSelectForm_KeyUp);
			this.tlSelectForm.MouseEnter += new System.EventHandler(this.tlSelectForm_MouseEnter);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tlClose
			// 
			this.tlClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tlClose, "tlClose");
			this.tlClose.Name = "tlClose";
			this.tlClose.Click += new System.EventHandler(this.tlClose_Click);
			// 
			// Arrow
			// 
			this.Arrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.Arrow, "Arrow");
			this.Arrow.Name = "Arrow";
			// 
			// tscbSelectComp
			// 
			this.tscbSelectComp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tscbSelectComp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tscbSelectComp.Name = "tscbSelectComp";
			resources.ApplyResources(this.tscbSelectComp, "tscbSelectComp");
			// 
			// tslSelectComp
			// 
			this.tslSelectComp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tslSelectComp.Name = "tslSelectComp";
			resources.ApplyResources(this.tslSelectComp, "tslSelectComp");
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// tsbHelp
			// 
			this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbHelp, "tsbHelp");
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// tsbReset
			// 
			this.tsbReset.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbReset, "tsbReset");
			this.tsbReset.Name = "tsbReset";
			this.tsbReset.Click += new System.EventHandler(this.tsbReset_Click);
			// 
			// tsB2cReset
			// 
			this.tsB2cReset.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsB2cReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsB2cReset, "tsB2cReset");
			this.tsB2cReset.Name = "tsB2cReset";
			this.tsB2cReset.Click += new System.EventHandler(this.tsB2cReset_Click);
			// 
			// tsbBI
			// 
			this.tsbBI.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbBI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbBI, "tsbBI");
			this.tsbBI.Name = "tsbBI";
			this.tsbBI.Click += new System.EventHandler(this.tsbBI_Click);
			// 
			// tsbDownload
			// 
			this.tsbDownload.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbDownload, "tsbDownload");
			this.tsbDownload.Name = "tsbDownload";
			this.tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
			// 
			// tsbCache
			// 
			this.tsbCache.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbCache.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbCache, "tsbCache");
			this.tsbCache.Name = "tsbCache";
			this.tsbCache.Click += new System.EventHandler(this.tsbCache_Click);
			// 
			// tsbTest
			// 
			this.tsbTest.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbTest, "tsbTest");
			this.tsbTest.Name = "tsbTest";
			this.tsbTest.Click += new System.EventHandler(this.tsbTest_Click);
			// 
			// tsbIE
			// 
			this.tsbIE.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbIE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbIE, "tsbIE");
			this.tsbIE.Name = "tsbIE";
			this.tsbIE.Click += new System.EventHandler(this.tsbIE_Click);
			// 
			// tsbOSK
			// 
			this.tsbOSK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbOSK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbOSK, "tsbOSK");
			this.tsbOSK.Name = "tsbOSK";
			this.tsbOSK.Click += new System.EventHandler(this.tsbOSK_Click);
			// 
			// tsbFont
			// 
			this.tsbFont.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbFont, "tsbFont");
			this.tsbFont.Name = "tsbFont";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tslLicenseHint
			// 
			this.tslLicenseHint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tslLicenseHint.ForeColor = System.Drawing.Color.Red;
			this.tslLicenseHint.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
			this.tslLicenseHint.Name = "tslLicenseHint";
			resources.ApplyResources(this.tslLicenseHint, "tslLicenseHint");
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// menu_list
			// 
			resources.ApplyResources(this.menu_list, "menu_list");
			this.menu_list.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.menu_list.FormattingEnabled = true;
			this.menu_list.Name = "menu_list";
			this.menu_list.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menu_list_DrawItem);
			this.menu_list.DoubleClick += new System.EventHandler(this.menu_list_DoubleClick);
			this.menu_list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.menu_list_KeyUp);
			this.menu_list.Leave += new System.EventHandler(this.menu_list_Leave);
			// 
			// menuStripManager1
			// 
			this.menuStripManager1.MenuClick += new Priratec.Windows.Forms.MenuStripEventHandler(this.menuStripManager1_MenuClick);
			// 
			// tmQuickLoopProcess
			// 
			this.tmQuickLoopProcess.Interval = 1000;
			this.tmQuickLoopProcess.Tick += new System.EventHandler(this.tmQuickLoopProcess_Tick);
			// 
			// tmSlowLoopProcess
			// 
			this.tmSlowLoopProcess.Interval = 3600000;
			this.tmSlowLoopProcess.Tick += new System.EventHandler(this.tmSlowLoopProcess_Tick);
			// 
			// pnlPos
			// 
			this.pnlPos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.pnlPos.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.pnlPos, "pnlPos");
			this.pnlPos.Name = "pnlPos";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(128)))), ((int)(((byte)(188)))));
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.cLabel1, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.cLabel2, 2, 1);
			this.tableLayoutPanel4.Controls.Add(this.cLabel3, 4, 1);
			this.tableLayoutPanel4.Controls.Add(this.cLabel4, 6, 1);
			this.tableLayoutPanel4.Controls.Add(this.cLabel5, 8, 1);
			this.tableLayoutPanel4.Controls.Add(this.cLabel6, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.cLabel7, 2, 4);
			this.tableLayoutPanel4.Controls.Add(this.cLabel8, 4, 4);
			this.tableLayoutPanel4.Controls.Add(this.cLabel9, 6, 4);
			this.tableLayoutPanel4.Controls.Add(this.cLabel10, 8, 4);
			this.tableLayoutPanel4.Controls.Add(this.pbSale, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.pbTouch, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.pbSB, 4, 0);
			this.tableLayoutPanel4.Controls.Add(this.pbPC, 6, 0);
			this.tableLayoutPanel4.Controls.Add(this.pbIC, 8, 0);
			this.tableLayoutPanel4.Controls.Add(this.pbDef, 0, 3);
			this.tableLayoutPanel4.Controls.Add(this.pbCard, 2, 3);
			this.tableLayoutPanel4.Controls.Add(this.pbMember, 4, 3);
			this.tableLayoutPanel4.Controls.Add(this.pbJB, 6, 3);
			this.tableLayoutPanel4.Controls.Add(this.pbClose, 8, 3);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			// 
			// cLabel1
			// 
			resources.ApplyResources(this.cLabel1, "cLabel1");
			this.cLabel1.BorderColor = System.Drawing.Color.Empty;
			this.cLabel1.ForeColor = System.Drawing.Color.White;
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.UseCompatibleTextRendering = true;
			// 
			// cLabel2
			// 
			resources.ApplyResources(this.cLabel2, "cLabel2");
			this.cLabel2.BorderColor = System.Drawing.Color.Empty;
			this.cLabel2.ForeColor = System.Drawing.Color.White;
			this.cLabel2.Name = "cLabel2";
			this.cLabel2.UseCompatibleTextRendering = true;
			// 
			// cLabel3
			// 
			resources.ApplyResources(this.cLabel3, "cLabel3");
			this.cLabel3.BorderColor = System.Drawing.Color.Empty;
			this.cLabel3.ForeColor = System.Drawing.Color.White;
			this.cLabel3.Name = "cLabel3";
			this.cLabel3.UseCompatibleTextRendering = true;
			// 
			// cLabel4
			// 
			resources.ApplyResources(this.cLabel4, "cLabel4");
			this.cLabel4.BorderColor = System.Drawing.Color.Empty;
			this.cLabel4.ForeColor = System.Drawing.Color.White;
			this.cLabel4.Name = "cLabel4";
			this.cLabel4.UseCompatibleTextRendering = true;
			// 
			// cLabel5
			// 
			resources.ApplyResources(this.cLabel5, "cLabel5");
			this.cLabel5.BorderColor = System.Drawing.Color.Empty;
			this.cLabel5.ForeColor = System.Drawing.Color.White;
			this.cLabel5.Name = "cLabel5";
			this.cLabel5.UseCompatibleTextRendering = true;
			// 
			// cLabel6
			// 
			resources.ApplyResources(this.cLabel6, "cLabel6");
			this.cLabel6.BorderColor = System.Drawing.Color.Empty;
			this.cLabel6.ForeColor = System.Drawing.Color.White;
			this.cLabel6.Name = "cLabel6";
			this.cLabel6.UseCompatibleTextRendering = true;
			// 
			// cLabel7
			// 
			resources.ApplyResources(this.cLabel7, "cLabel7");
			this.cLabel7.BorderColor = System.Drawing.Color.Empty;
			this.cLabel7.ForeColor = System.Drawing.Color.White;
			this.cLabel7.Name = "cLabel7";
			this.cLabel7.UseCompatibleTextRendering = true;
			// 
			// cLabel8
			// 
			resources.ApplyResources(this.cLabel8, "cLabel8");
			this.cLabel8.BorderColor = System.Drawing.Color.Empty;
			this.cLabel8.ForeColor = System.Drawing.Color.White;
			this.cLabel8.Name = "cLabel8";
			this.cLabel8.UseCompatibleTextRendering = true;
			// 
			// cLabel9
			// 
			resources.ApplyResources(this.cLabel9, "cLabel9");
			this.cLabel9.BorderColor = System.Drawing.Color.Empty;
			this.cLabel9.ForeColor = System.Drawing.Color.White;
			this.cLabel9.Name = "cLabel9";
			this.cLabel9.UseCompatibleTextRendering = true;
			// 
			// cLabel10
			// 
			resources.ApplyResources(this.cLabel10, "cLabel10");
			this.cLabel10.BorderColor = System.Drawing.Color.Empty;
			this.cLabel10.ForeColor = System.Drawing.Color.White;
			this.cLabel10.Name = "cLabel10";
			this.cLabel10.UseCompatibleTextRendering = true;
			// 
			// pbSale
			// 
			this.pbSale.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbSale, "pbSale");
			this.pbSale.Name = "pbSale";
			this.pbSale.TabStop = false;
			this.pbSale.Tag = "POSSale";
			this.pbSale.Click += new System.EventHandler(this.btnPos_Click);
			this.pbSale.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbSale.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbTouch
			// 
			this.pbTouch.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbTouch, "pbTouch");
			this.pbTouch.Name = "pbTouch";
			this.pbTouch.TabStop = false;
			this.pbTouch.Tag = "POSSaleTouch";
			this.pbTouch.Click += new System.EventHandler(this.btnPos_Click);
			this.pbTouch.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbTouch.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbSB
			// 
			this.pbSB.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbSB, "pbSB");
			this.pbSB.Name = "pbSB";
			this.pbSB.TabStop = false;
			this.pbSB.Tag = "POSSaleBack";
			this.pbSB.Click += new System.EventHandler(this.btnPos_Click);
			this.pbSB.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbSB.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbPC
			// 
			this.pbPC.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbPC, "pbPC");
			this.pbPC.Name = "pbPC";
			this.pbPC.TabStop = false;
			this.pbPC.Tag = "DRPPC";
			this.pbPC.Click += new System.EventHandler(this.btnPos_Click);
			this.pbPC.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbPC.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbIC
			// 
			this.pbIC.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbIC, "pbIC");
			this.pbIC.Name = "pbIC";
			this.pbIC.TabStop = false;
			this.pbIC.Tag = "DRPIC";
			this.pbIC.Click += new System.EventHandler(this.btnPos_Click);
			this.pbIC.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbIC.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbDef
			// 
			this.pbDef.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbDef, "pbDef");
			this.pbDef.Name = "pbDef";
			this.pbDef.TabStop = false;
			this.pbDef.Tag = "POSUP_DEF";
			this.pbDef.Click += new System.EventHandler(this.btnPos_Click);
			this.pbDef.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbDef.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbCard
			// 
			this.pbCard.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbCard, "pbCard");
			this.pbCard.Name = "pbCard";
			this.pbCard.TabStop = false;
			this.pbCard.Tag = "POSCustCR";
			this.pbCard.Click += new System.EventHandler(this.btnPos_Click);
			this.pbCard.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbCard.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbMember
			// 
			this.pbMember.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbMember, "pbMember");
			this.pbMember.Name = "pbMember";
			this.pbMember.TabStop = false;
			this.pbMember.Tag = "POSMemberInfo";
			this.pbMember.Click += new System.EventHandler(this.btnPos_Click);
			this.pbMember.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbMember.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbJB
			// 
			this.pbJB.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbJB, "pbJB");
			this.pbJB.Name = "pbJB";
			this.pbJB.TabStop = false;
			this.pbJB.Tag = "POSJB";
			this.pbJB.Click += new System.EventHandler(this.btnPos_Click);
			this.pbJB.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbJB.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// pbClose
			// 
			this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbClose, "pbClose");
			this.pbClose.Name = "pbClose";
			this.pbClose.TabStop = false;
			this.pbClose.Tag = "REP_PRDT1";
			this.pbClose.Click += new System.EventHandler(this.btnPos_Click);
			this.pbClose.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbClose.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// tabPage
			// 
			resources.ApplyResources(this.tabPage, "tabPage");
			this.tabPage.Name = "tabPage";
			this.tabPage.SelectedIndex = 0;
			this.tabPage.TabStop = false;
			this.tabPage.SelectedIndexChanged += new System.EventHandler(this.tabPage_SelectedIndexChanged);
			// 
			// pnl_menu
			// 
			this.pnl_menu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.pnl_menu.Controls.Add(this.menu_list);
			resources.ApplyResources(this.pnl_menu, "pnl_menu");
			this.pnl_menu.Name = "pnl_menu";
			// 
			// pnlPosNew
			// 
			this.pnlPosNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(136)))), ((int)(((byte)(209)))));
			this.pnlPosNew.Controls.Add(this.panel1);
			this.pnlPosNew.Controls.Add(this.panel3);
			this.pnlPosNew.Controls.Add(this.panel2);
			resources.ApplyResources(this.pnlPosNew, "pnlPosNew");
			this.pnlPosNew.Name = "pnlPosNew";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.pictureBox1);
			this.panel3.Name = "panel3";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.titlePOS2);
			this.panel2.Controls.Add(this.titlePOS1);
			this.panel2.Controls.Add(this.titlePOS0);
			this.panel2.Name = "panel2";
			// 
			// titlePOS2
			// 
			resources.ApplyResources(this.titlePOS2, "titlePOS2");
			this.titlePOS2.Name = "titlePOS2";
			this.titlePOS2.TabStop = false;
			// 
			// titlePOS1
			// 
			resources.ApplyResources(this.titlePOS1, "titlePOS1");
			this.titlePOS1.Name = "titlePOS1";
			this.titlePOS1.TabStop = false;
			// 
			// titlePOS0
			// 
			resources.ApplyResources(this.titlePOS0, "titlePOS0");
			this.titlePOS0.Name = "titlePOS0";
			this.titlePOS0.TabStop = false;
			// 
			// pnlOffline
			// 
			this.pnlOffline.BackColor = System.Drawing.Color.Transparent;
			this.pnlOffline.Controls.Add(this.pbPosQuick);
			this.pnlOffline.Controls.Add(this.lblIzQuick);
			this.pnlOffline.Controls.Add(this.pbSoQuick);
			this.pnlOffline.Controls.Add(this.lblSoQuick);
			this.pnlOffline.Controls.Add(this.pbIzQuick);
			this.pnlOffline.Controls.Add(this.lblPosQuick);
			resources.ApplyResources(this.pnlOffline, "pnlOffline");
			this.pnlOffline.Name = "pnlOffline";
			// 
			// pbPosQuick
			// 
			this.pbPosQuick.BackColor = System.Drawing.Color.Transparent;
			this.pbPosQuick.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbPosQuick, "pbPosQuick");
			this.pbPosQuick.Name = "pbPosQuick";
			this.pbPosQuick.TabStop = false;
			this.pbPosQuick.Tag = "POSSale";
			this.pbPosQuick.Click += new System.EventHandler(this.btnPos_Click);
			this.pbPosQuick.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbPosQuick.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// lblIzQuick
			// 
			this.lblIzQuick.BackColor = System.Drawing.Color.Transparent;
			this.lblIzQuick.BorderColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.lblIzQuick, "lblIzQuick");
			this.lblIzQuick.ForeColor = System.Drawing.Color.White;
			this.lblIzQuick.Name = "lblIzQuick";
			this.lblIzQuick.UseCompatibleTextRendering = true;
			// 
			// pbSoQuick
			// 
			this.pbSoQuick.BackColor = System.Drawing.Color.Transparent;
			this.pbSoQuick.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbSoQuick, "pbSoQuick");
			this.pbSoQuick.Name = "pbSoQuick";
			this.pbSoQuick.TabStop = false;
			this.pbSoQuick.Tag = "DRPSO";
			this.pbSoQuick.Click += new System.EventHandler(this.btnPos_Click);
			this.pbSoQuick.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbSoQuick.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// lblSoQuick
			// 
			this.lblSoQuick.BackColor = System.Drawing.Color.Transparent;
			this.lblSoQuick.BorderColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.lblSoQuick, "lblSoQuick");
			this.lblSoQuick.ForeColor = System.Drawing.Color.White;
			this.lblSoQuick.Name = "lblSoQuick";
			this.lblSoQuick.UseCompatibleTextRendering = true;
			// 
			// pbIzQuick
			// 
			this.pbIzQuick.BackColor = System.Drawing.Color.Transparent;
			this.pbIzQuick.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbIzQuick, "pbIzQuick");
			this.pbIzQuick.Name = "pbIzQuick";
			this.pbIzQuick.TabStop = false;
			this.pbIzQuick.Tag = "DRPIZWIN";
			this.pbIzQuick.Click += new System.EventHandler(this.btnPos_Click);
			this.pbIzQuick.MouseEnter += new System.EventHandler(this.pnlSale_MouseEnter);
			this.pbIzQuick.MouseLeave += new System.EventHandler(this.pnlSale_MouseLeave);
			// 
			// lblPosQuick
			// 
			this.lblPosQuick.BackColor = System.Drawing.Color.Transparent;
			this.lblPosQuick.BorderColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.lblPosQuick, "lblPosQuick");
			this.lblPosQuick.ForeColor = System.Drawing.Color.White;
			this.lblPosQuick.Name = "lblPosQuick";
			this.lblPosQuick.UseCompatibleTextRendering = true;
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBottom.Controls.Add(this.tabPage);
			this.pnlBottom.Controls.Add(this.pnlBottomRight);
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Name = "pnlBottom";
			// 
			// pnlBottomRight
			// 
			this.pnlBottomRight.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBottomRight.Controls.Add(this.tssMain);
			resources.ApplyResources(this.pnlBottomRight, "pnlBottomRight");
			this.pnlBottomRight.Name = "pnlBottomRight";
			// 
			// panMain
			// 
			this.panMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.panMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panMain.Controls.Add(this.panControlPanel);
			resources.ApplyResources(this.panMain, "panMain");
			this.panMain.Name = "panMain";
			// 
			// panControlPanel
			// 
			this.panControlPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.panControlPanel.Controls.Add(this.pnlOnline);
			this.panControlPanel.Controls.Add(this.pnlAll);
			resources.ApplyResources(this.panControlPanel, "panControlPanel");
			this.panControlPanel.Name = "panControlPanel";
			// 
			// pnlOnline
			// 
			this.pnlOnline.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pnlOnline, "pnlOnline");
			this.pnlOnline.Name = "pnlOnline";
			// 
			// pnlAll
			// 
			resources.ApplyResources(this.pnlAll, "pnlAll");
			this.pnlAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
			this.pnlAll.Name = "pnlAll";
			// 
			// CMMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panMain);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlOffline);
			this.Controls.Add(this.pnlPosNew);
			this.Controls.Add(this.pnl_menu);
			this.Controls.Add(this.pnlPos);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.mnuMain);
			this.Name = "CMMain";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CMMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CMMain_FormClosed);
			this.Load += new System.EventHandler(this.Main_Load);
			this.tssMain.ResumeLayout(false);
			this.tssMain.PerformLayout();
			this.tlMain.ResumeLayout(false);
			this.tlMain.PerformLayout();
			this.pnlPos.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbSale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbTouch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDef)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbMember)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbJB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
			this.pnl_menu.ResumeLayout(false);
			this.pnlPosNew.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.titlePOS2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.titlePOS1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.titlePOS0)).EndInit();
			this.pnlOffline.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbPosQuick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSoQuick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIzQuick)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottomRight.ResumeLayout(false);
			this.pnlBottomRight.PerformLayout();
			this.panMain.ResumeLayout(false);
			this.panControlPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
