/*
 * Collects report print settings for a report DataSet and hands them to Preview, Print and Export.
 * The choice among those three also depends on which tab is selected. Column settings live in
 * _dtColumn, one row per report column. The sort and merge dialogs, the show/hide radio buttons
 * and auto width all read or rewrite that table. Sort order and merge groups are kept as
 * newline-separated strings. Named layouts are rows of the USERRPT table behind lstRpt. Each
 * layout is loaded with LoadXML, serialized with GetXMl and written back through
 * CDataSetDataManager.UpdateDataSet("UserRpt.rem"). The default layout number and the last export
 * type are stored through PropertyDataHelper, which the constructor takes from the owner control's
 * key object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 基本報表資料產生器.
	/// </summary>
	public partial class CMRptPrinter : CMForm
	{
		private System.Collections.Generic.Dictionary<string, string> _htExtendParamter = new System.Collections.Generic.Dictionary<string, string>();
		private string _pgm = string.Empty;							//取PGM屬性
		private string _langId = string.Empty;
		private string _typeId = string.Empty;						//取TYPEID屬性
		private string language = string.Empty;
		private bool _isSubTotal;            						//标记-是否要列印小计。
		private bool _isBorder;             						//标记-是否需要表格;
		private bool _isHline;              						//标记-是否隔行用不同顏色列印;
		private bool _isLadder;             						//标记-是否表格為階梯式;
		private bool _isSubColor;         							//标记-列印小計時，是否用不同顏色列印
		private string _dataMember = string.Empty;					//數據集中表名稱。
		private string _sortColumns = string.Empty;					//排序字段

		/// <summary>
		/// Read by rbExportType2_CheckedChanged: only columns present in its first table are shown
		/// in subtotal mode.
		/// </summary>
		private DataSet _subTotalDataSet;								//小計數據集
		/// <summary>
		/// Source of the rows measured by btnAutoWidth_Click, and the DataSet written to the
		/// "DRPRPT_DS" file for custom design.
		/// </summary>
		private DataSet _reportDataSet;									//数据集
		CColumnStyleInfoCollection _columnStypeCollection;				//欄位格式集合
		CPrintDocInfo _printDocInfo;									//列印文本格式
		CFontDialog _fontDialog = new CFontDialog();					//設定字體用
		/// <summary>
		/// Only the printer name from the print dialog is kept; any other settings chosen there are
		/// dropped.
		/// </summary>
		string _printerName = string.Empty;								//選定的打印機
		/// <summary>
		/// Besides supplying the key for PropertyDataHelper, this control receives OutputPGM and
		/// OutputParameters when custom design is requested.
		/// </summary>
		CUserControl _ownerUserControl;									//UserControl
		/// <summary>
		/// Merge groups are separated by '\n' and the columns in a group are joined by '+', e.g.
		/// "A+B\nC+D" holds two groups of two columns.
		/// </summary>
		string _mergeColumns = string.Empty;							//合併列
		/// <summary>
		/// Column settings table built in the constructor, one row per report column; COLUMN_SHOW
		/// holds "T" or "F".
		/// </summary>
		DataTable _dtColumn = null;

		#region 控件
		private System.ComponentModel.IContainer components;
		private CTabControl cTabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private CPanel cPanel1;
		private System.Windows.Forms.TabPage tabPage2;
		private CPanel cPanel2;
		private CPanel cPanel3;
		private CButtonXP btnClose;
		private CButtonXP btnPreview;
		private CButtonXP btnPrint;
		private CPanel cPanel4;
		private CGroupBox cGroupBox1;
		private CLabel cLabel2;
		private CLabel cLabel1;
		private CCheckBox chkPrinterSetting;
		private CTextBox txtAcRem;
		private CButtonXP btnCustomDesign;
		private CComboBox lstMod;
		private DataDynamics.ActiveReports.Export.Tiff.TiffExport tiffExport1;
		private DataDynamics.ActiveReports.Export.Pdf.PdfExport pdfExport1;
		private CButtonXP btnExport;
		private DataDynamics.ActiveReports.Export.Xls.XlsExport xlsExport1;
		private CLabel cLabel3;
		private CCheckBox cbSubTotal;
		private CComboBox lstStyle;
		private CComboBox lstPaperKind;
		private CLabel cLabel4;
		private CRadioButton rbDirection1;
		private CRadioButton rbDirection2;
		private CCheckBox cbBorder;
		private CCheckBox cbAutoBL;
		private CCheckBox cbLadder;
		private CCheckBox cbHline;
		private CCheckBox cbColor;
		private CCheckBox cbSubColor;
		private CLabel cLabel6;
		private CGroupBox cGroupBox4;
		private CButton btnTailsFont;
		private CButton btnContentFont;
		private CButton btnCompanyFont;
		private CButton btnTitleFont;
		private CPanel cPanel9;
		private CPanel cPanel10;
		private CGroupBox cGroupBox5;
		private CTabControl cTabControl3;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private CPanel cPanel6;
		private CPanel cPanel13;
		private System.Windows.Forms.TabPage tabPage7;
		private CPanel cPanel12;
		private CGroupBox cGroupBox2;
		private CNumericUpDown numMartinBottom;
		private CLabel cLabel11;
		private CNumericUpDown numMartinTop;
		private CLabel cLabel12;
		private CNumericUpDown numMartinRight;
		private CLabel cLabel10;
		private CNumericUpDown numMartinLeft;
		private CLabel cLabel9;
		private CRadioButton rbExportType2;
		private CRadioButton rbExportType1;
		private CTextBox txtRptName;
		private CLabel cLabel8;
		private CComboBox lstRpt;
		private CLabel cLabel7;
		private CPanel cPanel7;
		private CPanel cPanel5;
		private CButtonXP btnDelete;
		private CButtonXP btnSaveAs;
		private CButtonXP btnSave;
		private CGroupBox cGroupBox3;
		private CDateTimePicker txtPrintDate;
		private CDataGrid cDataGrid1;
		private CButtonXP btnMerge;
		private CButtonXP btnSort;
		private CButtonXP btnAutoWidth;
		private CPanel pnlStyle1;
		private CPanel cPanel8;
		private CPanel pnlStyle2;
		private CPictureBox cPictureBox1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private CButtonXP btnExport1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private CPanel cPanel11;
		private CButtonXP btnModNew;
		private CPanel cPanel14;
		private CLabel cLabel5;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton template01;
		private System.Windows.Forms.ToolStripButton template02;
		private System.Windows.Forms.ToolStripButton template03;
		private System.Windows.Forms.ToolStripButton template04;
		private System.Windows.Forms.ToolStripButton template05;
		private CButtonXP btnModule;
		private CButtonXP btnEmail;
		private CLabel cLabel14;
		private CLabel cLabel13;
		private CTextBox4Button txtNewPage;
		private CCheckBox cbTotal;
		private CCheckBox cCheckISSysDate;
		#endregion

		public CUserControl OwnerUserControl
		{
			// Replacing this after construction does not repeat the PropertyDataHelper lookup done
			// in the constructor.
			get { return _ownerUserControl; }
			set { _ownerUserControl = value; }
		}

		/// <summary>
		/// DataSet中的主表名.
		/// </summary>
		public string DataMember
		{
			get { return _dataMember; }
			set { _dataMember = value; }
		}

		//取PGM屬性
		public string Pgm
		{
			get { return _pgm; }
			set { _pgm = value; }
		}

		/// <summary>
		/// 小计DataSet
		/// </summary>
		public DataSet SubTotalDataSet
		{
			get { return _subTotalDataSet; }
			set { _subTotalDataSet = value; }
		}

		/// <summary>
		/// 报表DataSet
		/// </summary>
		public DataSet ReportDataSet
		{
			get { return _reportDataSet; }
			set { _reportDataSet = value; }
		}

		/// <summary>
		/// 栏位格式
		/// </summary>
		public CColumnStyleInfoCollection ColumnStypeCollection
		{
			get { return _columnStypeCollection; }
			set { _columnStypeCollection = value; }
		}

		/// <summary>
		/// 列印文割格式
		/// </summary>
		public CPrintDocInfo PrintDocInfo
		{
			get { return _printDocInfo; }
			set { _printDocInfo = value; }
		}

		/// <summary>
		/// 排序栏位
		/// </summary>
		public string SortColumns
		{
			get { return _sortColumns; }
			// CRLF is turned into LF because btnSort_Click splits only on '\n', e.g.
			// "QTY|D\r\nNAME" becomes "QTY|D\nNAME"; null becomes empty so Split never meets null.
			set { _sortColumns = (value != null) ? value.Replace("\r\n", "\n") : string.Empty; }
		}

		//取TYPEID屬性
		public string TypeId
		{
			get { return _typeId; }
			// Null is stored as empty so the value can be written straight into the TYPE_ID column
			// of new USERRPT rows.
			set { _typeId = (value == null) ? string.Empty : value; }
		}

		/// <summary>
		/// 新增擴充把小計的自定義公式傳進來
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> HtExtendParamter
		{
			get { return _htExtendParamter; }
			set { _htExtendParamter = value; }
		}

		#region CMRptPrinter建構

		/// <summary>
		/// CMRptPrinter建構.
		/// </summary>
		/// <param name="reportdataSet"></param>
		/// <param name="subTotalDataSet"></param>
		/// <param name="columnStylesInfo"></param>
		/// <param name="printDocInfo"></param>
		/// <param name="cUserControl"></param>
		/// <param name="dataMember"></param>
		/// <param name="sortColumns"></param>
		/// <param name="pgm"></param>
		/// <param name="typeId"></param>
		public CMRptPrinter(DataSet reportdataSet, DataSet subTotalDataSet, CColumnStyleInfoCollection columnStylesInfo,
			CPrintDocInfo printDocInfo, CUserControl cUserControl, string dataMember, string sortColumns, string pgm, string typeId)
		{
			// Must run first so every control exists before any field or handler touches it.
			InitializeComponent();
			this._reportDataSet = reportdataSet;
			this._subTotalDataSet = subTotalDataSet;
			this._columnStypeCollection = columnStylesInfo;
			this._printDocInfo = printDocInfo;
			this._ownerUserControl = cUserControl;
			this._dataMember = dataMember;
			// Same normalization as the SortColumns setter, so both entry points give the
			// '\n'-only format that btnSort_Click expects.
			this._sortColumns = sortColumns != null ? sortColumns.Replace("\r\n", "\n") : string.Empty;
			this._pgm = pgm;	//取PGM屬性
			this._typeId = typeId == null ? string.Empty : typeId;		//取TYPEID屬性
			// PropertyDataHelper comes from the owner control's key, either a CBaseKEY or a
			// CReportKEY; with any other key the property is not assigned here, yet the save,
			// delete and export handlers call it.
			IKey bkey = Helpers.CKeyHelper.IsExistKey(_ownerUserControl);
			if (bkey is CBaseKEY)
				this.PropertyDataHelper = ((CBaseKEY)bkey).PropertyDataHelper;
			else if (bkey is CReportKEY)
				this.PropertyDataHelper = ((CReportKEY)bkey).PropertyDataHelper;
			//
			_dtColumn = new DataTable("COLUMN_TABLE");
			// Schema of the per-column settings: COLUMN_SHOW is "T"/"F" visibility, COLUMN_WIDTH
			// is an int width that btnAutoWidth_Click fills.
			_dtColumn.Columns.Add("COLUMN_SHOW", typeof(string));
			_dtColumn.Columns.Add("COLUMN_NAME", typeof(string));
			_dtColumn.Columns.Add("COLUMN_TEXT", typeof(string));
			_dtColumn.Columns.Add("COLUMN_WIDTH", typeof(int));
			_dtColumn.Columns.Add("UNITE_NAME", typeof(string));
			_dtColumn.Columns.Add("UNITE_TEXT", typeof(string));
			_dtColumn.Columns.Add("FORMAT", typeof(string));
			_dtColumn.Columns.Add("DATA_TYPE", typeof(string));
			//自動換行
			_dtColumn.Columns.Add("COLUMN_WRAP", typeof(string)).DefaultValue = "F";
			// The table is attached to a PriratecDataSet; an ADO.NET DataTable can belong to only
			// one DataSet, so it cannot later be added to another.
			PriratecDataSet dsColumn = new PriratecDataSet();
			dsColumn.Tables.Add(_dtColumn);
		}
		#endregion


		#region --------btnClose_Click--------
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
		#region --------btnPreview_Click--------
		private void btnPreview_Click(object sender, EventArgs e)
		{
			// Passes true when any tab other than the first is selected, so the active tab picks
			// the mode.
			Preview(cTabControl1.SelectedIndex != 0);
		}
		#endregion
		#region --------btnPrint_Click--------
		private void btnPrint_Click(object sender, EventArgs e)
		{
			Print(cTabControl1.SelectedIndex != 0);
		}
		#endregion
		#region --------btnExport_Click--------
		private void btnExport_Click(object sender, EventArgs e)
		{
			CMRptPrintExport frmPrintExport = new CMRptPrintExport();
			// The dialog opens with the export type used last time, read from a non-PGM property;
			// on OK the new type is saved before exporting.
			frmPrintExport.ExportType = Convert.ToString(PropertyDataHelper.GetNonPGMPropertyData("RPT_EXPORT_TYPE"));
			if (frmPrintExport.ShowDialog() == DialogResult.OK)
			{
				PropertyDataHelper.SetNonPGMPropertyData("RPT_EXPORT_TYPE", frmPrintExport.ExportType);
				PropertyDataHelper.SavePropertyData();
				Export(cTabControl1.SelectedIndex != 0, frmPrintExport.FileName, frmPrintExport.ExportType, frmPrintExport.OpenAtOnce);
			}
		}
		#endregion
		#region --------btnCustomDesign_Click--------
		private void btnCustomDesign_Click(object sender, EventArgs e)
		{
			//先將ReportDataSet轉存成檔案，然後以此檔案進行報表設計
			_ownerUserControl.OutputPGM = "SYSAREDITOR";
			// Parameters are "PGM;module;FROM_REPORT", e.g. "ABC;MOD1;FROM_REPORT", where the
			// module is the text shown in lstMod.
			_ownerUserControl.OutputParameters = _ownerUserControl.PGM + ";" + lstMod.Text + ";" + "FROM_REPORT";
			// The old file is deleted before saving, so the editor reads only the current report
			// data.
			StorageFile.DeleteFile("DRPRPT_DS");
			StorageFile.SaveDataSetToFile(_reportDataSet, "DRPRPT_DS");
			// On a form shown with ShowDialog this closes the form and returns Ignore to the
			// caller, which can then open the editor.
			this.DialogResult = DialogResult.Ignore;
		}
		#endregion
		#region --------btnRptFont1_Click--------
		private void btnRptFont1_Click(object sender, EventArgs e)
		{
			// Each font button stores its chosen font in its own Font property; btnAutoWidth_Click
			// later reads btnContentFont.Font as the content font.
			CButton bt = (CButton)sender;
			_fontDialog.Font = bt.Font;
			if (_fontDialog.ShowDialog() == DialogResult.OK)
			{
				bt.Font = _fontDialog.Font;
			}
		}
		#endregion
		#region --------btnPrinter_Click--------
		private void btnPrinter_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.PrintDialog pd = new PrintDialog();
			if (pd.ShowDialog() == DialogResult.OK)
			{
				_printerName = pd.PrinterSettings.PrinterName;
			}
		}
		#endregion

		#region --------lstRpt_SelectedIndexChanged--------

		private void lstRpt_SelectedIndexChanged(object sender, EventArgs e)
		{
			// lstRpt is bound to a DataTable whose DataSet holds the USERRPT table; that same
			// DataSet is edited and saved by the save and delete handlers.
			PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
			string rptno = lstRpt.SelectedValue.ToString();
			System.Data.DataRow[] rs = ds.Tables["USERRPT"].Select("RPT_NO='" + rptno + "'");
			if (rs.Length > 0)
			{
				txtRptName.Text = rs[0]["NAME"].ToString();
				// CONTENT holds the serialized settings produced by GetXMl, so choosing a layout
				// reloads every setting from it.
				LoadXML(rs[0]["CONTENT"].ToString());
				// Layouts with DEF_ID "T" are locked: Save and Delete stay disabled while one is
				// selected.
				if (rs[0]["DEF_ID"].ToString() == "T")//返回T不能修改、刪除
				{
					btnSave.Enabled = btnDelete.Enabled = false;
				}
				else
				{
					btnSave.Enabled = btnDelete.Enabled = true;
				}
				//更新系统日期选定状态
				if (rs[0]["ISSYSDATE"].ToString() == "T")
				{
					cCheckISSysDate.Checked = true;
				}
				else
				{
					cCheckISSysDate.Checked = false;
				}
			}
		}
		#endregion

		#region --------btnSave_Click--------
		private void btnSave_Click(object sender, EventArgs e)
		{
			// isdefault is worked out before the dialog opens, so it reflects whether this layout
			// was the default before the save.
			CMRptSave frmSave = new CMRptSave();
			PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
			string rptno = lstRpt.SelectedValue.ToString();
			bool isdefault = rptno == Convert.ToString(PropertyDataHelper.GetPropertyData("DEFAULT_RPT_NO"));
			System.Data.DataRow[] rs = ds.Tables["USERRPT"].Select("RPT_NO='" + rptno + "'");
			if (rs.Length > 0)
			{
				// A row with DEF_NEW "T" has not been stored yet, so its number is left blank for
				// the user to enter.
				frmSave.RptNo = rs[0]["DEF_NEW"].ToString() == "T" ? "" : rs[0]["RPT_NO"].ToString();
				frmSave.RptName = rs[0]["NAME"].ToString();
				// A layout counts as common, shared by all users, when USR_NO is empty.
				frmSave.IsCommon = string.IsNullOrEmpty(rs[0]["USR_NO"].ToString());
				frmSave.IsDefault = isdefault;
				frmSave.UserNo = Priratec.Global.LoginUserHelper.USERID;
				frmSave.TypeId = _typeId;
				frmSave.m_PGM = _pgm;
			}
			if (frmSave.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Detached so that editing the bound USERRPT rows does not fire
					// lstRpt_SelectedIndexChanged, which would reload settings through LoadXML in
					// the middle of the save.
					this.lstRpt.SelectedIndexChanged -= new EventHandler(lstRpt_SelectedIndexChanged);
					if (rs.Length > 0)
					{
						if (rs[0]["DEF_NEW"].ToString() == "T")
						{
							// SetAdded turns the unstored row into an insert; ADO.NET allows this
							// only on an Unchanged row. DEF_NEW is then set to "F" so later saves
							// are treated as updates.
							rs[0].SetAdded();
							rs[0]["DEF_NEW"] = "F";
						}
						rs[0]["USR_NO"] = frmSave.IsCommon ? "" : Priratec.Global.LoginUserHelper.USERID;
						rs[0]["RPT_NO"] = frmSave.RptNo;
						rs[0]["NAME"] = frmSave.RptName;
						rs[0]["CONTENT"] = GetXMl();
						rs[0]["ISSYSDATE"] = cCheckISSysDate.Checked ? "T" : "F";
					}
					else
					{
						System.Data.DataRow row = ds.Tables["USERRPT"].NewRow();
						row["USR_NO"] = frmSave.IsCommon ? "" : Priratec.Global.LoginUserHelper.USERID;
						row["PGM"] = _pgm;
						row["TYPE_ID"] = _typeId;
						row["RPT_NO"] = frmSave.RptNo;
						row["NAME"] = frmSave.RptName;
						row["CONTENT"] = GetXMl();
						row["ISSYSDATE"] = cCheckISSysDate.Checked ? "T" : "F";
						ds.Tables["USERRPT"].Rows.Add(row);
					}
					Dictionary<string, object> paralist = new Dictionary<string, object>();
					// Only changed rows are sent, and AcceptChanges runs after the update call
					// returns, so a failure leaves the edits pending for RejectChanges in the
					// catch.
					CDataSetDataManager.UpdateDataSet("UserRpt.rem", ds.GetChanges(), paralist);
					ds.AcceptChanges();
					//更新默認資料集
					if (frmSave.IsDefault)
					{
						PropertyDataHelper.SetPropertyData("DEFAULT_RPT_NO", frmSave.RptNo);
						PropertyDataHelper.SavePropertyData();
					}
					else if (isdefault)
					{
						PropertyDataHelper.SetPropertyData("DEFAULT_RPT_NO", "");
						PropertyDataHelper.SavePropertyData();
					}
					this.lstRpt.SelectedIndexChanged += new EventHandler(lstRpt_SelectedIndexChanged);
				}
				catch (System.Exception ex)
				{
					CMessageBox.Show(ex.Message);
					ds.RejectChanges();
					// A failure may happen after the handler was detached; -= does nothing when no
					// handler is attached, so this pair leaves exactly one subscription.
					this.lstRpt.SelectedIndexChanged -= new EventHandler(lstRpt_SelectedIndexChanged);
					this.lstRpt.SelectedIndexChanged += new EventHandler(lstRpt_SelectedIndexChanged);
				}
			}
		}
		#endregion
		#region --------btnSaveAs_Click--------

		private void btnSaveAs_Click(object sender, EventArgs e)
		{
			// Unlike btnSave_Click the dialog starts empty, and the result is always inserted as a
			// new row; the default is only ever set here, never cleared.
			CMRptSave frmSave = new CMRptSave();
			PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
			if (frmSave.ShowDialog() == DialogResult.OK)
			{
				try
				{
					System.Data.DataRow row = ds.Tables["USERRPT"].NewRow();
					row["USR_NO"] = frmSave.IsCommon ? "" : Priratec.Global.LoginUserHelper.USERID;
					row["PGM"] = _pgm;
					row["TYPE_ID"] = _typeId;
					row["RPT_NO"] = frmSave.RptNo;
					row["NAME"] = frmSave.RptName;
					row["CONTENT"] = GetXMl();
					row["ISSYSDATE"] = cCheckISSysDate.Checked ? "T" : "F";
					ds.Tables["USERRPT"].Rows.Add(row);
					Dictionary<string, object> paralist = new Dictionary<string, object>();
					CDataSetDataManager.UpdateDataSet("UserRpt.rem", ds.GetChanges(), paralist);
					ds.AcceptChanges();
					if (frmSave.IsDefault)
					{
						PropertyDataHelper.SetPropertyData("DEFAULT_RPT_NO", frmSave.RptNo);
						PropertyDataHelper.SavePropertyData();
					}
				}
				catch (System.Exception ex)
				{
					CMessageBox.Show(ex.Message);
					ds.RejectChanges();
				}
			}
		}
		#endregion

		#region --------btnDelete_Click--------
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.HINT.CAN_DELETE"],
				Global.ResourceHelper.ResourceManager["COMMON.HINT.CONFIRM"],
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
				try
				{
					// The row is looked up by the list's displayed text instead of SelectedValue.
					DataRow[] drs = ds.Tables["USERRPT"].Select("RPT_NO='" + lstRpt.Text + "'");
					if (drs.Length > 0)
					{
						drs[0].Delete();
						// After Delete the current values can no longer be read, so the original
						// DEF_NEW is used. A row never stored ("T") is only removed locally and no
						// update is sent.
						if (drs[0]["DEF_NEW", DataRowVersion.Original].ToString() != "T")
						{
							Dictionary<string, object> paralist = new Dictionary<string, object>();
							CDataSetDataManager.UpdateDataSet("UserRpt.rem", ds.GetChanges(), paralist);
						}
					}
					ds.AcceptChanges();
				}
				catch (System.Exception ex)
				{
					CMessageBox.Show(ex.Message);
					ds.RejectChanges();
				}
			}
		}
		#endregion

		#region --------btnSort_Click--------
		private void btnSort_Click(object sender, EventArgs e)
		{
			Dictionary<string, string> htSort = new Dictionary<string, string>();
			// Each entry is "COLUMN|type", and the type defaults to "A" when missing or blank,
			// e.g. "QTY|D\nNAME" gives QTY→D and NAME→A. An empty string yields one empty key; a
			// column listed twice makes Add throw.
			foreach (string str in _sortColumns.Split(new char[] { '\n' }))
			{
				string[] sortobj = str.Split(new char[] { '|' });
				string SID = sortobj[0];
				string ST = "A";
				if (sortobj.Length > 1 && sortobj[1] != "") ST = sortobj[1];
				htSort.Add(SID, ST);
			}
			//根據排序數量的不同,構造一個不同大小的陣列用於保存排序信息
			int selectLen = 0;
			int remainLen = 0;
			string sortType = "A";
			// The first pass only counts, so both arrays can be sized exactly. sortType ends up as
			// the type of the last sorted column met in _dtColumn order, because the dialog offers
			// one type for all columns.
			foreach (DataRow row in _dtColumn.Rows)
			{
				if (htSort.ContainsKey(row["COLUMN_NAME"].ToString()))
				{
					selectLen++;
					sortType = htSort[row["COLUMN_NAME"].ToString()];
				}
				else
				{
					remainLen++;
				}
			}
			CMRptSettingInfo[] selectInfo = new CMRptSettingInfo[selectLen];
			CMRptSettingInfo[] remainInfo = new CMRptSettingInfo[remainLen];
			//賦值,按照排序的順序存放
			selectLen = 0;
			remainLen = 0;
			foreach (DataRow row in _dtColumn.Rows)
			{
				if (!htSort.ContainsKey(row["COLUMN_NAME"].ToString()))
				{
					remainInfo[remainLen++] = new CMRptSettingInfo(row["COLUMN_TEXT"].ToString(), row["COLUMN_NAME"].ToString());
				}
			}
			// Selected columns are filled in _sortColumns order, not table order, so the dialog
			// shows the current sort priority.
			foreach (string str in _sortColumns.Split(new char[] { '\n' }))
			{
				string SID = str.Split(new char[] { '|' })[0];
				foreach (DataRow row in _dtColumn.Rows)
				{
					if (row["COLUMN_NAME"].ToString() == SID)
					{
						selectInfo[selectLen++] = new CMRptSettingInfo(row["COLUMN_TEXT"].ToString(), row["COLUMN_NAME"].ToString());
					}
				}
			}
			CMRptSortColumnsForm frmSortColumns = new CMRptSortColumnsForm(selectInfo, remainInfo);
			frmSortColumns.SortType = sortType;
			// On Yes the string is rebuilt with the dialog's single type on every column, e.g.
			// picking QTY then NAME with "D" gives "QTY|D\nNAME|D".
			if (frmSortColumns.ShowDialog() == DialogResult.Yes)
			{
				_sortColumns = "";
				for (int i = 0; i < frmSortColumns.SelectInfo.Length; i++)
				{
					if (_sortColumns.Length > 0)
						_sortColumns += "\n";
					_sortColumns += frmSortColumns.SelectInfo[i].Value + "|" + frmSortColumns.SortType;
				}
			}
		}
		#endregion
		#region --------btnMerge_Click--------
		private void btnMerge_Click(object sender, EventArgs e)
		{
			Dictionary<string, string> htMerge = new Dictionary<string, string>();
			string[] merger = _mergeColumns.Split(new char[] { '\n' });
			foreach (string str in merger)
			{
				// Each group gets a fresh Guid as its merge id, so columns of one group share an
				// id, e.g. "A+B\nC" maps A and B to one id and C to another. Empty names from
				// stray separators are skipped.
				string guid = Guid.NewGuid().ToString();
				foreach (string str2 in str.Split('+'))
				{
					if (!string.IsNullOrEmpty(str2))
					{
						htMerge.Add(str2, guid);
					}
				}
			}
			//根據合併列數量的不同,構造一個不同大小的陣列用於保存合併信息
			int selectLen = 0;
			int remainLen = 0;
			foreach (DataRow row in _dtColumn.Rows)
			{
				if (htMerge.ContainsKey(row["COLUMN_NAME"].ToString()))
				{
					selectLen++;
				}
				else
				{
					remainLen++;
				}
			}
			CMRptSettingInfo[] selectInfo = new CMRptSettingInfo[selectLen];
			CMRptSettingInfo[] remainInfo = new CMRptSettingInfo[remainLen];
			//賦值,按照合併的順序存放
			selectLen = 0;
			remainLen = 0;
			foreach (DataRow row in _dtColumn.Rows)
			{
				if (htMerge.ContainsKey(row["COLUMN_NAME"].ToString()))
				{
					// Unlike the sort dialog, selected columns here keep _dtColumn order; the
					// shared merge id is what keeps each group together.
					selectInfo[selectLen++] = new CMRptSettingInfo(row["COLUMN_TEXT"].ToString(), row["COLUMN_NAME"].ToString(), htMerge[row["COLUMN_NAME"].ToString()]);
				}
				else
				{
					remainInfo[remainLen++] = new CMRptSettingInfo(row["COLUMN_TEXT"].ToString(), row["COLUMN_NAME"].ToString());
				}
			}
			CMRptMergeColumnsForm frmMergeColumns = new CMRptMergeColumnsForm(selectInfo, remainInfo);
			if (frmMergeColumns.ShowDialog() == DialogResult.Yes)
			{
				_mergeColumns = "";
				// The dialog's selections are regrouped by merge id: columns with the same id are
				// joined by '+' and groups are separated by '\n', the same format parsed above.
				htMerge = new Dictionary<string, string>();
				for (int i = 0; i < frmMergeColumns.SelectInfo.Length; i++)
				{
					if (htMerge.ContainsKey(frmMergeColumns.SelectInfo[i].MergeId))
					{
						htMerge[frmMergeColumns.SelectInfo[i].MergeId] += "+" + frmMergeColumns.SelectInfo[i].Value;
					}
					else
					{
						htMerge.Add(frmMergeColumns.SelectInfo[i].MergeId, frmMergeColumns.SelectInfo[i].Value);
					}
				}
				foreach (KeyValuePair<string, string> value in htMerge)
				{
					if (!string.IsNullOrEmpty(_mergeColumns))
						_mergeColumns += "\n";
					_mergeColumns += value.Value;
				}
			}
		}
		#endregion
		#region --------rbExportType1_CheckedChanged--------
		private void rbExportType1_CheckedChanged(object sender, EventArgs e)
		{
			if (rbExportType1.Checked)
			{
				foreach (DataRow drColumn in _dtColumn.Rows)
				{
					// Columns with a style entry are shown only when their state is Normal;
					// columns without a style entry keep their current flag.
					if (_columnStypeCollection[drColumn["COLUMN_NAME"].ToString()] != null)
						drColumn["COLUMN_SHOW"] = _columnStypeCollection[drColumn["COLUMN_NAME"].ToString()].ColumnState == EColumnState.Normal ? "T" : "F";
				}
				// Accepting the changes keeps these programmatic visibility flags from being
				// tracked as pending row edits.
				_dtColumn.AcceptChanges();
			}
		}
		#endregion
		#region --------rbExportType2_CheckedChanged--------
		private void rbExportType2_CheckedChanged(object sender, EventArgs e)
		{
			if (rbExportType2.Checked)
			{
				// With no subtotal DataSet the flags are left as they are; only columns present in
				// its first table are shown.
				if (_subTotalDataSet != null)
				{
					foreach (DataRow drColumn in _dtColumn.Rows)
					{
						drColumn["COLUMN_SHOW"] = (_subTotalDataSet.Tables[0].Columns.Contains(drColumn["COLUMN_NAME"].ToString())) ? "T" : "F";
					}
				}
				_dtColumn.AcceptChanges();
			}
		}
		#endregion
		#region --------lstStyle_SelectedIndexChanged--------
		private void lstStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the grid style, where border, colour, ladder and subtotal options apply.
			// Any other index disables them and shows a preview picture instead.
			if (lstStyle.SelectedIndex == 0)
			{
				cbBorder.Enabled = true;
				cbColor.Enabled = true;
				cbHline.Enabled = true;
				cbLadder.Enabled = true;
				cbSubTotal.Enabled = true;
				cbSubColor.Enabled = true;
				pnlStyle1.Visible = true;
				pnlStyle2.Visible = false;
				pnlStyle1.Dock = DockStyle.Fill;
			}
			else
			{
				cbBorder.Enabled = false;
				cbColor.Enabled = false;
				cbHline.Enabled = false;
				cbLadder.Enabled = false;
				cbSubTotal.Enabled = false;
				cbSubColor.Enabled = false;
				pnlStyle1.Visible = false;
				pnlStyle2.Visible = true;
				pnlStyle2.Dock = DockStyle.Fill;
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRptPrinter));
				// The picture comes from the form's resources by index, e.g. index 2 loads
				// "template02.Image".
				Image img = (Image)resources.GetObject("template0" + lstStyle.SelectedIndex + ".Image");
				cPictureBox1.Image = img;
			}
		}
		#endregion

		#region --------btnAutoWidth_Click--------
		void btnAutoWidth_Click(object sender, EventArgs e)
		{
			System.Drawing.Font txtFont = btnContentFont.Font;
			System.Drawing.Graphics graphics = CreateGraphics();
			foreach (DataRow drColumn in _dtColumn.Rows)
			{
				// Width starts at the header text width, measured with the content font on the
				// form's Graphics.
				SizeF s = graphics.MeasureString(drColumn["COLUMN_TEXT"].ToString(), txtFont);
				double m = s.Width;
				// Cells are measured only when the report DataSet has the member table and that
				// table has the column; otherwise the header width alone is used.
				if (_reportDataSet != null && _reportDataSet.Tables.Contains(_dataMember) &&
					_reportDataSet.Tables[_dataMember].Columns.Contains(drColumn["COLUMN_NAME"].ToString()))
				{
					foreach (DataRow row in _reportDataSet.Tables[_dataMember].Rows)
					{
						// Each cell width is rounded up and the largest wins, e.g. header 52.4 and
						// cells 40.1 and 60.2 give 61.
						double tmp = (double)Math.Ceiling(graphics.MeasureString(row[drColumn["COLUMN_NAME"].ToString()].ToString(), txtFont).Width);
						if (tmp > m)
							m = tmp;
					}
				}
				// Convert.ToInt32 rounds to the nearest integer, with ties going to the even
				// number, so a header-only width of 52.5 becomes 52.
				drColumn["COLUMN_WIDTH"] = Convert.ToInt32(m);
			}
			graphics.Dispose();
		}
		#endregion
		#region --------lstMod_SelectedIndexChanged--------
		private void lstMod_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The remark box shows the selected module's value, or is cleared when nothing is
			// selected.
			if (lstMod.SelectedValue == null)
				txtAcRem.Text = "";
			else
				txtAcRem.Text = lstMod.SelectedValue.ToString();
			DataTable dt = lstMod.DataSource as DataTable;
			if (dt != null)
			{
				DataRow[] drs = dt.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
				if (drs.Length > 0)
				{
					// Custom design is allowed only when the module row's OBJECTURI is empty; the
					// row is matched by MOD_ID against the displayed text.
					btnCustomDesign.Enabled = string.IsNullOrEmpty(drs[0]["OBJECTURI"].ToString());
				}
			}
		}
		#endregion
	}
}
