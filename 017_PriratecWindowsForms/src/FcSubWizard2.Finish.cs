/*
 * Saves the wizard's chart settings when Finish is clicked, choosing the work by ActivateStep and,
 * on step 2, by the tab selected in tabFKnd and by the string in cType. On step 1 all saving goes
 * to fcWizardStep2_Finish. On step 2 the method writes CHART_KND, CHART_TYPE, CAPTION and
 * DATA_SCHEMA into dr, and for the first three tabs it serializes Fg through FcCharts.SaveChart.
 * For later tabs, each chart type has its own branch. The branch turns its edit controls into
 * TfChartDx records keyed by dr's FC_NO and ITM, adds a detached dr to its table, and passes the
 * records to AddModifyDxProp. dr.EndEdit runs last, then DialogResult is set to OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FlashChart;
using TfChartDx = Priratec.Windows.Forms.FcSubWizard.TfChartDx;

namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard2 : Form
    {
        #region 事件
        /// <summary>
        /// If ActivateStep is neither 1 nor 2, both checks fail, so the click does nothing and the
        /// dialog stays open. If a branch throws while building its records, the exception escapes
        /// before DialogResult is set, which also keeps the dialog open. Columns of dr written
        /// before the throw keep their new values.
        /// </summary>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            // Step 1 leaves all saving to fcWizardStep2_Finish. The return stops the step-2 code
            // below from also running.
            if (this.ActivateStep == 1)
            {
                fcWizardStep2_Finish();
                // On a form shown with ShowDialog, assigning DialogResult closes it and reports OK
                // to the caller. This line is reached only if fcWizardStep2_Finish returns without
                // throwing.
                this.DialogResult = DialogResult.OK;
                return;
            }
            if (this.ActivateStep == 2)
            {
                // Only the path for the first three tabs reads graph; none of the Dx branches use
                // it.
                FcGraph graph = Fg;
                // The tab index is stored one-based. SelectedIndex 0 gives CHART_KND 1, and
                // SelectedIndex 3, the first index sent to the Dx branches, gives 4. This write
                // comes before the paths split, so both paths keep it.
                dr["CHART_KND"] = tabFKnd.SelectedIndex + 1;//前台图表
                // Indices 0, 1 and 2 take the FlashChart path. Any larger index goes to the Dx
                // chain, which then picks a branch by cType alone, not by which tab is selected.
                if (tabFKnd.SelectedIndex < 3)
                {
                    // cType is written here and also passed to FcCharts.GetType two lines down. So
                    // the stored type and the type used to serialize graph always come from the
                    // same string.
                    dr["CHART_TYPE"] = this.cType;
                    // On this path the caption comes from graph.Caption; each Dx branch reads its
                    // own caption text box instead.
                    dr["CAPTION"] = graph.Caption;
                    // DATA_SCHEMA receives whatever FcCharts.SaveChart returns for graph. This
                    // path builds no property records and never calls AddModifyDxProp. It also
                    // does not add a detached dr to its table.
                    dr["DATA_SCHEMA"] = FcCharts.SaveChart(FcCharts.GetType(this.cType), graph);
                }
                else//DevExpress-PC端
                {
                    // cType is compared with an enum member's name by ordinal string equality, so
                    // it must match exactly, case included, for example CommonBar. If cType
                    // matches no branch, only CHART_KND is written before EndEdit.
                    if (this.cType == DxControlElementEnum.CommonBar.ToString())//条状图
                    {
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtCommonBarCaption.Text;
                        // Every Dx branch overwrites DATA_SCHEMA with an empty string, replacing
                        // whatever value the column held.
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        // Each entry pairs a control with the remark later copied into propRem.
                        // Element 0 must be a CTextBox, because the loop casts it with as and then
                        // reads its Name.
                        List<object[]> lstString = new List<object[]>();
                        // lstString2 collects the records from all three groups of this branch, in
                        // order: 2 text boxes, 2 check boxes and 4 combo boxes, 8 records in all.
                        List<TfChartDx> lstString2 = new List<TfChartDx>();
                        lstString.Add(new object[] { this.txtCommonBarHeight, "条状图高度" });
                        lstString.Add(new object[] { this.txtCommonBarWidth, "条状图宽度" });
                        for (int i = 0; i < lstString.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            // as gives null when the entry is not a CTextBox, and reading ctl.Name
                            // to set propName would then throw NullReferenceException.
                            var ctl = lstString[i][0] as CTextBox;
                            // FC_NO and ITM are read again from dr for every record, so all
                            // records of one save carry the same pair of keys. A detached dr is
                            // read here, before it is added to any table.
                            t.fcNo = dr["FC_NO"].ToString();
                            // ITM is converted from its string form. Text that is not an integer,
                            // including the empty string a DBNull cell gives, makes
                            // Convert.ToInt32 throw FormatException.
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            // The property name is the control name minus its first three
                            // characters, so txtCommonBarHeight becomes CommonBarHeight. A name
                            // shorter than three characters makes Substring throw
                            // ArgumentOutOfRangeException, and a name of exactly three gives an
                            // empty property name.
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // Text is stored unparsed. A height typed as 300 is saved as the
                            // string 300, and letters would be saved the same way.
                            t.propValue = ctl.Text;
                            t.propRem = lstString[i][1].ToString();
                            lstString2.Add(t);
                        }

                        List<object[]> lstBool = new List<object[]>();
                        lstBool.Add(new object[] { this.chkCommonBarEptExcel, "条状图导出Excel" });
                        lstBool.Add(new object[] { this.chkCommonBarAllRow, "条状图单行显示" });
                        for (int i = 0; i < lstBool.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            // Element 0 of each entry in this group must be a CCheckBox, for the
                            // same as-then-Name reason as in the text-box loop.
                            var ctl = lstBool[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // Check boxes are saved as the single letters T or F. For example, a
                            // checked chkCommonBarAllRow gives propName CommonBarAllRow with
                            // propValue T.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool[i][1].ToString();
                            lstString2.Add(t);
                        }

                        List<object[]> lstDlist = new List<object[]>();
                        lstDlist.Add(new object[] { this.ddlCommonBarX, "条状图X轴" });
                        lstDlist.Add(new object[] { this.ddlCommonBarY, "条状图Y轴" });
                        lstDlist.Add(new object[] { this.ddlCommonBarSeries, "条状图系列" });
                        lstDlist.Add(new object[] { this.ddlCommonBarLegendStyle, "条状图布局样式" });
                        for (int i = 0; i < lstDlist.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            // Element 0 of each entry must be a CComboBox. Otherwise as returns
                            // null and the Name read that follows throws.
                            var ctl = lstDlist[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // If SelectedValue is null, ToString throws NullReferenceException, so
                            // each of the four combo boxes needs a value. For example,
                            // ddlCommonBarX gives propName CommonBarX with the text of its
                            // selected value.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist[i][1].ToString();
                            lstString2.Add(t);
                        }
                        // Detached is tested first. After Rows.Add the row reads Added, so the
                        // Modified test that follows is false and AddModifyDxProp runs once, not
                        // twice.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            // dr is added to its own Table only after all three loops succeed. A
                            // throw in any loop leaves dr detached, and AddModifyDxProp is not
                            // reached.
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString2);
                        }
                        // This reads RowState after the column writes above. A row that is Added
                        // or Unchanged at this point gets no AddModifyDxProp call, so the records
                        // in lstString2 go unused.
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString2);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.StackedBar.ToString())//堆栈图
                    {
                        // StackedBar follows the CommonBar steps exactly. Only the controls
                        // differ, and with them the stored property names and remarks.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtStackedBarCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString3 = new List<object[]>();
                        List<TfChartDx> lstString4 = new List<TfChartDx>();
                        // txtStackedBarWidth is saved under propName StackedBarWidth, with the
                        // three-character prefix stripped as in every loop of this method.
                        lstString3.Add(new object[] { this.txtStackedBarHeight, "堆栈图高度" });
                        lstString3.Add(new object[] { this.txtStackedBarWidth, "堆栈图宽度" });
                        for (int i = 0; i < lstString3.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString3[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString3[i][1].ToString();
                            lstString4.Add(t);
                        }

                        List<object[]> lstBool2 = new List<object[]>();
                        lstBool2.Add(new object[] { this.chkStackedBarEptExcel, "堆栈图导出Excel" });
                        lstBool2.Add(new object[] { this.chkStackedBarAllRow, "堆栈图单行显示" });
                        for (int i = 0; i < lstBool2.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool2[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // An unchecked chkStackedBarEptExcel gives propName StackedBarEptExcel
                            // with propValue F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool2[i][1].ToString();
                            lstString4.Add(t);
                        }

                        // After this group, lstString4 holds 8 records: two sizes, two flags, then
                        // the X, Y, series and legend-style combo boxes.
                        List<object[]> lstDlist2 = new List<object[]>();
                        lstDlist2.Add(new object[] { this.ddlStackedBarX, "堆栈图X轴" });
                        lstDlist2.Add(new object[] { this.ddlStackedBarY, "堆栈图Y轴" });
                        lstDlist2.Add(new object[] { this.ddlStackedBarSeries, "堆栈图系列" });
                        lstDlist2.Add(new object[] { this.ddlStackedBarLegendStyle, "堆栈图布局样式" });
                        for (int i = 0; i < lstDlist2.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist2[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlStackedBarLegendStyle needs a non-null SelectedValue like every
                            // combo box here. Its record is the last of the eight.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist2[i][1].ToString();
                            lstString4.Add(t);
                        }
                        // Because lstString4 is built first, a failure in any of the three loops
                        // happens before dr is placed in its table.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString4);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString4);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Bar3D.ToString())//3D柱状图
                    {
                        // Like every Dx branch, this writes CHART_TYPE from cType, so the stored
                        // type is exactly the matched enum name, here Bar3D.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtBar3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString5 = new List<object[]>();
                        List<TfChartDx> lstString6 = new List<TfChartDx>();
                        // Names keep the 3D part: txtBar3DHeight becomes Bar3DHeight, which is
                        // distinct from the CommonBarHeight saved by the CommonBar branch.
                        lstString5.Add(new object[] { this.txtBar3DHeight, "3D柱状图高度" });
                        lstString5.Add(new object[] { this.txtBar3DWidth, "3D柱状图宽度" });
                        for (int i = 0; i < lstString5.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString5[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString5[i][1].ToString();
                            lstString6.Add(t);
                        }

                        List<object[]> lstBool3 = new List<object[]>();
                        lstBool3.Add(new object[] { this.chkBar3DEptExcel, "3D柱状图导出Excel" });
                        lstBool3.Add(new object[] { this.chkBar3DAllRow, "3D柱状图单行显示" });
                        for (int i = 0; i < lstBool3.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool3[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkBar3DAllRow maps to Bar3DAllRow. Every check box in this method
                            // uses the same T/F encoding.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool3[i][1].ToString();
                            lstString6.Add(t);
                        }

                        List<object[]> lstDlist3 = new List<object[]>();
                        lstDlist3.Add(new object[] { this.ddlBar3DX, "3D柱状图X轴" });
                        lstDlist3.Add(new object[] { this.ddlBar3DY, "3D柱状图Y轴" });
                        lstDlist3.Add(new object[] { this.ddlBar3DSeries, "3D柱状图系列" });
                        lstDlist3.Add(new object[] { this.ddlBar3DLegendStyle, "3D柱状图布局样式" });
                        for (int i = 0; i < lstDlist3.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist3[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlBar3DY is stored as Bar3DY. A null SelectedValue on any of the
                            // four combo boxes throws before dr is added.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist3[i][1].ToString();
                            lstString6.Add(t);
                        }
                        // lstString6 ends with 8 records. They are passed to AddModifyDxProp only
                        // if dr is Detached or Modified.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString6);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString6);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.StackedBar3D.ToString())//3D堆栈图
                    {
                        // StackedBar3D matches only the exact name StackedBar3D. The earlier
                        // StackedBar test is also an exact comparison, so the two never collide.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtStackedBar3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString7 = new List<object[]>();
                        List<TfChartDx> lstString8 = new List<TfChartDx>();
                        lstString7.Add(new object[] { this.txtStackedBar3DHeight, "3D堆栈图高度" });
                        lstString7.Add(new object[] { this.txtStackedBar3DWidth, "3D堆栈图宽度" });
                        for (int i = 0; i < lstString7.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString7[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            // txtStackedBar3DWidth becomes StackedBar3DWidth after the
                            // three-character strip.
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString7[i][1].ToString();
                            lstString8.Add(t);
                        }

                        List<object[]> lstBool4 = new List<object[]>();
                        lstBool4.Add(new object[] { this.chkStackedBar3DEptExcel, "3D堆栈图导出Excel" });
                        lstBool4.Add(new object[] { this.chkStackedBar3DAllRow, "3D堆栈图单行显示" });
                        for (int i = 0; i < lstBool4.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool4[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // A checked chkStackedBar3DEptExcel saves T under
                            // StackedBar3DEptExcel.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool4[i][1].ToString();
                            lstString8.Add(t);
                        }

                        List<object[]> lstDlist4 = new List<object[]>();
                        lstDlist4.Add(new object[] { this.ddlStackedBar3DX, "3D堆栈图X轴" });
                        lstDlist4.Add(new object[] { this.ddlStackedBar3DY, "3D堆栈图Y轴" });
                        lstDlist4.Add(new object[] { this.ddlStackedBar3DSeries, "3D堆栈图系列" });
                        lstDlist4.Add(new object[] { this.ddlStackedBar3DLegendStyle, "3D堆栈图布局样式" });
                        for (int i = 0; i < lstDlist4.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist4[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlStackedBar3DSeries gives propName StackedBar3DSeries, and its
                            // SelectedValue must be non-null.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist4[i][1].ToString();
                            lstString8.Add(t);
                        }
                        // The sequence is the same: a detached dr is appended to dr.Table first,
                        // and then lstString8 is passed once.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString8);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString8);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.ManhattanBar3D.ToString())//3D柱状图(多)
                    {
                        // ManhattanBar3D takes its caption from txtManhattanBar3DCaption.
                        // Otherwise it saves the same eight kinds of record as the other bar
                        // branches.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtManhattanBar3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString9 = new List<object[]>();
                        List<TfChartDx> lstString10 = new List<TfChartDx>();
                        // These remark strings contain parentheses and are copied into propRem
                        // verbatim. propName comes only from the control name, for example
                        // ManhattanBar3DHeight.
                        lstString9.Add(new object[] { this.txtManhattanBar3DHeight, "3D柱状图(多)高度" });
                        lstString9.Add(new object[] { this.txtManhattanBar3DWidth, "3D柱状图(多)宽度" });
                        for (int i = 0; i < lstString9.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString9[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString9[i][1].ToString();
                            lstString10.Add(t);
                        }

                        List<object[]> lstBool5 = new List<object[]>();
                        lstBool5.Add(new object[] { this.chkManhattanBar3DEptExcel, "3D柱状图(多)导出Excel" });
                        lstBool5.Add(new object[] { this.chkManhattanBar3DAllRow, "3D柱状图(多)单行显示" });
                        for (int i = 0; i < lstBool5.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool5[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // An unchecked chkManhattanBar3DAllRow gives ManhattanBar3DAllRow with
                            // value F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool5[i][1].ToString();
                            lstString10.Add(t);
                        }

                        List<object[]> lstDlist5 = new List<object[]>();
                        lstDlist5.Add(new object[] { this.ddlManhattanBar3DX, "3D柱状图(多)X轴" });
                        lstDlist5.Add(new object[] { this.ddlManhattanBar3DY, "3D柱状图(多)Y轴" });
                        lstDlist5.Add(new object[] { this.ddlManhattanBar3DSeries, "3D柱状图(多)系列" });
                        lstDlist5.Add(new object[] { this.ddlManhattanBar3DLegendStyle, "3D柱状图(多)布局样式" });
                        for (int i = 0; i < lstDlist5.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist5[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlManhattanBar3DLegendStyle gives ManhattanBar3DLegendStyle, the
                            // eighth and last record of lstString10.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist5[i][1].ToString();
                            lstString10.Add(t);
                        }
                        // If dr was already Added before this click, it matches neither test, so
                        // lstString10 is built but not passed on.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString10);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString10);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Line.ToString())//曲线图
                    {
                        // Line uses the same layout of two size boxes, two flags and four combo
                        // boxes; only the Line-prefixed controls differ.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtLineCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString11 = new List<object[]>();
                        List<TfChartDx> lstString12 = new List<TfChartDx>();
                        // txtLineHeight becomes LineHeight. It is among the shortest names here,
                        // yet still longer than the three characters Substring removes.
                        lstString11.Add(new object[] { this.txtLineHeight, "曲线图高度" });
                        lstString11.Add(new object[] { this.txtLineWidth, "曲线图宽度" });
                        for (int i = 0; i < lstString11.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString11[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString11[i][1].ToString();
                            lstString12.Add(t);
                        }

                        List<object[]> lstBool6 = new List<object[]>();
                        lstBool6.Add(new object[] { this.chkLineEptExcel, "曲线图导出Excel" });
                        lstBool6.Add(new object[] { this.chkLineAllRow, "曲线图单行显示" });
                        for (int i = 0; i < lstBool6.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool6[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // A checked chkLineEptExcel gives LineEptExcel with value T.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool6[i][1].ToString();
                            lstString12.Add(t);
                        }

                        List<object[]> lstDlist6 = new List<object[]>();
                        lstDlist6.Add(new object[] { this.ddlLineX, "曲线图X轴" });
                        lstDlist6.Add(new object[] { this.ddlLineY, "曲线图Y轴" });
                        lstDlist6.Add(new object[] { this.ddlLineSeries, "曲线图系列" });
                        lstDlist6.Add(new object[] { this.ddlLineLegendStyle, "曲线图布局样式" });
                        for (int i = 0; i < lstDlist6.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist6[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlLineX gives propName LineX, with the text of its SelectedValue as
                            // the value.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist6[i][1].ToString();
                            lstString12.Add(t);
                        }
                        // Once Rows.Add runs, dr reads Added, so the Modified test cannot pass
                        // lstString12 a second time.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString12);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString12);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Line3D.ToString())//3D曲线图
                    {
                        // Line3D is tested after Line. Because every test is an exact string
                        // match, the order of these else-if branches does not change which one
                        // runs.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtLine3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString13 = new List<object[]>();
                        List<TfChartDx> lstString14 = new List<TfChartDx>();
                        lstString13.Add(new object[] { this.txtLine3DHeight, "3D曲线图高度" });
                        lstString13.Add(new object[] { this.txtLine3DWidth, "3D曲线图宽度" });
                        for (int i = 0; i < lstString13.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString13[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // The text of txtLine3DWidth is saved as typed, under Line3DWidth.
                            t.propValue = ctl.Text;
                            t.propRem = lstString13[i][1].ToString();
                            lstString14.Add(t);
                        }

                        List<object[]> lstBool7 = new List<object[]>();
                        lstBool7.Add(new object[] { this.chkLine3DEptExcel, "3D曲线图导出Excel" });
                        lstBool7.Add(new object[] { this.chkLine3DAllRow, "3D曲线图单行显示" });
                        for (int i = 0; i < lstBool7.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool7[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkLine3DAllRow maps to Line3DAllRow with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool7[i][1].ToString();
                            lstString14.Add(t);
                        }

                        List<object[]> lstDlist7 = new List<object[]>();
                        lstDlist7.Add(new object[] { this.ddlLine3DX, "3D曲线图X轴" });
                        lstDlist7.Add(new object[] { this.ddlLine3DY, "3D曲线图Y轴" });
                        lstDlist7.Add(new object[] { this.ddlLine3DSeries, "3D曲线图系列" });
                        lstDlist7.Add(new object[] { this.ddlLine3DLegendStyle, "3D曲线图布局样式" });
                        for (int i = 0; i < lstDlist7.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist7[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlLine3DSeries becomes Line3DSeries. A null SelectedValue here
                            // stops the save before dr is added.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist7[i][1].ToString();
                            lstString14.Add(t);
                        }
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString14);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString14);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Area.ToString())//区域图
                    {
                        // Area follows the shared Dx order: columns first, then records, then
                        // adding dr and calling AddModifyDxProp.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtAreaCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString15 = new List<object[]>();
                        List<TfChartDx> lstString16 = new List<TfChartDx>();
                        lstString15.Add(new object[] { this.txtAreaHeight, "区域图高度" });
                        lstString15.Add(new object[] { this.txtAreaWidth, "区域图宽度" });
                        for (int i = 0; i < lstString15.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString15[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtAreaHeight maps to AreaHeight. A blank box still produces a
                            // record, because its Text is stored without any check.
                            t.propValue = ctl.Text;
                            t.propRem = lstString15[i][1].ToString();
                            lstString16.Add(t);
                        }

                        List<object[]> lstBool8 = new List<object[]>();
                        lstBool8.Add(new object[] { this.chkAreaEptExcel, "区域图导出Excel" });
                        lstBool8.Add(new object[] { this.chkAreaAllRow, "区域图单行显示" });
                        for (int i = 0; i < lstBool8.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool8[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkAreaEptExcel gives AreaEptExcel with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool8[i][1].ToString();
                            lstString16.Add(t);
                        }

                        List<object[]> lstDlist8 = new List<object[]>();
                        lstDlist8.Add(new object[] { this.ddlAreaX, "区域图X轴" });
                        lstDlist8.Add(new object[] { this.ddlAreaY, "区域图Y轴" });
                        lstDlist8.Add(new object[] { this.ddlAreaSeries, "区域图系列" });
                        lstDlist8.Add(new object[] { this.ddlAreaLegendStyle, "区域图布局样式" });
                        for (int i = 0; i < lstDlist8.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist8[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlAreaLegendStyle maps to AreaLegendStyle, the final record of
                            // lstString16.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist8[i][1].ToString();
                            lstString16.Add(t);
                        }
                        // A detached dr is added here; the Modified test below then reads Added,
                        // so lstString16 is passed only once.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString16);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString16);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Area3D.ToString())//3D区域图
                    {
                        // Area3D mirrors Area with Area3D-prefixed controls. Its records differ
                        // from Area's only in propName and propRem.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtArea3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString17 = new List<object[]>();
                        List<TfChartDx> lstString18 = new List<TfChartDx>();
                        lstString17.Add(new object[] { this.txtArea3DHeight, "3D区域图高度" });
                        lstString17.Add(new object[] { this.txtArea3DWidth, "3D区域图宽度" });
                        for (int i = 0; i < lstString17.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString17[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtArea3DHeight becomes Area3DHeight.
                            t.propValue = ctl.Text;
                            t.propRem = lstString17[i][1].ToString();
                            lstString18.Add(t);
                        }

                        List<object[]> lstBool9 = new List<object[]>();
                        lstBool9.Add(new object[] { this.chkArea3DEptExcel, "3D区域图导出Excel" });
                        lstBool9.Add(new object[] { this.chkArea3DAllRow, "3D区域图单行显示" });
                        for (int i = 0; i < lstBool9.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool9[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkArea3DEptExcel gives Area3DEptExcel with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool9[i][1].ToString();
                            lstString18.Add(t);
                        }

                        List<object[]> lstDlist9 = new List<object[]>();
                        lstDlist9.Add(new object[] { this.ddlArea3DX, "3D区域图X轴" });
                        lstDlist9.Add(new object[] { this.ddlArea3DY, "3D区域图Y轴" });
                        lstDlist9.Add(new object[] { this.ddlArea3DSeries, "3D区域图系列" });
                        lstDlist9.Add(new object[] { this.ddlArea3DLegendStyle, "3D区域图布局样式" });
                        for (int i = 0; i < lstDlist9.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist9[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlArea3DX gives Area3DX, and its SelectedValue must be non-null.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist9[i][1].ToString();
                            lstString18.Add(t);
                        }
                        // lstString18 holds 8 records and goes to AddModifyDxProp only if dr is
                        // Detached or Modified.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString18);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString18);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Pie.ToString())//饼状图
                    {
                        // Pie keeps the X, Y, series and legend-style combo boxes used by the bar
                        // and line branches, so it saves the same eight properties.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtPieCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString19 = new List<object[]>();
                        List<TfChartDx> lstString20 = new List<TfChartDx>();
                        lstString19.Add(new object[] { this.txtPieHeight, "饼状图高度" });
                        lstString19.Add(new object[] { this.txtPieWidth, "饼状图宽度" });
                        for (int i = 0; i < lstString19.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString19[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // The text of txtPieWidth is saved under PieWidth.
                            t.propValue = ctl.Text;
                            t.propRem = lstString19[i][1].ToString();
                            lstString20.Add(t);
                        }

                        List<object[]> lstBool10 = new List<object[]>();
                        lstBool10.Add(new object[] { this.chkPieEptExcel, "饼状图导出Excel" });
                        lstBool10.Add(new object[] { this.chkPieAllRow, "饼状图单行显示" });
                        for (int i = 0; i < lstBool10.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool10[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // A checked chkPieAllRow gives PieAllRow with value T.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool10[i][1].ToString();
                            lstString20.Add(t);
                        }

                        List<object[]> lstDlist10 = new List<object[]>();
                        lstDlist10.Add(new object[] { this.ddlPieX, "饼状图X轴" });
                        lstDlist10.Add(new object[] { this.ddlPieY, "饼状图Y轴" });
                        lstDlist10.Add(new object[] { this.ddlPieSeries, "饼状图系列" });
                        lstDlist10.Add(new object[] { this.ddlPieLegendStyle, "饼状图布局样式" });
                        for (int i = 0; i < lstDlist10.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist10[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlPieSeries maps to PieSeries.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist10[i][1].ToString();
                            lstString20.Add(t);
                        }
                        // The add then pass order is the same as in the other Dx branches, so
                        // lstString20 reaches AddModifyDxProp once at most.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString20);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString20);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Doughnut.ToString())//环状图
                    {
                        // Doughnut reads its caption from txtDoughnutCaption and then builds the
                        // usual eight records.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtDoughnutCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString21 = new List<object[]>();
                        List<TfChartDx> lstString22 = new List<TfChartDx>();
                        lstString21.Add(new object[] { this.txtDoughnutHeight, "环状图高度" });
                        lstString21.Add(new object[] { this.txtDoughnutWidth, "环状图宽度" });
                        for (int i = 0; i < lstString21.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString21[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtDoughnutHeight becomes DoughnutHeight.
                            t.propValue = ctl.Text;
                            t.propRem = lstString21[i][1].ToString();
                            lstString22.Add(t);
                        }

                        List<object[]> lstBool11 = new List<object[]>();
                        lstBool11.Add(new object[] { this.chkDoughnutEptExcel, "环状图导出Excel" });
                        lstBool11.Add(new object[] { this.chkDoughnutAllRow, "环状图单行显示" });
                        for (int i = 0; i < lstBool11.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool11[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkDoughnutEptExcel gives DoughnutEptExcel with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool11[i][1].ToString();
                            lstString22.Add(t);
                        }

                        List<object[]> lstDlist11 = new List<object[]>();
                        lstDlist11.Add(new object[] { this.ddlDoughnutX, "环状图X轴" });
                        lstDlist11.Add(new object[] { this.ddlDoughnutY, "环状图Y轴" });
                        lstDlist11.Add(new object[] { this.ddlDoughnutSeries, "环状图系列" });
                        lstDlist11.Add(new object[] { this.ddlDoughnutLegendStyle, "环状图布局样式" });
                        for (int i = 0; i < lstDlist11.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist11[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlDoughnutX maps to DoughnutX.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist11[i][1].ToString();
                            lstString22.Add(t);
                        }
                        // If a loop threw, dr is still detached at this point, and none of
                        // lstString22 is passed on.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString22);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString22);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Pie3D.ToString())//3D饼状图
                    {
                        // Pie3D has its own branch with Pie3D-prefixed controls, separate from
                        // Pie, because cType must equal Pie3D exactly.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtPie3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString23 = new List<object[]>();
                        List<TfChartDx> lstString24 = new List<TfChartDx>();
                        lstString23.Add(new object[] { this.txtPie3DHeight, "3D饼状图高度" });
                        lstString23.Add(new object[] { this.txtPie3DWidth, "3D饼状图宽度" });
                        for (int i = 0; i < lstString23.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString23[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtPie3DHeight becomes Pie3DHeight.
                            t.propValue = ctl.Text;
                            t.propRem = lstString23[i][1].ToString();
                            lstString24.Add(t);
                        }

                        List<object[]> lstBool12 = new List<object[]>();
                        lstBool12.Add(new object[] { this.chkPie3DEptExcel, "3D饼状图导出Excel" });
                        lstBool12.Add(new object[] { this.chkPie3DAllRow, "3D饼状图单行显示" });
                        for (int i = 0; i < lstBool12.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool12[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkPie3DAllRow maps to Pie3DAllRow with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool12[i][1].ToString();
                            lstString24.Add(t);
                        }

                        List<object[]> lstDlist12 = new List<object[]>();
                        lstDlist12.Add(new object[] { this.ddlPie3DX, "3D饼状图X轴" });
                        lstDlist12.Add(new object[] { this.ddlPie3DY, "3D饼状图Y轴" });
                        lstDlist12.Add(new object[] { this.ddlPie3DSeries, "3D饼状图系列" });
                        lstDlist12.Add(new object[] { this.ddlPie3DLegendStyle, "3D饼状图布局样式" });
                        for (int i = 0; i < lstDlist12.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist12[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlPie3DLegendStyle gives Pie3DLegendStyle, the last of the eight
                            // records.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist12[i][1].ToString();
                            lstString24.Add(t);
                        }
                        // lstString24 is passed once, either right after dr is added or when dr
                        // reads Modified.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString24);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString24);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Doughnut3D.ToString())//3D环状图
                    {
                        // Doughnut3D saves the same eight properties as Doughnut under
                        // Doughnut3D-prefixed names.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtDoughnut3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString25 = new List<object[]>();
                        List<TfChartDx> lstString26 = new List<TfChartDx>();
                        lstString25.Add(new object[] { this.txtDoughnut3DHeight, "3D环状图高度" });
                        lstString25.Add(new object[] { this.txtDoughnut3DWidth, "3D环状图宽度" });
                        for (int i = 0; i < lstString25.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString25[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtDoughnut3DWidth becomes Doughnut3DWidth.
                            t.propValue = ctl.Text;
                            t.propRem = lstString25[i][1].ToString();
                            lstString26.Add(t);
                        }

                        List<object[]> lstBool13 = new List<object[]>();
                        lstBool13.Add(new object[] { this.chkDoughnut3DEptExcel, "3D环状图导出Excel" });
                        lstBool13.Add(new object[] { this.chkDoughnut3DAllRow, "3D环状图单行显示" });
                        for (int i = 0; i < lstBool13.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool13[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkDoughnut3DEptExcel gives Doughnut3DEptExcel with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool13[i][1].ToString();
                            lstString26.Add(t);
                        }

                        List<object[]> lstDlist13 = new List<object[]>();
                        lstDlist13.Add(new object[] { this.ddlDoughnut3DX, "3D环状图X轴" });
                        lstDlist13.Add(new object[] { this.ddlDoughnut3DY, "3D环状图Y轴" });
                        lstDlist13.Add(new object[] { this.ddlDoughnut3DSeries, "3D环状图系列" });
                        lstDlist13.Add(new object[] { this.ddlDoughnut3DLegendStyle, "3D环状图布局样式" });
                        for (int i = 0; i < lstDlist13.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist13[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlDoughnut3DY maps to Doughnut3DY, and its SelectedValue must be
                            // non-null.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist13[i][1].ToString();
                            lstString26.Add(t);
                        }
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString26);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString26);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Funnel.ToString())//漏斗图
                    {
                        // Funnel takes its caption from txtFunnelCaption and builds the usual
                        // eight records.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtFunnelCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString27 = new List<object[]>();
                        List<TfChartDx> lstString28 = new List<TfChartDx>();
                        lstString27.Add(new object[] { this.txtFunnelHeight, "漏斗图高度" });
                        lstString27.Add(new object[] { this.txtFunnelWidth, "漏斗图宽度" });
                        for (int i = 0; i < lstString27.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString27[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtFunnelHeight becomes FunnelHeight.
                            t.propValue = ctl.Text;
                            t.propRem = lstString27[i][1].ToString();
                            lstString28.Add(t);
                        }

                        List<object[]> lstBool14 = new List<object[]>();
                        lstBool14.Add(new object[] { this.chkFunnelEptExcel, "漏斗图导出Excel" });
                        lstBool14.Add(new object[] { this.chkFunnelAllRow, "漏斗图单行显示" });
                        for (int i = 0; i < lstBool14.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool14[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkFunnelAllRow maps to FunnelAllRow with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool14[i][1].ToString();
                            lstString28.Add(t);
                        }

                        List<object[]> lstDlist14 = new List<object[]>();
                        lstDlist14.Add(new object[] { this.ddlFunnelX, "漏斗图X轴" });
                        lstDlist14.Add(new object[] { this.ddlFunnelY, "漏斗图Y轴" });
                        lstDlist14.Add(new object[] { this.ddlFunnelSeries, "漏斗图系列" });
                        lstDlist14.Add(new object[] { this.ddlFunnelLegendStyle, "漏斗图布局样式" });
                        for (int i = 0; i < lstDlist14.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist14[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlFunnelSeries gives FunnelSeries.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist14[i][1].ToString();
                            lstString28.Add(t);
                        }
                        // If dr is neither Detached nor Modified at this point, lstString28 is not
                        // used.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString28);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString28);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Funnel3D.ToString())//3D漏斗图
                    {
                        // Funnel3D is the last of the chart branches with the eight-record layout.
                        // The remaining branches save different control sets.
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtFunnel3DCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString29 = new List<object[]>();
                        List<TfChartDx> lstString30 = new List<TfChartDx>();
                        lstString29.Add(new object[] { this.txtFunnel3DHeight, "3D漏斗图高度" });
                        lstString29.Add(new object[] { this.txtFunnel3DWidth, "3D漏斗图宽度" });
                        for (int i = 0; i < lstString29.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString29[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // txtFunnel3DWidth becomes Funnel3DWidth.
                            t.propValue = ctl.Text;
                            t.propRem = lstString29[i][1].ToString();
                            lstString30.Add(t);
                        }

                        List<object[]> lstBool15 = new List<object[]>();
                        lstBool15.Add(new object[] { this.chkFunnel3DEptExcel, "3D漏斗图导出Excel" });
                        lstBool15.Add(new object[] { this.chkFunnel3DAllRow, "3D漏斗图单行显示" });
                        for (int i = 0; i < lstBool15.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool15[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // chkFunnel3DEptExcel gives Funnel3DEptExcel with T or F.
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool15[i][1].ToString();
                            lstString30.Add(t);
                        }

                        List<object[]> lstDlist15 = new List<object[]>();
                        lstDlist15.Add(new object[] { this.ddlFunnel3DX, "3D漏斗图X轴" });
                        lstDlist15.Add(new object[] { this.ddlFunnel3DY, "3D漏斗图Y轴" });
                        lstDlist15.Add(new object[] { this.ddlFunnel3DSeries, "3D漏斗图系列" });
                        lstDlist15.Add(new object[] { this.ddlFunnel3DLegendStyle, "3D漏斗图布局样式" });
                        for (int i = 0; i < lstDlist15.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist15[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // ddlFunnel3DX maps to Funnel3DX.
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist15[i][1].ToString();
                            lstString30.Add(t);
                        }
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString30);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString30);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.Gauge.ToString())//仪表盘
                    {
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtGaugeCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        // Gauge has no check-box group, so lstString32 ends with 10 records: seven
                        // text boxes followed by three combo boxes.
                        List<object[]> lstString31 = new List<object[]>();
                        List<TfChartDx> lstString32 = new List<TfChartDx>();
                        // txtGaugePerCount becomes GaugePerCount. All seven values are stored as
                        // raw text, so this code enforces no ordering between start values and
                        // their lengths.
                        lstString31.Add(new object[] { this.txtGaugePerCount, "每行个数" });
                        lstString31.Add(new object[] { this.txtGaugeRedSV, "红灯开始值" });
                        // The remarks for the Gauge EV boxes differ from those of the RGDGauge EV
                        // boxes. Only propRem differs; in both branches propValue is the typed
                        // text.
                        lstString31.Add(new object[] { this.txtGaugeRedEV, "红灯区间长度值" });
                        lstString31.Add(new object[] { this.txtGaugeYellowSV, "黄灯开始值" });
                        lstString31.Add(new object[] { this.txtGaugeYellowEV, "黄灯区间长度值" });
                        lstString31.Add(new object[] { this.txtGaugeGreenSV, "绿灯开始值" });
                        lstString31.Add(new object[] { this.txtGaugeGreenEV, "绿灯区间长度值" });
                        for (int i = 0; i < lstString31.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString31[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString31[i][1].ToString();
                            lstString32.Add(t);
                        }

                        // ddlGaugeTargetCol, ddlGaugeCmpCol and ddlGaugeContent become
                        // GaugeTargetCol, GaugeCmpCol and GaugeContent. Each needs a non-null
                        // SelectedValue.
                        List<object[]> lstDlist16 = new List<object[]>();
                        lstDlist16.Add(new object[] { this.ddlGaugeTargetCol, "仪表盘目标值" });
                        lstDlist16.Add(new object[] { this.ddlGaugeCmpCol, "仪表盘对比字段" });
                        lstDlist16.Add(new object[] { this.ddlGaugeContent, "仪表盘内容字段" });
                        for (int i = 0; i < lstDlist16.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist16[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist16[i][1].ToString();
                            lstString32.Add(t);
                        }
                        // The same Detached-then-Modified order applies, so the 10 gauge records
                        // are passed once at most.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString32);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString32);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.RGDGauge.ToString())//红绿灯量表
                    {
                        dr["CHART_TYPE"] = this.cType;
                        // Every control in this branch uses the prefix RGDG rather than RGDGauge,
                        // so stored property names start with RGDG, for example RGDGRedSV.
                        dr["CAPTION"] = txtRGDGCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        List<object[]> lstString33 = new List<object[]>();
                        List<TfChartDx> lstString34 = new List<TfChartDx>();
                        // This uses the same seven-box layout as Gauge, stored under names such as
                        // RGDGPerCount. The PerCount text is saved without any check that it is a
                        // number.
                        lstString33.Add(new object[] { this.txtRGDGPerCount, "每行个数" });
                        lstString33.Add(new object[] { this.txtRGDGRedSV, "红灯开始值" });
                        lstString33.Add(new object[] { this.txtRGDGRedEV, "红灯结束值" });
                        lstString33.Add(new object[] { this.txtRGDGYellowSV, "黄灯开始值" });
                        lstString33.Add(new object[] { this.txtRGDGYellowEV, "黄灯结束值" });
                        lstString33.Add(new object[] { this.txtRGDGGreenSV, "绿灯开始值" });
                        lstString33.Add(new object[] { this.txtRGDGGreenEV, "绿灯结束值" });
                        for (int i = 0; i < lstString33.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString33[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString33[i][1].ToString();
                            lstString34.Add(t);
                        }

                        // ddlRGDGTargetCol, ddlRGDGCmpCol and ddlRGDGContent become RGDGTargetCol,
                        // RGDGCmpCol and RGDGContent, bringing lstString34 to 10 records.
                        List<object[]> lstDlist17 = new List<object[]>();
                        lstDlist17.Add(new object[] { this.ddlRGDGTargetCol, "红绿灯目标值" });
                        lstDlist17.Add(new object[] { this.ddlRGDGCmpCol, "红绿灯对比字段" });
                        lstDlist17.Add(new object[] { this.ddlRGDGContent, "红绿灯内容字段" });
                        for (int i = 0; i < lstDlist17.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstDlist17[i][0] as CComboBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.SelectedValue.ToString();
                            t.propRem = lstDlist17[i][1].ToString();
                            lstString34.Add(t);
                        }
                        // The 10 records in lstString34 go to AddModifyDxProp only if dr is
                        // Detached or Modified.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString34);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString34);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.GridView.ToString())//普通列表
                    {
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtGridViewCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        // GridView adds a third text box and has no combo boxes, so lstString36
                        // ends with 5 records.
                        List<object[]> lstString35 = new List<object[]>();
                        List<TfChartDx> lstString36 = new List<TfChartDx>();
                        lstString35.Add(new object[] { this.txtGridViewHeight, "普通列表高度" });
                        lstString35.Add(new object[] { this.txtGridViewWidth, "普通列表宽度" });
                        // txtGridViewRNum becomes GridViewRNum. Its text is stored unparsed, like
                        // the two size boxes.
                        lstString35.Add(new object[] { this.txtGridViewRNum, "普通列表每页笔数" });
                        for (int i = 0; i < lstString35.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString35[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString35[i][1].ToString();
                            lstString36.Add(t);
                        }

                        // These two check boxes give GridViewEptExcel and GridViewAllRow with T or
                        // F.
                        List<object[]> lstBool16 = new List<object[]>();
                        lstBool16.Add(new object[] { this.chkGridViewEptExcel, "普通列表导出Excel" });
                        lstBool16.Add(new object[] { this.chkGridViewAllRow, "普通列表单行显示" });
                        for (int i = 0; i < lstBool16.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool16[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool16[i][1].ToString();
                            lstString36.Add(t);
                        }
                        // With no combo boxes, this branch has no SelectedValue to be null. The
                        // remaining preconditions are the casts, the names and ITM.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString36);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString36);
                        }
                        #endregion
                    }
                    else if (this.cType == DxControlElementEnum.PivotGrid.ToString())//透视图列表
                    {
                        dr["CHART_TYPE"] = this.cType;
                        dr["CAPTION"] = txtPivotGridCaption.Text;
                        dr["DATA_SCHEMA"] = "";

                        #region 绩效优化
                        // PivotGrid is the only branch that reads list boxes. It builds 10
                        // records: 3 text boxes, 4 check boxes and 3 list boxes.
                        List<object[]> lstString37 = new List<object[]>();
                        List<TfChartDx> lstString38 = new List<TfChartDx>();
                        lstString37.Add(new object[] { this.txtPivotGridHeight, "透视图列表高度" });
                        lstString37.Add(new object[] { this.txtPivotGridWidth, "透视图列表宽度" });
                        // txtPivotGridRNum becomes PivotGridRNum and is stored as typed.
                        lstString37.Add(new object[] { this.txtPivotGridRNum, "透视图列表每页笔数" });
                        for (int i = 0; i < lstString37.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstString37[i][0] as CTextBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Text;
                            t.propRem = lstString37[i][1].ToString();
                            lstString38.Add(t);
                        }

                        // Besides the two common flags, this group saves chkPivotShowColTotals and
                        // chkPivotShowRowTotals. Their names lack the Grid part, so they are
                        // stored as PivotShowColTotals and PivotShowRowTotals.
                        List<object[]> lstBool17 = new List<object[]>();
                        lstBool17.Add(new object[] { this.chkPivotGridEptExcel, "透视图列表导出Excel" });
                        lstBool17.Add(new object[] { this.chkPivotGridAllRow, "透视图列表单行显示" });
                        lstBool17.Add(new object[] { this.chkPivotShowColTotals, "透视图列表显示列的总计" });
                        lstBool17.Add(new object[] { this.chkPivotShowRowTotals, "透视图列表显示行的总计" });
                        for (int i = 0; i < lstBool17.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            var ctl = lstBool17[i][0] as CCheckBox;
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            t.propValue = ctl.Checked ? "T" : "F";
                            t.propRem = lstBool17[i][1].ToString();
                            lstString38.Add(t);
                        }

                        // The axis values come from all items of three list boxes, not from a
                        // selection in them. lstPivotGridFieldX is stored as PivotGridFieldX.
                        List<object[]> lstLb = new List<object[]>();
                        lstLb.Add(new object[] { this.lstPivotGridFieldX, "透视图列表透视分析X轴" });
                        lstLb.Add(new object[] { this.lstPivotGridFieldY, "透视图列表透视分析Y轴" });
                        lstLb.Add(new object[] { this.lstPivotGridFieldZ, "透视图列表透视分析Z轴" });
                        for (int i = 0; i < lstLb.Count; i++)
                        {
                            TfChartDx t = new TfChartDx();
                            // as gives null for anything that is not a CListBox, and reading Name
                            // for propName would then throw.
                            var ctl = lstLb[i][0] as CListBox;
                            // val starts empty. A list box with no items, or with only items whose
                            // VALUE is empty, therefore produces an empty propValue.
                            string val = "";
                            t.fcNo = dr["FC_NO"].ToString();
                            t.tfcItm = Convert.ToInt32(dr["ITM"].ToString());
                            t.propName = ctl.Name.Substring(3, ctl.Name.Length - 3);
                            // foreach casts each item to DataRowView. An item of any other type
                            // throws InvalidCastException, and each row view must have a VALUE
                            // column.
                            foreach (DataRowView dgv in ctl.Items)
                            {
                                // DBNull and empty VALUE cells both give an empty string here, so
                                // both are skipped.
                                if (!string.IsNullOrEmpty(dgv["VALUE"].ToString()))
                                {
                                    // Every kept value is followed by a semicolon, so items A,
                                    // empty and B give A;B; with a trailing separator.
                                    val += dgv["VALUE"].ToString() + ";";
                                }
                            }
                            t.propValue = val;
                            t.propRem = lstLb[i][1].ToString();
                            lstString38.Add(t);
                        }
                        // lstString38 is passed once at most, after dr is added or when dr reads
                        // Modified.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dr.Table.Rows.Add(dr);
                            AddModifyDxProp(lstString38);
                        }
                        if (dr.RowState == DataRowState.Modified)
                        {
                            AddModifyDxProp(lstString38);
                        }
                        #endregion
                    }
                }
                // EndEdit runs on every step-2 path, including a Dx tab whose cType matched no
                // branch. If an edit is pending on dr, this call commits it.
                dr.EndEdit();
                // OK is set only after EndEdit returns. An exception from EndEdit, such as a
                // constraint violation, therefore leaves the dialog open.
                this.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
