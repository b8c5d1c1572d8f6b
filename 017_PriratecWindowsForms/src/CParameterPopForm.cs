/*
 * Shows a borderless, always-on-top list of parameters bound to a DataTable and returns the chosen
 * one as a formatted string. The constructor builds the list box. Init then binds the table's
 * "Text" column for display and its "Value" column for the selection, and wires the handlers.
 * Double-click, Enter or the base form's SubmitForm event set DialogResult to Yes, and CloseForm
 * sets No. StartPosition is Manual, so the caller positions the form and reads SelectedValue after
 * it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using System.Data;

namespace Priratec.Windows.Forms
{
    #region Parameter 常用参数
    public class CParameterPopForm : CForm
    {
        #region 变量
        string _selectedValueFormat = "@{0}";

        public string SelectedValueFormat
        {
            get { return _selectedValueFormat; }
            set { _selectedValueFormat = value; }
        }
        public string SelectedValue
        {
            get
            {
                if (cListBox1.SelectedValue == null)
                    return string.Empty;
                string _value = cListBox1.SelectedValue.ToString();
                if (_selectedValueFormat.Length == 0)
                    return _value;
                else
                    return string.Format(_selectedValueFormat, _value);
            }

        }
        #endregion

        public CParameterPopForm(DataTable columnDt)
            : base()
        {
            // InitializeComponent must run first, because Init wires events on, and binds data to,
            // the list box it creates.
            InitializeComponent();
            Init(columnDt);
        }

        /// <summary>
        /// 用于初始话控件
        /// </summary>
        private void Init(DataTable columnDt)
        {//初始化事件
            cListBox1.DoubleClick += new EventHandler(Submit);
            cListBox1.KeyPress += new KeyPressEventHandler(Content_KeyPress);
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            base.SubmitForm += new EventHandler(Submit);
            base.CloseForm += new EventHandler(Close);
            cListBox1.DataSource = columnDt;
            cListBox1.DisplayMember = "Text";
            cListBox1.ValueMember = "Value";
            // Preselecting the first row lets Enter submit at once; an empty table leaves no
            // selection, so SelectedValue stays empty.
            if (cListBox1.Items.Count > 0)
                cListBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// 表单关闭时的处理
        /// </summary>
        void Submit(object sender, EventArgs e)
        {

            DialogResult = DialogResult.Yes;

        }

        void Close(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;

        }
        /// <summary>
        /// 捕获enter happen
        /// </summary>
        void Content_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                DialogResult = DialogResult.Yes;
            }

        }

        #region 关闭清除
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
        #region 设计

        private System.ComponentModel.IContainer components = null;
        private CListBox cListBox1;
        #region Windows 窗体设计器

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cListBox1 = new Priratec.Windows.Forms.CListBox();
            this.SuspendLayout();
            // 
            // cListBox1
            // 
            this.cListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cListBox1.FormattingEnabled = true;
            this.cListBox1.ItemHeight = 14;
            this.cListBox1.Location = new System.Drawing.Point(0, 0);
            this.cListBox1.Name = "cListBox1";
            this.cListBox1.Size = new System.Drawing.Size(262, 324);
            this.cListBox1.TabIndex = 0;
            // 
            // CParameterPopForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(262, 324);
            this.Controls.Add(this.cListBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CParameterPopForm";
            this.Text = "ParameterPopForm";
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
    #endregion
}
