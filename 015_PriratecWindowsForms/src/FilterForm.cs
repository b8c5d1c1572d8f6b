/*
 * Shows a dialog where the user builds up to three column conditions and joins them with AND or
 * OR, then turns them into SQL text that the caller reads through WhereClause, JoinClause and
 * FromClause. The caller must set FilterFields, and may set DataSet, before the form loads. The
 * Load handler fills the column lists from those entries, and the choice of column sets the input
 * type of that group's text boxes. Pressing Execute (F8) runs SetCondition, which calls SetFilterX
 * once for each group and then combines the results. Pressing All (F5) or Close (Esc) clears the
 * WHERE and JOIN text before the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

using Priratec.Global;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 資料過濾條件視窗
    /// </summary>
    internal class FilterForm : CForm
    {
        #region SELECT IN SQL WHERE
        /// <summary>
        /// Combined WHERE expression that SetCondition builds, for example "((ORDERS.NO = 'A1') AND
        /// (ORDERS.QTY &gt;= '5'))". It is emptied by All and Close and stays empty when every
        /// group is blank.
        /// </summary>
        string _strWhere = "";
        /// <summary>
        /// 標題關聯FROM
        /// </summary>
        public string JoinClause
        {
            // The text is the chain of " INNER JOIN table ON relation" pieces, one for each child
            // table that a filter refers to.
            get { return _strShareFrom; }
        }
        /// <summary>
        /// 取資料設置TotalPageRecordCount
        /// </summary>
        System.Data.DataSet _TotalPageRecordCount = null;
        /// <summary>
        /// 取得傳入之TotalPageRecordCount
        /// </summary>
        public System.Data.DataSet DataSet
        {
            // Holds the tables whose column DataType picks the input type of the text boxes; when
            // it is null or has no tables, no type is set.
            get { return _TotalPageRecordCount; }
            set { _TotalPageRecordCount = value; }
        }
        /// <summary>
        /// 標題關聯字串
        /// </summary>
        string _strShareFrom = string.Empty;
        /// <summary>
        /// WHERE條件字串
        /// </summary>
        public string WhereClause
        {
            get { return _strWhere; }
        }
        /// <summary>
        /// 關聯條件字串
        /// </summary>
        string _strPara = string.Empty;
        /// <summary>
        /// 主表FROM字串
        /// </summary>
        public string FromClause
        {
            // Set only inside SetCondition, so before the first filter run it returns whatever it
            // held, an empty string on a new form.
            get { return _strPara; }
        }
        /// <summary>
        /// 枚舉傳入過濾條件集合
        /// </summary>
        public System.Collections.ArrayList FilterFields
        {
            // Must be assigned before the form loads, because Load and SetCondition iterate it as
            // CFilterFields entries without a null check.
            set { _aListOfFilterFields = value; }
        }
        /// <summary>
        /// 枚舉已加載條件集合
        /// </summary>
        System.Collections.ArrayList _aListOfFilterFields = null;
        #endregion   

        /// <summary>
        /// The trailing digit 1, 2 or 3 in the group control names matters, because
        /// cboColumnx_SelectedIndexChanged reads it from the combo name and finds the matching
        /// txtSTTValue, txtENDValue and txtContain boxes by name, so renaming them breaks that
        /// lookup.
        /// </summary>
        private CPanel cPanel1;
        private CButtonXP btnClose;
        private CButtonXP btnFilter;
        private CButtonXP btnAll;
        private CPanel cPanel2;
        private CGroupBox cGroupBox1;
        private CGroupBox cGroupBox2;
        private CGroupBox cGroupBox3;
        private CComboBox cboOperator1;
        private CTextBox txtENDValue1;
        private CTextBox txtSTTValue1;
        private CLabel lblArrange1;
        private CTextBox txtContain1;
        private CLabel lblContain1;
        private CComboBox cboColumn1;
        private CLabel lblColumn1;
        private CComboBox cboColumn2;
        private CTextBox txtENDValue2;
        private CLabel lblColumn2;
        private CTextBox txtSTTValue2;
        private CLabel lblArrange2;
        private CTextBox txtContain2;
        private CLabel lblContain2;
        private CComboBox cboColumn3;
        private CTextBox txtENDValue3;
        private CLabel lblColumn3;
        private CTextBox txtSTTValue3;
        private CLabel lblArrange3;
        private CTextBox txtContain3;
        private CLabel lblContain3;
        private CLabel lblOperator1;
        private CComboBox cboOperator2;
        private CLabel lblOperator2;
        private CComboBox cboCondition1;
        private CComboBox cboCondition2;
        private CComboBox cboCondition3;

        public FilterForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Lays out three identical groups, each with a column combo, a condition combo, a value
        /// box and start and end boxes, with operator combos between the groups. Load replaces the
        /// designer's "Like"/"Equal" items and the label texts. Execute and All carry
        /// DialogResult.OK and Close carries Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new CPanel();
            this.btnAll = new CButtonXP();
            this.btnClose = new CButtonXP();
            this.btnFilter = new CButtonXP();
            this.cPanel2 = new CPanel();
            this.cboOperator2 = new CComboBox();
            this.cboOperator1 = new CComboBox();
            this.cGroupBox3 = new CGroupBox();
            this.cboCondition3 = new CComboBox();
            this.cboColumn3 = new CComboBox();
            this.txtENDValue3 = new CTextBox();
            this.lblColumn3 = new CLabel();
            this.txtSTTValue3 = new CTextBox();
            this.lblArrange3 = new CLabel();
            this.txtContain3 = new CTextBox();
            this.lblContain3 = new CLabel();
            this.cGroupBox2 = new CGroupBox();
            this.cboCondition2 = new CComboBox();
            this.cboColumn2 = new CComboBox();
            this.txtENDValue2 = new CTextBox();
            this.lblColumn2 = new CLabel();
            this.txtSTTValue2 = new CTextBox();
            this.lblArrange2 = new CLabel();
            this.txtContain2 = new CTextBox();
            this.lblContain2 = new CLabel();
            this.cGroupBox1 = new CGroupBox();
            this.cboCondition1 = new CComboBox();
            this.cboColumn1 = new CComboBox();
            this.txtENDValue1 = new CTextBox();
            this.lblColumn1 = new CLabel();
            this.txtSTTValue1 = new CTextBox();
            this.lblArrange1 = new CLabel();
            this.txtContain1 = new CTextBox();
            this.lblContain1 = new CLabel();
            this.lblOperator2 = new CLabel();
            this.lblOperator1 = new CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.btnAll);
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnFilter);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 148);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(690, 36);
            this.cPanel1.TabIndex = 0;
            // 
            // btnAll
            // 
            this.btnAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAll.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAll.Location = new System.Drawing.Point(184, 4);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(88, 27);
            this.btnAll.TabIndex = 14;
            this.btnAll.Text = "F5 全部";
            this.btnAll.UseVisualStyleBackColor = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(424, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 27);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "ESC 关闭";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFilter.BackColor = System.Drawing.Color.FromArgb(0, 189, 222, 231);
            this.btnFilter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilter.Location = new System.Drawing.Point(304, 4);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(88, 27);
            this.btnFilter.TabIndex = 15;
            this.btnFilter.Text = "F8 执行";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel2.Controls.Add(this.cboOperator2);
            this.cPanel2.Controls.Add(this.cboOperator1);
            this.cPanel2.Controls.Add(this.cGroupBox3);
            this.cPanel2.Controls.Add(this.cGroupBox2);
            this.cPanel2.Controls.Add(this.cGroupBox1);
            this.cPanel2.Controls.Add(this.lblOperator2);
            this.cPanel2.Controls.Add(this.lblOperator1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(690, 148);
            this.cPanel2.TabIndex = 1;
            // 
            // cboOperator2
            // 
            this.cboOperator2.DataMember = null;
            this.cboOperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperator2.ItemHeight = 16;
            this.cboOperator2.Location = new System.Drawing.Point(448, 77);
            this.cboOperator2.Name = "cboOperator2";
            this.cboOperator2.Size = new System.Drawing.Size(50, 24);
            this.cboOperator2.TabIndex = 9;
            // 
            // cboOperator1
            // 
            this.cboOperator1.DataMember = null;
            this.cboOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperator1.ItemHeight = 16;
            this.cboOperator1.Location = new System.Drawing.Point(202, 77);
            this.cboOperator1.Name = "cboOperator1";
            this.cboOperator1.Size = new System.Drawing.Size(48, 24);
            this.cboOperator1.TabIndex = 4;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.cboCondition3);
            this.cGroupBox3.Controls.Add(this.cboColumn3);
            this.cGroupBox3.Controls.Add(this.txtENDValue3);
            this.cGroupBox3.Controls.Add(this.lblColumn3);
            this.cGroupBox3.Controls.Add(this.txtSTTValue3);
            this.cGroupBox3.Controls.Add(this.lblArrange3);
            this.cGroupBox3.Controls.Add(this.txtContain3);
            this.cGroupBox3.Controls.Add(this.lblContain3);
            this.cGroupBox3.Location = new System.Drawing.Point(502, 9);
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.Size = new System.Drawing.Size(192, 141);
            this.cGroupBox3.TabIndex = 23;
            this.cGroupBox3.TabStop = false;
            // 
            // cboCondition3
            // 
            this.cboCondition3.DataMember = null;
            this.cboCondition3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition3.DropDownWidth = 100;
            this.cboCondition3.ItemHeight = 16;
            this.cboCondition3.Items.AddRange(new object[] {
            "Like",
            "Equal"});
            this.cboCondition3.Location = new System.Drawing.Point(72, 47);
            this.cboCondition3.Name = "cboCondition3";
            this.cboCondition3.Size = new System.Drawing.Size(47, 24);
            this.cboCondition3.TabIndex = 21;
            // 
            // cboColumn3
            // 
            this.cboColumn3.DataMember = null;
            this.cboColumn3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumn3.DropDownWidth = 150;
            this.cboColumn3.ItemHeight = 16;
            this.cboColumn3.Location = new System.Drawing.Point(72, 17);
            this.cboColumn3.Name = "cboColumn3";
            this.cboColumn3.Size = new System.Drawing.Size(112, 24);
            this.cboColumn3.TabIndex = 10;
            // 
            // txtENDValue3
            // 
            this.txtENDValue3.BorderColor = System.Drawing.Color.Empty;
            this.txtENDValue3.DataMember = null;
            this.txtENDValue3.Enter2Tab = true;
            this.txtENDValue3.FormatNullText = true;
            this.txtENDValue3.Location = new System.Drawing.Point(72, 107);
            this.txtENDValue3.Name = "txtENDValue3";
            this.txtENDValue3.Size = new System.Drawing.Size(112, 22);
            this.txtENDValue3.TabIndex = 13;
            // 
            // lblColumn3
            // 
            this.lblColumn3.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn3.DataMember = null;
            this.lblColumn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblColumn3.Location = new System.Drawing.Point(4, 17);
            this.lblColumn3.Name = "lblColumn3";
            this.lblColumn3.Size = new System.Drawing.Size(68, 26);
            this.lblColumn3.TabIndex = 14;
            this.lblColumn3.Text = "栏    位";
            this.lblColumn3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColumn3.UseCompatibleTextRendering = true;
            // 
            // txtSTTValue3
            // 
            this.txtSTTValue3.BorderColor = System.Drawing.Color.Empty;
            this.txtSTTValue3.DataMember = null;
            this.txtSTTValue3.Enter2Tab = true;
            this.txtSTTValue3.FormatNullText = true;
            this.txtSTTValue3.Location = new System.Drawing.Point(72, 77);
            this.txtSTTValue3.Name = "txtSTTValue3";
            this.txtSTTValue3.Size = new System.Drawing.Size(112, 22);
            this.txtSTTValue3.TabIndex = 12;
            // 
            // lblArrange3
            // 
            this.lblArrange3.BorderColor = System.Drawing.Color.Empty;
            this.lblArrange3.DataMember = null;
            this.lblArrange3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblArrange3.Location = new System.Drawing.Point(4, 77);
            this.lblArrange3.Name = "lblArrange3";
            this.lblArrange3.Size = new System.Drawing.Size(68, 24);
            this.lblArrange3.TabIndex = 18;
            this.lblArrange3.Text = "起止范围";
            this.lblArrange3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblArrange3.UseCompatibleTextRendering = true;
            // 
            // txtContain3
            // 
            this.txtContain3.BorderColor = System.Drawing.Color.Empty;
            this.txtContain3.DataMember = null;
            this.txtContain3.Enter2Tab = true;
            this.txtContain3.FormatNullText = true;
            this.txtContain3.Location = new System.Drawing.Point(120, 47);
            this.txtContain3.Name = "txtContain3";
            this.txtContain3.Size = new System.Drawing.Size(64, 22);
            this.txtContain3.TabIndex = 11;
            // 
            // lblContain3
            // 
            this.lblContain3.BorderColor = System.Drawing.Color.Empty;
            this.lblContain3.DataMember = null;
            this.lblContain3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContain3.Location = new System.Drawing.Point(4, 47);
            this.lblContain3.Name = "lblContain3";
            this.lblContain3.Size = new System.Drawing.Size(68, 26);
            this.lblContain3.TabIndex = 16;
            this.lblContain3.Text = "条 件 值";
            this.lblContain3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContain3.UseCompatibleTextRendering = true;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cboCondition2);
            this.cGroupBox2.Controls.Add(this.cboColumn2);
            this.cGroupBox2.Controls.Add(this.txtENDValue2);
            this.cGroupBox2.Controls.Add(this.lblColumn2);
            this.cGroupBox2.Controls.Add(this.txtSTTValue2);
            this.cGroupBox2.Controls.Add(this.lblArrange2);
            this.cGroupBox2.Controls.Add(this.txtContain2);
            this.cGroupBox2.Controls.Add(this.lblContain2);
            this.cGroupBox2.Location = new System.Drawing.Point(252, 9);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Size = new System.Drawing.Size(192, 141);
            this.cGroupBox2.TabIndex = 22;
            this.cGroupBox2.TabStop = false;
            // 
            // cboCondition2
            // 
            this.cboCondition2.DataMember = null;
            this.cboCondition2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition2.DropDownWidth = 100;
            this.cboCondition2.ItemHeight = 16;
            this.cboCondition2.Items.AddRange(new object[] {
            "Like",
            "Equal"});
            this.cboCondition2.Location = new System.Drawing.Point(72, 47);
            this.cboCondition2.Name = "cboCondition2";
            this.cboCondition2.Size = new System.Drawing.Size(47, 24);
            this.cboCondition2.TabIndex = 20;
            // 
            // cboColumn2
            // 
            this.cboColumn2.DataMember = null;
            this.cboColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumn2.DropDownWidth = 150;
            this.cboColumn2.ItemHeight = 16;
            this.cboColumn2.Location = new System.Drawing.Point(72, 17);
            this.cboColumn2.Name = "cboColumn2";
            this.cboColumn2.Size = new System.Drawing.Size(112, 24);
            this.cboColumn2.TabIndex = 5;
            // 
            // txtENDValue2
            // 
            this.txtENDValue2.BorderColor = System.Drawing.Color.Empty;
            this.txtENDValue2.DataMember = null;
            this.txtENDValue2.Enter2Tab = true;
            this.txtENDValue2.FormatNullText = true;
            this.txtENDValue2.Location = new System.Drawing.Point(72, 107);
            this.txtENDValue2.Name = "txtENDValue2";
            this.txtENDValue2.Size = new System.Drawing.Size(112, 22);
            this.txtENDValue2.TabIndex = 8;
            // 
            // lblColumn2
            // 
            this.lblColumn2.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn2.DataMember = null;
            this.lblColumn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblColumn2.Location = new System.Drawing.Point(4, 17);
            this.lblColumn2.Name = "lblColumn2";
            this.lblColumn2.Size = new System.Drawing.Size(68, 26);
            this.lblColumn2.TabIndex = 14;
            this.lblColumn2.Text = "栏    位";
            this.lblColumn2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColumn2.UseCompatibleTextRendering = true;
            // 
            // txtSTTValue2
            // 
            this.txtSTTValue2.BorderColor = System.Drawing.Color.Empty;
            this.txtSTTValue2.DataMember = null;
            this.txtSTTValue2.Enter2Tab = true;
            this.txtSTTValue2.FormatNullText = true;
            this.txtSTTValue2.Location = new System.Drawing.Point(72, 77);
            this.txtSTTValue2.Name = "txtSTTValue2";
            this.txtSTTValue2.Size = new System.Drawing.Size(112, 22);
            this.txtSTTValue2.TabIndex = 7;
            // 
            // lblArrange2
            // 
            this.lblArrange2.BorderColor = System.Drawing.Color.Empty;
            this.lblArrange2.DataMember = null;
            this.lblArrange2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblArrange2.Location = new System.Drawing.Point(4, 77);
            this.lblArrange2.Name = "lblArrange2";
            this.lblArrange2.Size = new System.Drawing.Size(68, 24);
            this.lblArrange2.TabIndex = 18;
            this.lblArrange2.Text = "起止范围";
            this.lblArrange2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblArrange2.UseCompatibleTextRendering = true;
            // 
            // txtContain2
            // 
            this.txtContain2.BorderColor = System.Drawing.Color.Empty;
            this.txtContain2.DataMember = null;
            this.txtContain2.Enter2Tab = true;
            this.txtContain2.FormatNullText = true;
            this.txtContain2.Location = new System.Drawing.Point(120, 47);
            this.txtContain2.Name = "txtContain2";
            this.txtContain2.Size = new System.Drawing.Size(64, 22);
            this.txtContain2.TabIndex = 6;
            // 
            // lblContain2
            // 
            this.lblContain2.BorderColor = System.Drawing.Color.Empty;
            this.lblContain2.DataMember = null;
            this.lblContain2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContain2.Location = new System.Drawing.Point(4, 47);
            this.lblContain2.Name = "lblContain2";
            this.lblContain2.Size = new System.Drawing.Size(68, 26);
            this.lblContain2.TabIndex = 16;
            this.lblContain2.Text = "条 件 值";
            this.lblContain2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContain2.UseCompatibleTextRendering = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cboCondition1);
            this.cGroupBox1.Controls.Add(this.cboColumn1);
            this.cGroupBox1.Controls.Add(this.txtENDValue1);
            this.cGroupBox1.Controls.Add(this.lblColumn1);
            this.cGroupBox1.Controls.Add(this.txtSTTValue1);
            this.cGroupBox1.Controls.Add(this.lblArrange1);
            this.cGroupBox1.Controls.Add(this.txtContain1);
            this.cGroupBox1.Controls.Add(this.lblContain1);
            this.cGroupBox1.Location = new System.Drawing.Point(8, 9);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new System.Drawing.Size(192, 141);
            this.cGroupBox1.TabIndex = 21;
            this.cGroupBox1.TabStop = false;
            // 
            // cboCondition1
            // 
            this.cboCondition1.DataMember = null;
            this.cboCondition1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition1.DropDownWidth = 100;
            this.cboCondition1.ItemHeight = 16;
            this.cboCondition1.Items.AddRange(new object[] {
            "Like",
            "Equal"});
            this.cboCondition1.Location = new System.Drawing.Point(72, 47);
            this.cboCondition1.Name = "cboCondition1";
            this.cboCondition1.Size = new System.Drawing.Size(47, 24);
            this.cboCondition1.TabIndex = 19;
            // 
            // cboColumn1
            // 
            this.cboColumn1.DataMember = null;
            this.cboColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumn1.DropDownWidth = 150;
            this.cboColumn1.ItemHeight = 16;
            this.cboColumn1.Location = new System.Drawing.Point(72, 19);
            this.cboColumn1.Name = "cboColumn1";
            this.cboColumn1.Size = new System.Drawing.Size(112, 24);
            this.cboColumn1.TabIndex = 0;
            // 
            // txtENDValue1
            // 
            this.txtENDValue1.BorderColor = System.Drawing.Color.Empty;
            this.txtENDValue1.DataMember = null;
            this.txtENDValue1.Enter2Tab = true;
            this.txtENDValue1.FormatNullText = true;
            this.txtENDValue1.Location = new System.Drawing.Point(72, 107);
            this.txtENDValue1.Name = "txtENDValue1";
            this.txtENDValue1.Size = new System.Drawing.Size(112, 22);
            this.txtENDValue1.TabIndex = 3;
            // 
            // lblColumn1
            // 
            this.lblColumn1.BorderColor = System.Drawing.Color.Empty;
            this.lblColumn1.DataMember = null;
            this.lblColumn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblColumn1.Location = new System.Drawing.Point(4, 17);
            this.lblColumn1.Name = "lblColumn1";
            this.lblColumn1.Size = new System.Drawing.Size(68, 26);
            this.lblColumn1.TabIndex = 14;
            this.lblColumn1.Text = "栏    位";
            this.lblColumn1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColumn1.UseCompatibleTextRendering = true;
            // 
            // txtSTTValue1
            // 
            this.txtSTTValue1.BorderColor = System.Drawing.Color.Empty;
            this.txtSTTValue1.DataMember = null;
            this.txtSTTValue1.Enter2Tab = true;
            this.txtSTTValue1.FormatNullText = true;
            this.txtSTTValue1.Location = new System.Drawing.Point(72, 77);
            this.txtSTTValue1.Name = "txtSTTValue1";
            this.txtSTTValue1.Size = new System.Drawing.Size(112, 22);
            this.txtSTTValue1.TabIndex = 2;
            // 
            // lblArrange1
            // 
            this.lblArrange1.BorderColor = System.Drawing.Color.Empty;
            this.lblArrange1.DataMember = null;
            this.lblArrange1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblArrange1.Location = new System.Drawing.Point(4, 77);
            this.lblArrange1.Name = "lblArrange1";
            this.lblArrange1.Size = new System.Drawing.Size(68, 24);
            this.lblArrange1.TabIndex = 18;
            this.lblArrange1.Text = "起止范围";
            this.lblArrange1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblArrange1.UseCompatibleTextRendering = true;
            // 
            // txtContain1
            // 
            this.txtContain1.BorderColor = System.Drawing.Color.Empty;
            this.txtContain1.DataMember = null;
            this.txtContain1.Enter2Tab = true;
            this.txtContain1.FormatNullText = true;
            this.txtContain1.Location = new System.Drawing.Point(120, 47);
            this.txtContain1.Name = "txtContain1";
            this.txtContain1.Size = new System.Drawing.Size(64, 22);
            this.txtContain1.TabIndex = 1;
            // 
            // lblContain1
            // 
            this.lblContain1.BorderColor = System.Drawing.Color.Empty;
            this.lblContain1.DataMember = null;
            this.lblContain1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContain1.Location = new System.Drawing.Point(4, 47);
            this.lblContain1.Name = "lblContain1";
            this.lblContain1.Size = new System.Drawing.Size(68, 26);
            this.lblContain1.TabIndex = 16;
            this.lblContain1.Text = "条 件 值";
            this.lblContain1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContain1.UseCompatibleTextRendering = true;
            // 
            // lblOperator2
            // 
            this.lblOperator2.BorderColor = System.Drawing.Color.Empty;
            this.lblOperator2.DataMember = null;
            this.lblOperator2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOperator2.Location = new System.Drawing.Point(448, 24);
            this.lblOperator2.Name = "lblOperator2";
            this.lblOperator2.Size = new System.Drawing.Size(48, 50);
            this.lblOperator2.TabIndex = 26;
            this.lblOperator2.Text = "逻辑符";
            this.lblOperator2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblOperator2.UseCompatibleTextRendering = true;
            // 
            // lblOperator1
            // 
            this.lblOperator1.BorderColor = System.Drawing.Color.Empty;
            this.lblOperator1.DataMember = null;
            this.lblOperator1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOperator1.Location = new System.Drawing.Point(202, 24);
            this.lblOperator1.Name = "lblOperator1";
            this.lblOperator1.Size = new System.Drawing.Size(48, 50);
            this.lblOperator1.TabIndex = 24;
            this.lblOperator1.Text = "逻辑符";
            this.lblOperator1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblOperator1.UseCompatibleTextRendering = true;
            // 
            // CHBFilterForm
            // 
            this.ClientSize = new System.Drawing.Size(690, 184);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(706, 223);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(706, 223);
            this.Name = "CHBFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CHBFilterForm_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox3.PerformLayout();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #region 表單事件
        /// <summary>
        /// 表單ProcessKeyPreview
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            //獲取非系統鍵參數
            Keys keyCode = (Keys)(int)m.WParam & Keys.KeyCode;
            // Only key-down messages are handled; Esc, F5 and F8 call the matching button handlers
            // and return true so the key is consumed, and every other key goes to the base
            // handler.
            if (m.Msg == CWndMsg.WM_KEYDOWN)
            {
                switch (keyCode)
                {
                    //關閉當前窗口
                    case Keys.Escape:
                        btnClose_Click(this, EventArgs.Empty);
                        return true;
                    case Keys.F5:
                        btnAll_Click(this, EventArgs.Empty);
                        return true;
                    case Keys.F8:
                        btnFilter_Click(this, EventArgs.Empty);
                        return true;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion 表單事件

        private void CHBFilterForm_Load(object sender, EventArgs e)
        {
            // FromClause is appended to the caption; it is filled only by SetCondition, so on the
            // first load it adds an empty string.
            this.Text = CResourceManager.GetValue("CHBFILTERFORM.FORMTEXT") + FromClause;
            btnAll.Text = CResourceManager.GetValue("CHBFILTERFORM.ALLBUTTONTEXT");
            btnFilter.Text = CResourceManager.GetValue("CHBFILTERFORM.FILTERBUTTONTEXT");
            btnClose.Text = CResourceManager.GetValue("CHBFILTERFORM.CLOSEBUTTONTEXT");
            lblColumn1.Text = CResourceManager.GetValue("CHBFILTERFORM.COLUMNTEXT");
            lblColumn2.Text = CResourceManager.GetValue("CHBFILTERFORM.COLUMNTEXT");
            lblColumn3.Text = CResourceManager.GetValue("CHBFILTERFORM.COLUMNTEXT");
            lblContain1.Text = CResourceManager.GetValue("CHBFILTERFORM.CONTAINTEXT");
            lblContain2.Text = CResourceManager.GetValue("CHBFILTERFORM.CONTAINTEXT");
            lblContain3.Text = CResourceManager.GetValue("CHBFILTERFORM.CONTAINTEXT");
            lblArrange1.Text = CResourceManager.GetValue("CHBFILTERFORM.ARRANGETEXT");
            lblArrange2.Text = CResourceManager.GetValue("CHBFILTERFORM.ARRANGETEXT");
            lblArrange3.Text = CResourceManager.GetValue("CHBFILTERFORM.ARRANGETEXT");
            lblOperator1.Text = CResourceManager.GetValue("CHBFILTERFORM.OPERATORTEXT");
            lblOperator2.Text = CResourceManager.GetValue("CHBFILTERFORM.OPERATORTEXT");
            // The guard makes a later Load event leave the lists and their selections as they are
            // instead of rebuilding them.
            if (!haveInitComboBox)
            {
                cboCondition1.Items.Clear();
                cboCondition2.Items.Clear();
                cboCondition3.Items.Clear();
                // The order matters: SetFilterX treats index 0 as LIKE '%value%' and index 1 as
                // equality, so these defaults select equality.
                string[] strContain = { CResourceManager.GetValue("CHBFILTERFORM.CONDITIONTEXT1"), CResourceManager.GetValue("CHBFILTERFORM.CONDITIONTEXT2") };
                cboCondition1.Items.AddRange(strContain);
                cboCondition2.Items.AddRange(strContain);
                cboCondition3.Items.AddRange(strContain);
                cboCondition1.SelectedIndex = 1;
                cboCondition2.SelectedIndex = 1;
                cboCondition3.SelectedIndex = 1;
                #region 栏位类型
                // Each column combo gets its own table with "Value" as primary key, so Rows.Find
                // can drop duplicates; separate tables also keep the three combos from sharing one
                // current row through data binding.
                ComboBoxTable1 = new System.Data.DataTable("ComboBoxTable1");
                DataColumn dataColumn5 = new System.Data.DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn dataColumn6 = new System.Data.DataColumn("Value", System.Type.GetType("System.String"));
                ComboBoxTable1.Columns.Add(dataColumn5);
                ComboBoxTable1.Columns.Add(dataColumn6);
                DataColumn[] dataPrimaryKeyColumns5 = new DataColumn[1];
                dataPrimaryKeyColumns5[0] = ComboBoxTable1.Columns["Value"];
                ComboBoxTable1.PrimaryKey = dataPrimaryKeyColumns5;

                ComboBoxTable2 = new System.Data.DataTable("ComboBoxTable2");
                DataColumn dataColumn7 = new System.Data.DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn dataColumn8 = new System.Data.DataColumn("Value", System.Type.GetType("System.String"));
                ComboBoxTable2.Columns.Add(dataColumn7);
                ComboBoxTable2.Columns.Add(dataColumn8);
                DataColumn[] dataPrimaryKeyColumns6 = new DataColumn[1];
                dataPrimaryKeyColumns6[0] = ComboBoxTable2.Columns["Value"];
                ComboBoxTable2.PrimaryKey = dataPrimaryKeyColumns6;

                ComboBoxTable3 = new System.Data.DataTable("ComboBoxTable3");
                DataColumn dataColumn9 = new System.Data.DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn dataColumn10 = new System.Data.DataColumn("Value", System.Type.GetType("System.String"));
                ComboBoxTable3.Columns.Add(dataColumn9);
                ComboBoxTable3.Columns.Add(dataColumn10);
                DataColumn[] dataPrimaryKeyColumns7 = new DataColumn[1];
                dataPrimaryKeyColumns7[0] = ComboBoxTable3.Columns["Value"];
                ComboBoxTable3.PrimaryKey = dataPrimaryKeyColumns7;
                #endregion
                #region 条件类型
                // The two operator tables need no key because they only ever hold the fixed AND
                // and OR rows.
                ComboBoxTable4 = new System.Data.DataTable("ComboBoxTable4");
                DataColumn dataColumn11 = new System.Data.DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn dataColumn12 = new System.Data.DataColumn("Value", System.Type.GetType("System.String"));
                ComboBoxTable4.Columns.Add(dataColumn11);
                ComboBoxTable4.Columns.Add(dataColumn12);

                ComboBoxTable5 = new System.Data.DataTable("ComboBoxTable5");
                DataColumn dataColumn13 = new System.Data.DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn dataColumn14 = new System.Data.DataColumn("Value", System.Type.GetType("System.String"));
                ComboBoxTable5.Columns.Add(dataColumn13);
                ComboBoxTable5.Columns.Add(dataColumn14);
                #endregion
                // Bounds the three loops that copy the collected names and titles into the column
                // tables.
                int fieldCount = 0;
                #region 加载枚举类型栏位加载到下拉列表段字节。
                System.Collections.ArrayList newColumnNameFields = new System.Collections.ArrayList();
                System.Collections.ArrayList newTitleFields = new System.Collections.ArrayList();
                for (int i = 0; i < _aListOfFilterFields.Count; i++)
                {
                    CFilterFields c = (CFilterFields)_aListOfFilterFields[i];
                    // Looks up a display prefix for the table; an empty result or one equal to the
                    // key is treated as having no title.
                    string titlename = "SUNTABLE." + c.TableName;
                    string title = ResourceHelper.ResourceManager[titlename, false];
                    if (title.Length == 0 || title.Equals(titlename))
                    {
                        if (c.IsParent)
                        {
                            // Without a title, the parent table gets the prefix "H." and each
                            // child gets "B" plus its last character when that character parses as
                            // a number. For example, "ORDLINE2" gives "B2." and "ORDLINE" gives
                            // "B.".
                            title = "H.";
                        }
                        else
                        {
                            string body = c.TableName.ToUpper().Substring(c.TableName.Length - 1);
                            try
                            {
                                Convert.ToInt16(body);
                            }
                            catch
                            {
                                body = "";
                            }
                            title = "B" + body + ".";
                        }
                    }
                    else
                    {
                        title += ".";
                    }
                    // NameFields holds one column expression per line; a value that is only
                    // whitespace counts as no columns.
                    string[] columnNames = c.NameFields.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    int length = (c.NameFields.Trim().Length == 0) ? 0 : columnNames.Length;

                    string[] titles = new string[length];
                    fieldCount += length;
                    for (int j = 0; j < length; j++)
                    {
                        string columnName = columnNames[j];
                        // Strips a DISTINCT prefix from the stored expression so that the
                        // TitleFields lookup below uses the bare column expression.
                        if (columnNames[j].LastIndexOf("DISTINCT") != -1)
                        {
                            columnNames[j] = columnNames[j].Substring(columnName.LastIndexOf("DISTINCT") + 8).Trim();
                        }
                        // Reduces the expression to a plain column name. For example, "DISTINCT
                        // H.CUST_ID AS CID" becomes " H.CUST_ID AS CID", then "CID" after " AS ",
                        // and no dot is left to strip.
                        if (columnName.LastIndexOf("DISTINCT") != -1)
                        {
                            columnName = columnName.Substring(columnName.LastIndexOf("DISTINCT") + 8);
                        }
                        if (columnName.LastIndexOf(" AS ") != -1)
                        {
                            columnName = columnName.Substring(columnName.LastIndexOf(" AS ") + 4);
                        }
                        if (columnName.LastIndexOf('.') != -1)
                        {
                            columnName = columnName.Substring(columnName.LastIndexOf('.') + 1);
                        }

                        columnName = columnName.Trim();
                        // An explicit title in TitleFields wins; otherwise the resource key
                        // "Table.Column" is tried.
                        if (c.TitleFields.ContainsKey(columnNames[j]))
                        {
                            titles[j] = c.TitleFields[columnNames[j]].ToString();

                        }
                        else
                        {
                            titlename = c.TableName + "." + columnName;
                            titles[j] = ResourceHelper.ResourceManager[titlename, false];

                        }
                        // The stored value is always "TABLE.COLUMN". The type lookup splits it on
                        // '.', SetFilterX writes it into the SQL, and SetCondition searches for
                        // "TABLE." to decide joins.
                        columnNames[j] = c.TableName + "." + columnName;
                        // With no title, the title becomes the qualified name itself, which makes
                        // the check below skip the column, so only columns that have a title are
                        // offered.
                        if (String.IsNullOrEmpty(titles[j]))
                        {
                            titles[j] = c.TableName + "." + columnName;
                        }
                        else
                        {
                            titles[j] = title + titles[j];
                        }
                    }
                    newColumnNameFields.AddRange(columnNames);
                    newTitleFields.AddRange(titles);
                }
                for (int j = 0; j < fieldCount; j++)
                {

                    System.Data.DataRow findRow = ComboBoxTable1.Rows.Find(newColumnNameFields[j]);
                    // Rows.Find on the "Value" key skips a column already added by an earlier
                    // entry, so the first title seen for a column is kept.
                    if (findRow == null && newTitleFields[j].ToString() != newColumnNameFields[j].ToString())
                    {
                        AddRow(ComboBoxTable1, newTitleFields[j].ToString(), newColumnNameFields[j].ToString());
                    }
                }
                for (int j = 0; j < fieldCount; j++)
                {
                    System.Data.DataRow findRow = ComboBoxTable2.Rows.Find(newColumnNameFields[j]);
                    if (findRow == null && newTitleFields[j].ToString() != newColumnNameFields[j].ToString())
                    {
                        AddRow(ComboBoxTable2, newTitleFields[j].ToString(), newColumnNameFields[j].ToString());
                    }
                }
                for (int j = 0; j < fieldCount; j++)
                {
                    System.Data.DataRow findRow = ComboBoxTable3.Rows.Find(newColumnNameFields[j]);
                    if (findRow == null && newTitleFields[j].ToString() != newColumnNameFields[j].ToString())
                    {
                        AddRow(ComboBoxTable3, newTitleFields[j].ToString(), newColumnNameFields[j].ToString());
                    }
                }
                #endregion
                #region 逻辑符
                string andText = CResourceManager.GetValue("CHBFILTERFORM.OPERATIONTEXT1");
                string orText = CResourceManager.GetValue("CHBFILTERFORM.OPERATIONTEXT2");
                // The "AND"/"OR" values are written straight into the WHERE text by SetCondition,
                // while only the localized text is shown.
                AddRow(ComboBoxTable4, andText, "AND");
                AddRow(ComboBoxTable4, orText, "OR");
                AddRow(ComboBoxTable5, andText, "AND");
                AddRow(ComboBoxTable5, orText, "OR");
                #endregion
                cboColumn1.DataSource = ComboBoxTable1;
                cboColumn1.DisplayMember = "Text";
                cboColumn1.ValueMember = "Value";

                cboColumn2.DataSource = ComboBoxTable2;
                cboColumn2.DisplayMember = "Text";
                cboColumn2.ValueMember = "Value";

                cboColumn3.DataSource = ComboBoxTable3;
                cboColumn3.DisplayMember = "Text";
                cboColumn3.ValueMember = "Value";

                cboOperator1.DataSource = ComboBoxTable4;
                cboOperator1.DisplayMember = "Text";
                cboOperator1.ValueMember = "Value";

                cboOperator2.DataSource = ComboBoxTable5;
                cboOperator2.DisplayMember = "Text";
                cboOperator2.ValueMember = "Value";

                // The handler is attached after the DataSource is set, and the three explicit
                // calls below apply the input types for the initial selections.
                cboColumn1.SelectedIndexChanged += new EventHandler(cboColumnx_SelectedIndexChanged);
                cboColumn2.SelectedIndexChanged += new EventHandler(cboColumnx_SelectedIndexChanged);
                cboColumn3.SelectedIndexChanged += new EventHandler(cboColumnx_SelectedIndexChanged);
                cboColumnx_SelectedIndexChanged(cboColumn1, null);
                cboColumnx_SelectedIndexChanged(cboColumn2, null);
                cboColumnx_SelectedIndexChanged(cboColumn3, null);
                haveInitComboBox = true;
            }
        }
        /// <summary>
        /// 本地数据中栏位类型
        /// </summary>
        System.Data.DataTable ComboBoxTable1;
        System.Data.DataTable ComboBoxTable2;
        System.Data.DataTable ComboBoxTable3;
        /// <summary>
        /// 本地数据中条件类型
        /// </summary>
        System.Data.DataTable ComboBoxTable4;
        System.Data.DataTable ComboBoxTable5;
        /// <summary>
        /// 是否已经加载部分珍视
        /// </summary>
        bool haveInitComboBox = false;
        /// <summary>
        /// 結果集事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboColumnx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the input type of a group's start, end and value boxes from the DataType of the
            // chosen column, then clears all three boxes.
            if (DataSet != null && DataSet.Tables.Count > 0)
            {
                CTextBox startTextbox = null, endTextbox = null, containTextbox = null;
                try
                {
                    CComboBox comboBox = sender as CComboBox;
                    // The last character of the combo name is the group number; for example,
                    // "cboColumn2" gives "2", which is used to find "txtSTTValue2".
                    string numberValue = comboBox.Name.Substring(comboBox.Name.Length - 1, 1);
                    string CHBName = comboBox.SelectedValue.ToString();
                    string[] textboxCHBNameArr = CHBName.Split('.');
                    // Only "TABLE.COLUMN" values are handled; a value with any other number of
                    // dots returns without changing the boxes.
                    if (textboxCHBNameArr.Length != 2) return;
                    // If the table or column is absent, the collection indexers return null and
                    // this line throws, which lands in the catch fallback.
                    System.Type cdt = DataSet.Tables[textboxCHBNameArr[0]].Columns[textboxCHBNameArr[1]].DataType;

                    // searchAllChildren is true because the boxes sit inside a group box inside
                    // cPanel2.
                    Control[] ctrls = this.Controls.Find("txtSTTValue" + numberValue, true);
                    if (ctrls.Length == 1)
                        startTextbox = ctrls[0] as CTextBox;
                    ctrls = this.Controls.Find("txtENDValue" + numberValue, true);
                    if (ctrls.Length == 1)
                        endTextbox = ctrls[0] as CTextBox;
                    ctrls = this.Controls.Find("txtContain" + numberValue, true);
                    if (ctrls.Length == 1)
                        containTextbox = ctrls[0] as CTextBox;
                    // A missing value box is turned into an exception on purpose so the catch
                    // block handles it; a missing start or end box throws on its first assignment
                    // below.
                    if (containTextbox == null)
                    {
                        throw new NullReferenceException();
                    }
                    if (cdt == typeof(decimal))
                    {
                        startTextbox.TextDataType = EDataType.DTDecimal;
                        endTextbox.TextDataType = EDataType.DTDecimal;
                        containTextbox.TextDataType = EDataType.DTDecimal;
                    }
                    else if (cdt == typeof(System.Int16))
                    {
                        startTextbox.TextDataType = EDataType.DTInt16;
                        endTextbox.TextDataType = EDataType.DTInt16;
                        containTextbox.TextDataType = EDataType.DTInt16;
                    }
                    else if (cdt == typeof(System.Int32))
                    {
                        startTextbox.TextDataType = EDataType.DTInt32;
                        endTextbox.TextDataType = EDataType.DTInt32;
                        containTextbox.TextDataType = EDataType.DTInt32;
                    }
                    else if (cdt == typeof(System.Int64))
                    {
                        startTextbox.TextDataType = EDataType.DTInt64;
                        endTextbox.TextDataType = EDataType.DTInt64;
                        containTextbox.TextDataType = EDataType.DTInt64;
                    }
                    else if (cdt == typeof(System.UInt16))
                    {
                        startTextbox.TextDataType = EDataType.DTUInt16;
                        endTextbox.TextDataType = EDataType.DTUInt16;
                        containTextbox.TextDataType = EDataType.DTUInt16;
                    }
                    else if (cdt == typeof(System.UInt32))
                    {
                        startTextbox.TextDataType = EDataType.DTUInt32;
                        endTextbox.TextDataType = EDataType.DTUInt32;
                        containTextbox.TextDataType = EDataType.DTUInt32;
                    }
                    else if (cdt == typeof(System.UInt64))
                    {
                        startTextbox.TextDataType = EDataType.DTUInt64;
                        endTextbox.TextDataType = EDataType.DTUInt64;
                        containTextbox.TextDataType = EDataType.DTUInt64;
                    }
                    else if (cdt == typeof(string))
                    {
                        startTextbox.TextDataType = EDataType.DTText;
                        endTextbox.TextDataType = EDataType.DTText;
                        containTextbox.TextDataType = EDataType.DTText;
                    }
                    // Types other than those listed, such as DateTime, keep the previous input
                    // type but are still cleared here.
                    startTextbox.Text = string.Empty;
                    endTextbox.Text = string.Empty;
                    containTextbox.Text = string.Empty;
                }
                catch
                {
                    // On any failure, all boxes of the same group are reset to plain text input,
                    // found again by the name suffix.
                    Control senderCtrl = sender as Control;
                    if (senderCtrl != null)
                    {
                        string suffix = senderCtrl.Name.Substring(senderCtrl.Name.Length - 1, 1);
                        foreach (string prefix in new string[] { "txtSTTValue", "txtENDValue", "txtContain" })
                        {
                            Control[] found = this.Controls.Find(prefix + suffix, true);
                            if (found.Length == 1 && found[0] is CTextBox)
                                ((CTextBox)found[0]).TextDataType = EDataType.DTText;
                        }
                    }


                }
            }
        }
        /// <summary>
        /// 過濾條件設置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string SetFilterX(int data)
        {
            // Builds the SQL condition for one group; 3 and 2 pick those groups and any other
            // value picks group 1.
            CComboBox cboColumn, cboCondition;
            CTextBox txtContain, txtSTT, txtENT;
            if (data == 3)
            {
                cboColumn = cboColumn3;
                cboCondition = cboCondition3;
                txtContain = txtContain3;
                txtSTT = txtSTTValue3;
                txtENT = txtENDValue3;
            }
            else if (data == 2)
            {
                cboColumn = cboColumn2;
                cboCondition = cboCondition2;
                txtContain = txtContain2;
                txtSTT = txtSTTValue2;
                txtENT = txtENDValue2;
            }
            else
            {
                cboColumn = cboColumn1;
                cboCondition = cboCondition1;
                txtContain = txtContain1;
                txtSTT = txtSTTValue1;
                txtENT = txtENDValue1;
            }
            String strWhereX = "";
            // With no columns loaded there is no SelectedValue, so the group contributes an empty
            // condition.
            if (cboColumn.Items.Count == 0) return strWhereX;
            strWhereX = strWhereX + " " + cboColumn.SelectedValue.ToString() + " ";
            String strContainText = "";
            // Single quotes are doubled so the value stays inside its SQL string literal, for
            // example O'Neil becomes 'O''Neil'.
            strContainText = txtContain.Text.Replace("'", "''");
            if (strContainText.Trim().Length > 0)
            {
                // For example, with column ORDERS.NO and value A1, index 0 gives " ORDERS.NO  LIKE
                // '%A1%'" and index 1 gives " ORDERS.NO  = 'A1'".
                if (cboCondition.SelectedIndex == 0)
                {
                    strContainText = strWhereX + " LIKE '%" + strContainText + "%'";
                }
                else if (cboCondition.SelectedIndex == 1)
                {
                    strContainText = strWhereX + " = '" + strContainText + "'";
                }
            }
            // Start and end values are added as >= and <= bounds joined by "and", and they are
            // always quoted, even for numeric columns; for example, start 5 and end 9 give "X >=
            // '5' and X <= '9'".
            if (txtSTT.Text.Trim().Length > 0)
            {
                if (strContainText.Length > 0)
                {
                    strContainText = strContainText + " and " + strWhereX + " >= '" + txtSTT.Text.Replace("'", "''") + "'";
                }
                else
                {
                    strContainText = strWhereX + " >= '" + txtSTT.Text.Replace("'", "''") + "'";
                }
            }
            if (txtENT.Text.Trim().Length > 0)
            {
                if (strContainText.Length > 0)
                {
                    strContainText = strContainText + " and " + strWhereX + " <= '" + txtENT.Text.Replace("'", "''") + "'";
                }
                else
                {
                    strContainText = strWhereX + " <= '" + txtENT.Text.Replace("'", "''") + "'";
                }
            }

            // The caller trims this text before it tests its length.
            return strContainText;
        }
        /// <summary>
        /// 生成SQLWHERE条件语句
        /// </summary>
        private void SetCondition()
        {
            // Builds the join, FROM and WHERE texts from the three groups; btnFilter_Click calls
            // it just before the form closes.
            string strFilter1 = SetFilterX(1).Trim();
            string strFilter2 = SetFilterX(2).Trim();
            string strFilter3 = SetFilterX(3).Trim();
            // Rebuilt from nothing on each run so joins from an earlier run do not pile up.
            _strShareFrom = string.Empty;
            //1.自身主表为FROM主表;
            for (int i = 0; i < _aListOfFilterFields.Count; i++)
            {
                CFilterFields c = (CFilterFields)_aListOfFilterFields[i];
                if (c.IsParent == false)
                {
                    bool haveWhere = false;
                    // A child table is joined when "TABLENAME." appears in any filter, compared
                    // case-insensitively.
                    if (strFilter1.Length != 0 && strFilter1.ToUpper().IndexOf(c.TableName.ToString().ToUpper() + ".") != -1)
                    {
                        haveWhere = true;
                    }
                    if (strFilter2.Length != 0 && strFilter2.ToUpper().IndexOf(c.TableName.ToString().ToUpper() + ".") != -1)
                    {
                        haveWhere = true;
                    }
                    if (strFilter3.Length != 0 && strFilter3.ToUpper().IndexOf(c.TableName.ToString().ToUpper() + ".") != -1)
                    {
                        haveWhere = true;
                    }
                    if (haveWhere)
                    {
                        // RelationColumns is used as-is as the ON condition.
                        this._strShareFrom += " INNER JOIN " + c.TableName + " ON " + c.RelationColumns;
                    }
                }
                else
                {
                    // The parent becomes the FROM table with the SQL Server READPAST hint, which
                    // skips locked rows; if several entries are parents, the last one wins.
                    _strPara = c.TableName + " WITH(READPAST)";
                }
            }
            _strShareFrom = _strShareFrom.Trim();
            _strWhere = String.Empty;
            if (strFilter1.Length > 0 || strFilter2.Length > 0 || strFilter3.Length > 0)
            {

                if (strFilter1.Length > 0)
                {
                    _strWhere += " (" + strFilter1 + ")";
                }
                // cboOperator1 is used only when both group 1 and group 2 have text; otherwise
                // group 2 is appended bare.
                if (strFilter1.Length > 0 && strFilter2.Length > 0)
                {
                    _strWhere += " " + cboOperator1.SelectedValue.ToString() + " (" + strFilter2 + ") ";
                }
                else if (strFilter2.Length > 0)
                {
                    _strWhere += " (" + strFilter2 + ")";
                }

                // cboOperator2 joins group 3 to whatever came before, so with only groups 1 and 3
                // filled the result is "(f1) OR (f3)" when the second operator is OR.
                if (_strWhere.Length > 0 && strFilter3.Length > 0)
                {
                    _strWhere += " " + cboOperator2.SelectedValue.ToString() + " (" + strFilter3 + ")";
                }
                else if (strFilter3.Length > 0)
                {
                    _strWhere += " (" + strFilter3 + ")";
                }
                // The outer parentheses make the result one expression. For example, "((f1) AND
                // (f2) OR (f3))" is read by SQL as (f1 AND f2) OR f3, because AND binds tighter.
                _strWhere = "(" + _strWhere.Trim() + ")";
            }
        }
        /// <summary>
        /// 執行按鈕
        /// </summary>
        /// <param name="data"></param>
        /// <param name="data2"></param>
        private void btnFilter_Click(object data, EventArgs data2)
        {
            // DialogResult is set in code as well, because F8 reaches this handler without a
            // button click.
            SetCondition();//设置页面上的过滤条件     
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 全部按鈕
        /// </summary>
        /// <param name="data"></param>
        /// <param name="data2"></param>
        private void btnAll_Click(object data, EventArgs data2)
        {
            // Clearing both clauses tells the caller to load everything; FromClause keeps its last
            // value.
            _strShareFrom = String.Empty;
            _strWhere = String.Empty;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 關閉按鈕
        /// </summary>
        /// <param name="data"></param>
        /// <param name="data2"></param>
        private void btnClose_Click(object data, EventArgs data2)
        {
            // Clears the clauses so a caller that reads them after a cancel finds no filter.
            _strShareFrom = String.Empty;
            _strWhere = String.Empty;
            this.Close();
        }
    }
}
