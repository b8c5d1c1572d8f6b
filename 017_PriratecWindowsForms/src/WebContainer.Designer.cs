namespace Priratec.Windows.Forms
{
    partial class WebContainer
    {
        private System.ComponentModel.IContainer components = null;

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
            this.PWebBrowser = new CPanel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.PWebBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // PWebBrowser
            // 
            this.PWebBrowser.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.PWebBrowser.Controls.Add(this.webBrowser1);
            this.PWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.PWebBrowser.Name = "PWebBrowser";
            this.PWebBrowser.Size = new System.Drawing.Size(886, 712);
            this.PWebBrowser.TabIndex = 2;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 23);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(886, 712);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser1_NewWindow);
            // 
            // WebContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.PWebBrowser);
            this.Name = "WebContainer";
            this.Size = new System.Drawing.Size(886, 712);
            this.Load += new System.EventHandler(this.WebContainer_Load);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.PWebBrowser.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CPanel PWebBrowser;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
