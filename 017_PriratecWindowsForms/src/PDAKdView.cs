/*
 * Shows a read-only grid of FH_NO values for one bill, fetched from the remote "BarPrint.rem" data
 * service. The caller must call InitDataWin before the form loads, because the Load handler reads
 * the stored program, bill id and bill number to build the request keys and the header label. The
 * Load handler then binds the first returned table, locks the grid against changes and, on any
 * failure, shows the error and closes the form. Escape and the cancel button both close the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public class PDAKdView : CForm
    {
        private PriratecDataSet _dsCfm;

        private string m_BilId;
        private string m_BilNo;
        private string m_Usr;

        private string m_BilPgm;


        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private CLabel txtBilNo;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CButtonXP btnCanel;
        private CDataGrid grid1;
        private CLabel lblBilNo;

        public PDAKdView()
        {
            InitializeComponent();
        }

        private void SetRes()
        {
            // Resource text is looked up only at run time, so the designer never has to resolve
            // the resource manager.
            if (this.Site == null || !(this.Site.DesignMode))
            {
                this.Text = Global.ResourceHelper.ResourceManager["PDA.BAR_PRINT.KD_INFO"];
                lblBilNo.Text = Global.ResourceHelper.ResourceManager["PDA.MF_BILL.BIL_NO"] + ":";
                // Shows whatever InitDataWin stored; if it was never called, the label is left
                // empty.
                txtBilNo.Text = m_BilNo;
                btnCanel.Text = "ESC" + Global.ResourceHelper.ResourceManager["PDA.BUTTON.CANCEL"];
            }
        }
        /// <summary>
        /// Only stores the values, unchecked, for the Load handler, which sends all but pUsr as
        /// request keys; nulls pass through as they are.
        /// </summary>
        public void InitDataWin(string pPgm, string pBilId, string pBilNo, string pUsr)
        {
            m_BilId = pBilId;
            m_BilNo = pBilNo;
            m_Usr = pUsr;

            m_BilPgm = pPgm;
        }

        private void frmSetting_Load(object sender, EventArgs e)
        {
            try
            {
                SetRes();

                Dictionary<string, object> _keys = new Dictionary<string, object>();
                _keys["GET_BILKD_LIST"] = "";
                _keys["PGM"] = m_BilPgm;
                _keys["BIL_ID"] = m_BilId;
                _keys["BIL_NO"] = m_BilNo;

                PriratecDataSet _dsGrid;
                _dsGrid = CDataSetDataManager.GetDataSet("BarPrint.rem", _keys);

                grid1.DisplayFields = "FH_NO";
                grid1.ResourceID = "PDA.TF_BAR";
                // Binds only the first table of the result; a null result or one with no tables
                // throws and ends in the catch below.
                grid1.DataMember = _dsGrid.Tables[0].TableName;
                grid1.RefreshDBGrid(_dsGrid);

                // Applied after the refresh, so the rebinding cannot bring back edit, add or
                // delete.
                grid1.AllowDelete(false);
                grid1.AllowNew(false);
                grid1.AllowEdit(false);
            }
            catch (Exception err)
            {
                // Any failure in resources, fetching or binding leaves the user only a message,
                // and the form closes during its own Load.
                CMessageBox.Show(err.Message);
                this.Close();
            }

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if (!this.DesignMode)
            {

                // Returning true consumes Escape, so the click runs once and the key goes no
                // further.
                if (keyData == (Keys.Escape))
                {
                    btnCanel.PerformClick();
                    return true;
                }

                // Ctrl+M shows the assembly information but still falls through to the base
                // handling.
                if (keyData == (Keys.M | Keys.Control))
                {
                    CMessageBox.Show(CommonHelper.GetAssemblyInfo(this));
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);

        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void grid1_AfterRefresh(object sender, EventArgs e)
        {
            // Runs after every refresh and sets both the stored default and the live column width
            // to 250.
            grid1.ColumnStylesInfo["FH_NO"].DefaultWidth = grid1.ColumnStylesInfo["FH_NO"].ColumnStyle.Width = 250;
        }

        private void grid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Disables every cell, so rows can be viewed but never entered for editing.
            e.EnableCellValue = false;
        }



        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBilNo = new Priratec.Windows.Forms.CLabel();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.lblBilNo = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnCanel = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.grid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtBilNo
            // 
            this.txtBilNo.BorderColor = System.Drawing.Color.Empty;
            this.txtBilNo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBilNo.Location = new System.Drawing.Point(55, 2);
            this.txtBilNo.Name = "txtBilNo";
            this.txtBilNo.Padding = new System.Windows.Forms.Padding(3);
            this.txtBilNo.Size = new System.Drawing.Size(538, 37);
            this.txtBilNo.TabIndex = 0;
            this.txtBilNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtBilNo.UseCompatibleTextRendering = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.lblBilNo);
            this.cPanel1.Controls.Add(this.txtBilNo);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(606, 41);
            this.cPanel1.TabIndex = 1;
            // 
            // lblBilNo
            // 
            this.lblBilNo.BorderColor = System.Drawing.Color.Empty;
            this.lblBilNo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBilNo.Location = new System.Drawing.Point(0, 0);
            this.lblBilNo.Name = "lblBilNo";
            this.lblBilNo.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.lblBilNo.Size = new System.Drawing.Size(61, 37);
            this.lblBilNo.TabIndex = 1;
            this.lblBilNo.Text = "单号:";
            this.lblBilNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBilNo.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.btnCanel);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 421);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(606, 41);
            this.cPanel2.TabIndex = 2;
            // 
            // btnCanel
            // 
            this.btnCanel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCanel.BtnStyle = Priratec.Windows.Forms.XPStyle.XP;
            this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCanel.Location = new System.Drawing.Point(265, 6);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(85, 24);
            this.btnCanel.TabIndex = 7;
            this.btnCanel.Text = "Esc取消";
            this.btnCanel.UseVisualStyleBackColor = true;
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel3.Controls.Add(this.grid1);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel3.Location = new System.Drawing.Point(0, 41);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(606, 380);
            this.cPanel3.TabIndex = 3;
            // 
            // grid1
            // 
            this.grid1.AllowNavigation = false;
            this.grid1.AllowSorting = false;
            this.grid1.AutoFillWidth = false;
            this.grid1.BackgroundColor = System.Drawing.Color.White;
            this.grid1.CaptionVisible = false;
            this.grid1.DBGridTableStyle = null;
            this.grid1.DisableGetColumnStylesInfo = false;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.InCellAutoComplete = false;
            this.grid1.InitWidth = true;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.MultiSelect = false;
            this.grid1.Name = "grid1";
            this.grid1.PaintRowNum = true;
            this.grid1.RowHeaderWidth = 44;
            this.grid1.Size = new System.Drawing.Size(604, 378);
            this.grid1.TabIndex = 1;
            this.grid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.grid1_EnableRow);
            this.grid1.AfterRefresh += new System.EventHandler(this.grid1_AfterRefresh);
            // 
            // PDAKdView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCanel;
            this.ClientSize = new System.Drawing.Size(606, 462);
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.KeyPreview = true;
            this.Name = "PDAKdView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快递单信息";
            this.Load += new System.EventHandler(this.frmSetting_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

    }
}
