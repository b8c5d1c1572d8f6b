/*
 * A modal dialog that searches membership cards and returns the number of the chosen card. On load
 * and on each Search click, it builds a filter from the card number, name and phone boxes, limited
 * to cards valid on Date, and fetches rows through the remoting data manager into ds, which the
 * grid then shows read-only. A grid click or Enter scans ds for the first selected row and stores
 * its CARD_NO for CardNo. Enter also sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using System.Text;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
	[System.ComponentModel.DesignTimeVisible(true)]
	public class CMCardList : Priratec.Windows.Forms.CMForm
	{
        /// <summary>
        /// Reset to empty at the start of every selection scan, so it stays empty when no row is
        /// selected.
        /// </summary>
        private string _cardNo = "";
        /// <summary>
        /// 傳回會員卡號
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
        }

        /// <summary>
        /// Set this before the form loads, because the load handler runs the first search at once.
        /// Only the date part reaches the query.
        /// </summary>
        private DateTime _date = DateTime.Now;
        /// <summary>
        /// 代入日期進行比對
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        private CPanel panel1;
        private CLabel label1;
        private CLabel label2;
        private CLabel label3;
        private CTextBox4Button txtCardNo;
        private CTextBox txtName;
        private CTextBox txtPhone;
        private CCheckBox cbMock;
        private CButtonXP btnSearch;
        private CPanel panel2;
        private CPanel panel3;
        private CDataGrid cdbGrid1;
        private CButtonXP btnEnter;
        private CButtonXP btnClose;

		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Replaced by every search. SelectCardNo reads row indexes from its first table, so a
        /// search must run first; the load handler makes sure of that.
        /// </summary>
        private Priratec.Common.CommonVar.PriratecDataSet ds;
        private TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// 這個過程是由於設計工具支援所必須的
		/// 使用程式碼編輯器修改這個過程。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMCardList));
            this.panel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.cbMock = new Priratec.Windows.Forms.CCheckBox();
            this.txtCardNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.label3 = new Priratec.Windows.Forms.CLabel();
            this.label2 = new Priratec.Windows.Forms.CLabel();
            this.label1 = new Priratec.Windows.Forms.CLabel();
            this.txtName = new Priratec.Windows.Forms.CTextBox();
            this.txtPhone = new Priratec.Windows.Forms.CTextBox();
            this.panel2 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
            this.panel3 = new Priratec.Windows.Forms.CPanel();
            this.cdbGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cdbGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSearch, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbMock, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPhone, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCardNo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbMock
            // 
            resources.ApplyResources(this.cbMock, "cbMock");
            this.cbMock.Name = "cbMock";
            this.cbMock.UseCompatibleTextRendering = true;
            // 
            // txtCardNo
            // 
            this.txtCardNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtCardNo.BilNo = null;
            this.txtCardNo.BlankSearchType = EBlankSearchType.None;
            this.txtCardNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCardNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCardNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCardNo.ConditionType = EConditionType.None;
            this.txtCardNo.CustomLocalDataJoin = null;
            this.txtCardNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCardNo, "txtCardNo");
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.QueryWinID = "POSCARD";
            this.txtCardNo.SearchCaseSensitive = false;
            this.txtCardNo.TabStop = false;
            // 
            // label3
            // 
            this.label3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            this.label2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.UseCompatibleTextRendering = true;
            // 
            // label1
            // 
            this.label1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // txtName
            // 
            this.txtName.BorderColor = System.Drawing.Color.Empty;
            this.txtName.Enter2Tab = true;
            this.txtName.FormatNullText = true;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtPhone
            // 
            this.txtPhone.BorderColor = System.Drawing.Color.Empty;
            this.txtPhone.Enter2Tab = true;
            this.txtPhone.FormatNullText = true;
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnEnter);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEnter.BtnStyle = ((Priratec.Windows.Forms.XPStyle)(System.Drawing.ContentAlignment.TopRight));
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel3.Controls.Add(this.cdbGrid1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // cdbGrid1
            // 
            this.cdbGrid1.AllowNavigation = false;
            this.cdbGrid1.AllowSorting = false;
            this.cdbGrid1.AutoFillWidth = false;
            this.cdbGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cdbGrid1.CaptionVisible = false;
            this.cdbGrid1.DataMember = "Table";
            this.cdbGrid1.DBGridTableStyle = null;
            this.cdbGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cdbGrid1, "cdbGrid1");
            this.cdbGrid1.EntireRow = true;
            this.cdbGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cdbGrid1.InCellAutoComplete = false;
            this.cdbGrid1.InitWidth = true;
            this.cdbGrid1.MultiSelect = false;
            this.cdbGrid1.Name = "cdbGrid1";
            this.cdbGrid1.ResourceID = "EC.POSCARD";
            this.cdbGrid1.RowHeaderWidth = 54;
            this.cdbGrid1.AfterRefresh += new System.EventHandler(this.cdbGrid1_AfterRefresh);
            this.cdbGrid1.Click += new System.EventHandler(this.cdbGrid1_Click);
            this.cdbGrid1.DoubleClick += new System.EventHandler(this.cdbGrid1_DoubleClick);
            // 
            // CMCardList
            // 
            this.AcceptButton = this.btnEnter;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMCardList";
            this.SubmitForm += new System.EventHandler(this.btnEnter_Click);
            this.CloseForm += new System.EventHandler(this.btnClose_Click);
            this.Load += new System.EventHandler(this.CardList_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cdbGrid1)).EndInit();
            this.ResumeLayout(false);

		}

        
		public CMCardList()
		{
			// 
			// 設計工具支援所必須的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用過的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void CardList_Load(object sender, EventArgs e)
        {
            // With the boxes still empty, no extra conditions are added, so the first search lists
            // every card valid on Date.
            this.btnSearch_Click(this, EventArgs.Empty);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // When checked, each non-empty box adds a substring LIKE match; otherwise it adds an
            // exact match. All conditions are joined with AND. For example, the name O'Neil with
            // the box checked appends " AND POSCARD.NAME LIKE N'%O''Neil%'".
            if (this.cbMock.Checked)
            {
                if (!String.IsNullOrEmpty(this.txtCardNo.Text)) sb.Append(" AND POSCARD.CARD_NO LIKE N'%" + this.txtCardNo.Text.Replace("'", "''") + "%'");
                if (!String.IsNullOrEmpty(this.txtName.Text)) sb.Append(" AND POSCARD.NAME LIKE N'%" + this.txtName.Text.Replace("'", "''") + "%'");
                if (!String.IsNullOrEmpty(this.txtPhone.Text)) sb.Append(" AND POSCARD.TEL LIKE N'%" + this.txtPhone.Text.Replace("'", "''") + "%'");
            }
            else
            {
                if (!String.IsNullOrEmpty(this.txtCardNo.Text)) sb.Append(" AND POSCARD.CARD_NO = '" + this.txtCardNo.Text.Replace("'", "''") + "'");
                if (!String.IsNullOrEmpty(this.txtName.Text)) sb.Append(" AND POSCARD.NAME = '" + this.txtName.Text.Replace("'", "''") + "'");
                if (!String.IsNullOrEmpty(this.txtPhone.Text)) sb.Append(" AND POSCARD.TEL = '" + this.txtPhone.Text.Replace("'", "''") + "'");
            }

            // A card qualifies when BN_DD is on or before Date, EN_DD is null or on or after Date,
            // and SYSED_ID is not 'T'. A null SYSED_ID counts as 'F'.
            string sCardSQL = "SELECT POSCARD.CARD_NO, POSCARD.NAME, USER_ID, TEL FROM POSCARD INNER JOIN @GETMYPOSCARD FNTBL ON FNTBL.CARD_NO = POSCARD.CARD_NO " +
                " WHERE BN_DD<='" + this._date.ToString("yyyy-MM-dd") + "' and (EN_DD is NULL or EN_DD>='" + this._date.ToString("yyyy-MM-dd") + "') AND ISNULL(SYSED_ID,'F') <> 'T'" + sb.ToString();

            var oArgsCardDB = new Dictionary<string, object> { 
                { "CARD_SQL", sCardSQL }
            };

            ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Cust.rem" , oArgsCardDB);

            // The grid is rebound to the new data set, and then editing, adding and deleting are
            // turned off.
            this.cdbGrid1.RefreshDBGrid(ds);
            this.cdbGrid1.AllowDelete(false);
            this.cdbGrid1.AllowEdit(false);
            this.cdbGrid1.AllowNew(false);
        }

        private void btnEnter_Click(object sender, System.EventArgs e)
        {
            this.SelectCardNo();
            // OK is set even when no row was selected, so callers see an empty CardNo in that
            // case.
            this.DialogResult = DialogResult.OK;
        }

        private void SelectCardNo()
        {
            this._cardNo = "";
            // The first row index the grid reports as selected wins, and the scan stops there.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                if (this.cdbGrid1.IsSelected(i))
                {
                    this._cardNo = ds.Tables[0].Rows[i]["CARD_NO"].ToString();
                    break;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing does not clear _cardNo, so a number picked by an earlier row click can still
            // be read.
            this.Close();
        }

        private void cdbGrid1_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void cdbGrid1_Click(object sender, System.EventArgs e)
        {
            // Keeps CardNo in step with the row just clicked.
            this.SelectCardNo();
        }

        /// <summary>
        /// Runs after every refresh, so the four column widths are set again each time a search
        /// rebinds the grid.
        /// </summary>
        private void cdbGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            // 編號
            cdbGrid1.DBGridTableStyle.GridColumnStyles["CARD_NO"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            // 客戶簡稱
            cdbGrid1.DBGridTableStyle.GridColumnStyles["NAME"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cdbGrid1.DBGridTableStyle.GridColumnStyles["USER_ID"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cdbGrid1.DBGridTableStyle.GridColumnStyles["TEL"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
        }
	}
}
