/*
 * The settings dialog of a user-defined field of control type 1 (a text box): it edits the
 * field's default value. The caller sets DefValue, shows the dialog and reads DefValue back after
 * OK; Cancel leaves the caller's value as it was.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Priratec.Global;

    /// <summary>
    /// Holds the default value apart from the text box. It is written back only on OK, so Cancel or
    /// closing the window leaves DefValue as the caller set it.
    /// </summary>
    public class INVSfieldDefSet : CMForm
    {
        private IContainer components;
        private CPanel cPanel1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CLabel lblDefValue;
        private CTextBox txtDefValue;
        /// <summary>
        /// Starts empty rather than null, so a caller that never sets DefValue gets an empty box
        /// and reads back "" when nothing is typed.
        /// </summary>
        private string m_DefValue = "";

        public INVSfieldDefSet()
        {
            this.InitializeComponent();
        }

        public string DefValue
        {
            get { return this.m_DefValue; }
            set { this.m_DefValue = value; }
        }

        private void INVSfieldDefSet_Load(object sender, EventArgs e)
        {
            this.txtDefValue.Text = this.m_DefValue;
            // Clears any earlier result on load, so a reused instance opens with no answer until a
            // button sets one.
            DialogResult = System.Windows.Forms.DialogResult.None;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The typed text is copied into m_DefValue before OK is set, so the caller reads it
            // through DefValue after ShowDialog returns.
            this.m_DefValue = this.txtDefValue.Text;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton send Enter and Esc to these buttons' Click handlers, so
        /// keyboard use goes through the same copy rules.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cPanel1 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.lblDefValue = new CLabel();
            this.txtDefValue = new CTextBox();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            this.lblDefValue.Location = new Point(12, 18);
            this.lblDefValue.Size = new Size(80, 21);
            this.lblDefValue.Name = "lblDefValue";
            this.lblDefValue.Text = ResourceHelper.ResourceManager["COMMON.DEFAULTVALUE"];
            this.txtDefValue.Location = new Point(96, 15);
            this.txtDefValue.Size = new Size(260, 21);
            this.txtDefValue.Name = "txtDefValue";
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnOK);
            this.cPanel1.Dock = DockStyle.Bottom;
            this.cPanel1.Size = new Size(370, 40);
            this.cPanel1.Name = "cPanel1";
            this.btnOK.Location = new Point(196, 8);
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.OK"];
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel.Location = new Point(281, 8);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.CANCEL"];
            this.btnCancel.Click += this.btnCancel_Click;
            this.ClientSize = new Size(370, 95);
            this.Controls.Add(this.txtDefValue);
            this.Controls.Add(this.lblDefValue);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVSfieldDefSet";
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Load += this.INVSfieldDefSet_Load;
            this.cPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
