/*
 * Lists the files attached to one document and lets the user add a file, open it, save a copy or
 * delete it, talking to a remote service for both the file records and their contents. The caller
 * sets the public properties before the dialog loads, because the Load handler uses HasCheck,
 * SrcBilNo, IsCancel and BilPgm to enable the buttons. ReloadDataGrid fills _dsBilFile and the
 * grid, and each refresh raises AfterRefresh, which attaches click handlers to the READ, DOWNLOAD
 * and DEL columns. Uploading first saves a new row, then asks GetPointer for a pointer and sends
 * the bytes in base64 fragments, while reading and downloading fetch content over HTTP through
 * DowdLoad into a temporary file. A BilPgm of "RULE_SET" switches the service to RULESET.rem and
 * the table to TF_OTHCP_FILE; any other value uses MultiUploadFile.rem and BIL_FILE.
 */
using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using static Priratec.Common.CommonVar.ColumnWidthInfo;

using Priratec.Design.Controls;
using Priratec.Design.Windows;
using Microsoft.VisualBasic;
using System.Net;
using Priratec.Design;

namespace Priratec.Windows.Forms
{
    public partial class CMultiUploadFile : CMForm, IDesDesign
    {
        #region 变量
        /// <summary>
        /// Size of each upload fragment in bytes: a 120000-byte file is sent as 51200, 51200 and
        /// 17600 bytes, so ceil(120000/51200) = 3 fragments and the progress bar maximum is 3.
        /// </summary>
        private const int _bufferLength = 51200;

        private string _bilId;
        private string _bilNo;
        /// <summary>
        /// Sent as BIL_ITM when the list is queried and stored on new rows for programs other than
        /// RULE_SET, so it must be set before Load if item "0" is not wanted.
        /// </summary>
        private string _bilItm = "0";
        private string _fileId;
        private string _bilPgm;
        /// <summary>
        /// Overwritten by every ReloadDataGrid with the number of listed rows, so after the dialog
        /// closes it holds the count from the last reload.
        /// </summary>
        private int _fileCount;
        /// <summary>
        /// Only the value "T" counts: it turns off the upload button in Load and makes _del_Click
        /// refuse before asking for confirmation.
        /// </summary>
        private string _isCancel;
        /// <summary>
        /// When true, Load turns off both path selection and upload, and _del_Click refuses to
        /// delete.
        /// </summary>
        private bool _hasCheck;
        /// <summary>
        /// Any non-empty value has the same effect as HasCheck: no upload and no delete.
        /// </summary>
        private string _srcBilNo = "";
        /// <summary>
        /// Stays empty until Load sets it from BilPgm; upload fragments and GetPointer send it, so
        /// it must be set before either runs.
        /// </summary>
        private string _tableName = "";

        /// <summary>
        /// Replaced on every ReloadDataGrid; its first table is always named "BIL_FILE", because
        /// delete, upload and the grid's DataMember all look it up by that name. Upload and delete
        /// change rows here and then send the whole dataset to UpdateDataSet.
        /// </summary>
        private PriratecDataSet _dsBilFile = new PriratecDataSet();

        /// <summary>
        /// Sent as "DICT" by GetPointer; nothing in this class adds entries to it.
        /// </summary>
        private Dictionary<string, object> _dictPara = new Dictionary<string, object>();
        #endregion

        #region 公开属性
        /// <summary>
        /// 来源单据id
        /// </summary>
        public string BilId
        {
            get { return _bilId; }
            set { _bilId = value; }
        }
        /// <summary>
        /// 来源单据No
        /// </summary>
        public string BilNo
        {
            get { return _bilNo; }
            set { _bilNo = value; }
        }
        /// <summary>
        /// 来源单据项次
        /// </summary>
        public string BilItm
        {
            get { return _bilItm; }
            set { _bilItm = value; }
        }
        /// <summary>
        /// 文件ID
        /// </summary>
        public string FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }
        /// <summary>
        /// 来源单据编号
        /// </summary>
        public string BilPgm
        {
            get { return _bilPgm; }
            set { _bilPgm = value; }
        }
        /// <summary>
        /// 文件个数
        /// </summary>
        public int FileCount
        {
            get { return _fileCount; }
            set { _fileCount = value; }
        }
        /// <summary>
        /// 是否作废
        /// </summary>
        public string IsCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }
        /// <summary>
        /// 是否审核
        /// </summary>
        public bool HasCheck
        {
            get { return _hasCheck; }
            set { _hasCheck = value; }
        }
        /// <summary>
        /// 转入单号
        /// </summary>
        public string SrcBilNo
        {
            get { return _srcBilNo; }
            set { _srcBilNo = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Builds the controls only; the data is loaded in CMultiUploadFile_Load, after the caller
        /// has set the properties.
        /// </summary>
        public CMultiUploadFile()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        private void CMultiUploadFile_Load(object sender, EventArgs e)
        {
            // ViewPGM is the program code with "_Mpf" appended, for example "ABC" becomes
            // "ABC_Mpf".
            ViewPGM = _bilPgm + "_Mpf";
            txtPath.ReadOnly = false;
            // Picking and uploading a file is allowed only for a document that is not checked and
            // has no SrcBilNo.
            if (!_hasCheck && string.IsNullOrEmpty(SrcBilNo))
            {
                btnPathSelect.Enabled = true;
                btnUpload.Enabled = true;
            }
            else
            {
                btnPathSelect.Enabled = false;
                btnUpload.Enabled = false;
            }
            // A cancelled document keeps path selection as it is but always loses upload;
            // otherwise upload follows whatever path selection was set to.
            if (_isCancel == "T")
            {
                btnUpload.Enabled = false;
            }
            else
            {
                btnUpload.Enabled = btnPathSelect.Enabled;
            }
            // ReloadDataGrid picks its service from BilPgm itself, so it does not need _tableName,
            // which is set only afterwards.
            this.ReloadDataGrid();

            if (BilPgm != "RULE_SET")
            {
                _tableName = "BIL_FILE";
            }
            else
            {
                _tableName = "TF_OTHCP_FILE";
            }
        }

        private void btnPathSelect_Click(object sender, EventArgs e)
        {
            // CheckFileExists is false, so a typed name that does not exist is accepted here; the
            // StreamReader in btnUpload_Click then throws, and its catch shows the message.
            this.openFileDialog1.InitialDirectory = "c:\\";
            this.openFileDialog1.Filter = "All files (*.*)|*.*";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.CheckFileExists = false;

            // Only OK copies the chosen path; Cancel leaves the earlier text in txtPath.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = openFileDialog1.FileName;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog with Cancel; the designer also gives
            // btnClose that result.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 已确认
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reports only the SELECT column as enabled for editing; every other column, including the
        /// action columns, is reported as not enabled.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "SELECT")
            {
                e.EnableCellValue = true;
            }
            else
            {
                e.EnableCellValue = false;
            }
        }

        /// <summary>
        /// Runs after each RefreshDBGrid. It attaches the click and blue-text handlers to the
        /// editors of the three action columns and sets their widths.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            #region 初始化命令
            CGridTextBoxColumn ct = cDataGrid1.DBGridTableStyle.GridColumnStyles["FILE_NAME"] as CGridTextBoxColumn;

            CGridTextBoxColumn read = cDataGrid1.DBGridTableStyle.GridColumnStyles["READ"] as CGridTextBoxColumn;
            read.Editor.Click += new EventHandler(_read_Click);
            read.FormatText += new FormatTextEventHandler(_read_FormatText);

            CGridTextBoxColumn download = cDataGrid1.DBGridTableStyle.GridColumnStyles["DOWNLOAD"] as CGridTextBoxColumn;
            download.Editor.Click += new EventHandler(_download_Click);
            download.FormatText += new FormatTextEventHandler(_download_FormatText);

            CGridTextBoxColumn del = cDataGrid1.DBGridTableStyle.GridColumnStyles["DEL"] as CGridTextBoxColumn;
            del.Editor.Click += new EventHandler(_del_Click);
            del.FormatText += new FormatTextEventHandler(_del_FormatText);

            // ITMF and USR_WRITE are checked with Contains first; FILE_NAME, READ, DOWNLOAD and
            // DEL are indexed directly. ReloadDataGrid makes sure the three action columns exist.
            if (cDataGrid1.DBGridTableStyle.GridColumnStyles.Contains("ITMF"))
                cDataGrid1.DBGridTableStyle.GridColumnStyles["ITMF"].Width = 50;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["FILE_NAME"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            if (cDataGrid1.DBGridTableStyle.GridColumnStyles.Contains("USR_WRITE"))
                cDataGrid1.DBGridTableStyle.GridColumnStyles["USR_WRITE"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["READ"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["DOWNLOAD"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["DEL"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            #endregion
        }
        private void _fileName_FormatText(object sender, FormatTextArgs e)
        {
            var foreBrush = new SolidBrush(Color.Blue);
            e.ForeBrush = foreBrush;
        }
        private void _fileName_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Blue text marks the delete cell as a clickable link, matching the READ and DOWNLOAD
        /// columns.
        /// </summary>
        private void _del_FormatText(object sender, FormatTextArgs e)
        {
            var foreBrush = new SolidBrush(Color.Blue);
            e.ForeBrush = foreBrush;
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        private void _del_Click(object sender, EventArgs e)
        {
            // The three refusals match the conditions Load uses to turn off upload. Each one shows
            // its own message and returns before the Yes/No confirmation.
            if (_isCancel == "T")
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.CANCELUNDEL"]);
                return;
            }
            if (_hasCheck)
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.NODEL"]);
                return;
            }
            if (!string.IsNullOrEmpty(SrcBilNo))
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.SRCBILNODEL"]);
                return;
            }

            if (CMessageBox.Show(ResourceCenter.ResourceManager["ACC.ACCN.ISDEL"], "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Dictionary<string, object> dictPara = new Dictionary<string, object>();
                PriratecDataSet upDs = new PriratecDataSet();
                // The row acted on is the grid's current position in the BindingContext, not the
                // SELECT checkbox column.
                DataRowView drv = BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current as DataRowView;
                string fileId = drv["FILE_ID"].ToString();
                // The two services expect different flags: FILE_SAVE for MultiUploadFile.rem and
                // FILE_DEL for RULESET.rem.
                if (BilPgm != "RULE_SET")
                {
                    dictPara.Add("FILE_SAVE", "T");
                }
                else
                {
                    dictPara.Add("FILE_DEL", "T");
                }

                // Rows.Find needs the table to have a primary key, and FILE_ID is passed as the
                // key value. Delete only marks the row, and UpdateDataSet then sends that pending
                // deletion.
                System.Data.DataRow r = _dsBilFile.Tables["BIL_FILE"].Rows.Find(fileId);
                r.Delete();
                if (BilPgm != "RULE_SET")
                {
                    upDs = CDataSetDataManager.UpdateDataSet("MultiUploadFile.rem", _dsBilFile, dictPara);
                }
                else
                {
                    upDs = CDataSetDataManager.UpdateDataSet("RULESET.rem", _dsBilFile, dictPara);
                }
                // Success is shown only when a dataset with at least one table comes back; the
                // grid is reloaded in either case, so the list shows the server's state.
                if (upDs != null && upDs.Tables.Count > 0)
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.DELETE_SUCESS"]);
                }
                this.ReloadDataGrid();
            }
        }

        private void _read_FormatText(object sender, FormatTextArgs e)
        {
            var foreBrush = new SolidBrush(Color.Blue);
            e.ForeBrush = foreBrush;
        }
        /// <summary>
        /// Downloads the file into the temp folder under its own name and opens it with the program
        /// registered for its extension.
        /// </summary>
        private void _read_Click(object sender, EventArgs e)
        {
            DataRowView drv = BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current as DataRowView;
            string fileId = drv["FILE_ID"].ToString();
            string tmpFileName = drv["FILE_NAME"].ToString();

            string path;
            // An empty FILE_ID skips DowdLoad because of short-circuit evaluation, and so does a
            // failed download or an empty path.
            if (!string.IsNullOrEmpty(fileId) && DowdLoad(out path, fileId, tmpFileName, "Read"))
            {
                if (!string.IsNullOrEmpty(path))
                {
                    Process aProcess = new Process();
                    ProcessStartInfo aStartInfo = new ProcessStartInfo();
                    aStartInfo.FileName = path;
                    // With UseShellExecute the operating system picks the application from the
                    // file's extension, which is why the temp copy keeps the original name.
                    aStartInfo.UseShellExecute = true;
                    aProcess.StartInfo = aStartInfo;
                    aProcess.Start();
                }
            }
        }
        private void _download_FormatText(object sender, FormatTextArgs e)
        {
            var foreBrush = new SolidBrush(Color.Blue);
            e.ForeBrush = foreBrush;
        }
        /// <summary>
        /// Downloads to a unique temp file and then copies it to where the user chooses; the save
        /// dialog suggests the original name.
        /// </summary>
        private void _download_Click(object sender, EventArgs e)
        {
            DataRowView drv = BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current as DataRowView;
            string fileId = drv["FILE_ID"].ToString();
            string tmpFileName = drv["FILE_NAME"].ToString();

            string path;
            if (!string.IsNullOrEmpty(fileId) && DowdLoad(out path, fileId, tmpFileName, "DownLoad")
                && !string.IsNullOrEmpty(path))
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = tmpFileName;
                dialog.Filter = "所有文件(*.*)|*.*";
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The third argument lets the copy overwrite an existing file at the chosen
                    // place.
                    File.Copy(path, dialog.FileName, true);
                }
            }
        }

        /// <summary>
        /// 文件上传按钮
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // An empty path skips everything and shows the prompt in the else branch.
            if (!string.IsNullOrEmpty(txtPath.Text))
            {
                StreamReader sr = null;
                try
                {
                    // OK and Close stay disabled while the upload runs; the finally block turns
                    // them back on and reloads the grid, whether the upload succeeded or threw.
                    btnOK.Enabled = false;
                    btnClose.Enabled = false;
                    Dictionary<string, object> dictPara = new Dictionary<string, object>();
                    Dictionary<string, object> dictReq = new Dictionary<string, object>();
                    Dictionary<string, object> dictDataSet = new Dictionary<string, object>();
                    PriratecDataSet fileDs = new PriratecDataSet();
                    //读取文件
                    sr = new StreamReader(txtPath.Text);
                    // Raw bytes are read through the StreamReader's base stream; the StreamReader
                    // opens the file and, when closed in finally, closes that stream.
                    BinaryReader br = new BinaryReader(sr.BaseStream);
                    // The name is taken after the last backslash, and the type from the last dot
                    // including the dot: "C:\docs\a.b.pdf" gives "a.b.pdf" and ".pdf". A name
                    // without a dot makes Substring throw, and the catch below shows that message.
                    string fileName = txtPath.Text.Substring(txtPath.Text.LastIndexOf(@"\") + 1);
                    string fileType = fileName.Substring(fileName.LastIndexOf("."));
                    //保存文件
                    string fileId = System.Guid.NewGuid().ToString().ToUpper();
                    dictDataSet.Add("FILE_SAVE", "T");
                    // The new row is added to the loaded dataset, so UpdateDataSet sends it as an
                    // insert.
                    DataRow dr = _dsBilFile.Tables["BIL_FILE"].NewRow();
                    dr["FILE_ID"] = fileId;
                    dr["FILE_NAME"] = fileName;
                    dr["FILE_TYPE"] = fileType;
                    dr["USR_WRITE"] = LoginUserHelper.USERID;
                    dr["BIL_NO"] = _bilNo;
                    // RULE_SET rows store FILE_DD and FILE_SIZE, while other rows store BIL_ID,
                    // BIL_ITM and WRITE_DD. Both time stamps are written as "yyyy-MM-dd HH:mm:ss"
                    // strings.
                    if (BilPgm == "RULE_SET")
                    {
                        long fileSize = sr.BaseStream.Length;
                        dr["FILE_DD"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        dr["FILE_SIZE"] = fileSize;
                    }
                    else
                    {
                        dr["BIL_ID"] = _bilId;
                        dr["BIL_ITM"] = _bilItm;
                        dr["WRITE_DD"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
                    }
                    _dsBilFile.Tables["BIL_FILE"].Rows.Add(dr);

                    PriratecDataSet upDs = new PriratecDataSet();
                    if (BilPgm != "RULE_SET")
                    {
                        upDs = CDataSetDataManager.UpdateDataSet("MultiUploadFile.rem", _dsBilFile, dictDataSet);
                    }
                    else
                    {
                        upDs = CDataSetDataManager.UpdateDataSet("RULESET.rem", _dsBilFile, dictDataSet);
                    }
                    // The content is sent only when the row save returned a dataset with tables;
                    // otherwise the method falls through to finally without a message.
                    if (upDs != null && upDs.Tables.Count > 0)
                    {
                        //请求上传
                        dictPara.Add("FILE_NAME", fileName);
                        // A null pointer, meaning the service returned an empty string, skips the
                        // content upload and the success message, leaving the row saved with no
                        // content sent.
                        byte[] pointer = GetPointer(fileId);
                        if (pointer != null)
                        {
                            long totalSize = sr.BaseStream.Length;
                            byte[] buffer = br.ReadBytes(_bufferLength);//读取
                            int offset = 0;

                            //请求上传文件
                            dictReq = new Dictionary<string, object>();
                            dictReq.Add("UPLOAD", "T");
                            dictReq.Add("POINTER", pointer);

                            cProcessBar1.Minimum = 0;
                            // The maximum is the number of fragments: 102400 bytes gives 2 and
                            // 102401 gives 3. An empty file gives 0.
                            cProcessBar1.Maximum = Convert.ToInt32(Math.Ceiling(totalSize / (decimal)_bufferLength));
                            Application.DoEvents();

                            // An empty file is sent as one UPLOAD request carrying the raw pointer
                            // bytes, offset 0 and an empty array. Non-empty files use
                            // FRAGMENT_UPLOAD requests with the pointer and content in base64.
                            if (buffer.Length == 0)
                            {
                                dictReq["OFFSET"] = offset;
                                dictReq["FILEARY"] = buffer;
                                //上传
                                CStringDataManager.UpdateString("MultiUploadFile.rem", null, dictReq);
                            }
                            else
                            {
                                // Each fragment carries the byte offset where it starts (0, 51200,
                                // 102400, and so on). ReadBytes returns a shorter array at the end
                                // and an empty one after it, which ends the loop.
                                while (buffer.Length > 0)
                                {
                                    //分段请求上传
                                    dictReq = new Dictionary<string, object>();
                                    dictReq.Add("FRAGMENT_UPLOAD", "T");
                                    dictReq.Add("TABLE_NAME", _tableName);
                                    dictReq.Add("POINTER", Convert.ToBase64String(pointer));
                                    //分段
                                    dictReq.Add("OFFSET", offset);
                                    dictReq.Add("FILE_CONTENT", Convert.ToBase64String(buffer));
                                    CDataSetDataManager.GetDataSet("MultiUploadFile.rem", dictReq);
                                    offset += buffer.Length;
                                    buffer = br.ReadBytes(_bufferLength);
                                    cProcessBar1.Value += 1;
                                    Application.DoEvents();
                                }
                            }
                            // The bar is reset to 0 once all fragments are sent, before the
                            // success message.
                            cProcessBar1.Value = 0;
                            Application.DoEvents();

                            CMessageBox.Show(ResourceCenter.ResourceManager["SYS.HINT.ALERTUPSUCCESS"]);
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Any exception, including a failure to open the file or a bad pointer, is
                    // shown as a message, and finally still restores the buttons and the grid.
                    CMessageBox.Show(ee.Message);
                }
                finally
                {
                    if (sr != null) sr.Close();
                    btnOK.Enabled = true;
                    btnClose.Enabled = true;
                    ReloadDataGrid();
                }
            }
            else
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["INV.SYSBIDDOC.UPLOADFIRT"]);
            }
        }
        /// <summary>
        /// Asks the service whether the CONTENT column of this file's row can be uploaded, and
        /// returns the base64-decoded pointer, or null for an empty reply.
        /// </summary>
        private byte[] GetPointer(string fileId)
        {
            Dictionary<string, object> dictPara = new Dictionary<string, object>();
            dictPara.Add("CHECKCANUPLOADPUBLIC", "T");
            dictPara.Add("TABLENAEM", _tableName);
            dictPara.Add("COLUMENAME", "CONTENT");
            // Single quotes are doubled so the id stays inside the literal: O'X becomes FILE_ID =
            // 'O''X'. A null id becomes an empty literal.
            dictPara.Add("SQLWhere", string.Format("FILE_ID = '{0}'", (fileId ?? "").Replace("'", "''")));
            dictPara.Add("DICT", _dictPara);
            string request = CStringDataManager.GetString("MultiUploadFile.rem", dictPara);
            if (!string.IsNullOrEmpty(request))
            {
                // A reply that is not valid base64 throws FormatException, which the upload
                // handler's catch shows.
                return Convert.FromBase64String(request);
            }
            return null;
        }
        #endregion

        #region IDesDesign 成员

        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {

        }

        public Control GetContainer()
        {
            return this;
        }

        public DesContainerControl GetDesignView()
        {
            // The design view is built by converting this form itself.
            return DesManagement.ConvertFromWindows(this);
        }
        #endregion

        /// <summary>
        /// 是否下载成功
        /// </summary>
        private bool DowdLoad(out string path, string fileId, string tmpFileName, string type)
        {
            // Writes the file's content to a local file and returns its path through path, with
            // true only on success. "DownLoad" uses a fresh unique temp file; any other type uses
            // the stored file name inside the temp folder.
            string targetFilePath = string.Empty;
            if (type == "DownLoad")
            {
                targetFilePath = Path.GetTempFileName();
            }
            else
            {
                string fileName = tmpFileName ?? "";
                // Names that are empty, contain characters not allowed in file names, or are made
                // only of dots and spaces (such as ".." or " . ") are refused before any file is
                // created.
                if (fileName.Length == 0
                    || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                    || fileName.Trim('.', ' ').Length == 0)
                {
                    path = "";
                    return false;
                }
                // GetTempPath ends with a separator, so this is a full path; FileMode.Create then
                // replaces any earlier file with that name.
                targetFilePath = Path.GetTempPath() + fileName;
            }

            FileStream fs;
            try
            {
                // Only IOException is turned into a message and false; other exceptions from
                // opening the file reach the caller.
                fs = new FileStream(targetFilePath, FileMode.Create, FileAccess.ReadWrite);
            }
            catch (IOException e)
            {
                CMessageBox.Show(e.Message);
                path = "";
                return false;
            }
            //读取，会进度条
            CGuageForm _guageForm = new CGuageForm(Priratec.Global.ResourceHelper.ResourceManager["KM.KM.DOWNLOADING"]);
            using (fs)
            {
                // The download URL is the SystemAddress setting plus the page path. tableName is
                // empty unless the program is RULE_SET.
                string sAddress = XmlConfig.AppSettings["SystemAddress"];
                string tableNAme = "";
                if (BilPgm == "RULE_SET")
                {
                    tableNAme = "TF_OTHCP_FILE";
                }
                string address = string.Format("{0}Public/MultiFileDownLoad.aspx?FileId={1}&compno={2}&loginid={3}&FileName={4}&tableName={5}"
                    , sAddress, fileId, LoginUserHelper.COMPNO, LoginUserHelper.LOGINID, targetFilePath, tableNAme);
                WebRequest request = null;
                WebResponse response = null;
                DateTime startTime = DateTime.Now;
                // Retries until a response arrives; once more than 5 seconds have passed since the
                // first attempt, the last exception is rethrown to the caller, and the using block
                // still disposes fs.
                while (response == null)
                {
                    try
                    {
                        request = WebRequest.Create(address);

                        response = request.GetResponse();
                    }
                    catch
                    {
                        response = null;
                        if (request != null) request.Abort();
                        request = null;
                        GC.Collect();
                        if (startTime.AddSeconds(5) < DateTime.Now)
                        {
                            throw;
                        }
                    }
                }
                Stream s = response.GetResponseStream();
                BinaryWriter bw = new BinaryWriter(fs);
                BinaryReader br = new BinaryReader(s);
                try
                {
                    Dictionary<string, object> dictPara = new Dictionary<string, object>();
                    dictPara.Add("GETFILELENGTH", "T");
                    dictPara.Add("FILEID", fileId);
                    dictPara.Add("TABLENAME", tableNAme);
                    // The length from the service only sizes the gauge: 2500 bytes gives
                    // ceil(2500/1024) = 3, and because 2500 % 1024 is not 0 the maximum becomes 4,
                    // while the copy takes three reads.
                    int length = CIntegerDataManager.GetInteger("MultiUploadFile.rem", dictPara);
                    _guageForm.Minimum = 0;
                    _guageForm.Maximum = Convert.ToInt32(Math.Ceiling(length / (decimal)1024));
                    if (length % 1024 != 0)
                    {
                        _guageForm.Maximum += 1;
                    }
                    _guageForm.Value = 0;
                    _guageForm.Show();
                    System.Windows.Forms.Application.DoEvents();
                    // Copies 1024 bytes at a time until ReadBytes returns an empty array at the
                    // end of the response, flushing each block and moving the gauge on.
                    while (true)
                    {
                        byte[] data = br.ReadBytes(1024);
                        if (data.Length <= 0)
                        {
                            break;
                        }
                        bw.Write(data);
                        bw.Flush();
                        _guageForm.Value += 1;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                catch (Exception e)
                {
                    // On a failure while copying, the method shows the message and returns false,
                    // and the finally block below still closes everything.
                    CMessageBox.Show(e.Message);
                    path = "";
                    return false;
                }
                finally
                {
                    // Runs on both the success and failure paths, releasing the writer, reader,
                    // response stream, web request and gauge form.
                    bw.Close();
                    br.Close();
                    s.Close();
                    response.Close();
                    response = null;
                    request.Abort();
                    request = null;
                    _guageForm.Close();
                    _guageForm.Dispose();
                }
                fs.Close();
                fs.Dispose();
                // path gets the real file location only here, on success; every failure path sets
                // it to an empty string.
                path = targetFilePath;
                return true;
            }
        }

        /// <summary>
        /// Fetches all files for the current document id, number and item, adds the columns used
        /// only for display, numbers the rows and pushes the result into the grid. RULE_SET results
        /// are renamed "BIL_FILE" because the grid's DataMember and the row lookups use that name.
        /// </summary>
        private void ReloadDataGrid()
        {
            Dictionary<string, object> dictPara = new Dictionary<string, object>();
            dictPara["GET_ALL_FILE"] = "T";
            dictPara["BIL_ID"] = _bilId;
            dictPara["BIL_NO"] = _bilNo;
            dictPara["BIL_ITM"] = _bilItm;
            string sortFields = "";
            string dispFields = "";
            if (BilPgm != "RULE_SET")
            {
                sortFields = "WRITE_DD DESC";
                dispFields = "WRITE_DD|D";
                _dsBilFile = CDataSetDataManager.GetDataSet("MultiUploadFile.rem", dictPara);
            }
            else
            {
                sortFields = "FILE_DD DESC";
                dispFields = "FILE_DD|D";
                _dsBilFile = CDataSetDataManager.GetDataSet("RULESET.rem", dictPara);
                _dsBilFile.Tables[0].TableName = "BIL_FILE";
            }
            // The display columns are added only if the service did not return them, so a repeated
            // reload never adds them twice.
            if (!_dsBilFile.Tables[0].Columns.Contains("SELECT"))
            {
                _dsBilFile.Tables[0].Columns.Add("SELECT");
            }
            if (!_dsBilFile.Tables[0].Columns.Contains("ITMF"))
            {
                _dsBilFile.Tables[0].Columns.Add("ITMF");
            }
            if (!_dsBilFile.Tables[0].Columns.Contains("DEL"))
            {
                _dsBilFile.Tables[0].Columns.Add("DEL");
            }
            if (!_dsBilFile.Tables[0].Columns.Contains("READ"))
            {
                _dsBilFile.Tables[0].Columns.Add("READ");
            }
            if (!_dsBilFile.Tables[0].Columns.Contains("DOWNLOAD"))
            {
                _dsBilFile.Tables[0].Columns.Add("DOWNLOAD");
            }

            // An empty filter selects every row, sorted newest first by the write or file date, so
            // ITMF 1 is the most recent file. This sort affects only the numbering, while the grid
            // sorts by dispFields.
            DataRow[] drs = _dsBilFile.Tables[0].Select("", sortFields);
            for (int i = 0; i < drs.Length; i++)
            {
                drs[i]["ITMF"] = i + 1;
                drs[i]["SELECT"] = "F";
                drs[i]["DEL"] = ResourceCenter.ResourceManager["SYS.SYSAUDITOTH1USRMNG.DEL"];
                drs[i]["READ"] = ResourceCenter.ResourceManager["COMMON.BUTTON.CHECK"];
                drs[i]["DOWNLOAD"] = ResourceCenter.ResourceManager["COMMON.FILE.DOWNLOAD"];
            }
            _fileCount = drs.Length;
            cDataGrid1.AllowSorting = false;
            cDataGrid1.SortFields = dispFields;
            // The refresh raises AfterRefresh, which attaches the action column handlers.
            cDataGrid1.RefreshDBGrid((DataSet)PriratecDataSet.ConvertTo(_dsBilFile));
        }
    }
}
