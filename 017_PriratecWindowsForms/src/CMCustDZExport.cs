/*
 * Exports a hashtable of prepared report documents, keyed by document number, to a folder the user
 * picks or types. Each document is saved as "<key>.<ext>" in the checked format. The export click
 * first checks that a folder and a format are set. All documents are then exported inside one try
 * block, so the first exception stops the rest and shows the failure message. The form closes
 * whether the export succeeds or fails.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 销售对账单批量导出窗口
    /// </summary>
    public class CMCustDZExport : CForm
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel2;
        private CTextBox txtFilePath;
        private CButtonXP btnGetPath;
        private CLabel cLabel4;
        private FlowLayoutPanel flowLayoutPanel1;
        private CRadioButton cbWord;
        private CRadioButton cbExcel;
        private CRadioButton cbPdf;
        private FlowLayoutPanel flowLayoutPanel2;
        private CCheckBox cbOpen;
        private CButtonXP btnExport;
        private CButtonXP cButtonXP2;
        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// The constructor replaces this table. Each value must be a DataDynamics Document, because
        /// the export casts it to one.
        /// </summary>
        System.Collections.Hashtable _htRpt = new System.Collections.Hashtable();

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="_ht">KEY:报表名称,VALUE:复制的报表实例</param>
        public CMCustDZExport(System.Collections.Hashtable _ht)
        {
            _htRpt = _ht;
            InitializeComponent();
        }

        /// <summary>
        /// 选择
        /// </summary>
        private void btnGetPath_Click(object sender, EventArgs e)
        {
            // Only OK updates the path. Cancelling keeps the typed or earlier text.
            if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// 批量导出
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only an empty path is rejected here. A missing or malformed folder passes this check
            // and then fails during export.
            if (string.IsNullOrEmpty(txtFilePath.Text))
            {
                CMessageBox.Show("请设置导出文件存放路径");
                return;
            }
            // The three formats are radio buttons in one panel, so at most one is checked, and
            // Word starts checked.
            if (cbExcel.Checked == false && cbWord.Checked == false && cbPdf.Checked == false)
            {
                CMessageBox.Show("请设置导出文件格式");
                return; 
            }
            try
            {
                string FilePath = txtFilePath.Text;

                //Excel
                DataDynamics.ActiveReports.Export.Xls.XlsExport xlsReport = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
                xlsReport.UseCellMerging = true;
                //WORD
                DataDynamics.ActiveReports.Export.Rtf.RtfExport rtfrt = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();

                //PDF
                DataDynamics.ActiveReports.Export.Pdf.PdfExport pdfReport = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
                
                // Each key becomes one row holding its ToString() text. That text is then used
                // both to look the document back up and to name the file. For example, key "A01"
                // with Word checked gives "<folder>\A01.doc".
                System.Data.DataTable dt = new System.Data.DataTable("DT_BIL");
                dt.Columns.Add(new System.Data.DataColumn("BIL_NO", typeof(string)));
                System.Collections.IDictionaryEnumerator enumerator = this._htRpt.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Hashtable enumeration has no set order, so files are written in no
                    // particular order.
                    dt.Rows.Add(new object[] { enumerator.Key.ToString() });
                }
                DataDynamics.ActiveReports.Document.Document cRpt;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    //报表实例
                    cRpt = (DataDynamics.ActiveReports.Document.Document)_htRpt[dr["BIL_NO"]];


                    // A key containing characters that are not valid in a file name throws here,
                    // and the remaining documents are skipped.
                    if (cbWord.Checked)
                    {
                        //Word
                        rtfrt.Export(cRpt, FilePath + "\\" + dr["BIL_NO"] + ".doc");
                    }
                    if (cbExcel.Checked)
                    {
                        //Excel
                        xlsReport.Export(cRpt, FilePath + "\\" + dr["BIL_NO"] + ".xls");
                    }
                    if (cbPdf.Checked)
                    {

                        //PDF
                        pdfReport.Export(cRpt, FilePath + "\\" + dr["BIL_NO"] + ".pdf");
                    }
                    // Each file is opened right after it is exported, through its shell file
                    // association. Ten documents start ten viewer processes.
                    if (this.cbOpen.Checked)
                    {
                        if (cbWord.Checked)
                        {
                            System.Diagnostics.Process.Start(FilePath + "\\" + dr["BIL_NO"] + ".doc");
                        }
                        if (cbExcel.Checked)
                        {
                            System.Diagnostics.Process.Start(FilePath + "\\" + dr["BIL_NO"] + ".xls");
                        }
                        if (cbPdf.Checked)
                        {
                            System.Diagnostics.Process.Start(FilePath + "\\" + dr["BIL_NO"] + ".pdf");
                        }
                    }
                }
                // This line is reached only when every document has been exported. An empty table
                // also reports success without writing any files.
                CMessageBox.Show("导出成功！");
            }
            catch (System.Exception)
            {
                // The exception details are discarded. Files written before the failure stay on
                // disk.
                CMessageBox.Show("导出失败！");
            }
            finally
            {
                // The form closes on both paths, so a retry means reopening the dialog.
                this.Close();
            }
        }

        #region 界面布局
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cancel button's DialogResult.Cancel closes the form without exporting when it is
        /// shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel2 = new CLabel();
            this.txtFilePath = new CTextBox();
            this.btnGetPath = new CButtonXP();
            this.cLabel4 = new CLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbWord = new CRadioButton();
            this.cbExcel = new CRadioButton();
            this.cbPdf = new CRadioButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbOpen = new CCheckBox();
            this.btnExport = new CButtonXP();
            this.cButtonXP2 = new CButtonXP(); 
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
            this.tableLayoutPanel3.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFilePath, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnGetPath, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 1, 3);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(371, 96);
            this.tableLayoutPanel3.TabIndex = 2;
             
            //cLabel2
            this.cLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel2.AutoSize = true;
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel2.Location = new System.Drawing.Point(3, 1);
            this.cLabel2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(91, 22);
            this.cLabel2.TabIndex = 10;
            this.cLabel2.Text = "文件存放路径";
            this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtFilePath
            // 
            this.txtFilePath.BorderColor = System.Drawing.Color.Empty;
            this.txtFilePath.Enter2Tab = true;
            this.txtFilePath.FormatNullText = true;
            this.txtFilePath.Location = new System.Drawing.Point(100, 1);
            this.txtFilePath.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(202, 22);
            this.txtFilePath.TabIndex = 11;
             
            // 
            // btnGetPath
            // 
            this.btnGetPath.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnGetPath.BtnStyle = XPStyle.ToolButton;
            this.btnGetPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnGetPath.Location = new System.Drawing.Point(308, 1);
            this.btnGetPath.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btnGetPath.Name = "btnGetPath";
            this.btnGetPath.Size = new System.Drawing.Size(22, 22);
            this.btnGetPath.TabIndex = 12;
            this.btnGetPath.Text = "...";
            this.btnGetPath.UseVisualStyleBackColor = true;
            this.btnGetPath.Click += new System.EventHandler(this.btnGetPath_Click);
            // 
            // cLabel4
            // 
            this.cLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel4.AutoSize = true;
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel4.Location = new System.Drawing.Point(3, 24);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(91, 26);
            this.cLabel4.TabIndex = 10;
            this.cLabel4.Text = "文件导出格式";
            this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.cbWord);
            this.flowLayoutPanel1.Controls.Add(this.cbExcel);
            this.flowLayoutPanel1.Controls.Add(this.cbPdf);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(97, 23);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(345, 27);
            this.flowLayoutPanel1.TabIndex = 13;
            // 
            // cbWord
            // 
            this.cbWord.AutoSize = true;
            this.cbWord.Checked = true;
            this.cbWord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbWord.Location = new System.Drawing.Point(3, 3);
            this.cbWord.Name = "cbWord";
            this.cbWord.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbWord.Size = new System.Drawing.Size(96, 21);
            this.cbWord.TabIndex = 11;
            this.cbWord.TabStop = true;
            this.cbWord.Text = "WORD文档";
            this.cbWord.UseCompatibleTextRendering = true;
            this.cbWord.UseVisualStyleBackColor = true;
            // 
            // cbExcel
            // 
            this.cbExcel.AutoSize = true;
            this.cbExcel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbExcel.Location = new System.Drawing.Point(105, 3);
            this.cbExcel.Name = "cbExcel";
            this.cbExcel.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbExcel.Size = new System.Drawing.Size(58, 20);
            this.cbExcel.TabIndex = 12;
            this.cbExcel.Text = "Excel";
            this.cbExcel.UseCompatibleTextRendering = true;
            this.cbExcel.UseVisualStyleBackColor = true;
            // 
            // cbPdf
            // 
            this.cbPdf.AutoSize = true;
            this.cbPdf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbPdf.Location = new System.Drawing.Point(169, 3);
            this.cbPdf.Name = "cbPdf";
            this.cbPdf.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbPdf.Size = new System.Drawing.Size(52, 20);
            this.cbPdf.TabIndex = 13;
            this.cbPdf.Text = "PDF";
            this.cbPdf.UseCompatibleTextRendering = true;
            this.cbPdf.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.flowLayoutPanel2, 3);
            this.flowLayoutPanel2.Controls.Add(this.cbOpen);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(100, 53);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(176, 22);
            this.flowLayoutPanel2.TabIndex = 13;
            // 
            // cbOpen
            // 
            this.cbOpen.AutoSize = true;
            this.cbOpen.DataMember = null;
            this.cbOpen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbOpen.Location = new System.Drawing.Point(3, 1);
            this.cbOpen.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbOpen.Size = new System.Drawing.Size(170, 21);
            this.cbOpen.TabIndex = 9;
            this.cbOpen.Text = "文件导出是否立即打开";
            this.cbOpen.UseCompatibleTextRendering = true;
            // 
            // btnExport
            // 
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnExport.BtnStyle = XPStyle.Normal;
            this.btnExport.Location = new System.Drawing.Point(101, 123);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(85, 24);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "确定导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cButtonXP2.Location = new System.Drawing.Point(204, 123);
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.Size = new System.Drawing.Size(85, 24);
            this.cButtonXP2.TabIndex = 3;
            this.cButtonXP2.Text = "取消";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            // 
            // CMCustDZExport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(391, 158);
            this.Controls.Add(this.cButtonXP2);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "CMCustDZExport";
            this.Text = "CMExport";
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
