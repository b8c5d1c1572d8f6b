/*
 * Prints the rows of one DataSet table as a paged grid report, with header, column captions, data
 * rows, footer and optional vertical borders. OnBeginPrint must run first: it resets the paging
 * state, copies and sorts the table named by DataMember into _ptrRows, and scales every
 * PrintField's print width to the printable page width. OnPrintPage then draws one page per call.
 * It draws the header (where PrintHeaderFields records each column's position), rows from
 * _ptrIndex onward until the page is full, and the footer, then uses the recorded positions for
 * border lines. _ptrIndex, _pageNo and _totalPages carry over between pages of the same job.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 打印数据集内容类
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(System.Drawing.Printing.PrintDocument))]
    [DesignTimeVisible(true)]
    public class CPrintDocument : PrintDocument
    {
        #region 变量

        /// <summary>
        /// 打印栏位集合
        /// </summary>
        private PrintField[] _printFields;
        
        /// <summary>
        /// 排序列名称集
        /// </summary>
        private string _sortColumns = string.Empty;

        /// <summary>
        /// 阶梯显示否
        /// </summary>
        private bool _ladderView = false;

        /// <summary>
        /// 数据成员
        /// </summary>
        private string _dataMember = string.Empty;
        
        /// <summary>
        /// 公司名称
        /// </summary>
        private string _company = string.Empty;

        /// <summary>
        /// 报表标题
        /// </summary>
        private string _caption = string.Empty;

        /// <summary>
        /// 打印日期
        /// </summary>
        private DateTime _printDate = DateTime.Today;

        /// <summary>
        /// 报表头参数数组
        /// </summary>
        private PrintParamater[] _printHeaders;

        /// <summary>
        /// 报表尾参数数组
        /// </summary>
        private PrintParamater[] _printTails;

        /// <summary>
        /// 是否绘制报表边框
        /// </summary>
        private bool _pageBorder = true;

        /// <summary>
        /// 数据源
        /// </summary>
        private DataSet _dsSource;

        /// <summary>
        /// 汇总背景否
        /// </summary>
        private bool _subTotalBG = false;

        /// <summary>
        /// 小计列名称集
        /// </summary>
        private string _subTotalColumns = string.Empty;

        /// <summary>
        /// 报表公司名称字体
        /// </summary>
        private Font _companyFont;

        /// <summary>
        /// 报表标题字体
        /// </summary>
        private Font _capionFont;

        /// <summary>
        /// 报表内容字体
        /// </summary>
        private Font _contentFont;

        /// <summary>
        /// 表尾字体
        /// </summary>
        private Font _tailFont;
        
        /// <summary>
        /// 分页DataRow数组
        /// </summary>
        private DataRow[] _ptrRows;

        /// <summary>
        /// 当前打印行索引
        /// </summary>
        private int _ptrIndex = 0;

        /// <summary>
        /// 起始页数
        /// </summary>
        private int _index = 1;

        /// <summary>
        /// 页计数
        /// </summary>
        private int _pageNo = 0;

        /// <summary>
        /// 总页数
        /// </summary>
        private int _totalPages = 0;

        /// <summary>
        /// 自当调整打印宽度
        /// </summary>
        private bool _autoSize = true;
        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public CPrintDocument()
        {
            // Only null fonts are filled, so fonts assigned later through the properties replace
            // these defaults.
            initFont();
            // Margins are in hundredths of an inch, so 39 on each side is roughly 0.39 inch;
            // OnBeginPrint subtracts them when computing the printable width.
            this.DefaultPageSettings.Margins = new Margins(39, 39, 39, 39);
        }

        #endregion
        #region 属性

        /// <summary>
        /// 自动调节打印大小
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("自动调节打印大小")]
        [Category("OnlineERP")]
        [Bindable(true)]
        public bool AutoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        [Browsable(false)]
        public int TotalPages
        {
            // Counted up once per page by OnPrintPage and reset to zero in OnBeginPrint, so the
            // value is complete only after a print or preview job has produced all its pages.
            get { return _totalPages; }
        }

        /// <summary>
        /// 绘制边框否
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("绘制边框否")]
        [Category("OnlineERP")]
        [Bindable(true)]
        public bool PageBorder
        {
            get { return _pageBorder; }
            set { _pageBorder = value; }
        }


        /// <summary>
        /// 统计背景否
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("统计背景否")]
        [Category("OnlineERP")]
        [Bindable(true)]
        public bool SubTotalBG
        {
            get { return _subTotalBG; }
            set { _subTotalBG = value; }
        }


        /// <summary>
        /// 报表标题字体
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [Description("报表标题字体设置")]
        [Category("OnlineERP")]
        public Font CaptionFont
        {
            get { return _capionFont; }
            set { _capionFont = value; }
        }

        /// <summary>
        /// 公司名称字体
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [Description("公司名称字体设置")]
        [Category("OnlineERP")]
        public Font CompanyFont
        {
            get { return _companyFont; }
            set { _companyFont = value; }
        }


        /// <summary>
        /// 报表内容字体
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [Description("报表内容字体设置")]
        [Category("OnlineERP")]
        public Font ContentFont
        {
            get { return _contentFont; }
            set { _contentFont = value; }
        }


        /// <summary>
        /// 表尾字体
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [Description("表尾字体设置")]
        [Category("OnlineERP")]
        public Font TailFont
        {
            get { return _tailFont; }
            set { _tailFont = value; }
        }

        
        /// <summary>
        /// 起始页数
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        [Description("页号开始数位")]
        [Category("OnlineERP")]
        [Bindable(true)]
        public int StartIndex
        {
            // Copied into _pageNo by OnBeginPrint, so this is the number shown on the first page;
            // each later page shows one more.
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// 阶梯显示否
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("阶梯显示否")]
        [Category("OnlineERP")]
        [Bindable(true)]
        public bool LadderView
        {
            get { return _ladderView; }
            set { _ladderView = value; }
        }

        /// <summary>
        /// 排序列名称集
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("排序列名称集")]
        [Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))]
        [Category("OnlineERP")]
        public string SortColumns
        {
            get { return this._sortColumns; }
            // CRLF from the multi-line editor becomes LF because OnBeginPrint splits the sort list
            // on LF and turns LF into commas; null is stored as empty, which means unsorted.
            set { this._sortColumns = (value == null ? string.Empty : value.Replace("\r\n", (char)0x0A + "")); }
        }
        
        /// <summary>
        /// 小计列名称集
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("小计列名称集")]
        [Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))]
        [Category("OnlineERP")]
        public string SubTotalColumns
        {
            get { return this._subTotalColumns; }
            // Same normalization as SortColumns: CRLF becomes LF and null becomes empty.
            set { this._subTotalColumns = (value == null ? string.Empty : value.Replace("\r\n", (char)0x0A + "")); }
        }

        /// <summary>
        /// 打印日期
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [Description("打印日期")]
        [Category("OnlineERP")]
        public DateTime PrintDate
        {
            get { return _printDate; }
            set { _printDate = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("公司名称")]
        [Category("OnlineERP")]
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        /// <summary>
        /// 报表标题
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("报表标题")]
        [Category("OnlineERP")]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// 数据成员
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("数据成员")]
        [Category("OnlineERP")]
        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("数据源")]
        [Category("OnlineERP")]
        public DataSet DataSource
        {
            get { return _dsSource; }
            // Only the table whose name equals DataMember is printed; if the set lacks that table
            // nothing is drawn.
            set { _dsSource = value; }
        }
        
        /// <summary>
        /// 打印栏位集合
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public PrintField[] PrintFields
        {
            get { return this._printFields; }
            // Top-level columns, left to right; entries with Underling become grouped captions
            // whose leaf descendants are the data columns. Must be non-null whenever the data
            // table is found, since every page lays out columns from it.
            set { this._printFields = value; }
        }
        
        /// <summary>
        /// 报表头栏位数组
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public PrintParamater[] PrintHeaders
        {
            get { return this._printHeaders; }
            set { this._printHeaders = value; }
        }
        

        /// <summary>
        /// 报表尾栏位数组
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public PrintParamater[] PrintTails
        {
            get { return this._printTails; }
            set { this._printTails = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Called from the constructor and again at OnBeginPrint, so a font property set to null
        /// gets its default back before printing.
        /// </summary>
        private void initFont()
        {
            if (_companyFont == null)
            {
                _companyFont = new Font(Control.DefaultFont.Name, 15, FontStyle.Bold | FontStyle.Underline);
            }
            if (_capionFont == null)
            {
                _capionFont = new Font(Control.DefaultFont.Name, 12, FontStyle.Bold);
            }
            if (_contentFont == null)
            {
                _contentFont = new Font(Control.DefaultFont.Name, 9);
            }
            if (_tailFont == null)
            {
                _tailFont = new Font(Control.DefaultFont.Name, 9);
            }
        }

        /// <summary>
        /// 绘制报表头
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int PrintHeader(PrintPageEventArgs e, int page, int availHeight, ref int left, ref int top)
        {
            // Draws the header block and leaves top just below the caption/data separator. Company
            // and caption are centered full-width; header parameters stack on the left while date
            // and page number stack in a 150-wide column at the right, both starting at the same
            // y. The returned value is the y of the second horizontal rule, where OnPrintPage
            // starts vertical borders.
            int availHeight2 = availHeight;
            int tempHeaderTop = top;

            // Line pitch for header parameters and the date/page lines: content font height plus 4
            // pixels of spacing.
            int entire_Line_Height = _contentFont.Height + 4;
            
            SolidBrush sb = new SolidBrush(Control.DefaultForeColor);
            Pen pen = new Pen(Control.DefaultForeColor, 1);

            using (StringFormat sf = new StringFormat())
            {
                //居中抬头
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                // Each title line is drawn only when non-empty and pushes top down by its font
                // height plus 4.
                if (this._company.Length > 0)
                {
                    e.Graphics.DrawString(this._company, _companyFont, sb, new Rectangle(left, top, e.MarginBounds.Width, _companyFont.Height), sf);
                    top = top + _companyFont.Height + 4;

                    availHeight2 -= (_companyFont.Height + 4);
                }

                if (this._caption.Length > 0)
                {
                    e.Graphics.DrawString(this._caption, _capionFont, sb, new Rectangle(left, top, e.MarginBounds.Width, _capionFont.Height), sf);
                    top = top + _capionFont.Height + 4;
                    
                    availHeight2 -= (_capionFont.Height + 4);
                }

                // Remembers where the parameter block starts so the date and page number can be
                // placed beside it rather than below it.
                int temTop = top;
                if (this._printHeaders != null && this._printHeaders.Length > 0)
                {
                    // The label column is at least 80 wide and widens to the widest measured
                    // "Title:"; e.g. labels measuring 60 and 95 give 95, and contents get the
                    // remaining margin width.
                    int spaceHeaderWidth = 80;
                    foreach (PrintParamater pr in this._printHeaders)
                    {
                        int textWidth = (int)e.Graphics.MeasureString(pr.Title + ":", _contentFont).Width;
                        spaceHeaderWidth = Math.Max(spaceHeaderWidth, textWidth);
                    }

                    int availHeaderWidth = e.MarginBounds.Width - spaceHeaderWidth;
                    foreach (PrintParamater pp in this._printHeaders)
                    {
                        e.Graphics.DrawString(pp.Title+":", _contentFont, sb, new Rectangle(left , top, spaceHeaderWidth, _contentFont.Height));
                        e.Graphics.DrawString(pp.Content, _contentFont, sb, new Rectangle(left + spaceHeaderWidth, top, availHeaderWidth, _contentFont.Height));
                        top = top + entire_Line_Height;
                        
                        availHeight2 -= entire_Line_Height;
                    }
                }

                // Height of the caption band: one content line plus 2 per nesting level of the
                // column tree, e.g. fields with one level of children give 2 × (height + 2).
                int temTop2 = (_contentFont.Height + 2) * GetFieldsWidthRowCount(_printFields);
                // Date is printed as yyyy-MM-dd after a localized label looked up by resource key.
                e.Graphics.DrawString(CResourceManager.GetValue("CPRINTDOCUMENT.PRINTDATE") + this._printDate.ToString("yyyy-MM-dd"), _contentFont, sb, new Rectangle(left + e.MarginBounds.Width - 150, temTop, 150, _contentFont.Height));
                temTop = temTop + entire_Line_Height;

                e.Graphics.DrawString(CResourceManager.GetValue("CPRINTDOCUMENT.PAGES") + page.ToString(), _contentFont, sb, new Rectangle(left + e.MarginBounds.Width - 150, temTop, 150, _contentFont.Height));
                temTop = temTop + entire_Line_Height;
               
                
                // Keeps the lower of the left parameter stack and the right date/page stack, so
                // neither overlaps the rules below.
                if (temTop > top)
                {
                    top = temTop;
                }

                // Two horizontal rules 2 pixels apart; the second one's y is what this method
                // returns as the top of the vertical borders.
                top = top + 4;

                e.Graphics.DrawLine(pen, left, top, left + e.MarginBounds.Width, top);

                top = top + 2;
                tempHeaderTop = top;
                e.Graphics.DrawLine(pen, left, top, left + e.MarginBounds.Width, top);

                top = top + 4;
                // Captions are laid out from the PrintWidth values set in OnBeginPrint, and each
                // field's top-left corner is stored through PrintPoint for the border drawing
                // later on this page.
                PrintHeaderFields(e.Graphics, _printFields, _contentFont, sb, pen, _contentFont.Height, temTop2, left, top, sf); //栏位显示
            

                top = top + (temTop2 + 2);
                // ++top is evaluated after the first top argument, so the line runs from y to y+1
                // and top ends one pixel lower, where the first row starts.
                e.Graphics.DrawLine(pen, left, top, left + e.MarginBounds.Width, ++top); //栏位与数据分割线

                sb.Dispose();
                pen.Dispose();
            }
            return tempHeaderTop;
        }

        /// <summary>
        /// 递归绘制报表头
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fields"></param>
        /// <param name="contentFont"></param>
        /// <param name="bush"></param>
        /// <param name="pen"></param>
        /// <param name="singleLineHeight"></param>
        /// <param name="availOneRowHeight"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="sf"></param>
        private void PrintHeaderFields(Graphics g, PrintField[] fields, Font contentFont, SolidBrush bush, Pen pen, int singleLineHeight, int availOneRowHeight, int left, int top, StringFormat sf)
        {
            // Recursive caption layout. Fields sit side by side starting at left, each advancing
            // by its print width. A group field draws its caption in one line, a rule under it
            // spanning the group, then its children below with one line less of height. A leaf
            // gets the whole remaining height, vertically centered by sf, so a leaf beside a group
            // spans both levels.
            int tempLeft = left;
            int tempTop = 0;
            for (int i = 0; i < fields.Length; i++)
            {
                // Stored for every field, nested ones included; OnPrintPage and PageBroderForFiled
                // read these points to place vertical border lines.
                fields[i].PrintPoint(new Point(tempLeft, top));

                if (fields[i].Underling != null && fields[i].Underling.Length > 0)
                {
                    g.DrawString(fields[i].Caption, contentFont, bush, new Rectangle(tempLeft, top, fields[i].PrintWidth(), singleLineHeight), sf); //栏位名称
                    tempTop = top + 2 + singleLineHeight;
                    g.DrawLine(pen, tempLeft, tempTop, tempLeft + fields[i].PrintWidth(), tempTop); //栏位合并时显示分隔线

                    // Children start at the group's own left, so a group of width 200 with
                    // children of 120 and 80 places them at its left and left + 120.
                    PrintHeaderFields(g, fields[i].Underling, contentFont, bush, pen, singleLineHeight, availOneRowHeight - singleLineHeight, tempLeft, tempTop, sf);
                }
                else
                {
                    g.DrawString(fields[i].Caption, contentFont, bush, new Rectangle(tempLeft, top, fields[i].PrintWidth(), availOneRowHeight), sf); //栏位名称
                }

                tempLeft = tempLeft + fields[i].PrintWidth();
            }
        }

        /// <summary>
        /// 获取报表头栏位集合合并高度
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        private int GetFieldsWidthRowCount(PrintField[] fields)
        {
            // Returns the depth of the column tree: 1 for a flat list, otherwise 1 plus the
            // deepest child depth. Example: [A, G(B, C(D, E))] gives 3. An empty array gives 1; a
            // null array cannot be iterated.
            int rowCount = 0;
            foreach (PrintField pf in fields)
            {
                if (pf.Underling != null && pf.Underling.Length > 0)
                {
                    int count = GetFieldsWidthRowCount(pf.Underling);
                    rowCount = Math.Max(rowCount, count);
                }
            }

            return rowCount + 1;
        }

        /// <summary>
        /// 绘制报表尾
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int PrintFooter(PrintPageEventArgs e, int availWidth, ref int left, ref int top)
        {
            // Draws a rule 2 pixels below the last row, then the tail parameters as
            // "Title:Content" in 120-wide slots filled from the right edge leftward. The first
            // tail is rightmost. The returned value is top as it was on entry, which OnPrintPage
            // uses as the bottom of the vertical borders.
            int tem1 = top;

            SolidBrush sb = new SolidBrush(Control.DefaultForeColor);
            Pen pen = new Pen(Control.DefaultForeColor, 1);

            top = top + 2;
            e.Graphics.DrawLine(pen, left, top, left + e.MarginBounds.Width, top);
            top = top + 2;

            if (_printTails != null && _printTails.Length > 0)
            {
                int temLeft = e.MarginBounds.Width;
                int tailFieldWidth = 120;
                foreach (PrintParamater pr in _printTails)
                {
                    temLeft = temLeft - tailFieldWidth;
                    // Slots that would start left of the margin are dropped: with a 700-wide
                    // margin, five slots fit (starting at 580, 460, 340, 220, 100) and a sixth
                    // would start at -20, so the loop stops.
                    if (temLeft < 0)
                    {
                        break;
                    }
                    e.Graphics.DrawString(pr.Title + ":" + pr.Content, _tailFont, sb, new Rectangle(left + temLeft, top, tailFieldWidth, _contentFont.Height));
                }
                top = top + (_contentFont.Height + 2);
            }

            sb.Dispose();
            pen.Dispose();

            return tem1;
        }

        /// <summary>
        /// 绘制内容数据行
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rw"></param>
        /// <returns></returns>
        private void PrintRow(PrintPageEventArgs e, ref int left, ref int top, DataRow rw)
        {
            // Draws one data row below top and a separator line under it, then leaves top one
            // pixel below that line.
            SolidBrush sb = new SolidBrush(Control.DefaultForeColor);
            Pen pen = new Pen(Control.DefaultForeColor, 1);

            using (StringFormat sf = new StringFormat())
            {
                // Only horizontal alignment is set, so text is centered across each column but
                // starts at the top of the row rectangle.
                sf.Alignment = StringAlignment.Center;

                int temLeft = left;
                top = top + 2;

                // Row height is one line unless some column's text is wider than the column, in
                // which case it becomes two lines; e.g. height 14, a 60-wide column holding text
                // that measures 90 gives 28. The loop stops at the first overflow, so longer text
                // never gets more than two lines.
                int DataHeight = _contentFont.Height;

                // Only leaf fields carry data; flattened left to right they line up with the
                // caption layout, because widths accumulate the same way from left.
                PrintField[] fields = GetAttachFields(_printFields);

                foreach (PrintField f in fields)
                {
                    // Format is a composite format string with the cell value as argument 0, e.g.
                    // "{0:N2}"; empty means plain ToString. Each leaf FieldName must name a column
                    // of the printed table.
                    string tempStr = (f.Format.Length > 0 ? string.Format(f.Format, rw[f.FieldName]) : rw[f.FieldName].ToString());
                    if (f.PrintWidth() < e.Graphics.MeasureString(tempStr, _contentFont).Width)
                    {
                        DataHeight = DataHeight + _contentFont.Height;
                        break;
                    }
                }

                foreach (PrintField f1 in fields)
                {
                    string tempStr = (f1.Format.Length > 0 ? string.Format(f1.Format, rw[f1.FieldName]) : rw[f1.FieldName].ToString());
                    e.Graphics.DrawString(tempStr, _contentFont, sb, new Rectangle(temLeft, top, f1.PrintWidth(), DataHeight), sf);
                    temLeft = temLeft + f1.PrintWidth();
                }

                // Advances past the row plus 2 pixels of padding before the separator.
                top = top + (DataHeight + 2);
                e.Graphics.DrawLine(pen, left, top, left + e.MarginBounds.Width, ++top);

                sb.Dispose();
                pen.Dispose();
            }
        }

        /// <summary>
        /// 递归获取所有附属栏位集合
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        private PrintField[] GetAttachFields(PrintField[] fields)
        {
            // Depth-first flattening to leaves only: [A, G(B, C), D] becomes [A, B, C, D]; group
            // fields themselves are never returned.
            ArrayList al = new ArrayList();
            foreach (PrintField pf in fields)
            {
                if (pf.Underling != null && pf.Underling.Length > 0)
                {
                    //递归获取附属栏位
                    al.AddRange(GetAttachFields(pf.Underling));
                }
                else
                {
                    al.Add(pf);
                }
            }

            PrintField[] PFS = new PrintField[al.Count];
            al.CopyTo(PFS, 0);

            return PFS;
        }

        /// <summary>
        /// 重载PrintPage
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs printArgs)
        {
            // Base call raises the PrintPage event before drawing. When _ptrRows is null (no data
            // source or no table named DataMember) nothing is drawn and HasMorePages stays false.
            base.OnPrintPage(printArgs);

            if (_ptrRows != null)
            {
                int leftMargin = printArgs.MarginBounds.X;
                int topMargin = printArgs.MarginBounds.Y;

                Pen pen = new Pen(Control.DefaultForeColor, 1);

                //分隔线的顶部,页面最底行上边缘
                int availPageHeight;
                // With tail parameters, the tail font height plus 6 pixels is reserved for the
                // footer; otherwise the row loop may run to the full margin height.
                if (_printTails == null || _printTails.Length <= 0)
                {
                    availPageHeight = printArgs.MarginBounds.Height;
                }
                else
                {
                    availPageHeight = printArgs.MarginBounds.Height - _tailFont.Height - 6;
                }

                // _pageNo is read here for the page number and only incremented after the footer
                // call, so header and next page agree.
                int divideTop = PrintHeader(printArgs, _pageNo, availPageHeight, ref leftMargin, ref topMargin);
                // Rows are drawn while top is below the limit, but the first row of a page is
                // always drawn even when the header alone exceeds it, so each page consumes at
                // least one row. The check is made before drawing, so the last row may extend past
                // the limit by its own height.
                int pageFirstIndex = _ptrIndex;
                while (_ptrIndex < this._ptrRows.Length && (topMargin < availPageHeight || _ptrIndex == pageFirstIndex))
                {
                    PrintRow(printArgs, ref leftMargin, ref topMargin, _ptrRows[_ptrIndex++]);
                }

                // The post-increment advances the page number for the next page; the value passed
                // is not used as a width by the footer.
                int searchFootTop = PrintFooter(printArgs, _pageNo++, ref leftMargin, ref topMargin);

                // Vertical borders run from the second header rule down to the footer rule's
                // starting y: one at each top-level field's left edge, nested separators from
                // their own caption top, and one at the right margin edge.
                if (this._pageBorder)
                {
                    foreach (PrintField pf in _printFields)
                    {
                        printArgs.Graphics.DrawLine(pen, pf.PrintPoint().X, divideTop, pf.PrintPoint().X, searchFootTop);
                        if (pf.Underling != null && pf.Underling.Length > 0)
                        {
                            PageBroderForFiled(printArgs.Graphics, pen, pf.Underling, searchFootTop);
                        }
                    }

                    printArgs.Graphics.DrawLine(pen, leftMargin + printArgs.MarginBounds.Width, divideTop, leftMargin + printArgs.MarginBounds.Width, searchFootTop);
                }

                pen.Dispose();

                // Rows left in _ptrRows tell the printing system to call this method again for
                // another page.
                if (_ptrIndex < _ptrRows.Length)
                {
                    printArgs.HasMorePages = true;
                }
                else
                {
                    printArgs.HasMorePages = false;
                }

                _totalPages++;
            }
        }

        /// <summary>
        /// Draws the inner vertical lines of a group from each child's recorded top-left down to
        /// the footer. The first child is skipped because its left edge coincides with the parent's
        /// line already drawn; deeper groups recurse the same way.
        /// </summary>
        private void PageBroderForFiled(Graphics g, Pen pen, PrintField[] fields, int searchFootTop)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                {
                    g.DrawLine(pen, fields[i].PrintPoint().X, fields[i].PrintPoint().Y, fields[i].PrintPoint().X, searchFootTop);
                }

                if (fields[i].Underling != null && fields[i].Underling.Length > 0)
                {
                    PageBroderForFiled(g, pen, fields[i].Underling, searchFootTop);
                }
            }
        }

        /// <summary>
        /// 打印开始或重打印时重新排序数据行顺序
        /// 重置填充栏位宽度
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Resets all paging state so a repeated print or preview starts again from the first
            // row and from StartIndex.
            this._totalPages = 0;
            initFont();
            _ptrIndex = 0;
            _ptrRows = null;
            this._pageNo = _index;

            // If DataMember names no table, _ptrRows stays null and OnPrintPage draws nothing.
            if (_dsSource != null && _dsSource.Tables.Count > 0 && _dsSource.Tables.Contains(_dataMember))
            {
                //防止栏位合并后分页导致相同栏位堆叠,采用副本
                DataTable dt = this._dsSource.Tables[this._dataMember].Copy();
                
                // The primary key is dropped, its columns made nullable and all constraints
                // cleared on the copy, so ladder view can write DBNull into key or unique columns
                // without errors; the source table is left unchanged.
                DataColumn[] dcol = dt.PrimaryKey;
                dt.PrimaryKey = null;
                foreach (DataColumn dc in dcol)
                {
                    dc.AllowDBNull = true;
                }

                dt.Constraints.Clear();
                
                //排序
                if (this._sortColumns != null && _sortColumns.Length > 0)
                {
                    // Each LF-separated entry is a column name with an optional |D or |A suffix,
                    // so "Name|D\nCode" becomes the sort "Name DESC,Code"; the empty filter
                    // selects every row.
                    _ptrRows = dt.Select("",_sortColumns.Replace("|D", " DESC").Replace("|A", " ASC").Replace("\n", ","));
                    if (this._ladderView)
                    {
                        // Suffixes are stripped to get the bare column names in sort order; data
                        // holds the last shown value of each.
                        string[] columnNames = _sortColumns.Replace("|D", "").Replace("|A", "").Split((char)0x0A);
                        string[] data = new string[columnNames.Length];

                        for (int i = 0; i < columnNames.Length; i++)
                        {
                            data[i] = string.Empty;
                        }

                        // Ladder view blanks a sort column whenever it repeats the last shown
                        // value; when a column changes, the remembered values of later columns are
                        // cleared so they print again. Rows (A,1), (A,1), (A,2), (B,1) print as A
                        // 1, blank blank, blank 2, B 1.
                        foreach (DataRow dr in this._ptrRows)
                        {
                            for (int i = 0; i < columnNames.Length; i++)
                            {
                                if (data[i] == dr[columnNames[i]].ToString())
                                {
                                    dr[columnNames[i]] = System.DBNull.Value;
                                }
                                else
                                {
                                    if (data[i].Length > 0)
                                    {
                                        for (int k = i + 1; k < columnNames.Length; k++)
                                        {
                                            data[k] = string.Empty;
                                        }
                                    }
                                    data[i] = dr[columnNames[i]].ToString();
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Without sort columns the rows keep the table's order.
                    _ptrRows = dt.Select();
                }
            }

            // Printable width is the paper side across the page minus left and right margins; in
            // landscape that side is the paper height.
            if (_printFields != null && _printFields.Length > 0)
            {
                int summaryWidth = 0;
                double factor = 0;
                int w;
                if (this.DefaultPageSettings.Landscape)
                {
                    w = this.DefaultPageSettings.PaperSize.Height - this.DefaultPageSettings.Margins.Top - this.DefaultPageSettings.Margins.Bottom;
                }
                else
                {
                    w = this.DefaultPageSettings.PaperSize.Width - this.DefaultPageSettings.Margins.Left - this.DefaultPageSettings.Margins.Right;
                }

                // Width of a group field is the sum of its children's widths, so nested natural
                // widths add up through the top level.
                foreach (PrintField pf in _printFields)
                {
                    summaryWidth += pf.Width;
                }

                // Scale factor rounded to two decimals. Example: w = 700 and fields of 100 and 200
                // give 2.33, so print widths floor to 233 and 466, totalling 699.
                factor = Math.Round(Convert.ToDouble(w) / Convert.ToDouble(summaryWidth), 2);

                summaryWidth = 0;
                foreach (PrintField pf in _printFields)
                {
                    if (_autoSize)
                    {
                        pf.PrintWidth(Convert.ToInt32(Math.Floor(pf.Width * factor)));
                    }
                    else
                    {
                        pf.PrintWidth(pf.Width);
                    }

                    if (pf.Underling != null && pf.Underling.Length > 0)
                    {
                        PrintWidthForFiled(pf, factor);
                    }

                    summaryWidth += pf.PrintWidth();
                }

                // With AutoSize, the rounding remainder goes to the last top-level field (466
                // becomes 467 in the example) and its children are refitted to the new width.
                // Without AutoSize, natural widths are used and may exceed the page.
                if (_autoSize && summaryWidth != w)
                {
                    PrintField lastField = _printFields[_printFields.Length - 1];
                    lastField.PrintWidth(lastField.PrintWidth() + (w - summaryWidth));
                    if (lastField.Underling != null && lastField.Underling.Length > 0)
                    {
                        PrintWidthForFiled(lastField, factor);
                    }
                }
            }

            // Raised after preparation, so BeginPrint handlers already see sorted rows and
            // computed column widths.
            base.OnBeginPrint(e);
        }

        /// <summary>
        /// Scales each child of tfield by the same factor as the top level, then gives any
        /// difference from the parent's print width to the last child and refits that child's own
        /// children. Example: parent 467 with children 50 and 150 at factor 2.33 floor to 116 and
        /// 349, totalling 465, so the last child becomes 351.
        /// </summary>
        private void PrintWidthForFiled(PrintField tfield, double factor)
        {
            int subWidth = 0;
            foreach (PrintField pf in tfield.Underling)
            {
                if (_autoSize)
                {
                    pf.PrintWidth(Convert.ToInt32(Math.Floor(pf.Width * factor)));
                }
                else
                {
                    pf.PrintWidth(pf.Width);
                }

                if (pf.Underling != null && pf.Underling.Length > 0)
                {
                    PrintWidthForFiled(pf, factor);
                }

                subWidth += pf.PrintWidth();
            }

            if (_autoSize && subWidth != tfield.PrintWidth())
            {
                PrintField lastSub = tfield.Underling[tfield.Underling.Length - 1];
                lastSub.PrintWidth(lastSub.PrintWidth() + (tfield.PrintWidth() - subWidth));
                if (lastSub.Underling != null && lastSub.Underling.Length > 0)
                {
                    PrintWidthForFiled(lastSub, factor);
                }
            }
        }
        #endregion

        #region  定义内部类型

        /// <summary>
        /// 报表栏位定义
        /// </summary>
        public sealed class PrintField
        {
            #region 变量

            /// <summary>
            /// 栏位对应栏位
            /// </summary>
            private PrintField[] _underling;

            /// <summary>
            /// 位置
            /// </summary>
            private Point _p = new Point();

            /// <summary>
            /// 栏位名称
            /// </summary>
            private string _fieldName = string.Empty;

            /// <summary>
            /// 栏位标题
            /// </summary>
            private string _caption = string.Empty;

            /// <summary>
            /// 字符格式化
            /// </summary>
            private string _format = string.Empty;
            #endregion

            /// <summary>
            /// 宽度
            /// </summary>
            private int _width = 80;

            /// <summary>
            /// 实打宽度
            /// </summary>
            private int _printWidth = 80;

            #region 构造函数

            /// <summary>
            /// 构造PrintField
            /// </summary>
            /// <param name="fieldName"></param>
            /// <param name="width"></param>
            public PrintField(string fieldName, string caption, int width)
            {
                // A width of zero or less keeps the default 80 for both the natural and the print
                // width.
                this._fieldName = fieldName;
                this._caption = caption;
                if (width > 0)
                {
                    this._printWidth = this._width = width;
                }
            }

            #endregion

            #region 方法

            /// <summary>
            /// A group's natural width is the sum of its children's Width values, recursively; its
            /// own _width is then ignored, e.g. children of 50 and 150 give 200.
            /// </summary>
            private int GetWidth()
            {
                if (_underling != null && _underling.Length > 0)
                {
                    int totalWidth = 0;
                    for (int i = 0; i < _underling.Length; i++)
                    {
                        totalWidth += _underling[i].Width;
                    }
                    return totalWidth;
                }

                return this._width;
            }

            

            /// <summary>
            /// 栏位定位
            /// </summary>
            /// <returns></returns>
            internal Point PrintPoint()
            {
                // Top-left corner set by the caption layout on each page, read when drawing
                // vertical borders.
                return _p;
            }

            /// <summary>
            /// 栏位定位
            /// </summary>
            /// <param name="P"></param>
            internal void PrintPoint(Point P)
            {
                _p = P;
            }
            #endregion

            #region 索引

            #region[PrintField的索引]



            /// <summary>
            /// 栏位对应子栏位
            /// </summary>
            public PrintField[] Underling
            {
                get
                {
                    return _underling;
                }
                set
                {
                    // Replacing the children changes the group's Width, so assign before
                    // OnBeginPrint computes print widths.
                    _underling = value;
                }
            }


            /// <summary>
            /// 栏位名称
            /// </summary>
            public string FieldName
            {
                get
                {
                    return this._fieldName;
                }
            }

            /// <summary>
            /// 栏位标题
            /// </summary>
            public string Caption
            {
                get
                {
                    return this._caption;
                }
            }

            /// <summary>
            /// 字符格式
            /// </summary>
            public string Format
            {
                get
                {
                    return _format;
                }
                set
                {
                    // Passed to string.Format with the cell value as argument 0; PrintRow reads
                    // its Length, so it must not be set to null.
                    _format = value;
                }
            }

            /// <summary>
            /// 栏位宽度
            /// </summary>
            public int Width
            {
                get
                {
                    return GetWidth();
                }
            }

            /// <summary>
            /// 打印栏位宽
            /// </summary>
            /// <returns></returns>
            internal int PrintWidth()
            {
                // Set by OnBeginPrint and read by caption, row and border layout; until then it
                // equals the constructor width.
                return _printWidth;
            }

            /// <summary>
            /// 打印栏位宽
            /// </summary>
            /// <param name="width"></param>
            internal void PrintWidth(int width)
            {
                _printWidth = width;
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 抬头简单参数设置
        /// </summary>
        public sealed class PrintParamater
        {
            #region 变量

            /// <summary>
            /// 标题
            /// </summary>
            private string _title = string.Empty;

            /// <summary>
            /// 内容
            /// </summary>
            private string _content = string.Empty;
            #endregion

            #region 构造函数

            /// <summary>
            /// 构造PrintParamater
            /// </summary>
            /// <param name="title"></param>
            /// <param name="content"></param>
            public PrintParamater(string title, string content)
            {
                // Header parameters print as "Title:" with the content beside it; tail parameters
                // print as "Title:Content" in one slot.
                this._title = title;
                this._content = content;
            }
            #endregion

            #region 索引

            #region[PrintParamater的索引]

            /// <summary>
            /// 标题
            /// </summary>
            public string Title
            {
                get
                {
                    return this._title;
                }
            }

            /// <summary>
            /// 内容
            /// </summary>
            public string Content
            {
                get
                {
                    return this._content;
                }
            }

            #endregion

            #endregion
        }
        #endregion
    }
}
