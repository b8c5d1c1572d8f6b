using System; 
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using System.Text;
using System.Web;

namespace Priratec.Windows.Forms
{
	public partial class CMINVNoInput1 : CMForm
    {
        private void InitializeComponent()
        {
            CLabel cLabel117;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMINVNoInput1));
            this.lblcexue = new Priratec.Windows.Forms.CLabel();
            this.txtZcTel = new Priratec.Windows.Forms.CTextBox();
            this.txtIdCode = new Priratec.Windows.Forms.CTextBox();
            this.txtAmtnNet = new Priratec.Windows.Forms.CTextBox();
            this.txtTax = new Priratec.Windows.Forms.CTextBox();
            this.txtTotalAmtn = new Priratec.Windows.Forms.CTextBox();
            this.panelMain1 = new Priratec.Windows.Forms.CPanel();
            this.palGrid = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox3 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtDwName = new Priratec.Windows.Forms.CTextBox();
            this.txtNsrCode = new Priratec.Windows.Forms.CTextBox();
            this.txtZcAdr = new Priratec.Windows.Forms.CTextBox();
            this.txtKhBank = new Priratec.Windows.Forms.CTextBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.lblInvNoType = new Priratec.Windows.Forms.CLabel();
            this.cmbINVLD = new Priratec.Windows.Forms.CComboBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.rbtInvTT2 = new Priratec.Windows.Forms.CRadioButton();
            this.rbtInvTT1 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.txtInvDd = new Priratec.Windows.Forms.CDateTimePicker();
            this.txtInvNo = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.txtRem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.rbtInvNr1 = new Priratec.Windows.Forms.CRadioButton();
            this.rbtInvNr2 = new Priratec.Windows.Forms.CRadioButton();
            this.txtOther = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtMobId = new Priratec.Windows.Forms.CTextBox4Button();
            this.palBottom = new Priratec.Windows.Forms.CPanel();
            this.cCmdButton1 = new Priratec.Windows.Forms.CCmdButton();
            this.panelMain2 = new Priratec.Windows.Forms.CPanel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMODIFY_DD = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel40 = new Priratec.Windows.Forms.CLabel();
            this.cGroupBox6 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cbFpType = new Priratec.Windows.Forms.CComboBox();
            this.lblFbType = new Priratec.Windows.Forms.CLabel();
            this.cbB2BType = new Priratec.Windows.Forms.CCheckBox();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel32 = new Priratec.Windows.Forms.CLabel();
            this.cLabel36 = new Priratec.Windows.Forms.CLabel();
            this.lstSB_SD = new Priratec.Windows.Forms.CComboBox();
            this.cLabel37 = new Priratec.Windows.Forms.CLabel();
            this.txtNPOBAN = new Priratec.Windows.Forms.CTextBox();
            this.cbDONATE = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.cbCARRIER_KND = new Priratec.Windows.Forms.CComboBox();
            this.txtRAND_NO = new Priratec.Windows.Forms.CTextBox();
            this.cLabel38 = new Priratec.Windows.Forms.CLabel();
            this.txtCARRIERID1 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel41 = new Priratec.Windows.Forms.CLabel();
            this.txtAuthNo = new Priratec.Windows.Forms.CTextBox();
            this.cGroupBox7 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.cbUPLOAD = new Priratec.Windows.Forms.CCheckBox();
            this.cbSdChk = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel39 = new Priratec.Windows.Forms.CLabel();
            this.cbcoutmth = new Priratec.Windows.Forms.CComboBox();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox4 = new Priratec.Windows.Forms.CGroupBox();
            this.lstInvNoSel = new System.Windows.Forms.ListBox();
            this.lstMethId = new Priratec.Windows.Forms.CComboBox();
            this.cLabel22 = new Priratec.Windows.Forms.CLabel();
            this.rbTaxId21 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId24 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId22 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.rbTaxId23 = new Priratec.Windows.Forms.CRadioButton();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.lblback = new Priratec.Windows.Forms.CLabel();
            this.txtBackRem = new Priratec.Windows.Forms.CTextBox();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.txtChkCode = new Priratec.Windows.Forms.CTextBox4Button();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.panel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.txtAmt = new Priratec.Windows.Forms.CTextBox();
            this.btnSetInvNo = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel31 = new Priratec.Windows.Forms.CLabel();
            this.lstInvNo = new Priratec.Windows.Forms.CComboBox();
            this.txtTax2 = new Priratec.Windows.Forms.CTextBox();
            this.lblNoSel = new Priratec.Windows.Forms.CLabel();
            this.cTextBox9 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel33 = new Priratec.Windows.Forms.CLabel();
            this.cLabel34 = new Priratec.Windows.Forms.CLabel();
            this.cLabel35 = new Priratec.Windows.Forms.CLabel();
            this.txtAmtTot = new Priratec.Windows.Forms.CTextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbTaxId11 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId12 = new Priratec.Windows.Forms.CRadioButton();
            this.rbTaxId13 = new Priratec.Windows.Forms.CRadioButton();
            this.panel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.txtTitlePay = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtUniNoBuy = new Priratec.Windows.Forms.CTextBox();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.cLabel23 = new Priratec.Windows.Forms.CLabel();
            this.txtUniNoPay = new Priratec.Windows.Forms.CTextBox();
            this.txtTitleBuy = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel24 = new Priratec.Windows.Forms.CLabel();
            this.cLabel25 = new Priratec.Windows.Forms.CLabel();
            this.txtInvAddr = new Priratec.Windows.Forms.CTextBox4Button();
            this.panel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel26 = new Priratec.Windows.Forms.CLabel();
            this.btnGetNo = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel27 = new Priratec.Windows.Forms.CLabel();
            this.txtInvBook = new Priratec.Windows.Forms.CTextBox();
            this.lstInvId = new Priratec.Windows.Forms.CComboBox();
            this.txtInvNo2 = new Priratec.Windows.Forms.CTextBox();
            this.txtInvDd2 = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel29 = new Priratec.Windows.Forms.CLabel();
            this.cLabel30 = new Priratec.Windows.Forms.CLabel();
            this.txtInvYm = new Priratec.Windows.Forms.CTextBox();
            this.cCmdButton2 = new Priratec.Windows.Forms.CCmdButton();
            this.pnlDefine = new Priratec.Windows.Forms.CPanel();
            cLabel117 = new Priratec.Windows.Forms.CLabel();
            this.panelMain1.SuspendLayout();
            this.palGrid.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.palBottom.SuspendLayout();
            this.panelMain2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.cGroupBox6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.cGroupBox7.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLabel117
            // 
            resources.ApplyResources(cLabel117, "cLabel117");
            cLabel117.BorderColor = System.Drawing.Color.Empty;
            cLabel117.Name = "cLabel117";
            cLabel117.UseCompatibleTextRendering = true;
            // 
            // lblcexue
            // 
            resources.ApplyResources(this.lblcexue, "lblcexue");
            this.lblcexue.BorderColor = System.Drawing.Color.Empty;
            this.lblcexue.Name = "lblcexue";
            this.lblcexue.UseCompatibleTextRendering = true;
            // 
            // txtZcTel
            // 
            this.txtZcTel.BorderColor = System.Drawing.Color.Empty;
            this.txtZcTel.Enter2Tab = true;
            this.txtZcTel.FormatNullText = true;
            resources.ApplyResources(this.txtZcTel, "txtZcTel");
            this.txtZcTel.Name = "txtZcTel";
            // 
            // txtIdCode
            // 
            this.txtIdCode.BorderColor = System.Drawing.Color.Empty;
            this.txtIdCode.Enter2Tab = true;
            this.txtIdCode.FormatNullText = true;
            resources.ApplyResources(this.txtIdCode, "txtIdCode");
            this.txtIdCode.Name = "txtIdCode";
            // 
            // txtAmtnNet
            // 
            this.txtAmtnNet.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtnNet.Enter2Tab = true;
            this.txtAmtnNet.FormatNullText = true;
            resources.ApplyResources(this.txtAmtnNet, "txtAmtnNet");
            this.txtAmtnNet.Name = "txtAmtnNet";
            this.txtAmtnNet.Leave += new System.EventHandler(this.txtAmtnNet_Leave);
            // 
            // txtTax
            // 
            this.txtTax.BorderColor = System.Drawing.Color.Empty;
            this.txtTax.Enter2Tab = true;
            this.txtTax.FormatNullText = true;
            resources.ApplyResources(this.txtTax, "txtTax");
            this.txtTax.Name = "txtTax";
            this.txtTax.TextChanged += new System.EventHandler(this.txtTax_TextChanged);
            this.txtTax.Leave += new System.EventHandler(this.txtTax_Leave);
            // 
            // txtTotalAmtn
            // 
            this.txtTotalAmtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtTotalAmtn.BorderColor = System.Drawing.Color.Empty;
            this.txtTotalAmtn.Enter2Tab = true;
            this.txtTotalAmtn.FormatNullText = true;
            resources.ApplyResources(this.txtTotalAmtn, "txtTotalAmtn");
            this.txtTotalAmtn.Name = "txtTotalAmtn";
            this.txtTotalAmtn.ReadOnly = true;
            // 
            // panelMain1
            // 
            this.panelMain1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panelMain1.Controls.Add(this.palGrid);
            this.panelMain1.Controls.Add(this.palBottom);
            resources.ApplyResources(this.panelMain1, "panelMain1");
            this.panelMain1.Name = "panelMain1";
            // 
            // palGrid
            // 
            this.palGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.palGrid.Controls.Add(this.cGroupBox3);
            this.palGrid.Controls.Add(this.tableLayoutPanel11);
            this.palGrid.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.palGrid, "palGrid");
            this.palGrid.Name = "palGrid";
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cGroupBox3, "cGroupBox3");
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDwName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtNsrCode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtZcAdr, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtKhBank, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtZcTel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIdCode, 2, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtDwName
            // 
            resources.ApplyResources(this.txtDwName, "txtDwName");
            this.txtDwName.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDwName, 2);
            this.txtDwName.Enter2Tab = true;
            this.txtDwName.FormatNullText = true;
            this.txtDwName.Name = "txtDwName";
            // 
            // txtNsrCode
            // 
            resources.ApplyResources(this.txtNsrCode, "txtNsrCode");
            this.txtNsrCode.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtNsrCode, 2);
            this.txtNsrCode.Enter2Tab = true;
            this.txtNsrCode.FormatNullText = true;
            this.txtNsrCode.Name = "txtNsrCode";
            // 
            // txtZcAdr
            // 
            this.txtZcAdr.BorderColor = System.Drawing.Color.Empty;
            this.txtZcAdr.Enter2Tab = true;
            this.txtZcAdr.FormatNullText = true;
            resources.ApplyResources(this.txtZcAdr, "txtZcAdr");
            this.txtZcAdr.Name = "txtZcAdr";
            // 
            // txtKhBank
            // 
            this.txtKhBank.BorderColor = System.Drawing.Color.Empty;
            this.txtKhBank.Enter2Tab = true;
            this.txtKhBank.FormatNullText = true;
            resources.ApplyResources(this.txtKhBank, "txtKhBank");
            this.txtKhBank.Name = "txtKhBank";
            this.txtKhBank.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtKhBank_FormatString);
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.lblInvNoType, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.cmbINVLD, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.cLabel1, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.cGroupBox2, 1, 2);
            this.tableLayoutPanel11.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.txtInvDd, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.txtInvNo, 4, 1);
            this.tableLayoutPanel11.Controls.Add(this.cLabel2, 3, 1);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // lblInvNoType
            // 
            resources.ApplyResources(this.lblInvNoType, "lblInvNoType");
            this.lblInvNoType.BorderColor = System.Drawing.Color.Empty;
            this.lblInvNoType.Name = "lblInvNoType";
            this.lblInvNoType.UseCompatibleTextRendering = true;
            // 
            // cmbINVLD
            // 
            this.cmbINVLD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbINVLD.DropDownWidth = 200;
            resources.ApplyResources(this.cmbINVLD, "cmbINVLD");
            this.cmbINVLD.Name = "cmbINVLD";
            this.cmbINVLD.SelectedIndexChanged += new System.EventHandler(this.cmbINVLD_SelectedIndexChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cGroupBox2
            // 
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.tableLayoutPanel11.SetColumnSpan(this.cGroupBox2, 4);
            this.cGroupBox2.Controls.Add(this.rbtInvTT2);
            this.cGroupBox2.Controls.Add(this.rbtInvTT1);
            this.cGroupBox2.Name = "cGroupBox2";
            this.tableLayoutPanel11.SetRowSpan(this.cGroupBox2, 2);
            this.cGroupBox2.TabStop = false;
            // 
            // rbtInvTT2
            // 
            resources.ApplyResources(this.rbtInvTT2, "rbtInvTT2");
            this.rbtInvTT2.Name = "rbtInvTT2";
            this.rbtInvTT2.TabStop = true;
            this.rbtInvTT2.UseCompatibleTextRendering = true;
            this.rbtInvTT2.UseVisualStyleBackColor = true;
            this.rbtInvTT2.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // rbtInvTT1
            // 
            resources.ApplyResources(this.rbtInvTT1, "rbtInvTT1");
            this.rbtInvTT1.Name = "rbtInvTT1";
            this.rbtInvTT1.TabStop = true;
            this.rbtInvTT1.UseCompatibleTextRendering = true;
            this.rbtInvTT1.UseVisualStyleBackColor = true;
            this.rbtInvTT1.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.tableLayoutPanel11.SetRowSpan(this.cLabel3, 2);
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtInvDd
            // 
            resources.ApplyResources(this.txtInvDd, "txtInvDd");
            this.txtInvDd.DataMember = "";
            this.txtInvDd.DateRangeStartID = "";
            this.txtInvDd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtInvDd.Name = "txtInvDd";
            this.txtInvDd.Value = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
            // 
            // txtInvNo
            // 
            this.txtInvNo.BorderColor = System.Drawing.Color.Empty;
            this.txtInvNo.Enter2Tab = true;
            this.txtInvNo.FormatNullText = true;
            resources.ApplyResources(this.txtInvNo, "txtInvNo");
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Leave += new System.EventHandler(this.txtInvNo_Leave);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel11, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel10, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtRem, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtAmtnNet, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtTax, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtTotalAmtn, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel12, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel13, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.rbtInvNr1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbtInvNr2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtOther, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMobId, 1, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // txtRem
            // 
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.txtRem, 3);
            this.txtRem.Enter2Tab = true;
            this.txtRem.FormatNullText = true;
            this.txtRem.Name = "txtRem";
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // rbtInvNr1
            // 
            resources.ApplyResources(this.rbtInvNr1, "rbtInvNr1");
            this.rbtInvNr1.Name = "rbtInvNr1";
            this.rbtInvNr1.TabStop = true;
            this.rbtInvNr1.UseCompatibleTextRendering = true;
            this.rbtInvNr1.UseVisualStyleBackColor = true;
            this.rbtInvNr1.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // rbtInvNr2
            // 
            resources.ApplyResources(this.rbtInvNr2, "rbtInvNr2");
            this.rbtInvNr2.Name = "rbtInvNr2";
            this.rbtInvNr2.TabStop = true;
            this.rbtInvNr2.UseCompatibleTextRendering = true;
            this.rbtInvNr2.UseVisualStyleBackColor = true;
            this.rbtInvNr2.CheckedChanged += new System.EventHandler(this.rbtInvType1_CheckedChanged);
            // 
            // txtOther
            // 
            this.txtOther.BackColor = System.Drawing.SystemColors.Window;
            this.txtOther.BilNo = null;
            this.txtOther.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
            this.txtOther.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOther.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtOther.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtOther.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtOther.CustomLocalDataJoin = null;
            this.txtOther.CustomQueryWinItem = null;
            this.txtOther.DataMember = "MF_PSS.VOH_ID";
            resources.ApplyResources(this.txtOther, "txtOther");
            this.txtOther.MaxLength = 4;
            this.txtOther.Name = "txtOther";
            this.txtOther.PGM = null;
            this.txtOther.QueryWinID = "BIL_SPC4";
            this.txtOther.SearchCaseSensitive = false;
            this.txtOther.TabStop = false;
            this.txtOther.Enter += new System.EventHandler(this.txtOther_Enter);
            this.txtOther.Leave += new System.EventHandler(this.txtOther_Leave);
            this.txtOther.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtOther_FormatString);
            // 
            // txtMobId
            // 
            this.txtMobId.BackColor = System.Drawing.SystemColors.Window;
            this.txtMobId.BilNo = null;
            this.txtMobId.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
            this.txtMobId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMobId.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMobId.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMobId.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtMobId.CustomLocalDataJoin = null;
            this.txtMobId.CustomQueryWinItem = null;
            this.txtMobId.DataMember = "MF_PSS.VOH_ID";
            resources.ApplyResources(this.txtMobId, "txtMobId");
            this.txtMobId.Name = "txtMobId";
            this.txtMobId.PGM = null;
            this.txtMobId.QueryWinID = "MFVHID1";
            this.txtMobId.RowFilter = "BIL_ID = \'SA\'";
            this.txtMobId.SearchCaseSensitive = false;
            this.txtMobId.SQLWhere = "BIL_ID = \'SA\'";
            this.txtMobId.TabStop = false;
            this.txtMobId.Leave += new System.EventHandler(this.txtMobId_Leave);
            this.txtMobId.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtMobId_FormatString);
            // 
            // palBottom
            // 
            this.palBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.palBottom.Controls.Add(this.cCmdButton1);
            resources.ApplyResources(this.palBottom, "palBottom");
            this.palBottom.Name = "palBottom";
            // 
            // cCmdButton1
            // 
            this.cCmdButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cCmdButton1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cCmdButton1.btnAddVisible = false;
            this.cCmdButton1.btnAssistVisible = false;
            this.cCmdButton1.btnAuditVisible = false;
            this.cCmdButton1.btnCloseVisible = true;
            this.cCmdButton1.btnCopyVisible = false;
            this.cCmdButton1.btnCustom2Visible = false;
            this.cCmdButton1.btnCustomVisible = false;
            this.cCmdButton1.btnDelVisible = true;
            this.cCmdButton1.btnExportVisible = false;
            this.cCmdButton1.btnFindVisible = false;
            this.cCmdButton1.btnHelpVisible = false;
            this.cCmdButton1.btnImportVisible = false;
            this.cCmdButton1.btnInvalidType = Priratec.Windows.Forms.EInvalidType.Valid;
            this.cCmdButton1.btnInvalidVisible = true;
            this.cCmdButton1.btnPrintVisible = true;
            this.cCmdButton1.btnPropertyVisible = false;
            this.cCmdButton1.btnPushVisible = false;
            this.cCmdButton1.btnSaveVisible = true;
            this.cCmdButton1.btnSaveWarringText = "";
            resources.ApplyResources(this.cCmdButton1, "cCmdButton1");
            this.cCmdButton1.Name = "cCmdButton1";
            this.cCmdButton1.CmdButton += new Priratec.Windows.Forms.CmdButtonEventHandler(this.cCmdButton1_CmdButton);
            // 
            // panelMain2
            // 
            this.panelMain2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panelMain2.Controls.Add(this.splitter2);
            this.panelMain2.Controls.Add(this.cPanel2);
            this.panelMain2.Controls.Add(this.cPanel1);
            this.panelMain2.Controls.Add(this.cCmdButton2);
            resources.ApplyResources(this.panelMain2, "panelMain2");
            this.panelMain2.Name = "panelMain2";
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.splitter1);
            this.cPanel2.Controls.Add(this.cPanel5);
            this.cPanel2.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.panel3);
            this.cPanel5.Controls.Add(this.cGroupBox7);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.cGroupBox6);
            this.panel3.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tableLayoutPanel10);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.txtMODIFY_DD, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.cLabel40, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // txtMODIFY_DD
            // 
            resources.ApplyResources(this.txtMODIFY_DD, "txtMODIFY_DD");
            this.txtMODIFY_DD.DataMember = "";
            this.txtMODIFY_DD.DateRangeStartID = "";
            this.txtMODIFY_DD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtMODIFY_DD.Name = "txtMODIFY_DD";
            this.txtMODIFY_DD.Value = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
            // 
            // cLabel40
            // 
            resources.ApplyResources(this.cLabel40, "cLabel40");
            this.cLabel40.BorderColor = System.Drawing.Color.Empty;
            this.cLabel40.Name = "cLabel40";
            this.cLabel40.UseCompatibleTextRendering = true;
            // 
            // cGroupBox6
            // 
            this.cGroupBox6.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.cGroupBox6, "cGroupBox6");
            this.cGroupBox6.Name = "cGroupBox6";
            this.cGroupBox6.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cbFpType, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblFbType, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.cbB2BType, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cbFpType
            // 
            this.cbFpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFpType.DropDownWidth = 200;
            resources.ApplyResources(this.cbFpType, "cbFpType");
            this.cbFpType.Items.AddRange(new object[] {
            resources.GetString("cbFpType.Items"),
            resources.GetString("cbFpType.Items1")});
            this.cbFpType.Name = "cbFpType";
            // 
            // lblFbType
            // 
            resources.ApplyResources(this.lblFbType, "lblFbType");
            this.lblFbType.BorderColor = System.Drawing.Color.Empty;
            this.lblFbType.Name = "lblFbType";
            this.lblFbType.UseCompatibleTextRendering = true;
            // 
            // cbB2BType
            // 
            resources.ApplyResources(this.cbB2BType, "cbB2BType");
            this.cbB2BType.Name = "cbB2BType";
            this.cbB2BType.UseCompatibleTextRendering = true;
            this.cbB2BType.UseVisualStyleBackColor = true;
            this.cbB2BType.CheckedChanged += new System.EventHandler(this.cbB2BType_CheckedChanged);
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.cLabel32, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.cLabel36, 0, 6);
            this.tableLayoutPanel8.Controls.Add(this.lstSB_SD, 1, 6);
            this.tableLayoutPanel8.Controls.Add(this.cLabel37, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.txtNPOBAN, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.cbDONATE, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.cLabel17, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.cbCARRIER_KND, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.txtRAND_NO, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.cLabel38, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.txtCARRIERID1, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.cLabel41, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.txtAuthNo, 1, 5);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // cLabel32
            // 
            resources.ApplyResources(this.cLabel32, "cLabel32");
            this.cLabel32.BorderColor = System.Drawing.Color.Empty;
            this.cLabel32.Name = "cLabel32";
            this.cLabel32.UseCompatibleTextRendering = true;
            // 
            // cLabel36
            // 
            resources.ApplyResources(this.cLabel36, "cLabel36");
            this.cLabel36.BorderColor = System.Drawing.Color.Empty;
            this.cLabel36.Name = "cLabel36";
            this.cLabel36.UseCompatibleTextRendering = true;
            // 
            // lstSB_SD
            // 
            this.lstSB_SD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstSB_SD.DropDownWidth = 200;
            resources.ApplyResources(this.lstSB_SD, "lstSB_SD");
            this.lstSB_SD.Items.AddRange(new object[] {
            resources.GetString("lstSB_SD.Items"),
            resources.GetString("lstSB_SD.Items1"),
            resources.GetString("lstSB_SD.Items2")});
            this.lstSB_SD.Name = "lstSB_SD";
            // 
            // cLabel37
            // 
            resources.ApplyResources(this.cLabel37, "cLabel37");
            this.cLabel37.BorderColor = System.Drawing.Color.Empty;
            this.cLabel37.Name = "cLabel37";
            this.cLabel37.UseCompatibleTextRendering = true;
            // 
            // txtNPOBAN
            // 
            this.txtNPOBAN.BorderColor = System.Drawing.Color.Empty;
            this.txtNPOBAN.Enter2Tab = true;
            this.txtNPOBAN.FormatNullText = true;
            resources.ApplyResources(this.txtNPOBAN, "txtNPOBAN");
            this.txtNPOBAN.Name = "txtNPOBAN";
            // 
            // cbDONATE
            // 
            resources.ApplyResources(this.cbDONATE, "cbDONATE");
            this.cbDONATE.Name = "cbDONATE";
            this.cbDONATE.UseCompatibleTextRendering = true;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cbCARRIER_KND
            // 
            this.cbCARRIER_KND.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCARRIER_KND.DropDownWidth = 200;
            resources.ApplyResources(this.cbCARRIER_KND, "cbCARRIER_KND");
            this.cbCARRIER_KND.Items.AddRange(new object[] {
            resources.GetString("cbCARRIER_KND.Items"),
            resources.GetString("cbCARRIER_KND.Items1"),
            resources.GetString("cbCARRIER_KND.Items2"),
            resources.GetString("cbCARRIER_KND.Items3")});
            this.cbCARRIER_KND.Name = "cbCARRIER_KND";
            this.cbCARRIER_KND.SelectedIndexChanged += new System.EventHandler(this.cbCARRIER_KND_SelectedIndexChanged);
            // 
            // txtRAND_NO
            // 
            this.txtRAND_NO.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.txtRAND_NO, "txtRAND_NO");
            this.txtRAND_NO.Enter2Tab = true;
            this.txtRAND_NO.FormatNullText = true;
            this.txtRAND_NO.Name = "txtRAND_NO";
            // 
            // cLabel38
            // 
            resources.ApplyResources(this.cLabel38, "cLabel38");
            this.cLabel38.BorderColor = System.Drawing.Color.Empty;
            this.cLabel38.Name = "cLabel38";
            this.cLabel38.UseCompatibleTextRendering = true;
            // 
            // txtCARRIERID1
            // 
            this.txtCARRIERID1.BorderColor = System.Drawing.Color.Empty;
            this.txtCARRIERID1.Enter2Tab = true;
            this.txtCARRIERID1.FormatNullText = true;
            resources.ApplyResources(this.txtCARRIERID1, "txtCARRIERID1");
            this.txtCARRIERID1.Name = "txtCARRIERID1";
            // 
            // cLabel41
            // 
            resources.ApplyResources(this.cLabel41, "cLabel41");
            this.cLabel41.BorderColor = System.Drawing.Color.Empty;
            this.cLabel41.Name = "cLabel41";
            this.cLabel41.UseCompatibleTextRendering = true;
            // 
            // txtAuthNo
            // 
            this.txtAuthNo.BorderColor = System.Drawing.Color.Empty;
            this.txtAuthNo.Enter2Tab = true;
            this.txtAuthNo.FormatNullText = true;
            resources.ApplyResources(this.txtAuthNo, "txtAuthNo");
            this.txtAuthNo.Name = "txtAuthNo";
            // 
            // cGroupBox7
            // 
            this.cGroupBox7.Controls.Add(this.tableLayoutPanel9);
            resources.ApplyResources(this.cGroupBox7, "cGroupBox7");
            this.cGroupBox7.Name = "cGroupBox7";
            this.cGroupBox7.TabStop = false;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.cbUPLOAD, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.cbSdChk, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.cLabel39, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.cbcoutmth, 1, 2);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // cbUPLOAD
            // 
            resources.ApplyResources(this.cbUPLOAD, "cbUPLOAD");
            this.cbUPLOAD.Name = "cbUPLOAD";
            this.cbUPLOAD.UseCompatibleTextRendering = true;
            // 
            // cbSdChk
            // 
            resources.ApplyResources(this.cbSdChk, "cbSdChk");
            this.cbSdChk.Name = "cbSdChk";
            this.cbSdChk.UseCompatibleTextRendering = true;
            this.cbSdChk.UseVisualStyleBackColor = true;
            // 
            // cLabel39
            // 
            resources.ApplyResources(this.cLabel39, "cLabel39");
            this.cLabel39.BorderColor = System.Drawing.Color.Empty;
            this.cLabel39.Name = "cLabel39";
            this.cLabel39.UseCompatibleTextRendering = true;
            // 
            // cbcoutmth
            // 
            this.cbcoutmth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcoutmth.DropDownWidth = 200;
            resources.ApplyResources(this.cbcoutmth, "cbcoutmth");
            this.cbcoutmth.Items.AddRange(new object[] {
            resources.GetString("cbcoutmth.Items"),
            resources.GetString("cbcoutmth.Items1"),
            resources.GetString("cbcoutmth.Items2")});
            this.cbcoutmth.Name = "cbcoutmth";
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cPanel3, 0, 6);
            this.tableLayoutPanel4.Controls.Add(this.lstMethId, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.cLabel22, 0, 4);
            this.tableLayoutPanel4.Controls.Add(cLabel117, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId21, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId24, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId22, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.cLabel18, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.rbTaxId23, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.cLabel19, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblback, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.txtBackRem, 1, 5);
            this.tableLayoutPanel4.Controls.Add(this.cLabel15, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel16, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel14, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtChkCode, 1, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tableLayoutPanel4.SetColumnSpan(this.cPanel3, 6);
            this.cPanel3.Controls.Add(this.cGroupBox4);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.lstInvNoSel);
            resources.ApplyResources(this.cGroupBox4, "cGroupBox4");
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.TabStop = false;
            // 
            // lstInvNoSel
            // 
            resources.ApplyResources(this.lstInvNoSel, "lstInvNoSel");
            this.lstInvNoSel.FormattingEnabled = true;
            this.lstInvNoSel.Name = "lstInvNoSel";
            this.lstInvNoSel.SelectedValueChanged += new System.EventHandler(this.lstInvNoSel_SelectedValueChanged);
            // 
            // lstMethId
            // 
            resources.ApplyResources(this.lstMethId, "lstMethId");
            this.tableLayoutPanel4.SetColumnSpan(this.lstMethId, 2);
            this.lstMethId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstMethId.DropDownWidth = 230;
            this.lstMethId.FormattingEnabled = true;
            this.lstMethId.Name = "lstMethId";
            this.lstMethId.SelectedIndexChanged += new System.EventHandler(this.lstMethId_SelectedIndexChanged);
            // 
            // cLabel22
            // 
            resources.ApplyResources(this.cLabel22, "cLabel22");
            this.cLabel22.BorderColor = System.Drawing.Color.Empty;
            this.cLabel22.Name = "cLabel22";
            this.cLabel22.UseCompatibleTextRendering = true;
            // 
            // rbTaxId21
            // 
            resources.ApplyResources(this.rbTaxId21, "rbTaxId21");
            this.rbTaxId21.Name = "rbTaxId21";
            this.rbTaxId21.UseCompatibleTextRendering = true;
            // 
            // rbTaxId24
            // 
            resources.ApplyResources(this.rbTaxId24, "rbTaxId24");
            this.rbTaxId24.Name = "rbTaxId24";
            this.rbTaxId24.UseCompatibleTextRendering = true;
            // 
            // rbTaxId22
            // 
            resources.ApplyResources(this.rbTaxId22, "rbTaxId22");
            this.rbTaxId22.Name = "rbTaxId22";
            this.rbTaxId22.UseCompatibleTextRendering = true;
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // rbTaxId23
            // 
            resources.ApplyResources(this.rbTaxId23, "rbTaxId23");
            this.rbTaxId23.Name = "rbTaxId23";
            this.rbTaxId23.UseCompatibleTextRendering = true;
            // 
            // cLabel19
            // 
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.BorderColor = System.Drawing.Color.Empty;
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // lblback
            // 
            resources.ApplyResources(this.lblback, "lblback");
            this.lblback.BorderColor = System.Drawing.Color.Empty;
            this.lblback.Name = "lblback";
            this.lblback.UseCompatibleTextRendering = true;
            // 
            // txtBackRem
            // 
            this.txtBackRem.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel4.SetColumnSpan(this.txtBackRem, 3);
            this.txtBackRem.Enter2Tab = true;
            this.txtBackRem.FormatNullText = true;
            resources.ApplyResources(this.txtBackRem, "txtBackRem");
            this.txtBackRem.Name = "txtBackRem";
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // txtChkCode
            // 
            resources.ApplyResources(this.txtChkCode, "txtChkCode");
            this.txtChkCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtChkCode.BilNo = null;
            this.txtChkCode.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
            this.txtChkCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtChkCode.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtChkCode.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel4.SetColumnSpan(this.txtChkCode, 2);
            this.txtChkCode.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtChkCode.CustomLocalDataJoin = null;
            this.txtChkCode.CustomQueryWinItem = null;
            this.txtChkCode.Name = "txtChkCode";
            this.txtChkCode.SearchCaseSensitive = false;
            this.txtChkCode.TabStop = false;
            this.txtChkCode.ButtonClick += new System.EventHandler(this.txtChkCode_ButtonClick);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.panel4);
            this.cPanel1.Controls.Add(this.panel2);
            this.cPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel4.Controls.Add(this.tableLayoutPanel7);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.txtAmt, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnSetInvNo, 4, 4);
            this.tableLayoutPanel7.Controls.Add(this.cLabel31, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.lstInvNo, 3, 4);
            this.tableLayoutPanel7.Controls.Add(this.txtTax2, 3, 1);
            this.tableLayoutPanel7.Controls.Add(this.lblNoSel, 2, 4);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox9, 3, 3);
            this.tableLayoutPanel7.Controls.Add(this.cLabel33, 2, 3);
            this.tableLayoutPanel7.Controls.Add(this.cLabel34, 2, 2);
            this.tableLayoutPanel7.Controls.Add(this.cLabel35, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.txtAmtTot, 3, 2);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel1, 2, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // txtAmt
            // 
            this.txtAmt.BorderColor = System.Drawing.Color.Empty;
            this.txtAmt.Enter2Tab = true;
            this.txtAmt.FormatNullText = true;
            resources.ApplyResources(this.txtAmt, "txtAmt");
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Leave += new System.EventHandler(this.txtAmt_Leave);
            // 
            // btnSetInvNo
            // 
            this.btnSetInvNo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetInvNo.BtnStyle = XPStyle.Office2007;
            resources.ApplyResources(this.btnSetInvNo, "btnSetInvNo");
            this.btnSetInvNo.Name = "btnSetInvNo";
            this.btnSetInvNo.Click += new System.EventHandler(this.btnSetInvNo_Click);
            // 
            // cLabel31
            // 
            resources.ApplyResources(this.cLabel31, "cLabel31");
            this.cLabel31.BorderColor = System.Drawing.Color.Empty;
            this.cLabel31.Name = "cLabel31";
            this.cLabel31.UseCompatibleTextRendering = true;
            // 
            // lstInvNo
            // 
            this.lstInvNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstInvNo, "lstInvNo");
            this.lstInvNo.Name = "lstInvNo";
            // 
            // txtTax2
            // 
            this.txtTax2.BorderColor = System.Drawing.Color.Empty;
            this.txtTax2.Enter2Tab = true;
            this.txtTax2.FormatNullText = true;
            resources.ApplyResources(this.txtTax2, "txtTax2");
            this.txtTax2.Name = "txtTax2";
            this.txtTax2.Leave += new System.EventHandler(this.txtAmt_Leave);
            // 
            // lblNoSel
            // 
            resources.ApplyResources(this.lblNoSel, "lblNoSel");
            this.lblNoSel.BorderColor = System.Drawing.Color.Empty;
            this.lblNoSel.Name = "lblNoSel";
            this.lblNoSel.UseCompatibleTextRendering = true;
            // 
            // cTextBox9
            // 
            this.cTextBox9.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox9.Enter2Tab = true;
            this.cTextBox9.FormatNullText = true;
            resources.ApplyResources(this.cTextBox9, "cTextBox9");
            this.cTextBox9.Name = "cTextBox9";
            // 
            // cLabel33
            // 
            resources.ApplyResources(this.cLabel33, "cLabel33");
            this.cLabel33.BorderColor = System.Drawing.Color.Empty;
            this.cLabel33.Name = "cLabel33";
            this.cLabel33.UseCompatibleTextRendering = true;
            // 
            // cLabel34
            // 
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.BorderColor = System.Drawing.Color.Empty;
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // cLabel35
            // 
            resources.ApplyResources(this.cLabel35, "cLabel35");
            this.cLabel35.BorderColor = System.Drawing.Color.Empty;
            this.cLabel35.Name = "cLabel35";
            this.cLabel35.UseCompatibleTextRendering = true;
            // 
            // txtAmtTot
            // 
            this.txtAmtTot.BorderColor = System.Drawing.Color.Empty;
            this.txtAmtTot.Enter2Tab = true;
            this.txtAmtTot.FormatNullText = true;
            resources.ApplyResources(this.txtAmtTot, "txtAmtTot");
            this.txtAmtTot.Name = "txtAmtTot";
            this.txtAmtTot.Enter += new System.EventHandler(this.txtAmtTot_Enter);
            this.txtAmtTot.Leave += new System.EventHandler(this.txtAmtTot_Leave);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.rbTaxId11);
            this.flowLayoutPanel1.Controls.Add(this.rbTaxId12);
            this.flowLayoutPanel1.Controls.Add(this.rbTaxId13);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // rbTaxId11
            // 
            resources.ApplyResources(this.rbTaxId11, "rbTaxId11");
            this.rbTaxId11.Name = "rbTaxId11";
            this.rbTaxId11.UseCompatibleTextRendering = true;
            this.rbTaxId11.CheckedChanged += new System.EventHandler(this.rbTaxId12_CheckedChanged);
            // 
            // rbTaxId12
            // 
            resources.ApplyResources(this.rbTaxId12, "rbTaxId12");
            this.rbTaxId12.Name = "rbTaxId12";
            this.rbTaxId12.UseCompatibleTextRendering = true;
            // 
            // rbTaxId13
            // 
            resources.ApplyResources(this.rbTaxId13, "rbTaxId13");
            this.rbTaxId13.Name = "rbTaxId13";
            this.rbTaxId13.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel20, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtTitlePay, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtUniNoBuy, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel21, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.cLabel23, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtUniNoPay, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtTitleBuy, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel24, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cLabel25, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtInvAddr, 1, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel20
            // 
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.BorderColor = System.Drawing.Color.Empty;
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // txtTitlePay
            // 
            this.txtTitlePay.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitlePay.BilNo = null;
            this.txtTitlePay.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
            this.txtTitlePay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitlePay.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtTitlePay.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTitlePay.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtTitlePay.CustomLocalDataJoin = null;
            this.txtTitlePay.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtTitlePay, "txtTitlePay");
            this.txtTitlePay.Name = "txtTitlePay";
            this.txtTitlePay.PGM = null;
            this.txtTitlePay.QueryWinID = "CUST2";
            this.txtTitlePay.SearchCaseSensitive = false;
            this.txtTitlePay.TabStop = false;
            // 
            // txtUniNoBuy
            // 
            this.txtUniNoBuy.BorderColor = System.Drawing.Color.Empty;
            this.txtUniNoBuy.Enter2Tab = true;
            this.txtUniNoBuy.FormatNullText = true;
            resources.ApplyResources(this.txtUniNoBuy, "txtUniNoBuy");
            this.txtUniNoBuy.Name = "txtUniNoBuy";
            this.txtUniNoBuy.Leave += new System.EventHandler(this.txtUniNoBuy_Leave);
            // 
            // cLabel21
            // 
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.BorderColor = System.Drawing.Color.Empty;
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // cLabel23
            // 
            resources.ApplyResources(this.cLabel23, "cLabel23");
            this.cLabel23.BorderColor = System.Drawing.Color.Empty;
            this.cLabel23.Name = "cLabel23";
            this.cLabel23.UseCompatibleTextRendering = true;
            // 
            // txtUniNoPay
            // 
            this.txtUniNoPay.BorderColor = System.Drawing.Color.Empty;
            this.txtUniNoPay.Enter2Tab = true;
            this.txtUniNoPay.FormatNullText = true;
            resources.ApplyResources(this.txtUniNoPay, "txtUniNoPay");
            this.txtUniNoPay.Name = "txtUniNoPay";
            // 
            // txtTitleBuy
            // 
            this.txtTitleBuy.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitleBuy.BilNo = null;
            this.txtTitleBuy.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
            this.txtTitleBuy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitleBuy.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtTitleBuy.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTitleBuy.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtTitleBuy.CustomLocalDataJoin = null;
            this.txtTitleBuy.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtTitleBuy, "txtTitleBuy");
            this.txtTitleBuy.Name = "txtTitleBuy";
            this.txtTitleBuy.PGM = null;
            this.txtTitleBuy.QueryWinID = "CUST1";
            this.txtTitleBuy.SearchCaseSensitive = false;
            this.txtTitleBuy.TabStop = false;
            // 
            // cLabel24
            // 
            resources.ApplyResources(this.cLabel24, "cLabel24");
            this.cLabel24.BorderColor = System.Drawing.Color.Empty;
            this.cLabel24.Name = "cLabel24";
            this.cLabel24.UseCompatibleTextRendering = true;
            // 
            // cLabel25
            // 
            resources.ApplyResources(this.cLabel25, "cLabel25");
            this.cLabel25.BorderColor = System.Drawing.Color.Empty;
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.UseCompatibleTextRendering = true;
            // 
            // txtInvAddr
            // 
            this.txtInvAddr.BackColor = System.Drawing.SystemColors.Window;
            this.txtInvAddr.BilNo = null;
            this.txtInvAddr.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
            this.txtInvAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInvAddr.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtInvAddr.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtInvAddr.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtInvAddr.CustomLocalDataJoin = null;
            this.txtInvAddr.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtInvAddr, "txtInvAddr");
            this.txtInvAddr.Name = "txtInvAddr";
            this.txtInvAddr.PGM = null;
            this.txtInvAddr.QueryWinID = "CUST1";
            this.txtInvAddr.ReadOnly = true;
            this.txtInvAddr.SearchCaseSensitive = false;
            this.txtInvAddr.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.cLabel26, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.btnGetNo, 7, 0);
            this.tableLayoutPanel6.Controls.Add(this.cLabel27, 5, 1);
            this.tableLayoutPanel6.Controls.Add(this.txtInvBook, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.lstInvId, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblcexue, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtInvNo2, 6, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtInvDd2, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.cLabel29, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this.cLabel30, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.txtInvYm, 6, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // cLabel26
            // 
            resources.ApplyResources(this.cLabel26, "cLabel26");
            this.cLabel26.BorderColor = System.Drawing.Color.Empty;
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // btnGetNo
            // 
            this.btnGetNo.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnGetNo.BtnStyle = XPStyle.Office2007;
            resources.ApplyResources(this.btnGetNo, "btnGetNo");
            this.btnGetNo.Name = "btnGetNo";
            this.btnGetNo.Click += new System.EventHandler(this.btnGetNo_Click);
            // 
            // cLabel27
            // 
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.BorderColor = System.Drawing.Color.Empty;
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // txtInvBook
            // 
            this.txtInvBook.BorderColor = System.Drawing.Color.Empty;
            this.txtInvBook.Enter2Tab = true;
            this.txtInvBook.FormatNullText = true;
            resources.ApplyResources(this.txtInvBook, "txtInvBook");
            this.txtInvBook.Name = "txtInvBook";
            this.txtInvBook.DoubleClick += new System.EventHandler(this.txtInvBook_DoubleClick);
            // 
            // lstInvId
            // 
            this.lstInvId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstInvId.DropDownWidth = 200;
            resources.ApplyResources(this.lstInvId, "lstInvId");
            this.lstInvId.Name = "lstInvId";
            this.lstInvId.SelectedIndexChanged += new System.EventHandler(this.lstInvId_SelectedIndexChanged);
            // 
            // txtInvNo2
            // 
            this.txtInvNo2.BorderColor = System.Drawing.Color.Empty;
            this.txtInvNo2.Enter2Tab = true;
            this.txtInvNo2.FormatNullText = true;
            resources.ApplyResources(this.txtInvNo2, "txtInvNo2");
            this.txtInvNo2.Name = "txtInvNo2";
            this.txtInvNo2.Leave += new System.EventHandler(this.txtInvNo_Leave);
            // 
            // txtInvDd2
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.txtInvDd2, 3);
            resources.ApplyResources(this.txtInvDd2, "txtInvDd2");
            this.txtInvDd2.DataMember = "";
            this.txtInvDd2.DateRangeStartID = "";
            this.txtInvDd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtInvDd2.Name = "txtInvDd2";
            this.txtInvDd2.Value = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
            this.txtInvDd2.Leave += new System.EventHandler(this.txtInvDd2_Leave);
            // 
            // cLabel29
            // 
            resources.ApplyResources(this.cLabel29, "cLabel29");
            this.cLabel29.BorderColor = System.Drawing.Color.Empty;
            this.cLabel29.Name = "cLabel29";
            this.cLabel29.UseCompatibleTextRendering = true;
            // 
            // cLabel30
            // 
            resources.ApplyResources(this.cLabel30, "cLabel30");
            this.cLabel30.BorderColor = System.Drawing.Color.Empty;
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.UseCompatibleTextRendering = true;
            // 
            // txtInvYm
            // 
            this.txtInvYm.BorderColor = System.Drawing.Color.Empty;
            this.txtInvYm.Enter2Tab = true;
            this.txtInvYm.FormatNullText = true;
            resources.ApplyResources(this.txtInvYm, "txtInvYm");
            this.txtInvYm.Name = "txtInvYm";
            // 
            // cCmdButton2
            // 
            this.cCmdButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cCmdButton2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cCmdButton2.btnAddVisible = false;
            this.cCmdButton2.btnAssistVisible = false;
            this.cCmdButton2.btnAuditVisible = false;
            this.cCmdButton2.btnCloseVisible = true;
            this.cCmdButton2.btnCopyVisible = false;
            this.cCmdButton2.btnCustom2Visible = false;
            this.cCmdButton2.btnCustomVisible = true;
            this.cCmdButton2.btnDelVisible = true;
            this.cCmdButton2.btnExportVisible = false;
            this.cCmdButton2.btnFindVisible = false;
            this.cCmdButton2.btnHelpVisible = false;
            this.cCmdButton2.btnImportVisible = false;
            this.cCmdButton2.btnInvalidType = Priratec.Windows.Forms.EInvalidType.Valid;
            this.cCmdButton2.btnInvalidVisible = true;
            this.cCmdButton2.btnPrintVisible = true;
            this.cCmdButton2.btnPropertyVisible = false;
            this.cCmdButton2.btnPushVisible = false;
            this.cCmdButton2.btnSaveVisible = true;
            this.cCmdButton2.btnSaveWarringText = "";
            resources.ApplyResources(this.cCmdButton2, "cCmdButton2");
            this.cCmdButton2.Name = "cCmdButton2";
            this.cCmdButton2.CmdButton += new Priratec.Windows.Forms.CmdButtonEventHandler(this.cCmdButton1_CmdButton);
            // 
            // pnlDefine
            // 
            this.pnlDefine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.pnlDefine, "pnlDefine");
            this.pnlDefine.Name = "pnlDefine";
            // 
            // CMINVNoInput1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain2);
            this.Controls.Add(this.panelMain1);
            this.Controls.Add(this.pnlDefine);
            this.InitializeFieldDesign = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMINVNoInput1";
            this.Load += new System.EventHandler(this.CMINVNoInput1_Load);
            this.panelMain1.ResumeLayout(false);
            this.palGrid.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.palBottom.ResumeLayout(false);
            this.panelMain2.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.cGroupBox6.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.cGroupBox7.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
