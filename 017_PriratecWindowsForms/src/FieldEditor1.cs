/*
 * Lets the user edit a query text and insert field names into it. On load, the rows of the
 * supplied table are copied into a two-column list, with each Text and Value prefixed "H." when
 * FLD_FLAG is "1" and "B." otherwise. Typing a colon opens CParameterPopForm with that list near
 * the estimated caret position, and a confirmed pick is inserted at the caret. SqlStr
 * reads and writes the text box directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class FieldEditor1 : CMForm
    {
        #region ==欄位宣告==
        /// <summary>
        /// Built in Load and read by the colon handler, so it is only filled once the form has
        /// loaded.
        /// </summary>
        private DataTable _columnDt;
        private DataTable _dataSource;        
        #endregion

        private IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CGroupBox cGroupBox1;
        private CTextBox txtSql;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;

        #region ==屬性宣告==

        public string SqlStr
        {
            get { return this.txtSql.Text; }
            set { this.txtSql.Text = value; }
        }       

        #endregion

        #region ==建構函式==
        public FieldEditor1(DataTable dataSource)
        {
            InitializeComponent();
            _dataSource = dataSource;            
        }
        #endregion

        #region ==事件==
        private void FieldEditor1_Load(object sender, EventArgs e)
        {
            _columnDt = new DataTable();
            _columnDt.Columns.Add("Text");
            _columnDt.Columns.Add("Value");

            // An empty filter returns every row, sorted by FLD_FLAG; each row needs FLD_FLAG, Text
            // and Value columns.
            foreach (DataRow dr in _dataSource.Select("", "FLD_FLAG"))
            {
                if (dr["FLD_FLAG"].ToString() == "1")
                {
                    _columnDt.Rows.Add(new object[] { "H." + dr["Text"].ToString(), "H." + dr["Value"].ToString() });
                }
                else
                {
                    _columnDt.Rows.Add(new object[] { "B." + dr["Text"].ToString(), "B." + dr["Value"].ToString() });
                }
            }                        
        }        
  
        /// <summary>
        /// 產生選單
        /// </summary>               
        private void txtSql_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ':')
            {
                // Marking the key handled keeps the typed colon out of the text; the ":{0}" format
                // is set on the pick list instead.
                e.Handled = true;

                using (CParameterPopForm colsForm = new CParameterPopForm(_columnDt))
                {
                    colsForm.SelectedValueFormat = ":{0}";
                    
                    Graphics graph = this.CreateGraphics();
                    int width = txtSql.Width - 4;
                    string str = txtSql.Text.Substring(0, txtSql.SelectionStart);

                    // With no text before the caret, "A" is measured so the height is still one
                    // line.
                    if (str.Length == 0)
                    {
                        str = "A";
                    }

                    SizeF size = graph.MeasureString(str, txtSql.Font);
                    graph.Dispose();
                    // Example: a box 300 wide gives width 296; text measuring 650 by 20 gives rem
                    // 650 % 296 = 58 and quot floor(20 * ceil(2.196)) = 60, so the list opens 58
                    // right and 60 down.
                    int rem = (int)size.Width % width;
                    int quot = (int)Math.Floor(size.Height * Math.Ceiling(size.Width / width));

                    Point p = cGroupBox1.PointToScreen(txtSql.Location);
                    colsForm.Location = new Point(p.X + rem, p.Y + quot);                    
                    // Only a Yes result inserts the field, at the caret.
                    if (colsForm.ShowDialog() == DialogResult.Yes)
                    {                        
                        txtSql.SelectedText = colsForm.SelectedValue;
                    }
                    // The caret goes back to the end of the text.
                    txtSql.Focus();
                    txtSql.SelectionLength = 0;
                    txtSql.SelectionStart = txtSql.TextLength;
                }
            }            
        }

        #endregion                
        #region -我是按鈕-
        /// <summary>
        /// Setting DialogResult closes the modal dialog with that result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }      
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FieldEditor1));
            this.cPanel1 = new CPanel();
            this.cGroupBox1 = new CGroupBox();
            this.txtSql = new CTextBox();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.txtSql);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // txtSql
            // 
            this.txtSql.BorderColor = Color.Empty;
            resources.ApplyResources(this.txtSql, "txtSql");
            this.txtSql.Enter2Tab = true;
            this.txtSql.FormatNullText = true;
            this.txtSql.Name = "txtSql";
            this.txtSql.KeyPress += new KeyPressEventHandler(this.txtSql_KeyPress);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Blue;
            this.btnOK.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // FieldEditor1
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FieldEditor1";
            this.Load += new EventHandler(this.FieldEditor1_Load);
            this.cPanel1.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
