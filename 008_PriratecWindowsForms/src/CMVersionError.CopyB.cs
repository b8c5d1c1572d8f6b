/*
 * Dialog that loads a version-error page into an embedded browser and lets the user dismiss it.
 * The company and department are kept in fields and joined into the page query only when Load
 * fires. Esc and the skip button both end the dialog with DialogResult.Ignore.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Global.IO;
namespace Priratec.Windows.Forms
{
    public class CMVersionError : CForm
    {
        private System.ComponentModel.IContainer components = null;

        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private WebBrowser webBrowser1;
        private CButtonXP btnSkip;
        private TableLayoutPanel tableLayoutPanel1;
        private string _compNo = "";
        private string _dep = string.Empty;

        public CMVersionError(string compNo, string dep)
        {
            // Calling InitializeComponent before storing the fields works because only the Load
            // handler reads them, and it runs after construction.
            InitializeComponent();
            _compNo = compNo;
            _dep = dep;
        }

        private void CMVersionError_Load(object sender, EventArgs e)
        {
            webBrowser1.Navigate(ConfigHelper.AppSettings["SystemAddress"] + "\\public\\SysVersionError.aspx?FromClient=T&CompNo=" + _compNo + "&Dep=" + _dep);
        }
        protected override bool  ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Esc is handled here rather than through a cancel button, so the result is Ignore,
            // not Cancel.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Ignore;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.webBrowser1 = new WebBrowser();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnSkip = new CButtonXP();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.Controls.Add(this.webBrowser1);
            this.cPanel1.Dock = DockStyle.Fill;
            this.cPanel1.Location = new Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new Size(919, 554);
            this.cPanel1.TabIndex = 0;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(23, 23);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(919, 554);
            this.webBrowser1.TabIndex = 0;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            this.cPanel2.Dock = DockStyle.Bottom;
            this.cPanel2.Location = new Point(0, 554);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new Size(919, 39);
            this.cPanel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnSkip, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(919, 39);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnSkip
            // 
            this.btnSkip.AdjustImageLocation = new Point(0, 0);
            this.btnSkip.BtnStyle = XPStyle.Highlight;
            this.btnSkip.Location = new Point(416, 3);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new Size(87, 26);
            this.btnSkip.TabIndex = 0;
            this.btnSkip.Text = "Esc跳过";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new EventHandler(this.btnSkip_Click);
            // 
            // CMVersionError
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(919, 593);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.Name = "CMVersionError";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new EventHandler(this.CMVersionError_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
