/*
 * Builds the receiver-address dialog. A grid holds the province, city and county lookup boxes on
 * the first row, the address (spanning five columns) and zip code on the second, and the
 * consignee, mobile and phone on the third, with 3-pixel spacer rows and columns between them. A
 * panel docked at the bottom holds the confirm and exit buttons. txtCot is a hidden lookup placed
 * outside the grid. Every lookup box routes its KeyPress, Leave and FormatString events, and all
 * but txtCot their Enter event, to handlers in the form's other partial file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public partial class CMUpdateReceiverAddress
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer's component container, and only if one
            // was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designed
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtShCellNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.cLabel26 = new Priratec.Windows.Forms.CLabel();
            this.txtSdConName = new Priratec.Windows.Forms.CTextBox();
            this.cLabel23 = new Priratec.Windows.Forms.CLabel();
            this.txtProv = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel22 = new Priratec.Windows.Forms.CLabel();
            this.txtCity = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel34 = new Priratec.Windows.Forms.CLabel();
            this.txtCoun = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.txtShAdr = new Priratec.Windows.Forms.CTextBox();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.txtShZip = new Priratec.Windows.Forms.CTextBox();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.txtShTelNo = new Priratec.Windows.Forms.CTextBox();
            this.txtCot = new Priratec.Windows.Forms.CTextBox4Button();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 11;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtShCellNo, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel13, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel26, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtSdConName, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel23, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtProv, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel22, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCity, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel34, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCoun, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel14, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtShAdr, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 8, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtShZip, 10, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel12, 8, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtShTelNo, 10, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(577, 77);
            this.tableLayoutPanel1.TabIndex = 88;
            // 
            // txtShCellNo
            // 
            this.txtShCellNo.BorderColor = System.Drawing.Color.Empty;
            this.txtShCellNo.DataMember = null;
            this.txtShCellNo.Enter2Tab = true;
            this.txtShCellNo.FormatNullText = true;
            this.txtShCellNo.Location = new System.Drawing.Point(268, 53);
            this.txtShCellNo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtShCellNo.MaxLength = 32767;
            this.txtShCellNo.Name = "txtShCellNo";
            this.txtShCellNo.Size = new System.Drawing.Size(114, 22);
            this.txtShCellNo.TabIndex = 88;
            // 
            // cLabel13
            // 
            this.cLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel13.AutoSize = true;
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel13.Location = new System.Drawing.Point(197, 53);
            this.cLabel13.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.Size = new System.Drawing.Size(62, 22);
            this.cLabel13.TabIndex = 74;
            this.cLabel13.Text = "移动电话";
            this.cLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // cLabel26
            // 
            this.cLabel26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel26.AutoSize = true;
            this.cLabel26.BorderColor = System.Drawing.Color.Empty;
            this.cLabel26.DataMember = null;
            this.cLabel26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel26.Location = new System.Drawing.Point(17, 53);
            this.cLabel26.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.Size = new System.Drawing.Size(48, 22);
            this.cLabel26.TabIndex = 75;
            this.cLabel26.Text = "收货人";
            this.cLabel26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // txtSdConName
            // 
            this.txtSdConName.BorderColor = System.Drawing.Color.Empty;
            this.txtSdConName.DataMember = null;
            this.txtSdConName.Enter2Tab = true;
            this.txtSdConName.FormatNullText = true;
            this.txtSdConName.Location = new System.Drawing.Point(74, 53);
            this.txtSdConName.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtSdConName.MaxLength = 32767;
            this.txtSdConName.Name = "txtSdConName";
            this.txtSdConName.Size = new System.Drawing.Size(114, 22);
            this.txtSdConName.TabIndex = 89;
            // 
            // cLabel23
            // 
            this.cLabel23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel23.AutoSize = true;
            this.cLabel23.BorderColor = System.Drawing.Color.Empty;
            this.cLabel23.DataMember = null;
            this.cLabel23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel23.Location = new System.Drawing.Point(3, 0);
            this.cLabel23.Name = "cLabel23";
            this.cLabel23.Size = new System.Drawing.Size(62, 23);
            this.cLabel23.TabIndex = 81;
            this.cLabel23.Text = "目的省份";
            this.cLabel23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel23.UseCompatibleTextRendering = true;
            // 
            // txtProv
            // 
            this.txtProv.BackColor = System.Drawing.SystemColors.Window;
            this.txtProv.BilNo = null;
            this.txtProv.BlankSearchType = EBlankSearchType.NotSearch;
            this.txtProv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProv.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtProv.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtProv.ConditionType = EConditionType.Filter;
            this.txtProv.CustomLocalDataJoin = null;
            this.txtProv.CustomQueryWinItem = null;
            this.txtProv.DataMember = null;
            this.txtProv.Location = new System.Drawing.Point(74, 1);
            this.txtProv.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtProv.Name = "txtProv";
            this.txtProv.PGM = null;
            this.txtProv.QueryWinID = "ADR_PROV";
            this.txtProv.RowFilter = null;
            this.txtProv.SearchCaseSensitive = false;
            this.txtProv.Size = new System.Drawing.Size(114, 22);
            this.txtProv.TabIndex = 88;
            this.txtProv.TabStop = false;
            this.txtProv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProv_KeyPress);
            this.txtProv.Enter += new System.EventHandler(this.txtProv_Enter);
            this.txtProv.Leave += new System.EventHandler(this.txtProv_Leave);
            this.txtProv.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtProv_FormatString);
            // 
            // cLabel22
            // 
            this.cLabel22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel22.AutoSize = true;
            this.cLabel22.BorderColor = System.Drawing.Color.Empty;
            this.cLabel22.DataMember = null;
            this.cLabel22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel22.Location = new System.Drawing.Point(197, 1);
            this.cLabel22.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.Size = new System.Drawing.Size(62, 22);
            this.cLabel22.TabIndex = 80;
            this.cLabel22.Text = "目的城市";
            this.cLabel22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // txtCity
            // 
            this.txtCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtCity.BilNo = null;
            this.txtCity.BlankSearchType = EBlankSearchType.NotSearch;
            this.txtCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCity.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCity.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCity.ConditionType = EConditionType.Filter;
            this.txtCity.CustomLocalDataJoin = null;
            this.txtCity.CustomQueryWinItem = null;
            this.txtCity.DataMember = null;
            this.txtCity.Location = new System.Drawing.Point(268, 1);
            this.txtCity.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtCity.Name = "txtCity";
            this.txtCity.PGM = null;
            this.txtCity.QueryWinID = "ADR_CITY";
            this.txtCity.RowFilter = null;
            this.txtCity.SearchCaseSensitive = false;
            this.txtCity.Size = new System.Drawing.Size(114, 22);
            this.txtCity.TabIndex = 88;
            this.txtCity.TabStop = false;
            this.txtCity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCity_KeyPress);
            this.txtCity.Enter += new System.EventHandler(this.txtCity_Enter);
            this.txtCity.Leave += new System.EventHandler(this.txtCity_Leave);
            this.txtCity.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCity_FormatString);
            // 
            // cLabel34
            // 
            this.cLabel34.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel34.AutoSize = true;
            this.cLabel34.BorderColor = System.Drawing.Color.Empty;
            this.cLabel34.DataMember = null;
            this.cLabel34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel34.Location = new System.Drawing.Point(391, 1);
            this.cLabel34.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.Size = new System.Drawing.Size(62, 22);
            this.cLabel34.TabIndex = 85;
            this.cLabel34.Text = "区县名称";
            this.cLabel34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // txtCoun
            // 
            this.txtCoun.BackColor = System.Drawing.SystemColors.Window;
            this.txtCoun.BilNo = null;
            this.txtCoun.BlankSearchType = EBlankSearchType.NotSearch;
            this.txtCoun.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCoun.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCoun.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCoun.ConditionType = EConditionType.Filter;
            this.txtCoun.CustomLocalDataJoin = null;
            this.txtCoun.CustomQueryWinItem = null;
            this.txtCoun.DataMember = null;
            this.txtCoun.Location = new System.Drawing.Point(462, 1);
            this.txtCoun.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtCoun.Name = "txtCoun";
            this.txtCoun.PGM = null;
            this.txtCoun.QueryWinID = "ADR_COUN";
            this.txtCoun.RowFilter = null;
            this.txtCoun.SearchCaseSensitive = false;
            this.txtCoun.Size = new System.Drawing.Size(114, 22);
            this.txtCoun.TabIndex = 88;
            this.txtCoun.TabStop = false;
            this.txtCoun.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCoun_KeyPress);
            this.txtCoun.Enter += new System.EventHandler(this.txtCoun_Enter);
            this.txtCoun.Leave += new System.EventHandler(this.txtCoun_Leave);
            this.txtCoun.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCoun_FormatString);
            // 
            // cLabel14
            // 
            this.cLabel14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel14.AutoSize = true;
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.DataMember = null;
            this.cLabel14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel14.Location = new System.Drawing.Point(3, 27);
            this.cLabel14.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.Size = new System.Drawing.Size(62, 22);
            this.cLabel14.TabIndex = 84;
            this.cLabel14.Text = "收货地址";
            this.cLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // txtShAdr
            // 
            this.txtShAdr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShAdr.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtShAdr, 5);
            this.txtShAdr.DataMember = null;
            this.txtShAdr.Enter2Tab = true;
            this.txtShAdr.FormatNullText = true;
            this.txtShAdr.Location = new System.Drawing.Point(74, 27);
            this.txtShAdr.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtShAdr.MaxLength = 32767;
            this.txtShAdr.Name = "txtShAdr";
            this.txtShAdr.Size = new System.Drawing.Size(308, 22);
            this.txtShAdr.TabIndex = 88;
            // 
            // cLabel11
            // 
            this.cLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel11.AutoSize = true;
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.DataMember = null;
            this.cLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel11.Location = new System.Drawing.Point(420, 27);
            this.cLabel11.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.Size = new System.Drawing.Size(33, 22);
            this.cLabel11.TabIndex = 73;
            this.cLabel11.Text = "邮编";
            this.cLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // txtShZip
            // 
            this.txtShZip.BorderColor = System.Drawing.Color.Empty;
            this.txtShZip.DataMember = null;
            this.txtShZip.Enter2Tab = true;
            this.txtShZip.FormatNullText = true;
            this.txtShZip.Location = new System.Drawing.Point(462, 27);
            this.txtShZip.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtShZip.MaxLength = 32767;
            this.txtShZip.Name = "txtShZip";
            this.txtShZip.Size = new System.Drawing.Size(114, 22);
            this.txtShZip.TabIndex = 88;
            // 
            // cLabel12
            // 
            this.cLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel12.AutoSize = true;
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel12.Location = new System.Drawing.Point(420, 53);
            this.cLabel12.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.Size = new System.Drawing.Size(33, 22);
            this.cLabel12.TabIndex = 38;
            this.cLabel12.Text = "电话";
            this.cLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // txtShTelNo
            // 
            this.txtShTelNo.BorderColor = System.Drawing.Color.Empty;
            this.txtShTelNo.DataMember = null;
            this.txtShTelNo.Enter2Tab = true;
            this.txtShTelNo.FormatNullText = true;
            this.txtShTelNo.Location = new System.Drawing.Point(462, 53);
            this.txtShTelNo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtShTelNo.MaxLength = 32767;
            this.txtShTelNo.Name = "txtShTelNo";
            this.txtShTelNo.Size = new System.Drawing.Size(114, 22);
            this.txtShTelNo.TabIndex = 88;
            // 
            // txtCot
            // 
            this.txtCot.BackColor = System.Drawing.SystemColors.Window;
            this.txtCot.BilNo = null;
            this.txtCot.BlankSearchType = EBlankSearchType.NotSearch;
            this.txtCot.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCot.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCot.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCot.ConditionType = EConditionType.Filter;
            this.txtCot.CustomLocalDataJoin = null;
            this.txtCot.CustomQueryWinItem = null;
            this.txtCot.DataMember = null;
            this.txtCot.Location = new System.Drawing.Point(111, 134);
            this.txtCot.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtCot.Name = "txtCot";
            this.txtCot.PGM = null;
            this.txtCot.QueryWinID = "ADR_COT";
            this.txtCot.RowFilter = null;
            this.txtCot.SearchCaseSensitive = false;
            this.txtCot.Size = new System.Drawing.Size(114, 22);
            this.txtCot.TabIndex = 86;
            this.txtCot.TabStop = false;
            this.txtCot.Visible = false;
            this.txtCot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCot_KeyPress);
            this.txtCot.Leave += new System.EventHandler(this.txtCot_Leave);
            this.txtCot.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCot_FormatString);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(503, 8);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 24);
            this.btnClose.TabIndex = 90;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(416, 8);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 24);
            this.btnOK.TabIndex = 89;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnOK);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 95);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(598, 41);
            this.cPanel1.TabIndex = 91;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(598, 3);
            this.cPanel2.TabIndex = 91;
            // 
            // CMUpdateReceiverAddress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(598, 136);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtCot);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMUpdateReceiverAddress";
            this.Text = "修改收货地址";
            this.Load += new System.EventHandler(this.CMUpdateReceiverAddress_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox txtShTelNo;
        private CTextBox txtShCellNo;
        private CTextBox4Button txtCoun;
        private CTextBox4Button txtCity;
        private CTextBox4Button txtProv;
        private CLabel cLabel12;
        private CLabel cLabel14;
        private CLabel cLabel23;
        private CLabel cLabel34;
        private CLabel cLabel22;
        private CLabel cLabel13;
        /// <summary>
        /// Hidden lookup that still takes part in the cascade: other handlers read and write its
        /// Text to filter provinces.
        /// </summary>
        private CTextBox4Button txtCot;
        private CTextBox txtShAdr;
        private CLabel cLabel26;
        private CTextBox txtSdConName;
        private CLabel cLabel11;
        private CTextBox txtShZip;
        private CButtonXP btnClose;
        private CButtonXP btnOK;
        private CPanel cPanel1;
        private CPanel cPanel2;
    }
}
