using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    partial class RPTSYSelDate
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPTSYSelDate));
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnDEL = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.lblto = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.dtBgn = new Priratec.Windows.Forms.CDateTimePicker();
            this.dtEnd = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.R_year = new Priratec.Windows.Forms.CRadioButton();
            this.R_Quarter = new Priratec.Windows.Forms.CRadioButton();
            this.R_month = new Priratec.Windows.Forms.CRadioButton();
            this.R_day = new Priratec.Windows.Forms.CRadioButton();
            this.btnADD = new Priratec.Windows.Forms.CButtonXP();
            this.com_px = new Priratec.Windows.Forms.CComboBox();
            this.cPanel2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnDEL);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnDEL
            // 
            this.btnDEL.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDEL, "btnDEL");
            this.btnDEL.Name = "btnDEL";
            this.btnDEL.UseVisualStyleBackColor = true;
            this.btnDEL.Click += new System.EventHandler(this.btnDEL_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cDataGrid1);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "SEL_DATE";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "NAME\nBEGIN_DD\nEND_DD";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "ITM";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.IncrementField = "";
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "INV.MF_YD";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "BEGIN_DD=G\nEND_DD=G";
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblto, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtBgn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtEnd, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnADD, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.com_px, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lblto
            // 
            this.lblto.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblto, "lblto");
            this.lblto.Name = "lblto";
            this.lblto.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // dtBgn
            // 
            this.dtBgn.DataMember = "";
            this.dtBgn.DateRangeStartID = "";
            this.dtBgn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtBgn, "dtBgn");
            this.dtBgn.Name = "dtBgn";
            this.dtBgn.Value = new System.DateTime(2008, 7, 2, 0, 0, 0, 0);
            // 
            // dtEnd
            // 
            this.dtEnd.DataMember = "";
            this.dtEnd.DateRangeStartID = "dtB";
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtEnd, "dtEnd");
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Value = new System.DateTime(2008, 7, 2, 0, 0, 0, 0);
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 4);
            this.flowLayoutPanel1.Controls.Add(this.R_year);
            this.flowLayoutPanel1.Controls.Add(this.R_Quarter);
            this.flowLayoutPanel1.Controls.Add(this.R_month);
            this.flowLayoutPanel1.Controls.Add(this.R_day);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // R_year
            // 
            resources.ApplyResources(this.R_year, "R_year");
            this.R_year.Name = "R_year";
            this.R_year.UseCompatibleTextRendering = true;
            this.R_year.UseVisualStyleBackColor = true;
            // 
            // R_Quarter
            // 
            resources.ApplyResources(this.R_Quarter, "R_Quarter");
            this.R_Quarter.Name = "R_Quarter";
            this.R_Quarter.UseCompatibleTextRendering = true;
            this.R_Quarter.UseVisualStyleBackColor = true;
            // 
            // R_month
            // 
            this.R_month.Checked = true;
            resources.ApplyResources(this.R_month, "R_month");
            this.R_month.Name = "R_month";
            this.R_month.TabStop = true;
            this.R_month.UseCompatibleTextRendering = true;
            this.R_month.UseVisualStyleBackColor = true;
            // 
            // R_day
            // 
            resources.ApplyResources(this.R_day, "R_day");
            this.R_day.Name = "R_day";
            this.R_day.UseCompatibleTextRendering = true;
            this.R_day.UseVisualStyleBackColor = true;
            // 
            // btnADD
            // 
            this.btnADD.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnADD, "btnADD");
            this.btnADD.Name = "btnADD";
            this.btnADD.UseVisualStyleBackColor = true;
            this.btnADD.Click += new System.EventHandler(this.btnADD_Click);
            // 
            // com_px
            // 
            this.com_px.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com_px.FormattingEnabled = true;
            this.com_px.Items.AddRange(new object[] {
            resources.GetString("com_px.Items"),
            resources.GetString("com_px.Items1")});
            resources.ApplyResources(this.com_px, "com_px");
            this.com_px.Name = "com_px";
            // 
            // RPTSYSelDate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPTSYSelDate";
            this.Load += new System.EventHandler(this.RPTSYSelDate_Load);
            this.cPanel2.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel cPanel2;
        private CButtonXP btnCancel;
        private CButtonXP btnOk;
        private CPanel cPanel1;
        private CDataGrid cDataGrid1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel3;
        private CLabel lblto;
        private CLabel cLabel1;
        private CDateTimePicker dtBgn;
        private CDateTimePicker dtEnd;
        private CLabel cLabel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CRadioButton R_year;
        private CRadioButton R_Quarter;
        private CRadioButton R_month;
        private CRadioButton R_day;
        private CButtonXP btnADD;
        private CComboBox com_px;
        private CButtonXP btnDEL;


    }
}
