/*
 * Shows a read-only dialog with a group document's current processing status and its status
 * history. The caller sets BIL_ID and BIL_NO, and optionally SG_ID1, before the form is shown. On
 * Load, the form queries JT_DJHIS for those rows, joins user names from DB_PSWD for the current
 * company, and binds the result to a locked grid. After each grid refresh, the STATUS_ID column
 * turns stored codes into the same resource texts as the header box, and the date column is
 * formatted.
 */
using Priratec.Common.CommonVar;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{	
	public class CMGroupBillHistory : CMDialogForm
	{
        #region 变量
        /// <summary>
        /// Set only through the write-only properties below and read once, in the Load handler, so
        /// they must be assigned before the form loads.
        /// </summary>
        private string _bilID;
        private string _bilNo;
        #endregion

        public string BIL_ID {
            set {
                this._bilID = value;
            }
        }
        public string BIL_NO
        {
            set {
                this._bilNo = value;
            }
        }
        public string SG_ID1
        {
            set
            {
                // A null value throws here. Any value other than "T" or "F", including an empty
                // string, shows the STATUS_NULL text.
                if (value.Equals("T"))
                {
                    this.txtStatus.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.JT_DJHIS.STATUS_T"];
                }
                else if (value.Equals("F"))
                {
                    this.txtStatus.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.JT_DJHIS.STATUS_F"];
                }
                else
                {
                    this.txtStatus.Text = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.JT_DJHIS.STATUS_NULL"];
                }
            }
        }
		#region Constructors
        public CMGroupBillHistory()
		{
			//
			// 需要此調用以支持窗口設計器
			//
			this.InitializeComponent();

		}
		#endregion        

        private void CMGroupBillHistory_Load(object sender, EventArgs e)
        {
            // If either identifier is empty, no server call is made and the grid stays unbound.
            if(!String.IsNullOrEmpty(this._bilID) && !String.IsNullOrEmpty(this._bilNo))
            {
                Dictionary<string, object> dicParams = new Dictionary<string, object>();
                dicParams["TABLENAME"] = "JT_DJHIS";
                // Single quotes are doubled so each value stays inside its SQL string literal. The
                // left join keeps history rows whose USR has no DB_PSWD entry for this company,
                // leaving USR_NAME null.
                dicParams["SQL_STRING"] = "select HIS.ITM,HIS.STATUS_ID,HIS.RUN_DD,HIS.USR,DP.NAME as USR_NAME from JT_DJHIS HIS left join DB_PSWD DP on DP.COMPNO='" + Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO.Replace("'", "''") + "' and DP.USR=HIS.USR where BIL_ID='" + this._bilID.Replace("'", "''") + "' and BIL_NO='" + this._bilNo.Replace("'", "''") + "'";
                PriratecDataSet dst = CDataSetDataManager.GetDataSet("Report.rem", dicParams);
                this.cDataGrid1.RefreshDBGrid(dst);
                // Adding, editing and deleting are turned off after binding, which keeps the
                // history view-only.
                this.cDataGrid1.AllowNew(false);
                this.cDataGrid1.AllowEdit(false);
                this.cDataGrid1.AllowDelete(false);
            }
        }

        /// <summary>
        /// Column styles are available here, after the grid has built them from the bound data; the
        /// handler is wired in InitializeComponent.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            (this.cDataGrid1.DBGridTableStyle.GridColumnStyles["STATUS_ID"] as CGridTextBoxColumn).FormatText += new FormatTextEventHandler(this._gcStatusID_FormatText);
            (this.cDataGrid1.DBGridTableStyle.GridColumnStyles["RUN_DD"] as CGridDateTimeColumn).Format = "yyyy-MM-dd HH:mm:ss";
            (this.cDataGrid1.DBGridTableStyle.GridColumnStyles["RUN_DD"] as CGridDateTimeColumn).Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.DATETIME;
        }

        private void _gcStatusID_FormatText(Object sender, FormatTextArgs e) {
            // Stored code "1" shows the text that SG_ID1 "T" shows, "2" matches "F", and any other
            // code falls back to STATUS_NULL.
            switch (e.ValueMember.ToString()) {
                case "1":
                    e.DisplayMember = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.JT_DJHIS.STATUS_T"];
                    break;
                case "2":
                    e.DisplayMember = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.JT_DJHIS.STATUS_F"];
                    break;
                default:
                    e.DisplayMember = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.JT_DJHIS.STATUS_NULL"];
                    break;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 清理所有正在使用的資源
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel2;
        private CPanel cPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CTextBox txtStatus;
        private CDataGrid cDataGrid1;
        private CButtonXP btnClose;
        /// <summary>
        /// 此為 Windows Form 設計工具所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtStatus = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnClose);
            this.panButton.Location = new System.Drawing.Point(0, 384);
            this.panButton.Padding = new System.Windows.Forms.Padding(6, 6, 16, 6);
            this.panButton.Size = new System.Drawing.Size(533, 37);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cPanel2);
            this.panMain.Controls.Add(this.cPanel1);
            this.panMain.Size = new System.Drawing.Size(533, 382);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(533, 48);
            this.cPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtStatus, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12, 11, 12, 0);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(533, 48);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel1.AutoSize = true;
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Location = new System.Drawing.Point(15, 12);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(62, 22);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "处理状态";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtStatus
            // 
            this.txtStatus.BorderColor = System.Drawing.Color.Empty;
            this.txtStatus.Enter2Tab = true;
            this.txtStatus.FormatNullText = true;
            this.txtStatus.Location = new System.Drawing.Point(83, 12);
            this.txtStatus.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(140, 22);
            this.txtStatus.TabIndex = 1;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cDataGrid1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 48);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(533, 334);
            this.cPanel2.TabIndex = 1;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "JT_DJHIS";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "INV.JT_DJHIS";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(533, 334);
            this.cDataGrid1.TabIndex = 0;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BtnStyle = Priratec.Windows.Forms.XPStyle.Silver;
            this.btnClose.Location = new System.Drawing.Point(439, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CMGroupBillHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 421);
            this.Name = "CMGroupBillHistory";
            this.Text = "集团单据处理状态记录";
            this.Load += new System.EventHandler(this.CMGroupBillHistory_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
	}
}
