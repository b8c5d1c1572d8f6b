/*
 * Hosts a grid and a key bar that both edit the "RPT_GRP" data member, so the group number and its
 * three name columns are kept through the key bar's save and delete commands. Handlers attached in
 * the constructor send both commands to one method, which reloads the local "RPT_GRP" cache only
 * when the edited data set carries no errors. For design mode, the control returns itself as the
 * container and converts itself into a design view after a quick key initialisation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Design;
using Priratec.Design.Controls;
 
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// SYSRptGRP 的摘要说明。
    /// </summary>
    public class SYSRptGRP : Priratec.Windows.Forms.CUserControl, Priratec.Design.IDesDesign
    {
        #region 屬性
        private System.ComponentModel.IContainer components;
        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CDataGrid cdbGrid1;
        private Priratec.Windows.Forms.CDBKEY cdbkey1;
        #endregion

        #region 自由使用方法
 
        #endregion

        #region 程式使用方法
        /// <summary>
        /// The handlers are attached after InitializeComponent because cdbkey1 exists only once
        /// that method has run.
        /// </summary>
        public SYSRptGRP()
        {
            //
            // Windows 窗體設計器支援所需的
            //
            InitializeComponent();

            //將該方法放到構造函數中，可以避免本機數據集缺少數據的異常
            cdbkey1.CmdAfterDel += new EventHandler(cdbkey1_CmdAfterDel);
            cdbkey1.CmdAfterSave += new CKeyEventHandler(cdbkey1_CmdAfterSave);
        }

        /// <summary>
        /// Save and delete share one reload path, so any change to the reload rule covers both
        /// commands.
        /// </summary>
        private void cdbkey1_CmdAfterSave(object sender, CKeyEventArgs e)
        {
            ReloadLocalData();
        }

        private void cdbkey1_CmdAfterDel(object sender, EventArgs e)
        {
            ReloadLocalData();
        }
        private void ReloadLocalData()
        {//保存成功，且鍵值無重複，重新加載本機數據集數據
            // A failed save, such as a duplicate group number, leaves errors in EditDataSet, so
            // the cache keeps its last good contents instead of reloading.
            if (!this.cdbkey1.EditDataSet.HasErrors)
            {
                // The "RPT_GRP" name matches the DataMember of both the grid and the key bar, so
                // the cache that is refreshed is the same table that was edited.
                new DataAssistant().LocalDataAssistant("RPT_GRP").Reload();
            }
        }
        #endregion

        #region IDesDesign 成员
        /// <summary>
        /// 設計模式下的容器。
        /// 没有實現時返回null
        /// </summary>
        /// <returns>設計模式下的容器</returns>
        public Control GetContainer() { return this; }
        /// <summary>
        /// 設計模式下的視圖。
        /// 没有實現時返回null
        /// DesginView Can not Bind The ColumnStyle "TableStyle" For The DataGrid 
        /// </summary>
        /// <returns>設計模式下的視圖</returns>
        public DesContainerControl GetDesignView()
        {
            // The key bar is initialised before the conversion, so the design view is built from
            // an initialised key bar.
            this.cdbkey1.QuickInit();//增加關鍵值快速初始化.

            //设计界面
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }
        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region 元件設計器產生的程式碼
        /// <summary>
        /// 此為設計工具支援所需的方法 - 請不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SYSRptGRP));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cdbGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cdbkey1 = new Priratec.Windows.Forms.CDBKEY();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cdbGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.cdbkey1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(552, 363);
            this.cPanel1.TabIndex = 1;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cdbGrid1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(552, 323);
            this.cPanel2.TabIndex = 1;
            // 
            // cdbGrid1
            // 
            this.cdbGrid1.AllowNavigation = false;
            this.cdbGrid1.AllowSorting = false;
            this.cdbGrid1.AutoFillWidth = false;
            this.cdbGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cdbGrid1.CaptionVisible = false;
            this.cdbGrid1.DataMember = "RPT_GRP";
            this.cdbGrid1.DBGridTableStyle = null;
            this.cdbGrid1.DisableGetColumnStylesInfo = false;
            this.cdbGrid1.DisplayFields = "GROUPNO\nGROUPNAME_GB\nGROUPNAME_BIG5\nGROUPNAME_OTH";
            this.cdbGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cdbGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cdbGrid1.InCellAutoComplete = false;
            this.cdbGrid1.InitWidth = true;
            this.cdbGrid1.Location = new System.Drawing.Point(0, 0);
            this.cdbGrid1.Name = "cdbGrid1";
            this.cdbGrid1.ResourceID = "SYS.RPTGRP";
            this.cdbGrid1.RowHeaderWidth = 44;
            this.cdbGrid1.Size = new System.Drawing.Size(552, 323);
            this.cdbGrid1.TabIndex = 0;
            // 
            // cdbkey1
            // 
            this.cdbkey1.DataMember = "RPT_GRP";
            this.cdbkey1.DiableKeyItm = false;
            this.cdbkey1.DisableAutoNewRow = false;
            this.cdbkey1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cdbkey1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cdbkey1.FindVisible = false;
            this.cdbkey1.HelpVisible = true;
            this.cdbkey1.LicModule = 0;
            this.cdbkey1.LoadQuiet = false;
            this.cdbkey1.Location = new System.Drawing.Point(0, 323);
            this.cdbkey1.Name = "cdbkey1";
            this.cdbkey1.ObjectUri = "RptGRP.rem";
            this.cdbkey1.Pgm = "RPTGRP";
            this.cdbkey1.PKAutoReadOnly = true;
            this.cdbkey1.PKIsEmptyAlert = "";
            this.cdbkey1.PKNotUniqueAlert = "";
            this.cdbkey1.pPropertyStringList = null;
            this.cdbkey1.PrintVisible = false;
            this.cdbkey1.PropertyVisible = false;
            this.cdbkey1.RowsPerPage = 20;
            this.cdbkey1.ShowPagingBar = false;
            this.cdbkey1.Size = new System.Drawing.Size(552, 40);
            this.cdbkey1.SQLOrderBy = "";
            this.cdbkey1.SQLWhere = "";
            this.cdbkey1.TabIndex = 0;
            // 
            // SYSRptGRP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cPanel1);
            this.DefinePGM = "RPTGRP";
            this.Name = "SYSRptGRP";
            this.Size = new System.Drawing.Size(552, 363);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cdbGrid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
