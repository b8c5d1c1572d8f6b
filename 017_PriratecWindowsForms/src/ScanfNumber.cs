/*
 * A modal dialog that asks for a quantity as text. OK copies the box into NumText and closes with
 * DialogResult.Yes, and Cancel closes with No, so callers test for Yes or No, not OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	public class ScanfNumber : CMForm
	{
		private IContainer components;

		private CPanel cPanel2;

		private CButtonXP btnCancel;

		private CButtonXP btnOk;

		private CPanel pnl_1;

		private TableLayoutPanel tableLayoutPanel4;

		private CLabel cLabel4;

		private CTextBox txtQTY;

		/// <summary>
		/// Stays null until OK is pressed or the caller sets it.
		/// </summary>
		private string numText;

		public string NumText
		{
			get
			{
				return numText;
			}
			set
			{
				numText = value;
			}
		}

		public ScanfNumber()
		{
			InitializeComponent();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			NumText = txtQTY.Text;
			base.DialogResult = DialogResult.Yes;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Backspace, the period, and Ctrl+C, Ctrl+X and Ctrl+Z pass through. Any other non-digit
		/// is swallowed by setting Handled.
		/// </summary>
		private void txtQTY_KeyPress(object sender, KeyPressEventArgs e)
		{
			string allowedChars = "0123456789";
			if (e.KeyChar == '\b' || e.KeyChar == '.')
			{
				return;
			}
			if (e.KeyChar == '\u0003' || e.KeyChar == '\u0018' || e.KeyChar == '\u001a')
			{
				return;
			}
			if (allowedChars.IndexOf(e.KeyChar.ToString()) == -1)
			{
				e.Handled = true;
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
			this.cPanel2 = new Priratec.Windows.Forms.CPanel();
			this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
			this.btnOk = new Priratec.Windows.Forms.CButtonXP();
			this.pnl_1 = new Priratec.Windows.Forms.CPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.cLabel4 = new Priratec.Windows.Forms.CLabel();
			this.txtQTY = new Priratec.Windows.Forms.CTextBox();
			this.cPanel2.SuspendLayout();
			this.pnl_1.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			base.SuspendLayout();
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.cPanel2.Controls.Add(this.btnCancel);
			this.cPanel2.Controls.Add(this.btnOk);
			this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cPanel2.Location = new System.Drawing.Point(0, 118);
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.Size = new System.Drawing.Size(255, 36);
			this.cPanel2.TabIndex = 3;
			this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(161, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(85, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
			this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOk.Location = new System.Drawing.Point(67, 6);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(85, 24);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "确定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(btnOk_Click);
			this.pnl_1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.pnl_1.Controls.Add(this.tableLayoutPanel4);
			this.pnl_1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_1.Location = new System.Drawing.Point(0, 0);
			this.pnl_1.Name = "pnl_1";
			this.pnl_1.Size = new System.Drawing.Size(255, 118);
			this.pnl_1.TabIndex = 9;
			this.tableLayoutPanel4.ColumnCount = 5;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.cLabel4, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.txtQTY, 1, 2);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.tableLayoutPanel4.RowCount = 4;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(255, 118);
			this.tableLayoutPanel4.TabIndex = 60;
			this.cLabel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cLabel4.AutoSize = true;
			this.cLabel4.BorderColor = System.Drawing.Color.Empty;
			this.cLabel4.DataMember = null;
			this.cLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cLabel4.Location = new System.Drawing.Point(13, 48);
			this.cLabel4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.cLabel4.Name = "cLabel4";
			this.cLabel4.Size = new System.Drawing.Size(48, 22);
			this.cLabel4.TabIndex = 55;
			this.cLabel4.Text = "数量：";
			this.cLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cLabel4.UseCompatibleTextRendering = true;
			this.txtQTY.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtQTY.BorderColor = System.Drawing.Color.Empty;
			this.txtQTY.Enter2Tab = true;
			this.txtQTY.FormatNullText = false;
			this.txtQTY.Location = new System.Drawing.Point(67, 48);
			this.txtQTY.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.txtQTY.MaxLength = 32767;
			this.txtQTY.Name = "txtQTY";
			this.txtQTY.Size = new System.Drawing.Size(176, 22);
			this.txtQTY.TabIndex = 63;
			this.txtQTY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtQTY_KeyPress);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.ClientSize = new System.Drawing.Size(255, 154);
			base.Controls.Add(this.pnl_1);
			base.Controls.Add(this.cPanel2);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ScanfNumber";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "批次输入";
			this.cPanel2.ResumeLayout(false);
			this.pnl_1.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
