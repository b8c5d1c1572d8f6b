/*
 * Rebuilds cTabControl2 so that it shows only the page for the chart type held in cType, then
 * fills that page in one of two ways: with default sizes when _addorModify is "A", or with saved
 * property rows when it is "M". Every page in the control is first removed and kept in _tabPageHt
 * under its Name, so each call re-adds one page from that cache by the key "tp2" plus the element
 * name. Saved settings come from the TF_FCHART_DX table of dsFC, filtered on TFC_ITM; each row
 * pairs a PROP_NAME equal to an enum member name with a PROP_VALUE string. InitDDLCol runs for the
 * chosen type before any stored selection is applied. The PivotGrid branch ends by reading column
 * names through a remote dataset call and passing them to ListBoxXYZ2SelectBinding.
 */
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Class FcSubWizard2 : Form
    /// </summary>
    public partial class FcSubWizard2 : System.Windows.Forms.Form
    {
#region InitDxElementAttribute
        /// <summary>
        /// Takes no parameters and returns nothing. It reads only instance state (dr, dsFC,
        /// _addorModify, cType, _tabPageHt) and writes only to the form's controls and to cKnd and
        /// cType. It can run more than once on the same form: each page keeps its first cached
        /// instance, and the tab control is emptied before a single page is added back. When cType
        /// matches none of the branches, cTabControl2 is left with no pages at all.
        /// </summary>
        private void InitDxElemntAttribute()
        {
            // Prefix of every cache key. Joined with an element name it gives keys such as
            // "tp2CommonBar" or "tp2PivotGrid", and each key must equal the Name of the matching
            // tab page for the lookup to find it.
            string _tabPage = "tp2";
            // Stays empty when dr["ITM"] is blank. DataTable.Select with an empty filter returns
            // every row, so in that case the modify branches read all of TF_FCHART_DX instead of
            // one item's rows.
            string strWhere = "";
            // Only the PivotGrid branch fills this. It collects the column names of the sub query
            // result, each followed by ";".
            string strValueSub = "";
            // This and the next two locals receive the PivotGrid FieldX, FieldY and FieldZ values
            // in modify mode. They stay empty in add mode and are passed unchanged to
            // ListBoxXYZ2SelectBinding.
            string strHeaderSelected = "";
            string strValueSelected = "";
            string strSeriesSelected = "";
            // The null test alone does not catch a database null, because the DataRow indexer
            // yields DBNull.Value. DBNull.ToString() returns an empty string, so IsNullOrEmpty is
            // the check that actually skips a blank item.
            if (dr["ITM"] != null && !string.IsNullOrEmpty(dr["ITM"].ToString()))
            {
                // Builds a filter such as TFC_ITM = 'A01' for the DataTable.Select calls in modify
                // mode. The single quotes make the column compare as text.
                strWhere = string.Format("TFC_ITM = '{0}'", dr["ITM"].ToString());
            }

            // Convert.ToString turns a DBNull column into an empty string instead of throwing, so
            // cKnd holds a string after this line even when CHART_KND is empty.
            cKnd = System.Convert.ToString(dr["CHART_KND"]);
            // Only modify mode reloads cType from the row. In add mode cType keeps whatever value
            // it already had, and that value alone decides which page is shown below.
            if (_addorModify == "M") //修改
            {
                // The stored CHART_TYPE must match an element name such as "Pie" or "GridView"
                // exactly, since the branches compare with ==, which is ordinal and
                // case-sensitive. Any other spelling reaches no branch.
                cType = System.Convert.ToString(dr["CHART_TYPE"]);
            }                     
	       
            #region 避免從資料庫直接抓每個控制項時，所有資料會存在之前已插入的介面中，故須將介面已存的刪除，以保持每次插入都為0，但又保留每個物作為之後版型的參考，則存到hash
            // Walks the pages that are in the control now. On the first call these are all the
            // designer pages. On later calls, unless other code has added pages, there is only the
            // one page the previous call put back.
            foreach (System.Windows.Forms.TabPage dynamicTP in this.cTabControl2.TabPages)
            {
                // Only the first page seen under a given Name is cached. A page re-added by a
                // later call is the same object, with its child controls and their current values,
                // not a fresh copy.
                if (!_tabPageHt.ContainsKey(dynamicTP.Name))
                {
                    /*原始為一開始先將每個tabPage的物件存到HashTable中，但TabPages.Add()每插入一個控制項就被添至 _collection ArrayList中，
                     * 則會產生的問題是陣列的索引會被打亂要存取的TabPage，故暫時把TabPages.Add()及TabPages.Remove存至HashTable中*/                   
                    _tabPageHt.Add(dynamicTP.Name, dynamicTP);
                }
                // Removing every page before a branch adds one back is what leaves at most one
                // page in the control. Without this step the pages of all the other chart types
                // would stay visible next to the chosen one.
                this.cTabControl2.TabPages.Remove(dynamicTP);
            }
            #endregion
                        
            #region CommonBar 直條圖
            // The branches are tested in order and at most one runs. Each compares cType with the
            // text of a DxControlElementEnum member, so renaming an enum member changes which
            // stored CHART_TYPE values still match.
            if (cType == FcSubWizard2.DxControlElementEnum.CommonBar.ToString())
            {
                // Looks up "tp2CommonBar" in the cache and adds that page back as the only page of
                // cTabControl2. The lookup depends on the loop above having cached the pages by
                // Name at least once.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.CommonBar.ToString()] as System.Windows.Forms.TabPage);
                // Called before the stored selections are assigned, so the lists it prepares are
                // already in place when the SelectedValue assignments below run.
                InitDDLCol(DxControlElementEnum.CommonBar); //迴圈把所有物件出現變數選項                
                // Add mode writes only the two size boxes. The drop-downs, check boxes and caption
                // keep whatever InitDDLCol or an earlier pass left in them.
                if (_addorModify == "A")//新增
                {                    
                    // Defaults go in as text: height "300" and width "600".
                    this.txtCommonBarHeight.Text = "300";
                    this.txtCommonBarWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    // TF_FCHART_DX must already be loaded into dsFC. Indexing a DataSet by a table
                    // name it lacks gives null, and the Select call on the next line would then
                    // throw.
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Picks the property rows of this item only. When strWhere is empty, every row
                    // of the table comes back.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);

                    // The guard checks that a TF_FCHART table with at least one row exists, while
                    // the caption text itself is read from dr["CAPTION"]. When the guard fails,
                    // the caption box keeps its previous text.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        // ToString on a DBNull caption returns an empty string, so a missing
                        // caption clears the box rather than failing.
                        this.txtCommonBarCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Each row sets at most one control. Rows whose PROP_NAME matches no CommonBar
                    // name are skipped, and when a name occurs twice the later row wins. A
                    // property with no row leaves its control unchanged, so the size boxes do not
                    // fall back to 300 and 600 here.
                    foreach (System.Data.DataRow datarow in dr1)
                    {              
		            // PROP_NAME is compared with the enum member name, so a row named "CommonBarX"
		            // drives ddlCommonBarX. Check boxes treat "T" as checked and any other value,
		            // including empty, as unchecked. Each nested if carries its own else, so the
		            // next else pairs with the property test; a nested if added without an else
		            // would capture the following else instead.
		            if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarX.ToString())
                            this.ddlCommonBarX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarY.ToString())
                            this.ddlCommonBarY.SelectedValue =  datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarSeries.ToString())
                            this.ddlCommonBarSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarLegendStyle.ToString())
                            this.ddlCommonBarLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarHeight.ToString())
                            this.txtCommonBarHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarWidth.ToString())
                            this.txtCommonBarWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkCommonBarEptExcel.Checked = true;
                            else
                                this.chkCommonBarEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxCommonBarEnum.CommonBarAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkCommonBarAllRow.Checked = true;
                            else
                                this.chkCommonBarAllRow.Checked = false;
                    }
                }                
            }
            #endregion
            #region StackedBar 堆疊直條圖
            else if (cType == FcSubWizard2.DxControlElementEnum.StackedBar.ToString())
            {
                // Same cache lookup as the CommonBar branch, here with key "tp2StackedBar". The
                // page returned is the instance first cached, so values left on its controls by an
                // earlier pass stay until they are overwritten below.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.StackedBar.ToString()] as System.Windows.Forms.TabPage);

                // The element passed here must match the page just added, because it decides which
                // page's lists InitDDLCol prepares before the stored values are set.
                InitDDLCol(DxControlElementEnum.StackedBar); //迴圈把所有物件出現變數選項                
                // Modes other than "A" and "M" still get the page and the lists, but neither
                // defaults nor stored values.
                if (_addorModify == "A")//新增
                {
                    // Same 300 by 600 text defaults as the other chart pages. A later modify pass
                    // replaces them only when matching property rows exist.
                    this.txtStackedBarHeight.Text = "300";
                    this.txtStackedBarWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    // Re-read in every modify branch. The table name is fixed, so all chart types
                    // keep their properties in the same TF_FCHART_DX table.
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows are matched on TFC_ITM only, not on chart type. Rows stored for the
                    // same item under other element names are returned too, and then fall through
                    // the comparison chain without effect.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // Same TF_FCHART guard as the CommonBar branch. If it fails,
                    // txtStackedBarCaption keeps its earlier text.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtStackedBarCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Rows are applied in the order Select returns them. That order only matters
                    // when one PROP_NAME appears more than once, since the last such row wins.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // StackedBar mapping: X, Y, Series and LegendStyle go to drop-downs
                        // through SelectedValue, Height and Width go to text boxes, and EptExcel
                        // and AllRow go to check boxes through the "T" test.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarX.ToString())
                            this.ddlStackedBarX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarY.ToString())
                            this.ddlStackedBarY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarSeries.ToString())
                            this.ddlStackedBarSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarLegendStyle.ToString())
                            this.ddlStackedBarLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarHeight.ToString())
                            this.txtStackedBarHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarWidth.ToString())
                            this.txtStackedBarWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkStackedBarEptExcel.Checked = true;
                            else
                                this.chkStackedBarEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBarEnum.StackedBarAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkStackedBarAllRow.Checked = true;
                            else
                                this.chkStackedBarAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Bar3D 3D直條圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Bar3D.ToString())
            {
                // Key "tp2Bar3D". The `as` cast yields the cached entry as a TabPage for
                // TabPages.Add.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Bar3D.ToString()] as System.Windows.Forms.TabPage);

                // Prepares the Bar3D lists first, so the X, Y, Series and LegendStyle values below
                // are set after the lists exist.
                InitDDLCol(DxControlElementEnum.Bar3D); //迴圈把所有物件出現變數選項                
                // The mode test uses the exact strings "A" and "M". Lowercase or other values skip
                // both blocks.
                if (_addorModify == "A")//新增
                {
                    // Text defaults: height "300", width "600".
                    this.txtBar3DHeight.Text = "300";
                    this.txtBar3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Filter result for this item. With no ITM on dr, every row in TF_FCHART_DX is
                    // scanned.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // Caption restore is gated on TF_FCHART having rows, not on the Bar3D rows
                    // selected above.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtBar3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // A Bar3D row sets one control. Rows with no match are ignored, and controls
                    // without a row keep their current content.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Property names are the DxBar3DEnum members, for example "Bar3DHeight"
                        // for txtBar3DHeight. EptExcel and AllRow become checked only for the
                        // exact value "T"; "t" or "Y" clears them.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DX.ToString())
                            this.ddlBar3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DY.ToString())
                            this.ddlBar3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DSeries.ToString())
                            this.ddlBar3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DLegendStyle.ToString())
                            this.ddlBar3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DHeight.ToString())
                            this.txtBar3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DWidth.ToString())
                            this.txtBar3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkBar3DEptExcel.Checked = true;
                            else
                                this.chkBar3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxBar3DEnum.Bar3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkBar3DAllRow.Checked = true;
                            else
                                this.chkBar3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region StackedBar3D 3D堆疊直條圖
            else if (cType == FcSubWizard2.DxControlElementEnum.StackedBar3D.ToString())
            {
                // Key "tp2StackedBar3D"; this page replaces whatever page the removal loop took
                // out.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.StackedBar3D.ToString()] as System.Windows.Forms.TabPage);

                // Lists for the StackedBar3D page are prepared before any stored selection is
                // applied.
                InitDDLCol(DxControlElementEnum.StackedBar3D); //迴圈把所有物件出現變數選項                
                // Add mode gets only the size defaults. Caption, drop-downs and check boxes are
                // left alone.
                if (_addorModify == "A")//新增
                {
                    // Height "300" and width "600" as strings, the same pair used by every bar,
                    // line, area, pie, doughnut and funnel page.
                    this.txtStackedBar3DHeight.Text = "300";
                    this.txtStackedBar3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Same TFC_ITM filter; an empty ITM yields every row of the table.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // When no TF_FCHART rows exist, txtStackedBar3DCaption is not touched.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtStackedBar3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Stored values overwrite the controls one row at a time. Absent properties
                    // keep whatever the reused page already showed.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Names come from DxStackedBar3DEnum. The ten-line pattern is the same as
                        // CommonBar with the prefix changed, so a new property needs both an enum
                        // member and a branch here.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DX.ToString())
                            this.ddlStackedBar3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DY.ToString())
                            this.ddlStackedBar3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DSeries.ToString())
                            this.ddlStackedBar3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DLegendStyle.ToString())
                            this.ddlStackedBar3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DHeight.ToString())
                            this.txtStackedBar3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DWidth.ToString())
                            this.txtStackedBar3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkStackedBar3DEptExcel.Checked = true;
                            else
                                this.chkStackedBar3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxStackedBar3DEnum.StackedBar3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkStackedBar3DAllRow.Checked = true;
                            else
                                this.chkStackedBar3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region ManhattanBar3D 螢幕立體高柱圖
            else if (cType == FcSubWizard2.DxControlElementEnum.ManhattanBar3D.ToString())
            {
                // Key "tp2ManhattanBar3D". The page must have been cached under exactly that Name
                // by the removal loop.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.ManhattanBar3D.ToString()] as System.Windows.Forms.TabPage);

                // ManhattanBar3D drop-downs are prepared before the stored selections below.
                InitDDLCol(DxControlElementEnum.ManhattanBar3D); //迴圈把所有物件出現變數選項                
                // Only "A" sets defaults. Anything else, including "M", skips this block.
                if (_addorModify == "A")//新增
                {
                    // Text defaults: height "300", width "600".
                    this.txtManhattanBar3DHeight.Text = "300";
                    this.txtManhattanBar3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for this item from TF_FCHART_DX, or all rows when strWhere is empty.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // The caption is copied only when TF_FCHART holds at least one row.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtManhattanBar3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Each matched row sets one control, a repeated name lets its last row win,
                    // and unmatched rows do nothing.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Mapping from DxManhattanBar3DEnum names: X, Y, Series and LegendStyle to
                        // drop-downs, Height and Width to text boxes, EptExcel and AllRow to check
                        // boxes through the "T" test.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DX.ToString())
                            this.ddlManhattanBar3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DY.ToString())
                            this.ddlManhattanBar3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DSeries.ToString())
                            this.ddlManhattanBar3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DLegendStyle.ToString())
                            this.ddlManhattanBar3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DHeight.ToString())
                            this.txtManhattanBar3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DWidth.ToString())
                            this.txtManhattanBar3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkManhattanBar3DEptExcel.Checked = true;
                            else
                                this.chkManhattanBar3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxManhattanBar3DEnum.ManhattanBar3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkManhattanBar3DAllRow.Checked = true;
                            else
                                this.chkManhattanBar3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Line 折線圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Line.ToString())
            {
                // Key "tp2Line"; after this call it is the only page in cTabControl2.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Line.ToString()] as System.Windows.Forms.TabPage);

                // The Line lists are prepared first, so the stored selections below are set after
                // them.
                InitDDLCol(DxControlElementEnum.Line); //迴圈把所有物件出現變數選項                
                // In add mode the Line page receives only the two size defaults.
                if (_addorModify == "A")//新增
                {
                    // Height "300" and width "600" as text.
                    this.txtLineHeight.Text = "300";
                    this.txtLineWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Property rows for the item; an empty filter returns the whole table.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // Caption restore depends on TF_FCHART rows being present in dsFC.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtLineCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Rows set controls in turn. Controls without a matching row keep their prior
                    // value.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Names follow DxLineEnum, so "LineY" selects the value in ddlLineY. Only
                        // the exact value "T" checks chkLineEptExcel or chkLineAllRow.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineX.ToString())
                            this.ddlLineX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineY.ToString())
                            this.ddlLineY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineSeries.ToString())
                            this.ddlLineSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineLegendStyle.ToString())
                            this.ddlLineLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineHeight.ToString())
                            this.txtLineHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineWidth.ToString())
                            this.txtLineWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkLineEptExcel.Checked = true;
                            else
                                this.chkLineEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLineEnum.LineAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkLineAllRow.Checked = true;
                            else
                                this.chkLineAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Line3D 3D折線圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Line3D.ToString())
            {
                // Key "tp2Line3D"; the lookup must find a TabPage cached under that Name.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Line3D.ToString()] as System.Windows.Forms.TabPage);

                // Line3D lists are prepared ahead of the value assignments.
                InitDDLCol(DxControlElementEnum.Line3D); //迴圈把所有物件出現變數選項                
                // The "A" block sets size text only.
                if (_addorModify == "A")//新增
                {
                    // Text defaults "300" for height and "600" for width.
                    this.txtLine3DHeight.Text = "300";
                    this.txtLine3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // TFC_ITM filter as in the other branches; an empty filter means all rows.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // The caption box is left unchanged when TF_FCHART is missing or empty.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtLine3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Applies stored properties one row at a time. Unknown names are skipped and
                    // the last duplicate wins.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxLine3DEnum names map to the Line3D controls in the same eight-property
                        // layout as the other bar and line pages.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DX.ToString())
                            this.ddlLine3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DY.ToString())
                            this.ddlLine3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DSeries.ToString())
                            this.ddlLine3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DLegendStyle.ToString())
                            this.ddlLine3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DHeight.ToString())
                            this.txtLine3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DWidth.ToString())
                            this.txtLine3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkLine3DEptExcel.Checked = true;
                            else
                                this.chkLine3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxLine3DEnum.Line3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkLine3DAllRow.Checked = true;
                            else
                                this.chkLine3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Area 區域圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Area.ToString())
            {
                // Key "tp2Area".
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Area.ToString()] as System.Windows.Forms.TabPage);

                // The Area lists are prepared before the selections are restored.
                InitDDLCol(DxControlElementEnum.Area); //迴圈把所有物件出現變數選項                
                // Add mode: size defaults only.
                if (_addorModify == "A")//新增
                {
                    // Text defaults "300" (height) and "600" (width).
                    this.txtAreaHeight.Text = "300";
                    this.txtAreaWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item, or every row when ITM was blank.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // The caption is copied only if TF_FCHART has rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtAreaCaption.Text = dr["CAPTION"].ToString();
                    }
                    // A row with an unmatched name changes nothing. A missing property leaves its
                    // control as it was.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxAreaEnum names: X, Y, Series and LegendStyle to drop-downs, Height and
                        // Width to text, EptExcel and AllRow checked only for "T".
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaX.ToString())
                            this.ddlAreaX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaY.ToString())
                            this.ddlAreaY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaSeries.ToString())
                            this.ddlAreaSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaLegendStyle.ToString())
                            this.ddlAreaLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaHeight.ToString())
                            this.txtAreaHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaWidth.ToString())
                            this.txtAreaWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkAreaEptExcel.Checked = true;
                            else
                                this.chkAreaEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxAreaEnum.AreaAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkAreaAllRow.Checked = true;
                            else
                                this.chkAreaAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Area3D 3D區域圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Area3D.ToString())
            {
                // Key "tp2Area3D".
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Area3D.ToString()] as System.Windows.Forms.TabPage);

                // Area3D lists are prepared before the stored values are assigned.
                InitDDLCol(DxControlElementEnum.Area3D); //迴圈把所有物件出現變數選項                
                // The "A" block touches only the two size boxes.
                if (_addorModify == "A")//新增
                {
                    // Height "300" and width "600" as text.
                    this.txtArea3DHeight.Text = "300";
                    this.txtArea3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Same item filter; with strWhere empty the whole table is scanned.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // Caption restore is gated on TF_FCHART rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtArea3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Each row updates at most one Area3D control. Absent properties keep the
                    // reused page's values.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Names come from DxArea3DEnum. The check boxes become checked only for
                        // the exact text "T".
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DX.ToString())
                            this.ddlArea3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DY.ToString())
                            this.ddlArea3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DSeries.ToString())
                            this.ddlArea3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DLegendStyle.ToString())
                            this.ddlArea3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DHeight.ToString())
                            this.txtArea3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DWidth.ToString())
                            this.txtArea3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkArea3DEptExcel.Checked = true;
                            else
                                this.chkArea3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxArea3DEnum.Area3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkArea3DAllRow.Checked = true;
                            else
                                this.chkArea3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Pie 圓餅圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Pie.ToString())
            {
                // Key "tp2Pie". The pie page uses the same X, Y and Series layout as the bar
                // pages.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Pie.ToString()] as System.Windows.Forms.TabPage);

                // Pie lists are prepared before the selections below.
                InitDDLCol(DxControlElementEnum.Pie); //迴圈把所有物件出現變數選項                
                // Add mode sets size defaults only.
                if (_addorModify == "A")//新增
                {
                    // Height "300", width "600", stored as text.
                    this.txtPieHeight.Text = "300";
                    this.txtPieWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item, or every row when no ITM was given.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // The caption is set only when TF_FCHART has at least one row.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtPieCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Duplicate names resolve to the last row, unmatched names are ignored, and
                    // missing names leave controls untouched.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxPieEnum names map to ddlPieX, ddlPieY, ddlPieSeries and
                        // ddlPieLegendStyle, the size boxes, and two check boxes set by the "T"
                        // test.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieX.ToString())
                            this.ddlPieX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieY.ToString())
                            this.ddlPieY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieSeries.ToString())
                            this.ddlPieSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieLegendStyle.ToString())
                            this.ddlPieLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieHeight.ToString())
                            this.txtPieHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieWidth.ToString())
                            this.txtPieWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPieEptExcel.Checked = true;
                            else
                                this.chkPieEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPieEnum.PieAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPieAllRow.Checked = true;
                            else
                                this.chkPieAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Doughnut 環狀圓餅圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Doughnut.ToString())
            {
                // Key "tp2Doughnut".
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Doughnut.ToString()] as System.Windows.Forms.TabPage);

                // Doughnut lists are prepared before the stored values are set.
                InitDDLCol(DxControlElementEnum.Doughnut); //迴圈把所有物件出現變數選項                
                // The "A" block assigns only the two sizes.
                if (_addorModify == "A")//新增
                {
                    // Text defaults "300" and "600".
                    this.txtDoughnutHeight.Text = "300";
                    this.txtDoughnutWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Same TFC_ITM filter; empty means every row.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // The caption is restored only when TF_FCHART holds rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtDoughnutCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Rows update controls one by one. Controls without a row keep their earlier
                    // state.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxDoughnutEnum names drive the Doughnut controls. EptExcel and AllRow
                        // are checked only for "T".
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutX.ToString())
                            this.ddlDoughnutX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutY.ToString())
                            this.ddlDoughnutY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutSeries.ToString())
                            this.ddlDoughnutSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutLegendStyle.ToString())
                            this.ddlDoughnutLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutHeight.ToString())
                            this.txtDoughnutHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutWidth.ToString())
                            this.txtDoughnutWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkDoughnutEptExcel.Checked = true;
                            else
                                this.chkDoughnutEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnutEnum.DoughnutAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkDoughnutAllRow.Checked = true;
                            else
                                this.chkDoughnutAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Pie3D 3D圓餅圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Pie3D.ToString())
            {
                // Key "tp2Pie3D".
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Pie3D.ToString()] as System.Windows.Forms.TabPage);

                // Pie3D lists are prepared ahead of the value assignments.
                InitDDLCol(DxControlElementEnum.Pie3D); //迴圈把所有物件出現變數選項                
                // Add mode sets sizes only.
                if (_addorModify == "A")//新增
                {
                    // Height "300" and width "600" as text.
                    this.txtPie3DHeight.Text = "300";
                    this.txtPie3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item; a blank ITM selects all rows.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // The caption is copied only if TF_FCHART has rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtPie3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Unknown names are ignored and a repeated name takes its last row's value.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxPie3DEnum names map to the Pie3D drop-downs, size boxes and "T"-tested
                        // check boxes.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DX.ToString())
                            this.ddlPie3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DY.ToString())
                            this.ddlPie3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DSeries.ToString())
                            this.ddlPie3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DLegendStyle.ToString())
                            this.ddlPie3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DHeight.ToString())
                            this.txtPie3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DWidth.ToString())
                            this.txtPie3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPie3DEptExcel.Checked = true;
                            else
                                this.chkPie3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPie3DEnum.Pie3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPie3DAllRow.Checked = true;
                            else
                                this.chkPie3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Doughnut3D 3D環狀圓餅圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Doughnut3D.ToString())
            {
                // Key "tp2Doughnut3D".
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Doughnut3D.ToString()] as System.Windows.Forms.TabPage);

                // Doughnut3D lists are prepared before the selections are restored.
                InitDDLCol(DxControlElementEnum.Doughnut3D); //迴圈把所有物件出現變數選項                
                // The "A" block touches size text only.
                if (_addorModify == "A")//新增
                {
                    // Defaults "300" for height and "600" for width.
                    this.txtDoughnut3DHeight.Text = "300";
                    this.txtDoughnut3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Same item filter; an empty strWhere returns the whole table.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // Caption restore requires TF_FCHART rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtDoughnut3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Rows set controls in turn. Absent properties keep the reused page's values.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxDoughnut3DEnum names map to the Doughnut3D controls; a check box is
                        // set only by the exact value "T".
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DX.ToString())
                            this.ddlDoughnut3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DY.ToString())
                            this.ddlDoughnut3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DSeries.ToString())
                            this.ddlDoughnut3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DLegendStyle.ToString())
                            this.ddlDoughnut3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DHeight.ToString())
                            this.txtDoughnut3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DWidth.ToString())
                            this.txtDoughnut3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkDoughnut3DEptExcel.Checked = true;
                            else
                                this.chkDoughnut3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxDoughnut3DEnum.Doughnut3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkDoughnut3DAllRow.Checked = true;
                            else
                                this.chkDoughnut3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Funnel 漏斗圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Funnel.ToString())
            {
                // Key "tp2Funnel".
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Funnel.ToString()] as System.Windows.Forms.TabPage);

                // Funnel lists are prepared before the stored values.
                InitDDLCol(DxControlElementEnum.Funnel); //迴圈把所有物件出現變數選項                
                // Add mode: size defaults only.
                if (_addorModify == "A")//新增
                {
                    // Height "300" and width "600" as text.
                    this.txtFunnelHeight.Text = "300";
                    this.txtFunnelWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item, or all rows when ITM is blank.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
		    // The caption is restored only when TF_FCHART has rows.
		    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtFunnelCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Unmatched rows are skipped. The last row for a repeated name wins.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxFunnelEnum names drive the Funnel drop-downs, size boxes and the two
                        // "T"-tested check boxes.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelX.ToString())
                            this.ddlFunnelX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelY.ToString())
                            this.ddlFunnelY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelSeries.ToString())
                            this.ddlFunnelSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelLegendStyle.ToString())
                            this.ddlFunnelLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelHeight.ToString())
                            this.txtFunnelHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelWidth.ToString())
                            this.txtFunnelWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkFunnelEptExcel.Checked = true;
                            else
                                this.chkFunnelEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnelEnum.FunnelAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkFunnelAllRow.Checked = true;
                            else
                                this.chkFunnelAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region Funnel3D 3D漏斗圖
            else if (cType == FcSubWizard2.DxControlElementEnum.Funnel3D.ToString())
            {
                // Key "tp2Funnel3D", the last page in the shared bar, line, area, pie, doughnut
                // and funnel layout.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Funnel3D.ToString()] as System.Windows.Forms.TabPage);

                // Funnel3D lists are prepared before the value assignments.
                InitDDLCol(DxControlElementEnum.Funnel3D); //迴圈把所有物件出現變數選項                
                // The "A" block sets sizes only.
                if (_addorModify == "A")//新增
                {
                    // Text defaults "300" and "600".
                    this.txtFunnel3DHeight.Text = "300";
                    this.txtFunnel3DWidth.Text = "600";
                }
                else if (_addorModify == "M")//修改
                {
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Same TFC_ITM filter; an empty filter returns every row.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);
                    // Caption restore is gated on TF_FCHART rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtFunnel3DCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Each row sets one control at most. Missing properties leave controls as they
                    // were.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxFunnel3DEnum names map to the Funnel3D controls; EptExcel and AllRow
                        // are checked only for "T".
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DX.ToString())
                            this.ddlFunnel3DX.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DY.ToString())
                            this.ddlFunnel3DY.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DSeries.ToString())
                            this.ddlFunnel3DSeries.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DLegendStyle.ToString())
                            this.ddlFunnel3DLegendStyle.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DHeight.ToString())
                            this.txtFunnel3DHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DWidth.ToString())
                            this.txtFunnel3DWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkFunnel3DEptExcel.Checked = true;
                            else
                                this.chkFunnel3DEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxFunnel3DEnum.Funnel3DAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkFunnel3DAllRow.Checked = true;
                            else
                                this.chkFunnel3DAllRow.Checked = false;
                    }
                }
            }
            #endregion
            #region RGDGauge 紅綠燈
            else if (cType == FcSubWizard2.DxControlElementEnum.RGDGauge.ToString())
            {
                // Key "tp2RGDGauge". This page has no size boxes, and its controls differ from the
                // chart pages.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.RGDGauge.ToString()] as System.Windows.Forms.TabPage);

                // Lists for the target, compare and content drop-downs are prepared before the
                // stored selections below.
                InitDDLCol(DxControlElementEnum.RGDGauge); //迴圈把所有物件出現變數選項                
                // Add mode here sets a count instead of sizes.
                if (_addorModify == "A")//新增
                {
                    // The per-count box starts at "1".
                    this.txtRGDGPerCount.Text = "1";
                }
                else if (_addorModify == "M")//修改
                {
                    // btnRGD is made visible only in modify mode. Nothing in this method sets it
                    // back to hidden, so on a reused page it stays as an earlier pass left it.
                    btnRGD.Visible = true;
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item, or every row when ITM is blank.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // The caption is restored only when TF_FCHART has rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtRGDGCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Each row sets at most one control; unmatched names are skipped and repeated
                    // names take the last value.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Every property here is a plain text copy, with no "T" test. Three
                        // drop-downs (target column, compare column, content) take SelectedValue,
                        // and seven text boxes take the per-count and a start (SV) and end (EV)
                        // value for each of red, yellow and green.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGTargetCol.ToString())
                            this.ddlRGDGTargetCol.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGCmpCol.ToString())
                            this.ddlRGDGCmpCol.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGContent.ToString())
                            this.ddlRGDGContent.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGPerCount.ToString())
                            this.txtRGDGPerCount.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGRedSV.ToString())
                            this.txtRGDGRedSV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGRedEV.ToString())
                            this.txtRGDGRedEV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGYellowSV.ToString())
                            this.txtRGDGYellowSV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGYellowEV.ToString())
                            this.txtRGDGYellowEV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGGreenSV.ToString())
                            this.txtRGDGGreenSV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxRGDGEnum.RGDGGreenEV.ToString())
                            this.txtRGDGGreenEV.Text = datarow["PROP_VALUE"].ToString();
                    }
                }                
            }
            #endregion
            #region Gauge 指針式彩色儀錶盤
            else if (cType == FcSubWizard2.DxControlElementEnum.Gauge.ToString())
            {
                // Key "tp2Gauge". It has the same property set as the RGDGauge page, with
                // Gauge-prefixed controls.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.Gauge.ToString()] as System.Windows.Forms.TabPage);

                // Gauge lists are prepared before the stored column choices are assigned.
                InitDDLCol(DxControlElementEnum.Gauge); //迴圈把所有物件出現變數選項                
                // Add mode sets only the count default.
                if (_addorModify == "A")//新增
                {
                    // The per-count box starts at "1", as on the RGDGauge page.
                    this.txtGaugePerCount.Text = "1";
                }
                else if (_addorModify == "M")//修改
                {
                    // btnGauge is shown only in modify mode. No line here hides it again.
                    btnGauge.Visible = true;
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Same item filter; an empty strWhere returns all rows.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // Caption restore requires rows in TF_FCHART.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtGaugeCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Rows update controls in turn. Absent properties leave the reused page's
                    // values in place.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // DxGaugeEnum names map to three drop-downs and seven text boxes:
                        // per-count plus SV and EV for red, yellow and green. All values are
                        // copied as text without any check.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeTargetCol.ToString())
                            this.ddlGaugeTargetCol.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeCmpCol.ToString())
                            this.ddlGaugeCmpCol.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeContent.ToString())
                            this.ddlGaugeContent.SelectedValue = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugePerCount.ToString())
                            this.txtGaugePerCount.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeRedSV.ToString())
                            this.txtGaugeRedSV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeRedEV.ToString())
                            this.txtGaugeRedEV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeYellowSV.ToString())
                            this.txtGaugeYellowSV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeYellowEV.ToString())
                            this.txtGaugeYellowEV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeGreenSV.ToString())
                            this.txtGaugeGreenSV.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGaugeEnum.GaugeGreenEV.ToString())
                            this.txtGaugeGreenEV.Text = datarow["PROP_VALUE"].ToString();
                    }
                }                
            }
            #endregion
            #region GridView表格式圖
            else if (cType == FcSubWizard2.DxControlElementEnum.GridView.ToString())
            {
                // Key "tp2GridView". This page has no X, Y or Series drop-downs.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.GridView.ToString()] as System.Windows.Forms.TabPage);

                // Called for GridView as for the other types, before the stored values are
                // applied.
                InitDDLCol(DxControlElementEnum.GridView); //迴圈把所有物件出現變數選項                
                // Add mode sets three defaults here: the two sizes and a row count.
                if (_addorModify == "A")//新增
                {
                    this.txtGridViewHeight.Text = "300";
                    this.txtGridViewWidth.Text = "600";
                    // Row count default "10", next to the usual "300" by "600".
                    this.txtGridViewRNum.Text = "10";                    
                }
                else if (_addorModify == "M")//修改
                {
                    // btnGridView is shown only in modify mode. This method never hides it again.
                    btnGridView.Visible = true;
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item, or the whole table when ITM is blank.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    // The caption is restored only when TF_FCHART has rows.
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        this.txtGridViewCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Each row sets at most one control; other stored names are skipped.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Only five properties are restored: Height, Width and RNum as text, and
                        // EptExcel and AllRow as check boxes set only by "T".
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGridViewEnum.GridViewHeight.ToString())
                            this.txtGridViewHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGridViewEnum.GridViewWidth.ToString())
                            this.txtGridViewWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGridViewEnum.GridViewRNum.ToString())
                            this.txtGridViewRNum.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGridViewEnum.GridViewEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkGridViewEptExcel.Checked = true;
                            else
                                this.chkGridViewEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxGridViewEnum.GridViewAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkGridViewAllRow.Checked = true;
                            else
                                this.chkGridViewAllRow.Checked = false;
                    }
                }                
            }
            #endregion
            #region PivotGrid交叉表格式圖
            else if (cType == FcSubWizard2.DxControlElementEnum.PivotGrid.ToString())
            {
                // Key "tp2PivotGrid". This is the only branch that also reads column names from a
                // sub query.
                this.cTabControl2.TabPages.Add(_tabPageHt[_tabPage + FcSubWizard2.DxControlElementEnum.PivotGrid.ToString()] as System.Windows.Forms.TabPage);
                // Pivot lists are prepared before the stored values and before the list-box
                // binding at the end.
                InitDDLCol(DxControlElementEnum.PivotGrid); //迴圈把所有物件出現變數選項                
                // In add mode the field selections stay empty and only sizes and row count get
                // defaults.
                if (_addorModify == "A")//新增
                {
                    // These reset to the empty strings the locals already held, so add mode passes
                    // four empty strings to the final binding call unless the sub query adds
                    // column names to strValueSub.
                    strValueSub = "";
                    strHeaderSelected = "";
                    strValueSelected = "";
                    strSeriesSelected = "";
                    // Defaults: height "300", width "600" and row count "10", the same as the
                    // GridView page.
                    this.txtPivotGridHeight.Text = "300";
                    this.txtPivotGridWidth.Text = "600";
                    this.txtPivotGridRNum.Text = "10";
                }
                else if (_addorModify == "M")//修改
                {
                    // btnPivotGrid is shown only in modify mode and is not hidden again here.
                    btnPivotGrid.Visible = true;
                    System.Data.DataTable dt = dsFC.Tables["TF_FCHART_DX"];
                    // Rows for the item; an empty filter returns every row of the table.
                    System.Data.DataRow[] dr1 = dt.Select(strWhere);                    
                    if (dsFC.Tables.Contains("TF_FCHART") && dsFC.Tables["TF_FCHART"].Rows.Count > 0)
                    {
                        // The caption is copied only when TF_FCHART has rows.
                        this.txtPivotGridCaption.Text = dr["CAPTION"].ToString();
                    }
                    // Control properties and the three field choices are read in one pass. A
                    // repeated FieldX, FieldY or FieldZ row leaves the last value in the local.
                    foreach (System.Data.DataRow datarow in dr1)
                    {
                        // Sizes and row count are copied as text. EptExcel, AllRow, ShowColTotals
                        // and ShowRowTotals are checked only for "T". FieldX, FieldY and FieldZ go
                        // to strHeaderSelected, strValueSelected and strSeriesSelected rather than
                        // to a control, and are applied later by ListBoxXYZ2SelectBinding.
                        if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridHeight.ToString())
                            this.txtPivotGridHeight.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridWidth.ToString())
                            this.txtPivotGridWidth.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridRNum.ToString())
                            this.txtPivotGridRNum.Text = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridEptExcel.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPivotGridEptExcel.Checked = true;
                            else
                                this.chkPivotGridEptExcel.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridAllRow.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPivotGridAllRow.Checked = true;
                            else
                                this.chkPivotGridAllRow.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotShowColTotals.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPivotShowColTotals.Checked = true;
                            else
                                this.chkPivotShowColTotals.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotShowRowTotals.ToString())
                            if (datarow["PROP_VALUE"].ToString() == "T")
                                this.chkPivotShowRowTotals.Checked = true;
                            else
                                this.chkPivotShowRowTotals.Checked = false;
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridFieldX.ToString())
                            strHeaderSelected = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridFieldY.ToString())
                            strValueSelected = datarow["PROP_VALUE"].ToString();
                        else if (datarow["PROP_NAME"].ToString() == FcSubWizard2.DxPivotGridEnum.PivotGridFieldZ.ToString())
                            strSeriesSelected = datarow["PROP_VALUE"].ToString();
                    }
                }
                // Runs in both modes, after any stored field choices have been read, and only when
                // dr holds non-blank sub query text. The DBNull case is caught by IsNullOrEmpty,
                // as with ITM.
                if (dr["SOURCE_SQL_SUB"] != null && !string.IsNullOrEmpty(dr["SOURCE_SQL_SUB"].ToString()))
                {

                    // The only parameter is the sub query text under the key "SQL_SCHEMA".
                    System.Collections.Generic.Dictionary<string, object> ht = new System.Collections.Generic.Dictionary<string, object>();
                    ht.Add("SQL_SCHEMA", dr["SOURCE_SQL_SUB"].ToString());
                    // Fetches a dataset through the remoting data manager with "RptChart.rem" as
                    // the target. Only the column layout of the result is used below, not its
                    // rows.
                    Priratec.Common.CommonVar.PriratecDataSet dsr = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("RptChart.rem", ht);
                    // A null result, or one with no tables, leaves strValueSub empty, and the
                    // binding below still runs with no column names.
                    if (dsr != null && dsr.Tables.Count > 0)
                    {
                        System.Data.DataTable dts = dsr.Tables[0];
                        // Only the first table is read, in its column order. Columns ID and NAME
                        // give "ID;NAME;", with a ";" after the last name as well.
                        foreach (System.Data.DataColumn dc in dts.Columns)
                        {
                            strValueSub = strValueSub + dc.ColumnName + ";";
                        }
                    }
                }               
                // Runs for every PivotGrid pass. strValueSub lists the available columns, and the
                // other three arguments carry the stored FieldX, FieldY and FieldZ values, which
                // are empty in add mode.
                ListBoxXYZ2SelectBinding(strValueSub, strHeaderSelected, strValueSelected, strSeriesSelected);
            }
            #endregion
        }
#endregion

    }
}
