/*
 * Turns a user's filter entry into a query condition for a field, in one of two modes held by two
 * panels of which only one is visible: a start–end range in txtStart and txtEnd, or a list of
 * values in txtMul. The visible panel decides the mode for IsEmpty and GetCondition, and btnSwitch
 * or MulVisible flips it. The lookup buttons open a query window or a multi-select form, each
 * restricted by GetQwinCondition, which combines a linked DateFilter range with the fixed
 * QWinCondition text. On load the control reads the source type of its query window and builds an
 * optional context menu whose items can retarget the lookup settings before opening it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class FilterControl : CContainer
    {
        /// <summary>
        /// Source type of the query window named by queryWinID, read once in FilterControl_Load;
        /// SqlConn sends lookup restrictions as SQLWhere, any other value as RowFilter.
        /// </summary>
        private ESourceType queryWinType;
        /// <summary>
        /// Raw menu definitions; each entry is comma-separated: resource key of the caption, then
        /// optional QueryWinID, DateFldName, MulFormDisplayFields and ReturnFieldName.
        /// </summary>
        private String[] menuItemSets;
        private CContextMenu popupMenu;
        private String queryWinID;
        private String mulFormDisplayFields;
        private bool mulFormHasNullValue;
        private DateFilter dateFilter;
        private String dateFldName;
        private String qWinCondition;
        private String returnFieldName;

        public FilterControl()
        {
            InitializeComponent();
            // For any UI culture other than zh-TW or zh-CN the title column grows from its
            // designed 120 to 150 pixels and the control from 400x27 to 420x22.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() != "zh-TW" &&
                System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() != "zh-CN")
            {
                tableLayoutPanel1.ColumnStyles[0].Width = 150f;
                this.Size = new System.Drawing.Size(420, 22);
            }
        }

        [Description("过滤条件标题名称")]
        [Category("OnlineERP")]
        [Localizable(true)]
        [Browsable(true)]
        public String Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }

        [Description("过滤条件标题名称2")]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Localizable(true)]
        public String LblTO
        {
            get
            {
                return lblTo.Text;
            }
            set
            {
                lblTo.Text = value;
            }
        }

        [Description("弹出菜单的设置；格式：（菜单资源字符串,QueryWinId,DateFldName,MulFormDisplayFields,SelectField")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public String[] MenuItemSets
        {
            get
            {
                return menuItemSets;
            }
            set
            {
                menuItemSets = value;
            }
        }

        [Browsable(false)]
        public CContextMenu PopupMenu
        {
            get
            {
                return popupMenu;
            }
            // Shared by all three boxes so a right-click on any of them shows the same menu, and
            // menu_Click finds the clicked box through SourceControl.
            set
            {
                popupMenu = value;
                this.txtStart.PopupMenu = popupMenu;
                this.txtEnd.PopupMenu = popupMenu;
                this.txtMul.PopupMenu = popupMenu;
            }
        }

        [Description("QueryWinID")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public String QueryWinID
        {
            get
            {
                return queryWinID;
            }
            // Only the range boxes receive the ID; the multi-select form gets queryWinID when
            // txtMul_ButtonClick builds it, and queryWinType is not re-read here.
            set
            {
                queryWinID = value;
                this.txtStart.QueryWinID = queryWinID;
                this.txtEnd.QueryWinID = queryWinID;
            }
        }

        [Description("多选窗体要显示的字段；多个字段用“;”分割")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public String MulFormDisplayFields
        {
            get
            {
                return mulFormDisplayFields;
            }
            set
            {
                mulFormDisplayFields = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Category("OnlineERP")]
        [Description("多选窗体是否含IsNull选项")]
        public bool MulFormHasNullValue
        {
            get
            {
                return mulFormHasNullValue;
            }
            set
            {
                mulFormHasNullValue = value;
            }
        }

        [Description("设置QueryWin查询日期区间所关联的控件")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public DateFilter DateFilter
        {
            get
            {
                return dateFilter;
            }
            set
            {
                dateFilter = value;
            }
        }

        [Description("设置QueryWin查询日期区间的日期字段名")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public String DateFldName
        {
            get
            {
                return dateFldName;
            }
            set
            {
                dateFldName = value;
            }
        }

        [Description("QueryWin查询的附加条件")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public String QWinCondition
        {
            get
            {
                // Always returns at least one space, even when no condition is set, so callers
                // must trim before testing for emptiness, as GetQwinCondition does.
                return " " + qWinCondition;
            }
            set
            {
                qWinCondition = value;
            }
        }

        [Description("要返回的字段")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public String ReturnFieldName
        {
            get
            {
                return returnFieldName;
            }
            set
            {
                // Pushed to all three boxes and also used as SelectField of the multi-select form.
                returnFieldName = value;
                this.txtStart.ReturnFieldName = returnFieldName;
                this.txtEnd.ReturnFieldName = returnFieldName;
                this.txtMul.ReturnFieldName = returnFieldName;
            }
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // In range mode the filter counts as empty only when both ends are blank; one
                // filled end makes it non-empty.
                if (pnlStaToEnd.Visible)
                {
                    return string.IsNullOrEmpty(txtStart.Text) && string.IsNullOrEmpty(txtEnd.Text);
                }
                else
                {
                    return string.IsNullOrEmpty(txtMul.Text);
                }
            }
        }

        public String StartText
        {
            get
            {
                return this.txtStart.Text;
            }
            set
            {
                this.txtStart.Text = value;
            }
        }

        public String EndText
        {
            get
            {
                return this.txtEnd.Text;
            }
            set
            {
                this.txtEnd.Text = value;
            }
        }

        public String MulText
        {
            get
            {
                return this.txtMul.Text;
            }
            set
            {
                this.txtMul.Text = value;
            }
        }

        public bool MulVisible
        {
            get
            {
                return pnlMul.Visible;
            }
            set
            {
                // Keeps the two panels mutually exclusive, because IsEmpty and GetCondition pick
                // the mode from pnlStaToEnd.Visible alone.
                pnlMul.Visible = value;
                pnlStaToEnd.Visible = !value;
            }
        }

        public void ClearText()
        {
            // Clears both modes' text, not only the visible one.
            this.txtStart.Text = string.Empty;
            this.txtEnd.Text = string.Empty;
            this.txtMul.Text = string.Empty;
        }

        public string GetCondition(string fldName)
        {
            string strResult = string.Empty;
            // Range mode passes both ends, either of which may be blank, to
            // MrpComm.FormatBToECondition; list mode passes txtMul's text to
            // MrpComm.FormatInCondition.
            if (pnlStaToEnd.Visible)
            {
                strResult = MrpComm.FormatBToECondition(fldName, txtStart.Text, txtEnd.Text);
            }
            else
            {
                strResult = MrpComm.FormatInCondition(fldName, txtMul.Text);
            }
            return strResult;
        }

        private void btnSwitch_Click(object sender, EventArgs e)
        {
            // Toggles between modes without clearing either box, so text entered in the hidden
            // mode survives and reappears after switching back.
            if (pnlStaToEnd.Visible)
            {
                pnlStaToEnd.Visible = false;
                pnlMul.Visible = true;
            }
            else
            {
                pnlStaToEnd.Visible = true;
                pnlMul.Visible = false;
            }
        }

        private void txtMul_ButtonClick(object sender, EventArgs e)
        {
            // The using block disposes the form once the dialog closes, so every setting must be
            // assigned before ShowDialog.
            using (CMultiSelectForm mulF = new CMultiSelectForm())
            {
                mulF.QueryWinID = this.queryWinID;
                mulF.HasNullValue = mulFormHasNullValue;
                string condition = GetQwinCondition();
                // An empty restriction leaves the form's SQLWhere and RowFilter unassigned.
                if (!string.IsNullOrEmpty(condition))
                {
                    if (queryWinType == ESourceType.SqlConn)
                    {
                        mulF.SQLWhere = condition;
                    }
                    else
                    {
                        mulF.RowFilter = condition;
                    }
                }
                if (!string.IsNullOrEmpty(returnFieldName))
                {
                    mulF.SelectField = returnFieldName;
                }
                if (!string.IsNullOrEmpty(mulFormDisplayFields))
                {
                    // For example "Code;Name" becomes the two display fields Code and Name.
                    string[] fields = mulFormDisplayFields.Split(';');
                    if (fields.Length > 0)
                    {
                        mulF.DisplayFields = fields;
                    }
                }
                mulF.CreateByTextBox = true;
                // Preloading the current text lets the form start from the existing selection;
                // only a Yes result writes the new value back, any other result keeps the old
                // text.
                mulF.ReturnValue = this.txtMul.Text;
                if (mulF.ShowDialog() == DialogResult.Yes)
                {
                    this.txtMul.Text = mulF.ReturnValue;
                }
            }
        }

        private void FilterControl_Load(object sender, EventArgs e)
        {
            // Skipped at design time, so the registry lookup and menu building only happen at run
            // time.
            if (!this.DesignMode)
            {
                CommonHelper.SetText2NextControl(new object[] { this.txtStart }, new object[] { this.txtEnd });

                // Read here; menu_Click reads it again when it changes QueryWinID.
                queryWinType = QueryWinHelper.ItemManager[queryWinID].SourceType;

                if (menuItemSets != null)
                {
                    CContextMenu cMenu = new CContextMenu();

                    MenuItem item;
                    String[] array;
                    foreach (String itemStr in menuItemSets)
                    {
                        // Example: "CapKey,QW2,DocDate" gives a caption from resource CapKey and a
                        // Tag of three strings; missing trailing parts are tolerated by the length
                        // checks in menu_Click.
                        array = itemStr.Split(',');
                        item = new MenuItem(ResourceHelper.ResourceManager[array[0]], menu_Click);
                        item.Tag = array;
                        cMenu.MenuItems.Add(item);
                    }

                    // Assigned through the property so the new menu reaches all three boxes.
                    this.PopupMenu = cMenu;
                }
            }
        }

        private void menu_Click(object sender, EventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;

            // SourceControl is the box the menu was opened on; if it is not a CTextBox4Button the
            // click does nothing.
            CTextBox4Button cText = menuItem.GetContextMenu().SourceControl as CTextBox4Button;
            if (cText != null)
            {
                String[] set = (String[])menuItem.Tag;
                int leng = set.Length;
                // Each later position overrides a setting only when present and non-empty, and the
                // change persists for later lookups. Example: Tag {"Cap","QW2","","A;B"} sets
                // QueryWinID to QW2 and MulFormDisplayFields to "A;B", keeps DateFldName, and
                // leaves ReturnFieldName alone because leng is 4.
                if (leng > 1 && !String.IsNullOrEmpty(set[1]))
                {
                    QueryWinID = set[1];
                    queryWinType = QueryWinHelper.ItemManager[queryWinID].SourceType;
                }
                if (leng > 2 && !String.IsNullOrEmpty(set[2]))
                {
                    DateFldName = set[2];
                }
                if (leng > 3 && !String.IsNullOrEmpty(set[3]))
                {
                    MulFormDisplayFields = set[3];
                }
                if (leng > 4 && !String.IsNullOrEmpty(set[4]))
                {
                    ReturnFieldName = set[4];
                }
                // Dispatches by the box's Name; txtStart and txtEnd share the range handler.
                if (cText.Name == "txtMul")
                {
                    txtMul_ButtonClick(cText, e);
                }
                else
                {
                    txtStartEnd_ButtonClick(cText, e);
                }
            }
        }

        private void txtStartEnd_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button cText = sender as CTextBox4Button;
            if (cText != null)
            {
                // The restriction is rebuilt on every click so it follows the current date filter
                // values.
                string condition = GetQwinCondition();
                if (!string.IsNullOrEmpty(condition))
                {
                    if (queryWinType == ESourceType.SqlConn)
                    {
                        cText.SQLWhere = condition;
                    }
                    else
                    {
                        cText.RowFilter = condition;
                    }
                }
                else
                {
                    cText.SQLWhere = String.Empty;
                    cText.RowFilter = String.Empty;
                }
                cText.ShowQueryForm(false);
            }
        }

        private String GetQwinCondition()
        {
            // This local shadows the field of the same name; the field's text is read only through
            // the QWinCondition property below.
            String qWinCondition = String.Empty;
            // The date part is added only when a filter control is linked, a date field is named
            // and the filter holds a value; the source type picks the SQL or the local form of the
            // condition.
            if (dateFilter != null && !String.IsNullOrEmpty(dateFldName) && !dateFilter.IsEmpty)
            {
                if (queryWinType == ESourceType.SqlConn)
                {
                    qWinCondition += DateFilter.GetConditionForSql(DateFldName, false);
                }
                else
                {
                    qWinCondition += dateFilter.GetConditionForLocal(DateFldName, false);
                }
            }
            // Trim is needed because the property always prepends a space.
            if (!string.IsNullOrEmpty(QWinCondition.Trim()))
            {
                // Example: date part D and QWinCondition set to "Flag=1" give "D AND  Flag=1", the
                // double space coming from the property; with a null or empty date filter the
                // result is " Flag=1".
                if (!String.IsNullOrEmpty(qWinCondition))
                {
                    qWinCondition = qWinCondition + " AND " + QWinCondition;
                }
                else
                {
                    qWinCondition += QWinCondition;
                }
            }
            return qWinCondition;
        }
    }
}
