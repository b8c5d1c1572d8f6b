using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using static Priratec.Common.CommonVar.ColumnWidthInfo;

using Priratec.Design;
using Priratec.Design.Controls;

namespace Priratec.Windows.Forms
{
    partial class CMultiUploadFile
    {

        private System.ComponentModel.IContainer components;

        private CTabControl tabCtrl;
        private System.Windows.Forms.TabPage tabPage1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CPanel cPanel4;
        private Priratec.Windows.Forms.CDataGrid cDataGrid1;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CButtonXP btnOK;
        private Priratec.Windows.Forms.CButtonXP btnClose;
        private Priratec.Windows.Forms.CPanel cPanel1;
        private TableLayoutPanel tableLayoutPanel1;
        private CButtonXP btnUpload;
        private CTextBox txtPath;
        private CButtonXP btnPathSelect;
        private OpenFileDialog openFileDialog1;
        private CProcessBar cProcessBar1;

        /// <summary>
        /// 清除所有使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 程式碼

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMultiUploadFile));
            this.tabCtrl = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPath = new Priratec.Windows.Forms.CTextBox();
            this.btnPathSelect = new Priratec.Windows.Forms.CButtonXP();
            this.btnUpload = new Priratec.Windows.Forms.CButtonXP();
            this.cProcessBar1 = new Priratec.Windows.Forms.CProcessBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabCtrl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabCtrl, "tabCtrl");
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cPanel2);
            this.tabPage1.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cPanel4);
            this.cPanel2.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "BIL_FILE";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "ITMF\nFILE_NAME\nUSR_WRITE\nREAD\nDOWNLOAD\nDEL";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "SELECT\nFILE_ID\nFILE_DD\nFILE_TYPE\nFILE_SIZE\nCONTENT\nTHUMBNAIL\nFILE_NO\n";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "INV.BIL_FILE";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "SELECT=B";
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnOK);
            this.cPanel3.Controls.Add(this.btnClose);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Style4;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtPath, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPathSelect, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnUpload, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cProcessBar1, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtPath
            // 
            this.txtPath.BorderColor = Color.Empty;
            this.txtPath.Enter2Tab = true;
            this.txtPath.FormatNullText = true;
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            // 
            // btnPathSelect
            // 
            this.btnPathSelect.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPathSelect, "btnPathSelect");
            this.btnPathSelect.Name = "btnPathSelect";
            this.btnPathSelect.UseVisualStyleBackColor = true;
            this.btnPathSelect.Click += new System.EventHandler(this.btnPathSelect_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // cProcessBar1
            // 
            resources.ApplyResources(this.cProcessBar1, "cProcessBar1");
            this.cProcessBar1.BackColor = System.Drawing.SystemColors.Control;
            this.cProcessBar1.BorderColor = System.Drawing.Color.Empty;
            this.cProcessBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.cProcessBar1, 6);
            this.cProcessBar1.Maximum = 100;
            this.cProcessBar1.Minimum = 0;
            this.cProcessBar1.Name = "cProcessBar1";
            this.cProcessBar1.ProcessBarColor = System.Drawing.Color.IndianRed;
            this.cProcessBar1.Style = Priratec.Windows.Forms.ProcessBarStyle.Block;
            this.cProcessBar1.UseCompatibleTextRendering = true;
            this.cProcessBar1.Value = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // CMultiUploadFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabCtrl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMultiUploadFile";
            this.Load += new System.EventHandler(this.CMultiUploadFile_Load);
            this.tabCtrl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
