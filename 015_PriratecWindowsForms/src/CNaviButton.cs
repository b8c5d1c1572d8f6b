/*
 * Page navigation strip laid out in one table row: first, previous, a page-number combo, next and
 * last. Each button click, combo selection or Enter in the combo raises the NaviButton event with
 * a CNaviButtonEventArgs naming the action. Page selections also carry a 1-based PageNumber. The
 * host fills the combo with SetPageList. The combo and its panel are shown only when
 * NaviButtonType is Page, which is checked once at Load, so the type must be set before the
 * control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using Priratec.Windows.Forms;
using System.Data;
using Priratec.Windows.Forms.ResourceMng;
using Priratec.Windows.Forms.Helpers;
namespace Priratec.Windows.Forms
{
    [System.Drawing.ToolboxBitmap(typeof(CNaviButton), "EmbeddedImages.CNaviButton.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
	public class CNaviButton : UserControl
	{
        private CButtonXP btnFirst;
        private CButtonXP btnPrev;
        private CButtonXP btnNext;
        private CButtonXP btnLast;

        private ENaviButtonType FNaviButtonType;
        private IContainer components;
        private ToolTip toolTip1;
        private CComboBox cbPage;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tplPage;

		/// <summary>
		/// 导航按钮事件
		/// </summary>
		protected NaviButtonEventHandler mNaviButton;

        [Category("OnlineERP")]
		public event NaviButtonEventHandler NaviButton
		{
			add
			{
				mNaviButton += value;
			}
			remove
			{
				mNaviButton -= value;
			}
		}

		public CNaviButton()
		{
            InitializeComponent();
            //按钮提示信息
            InitHint();
            // Page is the default mode; the Load handler reads it once to decide whether the page
            // combo is shown.
            FNaviButtonType = ENaviButtonType.Page;
		}

        /// <summary>
        /// Disposes the tooltip and the other components in the components container before the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns 0 to 4 hold first, previous, the page panel, next and last. The page panel
        /// centers the combo vertically in its middle row, between two 50 percent rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnLast = new Priratec.Windows.Forms.CButtonXP();
            this.btnNext = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrev = new Priratec.Windows.Forms.CButtonXP();
            this.btnFirst = new Priratec.Windows.Forms.CButtonXP();
            this.cbPage = new Priratec.Windows.Forms.CComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tplPage = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tplPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLast
            // 
            this.btnLast.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnLast.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnLast.Location = new System.Drawing.Point(185, 0);
            this.btnLast.Margin = new System.Windows.Forms.Padding(0);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(45, 40);
            this.btnLast.TabIndex = 4;
            this.btnLast.UseVisualStyleBackColor = false;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnNext.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnNext.Location = new System.Drawing.Point(140, 0);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(45, 40);
            this.btnNext.TabIndex = 3;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnPrev.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnPrev.Location = new System.Drawing.Point(45, 0);
            this.btnPrev.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(45, 40);
            this.btnPrev.TabIndex = 2;
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFirst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnFirst.BtnStyle = Priratec.Windows.Forms.XPStyle.Material;
            this.btnFirst.Location = new System.Drawing.Point(0, 0);
            this.btnFirst.Margin = new System.Windows.Forms.Padding(0);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(45, 40);
            this.btnFirst.TabIndex = 1;
            this.btnFirst.UseVisualStyleBackColor = false;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // cbPage
            // 
            this.cbPage.FormattingEnabled = true;
            this.cbPage.Location = new System.Drawing.Point(0, 10);
            this.cbPage.Margin = new System.Windows.Forms.Padding(0);
            this.cbPage.Name = "cbPage";
            this.cbPage.Size = new System.Drawing.Size(47, 20);
            this.cbPage.TabIndex = 5;
            this.cbPage.TabStop = false;
            this.cbPage.SelectedIndexChanged += new System.EventHandler(this.cbPage_SelectedIndexChanged);
            this.cbPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbPage_KeyPress);
            this.cbPage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbPage_KeyUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnFirst, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnLast, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnNext, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPrev, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tplPage, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(234, 40);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // tplPage
            // 
            this.tplPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.tplPage.ColumnCount = 1;
            this.tplPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplPage.Controls.Add(this.cbPage, 0, 1);
            this.tplPage.Location = new System.Drawing.Point(90, 0);
            this.tplPage.Margin = new System.Windows.Forms.Padding(0);
            this.tplPage.Name = "tplPage";
            this.tplPage.RowCount = 3;
            this.tplPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplPage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplPage.Size = new System.Drawing.Size(50, 40);
            this.tplPage.TabIndex = 6;
            // 
            // CNaviButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CNaviButton";
            this.Size = new System.Drawing.Size(234, 40);
            this.Load += new System.EventHandler(this.CNaviButton_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tplPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #region 属性
        [Category("OnlineERP"), Description("导航方式"), Browsable(true)]
        public ENaviButtonType NaviButtonType
        {
            get { return FNaviButtonType; }
            set { FNaviButtonType = value; }
        }
        /// <summary>
        /// 子按钮形状
        /// </summary>
        [Category("OnlineERP"), Browsable(true), Description("形式")]
        public BtnShape BtnShape
        {
            // Reads from btnFirst only but writes all four buttons, so the buttons stay alike when
            // set through this property.
            get { return btnFirst.BtnShape; }
            set
            {
                btnFirst.BtnShape = value;
                btnLast.BtnShape = value;
                btnNext.BtnShape = value;
                btnPrev.BtnShape = value;
            }
        }
        /// <summary>
        /// 子按钮风格
        /// </summary>
        [DefaultValue("Blue")]
        [Category("OnlineERP"), Browsable(true), Description("风格")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public XPStyle BtnStyle
        {
            get { return btnFirst.BtnStyle; }
            set
            {
                btnFirst.BtnStyle = value;
                btnLast.BtnStyle = value;
                btnNext.BtnStyle = value;
                btnPrev.BtnStyle = value;
            }
        }
        #endregion

        /// <summary>
        /// 设置页码列表
        /// </summary>
        /// <param name="totalPage">总页码</param>
        /// <param name="currentPage">当前</param>
        public void SetPageList(long totalPage, long currentPage)
        {
            // The list is rebuilt only when the page count changes; 5 total pages give items 1
            // through 5.
            if (cbPage.Items.Count != totalPage)
            {
                cbPage.Items.Clear();
                for (long i = 1; i <= totalPage; i++)
                {
                    cbPage.Items.Add(i);
                }
            }
            // Setting SelectedIndex fires SelectedIndexChanged, so this call itself raises a
            // Specify event whenever the selection moves; currentPage 3 selects index 2. A
            // currentPage larger than the list leaves the selection as it was, and 0 gives index
            // -1.
            if (cbPage.Items.Count >= currentPage)
            {
                cbPage.SelectedIndex = (int)currentPage - 1;
            }
        }

        #region 导航按钮
        private void btnFirst_Click(object sender, System.EventArgs e)
        {
            CNaviButtonEventArgs face = new CNaviButtonEventArgs(ENaviButtonEventType.First);
            if (mNaviButton != null)
            {
                mNaviButton(this, face);
            }
        }

        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            CNaviButtonEventArgs face = new CNaviButtonEventArgs(ENaviButtonEventType.Prev);
            if (mNaviButton != null)
            {
                mNaviButton(this, face);
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            CNaviButtonEventArgs face = new CNaviButtonEventArgs(ENaviButtonEventType.Next);
            if (mNaviButton != null)
            {
                mNaviButton(this, face);
            }
        }

        private void btnLast_Click(object sender, System.EventArgs e)
        {
            CNaviButtonEventArgs face = new CNaviButtonEventArgs(ENaviButtonEventType.Last);
            if (mNaviButton != null)
            {
                mNaviButton(this, face);
            }
        }

    	private void cbPage_SelectedIndexChanged(object sender, System.EventArgs e)
    	{
			// SelectedIndex is 0-based while PageNumber is 1-based, so index 0 reports page 1 and
			// index -1 reports 0.
			CNaviButtonEventArgs face=new CNaviButtonEventArgs(ENaviButtonEventType.Specify);
			face.PageNumber=cbPage.SelectedIndex+1;
			if(mNaviButton != null)
			{
				mNaviButton(this, face);
			}
    	}
        #endregion

        #region "按钮提示的文本"
        private void InitHint()
		{
			toolTip1.SetToolTip(btnFirst, ResourceMng.CResourceManager.GetValue("CNAVBUTTON.FIRSTPAGE"));
			toolTip1.SetToolTip(btnLast, ResourceMng.CResourceManager.GetValue("CNAVBUTTON.LASTPAGE"));
			toolTip1.SetToolTip(btnPrev, ResourceMng.CResourceManager.GetValue("CNAVBUTTON.PREVPAGE"));
			toolTip1.SetToolTip(btnNext, ResourceMng.CResourceManager.GetValue("CNAVBUTTON.NEXTPAGE"));

        	btnFirst.A(GetDisabledBackColor);
			btnFirst.Image = (Image)CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), string.Format("Priratec.Windows.Forms.EmbeddedImages.{0}.png", "KeyFirst"));
			btnLast.A(GetDisabledBackColor);
			btnLast.Image = (Image)CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), string.Format("Priratec.Windows.Forms.EmbeddedImages.{0}.png", "KeyLast"));
			btnPrev.A(GetDisabledBackColor);
			btnPrev.Image = (Image)CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), string.Format("Priratec.Windows.Forms.EmbeddedImages.{0}.png", "KeyPrev"));
			btnNext.A(GetDisabledBackColor);
			btnNext.Image = (Image)CEmbedResourceHelper.LoadBitmap(typeof(CButtonXP), string.Format("Priratec.Windows.Forms.EmbeddedImages.{0}.png", "KeyNext"));
		}

    	/// <summary>
    	/// Yields Transparent for a disabled button and null for an enabled one.
    	/// </summary>
    	private Color? GetDisabledBackColor(CButtonXP face)
    	{
    		if (!face.Enabled)
    		{
    			return Color.Transparent;
    		}
    		return null;
    	}
        #endregion

        private void CNaviButton_Load(object sender, EventArgs e)
        {
            // For any other navigation type, both the combo and its hosting panel are hidden,
            // leaving only the four buttons.
            tplPage.Visible = cbPage.Visible = FNaviButtonType == ENaviButtonType.Page;
            if (FNaviButtonType == ENaviButtonType.Page)
                toolTip1.SetToolTip(this.cbPage, CResourceManager.GetValue("CNAVBUTTON.HINT"));
        }

        private void cbPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace get through; any other typed character, including a minus
            // sign, is swallowed.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void cbPage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Text that does not parse, such as an empty box or a number too large for int,
                // leaves pageNumber 0 and is ignored. Any page outside 1 to Items.Count is ignored
                // too, so with 5 pages, typing 7 raises nothing.
                int pageNumber = 0;
                int.TryParse(cbPage.Text, out pageNumber);
                if (pageNumber > 0 && pageNumber <= cbPage.Items.Count)
                {
                    CNaviButtonEventArgs face = new CNaviButtonEventArgs(ENaviButtonEventType.Specify);
                    face.PageNumber = pageNumber;
                    if (mNaviButton != null)
                    {
                        mNaviButton(this, face);
                    }
                }
            }
        }
    }
}
