using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard2 : Form
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcSubWizard2));
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            this.cPnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPnlTop.Controls.Add(this.tableLayoutPanel48);
            resources.ApplyResources(this.cPnlTop, "cPnlTop");
            this.cPnlTop.Name = "cPnlTop";
            resources.ApplyResources(this.tableLayoutPanel48, "tableLayoutPanel48");
            this.tableLayoutPanel48.Controls.Add(this.cLabel159, 0, 1);
            this.tableLayoutPanel48.Controls.Add(this.lstStbIdx, 3, 1);
            this.tableLayoutPanel48.Controls.Add(this.cLabel160, 2, 1);
            this.tableLayoutPanel48.Name = "tableLayoutPanel48";
            resources.ApplyResources(this.cLabel159, "cLabel159");
            this.cLabel159.Name = "cLabel159";
            this.cLabel159.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.lstStbIdx, "lstStbIdx");
            this.lstStbIdx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstStbIdx.FormattingEnabled = true;
            this.lstStbIdx.Name = "lstStbIdx";
            this.lstStbIdx.SelectedIndexChanged += new System.EventHandler(this.lstStbIdx_SelectedIndexChanged);
            resources.ApplyResources(this.cLabel160, "cLabel160");
            this.cLabel160.Name = "cLabel160";
            this.cLabel160.UseCompatibleTextRendering = true;
            // 
            // cPanel93
            // 
            this.cPanel93.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel93.Controls.Add(this.cGroupBox52);
            resources.ApplyResources(this.cPanel93, "cPanel93");
            this.cPanel93.Name = "cPanel93";
            this.cGroupBox52.Controls.Add(this.lblStep2);
            resources.ApplyResources(this.cGroupBox52, "cGroupBox52");
            this.cGroupBox52.Name = "cGroupBox52";
            this.cGroupBox52.TabStop = false;
            resources.ApplyResources(this.lblStep2, "lblStep2");
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.UseCompatibleTextRendering = true;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.axShockwaveFlash1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            resources.ApplyResources(this.axShockwaveFlash1, "axShockwaveFlash1");
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            // 
            // cPropertyGrid1
            // 
            resources.ApplyResources(this.cPropertyGrid1, "cPropertyGrid1");
            this.cPropertyGrid1.Name = "cPropertyGrid1";
            this.cPropertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.cPropertyGrid1_PropertyValueChanged);
            // 
            // fcWizardStep1
            // 
            this.fcWizardStep1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.fcWizardStep1.Controls.Add(this.cGroupBox51);
            this.fcWizardStep1.Controls.Add(this.cPanel91);
            resources.ApplyResources(this.fcWizardStep1, "fcWizardStep1");
            this.fcWizardStep1.Name = "fcWizardStep1";
            this.fcWizardStep1.StepType = WizardStepType.Start;
            this.cGroupBox51.Controls.Add(this.cPanel92);
            resources.ApplyResources(this.cGroupBox51, "cGroupBox51");
            this.cGroupBox51.Name = "cGroupBox51";
            this.cGroupBox51.TabStop = false;
            this.cPanel92.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel92.Controls.Add(this.toolStrip);
            this.cPanel92.Controls.Add(this.tabFKnd);
            resources.ApplyResources(this.cPanel92, "cPanel92");
            this.cPanel92.Name = "cPanel92";
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSingle,
            this.btnMutil,
            this.btnOther,
            this.btnGauge,
            this.btnRGD,
            this.btnPivotGrid,
            this.btnGridView,
            this.btnBar,
            this.btnPointLine,
            this.btnArea,
            this.btnPieDoughnut,
            this.btnFunnel,
            this.btnMeasure,
            this.btnGrid});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // btnSingle
            // 
            this.btnSingle.CheckOnClick = true;
            resources.ApplyResources(this.btnSingle, "btnSingle");
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnMutil
            // 
            resources.ApplyResources(this.btnMutil, "btnMutil");
            this.btnMutil.CheckOnClick = true;
            this.btnMutil.Name = "btnMutil";
            this.btnMutil.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnOther
            // 
            this.btnOther.CheckOnClick = true;
            resources.ApplyResources(this.btnOther, "btnOther");
            this.btnOther.Name = "btnOther";
            this.btnOther.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnGauge
            // 
            this.btnGauge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGauge, "btnGauge");
            this.btnGauge.Name = "btnGauge";
            this.btnGauge.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnRGD
            // 
            this.btnRGD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnRGD, "btnRGD");
            this.btnRGD.Name = "btnRGD";
            this.btnRGD.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnPivotGrid
            // 
            this.btnPivotGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnPivotGrid, "btnPivotGrid");
            this.btnPivotGrid.Name = "btnPivotGrid";
            this.btnPivotGrid.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnGridView
            // 
            this.btnGridView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGridView, "btnGridView");
            this.btnGridView.Name = "btnGridView";
            this.btnGridView.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnBar
            // 
            this.btnBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBar.Name = "btnBar";
            resources.ApplyResources(this.btnBar, "btnBar");
            this.btnBar.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnPointLine
            // 
            this.btnPointLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPointLine.Name = "btnPointLine";
            resources.ApplyResources(this.btnPointLine, "btnPointLine");
            this.btnPointLine.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnArea
            // 
            this.btnArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnArea.Name = "btnArea";
            resources.ApplyResources(this.btnArea, "btnArea");
            this.btnArea.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnPieDoughnut
            // 
            this.btnPieDoughnut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPieDoughnut.Name = "btnPieDoughnut";
            resources.ApplyResources(this.btnPieDoughnut, "btnPieDoughnut");
            this.btnPieDoughnut.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnFunnel
            // 
            this.btnFunnel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFunnel.Name = "btnFunnel";
            resources.ApplyResources(this.btnFunnel, "btnFunnel");
            this.btnFunnel.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnMeasure
            // 
            this.btnMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMeasure.Name = "btnMeasure";
            resources.ApplyResources(this.btnMeasure, "btnMeasure");
            this.btnMeasure.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // btnGrid
            // 
            this.btnGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnGrid.Name = "btnGrid";
            resources.ApplyResources(this.btnGrid, "btnGrid");
            this.btnGrid.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // tabFKnd
            // 
            this.tabFKnd.Controls.Add(this.tabPage1);
            this.tabFKnd.Controls.Add(this.tabPage2);
            this.tabFKnd.Controls.Add(this.tabPage7);
            this.tabFKnd.Controls.Add(this.tabPage13);
            this.tabFKnd.Controls.Add(this.tabPage14);
            this.tabFKnd.Controls.Add(this.tabPage15);
            this.tabFKnd.Controls.Add(this.tabPage16);
            this.tabFKnd.Controls.Add(this.tabPage17);
            this.tabFKnd.Controls.Add(this.tabPage18);
            this.tabFKnd.Controls.Add(this.tabPage19);
            this.tabFKnd.Controls.Add(this.tabPage12);
            this.tabFKnd.Controls.Add(this.tabPage8);
            this.tabFKnd.Controls.Add(this.tabPage9);
            this.tabFKnd.Controls.Add(this.tabPage10);
            resources.ApplyResources(this.tabFKnd, "tabFKnd");
            this.tabFKnd.Name = "tabFKnd";
            this.tabFKnd.SelectedIndex = 0;
            this.tabFKnd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage1.Controls.Add(this.listView1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage2.Controls.Add(this.listView2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listView2
            // 
            this.listView2.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.FullRowSelect = true;
            this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView2.HideSelection = false;
            this.listView2.LargeImageList = this.imageList1;
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Scrollable = false;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage7.Controls.Add(this.listView3);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // listView3
            // 
            this.listView3.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView3, "listView3");
            this.listView3.FullRowSelect = true;
            this.listView3.HideSelection = false;
            this.listView3.LargeImageList = this.imageList1;
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Scrollable = false;
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage13
            // 
            this.tabPage13.Controls.Add(this.listView4);
            resources.ApplyResources(this.tabPage13, "tabPage13");
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.UseVisualStyleBackColor = true;
            // 
            // listView4
            // 
            this.listView4.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView4, "listView4");
            this.listView4.FullRowSelect = true;
            this.listView4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView4.HideSelection = false;
            this.listView4.LargeImageList = this.imageList1;
            this.listView4.MultiSelect = false;
            this.listView4.Name = "listView4";
            this.listView4.ShowGroups = false;
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage14
            // 
            this.tabPage14.Controls.Add(this.listView5);
            resources.ApplyResources(this.tabPage14, "tabPage14");
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.UseVisualStyleBackColor = true;
            // 
            // listView5
            // 
            this.listView5.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView5, "listView5");
            this.listView5.FullRowSelect = true;
            this.listView5.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView5.HideSelection = false;
            this.listView5.LargeImageList = this.imageList1;
            this.listView5.MultiSelect = false;
            this.listView5.Name = "listView5";
            this.listView5.ShowGroups = false;
            this.listView5.UseCompatibleStateImageBehavior = false;
            this.listView5.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage15
            // 
            this.tabPage15.Controls.Add(this.listView6);
            resources.ApplyResources(this.tabPage15, "tabPage15");
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.UseVisualStyleBackColor = true;
            // 
            // listView6
            // 
            this.listView6.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView6, "listView6");
            this.listView6.FullRowSelect = true;
            this.listView6.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView6.HideSelection = false;
            this.listView6.LargeImageList = this.imageList1;
            this.listView6.MultiSelect = false;
            this.listView6.Name = "listView6";
            this.listView6.ShowGroups = false;
            this.listView6.UseCompatibleStateImageBehavior = false;
            this.listView6.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage16
            // 
            this.tabPage16.Controls.Add(this.listView7);
            resources.ApplyResources(this.tabPage16, "tabPage16");
            this.tabPage16.Name = "tabPage16";
            this.tabPage16.UseVisualStyleBackColor = true;
            // 
            // listView7
            // 
            this.listView7.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView7, "listView7");
            this.listView7.FullRowSelect = true;
            this.listView7.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView7.HideSelection = false;
            this.listView7.LargeImageList = this.imageList1;
            this.listView7.MultiSelect = false;
            this.listView7.Name = "listView7";
            this.listView7.ShowGroups = false;
            this.listView7.UseCompatibleStateImageBehavior = false;
            this.listView7.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage17
            // 
            this.tabPage17.Controls.Add(this.listView8);
            resources.ApplyResources(this.tabPage17, "tabPage17");
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.UseVisualStyleBackColor = true;
            // 
            // listView8
            // 
            this.listView8.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView8, "listView8");
            this.listView8.FullRowSelect = true;
            this.listView8.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView8.HideSelection = false;
            this.listView8.LargeImageList = this.imageList1;
            this.listView8.MultiSelect = false;
            this.listView8.Name = "listView8";
            this.listView8.ShowGroups = false;
            this.listView8.UseCompatibleStateImageBehavior = false;
            this.listView8.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage18
            // 
            this.tabPage18.Controls.Add(this.listView9);
            resources.ApplyResources(this.tabPage18, "tabPage18");
            this.tabPage18.Name = "tabPage18";
            this.tabPage18.UseVisualStyleBackColor = true;
            // 
            // listView9
            // 
            this.listView9.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView9, "listView9");
            this.listView9.FullRowSelect = true;
            this.listView9.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView9.HideSelection = false;
            this.listView9.LargeImageList = this.imageList1;
            this.listView9.MultiSelect = false;
            this.listView9.Name = "listView9";
            this.listView9.ShowGroups = false;
            this.listView9.UseCompatibleStateImageBehavior = false;
            this.listView9.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView9.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage19
            // 
            this.tabPage19.Controls.Add(this.listView10);
            resources.ApplyResources(this.tabPage19, "tabPage19");
            this.tabPage19.Name = "tabPage19";
            this.tabPage19.UseVisualStyleBackColor = true;
            // 
            // listView10
            // 
            this.listView10.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            resources.ApplyResources(this.listView10, "listView10");
            this.listView10.FullRowSelect = true;
            this.listView10.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView10.HideSelection = false;
            this.listView10.LargeImageList = this.imageList1;
            this.listView10.MultiSelect = false;
            this.listView10.Name = "listView10";
            this.listView10.ShowGroups = false;
            this.listView10.UseCompatibleStateImageBehavior = false;
            this.listView10.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // tabPage12
            // 
            resources.ApplyResources(this.tabPage12, "tabPage12");
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabPage10
            // 
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // cPanel91
            // 
            this.cPanel91.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel91.Controls.Add(this.cGroupBox50);
            resources.ApplyResources(this.cPanel91, "cPanel91");
            this.cPanel91.Name = "cPanel91";
            this.cGroupBox50.Controls.Add(this.lblStep1);
            resources.ApplyResources(this.cGroupBox50, "cGroupBox50");
            this.cGroupBox50.Name = "cGroupBox50";
            this.cGroupBox50.TabStop = false;
            resources.ApplyResources(this.lblStep1, "lblStep1");
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.UseCompatibleTextRendering = true;
            // 
            // fcWizardStep3
            // 
            this.fcWizardStep3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.fcWizardStep3.Controls.Add(this.cPanel90);
            this.fcWizardStep3.Controls.Add(this.cPanel89);
            this.fcWizardStep3.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.fcWizardStep3, "fcWizardStep3");
            this.fcWizardStep3.Name = "fcWizardStep3";
            this.fcWizardStep3.StepType = WizardStepType.Finish;
            this.cPanel90.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel90.Controls.Add(this.cGroupBox55);
            resources.ApplyResources(this.cPanel90, "cPanel90");
            this.cPanel90.Name = "cPanel90";
            this.cGroupBox55.Controls.Add(this.cPanel33);
            resources.ApplyResources(this.cGroupBox55, "cGroupBox55");
            this.cGroupBox55.Name = "cGroupBox55";
            this.cGroupBox55.TabStop = false;
            this.cPanel33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel33.Controls.Add(this.cTabControl2);
            resources.ApplyResources(this.cPanel33, "cPanel33");
            this.cPanel33.Name = "cPanel33";
            this.cTabControl2.Controls.Add(this.tp2CommonBar);
            this.cTabControl2.Controls.Add(this.tp2StackedBar);
            this.cTabControl2.Controls.Add(this.tp2Bar3D);
            this.cTabControl2.Controls.Add(this.tp2StackedBar3D);
            this.cTabControl2.Controls.Add(this.tp2ManhattanBar3D);
            this.cTabControl2.Controls.Add(this.tp2Line);
            this.cTabControl2.Controls.Add(this.tp2Line3D);
            this.cTabControl2.Controls.Add(this.tp2Area);
            this.cTabControl2.Controls.Add(this.tp2Area3D);
            this.cTabControl2.Controls.Add(this.tp2Pie);
            this.cTabControl2.Controls.Add(this.tp2Doughnut);
            this.cTabControl2.Controls.Add(this.tp2Pie3D);
            this.cTabControl2.Controls.Add(this.tp2Doughnut3D);
            this.cTabControl2.Controls.Add(this.tp2Funnel);
            this.cTabControl2.Controls.Add(this.tp2Funnel3D);
            this.cTabControl2.Controls.Add(this.tp2RGDGauge);
            this.cTabControl2.Controls.Add(this.tp2Gauge);
            this.cTabControl2.Controls.Add(this.tp2GridView);
            this.cTabControl2.Controls.Add(this.tp2PivotGrid);
            resources.ApplyResources(this.cTabControl2, "cTabControl2");
            this.cTabControl2.Name = "cTabControl2";
            this.cTabControl2.SelectedIndex = 0;
            this.cTabControl2.TabStop = false;
            this.tp2CommonBar.Controls.Add(this.cPanel34);
            resources.ApplyResources(this.tp2CommonBar, "tp2CommonBar");
            this.tp2CommonBar.Name = "tp2CommonBar";
            this.tp2CommonBar.UseVisualStyleBackColor = true;
            this.cPanel34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel34.Controls.Add(this.cPanel53);
            resources.ApplyResources(this.cPanel34, "cPanel34");
            this.cPanel34.Name = "cPanel34";
            this.cPanel53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel53.Controls.Add(this.cGroupBox18);
            this.cPanel53.Controls.Add(this.cGroupBox19);
            this.cPanel53.Controls.Add(this.cPanel54);
            resources.ApplyResources(this.cPanel53, "cPanel53");
            this.cPanel53.Name = "cPanel53";
            this.cGroupBox18.Controls.Add(this.tableLayoutPanel17);
            resources.ApplyResources(this.cGroupBox18, "cGroupBox18");
            this.cGroupBox18.Name = "cGroupBox18";
            this.cGroupBox18.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel17, "tableLayoutPanel17");
            this.tableLayoutPanel17.Controls.Add(this.cLabel69, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.txtCommonBarWidth, 4, 0);
            this.tableLayoutPanel17.Controls.Add(this.cLabel70, 3, 0);
            this.tableLayoutPanel17.Controls.Add(this.cLabel71, 3, 1);
            this.tableLayoutPanel17.Controls.Add(this.chkCommonBarEptExcel, 7, 0);
            this.tableLayoutPanel17.Controls.Add(this.txtCommonBarHeight, 4, 1);
            this.tableLayoutPanel17.Controls.Add(this.chkCommonBarAllRow, 7, 1);
            this.tableLayoutPanel17.Controls.Add(this.cLabel73, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.cLabel74, 0, 2);
            this.tableLayoutPanel17.Controls.Add(this.ddlCommonBarX, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.ddlCommonBarY, 1, 1);
            this.tableLayoutPanel17.Controls.Add(this.ddlCommonBarSeries, 1, 2);
            this.tableLayoutPanel17.Controls.Add(this.cLabel163, 3, 2);
            this.tableLayoutPanel17.Controls.Add(this.ddlCommonBarLegendStyle, 4, 2);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            resources.ApplyResources(this.cLabel69, "cLabel69");
            this.cLabel69.Name = "cLabel69";
            this.cLabel69.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtCommonBarWidth, "txtCommonBarWidth");
            this.txtCommonBarWidth.Name = "txtCommonBarWidth";
            this.txtCommonBarWidth.TextDataType = EDataType.Int;
            this.txtCommonBarWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtCommonBarWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.cLabel70, "cLabel70");
            this.cLabel70.Name = "cLabel70";
            this.cLabel70.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel71, "cLabel71");
            this.cLabel71.Name = "cLabel71";
            this.cLabel71.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.chkCommonBarEptExcel, "chkCommonBarEptExcel");
            this.chkCommonBarEptExcel.Name = "chkCommonBarEptExcel";
            this.chkCommonBarEptExcel.UseCompatibleTextRendering = true;
            this.chkCommonBarEptExcel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txtCommonBarHeight, "txtCommonBarHeight");
            this.txtCommonBarHeight.Name = "txtCommonBarHeight";
            this.txtCommonBarHeight.TextDataType = EDataType.Int;
            this.txtCommonBarHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtCommonBarHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.chkCommonBarAllRow, "chkCommonBarAllRow");
            this.chkCommonBarAllRow.Name = "chkCommonBarAllRow";
            this.chkCommonBarAllRow.UseCompatibleTextRendering = true;
            this.chkCommonBarAllRow.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cLabel73, "cLabel73");
            this.cLabel73.Name = "cLabel73";
            this.cLabel73.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel74, "cLabel74");
            this.cLabel74.Name = "cLabel74";
            this.cLabel74.UseCompatibleTextRendering = true;
            this.ddlCommonBarX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCommonBarX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlCommonBarX, "ddlCommonBarX");
            this.ddlCommonBarX.Name = "ddlCommonBarX";
            this.ddlCommonBarY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCommonBarY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlCommonBarY, "ddlCommonBarY");
            this.ddlCommonBarY.Name = "ddlCommonBarY";
            this.ddlCommonBarSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCommonBarSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlCommonBarSeries, "ddlCommonBarSeries");
            this.ddlCommonBarSeries.Name = "ddlCommonBarSeries";
            resources.ApplyResources(this.cLabel163, "cLabel163");
            this.cLabel163.Name = "cLabel163";
            this.cLabel163.UseCompatibleTextRendering = true;
            this.ddlCommonBarLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCommonBarLegendStyle.FormattingEnabled = true;
            this.ddlCommonBarLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlCommonBarLegendStyle.Items"),
            resources.GetString("ddlCommonBarLegendStyle.Items1"),
            resources.GetString("ddlCommonBarLegendStyle.Items2"),
            resources.GetString("ddlCommonBarLegendStyle.Items3")});
            resources.ApplyResources(this.ddlCommonBarLegendStyle, "ddlCommonBarLegendStyle");
            this.ddlCommonBarLegendStyle.Name = "ddlCommonBarLegendStyle";
            this.cGroupBox19.Controls.Add(this.tableLayoutPanel18);
            resources.ApplyResources(this.cGroupBox19, "cGroupBox19");
            this.cGroupBox19.Name = "cGroupBox19";
            this.cGroupBox19.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel18, "tableLayoutPanel18");
            this.tableLayoutPanel18.Controls.Add(this.cLabel72, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.txtCommonBarCaption, 1, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            resources.ApplyResources(this.cLabel72, "cLabel72");
            this.cLabel72.Name = "cLabel72";
            this.cLabel72.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtCommonBarCaption, "txtCommonBarCaption");
            this.txtCommonBarCaption.Name = "txtCommonBarCaption";
            this.txtCommonBarCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtCommonBarCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            this.cPanel54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel54, "cPanel54");
            this.cPanel54.Name = "cPanel54";
            this.tp2StackedBar.Controls.Add(this.cPanel35);
            resources.ApplyResources(this.tp2StackedBar, "tp2StackedBar");
            this.tp2StackedBar.Name = "tp2StackedBar";
            this.tp2StackedBar.UseVisualStyleBackColor = true;
            this.cPanel35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel35.Controls.Add(this.cPanel55);
            resources.ApplyResources(this.cPanel35, "cPanel35");
            this.cPanel35.Name = "cPanel35";
            this.cPanel55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel55.Controls.Add(this.cGroupBox20);
            this.cPanel55.Controls.Add(this.cGroupBox21);
            this.cPanel55.Controls.Add(this.cPanel56);
            resources.ApplyResources(this.cPanel55, "cPanel55");
            this.cPanel55.Name = "cPanel55";
            this.cGroupBox20.Controls.Add(this.tableLayoutPanel19);
            resources.ApplyResources(this.cGroupBox20, "cGroupBox20");
            this.cGroupBox20.Name = "cGroupBox20";
            this.cGroupBox20.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel19, "tableLayoutPanel19");
            this.tableLayoutPanel19.Controls.Add(this.cLabel75, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.txtStackedBarWidth, 4, 0);
            this.tableLayoutPanel19.Controls.Add(this.cLabel76, 3, 0);
            this.tableLayoutPanel19.Controls.Add(this.cLabel77, 3, 1);
            this.tableLayoutPanel19.Controls.Add(this.chkStackedBarEptExcel, 7, 0);
            this.tableLayoutPanel19.Controls.Add(this.txtStackedBarHeight, 4, 1);
            this.tableLayoutPanel19.Controls.Add(this.chkStackedBarAllRow, 7, 1);
            this.tableLayoutPanel19.Controls.Add(this.cLabel78, 0, 1);
            this.tableLayoutPanel19.Controls.Add(this.cLabel79, 0, 2);
            this.tableLayoutPanel19.Controls.Add(this.ddlStackedBarX, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.ddlStackedBarY, 1, 1);
            this.tableLayoutPanel19.Controls.Add(this.ddlStackedBarSeries, 1, 2);
            this.tableLayoutPanel19.Controls.Add(this.cLabel164, 3, 2);
            this.tableLayoutPanel19.Controls.Add(this.ddlStackedBarLegendStyle, 4, 2);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            resources.ApplyResources(this.cLabel75, "cLabel75");
            this.cLabel75.Name = "cLabel75";
            this.cLabel75.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtStackedBarWidth, "txtStackedBarWidth");
            this.txtStackedBarWidth.Name = "txtStackedBarWidth";
            this.txtStackedBarWidth.TextDataType = EDataType.Int;
            this.txtStackedBarWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtStackedBarWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.cLabel76, "cLabel76");
            this.cLabel76.Name = "cLabel76";
            this.cLabel76.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel77, "cLabel77");
            this.cLabel77.Name = "cLabel77";
            this.cLabel77.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.chkStackedBarEptExcel, "chkStackedBarEptExcel");
            this.chkStackedBarEptExcel.Name = "chkStackedBarEptExcel";
            this.chkStackedBarEptExcel.UseCompatibleTextRendering = true;
            this.chkStackedBarEptExcel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txtStackedBarHeight, "txtStackedBarHeight");
            this.txtStackedBarHeight.Name = "txtStackedBarHeight";
            this.txtStackedBarHeight.TextDataType = EDataType.Int;
            this.txtStackedBarHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtStackedBarHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.chkStackedBarAllRow, "chkStackedBarAllRow");
            this.chkStackedBarAllRow.Name = "chkStackedBarAllRow";
            this.chkStackedBarAllRow.UseCompatibleTextRendering = true;
            this.chkStackedBarAllRow.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cLabel78, "cLabel78");
            this.cLabel78.Name = "cLabel78";
            this.cLabel78.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel79, "cLabel79");
            this.cLabel79.Name = "cLabel79";
            this.cLabel79.UseCompatibleTextRendering = true;
            this.ddlStackedBarX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBarX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStackedBarX, "ddlStackedBarX");
            this.ddlStackedBarX.Name = "ddlStackedBarX";
            this.ddlStackedBarY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBarY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStackedBarY, "ddlStackedBarY");
            this.ddlStackedBarY.Name = "ddlStackedBarY";
            this.ddlStackedBarSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBarSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStackedBarSeries, "ddlStackedBarSeries");
            this.ddlStackedBarSeries.Name = "ddlStackedBarSeries";
            resources.ApplyResources(this.cLabel164, "cLabel164");
            this.cLabel164.Name = "cLabel164";
            this.cLabel164.UseCompatibleTextRendering = true;
            this.ddlStackedBarLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBarLegendStyle.FormattingEnabled = true;
            this.ddlStackedBarLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlStackedBarLegendStyle.Items"),
            resources.GetString("ddlStackedBarLegendStyle.Items1"),
            resources.GetString("ddlStackedBarLegendStyle.Items2"),
            resources.GetString("ddlStackedBarLegendStyle.Items3")});
            resources.ApplyResources(this.ddlStackedBarLegendStyle, "ddlStackedBarLegendStyle");
            this.ddlStackedBarLegendStyle.Name = "ddlStackedBarLegendStyle";
            this.cGroupBox21.Controls.Add(this.tableLayoutPanel20);
            resources.ApplyResources(this.cGroupBox21, "cGroupBox21");
            this.cGroupBox21.Name = "cGroupBox21";
            this.cGroupBox21.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel20, "tableLayoutPanel20");
            this.tableLayoutPanel20.Controls.Add(this.cLabel80, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.txtStackedBarCaption, 1, 0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            resources.ApplyResources(this.cLabel80, "cLabel80");
            this.cLabel80.Name = "cLabel80";
            this.cLabel80.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtStackedBarCaption, "txtStackedBarCaption");
            this.txtStackedBarCaption.Name = "txtStackedBarCaption";
            this.txtStackedBarCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtStackedBarCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            this.cPanel56.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel56, "cPanel56");
            this.cPanel56.Name = "cPanel56";
            this.tp2Bar3D.Controls.Add(this.cPanel36);
            resources.ApplyResources(this.tp2Bar3D, "tp2Bar3D");
            this.tp2Bar3D.Name = "tp2Bar3D";
            this.tp2Bar3D.UseVisualStyleBackColor = true;
            this.cPanel36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel36.Controls.Add(this.cPanel57);
            resources.ApplyResources(this.cPanel36, "cPanel36");
            this.cPanel36.Name = "cPanel36";
            this.cPanel57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel57.Controls.Add(this.cGroupBox22);
            this.cPanel57.Controls.Add(this.cGroupBox23);
            this.cPanel57.Controls.Add(this.cPanel58);
            resources.ApplyResources(this.cPanel57, "cPanel57");
            this.cPanel57.Name = "cPanel57";
            this.cGroupBox22.Controls.Add(this.tableLayoutPanel21);
            resources.ApplyResources(this.cGroupBox22, "cGroupBox22");
            this.cGroupBox22.Name = "cGroupBox22";
            this.cGroupBox22.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel21, "tableLayoutPanel21");
            this.tableLayoutPanel21.Controls.Add(this.cLabel81, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.txtBar3DWidth, 4, 0);
            this.tableLayoutPanel21.Controls.Add(this.cLabel82, 3, 0);
            this.tableLayoutPanel21.Controls.Add(this.cLabel83, 3, 1);
            this.tableLayoutPanel21.Controls.Add(this.chkBar3DEptExcel, 7, 0);
            this.tableLayoutPanel21.Controls.Add(this.txtBar3DHeight, 4, 1);
            this.tableLayoutPanel21.Controls.Add(this.chkBar3DAllRow, 7, 1);
            this.tableLayoutPanel21.Controls.Add(this.cLabel84, 0, 1);
            this.tableLayoutPanel21.Controls.Add(this.cLabel85, 0, 2);
            this.tableLayoutPanel21.Controls.Add(this.ddlBar3DX, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.ddlBar3DY, 1, 1);
            this.tableLayoutPanel21.Controls.Add(this.ddlBar3DSeries, 1, 2);
            this.tableLayoutPanel21.Controls.Add(this.cLabel165, 3, 2);
            this.tableLayoutPanel21.Controls.Add(this.ddlBar3DLegendStyle, 4, 2);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            resources.ApplyResources(this.cLabel81, "cLabel81");
            this.cLabel81.Name = "cLabel81";
            this.cLabel81.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtBar3DWidth, "txtBar3DWidth");
            this.txtBar3DWidth.Name = "txtBar3DWidth";
            this.txtBar3DWidth.TextDataType = EDataType.Int;
            this.txtBar3DWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtBar3DWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.cLabel82, "cLabel82");
            this.cLabel82.Name = "cLabel82";
            this.cLabel82.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel83, "cLabel83");
            this.cLabel83.Name = "cLabel83";
            this.cLabel83.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.chkBar3DEptExcel, "chkBar3DEptExcel");
            this.chkBar3DEptExcel.Name = "chkBar3DEptExcel";
            this.chkBar3DEptExcel.UseCompatibleTextRendering = true;
            this.chkBar3DEptExcel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txtBar3DHeight, "txtBar3DHeight");
            this.txtBar3DHeight.Name = "txtBar3DHeight";
            this.txtBar3DHeight.TextDataType = EDataType.Int;
            this.txtBar3DHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtBar3DHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.chkBar3DAllRow, "chkBar3DAllRow");
            this.chkBar3DAllRow.Name = "chkBar3DAllRow";
            this.chkBar3DAllRow.UseCompatibleTextRendering = true;
            this.chkBar3DAllRow.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cLabel84, "cLabel84");
            this.cLabel84.Name = "cLabel84";
            this.cLabel84.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel85, "cLabel85");
            this.cLabel85.Name = "cLabel85";
            this.cLabel85.UseCompatibleTextRendering = true;
            this.ddlBar3DX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBar3DX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlBar3DX, "ddlBar3DX");
            this.ddlBar3DX.Name = "ddlBar3DX";
            this.ddlBar3DY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBar3DY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlBar3DY, "ddlBar3DY");
            this.ddlBar3DY.Name = "ddlBar3DY";
            this.ddlBar3DSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBar3DSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlBar3DSeries, "ddlBar3DSeries");
            this.ddlBar3DSeries.Name = "ddlBar3DSeries";
            resources.ApplyResources(this.cLabel165, "cLabel165");
            this.cLabel165.Name = "cLabel165";
            this.cLabel165.UseCompatibleTextRendering = true;
            this.ddlBar3DLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBar3DLegendStyle.FormattingEnabled = true;
            this.ddlBar3DLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlBar3DLegendStyle.Items"),
            resources.GetString("ddlBar3DLegendStyle.Items1"),
            resources.GetString("ddlBar3DLegendStyle.Items2"),
            resources.GetString("ddlBar3DLegendStyle.Items3")});
            resources.ApplyResources(this.ddlBar3DLegendStyle, "ddlBar3DLegendStyle");
            this.ddlBar3DLegendStyle.Name = "ddlBar3DLegendStyle";
            this.cGroupBox23.Controls.Add(this.tableLayoutPanel22);
            resources.ApplyResources(this.cGroupBox23, "cGroupBox23");
            this.cGroupBox23.Name = "cGroupBox23";
            this.cGroupBox23.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel22, "tableLayoutPanel22");
            this.tableLayoutPanel22.Controls.Add(this.cLabel86, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.txtBar3DCaption, 1, 0);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            resources.ApplyResources(this.cLabel86, "cLabel86");
            this.cLabel86.Name = "cLabel86";
            this.cLabel86.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtBar3DCaption, "txtBar3DCaption");
            this.txtBar3DCaption.Name = "txtBar3DCaption";
            this.txtBar3DCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtBar3DCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            this.cPanel58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel58, "cPanel58");
            this.cPanel58.Name = "cPanel58";
            this.tp2StackedBar3D.Controls.Add(this.cPanel37);
            resources.ApplyResources(this.tp2StackedBar3D, "tp2StackedBar3D");
            this.tp2StackedBar3D.Name = "tp2StackedBar3D";
            this.tp2StackedBar3D.UseVisualStyleBackColor = true;
            this.cPanel37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel37.Controls.Add(this.cPanel59);
            resources.ApplyResources(this.cPanel37, "cPanel37");
            this.cPanel37.Name = "cPanel37";
            this.cPanel59.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel59.Controls.Add(this.cGroupBox24);
            this.cPanel59.Controls.Add(this.cGroupBox25);
            this.cPanel59.Controls.Add(this.cPanel60);
            resources.ApplyResources(this.cPanel59, "cPanel59");
            this.cPanel59.Name = "cPanel59";
            this.cGroupBox24.Controls.Add(this.tableLayoutPanel23);
            resources.ApplyResources(this.cGroupBox24, "cGroupBox24");
            this.cGroupBox24.Name = "cGroupBox24";
            this.cGroupBox24.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel23, "tableLayoutPanel23");
            this.tableLayoutPanel23.Controls.Add(this.cLabel87, 0, 0);
            this.tableLayoutPanel23.Controls.Add(this.txtStackedBar3DWidth, 4, 0);
            this.tableLayoutPanel23.Controls.Add(this.cLabel88, 3, 0);
            this.tableLayoutPanel23.Controls.Add(this.cLabel89, 3, 1);
            this.tableLayoutPanel23.Controls.Add(this.chkStackedBar3DEptExcel, 7, 0);
            this.tableLayoutPanel23.Controls.Add(this.txtStackedBar3DHeight, 4, 1);
            this.tableLayoutPanel23.Controls.Add(this.chkStackedBar3DAllRow, 7, 1);
            this.tableLayoutPanel23.Controls.Add(this.cLabel90, 0, 1);
            this.tableLayoutPanel23.Controls.Add(this.cLabel91, 0, 2);
            this.tableLayoutPanel23.Controls.Add(this.ddlStackedBar3DX, 1, 0);
            this.tableLayoutPanel23.Controls.Add(this.ddlStackedBar3DY, 1, 1);
            this.tableLayoutPanel23.Controls.Add(this.ddlStackedBar3DSeries, 1, 2);
            this.tableLayoutPanel23.Controls.Add(this.cLabel166, 3, 2);
            this.tableLayoutPanel23.Controls.Add(this.ddlStackedBar3DLegendStyle, 4, 2);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            resources.ApplyResources(this.cLabel87, "cLabel87");
            this.cLabel87.Name = "cLabel87";
            this.cLabel87.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.txtStackedBar3DWidth, "txtStackedBar3DWidth");
            this.txtStackedBar3DWidth.Name = "txtStackedBar3DWidth";
            this.txtStackedBar3DWidth.TextDataType = EDataType.Int;
            this.txtStackedBar3DWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtStackedBar3DWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.cLabel88, "cLabel88");
            this.cLabel88.Name = "cLabel88";
            this.cLabel88.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.cLabel89, "cLabel89");
            this.cLabel89.Name = "cLabel89";
            this.cLabel89.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.chkStackedBar3DEptExcel, "chkStackedBar3DEptExcel");
            this.chkStackedBar3DEptExcel.Name = "chkStackedBar3DEptExcel";
            this.chkStackedBar3DEptExcel.UseCompatibleTextRendering = true;
            this.chkStackedBar3DEptExcel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txtStackedBar3DHeight, "txtStackedBar3DHeight");
            this.txtStackedBar3DHeight.Name = "txtStackedBar3DHeight";
            this.txtStackedBar3DHeight.TextDataType = EDataType.Int;
            this.txtStackedBar3DHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtStackedBar3DHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            resources.ApplyResources(this.chkStackedBar3DAllRow, "chkStackedBar3DAllRow");
            this.chkStackedBar3DAllRow.Name = "chkStackedBar3DAllRow";
            this.chkStackedBar3DAllRow.UseCompatibleTextRendering = true;
            this.chkStackedBar3DAllRow.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cLabel90, "cLabel90");
            this.cLabel90.Name = "cLabel90";
        }
    }
}
