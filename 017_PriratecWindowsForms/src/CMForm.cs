/*
 * A base Windows Forms form that carries a program code, access rights and a layout helper, and on
 * its first load in run mode scales itself by 1.2 when ScaleDipPro is 120 or more, then runs
 * field-definition, column and optional tab-order setup before the normal Load event.
 * ProcessCmdKey maps F8 to the accept button, Escape to the cancel button or closing, and Ctrl+M
 * to a message box of assembly information. Grid amount columns can be given formatting handlers
 * that pick decimal digits from the row's CUR_ID value and column name, with _proAmtLen overriding
 * the base-currency setting once it is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Global;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Design;

namespace Priratec.Windows.Forms
{
    public class CMForm : CForm
    {

        #region 私有变量

        /// <summary>
        /// Starts as an empty AdvanceRights and is replaced only by the three-argument constructor
        /// or the FormRights setter.
        /// </summary>
        private AdvanceRights _formRights = new AdvanceRights();
        private string _pgm = string.Empty;
        private string _viewPgm = string.Empty;
        protected DefineSetup DefineSetup = new DefineSetup();
        private CPropertyDataHelper _propertyDataHelper = null;
        private bool _initializeFieldDesign = true;
        
        
        #endregion

        #region 属性

        #region 公开事件
        /// <summary>
        /// Backing delegate for the custom add/remove accessors; it is invoked only from
        /// ConfiremClose, so closing the form any other way does not raise OnConfirmedClose.
        /// </summary>
        private EventHandler _onConfirmedCloseEvent;
        public event EventHandler OnConfirmedClose
        {
            add { _onConfirmedCloseEvent += value; }
            remove { _onConfirmedCloseEvent -= value; }
        }
        #endregion
        /// <summary>
        /// 获得取得布局属性帮助类
        /// </summary>
        public CPropertyDataHelper PropertyDataHelper { get { return _propertyDataHelper; } set { _propertyDataHelper = value; } }
        /// <summary>
        /// 查看程序代号。用于获取DataGrid列排序与宽度，与PGM相对应，可以为空
        /// 如果 ViewPGM 不等于空，则将使用ViewPGM进行列宽,排序,等一系列界面布局信息的读取
        /// </summary>
        public string ViewPGM { get { return _viewPgm; } set { _viewPgm = value; } }
        /// <summary>
        /// 程序代号
        /// </summary>
        public string PGM { get { return _pgm; } }
        /// <summary>
        /// 程序权限（浏览/插入/编辑/入帐/删除/打印）
        /// </summary>
        [Browsable(false), Description("权限"), Category("OnlineERP")]
        public AdvanceRights FormRights { get { return _formRights; } set { _formRights = value; } }
        /// <summary>
        /// 是否初始化系统字段设计
        /// </summary>
        [Browsable(true), Category("OnlineERP"), Description("是否初始化系统字段设计")]
        public bool InitializeFieldDesign { get { return _initializeFieldDesign; } set { _initializeFieldDesign = value; } }

        #endregion

        #region 公共方法
        /// <summary>
        /// Subscribers run before Close, so they still see the open form; with no subscribers the
        /// form simply closes.
        /// </summary>
        public void ConfiremClose()
        {
            // The delegate is null while no handler is attached, hence the check before invoking
            // it.
            if (_onConfirmedCloseEvent != null) 
                _onConfirmedCloseEvent(this, new EventArgs());
            
            this.Close();
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// Fields are assigned before InitializeComponent; a null propertyHelper is stored as is.
        /// </summary>
        public CMForm(string pgm, AdvanceRights formRights,CPropertyDataHelper propertyHelper)
        {
            _pgm = pgm;
            _formRights = formRights;
            _propertyDataHelper = propertyHelper;
            InitializeComponent();
        }

        public CMForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Decides whether OnLoad runs FormSetup.Initialize; only the bool constructor can set it
        /// to false.
        /// </summary>
        private bool initColumnWidthInfo = true;
        public CMForm(bool isInitColumnWidthInfo)
        {
            InitializeComponent();
            initColumnWidthInfo = isInitColumnWidthInfo;
        }
        #endregion

        #region 初始化设置
        /// <summary>
        /// False by default; when true, OnLoad also runs TabIndexSetup.LookupTabIndex.
        /// </summary>
        private bool m_SetupTabIndex = false;
        public bool SetupTabIndex
        {
            get
            {
                return m_SetupTabIndex;
            }
            set
            {
                m_SetupTabIndex = value;
            }
        }

        private DataAssistant m_DataAssistant = new DataAssistant();
        public DataAssistant DataAssistant
        {
            get
            {
                return m_DataAssistant;
            }
        }

        private ErrorAssistant m_ErrorAssistant = new ErrorAssistant();
        public ErrorAssistant ErrorAssistant
        {
            get
            {
                return m_ErrorAssistant;
            }
        }

        /// <summary>
        /// Guards ScaleForm so it is attempted only on the first run-mode OnLoad; setting isLoaded
        /// to true beforehand skips scaling, and resetting it to false still leaves IsScaled to
        /// block a second scale.
        /// </summary>
        private bool m_isLoaded = false;
        public bool isLoaded
        {
            get
            {
                return m_isLoaded;
            }
            set
            {
                m_isLoaded = value;
            }
        }
        /// <summary>
        /// Setup order is scale, DefineSetup, FormSetup, tab order, then DataAssistant owner, all
        /// before base.OnLoad raises Load, so Load handlers see a prepared form; in design mode
        /// only base.OnLoad runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (!m_isLoaded)
                {
                    ScaleForm();
                    m_isLoaded = true;
                }


                // Unlike scaling, this runs on every OnLoad call, not just the first.
                this.DefineSetup.Initialize(this);

                FormSetup SetupObject = new FormSetup(this);
                if (initColumnWidthInfo)
                {
                    SetupObject.Initialize();
                }
                if (m_SetupTabIndex)
                {
                    TabIndexSetup tabIndexSetupObject = new TabIndexSetup(this);
                    tabIndexSetupObject.LookupTabIndex();
                }
                m_DataAssistant.Owner = this;
            }
            base.OnLoad(e);
        }
        #endregion
        private bool m_IsScaled = false;
        /// <summary>
        /// 是否缩放
        /// </summary>
        public bool IsScaled
        {
            get
            {
                return m_IsScaled;
            }
            set
            {
                m_IsScaled = value;
            }
        }

        /// <summary>
        /// Returns -1 in design mode, which is below the 120 threshold, so ScaleForm does nothing
        /// in the designer.
        /// </summary>
        public float ScaleDipPro
        {
            get
            {
                if (!this.DesignMode)
                {
                    return ScareDpiHelp.ScaleDipPro;
                }
                return -1;
            }
        }


        /// <summary>
        /// Example: with ScaleDipPro 120 and MaximumSize 500x400, the limit becomes 600x480 (adding
        /// rounded 20%) before Scale grows the form by the same factor, so the larger size is not
        /// clipped by the old limit.
        /// </summary>
        protected void ScaleForm()
        {
            if (!IsScaled)
            {
                if (ScaleDipPro >= 120)
                {
                    this.AutoScaleMode = AutoScaleMode.Inherit;
                    // A zero width means no maximum, so the size is left untouched; height is
                    // grown only when width is set.
                    if (this.MaximumSize.Width > 0)
                    {
                        int width = this.MaximumSize.Width + CommonHelper.Convert2Int(Math.Round((this.MaximumSize.Width * 0.2), 0));
                        int height = this.MaximumSize.Height + CommonHelper.Convert2Int(Math.Round((this.MaximumSize.Height * 0.2), 0));

                        this.MaximumSize = new Size(width, height);
                    }

                    this.Scale(new SizeF(1.2f, 1.2f));
                    ScaleDeepFLOW(this);
                    // Marks the form scaled so later calls, such as after isLoaded is reset, do
                    // not multiply the size again.
                    m_IsScaled = true;
                }

            }
        }
        /// <summary>
        /// 遍历所有Control
        /// </summary>
        /// <param name="pControl"></param>
        protected void ScaleDeepFLOW(Control pControl)
        {
            // Walks every descendant recursively; the match is by short type name, so subclasses
            // of CTabControl, whose names differ, are not adjusted.
            if (pControl.Controls.Count > 0)
            {
                foreach (Control control in pControl.Controls)
                {
                    if (control.GetType().Name == typeof(CTabControl).Name)
                    {
                        CTabControl tabControl = control as CTabControl;
                        // Only the tab item height is scaled through ChangToScale; the width is
                        // kept.
                        tabControl.ItemSize = new Size(tabControl.ItemSize.Width, ScareDpiHelp.ChangToScale(tabControl.ItemSize.Height));
                    }
                    ScaleDeepFLOW(control);
                }
            }
        }


        /// <summary>
        /// Handled keys return true only when a button is clicked; Escape without a cancel button
        /// and Ctrl+M fall through to base.ProcessCmdKey after acting.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!this.DesignMode)
            {
                if (keyData == Keys.F8)
                {
                     
                    // AcceptButton is an IButtonControl; if it is not a Button, F8 is passed on
                    // unhandled.
                    Button acceptButton = this.AcceptButton as Button;
                    if (acceptButton != null)
                    {
                        acceptButton.PerformClick();
                        return true;
                    }
                }
                else if (keyData == Keys.Escape)
                {
                    Button cancelButton = this.CancelButton as Button;
                    if (cancelButton != null)
                    {
                        cancelButton.PerformClick();
                        return true;
                    }
                    this.Close();
                }
                else if (keyData == (Keys.M | Keys.Control))
                {

                    CMessageBox.Show(CommonHelper.GetAssemblyInfo(this));
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #region 项目专用

        #region 通用的数据表格格式化方法
        /// <summary>
        /// 45286 -将本位金额，本位币，税额转由txnhead的amtsET 格式
        /// </summary>
        public int _proAmtLen = -1;


        /// <summary>
        /// 设置转换金额小数长度
        /// </summary>
        /// <param name="amtlen"></param>
        public void SetProAmtLen(int amtlen)
        {
            this._proAmtLen = amtlen;
        }
        /// <summary>
        /// 增加数据列格式化事件 2015/08/27
        /// </summary>
        /// <param name="pFieldList">数据列名列表</param>
        /// <param name="pGrid">DataGrid控件</param>
        public void AddAmtFieldEvent(string[] pFieldList, CDataGrid pGrid)
        {
            // Each name is looked up in the grid's table style; names without a column style are
            // skipped.
            CGridTextBoxColumn amtCol = null;
            foreach (string field in pFieldList)
            {
                amtCol = (CGridTextBoxColumn)pGrid.DBGridTableStyle.GridColumnStyles[field];
                if (amtCol != null)
                {
                    // Removing before adding keeps repeated calls from attaching the same handler
                    // twice.
                    amtCol.FormatText -= new FormatTextEventHandler(_amtColumnStyle_FormatText);
                    amtCol.FormatText += new FormatTextEventHandler(_amtColumnStyle_FormatText);

                    amtCol.EnterCell -= new ColumnEventHandler(_amtColumnStyle_EnterCell);
                    amtCol.EnterCell += new ColumnEventHandler(_amtColumnStyle_EnterCell);
                }
            }
        }

        /// <summary>
        /// 金额列格式化事件 2015/08/27
        /// </summary>
        private void _amtColumnStyle_FormatText(object sender, FormatTextArgs e)
        {
            // Rows whose table has no CUR_ID column keep their default display.
            if (e.Current.Row.Table.Columns.Contains("CUR_ID"))
            {
                if (e.ValueMember == null || e.ValueMember.ToString() == "")
                {
                    return;
                }
                CGridTextBoxColumn a = sender as CGridTextBoxColumn;

                // Blank currency or an AMTN column uses base digits. Example: _proAmtLen 2 and
                // value 1234.5 give "1,234.50" in a culture with comma grouping; otherwise POI_WBA
                // digits apply.
                if (string.IsNullOrEmpty(e.Current["CUR_ID"].ToString()) || a.ColumnName.StartsWith("AMTN"))
                {
                    if (_proAmtLen >= 0)
                        e.DisplayMember = Convert.ToDecimal(e.Current[a.ColumnName].ToString()).ToString("N" + _proAmtLen);
                    else
                        e.DisplayMember = Convert.ToDecimal(e.Current[a.ColumnName].ToString()).ToString("N" +   Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                }
                else 
                {
                    e.DisplayMember = Convert.ToDecimal(e.Current[a.ColumnName].ToString()).ToString("N" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA);
                }
            }
        }

        /// <summary>
        /// 金额列格式化事件 2015/08/27（获取焦点时格式化小数点）
        /// </summary>
        private void _amtColumnStyle_EnterCell(object sender, CColumnEventArgs e)
        {
            // Applies the same digit rules as FormatText, but by setting the Format of the whole
            // column from the row being entered, so editing shows the same precision.
            if (e.CurrentRowView.Row.Table.Columns.Contains("CUR_ID"))
            {
                CGridTextBoxColumn a = sender as CGridTextBoxColumn;
                if (string.IsNullOrEmpty(e.CurrentRowView["CUR_ID"].ToString()) || a.ColumnName.StartsWith("AMTN"))
                {
                    if (_proAmtLen >= 0)
                        a.Format = "N" + _proAmtLen;
                    else
                        a.Format = "N" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
                }
                else
                {
                    a.Format = "N" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA;
                }
            }
        }

        /// <summary>
        /// 根据 ColumnChanging事件 参数，返回本位币或外币对应的小数长度
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected int GetBaseWBDigits(DataColumnChangeEventArgs e, string pTableName, string pCurIdField)
        {
            // Only a blank (after trimming) currency in the named table gives POI_AMT; any other
            // table, or a filled currency, gives POI_WBA.
            if (e.Row.Table.TableName == pTableName && string.IsNullOrEmpty(e.Row[pCurIdField].ToString().Trim() ))
            {
                return Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
            }
            else
            {
                return Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA;
            }

        }

        /// <summary>
        /// 根据 ColumnChanging事件 参数，返回本位币或外币对应的小数长度(453286调整)
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected int GetBaseBWBDigits(DataColumnChangeEventArgs e, string pTableName, string pCurIdField)
        {
            // Ignores the currency field: the named table gets _proAmtLen once it is set, every
            // other case gets POI_AMT.
            if (e.Row.Table.TableName == pTableName && _proAmtLen>=0)
            {
                return _proAmtLen;
            }
            else
            {
                return Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
            }

        }
        /// <summary>
        /// 币别改变时设置单据身数据，以重算金额
        /// </summary>
        /// <param name="pFieldList"></param>
        protected void ChangeDtlCurId(CColumnEventArgs e, string[] pFieldList)
        {
            // Writing each value back to itself through the row view sets the underlying DataRow
            // field, which raises its column-change events so handlers recompute amounts for the
            // new currency.
            foreach (string field in pFieldList)
            {
                e.CurrentRowView[field] = e.CurrentRowView[field];
            }
        }

        #endregion
        #endregion

        private void CMForm_Load(object sender, EventArgs e)
        {

        }

        #region Designer生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Text = "CMForm";
        }


        #endregion
        #endregion

    }
}
