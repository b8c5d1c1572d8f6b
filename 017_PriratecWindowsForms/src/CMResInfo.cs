/*
 * Shows the caller's resource data set as a read-only grid of the "Resource" table and closes on
 * the button or the Cancel key. The grid is bound on Load, and column widths are set each time the
 * grid refreshes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class CMResInfo : CMForm
    {
        /// <summary>
        /// The caller owns this data set and passes it in. The form only reads it.
        /// </summary>
        PriratecDataSet dsResource;
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CDataGrid cDataGrid1;
        private CButtonXP btnClose;

        public CMResInfo(PriratecDataSet ds)
        {
            dsResource = ds;
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CMResInfo_Load(object sender, EventArgs e)
        {
            // DataMember must name a table in the passed set, so it is set before RefreshDBGrid
            // binds the data.
            cDataGrid1.DataMember = "Resource";
            cDataGrid1.RefreshDBGrid(dsResource);
            cDataGrid1.ReadOnly = true;
        }

        /// <summary>
        /// The column widths are looked up by name, so the Resource table must contain these four
        /// columns.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            // Setup DBGrid
            (cDataGrid1.DBGridTableStyle.GridColumnStyles["ResModuleID"]).Width = 80;
            (cDataGrid1.DBGridTableStyle.GridColumnStyles["ResPageID"]).Width = 150;
            (cDataGrid1.DBGridTableStyle.GridColumnStyles["ResItemID"]).Width = 120;
            (cDataGrid1.DBGridTableStyle.GridColumnStyles["Text"]).Width = 150;
        }

        #region 清理所有正在使用的资源。
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMResInfo));
			this.cPanel1 = new Priratec.Windows.Forms.CPanel();
			this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
			this.cPanel2 = new Priratec.Windows.Forms.CPanel();
			this.btnClose = new Priratec.Windows.Forms.CButtonXP();
			this.cPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
			this.cPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cPanel1
			// 
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel1.Controls.Add(this.cDataGrid1);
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
			this.cDataGrid1.DBGridTableStyle = null;
			this.cDataGrid1.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
			this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.cDataGrid1.InCellAutoComplete = false;
			this.cDataGrid1.InitWidth = true;
			this.cDataGrid1.Name = "cDataGrid1";
			this.cDataGrid1.RowHeaderWidth = 44;
			this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
			// 
			// cPanel2
			// 
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel2.Controls.Add(this.btnClose);
			resources.ApplyResources(this.cPanel2, "cPanel2");
			this.cPanel2.Name = "cPanel2";
			// 
			// btnClose
			// 
			this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnClose.BtnStyle = Priratec.Windows.Forms.XPStyle.Flat;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// CMResInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btnClose;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cPanel1);
			this.Controls.Add(this.cPanel2);
			this.Name = "CMResInfo";
			this.Load += new System.EventHandler(this.CMResInfo_Load);
			this.cPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
			this.cPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
