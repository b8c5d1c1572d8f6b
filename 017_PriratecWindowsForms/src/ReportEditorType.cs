/*
 * The report editor's dialog for a field's fixed parameter (FLD_PARA) when its condition type is
 * a custom drop-down list (Type "5") or a custom quick query (Type "6"), missing from the first
 * commit. The caller sets Text, Type and Params, and reads Params back after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class ReportEditorType : Form
    {
        private TextBox txtParams;
        private Button btnOK;
        private Button btnCancel;

        public string Type { get; set; }

        public string Params { get; set; }

        public ReportEditorType()
        {
            this.txtParams = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txtParams.Multiline = true;
            this.txtParams.ScrollBars = ScrollBars.Both;
            this.txtParams.Location = new Point(12, 12);
            this.txtParams.Size = new Size(456, 220);
            this.btnOK.Text = "确定";
            this.btnOK.Location = new Point(312, 242);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(393, 242);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.txtParams, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(480, 276);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ReportEditorType";
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.txtParams.Text = this.Params;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Params = this.txtParams.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
