/*
 * A modal dialog that shows the kind, code and number of the invoice about to be printed so the
 * user can match them against the paper loaded in the printer. Callers set infoKind, infoTypeCode,
 * infoNumber, printType and TaxMNO before showing it. Load copies those values into labels, and
 * Confirm passes them to MonInteTicketHelper.PrintTax. Confirm closes with OK whether printing
 * fails or succeeds, and Cancel closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using static Priratec.Windows.Forms.UC.MonInteTicketEntity;

namespace Priratec.Windows.Forms.UC
{
    public class MonInteTicketPrintConfirm1 : CForm
    {
        private System.ComponentModel.IContainer components = null;
        private CLabel cLabel1;
        private TableLayoutPanel tableLayoutPanel1;
        private CButtonXP cBut_Confirm;
        private CButtonXP cBut_Cancel;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLab_kind;
        private CLabel cLab_code;
        private CLabel cLab_NO;

        public MonInteTicketPrintConfirm1()
        {
            InitializeComponent();
        }
        
        #region Event

        private void MonInteTicketPrintConfirm_Load(object sender, EventArgs e)
        {
            // The kind 2 shows ordinary invoice and 51 shows electronic ticket. Any other value,
            // including 0, keeps the special-invoice text.
            string tmpKind = "专用发票";
            if (infoKind == 2)
            {
                tmpKind = "普通发票";
            }
            if (infoKind == 51)
            {
                tmpKind = "电子票";
            }
            cLab_kind.Text = tmpKind;
            cLab_code.Text = infoTypeCode;
            cLab_NO.Text = infoNumber;
        }
        /// <summary>
        /// Forwarded unchanged as the second argument of PrintTax.
        /// </summary>
        public string TaxMNO { get; set; }
        private void cBut_Confirm_Click(object sender, EventArgs e)
        {
            ReturnMessage rtnMsg = MonInteTicketHelper.PrintTax(new PrintTax_In()
            {
                infoKind = this.infoKind ,
                infoTypeCode = this.infoTypeCode ,
                infoNumber =this.infoNumber,
                printType =this.printType,
                confirmWin=0
            },TaxMNO );
            if(!rtnMsg.RetIsSucess)
            {
                CMessageBox.Show("打印出错：" + rtnMsg.RetMsg, "提示");
            }
            else
            {
                // Runs only after a successful print. It records the print switch "T", the current
                // user, the local time as yyyy-MM-dd HH:mm:ss and the invoice number through the
                // remote dataset update.
                Dictionary<string, object> paramLa = new Dictionary<string, object>();
                paramLa.Add("INV_NO_PRINT", "INV_NO_PRINT");
                paramLa.Add("PRT_SW", "T");
                paramLa.Add("PRT_USR", LoginUserHelper.USERID);
                paramLa.Add("PRT_DATE", (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                paramLa.Add("INV_NO", infoNumber);
                Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", null, paramLa);
                CMessageBox.Show("打印成功！", "提示");
            }
            // Reached after either branch, so callers get OK even when the print error message was
            // shown.
            this.DialogResult = DialogResult.OK;
        }

        private void cBut_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        public Int16 infoKind { get; set; }
        public String infoTypeCode { get; set; }
        public String infoNumber { get; set; }
        public Int16 printType { get; set; }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cLabel1 = new CLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.cLabel4 = new CLabel();
            this.cLab_kind = new CLabel();
            this.cLab_code = new CLabel();
            this.cLab_NO = new CLabel();
            this.cBut_Confirm = new CButtonXP();
            this.cBut_Cancel = new CButtonXP();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = Color.Empty;
            this.cLabel1.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLabel1.Location = new Point(55, 28);
            this.cLabel1.Margin = new Padding(4, 0, 4, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new Size(385, 121);
            this.cLabel1.TabIndex = 3;
            this.cLabel1.Text = "   现在显示的为将要开具的发票的种类、代码、号码，请认真核对装入打印机中的纸质发票的种类、代码、号码是否与之一致，如一致，可执行打印操作；如不一致，请予以更换。请确认是否填开本张发票？";
            this.cLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLab_kind, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLab_code, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLab_NO, 1, 2);
            this.tableLayoutPanel1.Location = new Point(5, 171);
            this.tableLayoutPanel1.Margin = new Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new Size(435, 92);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = Color.Empty;
            this.cLabel2.Dock = DockStyle.Fill;
            this.cLabel2.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLabel2.Location = new Point(4, 0);
            this.cLabel2.Margin = new Padding(4, 0, 4, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new Size(209, 29);
            this.cLabel2.TabIndex = 0;
            this.cLabel2.Text = "发票种类：";
            this.cLabel2.TextAlign = ContentAlignment.MiddleRight;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = Color.Empty;
            this.cLabel3.Dock = DockStyle.Fill;
            this.cLabel3.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLabel3.Location = new Point(4, 29);
            this.cLabel3.Margin = new Padding(4, 0, 4, 0);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new Size(209, 29);
            this.cLabel3.TabIndex = 1;
            this.cLabel3.Text = "发票代码：";
            this.cLabel3.TextAlign = ContentAlignment.MiddleRight;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = Color.Empty;
            this.cLabel4.Dock = DockStyle.Fill;
            this.cLabel4.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLabel4.Location = new Point(4, 58);
            this.cLabel4.Margin = new Padding(4, 0, 4, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new Size(209, 34);
            this.cLabel4.TabIndex = 2;
            this.cLabel4.Text = "发票号码：";
            this.cLabel4.TextAlign = ContentAlignment.MiddleRight;
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLab_kind
            // 
            this.cLab_kind.BorderColor = Color.Empty;
            this.cLab_kind.Dock = DockStyle.Fill;
            this.cLab_kind.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLab_kind.ForeColor = Color.Magenta;
            this.cLab_kind.Location = new Point(221, 0);
            this.cLab_kind.Margin = new Padding(4, 0, 4, 0);
            this.cLab_kind.Name = "cLab_kind";
            this.cLab_kind.Size = new Size(210, 29);
            this.cLab_kind.TabIndex = 3;
            this.cLab_kind.Text = "专用发票";
            this.cLab_kind.TextAlign = ContentAlignment.MiddleLeft;
            this.cLab_kind.UseCompatibleTextRendering = true;
            // 
            // cLab_code
            // 
            this.cLab_code.BorderColor = Color.Empty;
            this.cLab_code.Dock = DockStyle.Fill;
            this.cLab_code.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLab_code.ForeColor = Color.Magenta;
            this.cLab_code.Location = new Point(221, 29);
            this.cLab_code.Margin = new Padding(4, 0, 4, 0);
            this.cLab_code.Name = "cLab_code";
            this.cLab_code.Size = new Size(210, 29);
            this.cLab_code.TabIndex = 4;
            this.cLab_code.TextAlign = ContentAlignment.MiddleLeft;
            this.cLab_code.UseCompatibleTextRendering = true;
            // 
            // cLab_NO
            // 
            this.cLab_NO.BorderColor = Color.Empty;
            this.cLab_NO.Dock = DockStyle.Fill;
            this.cLab_NO.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cLab_NO.ForeColor = Color.Magenta;
            this.cLab_NO.Location = new Point(221, 58);
            this.cLab_NO.Margin = new Padding(4, 0, 4, 0);
            this.cLab_NO.Name = "cLab_NO";
            this.cLab_NO.Size = new Size(210, 34);
            this.cLab_NO.TabIndex = 5;
            this.cLab_NO.TextAlign = ContentAlignment.MiddleLeft;
            this.cLab_NO.UseCompatibleTextRendering = true;
            // 
            // cBut_Confirm
            // 
            this.cBut_Confirm.AdjustImageLocation = new Point(0, 0);
            this.cBut_Confirm.BtnStyle = XPStyle.Silver;
            this.cBut_Confirm.Location = new Point(292, 300);
            this.cBut_Confirm.Margin = new Padding(4, 4, 4, 4);
            this.cBut_Confirm.Name = "cBut_Confirm";
            this.cBut_Confirm.Size = new Size(88, 31);
            this.cBut_Confirm.TabIndex = 5;
            this.cBut_Confirm.Text = "确认";
            this.cBut_Confirm.UseVisualStyleBackColor = true;
            this.cBut_Confirm.Click += new EventHandler(this.cBut_Confirm_Click);
            // 
            // cBut_Cancel
            // 
            this.cBut_Cancel.AdjustImageLocation = new Point(0, 0);
            this.cBut_Cancel.Location = new Point(396, 300);
            this.cBut_Cancel.Margin = new Padding(4, 4, 4, 4);
            this.cBut_Cancel.Name = "cBut_Cancel";
            this.cBut_Cancel.Size = new Size(88, 31);
            this.cBut_Cancel.TabIndex = 6;
            this.cBut_Cancel.Text = "取消";
            this.cBut_Cancel.UseVisualStyleBackColor = true;
            this.cBut_Cancel.Click += new EventHandler(this.cBut_Cancel_Click);
            // 
            // MonInteTicketPrintConfirm1
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.ClientSize = new Size(531, 351);
            this.Controls.Add(this.cBut_Cancel);
            this.Controls.Add(this.cBut_Confirm);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.cLabel1);
            this.Margin = new Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonInteTicketPrintConfirm1";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发票号码确认";
            this.Load += new EventHandler(this.MonInteTicketPrintConfirm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
