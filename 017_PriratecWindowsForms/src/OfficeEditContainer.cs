/*
 * Fetches a shared document's details through a remoting service, downloads its bytes over HTTP
 * into a local folder, and opens it in a modal OfficeEditForm whose protection level comes from
 * the user's rights. The panel's InputParameters supply FILE_TYPE and FILE_ID, and GoEdit runs
 * after load and again whenever those parameters change. The editor reports upload, modify,
 * revise, close and unlock requests through its OnEdit event, and the handler turns each into lock
 * checks, lock updates, uploads or timestamp updates on the service. Between events, _hasLock
 * records whether this panel holds the server lock, and _modifyDd records the server's modify time
 * as it was when the file was fetched.
 */
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class OfficeEditContainer : CUserControl
    {
        /// <summary>
        /// Every service call goes to this endpoint; the keys in each parameter dictionary select
        /// which server operation runs.
        /// </summary>
        private const string OFFICE_EDIT_SERVICE = "OfficeEdit.rem";

        private string _fileType;
        private string _fileId;
        private string _fileName;
        private int _fileSize;
        private string _filePath;
        /// <summary>
        /// True while this panel holds the server lock; the Modify, Revise, Close and UnLock
        /// branches and LockServerFile keep it in step with the server.
        /// </summary>
        private bool _hasLock;
        /// <summary>
        /// Stays MinValue when the server returns an empty MODIFY_DD, which then equals the
        /// MinValue that GetServerFileModifyDd returns for an empty answer, so the staleness check
        /// still passes.
        /// </summary>
        private DateTime _modifyDd = DateTime.MinValue;
        private OfficeEditForm _editor;
        private System.ComponentModel.IContainer components;

        private delegate void ShowForm();

        public OfficeEditContainer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nothing is downloaded or shown unless GetServerFileInfo found a FILE_TYPE. ShowDialog
        /// blocks until the editor closes, and the editor's OnEdit events call back into this panel
        /// meanwhile.
        /// </summary>
        private void GoEdit()
        {
            GetServerFileInfo();

            if (!String.IsNullOrEmpty(_fileType))
            {
                DownLoadServerFile();
                if (_filePath == null) return;

                _editor = new OfficeEditForm();
                _editor.ShowUnLockButton = Priratec.PropertyDataHelper.IsCompBoss();
                _editor.FilePath = _filePath;
                _editor.OnEdit += new OfficeEventHandler(_editor_OnEdit);
                _editor.StartPosition = FormStartPosition.CenterScreen;

                // IsCompBoss users get the unlock button and full editing.
                if (Priratec.PropertyDataHelper.IsCompBoss())
                {

                    _editor.ProtectType = EProtectType.NoProtect;

                }
                else
                {

                    // Other users start read-only. An OFFICE_RIGHT value of "2" gives revise mode
                    // and "3" gives full editing. Any other value, including null, keeps ReadOnly.
                    string temp = PropertyDataHelper.GetSpcPswdData("OFFICE_RIGHT");
                    _editor.ProtectType = EProtectType.ReadOnly;

                    if (temp == "2")
                    {

                        _editor.ProtectType = EProtectType.Revise;
                    }
                    else if (temp == "3")
                    {

                        _editor.ProtectType = EProtectType.NoProtect;
                    }

                }


                _editor.ShowDialog();
                _editor.Dispose();
            }
        }

        private void _editor_OnEdit(object sender, OfficeEventArgs args)
        {
            if (args.OperationType == EOperationType.Upload)
            {
                // Uploads first and then stamps the server's modify time, so other users'
                // staleness checks see the new version.
                UpLoadServerFile();
                UpdateServerFileModifyDd();
            }
            else if (args.OperationType == EOperationType.Modify)
            {
                // Without its own lock, a lock on the server means another user holds it. Setting
                // Cancel stops the editor from entering edit mode.
                if (!_hasLock && GetServerFileLock())
                {
                    CMessageBox.Show("该文件已被其他人编辑锁定,不能修改");
                    args.Cancel = true;
                    return;
                }

                // The copy is stale when the server's modify time differs from the one read at
                // download, for example after another user uploaded. Once this panel holds the
                // lock, both checks are skipped.
                if (!_hasLock)
                {
                    DateTime svrModifyDd = GetServerFileModifyDd();

                    if (!svrModifyDd.Equals(_modifyDd))
                    {
                        CMessageBox.Show("当前文件已经被他人修改,请关闭当前编辑窗口,以获取最新文件版本");
                        args.Cancel = true;
                        return;
                    }
                }

                LockServerFile(true);
                _hasLock = true;
            }
            else if (args.OperationType == EOperationType.Revise)
            {
                // Revise goes through the same lock and staleness checks as Modify before taking
                // the lock.
                if (!_hasLock && GetServerFileLock())
                {
                    CMessageBox.Show("该文件已被其他人编辑锁定,不能修改");
                    args.Cancel = true;
                    return;
                }

                if (!_hasLock)
                {
                    DateTime svrModifyDd = GetServerFileModifyDd();

                    if (!svrModifyDd.Equals(_modifyDd))
                    {
                        CMessageBox.Show("当前文件已经被他人修改,请关闭当前编辑窗口,以获取最新文件版本");
                        args.Cancel = true;
                        return;
                    }
                }

                LockServerFile(true);
                _hasLock = true;
            }
            else if (args.OperationType == EOperationType.Close)
            {
                // Releases only a lock this panel holds. OutputPGM then tells the host that the
                // form closed.
                if (_hasLock)
                {
                    LockServerFile(false);
                    _hasLock = false;
                }

                this.OutputPGM = "FORM_CLOSE";
            }
            else if (args.OperationType == EOperationType.UnLock)
            {
                // Passing adminUnlock bypasses LockServerFile's guard, so the lock is released
                // even when another user holds it.
                LockServerFile(false, true);
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["COMMON.HINT.RUN_SUCCESS"]);
                _hasLock = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Opened from the menu, the document comes as the menu item's program parameters (PARA=).
            if (String.IsNullOrEmpty(this.InputParameters)) this.InputParameters = this.Para;

            // BeginInvoke defers GoEdit until OnLoad has returned, so the modal editor opens after
            // the panel finishes loading. The change handler is attached only here, so a panel
            // loaded without parameters never reacts to later changes.
            if (!String.IsNullOrEmpty(this.InputParameters))
            {
                this.BeginInvoke((ShowForm)GoEdit);
                this.InputParametersChanged += new EventHandler(OfficeEditContainer_InputParametersChanged);
            }
        }

        private void OfficeEditContainer_InputParametersChanged(object sender, EventArgs e)
        {
            GoEdit();
        }

        /// <summary>
        /// Parses ';'-separated "KEY=value" pairs by prefix. For example, "FILE_TYPE=A;FILE_ID=7"
        /// sets _fileType to "A" and _fileId to "7". _fileType is reset on each call so a missing
        /// key stops GoEdit, while _fileId keeps its previous value if absent.
        /// </summary>
        private void GetServerFileInfo()
        {
            _fileType = "";
            if (!String.IsNullOrEmpty(this.InputParameters))
            {
                string[] parms = this.InputParameters.Split(';');
                foreach (string parm in parms)
                {
                    if (parm.StartsWith("FILE_TYPE")) _fileType = parm.Split('=')[1];
                    else if (parm.StartsWith("FILE_ID")) _fileId = parm.Split('=')[1];
                }
            }

            Dictionary<string, object> parms2 = new Dictionary<string, object>();
            parms2.Add("GET_DATA", "T");
            parms2.Add("FILE_TYPE", _fileType);
            parms2.Add("FILE_ID", _fileId);

            // Reads row 0 of the first table. The server's FILE_ID replaces the parsed one, and
            // FILE_NAME and FILE_SIZE drive the download.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet(OFFICE_EDIT_SERVICE, parms2);
            _fileId = ds.Tables[0].Rows[0]["FILE_ID"].ToString();
            _fileName = ds.Tables[0].Rows[0]["FILE_NAME"].ToString();
            _fileSize = Convert.ToInt32(ds.Tables[0].Rows[0]["FILE_SIZE"]);

            _modifyDd = DateTime.MinValue;
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MODIFY_DD"].ToString()))
            {
                _modifyDd = Convert.ToDateTime(ds.Tables[0].Rows[0]["MODIFY_DD"]);
            }
        }

        /// <summary>
        /// Sends the bytes of the file at _filePath with "_1" appended, not the downloaded file
        /// itself, under ENTER_UPLOAD.
        /// </summary>
        private void UpLoadServerFile()
        {
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("ENTER_UPLOAD", "T");
            parms.Add("FILE_TYPE", _fileType);
            parms.Add("FILE_ID", _fileId);

            using (CWaitingForm form = new CWaitingForm())
            {
                form.Text = Global.ResourceHelper.ResourceManager["KM.KM.UPLOAD"];
                // The waiting form is owned by the editor, and DoEvents lets it paint before the
                // blocking read and upload.
                form.Show(_editor);
                Application.DoEvents();

                using (StreamReader stream = new StreamReader(_filePath + "_1"))
                {
                    long len = stream.BaseStream.Length;
                    byte[] file = new byte[len];
                    using (BinaryReader br = new BinaryReader(stream.BaseStream))
                    {
                        file = br.ReadBytes((int)len);
                        parms.Add("CONTENT", file);
                        CDataSetDataManager.UpdateDataSet(OFFICE_EDIT_SERVICE, null, parms);
                    }
                }
            }
        }

        private void DownLoadServerFile()
        {
            string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Priratec_DRP_Files\\TemplateFiles\\";
            if (!Directory.Exists(baseDir)) Directory.CreateDirectory(baseDir);
            // Path.GetFileName drops any folder part of the server's name. The check then requires
            // the resolved file to sit directly in baseDir and throws with the name otherwise.
            _filePath = Path.GetFullPath(baseDir + Path.GetFileName(_fileName));
            if (!String.Equals(Path.GetDirectoryName(_filePath) + Path.DirectorySeparatorChar, Path.GetFullPath(baseDir), StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(_fileName);
            }
            // The attributes are reset to Archive, clearing read-only, so Delete can remove an old
            // copy. This is required because FileMode.CreateNew below throws if the file exists.
            if (File.Exists(_filePath))
            {
                File.SetAttributes(_filePath, FileAttributes.Archive);
                File.Delete(_filePath);
            }

            // startPos stays 0, so the whole file is requested and the progress range covers the
            // full size.
            long startPos = 0;
            string sysAddr = XmlConfig.AppSettings["SystemAddress"];
            string file = "Public/KMLogin.aspx?onlineedit=T&from=" + _fileType + "&compno=" + Global.LoginUserHelper.COMPNO +
                "&loginid=" + Global.LoginUserHelper.LOGINID + "&fileid=" + _fileId + "&startPos=" + startPos;
            string fileUri = sysAddr + file;
            WebRequest re = null;
            WebResponse wes = null;

            DateTime timeOut = DateTime.Now;

            // The request is retried immediately after each failure. After more than five seconds
            // from the first attempt, the failure is rethrown.
            while (wes == null)
            {
                try
                {
                    re = WebRequest.Create(fileUri);
                    wes = re.GetResponse();
                }
                catch
                {
                    wes = null;
                    if (re != null) re.Abort();
                    re = null;
                    GC.Collect();
                    if (timeOut.AddSeconds(5) < DateTime.Now) throw;
                }
            }

            using (wes)
            using (FileStream fileStream = new FileStream(_filePath, System.IO.FileMode.CreateNew))
            using (Stream str = wes.GetResponseStream())
            using (PlanForm form = new PlanForm())
            {
                BinaryWriter bw = new BinaryWriter(fileStream);
                BinaryReader br = new BinaryReader(str);
                form.Group2.Visible = false;
                form.Group1.Text = Global.ResourceHelper.ResourceManager["KM.KM.DOWNLOADING"] + "[" + _fileName + "]";
                form.ProgressBar1.Minimum = 0;
                // Ceiling gives the number of 1024-byte chunks: 2500 bytes gives 3. The next line
                // adds one when the size is not a multiple of 1024, making 4. The guard in the
                // loop keeps Value from passing Maximum.
                form.ProgressBar1.Maximum = Convert.ToInt32(Math.Ceiling((decimal)(_fileSize - startPos) / (1024)));
                if ((_fileSize - startPos) % 1024 != 0) form.ProgressBar1.Maximum++;
                form.ProgressBar1.Value = 0;
                form.Show();
                Application.DoEvents();

                while (true)
                {
                    // ReadBytes returns an empty array at end of stream. A cancel from the
                    // progress form also ends the loop, leaving only the bytes written so far.
                    byte[] bytes = br.ReadBytes(1024);
                    if (bytes.Length <= 0 || form.Cancel) break;
                    bw.Write(bytes);
                    bw.Flush();

                    if (form.ProgressBar1.Value + 1 <= form.ProgressBar1.Maximum) form.ProgressBar1.Value++;
                    Application.DoEvents();
                }

                bw.Close();
                br.Close();
                fileStream.Close();
                str.Close();
                wes.Close();
                wes = null;
                re.Abort();
                re = null;
                GC.Collect();
                if (form.Cancel) _filePath = null;
            }
        }

        /// <summary>
        /// Asks the service to record a new modify time via UPDATE_MODIFY_DD after an upload.
        /// </summary>
        private void UpdateServerFileModifyDd()
        {
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("UPDATE_MODIFY_DD", "T");
            parms.Add("FILE_TYPE", _fileType);
            parms.Add("FILE_ID", _fileId);
            CBooleanDataManager.UpdateBoolean(OFFICE_EDIT_SERVICE, true, parms);
        }

        /// <summary>
        /// An empty answer maps to MinValue, matching _modifyDd's default.
        /// </summary>
        private DateTime GetServerFileModifyDd()
        {
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("GET_MODIFY_DD", "T");
            parms.Add("FILE_TYPE", _fileType);
            parms.Add("FILE_ID", _fileId);
            string modifyDd = CStringDataManager.GetString(OFFICE_EDIT_SERVICE, parms);
            if (!String.IsNullOrEmpty(modifyDd)) return Convert.ToDateTime(modifyDd);
            return DateTime.MinValue;
        }

        /// <summary>
        /// Reports whether any lock exists on the file without saying who holds it, so the handler
        /// calls it only when _hasLock is false.
        /// </summary>
        private bool GetServerFileLock()
        {
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("GET_LOCK", "T");
            parms.Add("FILE_TYPE", _fileType);
            parms.Add("FILE_ID", _fileId);
            return CBooleanDataManager.GetBoolean(OFFICE_EDIT_SERVICE, parms);
        }

        private void LockServerFile(bool isLock, bool adminUnlock = false)
        {
            // A release is skipped when this panel holds no lock, unless adminUnlock is set.
            if (!isLock && !_hasLock && !adminUnlock) return;
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("UPDATE_LOCK", isLock);
            parms.Add("FILE_TYPE", _fileType);
            parms.Add("FILE_ID", _fileId);
            // The first letter of bool.ToString gives "T" for true and "F" for false.
            parms.Add("LOCK", isLock.ToString().Substring(0, 1));
            CBooleanDataManager.UpdateBoolean(OFFICE_EDIT_SERVICE, true, parms);
            _hasLock = isLock;
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout only; the panel has no child controls and shows everything in
        /// OfficeEditForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "OfficeEditContainer";
            this.Size = new System.Drawing.Size(462, 385);
            this.ResumeLayout(false);
        }
    }
}
