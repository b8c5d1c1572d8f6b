/*
 * Hosts a CXPMBINFOBase editor in a dialog with a read-only header showing the current row's ITM
 * and its product code and name, plus one 确定 button. Nearly every public property and the
 * OnGetPrice event pass straight through to the embedded editor, so the dialog holds no data of
 * its own beyond the key and the next-row callback. Clicking the button asks the editor to accept
 * its input. The oGetNextRowHandle callback then decides whether the dialog moves on to another
 * row through RefreshInfo or closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec;
using Priratec.Common.Utility;
using Priratec.Windows.Forms;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// XP模板
    /// </summary>
    public class CXPMBINFOForm : CDialogForm
    {
        private CHBKEY CHBKEY1;
        /// <summary>
        /// Invoked on every accepted OK click without a null check, so it must be assigned before
        /// the user can press the button.
        /// </summary>
        public CXPMBINFOForm.GetNextRowHandle oGetNextRowHandle;

        private IContainer components = null;
        private CButtonXP cButtonXP1;
        private CXPMBINFOBase cxpmbinfoBase1;
        private CPanel panMB;
        private CTextBox txtTfItm;
        private CLabel cLabel3;
        private CTextBox txtPrdNo;
        private CLabel cLabel1;

        public CXPMBINFOForm(CHBKEY key)
        {

            InitializeComponent();
            // The key is handed to the editor, and the button registered with it, only after
            // InitializeComponent, because cxpmbinfoBase1 and cButtonXP1 do not exist before then.
            CHBKEY1 = key;
            cxpmbinfoBase1.CHBKEY1 = CHBKEY1;
            cxpmbinfoBase1.SetButton(cButtonXP1);
        }

        public DataRow SourceDr
        {
            get
            {
                return cxpmbinfoBase1.SourceDr;
            }
            set
            {
                cxpmbinfoBase1.SourceDr = value;
            }
        }

        public DataTable SourceDt
        {
            get
            {
                return cxpmbinfoBase1.SourceDt;
            }
            set
            {
                cxpmbinfoBase1.SourceDt = value;
            }
        }

        public DataRow DrHead
        {
            get
            {
                return cxpmbinfoBase1.DrHead;
            }
        }

        public string YH_NO
        {
            get
            {
                return cxpmbinfoBase1.YH_NO;
            }
            set
            {
                cxpmbinfoBase1.YH_NO = value;
            }
        }

        public DateTime BIL_DD
        {
            get
            {
                return cxpmbinfoBase1.BIL_DD;
            }
            set
            {
                cxpmbinfoBase1.BIL_DD = value;
            }
        }

        public DataTable Tf_dyh_xp
        {
            get
            {
                return cxpmbinfoBase1.Tf_dyh_xp;
            }
            set
            {
                cxpmbinfoBase1.Tf_dyh_xp = value;
            }
        }

        public bool IsAdd
        {
            get
            {
                return cxpmbinfoBase1.IsAdd;
            }
            set
            {
                cxpmbinfoBase1.IsAdd = value;
            }
        }

        public string ItmField
        {
            get
            {
                return cxpmbinfoBase1.ItmField;
            }
            set
            {
                cxpmbinfoBase1.ItmField = value;
            }
        }

        public string Msg
        {
            get
            {
                return cxpmbinfoBase1.Msg;
            }
            set
            {
                cxpmbinfoBase1.Msg = value;
            }
        }

        /// <summary>
        /// 单据状态为已核准时仅可修改的字段，欄位批次換色
        /// </summary>
        public string OnlyCanEditQty
        {
            get
            {
                return cxpmbinfoBase1.OnlyCanEditQty;
            }
            set
            {
                cxpmbinfoBase1.OnlyCanEditQty = value;
            }
        }       

        /// <summary>
        /// Subscriptions go directly onto the embedded editor's event, so the editor raises the
        /// handlers, and removing a handler here detaches it there.
        /// </summary>
        public event CXPMBINFO.GetpriceEventHandle OnGetPrice
        {
            add
            {
                this.cxpmbinfoBase1.OnGetPrice += value;
            }
            remove
            {
                this.cxpmbinfoBase1.OnGetPrice -= value;
            }
        }

        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            // When OK_Click returns false, the dialog stays open and the callback is not called.
            if (cxpmbinfoBase1.OK_Click())
            {
                // A true result keeps the dialog open and reloads the header and editor from
                // SourceDr; false ends the session with OK.
                if (this.oGetNextRowHandle(this))
                {
                    this.RefreshInfo();
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void CXPMBINFOForm_Load(object sender, EventArgs e)
        {
            cxpmbinfoBase1.SetFocus();
        }

        /// <summary>
        /// Load runs before the form is visible; focusing again on Shown applies once the controls
        /// are on screen.
        /// </summary>
        private void CXPMBINFOForm_Shown(object sender, EventArgs e)
        {
            cxpmbinfoBase1.SetFocus();
        }

        public void RefreshInfo()
        {
            // SourceDr must be set and must have ITM, PRD_NO and PRD_NAME columns; for PRD_NO A100
            // and PRD_NAME Bolt, the second box reads A100(Bolt).
            txtTfItm.Text = SourceDr["ITM"].ToString();
            txtPrdNo.Text = SourceDr["PRD_NO"].ToString() + "(" + SourceDr["PRD_NAME"].ToString() + ")";
            cxpmbinfoBase1.RefreshInfo();
        }

        /// <summary>
        /// The handler receives this dialog; returning true keeps it open for another row, and
        /// returning false closes it with OK.
        /// </summary>
        public delegate bool GetNextRowHandle(CXPMBINFOForm pCXPMBINFOForm);

        public void KEYADD()
        {
            cxpmbinfoBase1.KEYADD();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; panButton and panMain are inherited from CDialogForm and are only
        /// filled and resized here, with the editor filling panMain below the 33-pixel header
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.cButtonXP1 = new global::Priratec.Windows.Forms.CButtonXP();
            this.cxpmbinfoBase1 = new global::Priratec.Windows.Forms.CXPMBINFOBase();
            this.panMB = new Priratec.Windows.Forms.CPanel();
            this.txtPrdNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtTfItm = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.panMB.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.cButtonXP1);
            this.panButton.Location = new System.Drawing.Point(0, 425);
            this.panButton.Size = new System.Drawing.Size(632, 36);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cxpmbinfoBase1);
            this.panMain.Controls.Add(this.panMB);
            this.panMain.Size = new System.Drawing.Size(632, 423);
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            this.cButtonXP1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cButtonXP1.Location = new System.Drawing.Point(273, 3);
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.Size = new System.Drawing.Size(85, 30);
            this.cButtonXP1.TabIndex = 1;
            this.cButtonXP1.Text = "确定";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // cxpmbinfoBase1
            // 
            this.cxpmbinfoBase1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cxpmbinfoBase1.BIL_DD = new System.DateTime(((long)(0)));
            this.cxpmbinfoBase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cxpmbinfoBase1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cxpmbinfoBase1.IsAdd = false;
            this.cxpmbinfoBase1.ItmField = null;
            this.cxpmbinfoBase1.Location = new System.Drawing.Point(0, 33);
            this.cxpmbinfoBase1.Msg = null;
            this.cxpmbinfoBase1.Name = "cxpmbinfoBase1";
            this.cxpmbinfoBase1.OnlyCanEditQty = null;
            this.cxpmbinfoBase1.Size = new System.Drawing.Size(632, 390);
            this.cxpmbinfoBase1.SourceDr = null;
            this.cxpmbinfoBase1.SourceDt = null;
            this.cxpmbinfoBase1.TabIndex = 7;
            this.cxpmbinfoBase1.Tf_dyh_xp = null;
            this.cxpmbinfoBase1.YH_NO = null;
            // 
            // panMB
            // 
            this.panMB.BackColor = System.Drawing.Color.Transparent;
            this.panMB.Controls.Add(this.txtPrdNo);
            this.panMB.Controls.Add(this.cLabel1);
            this.panMB.Controls.Add(this.txtTfItm);
            this.panMB.Controls.Add(this.cLabel3);
            this.panMB.Cursor = System.Windows.Forms.Cursors.Default;
            this.panMB.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMB.Location = new System.Drawing.Point(0, 0);
            this.panMB.Name = "panMB";
            this.panMB.Size = new System.Drawing.Size(632, 33);
            this.panMB.TabIndex = 79;
            // 
            // txtPrdNo
            // 
            this.txtPrdNo.BorderColor = System.Drawing.Color.Empty;
            this.txtPrdNo.Enter2Tab = true;
            this.txtPrdNo.FormatNullText = true;
            this.txtPrdNo.Location = new System.Drawing.Point(264, 6);
            this.txtPrdNo.Name = "txtPrdNo";
            this.txtPrdNo.ReadOnly = true;
            this.txtPrdNo.Size = new System.Drawing.Size(277, 22);
            this.txtPrdNo.TabIndex = 6;
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel1.Location = new System.Drawing.Point(151, 7);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(99, 20);
            this.cLabel1.TabIndex = 5;
            this.cLabel1.Text = "货品代号(名称)";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtTfItm
            // 
            this.txtTfItm.BorderColor = System.Drawing.Color.Empty;
            this.txtTfItm.Enter2Tab = true;
            this.txtTfItm.FormatNullText = true;
            this.txtTfItm.Location = new System.Drawing.Point(80, 6);
            this.txtTfItm.Name = "txtTfItm";
            this.txtTfItm.ReadOnly = true;
            this.txtTfItm.Size = new System.Drawing.Size(45, 22);
            this.txtTfItm.TabIndex = 4;
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel3.Location = new System.Drawing.Point(8, 7);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(62, 20);
            this.cLabel3.TabIndex = 3;
            this.cLabel3.Text = "表身项次";
            this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // CXPMBINFOForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(632, 461);
            this.Name = "CXPMBINFOForm";
            this.Text = "模板信息";
            this.Load += new System.EventHandler(this.CXPMBINFOForm_Load);
            this.Shown += new System.EventHandler(this.CXPMBINFOForm_Shown);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panMB.ResumeLayout(false);
            this.panMB.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
