using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard2 : System.Windows.Forms.Form
    {
        private void InitializeComponentPart5()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FcSubWizard2));
            this.tableLayoutPanel10.Controls.Add(this.cLabel55, 3, 2);
            this.tableLayoutPanel10.Controls.Add(this.cLabel56, 3, 3);
            this.tableLayoutPanel10.Controls.Add(this.cLabel57, 3, 4);
            this.tableLayoutPanel10.Controls.Add(this.cLabel58, 3, 5);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeRedEV, 4, 1);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeYellowSV, 4, 2);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeYellowEV, 4, 3);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeGreenSV, 4, 4);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugeGreenEV, 4, 5);
            this.tableLayoutPanel10.Controls.Add(this.cLabel59, 6, 0);
            this.tableLayoutPanel10.Controls.Add(this.cLabel60, 6, 1);
            this.tableLayoutPanel10.Controls.Add(this.cLabel61, 6, 2);
            this.tableLayoutPanel10.Controls.Add(this.cLabel62, 6, 3);
            this.tableLayoutPanel10.Controls.Add(this.cLabel63, 6, 4);
            this.tableLayoutPanel10.Controls.Add(this.cLabel64, 6, 5);
            this.tableLayoutPanel10.Controls.Add(this.cLabel25, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.ddlGaugeTargetCol, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.cLabel30, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.ddlGaugeCmpCol, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.cLabel32, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.ddlGaugeContent, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.cLabel23, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.txtGaugePerCount, 1, 3);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // cLabel53
            // 
            resources.ApplyResources(this.cLabel53, "cLabel53");
            this.cLabel53.Name = "cLabel53";
            this.cLabel53.UseCompatibleTextRendering = true;
            // 
            // txtGaugeRedSV
            // 
            resources.ApplyResources(this.txtGaugeRedSV, "txtGaugeRedSV");
            this.txtGaugeRedSV.Name = "txtGaugeRedSV";
            this.txtGaugeRedSV.TextDataType = EDataType.Float;
            this.txtGaugeRedSV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // cLabel54
            // 
            resources.ApplyResources(this.cLabel54, "cLabel54");
            this.cLabel54.Name = "cLabel54";
            this.cLabel54.UseCompatibleTextRendering = true;
            // 
            // cLabel55
            // 
            resources.ApplyResources(this.cLabel55, "cLabel55");
            this.cLabel55.Name = "cLabel55";
            this.cLabel55.UseCompatibleTextRendering = true;
            // 
            // cLabel56
            // 
            resources.ApplyResources(this.cLabel56, "cLabel56");
            this.cLabel56.Name = "cLabel56";
            this.cLabel56.UseCompatibleTextRendering = true;
            // 
            // cLabel57
            // 
            resources.ApplyResources(this.cLabel57, "cLabel57");
            this.cLabel57.Name = "cLabel57";
            this.cLabel57.UseCompatibleTextRendering = true;
            // 
            // cLabel58
            // 
            resources.ApplyResources(this.cLabel58, "cLabel58");
            this.cLabel58.Name = "cLabel58";
            this.cLabel58.UseCompatibleTextRendering = true;
            // 
            // txtGaugeRedEV
            // 
            resources.ApplyResources(this.txtGaugeRedEV, "txtGaugeRedEV");
            this.txtGaugeRedEV.Name = "txtGaugeRedEV";
            this.txtGaugeRedEV.TextDataType = EDataType.Float;
            this.txtGaugeRedEV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeYellowSV
            // 
            resources.ApplyResources(this.txtGaugeYellowSV, "txtGaugeYellowSV");
            this.txtGaugeYellowSV.Name = "txtGaugeYellowSV";
            this.txtGaugeYellowSV.TextDataType = EDataType.Float;
            this.txtGaugeYellowSV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeYellowEV
            // 
            resources.ApplyResources(this.txtGaugeYellowEV, "txtGaugeYellowEV");
            this.txtGaugeYellowEV.Name = "txtGaugeYellowEV";
            this.txtGaugeYellowEV.TextDataType = EDataType.Float;
            this.txtGaugeYellowEV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeGreenSV
            // 
            resources.ApplyResources(this.txtGaugeGreenSV, "txtGaugeGreenSV");
            this.txtGaugeGreenSV.Name = "txtGaugeGreenSV";
            this.txtGaugeGreenSV.TextDataType = EDataType.Float;
            this.txtGaugeGreenSV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // txtGaugeGreenEV
            // 
            resources.ApplyResources(this.txtGaugeGreenEV, "txtGaugeGreenEV");
            this.txtGaugeGreenEV.Name = "txtGaugeGreenEV";
            this.txtGaugeGreenEV.TextDataType = EDataType.Float;
            this.txtGaugeGreenEV.MouseEnter += new System.EventHandler(this.txtGaugeRedSV_MouseEnter);
            // 
            // cLabel59
            // 
            resources.ApplyResources(this.cLabel59, "cLabel59");
            this.cLabel59.Name = "cLabel59";
            this.cLabel59.UseCompatibleTextRendering = true;
            // 
            // cLabel60
            // 
            resources.ApplyResources(this.cLabel60, "cLabel60");
            this.cLabel60.Name = "cLabel60";
            this.cLabel60.UseCompatibleTextRendering = true;
            // 
            // cLabel61
            // 
            resources.ApplyResources(this.cLabel61, "cLabel61");
            this.cLabel61.Name = "cLabel61";
            this.cLabel61.UseCompatibleTextRendering = true;
            // 
            // cLabel62
            // 
            resources.ApplyResources(this.cLabel62, "cLabel62");
            this.cLabel62.Name = "cLabel62";
            this.cLabel62.UseCompatibleTextRendering = true;
            // 
            // cLabel63
            // 
            resources.ApplyResources(this.cLabel63, "cLabel63");
            this.cLabel63.Name = "cLabel63";
            this.cLabel63.UseCompatibleTextRendering = true;
            // 
            // cLabel64
            // 
            resources.ApplyResources(this.cLabel64, "cLabel64");
            this.cLabel64.Name = "cLabel64";
            this.cLabel64.UseCompatibleTextRendering = true;
            // 
            // cLabel25
            // 
            resources.ApplyResources(this.cLabel25, "cLabel25");
            this.cLabel25.Name = "cLabel25";
            this.cLabel25.UseCompatibleTextRendering = true;
            // 
            // ddlGaugeTargetCol
            // 
            this.ddlGaugeTargetCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGaugeTargetCol.FormattingEnabled = true;
            resources.ApplyResources(this.ddlGaugeTargetCol, "ddlGaugeTargetCol");
            this.ddlGaugeTargetCol.Name = "ddlGaugeTargetCol";
            // 
            // cLabel30
            // 
            resources.ApplyResources(this.cLabel30, "cLabel30");
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.UseCompatibleTextRendering = true;
            // 
            // ddlGaugeCmpCol
            // 
            this.ddlGaugeCmpCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGaugeCmpCol.FormattingEnabled = true;
            resources.ApplyResources(this.ddlGaugeCmpCol, "ddlGaugeCmpCol");
            this.ddlGaugeCmpCol.Name = "ddlGaugeCmpCol";
            // 
            // cLabel32
            // 
            resources.ApplyResources(this.cLabel32, "cLabel32");
            this.cLabel32.Name = "cLabel32";
            this.cLabel32.UseCompatibleTextRendering = true;
            // 
            // ddlGaugeContent
            // 
            this.ddlGaugeContent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGaugeContent.FormattingEnabled = true;
            resources.ApplyResources(this.ddlGaugeContent, "ddlGaugeContent");
            this.ddlGaugeContent.Name = "ddlGaugeContent";
            // 
            // cLabel23
            // 
            resources.ApplyResources(this.cLabel23, "cLabel23");
            this.cLabel23.Name = "cLabel23";
            this.cLabel23.UseCompatibleTextRendering = true;
            // 
            // txtGaugePerCount
            // 
            resources.ApplyResources(this.txtGaugePerCount, "txtGaugePerCount");
            this.txtGaugePerCount.Name = "txtGaugePerCount";
            this.txtGaugePerCount.TextDataType = EDataType.Float;
            this.txtGaugePerCount.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGaugePerCount.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // cGroupBox9
            // 
            this.cGroupBox9.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.cGroupBox9, "cGroupBox9");
            this.cGroupBox9.Name = "cGroupBox9";
            this.cGroupBox9.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.cLabel18, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.txtGaugeCaption, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // txtGaugeCaption
            // 
            resources.ApplyResources(this.txtGaugeCaption, "txtGaugeCaption");
            this.txtGaugeCaption.Name = "txtGaugeCaption";
            this.txtGaugeCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtGaugeCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel10, "cPanel10");
            this.cPanel10.Name = "cPanel10";
            // 
            // tp2GridView
            // 
            this.tp2GridView.Controls.Add(this.cPanel51);
            resources.ApplyResources(this.tp2GridView, "tp2GridView");
            this.tp2GridView.Name = "tp2GridView";
            this.tp2GridView.UseVisualStyleBackColor = true;
            // 
            // cPanel51
            // 
            this.cPanel51.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel51.Controls.Add(this.cPanel13);
            resources.ApplyResources(this.cPanel51, "cPanel51");
            this.cPanel51.Name = "cPanel51";
            // 
            // cPanel13
            // 
            this.cPanel13.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel13.Controls.Add(this.cPanel16);
            resources.ApplyResources(this.cPanel13, "cPanel13");
            this.cPanel13.Name = "cPanel13";
            // 
            // cPanel16
            // 
            this.cPanel16.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel16.Controls.Add(this.cGroupBox13);
            this.cPanel16.Controls.Add(this.cGroupBox14);
            this.cPanel16.Controls.Add(this.cPanel17);
            resources.ApplyResources(this.cPanel16, "cPanel16");
            this.cPanel16.Name = "cPanel16";
            // 
            // cGroupBox13
            // 
            this.cGroupBox13.Controls.Add(this.tableLayoutPanel12);
            resources.ApplyResources(this.cGroupBox13, "cGroupBox13");
            this.cGroupBox13.Name = "cGroupBox13";
            this.cGroupBox13.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.cLabel33, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.cLabel34, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.cLabel39, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.txtGridViewHeight, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.txtGridViewWidth, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.txtGridViewRNum, 1, 2);
            this.tableLayoutPanel12.Controls.Add(this.chkGridViewEptExcel, 3, 0);
            this.tableLayoutPanel12.Controls.Add(this.chkGridViewAllRow, 3, 1);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // cLabel33
            // 
            resources.ApplyResources(this.cLabel33, "cLabel33");
            this.cLabel33.Name = "cLabel33";
            this.cLabel33.UseCompatibleTextRendering = true;
            // 
            // cLabel34
            // 
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // cLabel39
            // 
            resources.ApplyResources(this.cLabel39, "cLabel39");
            this.cLabel39.Name = "cLabel39";
            this.cLabel39.UseCompatibleTextRendering = true;
            // 
            // txtGridViewHeight
            // 
            resources.ApplyResources(this.txtGridViewHeight, "txtGridViewHeight");
            this.txtGridViewHeight.Name = "txtGridViewHeight";
            this.txtGridViewHeight.TextDataType = EDataType.Double;
            this.txtGridViewHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGridViewHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtGridViewWidth
            // 
            resources.ApplyResources(this.txtGridViewWidth, "txtGridViewWidth");
            this.txtGridViewWidth.Name = "txtGridViewWidth";
            this.txtGridViewWidth.TextDataType = EDataType.Double;
            this.txtGridViewWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGridViewWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtGridViewRNum
            // 
            resources.ApplyResources(this.txtGridViewRNum, "txtGridViewRNum");
            this.txtGridViewRNum.Name = "txtGridViewRNum";
            this.txtGridViewRNum.TextDataType = EDataType.Double;
            this.txtGridViewRNum.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtGridViewRNum.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // chkGridViewEptExcel
            // 
            resources.ApplyResources(this.chkGridViewEptExcel, "chkGridViewEptExcel");
            this.chkGridViewEptExcel.Name = "chkGridViewEptExcel";
            this.chkGridViewEptExcel.UseCompatibleTextRendering = true;
            this.chkGridViewEptExcel.UseVisualStyleBackColor = true;
            // 
            // chkGridViewAllRow
            // 
            resources.ApplyResources(this.chkGridViewAllRow, "chkGridViewAllRow");
            this.chkGridViewAllRow.Name = "chkGridViewAllRow";
            this.chkGridViewAllRow.UseCompatibleTextRendering = true;
            this.chkGridViewAllRow.UseVisualStyleBackColor = true;
            // 
            // cGroupBox14
            // 
            this.cGroupBox14.Controls.Add(this.tableLayoutPanel13);
            resources.ApplyResources(this.cGroupBox14, "cGroupBox14");
            this.cGroupBox14.Name = "cGroupBox14";
            this.cGroupBox14.TabStop = false;
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.cLabel40, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.txtGridViewCaption, 1, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // cLabel40
            // 
            resources.ApplyResources(this.cLabel40, "cLabel40");
            this.cLabel40.Name = "cLabel40";
            this.cLabel40.UseCompatibleTextRendering = true;
            // 
            // txtGridViewCaption
            // 
            resources.ApplyResources(this.txtGridViewCaption, "txtGridViewCaption");
            this.txtGridViewCaption.Name = "txtGridViewCaption";
            this.txtGridViewCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtGridViewCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel17
            // 
            this.cPanel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel17, "cPanel17");
            this.cPanel17.Name = "cPanel17";
            // 
            // tp2PivotGrid
            // 
            this.tp2PivotGrid.Controls.Add(this.cPanel52);
            resources.ApplyResources(this.tp2PivotGrid, "tp2PivotGrid");
            this.tp2PivotGrid.Name = "tp2PivotGrid";
            this.tp2PivotGrid.UseVisualStyleBackColor = true;
            // 
            // cPanel52
            // 
            this.cPanel52.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel52.Controls.Add(this.cPanel12);
            resources.ApplyResources(this.cPanel52, "cPanel52");
            this.cPanel52.Name = "cPanel52";
            // 
            // cPanel12
            // 
            this.cPanel12.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel12.Controls.Add(this.cPanel14);
            resources.ApplyResources(this.cPanel12, "cPanel12");
            this.cPanel12.Name = "cPanel12";
            // 
            // cPanel14
            // 
            this.cPanel14.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel14.Controls.Add(this.cGroupBox11);
            this.cPanel14.Controls.Add(this.cGroupBox12);
            this.cPanel14.Controls.Add(this.cPanel15);
            resources.ApplyResources(this.cPanel14, "cPanel14");
            this.cPanel14.Name = "cPanel14";
            // 
            // cGroupBox11
            // 
            this.cGroupBox11.Controls.Add(this.cPanel21);
            this.cGroupBox11.Controls.Add(this.cPanel20);
            resources.ApplyResources(this.cGroupBox11, "cGroupBox11");
            this.cGroupBox11.Name = "cGroupBox11";
            this.cGroupBox11.TabStop = false;
            // 
            // cPanel21
            // 
            this.cPanel21.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel21.Controls.Add(this.tableLayoutPanel9);
            resources.ApplyResources(this.cPanel21, "cPanel21");
            this.cPanel21.Name = "cPanel21";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.cLabel35, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.cLabel36, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.cLabel37, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.txtPivotGridHeight, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.txtPivotGridWidth, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.txtPivotGridRNum, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.chkPivotGridEptExcel, 3, 0);
            this.tableLayoutPanel9.Controls.Add(this.chkPivotGridAllRow, 3, 1);
            this.tableLayoutPanel9.Controls.Add(this.chkPivotShowColTotals, 3, 2);
            this.tableLayoutPanel9.Controls.Add(this.chkPivotShowRowTotals, 3, 6);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // cLabel35
            // 
            resources.ApplyResources(this.cLabel35, "cLabel35");
            this.cLabel35.Name = "cLabel35";
            this.cLabel35.UseCompatibleTextRendering = true;
            // 
            // cLabel36
            // 
            resources.ApplyResources(this.cLabel36, "cLabel36");
            this.cLabel36.Name = "cLabel36";
            this.cLabel36.UseCompatibleTextRendering = true;
            // 
            // cLabel37
            // 
            resources.ApplyResources(this.cLabel37, "cLabel37");
            this.cLabel37.Name = "cLabel37";
            this.cLabel37.UseCompatibleTextRendering = true;
            // 
            // txtPivotGridHeight
            // 
            resources.ApplyResources(this.txtPivotGridHeight, "txtPivotGridHeight");
            this.txtPivotGridHeight.Name = "txtPivotGridHeight";
            this.txtPivotGridHeight.TextDataType = EDataType.Double;
            this.txtPivotGridHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPivotGridHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtPivotGridWidth
            // 
            resources.ApplyResources(this.txtPivotGridWidth, "txtPivotGridWidth");
            this.txtPivotGridWidth.Name = "txtPivotGridWidth";
            this.txtPivotGridWidth.TextDataType = EDataType.Double;
            this.txtPivotGridWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPivotGridWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // txtPivotGridRNum
            // 
            resources.ApplyResources(this.txtPivotGridRNum, "txtPivotGridRNum");
            this.txtPivotGridRNum.Name = "txtPivotGridRNum";
            this.txtPivotGridRNum.TextDataType = EDataType.Double;
            this.txtPivotGridRNum.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPivotGridRNum.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);
            // 
            // chkPivotGridEptExcel
            // 
            resources.ApplyResources(this.chkPivotGridEptExcel, "chkPivotGridEptExcel");
            this.chkPivotGridEptExcel.Name = "chkPivotGridEptExcel";
            this.chkPivotGridEptExcel.UseCompatibleTextRendering = true;
            this.chkPivotGridEptExcel.UseVisualStyleBackColor = true;
            // 
            // chkPivotGridAllRow
            // 
            resources.ApplyResources(this.chkPivotGridAllRow, "chkPivotGridAllRow");
            this.chkPivotGridAllRow.Name = "chkPivotGridAllRow";
            this.chkPivotGridAllRow.UseCompatibleTextRendering = true;
            this.chkPivotGridAllRow.UseVisualStyleBackColor = true;
            // 
            // cPanel20
            // 
            this.cPanel20.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel20.Controls.Add(this.cGroupBox17);
            resources.ApplyResources(this.cPanel20, "cPanel20");
            this.cPanel20.Name = "cPanel20";
            // 
            // cGroupBox17
            // 
            this.cGroupBox17.Controls.Add(this.cPanel22);
            this.cGroupBox17.Controls.Add(this.cPanel32);
            resources.ApplyResources(this.cGroupBox17, "cGroupBox17");
            this.cGroupBox17.Name = "cGroupBox17";
            this.cGroupBox17.TabStop = false;
            // 
            // cPanel22
            // 
            this.cPanel22.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel22.Controls.Add(this.tableLayoutPanel16);
            resources.ApplyResources(this.cPanel22, "cPanel22");
            this.cPanel22.Name = "cPanel22";
            // 
            // tableLayoutPanel16
            // 
            resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
            this.tableLayoutPanel16.Controls.Add(this.cPanel29, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.cPanel23, 0, 2);
            this.tableLayoutPanel16.Controls.Add(this.cPanel26, 0, 1);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            // 
            // cPanel29
            // 
            this.cPanel29.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel29.Controls.Add(this.cPanel30);
            this.cPanel29.Controls.Add(this.cPanel31);
            resources.ApplyResources(this.cPanel29, "cPanel29");
            this.cPanel29.Name = "cPanel29";
            // 
            // cPanel30
            // 
            this.cPanel30.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel30.Controls.Add(this.gbSelectX);
            resources.ApplyResources(this.cPanel30, "cPanel30");
            this.cPanel30.Name = "cPanel30";
            // 
            // gbSelectX
            // 
            this.gbSelectX.Controls.Add(this.lstPivotGridFieldX);
            resources.ApplyResources(this.gbSelectX, "gbSelectX");
            this.gbSelectX.Name = "gbSelectX";
            this.gbSelectX.TabStop = false;
            // 
            // lstPivotGridFieldX
            // 
            resources.ApplyResources(this.lstPivotGridFieldX, "lstPivotGridFieldX");
            this.lstPivotGridFieldX.Name = "lstPivotGridFieldX";
            this.lstPivotGridFieldX.SelectionMode = SelectionMode.MultiExtended;
            this.lstPivotGridFieldX.DoubleClick += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel31
            // 
            this.cPanel31.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel31.Controls.Add(this.btnSelectX);
            this.cPanel31.Controls.Add(this.btnUnSelectX);
            resources.ApplyResources(this.cPanel31, "cPanel31");
            this.cPanel31.Name = "cPanel31";
            // 
            // btnSelectX
            // 
            this.btnSelectX.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectX, "btnSelectX");
            this.btnSelectX.Name = "btnSelectX";
            this.btnSelectX.Click += new System.EventHandler(this.btnSelectX_Click);
            // 
            // btnUnSelectX
            // 
            this.btnUnSelectX.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUnSelectX, "btnUnSelectX");
            this.btnUnSelectX.Name = "btnUnSelectX";
            this.btnUnSelectX.Click += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel23
            // 
            this.cPanel23.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel23.Controls.Add(this.cPanel24);
            this.cPanel23.Controls.Add(this.cPanel25);
            resources.ApplyResources(this.cPanel23, "cPanel23");
            this.cPanel23.Name = "cPanel23";
            // 
            // cPanel24
            // 
            this.cPanel24.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel24.Controls.Add(this.gbSelectZ);
            resources.ApplyResources(this.cPanel24, "cPanel24");
            this.cPanel24.Name = "cPanel24";
            // 
            // gbSelectZ
            // 
            this.gbSelectZ.Controls.Add(this.lstPivotGridFieldZ);
            resources.ApplyResources(this.gbSelectZ, "gbSelectZ");
            this.gbSelectZ.Name = "gbSelectZ";
            this.gbSelectZ.TabStop = false;
            // 
            // lstPivotGridFieldZ
            // 
            resources.ApplyResources(this.lstPivotGridFieldZ, "lstPivotGridFieldZ");
            this.lstPivotGridFieldZ.Name = "lstPivotGridFieldZ";
            this.lstPivotGridFieldZ.SelectionMode = SelectionMode.MultiExtended;
            this.lstPivotGridFieldZ.DoubleClick += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel25
            // 
            this.cPanel25.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel25.Controls.Add(this.btnSelectZ);
            this.cPanel25.Controls.Add(this.btnUnSelectZ);
            resources.ApplyResources(this.cPanel25, "cPanel25");
            this.cPanel25.Name = "cPanel25";
            // 
            // btnSelectZ
            // 
            this.btnSelectZ.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectZ, "btnSelectZ");
            this.btnSelectZ.Name = "btnSelectZ";
            this.btnSelectZ.Click += new System.EventHandler(this.btnSelectX_Click);
            // 
            // btnUnSelectZ
            // 
            this.btnUnSelectZ.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUnSelectZ, "btnUnSelectZ");
            this.btnUnSelectZ.Name = "btnUnSelectZ";
            this.btnUnSelectZ.Click += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel26
            // 
            this.cPanel26.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel26.Controls.Add(this.cPanel27);
            this.cPanel26.Controls.Add(this.cPanel28);
            resources.ApplyResources(this.cPanel26, "cPanel26");
            this.cPanel26.Name = "cPanel26";
            // 
            // cPanel27
            // 
            this.cPanel27.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel27.Controls.Add(this.gbSelectY);
            resources.ApplyResources(this.cPanel27, "cPanel27");
            this.cPanel27.Name = "cPanel27";
            // 
            // gbSelectY
            // 
            this.gbSelectY.Controls.Add(this.lstPivotGridFieldY);
            resources.ApplyResources(this.gbSelectY, "gbSelectY");
            this.gbSelectY.Name = "gbSelectY";
            this.gbSelectY.TabStop = false;
            // 
            // lstPivotGridFieldY
            // 
            resources.ApplyResources(this.lstPivotGridFieldY, "lstPivotGridFieldY");
            this.lstPivotGridFieldY.Name = "lstPivotGridFieldY";
            this.lstPivotGridFieldY.SelectionMode = SelectionMode.MultiExtended;
            this.lstPivotGridFieldY.DoubleClick += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel28
            // 
            this.cPanel28.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel28.Controls.Add(this.btnSelectY);
            this.cPanel28.Controls.Add(this.btnUnSelectY);
            resources.ApplyResources(this.cPanel28, "cPanel28");
            this.cPanel28.Name = "cPanel28";
            // 
            // btnSelectY
            // 
            this.btnSelectY.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSelectY, "btnSelectY");
            this.btnSelectY.Name = "btnSelectY";
            this.btnSelectY.Click += new System.EventHandler(this.btnSelectX_Click);
            // 
            // btnUnSelectY
            // 
            this.btnUnSelectY.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnUnSelectY, "btnUnSelectY");
            this.btnUnSelectY.Name = "btnUnSelectY";
            this.btnUnSelectY.Click += new System.EventHandler(this.btnUnSelectX_Click);
            // 
            // cPanel32
            // 
            this.cPanel32.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel32.Controls.Add(this.gbUnSelect);
            resources.ApplyResources(this.cPanel32, "cPanel32");
            this.cPanel32.Name = "cPanel32";
            // 
            // gbUnSelect
            // 
            this.gbUnSelect.Controls.Add(this.lstPivotGridUnSelect);
            resources.ApplyResources(this.gbUnSelect, "gbUnSelect");
            this.gbUnSelect.Name = "gbUnSelect";
            this.gbUnSelect.TabStop = false;
            // 
            // lstPivotGridUnSelect
            // 
            resources.ApplyResources(this.lstPivotGridUnSelect, "lstPivotGridUnSelect");
            this.lstPivotGridUnSelect.Name = "lstPivotGridUnSelect";
            this.lstPivotGridUnSelect.SelectionMode = SelectionMode.MultiExtended;
            // 
            // cGroupBox12
            // 
            this.cGroupBox12.Controls.Add(this.tableLayoutPanel11);
            resources.ApplyResources(this.cGroupBox12, "cGroupBox12");
            this.cGroupBox12.Name = "cGroupBox12";
            this.cGroupBox12.TabStop = false;
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.cLabel38, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.txtPivotGridCaption, 1, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // cLabel38
            // 
            resources.ApplyResources(this.cLabel38, "cLabel38");
            this.cLabel38.Name = "cLabel38";
            this.cLabel38.UseCompatibleTextRendering = true;
            // 
            // txtPivotGridCaption
            // 
            resources.ApplyResources(this.txtPivotGridCaption, "txtPivotGridCaption");
            this.txtPivotGridCaption.Name = "txtPivotGridCaption";
            this.txtPivotGridCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtPivotGridCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);
            // 
            // cPanel15
            // 
            this.cPanel15.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            resources.ApplyResources(this.cPanel15, "cPanel15");
            this.cPanel15.Name = "cPanel15";
            // 
            // cPanel89
            // 
            this.cPanel89.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel89.Controls.Add(this.cGroupBox54);
            resources.ApplyResources(this.cPanel89, "cPanel89");
            this.cPanel89.Name = "cPanel89";
            // 
            // cGroupBox54
            // 
            this.cGroupBox54.Controls.Add(this.lblStep3);
            resources.ApplyResources(this.cGroupBox54, "cGroupBox54");
            this.cGroupBox54.Name = "cGroupBox54";
            this.cGroupBox54.TabStop = false;
            // 
            // lblStep3
            // 
            resources.ApplyResources(this.lblStep3, "lblStep3");
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.UseCompatibleTextRendering = true;
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage4);
            this.cTabControl1.Controls.Add(this.tabPage3);
            this.cTabControl1.Controls.Add(this.tabPage5);
            this.cTabControl1.Controls.Add(this.tabPage6);
            this.cTabControl1.Controls.Add(this.tabPage11);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage4.Controls.Add(this.cGroupBox2);
            this.tabPage4.Controls.Add(this.cPanel7);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.axShockwaveFlash2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // axShockwaveFlash2
            // 
            resources.ApplyResources(this.axShockwaveFlash2, "axShockwaveFlash2");
            this.axShockwaveFlash2.Name = "axShockwaveFlash2";
            this.axShockwaveFlash2.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash2.OcxState"));
            // 
            // cPanel7
            // 
            this.cPanel7.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel7.Controls.Add(this.cGroupBox7);
            this.cPanel7.Controls.Add(this.cGroupBox6);
            resources.ApplyResources(this.cPanel7, "cPanel7");
            this.cPanel7.Name = "cPanel7";
            // 
            // cGroupBox7
            // 
            this.cGroupBox7.Controls.Add(this.tableLayoutPanel7);
            resources.ApplyResources(this.cGroupBox7, "cGroupBox7");
            this.cGroupBox7.Name = "cGroupBox7";
            this.cGroupBox7.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.cTextBox1, 0, 7);
            this.tableLayoutPanel7.Controls.Add(this.cLabel26, 0, 6);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox2, 0, 5);
            this.tableLayoutPanel7.Controls.Add(this.cLabel27, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox3, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.cLabel28, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.cTextBox5, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.cLabel29, 0, 2);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // cTextBox1
            // 
            this.cTextBox1.DataMember = "YAxisMaxValue";
            resources.ApplyResources(this.cTextBox1, "cTextBox1");
            this.cTextBox1.Name = "cTextBox1";
            // 
            // cLabel26
            // 
            resources.ApplyResources(this.cLabel26, "cLabel26");
            this.cLabel26.Name = "cLabel26";
            this.cLabel26.UseCompatibleTextRendering = true;
            // 
            // cTextBox2
            // 
            this.cTextBox2.DataMember = "YAxisMinValue";
            resources.ApplyResources(this.cTextBox2, "cTextBox2");
            this.cTextBox2.Name = "cTextBox2";
            // 
            // cLabel27
            // 
            resources.ApplyResources(this.cLabel27, "cLabel27");
            this.cLabel27.Name = "cLabel27";
            this.cLabel27.UseCompatibleTextRendering = true;
            // 
            // cTextBox3
            // 
            this.cTextBox3.DataMember = "YAxisName";
            resources.ApplyResources(this.cTextBox3, "cTextBox3");
            this.cTextBox3.Name = "cTextBox3";
            // 
            // cLabel28
            // 
            resources.ApplyResources(this.cLabel28, "cLabel28");
            this.cLabel28.Name = "cLabel28";
            this.cLabel28.UseCompatibleTextRendering = true;
            // 
            // cTextBox5
            // 
            this.cTextBox5.DataMember = "XAxisName";
            resources.ApplyResources(this.cTextBox5, "cTextBox5");
            this.cTextBox5.Name = "cTextBox5";
            // 
            // cLabel29
            // 
            resources.ApplyResources(this.cLabel29, "cLabel29");
            this.cLabel29.Name = "cLabel29";
            this.cLabel29.UseCompatibleTextRendering = true;
            // 
            // cGroupBox6
            // 
            this.cGroupBox6.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox6, "cGroupBox6");
            this.cGroupBox6.Name = "cGroupBox6";
            this.cGroupBox6.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel10, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtSubCaption, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtCaption, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // txtSubCaption
            // 
            this.txtSubCaption.DataMember = "SubCaption";
            resources.ApplyResources(this.txtSubCaption, "txtSubCaption");
            this.txtSubCaption.Name = "txtSubCaption";
            // 
            // txtCaption
            // 
            this.txtCaption.DataMember = "Caption";
            resources.ApplyResources(this.txtCaption, "txtCaption");
            this.txtCaption.Name = "txtCaption";
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage3.Controls.Add(this.cGroupBox1);
            this.tabPage3.Controls.Add(this.pnl1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.axShockwaveFlash3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // axShockwaveFlash3
            // 
            resources.ApplyResources(this.axShockwaveFlash3, "axShockwaveFlash3");
            this.axShockwaveFlash3.Name = "axShockwaveFlash3";
            this.axShockwaveFlash3.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash3.OcxState"));
            // 
            // pnl1
            // 
            this.pnl1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnl1.Controls.Add(this.gbBack);
            this.pnl1.Controls.Add(this.gbFlash);
            resources.ApplyResources(this.pnl1, "pnl1");
            this.pnl1.Name = "pnl1";
            // 
            // gbBack
            // 
            this.gbBack.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.gbBack, "gbBack");
            this.gbBack.Name = "gbBack";
            this.gbBack.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cLabel4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbShowCvBase, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblCvBgColor, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.cbShowCvBg, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.cLabel5, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblCvBaseColor, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtCvBaseDepth, 1, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cbShowCvBase
            // 
            resources.ApplyResources(this.cbShowCvBase, "cbShowCvBase");
            this.cbShowCvBase.DataMember = "ShowCanvasBase";
            this.cbShowCvBase.Name = "cbShowCvBase";
            this.cbShowCvBase.UseCompatibleTextRendering = true;
            this.cbShowCvBase.UseVisualStyleBackColor = true;
            // 
            // lblCvBgColor
            // 
            this.lblCvBgColor.BackColor = System.Drawing.Color.White;
            this.lblCvBgColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCvBgColor.DataMember = "CanvasBgColor";
            resources.ApplyResources(this.lblCvBgColor, "lblCvBgColor");
            this.lblCvBgColor.Name = "lblCvBgColor";
            this.lblCvBgColor.UseCompatibleTextRendering = true;
            this.lblCvBgColor.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cbShowCvBg
            // 
            resources.ApplyResources(this.cbShowCvBg, "cbShowCvBg");
            this.cbShowCvBg.DataMember = "ShowCanvasBg";
            this.cbShowCvBg.Name = "cbShowCvBg";
            this.cbShowCvBg.UseCompatibleTextRendering = true;
            this.cbShowCvBg.UseVisualStyleBackColor = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // lblCvBaseColor
            // 
            this.lblCvBaseColor.BackColor = System.Drawing.Color.White;
            this.lblCvBaseColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCvBaseColor.DataMember = "CanvasBaseColor";
            resources.ApplyResources(this.lblCvBaseColor, "lblCvBaseColor");
            this.lblCvBaseColor.Name = "lblCvBaseColor";
            this.lblCvBaseColor.UseCompatibleTextRendering = true;
            this.lblCvBaseColor.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // txtCvBaseDepth
            // 
            this.txtCvBaseDepth.DataMember = "CanvasBaseDepth";
            resources.ApplyResources(this.txtCvBaseDepth, "txtCvBaseDepth");
            this.txtCvBaseDepth.Name = "txtCvBaseDepth";
            this.txtCvBaseDepth.TextDataType = EDataType.Integer;
            // 
            // gbFlash
            // 
            this.gbFlash.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.gbFlash, "gbFlash");
            this.gbFlash.Name = "gbFlash";
            this.gbFlash.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbBgAlpha, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblBgColor, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // tbBgAlpha
            // 
            resources.ApplyResources(this.tbBgAlpha, "tbBgAlpha");
            this.tbBgAlpha.Maximum = 100;
            this.tbBgAlpha.Name = "tbBgAlpha";
            this.tbBgAlpha.Tag = "BgAlpha";
            this.tbBgAlpha.TickFrequency = 10;
            // 
            // lblBgColor
            // 
            this.lblBgColor.BackColor = System.Drawing.Color.White;
            this.lblBgColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBgColor.DataMember = "BgColor";
            resources.ApplyResources(this.lblBgColor, "lblBgColor");
            this.lblBgColor.Name = "lblBgColor";
            this.lblBgColor.UseCompatibleTextRendering = true;
            this.lblBgColor.Click += new System.EventHandler(this.BgColor_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage5.Controls.Add(this.cGroupBox3);
            this.tabPage5.Controls.Add(this.cPanel8);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.cGroupBox3, "cGroupBox3");
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.TabStop = false;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.axShockwaveFlash4);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // axShockwaveFlash4
            // 
            resources.ApplyResources(this.axShockwaveFlash4, "axShockwaveFlash4");
            this.axShockwaveFlash4.Name = "axShockwaveFlash4";
            this.axShockwaveFlash4.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash4.OcxState"));
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel8.Controls.Add(this.cGroupBox8);
            resources.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
            // 
            // cGroupBox8
            // 
            this.cGroupBox8.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.cGroupBox8, "cGroupBox8");
            this.cGroupBox8.Name = "cGroupBox8";
            this.cGroupBox8.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cLabel6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cLabel12, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.cLabel14, 0, 6);
            this.tableLayoutPanel5.Controls.Add(this.cLabel15, 0, 10);
            this.tableLayoutPanel5.Controls.Add(this.cLabel16, 0, 8);
            this.tableLayoutPanel5.Controls.Add(this.ckShownames, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.ckShowValues, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.ckShowLimits, 0, 7);
            this.tableLayoutPanel5.Controls.Add(this.ckRotateNames, 0, 9);
            this.tableLayoutPanel5.Controls.Add(this.ckAnimtion, 0, 11);
            this.tableLayoutPanel5.Controls.Add(this.cLabel13, 0, 12);
            this.tableLayoutPanel5.Controls.Add(this.ckLegend, 0, 13);
            this.tableLayoutPanel5.Controls.Add(this.cLabel7, 0, 14);
            this.tableLayoutPanel5.Controls.Add(this.cCheckBox1, 0, 15);
            this.tableLayoutPanel5.Controls.Add(this.cLabel11, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.ckShowPercentageInLabel, 0, 5);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // ckShownames
            // 
            resources.ApplyResources(this.ckShownames, "ckShownames");
            this.ckShownames.DataMember = "Shownames";
            this.ckShownames.Name = "ckShownames";
            this.ckShownames.UseCompatibleTextRendering = true;
            this.ckShownames.UseVisualStyleBackColor = true;
            // 
            // ckShowValues
            // 
            resources.ApplyResources(this.ckShowValues, "ckShowValues");
            this.ckShowValues.DataMember = "ShowValues";
            this.ckShowValues.Name = "ckShowValues";
            this.ckShowValues.UseCompatibleTextRendering = true;
            this.ckShowValues.UseVisualStyleBackColor = true;
            // 
            // ckShowLimits
            // 
            resources.ApplyResources(this.ckShowLimits, "ckShowLimits");
            this.ckShowLimits.DataMember = "ShowLimits";
            this.ckShowLimits.Name = "ckShowLimits";
            this.ckShowLimits.UseCompatibleTextRendering = true;
            this.ckShowLimits.UseVisualStyleBackColor = true;
            // 
            // ckRotateNames
            // 
            resources.ApplyResources(this.ckRotateNames, "ckRotateNames");
            this.ckRotateNames.DataMember = "RotateNames";
            this.ckRotateNames.Name = "ckRotateNames";
            this.ckRotateNames.UseCompatibleTextRendering = true;
            this.ckRotateNames.UseVisualStyleBackColor = true;
            // 
            // ckAnimtion
            // 
            resources.ApplyResources(this.ckAnimtion, "ckAnimtion");
            this.ckAnimtion.Checked = true;
            this.ckAnimtion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAnimtion.DataMember = "Animation";
            this.ckAnimtion.Name = "ckAnimtion";
            this.ckAnimtion.UseCompatibleTextRendering = true;
            this.ckAnimtion.UseVisualStyleBackColor = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // ckLegend
            // 
            resources.ApplyResources(this.ckLegend, "ckLegend");
            this.ckLegend.DataMember = "ShowLegend";
            this.ckLegend.Name = "ckLegend";
            this.ckLegend.UseCompatibleTextRendering = true;
            this.ckLegend.UseVisualStyleBackColor = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cCheckBox1
            // 
            resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
            this.cCheckBox1.DataMember = "FormatNumberScale";
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.UseCompatibleTextRendering = true;
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.Name = "cLabel11";
        }
    }
}
