using System;
using System.Collections.Generic;
using System.Text;

namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard2
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcSubWizard2));

            ((System.Windows.Forms.Label)(this.cLabel90)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel91, "cLabel91");
            this.cLabel91.Name = "cLabel91";
            ((System.Windows.Forms.Label)(this.cLabel91)).UseCompatibleTextRendering = true;

            this.ddlStackedBar3DX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBar3DX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStackedBar3DX, "ddlStackedBar3DX");
            this.ddlStackedBar3DX.Name = "ddlStackedBar3DX";

            this.ddlStackedBar3DY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBar3DY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStackedBar3DY, "ddlStackedBar3DY");
            this.ddlStackedBar3DY.Name = "ddlStackedBar3DY";

            this.ddlStackedBar3DSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBar3DSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlStackedBar3DSeries, "ddlStackedBar3DSeries");
            this.ddlStackedBar3DSeries.Name = "ddlStackedBar3DSeries";

            resources.ApplyResources(this.cLabel166, "cLabel166");
            this.cLabel166.Name = "cLabel166";
            ((System.Windows.Forms.Label)(this.cLabel166)).UseCompatibleTextRendering = true;

            this.ddlStackedBar3DLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlStackedBar3DLegendStyle.FormattingEnabled = true;
            this.ddlStackedBar3DLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlStackedBar3DLegendStyle.Items"),
            resources.GetString("ddlStackedBar3DLegendStyle.Items1"),
            resources.GetString("ddlStackedBar3DLegendStyle.Items2"),
            resources.GetString("ddlStackedBar3DLegendStyle.Items3")});
            resources.ApplyResources(this.ddlStackedBar3DLegendStyle, "ddlStackedBar3DLegendStyle");
            this.ddlStackedBar3DLegendStyle.Name = "ddlStackedBar3DLegendStyle";

            this.cGroupBox25.Controls.Add(this.tableLayoutPanel24);
            resources.ApplyResources(this.cGroupBox25, "cGroupBox25");
            this.cGroupBox25.Name = "cGroupBox25";
            this.cGroupBox25.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel24, "tableLayoutPanel24");
            this.tableLayoutPanel24.Controls.Add(this.cLabel92, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.txtStackedBar3DCaption, 1, 0);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";

            resources.ApplyResources(this.cLabel92, "cLabel92");
            this.cLabel92.Name = "cLabel92";
            ((System.Windows.Forms.Label)(this.cLabel92)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtStackedBar3DCaption, "txtStackedBar3DCaption");
            this.txtStackedBar3DCaption.Name = "txtStackedBar3DCaption";
            this.txtStackedBar3DCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtStackedBar3DCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel60, "cPanel60");
            this.cPanel60.Name = "cPanel60";

            this.tp2ManhattanBar3D.Controls.Add(this.cPanel38);
            resources.ApplyResources(this.tp2ManhattanBar3D, "tp2ManhattanBar3D");
            this.tp2ManhattanBar3D.Name = "tp2ManhattanBar3D";
            this.tp2ManhattanBar3D.UseVisualStyleBackColor = true;

            this.cPanel38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel38.Controls.Add(this.cPanel61);
            resources.ApplyResources(this.cPanel38, "cPanel38");
            this.cPanel38.Name = "cPanel38";

            this.cPanel61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel61.Controls.Add(this.cGroupBox26);
            this.cPanel61.Controls.Add(this.cGroupBox27);
            this.cPanel61.Controls.Add(this.cPanel62);
            resources.ApplyResources(this.cPanel61, "cPanel61");
            this.cPanel61.Name = "cPanel61";

            this.cGroupBox26.Controls.Add(this.tableLayoutPanel25);
            resources.ApplyResources(this.cGroupBox26, "cGroupBox26");
            this.cGroupBox26.Name = "cGroupBox26";
            this.cGroupBox26.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel25, "tableLayoutPanel25");
            this.tableLayoutPanel25.Controls.Add(this.cLabel93, 0, 0);
            this.tableLayoutPanel25.Controls.Add(this.txtManhattanBar3DWidth, 4, 0);
            this.tableLayoutPanel25.Controls.Add(this.cLabel94, 3, 0);
            this.tableLayoutPanel25.Controls.Add(this.cLabel95, 3, 1);
            this.tableLayoutPanel25.Controls.Add(this.chkManhattanBar3DEptExcel, 7, 0);
            this.tableLayoutPanel25.Controls.Add(this.txtManhattanBar3DHeight, 4, 1);
            this.tableLayoutPanel25.Controls.Add(this.chkManhattanBar3DAllRow, 7, 1);
            this.tableLayoutPanel25.Controls.Add(this.cLabel96, 0, 1);
            this.tableLayoutPanel25.Controls.Add(this.cLabel97, 0, 2);
            this.tableLayoutPanel25.Controls.Add(this.ddlManhattanBar3DX, 1, 0);
            this.tableLayoutPanel25.Controls.Add(this.ddlManhattanBar3DY, 1, 1);
            this.tableLayoutPanel25.Controls.Add(this.ddlManhattanBar3DSeries, 1, 2);
            this.tableLayoutPanel25.Controls.Add(this.cLabel167, 3, 2);
            this.tableLayoutPanel25.Controls.Add(this.ddlManhattanBar3DLegendStyle, 4, 2);
            this.tableLayoutPanel25.Name = "tableLayoutPanel25";

            resources.ApplyResources(this.cLabel93, "cLabel93");
            this.cLabel93.Name = "cLabel93";
            ((System.Windows.Forms.Label)(this.cLabel93)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtManhattanBar3DWidth, "txtManhattanBar3DWidth");
            this.txtManhattanBar3DWidth.Name = "txtManhattanBar3DWidth";
            this.txtManhattanBar3DWidth.TextDataType = EDataType.新增欄位1;
            this.txtManhattanBar3DWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtManhattanBar3DWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.cLabel94, "cLabel94");
            this.cLabel94.Name = "cLabel94";
            ((System.Windows.Forms.Label)(this.cLabel94)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel95, "cLabel95");
            this.cLabel95.Name = "cLabel95";
            ((System.Windows.Forms.Label)(this.cLabel95)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.chkManhattanBar3DEptExcel, "chkManhattanBar3DEptExcel");
            this.chkManhattanBar3DEptExcel.Name = "chkManhattanBar3DEptExcel";
            ((System.Windows.Forms.ButtonBase)(this.chkManhattanBar3DEptExcel)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkManhattanBar3DEptExcel)).UseVisualStyleBackColor = true;

            this.txtManhattanBar3DHeight.AcceptsReturn = true;
            resources.ApplyResources(this.txtManhattanBar3DHeight, "txtManhattanBar3DHeight");
            this.txtManhattanBar3DHeight.Name = "txtManhattanBar3DHeight";
            this.txtManhattanBar3DHeight.TextDataType = EDataType.新增欄位1;
            this.txtManhattanBar3DHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtManhattanBar3DHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.chkManhattanBar3DAllRow, "chkManhattanBar3DAllRow");
            this.chkManhattanBar3DAllRow.Name = "chkManhattanBar3DAllRow";
            ((System.Windows.Forms.ButtonBase)(this.chkManhattanBar3DAllRow)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkManhattanBar3DAllRow)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.cLabel96, "cLabel96");
            this.cLabel96.Name = "cLabel96";
            ((System.Windows.Forms.Label)(this.cLabel96)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel97, "cLabel97");
            this.cLabel97.Name = "cLabel97";
            ((System.Windows.Forms.Label)(this.cLabel97)).UseCompatibleTextRendering = true;

            this.ddlManhattanBar3DX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlManhattanBar3DX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlManhattanBar3DX, "ddlManhattanBar3DX");
            this.ddlManhattanBar3DX.Name = "ddlManhattanBar3DX";

            this.ddlManhattanBar3DY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlManhattanBar3DY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlManhattanBar3DY, "ddlManhattanBar3DY");
            this.ddlManhattanBar3DY.Name = "ddlManhattanBar3DY";

            this.ddlManhattanBar3DSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlManhattanBar3DSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlManhattanBar3DSeries, "ddlManhattanBar3DSeries");
            this.ddlManhattanBar3DSeries.Name = "ddlManhattanBar3DSeries";

            resources.ApplyResources(this.cLabel167, "cLabel167");
            this.cLabel167.Name = "cLabel167";
            ((System.Windows.Forms.Label)(this.cLabel167)).UseCompatibleTextRendering = true;

            this.ddlManhattanBar3DLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlManhattanBar3DLegendStyle.FormattingEnabled = true;
            this.ddlManhattanBar3DLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlManhattanBar3DLegendStyle.Items"),
            resources.GetString("ddlManhattanBar3DLegendStyle.Items1"),
            resources.GetString("ddlManhattanBar3DLegendStyle.Items2"),
            resources.GetString("ddlManhattanBar3DLegendStyle.Items3")});
            resources.ApplyResources(this.ddlManhattanBar3DLegendStyle, "ddlManhattanBar3DLegendStyle");
            this.ddlManhattanBar3DLegendStyle.Name = "ddlManhattanBar3DLegendStyle";

            this.cGroupBox27.Controls.Add(this.tableLayoutPanel26);
            resources.ApplyResources(this.cGroupBox27, "cGroupBox27");
            this.cGroupBox27.Name = "cGroupBox27";
            this.cGroupBox27.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel26, "tableLayoutPanel26");
            this.tableLayoutPanel26.Controls.Add(this.cLabel98, 0, 0);
            this.tableLayoutPanel26.Controls.Add(this.txtManhattanBar3DCaption, 1, 0);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";

            resources.ApplyResources(this.cLabel98, "cLabel98");
            this.cLabel98.Name = "cLabel98";
            ((System.Windows.Forms.Label)(this.cLabel98)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtManhattanBar3DCaption, "txtManhattanBar3DCaption");
            this.txtManhattanBar3DCaption.Name = "txtManhattanBar3DCaption";
            this.txtManhattanBar3DCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtManhattanBar3DCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel62.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel62, "cPanel62");
            this.cPanel62.Name = "cPanel62";

            this.tp2Line.Controls.Add(this.cPanel39);
            resources.ApplyResources(this.tp2Line, "tp2Line");
            this.tp2Line.Name = "tp2Line";
            this.tp2Line.UseVisualStyleBackColor = true;

            this.cPanel39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel39.Controls.Add(this.cPanel63);
            resources.ApplyResources(this.cPanel39, "cPanel39");
            this.cPanel39.Name = "cPanel39";

            this.cPanel63.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel63.Controls.Add(this.cGroupBox28);
            this.cPanel63.Controls.Add(this.cGroupBox29);
            this.cPanel63.Controls.Add(this.cPanel64);
            resources.ApplyResources(this.cPanel63, "cPanel63");
            this.cPanel63.Name = "cPanel63";

            this.cGroupBox28.Controls.Add(this.tableLayoutPanel27);
            resources.ApplyResources(this.cGroupBox28, "cGroupBox28");
            this.cGroupBox28.Name = "cGroupBox28";
            this.cGroupBox28.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel27, "tableLayoutPanel27");
            this.tableLayoutPanel27.Controls.Add(this.cLabel99, 0, 0);
            this.tableLayoutPanel27.Controls.Add(this.txtLineWidth, 4, 0);
            this.tableLayoutPanel27.Controls.Add(this.cLabel100, 3, 0);
            this.tableLayoutPanel27.Controls.Add(this.cLabel101, 3, 1);
            this.tableLayoutPanel27.Controls.Add(this.chkLineEptExcel, 7, 0);
            this.tableLayoutPanel27.Controls.Add(this.txtLineHeight, 4, 1);
            this.tableLayoutPanel27.Controls.Add(this.chkLineAllRow, 7, 1);
            this.tableLayoutPanel27.Controls.Add(this.cLabel102, 0, 1);
            this.tableLayoutPanel27.Controls.Add(this.cLabel103, 0, 2);
            this.tableLayoutPanel27.Controls.Add(this.ddlLineX, 1, 0);
            this.tableLayoutPanel27.Controls.Add(this.ddlLineY, 1, 1);
            this.tableLayoutPanel27.Controls.Add(this.ddlLineSeries, 1, 2);
            this.tableLayoutPanel27.Controls.Add(this.cLabel168, 3, 2);
            this.tableLayoutPanel27.Controls.Add(this.ddlLineLegendStyle, 4, 2);
            this.tableLayoutPanel27.Name = "tableLayoutPanel27";

            resources.ApplyResources(this.cLabel99, "cLabel99");
            this.cLabel99.Name = "cLabel99";
            ((System.Windows.Forms.Label)(this.cLabel99)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtLineWidth, "txtLineWidth");
            this.txtLineWidth.Name = "txtLineWidth";
            this.txtLineWidth.TextDataType = EDataType.新增欄位1;
            this.txtLineWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtLineWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.cLabel100, "cLabel100");
            this.cLabel100.Name = "cLabel100";
            ((System.Windows.Forms.Label)(this.cLabel100)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel101, "cLabel101");
            this.cLabel101.Name = "cLabel101";
            ((System.Windows.Forms.Label)(this.cLabel101)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.chkLineEptExcel, "chkLineEptExcel");
            this.chkLineEptExcel.Name = "chkLineEptExcel";
            ((System.Windows.Forms.ButtonBase)(this.chkLineEptExcel)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkLineEptExcel)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtLineHeight, "txtLineHeight");
            this.txtLineHeight.Name = "txtLineHeight";
            this.txtLineHeight.TextDataType = EDataType.新增欄位1;
            this.txtLineHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtLineHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.chkLineAllRow, "chkLineAllRow");
            this.chkLineAllRow.Name = "chkLineAllRow";
            ((System.Windows.Forms.ButtonBase)(this.chkLineAllRow)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkLineAllRow)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.cLabel102, "cLabel102");
            this.cLabel102.Name = "cLabel102";
            ((System.Windows.Forms.Label)(this.cLabel102)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel103, "cLabel103");
            this.cLabel103.Name = "cLabel103";
            ((System.Windows.Forms.Label)(this.cLabel103)).UseCompatibleTextRendering = true;

            this.ddlLineX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLineX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlLineX, "ddlLineX");
            this.ddlLineX.Name = "ddlLineX";

            this.ddlLineY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLineY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlLineY, "ddlLineY");
            this.ddlLineY.Name = "ddlLineY";

            this.ddlLineSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLineSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlLineSeries, "ddlLineSeries");
            this.ddlLineSeries.Name = "ddlLineSeries";

            resources.ApplyResources(this.cLabel168, "cLabel168");
            this.cLabel168.Name = "cLabel168";
            ((System.Windows.Forms.Label)(this.cLabel168)).UseCompatibleTextRendering = true;

            this.ddlLineLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLineLegendStyle.FormattingEnabled = true;
            this.ddlLineLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlLineLegendStyle.Items"),
            resources.GetString("ddlLineLegendStyle.Items1"),
            resources.GetString("ddlLineLegendStyle.Items2"),
            resources.GetString("ddlLineLegendStyle.Items3")});
            resources.ApplyResources(this.ddlLineLegendStyle, "ddlLineLegendStyle");
            this.ddlLineLegendStyle.Name = "ddlLineLegendStyle";

            this.cGroupBox29.Controls.Add(this.tableLayoutPanel28);
            resources.ApplyResources(this.cGroupBox29, "cGroupBox29");
            this.cGroupBox29.Name = "cGroupBox29";
            this.cGroupBox29.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel28, "tableLayoutPanel28");
            this.tableLayoutPanel28.Controls.Add(this.cLabel104, 0, 0);
            this.tableLayoutPanel28.Controls.Add(this.txtLineCaption, 1, 0);
            this.tableLayoutPanel28.Name = "tableLayoutPanel28";

            resources.ApplyResources(this.cLabel104, "cLabel104");
            this.cLabel104.Name = "cLabel104";
            ((System.Windows.Forms.Label)(this.cLabel104)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtLineCaption, "txtLineCaption");
            this.txtLineCaption.Name = "txtLineCaption";
            this.txtLineCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtLineCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel64, "cPanel64");
            this.cPanel64.Name = "cPanel64";

            this.tp2Line3D.Controls.Add(this.cPanel40);
            resources.ApplyResources(this.tp2Line3D, "tp2Line3D");
            this.tp2Line3D.Name = "tp2Line3D";
            this.tp2Line3D.UseVisualStyleBackColor = true;

            this.cPanel40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel40.Controls.Add(this.cPanel65);
            resources.ApplyResources(this.cPanel40, "cPanel40");
            this.cPanel40.Name = "cPanel40";

            this.cPanel65.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel65.Controls.Add(this.cGroupBox30);
            this.cPanel65.Controls.Add(this.cGroupBox31);
            this.cPanel65.Controls.Add(this.cPanel66);
            resources.ApplyResources(this.cPanel65, "cPanel65");
            this.cPanel65.Name = "cPanel65";

            this.cGroupBox30.Controls.Add(this.tableLayoutPanel29);
            resources.ApplyResources(this.cGroupBox30, "cGroupBox30");
            this.cGroupBox30.Name = "cGroupBox30";
            this.cGroupBox30.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel29, "tableLayoutPanel29");
            this.tableLayoutPanel29.Controls.Add(this.cLabel105, 0, 0);
            this.tableLayoutPanel29.Controls.Add(this.txtLine3DWidth, 4, 0);
            this.tableLayoutPanel29.Controls.Add(this.cLabel106, 3, 0);
            this.tableLayoutPanel29.Controls.Add(this.cLabel107, 3, 1);
            this.tableLayoutPanel29.Controls.Add(this.chkLine3DEptExcel, 7, 0);
            this.tableLayoutPanel29.Controls.Add(this.txtLine3DHeight, 4, 1);
            this.tableLayoutPanel29.Controls.Add(this.chkLine3DAllRow, 7, 1);
            this.tableLayoutPanel29.Controls.Add(this.cLabel108, 0, 1);
            this.tableLayoutPanel29.Controls.Add(this.cLabel109, 0, 2);
            this.tableLayoutPanel29.Controls.Add(this.ddlLine3DX, 1, 0);
            this.tableLayoutPanel29.Controls.Add(this.ddlLine3DY, 1, 1);
            this.tableLayoutPanel29.Controls.Add(this.ddlLine3DSeries, 1, 2);
            this.tableLayoutPanel29.Controls.Add(this.cLabel169, 3, 2);
            this.tableLayoutPanel29.Controls.Add(this.ddlLine3DLegendStyle, 4, 2);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";

            resources.ApplyResources(this.cLabel105, "cLabel105");
            this.cLabel105.Name = "cLabel105";
            ((System.Windows.Forms.Label)(this.cLabel105)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtLine3DWidth, "txtLine3DWidth");
            this.txtLine3DWidth.Name = "txtLine3DWidth";
            this.txtLine3DWidth.TextDataType = EDataType.新增欄位1;
            this.txtLine3DWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtLine3DWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.cLabel106, "cLabel106");
            this.cLabel106.Name = "cLabel106";
            ((System.Windows.Forms.Label)(this.cLabel106)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel107, "cLabel107");
            this.cLabel107.Name = "cLabel107";
            ((System.Windows.Forms.Label)(this.cLabel107)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.chkLine3DEptExcel, "chkLine3DEptExcel");
            this.chkLine3DEptExcel.Name = "chkLine3DEptExcel";
            ((System.Windows.Forms.ButtonBase)(this.chkLine3DEptExcel)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkLine3DEptExcel)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtLine3DHeight, "txtLine3DHeight");
            this.txtLine3DHeight.Name = "txtLine3DHeight";
            this.txtLine3DHeight.TextDataType = EDataType.新增欄位1;
            this.txtLine3DHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtLine3DHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.chkLine3DAllRow, "chkLine3DAllRow");
            this.chkLine3DAllRow.Name = "chkLine3DAllRow";
            ((System.Windows.Forms.ButtonBase)(this.chkLine3DAllRow)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkLine3DAllRow)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.cLabel108, "cLabel108");
            this.cLabel108.Name = "cLabel108";
            ((System.Windows.Forms.Label)(this.cLabel108)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel109, "cLabel109");
            this.cLabel109.Name = "cLabel109";
            ((System.Windows.Forms.Label)(this.cLabel109)).UseCompatibleTextRendering = true;

            this.ddlLine3DX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLine3DX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlLine3DX, "ddlLine3DX");
            this.ddlLine3DX.Name = "ddlLine3DX";

            this.ddlLine3DY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLine3DY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlLine3DY, "ddlLine3DY");
            this.ddlLine3DY.Name = "ddlLine3DY";

            this.ddlLine3DSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLine3DSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlLine3DSeries, "ddlLine3DSeries");
            this.ddlLine3DSeries.Name = "ddlLine3DSeries";

            resources.ApplyResources(this.cLabel169, "cLabel169");
            this.cLabel169.Name = "cLabel169";
            ((System.Windows.Forms.Label)(this.cLabel169)).UseCompatibleTextRendering = true;

            this.ddlLine3DLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLine3DLegendStyle.FormattingEnabled = true;
            this.ddlLine3DLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlLine3DLegendStyle.Items"),
            resources.GetString("ddlLine3DLegendStyle.Items1"),
            resources.GetString("ddlLine3DLegendStyle.Items2"),
            resources.GetString("ddlLine3DLegendStyle.Items3")});
            resources.ApplyResources(this.ddlLine3DLegendStyle, "ddlLine3DLegendStyle");
            this.ddlLine3DLegendStyle.Name = "ddlLine3DLegendStyle";

            this.cGroupBox31.Controls.Add(this.tableLayoutPanel30);
            resources.ApplyResources(this.cGroupBox31, "cGroupBox31");
            this.cGroupBox31.Name = "cGroupBox31";
            this.cGroupBox31.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel30, "tableLayoutPanel30");
            this.tableLayoutPanel30.Controls.Add(this.cLabel110, 0, 0);
            this.tableLayoutPanel30.Controls.Add(this.txtLine3DCaption, 1, 0);
            this.tableLayoutPanel30.Name = "tableLayoutPanel30";

            resources.ApplyResources(this.cLabel110, "cLabel110");
            this.cLabel110.Name = "cLabel110";
            ((System.Windows.Forms.Label)(this.cLabel110)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtLine3DCaption, "txtLine3DCaption");
            this.txtLine3DCaption.Name = "txtLine3DCaption";
            this.txtLine3DCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtLine3DCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel66.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel66, "cPanel66");
            this.cPanel66.Name = "cPanel66";

            this.tp2Area.Controls.Add(this.cPanel41);
            resources.ApplyResources(this.tp2Area, "tp2Area");
            this.tp2Area.Name = "tp2Area";
            this.tp2Area.UseVisualStyleBackColor = true;

            this.cPanel41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel41.Controls.Add(this.cPanel67);
            resources.ApplyResources(this.cPanel41, "cPanel41");
            this.cPanel41.Name = "cPanel41";

            this.cPanel67.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel67.Controls.Add(this.cGroupBox32);
            this.cPanel67.Controls.Add(this.cGroupBox33);
            this.cPanel67.Controls.Add(this.cPanel68);
            resources.ApplyResources(this.cPanel67, "cPanel67");
            this.cPanel67.Name = "cPanel67";

            this.cGroupBox32.Controls.Add(this.tableLayoutPanel31);
            resources.ApplyResources(this.cGroupBox32, "cGroupBox32");
            this.cGroupBox32.Name = "cGroupBox32";
            this.cGroupBox32.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel31, "tableLayoutPanel31");
            this.tableLayoutPanel31.Controls.Add(this.cLabel111, 0, 0);
            this.tableLayoutPanel31.Controls.Add(this.txtAreaWidth, 4, 0);
            this.tableLayoutPanel31.Controls.Add(this.cLabel112, 3, 0);
            this.tableLayoutPanel31.Controls.Add(this.cLabel113, 3, 1);
            this.tableLayoutPanel31.Controls.Add(this.chkAreaEptExcel, 7, 0);
            this.tableLayoutPanel31.Controls.Add(this.txtAreaHeight, 4, 1);
            this.tableLayoutPanel31.Controls.Add(this.chkAreaAllRow, 7, 1);
            this.tableLayoutPanel31.Controls.Add(this.cLabel114, 0, 1);
            this.tableLayoutPanel31.Controls.Add(this.cLabel115, 0, 2);
            this.tableLayoutPanel31.Controls.Add(this.ddlAreaX, 1, 0);
            this.tableLayoutPanel31.Controls.Add(this.ddlAreaY, 1, 1);
            this.tableLayoutPanel31.Controls.Add(this.ddlAreaSeries, 1, 2);
            this.tableLayoutPanel31.Controls.Add(this.cLabel170, 3, 2);
            this.tableLayoutPanel31.Controls.Add(this.ddlAreaLegendStyle, 4, 2);
            this.tableLayoutPanel31.Name = "tableLayoutPanel31";

            resources.ApplyResources(this.cLabel111, "cLabel111");
            this.cLabel111.Name = "cLabel111";
            ((System.Windows.Forms.Label)(this.cLabel111)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtAreaWidth, "txtAreaWidth");
            this.txtAreaWidth.Name = "txtAreaWidth";
            this.txtAreaWidth.TextDataType = EDataType.新增欄位1;
            this.txtAreaWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtAreaWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.cLabel112, "cLabel112");
            this.cLabel112.Name = "cLabel112";
            ((System.Windows.Forms.Label)(this.cLabel112)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel113, "cLabel113");
            this.cLabel113.Name = "cLabel113";
            ((System.Windows.Forms.Label)(this.cLabel113)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.chkAreaEptExcel, "chkAreaEptExcel");
            this.chkAreaEptExcel.Name = "chkAreaEptExcel";
            ((System.Windows.Forms.ButtonBase)(this.chkAreaEptExcel)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkAreaEptExcel)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtAreaHeight, "txtAreaHeight");
            this.txtAreaHeight.Name = "txtAreaHeight";
            this.txtAreaHeight.TextDataType = EDataType.新增欄位1;
            this.txtAreaHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtAreaHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.chkAreaAllRow, "chkAreaAllRow");
            this.chkAreaAllRow.Name = "chkAreaAllRow";
            ((System.Windows.Forms.ButtonBase)(this.chkAreaAllRow)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkAreaAllRow)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.cLabel114, "cLabel114");
            this.cLabel114.Name = "cLabel114";
            ((System.Windows.Forms.Label)(this.cLabel114)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel115, "cLabel115");
            this.cLabel115.Name = "cLabel115";
            ((System.Windows.Forms.Label)(this.cLabel115)).UseCompatibleTextRendering = true;

            this.ddlAreaX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAreaX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlAreaX, "ddlAreaX");
            this.ddlAreaX.Name = "ddlAreaX";

            this.ddlAreaY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAreaY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlAreaY, "ddlAreaY");
            this.ddlAreaY.Name = "ddlAreaY";

            this.ddlAreaSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAreaSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlAreaSeries, "ddlAreaSeries");
            this.ddlAreaSeries.Name = "ddlAreaSeries";

            resources.ApplyResources(this.cLabel170, "cLabel170");
            this.cLabel170.Name = "cLabel170";
            ((System.Windows.Forms.Label)(this.cLabel170)).UseCompatibleTextRendering = true;

            this.ddlAreaLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAreaLegendStyle.FormattingEnabled = true;
            this.ddlAreaLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlAreaLegendStyle.Items"),
            resources.GetString("ddlAreaLegendStyle.Items1"),
            resources.GetString("ddlAreaLegendStyle.Items2"),
            resources.GetString("ddlAreaLegendStyle.Items3")});
            resources.ApplyResources(this.ddlAreaLegendStyle, "ddlAreaLegendStyle");
            this.ddlAreaLegendStyle.Name = "ddlAreaLegendStyle";

            this.cGroupBox33.Controls.Add(this.tableLayoutPanel32);
            resources.ApplyResources(this.cGroupBox33, "cGroupBox33");
            this.cGroupBox33.Name = "cGroupBox33";
            this.cGroupBox33.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel32, "tableLayoutPanel32");
            this.tableLayoutPanel32.Controls.Add(this.cLabel116, 0, 0);
            this.tableLayoutPanel32.Controls.Add(this.txtAreaCaption, 1, 0);
            this.tableLayoutPanel32.Name = "tableLayoutPanel32";

            resources.ApplyResources(this.cLabel116, "cLabel116");
            this.cLabel116.Name = "cLabel116";
            ((System.Windows.Forms.Label)(this.cLabel116)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtAreaCaption, "txtAreaCaption");
            this.txtAreaCaption.Name = "txtAreaCaption";
            this.txtAreaCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtAreaCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel68.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel68, "cPanel68");
            this.cPanel68.Name = "cPanel68";

            this.tp2Area3D.Controls.Add(this.cPanel42);
            resources.ApplyResources(this.tp2Area3D, "tp2Area3D");
            this.tp2Area3D.Name = "tp2Area3D";
            this.tp2Area3D.UseVisualStyleBackColor = true;

            this.cPanel42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel42.Controls.Add(this.cPanel69);
            resources.ApplyResources(this.cPanel42, "cPanel42");
            this.cPanel42.Name = "cPanel42";

            this.cPanel69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel69.Controls.Add(this.cGroupBox34);
            this.cPanel69.Controls.Add(this.cGroupBox35);
            this.cPanel69.Controls.Add(this.cPanel70);
            resources.ApplyResources(this.cPanel69, "cPanel69");
            this.cPanel69.Name = "cPanel69";

            this.cGroupBox34.Controls.Add(this.tableLayoutPanel33);
            resources.ApplyResources(this.cGroupBox34, "cGroupBox34");
            this.cGroupBox34.Name = "cGroupBox34";
            this.cGroupBox34.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel33, "tableLayoutPanel33");
            this.tableLayoutPanel33.Controls.Add(this.cLabel117, 0, 0);
            this.tableLayoutPanel33.Controls.Add(this.txtArea3DWidth, 4, 0);
            this.tableLayoutPanel33.Controls.Add(this.cLabel118, 3, 0);
            this.tableLayoutPanel33.Controls.Add(this.cLabel119, 3, 1);
            this.tableLayoutPanel33.Controls.Add(this.chkArea3DEptExcel, 7, 0);
            this.tableLayoutPanel33.Controls.Add(this.txtArea3DHeight, 4, 1);
            this.tableLayoutPanel33.Controls.Add(this.chkArea3DAllRow, 7, 1);
            this.tableLayoutPanel33.Controls.Add(this.cLabel120, 0, 1);
            this.tableLayoutPanel33.Controls.Add(this.cLabel121, 0, 2);
            this.tableLayoutPanel33.Controls.Add(this.ddlArea3DX, 1, 0);
            this.tableLayoutPanel33.Controls.Add(this.ddlArea3DY, 1, 1);
            this.tableLayoutPanel33.Controls.Add(this.ddlArea3DSeries, 1, 2);
            this.tableLayoutPanel33.Controls.Add(this.cLabel171, 3, 2);
            this.tableLayoutPanel33.Controls.Add(this.ddlArea3DLegendStyle, 4, 2);
            this.tableLayoutPanel33.Name = "tableLayoutPanel33";

            resources.ApplyResources(this.cLabel117, "cLabel117");
            this.cLabel117.Name = "cLabel117";
            ((System.Windows.Forms.Label)(this.cLabel117)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtArea3DWidth, "txtArea3DWidth");
            this.txtArea3DWidth.Name = "txtArea3DWidth";
            this.txtArea3DWidth.TextDataType = EDataType.新增欄位1;
            this.txtArea3DWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtArea3DWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.cLabel118, "cLabel118");
            this.cLabel118.Name = "cLabel118";
            ((System.Windows.Forms.Label)(this.cLabel118)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel119, "cLabel119");
            this.cLabel119.Name = "cLabel119";
            ((System.Windows.Forms.Label)(this.cLabel119)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.chkArea3DEptExcel, "chkArea3DEptExcel");
            this.chkArea3DEptExcel.Name = "chkArea3DEptExcel";
            ((System.Windows.Forms.ButtonBase)(this.chkArea3DEptExcel)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkArea3DEptExcel)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtArea3DHeight, "txtArea3DHeight");
            this.txtArea3DHeight.Name = "txtArea3DHeight";
            this.txtArea3DHeight.TextDataType = EDataType.新增欄位1;
            this.txtArea3DHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtArea3DHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.chkArea3DAllRow, "chkArea3DAllRow");
            this.chkArea3DAllRow.Name = "chkArea3DAllRow";
            ((System.Windows.Forms.ButtonBase)(this.chkArea3DAllRow)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkArea3DAllRow)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.cLabel120, "cLabel120");
            this.cLabel120.Name = "cLabel120";
            ((System.Windows.Forms.Label)(this.cLabel120)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel121, "cLabel121");
            this.cLabel121.Name = "cLabel121";
            ((System.Windows.Forms.Label)(this.cLabel121)).UseCompatibleTextRendering = true;

            this.ddlArea3DX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlArea3DX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlArea3DX, "ddlArea3DX");
            this.ddlArea3DX.Name = "ddlArea3DX";

            this.ddlArea3DY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlArea3DY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlArea3DY, "ddlArea3DY");
            this.ddlArea3DY.Name = "ddlArea3DY";

            this.ddlArea3DSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlArea3DSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlArea3DSeries, "ddlArea3DSeries");
            this.ddlArea3DSeries.Name = "ddlArea3DSeries";

            resources.ApplyResources(this.cLabel171, "cLabel171");
            this.cLabel171.Name = "cLabel171";
            ((System.Windows.Forms.Label)(this.cLabel171)).UseCompatibleTextRendering = true;

            this.ddlArea3DLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlArea3DLegendStyle.FormattingEnabled = true;
            this.ddlArea3DLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlArea3DLegendStyle.Items"),
            resources.GetString("ddlArea3DLegendStyle.Items1"),
            resources.GetString("ddlArea3DLegendStyle.Items2"),
            resources.GetString("ddlArea3DLegendStyle.Items3")});
            resources.ApplyResources(this.ddlArea3DLegendStyle, "ddlArea3DLegendStyle");
            this.ddlArea3DLegendStyle.Name = "ddlArea3DLegendStyle";

            this.cGroupBox35.Controls.Add(this.tableLayoutPanel34);
            resources.ApplyResources(this.cGroupBox35, "cGroupBox35");
            this.cGroupBox35.Name = "cGroupBox35";
            this.cGroupBox35.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel34, "tableLayoutPanel34");
            this.tableLayoutPanel34.Controls.Add(this.cLabel122, 0, 0);
            this.tableLayoutPanel34.Controls.Add(this.txtArea3DCaption, 1, 0);
            this.tableLayoutPanel34.Name = "tableLayoutPanel34";

            resources.ApplyResources(this.cLabel122, "cLabel122");
            this.cLabel122.Name = "cLabel122";
            ((System.Windows.Forms.Label)(this.cLabel122)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtArea3DCaption, "txtArea3DCaption");
            this.txtArea3DCaption.Name = "txtArea3DCaption";
            this.txtArea3DCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtArea3DCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel70.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel70, "cPanel70");
            this.cPanel70.Name = "cPanel70";

            this.tp2Pie.Controls.Add(this.cPanel43);
            resources.ApplyResources(this.tp2Pie, "tp2Pie");
            this.tp2Pie.Name = "tp2Pie";
            this.tp2Pie.UseVisualStyleBackColor = true;

            this.cPanel43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel43.Controls.Add(this.cPanel71);
            resources.ApplyResources(this.cPanel43, "cPanel43");
            this.cPanel43.Name = "cPanel43";

            this.cPanel71.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel71.Controls.Add(this.cGroupBox36);
            this.cPanel71.Controls.Add(this.cGroupBox37);
            this.cPanel71.Controls.Add(this.cPanel72);
            resources.ApplyResources(this.cPanel71, "cPanel71");
            this.cPanel71.Name = "cPanel71";

            this.cGroupBox36.Controls.Add(this.tableLayoutPanel35);
            resources.ApplyResources(this.cGroupBox36, "cGroupBox36");
            this.cGroupBox36.Name = "cGroupBox36";
            this.cGroupBox36.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel35, "tableLayoutPanel35");
            this.tableLayoutPanel35.Controls.Add(this.cLabel123, 0, 0);
            this.tableLayoutPanel35.Controls.Add(this.txtPieWidth, 4, 0);
            this.tableLayoutPanel35.Controls.Add(this.cLabel124, 3, 0);
            this.tableLayoutPanel35.Controls.Add(this.cLabel125, 3, 1);
            this.tableLayoutPanel35.Controls.Add(this.chkPieEptExcel, 7, 0);
            this.tableLayoutPanel35.Controls.Add(this.txtPieHeight, 4, 1);
            this.tableLayoutPanel35.Controls.Add(this.chkPieAllRow, 7, 1);
            this.tableLayoutPanel35.Controls.Add(this.cLabel126, 0, 1);
            this.tableLayoutPanel35.Controls.Add(this.cLabel127, 0, 2);
            this.tableLayoutPanel35.Controls.Add(this.ddlPieX, 1, 0);
            this.tableLayoutPanel35.Controls.Add(this.ddlPieY, 1, 1);
            this.tableLayoutPanel35.Controls.Add(this.ddlPieSeries, 1, 2);
            this.tableLayoutPanel35.Controls.Add(this.cLabel172, 3, 2);
            this.tableLayoutPanel35.Controls.Add(this.ddlPieLegendStyle, 4, 2);
            this.tableLayoutPanel35.Name = "tableLayoutPanel35";

            resources.ApplyResources(this.cLabel123, "cLabel123");
            this.cLabel123.Name = "cLabel123";
            ((System.Windows.Forms.Label)(this.cLabel123)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtPieWidth, "txtPieWidth");
            this.txtPieWidth.Name = "txtPieWidth";
            this.txtPieWidth.TextDataType = EDataType.新增欄位1;
            this.txtPieWidth.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPieWidth.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.cLabel124, "cLabel124");
            this.cLabel124.Name = "cLabel124";
            ((System.Windows.Forms.Label)(this.cLabel124)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel125, "cLabel125");
            this.cLabel125.Name = "cLabel125";
            ((System.Windows.Forms.Label)(this.cLabel125)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.chkPieEptExcel, "chkPieEptExcel");
            this.chkPieEptExcel.Name = "chkPieEptExcel";
            ((System.Windows.Forms.ButtonBase)(this.chkPieEptExcel)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkPieEptExcel)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.txtPieHeight, "txtPieHeight");
            this.txtPieHeight.Name = "txtPieHeight";
            this.txtPieHeight.TextDataType = EDataType.新增欄位1;
            this.txtPieHeight.Leave += new System.EventHandler(this.txtGridViewHeight_Leave);
            this.txtPieHeight.MouseEnter += new System.EventHandler(this.txtGridViewHeight_MouseEnter);

            resources.ApplyResources(this.chkPieAllRow, "chkPieAllRow");
            this.chkPieAllRow.Name = "chkPieAllRow";
            ((System.Windows.Forms.ButtonBase)(this.chkPieAllRow)).UseCompatibleTextRendering = true;
            ((System.Windows.Forms.ButtonBase)(this.chkPieAllRow)).UseVisualStyleBackColor = true;

            resources.ApplyResources(this.cLabel126, "cLabel126");
            this.cLabel126.Name = "cLabel126";
            ((System.Windows.Forms.Label)(this.cLabel126)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.cLabel127, "cLabel127");
            this.cLabel127.Name = "cLabel127";
            ((System.Windows.Forms.Label)(this.cLabel127)).UseCompatibleTextRendering = true;

            this.ddlPieX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPieX.FormattingEnabled = true;
            resources.ApplyResources(this.ddlPieX, "ddlPieX");
            this.ddlPieX.Name = "ddlPieX";

            this.ddlPieY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPieY.FormattingEnabled = true;
            resources.ApplyResources(this.ddlPieY, "ddlPieY");
            this.ddlPieY.Name = "ddlPieY";

            this.ddlPieSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPieSeries.FormattingEnabled = true;
            resources.ApplyResources(this.ddlPieSeries, "ddlPieSeries");
            this.ddlPieSeries.Name = "ddlPieSeries";

            resources.ApplyResources(this.cLabel172, "cLabel172");
            this.cLabel172.Name = "cLabel172";
            ((System.Windows.Forms.Label)(this.cLabel172)).UseCompatibleTextRendering = true;

            this.ddlPieLegendStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPieLegendStyle.FormattingEnabled = true;
            this.ddlPieLegendStyle.Items.AddRange(new object[] {
            resources.GetString("ddlPieLegendStyle.Items"),
            resources.GetString("ddlPieLegendStyle.Items1"),
            resources.GetString("ddlPieLegendStyle.Items2"),
            resources.GetString("ddlPieLegendStyle.Items3")});
            resources.ApplyResources(this.ddlPieLegendStyle, "ddlPieLegendStyle");
            this.ddlPieLegendStyle.Name = "ddlPieLegendStyle";

            this.cGroupBox37.Controls.Add(this.tableLayoutPanel36);
            resources.ApplyResources(this.cGroupBox37, "cGroupBox37");
            this.cGroupBox37.Name = "cGroupBox37";
            this.cGroupBox37.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel36, "tableLayoutPanel36");
            this.tableLayoutPanel36.Controls.Add(this.cLabel128, 0, 0);
            this.tableLayoutPanel36.Controls.Add(this.txtPieCaption, 1, 0);
            this.tableLayoutPanel36.Name = "tableLayoutPanel36";

            resources.ApplyResources(this.cLabel128, "cLabel128");
            this.cLabel128.Name = "cLabel128";
            ((System.Windows.Forms.Label)(this.cLabel128)).UseCompatibleTextRendering = true;

            resources.ApplyResources(this.txtPieCaption, "txtPieCaption");
            this.txtPieCaption.Name = "txtPieCaption";
            this.txtPieCaption.Leave += new System.EventHandler(this.txtGaugeCaption_Leave);
            this.txtPieCaption.MouseEnter += new System.EventHandler(this.txtGaugeCaption_MouseEnter);

            this.cPanel72.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel72, "cPanel72");
            this.cPanel72.Name = "cPanel72";

            this.tp2Doughnut.Controls.Add(this.cPanel44);
            resources.ApplyResources(this.tp2Doughnut, "tp2Doughnut");
            this.tp2Doughnut.Name = "tp2Doughnut";
            this.tp2Doughnut.UseVisualStyleBackColor = true;

            this.cPanel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel44.Controls.Add(this.cPanel73);
            resources.ApplyResources(this.cPanel44, "cPanel44");
            this.cPanel44.Name = "cPanel44";

            this.cPanel73.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel73.Controls.Add(this.cGroupBox38);
            this.cPanel73.Controls.Add(this.cGroupBox39);
            this.cPanel73.Controls.Add(this.cPanel74);
        }
    }
}
