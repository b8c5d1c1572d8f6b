/*
 * Shows a help text in a read-only multiline box with a vertical scroll bar. On Load the box is
 * filled from ResourceHelper.ResourceManager, looked up by the HELP key. Each activation moves
 * focus to the close button, which closes the form.
 */
using Priratec.Design.Windows;
using Priratec.Global;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	public class ShowHelp : CForm
	{
		/// <summary>
		/// Callers must set this before the form loads, because ShowHelp_Load reads it only once.
		/// </summary>
		public string HELP;


		private IContainer components;

		private CPanel cPanel1;

		private CPanel cPanel2;

		private CButtonXP cButtonXP1;

		private CTextBox cTextBox1;

		public ShowHelp()
		{
			InitializeComponent();
		}

		private void ShowHelp_Load(object sender, EventArgs e)
		{
			cTextBox1.Text = ResourceHelper.ResourceManager[HELP];
		}

		private void cButtonXP1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ShowHelp_Activated(object sender, EventArgs e)
		{
			cButtonXP1.Focus();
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
			this.cTextBox1 = new Priratec.Windows.Forms.CTextBox();
			this.cPanel2 = new Priratec.Windows.Forms.CPanel();
			this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
			this.cPanel1.SuspendLayout();
			this.cPanel2.SuspendLayout();
			this.SuspendLayout();
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.cPanel1.Controls.Add(this.cTextBox1);
			this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cPanel1.Location = new System.Drawing.Point(0, 0);
			this.cPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.Size = new System.Drawing.Size(397, 272);
			this.cPanel1.TabIndex = 0;
			this.cPanel1.Tag = "";
			this.cTextBox1.BorderColor = System.Drawing.Color.Empty;
			this.cTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cTextBox1.Enter2Tab = true;
			this.cTextBox1.FormatNullText = true;
			this.cTextBox1.Location = new System.Drawing.Point(0, 0);
			this.cTextBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cTextBox1.Multiline = true;
			this.cTextBox1.Name = "cTextBox1";
			this.cTextBox1.ReadOnly = true;

			this.cTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.cTextBox1.Size = new System.Drawing.Size(397, 272);
			this.cTextBox1.TabIndex = 0;
			this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.cPanel2.Controls.Add(this.cButtonXP1);
			this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cPanel2.Location = new System.Drawing.Point(0, 272);
			this.cPanel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cPanel2.Name = "cPanel2";
			this.cPanel2.Size = new System.Drawing.Size(397, 40);
			this.cPanel2.TabIndex = 1;
			this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.cButtonXP1.BtnStyle = Priratec.Windows.Forms.XPStyle.Flat;
			this.cButtonXP1.Location = new System.Drawing.Point(156, 4);
			this.cButtonXP1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cButtonXP1.Name = "cButtonXP1";
			this.cButtonXP1.Size = new System.Drawing.Size(88, 31);
			this.cButtonXP1.TabIndex = 0;
			this.cButtonXP1.Text = "关闭";

			this.cButtonXP1.UseVisualStyleBackColor = true;
			this.cButtonXP1.Click += new System.EventHandler(cButtonXP1_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(397, 312);
			base.Controls.Add(this.cPanel1);
			base.Controls.Add(this.cPanel2);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			base.MaximizeBox = false;
			base.Name = "ShowHelp";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ShowHelp";
			base.Activated += new System.EventHandler(ShowHelp_Activated);
			base.Load += new System.EventHandler(ShowHelp_Load);
			this.cPanel1.ResumeLayout(false);
			this.cPanel1.PerformLayout();
			this.cPanel2.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
