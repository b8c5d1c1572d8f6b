/*
 * A report-print dialog that loads saved layouts, lets the user adjust columns, sorting, merging,
 * style and fonts, and then previews, prints, exports or hands the data to a designer. The
 * constructor stores the report data, the subtotal data and the column styles. It also takes
 * PropertyDataHelper from the owner control's key and builds _dtColumn, the per-column table that
 * the sort, merge, width and show-flag handlers all read and write. Saved layouts are rows of the
 * USERRPT table that sits behind lstRpt's DataSource. Selecting one passes its CONTENT to LoadXML.
 * Save and save-as write GetXMl output back and send only the changed rows through
 * CDataSetDataManager.UpdateDataSet. Sort and merge choices are kept between dialogs as delimited
 * strings in _sortColumns and _mergeColumns, and each dialog parses and rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Interface;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.RemotingManagement;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 列印报表
    /// </summary>
    public partial class CMRptPrinter1 : CMForm
    {
        #region Properties
        /// <summary>
        /// Passes through lstRpt's selected value, which the handlers below use as the RPT_NO that
        /// identifies a row in USERRPT.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                return lstRpt.SelectedValue;
            }
        }
        /// <summary>
        /// Set to true after every successful save, save-as or delete, so a caller can tell that
        /// the stored layouts in USERRPT have changed.
        /// </summary>
        public bool HasChange { get; private set; }

        public string EditReportNo { get; set; }

        /// <summary>
        /// The control whose key supplies PropertyDataHelper in the constructor;
        /// btnCustomDesign_Click also writes its OutputPGM and OutputParameters.
        /// </summary>
        public CUserControl OwnerUserControl
        {
            get
            {
                return _ownerUserControl;
            }
            set
            {
                _ownerUserControl = value;
            }
        }

        /// <summary>
        /// Name of the table in ReportDataSet whose rows btnAutoWidth_Click measures; if that table
        /// or column is missing, only header text counts toward the width.
        /// </summary>
        public string DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                _dataMember = value;
            }
        }

        /// <summary>
        /// Written into the PGM column of newly added USERRPT rows and handed to the save dialog as
        /// m_PGM.
        /// </summary>
        public String Pgm
        {
            get
            {
                return _pgm;
            }
            set
            {
                _pgm = value;
            }
        }

        //只针对显示列小计。 由于小计有比较特殊的返查选择项，所以直接取DataSet小计出来，进行列显示小计
        public DataSet SubTotalDataSet
        {
            get
            {
                return _subTotalDataSet;
            }
            set
            {
                _subTotalDataSet = value;
            }
        }

        /// <summary>
        /// The data that btnAutoWidth_Click measures and that btnCustomDesign_Click writes to the
        /// "DRPRPT_DS" storage file.
        /// </summary>
        public DataSet ReportDataSet
        {
            get
            {
                return _reportDataSet;
            }
            set
            {
                _reportDataSet = value;
            }
        }

        /// <summary>
        /// Looked up by column name in rbExportType1_CheckedChanged to decide each column's
        /// COLUMN_SHOW flag.
        /// </summary>
        public CColumnStyleInfoCollection ColumnStypeCollection
        {
            get
            {
                return _columnStypeCollection;
            }
            set
            {
                _columnStypeCollection = value;
            }
        }

        public string SortColumns
        {
            get
            {
                return _sortColumns;
            }
            set
            {
                // CRLF is reduced to LF because btnSort_Click splits on '\n' alone; for example
                // "QTY|D\r\nNAME|A" becomes "QTY|D\nNAME|A". Null is stored as an empty string.
                _sortColumns = value!=null ? value.Replace("\r\n","\n") : string.Empty;
            }
        }

        public string TypeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                // Null is stored as an empty string, so new USERRPT rows get "" in TYPE_ID rather
                // than null.
                _typeId = value == null ? string.Empty : value;
            }
        }

        public CPrintDocInfo PrintDocInfo
        {
            get
            {
                return _printDocInfo;
            }
            set
            {
                _printDocInfo = value;
            }
        }

        public Dictionary<string, string> HtExtendParamter
        {
            get { return _htExtendParamter; }
            set { _htExtendParamter = value; }
        }
        #endregion

        #region Fields
        private bool _isSubTotal;
        private bool _isBorder;
        private bool _isHline;
        private bool _isLadder;
        private bool _isSubColor;
        private DataSet _subTotalDataSet;
        private DataSet _reportDataSet;
        private CColumnStyleInfoCollection _columnStypeCollection;
        private CPrintDocInfo _printDocInfo;
        private CUserControl _ownerUserControl;
        /// <summary>
        /// Per-column settings table built in the constructor; its rows decide which columns the
        /// sort and merge dialogs offer, and they receive widths and show flags.
        /// </summary>
        private DataTable _dtColumn;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private CPanel pnlType2;
        private CPanel cPanel3;
        private CButtonXP btnClose;
        private CButtonXP btnPreview;
        private CButtonXP btnPrint;
        private CPanel cPanel4;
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
        private TabPage tabPage5;
        private TabPage tabPage6;
        private CPanel cPanel6;
        private CPanel cPanel13;
        private TabPage tabPage7;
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
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private CButtonXP btnExport1;
        private SaveFileDialog saveFileDialog1;
        private CPanel cPanel11;
        private CButtonXP btnModNew;
        private CPanel cPanel14;
        private CLabel cLabel5;
        private CButtonXP btnModule;
        private CButtonXP btnEmail;
        private CLabel cLabel14;
        private CLabel cLabel13;
        private CTextBox4Button txtNewPage;
        private CCheckBox cbTotal;
        private CCheckBox cCheckISSysDate;
        private TableLayoutPanel tableLayoutPanel1;
        private CRadioButton rbPrintType2;
        private CRadioButton rbPrintType1;
        private CButtonXP btnStyleNew;
        private CButtonXP btnStyleModify;
        private CTextBox txtRptName1;
        private CLabel cLabel15;
        private CComboBox lstRpt1;
        private CLabel cLabel16;
        private CPanel pnlType1;
        private CLine cLine1;
        private CButtonXP btnPreview1;
        #endregion

        #region Private Property

        private string _pgm=string.Empty;
        private string _langId=string.Empty;
        private string _typeId = string.Empty;
        private string language = string.Empty;
        private string _dataMember = string.Empty;
        private string _sortColumns = string.Empty;
        /// <summary>
        /// Merge groups: one line per group, with the column names inside a group joined by '+'.
        /// </summary>
        private string _mergeColumns = string.Empty;

        /// <summary>
        /// A single font dialog shared by every font button; it is preloaded with the clicked
        /// button's font on each use.
        /// </summary>
        private CFontDialog _fontDialog = new CFontDialog();
        /// <summary>
        /// Set only when the user confirms the printer dialog; it stays empty otherwise.
        /// </summary>
        private string _printerName = string.Empty;
        #endregion

        private Dictionary<string, string> _htExtendParamter = new Dictionary<string, string>();

        /// <summary>
        /// Takes the same normalizations as the SortColumns and TypeId setters; InitializeComponent
        /// runs first so the controls exist before anything else touches the form.
        /// </summary>
        public CMRptPrinter1(DataSet reportdataSet, DataSet subTotalDataSet, CColumnStyleInfoCollection columnStylesInfo, CPrintDocInfo printDocInfo, CUserControl cUserControl,
            string dataMember, string sortColumns, string pgm, string typeId)
        {
            InitializeComponent();
            _reportDataSet = reportdataSet;
            _subTotalDataSet = subTotalDataSet;
            _columnStypeCollection = columnStylesInfo;
            _printDocInfo = printDocInfo;
            _ownerUserControl = cUserControl;
            _dataMember = dataMember;
            _sortColumns = sortColumns != null ? sortColumns.Replace("\r\n", "\n") : string.Empty;
            _pgm = pgm;
            _typeId = typeId == null ? string.Empty : typeId;

            // Only a CBaseKEY or a CReportKEY provides a PropertyDataHelper; with any other key
            // the form keeps whatever helper it already had. The export, save and save-as handlers
            // call that helper.
            IKey ikey = CKeyHelper.IsExistKey(_ownerUserControl);
            if (ikey is CBaseKEY)
            {
                this.PropertyDataHelper = ((CBaseKEY)ikey).PropertyDataHelper;
            }
            else if (ikey is CReportKEY)
            {
                this.PropertyDataHelper = ((CReportKEY)ikey).PropertyDataHelper;
            }

            //不能由此类产生_dtColumn，需要获得SelecTableForm选择列中的信息才行
            _dtColumn = new DataTable("COLUMN_TABLE");
            // COLUMN_SHOW holds "T" or "F", COLUMN_NAME is the key that the sort and merge strings
            // use, and COLUMN_TEXT is the header shown to the user and measured for width.
            _dtColumn.Columns.Add("COLUMN_SHOW", typeof(string));
            _dtColumn.Columns.Add("COLUMN_NAME", typeof(string));
            _dtColumn.Columns.Add("COLUMN_TEXT", typeof(string));
            // Integer width filled in by btnAutoWidth_Click from measured text.
            _dtColumn.Columns.Add("COLUMN_WIDTH", typeof(int));
            _dtColumn.Columns.Add("UNITE_NAME", typeof(string));
            _dtColumn.Columns.Add("UNITE_TEXT", typeof(string));
            _dtColumn.Columns.Add("FORMAT", typeof(string));
            _dtColumn.Columns.Add("DATA_TYPE", typeof(string));
            // Rows that never set COLUMN_WRAP read as "F", meaning not wrapped.
            _dtColumn.Columns.Add("COLUMN_WRAP",typeof(string)).DefaultValue = "F";

            // Adding the table gives _dtColumn a parent DataSet. A DataTable can belong to only
            // one DataSet, so it cannot later be added to a different one.
            PriratecDataSet tmpD = new PriratecDataSet();
            tmpD.Tables.Add(_dtColumn);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The flag is true when the second print type is selected, or whenever btnPreview1
            // raised the click, whatever the radio buttons say.
            Preview(rbPrintType2.Checked || sender == btnPreview1);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints with the same print-type flag that preview uses, but without the btnPreview1
            // override.
            Print(rbPrintType2.Checked);
        }

        private void btnExport_Click(object sender,EventArgs e)
        {
            CMRptPrintExport f = new CMRptPrintExport();
            // The export dialog starts on the export type saved last time in non-PGM property
            // data.
            f.ExportType = Convert.ToString(PropertyDataHelper.GetNonPGMPropertyData("RPT_EXPORT_TYPE"));
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The chosen type is saved before the export runs, so it is preselected next time
                // even if the export fails.
                this.PropertyDataHelper.SetNonPGMPropertyData("RPT_EXPORT_TYPE", f.ExportType);
                this.PropertyDataHelper.SavePropertyData();
                Export(rbPrintType2.Checked, f.FileName,f.ExportType,f.OpenAtOnce);
            }
        }

        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            _ownerUserControl.OutputPGM = "SYSAREDITOR";
            // The parameters are the owner's program, the chosen module text and a fixed marker;
            // for program "P1" and module "M1" this gives "P1;M1;FROM_REPORT".
            _ownerUserControl.OutputParameters = _ownerUserControl.PGM + ";" + lstMod.Text + ";FROM_REPORT";
            // Any earlier file is deleted before the current report data is written under the same
            // storage name.
            StorageFile.DeleteFile("DRPRPT_DS");
            StorageFile.SaveDataSetToFile(_reportDataSet, "DRPRPT_DS");
            // Setting DialogResult closes a modal form and returns Ignore, which sets this outcome
            // apart from OK and Cancel.
            this.DialogResult = DialogResult.Ignore;
        }

        private void btnRptFont1_Click(object sender, EventArgs e)
        {
            // Shared handler for the font buttons: each button's own Font holds the setting, and
            // btnAutoWidth_Click, for example, reads btnContentFont.Font. Cancelling the dialog
            // leaves the button's font unchanged.
            CButton b = (CButton)sender;
            _fontDialog.Font = b.Font;
            if (_fontDialog.ShowDialog() == DialogResult.OK)
                b.Font = _fontDialog.Font;
        }

        private void btnPrinter_Click(object sender, EventArgs e)
        {
            //打印前,请先选择打印机
            PrintDialog pr = new PrintDialog();
            // The printer name changes only when the user confirms; cancelling keeps the previous
            // choice.
            if (pr.ShowDialog() == DialogResult.OK)
            {
                _printerName = pr.PrinterSettings.PrinterName;
            }
        }

        private void lstRpt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The USERRPT table is reached through the parent DataSet of the DataTable bound to
            // lstRpt, so the DataSource must be a DataTable that belongs to a PriratecDataSet.
            PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
            string rptNo = lstRpt.SelectedValue.ToString();
            // The selected report number is placed between quotes in the Select filter; if no row
            // matches, the form is left as it was.
            DataRow[] drs = ds.Tables["USERRPT"].Select("RPT_NO='" + rptNo + "'");
            if (drs.Length > 0)
            {
                txtRptName.Text = drs[0]["NAME"].ToString();
                // CONTENT holds the layout XML that GetXMl produces when saving; LoadXML applies
                // it to the form.
                LoadXML(drs[0]["CONTENT"].ToString());
                //系统自定义与行业自定义不能保存、删除
                if (drs[0]["DEF_ID"].ToString() == "T")//系统自定义
                {
                    // Only DEF_ID "T" locks Save and Delete; any other value enables both.
                    btnSave.Enabled = btnDelete.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = btnDelete.Enabled = true;
                }
                // ISSYSDATE is stored as "T" or "F", and any value other than "T" leaves the
                // checkbox cleared.
                if (drs[0]["ISSYSDATE"].ToString() == "T")
                {
                    cCheckISSysDate.Checked = true;
                }
                else
                {
                    cCheckISSysDate.Checked = false;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            CMRptSave f = new CMRptSave();
            PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
            string rptNo = lstRpt.SelectedValue.ToString();
            // Worked out before the dialog opens, so that after saving the code can tell whether
            // this layout lost its default status.
            bool isDefault = rptNo == Convert.ToString(this.PropertyDataHelper.GetPropertyData("DEFAULT_RPT_NO"));
            DataRow[] drs = ds.Tables["USERRPT"].Select("RPT_NO='" + rptNo + "'");
            if (drs.Length > 0)//修改
            {
                // A DEF_NEW "T" row is a template that has not been stored yet, so the save dialog
                // starts with an empty number and the user must give a new one.
                f.RptNo = drs[0]["DEF_NEW"].ToString()=="T" ? "" : drs[0]["RPT_NO"].ToString();
                f.RptName = drs[0]["NAME"].ToString();
                // A row with an empty USR_NO is shared by all users, so it opens in the dialog as
                // a common layout.
                f.IsCommon = string.IsNullOrEmpty(drs[0]["USR_NO"].ToString());
                f.IsDefault = isDefault;
                f.UserNo = LoginUserHelper.USERID;
                f.TypeId = this._typeId;
                f.m_PGM = this._pgm;
            }
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The handler is detached so that editing rows bound to lstRpt cannot re-run
                    // lstRpt_SelectedIndexChanged and reload the layout during the save; the
                    // finally block re-attaches it even when the save fails.
                    lstRpt.SelectedIndexChanged -= new EventHandler(lstRpt_SelectedIndexChanged);
                    if (drs.Length > 0)
                    {
                        if (drs[0]["DEF_NEW"].ToString() == "T")
                        {
                            // SetAdded works only on an Unchanged row, so it runs before any field
                            // is edited; it makes the update treat the template row as a new
                            // record.
                            drs[0].SetAdded();
                            drs[0]["DEF_NEW"] = "F";
                        }
                        // An empty USR_NO makes the layout common; otherwise it belongs to the
                        // current user.
                        drs[0]["USR_NO"] = f.IsCommon ? "" : LoginUserHelper.USERID;
                        drs[0]["RPT_NO"] = f.RptNo;
                        drs[0]["NAME"] = f.RptName;
                        drs[0]["CONTENT"] = GetXMl();
                        drs[0]["ISSYSDATE"] = cCheckISSysDate.Checked ? "T" : "F";


                    }
                    else
                    {
                        DataRow dr = ds.Tables["USERRPT"].NewRow();
                        dr["USR_NO"] = f.IsCommon ? "" : LoginUserHelper.USERID;
                        dr["PGM"] = this._pgm;
                        dr["TYPE_ID"] = this._typeId;
                        dr["RPT_NO"] = f.RptNo;
                        dr["NAME"] = f.RptName;
                        dr["CONTENT"] = GetXMl();
                        dr["ISSYSDATE"] = cCheckISSysDate.Checked ? "T" : "F"; ;
                        ds.Tables["USERRPT"].Rows.Add(dr);
                    }
                    Dictionary<string, object> sp = new Dictionary<string, object>();
                    // Only the changed rows are sent. AcceptChanges then clears their pending
                    // state, and if anything throws, RejectChanges in the catch block undoes the
                    // local edits.
                    CDataSetDataManager.UpdateDataSet("UserRpt.rem", ds.GetChanges(), sp);
                    ds.AcceptChanges();
                    this.HasChange = true;
                    // Default bookkeeping: marking the layout as default stores its new number. If
                    // it was the default and the box is now cleared, the stored default is
                    // emptied; for example, saving default "R1" with IsDefault off sets
                    // DEFAULT_RPT_NO to "".
                    if (f.IsDefault)
                    {
                        this.PropertyDataHelper.SetPropertyData("DEFAULT_RPT_NO", f.RptNo);
                        this.PropertyDataHelper.SavePropertyData();
                    }
                    else if (isDefault)
                    {
                        this.PropertyDataHelper.SetPropertyData("DEFAULT_RPT_NO","");
                        this.PropertyDataHelper.SavePropertyData();
                    }
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                    ds.RejectChanges();
                }
                finally
                {
                    lstRpt.SelectedIndexChanged += new EventHandler(lstRpt_SelectedIndexChanged);
                }
                
            }
            
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            CMRptSave f = new CMRptSave();
            PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;//报表数据集
            
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Save-as always adds a new row and never edits the selected one, so the
                    // layout it was copied from stays unchanged.
                    DataRow dr = ds.Tables["USERRPT"].NewRow();
                    dr["USR_NO"] = f.IsCommon ? "" : LoginUserHelper.USERID;
                    dr["PGM"] = this._pgm;
                    dr["TYPE_ID"] = this._typeId;
                    dr["RPT_NO"] = f.RptNo;
                    dr["NAME"] = f.RptName;
                    dr["CONTENT"] = GetXMl();
                    dr["ISSYSDATE"] = cCheckISSysDate.Checked ? "T" : "F";
                    ds.Tables["USERRPT"].Rows.Add(dr);
                    Dictionary<string, object> sp = new Dictionary<string, object>();
                    CDataSetDataManager.UpdateDataSet("UserRpt.rem", ds.GetChanges(), sp);
                    ds.AcceptChanges();
                    HasChange = true;
                    // Save-as only ever sets a new default; it never clears an existing one.
                    if (f.IsDefault)
                    {
                        this.PropertyDataHelper.SetPropertyData("DEFAULT_RPT_NO", f.RptNo);
                        this.PropertyDataHelper.SavePropertyData();
                    }
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                    ds.RejectChanges();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.CAN_DELETE"], ResourceHelper.ResourceManager["COMMON.HINT.CONFIRM"], MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                PriratecDataSet ds = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;//报表数据集

                try
                {
                    DataRow[] drs = ds.Tables["USERRPT"].Select("RPT_NO='" + lstRpt.Text + "'");
                    if (drs.Length > 0)
                    {
                        // After Delete a row's current values can no longer be read, so DEF_NEW is
                        // taken from the Original version.
                        drs[0].Delete();
                        // A DEF_NEW "T" template was never stored, so no server update is sent;
                        // AcceptChanges below then simply drops the deleted row from the table.
                        if (drs[0]["DEF_NEW", DataRowVersion.Original].ToString() != "T")
                        {
                            Dictionary<string, object> sp = new Dictionary<string, object>();
                            CDataSetDataManager.UpdateDataSet("UserRpt.rem", ds.GetChanges(), sp);
                        }
                    }
                        
                    ds.AcceptChanges();
                    HasChange = true;
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                    ds.RejectChanges();
                }
            }
        }

        /// <summary>
        /// 报表排序
        /// </summary>
        private void btnSort_Click(object sender, EventArgs e)
        {
            Dictionary<string,string> ht = new Dictionary<string, string>();

            // Each line has the form "COLUMN|TYPE", and a missing or empty type means "A". For
            // example "QTY|D\nNAME" gives QTY→D and NAME→A. An empty _sortColumns gives a single
            // "" key, which matches no column.
            string[] sortString = _sortColumns.Split('\n');
            foreach(string sstr in sortString)
            {
                string[] subSortString = sstr.Split('|');
                //排序中是列名，还是列显示的名称
                string key =subSortString[0] ;
                string sortType = "A";
                if (subSortString.Length > 1 && subSortString[1] != "")
                {
                    sortType = subSortString[1];
                }
                // A column named twice in _sortColumns makes Add throw ArgumentException.
                ht.Add(key, sortType);
            }
            //将列分成已经被选中排序的和没有排序的用于报表配置
            int m=0,n=0;
            string selectSortType = "A";
            foreach (DataRow dr in this._dtColumn.Rows)
            {
                if (ht.ContainsKey(dr["COLUMN_NAME"].ToString()))
                {
                    m++;
                    selectSortType = ht[dr["COLUMN_NAME"].ToString()];
                }
                else
                    n++;
            }
            CMRptSettingInfo[] selectColumns = new CMRptSettingInfo[m];
            CMRptSettingInfo[] noSelectColumns = new CMRptSettingInfo[n];
            m = 0;
            n = 0;
            // Unsorted columns are listed in _dtColumn order.
            foreach (DataRow dr in this._dtColumn.Rows)
            {
                if (!ht.ContainsKey(dr["COLUMN_NAME"].ToString()))
                {
                    noSelectColumns[n++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
                }
            }
            // Sorted columns are listed in the order of the sort string, so the dialog shows the
            // existing sort priority.
            foreach (string sstr in sortString)
            {
                foreach (DataRow dr in this._dtColumn.Rows)
                {
                    if (dr["COLUMN_NAME"].ToString() == sstr.Split('|')[0])
                    {
                        selectColumns[m++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
                    }
                }
            }
            CMRptSortColumnsForm f = new CMRptSortColumnsForm(selectColumns, noSelectColumns);
            f.SortType = selectSortType;
            if (f.ShowDialog() == DialogResult.Yes)
            {
                // Rebuilt only when the dialog returns Yes, with the dialog's single SortType on
                // every line; choosing QTY then NAME with "D" gives "QTY|D\nNAME|D".
                _sortColumns = "";
                for (int i = 0; i < f.SelectInfo.Length; i++)
                {
                    if (_sortColumns.Length > 0)
                    {
                        _sortColumns += "\n";
                    }
                    _sortColumns = _sortColumns + f.SelectInfo[i].Value + "|" + f.SortType;                    
                }
            }
        }

        /// <summary>
        /// 报表归并
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> ht = new Dictionary<string, string>();
            //formatter:"MergeId1+MergeId2+...+MergeIdN\nMergeId1+...+MergeIdN"
            string[] mergeString = _mergeColumns.Split('\n');
            // Each line gets a new Guid as its group id, shared by the columns on that line.
            // "A+B\nC" gives A and B one id and C another. Empty names are skipped, so an empty
            // _mergeColumns yields no groups.
            foreach (string sstr in mergeString)
            {
                string mergeId = Guid.NewGuid().ToString();
                foreach (string subSortString in sstr.Split('+'))
                {
                    if(!string.IsNullOrEmpty(subSortString))
                    ht.Add(subSortString, mergeId);
                }
            }
            //将列分成已经被选中归并的和没有归并的用于报表配置
            int m = 0, n = 0;
            foreach (DataRow dr in this._dtColumn.Rows)
            {
                if (ht.ContainsKey(dr["COLUMN_NAME"].ToString()))
                    m++;
                else
                    n++;
            }
            // Same count-then-fill approach as in sorting; merged columns also carry their group
            // id so the dialog can show which columns belong together.
            CMRptSettingInfo[] selectColumns = new CMRptSettingInfo[m];
            CMRptSettingInfo[] noSelectColumns = new CMRptSettingInfo[n];
            m = 0;
            n = 0;
            foreach (DataRow dr in this._dtColumn.Rows)
            {
                if (ht.ContainsKey(dr["COLUMN_NAME"].ToString()))
                {
                    selectColumns[m++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString(),ht[dr["COLUMN_NAME"].ToString()]);
                }
                else
                {
                    noSelectColumns[n++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
                }
            }
            CMRptMergeColumnsForm f = new CMRptMergeColumnsForm(selectColumns, noSelectColumns);

            if (f.ShowDialog() == DialogResult.Yes)
            {
                _mergeColumns = "";
                // The dialog's selections are regrouped by MergeId: names that share an id are
                // joined with '+', and groups are separated by '\n'. Selections A(g1), B(g1),
                // C(g2) become "A+B\nC".
                ht = new Dictionary<string, string>();

                for (int i = 0; i < f.SelectInfo.Length; i++)
                {
                    if (ht.ContainsKey(f.SelectInfo[i].MergeId))
                    {
                        ht[f.SelectInfo[i].MergeId] += "+" + f.SelectInfo[i].Value;
                    }
                    else
                    {
                        ht.Add(f.SelectInfo[i].MergeId, f.SelectInfo[i].Value);
                    }
                }
                foreach (KeyValuePair<string, string> kvp in ht)
                {
                    if (!string.IsNullOrEmpty(_mergeColumns))
                    {
                        _mergeColumns += "\n";
                    }
                    _mergeColumns += kvp.Value;
                }
            }

        }
        /// <summary>
        /// 显示列预览还是导出
        /// </summary>
        private void rbExportType1_CheckedChanged(object sender, EventArgs e)
        {
            // COLUMN_SHOW becomes "T" only for columns whose style state is Show; columns with no
            // style entry keep their previous flag.
            if (rbExportType1.Checked)
            {
                foreach (DataRow dr in _dtColumn.Rows)
                {
                    if (_columnStypeCollection[dr["COLUMN_NAME"].ToString()] != null)
                        dr["COLUMN_SHOW"] = _columnStypeCollection[dr["COLUMN_NAME"].ToString()].ColumnState == EColumnState.Show ? "T" : "F";
                }
                // Accepting the edits leaves the flags as unchanged rows instead of pending
                // modifications.
                _dtColumn.AcceptChanges();
            }
        }

        /// <summary>
        /// 根据小计返查明细计算小计
        /// </summary>
        private void rbExportType2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbExportType2.Checked)
            {
                // A column is shown only if the first table of the subtotal data has a column of
                // that name. Without subtotal data the flags stay as they were.
                if (_subTotalDataSet != null)
                {
                    foreach (DataRow dr in _dtColumn.Rows)
                    {
                        dr["COLUMN_SHOW"] = _subTotalDataSet.Tables[0].Columns.Contains(dr["COLUMN_NAME"].ToString()) ? "T" : "F";
                    }
                }
                _dtColumn.AcceptChanges();
            }
        }

        private void lstStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            //判断是否是通用还是横线
            if(lstStyle.SelectedIndex == 0)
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

                ///在此处加载模板图片
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRptPrinter));
                // The picture is looked up by a resource name built from the index in the
                // resources of the CMRptPrinter type; index 2 gives "template02.Image".
                Image img = (Image)resources.GetObject("template0" + lstStyle.SelectedIndex + ".Image");
                cPictureBox1.Image = img;
                
            }
        }

        /// <summary>
        /// 自动框格
        /// </summary>
        private void btnAutoWidth_Click(object sender, EventArgs e)
        {
            //以字体的最大长度为基本宽度
            Font rptFont = btnContentFont.Font;
            // Text is measured against this form's Graphics, which is disposed once every column
            // has been sized.
            Graphics g = this.CreateGraphics();
            foreach (DataRow dr in _dtColumn.Rows)
            {
                SizeF f = g.MeasureString(dr["COLUMN_TEXT"].ToString(), rptFont);
                // Each column's width is the larger of the unrounded header width and every cell
                // width rounded up, all measured in the content font. For example, a 52.3 header
                // with cells of 40.2→41 and 60.1→61 gives 61.
                double width = f.Width;
                
                // Cells are measured only when DataMember names a table in the report data that
                // contains this column; otherwise the header alone decides the width.
                if(_reportDataSet!=null && _reportDataSet.Tables.Contains(_dataMember) && _reportDataSet.Tables[_dataMember].Columns.Contains(dr["COLUMN_NAME"].ToString()))
                {
                    foreach(DataRow d in _reportDataSet.Tables[_dataMember].Rows)
                    {
                        double tempWidth = Math.Ceiling(g.MeasureString(d[dr["COLUMN_NAME"].ToString()].ToString(), rptFont).Width);
                        if (tempWidth > width)
                            width = tempWidth;
                    }
                }
                // Convert.ToInt32 rounds to the nearest integer, so a width of 52.5 from the
                // header alone becomes 52.
                dr["COLUMN_WIDTH"] = Convert.ToInt32(width);
            }
            g.Dispose();
        }

        private void lstMod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The remark box shows the selected value, or nothing when no module is selected.
            if(lstMod.SelectedValue==null)
            {
                txtAcRem.Text="";
            }
            else
            {
                txtAcRem.Text = lstMod.SelectedValue.ToString();
            }
            DataTable dt = lstMod.DataSource as DataTable;
            if (dt != null)
            {
                // The module row is matched on the displayed text. Custom design stays enabled
                // only when that row's OBJECTURI is empty; if no row matches, the button keeps its
                // previous state.
                DataRow[] drs = dt.Select(string.Format("MOD_ID='{0}'", lstMod.Text));
                if (drs.Length > 0)
                {
                    btnCustomDesign.Enabled = string.IsNullOrEmpty(drs[0]["OBJECTURI"].ToString());
                }
            }
        }
    }
}
