/*
 * Lets the user pick a saved template for the current program and copy it into the document being
 * edited. InitDataSource fetches the candidate rows once, limited to the program and to rows owned
 * by the logged-in user or flagged public. The load handler and the search button then filter that
 * table in memory with DataTable.Select and work out a page count. The navigation handler moves
 * the current page, and FillMB lays out up to nine picture controls in a three-by-three grid.
 * Clicking a picture runs the copy and closes the form with OK. InitDataSource is expected to run
 * before the form loads, because the load handler filters m_dtSource.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMBilMbSelector 的摘要说明。
    /// </summary>
    public class CMBilMbSelector : Priratec.Windows.Forms.CMForm
    {
        /// <summary>
        /// Holds every candidate row fetched by InitDataSource; searches only narrow this table and
        /// never query again.
        /// </summary>
        private DataTable m_dtSource = null;
        /// <summary>
        /// Holds the rows that match the latest search; FillMB cuts pages of nine out of this
        /// array.
        /// </summary>
        private DataRow[] m_CurRows = null;
        #region 自定义属性
        /// <summary>
        /// Pages are numbered from 1 once shown; 0 means nothing is shown yet, which lets a First
        /// event through after a new search.
        /// </summary>
        private int _curPage = 0;
        private int _totlePage = 0;
        /// <summary>
        /// Holds the page label's designer text, which SetPageInfo uses as a format string with the
        /// current page and page count as its two arguments.
        /// </summary>
        private string _showPage = "";
        private System.Data.DataSet _editDataSet;
        private Priratec.Windows.Forms.Interface.IKey _keyCtrl;
        private string _dataMember;
        private Priratec.Windows.Forms.CUserControl _cUserControl;
        private string needSave;
        private string m_PGM;
        private string m_BilTitle;

        /// <summary>
        /// FillMB looks up a picture control here by the row's ITM_SHOW value before building a new
        /// one.
        /// </summary>
        private Dictionary<string, CMbPicSelector> m_ListPics = new Dictionary<string, CMbPicSelector>();
        #endregion 自定义属性

        public CMBilMbSelector()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // The text is captured before the first SetPageInfo call, because that call overwrites
            // lblPage.Text and the format would be lost.
            _showPage = this.lblPage.Text;
        }
        #region 自定义属性
        public Priratec.Windows.Forms.Interface.IKey KeyControl
        {
            get { return _keyCtrl; }
            set { _keyCtrl = value; }
        }

        public Priratec.Windows.Forms.CUserControl UserControl
        {
            get { return _cUserControl; }
            set { _cUserControl = value; }
        }
        /// <summary>
        /// Passed unchanged to the copy routine when a template is chosen.
        /// </summary>
        public string NeedSave
        {
            get { return needSave; }
            set { needSave = value; }
        }

        /// <summary>
        /// Program code that InitDataSource uses to restrict the templates.
        /// </summary>
        public string PGM
        {
            get { return m_PGM; }
            set { m_PGM = value; }
        }

        /// <summary>
        /// Shown as the caption of the btnCancel label when the form loads.
        /// </summary>
        public string BilTitle
        {
            get { return m_BilTitle; }
            set { m_BilTitle = value; }
        }
        #endregion 自定义属性

        #region 自定义函数
        /// <summary>
        /// Returns true only when the first returned table has at least one row; otherwise
        /// m_dtSource keeps its earlier value, which is null on the first call. ISNULL makes a
        /// missing CHK_PUBLIC count as not public.
        /// </summary>
        public bool InitDataSource()
        {
            Dictionary<string, object> CMD = new Dictionary<string, object>();
            CMD.Add("SQLWhere", " PGM = '"+EscapeQuote(this.PGM)+"' AND (USR = '"+EscapeQuote(LoginUserHelper.USERID)+"' or ISNULL(CHK_PUBLIC,'')='T') ");
            PriratecDataSet dsResult = new PriratecDataSet();
            dsResult = CDataSetDataManager.GetDataSet("BillCopy.rem", CMD);
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                this.m_dtSource = dsResult.Tables[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// 单引号转义
        /// </summary>
        private static string EscapeQuote(string pValue)
        {
            // Doubles each single quote so the value stays inside one quoted literal, e.g. a'b
            // becomes a''b; null becomes an empty string.
            return pValue == null ? "" : pValue.Replace("'", "''");
        }
        #endregion 自定义函数


        #region 属性
        #endregion 属性


        #region 方法

        #region 页面加载事件
        /// <summary>
        /// The empty filter in Search selects every row. Because _curPage is still 0, the First
        /// event moves to page 1 and draws it.
        /// </summary>
        private void CMBilMbSelector_Load(object sender, System.EventArgs e)
        {
            this.btnCancel.Text = this.BilTitle;
            this.lblMbType.Text = ResourceHelper.ResourceManager.GetResource("SYS.SETDEFVALUES_DRP.MB_TYPE");
            this.lblRem.Text = ResourceHelper.ResourceManager.GetResource("SYS.SETDEFVALUES_DRP.REM");
            this.gpMBSel.Text = ResourceHelper.ResourceManager.GetResource("SYS.SETDEFVALUES_DRP.BIL_MBSEL");
            Search("");
            //页码控制
            cNaviButton1_NaviButton(null, new CNaviButtonEventArgs(ENaviButtonEventType.First));
        }
        #endregion 页面加载事件
        #endregion 方法

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                foreach (CMbPicSelector pic in m_ListPics.Values)
                {
                    pic.Dispose();
                }
                m_ListPics.Clear();
            }
            base.Dispose(disposing);
        }

        #region 代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMBilMbSelector));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.lblRem = new Priratec.Windows.Forms.CLabel();
            this.panel4 = new Priratec.Windows.Forms.CPanel();
            this.gpMBSel = new System.Windows.Forms.GroupBox();
            this.panMB = new Priratec.Windows.Forms.CPanel();
            this.cNaviButton1 = new Priratec.Windows.Forms.CNaviButton();
            this.lblPage = new Priratec.Windows.Forms.CLabel();
            this.lblMbType = new Priratec.Windows.Forms.CLabel();
            this.txtMB_Type = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtRem = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnCancel = new Priratec.Windows.Forms.CLabel();
            this.panSearch = new Priratec.Windows.Forms.CPanel();
            this.btnSearch = new Priratec.Windows.Forms.CLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gpMBSel.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.panSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRem, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMbType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMB_Type, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRem, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.cPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panSearch, 5, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cPanel1
            // 
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.BackColor = System.Drawing.Color.Transparent;
            this.cPanel1.Controls.Add(this.cLabel3);
            this.cPanel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cPanel1.Name = "cPanel1";
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            this.cLabel3.Click += new System.EventHandler(this.btnCancel_Click);
            this.cLabel3.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            this.cLabel3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_MouseMove);
            // 
            // lblRem
            // 
            resources.ApplyResources(this.lblRem, "lblRem");
            this.lblRem.BorderColor = System.Drawing.Color.Empty;
            this.lblRem.Name = "lblRem";
            this.lblRem.UseCompatibleTextRendering = true;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.panel4, 6);
            this.panel4.Controls.Add(this.gpMBSel);
            this.panel4.Controls.Add(this.cNaviButton1);
            this.panel4.Controls.Add(this.lblPage);
            this.panel4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // gpMBSel
            // 
            this.gpMBSel.Controls.Add(this.panMB);
            resources.ApplyResources(this.gpMBSel, "gpMBSel");
            this.gpMBSel.Name = "gpMBSel";
            this.gpMBSel.TabStop = false;
            // 
            // panMB
            // 
            this.panMB.BackColor = System.Drawing.Color.Transparent;
            this.panMB.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panMB, "panMB");
            this.panMB.Name = "panMB";
            // 
            // cNaviButton1
            // 
            this.cNaviButton1.BackColor = System.Drawing.Color.Transparent;
            this.cNaviButton1.BtnShape = BtnShape.TaiwanSymbol;
            this.cNaviButton1.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.cNaviButton1, "cNaviButton1");
            this.cNaviButton1.Name = "cNaviButton1";
            this.cNaviButton1.NaviButtonType = ENaviButtonType.Free;
            this.cNaviButton1.NaviButton += new NaviButtonEventHandler(this.cNaviButton1_NaviButton);
            // 
            // lblPage
            // 
            this.lblPage.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblPage, "lblPage");
            this.lblPage.Name = "lblPage";
            this.lblPage.UseCompatibleTextRendering = true;
            // 
            // lblMbType
            // 
            resources.ApplyResources(this.lblMbType, "lblMbType");
            this.lblMbType.BorderColor = System.Drawing.Color.Empty;
            this.lblMbType.Name = "lblMbType";
            this.lblMbType.UseCompatibleTextRendering = true;
            // 
            // txtMB_Type
            // 
            resources.ApplyResources(this.txtMB_Type, "txtMB_Type");
            this.txtMB_Type.BackColor = System.Drawing.SystemColors.Window;
            this.txtMB_Type.BilNo = null;
            this.txtMB_Type.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.ALL;
            this.txtMB_Type.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMB_Type.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtMB_Type.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtMB_Type.ConditionType = Priratec.Windows.Forms.EConditionType.Equal;
            this.txtMB_Type.CustomLocalDataJoin = null;
            this.txtMB_Type.CustomQueryWinItem = null;
            this.txtMB_Type.Name = "txtMB_Type";
            this.txtMB_Type.QueryWinID = "BILL_MB_TYPE";
            this.txtMB_Type.SearchCaseSensitive = false;
            this.txtMB_Type.TabStop = false;
            this.txtMB_Type.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtMB_Type_FormatString);
            this.txtMB_Type.Leave += new System.EventHandler(this.txtMB_Type_Leave);
            // 
            // txtRem
            // 
            this.txtRem.BorderColor = System.Drawing.Color.Empty;
            this.txtRem.Enter2Tab = true;
            this.txtRem.FormatNullText = true;
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.Name = "txtRem";
            // 
            // cPanel2
            // 
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.cPanel2, 2);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cPanel2.Name = "cPanel2";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Empty;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            this.btnCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_MouseMove);
            // 
            // panSearch
            // 
            resources.ApplyResources(this.panSearch, "panSearch");
            this.panSearch.BackColor = System.Drawing.Color.Transparent;
            this.panSearch.Controls.Add(this.btnSearch);
            this.panSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panSearch.Name = "panSearch";
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseCompatibleTextRendering = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            this.btnSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_MouseMove);
            // 
            // CMBilMbSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.InitializeFieldDesign = false;
            this.Name = "CMBilMbSelector";
            this.Load += new System.EventHandler(this.CMBilMbSelector_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.gpMBSel.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.panSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion 代码

        #endregion
        #region 自定义方法

        #region 查询事件
        /// <summary>
        /// An unknown template type stops the search; CheckMbType has already warned the user and
        /// cleared the field.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            string StrWhere = "";
            if (!CheckMbType(this.txtMB_Type.Text.Trim()))
            {
                return;
            }
            if (this.txtMB_Type.Text.Trim() != "")
            {
                StrWhere = StrWhere + " AND MB_TYPE = '" + EscapeQuote(this.txtMB_Type.Text.Trim()) + "' ";
            }
            if (this.txtRem.Text.Trim() != "")
            {
                StrWhere = StrWhere + " AND REM LIKE '%" + CMPgmSelecter.EscapeLikeValue(this.txtRem.Text.Trim()) + "%' ";
            }
            // Each condition starts with AND, so "1=1" is put in front to make a valid expression.
            // For example, type A and remark x give " 1=1  AND MB_TYPE = 'A'  AND REM LIKE '%x%'
            // ". With no conditions the filter stays empty and selects all rows.
            if (StrWhere.Trim() != "")
            {
                StrWhere = " 1=1 " + StrWhere;
            }
            Search(StrWhere);
            // Resetting to 0 stops the First handler from returning early when page 1 is already
            // shown; without it the grid would keep the previous search's rows.
            this._curPage = 0;
            cNaviButton1_NaviButton(null, new CNaviButtonEventArgs(ENaviButtonEventType.First));
        }

        /// <summary>
        /// Only recomputes the matching rows and the page count; the caller must reset and redraw
        /// the page.
        /// </summary>
        private void Search(string pWhere)
        {
            this.m_CurRows = this.m_dtSource.Select(pWhere);
            SetTotalPage(this.m_CurRows.Length);
        }
        #endregion 查询事件

        #region 页码切换事件
        /// <summary>
        /// Each button keeps the page within 1 to _totlePage and returns without redrawing when no
        /// move is possible. Other event types fall through and redraw the current page. With no
        /// matches _totlePage is 0, so First still sets page 1 and FillMB leaves the panel empty.
        /// </summary>
        private void cNaviButton1_NaviButton(object sender, CNaviButtonEventArgs e)
        {
            if (e.EventType == ENaviButtonEventType.First)
            {
                if (_curPage != 1)
                {
                    this._curPage = 1;
                }
                else
                {
                    return;
                }
            }
            else if (e.EventType == ENaviButtonEventType.Last)
            {
                if (_curPage != _totlePage)
                {
                    this._curPage = _totlePage;
                }
                else
                {
                    return;
                }
            }
            else if (e.EventType == ENaviButtonEventType.Next)
            {
                if (_curPage + 1 <= _totlePage)
                {
                    this._curPage += 1;
                }
                else
                {
                    return;
                }
            }
            else if (e.EventType == ENaviButtonEventType.Previous)
            {
                if (_curPage - 1 >= 1)
                {
                    this._curPage -= 1;
                }
                else
                {
                    return;
                }
            }
            SetPageInfo();
            FillMB(this._curPage);
        }

        private void SetPageInfo()
        {
            this.lblPage.Text = string.Format(this._showPage, this._curPage.ToString(), this._totlePage.ToString());
            
        }

        private void SetTotalPage(int pTotalCount)
        {
            // Ceiling division by nine: 20 rows give 2 full pages plus a remainder of 2, so 3
            // pages; 18 rows give 2; 0 rows give 0.
            int ShowCount = 9;//每页显示的笔数
            int Add1 = 0;
            int TempCount = (pTotalCount / ShowCount);//计算总页数
            if ((pTotalCount % ShowCount) > 0)
            {
                Add1 = 1;
            }
            this._totlePage = TempCount + Add1;
        }
        #endregion 页码切换事件

        #region 显示模板
        /// <summary>
        /// Clearing first removes the previous page's pictures. Page 2 covers indexes 9 to 17. With
        /// 20 rows, page 3 starts at 18 and end is capped at 20.
        /// </summary>
        private void FillMB(int pPage)
        {
            this.panMB.Controls.Clear();
            //从何列开始
            int start = (pPage - 1) * 9;
            if (this.m_CurRows == null || start < 0 || start >= this.m_CurRows.Length)//没值或超出范围
            {
                return;
            }
            //到何列结束
            int end = start + 9;
            if ((this.m_CurRows.Length - start) < 9)
            {
                end = this.m_CurRows.Length;
            }
            DataRow rowMb = null;
            CMbPicSelector cPic = null;
            // Pictures step 250 to the right; after the third and sixth one x resets to 10 and y
            // grows by 125, giving three rows at y 0, 125 and 250.
            int x = 10;
            int y = 0;
            int i = 1;
            for (int j = start; j < end; j++)
            {
                rowMb = m_CurRows[j];
                if (this.m_ListPics.ContainsKey(rowMb["ITM_SHOW"].ToString()))
                {
                    cPic = this.m_ListPics[rowMb["ITM_SHOW"].ToString()];
                }
                else
                {
                    cPic = new CMbPicSelector();
                    cPic.oClickCallBack = Pic_ClickHandler;
                    // int.Parse throws if ITM is not numeric text.
                    cPic.InitData(rowMb["USR"].ToString(), rowMb["PGM"].ToString(), int.Parse(rowMb["ITM"].ToString()), rowMb["REM"].ToString(), rowMb["CONTENT"]);
                    this.m_ListPics[rowMb["ITM_SHOW"].ToString()] = cPic;
                }
                cPic.Left = x;
                cPic.Top = y;

                this.panMB.Controls.Add(cPic);
                cPic.Refresh();
                if (i == 3 || i == 6)
                {
                    x = 10;
                    y += 125;
                }
                else
                {
                    x = x + 250;
                }
                i++;
            }


        }
        #endregion 显示模板

        #region 模板点击
        /// <summary>
        /// Called by a picture control with the template's content. The `as` cast passes null when
        /// the key control is not a CHBKEY. Setting OK lets the caller tell that a copy happened,
        /// unlike btnCancel_Click, which only closes.
        /// </summary>
        private void Pic_ClickHandler(Priratec.Common.CommonVar.PriratecDataSet pdsContent)
        {
            CBilCopyBase.OnCopyProcess(this._keyCtrl as CHBKEY, pdsContent, needSave, _editDataSet, this._dataMember, this._cUserControl);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        #endregion 模板点击

        #region 返回
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            
        }
        #endregion 返回

        /// <summary>
        /// 按钮mouse_leave 事件
        /// </summary>
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            // Only labels placed inside a CPanel are wired to these handlers; the hover image
            // (btn1) and the normal image (btn) are swapped on the parent panel.
            CPanel cp = (sender as CLabel).Parent as CPanel;
            cp.BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.btn;
        }

        /// <summary>
        /// 按钮mouse_move 事件
        /// </summary>
        private void btn_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            CPanel cp = (sender as CLabel).Parent as CPanel;
            cp.BackgroundImage = global::Priratec.Windows.Forms.Properties.Resources.btn1;
        }

        #region 通路
        /// <summary>
        /// Formats the shown value through the BILL_MB_TYPE local data, using its NAME column.
        /// </summary>
        private void txtMB_Type_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("BILL_MB_TYPE").FormatString("NAME", e);
        }

        private void txtMB_Type_Leave(object sender, EventArgs e)
        {
            // The check runs only when the text changed since OldText, so leaving an unchanged
            // field does not repeat the warning.
            if (this.txtMB_Type.Text.Trim() != this.txtMB_Type.OldText.Trim())
            {
                CheckMbType(this.txtMB_Type.Text.Trim());
            }
        }

        /// <summary>
        /// 检查单据模板类别档是否存在
        /// </summary>
        private bool CheckMbType(string pMbType)
        {
            // An empty type is always accepted and means no type filter. Otherwise the code must
            // exist in the local BILL_MB_TYPE data; if not, the user is warned, the field is
            // cleared and focused, and false aborts the search.
            if (pMbType != "")
            {
                DataRow findRow = this.DataAssistant.LocalDataAssistant("BILL_MB_TYPE").Find(pMbType);
                //先到local里面找
                if (findRow == null)
                {
                    CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["SYS.BILL_MB_TYPE.TYPENO_NOTEXIST"], pMbType));
                    this.txtMB_Type.Text = "";
                    this.txtMB_Type.Focus();
                    return false;
                }
            }
            return true;
        }

        #endregion 通路
        #endregion 自定义方法

        #region 代码

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CLabel btnCancel;
        private Priratec.Windows.Forms.CLabel lblRem;
        private Priratec.Windows.Forms.CPanel panel4;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Container that FillMB clears and refills for each page.
        /// </summary>
        private Priratec.Windows.Forms.CPanel panMB;
        private Priratec.Windows.Forms.CNaviButton cNaviButton1;
        private Priratec.Windows.Forms.CLabel lblPage;
        private Priratec.Windows.Forms.CLabel lblMbType;
        private Priratec.Windows.Forms.CTextBox4Button txtMB_Type;
        private Priratec.Windows.Forms.CTextBox txtRem;
        private CPanel panSearch;
        private CLabel btnSearch;
        private CPanel cPanel1;
        /// <summary>
        /// cLabel3 is wired to the same click and hover handlers as btnCancel, so it also closes
        /// the form.
        /// </summary>
        private CLabel cLabel3;
        private System.Windows.Forms.GroupBox gpMBSel;
        
        #endregion 代码
    }
}
