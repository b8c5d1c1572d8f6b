/*
 * Builds a hidden floating panel of quick date-range links (previous or current day, week, month,
 * season and year, plus a clear link) for a pair of DateTimePickers. SetupPanel must run after
 * construction: it takes the end picker, finds the start picker by name among its siblings, hooks
 * right mouse-up on both, and adds the panel to their Form or UserControl container. A right-click
 * positions the panel under the clicked picker and shows it. Clicking a link writes computed start
 * and end values into both pickers and hides the panel. The X button and ClosePanel hide it
 * without changing the pickers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Design;

namespace Priratec.Windows.Forms
{
    public class CDatePanel
    {
        private string dateRangeStartID = string.Empty;
        /// <summary>
        /// dateRangeStart id
        /// </summary>
        public string DateRangeStartID
        {
            get { return this.dateRangeStartID; }
            set { this.dateRangeStartID = value; }
        }
        private DateTimePicker dateRangeStart;
        private DateTimePicker dateRangeEnd;
        /// <summary>
        /// Container that SetupPanel added the panel to. ShowDateRangePanel converts points into
        /// its client coordinates, so it must be set before any right-click.
        /// </summary>
        private Control ParentControl;
        private Panel pnlSelectDate;
        private Label lblClear;
        private Label lblPrevDay;
        private Label lblPrevWeek;
        private Label lblPrevMonth;
        private Label lblPrevSeason;
        private Label lblPrevYear;
        private Label lblDay;
        private Label lblWeek;
        private Label lblMonth;
        private Label lblSeason;
        private Label lblYear;
        private Panel pnlTop;
        private Panel pnlBottom;
        private TableLayoutPanel tlpDateRange;
        private Button btnClose;
        private ToolTip toolTip1;
        public CDatePanel()
        {
            InitializeComponent();
        }
        public void ClosePanel()
        {
            this.pnlSelectDate.Hide();
        }

        /// <summary>
        /// Set up the date range 
        /// </summary>
        /// <param name="dateControl">datetime width end</param>
        /// <param name="dateRangeStartID">startdateTime ID</param>
        public void SetupPanel(DateTimePicker dateControl, string dateRangeStartID)
        {
            if (dateControl == null) { throw new NullReferenceException("dateControl cannot be null!1"); }
            this.dateRangeEnd = dateControl;
            this.dateRangeEnd.MouseUp += new MouseEventHandler(ShowDateRangePanel);
            this.toolTip1.SetToolTip(this.dateRangeEnd, "ONLINE");

            Control ctrl = null;
            // The Controls name indexer returns null when no sibling has this name, which leads to
            // the early return below.
            ctrl = this.dateRangeEnd.Parent.Controls[dateRangeStartID];

            if (ctrl != null)
            {
                this.dateRangeStart = ctrl as DateTimePicker;
                this.dateRangeStart.MouseUp += new MouseEventHandler(ShowDateRangePanel);
                this.toolTip1.SetToolTip(this.dateRangeStart, "ONLINE");
                if (this.dateRangeStart is CDateTimeTextBox)
                {
                    (this.dateRangeStart as CDateTimeTextBox).SetDateRangeEndId(dateControl.Name);
                }
                else if (this.dateRangeStart is CDateTimePicker)
                {
                    (this.dateRangeStart as CDateTimePicker).SetDateRangeEndId(dateControl.Name);
                }
            }
            else
            {
                // With no start picker there is no range to fill, so the handler added above is
                // removed again and the panel is never placed in a container.
                this.dateRangeEnd.MouseUp -= new MouseEventHandler(ShowDateRangePanel);
                return;
            }

            IContainerControl CC = dateControl.GetContainerControl();

            if (CC == null)
            {
                throw new System.NullReferenceException(string.Format("The currenet DateTimePicker-{0}.GetContainerControl is null", dateControl.Name));
            }
            // The panel is added only to a Form or a UserControl. Any other container leaves it
            // unparented, although ParentControl is still set below.
            if (CC is Form)
            {
                ((Form)CC).Controls.Add(this.pnlSelectDate);
            }
            if (CC is UserControl)
            {
                ((UserControl)CC).Controls.Add(this.pnlSelectDate);
            }

            this.ParentControl = CC as Control;//assign the current container to ParentControl
            // Clear only unchecks the pickers, which matters only when they show a checkbox, so
            // the link is disabled otherwise.
            this.lblClear.Enabled = dateControl.ShowCheckBox;
        }
        /// <summary>
        /// Initialize the components of CDatePanel
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSelectDate = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tlpDateRange = new System.Windows.Forms.TableLayoutPanel();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblPrevYear = new System.Windows.Forms.Label();
            this.lblSeason = new System.Windows.Forms.Label();
            this.lblPrevSeason = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblPrevMonth = new System.Windows.Forms.Label();
            this.lblWeek = new System.Windows.Forms.Label();
            this.lblPrevWeek = new System.Windows.Forms.Label();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblPrevDay = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblClear = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip();

            this.pnlSelectDate.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tlpDateRange.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlSelectDate.BackColor = System.Drawing.SystemColors.ControlLight;
            //
            // pnlSelectDate
            //
            this.pnlSelectDate.Controls.Add(this.pnlBottom);
            this.pnlSelectDate.Controls.Add(this.pnlTop);
            this.pnlSelectDate.Location = new System.Drawing.Point(214, 109);
            this.pnlSelectDate.Name = "pnlSelectDate";
            this.pnlSelectDate.Size = new System.Drawing.Size(130, 113);
            this.pnlSelectDate.TabIndex = 3;
            this.pnlSelectDate.Hide();
            //
            // pnlBottom
            //
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBottom.Controls.Add(this.tlpDateRange);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 21);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(130, 92);
            this.pnlBottom.TabIndex = 2;
            //
            // tlpDateRange
            //
            this.tlpDateRange.ColumnCount = 2;
            this.tlpDateRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tlpDateRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tlpDateRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.4F));
            this.tlpDateRange.Controls.Add(this.lblYear, 1, 4);
            this.tlpDateRange.Controls.Add(this.lblPrevYear, 0, 4);
            this.tlpDateRange.Controls.Add(this.lblSeason, 1, 3);
            this.tlpDateRange.Controls.Add(this.lblPrevSeason, 0, 3);
            this.tlpDateRange.Controls.Add(this.lblMonth, 1, 2);
            this.tlpDateRange.Controls.Add(this.lblPrevMonth, 0, 2);
            this.tlpDateRange.Controls.Add(this.lblWeek, 1, 1);
            this.tlpDateRange.Controls.Add(this.lblPrevWeek, 0, 1);
            this.tlpDateRange.Controls.Add(this.lblDay, 1, 0);
            this.tlpDateRange.Controls.Add(this.lblPrevDay, 0, 0);
            this.tlpDateRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDateRange.Location = new System.Drawing.Point(0, 0);
            this.tlpDateRange.Name = "tlpDateRange";
            this.tlpDateRange.RowCount = 5;
            this.tlpDateRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDateRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDateRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDateRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDateRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDateRange.Size = new System.Drawing.Size(128, 90);
            this.tlpDateRange.TabIndex = 1;
            //
            // lblYear
            //
            this.lblYear.AutoSize = true;
            this.lblYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYear.ForeColor = System.Drawing.Color.Brown;
            this.lblYear.Location = new System.Drawing.Point(45, 72);
            this.lblYear.Name = "lblYear";
            this.lblYear.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblYear.Size = new System.Drawing.Size(32, 14);
            this.lblYear.TabIndex = 13;
            this.lblYear.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.YEAR"); ;
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblPrevYear
            //
            this.lblPrevYear.AutoSize = true;
            this.lblPrevYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevYear.Location = new System.Drawing.Point(3, 72);
            this.lblPrevYear.Name = "lblPrevYear";
            this.lblPrevYear.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblPrevYear.Size = new System.Drawing.Size(32, 14);
            this.lblPrevYear.TabIndex = 12;
            this.lblPrevYear.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.PREVYEAR"); ;
            this.lblPrevYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblSeason
            //
            this.lblSeason.AutoSize = true;
            this.lblSeason.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeason.ForeColor = System.Drawing.Color.Brown;
            this.lblSeason.Location = new System.Drawing.Point(45, 54);
            this.lblSeason.Name = "lblSeason";
            this.lblSeason.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblSeason.Size = new System.Drawing.Size(32, 14);
            this.lblSeason.TabIndex = 10;
            this.lblSeason.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.SEASON"); ;
            this.lblSeason.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblPrevSeason
            //
            this.lblPrevSeason.AutoSize = true;
            this.lblPrevSeason.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevSeason.Location = new System.Drawing.Point(3, 54);
            this.lblPrevSeason.Name = "lblPrevSeason";
            this.lblPrevSeason.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblPrevSeason.Size = new System.Drawing.Size(32, 14);
            this.lblPrevSeason.TabIndex = 9;
            this.lblPrevSeason.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.PREVSEASON"); ;
            this.lblPrevSeason.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblMonth
            //
            this.lblMonth.AutoSize = true;
            this.lblMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMonth.ForeColor = System.Drawing.Color.Brown;
            this.lblMonth.Location = new System.Drawing.Point(45, 36);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblMonth.Size = new System.Drawing.Size(32, 14);
            this.lblMonth.TabIndex = 7;
            this.lblMonth.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.MONTH"); ;
            this.lblMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblPrevMonth
            //
            this.lblPrevMonth.AutoSize = true;
            this.lblPrevMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevMonth.Location = new System.Drawing.Point(3, 36);
            this.lblPrevMonth.Name = "lblPrevMonth";
            this.lblPrevMonth.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblPrevMonth.Size = new System.Drawing.Size(32, 14);
            this.lblPrevMonth.TabIndex = 6;
            this.lblPrevMonth.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.PREVMONTH"); ;
            this.lblPrevMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblWeek
            //
            this.lblWeek.AutoSize = true;
            this.lblWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWeek.ForeColor = System.Drawing.Color.Brown;
            this.lblWeek.Location = new System.Drawing.Point(45, 18);
            this.lblWeek.Name = "lblWeek";
            this.lblWeek.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblWeek.Size = new System.Drawing.Size(32, 14);
            this.lblWeek.TabIndex = 4;
            this.lblWeek.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.WEEK"); ;
            this.lblWeek.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblPrevWeek
            //
            this.lblPrevWeek.AutoSize = true;
            this.lblPrevWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevWeek.Location = new System.Drawing.Point(3, 18);
            this.lblPrevWeek.Name = "lblPrevWeek";
            this.lblPrevWeek.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblPrevWeek.Size = new System.Drawing.Size(32, 14);
            this.lblPrevWeek.TabIndex = 3;
            this.lblPrevWeek.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.PREVWEEK"); ;
            this.lblPrevWeek.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblDay
            //
            this.lblDay.AutoSize = true;
            this.lblDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDay.ForeColor = System.Drawing.Color.Brown;
            this.lblDay.Location = new System.Drawing.Point(45, 0);
            this.lblDay.Name = "lblDay";
            this.lblDay.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblDay.Size = new System.Drawing.Size(32, 14);
            this.lblDay.TabIndex = 1;
            this.lblDay.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.DAY"); ;
            this.lblDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblPrevDay
            //
            this.lblPrevDay.AutoSize = true;
            this.lblPrevDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevDay.Location = new System.Drawing.Point(3, 0);
            this.lblPrevDay.Name = "lblPrevDay";
            this.lblPrevDay.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.lblPrevDay.Size = new System.Drawing.Size(32, 14);
            this.lblPrevDay.TabIndex = 0;
            this.lblPrevDay.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.PREVDAY"); ;
            this.lblPrevDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pnlTop
            //
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.Controls.Add(this.lblClear);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(130, 21);
            this.pnlTop.TabIndex = 1;
            //
            // lblClear
            //
            this.lblClear.AutoSize = true;
            this.lblClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClear.Location = new System.Drawing.Point(5, 3);
            this.lblClear.Name = "lblClear";
            this.lblClear.Size = new System.Drawing.Size(31, 13);
            this.lblClear.TabIndex = 1;
            this.lblClear.Text = ResourceMng.CResourceManager.GetValue("CDATEPANEL.CLEAR"); ;
            this.lblClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnClose
            //
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(113, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(15, 19);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.CloseManual);
            //
            // toolTip1
            //
            this.toolTip1.InitialDelay = 250;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipTitle = ResourceMng.CResourceManager.GetValue("CDATEPANEL.HINT");
            //set up click events in the tlpDateRange
            for (int i = 0; i < this.tlpDateRange.RowCount; i++)
            {
                for (int j = 0; j < this.tlpDateRange.ColumnCount; j++)
                {
                    Control ctrl = this.tlpDateRange.GetControlFromPosition(j, i);
                    if (ctrl is Label)
                    {
                        ctrl.MouseHover += new System.EventHandler(this.LabelMouseHover);
                        ctrl.MouseLeave += new System.EventHandler(this.LabelMouseLeave);
                        ctrl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LabelMouseClick);
                    }
                }
            }
            this.lblClear.MouseHover += this.LabelMouseHover;
            this.lblClear.MouseLeave += this.LabelMouseLeave;
            this.lblClear.MouseClick += this.LabelMouseClick;

            this.pnlBottom.ResumeLayout(false);
            this.tlpDateRange.ResumeLayout(false);
            this.tlpDateRange.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
        }
        #region Event
        /// <summary>
        /// Hides the panel and leaves both picker values as they are.
        /// </summary>
        private void CloseManual(Object teTotalRecordCount, EventArgs p)
        {
            this.pnlSelectDate.Hide();
        }
        private void LabelMouseLeave(Object teTotalRecordCount, EventArgs p)
        {
            ((Label)teTotalRecordCount).Cursor = Cursors.Default;
        }
        /// <summary>
        /// The hover and leave handlers switch the cursor so the labels behave like links.
        /// </summary>
        private void LabelMouseHover(Object teTotalRecordCount, EventArgs p)
        {
            ((Label)teTotalRecordCount).Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Every range label and lblClear share this handler. The case is picked from the label's
        /// Name with its first three characters removed, so "lblPrevWeek" becomes "PrevWeek".
        /// Renaming a label silently breaks its case.
        /// </summary>
        private void LabelMouseClick(Object teTotalRecordCount, MouseEventArgs p)
        {
            Label label = (Label)teTotalRecordCount;
            string name = label.Name.Substring(3,label.Name.Length - 3);
            switch (name)
            {
                case "Clear":
                    // Only the checked state changes; the dates stay as they were.
                    this.dateRangeEnd.Checked = false;
                    this.dateRangeStart.Checked = false;
                    break;
                case "PrevDay":
                    // Day and week ranges keep the current time of day because they start from
                    // DateTime.Now. The parsed month, season and year dates fall at midnight.
                    this.dateRangeStart.Value = DateTime.Now.AddDays(-1);
                    this.dateRangeEnd.Value = DateTime.Now.AddDays(-1);
                    break;
                case "Day":
                    this.dateRangeStart.Value = DateTime.Now;
                    this.dateRangeEnd.Value = DateTime.Now;
                    break;
                case "PrevWeek":
                    System.DateTime date = System.DateTime.Now;
                    // DayOfWeek formatted with "d" gives 0 for Sunday through 6 for Saturday. (n +
                    // 6) % 7 is the number of days since Monday: Wednesday 3 gives 2, Sunday 0
                    // gives 6. The extra -7 steps back to the previous week's Monday.
                    DateTime today = date.AddDays(-((Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d")) + 6) % 7) - 7);   //上周周一
                    DateTime weekEndDate = today.AddDays(6);        //上周周日

                    this.dateRangeStart.Value = today;
                    this.dateRangeEnd.Value = weekEndDate;
                    break;
                case "Week":
                    System.DateTime date1 = System.DateTime.Now;
                    // Same Monday offset without the -7, so the range covers the current Monday to
                    // Sunday.
                    DateTime today1 = date1.AddDays(-((Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString("d")) + 6) % 7));   //本周周一
                    DateTime weekEndDate1 = today1.AddDays(6);        //本周周日

                    this.dateRangeStart.Value = today1;
                    this.dateRangeEnd.Value = weekEndDate1;
                    break;
                case "PrevMonth":
                    // Formatting with a fixed "01" day and parsing it back gives the 1st of the
                    // current month at midnight. The start goes back one month from there, and the
                    // end is the day before, which is the last day of the previous month.
                    this.dateRangeStart.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-01")).AddMonths(-1);
                    this.dateRangeEnd.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-01")).AddDays(-1);
                    break;
                case "Month":
                    // The start is the 1st of this month with the current time kept. The end is
                    // the 1st of next month minus one day.
                    this.dateRangeStart.Value = System.DateTime.Now.AddDays(1 - System.DateTime.Now.Day);
                    this.dateRangeEnd.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-MM-01")).AddMonths(1).AddDays(-1);
                    break;
                case "PrevSeason":
                    // (Month - 1) % 3 is the month's position inside its quarter; August gives 1.
                    // PrevSeason then starts at April 1 (August minus 4 months) and ends on June
                    // 30 (July 1 minus a day). AddMonths clamping a day such as the 31st does not
                    // matter, because the day is replaced by 01.
                    this.dateRangeStart.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(-3 - (System.DateTime.Now.Month - 1) % 3).ToString("yyyy-MM-01"));
                    this.dateRangeEnd.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(-((System.DateTime.Now.Month - 1) % 3)).ToString("yyyy-MM-01")).AddDays(-1);
                    break;
                case "Season":
                    this.dateRangeStart.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(-((System.DateTime.Now.Month - 1) % 3)).ToString("yyyy-MM-01"));
                    // For August the end uses August plus 2 months, October 1, minus a day, giving
                    // September 30.
                    this.dateRangeEnd.Value = System.DateTime.Parse(System.DateTime.Now.AddMonths(3 - (System.DateTime.Now.Month - 1) % 3).ToString("yyyy-MM-01")).AddDays(-1);
                    break;
                case "PrevYear":
                    // January 1 of last year to December 31 of last year, the day before this
                    // year's January 1.
                    this.dateRangeStart.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-01-01")).AddYears(-1);
                    this.dateRangeEnd.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-01-01")).AddDays(-1);
                    break;
                case "Year":
                    this.dateRangeStart.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-01-01"));
                    this.dateRangeEnd.Value = System.DateTime.Parse(System.DateTime.Now.ToString("yyyy-01-01")).AddYears(1).AddDays(-1);
                    break;
            }
            // The panel hides after any click, including a name that matches no case.
            this.pnlSelectDate.Hide();
        }
        #endregion

        private void ShowDateRangePanel(Object teTotalRecordCount, MouseEventArgs p)
        {
            // Only the right button opens the panel; left clicks keep the picker's normal
            // drop-down.
            if (p.Button == System.Windows.Forms.MouseButtons.Right) //check if click uses right mouse button
            {
                Control tboClickMethod = (Control)teTotalRecordCount;
                // Location is relative to the picker's parent. Going through screen coordinates
                // places the panel correctly even when the picker sits in nested containers inside
                // ParentControl.
                System.Drawing.Point pnl = tboClickMethod.Parent.PointToScreen(tboClickMethod.Location);
                pnl = ParentControl.PointToClient(pnl);
                pnl.Y = pnl.Y + tboClickMethod.Height;//locate the date selecting under the textbox
                // The width is at least 96. A picker 80 wide gives 96, and one 150 wide gives 150.
                this.pnlSelectDate.Width = tboClickMethod.Width > 96 ? tboClickMethod.Width : 96;
                this.pnlSelectDate.ResumeLayout();
                this.pnlSelectDate.Location = pnl;
                // Raising the panel in z-order keeps sibling controls from covering it.
                this.pnlSelectDate.BringToFront();

                this.pnlSelectDate.Show();
            }
        }
    }
}
