/*
 * Drives a configurable report screen. Report types are header rows in MF_RPT and field rows in
 * TF_RPT, both read from "Report.rem" into _typeDataSet. For the selected type it builds condition
 * controls, display and sort lists, and statistics checkboxes. When data is fetched it turns those
 * controls into SQL WHERE fragments plus a client-side filter in _sbFilter, and DoStats groups the
 * fetched rows into a second tab. Initialize must run after the constructor because it builds the
 * UI, loads types and wires the CReportKEY events. FlagColumns and TypeFieldInfo are static caches
 * shared by every instance, and static helpers also add per-type menu nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Global;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Priratec.RemotingManagement.Data;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public class ReportManager
    {
        /// <summary>
        /// Pseudo field name for a condition that gets a button instead of an input box.
        /// CreateTypeChildControls wires that button to PDscHelper, GetData asks
        /// PDscHelper.GenerateDscSqlWhere for its SQL, and GetFldText returns a fixed resource
        /// title for it.
        /// </summary>
        public const string PRDT_DSC_NAME = "PRDT__DSC";

        /// <summary>
        /// Placeholder field name stored in TF_RPT rows. GetFldName resolves it to one of four real
        /// date columns according to the row's FLD_PARA. With suffixes such as "_YEAR" or "_MONTH"
        /// it also names the derived period columns that MakeReport adds and fills.
        /// </summary>
        public const string BIL_DD_NAME = "BIL__DD";

        /// <summary>
        /// Key used in DataSet.ExtendedProperties and as the view name passed to
        /// ViewHelper.SaveDefaultView. KeyLoad sets it to "" on the edit data set, while
        /// InitializeQry and DoStats set it to "T".
        /// </summary>
        public const string REPORT_FLAG = "_NEW_REPORT_";

        /// <summary>
        /// Shared across all instances and built once in Initialize. For each entry, Resource[0] is
        /// the title and Resource[1..] become the combo items, so combo index k shows Resource[k+1]
        /// and uses SqlFormat[k]. SqlFormat[0] is empty, so the "all" choice adds no condition.
        /// Example: CHK_MAN with index 1 formats to "ISNULL(CHK_MAN,'')&lt;&gt;''".
        /// </summary>
        public static List<CFlagColumn> FlagColumns;

        /// <summary>
        /// Keyed by PGM, plus a "_COMMON_" entry used as the fallback. It is loaded from
        /// ReportTypeFieldInfo.xml by LoadTypeFieldInfo and read by CheckUnder, GetQueryWinId and
        /// GetFldRelation.
        /// </summary>
        public static Dictionary<string, List<TypeFieldIndo>> TypeFieldInfo;

        /// <summary>
        /// SelectTypeValue has the form "RT__" plus the MF_RPT ITM, for example "RT__3". GetTypeItm
        /// strips the prefix to get 3 back, and DoEdit uses the same form to build view names such
        /// as "RV_RT__3".
        /// </summary>
        private const string TYPE_PREFIX = "RT__"; //报表可能作为一个窗口打开的名称，因而添加前缀

        /// <summary>
        /// Tag placed on multi-select condition controls. GetData treats a control with this tag as
        /// a ';'-separated list and emits an IN(...) clause, so "A;B" becomes IN('A','B').
        /// </summary>
        private const string MULTI_TAG = "MULTI__SEL";

        /// <summary>
        /// Alias given to the derived table that GetData wraps around the original report SQL
        /// before applying the outer WHERE conditions.
        /// </summary>
        private const string REPORT_TAB = "REPORT__TAB";

        /// <summary>
        /// Also used as the width of the right-hand panel that holds the design and save buttons.
        /// </summary>
        private const int CTRL_WIDTH1 = 120; //日期专用控件宽度

        private const int CTRL_WIDTH2 = 269; //区间控件宽度

        /// <summary>
        /// When set, condition controls for this field become multi-selects over BilIdValues.
        /// GetData then always restricts the inner query to the BilIdValues keys, so BilIdValues
        /// must be assigned whenever this is set.
        /// </summary>
        public string BilIdField { get; set; }

        /// <summary>
        /// Key is the value written into SQL and value is the display text shown in the
        /// multi-select dialog for the BilIdField condition.
        /// </summary>
        public Dictionary<string, string> BilIdValues { get; set; }

        /// <summary>
        /// Prefix that GetDateField, the flag conditions and the BilIdField filter put before
        /// column names. Those conditions are placed inside the inner query, where the header table
        /// alias is in scope.
        /// </summary>
        public string HeaderTableAlias { get; set; }

        /// <summary>
        /// Real column that a BIL__DD row resolves to when its FLD_PARA is not "2", "3" or "4".
        /// GetDateField also falls back to it when no condition controls exist.
        /// </summary>
        public string BilDdField { get; set; }

        /// <summary>
        /// The constructor sets this and the next three to default column names. Callers may
        /// override them before Initialize, and GetFldName maps BIL__DD rows onto them.
        /// </summary>
        public string SysDateField { get; set; }

        public string ClsDateField { get; set; }

        public string ModifyDdField { get; set; }

        public string PrdNoField { get; set; }


        #region 扩展字段

        /// <summary>
        /// Returns the report-type definition data set (MF_RPT, TF_RPT and possibly
        /// TF_QRY/MF_QRY/CUS_RPT), not the report's row data; InitializeType replaces it on every
        /// reload.
        /// </summary>
        public PriratecDataSet EditDataSet
        {
            get
            {
                return this._typeDataSet;
            }
        }

        //当前报表类型是否为客户报表
        public bool IsCusReport
        {
            get
            {
                // A report counts as a customer report when its Pgm begins with "CUS_RPT__";
                // InitializeQry sets that prefix when it switches to a saved query.
                return this._reportKey.Pgm.StartsWith("CUS_RPT__");
            }
        }

        //取得客户报表查询ID
        public string CusReportId
        {
            get
            {
                // Example: Pgm "CUS_RPT__Q01" gives "Q01". Ordinary reports give "".
                // InitializeType passes this as QRY_ID, and TF_QRY lookups use it as the first key
                // part.
                if (this._reportKey.Pgm.StartsWith("CUS_RPT__"))
                {
                    return this._reportKey.Pgm.Replace("CUS_RPT__", "");
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Exposes the design button so hosts can reach it. KeyLoad hides it when the user has
        /// neither design right.
        /// </summary>
        public Button ButtonEdit
        {
            get
            {
                return this._btnTypeEdit;
            }
        }

        /// <summary>
        /// Raised at the end of DoStats with the finished statistics table, before AcceptChanges.
        /// Subscribers can add or adjust values, and those values are then shown in the statistics
        /// grid.
        /// </summary>
        public event Action<DataTable> CalcauteStats;

        #endregion

        /// <summary>
        /// Rebuilt by every InitializeType call. Item 0 is always "report design", and item 1
        /// ("custom fields") exists only for non-customer reports. KeyLoad hides items by those
        /// indexes, so their order matters.
        /// </summary>
        private CContextMenuStrip _menuStrip;

        /// <summary>
        /// Maps a resolved field name to its input controls in creation order, with labels left
        /// out. Range fields hold [begin, end], numeric fields [operator combo, value box], and
        /// wrapped text fields [input, checkbox]. GetData, the print headers and
        /// GetBeginDate/GetEndDate index into these lists by position. TypeSelect clears and
        /// refills it.
        /// </summary>
        private Dictionary<string, List<Control>> _conditionCtrls = new Dictionary<string, List<Control>>();

        /// <summary>
        /// Header texts captured in AfterRefresh before TF_RPT captions replace them, so
        /// ReportEditor receives the grid's own headers as HeadTextResource.
        /// </summary>
        private Dictionary<string, string> _oriColumnText = new Dictionary<string, string>();

        /// <summary>
        /// Nearest TabControl ancestor of the report grid. Page 0 holds the report, page 1 the
        /// statistics grid (added and removed as needed), and any later page the group detail built
        /// by GoToStatsDetail.
        /// </summary>
        private TabControl _tabControl;

        /// <summary>
        /// Kept even while removed from the tab control so SetStatFields can add the same page back
        /// when a type has statistics fields.
        /// </summary>
        private TabPage _tpStats;

        private CReportKEY _reportKey;

        private CDataGrid _reportViewer;

        private CDataGrid _statsViewer;

        private Panel _topContainer;

        private Panel _typeContainer;

        private Panel _statsContainer;

        private FlowLayoutPanel _statsCheckboxContainer;

        private Button _btnTypeEdit;

        private Button _btnCondSave;

        private CUserControl _userCtrl;

        private PriratecDataSet _typeDataSet;

        /// <summary>
        /// Client-side filter text. Each GetData call clears it and refills it with " AND ..."
        /// conditions on columns the SQL cannot filter. GetData hands it to the report key through
        /// SetCustomFilter, and DoStats appends it to its row selection.
        /// </summary>
        private StringBuilder _sbFilter = new StringBuilder();


        private CDataGridStatisBar _statisBar1;

        private CDataGridStatisBar _statisBar2;

        /// <summary>
        /// Name of the culture-specific description column, fixed when the instance is created;
        /// GetFldText reads TF_RPT captions from it.
        /// </summary>
        private string _remField = GetRemField();

        /// <summary>
        /// Baseline value of NecessaryColumns taken at construction. TypeSelect restores it before
        /// appending the current type's fields, so switching types does not keep adding columns.
        /// </summary>
        private string _necessaryColumnsOri = "";

        /// <summary>
        /// Stores references and default column names only. No controls are created and no events
        /// are hooked until Initialize runs.
        /// </summary>
        public ReportManager(CReportKEY reportKey, Panel topContainer, Panel statsContainer)
        {
            this._reportKey = reportKey;
            this._necessaryColumnsOri = this._reportKey.NecessaryColumns;
            this._reportViewer = this._reportKey.ReportViewer;
            this._reportViewer.PaintRowNum = true;
            this._topContainer = topContainer;
            this._statsContainer = statsContainer;
            // The grid's container is expected to be a CUserControl. Its DataAssistant is used
            // later to save and load condition values, and its Para property is read in KeyLoad.
            this._userCtrl = this._reportViewer.GetContainerControl() as CUserControl;
            this.SysDateField = "SYS_DATE";
            this.ClsDateField = "CLS_DATE";
            this.ModifyDdField = "MODIFY_DD";
            this.PrdNoField = "PRD_NO";
        }

        /// <summary>
        /// Runs the setup in dependency order: the static caches first, then the condition and
        /// statistics panels, then the TabControl lookup, then InitializeType (which creates
        /// _menuStrip for the design button), then the event hooks. It returns this so the call can
        /// be chained after the constructor.
        /// </summary>
        public ReportManager Initialize()
        {
            //初始化审核、立账、扣税等字段信息，因此信息比较固定，所有报表都需要相同的条件，因此抽出来定义
            if (FlagColumns == null)
            {
                // Built only when the static list is still null, so the first instance fills it
                // and all later instances reuse the same objects.
                FlagColumns = new List<CFlagColumn>
                {
                    new CFlagColumn{ ColumnName="CHK_MAN", Resource=new string[]{"审核列示","全部","已审核","未审核"},SqlFormat=new string[]{"","ISNULL({0},'')<>''","ISNULL({0},'')=''"}},
                    new CFlagColumn{ ColumnName="ZHANG_ID",Resource=new string[]{"立帐列示","全部","单张立帐","不立帐","收到发票才立帐","POS自收银","POS代收银"},SqlFormat=new string[]{"","ISNULL({0},'')='1'","ISNULL({0},'')='2'","ISNULL({0},'')='3'","ISNULL({0},'')='4'","ISNULL({0},'')='5'"}},
                    new CFlagColumn{ ColumnName="TAX_ID",Resource=new string[]{"扣税列示","全部","不扣税","应税内含","应税外加"},SqlFormat=new string[]{"","ISNULL({0},'')='1'","ISNULL({0},'')='2'","ISNULL({0},'')='3'"}},
                    new CFlagColumn{ ColumnName="LOCK_MAN",Resource=new string[]{"锁单列示","全部","已锁单","未锁单"},SqlFormat=new string[]{"","ISNULL({0},'')<>''","ISNULL({0},'')=''"}},
                    new CFlagColumn{ ColumnName="MODIFY_MAN",Resource=new string[]{"修改列示","全部","已修改","未修改"},SqlFormat=new string[]{"","ISNULL({0},'')<>''","ISNULL({0},'')=''"}},
                    new CFlagColumn{ ColumnName="POS_MAN",Resource=new string[]{"过账列示","全部","已过账","未过账"},SqlFormat=new string[]{"","ISNULL({0},'')<>''","ISNULL({0},'')=''"}},
                    new CFlagColumn{ ColumnName="PRT_SW",Resource=new string[]{"打印列示","全部","已打印","未打印"},SqlFormat=new string[]{"","ISNULL({0},'')='Y'","ISNULL({0},'')<>'Y'"}},
                    new CFlagColumn{ ColumnName="CLS_ID",Resource=new string[]{"结案列示","全部","已结案","未结案"},SqlFormat=new string[]{"","ISNULL({0},'')='T'","ISNULL({0},'')<>'T'"}},
                    new CFlagColumn{ ColumnName="CK_CLS_ID",Resource=new string[]{"出库结案列示","全部","已结案","未结案"},SqlFormat=new string[]{"","ISNULL({0},'')='T'","ISNULL({0},'')<>'T'"}},
                    new CFlagColumn{ ColumnName="LZ_CLS_ID",Resource=new string[]{"立账结案列示","全部","已结案","未结案"},SqlFormat=new string[]{"","ISNULL({0},'')='T'","ISNULL({0},'')<>'T'"}},
                    new CFlagColumn{ ColumnName="CK_CLS_ID",Resource=new string[]{"出库结案列示","全部","已结案","未结案"},SqlFormat=new string[]{"","ISNULL({0},'')='T'","ISNULL({0},'')<>'T'"}},
                    new CFlagColumn{ ColumnName="SA_CLS_ID",Resource=new string[]{"销货结案列示","全部","已结案","未结案"},SqlFormat=new string[]{"","ISNULL({0},'')='T'","ISNULL({0},'')<>'T'"}},
                    new CFlagColumn{ ColumnName="CANCEL_ID",Resource=new string[]{"作废列示","全部","已作废","未作废"},SqlFormat=new string[]{"","ISNULL({0},'')='T'","ISNULL({0},'')<>'T'"}}
                };
            }
            // An empty path makes LoadTypeFieldInfo read the XML file from the executing
            // assembly's directory. This also runs only once per process.
            if (TypeFieldInfo == null)
            {
                LoadTypeFieldInfo("");
            }

            //取消设计器对UI的设置
            this._userCtrl.InitializeFieldDesign = false;

            //初始化条件控件
            if (this._topContainer != null)
            {
                //初始化自定义条件容器
                this._typeContainer = new CPanel
                {
                    Name = this.GetTypeCtrlName("TYPE"),
                    Dock = DockStyle.Fill
                };
                // Fill-docked container that TypeSelect clears and refills with the condition grid
                // each time the report type changes.
                this._topContainer.Controls.Add(this._typeContainer);

                //初始化类型设计按钮区域
                CPanel placeRight = new CPanel
                {
                    Name = this.GetTypeCtrlName("LEFT"),
                    Dock = DockStyle.Right,
                    Width = CTRL_WIDTH1
                };
                // Customer reports show the "report design" caption because clicking opens the
                // editor directly. Other reports show the "type design" caption and a menu.
                this._btnTypeEdit = new CButtonXP
                {
                    Name = this.GetTypeCtrlName("EDIT"),
                    Size = new Size(100, 25),
                    Location = new Point(10, 10),
                    Text = this.IsCusReport
                            ? ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.REPORT_DESIGN"]
                            : ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.REPORT_TYPE_DESIGN"]
                };
                placeRight.Controls.Add(this._btnTypeEdit);

                //保存条件按钮
                this._btnCondSave = new CButtonXP 
                                { 
                                    Name = this.GetTypeCtrlName("SAVE"),
                                    Size = new Size(100, 25),
                                    Location = new Point(10, 40)
                                    , Text = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.SAVE_COND"]
                                };
                placeRight.Controls.Add(this._btnCondSave);
                // Saving conditions is keyed by "Pgm_SelectTypeValue", and customer reports hide
                // this button.
                if (this.IsCusReport)
                {
                    this._btnCondSave.Visible = false;
                }
                this._topContainer.Controls.Add(placeRight);
            }
            //初始化统计字段的容器
            if (this._statsContainer != null)
            {
                // Group box whose FlowLayoutPanel receives one checkbox per statistics field from
                // SetStatFields.
                CGroupBox gb = new CGroupBox
                {
                    Name = this.GetTypeCtrlName("GB"),
                    Text = ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.GROUP_FIELD"],
                    Dock = DockStyle.Fill
                };

                this._statsCheckboxContainer = new FlowLayoutPanel
                {
                    Dock = DockStyle.Fill,
                    Margin = new Padding(10, 10, 10, 0),
                    Padding = new Padding(0, 10, 0, 0)
                };
                gb.Controls.Add(this._statsCheckboxContainer);


                // Toggle icon. Tag "-" means expanded at 63 pixels, and clicking switches to "+"
                // and shrinks the panel to 18 pixels so only the group box header shows. Clicking
                // again restores it.
                CPictureBox _lblResize = new CPictureBox
                {
                    Cursor = Cursors.Hand,
                    Size = new Size(16, 16),
                    Tag = "-",
                    Location = new Point(110, 0),
                    Image = Priratec.Windows.Forms.Properties.Resources.arrow_1
                };
                _lblResize.Click += (a, b) =>
                {
                    if (_lblResize.Tag.ToString() == "-")
                    {
                        _lblResize.Image = Priratec.Windows.Forms.Properties.Resources.arrow_2;
                        _lblResize.Tag = "+";
                        _statsContainer.Height = 18;
                    }
                    else
                    {
                        _lblResize.Image = Priratec.Windows.Forms.Properties.Resources.arrow_1;
                        _lblResize.Tag = "-";
                        _statsContainer.Height = 63;
                    }
                };
                gb.Controls.Add(_lblResize);

                this._statsContainer.Controls.Add(gb);
                this._statsContainer.Height = 63;
            }

            // Walks up the parent chain until a TabControl is found. If the top is reached without
            // one, the last parent is not a TabControl, the "as" cast gives null, and the
            // stats-tab setup in KeyLoad is skipped.
            Control con = _reportViewer.Parent;
            while (!(con is TabControl))
            {
                if (con.Parent == null)
                {
                    break;
                }
                con = con.Parent;
            }
            this._tabControl = con as TabControl;

            //数据初始化
            this.InitializeType();

            //挂接事件
            this._btnTypeEdit.Click += (a, b) =>
            {
                //自定义报表时，直接就可进行设计编辑
                if (this.IsCusReport)
                {
                    // For customer reports the button opens ReportEditor straight away for the
                    // current type instead of showing the menu.
                    DoEdit(this.GetTypeItm());
                    return;
                }

                // Shows the menu near the button's right edge. Its items may already have been
                // hidden in KeyLoad depending on the user's rights.
                this._menuStrip.Show(this._btnTypeEdit, this._btnTypeEdit.Width - 20, 10);
            };

            this._btnCondSave.Click += (a, b) =>
            {
                // The key joins Pgm and the type value, so Pgm "P" with type "RT__2" saves under
                // "P_RT__2". TypeSelect and the type-change handler load with the same key, so
                // each report type keeps its own saved conditions.
                this._userCtrl.DataAssistant.ControlDataAssistant.SaveControlData(true, string.Format("{0}_{1}", this._reportKey.Pgm, this._reportKey.SelectTypeValue));
            };

            this._userCtrl.Load += (a, b) =>
            {
                // The assistant is created only when the user control loads. The save button,
                // TypeSelect and the type-change handler all call through it afterwards.
                this._userCtrl.DataAssistant.ControlDataAssistant = new ControlDataAssistant(this._userCtrl);
            };

            this._reportKey.StatButton.Click += (a, b) =>
            {
                // Switches to the statistics page, index 1. That page exists only while
                // SetStatFields has left it in the tab control.
                this._tabControl.SelectedIndex = 1;
            };

            // The key's built-in statistics and preview are hidden because this class supplies
            // statistics through CustomStats and its own tab.
            this._reportKey.StatVisible = false;
            this._reportKey.PreviewVisible = false;
            // These handlers make up the report lifecycle: type change, first load, custom
            // statistics, report creation, print document building and custom printing.
            this._reportKey.SelectTypeValueChanged += this._reportKey_SelectTypeValueChanged;
            this._reportKey.KeyLoad += this._reportKey_KeyLoad;
            this._reportKey.CustomStats += this._reportKey_CustomStats;
            this._reportKey.MakeReport += this._reportKey_MakeReport;
            this._reportKey.MakePrintDocument += this._reportKey_MakePrintDocument;
            this._reportKey.CustomPrint += this._reportKey_CustomPrint;
            this._reportViewer.AllowSorting = true;
            // This handler runs once for the first refresh and then removes itself, so later type
            // changes rebuild controls through SelectTypeValueChanged instead.
            this._reportViewer.BeforeRefresh += new EventHandler(_reportViewer_BeforeRefresh);
            this._reportViewer.AfterRefresh += new EventHandler(ReportViewer_AfterRefresh);

            return this;
        }

        /// <summary>
        /// Opens the custom printer dialog modally with the exported data, subtotals, column styles
        /// and the sort columns chosen for the print.
        /// </summary>
        private void _reportKey_CustomPrint(CReportKEY sender, ReportEventArgs e)
        {
            CMRptPrinter1 mpPrinter = new CMRptPrinter1(e.ExportDataSet, this._reportKey.SubtotalDataSet, this._reportViewer.ColumnStylesInfo, e.PrintDocInfo, this._reportViewer.GetContainerControl() as CUserControl, this._reportViewer.DataMember, e.SortColumns, this._reportKey.Pgm, e.SelectTypeValue);
            mpPrinter.ShowDialog();
        }

        /// <summary>
        /// Fills the print header with one entry per condition field of the current type and the
        /// footer with the logged-in user's name.
        /// </summary>
        private void _reportKey_MakePrintDocument(CReportKEY sender, ReportEventArgs e)
        {
            CPrintDocument.PrintParamater[] headers = null;
            CPrintDocument.PrintParamater[] tails = new CPrintDocument.PrintParamater[] {
                    new CPrintDocument.PrintParamater(ResourceHelper.ResourceManager["COMMON.HINT.USER"], LoginUserHelper.USERNAME)
                   };

            //处理报表条件
            if(this._conditionCtrls != null)
            {
                List<CPrintDocument.PrintParamater> hs = new List<CPrintDocument.PrintParamater>();
                // Uses the TF_RPT condition rows of the current type in FLD_INDEX order, so the
                // header follows the same order as the condition panel.
                foreach (DataRow typeFldDr in _typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_COND,'')='T'", this.GetTypeItm()), "FLD_INDEX"))
                {
                    string fldName = GetFldName(typeFldDr["FLD_NAME"].ToString(), typeFldDr);
                    string textName = GetFldText(fldName, typeFldDr);
                    string fldValues = "";
                    // A field may have no controls when CreateTypeChildControls returned null
                    // because the column was missing, and such fields are left out of the header.
                    if (!this._conditionCtrls.ContainsKey(fldName))
                    {
                        continue;
                    }

                    // Lists that start with a ComboBox (flag choices, operator plus value) are
                    // joined with no separator. Other lists, such as begin and end boxes, are
                    // joined with " - ". Example: begin "10" and end "20" print as "10 - 20".
                    bool isAndCondition = (this._conditionCtrls[fldName][0] is ComboBox);

                    foreach (Control ctrl in this._conditionCtrls[fldName])
                    {
                        string ctrlVal = GetTypeCtrlValue(ctrl);
                        // The separator is added only once some text exists, so an empty begin
                        // value with end "20" prints just "20".
                        if (fldValues.Length > 0 && !isAndCondition)
                        {
                            fldValues += " - ";
                        }
                        fldValues += ctrlVal;
                    }
                    hs.Add(new CPrintDocument.PrintParamater(textName, fldValues));
                }
                headers = hs.ToArray();
            }

            e.PrintDocInfo.PrintHeaders = headers;
            e.PrintDocInfo.PrintTails = tails;
        }

        /// <summary>
        /// Builds conditions and statistics checkboxes for the type in effect at the first refresh,
        /// then unsubscribes so this happens only once.
        /// </summary>
        private void _reportViewer_BeforeRefresh(object sender, EventArgs e)
        {
            int itm = this.GetTypeItm();
            this.TypeSelect(itm);
            this.SetStatFields();
            this._reportViewer.BeforeRefresh -= new EventHandler(_reportViewer_BeforeRefresh);
        }

        /// <summary>
        /// Rebuilds the condition controls, writes display and sort fields into the event args for
        /// the key to apply, rebuilds statistics checkboxes, and then reloads saved condition
        /// values. Loading comes last because control names include the new type value.
        /// </summary>
        private void _reportKey_SelectTypeValueChanged(CReportKEY sender, ReportEventArgs e)
        {
            int itm = this.GetTypeItm();
            this.TypeSelect(itm);
            this.SetDisplayFields(e);
            this.SetStatFields();
            this._userCtrl.DataAssistant.ControlDataAssistant.LoadControlData(true, string.Format("{0}_{1}", this._reportKey.Pgm, this._reportKey.SelectTypeValue));
        }

        /// <summary>
        /// After every report refresh, this records each column's header text and then replaces it
        /// with the TF_RPT caption for the current type. Columns marked for bill jumping also get
        /// their blue text and double-click handlers here.
        /// </summary>
        private void ReportViewer_AfterRefresh(object sender, EventArgs e)
        {

            int itm = this.GetTypeItm();

            //记录所有列描述信息
            this._oriColumnText.Clear();

            //遍历每一字段来设置信息
            foreach (DataGridColumnStyle gc in (sender as CDataGrid).DBGridTableStyle.GridColumnStyles)
            {
                //处理客户报表的列显示名称
                if (this.IsCusReport)
                {
                    // For customer reports the header comes first from the TF_QRY row keyed by
                    // (query id, column name), using the culture's description column, and only
                    // when that text is not empty.
                    if (this._typeDataSet.Tables.Contains("TF_QRY"))
                    {
                        DataRow dr = this._typeDataSet.Tables["TF_QRY"].Rows.Find(new object[] { this.CusReportId, gc.MappingName });
                        if (dr != null)
                        {
                            string remTxt = dr[GetRemField()].ToString();
                            if (remTxt != "")
                            {
                                gc.HeaderText = dr[GetRemField()].ToString();
                            }
                        }
                    }
                }

                // Recorded before the TF_RPT override below, so ReportEditor sees the grid or
                // query caption rather than the type caption.
                this._oriColumnText[gc.MappingName] = gc.HeaderText;

                if (gc is CGridTextBoxColumn)
                {
                    CGridTextBoxColumn gt = gc as CGridTextBoxColumn;
                    // TF_RPT rows are found by (PGM, ITM, FLD_NAME). A null result makes
                    // GetFldText fall back to column styles or the field name.
                    DataRow typeFldDr = this._typeDataSet.Tables["TF_RPT"].Rows.Find(new object[] { this._reportKey.Pgm, itm, gt.MappingName });
                    gt.HeaderText = GetFldText(gt.MappingName, typeFldDr);

                    // FLD_PARA "@JUMP_BIL_NO" marks a bill-number column. Removing each handler
                    // before adding it keeps one subscription per column across repeated
                    // refreshes.
                    if (typeFldDr != null && typeFldDr["FLD_PARA"].ToString() == "@JUMP_BIL_NO")
                    {
                        gt.FormatText -= new FormatTextEventHandler(_txt_FormatText);
                        gt.FormatText += new FormatTextEventHandler(_txt_FormatText);
                        gt.Editor.DoubleClick -= new EventHandler(Editor_DoubleClick);
                        gt.Editor.DoubleClick += new EventHandler(Editor_DoubleClick);
                    }
                }
                else if (gc is CGridDateTimeColumn)
                {
                    CGridDateTimeColumn dt = gc as CGridDateTimeColumn;
                    string typeFld = dt.MappingName;
                    // TF_RPT stores the bill date under the BIL__DD placeholder, so a column equal
                    // to BilDdField is looked up under that name instead.
                    if (typeFld == this.BilDdField)
                    {
                        typeFld = BIL_DD_NAME;
                    }
                    DataRow typeFldDr = this._typeDataSet.Tables["TF_RPT"].Rows.Find(new object[] { this._reportKey.Pgm, itm, typeFld });
                    dt.HeaderText = GetFldText(dt.MappingName, typeFldDr);
                }
            }
        }

        void Editor_DoubleClick(object sender, EventArgs e)
        {
            //一文多跳
            CTextBox txt = sender as CTextBox;
            if (!string.IsNullOrEmpty(txt.Text))
            {
                var drv = (DataRowView)this._userCtrl.BindingContext[this._reportKey.EditDataSet, this._reportViewer.DataMember].Current;

                DataRow[] tfBilIdFld = this._typeDataSet.Tables["TF_RPT"].Select("FLD_PARA='@JUMP_BIL_ID'");
                if (tfBilIdFld.Length > 0)
                {
                    string bilId = drv[tfBilIdFld[0]["FLD_NAME"].ToString()].ToString();
                    CommonHelper.JumpBill(bilId, txt.Text, this._userCtrl);
                }
            }
        }

        /// <summary>
        /// One static brush shared by every jump column of every instance, reused on each paint
        /// instead of being created per cell.
        /// </summary>
        private static readonly SolidBrush _jumpBrush = new SolidBrush(Color.Blue);

        private void _txt_FormatText(object sender, FormatTextArgs e)
        {
            SolidBrush myBrush = _jumpBrush;
            e.ForeBrush = myBrush;
        }

        /// <summary>
        /// Runs when the report key loads. It applies a fixed type from the menu parameter, adjusts
        /// rights-based visibility, sets display fields, and builds the statistics tab with its two
        /// summary bars.
        /// </summary>
        private void _reportKey_KeyLoad(CReportKEY sender, ReportEventArgs e)
        {
            //处理二级菜单的值
            if (!string.IsNullOrEmpty(this._userCtrl.Para))
            {
                // Para comes from the menu HREF built by CreateMenuNodes. "Q01,3" and "3" both
                // give defValue "3", and so type "RT__3".
                string[] paras = this._userCtrl.Para.Split(',');
                string defValue = paras.Length > 1 ? paras[1] : paras[0];
                this._reportKey.TypeVisible = false;
                // The handler is detached before assigning, so this assignment does not rebuild
                // controls here, and the type selector stays hidden for the fixed type.
                this._reportKey.SelectTypeValueChanged -= this._reportKey_SelectTypeValueChanged;
                e.SelectTypeValue = this._reportKey.SelectTypeValue = TYPE_PREFIX + defValue;
            }

            this._reportKey.ConditionButton.Text = "参数";
            //构建自定义类型时，需要的加载项
            this._reportKey.InitDataSet.ExtendedProperties["CUSTOM_TYPE"] = "T";

            //初始化操作自定义参数时的数据源
            this._reportKey.EditDataSet.ExtendedProperties[ReportManager.REPORT_FLAG] = "";

            //初始化自定义方式的权限
            if (this._reportKey.InitDataSet.ExtendedProperties["COMP_BOSS"].ToString() != "T")
            {
                // For users without COMP_BOSS, FX_SPC_PSWD rows keyed by (user id, right name)
                // grant a right when SPC_ID is "T". CHK_RPT_TYPE controls menu item 0 (design) and
                // CUSTOM_REPORT controls item 1 (custom fields).
                DataRow spcDR = this._reportKey.InitDataSet.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { LoginUserHelper.USERID, "CHK_RPT_TYPE" });
                bool isAuthByCheckReport = spcDR != null && spcDR["SPC_ID"].ToString() == "T";
                if (!isAuthByCheckReport)
                {
                    this._menuStrip.Items[0].Visible = false;
                }

                spcDR = this._reportKey.InitDataSet.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { LoginUserHelper.USERID, "CUSTOM_REPORT" });
                bool isAuthByCusReport = spcDR != null && spcDR["SPC_ID"].ToString() == "T";
                // The count check is needed because customer reports have only the design item in
                // their menu.
                if (this._menuStrip.Items.Count > 1 && !isAuthByCusReport)
                {
                    this._menuStrip.Items[1].Visible = false;
                }

                if (!isAuthByCheckReport && !isAuthByCusReport)
                {
                    // With neither right the design button is hidden and the save button moves
                    // into its place, so no gap is left.
                    this._btnCondSave.Location = this._btnTypeEdit.Location;
                    this._btnTypeEdit.Visible = false;
                }

                // A customer report's design button opens the editor directly, so it is hidden
                // whenever the type-design right is missing.
                if (this.IsCusReport && !isAuthByCheckReport)
                {
                    this._btnTypeEdit.Visible = false;
                }
                
            }

            //设置要显示的报表列信息
            this.SetDisplayFields(e);

            // The statistics tab and both summary bars are built only when the report grid sits
            // inside a TabControl.
            if (this._tabControl != null)
            {
                //构建统计表格
                this._tpStats = new TabPage
                {
                    Text = ResourceHelper.ResourceManager["COMMON.HINT.STATS_REPORT"],
                    //构建双边距
                    Padding = this._tabControl.TabPages[0].Padding
                };
                this._statsViewer = new CDataGrid
                {
                    Name = "_gridStats",
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    FormRights = this._reportKey.FormRights,
                    AllowSorting = true,
                    PaintRowNum = true
                };
                // Gives the statistics grid the module's report settings before it is placed on
                // the new page.
                CDataGridSetupHelper.SetupForReport(this._statsViewer,this._reportKey.Module);
                this._statsViewer.DBGridRowDoubleClick += new GridDoubleClickEventHandler(_statsViewer_DBGridRowDoubleClick);
                this._statsViewer.AfterRefresh += new EventHandler(this._statsViwer_AfterRefresh);
                this._statsViewer.BeforeRefresh += new EventHandler(this._statsViewer_BeforeRefresh);
                this._tpStats.Controls.Add(this._statsViewer);
                this._tabControl.TabPages.Add(this._tpStats);

                // Registers the statistics grid with the report key, which can then work with it
                // as its custom statistics grid.
                this._reportKey.SetCustomStatGrid(this._statsViewer);
                
                // Summary bar for the report grid; TypeSelect later sets its SummaryFields and
                // AverageFields from CHK_SUM rows, SUM_TYPE "2" going to averages.
                this._statisBar1 = new CDataGridStatisBar()
                {
                    DataGrid = this._reportViewer,
                };
                this._tabControl.TabPages[0].Controls.Add(this._statisBar1);
                this._statisBar2 = new CDataGridStatisBar()
                {
                    DataGrid = this._statsViewer,
                };
                // TabPages[1] here is _tpStats, added just above, so the second bar lands on the
                // statistics page.
                this._tabControl.TabPages[1].Controls.Add(this._statisBar2);
                  
                //加载视图是为了激活统计表格的表名信息
                ViewHelper.ImplementView(this._reportKey.Pgm, this._statsViewer, null);
                // The page was added only so ImplementView could set up the statistics grid, and
                // it is removed again. SetStatFields adds it back when the current type has
                // statistics fields.
                this._tabControl.TabPages.RemoveAt(1);
                
                //最后再记忆上次状态
                this._tabControl.SelectedIndexChanged += (a, b) =>
                {
                    if (this._reportKey.EditDataSet != null)
                    {
                        // Remembers the selected tab index in the edit data set under "CALC_STATE"
                        // each time the user switches tabs.
                        this._reportKey.EditDataSet.ExtendedProperties["CALC_STATE"] = (a as TabControl).SelectedIndex;
                    }
                };
            }
        }

        /// <summary>
        /// 打开每一分组的明细
        /// </summary>
        private void GoToStatsDetail()
        {
            // The detail page is created only while there are at most two pages, so later
            // double-clicks reuse the same page and grid. Its grid copies the report grid's
            // rights, resource id and AfterRefresh behaviour.
            if (this._tabControl.TabPages.Count <= 2)
            {
                TabPage tp = new TabPage
                {
                    Text = "分组明细",
                    Name = "_tpStatsDetail",
                    //构建双边距
                    Padding = this._tabControl.TabPages[0].Padding
                };
                CDataGrid _grid = new CDataGrid
                {
                    Name = "_gridStatsDetail",
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    FormRights = this._reportKey.FormRights,
                    ResourceID = this._reportViewer.ResourceID,
                    PaintRowNum = true,
                    AllowSorting = true 
                };
                CDataGridSetupHelper.SetupForReport(_grid, this._reportKey.Module);
                _grid.BeforeRefresh += (a, b) =>
                {
                    (a as CDataGrid).DBGridTableStyle.AllowSorting = true;
                };
                _grid.AfterRefresh += (a, b) =>
                {
                    // Reuses the report grid's AfterRefresh handler so detail columns get the same
                    // captions and jump links as the report.
                    this._reportViewer.GetAfterRefreshHandler()(_grid, EventArgs.Empty);
                };
                tp.Controls.Add(_grid);
                // The detail bar copies the report bar's summary and average field lists, so group
                // details total the same columns.
                CDataGridStatisBar bar = new CDataGridStatisBar()
                {
                    DataGrid = _grid,
                    SummaryFields = this._statisBar1.SummaryFields,
                    AverageFields = this._statisBar1.AverageFields 
                };
                tp.Controls.Add(bar);
                this._tabControl.TabPages.Add(tp); 
            }
            // Always selects the last page, which is the detail page whether it was just created
            // or already there.
            this._tabControl.SelectedIndex = this._tabControl.TabPages.Count - 1;

            DataRowView statsDrv = (DataRowView)this._statsViewer.BindingContext[this._statsViewer.DataSource, this._statsViewer.DataMember].Current;
            // HASHCODE was built by DoStats as Base64 of the UTF-16 text of the group's filter.
            // Decoding it gives a Select expression such as " 1=1  AND CUST_NO='C1'", which
            // matches exactly the report rows of that group, global filter included.
            string sortText = Encoding.Unicode.GetString(Convert.FromBase64String(statsDrv["HASHCODE"].ToString()));

            DataTable srcDt = ((this._reportViewer.DataSource) as DataSet).Tables[0];
            // Clone copies only the schema. The selected rows are then added as value copies, so
            // the detail table never shares rows with the report table.
            DataTable statsDt = srcDt.Clone();
            foreach (DataRow dr in srcDt.Select(sortText))
            {
                statsDt.Rows.Add(dr.ItemArray);
            }
            
            PriratecDataSet srcDs = new PriratecDataSet();
            srcDs.Tables.Add(statsDt);

            // The grid was added to the page before the summary bar, so Controls[0] is the detail
            // grid.
            CDataGrid grid = this._tabControl.SelectedTab.Controls[0] as CDataGrid;
            // Copies sort, display, hidden fields and extended values from the report grid, so the
            // detail page lays out columns the same way.
            grid.SortFields = this._reportViewer.SortFields;
            grid.DisplayFields = this._reportViewer.DisplayFields;
            grid.HideFields = this._reportViewer.HideFields;
            grid.ExtendedValue = this._reportViewer.ExtendedValue;
            grid.DataMember = statsDt.TableName;
            grid.RefreshDBGrid(srcDs);
        }

        private void _statsViewer_DBGridRowDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            this.GoToStatsDetail();
        }

        /// <summary>
        /// Turns sorting back on for the table style before each refresh of the statistics grid.
        /// </summary>
        private void _statsViewer_BeforeRefresh(object sender, EventArgs e)
        {
            (sender as CDataGrid).DBGridTableStyle.AllowSorting = true;
        }

        /// <summary>
        /// After each statistics refresh, column widths are fitted and every non-date column's
        /// editor gets a double-click handler that opens the group detail.
        /// </summary>
        private void _statsViwer_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid grid = sender as CDataGrid;
            CommonHelper.FormatColumnWidthForDG(grid);
            
            for (int i = 0; i < grid.DBGridTableStyle.GridColumnStyles.Count; i++)
            {
                DataGridColumnStyle col = grid.DBGridTableStyle.GridColumnStyles[i];

                if (col is CGridDateTimeColumn)
                {
                    continue;
                }

                (col as CGridTextBoxColumn).Editor.DoubleClick += (a, b) =>
                {
                    this.GoToStatsDetail();
                };
            }
        }

        /// <summary>
        /// Supplies the key's custom statistics. Passing true keeps the grid's current
        /// DisplayFields instead of replacing them.
        /// </summary>
        private void _reportKey_CustomStats(object sender, ReportEventArgs e)
        {
            e.ExportDataSet = this.DoStats(true);
        }

        /// <summary>
        /// Runs when the report is made. It hooks the sort-enabling BeforeRefresh onto the report
        /// grid once, saves the report view and, when its page is present, the statistics view, and
        /// then writes the local user-view file.
        /// </summary>
        private void _reportKey_MakeReport(CReportKEY sender, ReportEventArgs e)
        {
            //重挂载计算表格的数据刷新事件
            this._reportKey.ReportViewer.BeforeRefresh -= new EventHandler(this._statsViewer_BeforeRefresh);
            this._reportKey.ReportViewer.BeforeRefresh += new EventHandler(this._statsViewer_BeforeRefresh);

            //保存报表的视图
            ViewHelper.SaveDefaultView(this._reportKey.Pgm, ReportManager.REPORT_FLAG, this._reportViewer);
            if (this._statsViewer != null && this._tabControl.TabCount > 1)
            {
                ViewHelper.SaveDefaultView(this._reportKey.Pgm, ReportManager.REPORT_FLAG, this._statsViewer);
            }
            CLocalDataManager.SaveLocalFile(LocalDataHelper.GetItemByID("USERVIEW"));

            // With data present, each checked statistics checkbox whose tag starts with "BIL__DD_"
            // gets a string column of up to 20 characters in the report table. That column is
            // filled with the period of each row's date.
            DataTable _editDt = this._reportKey.EditDataSet.Tables[0];
            if (_editDt.Rows.Count > 0)
            {

                int itm = this.GetTypeItm();

                //创建统计字段的列
                List<string> sumCols = new List<string>();
                List<string> avgCols = new List<string>();
                //加入额外的分类统计时间字段
                List<string> _statCheckedFields = new List<string>();
                foreach (object obj in this._statsCheckboxContainer.Controls)
                {
                    CheckBox chk = obj as CheckBox;
                    // Only checkboxes tagged like "BIL__DD_MONTH" qualify. Their tags come from
                    // TF_RPT field names, because GetFldName maps only the exact "BIL__DD" name.
                    if (chk.Checked && (chk.Tag.ToString().StartsWith(BIL_DD_NAME + "_")))
                    {
                        _statCheckedFields.Add(chk.Tag.ToString());
                    }
                }
                _statCheckedFields.ForEach((col) =>
                    {
                        if (!_editDt.Columns.Contains(col))
                        {
                            DataColumn _dc = new DataColumn(col, typeof(string));
                            _dc.MaxLength = 20;
                            _dc.Caption = GetFldText(col, null);
                            _editDt.Columns.Add(_dc);
                        }
                    });
                //加入类型设计时的统计字段
                foreach (DataRow drCol in this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_SUM,'')='T'", itm), "FLD_INDEX"))
                {
                    string _col = drCol["FLD_NAME"].ToString();
                    if (_editDt.Columns.Contains(_col))
                    {
                        if (drCol["SUM_TYPE"].ToString() == "2")
                        {
                            avgCols.Add(_col);
                        }
                        else
                        {
                            sumCols.Add(_col);
                        }
                    }
                }

                //按日期分类统计的数值计算
                _statCheckedFields.ForEach((col) =>
                {
                    //先算出类型设计中定义的日期字段，用于分类统计
                    string _datefld = GetDateField();
                    // GetDateField may return "alias.column". The part after the dot is the
                    // DataTable column, for example "H.BIL_DD" becomes "BIL_DD".
                    if (_datefld.IndexOf(".") > 0)
                    {
                        _datefld = _datefld.Split('.')[1];
                    }
                    // Period values are written only when the date column exists in the fetched
                    // table and holds DateTime values. Rows with a null date keep their derived
                    // cells empty.
                    if (_editDt.Columns.Contains(_datefld) && _editDt.Columns[_datefld].DataType == typeof(DateTime))
                    {
                        foreach (DataRow dr in _editDt.Select())
                        {
                            if (dr[_datefld] != DBNull.Value)
                            {
                                //年
                                if (col.EndsWith("_YEAR"))
                                {
                                    dr[col] = Convert.ToDateTime(dr[_datefld]).ToString("yyyy");
                                }
                                else if (col.EndsWith("_SEASON"))
                                {
                                    // The quarter comes from the month: months 1-3 give 1 and
                                    // 10-12 give 4. A May date therefore becomes "<year>-2".
                                    DateTime dt0 = Convert.ToDateTime(dr[_datefld]);
                                    int iQ = 0;
                                    if (dt0.Month >= 1 && dt0.Month <= 3) { iQ = 1; }
                                    else if (dt0.Month >= 4 && dt0.Month <= 6) { iQ = 2; }
                                    else if (dt0.Month >= 7 && dt0.Month <= 9) { iQ = 3; }
                                    else if (dt0.Month >= 10 && dt0.Month <= 12) { iQ = 4; }
                                    dr[col] = dt0.ToString("yyyy") + "-" + iQ;
                                }
                                else if (col.EndsWith("_MONTH"))
                                {
                                    dr[col] = Convert.ToDateTime(dr[_datefld]).ToString("yyyy-MM");
                                }
                                else if (col.EndsWith("_WEEK"))
                                {
                                    // Week values use GetWeekNum, so a date in week 2 becomes
                                    // "<year>-2". A late-December date whose week runs into the
                                    // next year gets week 1.
                                    DateTime dt1 = Convert.ToDateTime(dr[_datefld]);
                                    dr[col] = dt1.ToString("yyyy") + "-" + GetWeekNum(dt1);
                                }
                            }
                        }
                    }
                });
            }

        }

        /// <summary>
        /// Builds the grouped statistics table. It first removes any detail pages and returns null
        /// when the statistics page is not shown, the grid is missing, or there are no checkboxes.
        /// Checked fields become group keys, CHK_SUM fields are summed or averaged, and the rows
        /// are counted. The result is bound to the statistics grid and sorted by the group columns.
        /// </summary>
        private DataSet DoStats(bool isMakeReport = false)
        {
            //移除统计字段
            for (int i = this._tabControl.TabPages.Count - 1; i > 1; i--)
            {
                this._tabControl.TabPages.RemoveAt(i);
            }
            //当统计页面为1时，表示统计页面还没初始化过
            if (this._tabControl.TabPages.Count == 1)
            {
                return null;
            }
            if (this._statsViewer == null)
            {
                return null;
            }
            if (this._statsViewer.DataSource != null)
            {
                // Detaching the old source before rebuilding means a failure further down leaves
                // the grid empty instead of bound to stale data.
                this._statsViewer.DataSource = null;
            }
            //如果没有选定分区则无法分析
            if (this._statsCheckboxContainer.Controls.Count == 0)
            {
                return null;
            }

            DataTable _editDt = this._reportKey.EditDataSet.Tables[0];

            int itm = this.GetTypeItm();

            DataTable _dtStats = new DataTable("STATS_TABLE");
            //创建统计字段的列
            List<string> colsStrListText = new List<string>();
            List<string> displayFields = new List<string>();
            // Every checkbox, checked or not, adds its field and its related fields as columns.
            // Only checked ones are displayed, and only the checkbox's own field (index 0) becomes
            // a group key, so related fields just carry values along.
            foreach (var item in this._statsCheckboxContainer.Controls)
            {
                CheckBox chk = item as CheckBox;
                List<string> fldNames = new List<string> { chk.Tag.ToString() };
                List<string> relationFlds = GetFldRelation(this._reportKey.Pgm, fldNames[0]);
                if(relationFlds != null)
                {
                    fldNames.AddRange(relationFlds);
                }
                for (int i = 0; i < fldNames.Count; i++)
                {
                    string _col = fldNames[i];

                    if (!_dtStats.Columns.Contains(_col))
                    {
                        DataColumn _dc = new DataColumn(_col);
                        // Type and length are copied from the report column when it exists.
                        // Otherwise the column keeps DataColumn's default string type.
                        if (_editDt.Columns.Contains(_col))
                        {
                            DataColumn editCol = _editDt.Columns[_col];
                            _dc.DataType = editCol.DataType;
                            _dc.MaxLength = editCol.MaxLength;
                        }

                        _dc.Caption = GetFldText(_col, this._typeDataSet.Tables["TF_RPT"].Rows.Find(new object[] { this._reportKey.Pgm, itm, _col }));
                        _dtStats.Columns.Add(_dc);
                        if (chk.Checked)
                        {
                            if (i == 0)
                            {
                                colsStrListText.Add(_dc.ColumnName);
                            }
                            displayFields.Add(_dc.ColumnName);
                        }
                    }
                }
            }
            //加入类型设计时的相关字段
            List<string> sumCols = new List<string>();
            List<string> avgCols = new List<string>();

            
            // Every CHK_SUM field present in the report table is summed. Fields with SUM_TYPE "2"
            // are also listed in avgCols and divided by the row count later.
            foreach (DataRow drCol in this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_SUM,'')='T'", itm), "FLD_INDEX"))
            {
                string _col = drCol["FLD_NAME"].ToString();
                if (!_dtStats.Columns.Contains(_col))
                {
                    DataColumn _dc = new DataColumn(_col);
                    if (_editDt.Columns.Contains(_col))
                    {
                        DataColumn editCol = _editDt.Columns[_col];
                        _dc.DataType = editCol.DataType;
                        _dc.MaxLength = editCol.MaxLength;
                        _dc.Caption = GetFldText(_col, drCol);
                        _dtStats.Columns.Add(_dc);
                        sumCols.Add(_dc.ColumnName);
                        if (drCol["SUM_TYPE"].ToString() == "2")
                        {
                            avgCols.Add(_dc.ColumnName);
                        }
                        displayFields.Add(_dc.ColumnName); 
                    }
                }
            }

            //加入统计行的数量字段
            _dtStats.Columns.Add("__COUNT", typeof(int));
            _dtStats.Columns.Add("HASHCODE", typeof(string));
            // HASHCODE is the primary key, so Rows.Find locates a group by its encoded filter text
            // in one lookup.
            _dtStats.PrimaryKey = new DataColumn[] { _dtStats.Columns["HASHCODE"] };

            //开始将建立好的列加入到数据集中初始化
            PriratecDataSet dsStats = new PriratecDataSet();
            // Makes comparisons in the statistics data set case sensitive, as the existing note
            // says for field names.
            dsStats.CaseSensitive = true;//设定数据表中的字段名大小写敏感
            dsStats.Tables.Add(_dtStats);




                // Amount precision defaults to 8 and is replaced by the module's report setting
                // when the module is one of those listed. It controls both the data set's
                // DecimalDigits and the rounding of amount sums below.
                int ndecimal_AMT = 8;

                bool chk_ndecimal_AMT = false;
                //根据用户类型将小数位数进行初始化
                switch (this._reportKey.Module)
                {
                    case ESysModule.ACC:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.ACC;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_ACC;
                        break;
                    case ESysModule.FIX:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.FIX;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_FIX;
                        break;
                    case ESysModule.INV:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.INV;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_INV;
                        break;
                    case ESysModule.MNG:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.MNG;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MNG;
                        break;
                    case ESysModule.MON:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.MON;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MON;
                        break;
                    case ESysModule.MRP:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.MRP;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_MRP;
                        break;
                    case ESysModule.POS:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.POS;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_POS;
                        break;
                    case ESysModule.TAX:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.TAX;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_TAX;
                        break;
                    case ESysModule.WAG:
                        ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.WAG;
                        chk_ndecimal_AMT = CompHelper.Information.DecimalDigitsInfo.Report.CHK_WAG;
                        break;
                }

                // The other precisions (quantity, tax, unit price and POI_WBA) and their check
                // flags come from the system settings, whatever the module.
                DecimalDigitsInfo.SysDecimalDigits decimalDigits = dsStats.DecimalDigits;
                decimalDigits.POI_AMT = ndecimal_AMT;
                decimalDigits.POI_QTY = CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
                decimalDigits.POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
                decimalDigits.POI_UPR = CompHelper.Information.DecimalDigitsInfo.System.POI_UPR;
                decimalDigits.POI_WBA = CompHelper.Information.DecimalDigitsInfo.System.POI_WBA;
                decimalDigits.CHK_POI_AMT = chk_ndecimal_AMT;
                decimalDigits.CHK_POI_QTY = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_QTY;
                decimalDigits.CHK_POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_TAX;
                decimalDigits.CHK_POI_UPR = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_UPR;
                decimalDigits.CHK_POI_WBA = CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_WBA;
                dsStats.DecimalDigits = decimalDigits;

            //合并筛选条件
            string filter = this._reportKey.GetFilterString();
            // Joins the report key's filter, " 1=1 " and the local filter. Example: key filter
            // "A=1" and local " AND B='x'" give "A=1 AND  1=1  AND B='x'". With no key filter the
            // text starts at " 1=1 ".
            if (!string.IsNullOrEmpty(filter))
            {
                filter += " AND ";
            }
            filter += " 1=1 ";
            if (this._sbFilter.Length > 0)
            {
                filter += this._sbFilter.ToString();
            }

            //根据条件筛选出相应数据
            DataRow[] _drs = _editDt.Select(filter);
            if (_drs != null && _drs.Length > 0)
            {
                foreach (DataRow _editDr in _drs)
                {
                    //按条件创造一个唯一的字段，根据此唯一的字段来查找是否已经存在
                    StringBuilder sbStatsFld = new StringBuilder(filter);
                    // The group key text is the filter plus one equality per group column present
                    // in the report table. Null strings match both '' and NULL, dates use
                    // "yyyy-MM-dd HH:mm:ss", numbers are written raw, and quotes in strings are
                    // doubled.
                    for (int i = 0; i < colsStrListText.Count; i++)
                    {
                        string colText = colsStrListText[i].ToString();
                        if (_editDt.Columns.Contains(colText))
                        {
                            if (sbStatsFld.Length > 0)
                            {
                                sbStatsFld.Append(" AND ");
                            }
                            if (_editDr[colText] == DBNull.Value)
                            {
                                if (_dtStats.Columns[colText].DataType == typeof(string))
                                {
                                    //单据中的字符串类型如果为空则可能为空字符串和DBNull
                                    sbStatsFld.Append("(" + colText + "='' OR " + colText + " IS NULL)");
                                }
                                else
                                {
                                    sbStatsFld.Append("(" + colText + " IS NULL)");
                                }
                            }
                            else
                            {
                                if (_dtStats.Columns[colText].DataType == typeof(string))
                                {
                                    //字符串类型的，两边添加单引号
                                    sbStatsFld.Append(colText + "='" + _editDr[colText].ToString().Replace("'", "''") + "'");
                                }
                                else if (_dtStats.Columns[colText].DataType == typeof(DateTime))
                                {
                                    //日期类型的，两边添加单引号
                                    sbStatsFld.Append(colText + "='" + Convert.ToDateTime(_editDr[colText]).ToString("yyyy-MM-dd HH:mm:ss") + "'");
                                }
                                else
                                {
                                    //数值类型的，直接设置等值
                                    sbStatsFld.Append(colText + "=" + _editDr[colText].ToString());
                                }
                            }
                        }
                    }
                    // Encoding the key as Base64 of UTF-16 bytes gives a plain string for the
                    // primary key that GoToStatsDetail can decode back into the same Select
                    // expression.
                    string statUniqueValue = Convert.ToBase64String(Encoding.Unicode.GetBytes(sbStatsFld.ToString()));
                    DataRow _statDr = _dtStats.Rows.Find(statUniqueValue);
                    if (_statDr == null)
                    {
                        // A new group row takes its key columns and their related fields from the
                        // first report row that falls into the group.
                        _statDr = _dtStats.NewRow();
                        _statDr["HASHCODE"] = statUniqueValue;
                        colsStrListText.ForEach((col) =>
                        {
                            if (_editDt.Columns.Contains(col) && _dtStats.Columns.Contains(col))
                            {
                                _statDr[col] = _editDr[col];
                            }
                            List<string> relaFlds = GetFldRelation(this._reportKey.Pgm, col);
                            if (relaFlds != null)
                            {
                                relaFlds.ForEach((col1) =>
                                {
                                    if (_editDt.Columns.Contains(col1) && _dtStats.Columns.Contains(col1))
                                    {
                                        _statDr[col1] = _editDr[col1];
                                    }
                                });
                            }
                        });
                        _dtStats.Rows.Add(_statDr);
                    }
                    // Counts the report rows in each group; the average step divides by this.
                    _statDr["__COUNT"] = CommonHelper.Convert2Int(_statDr["__COUNT"]) + 1;
                    // Each sum column is skipped for empty cells and for columns whose rights are
                    // hidden, checked by name prefix. For example, "UP_CST" is dropped when either
                    // cost or unit price is hidden.
                    for (int i = 0; i < sumCols.Count; i++)
                    {
                        string col = sumCols[i].ToString();
                        /*已知问题，如果是单价或者金额的统计，需要先格式化，不然会出现计算操作数值溢出异常*/
                        if (!string.IsNullOrEmpty(DBNull.Value.Equals(_editDr[col]) ? "" : _editDr[col].ToString()))//有值才处理
                        {
                            if (col.StartsWith("CST") || col == "UP_STD" || col == "UP_MAIN" || col == "UP_CST")
                            {
                                if (this._reportKey.FormRights.Cost == ReadWriteRightsType.Hidden)
                                {
                                    continue;
                                }
                            }
                            if (col.StartsWith("UP"))
                            {
                                if (this._reportKey.FormRights.UnitPrice == ReadWriteRightsType.Hidden)
                                {
                                    continue;
                                }
                            }
                            if (col.StartsWith("QTY"))
                            {
                                if (this._reportKey.FormRights.QTY == ReadWriteRightsType.Hidden)
                                {
                                    continue;
                                }
                            }
                            if (col.StartsWith("AMT") || col.StartsWith("TAX") || col.Equals("DIS_CNT"))
                            {
                                if (this._reportKey.FormRights.Amount == ReadWriteRightsType.Hidden)
                                {
                                    continue;
                                }
                            }

                            decimal cell_sum = 0;
                            bool reStatDecimal = false;//用来判断是否有数据，没有数据不显示
                            DataRow _decimalDr = _editDr;
                            // Cells are first rounded by formatting them with the precision format
                            // string for their kind (amount/cost, unit price, quantity, tax,
                            // exchange rate) and then parsed back. Example: an EXC_RTO cell of
                            // 1.123456789 becomes "1.12345679". Columns matching none of these
                            // keep their plain ToString text.
                            string celFormatText = _decimalDr[col].ToString();
                            if (!String.IsNullOrEmpty(celFormatText))
                            {
                                if ((col.StartsWith("AMT") || col.StartsWith("CST")) && (col != "UP_CST" && col != "CST_STD_UNIT"))
                                {
                                    //金额统计的数据处理
                                    celFormatText = Convert.ToDecimal(_decimalDr[col]).ToString(DecimalDigitsInfo.GetFormatString(ndecimal_AMT, chk_ndecimal_AMT));
                                }
                                else if (col.StartsWith("UP") || col == "CST_STD_UNIT")
                                {
                                    //单价统计的数据处理
                                    celFormatText = Convert.ToDecimal(_decimalDr[col]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_UPR_FORMAT);
                                }
                                else if (col.StartsWith("QTY") && col.StartsWith("QTY"))
                                {
                                    //数量统计的数据处理
                                    celFormatText = Convert.ToDecimal(_decimalDr[col]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_QTY_FORMAT);
                                }
                                else if (col.StartsWith("TAX") && col.StartsWith("TAX"))
                                {
                                    //税额统计的数据处理
                                    celFormatText = Convert.ToDecimal(_decimalDr[col]).ToString(CompHelper.Information.DecimalDigitsInfo.System.POI_TAX_FORMAT);
                                }
                                else if (col.IndexOf("EXC_RTO") >= 0)
                                {
                                    //汇率统计的数据处理
                                    celFormatText = Convert.ToDecimal(_decimalDr[col]).ToString("0.########");
                                }
                            }
                            //如果为数值,才进行运算
                            if (!string.IsNullOrEmpty(celFormatText))
                            {
                                // Only one cell is added per pass, so cell_sum equals the rounded
                                // value of this row and reStatDecimal marks that a value was
                                // found.
                                cell_sum = cell_sum + Convert.ToDecimal(celFormatText);
                                reStatDecimal = true;
                            }
                            if (reStatDecimal)
                            {
                                decimal stats_oldSum = 0;
                                // The running total already in the group row is parsed, and an
                                // empty cell counts as 0.
                                decimal.TryParse(_statDr[col].ToString(), out stats_oldSum);
                                _statDr[col] = cell_sum + stats_oldSum;
                            }
                        }
                    }
                }
            }

            //遍历平均列并计算平均值
            if (avgCols.Count > 0)
            {
                // Averages divide the accumulated sum by the group's row count; a sum of 30 over 4
                // rows gives 7.5. Groups with a count of 0 are left unchanged.
                foreach (DataRow drStat in _dtStats.Rows)
                {
                    Action<string> act = (col) =>
                    {
                        int cnt = CommonHelper.Convert2Int(drStat["__COUNT"]); //出现次数
                        if (cnt != 0)
                        {
                            drStat[col] = CommonHelper.Convert2Decimal(drStat[col]) / cnt;
                        }
                    };
                    avgCols.ForEach(act);
                }
            }

            #region 对统计数据执行后续动作

            if (this.CalcauteStats != null)
            {
                this.CalcauteStats(_dtStats);
            }

            #endregion

            // AcceptChanges marks all group rows unchanged before binding, and the flag marks the
            // data set as report data.
            dsStats.AcceptChanges();
            dsStats.ExtendedProperties[ReportManager.REPORT_FLAG] = "T";
            // When exporting through CustomStats the grid keeps the columns the user already sees.
            // Otherwise the display list is rebuilt from checked and summed fields.
            if(!isMakeReport)
            {
                this._statsViewer.DisplayFields = string.Join("\n", displayFields.ToArray());
            }
            // The key column and the row counter stay hidden in the grid.
            this._statsViewer.HideFields = "HASHCODE\n__COUNT";
            this._statsViewer.DataMember = _dtStats.TableName;
            this._statsViewer.RefreshDBGrid(dsStats);

            // Sorts the bound view by the checked group columns in checkbox order, for example
            // "CUST_NO,PRD_NO". With no checked group the sort string is empty and no sort is
            // applied.
            CurrencyManager cm = (CurrencyManager)this._reportKey.BindingContext[dsStats, _dtStats.TableName];
            cm.SuspendBinding();
            DataView dv = (DataView)cm.List;
            dv.Sort = string.Join(",", colsStrListText.ToArray());
            cm.ResumeBinding();
            cm.PositionChanged += new EventHandler(cm_PositionChanged);

            return dsStats;
        }

        void cm_PositionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens ReportEditor modally. For every changed ITM it deletes the saved
        /// "RV_RT__&lt;itm&gt;" view and reloads the types. If no type is selected it picks the
        /// lowest ITM above 0. When the current type was changed it rebuilds conditions, display
        /// and statistics and then refreshes the report.
        /// </summary>
        private void DoEdit(int itm)
        {
            using (ReportEditor editor = new ReportEditor(this) 
            { 
                PGM = this._reportKey.Pgm, 
                ITM = itm, 
                ReportDataTable = _reportKey.EditDataSet.Tables[0], 
                HeadTextResource = this._oriColumnText, 
                PropertyDataHelper = this._reportKey.PropertyDataHelper 
            })
            {
                editor.ShowDialog();
                //重新加载类型和对应字段
                if (editor.ChangedItems.Count > 0)
                {
                    editor.ChangedItems.ForEach((i) =>
                        {
                            ViewHelper.DeleteView(this._reportKey.Pgm, this._reportViewer, string.Format("RV_{0}{1}", TYPE_PREFIX, i));
                        });
                    this.InitializeType();

                    if (this._reportKey.SelectTypeValue == null)
                    {
                        // The loop with break takes just the first row of the ITM-sorted result,
                        // which is the smallest positive ITM.
                        DataRow[] drs = _typeDataSet.Tables["MF_RPT"].Select("ITM>0", "ITM");
                        for (int i1 = 0; i1 < drs.Length; i1++)
                        {
                            DataRow dr = drs[i1];
                            this._reportKey.SelectTypeValue = TYPE_PREFIX + dr["ITM"].ToString();
                            break;
                        }
                    }

                    //如果正在修改的类型正在选择状态中的话，需要刷新界面,并且需要重新统计其表头信息
                    int currentItm = CommonHelper.Convert2Int(this._reportKey.SelectTypeValue.Replace(TYPE_PREFIX, ""));
                    if (editor.ChangedItems.Contains(currentItm))
                    {
                        this.TypeSelect(currentItm);
                        this.SetDisplayFields();
                        this.SetStatFields();

                        if (this._statsViewer != null)
                        {
                            //还要判断统计表格是否需要重新加载数据。
                            //设计原则：只有显示的和统计的字段都变更，那么就需要重新加载数据
                            DataRow[] drsCols = _typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND (ISNULL(CHK_STATS,'')='T' OR ISNULL(CHK_SUM,'')='T')", currentItm), "FLD_INDEX");
                            // The statistics grid is reset and recomputed only when some CHK_STATS
                            // or CHK_SUM field of the edited type is missing from its displayed
                            // columns. Clearing DisplayFields lets DoStats rebuild them.
                            List<string> lstDisplayedFlds = new List<string>(this._statsViewer.DisplayFields.Split('\n'));
                            bool checkFlagToReload = false;
                            foreach (DataRow drCol in drsCols)
                            {
                                string fldName = GetFldName(drCol["FLD_NAME"].ToString(), drCol);
                                if(!lstDisplayedFlds.Contains(fldName))
                                {
                                    checkFlagToReload = true;
                                    break;
                                }
                            }

                            if (checkFlagToReload)
                            {
                                ViewHelper.DeleteDefaultView(this._reportKey.Pgm, this._statsViewer);
                                this._statsViewer.DisplayFields = "";
                                this.DoStats();
                            }
                        }


                        // Passing null asks the key to refresh with its current data source, which
                        // rebuilds the grid under the new type settings.
                        this._reportKey.RefreshReport(null);
                    }
                }
            }
        }


        /// <summary>
        /// 判断字段是否为数值型
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public static bool IsNumericColumn(DataColumn dc)
        {
            // Counts Int16, Int32, Int64, Decimal and Single as numeric. Other numeric types such
            // as Double or Byte return false.
            return dc.DataType == typeof(System.Int16)
                || dc.DataType == typeof(System.Int32)
                || dc.DataType == typeof(System.Int64)
                || dc.DataType == typeof(Decimal)
                || dc.DataType == typeof(Single);
        }

        /// <summary>
        /// 创建类型字段的控件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private List<Control> CreateTypeChildControls(DataRow dr)
        {
            // Builds the input controls for one TF_RPT condition row and records the non-label
            // ones in _conditionCtrls under the resolved field name. It returns null, and records
            // nothing, when a regular field is missing from the report's data table.
            int _rowHeight = AppTheme.ControlHeight;

            List<Control> controls = new List<Control>();
            string _fldName = GetFldName(dr["FLD_NAME"].ToString(), dr);

            //判断是否为固定类型（审核立账等）
            CFlagColumn flagField = ReportManager.FlagColumns.Find(delegate(CFlagColumn o) { return o.DisplayName == _fldName; });

            // Flag fields and COND_TYPE "5" rows both become drop-down lists. GetData formats the
            // flag SQL from the selected index, while type "5" values are read through
            // SelectedValue.
            if (flagField != null || dr["COND_TYPE"].ToString() == "5")
            {
                //是固定类型的字段，创建假下拉列表
                CComboBox cb = new CComboBox
                                {
                                    Name = this.GetTypeCtrlName(_fldName),
                                    Width = CTRL_WIDTH2,
                                    DropDownStyle = ComboBoxStyle.DropDownList
                                };
                if (dr["COND_TYPE"].ToString() == "5")
                {
                    // For COND_TYPE "5", FLD_PARA holds XML whose "Atrributes" node has Name/Value
                    // children. Only the "Collection" value is used, one entry per line, written
                    // as "id|text" or just "id". Example "A|Alpha\nB" gives the rows (A, Alpha)
                    // and (B, B).
                    XmlDocument tInfo = new XmlDocument();
                    tInfo.LoadXml(dr["FLD_PARA"].ToString());
                    XmlNode tNode = tInfo.FirstChild;
                    String tCollection = "";

                    XmlNode tAttributes = tNode.SelectSingleNode("//Atrributes");
                    foreach (XmlNode tChildNode in tAttributes.ChildNodes)
                    {
                        String tName = tChildNode.Attributes["Name"].Value;
                        String tValue = tChildNode.Attributes["Value"].Value;
                        switch (tName)
                        {
                            case "Collection":
                                tCollection = tValue;
                                break;
                        }
                    }

                    DataTable _dt = new DataTable();
                    _dt.Columns.Add("ID");
                    _dt.Columns.Add("NAME");
                    // The first row has an empty id and the "all" caption, so selecting it yields
                    // an empty value and no condition.
                    _dt.Rows.Add("", ResourceHelper.ResourceManager["COMMON.HINT.CHK_ALL"]);
                    foreach (string t in tCollection.Replace("\r\n", "\n").Split('\n'))
                    {
                        if (!string.IsNullOrEmpty(t))
                        {
                            string[] t0 = t.Split('|');
                            if (t0.Length == 1)
                            {
                                _dt.Rows.Add(t0[0], t0[0]);
                            }
                            else
                            {
                                _dt.Rows.Add(t0[0], t0[1]);
                            }
                        }
                    }
                    _dt.AcceptChanges();

                    cb.DataSource = _dt.DefaultView;
                    cb.DisplayMember = "NAME";
                    cb.ValueMember = "ID";
                }
                else
                {
                    // Adds Resource[1..] so combo index k lines up with SqlFormat[k] in GetData.
                    for (int j = 1; j < flagField.Resource.Length; j++)
                    {
                        cb.Items.Add(flagField.Resource[j]);
                    }
                }
                if (cb.Items.Count > 0)
                {
                    cb.SelectedIndex = 0;
                }
                controls.Add(cb);
            }
            else if (_fldName == this.BilIdField)
            {
                // The BilIdField condition is a multi-select over BilIdValues. The MULTI_TAG set
                // here makes GetData read the returned text as a ';'-separated list and put the IN
                // clause inside the inner query.
                var ctrl = new CTextBox4Button { Name = this.GetTypeCtrlName(_fldName), Width = CTRL_WIDTH2, Tag = MULTI_TAG };
                controls.Add(ctrl);

                //定义多选窗口的数据
                DataTable _dt = new DataTable();
                _dt.Columns.Add("value");
                _dt.Columns.Add("text");
                foreach (KeyValuePair<string, string> kp in this.BilIdValues)
                {
                    _dt.Rows.Add(kp.Key, kp.Value);
                }

                //触发多选框
                ctrl.ButtonClick += (a, b) =>
                {
                    using (CMultiSelectForm selBil = new CMultiSelectForm(_dt, "value", new string[] { "value", "text" }, "", "value") { ReturnValue = (a as CTextBox4Button).Text })
                    {
                        // Only a DialogResult.Yes from the dialog replaces the box text, so
                        // cancelling keeps the previous selection.
                        if (selBil.ShowDialog() == DialogResult.Yes)
                        {
                            string tValue = selBil.ReturnValue;
                            (a as CTextBox4Button).Text = tValue;
                        }
                    }
                };
            }
            else if (_fldName == "KND")
            {
                //专用分类行销比例 
                var ctrl = new CTextBox4Button { Name = this.GetTypeCtrlName(_fldName), Width = CTRL_WIDTH2, Tag = MULTI_TAG };
                controls.Add(ctrl);

                // The KND field uses the product-kind table from CommonHelper, showing "col1" and
                // returning "col2" values.
                DataTable _dt = CommonHelper.GetPrdtKnd();

                ctrl.ButtonClick += (a, b) =>
                {
                    using (CMultiSelectForm selPrdtKnd = new CMultiSelectForm(_dt, "col2", new string[] { "col1" }, "", "col2") { ReturnValue = (a as CTextBox4Button).Text })
                    {
                        if (selPrdtKnd.ShowDialog() == DialogResult.Yes)
                        {
                            string tValue = selPrdtKnd.ReturnValue;
                            (a as CTextBox4Button).Text = tValue;
                        }
                    }
                };
            }
            else if (_fldName == PRDT_DSC_NAME)
            {
                //铺货分析选择筛选条件的时候，点击铺货方案设置铺货方案
                var ctrl = new Priratec.Windows.Forms.CButtonXP { Name = this.GetTypeCtrlName(_fldName), Width = ReportManager.CTRL_WIDTH2 };
                // The button's click is handled by PDscHelper, and GetData later passes this same
                // button to PDscHelper.GenerateDscSqlWhere to build the SQL.
                ctrl.Click += (a, b) =>
                {
                    Priratec.Windows.Forms.PDscHelper.btnDsc_Click(a);
                };
                controls.Add(ctrl);
            }
            else
            {
                //获取该字段的数据类型
                if (!this._reportKey.EditDataSet.Tables[0].Columns.Contains(_fldName))
                {
                    //如果编辑数据集中没有相应的字段，则可能是初始化问题,continue跳过
                    return null;
                }
                // From here the control type depends on the column's DataType in the fetched
                // report table.
                Type dataType = this._reportKey.EditDataSet.Tables[0].Columns[_fldName].DataType;
                // Date fields get begin and end pickers named with suffixes "B" and "E". They
                // default to the first day of the current month and that day plus one month minus
                // one day, the month's last day. The end picker points at the begin picker through
                // DateRangeStartID.
                if (dataType == typeof(DateTime))
                {
                    //日期控件特殊处理,相对内置的字段
                    CDateTimePicker dtp1 = new CDateTimePicker 
                                    { 
                                        Tag = "_REPORT_CONDI_", 
                                        Name = this.GetTypeCtrlName(_fldName) + "B", 
                                        Width = CTRL_WIDTH1, 
                                        Text = Convert.ToDateTime(string.Concat(DateTime.Now.Year, "-", DateTime.Now.Month, "-01")).ToString("yyyy-MM-dd") 
                                    };
                    controls.Add(dtp1);
                    
                    CLabel lblTo = new CLabel 
                                { 
                                    Name = this.GetTypeCtrlName(_fldName) + "TO", 
                                    TextAlign = ContentAlignment.MiddleCenter, 
                                    AutoSize = true, 
                                    Text = ResourceHelper.ResourceManager["COMMON.HINT.TO"] 
                                };
                    controls.Add(lblTo);

                    CDateTimePicker dtp2 = new CDateTimePicker 
                                    { 
                                        Tag = "_REPORT_CONDI_",
                                        DateRangeStartID = dtp1.Name, 
                                        Name = this.GetTypeCtrlName(_fldName) + "E", 
                                        Width = CTRL_WIDTH1,
                                        Text = Convert.ToDateTime(string.Concat(DateTime.Now.Year, "-", DateTime.Now.Month, "-01")).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") 
                                    };
                    controls.Add(dtp2);
                }
                else
                {
                    //通过类型设计对字段信息进行一些必要的默认值修改
                    string _qwWhere = "";
                    string _qwFilter = "";
                    string qwReturnField = "";
                    // Looks up a standard query window for the field. For windows whose source is
                    // not ACCESSTABLEORVIEW, the configured filter moves from RowFilter to
                    // SQLWhere.
                    string _qwId = GetQueryWinId(this._reportKey.Pgm, _fldName, out _qwFilter, out qwReturnField);
                    if (!string.IsNullOrEmpty(_qwId))
                    {
                        QueryWinItem qItm = QueryWinHelper.ItemManager[_qwId];
                        if (qItm.SourceType != ESourceType.ACCESSTABLEORVIEW)
                        {
                            //将筛选条件传递到窗口的Where中给外面处理
                            _qwWhere = _qwFilter;
                            _qwFilter = "";
                        }
                    }

                    string condType = dr["COND_TYPE"].ToString();
                    // A missing or "1" condition type on a numeric column becomes "4". The switch
                    // has no case for "4", so such fields get only the operator combo and value
                    // box added after it.
                    if (condType == "" || condType == "1")
                    {
                        //如果是数字类型,则默认的显示就是区间类型
                        if (dataType == typeof(Decimal) || dataType == typeof(Single) || dataType == typeof(System.Int16) || dataType == typeof(System.Int32) || dataType == typeof(Int64))
                        {
                            condType = "4";
                        }
                    }
                    //根据设计适配控件
                    switch (condType)
                    {
                        case "":
                        case "1":
                        case "3":
                            // Types "", "1" and "3" give one input: a lookup box when a query
                            // window exists, otherwise a plain text box.
                            Control _ctrl = null;

                            if (!string.IsNullOrEmpty(_qwId))
                            {
                                _ctrl = new CTextBox4Button
                                {
                                    Name = this.GetTypeCtrlName(_fldName),
                                    Width = CTRL_WIDTH2,
                                    QueryWinID = _qwId,
                                    SQLWhere = _qwWhere,
                                    RowFilter = _qwFilter,
                                    ReturnFieldName = qwReturnField
                                };
                                if (dr["COND_TYPE"].ToString() == "3")
                                {
                                    (_ctrl as CTextBox4Button).ButtonClick += (a, b) =>
                                    {
                                        // The multi-select tag is set only when the button is
                                        // first clicked. Until then GetData treats the box's text
                                        // as a single equality value.
                                        _ctrl.Tag = ReportManager.MULTI_TAG;
                                        using (CMultiSelectForm multiform = new CMultiSelectForm() { QueryWinID = _qwId, CreateByTextBox = true, ReturnValue = (a as CTextBox4Button).Text, RowFilter = _qwFilter, SQLWhere = _qwWhere, SelectField = qwReturnField })
                                        {
                                            if (multiform.ShowDialog() == DialogResult.Yes)
                                            {
                                                string tValue = multiform.ReturnValue;
                                                (a as CTextBox4Button).Text = tValue;
                                            }
                                        }
                                    };
                                }
                            }
                            else
                            {
                                _ctrl = new CTextBox 
                                   { 
                                       Name = GetTypeCtrlName(_fldName) , 
                                       Width = CTRL_WIDTH2
                                   };
                            }
                            controls.Add(_ctrl);

                            //拆单处理
                            string chkUnderField = CheckUnder(this._reportKey.Pgm, _fldName);
                            // When TypeFieldInfo gives a CHK_UNDER table for this field, the input
                            // and a checkbox share a two-column TableLayoutPanel. The checkbox tag
                            // "CHK_UNDER:<table>" later makes GetData match the value together
                            // with its sub-entries from that table.
                            if (!string.IsNullOrEmpty(chkUnderField))
                            {
                                TableLayoutPanel pnlPlace = new TableLayoutPanel
                                {
                                    Height = _rowHeight,
                                    Width = CTRL_WIDTH2,
                                    Margin = new Padding(0, 0, 0, 0),
                                    Padding = new Padding(0, 0, 0, 0)
                                };
                                pnlPlace.SuspendLayout();
                                pnlPlace.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                                pnlPlace.ColumnStyles.Add(new ColumnStyle());
                                _ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                _ctrl.Margin = new Padding(0, 0, 0, 0);
                                pnlPlace.Controls.Add(_ctrl);

                                CCheckBox _chk = new CCheckBox 
                                {
                                    Name = GetTypeCtrlName(_fldName) + "UNDER",
                                    AutoSize = true,
                                    Margin = new Padding(3, 0, 0, 0),
                                    Tag = "CHK_UNDER:" + chkUnderField,
                                    Text = ResourceHelper.ResourceManager["SYS.CUST_INFO1.SUB_ID"]
                                };
                                _chk.CheckedChanged += (a, b) =>
                                {
                                    // Checking the box keeps only the first value before a ',' or
                                    // ';', because GetData's sub-entry condition takes a single
                                    // value.
                                    if (_chk.Checked)
                                    {
                                        if (_ctrl is CTextBox4Button)
                                        {
                                            CTextBox4Button cBtn = _ctrl as CTextBox4Button;
                                            cBtn.Text = cBtn.Text.Split(new char[] { ',', ';' })[0];
                                        }
                                        else
                                        {
                                            _ctrl.Text = _ctrl.Text.Split(new char[] { ',', ';' })[0];
                                        }
                                    }
                                };
                                pnlPlace.Controls.Add(_chk, 1, 0);

                                pnlPlace.RowCount = 1;
                                pnlPlace.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                                pnlPlace.ResumeLayout(false);
                                pnlPlace.PerformLayout();

                                controls.Add(_chk);
                            }
                            else if ((condType == "1" || condType == "3") && string.IsNullOrEmpty(_qwId))
                            {
                                //对于一般文本型字段，提供类似数量控件的模糊查找
                                TableLayoutPanel pnlPlace = new TableLayoutPanel
                                {
                                    Height = _rowHeight,
                                    Width = CTRL_WIDTH2,
                                    Margin = new Padding(0, 0, 0, 0),
                                    Padding = new Padding(0, 0, 0, 0)
                                };
                                pnlPlace.SuspendLayout();
                                pnlPlace.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                                pnlPlace.ColumnStyles.Add(new ColumnStyle());
                                _ctrl.Margin = new Padding(0, 0, 0, 0);
                                _ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                pnlPlace.Controls.Add(_ctrl, 0, 0);

                                // A plain text input without a query window, for types "1" and
                                // "3", gets a "like" checkbox tagged "CHK_LIKE". When it is
                                // checked, GetData emits LIKE '%value%' instead of equality.
                                CCheckBox _chk = new CCheckBox
                                {
                                    Name = GetTypeCtrlName(_fldName) + "LIKE",
                                    AutoSize = true,
                                    Margin = new Padding(3, 0, 0, 0),
                                    Tag = "CHK_LIKE",
                                    Text = ResourceHelper.ResourceManager["COMMON.BUTTON.IS_LIKE"]
                                };
                                pnlPlace.Controls.Add(_chk, 1, 0);

                                pnlPlace.RowCount = 1;
                                pnlPlace.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                                pnlPlace.ResumeLayout(false);
                                pnlPlace.PerformLayout();

                                controls.Add(_chk);
                            }

                            break;
                        case "2":
                            Control _ctrl1 = null;
                            Control _ctrl2 = null;
                            // Type "2" is a begin/end range. The "TO" label sits between the boxes
                            // but is kept out of _conditionCtrls, so the list holds [begin, end].
                            Control lblTo = new CLabel 
                                        { 
                                            Name = this.GetTypeCtrlName(_fldName) + "TO", 
                                            TextAlign = ContentAlignment.MiddleCenter, 
                                            AutoSize = true, 
                                            Text = ResourceHelper.ResourceManager["COMMON.HINT.TO"] 
                                        };
                            //因之前较多的地方添加了日期区间，如果我们全部设置该字段，则可以完成大部分的日期筛选范围要求
                            if (!string.IsNullOrEmpty(_qwId))
                            {
                                _ctrl1 = new CTextBox4Button { Name = this.GetTypeCtrlName(_fldName) + "B", Width = CTRL_WIDTH1, QueryWinID = _qwId, SQLWhere = _qwWhere, RowFilter = _qwFilter, ReturnFieldName = qwReturnField };//第一个控件的名称命名与同一个控件一样
                                _ctrl2 = new CTextBox4Button { Name = this.GetTypeCtrlName(_fldName) + "E", Width = CTRL_WIDTH1, QueryWinID = _qwId, SQLWhere = _qwWhere, RowFilter = _qwFilter, ReturnFieldName = qwReturnField };
                            }
                            else
                            {
                                _ctrl1 = new CTextBox { Name = this.GetTypeCtrlName(_fldName) + "B", Width = CTRL_WIDTH1 };//第一个控件的名称命名与同一个控件一样
                                _ctrl2 = new CTextBox { Name = this.GetTypeCtrlName(_fldName) + "E", Width = CTRL_WIDTH1 };
                            }
                            controls.Add(_ctrl1);
                            controls.Add(lblTo);
                            controls.Add(_ctrl2);
                            break;
                        case "6":
                            // Type "6" reads FLD_PARA XML: the root's Type attribute plus
                            // Name/Value pairs under "Atrributes". Every value is upper-cased
                            // before use.
                            XmlDocument tInfo = new XmlDocument();
                            tInfo.LoadXml(dr["FLD_PARA"].ToString());
                            XmlNode tNode = tInfo.FirstChild;
                            string tType = tNode.Attributes["Type"].Value;
                            XmlNode tAttributes = tNode.SelectSingleNode("//Atrributes");

                            string tSqlString = "";
                            string tSelect = "";
                            string tLocate = "";
                            string tLocalDataID = "";
                            string tReturnField = "";
                            string tLocateType = "";
                            string tSqlContent = "";
                            bool tMultiSelect = false;
                            bool tRangeSearch = false;

                            foreach (XmlNode tChildNode in tAttributes.ChildNodes)
                            {
                                String tName = tChildNode.Attributes["Name"].Value;
                                String tValue = tChildNode.Attributes["Value"].Value;

                                if (tValue != null)
                                {
                                    tValue = tValue.ToUpper();
                                }

                                switch (tName)
                                {
                                    case "TableName":
                                        tSqlString = tValue;
                                        break;
                                    case "SelectField":
                                        tSelect = tValue;
                                        break;
                                    case "ReturnField":
                                        tReturnField = tValue;
                                        break;
                                    case "LocateField":
                                        tLocate = tValue;
                                        break;
                                    case "LocateType":
                                        tLocateType = tValue;
                                        break;
                                    case "SqlContent":
                                        tSqlContent = tValue;
                                        break;
                                    case "LocalDataID":
                                        tLocalDataID = tValue;
                                        break;
                                    case "MultiSelect":
                                        tMultiSelect = tValue == "TRUE";
                                        break;
                                    case "RangeSearch":
                                        tRangeSearch = tValue == "TRUE";
                                        break;
                                    case "RowFilter":
                                        //将字段当参数传递的内置分析
                                        tSqlContent = tValue;
                                        //对内置时间分析采用当前时间
                                        if (!string.IsNullOrEmpty(tLocalDataID) && !string.IsNullOrEmpty(tSqlContent))
                                        {
                                            // RowFilter replaces SqlContent, and GETDATE() is
                                            // replaced by today's date as a quoted literal. That
                                            // replacement happens only if LocalDataID came earlier
                                            // in the XML, so attribute order matters.
                                            tSqlContent = tSqlContent.Replace("GETDATE()", "'" + DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo) + "'");
                                        }
                                        break;
                                }
                            }

                            // "CUST1" and "CUST2" both read from the "CUST" local data, each
                            // narrowed by its own OBJ_ID list added to the filter.
                            if (tLocalDataID == "CUST1")
                            {
                                if (tSqlContent != "")
                                {
                                    tSqlContent += " AND ";
                                }
                                tSqlContent += " (OBJ_ID IN ('1','3','4')) ";
                                tLocalDataID = "CUST";
                            }
                            else if (tLocalDataID == "CUST2")
                            {
                                if (tSqlContent != "")
                                {
                                    tSqlContent += " AND ";
                                }
                                tSqlContent += " (OBJ_ID IN ('2','3')) ";
                                tLocalDataID = "CUST";
                            }

                            Control tControl = new CTextBox4Button 
                            { 
                                Name = this.GetTypeCtrlName(_fldName), 
                                Width = CTRL_WIDTH2, 
                                MultiSelect = tMultiSelect, 
                                ReturnFieldName = tReturnField, 
                                RowFilter = tSqlContent,
                                CustomQueryWinItem = DefineSetup.GetQueryWinItem(tLocalDataID, tSqlContent, tSqlString, tLocate, tSelect, tType, tReturnField) 
                            };
                            controls.Add(tControl);

                            // Multi-select takes precedence over range search. Its DataLoad
                            // handler joins the query window's rows into a ';'-separated text,
                            // using the return field or, when none is set, the first column.
                            if (tMultiSelect)
                            {
                                tControl.Tag = MULTI_TAG;
                                (tControl as CTextBox4Button).DataLoad += (a, b) =>
                                    {
                                        DataSet tQueryWinDataSet = (a as CTextBox4Button).QueryWinDS;
                                        if (tQueryWinDataSet != null)
                                        {
                                            StringBuilder tSbRowFilter = new StringBuilder();
                                            foreach (DataRow tSelectedRow1 in tQueryWinDataSet.Tables[0].Rows)
                                            {
                                                if (tSbRowFilter.Length > 0)
                                                {
                                                    tSbRowFilter.Append(";");
                                                }
                                                if (tReturnField == "")
                                                {
                                                    tSbRowFilter.Append(tSelectedRow1[0].ToString());
                                                }
                                                else
                                                {
                                                    tSbRowFilter.Append(tSelectedRow1[tReturnField].ToString());
                                                }
                                            }
                                            (a as CTextBox4Button).Text = tSbRowFilter.ToString();
                                        }
                                    };
                            }
                            else if (tRangeSearch)
                            {
                                // Range search turns the first lookup into the narrow "B" box and
                                // adds a "TO" label and a matching "E" lookup, so the list becomes
                                // [begin, end].
                                tControl.Width = CTRL_WIDTH1;
                                tControl.Name = tControl.Name + "B";
                                Control tControl1 = new CLabel { Name = this.GetTypeCtrlName(_fldName) + "TO", TextAlign = ContentAlignment.MiddleCenter, AutoSize = true, Text = ResourceHelper.ResourceManager["COMMON.HINT.TO"] };
                                Control tControl2 = new CTextBox4Button { Name = this.GetTypeCtrlName(_fldName) + "E", Width = CTRL_WIDTH1, MultiSelect = tMultiSelect, ReturnFieldName = tReturnField, RowFilter = tSqlContent, CustomQueryWinItem = DefineSetup.GetQueryWinItem(tLocalDataID, tSqlContent, tSqlString, tLocate, tSelect, tType, tReturnField) };
                                controls.Add(tControl1);
                                controls.Add(tControl2);
                            }
                            break;
                        default:
                            break;
                    }

                    // Every numeric column, whatever its condition type, also gets an operator
                    // combo (">", ">=", "=", "<=", "<") and a FLOAT text box. Both are added to
                    // the list, so a converted type "4" field holds [combo, box].
                    if (dataType == typeof(Decimal) || dataType == typeof(Single) || dataType == typeof(System.Int16) || dataType == typeof(System.Int32) || dataType == typeof(Int64))
                    {
                        FlowLayoutPanel pnlPlace = new FlowLayoutPanel
                        {
                            Height = _rowHeight + 1,
                            Width = ReportManager.CTRL_WIDTH2,
                            Margin = new Padding(3, 1, 3, 0)
                        };

                        //根据设计适配控件
                        CComboBox cb = new CComboBox
                        {
                            Name = this.GetTypeCtrlName(_fldName) + "CB",
                            Width = 40,
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Margin = new Padding(0, 0, 0, 0)
                        };
                        cb.Items.AddRange(new string[] { ">", ">=", "=", "<=", "<" });
                        cb.SelectedIndex = 0;
                        pnlPlace.Controls.Add(cb);
                        controls.Add(cb);

                        //根据设计适配控件
                        CTextBox txt = new CTextBox
                        {
                            Name = this.GetTypeCtrlName(_fldName) + "TXT",
                            TextDataType = EDataType.FLOAT, 
                            FormatNullText = false,
                            Margin = new Padding(0, 0, 0, 0)
                        };
                        // The box fills what the combo leaves of the panel width: 269 - 40 - 0 - 0
                        // = 229 pixels.
                        txt.Width = ReportManager.CTRL_WIDTH2 - cb.Width - txt.Margin.Left - cb.Margin.Right;
                        pnlPlace.Controls.Add(txt);
                        controls.Add(txt);
                    }
                }
            }

            // Replaces any earlier entry for this field. Controls not inside a FlowLayoutPanel get
            // the standard margin, even those placed in a TableLayoutPanel, and labels are never
            // recorded.
            this._conditionCtrls[_fldName] = new List<Control>();
            controls.ForEach(o =>
            {
                if (!(o.Parent is FlowLayoutPanel))
                {
                    o.Margin = new Padding(3, 1, 3, 0);
                }
                if (!(o is Label))
                {
                    this._conditionCtrls[_fldName].Add(o);
                }
            });
            //返回最后的集合
            return controls;
        }

        /// <summary>
        /// 构造统计表格控件的名称
        /// </summary>
        private void SetStatsGridName()
        {
            // Names the statistics grid "RV_<type>_<hash>", where the hash is taken from the
            // checked tags joined as "_A_B". Each combination of checked group fields therefore
            // gets its own name, and it is set before views are applied.
            if (this._statsViewer != null)
            {
                StringBuilder sb = new StringBuilder();
                //遍历所有的统计字段的名称
                if (this._statsCheckboxContainer != null)
                {
                    foreach (Control c in this._statsCheckboxContainer.Controls)
                    {
                        CheckBox chk = c as CheckBox;
                        if (chk != null && chk.Checked)
                        {
                            sb.Append("_" + chk.Tag.ToString());//预加下划线隔开，字符叠加起来的Hash值利于数值计算
                        }
                    }
                }
                this._statsViewer.Name = string.Format("RV_{0}_{1}", this._reportKey.SelectTypeValue, sb.ToString().GetHashCode());
            }
        }

        /// <summary>
        /// 报表类型切换时，触发的事件
        /// </summary>
        private void TypeSelect(int itm)
        {
            // Rebuilds the condition panel for one type. It resets NecessaryColumns and
            // _conditionCtrls, collects summary and average fields for both bars, and lays out
            // labels and inputs in a 15-column grid. It then sizes the top panel, sets up date
            // quick-select panels and loads saved values.
            StringBuilder statSb = new StringBuilder();
            StringBuilder statAvgSb = new StringBuilder();
            this._typeContainer.SuspendLayout();
            this._typeContainer.Controls.Clear();

            TableLayoutPanel tablePanel = new TableLayoutPanel();
            tablePanel.SuspendLayout();
            //每行最多5个控件
            tablePanel.ColumnCount = 15;
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            // Columns 4, 9 and 14 share the spare width (33/33/34 percent) and the rest size to
            // their content, which gives three evenly spread field groups per row.
            tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,33));

            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,33));

            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle());
            tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,34));

            //当前放置单元格的行位置是第几行,将起初初始化为0
            int rowPosition = 0;
            // Each field normally takes five columns: label, three for the input span, and one
            // spacer. After three fields the position reaches 15 and the check below moves on to a
            // new row.
            int columnPosition = 0;

            this._conditionCtrls.Clear();

            //源数据集中用到的列
            this._reportKey.NecessaryColumns = this._necessaryColumnsOri;

            // Every field marked for sum, display or statistics, plus its related fields, is
            // appended to NecessaryColumns with "\n". Sum fields with SUM_TYPE "2" go to the
            // averages list and the rest to the sums list.
            foreach (DataRow dr in this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND (ISNULL(CHK_SUM,'')='T' OR ISNULL(CHK_DISP,'')='T' OR ISNULL(CHK_STATS,'')='T')", itm), ""))
            {
                string _fldName = GetFldName(dr["FLD_NAME"].ToString(), dr);

                //用来获取此类型的报表一定需要用到哪些字段
                this._reportKey.NecessaryColumns += "\n" + _fldName;
                if (dr["CHK_SUM"].ToString() == "T")
                {
                    if (dr["SUM_TYPE"].ToString() == "2")
                    {
                        if (statAvgSb.Length > 0)
                        {
                            statAvgSb.Append("\n");
                        }
                        statAvgSb.Append(_fldName);
                    }
                    else
                    {
                        if (statSb.Length > 0)
                        {
                            statSb.Append("\n");
                        }
                        statSb.Append(_fldName);
                    }
                }
                List<string> relationFlds = GetFldRelation(this._reportKey.Pgm, _fldName);
                if (relationFlds != null)
                {
                    relationFlds.ForEach(fld =>
                    {
                        this._reportKey.NecessaryColumns += "\n" + fld;
                    });
                }
            }
            // The bars exist only after KeyLoad has built the statistics tab, so they are skipped
            // before that.
            if (this._statisBar1 != null)
            {
                this._statisBar1.SummaryFields = statSb.ToString();
                this._statisBar1.AverageFields = statAvgSb.ToString();
            }
            if (this._statisBar2 != null)
            {
                this._statisBar2.SummaryFields = statSb.ToString();
                this._statisBar2.AverageFields = statAvgSb.ToString();
            }

            //遍历类型中的字段是否需要用于条件查询
            foreach (DataRow dr in this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_COND,'')='T'", itm), "FLD_INDEX"))
            {
                //为了保持外观一致，需要进行换列
                if (columnPosition >= 14)
                {
                    rowPosition++;
                    columnPosition = 0;
                }

                string _fldName = GetFldName(dr["FLD_NAME"].ToString(), dr);
                // Flag fields add their real ColumnName to NecessaryColumns rather than the
                // resolved condition name.
                CFlagColumn flagField = ReportManager.FlagColumns.Find(o => o.DisplayName == _fldName);
                //用来获取此类型的报表一定需要用到哪些字段
                this._reportKey.NecessaryColumns += "\n" + ((flagField != null) ? flagField.ColumnName : _fldName);

                //用来获取此类型的报表一定需要用到哪些字段
                List<string> relationFlds = GetFldRelation(this._reportKey.Pgm, _fldName);
                if (relationFlds != null)
                {
                    relationFlds.ForEach(fld =>
                    {
                        this._reportKey.NecessaryColumns += "\n" + fld;
                    });
                }


                // A null or empty result means no control was made, so neither a label nor a
                // column advance is added for the field.
                List<Control> controls = CreateTypeChildControls(dr);

                if (controls != null && controls.Count != 0)
                {
                    //创建控件Lable标签
                    CLabel _lblName = new CLabel
                    {
                        ImeMode = ImeMode.NoControl,
                        Margin = new Padding(3, 1, 3, 0),
                        Name = this.GetTypeCtrlName(_fldName) + "TITLE",
                        TextAlign = ContentAlignment.MiddleRight,
                        UseCompatibleTextRendering = true,
                        AutoSize = true,
                        Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right
                    };
                    _lblName.Text = GetFldText(_fldName, dr);

                    //先将文本添加进去
                    tablePanel.Controls.Add(_lblName, columnPosition, rowPosition);
                    columnPosition++;

                    Action<Control> addCtrlAct = (c)=>
                    {
                        tablePanel.Controls.Add(c, columnPosition, rowPosition);
                        columnPosition++;
                    };

                    //根据控件重新调整查询字段的DISPLAY缺省值
                    if (controls.Count == 1)
                    {
                        // A single input spans the three input columns and stretches across them.
                        tablePanel.Controls.Add(controls[0], columnPosition, rowPosition);
                        tablePanel.SetColumnSpan(controls[0], 3);
                        controls[0].Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
                        columnPosition += 3;
                    }
                    else
                    {
                        // Inputs wrapped in a panel (numeric combo and box, or an input with its
                        // checkbox) are placed by adding the parent panel across three columns.
                        // Unwrapped multi-control sets, such as ranges, get one cell each.
                        if (controls[0].Parent != null)
                        {
                            tablePanel.Controls.Add(controls[0].Parent, columnPosition, rowPosition);
                            tablePanel.SetColumnSpan(controls[0].Parent, 3);
                            controls[0].Parent.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
                            columnPosition += 3;
                        }
                        else
                        {
                            controls.ForEach(addCtrlAct);
                        }
                    }
                    // This adds the spacer column after each field.
                    columnPosition++;
                }
            }

            tablePanel.Dock = DockStyle.Fill;
            tablePanel.Location = new System.Drawing.Point(0, 0);
            tablePanel.Name = "ReportTableLayoutPanel";
            tablePanel.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            // One fixed-height row per used row plus a final auto-sized row that takes any
            // leftover height.
            tablePanel.RowCount = rowPosition + 2;
            //需要自适应所有行的高度
            for (int i = 0; i < rowPosition + 1; i++)
            {
                tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, AppTheme.ControlHeight + 2));
            }
            //最后多加一空行
            tablePanel.RowStyles.Add(new RowStyle());

            tablePanel.ResumeLayout(false);
            tablePanel.PerformLayout();

            this._typeContainer.ResumeLayout(false);
            this._typeContainer.PerformLayout();

            // Height is rows times (ControlHeight + 2) plus 10, with a minimum of 70. With a
            // control height of 24, two rows give 2 * 26 + 10 = 62, which is raised to 70 so the
            // buttons on the right stay visible.
            this._topContainer.Height = (rowPosition + 1) * (AppTheme.ControlHeight + 2) + 10;
            if (this._topContainer.Height < 70)
            {
                this._topContainer.Height = 70;
            }

            this._typeContainer.Controls.Add(tablePanel);

            // Only end pickers, the ones with DateRangeStartID, get the quick-select panel. Saved
            // values are loaded after this because control names include the current type value.
            foreach (KeyValuePair<string, List<Control>> kp in this._conditionCtrls)
            {
                foreach (Control ctrl in kp.Value)
                {
                    if (ctrl is CDateTimePicker)
                    {
                        CDateTimePicker dtp = ctrl as CDateTimePicker;
                        if (!string.IsNullOrEmpty(dtp.DateRangeStartID))
                        {
                            dtp.SetupQuickSelectPanel();
                        }
                    }
                }
            }

            //加载保存的筛选条件
            this._userCtrl.DataAssistant.ControlDataAssistant.LoadControlData(true, string.Format("{0}_{1}", this._reportKey.Pgm, this._reportKey.SelectTypeValue));
        }

        /// <summary>
        /// Only the BIL__DD placeholder is mapped, by its row's FLD_PARA: "2" gives SysDateField,
        /// "3" ClsDateField, "4" ModifyDdField, and any other value BilDdField. Every other name is
        /// returned as is, and dr must be non-null for the placeholder.
        /// </summary>
        private string GetFldName(string fldName, DataRow dr)
        {
            if (fldName == BIL_DD_NAME)
            {
                string paraStr = dr["FLD_PARA"].ToString();
                if (paraStr == "2")
                {
                    return this.SysDateField;
                }
                else if (paraStr == "3")
                {
                    return this.ClsDateField;
                }
                else if (paraStr == "4")
                {
                    return this.ModifyDdField;
                }
                else
                {
                    return this.BilDdField;
                }
            }
            else
            {
                return fldName;
            }
        }
        /// <summary>
        /// Tries caption sources in order: flag titles, derived date-period titles, the PRDT__DSC
        /// title, the TF_RPT row's description, the grid column style's header, then for customer
        /// reports the TF_QRY description, and finally the field name.
        /// </summary>
        private string GetFldText(string fldName, DataRow dr)
        {
            //根据字段名，如果存在于列显示设置的数组中，则以指定文本显示
            var flagField = ReportManager.FlagColumns.Find(delegate(CFlagColumn o) { return o.DisplayName == fldName; });
            if (flagField != null)
            {
                // Only the title is returned, not the combo choices such as "all" or "checked".
                return flagField.Resource[0];//直接返回类型的列名称，而不带后续的全部/已审核这些条件
            }
            if (fldName == BIL_DD_NAME + "_YEAR")
            {
                return string.Format("{0}-{1}", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"], ResourceHelper.ResourceManager["SYS.AREA.YEARS"]);
            }
            if (fldName == BIL_DD_NAME + "_SEASON")
            {
                return string.Format("{0}-{1}", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"], ResourceHelper.ResourceManager["ACC.OTH_AREP.QUARTER"]);
            }
            if (fldName == BIL_DD_NAME + "_MONTH")
            {
                return string.Format("{0}-{1}", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"], ResourceHelper.ResourceManager["SYS.DEV_CREDIT_SET.MM"]);
            }
            if (fldName == BIL_DD_NAME + "_WEEK")
            {
                return string.Format("{0}-{1}", ResourceHelper.ResourceManager["INV.REP_IJLIST.LBLREPORTDATE"], ResourceHelper.ResourceManager["SYS.PUBLIC.WEEK"]);
            }
            if (fldName == PRDT_DSC_NAME)
            {
                return ResourceHelper.ResourceManager["INV.PRDT_DSC.PRDT_DSC"];
            }

            //获取客户报表时，字段的描述名称是无法直接出来，需要通过表格的作为切入点
            string returnText = dr != null ? dr[this._remField].ToString() : "";
            // An empty description falls back to the grid's configured header. If the result still
            // equals the field name, nothing was configured, so customer reports try TF_QRY next.
            if (returnText == "")
            {
                //从报表的列配置信息得到的标题
                returnText = this._reportViewer.ColumnStylesInfo[fldName] != null ? this._reportViewer.ColumnStylesInfo[fldName].HeaderText : fldName;
                if (returnText == fldName)
                {
                    //如果没有配置过列属性，则需要从QUERY__TF中得到
                    if (this.IsCusReport)
                    {
                        if (this._typeDataSet.Tables.Contains("TF_QRY"))
                        {
                            DataRow drQry = this._typeDataSet.Tables["TF_QRY"].Rows.Find(new object[] { this.CusReportId, fldName });
                            if (drQry != null)
                            {
                                string remTxt = drQry[GetRemField()].ToString();
                                if (remTxt != "")
                                {
                                    returnText = drQry[GetRemField()].ToString();
                                }
                            }
                        }
                    }
                }
            }
            return returnText;
        }

        /// <summary>
        /// Switches the manager to customer query qryId and rebuilds everything for it. The Pgm,
        /// property helper, column styles and types are reset, the first type is selected with the
        /// change handler detached, and the report is refreshed with an empty copy of the query's
        /// schema. Statistics are recomputed, and the condition panel is built last.
        /// </summary>
        public void InitializeQry(string qryId)
        {
            //刷新一些报表信息
            this._reportKey.Pgm = "CUS_RPT__" + qryId;
            this._reportKey.PropertyDataHelper.ChangePGM(this._reportKey.Pgm);
            this._reportKey.NecessaryColumns = "";
            this._reportKey.ReportViewer.ExtendedValue = null;
            if (this._reportKey.ReportViewer.ColumnStylesInfo != null)
            {
                this._reportKey.ReportViewer.ColumnStylesInfo.Clear();
            }

            //重新加载类型
            this.InitializeType();
            //默认选择所有类型
            try
            {
                // The Tag stays "CUS_RPT_INIT" and the change handler stays detached only while
                // the type is chosen. The finally block restores both even if the selection
                // throws.
                this._reportKey.Tag = "CUS_RPT_INIT";
                this._reportKey.SelectTypeValueChanged -= this._reportKey_SelectTypeValueChanged;
                DataRow[] drs = _typeDataSet.Tables["MF_RPT"].Select("ITM>0", "ITM");
                if (drs.Length > 0)
                {
                    this._reportKey.SelectTypeValue = TYPE_PREFIX + drs[0]["ITM"].ToString();
                }
                else
                {
                    this._reportKey.SelectTypeValue = null;
                }

                // The grid is named after the chosen type, for example "RV_RT__1", or just "RV_"
                // when no type exists.
                this._reportKey.ReportViewer.Name = "RV_" + this._reportKey.SelectTypeValue;
            }
            finally
            {
                this._reportKey.Tag = "";
                this._reportKey.SelectTypeValueChanged += this._reportKey_SelectTypeValueChanged;
            }

            //刷新视图，基本可以明确客户报表只能数据列显示，而不能表头显示
            ViewHelper.SetupDataGrid(this._reportKey.Pgm, this._reportKey.ReportViewer);

            //客户报表如果没有需要的字段，那么器条件可能是无效的
            this.SetDisplayFields();
            this.SetStatFields();

            //重新加载数据
            if (_typeDataSet.Tables.Contains("CUS_RPT"))
            {
                // Clone copies only the schema, so the report refresh receives CUS_RPT's columns
                // with no rows, under the grid's DataMember name.
                DataTable srcTable = _typeDataSet.Tables["CUS_RPT"].Clone();
                srcTable.TableName = this._reportViewer.DataMember;
                PriratecDataSet sds = new PriratecDataSet();
                sds.Tables.Add(srcTable);

                this._reportKey.ReportViewer.InitWidth = true;

                if (this._reportKey.ReportViewer.DBGridTableStyle != null && this._reportKey.ReportViewer.DBGridTableStyle.GridColumnStyles != null)
                {
                    this._reportKey.ReportViewer.DBGridTableStyle.GridColumnStyles.Clear();
                }
                //格式化日期
                Stopwatch tsw1 = new Stopwatch();
                tsw1.Start();
                // CustomStats stays detached while RefreshReport runs and is reattached only after
                // this method's own DoStats call.
                this._reportKey.CustomStats -= this._reportKey_CustomStats;
                this._reportKey.RefreshReport(sds);
                this._reportKey.EditDataSet.ExtendedProperties[ReportManager.REPORT_FLAG] = "T";

                if (this._statsViewer != null)
                {
                    //设置统计表格的加载数据视图名称及相应的数据及应用视图
                    this.SetStatsGridName();
                    ViewHelper.InitDataGrid(this._statsViewer);
                    this.DoStats();
                    ViewHelper.ApplyDefaultView(this._reportKey.Pgm, this._statsViewer);
                }
                this._reportKey.CustomStats += this._reportKey_CustomStats;
                tsw1.Stop();
                // Writes the time spent in this block, in milliseconds, to the trace output.
                Trace.WriteLine("__InitializeQry:" + tsw1.Elapsed.TotalMilliseconds);
            }

            //数据加载完成再执行加载，以免不存在相应的ITM属性而报错
            this.TypeSelect(this.GetTypeItm());
        }

        private void InitializeType()
        {
            // Fetches the type definitions for the current Pgm, and for customer reports the query
            // id, into a new data set that replaces the old one.
            this._typeDataSet = CDataSetDataManager.GetDataSet("Report.rem", new Dictionary<string, object> { { "GET_RPT_DATA", "" }, { "PGM", this._reportKey.Pgm }, { "QRY_ID", this.CusReportId } });
            StringBuilder tsb = new StringBuilder();
            //设置类型菜单
            CContextMenuStrip oldMenu = this._menuStrip;
            this._menuStrip = new CContextMenuStrip();
            // The design item is always added first, which is why KeyLoad can hide it as Items[0].
            ToolStripMenuItem typeDesignItem = new ToolStripMenuItem(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.REPORT_DESIGN"], null, (a,b)=>
            {
                DoEdit(this.GetTypeItm());
            });
            this._menuStrip.Items.Add(typeDesignItem);
            string _nameField = ReportManager.GetNameField();
            foreach (DataRow dr in this._typeDataSet.Tables["MF_RPT"].Select("", "ITM"))
            {
                if (tsb.Length > 0)
                {
                    tsb.Append("\n");
                }
                // Each type becomes "RT__<ITM>=<name>" joined with "\n"; ITM 3 named "Sales" gives
                // "RT__3=Sales", and an empty name falls back to the ITM.
                tsb.AppendFormat("{0}={1}",
                    TYPE_PREFIX + dr["ITM"].ToString(),
                    dr[_nameField].ToString() == "" ? dr["ITM"].ToString() : dr[_nameField].ToString());
            }

            //构建新类型的字段设置代码
            if (!this.IsCusReport)
            {
                this._menuStrip.Items.Add(ResourceHelper.ResourceManager["SYS.REPORT_EDITOR.CUSTOM_FIELD"], null, (a, b) =>
                {
                    this._reportKey.EditCustomFields();
                });

                //新类型时需要构建一个空报表以供数据源使用
                DataRow itmHeaderDr = this._typeDataSet.Tables["MF_RPT"].NewRow();
                itmHeaderDr["PGM"] = this._reportKey.Pgm;
                itmHeaderDr["ITM"] = 0;
                this._typeDataSet.Tables["MF_RPT"].Rows.Add(itmHeaderDr);

                //初始化一个单据日期的字段行
                DataRow itmFieldDr = this._typeDataSet.Tables["TF_RPT"].NewRow();
                itmFieldDr["PGM"] = this._reportKey.Pgm;
                itmFieldDr["ITM"] = 0;
                itmFieldDr["FLD_NAME"] = ReportManager.BIL_DD_NAME;
                itmFieldDr["CHK_COND"] = "T";
                this._typeDataSet.Tables["TF_RPT"].Rows.Add(itmFieldDr);
            }

            if (oldMenu != null)
            {
                // Availability is copied by index from the previous menu, so items hidden for
                // rights in KeyLoad stay hidden after the menu is rebuilt.
                for (int i = 0; i < oldMenu.Items.Count && i < this._menuStrip.Items.Count; i++)
                {
                    this._menuStrip.Items[i].Available = oldMenu.Items[i].Available;
                }
            }

            this._reportKey.TypeStringList = tsb.ToString();
        }

        /// <summary>
        /// Display fields are the CHK_DISP rows in FLD_INDEX order, resolved through GetFldName, or
        /// NecessaryColumns when none are marked. Sort fields are the CHK_STATS rows by their
        /// stored FLD_NAME. Both go into the event args when given, otherwise straight onto the
        /// grid.
        /// </summary>
        private void SetDisplayFields(ReportEventArgs eventArgs = null)
        {
            int itm = this.GetTypeItm();
            StringBuilder displayFields = new StringBuilder();
            foreach (DataRow dr in this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_DISP,'')='T'", itm), "FLD_INDEX"))
            {
                string _fldName = GetFldName(dr["FLD_NAME"].ToString(), dr);
                if (displayFields.Length > 0)
                {
                    displayFields.Append("\n");
                }
                displayFields.Append(_fldName);
            }

            this._reportViewer.GroupFields = "";
            //如果没有筛选，则直接显示该报表必须用到的字段数
            if (displayFields.Length == 0)
            {
                displayFields.Append(this._reportKey.NecessaryColumns);
            }
            if (eventArgs != null)
            {
                eventArgs.DisplayFields = displayFields.ToString();
            }
            else
            {
                this._reportViewer.DisplayFields = displayFields.ToString();
            }

            //添加排序条件
            StringBuilder sortFields = new StringBuilder();
            foreach (DataRow dr in this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_STATS,'')='T'", itm), "FLD_INDEX"))
            {
                if (sortFields.Length > 0)
                {
                    sortFields.Append("\n");
                }
                sortFields.Append(dr["FLD_NAME"].ToString());
            }
            if (eventArgs != null)
            {
                eventArgs.SortColumns = sortFields.ToString();
            }
            else
            {
                this._reportViewer.SortFields = sortFields.ToString();
            }
        }

        /// <summary>
        /// With no CHK_STATS rows, the statistics panel is hidden and page 1 is removed. Otherwise
        /// the page is restored and one checked checkbox per field is rebuilt. The statistics
        /// grid's name and default view are refreshed either way.
        /// </summary>
        private void SetStatFields()
        {
            int itm = this.GetTypeItm();
            DataRow[] drsStat = this._typeDataSet.Tables["TF_RPT"].Select(string.Format("ITM={0} AND ISNULL(CHK_STATS,'')='T'", itm), "FLD_INDEX");
            if (drsStat.Length == 0)
            {
                this._statsContainer.Visible = false;
                if (this._tabControl.TabPages.Count > 1)
                {
                    this._tabControl.TabPages.RemoveAt(1);
                }
            }
            else
            {
                if (this._tabControl.TabPages.Count < 2)
                {
                    this._tabControl.TabPages.Add(this._tpStats);
                }
                this._statsContainer.Visible = true;
                this._statsCheckboxContainer.SuspendLayout();
                this._statsCheckboxContainer.Controls.Clear();
                foreach (DataRow dr in drsStat)
                {
                    string _fldName = GetFldName(dr["FLD_NAME"].ToString(), dr);
                    // Checked is set in the initializer before the handler is attached, so
                    // building the checkboxes does not run DoStats once per box.
                    CCheckBox _chk = new CCheckBox 
                    { 
                        AutoSize = true, 
                        Name = "CBSTAT_" + this.GetTypeCtrlName(_fldName), 
                        Tag = _fldName, 
                        Text = GetFldText(_fldName, dr),
                        Checked = true
                    };
                    // Any toggle renames the grid for the new combination, reinitialises its view,
                    // recomputes statistics and applies the saved view for that combination.
                    _chk.CheckedChanged += (a,b) =>
                    {
                        //重新构建统计窗口控件名称的缓存
                        this.SetStatsGridName();
                        //刷新视图的数据列
                        ViewHelper.InitDataGrid(this._statsViewer);
                        //重新加载统计数据
                        this.DoStats();
                        //重新挂载视图
                        ViewHelper.ApplyDefaultView(this._reportKey.Pgm, this._statsViewer);
                    };
                    this._statsCheckboxContainer.Controls.Add(_chk);
                }
                this._statsCheckboxContainer.ResumeLayout(false);
                this._statsCheckboxContainer.PerformLayout();
            }
            
            
            if (this._statsViewer != null)
            {
                //取得表格的统计字段信息和指定特定的内置权限
                this.SetStatsGridName();
                ViewHelper.ApplyDefaultView(this._reportKey.Pgm, this._statsViewer);
            }
        }

        /// <summary>
        /// 取得选择的报表类型，如果不存在则用ITM=0来加载
        /// </summary>
        /// <returns></returns>
        private int GetTypeItm()
        {
            //取得选择的报表类型
            if (this._reportKey.SelectTypeValue != null)
            {
                // "RT__3" gives 3, which is returned only if MF_RPT has an ITM=3 row. Otherwise,
                // including when nothing is selected, 0 is returned.
                int itm = CommonHelper.Convert2Int(this._reportKey.SelectTypeValue.Replace(TYPE_PREFIX, ""));
                if(this._typeDataSet.Tables["MF_RPT"].Select("ITM=" + itm).Length>0)
                {
                    return itm;
                }
            }

            //如果强制获取到ITM=0则为自定义报表的条件拼凑提供方便
            return 0;
        }

        /// <summary>
        /// Joins the query name (first MF_QRY row, customer reports only) with " - " and the
        /// current type's localized name, either part being skipped when missing.
        /// </summary>
        public string GetTitle()
        {
            string title = "";

            if (this._typeDataSet.Tables.Contains("MF_QRY"))
            {
                title += this._typeDataSet.Tables["MF_QRY"].Rows[0]["NAME"].ToString();
            }

            DataRow[] drs = this._typeDataSet.Tables["MF_RPT"].Select("ITM=" + this.GetTypeItm());
            if (drs.Length > 0)
            {
                title += " - " + drs[0][GetNameField()].ToString();
            }
            return title;
        }

        private int GetWeekNum(DateTime dTime)
        {
            try
            {
                //当前周起始日期及周几
                int _intYearDay = dTime.DayOfYear;//该天为本年度的第几天
                // Week number is ceil((dayOfYear + weekdayOfJan1 - 1) / 7) with Monday = 1 and
                // Sunday = 7. Example: with January 1 on a Wednesday (3), day 10 gives ceil(12 /
                // 7) = 2.
                DateTime _yearFirstDay = new DateTime(dTime.Year, 1, 1);
                int _yearFirstDayOfWeek = (int)_yearFirstDay.DayOfWeek;
                _yearFirstDayOfWeek = _yearFirstDayOfWeek == 0 ? 7 : _yearFirstDayOfWeek;//如果为周日则_yearFirstDayOfWeek为0转换为7
                int _weekday = (int)dTime.DayOfWeek;
                _weekday = _weekday == 0 ? 7 : _weekday;//如果为周日则_weekday为0转换为7
                DateTime _weekFirstDay = dTime.AddDays(-(_weekday - 1));//该日所在周的周一
                DateTime _weekLastDay = dTime.AddDays(7 - _weekday);//该日所在周的周日
                

                int _weekIndex = (int)Math.Ceiling(((double)_intYearDay + _yearFirstDayOfWeek - 1) / 7);//该周为本年度的第几周
                //每年的第一周，当日期和该年的星期对应不上时，会发生计算该周为去年度的最后一周，此时已经不是科学的计算方法
                //正确的方式应该为：如果发现起始周和结束周的年份不相等，则直接为第一周即可
                if (_weekFirstDay.Year<_weekLastDay.Year)
                {
                    _weekIndex = 1;
                }
                return _weekIndex;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 获取报表起始日期,适用于显示报表期间
        /// </summary>
        /// <returns></returns>
        private string GetDateField()
        {
            // Uses the first key of _conditionCtrls as enumerated, which is normally the first
            // condition field built, and otherwise BilDdField. HeaderTableAlias is prefixed when
            // set, giving for example "H.BIL_DD".
            string dateField = "";
            if (this._conditionCtrls != null && this._conditionCtrls.Count > 0)
            {
                dateField = _conditionCtrls.Keys.First<string>();
            }
            else
            {
                dateField = this.BilDdField;
            }
            if (!string.IsNullOrEmpty(this.HeaderTableAlias))
            {
                dateField = this.HeaderTableAlias + "." + dateField;
            }
            return dateField;
        }

        /// <summary>
        /// 获取报表起始日期,适用于显示报表期间
        /// </summary>
        /// <returns></returns>
        private DateTime GetBeginDate()
        {
            // Reads the first control of the first condition field when it is a date picker.
            // Otherwise it returns DateTime.MinValue, which GetData treats as "no date window".
            if (this._conditionCtrls != null && this._conditionCtrls.Count > 0)
            {
                object ctl = this._conditionCtrls.Values.First<List<Control>>()[0];
                if (ctl is CDateTimePicker)
                {
                    return Convert.ToDateTime((ctl as CDateTimePicker).Text);
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// 获取报表截止日期,适用于显示报表期间
        /// </summary>
        /// <returns></returns>
        private DateTime GetEndDate()
        {
            // Reads the second control of the first condition field, the end picker of a date
            // range, with the same MinValue fallback.
            if (this._conditionCtrls != null && this._conditionCtrls.Count > 0)
            {
                List<Control> ctls = this._conditionCtrls.Values.First<List<Control>>();
                object ctl = ctls.Count > 1 ? ctls[1] : null;
                if (ctl is CDateTimePicker)
                {
                    return Convert.ToDateTime((ctl as CDateTimePicker).Text);
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// 获取客户报表的数据
        /// </summary>
        /// <returns></returns>
        public PriratecDataSet GetCusData()
        {
            // Runs the stored query SQL of a customer report with MinValue dates, so no date
            // window is added.
            if (this._typeDataSet.Tables.Contains("MF_QRY") && this._typeDataSet.Tables["MF_QRY"].Rows.Count > 0)
            {
                string sqlStr = this._typeDataSet.Tables["MF_QRY"].Rows[0]["SQL"].ToString();
                return GetData(DateTime.MinValue, DateTime.MinValue, sqlStr,null);
            }
            return null;
        }

        /// <summary>
        /// 由报表调用，查找指定条件下的数据
        /// </summary>
        /// <param name="sqlString">单据的原始SQL字符串</param>
        /// <param name="dictSelFieldSql">置于SELECT子句之后的检索条件,key为字段名，带点号less,value为检索条件</param>
        /// <returns></returns>
        public PriratecDataSet FindDataByDate(string sqlString, Dictionary<string, string> dictSelFieldSql)
        {
            // 加载进度条
            PriratecDataSet result = new PriratecDataSet();
            // Splits the date range into 61-day windows: start to start+60 inclusive, next window
            // starting at start+61. The last window ends at the range end. Example: a 100-day
            // range gives windows 0-60 and 61-100, with a progress maximum of ceil(100 / 60) = 2.
            // Results are merged and the loop stops early when the form is cancelled.
            int pageLenth = 60;
            DateTime _beginDate = this.GetBeginDate();
            DateTime _endDate = this.GetEndDate();
            using (PlanForm pf = new PlanForm())
            {
                // 设定进度条长度
                TimeSpan ts = _endDate.Subtract(_beginDate);
                pf.ProgressBar1.Minimum = 0;
                pf.ProgressBar1.Maximum = System.Convert.ToInt32(Math.Ceiling(ts.Days / Convert.ToDouble(pageLenth)));
                pf.Group2.Visible = false;
                pf.Show(this._reportViewer.GetContainerControl() as System.Windows.Forms.IWin32Window);
                Application.DoEvents();
                // 加载数据
                DateTime beginDate = _beginDate;
                // Equal begin and end dates, including both being MinValue when no date pickers
                // exist, take a single GetData call.
                if (beginDate != (_endDate))
                {
                    while (beginDate <= (_endDate) && !pf.Cancel)
                    {
                        // 区分报表条件的上下限日期，加载数据
                        DateTime current = beginDate;
                        DateTime next = current.AddDays(pageLenth);
                        if (next < _endDate)
                        {
                            pf.Group1.Text = current.ToString("yyyy-MM-dd") + ResourceHelper.ResourceManager["COMMON.HINT.TO"] + next.ToString("yyyy-MM-dd");
                            pf.Refresh();
                            result.Merge(GetData(current, next, sqlString, dictSelFieldSql,pf));

                        }
                        else
                        {

                            pf.Group1.Text = current.ToString("yyyy-MM-dd") + ResourceHelper.ResourceManager["COMMON.HINT.TO"] + _endDate.ToString("yyyy-MM-dd");
                            pf.Refresh();
                            result.Merge(GetData(current, _endDate, sqlString, dictSelFieldSql,pf));
                        }
                        pf.ProgressBar1.Value += 1;
                        Application.DoEvents();
                        beginDate = beginDate.AddDays(pageLenth + 1);

                    }
                }
                else
                {
                    result.Merge(GetData(beginDate, beginDate, sqlString, dictSelFieldSql,pf));
                }
            }
            return result;
        }

        public string GetDataSqlWhere()
        {
            string datefield = GetDateField();

            // Gives "<field>>='<begin> 00:00:00' AND <field><='<end> 23:59:59'", covering both
            // whole days.
            return string.Format("{0}>='{1}' AND {0}<='{2}'", datefield, GetBeginDate().ToString("yyyy-MM-dd")+" 00:00:00", GetEndDate().ToString("yyyy-MM-dd")+" 23:59:59");
        }

        /// <summary>
        /// Builds and runs the report query. Date, flag and bill-id conditions (sbRowFilterTemp)
        /// are appended straight after sqlString inside the derived table, so they extend the
        /// original statement's WHERE clause. Other conditions go in the outer WHERE on REPORT__TAB
        /// or, for local fields, into _sbFilter.
        /// </summary>
        private PriratecDataSet GetData(DateTime beginDate, DateTime endDate, string sqlString, Dictionary<string, string> dictSelFieldSql,PlanForm bar = null)
        {
            //遍历类型设置，根据查询字段查询
            StringBuilder sbRowFilter = new StringBuilder("1=1");

            StringBuilder sbRowFilterTemp = new StringBuilder("");

            if (beginDate != DateTime.MinValue)
            {
                // The window applies to GetDateField, which may carry the header alias, and each
                // day is taken from 00:00:00 to 23:59:59.
                sbRowFilterTemp.AppendFormat(" AND {0}>='{1}' AND {0}<='{2}'", GetDateField(), beginDate.ToString("yyyy-MM-dd")+" 00:00:00", endDate.ToString("yyyy-MM-dd")+" 23:59:59");
            }

            // Cleared on every call because DoStats and SetCustomFilter read whatever the latest
            // fetch left here.
            _sbFilter.Length = 0;

            //遍历所有的控件具有回传条件
            if (this._conditionCtrls != null)
            {
                foreach (KeyValuePair<string, List<Control>> item in this._conditionCtrls)
                {
                    //判断是否为特殊情况的几个字段，如果是这样的话，则需要认为是完全相等处理
                    CFlagColumn flagField = ReportManager.FlagColumns.Find(o => o.DisplayName == item.Key);
                    // Flag conditions use the selected index's SqlFormat with the aliased real
                    // column. Example: CHK_MAN index 1 with alias "H" gives " AND
                    // ISNULL(H.CHK_MAN,'')<>''". Index 0 formats to an empty string and adds
                    // nothing.
                    if (flagField != null)
                    {
                        ComboBox cb = item.Value[0] as ComboBox;
                        string tCompareCondition = string.Format(flagField.SqlFormat[cb.SelectedIndex], flagField.ColumnName);
                        if (!string.IsNullOrEmpty(tCompareCondition))
                        {
                            sbRowFilterTemp.AppendFormat(" AND " + flagField.SqlFormat[cb.SelectedIndex], this.HeaderTableAlias + "." + flagField.ColumnName);
                        }
                    }
                    else if (item.Key == PRDT_DSC_NAME)
                    {
                        CButtonXP txt = item.Value[0] as CButtonXP;
                        if (txt != null && txt.Text != "")
                        {
                            sbRowFilter.Append(PDscHelper.GenerateDscSqlWhere(this.PrdNoField, txt));
                        }
                    }
                    else
                    {
                        //自定义字段以及不在检索子句中的字段，其条件放到本地筛选中处理
                        DataColumnCollection editColumns = this._reportKey.EditDataSet.Tables[0].Columns;
                        // A column flagged "_DEFINE_" in the report table is always filtered
                        // locally. With dictSelFieldSql given, any other field missing from its
                        // keys is also local, except the date fields and BilIdField. Local
                        // conditions go to _sbFilter, the rest to the outer SQL.
                        bool isLocalFilter = editColumns.Contains(item.Key) && editColumns[item.Key].ExtendedProperties.ContainsKey("_DEFINE_");
                        if (dictSelFieldSql != null && !isLocalFilter && item.Key != this.BilDdField && item.Key != this.ClsDateField && item.Key != this.SysDateField && item.Key != this.ModifyDdField && item.Key != this.BilIdField)
                        {
                            isLocalFilter = !dictSelFieldSql.ContainsKey(item.Key);
                        }
                        StringBuilder sbTarget = isLocalFilter ? this._sbFilter : sbRowFilter;

                        // Two or more controls without a checkbox second means either [operator
                        // combo, value] or [begin, end].
                        if (item.Value.Count > 1 && !(item.Value[1] is CheckBox))
                        {
                            if (item.Value[0] is ComboBox)
                            {
                                string fldvalue = this.GetTypeCtrlValue(item.Value[1]);
                                if (string.IsNullOrEmpty(fldvalue))
                                {
                                    continue;
                                }

                                // Example: operator ">=" and value "5" on QTY give " AND
                                // ISNULL(QTY,0)>='5'". An empty value skips the field.
                                sbTarget.AppendFormat(" AND ISNULL({0},0){1}'{2}'", item.Key, (item.Value[0] as ComboBox).Text, EscapeSqlValue(fldvalue));
                            }
                            else
                            {
                                string fldvalue = this.GetTypeCtrlValue(item.Value[0]);
                                bool isDateCtrl = item.Value[0] is CDateTimePicker;
                                if (!string.IsNullOrEmpty(fldvalue))
                                {
                                    // Begin and end are handled separately. Begin "10" with an
                                    // empty end gives only " AND F>='10'", and date pickers
                                    // stretch the bounds to whole days.
                                    sbTarget.AppendFormat(" AND {0}>='{1}" + (isDateCtrl ? " 00:00:00" : "") + "'", item.Key, EscapeSqlValue(fldvalue));
                                }


                                fldvalue = this.GetTypeCtrlValue(item.Value[1]);
                                isDateCtrl = item.Value[1] is CDateTimePicker;
                                if (string.IsNullOrEmpty(fldvalue))
                                {
                                    continue;
                                }

                                sbTarget.AppendFormat(" AND {0}<='{1}" + (isDateCtrl ? " 23:59:59" : "") + "'", item.Key, EscapeSqlValue(fldvalue));
                            }
                        }
                        else
                        {
                            // A single-value field may be LIKE, a sub-entry match, a multi-select
                            // IN, a template containing "{0}" or "@@", or plain equality.
                            string fldvalue = this.GetTypeCtrlValue(item.Value[0]);
                            if (!string.IsNullOrEmpty(fldvalue))
                            {
                                string sqlValue = EscapeSqlValue(fldvalue);
                                bool isHandled = false;
                                if (item.Value.Count > 1 && item.Value[1] is CheckBox)
                                {
                                    CheckBox chkVar = (CheckBox)item.Value[1];
                                    if (chkVar.Tag.ToString() == "CHK_LIKE")
                                    {
                                        //以数文本量为主
                                        if (chkVar.Checked)
                                        {
                                            sbTarget.AppendFormat(" AND {0} LIKE '%{1}%'", item.Key, sqlValue);
                                            isHandled = true;
                                        }
                                    }
                                    else
                                    {
                                        // The tag "CHK_UNDER:DEPT_CHK" gives "DEPT_CHK". The value
                                        // and its sub-entries from that table are matched in the
                                        // outer SQL even for fields otherwise filtered locally.
                                        string tType = chkVar.Tag.ToString().Split(':')[1];

                                        if (chkVar.Checked)
                                        {
                                            switch (tType)
                                            {
                                                case "DEPT_CHK":
                                                    sbRowFilter.AppendFormat(" AND {0} IN(SELECT DEP_DW FROM DEPT_CHK WHERE DEP_UP = '{1}' UNION ALL SELECT '{1}')", item.Key, sqlValue);
                                                    break;
                                                case "MY_W_CHK":
                                                    sbRowFilter.AppendFormat(" AND {0} IN(SELECT WH_DW FROM MY_W_CHK WHERE WH_UP='{1}' UNION ALL  SELECT '{1}')", item.Key, sqlValue);
                                                    break;
                                                case "INDX_CHK":
                                                    sbRowFilter.AppendFormat(" AND {0} IN(SELECT IDX_DW FROM INDX_CHK WHERE IDX_UP= '{1}' UNION ALL SELECT '{1}')", item.Key, sqlValue);
                                                    break;
                                                case "CUST_CHK":
                                                    sbRowFilter.AppendFormat(" AND {0} IN(SELECT CUST_DW FROM CUST_CHK WHERE CUST_UP='{1}' UNION ALL SELECT '{1}')", item.Key, sqlValue);
                                                    break;
                                            }
                                            isHandled = true;
                                        }
                                    }
                                }

                                if (!isHandled)
                                {
                                    // Multi-select text "A;B" becomes IN('A','B'). For BilIdField
                                    // it is placed in the inner query with the header alias.
                                    if (Convert.ToString(item.Value[0].Tag) == ReportManager.MULTI_TAG)
                                    {
                                        //判断到底是IN还是用其他条件进行分割,以下这些命名的字段都需要用相反的方式IN
                                        if (item.Key == this.BilIdField)
                                        {
                                            sbRowFilterTemp.AppendFormat(" AND {0}.{1} IN('{2}')", this.HeaderTableAlias, item.Key, sqlValue.Replace(";", "','"));
                                        }
                                        else
                                        {
                                            sbTarget.AppendFormat(" AND {0} IN('{1}')", item.Key, sqlValue.Replace(";", "','"));
                                        }
                                    }
                                    else if (fldvalue.IndexOf("{0}") >= 0 || fldvalue.IndexOf("@@") >= 0)
                                    {
                                        //解释如下：
                                        // 对于类似编码自动编号这种特殊的条件筛选，我们采用带@@的方式传入sql筛选语句，其中通过in的参数传递值，例如：
                                        // id in (select id from dss_model where dss_part_id = '@@dss_part_id')
                                        // 在识别完成后，将其转换为前台需要执行的sql串：
                                        // id in (select id from dss_model where dss_part_id = 'S3632153810')
                                        // 具体的转换操作参见：BasicForm.cs 文件中的内部方法：GetQryWinSQLFilter 
                                        sbTarget.Append(" AND " + fldvalue.Replace("@", "").Replace("{0}", item.Key));
                                    }
                                    else
                                    {
                                        // Default case: a single quoted equality on the field.
                                        sbTarget.AppendFormat(" AND {0}='{1}'", item.Key, sqlValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When BilIdField is set, the inner query is always limited to all BilIdValues keys,
            // for example IN('SA','SB'), on top of any user selection.
            if(!string.IsNullOrEmpty(this.BilIdField))
            {
                sbRowFilterTemp.AppendFormat(" AND {0}.{1} IN('{2}')", this.HeaderTableAlias, this.BilIdField, string.Join("','", this.BilIdValues.Keys.ToArray()));
            }



            int recordLimit = 0;
            if (!string.IsNullOrEmpty(XmlConfig.AppSettings["RecordLimit"].ToString()))
            {
                recordLimit = Convert.ToInt32(XmlConfig.AppSettings["RecordLimit"]);
            }
            // SQL Server rejects ORDER BY inside a derived table without TOP. Statements
            // containing ORDER and BY, but not TOP 100 PERCENT, therefore get " TOP 99.999999
            // PERCENT " inserted right after the first SELECT.
            string sqlText = sqlString.ToUpper();
            if (sqlText.IndexOf("ORDER") >= 0 && sqlText.IndexOf("BY") >= 0 && sqlText.IndexOf("TOP 100 PERCENT") <= 0)
            {
                int selIndex = sqlText.IndexOf("SELECT");
                if (selIndex != -1)
                {
                    sqlString = sqlString.Insert(selIndex + 6, " TOP 99.999999 PERCENT ");
                }
            }

            // Final form: " SELECT * FROM (<sql><inner conditions>)REPORT__TAB WHERE 1=1<outer
            // conditions>".
            sqlString = " SELECT * FROM (" + sqlString + sbRowFilterTemp.ToString() + ")" + ReportManager.REPORT_TAB + " WHERE " + sbRowFilter.ToString();
            

            // The key receives the local conditions as " (1=1 <conditions>)", or "" when there are
            // none.
            this._reportKey.SetCustomFilter(this._sbFilter.Length == 0 ? "" : string.Format(" (1=1 {0})", this._sbFilter.ToString()));

            //设置表名称
            Dictionary<string, object> appSettings = new Dictionary<string, object>
            {
                {"TABLENAME", this._reportViewer.DataMember}
            };

            // Setting CONNECTION to "Slave" sends the query over the key's secondary connection.
            if (this._reportKey.UseSlaveConnection)
            {
                appSettings["CONNECTION"] = "Slave";
            }

            // Customer reports load in a single call, without paging or ordering.
            if (this.IsCusReport)
            {
               return CReportDataManager.Load("Report.rem", sqlString, appSettings); 
            }
            else
            {
                // Other reports load 5000 rows per page, ordered by the date column without its
                // alias. Pages are numbered from 1, and the loop stops once the merged
                // "totalPageCount" is not above the current page. A missing count converts to 0,
                // so one page is fetched.
                int _iPageCount = 5000; // 每次加载记录数
                int _iCurrPage = 0; // 已经加载的页数
                int _MaxPageNumber = 0; // 总页数
                appSettings["MissingSchemaActionAdd"] = "";
                appSettings["iPageCount"] = _iPageCount;
                string statField = this.GetDateField();
                if (!string.IsNullOrEmpty(statField))
                {
                    if (statField.IndexOf(".") >= 0)
                    {
                        statField = statField.Split('.')[1];
                    }
                    appSettings["ORDERBY"] = "ORDER BY " + statField;
                }
                PriratecDataSet dataSource = new PriratecDataSet();
                do
                {
                    appSettings["iCurrPage"] = ++_iCurrPage;
                    dataSource.Merge(CReportDataManager.Load("Report.rem", sqlString, appSettings));
                    _MaxPageNumber = Convert.ToInt32(dataSource.ExtendedProperties["totalPageCount"]);
                    if (bar != null && _MaxPageNumber > 0)
                    {
                        bar.Group2.Visible = true;
                        bar.ProgressBar2.Maximum = _MaxPageNumber;
                        bar.ProgressBar2.Value=_iCurrPage;
                        Application.DoEvents();
                    }
                  
                } while (_MaxPageNumber > _iCurrPage);
                      return  dataSource;
            }

        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL quotes; "O'Neil" becomes
        /// "O''Neil". Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Text, lookup and date controls give their Text. A checkbox gives its caption only when
        /// checked. A CComboBox gives SelectedValue as a string, which is "" when that value is
        /// null.
        /// </summary>
        private string GetTypeCtrlValue(Control ctrl)
        {
            if (ctrl is System.Windows.Forms.TextBox)
            {
                return ctrl.Text;
            }
            if (ctrl is CTextBox4Button)
            {
                return ctrl.Text;
            }
            if (ctrl is CDateTimePicker)
            {
                return ctrl.Text;
            }
            if (ctrl is System.Windows.Forms.CheckBox)
            {
                return ((CheckBox)ctrl).Checked ? ((CheckBox)ctrl).Text : "";
            }
            if (ctrl is CComboBox)
            {
                return System.Convert.ToString((ctrl as CComboBox).SelectedValue);
            }
            return ctrl.Text;
        }

        /// <summary>
        /// Example: type "RT__2" and field "CUST_NO" give "RT__2__CUST_NO__", and suffixes such as
        /// "B", "E" or "CB" are appended to it.
        /// </summary>
        private string GetTypeCtrlName(string _fldName)
        {
            //需要包含报表模式ID是因为同一报表的不同模式的同一字段，需要单独保存其报表条件
            return string.Format("{0}__{1}__", this._reportKey.SelectTypeValue, _fldName);
        }

        /// <summary>
        /// Reads the user property DEF_QRY_ID with an empty PGM from "UserProperty.rem".
        /// </summary>
        public string GetDefaultQtyId()
        {
            return CStringDataManager.GetString("UserProperty.rem", new Dictionary<string, object> { { "PGM", "" }, { "FIELD", "DEF_QRY_ID" } });
        }

        //检查是否需要拆单
        public static string CheckUnder(string pgm, string fldName)
        {
            // Customer reports never have a sub-entry table. Otherwise the PGM-specific entry
            // wins, then the "_COMMON_" entry, which must exist because it is read with the
            // indexer.
            if (!pgm.StartsWith("CUS_RPT__"))
            {
                //判断具体报表设置
                if (TypeFieldInfo.ContainsKey(pgm))
                {
                    TypeFieldIndo fldInfo = TypeFieldInfo[pgm].Find(o => o.FldName == fldName);
                    if (fldInfo != null && !string.IsNullOrEmpty(fldInfo.CheckUnder))
                    {
                        return fldInfo.CheckUnder;
                    }
                }

                //判断通用报表
                TypeFieldIndo comFldInfo = TypeFieldInfo["_COMMON_"].Find(o => o.FldName == fldName);
                if (comFldInfo != null && !string.IsNullOrEmpty(comFldInfo.CheckUnder))
                {
                    return comFldInfo.CheckUnder;
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the same lookup order as CheckUnder. The out values default to "" and receive
        /// the entry's filter and return field only when set, and "" is returned when no window is
        /// configured.
        /// </summary>
        public static string GetQueryWinId(string pgm, string fldName, out string filter, out string returnField)
        {
            filter = returnField = "";
            if (!pgm.StartsWith("CUS_RPT__"))
            {
                //判断具体报表设置
                if (TypeFieldInfo.ContainsKey(pgm))
                {
                    TypeFieldIndo fldInfo = TypeFieldInfo[pgm].Find(o => o.FldName == fldName);
                    if (fldInfo != null && !string.IsNullOrEmpty(fldInfo.QueryWinId))
                    {
                        if (fldInfo.QueryWinFilter != null)
                        {
                            filter = fldInfo.QueryWinFilter;
                        }
                        if (fldInfo.QueryWinReturnField != null)
                        {
                            returnField = fldInfo.QueryWinReturnField;
                        }
                        return fldInfo.QueryWinId;
                    }
                }

                //判断通用报表
                TypeFieldIndo comFldInfo = TypeFieldInfo["_COMMON_"].Find(o => o.FldName == fldName);
                if (comFldInfo != null && !string.IsNullOrEmpty(comFldInfo.QueryWinId))
                {
                    if (comFldInfo.QueryWinFilter != null)
                    {
                        filter = comFldInfo.QueryWinFilter;
                    }
                    if (comFldInfo.QueryWinReturnField != null)
                    {
                        returnField = comFldInfo.QueryWinReturnField;
                    }
                    return comFldInfo.QueryWinId;
                }
            }
            return "";
        }

        /// <summary>
        /// Same lookup order as the other helpers. It returns the cached list itself, or null when
        /// no relation is configured or for customer reports.
        /// </summary>
        public static List<string> GetFldRelation(string pgm, string fldName)
        {
            if (!pgm.StartsWith("CUS_RPT__"))
            {
                //判断具体报表设置
                if (TypeFieldInfo.ContainsKey(pgm))
                {
                    TypeFieldIndo fldInfo = TypeFieldInfo[pgm].Find(o => o.FldName == fldName);
                    if (fldInfo != null && fldInfo.FldRelation != null)
                    {
                        return fldInfo.FldRelation;
                    }
                }

                //判断通用报表
                TypeFieldIndo comFldInfo = TypeFieldInfo["_COMMON_"].Find(o => o.FldName == fldName);
                if (comFldInfo != null && comFldInfo.FldRelation != null)
                {
                    return comFldInfo.FldRelation;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载指定报表类型到指定字段的对应（XML）
        /// </summary>
        /// <param name="xmlPath"></param>
        private static void LoadTypeFieldInfo(string xmlPath)
        {
            // The XML's root children each carry a PGM attribute and contain field nodes with FLD
            // and optional QW, QW_FILTER, QW_FLD, FLD_RELA (split on ';' or ',') and CHK_UNDER. A
            // repeated PGM replaces the earlier list.
            if (string.IsNullOrEmpty(xmlPath))
            {
                xmlPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath + @"\ReportTypeFieldInfo.xml");
            TypeFieldInfo = new Dictionary<string, List<TypeFieldIndo>>();

            foreach (XmlNode pgmNode in doc.DocumentElement.ChildNodes)
            {
                string pgm = pgmNode.Attributes["PGM"].Value;
                TypeFieldInfo[pgm] = new List<TypeFieldIndo>();

                //遍历每一个字段对应的标准查询窗口和一些额外的信息
                foreach (XmlNode fldNode in pgmNode.ChildNodes)
                {
                    TypeFieldIndo fldInfo = new TypeFieldIndo
                    {
                        FldName = fldNode.Attributes["FLD"].Value
                    };
                    if (fldNode.Attributes["QW"] != null)
                    {
                        fldInfo.QueryWinId = fldNode.Attributes["QW"].Value;
                    }
                    if (fldNode.Attributes["QW_FILTER"] != null)
                    {
                        fldInfo.QueryWinFilter = fldNode.Attributes["QW_FILTER"].Value;
                    }
                    if (fldNode.Attributes["QW_FLD"] != null)
                    {
                        fldInfo.QueryWinReturnField = fldNode.Attributes["QW_FLD"].Value;
                    }
                    if (fldNode.Attributes["FLD_RELA"] != null)
                    {
                        fldInfo.FldRelation = new List<string>(fldNode.Attributes["FLD_RELA"].Value.Split(new char[] { ';', ',' }));
                    }
                    if (fldNode.Attributes["CHK_UNDER"] != null)
                    {
                        fldInfo.CheckUnder = fldNode.Attributes["CHK_UNDER"].Value;
                    }
                    TypeFieldInfo[pgm].Add(fldInfo);
                }
            }
        }

        /// <summary>
        /// 获取对应描述字段的字段名称
        /// </summary>
        /// <returns></returns>
        public static string GetRemField()
        {
            //取得报表描述的字段名称
            string _remField = "REM_GB";
            // zh-TW reads REM_BIG5, en-US reads REM_ENG, and every other UI culture reads REM_GB.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
            {
                _remField = "REM_BIG5";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
            {
                _remField = "REM_ENG";
            }
            return _remField;
        }

        /// <summary>
        /// 获取对应名称字段的字段名
        /// </summary>
        /// <returns></returns>
        public static string GetNameField()
        {
            // Same culture rule as GetRemField, for the localized name columns NAME_GB, NAME_BIG5
            // and NAME_ENG.
            string _nameField = "NAME_GB";
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
            {
                _nameField = "NAME_BIG5";
            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
            {
                _nameField = "NAME_ENG";
            }
            return _nameField;
        }

        /// <summary>
        /// Fetches the type menu string from the server in the culture's name column, parses it,
        /// and inserts the nodes without separator bars.
        /// </summary>
        public static void CreateMenuNodes(XmlDocument xmlDoc)
        {
            //从服务器端动态取得菜单配置信息
            ReportManager.CreateMenuNodes(xmlDoc, ReportManager.TypeMenuString2Dictionary(CStringDataManager.GetString("Report.rem", new Dictionary<string, object> { { "GET_TYPE_MENU", ReportManager.GetNameField() } })), false);
        }

        /// <summary>
        /// Each PGM's template MENUITEM is found, with customer reports using the "CUS_RPT"
        /// template. One item per type is inserted after the previous one, keeping their order.
        /// Titles are "&lt;title&gt;-&lt;name&gt;" (just the name for customer reports), HREF gets
        /// "Para=&lt;itm&gt;" or "Para=&lt;query&gt;,&lt;itm&gt;", which KeyLoad parses, and ID is
        /// "&lt;pgm&gt;__&lt;itm&gt;". An optional "-" separator goes before a customer group or
        /// after any other group.
        /// </summary>
        public static void CreateMenuNodes(XmlDocument xmlDoc, Dictionary<string, Dictionary<string, string>> menuInfo, bool AddBarMenu = true)
        {
            if (xmlDoc != null && menuInfo != null)
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> kp in menuInfo)
                {
                    string pgm = kp.Key;
                    //客户报表权限特殊一点
                    string xmlPgm = pgm;
                    string qry = "";
                    if (xmlPgm != null && xmlPgm.StartsWith("CUS_RPT__"))
                    {
                        qry = xmlPgm.Replace("CUS_RPT__", "");
                        xmlPgm = "CUS_RPT";
                    }
                    XmlNode node = xmlDoc.FirstChild.SelectSingleNode("//MENUITEM[@PGM='" + xmlPgm + "']");
                    if (node != null)
                    {
                        //因为菜单需要下移，所以这里需要来保存清楚
                        string title = node.Attributes["TITLE"].Value;
                        string href = node.Attributes["HREF"].Value;
                        XmlNode groupFirst = null;
                        foreach (KeyValuePair<string, string> itms in kp.Value)
                        {
                            string itm = itms.Key;
                            string menuName = title + "-" + itms.Value;
                            if (xmlPgm == "CUS_RPT")
                            {
                                menuName = itms.Value;
                            }
                            string para = qry == "" ? itm : qry + "," + itm;

                            //动态创建节点
                            XmlElement xe = xmlDoc.CreateElement(node.Name);
                            xe.SetAttribute("TITLE", menuName);
                            xe.SetAttribute("HREF", href + "&amp;Para=" + para);
                            xe.SetAttribute("PGM", pgm);
                            xe.SetAttribute("ID", pgm + "__" + itm);
                            if (node.Attributes["CASEID"] != null)
                            {
                                xe.SetAttribute("CASEID", node.Attributes["CASEID"].Value);
                            }
                            node.ParentNode.InsertAfter(xe, node);
                            //这里确保下一次添加的菜单在本次菜单的下移
                            node = xe;
                            if (groupFirst == null)
                            {
                                groupFirst = xe;
                            }
                        }

                        //主菜单隔符不显示问题
                        if (AddBarMenu)
                        {
                            //创建一个横线模拟菜单
                            XmlElement xe = xmlDoc.CreateElement(node.Name);
                            xe.SetAttribute("TITLE", "-");
                            if (xmlPgm == "CUS_RPT")
                            {
                                node.ParentNode.InsertBefore(xe, groupFirst ?? node);
                            }
                            else
                            {
                                node.ParentNode.InsertAfter(xe, node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "P1^1^A|P1^2^B|P2^1^C" gives {P1: {1: A, 2: B}, P2: {1: C}}. Entries without exactly
        /// three '^' parts are skipped, a repeated PGM and ITM keeps the last name, and null or
        /// empty input returns null.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> TypeMenuString2Dictionary(string menuString)
        {
            Dictionary<string, Dictionary<string, string>> result = null;
            if (!string.IsNullOrEmpty(menuString))
            {
                result = new Dictionary<string, Dictionary<string, string>>();
                foreach (string itmAndPgm in menuString.Split('|'))
                {
                    string[] pgmAndItemAndName = itmAndPgm.Split('^');
                    if (pgmAndItemAndName.Length == 3)
                    {
                        string pgm = pgmAndItemAndName[0];
                        string itm = pgmAndItemAndName[1];
                        string name = pgmAndItemAndName[2];

                        if (!result.ContainsKey(pgm))
                        {
                            result[pgm] = new Dictionary<string, string>();
                        }
                        result[pgm][itm] = name;
                    }
                }
            }

            return result;
        }
    }
}
