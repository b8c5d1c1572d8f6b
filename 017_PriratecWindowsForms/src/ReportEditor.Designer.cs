using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
		partial class ReportEditor
		{
				#region ** IDisposable **

				/// <summary>
				/// 必需的设计器变量。
				/// </summary>
				private System.ComponentModel.IContainer components = null;

				/// <summary>
				/// 清理所有正在使用的资源。
				/// </summary>
				/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
				protected override void Dispose(bool disposing)
				{
						if (disposing && (components != null))
						{
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				#endregion

				#region ** Windows 窗体设计器生成的代码 **

				/// <summary>
				/// 设计器支持所需的方法 - 不要
				/// 使用代码编辑器修改此方法的内容。
				/// </summary>
				private void InitializeComponent()
				{
						System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEditor));
						this.cPanel1 = new Priratec.Windows.Forms.CPanel();
						this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
						this.cLabel1 = new Priratec.Windows.Forms.CLabel();
						this.cLabel2 = new Priratec.Windows.Forms.CLabel();
						this.txtSearch = new Priratec.Windows.Forms.CTextBox();
						this.cLabel4 = new Priratec.Windows.Forms.CLabel();
						this.txtNameEng = new Priratec.Windows.Forms.CTextBox();
						this.txtName = new Priratec.Windows.Forms.CTextBox();
						this.cCheckBox1 = new Priratec.Windows.Forms.CCheckBox();
						this.cLabel3 = new Priratec.Windows.Forms.CLabel();
						this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
						this.rbAll = new Priratec.Windows.Forms.CRadioButton();
						this.rbSelected = new Priratec.Windows.Forms.CRadioButton();
						this.rbDecimal = new Priratec.Windows.Forms.CRadioButton();
						this.gbPower = new Priratec.Windows.Forms.CGroupBox();
						this.txtUsers = new Priratec.Windows.Forms.CTextBox4Button();
						this.rbUser2 = new Priratec.Windows.Forms.CRadioButton();
						this.rbUser1 = new Priratec.Windows.Forms.CRadioButton();
						this.cPanel2 = new Priratec.Windows.Forms.CPanel();
						this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
						this.cPanel4 = new Priratec.Windows.Forms.CPanel();
						this.btnBottom = new Priratec.Windows.Forms.CButtonXP();
						this.btnDown = new Priratec.Windows.Forms.CButtonXP();
						this.btnTop = new Priratec.Windows.Forms.CButtonXP();
						this.btnUp = new Priratec.Windows.Forms.CButtonXP();
						this.cPanel3 = new Priratec.Windows.Forms.CPanel();
						this.chbkey1 = new Priratec.Windows.Forms.CHBKEY();
						this.pnlBase = new Priratec.Windows.Forms.CPanel();
						this.cPanel1.SuspendLayout();
						this.tableLayoutPanel1.SuspendLayout();
						this.flowLayoutPanel1.SuspendLayout();
						this.gbPower.SuspendLayout();
						this.cPanel2.SuspendLayout();
						((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
						this.cPanel4.SuspendLayout();
						this.cPanel3.SuspendLayout();
						this.pnlBase.SuspendLayout();
						this.SuspendLayout();
						// 
						// cPanel1
						// 
						this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
						this.cPanel1.Controls.Add(this.tableLayoutPanel1);
						resources.ApplyResources(this.cPanel1, "cPanel1");
						this.cPanel1.Name = "cPanel1";
						// 
						// tableLayoutPanel1
						// 
						resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
						this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
						this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 3);
						this.tableLayoutPanel1.Controls.Add(this.txtSearch, 1, 3);
						this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 2);
						this.tableLayoutPanel1.Controls.Add(this.txtNameEng, 1, 2);
						this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
						this.tableLayoutPanel1.Controls.Add(this.cCheckBox1, 2, 0);
						this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 5);
						this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 5);
						this.tableLayoutPanel1.Controls.Add(this.gbPower, 5, 0);
						this.tableLayoutPanel1.Name = "tableLayoutPanel1";
						// 
						// cLabel1
						// 
						resources.ApplyResources(this.cLabel1, "cLabel1");
						this.cLabel1.BorderColor = System.Drawing.Color.Empty;
						this.cLabel1.Name = "cLabel1";
						this.cLabel1.UseCompatibleTextRendering = true;
						// 
						// cLabel2
						// 
						resources.ApplyResources(this.cLabel2, "cLabel2");
						this.cLabel2.BorderColor = System.Drawing.Color.Empty;
						this.cLabel2.Name = "cLabel2";
						this.cLabel2.UseCompatibleTextRendering = true;
						// 
						// txtSearch
						// 
						this.txtSearch.BorderColor = System.Drawing.Color.Empty;
						this.txtSearch.Enter2Tab = true;
						this.txtSearch.FormatNullText = true;
						resources.ApplyResources(this.txtSearch, "txtSearch");
						this.txtSearch.Name = "txtSearch";
						this.txtSearch.UseMultilineForm = true;
						this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
						// 
						// cLabel4
						// 
						resources.ApplyResources(this.cLabel4, "cLabel4");
						this.cLabel4.BorderColor = System.Drawing.Color.Empty;
						this.cLabel4.Name = "cLabel4";
						this.cLabel4.UseCompatibleTextRendering = true;
						// 
						// txtNameEng
						// 
						this.txtNameEng.BorderColor = System.Drawing.Color.Empty;
						this.txtNameEng.DataMember = "MF_RPT.NAME_ENG";
						this.txtNameEng.Enter2Tab = true;
						this.txtNameEng.FormatNullText = true;
						resources.ApplyResources(this.txtNameEng, "txtNameEng");
						this.txtNameEng.Name = "txtNameEng";
						this.txtNameEng.UseMultilineForm = true;
						// 
						// txtName
						// 
						this.txtName.BorderColor = System.Drawing.Color.Empty;
						this.txtName.Enter2Tab = true;
						this.txtName.FormatNullText = true;
						resources.ApplyResources(this.txtName, "txtName");
						this.txtName.Name = "txtName";
						this.txtName.UseMultilineForm = true;
						// 
						// cCheckBox1
						// 
						resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
						this.tableLayoutPanel1.SetColumnSpan(this.cCheckBox1, 2);
						this.cCheckBox1.DataMember = "MF_RPT.CHK_MENU";
						this.cCheckBox1.Name = "cCheckBox1";
						this.cCheckBox1.UseCompatibleTextRendering = true;
						this.cCheckBox1.UseVisualStyleBackColor = true;
						// 
						// cLabel3
						// 
						resources.ApplyResources(this.cLabel3, "cLabel3");
						this.cLabel3.BorderColor = System.Drawing.Color.Empty;
						this.cLabel3.Name = "cLabel3";
						this.cLabel3.UseCompatibleTextRendering = true;
						// 
						// flowLayoutPanel1
						// 
						resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
						this.flowLayoutPanel1.Controls.Add(this.rbAll);
						this.flowLayoutPanel1.Controls.Add(this.rbSelected);
						this.flowLayoutPanel1.Controls.Add(this.rbDecimal);
						this.flowLayoutPanel1.Name = "flowLayoutPanel1";
						// 
						// rbAll
						// 
						resources.ApplyResources(this.rbAll, "rbAll");
						this.rbAll.Checked = true;
						this.rbAll.Name = "rbAll";
						this.rbAll.TabStop = true;
						this.rbAll.UseCompatibleTextRendering = true;
						this.rbAll.UseVisualStyleBackColor = true;
						this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
						// 
						// rbSelected
						// 
						resources.ApplyResources(this.rbSelected, "rbSelected");
						this.rbSelected.Name = "rbSelected";
						this.rbSelected.UseCompatibleTextRendering = true;
						this.rbSelected.UseVisualStyleBackColor = true;
						this.rbSelected.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
						// 
						// rbDecimal
						// 
						resources.ApplyResources(this.rbDecimal, "rbDecimal");
						this.rbDecimal.Name = "rbDecimal";
						this.rbDecimal.UseCompatibleTextRendering = true;
						this.rbDecimal.UseVisualStyleBackColor = true;
						this.rbDecimal.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
						// 
						// gbPower
						// 
						this.gbPower.Controls.Add(this.txtUsers);
						this.gbPower.Controls.Add(this.rbUser2);
						this.gbPower.Controls.Add(this.rbUser1);
						resources.ApplyResources(this.gbPower, "gbPower");
						this.gbPower.Name = "gbPower";
						this.tableLayoutPanel1.SetRowSpan(this.gbPower, 8);
						this.gbPower.TabStop = false;
						// 
						// txtUsers
						// 
						this.txtUsers.BackColor = System.Drawing.SystemColors.Window;
						this.txtUsers.BilNo = null;
						this.txtUsers.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
						this.txtUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
						this.txtUsers.ButtonBackColor = System.Drawing.Color.IndianRed;
						this.txtUsers.ButtonForeColor = System.Drawing.SystemColors.ControlText;
						this.txtUsers.ConditionType = Priratec.Windows.Forms.EConditionType.None;
						this.txtUsers.CustomLocalDataJoin = null;
						this.txtUsers.CustomQueryWinItem = null;
						this.txtUsers.DataMember = "MF_RPT.CHK_USRS";
						resources.ApplyResources(this.txtUsers, "txtUsers");
						this.txtUsers.Name = "txtUsers";
						this.txtUsers.SearchCaseSensitive = false;
						this.txtUsers.TabStop = false;
						this.txtUsers.ButtonClick += new System.EventHandler(this.txtUsers_ButtonClick);
						// 
						// rbUser2
						// 
						resources.ApplyResources(this.rbUser2, "rbUser2");
						this.rbUser2.Name = "rbUser2";
						this.rbUser2.UseCompatibleTextRendering = true;
						this.rbUser2.UseVisualStyleBackColor = true;
						this.rbUser2.CheckedChanged += new System.EventHandler(this.rbUser2_CheckedChanged);
						// 
						// rbUser1
						// 
						resources.ApplyResources(this.rbUser1, "rbUser1");
						this.rbUser1.Checked = true;
						this.rbUser1.Name = "rbUser1";
						this.rbUser1.TabStop = true;
						this.rbUser1.UseCompatibleTextRendering = true;
						this.rbUser1.UseVisualStyleBackColor = true;
						this.rbUser1.CheckedChanged += new System.EventHandler(this.rbUser1_CheckedChanged);
						// 
						// cPanel2
						// 
						this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
						this.cPanel2.Controls.Add(this.cDataGrid1);
						this.cPanel2.Controls.Add(this.cPanel4);
						resources.ApplyResources(this.cPanel2, "cPanel2");
						this.cPanel2.Name = "cPanel2";
						// 
						// cDataGrid1
						// 
						this.cDataGrid1.AllowNavigation = false;
						this.cDataGrid1.AllowSorting = false;
						this.cDataGrid1.AutoFillWidth = false;
						this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
						this.cDataGrid1.CaptionVisible = false;
						this.cDataGrid1.DataMember = "MF_RPT.MF_RPTTF_RPT";
						this.cDataGrid1.DBGridTableStyle = null;
						this.cDataGrid1.DisableGetColumnStylesInfo = false;
						this.cDataGrid1.DisplayFields = "FLD_TEXT\nREM_GB\nREM_BIG5\nREM_ENG\nFLD_PARA\nCHK_DISP\nCHK_COND\nCOND_TYPE\nCHK_STATS\nCHK_SUM" +
								"\n";
						resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
						this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
						this.cDataGrid1.HideFields = "ITM\nPGM\nFLD_INDEX\nFLD_TYPE";
						this.cDataGrid1.InCellAutoComplete = false;
						this.cDataGrid1.IncrementField = "";
						this.cDataGrid1.InitWidth = true;
						this.cDataGrid1.Name = "cDataGrid1";
						this.cDataGrid1.PaintRowNum = true;
						this.cDataGrid1.ResourceID = "SYS.TF_RPT";
						this.cDataGrid1.RowHeaderWidth = 44;
						this.cDataGrid1.SortFields = "FLD_INDEX|A";
						this.cDataGrid1.StyleFields = "CHK_DISP=B\nCHK_COND=B\nCOND_TYPE=Q_QW\nCHK_STATS=B\nCHK_SUM=B\nSUM_TYPE=C\nFLD_PARA=C";
						this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
						this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
						this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
						this.cDataGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseMove);
						// 
						// cPanel4
						// 
						this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
						this.cPanel4.Controls.Add(this.btnBottom);
						this.cPanel4.Controls.Add(this.btnDown);
						this.cPanel4.Controls.Add(this.btnTop);
						this.cPanel4.Controls.Add(this.btnUp);
						resources.ApplyResources(this.cPanel4, "cPanel4");
						this.cPanel4.Name = "cPanel4";
						// 
						// btnBottom
						// 
						this.btnBottom.AdjustImageLocation = new System.Drawing.Point(0, 0);
						resources.ApplyResources(this.btnBottom, "btnBottom");
						this.btnBottom.Name = "btnBottom";
						this.btnBottom.UseVisualStyleBackColor = true;
						this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
						// 
						// btnDown
						// 
						this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
						resources.ApplyResources(this.btnDown, "btnDown");
						this.btnDown.Name = "btnDown";
						this.btnDown.UseVisualStyleBackColor = true;
						this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
						// 
						// btnTop
						// 
						this.btnTop.AdjustImageLocation = new System.Drawing.Point(0, 0);
						resources.ApplyResources(this.btnTop, "btnTop");
						this.btnTop.Name = "btnTop";
						this.btnTop.UseVisualStyleBackColor = true;
						this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
						// 
						// btnUp
						// 
						this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
						resources.ApplyResources(this.btnUp, "btnUp");
						this.btnUp.Name = "btnUp";
						this.btnUp.UseVisualStyleBackColor = true;
						this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
						// 
						// cPanel3
						// 
						this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
						this.cPanel3.Controls.Add(this.chbkey1);
						resources.ApplyResources(this.cPanel3, "cPanel3");
						this.cPanel3.Name = "cPanel3";
						// 
						// chbkey1
						// 
						this.chbkey1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
						this.chbkey1.CloseVisible = true;
						this.chbkey1.CustomVisible = true;
						this.chbkey1.DataMember = "MF_RPT";
						this.chbkey1.DeleteAlertText = null;
						resources.ApplyResources(this.chbkey1, "chbkey1");
						this.chbkey1.fBlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoBlank;
						this.chbkey1.fPageFields = "NAME|ITM,NAME";
						this.chbkey1.fPKFieldRows = "";
						this.chbkey1.fPKFields = "PGM\nITM";
						this.chbkey1.fResourceID = "SYS.MF_RPT";
						this.chbkey1.fSelectFields = "PGM\nITM\nNAME";
						this.chbkey1.fTable = "MF_RPT WITH(NOLOCK)";
						this.chbkey1.HelpVisible = true;
						this.chbkey1.LicModule = 0;
						this.chbkey1.LoadQuiet = false;
						this.chbkey1.Name = "chbkey1";
						this.chbkey1.ObjectUri = "Report.rem";
						this.chbkey1.Pgm = "REPORT_EDITOR";
						this.chbkey1.PrintVisible = false;
						this.chbkey1.PropertyVisible = false;
						this.chbkey1.RowsPerPage = 200;
						this.chbkey1.UpdateButtonState += new System.EventHandler(this.chbkey1_UpdateButtonState);
						this.chbkey1.CmdRefresh += new System.EventHandler(this.chbkey1_CmdRefresh);
						this.chbkey1.CmdAdd += new System.EventHandler(this.chbkey1_CmdAdd);
						this.chbkey1.CmdFind += new System.EventHandler(this.chbkey1_CmdFind);
						this.chbkey1.CmdCustom += new System.EventHandler(this.chbkey1_CmdCustom);
						this.chbkey1.CmdBeforeSave += new Priratec.Windows.Forms.CKeyEventHandler(this.chbkey1_CmdBeforeSave);
						this.chbkey1.CmdClose += new System.EventHandler(this.chbkey1_CmdClose);
						this.chbkey1.BeforeDataBind += new Priratec.Windows.Forms.CKeyEventHandler(this.chbkey1_BeforeDataBind);
						this.chbkey1.AfterDataBind += new Priratec.Windows.Forms.CKeyEventHandler(this.chbkey1_AfterDataBind);
						this.chbkey1.KeyInit += new Priratec.Windows.Forms.CKeyEventHandler(this.chbkey1_KeyInit);
						// 
						// pnlBase
						// 
						this.pnlBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
						this.pnlBase.Controls.Add(this.cPanel2);
						this.pnlBase.Controls.Add(this.cPanel1);
						this.pnlBase.Controls.Add(this.cPanel3);
						resources.ApplyResources(this.pnlBase, "pnlBase");
						this.pnlBase.Name = "pnlBase";
						// 
						// ReportEditor
						// 
						resources.ApplyResources(this, "$this");
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
						this.Controls.Add(this.pnlBase);
						this.Name = "ReportEditor";
						this.Load += new System.EventHandler(this.ReportEditor_Load);
						this.cPanel1.ResumeLayout(false);
						this.tableLayoutPanel1.ResumeLayout(false);
						this.tableLayoutPanel1.PerformLayout();
						this.flowLayoutPanel1.ResumeLayout(false);
						this.flowLayoutPanel1.PerformLayout();
						this.gbPower.ResumeLayout(false);
						this.gbPower.PerformLayout();
						this.cPanel2.ResumeLayout(false);
						((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
						this.cPanel4.ResumeLayout(false);
						this.cPanel3.ResumeLayout(false);
						this.pnlBase.ResumeLayout(false);
						this.ResumeLayout(false);

				}

				#endregion

				private CPanel cPanel1;
				private CPanel cPanel2;
				private CDataGrid cDataGrid1;
				private CPanel cPanel3;
				private CPanel cPanel4;
				private CPanel pnlBase;
				private TableLayoutPanel tableLayoutPanel1;
				private CLabel cLabel1;
				private CTextBox txtName;
				private CButtonXP btnBottom;
				private CButtonXP btnDown;
				private CButtonXP btnTop;
				private CButtonXP btnUp;
				private CLabel cLabel2;
				private CTextBox txtSearch;
				private CLabel cLabel3;
				private CRadioButton rbAll;
				private CRadioButton rbSelected;
				private CRadioButton rbDecimal;
				private CHBKEY chbkey1;
				private CCheckBox cCheckBox1;
				private CTextBox txtNameEng;
				private CLabel cLabel4;
				private FlowLayoutPanel flowLayoutPanel1;
				private CGroupBox gbPower;
                private CRadioButton rbUser2;
				private CRadioButton rbUser1;
				private CTextBox4Button txtUsers;
		}
}
