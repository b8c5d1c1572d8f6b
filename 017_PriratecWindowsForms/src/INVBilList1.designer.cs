using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Design;
using Priratec.Global;
using Priratec.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;
using Priratec;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    public partial class INVBilList1 : CMForm, IDesDesign
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVBilList1));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCusNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblWh = new Priratec.Windows.Forms.CLabel();
            this.txtWh = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblCust = new Priratec.Windows.Forms.CLabel();
            this.txtWnOut = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblWhout = new Priratec.Windows.Forms.CLabel();
            this.chkPrdWh = new Priratec.Windows.Forms.CCheckBox();
            this.chkPrdtABC = new Priratec.Windows.Forms.CCheckBox();
            this.chkCopyQty = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.lstRecordStyle = new Priratec.Windows.Forms.CComboBox();
            this.txtCusNo2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblCusNo2 = new Priratec.Windows.Forms.CLabel();
            this.cTxtBoxZDWH = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabZDWH = new Priratec.Windows.Forms.CLabel();
            this.lblWhin = new Priratec.Windows.Forms.CLabel();
            this.txtWhIn = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblCWout = new Priratec.Windows.Forms.CLabel();
            this.txtCWOut = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblCWin = new Priratec.Windows.Forms.CLabel();
            this.txtCWIn = new Priratec.Windows.Forms.CTextBox4Button();
            this.lbSalNo = new Priratec.Windows.Forms.CLabel();
            this.txtSalNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtDep = new Priratec.Windows.Forms.CTextBox4Button();
            this.lbDep = new Priratec.Windows.Forms.CLabel();
            this.lblCW = new Priratec.Windows.Forms.CLabel();
            this.txtCW = new Priratec.Windows.Forms.CTextBox4Button();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.btnBack = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.cLabel26 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.lblDate = new Priratec.Windows.Forms.CLabel();
            this.txtCusNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.txtCusNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.lstCurID = new Priratec.Windows.Forms.CComboBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.txtEstDDB = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.txtEstDDE = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.txtBilNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel25 = new Priratec.Windows.Forms.CLabel();
            this.txtBilNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtPrdNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdMarkE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdMarkB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdName = new Priratec.Windows.Forms.CTextBox();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.txtPoSoNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.txtPoSoNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.txtWhQuery = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.txtBillType = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtSupPrdB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.txtSupPrdE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel23 = new Priratec.Windows.Forms.CLabel();
            this.txtSendWhB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel24 = new Priratec.Windows.Forms.CLabel();
            this.txtSendWhE = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCusSo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel22 = new Priratec.Windows.Forms.CLabel();
            this.cLabel27 = new Priratec.Windows.Forms.CLabel();
            this.txtCasnNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtIndxB = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtCasnNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtIndxE = new Priratec.Windows.Forms.CTextBox4Button();
            this.chkIdx0 = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel28 = new Priratec.Windows.Forms.CLabel();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.txtMark1 = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtMark2 = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel29 = new Priratec.Windows.Forms.CLabel();
            this.txtBillDDB = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.txtBillDDE = new Priratec.Windows.Forms.CDateTimeTextBox();
            this.chkIsIC = new Priratec.Windows.Forms.CCheckBox();
            this.cPanel7 = new Priratec.Windows.Forms.CPanel();
            this.btnSaveDftCdn = new Priratec.Windows.Forms.CButtonXP();
            this.btnClear = new Priratec.Windows.Forms.CButtonXP();
            this.btnQuery = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel30 = new Priratec.Windows.Forms.CLabel();
            this.txt_rem = new Priratec.Windows.Forms.CTextBox();
            this.lbl_group_dep = new Priratec.Windows.Forms.CLabel();
            this.txt_group_dep = new Priratec.Windows.Forms.CTextBox4Button();
            this.pnlTop = new Priratec.Windows.Forms.CPanel();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel7.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.SuspendLayout();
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
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.PaintRowNum = true;
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.ShowRowHeaderCheckBox = true;
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.LoadCustomFields += new System.EventHandler(this.cDataGrid1_LoadCustomFields);
            this.cDataGrid1.Click += new System.EventHandler(this.cDataGrid1_Click);
            this.cDataGrid1.Enter += new System.EventHandler(this.cDataGrid1_Enter);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            this.cPanel2.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The column count stood in the form resources (LayoutSettings), which Mono cannot apply.
            this.tableLayoutPanel1.ColumnCount = 15;
            this.tableLayoutPanel1.Controls.Add(this.txtCusNo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblWh, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtWh, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCust, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtWnOut, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWhout, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkPrdWh, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkPrdtABC, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkCopyQty, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.lstRecordStyle, 8, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtCusNo2, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCusNo2, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.cTxtBoxZDWH, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.cLabZDWH, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblWhin, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtWhIn, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCWout, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCWOut, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCWin, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCWIn, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbSalNo, 13, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSalNo, 14, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtDep, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbDep, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCW, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCW, 5, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtCusNo
            // 
            this.txtCusNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNo.BilNo = null;
            this.txtCusNo.BlankSearchType = EBlankSearchType.None;
            this.txtCusNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNo.ConditionType = EConditionType.Like;
            this.txtCusNo.CustomLocalDataJoin = null;
            this.txtCusNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNo, "txtCusNo");
            this.txtCusNo.Name = "txtCusNo";
            this.txtCusNo.PGM = null;
            this.txtCusNo.QueryWinID = "CUST1";
            this.txtCusNo.RowFilter = "OBJ_ID<>2";
            this.txtCusNo.SearchCaseSensitive = false;
            this.txtCusNo.TabStop = false;
            this.txtCusNo.Leave += new System.EventHandler(this.txtCusNo_Leave);
            this.txtCusNo.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCusNo_FormatString);
            // 
            // lblWh
            // 
            resources.ApplyResources(this.lblWh, "lblWh");
            this.lblWh.BorderColor = System.Drawing.Color.Empty;
            this.lblWh.DataMember = null;
            this.lblWh.Name = "lblWh";
            this.lblWh.UseCompatibleTextRendering = true;
            // 
            // txtWh
            // 
            this.txtWh.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh.BilNo = null;
            this.txtWh.BlankSearchType = EBlankSearchType.None;
            this.txtWh.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWh.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtWh.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtWh.ConditionType = EConditionType.Like;
            this.txtWh.CustomLocalDataJoin = null;
            this.txtWh.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtWh, "txtWh");
            this.txtWh.Name = "txtWh";
            this.txtWh.PGM = null;
            this.txtWh.QueryWinID = "WH1";
            this.txtWh.RowFilter = null;
            this.txtWh.SearchCaseSensitive = false;
            this.txtWh.TabStop = false;
            this.txtWh.Leave += new System.EventHandler(this.txtWh_Leave);
            this.txtWh.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWh_FormatString);
            // 
            // lblCust
            // 
            resources.ApplyResources(this.lblCust, "lblCust");
            this.lblCust.BorderColor = System.Drawing.Color.Empty;
            this.lblCust.DataMember = null;
            this.lblCust.Name = "lblCust";
            this.lblCust.UseCompatibleTextRendering = true;
            // 
            // txtWnOut
            // 
            this.txtWnOut.BackColor = System.Drawing.SystemColors.Window;
            this.txtWnOut.BilNo = null;
            this.txtWnOut.BlankSearchType = EBlankSearchType.None;
            this.txtWnOut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWnOut.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtWnOut.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtWnOut.ConditionType = EConditionType.Like;
            this.txtWnOut.CustomLocalDataJoin = null;
            this.txtWnOut.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtWnOut, "txtWnOut");
            this.txtWnOut.Name = "txtWnOut";
            this.txtWnOut.PGM = null;
            this.txtWnOut.QueryWinID = "WH1";
            this.txtWnOut.SearchCaseSensitive = false;
            this.txtWnOut.TabStop = false;
            this.txtWnOut.Leave += new System.EventHandler(this.txtWnOut_Leave);
            this.txtWnOut.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWnOut_FormatString);
            // 
            // lblWhout
            // 
            resources.ApplyResources(this.lblWhout, "lblWhout");
            this.lblWhout.BorderColor = System.Drawing.Color.Empty;
            this.lblWhout.DataMember = null;
            this.lblWhout.Name = "lblWhout";
            this.lblWhout.UseCompatibleTextRendering = true;
            // 
            // chkPrdWh
            // 
            resources.ApplyResources(this.chkPrdWh, "chkPrdWh");
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrdWh, 2);
            this.chkPrdWh.DataMember = null;
            this.chkPrdWh.Name = "chkPrdWh";
            this.chkPrdWh.UseCompatibleTextRendering = true;
            this.chkPrdWh.CheckedChanged += new System.EventHandler(this.chkPrdWh_CheckedChanged);
            // 
            // chkPrdtABC
            // 
            resources.ApplyResources(this.chkPrdtABC, "chkPrdtABC");
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrdtABC, 2);
            this.chkPrdtABC.DataMember = null;
            this.chkPrdtABC.Name = "chkPrdtABC";
            this.chkPrdtABC.UseCompatibleTextRendering = true;
            // 
            // chkCopyQty
            // 
            resources.ApplyResources(this.chkCopyQty, "chkCopyQty");
            this.chkCopyQty.Checked = true;
            this.chkCopyQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.chkCopyQty, 2);
            this.chkCopyQty.DataMember = null;
            this.chkCopyQty.Name = "chkCopyQty";
            this.chkCopyQty.UseCompatibleTextRendering = true;
            this.chkCopyQty.CheckedChanged += new System.EventHandler(this.chkCopyQty_CheckedChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // lstRecordStyle
            // 
            resources.ApplyResources(this.lstRecordStyle, "lstRecordStyle");
            this.lstRecordStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstRecordStyle.Items.AddRange(new object[] {
            resources.GetString("lstRecordStyle.Items"),
            resources.GetString("lstRecordStyle.Items1")});
            this.lstRecordStyle.Name = "lstRecordStyle";
            // 
            // txtCusNo2
            // 
            this.txtCusNo2.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNo2.BilNo = null;
            this.txtCusNo2.BlankSearchType = EBlankSearchType.None;
            this.txtCusNo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNo2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNo2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNo2.ConditionType = EConditionType.Like;
            this.txtCusNo2.CustomLocalDataJoin = null;
            this.txtCusNo2.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCusNo2, "txtCusNo2");
            this.txtCusNo2.Name = "txtCusNo2";
            this.txtCusNo2.PGM = null;
            this.txtCusNo2.QueryWinID = "CUST2";
            this.txtCusNo2.RowFilter = "OBJ_ID<>1";
            this.txtCusNo2.SearchCaseSensitive = false;
            this.txtCusNo2.TabStop = false;
            this.txtCusNo2.Leave += new System.EventHandler(this.txtCusNo_Leave);
            this.txtCusNo2.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCusNo_FormatString);
            // 
            // lblCusNo2
            // 
            resources.ApplyResources(this.lblCusNo2, "lblCusNo2");
            this.lblCusNo2.BorderColor = System.Drawing.Color.Empty;
            this.lblCusNo2.DataMember = null;
            this.lblCusNo2.Name = "lblCusNo2";
            this.lblCusNo2.UseCompatibleTextRendering = true;
            // 
            // cTxtBoxZDWH
            // 
            this.cTxtBoxZDWH.BackColor = System.Drawing.SystemColors.Window;
            this.cTxtBoxZDWH.BilNo = null;
            this.cTxtBoxZDWH.BlankSearchType = EBlankSearchType.None;
            this.cTxtBoxZDWH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTxtBoxZDWH.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.cTxtBoxZDWH.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.cTxtBoxZDWH.ConditionType = EConditionType.Like;
            this.cTxtBoxZDWH.CustomLocalDataJoin = null;
            this.cTxtBoxZDWH.CustomQueryWinItem = null;
            resources.ApplyResources(this.cTxtBoxZDWH, "cTxtBoxZDWH");
            this.cTxtBoxZDWH.Name = "cTxtBoxZDWH";
            this.cTxtBoxZDWH.PGM = null;
            this.cTxtBoxZDWH.QueryWinID = "WH1";
            this.cTxtBoxZDWH.RowFilter = null;
            this.cTxtBoxZDWH.SearchCaseSensitive = false;
            this.cTxtBoxZDWH.TabStop = false;
            // 
            // cLabZDWH
            // 
            resources.ApplyResources(this.cLabZDWH, "cLabZDWH");
            this.cLabZDWH.BorderColor = System.Drawing.Color.Empty;
            this.cLabZDWH.DataMember = null;
            this.cLabZDWH.Name = "cLabZDWH";
            this.cLabZDWH.UseCompatibleTextRendering = true;
            // 
            // lblWhin
            // 
            resources.ApplyResources(this.lblWhin, "lblWhin");
            this.lblWhin.BorderColor = System.Drawing.Color.Empty;
            this.lblWhin.DataMember = null;
            this.lblWhin.Name = "lblWhin";
            this.lblWhin.UseCompatibleTextRendering = true;
            // 
            // txtWhIn
            // 
            this.txtWhIn.BackColor = System.Drawing.SystemColors.Window;
            this.txtWhIn.BilNo = null;
            this.txtWhIn.BlankSearchType = EBlankSearchType.None;
            this.txtWhIn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWhIn.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtWhIn.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtWhIn.ConditionType = EConditionType.Like;
            this.txtWhIn.CustomLocalDataJoin = null;
            this.txtWhIn.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtWhIn, "txtWhIn");
            this.txtWhIn.Name = "txtWhIn";
            this.txtWhIn.PGM = null;
            this.txtWhIn.QueryWinID = "WH1";
            this.txtWhIn.SearchCaseSensitive = false;
            this.txtWhIn.TabStop = false;
            this.txtWhIn.Leave += new System.EventHandler(this.txtWhIn_Leave);
            this.txtWhIn.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWnOut_FormatString);
            // 
            // lblCWout
            // 
            resources.ApplyResources(this.lblCWout, "lblCWout");
            this.lblCWout.BorderColor = System.Drawing.Color.Empty;
            this.lblCWout.DataMember = null;
            this.lblCWout.Name = "lblCWout";
            this.lblCWout.UseCompatibleTextRendering = true;
            // 
            // txtCWOut
            // 
            this.txtCWOut.BackColor = System.Drawing.SystemColors.Window;
            this.txtCWOut.BilNo = null;
            this.txtCWOut.BlankSearchType = EBlankSearchType.None;
            this.txtCWOut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCWOut.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCWOut.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCWOut.ConditionType = EConditionType.Like;
            this.txtCWOut.CustomLocalDataJoin = null;
            this.txtCWOut.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCWOut, "txtCWOut");
            this.txtCWOut.Name = "txtCWOut";
            this.txtCWOut.PGM = null;
            this.txtCWOut.QueryWinID = "CW_WH";
            this.txtCWOut.SearchCaseSensitive = false;
            this.txtCWOut.TabStop = false;
            this.txtCWOut.Enter += new System.EventHandler(this.txtCWOut_Enter);
            this.txtCWOut.Leave += new System.EventHandler(this.txtCWOut_Leave);
            this.txtCWOut.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCWOut_FormatString);
            // 
            // lblCWin
            // 
            resources.ApplyResources(this.lblCWin, "lblCWin");
            this.lblCWin.BorderColor = System.Drawing.Color.Empty;
            this.lblCWin.DataMember = null;
            this.lblCWin.Name = "lblCWin";
            this.lblCWin.UseCompatibleTextRendering = true;
            // 
            // txtCWIn
            // 
            this.txtCWIn.BackColor = System.Drawing.SystemColors.Window;
            this.txtCWIn.BilNo = null;
            this.txtCWIn.BlankSearchType = EBlankSearchType.None;
            this.txtCWIn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCWIn.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCWIn.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCWIn.ConditionType = EConditionType.Like;
            this.txtCWIn.CustomLocalDataJoin = null;
            this.txtCWIn.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCWIn, "txtCWIn");
            this.txtCWIn.Name = "txtCWIn";
            this.txtCWIn.PGM = null;
            this.txtCWIn.QueryWinID = "CW_WH";
            this.txtCWIn.SearchCaseSensitive = false;
            this.txtCWIn.TabStop = false;
            this.txtCWIn.Enter += new System.EventHandler(this.txtCWIn_Enter);
            this.txtCWIn.Leave += new System.EventHandler(this.txtCWIn_Leave);
            this.txtCWIn.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCWOut_FormatString);
            // 
            // lbSalNo
            // 
            resources.ApplyResources(this.lbSalNo, "lbSalNo");
            this.lbSalNo.BorderColor = System.Drawing.Color.Empty;
            this.lbSalNo.DataMember = null;
            this.lbSalNo.Name = "lbSalNo";
            this.lbSalNo.UseCompatibleTextRendering = true;
            // 
            // txtSalNo
            // 
            this.txtSalNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtSalNo.BilNo = null;
            this.txtSalNo.BlankSearchType = EBlankSearchType.None;
            this.txtSalNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSalNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSalNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSalNo.ConditionType = EConditionType.Like;
            this.txtSalNo.CustomLocalDataJoin = null;
            this.txtSalNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtSalNo, "txtSalNo");
            this.txtSalNo.Name = "txtSalNo";
            this.txtSalNo.PGM = null;
            this.txtSalNo.QueryWinID = "SALM1";
            this.txtSalNo.RowFilter = null;
            this.txtSalNo.SearchCaseSensitive = false;
            this.txtSalNo.TabStop = false;
            this.txtSalNo.Leave += new System.EventHandler(this.txtSalNo_Leave);
            this.txtSalNo.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtSalNo_FormatString);
            // 
            // txtDep
            // 
            this.txtDep.BackColor = System.Drawing.SystemColors.Window;
            this.txtDep.BilNo = null;
            this.txtDep.BlankSearchType = EBlankSearchType.None;
            this.txtDep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDep.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtDep.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDep.ConditionType = EConditionType.Like;
            this.txtDep.CustomLocalDataJoin = null;
            this.txtDep.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtDep, "txtDep");
            this.txtDep.Name = "txtDep";
            this.txtDep.PGM = null;
            this.txtDep.QueryWinID = "DEPT";
            this.txtDep.RowFilter = null;
            this.txtDep.SearchCaseSensitive = false;
            this.txtDep.TabStop = false;
            this.txtDep.Leave += new System.EventHandler(this.txtDep_Leave);
            this.txtDep.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtDep_FormatString);
            // 
            // lbDep
            // 
            resources.ApplyResources(this.lbDep, "lbDep");
            this.lbDep.BorderColor = System.Drawing.Color.Empty;
            this.lbDep.DataMember = null;
            this.lbDep.Name = "lbDep";
            this.lbDep.UseCompatibleTextRendering = true;
            // 
            // lblCW
            // 
            resources.ApplyResources(this.lblCW, "lblCW");
            this.lblCW.BorderColor = System.Drawing.Color.Empty;
            this.lblCW.DataMember = null;
            this.lblCW.Name = "lblCW";
            this.lblCW.UseCompatibleTextRendering = true;
            // 
            // txtCW
            // 
            this.txtCW.BackColor = System.Drawing.SystemColors.Window;
            this.txtCW.BilNo = null;
            this.txtCW.BlankSearchType = EBlankSearchType.None;
            this.txtCW.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCW.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCW.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCW.ConditionType = EConditionType.Like;
            this.txtCW.CustomLocalDataJoin = null;
            this.txtCW.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtCW, "txtCW");
            this.txtCW.Name = "txtCW";
            this.txtCW.PGM = null;
            this.txtCW.QueryWinID = "CW_WH";
            this.txtCW.SearchCaseSensitive = false;
            this.txtCW.TabStop = false;
            this.txtCW.Enter += new System.EventHandler(this.txtCW_Enter);
            this.txtCW.Leave += new System.EventHandler(this.txtCW_Leave);
            this.txtCW.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCW_FormatString);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.btnBack);
            this.cPanel4.Controls.Add(this.btnOk);
            this.cPanel4.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // btnBack
            // 
            this.btnBack.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnBack.Name = "btnBack";
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BtnStyle = XPStyle.OfficeXP;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // The row count stood in the form resources (LayoutSettings), which Mono cannot apply; cPanel7 spans rows 10-11.
            this.tableLayoutPanel2.RowCount = 12;
            this.tableLayoutPanel2.Controls.Add(this.cLabel20, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel14, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel11, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel26, 5, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtPrdNoE, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblDate, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtCusNoE, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtCusNoB, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstCurID, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtEstDDB, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtEstDDE, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtBilNoB, 6, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel25, 7, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtBilNoE, 8, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtPrdNoB, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel6, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtPrdMarkE, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel10, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtPrdMarkB, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel12, 5, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtPrdName, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel15, 5, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtPoSoNoB, 6, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel16, 7, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtPoSoNoE, 8, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel17, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtWhQuery, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.cLabel18, 5, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtBillType, 6, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtSupPrdB, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel19, 2, 7);
            this.tableLayoutPanel2.Controls.Add(this.txtSupPrdE, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel23, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.txtSendWhB, 1, 9);
            this.tableLayoutPanel2.Controls.Add(this.cLabel24, 2, 9);
            this.tableLayoutPanel2.Controls.Add(this.txtSendWhE, 3, 9);
            this.tableLayoutPanel2.Controls.Add(this.txtCusSo, 6, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel22, 5, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel27, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.txtCasnNoB, 6, 7);
            this.tableLayoutPanel2.Controls.Add(this.txtIndxB, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.txtCasnNoE, 8, 7);
            this.tableLayoutPanel2.Controls.Add(this.txtIndxE, 3, 8);
            this.tableLayoutPanel2.Controls.Add(this.chkIdx0, 4, 8);
            this.tableLayoutPanel2.Controls.Add(this.cLabel28, 2, 8);
            this.tableLayoutPanel2.Controls.Add(this.cLabel21, 7, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel13, 5, 8);
            this.tableLayoutPanel2.Controls.Add(this.txtMark1, 6, 8);
            this.tableLayoutPanel2.Controls.Add(this.txtMark2, 8, 8);
            this.tableLayoutPanel2.Controls.Add(this.cLabel29, 7, 8);
            this.tableLayoutPanel2.Controls.Add(this.txtBillDDB, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBillDDE, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkIsIC, 4, 6);
            this.tableLayoutPanel2.Controls.Add(this.cPanel7, 5, 10);
            this.tableLayoutPanel2.Controls.Add(this.cLabel30, 5, 9);
            this.tableLayoutPanel2.Controls.Add(this.txt_rem, 6, 9);
            this.tableLayoutPanel2.Controls.Add(this.lbl_group_dep, 0, 10);
            this.tableLayoutPanel2.Controls.Add(this.txt_group_dep, 1, 10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel20
            // 
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.BorderColor = System.Drawing.Color.Empty;
            this.cLabel20.DataMember = null;
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.DataMember = null;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.DataMember = null;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // cLabel26
            // 
            resources.ApplyResources(this.cLabel26, "cLabel26");
            this.cLabel26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel26.BorderColor = System.Drawing.Color.Empty;
            this.cLabel26.DataMember = null;
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // txtPrdNoE
            // 
            this.txtPrdNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoE.BilNo = null;
            this.txtPrdNoE.BlankSearchType = EBlankSearchType.None;
            this.txtPrdNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoE.ConditionType = EConditionType.Like;
            this.txtPrdNoE.CustomLocalDataJoin = null;
            this.txtPrdNoE.CustomQueryWinItem = null;
            this.txtPrdNoE.DataMember = null;
            resources.ApplyResources(this.txtPrdNoE, "txtPrdNoE");
            this.txtPrdNoE.Name = "txtPrdNoE";
            this.txtPrdNoE.QueryWinID = "PRDT_ALL";
            this.txtPrdNoE.RowFilter = null;
            this.txtPrdNoE.SearchCaseSensitive = false;
            this.txtPrdNoE.TabStop = false;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.DataMember = null;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BorderColor = System.Drawing.Color.Empty;
            this.lblDate.Name = "lblDate";
            this.lblDate.UseCompatibleTextRendering = true;
            // 
            // txtCusNoE
            // 
            this.txtCusNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNoE.BilNo = null;
            this.txtCusNoE.BlankSearchType = EBlankSearchType.None;
            this.txtCusNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNoE.ConditionType = EConditionType.Like;
            this.txtCusNoE.CustomLocalDataJoin = null;
            this.txtCusNoE.CustomQueryWinItem = null;
            this.txtCusNoE.DataMember = null;
            resources.ApplyResources(this.txtCusNoE, "txtCusNoE");
            this.txtCusNoE.Name = "txtCusNoE";
            this.txtCusNoE.QueryWinID = "CUST1_ALL";
            this.txtCusNoE.RowFilter = "OBJ_ID <> 2";
            this.txtCusNoE.SearchCaseSensitive = false;
            this.txtCusNoE.TabStop = false;
            this.txtCusNoE.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCusNo_FormatString);
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.DataMember = null;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtCusNoB
            // 
            this.txtCusNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNoB.BilNo = null;
            this.txtCusNoB.BlankSearchType = EBlankSearchType.None;
            this.txtCusNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCusNoB.ConditionType = EConditionType.Like;
            this.txtCusNoB.CustomLocalDataJoin = null;
            this.txtCusNoB.CustomQueryWinItem = null;
            this.txtCusNoB.DataMember = null;
            resources.ApplyResources(this.txtCusNoB, "txtCusNoB");
            this.txtCusNoB.Name = "txtCusNoB";
            this.txtCusNoB.QueryWinID = "CUST1_ALL";
            this.txtCusNoB.RowFilter = "OBJ_ID <> 2";
            this.txtCusNoB.SearchCaseSensitive = false;
            this.txtCusNoB.TabStop = false;
            this.txtCusNoB.DataLoad += new System.EventHandler(this.txtCusNoB_DataLoad);
            this.txtCusNoB.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtCusNo_FormatString);
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.DataMember = null;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // lstCurID
            // 
            resources.ApplyResources(this.lstCurID, "lstCurID");
            this.lstCurID.Items.AddRange(new object[] {
            resources.GetString("lstCurID.Items"),
            resources.GetString("lstCurID.Items1"),
            resources.GetString("lstCurID.Items2")});
            this.lstCurID.Name = "lstCurID";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtEstDDB
            // 
            this.txtEstDDB.Checked = false;
            this.txtEstDDB.DataMember = "";
            this.txtEstDDB.DateRangeStartID = "";
            resources.ApplyResources(this.txtEstDDB, "txtEstDDB");
            this.txtEstDDB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEstDDB.Name = "txtEstDDB";
            this.txtEstDDB.ShowCheckBox = true;
            this.txtEstDDB.Value = "2021-12-29";
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // txtEstDDE
            // 
            this.txtEstDDE.Checked = false;
            this.txtEstDDE.DataMember = "";
            this.txtEstDDE.DateRangeStartID = "";
            resources.ApplyResources(this.txtEstDDE, "txtEstDDE");
            this.txtEstDDE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEstDDE.Name = "txtEstDDE";
            this.txtEstDDE.ShowCheckBox = true;
            this.txtEstDDE.Value = "2021-12-29";
            // 
            // txtBilNoB
            // 
            this.txtBilNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilNoB.BilNo = null;
            this.txtBilNoB.BlankSearchType = EBlankSearchType.None;
            this.txtBilNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilNoB.ConditionType = EConditionType.Like;
            this.txtBilNoB.CustomLocalDataJoin = null;
            this.txtBilNoB.CustomQueryWinItem = null;
            this.txtBilNoB.DataMember = null;
            resources.ApplyResources(this.txtBilNoB, "txtBilNoB");
            this.txtBilNoB.MultiSelect = true;
            this.txtBilNoB.Name = "txtBilNoB";
            this.txtBilNoB.RowFilter = null;
            this.txtBilNoB.SearchCaseSensitive = false;
            this.txtBilNoB.TabStop = false;
            // 
            // cLabel25
            // 
            resources.ApplyResources(this.cLabel25, "cLabel25");
            this.cLabel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel25.BorderColor = System.Drawing.Color.Empty;
            this.cLabel25.DataMember = null;
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.UseCompatibleTextRendering = true;
            // 
            // txtBilNoE
            // 
            this.txtBilNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtBilNoE.BilNo = null;
            this.txtBilNoE.BlankSearchType = EBlankSearchType.None;
            this.txtBilNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBilNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBilNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBilNoE.ConditionType = EConditionType.Like;
            this.txtBilNoE.CustomLocalDataJoin = null;
            this.txtBilNoE.CustomQueryWinItem = null;
            this.txtBilNoE.DataMember = null;
            resources.ApplyResources(this.txtBilNoE, "txtBilNoE");
            this.txtBilNoE.MultiSelect = true;
            this.txtBilNoE.Name = "txtBilNoE";
            this.txtBilNoE.RowFilter = null;
            this.txtBilNoE.SearchCaseSensitive = false;
            this.txtBilNoE.TabStop = false;
            // 
            // txtPrdNoB
            // 
            this.txtPrdNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoB.BilNo = null;
            this.txtPrdNoB.BlankSearchType = EBlankSearchType.None;
            this.txtPrdNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoB.ConditionType = EConditionType.Like;
            this.txtPrdNoB.CustomLocalDataJoin = null;
            this.txtPrdNoB.CustomQueryWinItem = null;
            this.txtPrdNoB.DataMember = null;
            resources.ApplyResources(this.txtPrdNoB, "txtPrdNoB");
            this.txtPrdNoB.Name = "txtPrdNoB";
            this.txtPrdNoB.QueryWinID = "PRDT_ALL";
            this.txtPrdNoB.RowFilter = null;
            this.txtPrdNoB.SearchCaseSensitive = false;
            this.txtPrdNoB.TabStop = false;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.DataMember = null;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtPrdMarkE
            // 
            this.txtPrdMarkE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdMarkE.BilNo = null;
            this.txtPrdMarkE.BlankSearchType = EBlankSearchType.None;
            this.txtPrdMarkE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdMarkE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdMarkE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdMarkE.ConditionType = EConditionType.Like;
            this.txtPrdMarkE.CustomLocalDataJoin = null;
            this.txtPrdMarkE.CustomQueryWinItem = null;
            this.txtPrdMarkE.DataMember = null;
            resources.ApplyResources(this.txtPrdMarkE, "txtPrdMarkE");
            this.txtPrdMarkE.Name = "txtPrdMarkE";
            this.txtPrdMarkE.QueryWinID = "PRD_MARK";
            this.txtPrdMarkE.RowFilter = null;
            this.txtPrdMarkE.SearchCaseSensitive = false;
            this.txtPrdMarkE.TabStop = false;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.DataMember = null;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // txtPrdMarkB
            // 
            this.txtPrdMarkB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdMarkB.BilNo = null;
            this.txtPrdMarkB.BlankSearchType = EBlankSearchType.None;
            this.txtPrdMarkB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdMarkB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdMarkB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdMarkB.ConditionType = EConditionType.Like;
            this.txtPrdMarkB.CustomLocalDataJoin = null;
            this.txtPrdMarkB.CustomQueryWinItem = null;
            this.txtPrdMarkB.DataMember = null;
            resources.ApplyResources(this.txtPrdMarkB, "txtPrdMarkB");
            this.txtPrdMarkB.Name = "txtPrdMarkB";
            this.txtPrdMarkB.QueryWinID = "PRD_MARK";
            this.txtPrdMarkB.RowFilter = null;
            this.txtPrdMarkB.SearchCaseSensitive = false;
            this.txtPrdMarkB.TabStop = false;
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.DataMember = null;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // txtPrdName
            // 
            this.txtPrdName.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.txtPrdName, 3);
            this.txtPrdName.Enter2Tab = true;
            this.txtPrdName.FormatNullText = true;
            resources.ApplyResources(this.txtPrdName, "txtPrdName");
            this.txtPrdName.Name = "txtPrdName";
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.DataMember = null;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // txtPoSoNoB
            // 
            this.txtPoSoNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPoSoNoB.BilNo = null;
            this.txtPoSoNoB.BlankSearchType = EBlankSearchType.None;
            this.txtPoSoNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPoSoNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPoSoNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPoSoNoB.ConditionType = EConditionType.Like;
            this.txtPoSoNoB.CustomLocalDataJoin = null;
            this.txtPoSoNoB.CustomQueryWinItem = null;
            this.txtPoSoNoB.DataMember = null;
            resources.ApplyResources(this.txtPoSoNoB, "txtPoSoNoB");
            this.txtPoSoNoB.MultiSelect = true;
            this.txtPoSoNoB.Name = "txtPoSoNoB";
            this.txtPoSoNoB.RowFilter = null;
            this.txtPoSoNoB.SearchCaseSensitive = false;
            this.txtPoSoNoB.TabStop = false;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.DataMember = null;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // txtPoSoNoE
            // 
            this.txtPoSoNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPoSoNoE.BilNo = null;
            this.txtPoSoNoE.BlankSearchType = EBlankSearchType.None;
            this.txtPoSoNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPoSoNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPoSoNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPoSoNoE.ConditionType = EConditionType.Like;
            this.txtPoSoNoE.CustomLocalDataJoin = null;
            this.txtPoSoNoE.CustomQueryWinItem = null;
            this.txtPoSoNoE.DataMember = null;
            resources.ApplyResources(this.txtPoSoNoE, "txtPoSoNoE");
            this.txtPoSoNoE.MultiSelect = true;
            this.txtPoSoNoE.Name = "txtPoSoNoE";
            this.txtPoSoNoE.RowFilter = null;
            this.txtPoSoNoE.SearchCaseSensitive = false;
            this.txtPoSoNoE.TabStop = false;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.DataMember = null;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // txtWhQuery
            // 
            resources.ApplyResources(this.txtWhQuery, "txtWhQuery");
            this.txtWhQuery.BackColor = System.Drawing.SystemColors.Window;
            this.txtWhQuery.BilNo = null;
            this.txtWhQuery.BlankSearchType = EBlankSearchType.None;
            this.txtWhQuery.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWhQuery.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtWhQuery.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.SetColumnSpan(this.txtWhQuery, 3);
            this.txtWhQuery.ConditionType = EConditionType.Like;
            this.txtWhQuery.CustomLocalDataJoin = null;
            this.txtWhQuery.CustomQueryWinItem = null;
            this.txtWhQuery.Name = "txtWhQuery";
            this.txtWhQuery.SearchCaseSensitive = false;
            this.txtWhQuery.TabStop = false;
            this.txtWhQuery.ButtonClick += new System.EventHandler(this.txtWhQuery_ButtonClick);
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            this.cLabel18.DataMember = null;
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // txtBillType
            // 
            resources.ApplyResources(this.txtBillType, "txtBillType");
            this.txtBillType.BackColor = System.Drawing.SystemColors.Window;
            this.txtBillType.BilNo = null;
            this.txtBillType.BlankSearchType = EBlankSearchType.None;
            this.txtBillType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBillType.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBillType.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel2.SetColumnSpan(this.txtBillType, 3);
            this.txtBillType.ConditionType = EConditionType.Like;
            this.txtBillType.CustomLocalDataJoin = null;
            this.txtBillType.CustomQueryWinItem = null;
            this.txtBillType.Name = "txtBillType";
            this.txtBillType.SearchCaseSensitive = false;
            this.txtBillType.TabStop = false;
            this.txtBillType.ButtonClick += new System.EventHandler(this.txtBillType_ButtonClick);
            // 
            // txtSupPrdB
            // 
            this.txtSupPrdB.BackColor = System.Drawing.SystemColors.Window;
            this.txtSupPrdB.BilNo = null;
            this.txtSupPrdB.BlankSearchType = EBlankSearchType.None;
            this.txtSupPrdB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSupPrdB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSupPrdB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSupPrdB.ConditionType = EConditionType.Like;
            this.txtSupPrdB.CustomLocalDataJoin = null;
            this.txtSupPrdB.CustomQueryWinItem = null;
            this.txtSupPrdB.DataMember = null;
            resources.ApplyResources(this.txtSupPrdB, "txtSupPrdB");
            this.txtSupPrdB.Name = "txtSupPrdB";
            this.txtSupPrdB.QueryWinID = "PRDT_CUS1";
            this.txtSupPrdB.RowFilter = null;
            this.txtSupPrdB.SearchCaseSensitive = false;
            this.txtSupPrdB.TabStop = false;
            // 
            // cLabel19
            // 
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.BorderColor = System.Drawing.Color.Empty;
            this.cLabel19.DataMember = null;
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // txtSupPrdE
            // 
            this.txtSupPrdE.BackColor = System.Drawing.SystemColors.Window;
            this.txtSupPrdE.BilNo = null;
            this.txtSupPrdE.BlankSearchType = EBlankSearchType.None;
            this.txtSupPrdE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSupPrdE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSupPrdE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSupPrdE.ConditionType = EConditionType.Like;
            this.txtSupPrdE.CustomLocalDataJoin = null;
            this.txtSupPrdE.CustomQueryWinItem = null;
            this.txtSupPrdE.DataMember = null;
            resources.ApplyResources(this.txtSupPrdE, "txtSupPrdE");
            this.txtSupPrdE.Name = "txtSupPrdE";
            this.txtSupPrdE.QueryWinID = "PRDT_CUS1";
            this.txtSupPrdE.RowFilter = null;
            this.txtSupPrdE.SearchCaseSensitive = false;
            this.txtSupPrdE.TabStop = false;
            // 
            // cLabel23
            // 
            resources.ApplyResources(this.cLabel23, "cLabel23");
            this.cLabel23.BorderColor = System.Drawing.Color.Empty;
            this.cLabel23.DataMember = null;
            this.cLabel23.Name = "cLabel23";
            this.cLabel23.UseCompatibleTextRendering = true;
            // 
            // txtSendWhB
            // 
            this.txtSendWhB.BackColor = System.Drawing.SystemColors.Window;
            this.txtSendWhB.BilNo = null;
            this.txtSendWhB.BlankSearchType = EBlankSearchType.None;
            this.txtSendWhB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSendWhB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSendWhB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSendWhB.ConditionType = EConditionType.Like;
            this.txtSendWhB.CustomLocalDataJoin = null;
            this.txtSendWhB.CustomQueryWinItem = null;
            this.txtSendWhB.DataMember = null;
            resources.ApplyResources(this.txtSendWhB, "txtSendWhB");
            this.txtSendWhB.Name = "txtSendWhB";
            this.txtSendWhB.QueryWinID = "WH1";
            this.txtSendWhB.RowFilter = null;
            this.txtSendWhB.SearchCaseSensitive = false;
            this.txtSendWhB.TabStop = false;
            // 
            // cLabel24
            // 
            resources.ApplyResources(this.cLabel24, "cLabel24");
            this.cLabel24.BorderColor = System.Drawing.Color.Empty;
            this.cLabel24.DataMember = null;
            this.cLabel24.Name = "cLabel24";
            this.cLabel24.UseCompatibleTextRendering = true;
            // 
            // txtSendWhE
            // 
            this.txtSendWhE.BackColor = System.Drawing.SystemColors.Window;
            this.txtSendWhE.BilNo = null;
            this.txtSendWhE.BlankSearchType = EBlankSearchType.None;
            this.txtSendWhE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSendWhE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSendWhE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSendWhE.ConditionType = EConditionType.Like;
            this.txtSendWhE.CustomLocalDataJoin = null;
            this.txtSendWhE.CustomQueryWinItem = null;
            this.txtSendWhE.DataMember = null;
            resources.ApplyResources(this.txtSendWhE, "txtSendWhE");
            this.txtSendWhE.Name = "txtSendWhE";
            this.txtSendWhE.QueryWinID = "WH1";
            this.txtSendWhE.RowFilter = null;
            this.txtSendWhE.SearchCaseSensitive = false;
            this.txtSendWhE.TabStop = false;
            // 
            // txtCusSo
            // 
            resources.ApplyResources(this.txtCusSo, "txtCusSo");
            this.txtCusSo.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.txtCusSo, 3);
            this.txtCusSo.Enter2Tab = true;
            this.txtCusSo.FormatNullText = true;
            this.txtCusSo.Name = "txtCusSo";
            // 
            // cLabel22
            // 
            resources.ApplyResources(this.cLabel22, "cLabel22");
            this.cLabel22.BorderColor = System.Drawing.Color.Empty;
            this.cLabel22.DataMember = null;
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // cLabel27
            // 
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.BorderColor = System.Drawing.Color.Empty;
            this.cLabel27.DataMember = null;
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // txtCasnNoB
            // 
            this.txtCasnNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtCasnNoB.BilNo = null;
            this.txtCasnNoB.BlankSearchType = EBlankSearchType.None;
            this.txtCasnNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCasnNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCasnNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCasnNoB.ConditionType = EConditionType.Like;
            this.txtCasnNoB.CustomLocalDataJoin = null;
            this.txtCasnNoB.CustomQueryWinItem = null;
            this.txtCasnNoB.DataMember = null;
            resources.ApplyResources(this.txtCasnNoB, "txtCasnNoB");
            this.txtCasnNoB.Name = "txtCasnNoB";
            this.txtCasnNoB.QueryWinID = "CASN_X";
            this.txtCasnNoB.RowFilter = null;
            this.txtCasnNoB.SearchCaseSensitive = false;
            this.txtCasnNoB.TabStop = false;
            // 
            // txtIndxB
            // 
            this.txtIndxB.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxB.BilNo = null;
            this.txtIndxB.BlankSearchType = EBlankSearchType.None;
            this.txtIndxB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxB.ConditionType = EConditionType.Like;
            this.txtIndxB.CustomLocalDataJoin = null;
            this.txtIndxB.CustomQueryWinItem = null;
            this.txtIndxB.DataMember = null;
            resources.ApplyResources(this.txtIndxB, "txtIndxB");
            this.txtIndxB.MultiSelect = true;
            this.txtIndxB.Name = "txtIndxB";
            this.txtIndxB.QueryWinID = "INDX";
            this.txtIndxB.RowFilter = null;
            this.txtIndxB.SearchCaseSensitive = false;
            this.txtIndxB.TabStop = false;
            // 
            // txtCasnNoE
            // 
            this.txtCasnNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtCasnNoE.BilNo = null;
            this.txtCasnNoE.BlankSearchType = EBlankSearchType.None;
            this.txtCasnNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCasnNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCasnNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCasnNoE.ConditionType = EConditionType.Like;
            this.txtCasnNoE.CustomLocalDataJoin = null;
            this.txtCasnNoE.CustomQueryWinItem = null;
            this.txtCasnNoE.DataMember = null;
            resources.ApplyResources(this.txtCasnNoE, "txtCasnNoE");
            this.txtCasnNoE.Name = "txtCasnNoE";
            this.txtCasnNoE.QueryWinID = "CASN_X";
            this.txtCasnNoE.RowFilter = null;
            this.txtCasnNoE.SearchCaseSensitive = false;
            this.txtCasnNoE.TabStop = false;
            // 
            // txtIndxE
            // 
            this.txtIndxE.BackColor = System.Drawing.SystemColors.Window;
            this.txtIndxE.BilNo = null;
            this.txtIndxE.BlankSearchType = EBlankSearchType.None;
            this.txtIndxE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIndxE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtIndxE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtIndxE.ConditionType = EConditionType.Like;
            this.txtIndxE.CustomLocalDataJoin = null;
            this.txtIndxE.CustomQueryWinItem = null;
            this.txtIndxE.DataMember = null;
            resources.ApplyResources(this.txtIndxE, "txtIndxE");
            this.txtIndxE.MultiSelect = true;
            this.txtIndxE.Name = "txtIndxE";
            this.txtIndxE.QueryWinID = "INDX";
            this.txtIndxE.RowFilter = null;
            this.txtIndxE.SearchCaseSensitive = false;
            this.txtIndxE.TabStop = false;
            // 
            // chkIdx0
            // 
            resources.ApplyResources(this.chkIdx0, "chkIdx0");
            this.chkIdx0.Name = "chkIdx0";
            this.chkIdx0.UseCompatibleTextRendering = true;
            this.chkIdx0.UseVisualStyleBackColor = true;
            this.chkIdx0.CheckedChanged += new System.EventHandler(this.chkIdx0_CheckedChanged);
            // 
            // cLabel28
            // 
            resources.ApplyResources(this.cLabel28, "cLabel28");
            this.cLabel28.BorderColor = System.Drawing.Color.Empty;
            this.cLabel28.DataMember = null;
            this.cLabel28.Name = "cLabel28";
            this.cLabel28.UseCompatibleTextRendering = true;
            // 
            // cLabel21
            // 
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.BorderColor = System.Drawing.Color.Empty;
            this.cLabel21.DataMember = null;
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.DataMember = null;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // txtMark1
            // 
            this.txtMark1.BackColor = System.Drawing.SystemColors.Window;
            this.txtMark1.BilNo = null;
            this.txtMark1.BlankSearchType = EBlankSearchType.None;
            this.txtMark1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMark1.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMark1.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMark1.ConditionType = EConditionType.Like;
            this.txtMark1.CustomLocalDataJoin = null;
            this.txtMark1.CustomQueryWinItem = null;
            this.txtMark1.DataMember = null;
            resources.ApplyResources(this.txtMark1, "txtMark1");
            this.txtMark1.Name = "txtMark1";
            this.txtMark1.QueryWinID = "MARK";
            this.txtMark1.RowFilter = null;
            this.txtMark1.SearchCaseSensitive = false;
            this.txtMark1.TabStop = false;
            this.txtMark1.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtMark1_FormatString);
            // 
            // txtMark2
            // 
            this.txtMark2.BackColor = System.Drawing.SystemColors.Window;
            this.txtMark2.BilNo = null;
            this.txtMark2.BlankSearchType = EBlankSearchType.None;
            this.txtMark2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMark2.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMark2.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMark2.ConditionType = EConditionType.Like;
            this.txtMark2.CustomLocalDataJoin = null;
            this.txtMark2.CustomQueryWinItem = null;
            this.txtMark2.DataMember = null;
            resources.ApplyResources(this.txtMark2, "txtMark2");
            this.txtMark2.Name = "txtMark2";
            this.txtMark2.QueryWinID = "MARK";
            this.txtMark2.RowFilter = null;
            this.txtMark2.SearchCaseSensitive = false;
            this.txtMark2.TabStop = false;
            this.txtMark2.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtMark2_FormatString);
            // 
            // cLabel29
            // 
            resources.ApplyResources(this.cLabel29, "cLabel29");
            this.cLabel29.BorderColor = System.Drawing.Color.Empty;
            this.cLabel29.DataMember = null;
            this.cLabel29.Name = "cLabel29";
            this.cLabel29.UseCompatibleTextRendering = true;
            // 
            // txtBillDDB
            // 
            this.txtBillDDB.Checked = false;
            this.txtBillDDB.DataMember = "";
            this.txtBillDDB.DateRangeStartID = "";
            resources.ApplyResources(this.txtBillDDB, "txtBillDDB");
            this.txtBillDDB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtBillDDB.Name = "txtBillDDB";
            this.txtBillDDB.ShowCheckBox = true;
            this.txtBillDDB.Value = "2021-12-29";
            // 
            // txtBillDDE
            // 
            this.txtBillDDE.Checked = false;
            this.txtBillDDE.DataMember = "";
            this.txtBillDDE.DateRangeStartID = "";
            resources.ApplyResources(this.txtBillDDE, "txtBillDDE");
            this.txtBillDDE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtBillDDE.Name = "txtBillDDE";
            this.txtBillDDE.ShowCheckBox = true;
            this.txtBillDDE.Value = "2021-12-29";
            // 
            // chkIsIC
            // 
            resources.ApplyResources(this.chkIsIC, "chkIsIC");
            this.chkIsIC.Name = "chkIsIC";
            this.chkIsIC.UseCompatibleTextRendering = true;
            this.chkIsIC.UseVisualStyleBackColor = true;
            // 
            // cPanel7
            // 
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tableLayoutPanel2.SetColumnSpan(this.cPanel7, 4);
            this.cPanel7.Controls.Add(this.btnSaveDftCdn);
            this.cPanel7.Controls.Add(this.btnClear);
            this.cPanel7.Controls.Add(this.btnQuery);
            this.cPanel7.Name = "cPanel7";
            this.tableLayoutPanel2.SetRowSpan(this.cPanel7, 2);
            // 
            // btnSaveDftCdn
            // 
            this.btnSaveDftCdn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSaveDftCdn, "btnSaveDftCdn");
            this.btnSaveDftCdn.Name = "btnSaveDftCdn";
            this.btnSaveDftCdn.Click += new System.EventHandler(this.btnSaveDftCdn_Click);
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // cLabel30
            // 
            resources.ApplyResources(this.cLabel30, "cLabel30");
            this.cLabel30.BorderColor = System.Drawing.Color.Empty;
            this.cLabel30.DataMember = null;
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.UseCompatibleTextRendering = true;
            // 
            // txt_rem
            // 
            this.txt_rem.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.txt_rem, 3);
            this.txt_rem.Enter2Tab = true;
            this.txt_rem.FormatNullText = true;
            resources.ApplyResources(this.txt_rem, "txt_rem");
            this.txt_rem.Name = "txt_rem";
            // 
            // lbl_group_dep
            // 
            resources.ApplyResources(this.lbl_group_dep, "lbl_group_dep");
            this.lbl_group_dep.BorderColor = System.Drawing.Color.Empty;
            this.lbl_group_dep.DataMember = null;
            this.lbl_group_dep.Name = "lbl_group_dep";
            this.lbl_group_dep.UseCompatibleTextRendering = true;
            // 
            // txt_group_dep
            // 
            this.txt_group_dep.BackColor = System.Drawing.SystemColors.Window;
            this.txt_group_dep.BilNo = null;
            this.txt_group_dep.BlankSearchType = EBlankSearchType.None;
            this.txt_group_dep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_group_dep.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txt_group_dep.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_group_dep.ConditionType = EConditionType.Like;
            this.txt_group_dep.CustomLocalDataJoin = null;
            this.txt_group_dep.CustomQueryWinItem = null;
            this.tableLayoutPanel2.SetColumnSpan(this.txt_group_dep, 3);
            this.txt_group_dep.MultiSelect = true;
            resources.ApplyResources(this.txt_group_dep, "txt_group_dep");
            this.txt_group_dep.Name = "txt_group_dep";
            this.txt_group_dep.PGM = null;
            this.txt_group_dep.QueryWinID = "DEPT_GROUP";
            this.txt_group_dep.RowFilter = null;
            this.txt_group_dep.SearchCaseSensitive = false;
            this.txt_group_dep.TabStop = false;
            this.txt_group_dep.Enter += new System.EventHandler(this.txt_group_dep_Enter);
            this.txt_group_dep.DataLoad += new System.EventHandler(this.txt_group_dep_DataLoad);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // INVBilList1
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cPanel6);
            this.Controls.Add(this.pnlTop);
            this.Name = "INVBilList1";
            this.Load += new System.EventHandler(this.BilList_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel7.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
