/*
 * Shows a modal, topmost message dialog and returns the user's choice. Each Show overload builds
 * the form, whose constructor fills the text and, for OK only, hides cancel and centres confirm;
 * ShowDialog then blocks until a click handler sets DialogResult, which closes the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	public class CMessageBox20 : Form
	{
		/// <summary>
		/// Read by both click handlers; any mode other than YesNo yields OK or Cancel.
		/// </summary>
		private MessageBoxButtons _mbb;

		private IContainer components;

		private CPanel cPanel1;

		private CPanel cPanel2;

		private CLine cLine1;

		private CButtonXP btnCancel;

		private CButtonXP btnOK;

		private CLabel lblMessage;

		public CMessageBox20(string msg, string title, MessageBoxButtons mbb)
		{
			InitializeComponent();
			lblMessage.Text = msg;
			Text = title;
			_mbb = mbb;
			if (mbb == MessageBoxButtons.OK)
			{
				btnCancel.Visible = false;
				// Uses the outer form width, so the border counts toward the centre; integer
				// division drops halves.
				btnOK.Left = Width / 2 - btnOK.Width / 2;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			switch (_mbb)
			{
			case MessageBoxButtons.YesNo:
				DialogResult = DialogResult.Yes;
				break;
			default:
				DialogResult = DialogResult.OK;
				break;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			switch (_mbb)
			{
			case MessageBoxButtons.YesNo:
				// Overrides the Cancel result the designer sets on this button.
				DialogResult = DialogResult.No;
				break;
			default:
				DialogResult = DialogResult.Cancel;
				break;
			}
		}

		public static DialogResult Show(string msg, string title)
		{
			using (CMessageBox20 cMessageBox = new CMessageBox20(msg, title, MessageBoxButtons.OK))
			{
				cMessageBox.TopMost = true;
				// The result is returned before the using block disposes the form.
				return cMessageBox.ShowDialog();
			}
		}

		public static DialogResult Show(string msg)
		{
			using (CMessageBox20 cMessageBox = new CMessageBox20(msg, "", MessageBoxButtons.OK))
			{
				cMessageBox.TopMost = true;
				return cMessageBox.ShowDialog();
			}
		}

		public static DialogResult Show(string msg, string title, MessageBoxButtons mbb)
		{
			using (CMessageBox20 cMessageBox = new CMessageBox20(msg, title, mbb))
			{
				cMessageBox.TopMost = true;
				return cMessageBox.ShowDialog();
			}
		}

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
			this.cPanel1 = new Priratec.Windows.Forms.CPanel();
			this.lblMessage = new Priratec.Windows.Forms.CLabel();
			this.cLine1 = new Priratec.Windows.Forms.CLine();
			this.cPanel2 = new Priratec.Windows.Forms.CPanel();
			this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
			this.btnOK = new Priratec.Windows.Forms.CButtonXP();
			this.cPanel1.SuspendLayout();
			this.cPanel2.SuspendLayout();
			base.SuspendLayout();
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(209, 232, 252);
			this.cPanel1.Controls.Add(this.lblMessage);
			this.cPanel1.Controls.Add(this.cLine1);
			this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cPanel1.Location = new System.Drawing.Point(0, 0);
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.Size = new System.Drawing.Size(467, 166);
			this.cPanel1.TabIndex = 0;
			this.lblMessage.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.lblMessage.BorderColor = System.Drawing.Color.Empty;
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Font = new System.Drawing.Font("宋体", 15f);
			this.lblMessage.Location = new System.Drawing.Point(0, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(467, 164);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "内容";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMessage.UseCompatibleTextRendering = true;
			this.cLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cLine1.Location = new System.Drawing.Point(0, 164);
			this.cLine1.Name = "cLine1";
			this.cLine1.Size = new System.Drawing.Size(467, 2);
			this.cLine1.TabIndex = 0;
			this.cLine1.Text = "cLine1";
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.cPanel2.Controls.Add(this.btnCancel);
			this.cPanel2.Controls.Add(this.btnOK);
			this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cPanel2.Location = new System.Drawing.Point(0, 166);
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.Size = new System.Drawing.Size(467, 52);
			this.cPanel2.TabIndex = 1;
			this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.btnCancel.Font = new System.Drawing.Font("宋体", 15f);
			this.btnCancel.Location = new System.Drawing.Point(245, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 43);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnOK.BackColor = System.Drawing.Color.White;
			this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
			this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.btnOK.Font = new System.Drawing.Font("宋体", 15f);
			this.btnOK.Location = new System.Drawing.Point(148, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 43);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			base.AcceptButton = this.btnOK;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.CancelButton = this.btnCancel;
			base.ClientSize = new System.Drawing.Size(467, 218);
			base.Controls.Add(this.cPanel1);
			base.Controls.Add(this.cPanel2);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CMessageBox20";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.TopMost = true;
			this.cPanel1.ResumeLayout(false);
			this.cPanel2.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
