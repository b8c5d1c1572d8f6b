/*
 * Lets the user pick the audit flow for a bill and returns it to the caller through the public No
 * and Ver fields. With cRadioButton2, the default, a row is chosen from the MF_DTLC flows loaded
 * from "Auditing.rem". With cRadioButton3, clicking opens SYSAuditCustomMng to build a custom
 * flow, which is kept in _dsUsr. Submit, or a double-click on a grid row, copies DTSH_NO and
 * VER_NO from the chosen source and sets DialogResult to Yes.
 */
namespace Priratec.Windows.Forms
{
    public class SYSAuditingMng : Priratec.Windows.Forms.CDialogForm
    {
        private System.ComponentModel.IContainer components;
        private CButtonXP btnSub;
        private CButtonXP btnClose;
        private CPanel cPanel1;
        private CPanel cPanel3;
        private CDataGrid cDataGrid1;
        private CPanel cPanel2;
        private CGroupBox cGroupBox1;
        private CRadioButton cRadioButton2;
        private CRadioButton cRadioButton1;
        private CRadioButton cRadioButton3;
        
        private Priratec.Common.CommonVar.PriratecDataSet _ds=new Priratec.Common.CommonVar.PriratecDataSet() ;
        /// <summary>
        /// 审核单单号
        /// </summary>
        public string No=string.Empty;
        /// <summary>
        /// 审核单版本号
        /// </summary>
        public string Ver = string.Empty;
        /// <summary>
        /// 审核单号
        /// </summary>
        public string BilId = string.Empty;

        /// <summary>
        /// Starts empty and is passed to SYSAuditCustomMng each time that dialog opens. It is
        /// replaced only when that dialog returns OK.
        /// </summary>
        public Priratec.Common.CommonVar.PriratecDataSet _dsUsr = new Priratec.Common.CommonVar.PriratecDataSet(); 

        //構造函數
        public SYSAuditingMng()
        {
            InitializeComponent();
        }

        #region 窗體事件
        
        private void SysAuditingMng_Load(object sender, System.EventArgs e)
        {
            _ds = Priratec.RemotingManagement.Data.CRemotingDataManager.Load("Auditing.rem", null);
            cDataGrid1.RefreshDBGrid(_ds);
        }

        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Every cell is read-only, so the grid serves only to pick a row.
            e.EnableCellValue = false;
        }

        private void cDataGrid1_DBGridRowDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            // The double-click runs the same checks as submit, using whichever radio option is
            // checked.
            btnSub_Click(null, null);
        }
        
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void btnSub_Click(object sender, System.EventArgs e)
        {
            bool isFind = true;
            // When cRadioButton1 is checked, neither branch runs, so isFind stays true and the
            // dialog returns Yes with No and Ver unchanged.
            if(cRadioButton2.Checked)
            {
                System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[_ds, cDataGrid1.DataMember];
                // Position is -1 when the grid has no rows, which counts as no flow selected.
                if(cm.Position>=0)
                {
                    System.Data.DataRow dr=((System.Data.DataRowView)cm.Current).Row;
                    this.No=dr["DTSH_NO"].ToString();
                    this.Ver=dr["VER_NO"].ToString();
                }
                else
                {
                    isFind=false;
                }
            }
            else if(cRadioButton3.Checked)
            {
                // Only the first MF_DTLC row is read. SYSAuditCustomMng adds exactly one header
                // row when it builds a new flow.
                if(_dsUsr.Tables["MF_DTLC"].Rows.Count>0)
                {
                    this.No=_dsUsr.Tables["MF_DTLC"].Rows[0]["DTSH_NO"].ToString();
                    this.Ver=_dsUsr.Tables["MF_DTLC"].Rows[0]["VER_NO"].ToString();
                }
                else
                {
                    isFind=false;
                }
            }
            if(isFind)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            else
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager.GetResource("SYS.SYSAUDITBILLMNG.XZDTLC"));
            }
        }

        private void cRadioButton3_Click(object sender, System.EventArgs e)
        {
            // Opens on every click, even when the option is already checked, so an earlier custom
            // flow can be edited again.
            using(Priratec.Windows.Forms.SYSAuditCustomMng f=new Priratec.Windows.Forms.SYSAuditCustomMng())
            {
                f._ds=_dsUsr;
                if(f.ShowDialog()==System.Windows.Forms.DialogResult.OK)
                {
                    // Needed because the custom dialog may swap in a newly loaded dataset. When it
                    // edited the passed-in dataset instead, this is the same object, and its edits
                    // remain even if the user cancels.
                    _dsUsr=f._ds;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Priratec.Windows.Forms.SYSAuditingMng));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.cRadioButton3 = new Priratec.Windows.Forms.CRadioButton();
            this.cRadioButton2 = new Priratec.Windows.Forms.CRadioButton();
            this.cRadioButton1 = new Priratec.Windows.Forms.CRadioButton();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnSub = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnSub);
            this.panButton.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "MF_DTLC";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "DTSH_NO\nVER_NO\nNAME";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.AUDIT";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.DBGridRowDoubleClick += new Priratec.Windows.Forms.GridDoubleClickEventHandler(this.cDataGrid1_DBGridRowDoubleClick);
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cRadioButton3);
            this.cGroupBox1.Controls.Add(this.cRadioButton2);
            this.cGroupBox1.Controls.Add(this.cRadioButton1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cRadioButton3
            // 
            resources.ApplyResources(this.cRadioButton3, "cRadioButton3");
            this.cRadioButton3.Name = "cRadioButton3";
            this.cRadioButton3.UseCompatibleTextRendering = true;
            this.cRadioButton3.UseVisualStyleBackColor = true;
            this.cRadioButton3.Click += new System.EventHandler(this.cRadioButton3_Click);
            // 
            // cRadioButton2
            // 
            this.cRadioButton2.Checked = true;
            resources.ApplyResources(this.cRadioButton2, "cRadioButton2");
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.TabStop = true;
            this.cRadioButton2.UseCompatibleTextRendering = true;
            this.cRadioButton2.UseVisualStyleBackColor = true;
            // 
            // cRadioButton1
            // 
            resources.ApplyResources(this.cRadioButton1, "cRadioButton1");
            this.cRadioButton1.Name = "cRadioButton1";
            this.cRadioButton1.UseCompatibleTextRendering = true;
            this.cRadioButton1.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSub
            // 
            this.btnSub.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSub.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnSub, "btnSub");
            this.btnSub.Name = "btnSub";
            this.btnSub.UseVisualStyleBackColor = true;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // SYSAuditingMng
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "SYSAuditingMng";
            this.Load += new System.EventHandler(this.SysAuditingMng_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
