/*
 * Shows a supplied DataTable in a grid, with a close button below it. The constructor keeps the
 * table. On Load, a copy is put in a new DataSet and passed to RefreshDBGrid. The AfterRefresh
 * handler then sets the "Text" column style to 200 pixels wide.
 */
using Priratec.Design.Windows;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	public class ShowRes : Form
	{
		private IContainer components;

		private CDataGrid cDataGrid1;

		private CButtonXP cButtonXP1;

		private CPanel cPanel1;

		private DataTable _dt = new DataTable();

		public ShowRes(DataTable dt)
		{
			_dt = dt;
			InitializeComponent();
		}

		private void ShowRes_Load(object sender, EventArgs e)
		{
			DataSet dataSet = new DataSet();
			DataTable dataTable = new DataTable();
			// DataSet.Tables.Add throws if a table already belongs to another DataSet, so a copy
			// is added and the caller's table is left unbound.
			dataTable = _dt.Copy();
			dataSet.Tables.Add(dataTable);
			cDataGrid1.RefreshDBGrid(dataSet);
		}

		private void cButtonXP1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
		{
			CGridTextBoxColumn cGridTextBoxColumn = (CGridTextBoxColumn)(object)cDataGrid1.DBGridTableStyle.GridColumnStyles["Text"];
			((DataGridColumnStyle)cGridTextBoxColumn).Width = 200;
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
			this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
			this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
			this.cPanel1 = new Priratec.Windows.Forms.CPanel();
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
			this.cPanel1.SuspendLayout();
			this.SuspendLayout();
			((System.Windows.Forms.DataGrid)(this.cDataGrid1)).AllowNavigation = false;
			((System.Windows.Forms.DataGrid)(this.cDataGrid1)).AllowSorting = false;
			this.cDataGrid1.AutoColumnWidth = true;
			this.cDataGrid1.AutoFillWidth = false;
			((System.Windows.Forms.DataGrid)(this.cDataGrid1)).BackgroundColor = System.Drawing.Color.White;
			((System.Windows.Forms.DataGrid)(this.cDataGrid1)).CaptionVisible = false;
			this.cDataGrid1.DataMember = "RES";
			this.cDataGrid1.DBGridTableStyle = null;
			this.cDataGrid1.DisableGetColumnStylesInfo = false;
			this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.DataGrid)(this.cDataGrid1)).HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.cDataGrid1.InCellAutoComplete = false;
			this.cDataGrid1.InitWidth = true;
			this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
			this.cDataGrid1.Name = "cDataGrid1";
			((System.Windows.Forms.DataGrid)(this.cDataGrid1)).RowHeaderWidth = 44;
			this.cDataGrid1.Size = new System.Drawing.Size(571, 330);
			this.cDataGrid1.TabIndex = 0;
			this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
			this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.cButtonXP1.BtnStyle = Priratec.Windows.Forms.XPStyle.Flat;
			this.cButtonXP1.Location = new System.Drawing.Point(245, 5);
			this.cButtonXP1.Name = "cButtonXP1";
			this.cButtonXP1.Size = new System.Drawing.Size(85, 24);
			this.cButtonXP1.TabIndex = 1;
			this.cButtonXP1.Text = "关闭";
			this.cButtonXP1.UseVisualStyleBackColor = true;
			this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.cPanel1.Controls.Add(this.cButtonXP1);
			this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.cPanel1.Location = new System.Drawing.Point(0, 330);
			this.cPanel1.Name = "cPanel1";
			this.cPanel1.Size = new System.Drawing.Size(571, 33);
			this.cPanel1.TabIndex = 2;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(571, 363);
			this.Controls.Add(this.cDataGrid1);
			this.Controls.Add(this.cPanel1);
			this.MaximizeBox = false;
			this.Name = "ShowRes";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "资源信息";
			this.Load += new System.EventHandler(this.ShowRes_Load);
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
			this.cPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
