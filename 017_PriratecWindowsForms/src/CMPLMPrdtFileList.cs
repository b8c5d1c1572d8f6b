/*
 * Shows the files attached to one or more products in a read-only grid, and lets the user open one
 * file or print several. The constructor splits the semicolon-separated product list and records
 * which javaw processes are already running. Load fetches the file rows through the PLM.rem data
 * service and sorts the grid's view. Preview asks the service to prepare a file, downloads it in
 * base64 chunks into the user's Templates folder, and opens it in the PLM browser or in the system
 * default program. Print gets one print id and hands a list of download URLs to the PLM browser.
 * Closing offers to kill javaw processes that were not in the startup snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;


namespace Priratec.Windows.Forms
{
    public class CMPLMPrdtFileList : CMForm
    {
        /// <summary>
        /// Product numbers parsed from the constructor argument; null means none were given, which
        /// makes Load show a message and cancel the dialog.
        /// </summary>
        private String[] _aryPrdt = null;
        private Priratec.Common.CommonVar.PriratecDataSet _ds = null;
        /// <summary>
        /// Ids of the javaw processes already running when the form was built, so FormClosing can
        /// tell which ones appeared while the form was open.
        /// </summary>
        private List<Int32> _javawBaseline = new List<Int32>();

        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnPrint;
        private CButtonXP btnShow;
        private CDataGrid cDataGrid1;

        public CMPLMPrdtFileList(String prdtList)
            : base()
        {
            // A null or empty list leaves _aryPrdt null. Split keeps empty entries, so "A;" gives
            // two items, "A" and "", and Load counts that as more than one product.
            if (String.IsNullOrEmpty(prdtList))
            {
                _aryPrdt = null;
            }
            else
            {
                _aryPrdt = prdtList.Split(new Char[] { ';' });
            }
            // The snapshot is taken before the form exists, so any javaw process started later, by
            // this form or not, is treated as new when the form closes.
            foreach (System.Diagnostics.Process bp in System.Diagnostics.Process.GetProcessesByName("javaw"))
            {
                _javawBaseline.Add(bp.Id);
            }
            InitializeComponent();
        }

        private void CMPLMPrdtFileList_Load(object sender, EventArgs e)
        {
            if(_aryPrdt==null)
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PLM.PRD_NO_NULL"]);
                // Setting DialogResult on a modal form closes it once Load returns.
                DialogResult = DialogResult.Cancel;
                return;
            }

            // The request flag plus the product array ask the service for a data set holding a
            // PRDT_FILE_PLM table.
            Dictionary<String, Object> args = new Dictionary<String, Object>();
            args["GET_PLM_PRDT_LIST"] = "T";
            args["PRD_NO_LIST"] = _aryPrdt;

            _ds = CDataSetDataManager.GetDataSet("PLM.rem", args);

            cDataGrid1.DataMember = "PRDT_FILE_PLM";
            // Internal columns stay hidden; with a single product the product number and name
            // columns are hidden too, since every row would repeat them.
            cDataGrid1.HideFields = "FILE_ID\nNEED_LOCAL_SOFT";
            if(_aryPrdt.Length==1)
            {
                cDataGrid1.HideFields += "\nPRD_NO\nPRD_NAME";
            }
            cDataGrid1.RefreshDBGrid(_ds);//必须要先载入数据再进行处理

            // The grid is read-only; rows are only selected, never changed.
            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowEdit(false);
            cDataGrid1.AllowDelete(false);

            // Both buttons stay disabled when the products have no files.
            this.btnShow.Enabled = this.btnPrint.Enabled = _ds.Tables["PRDT_FILE_PLM"].Rows.Count > 0;


            // The sort is set on the view behind the grid, so the row indexes passed to IsSelected
            // in the button handlers are positions in PRD_NO, FILE_ID order, not positions in the
            // table.
            DataView dv = (this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember] as CurrencyManager).List as DataView ;
            dv.Sort = "PRD_NO,FILE_ID";
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Preview needs exactly one selected row; zero rows or several rows only show a hint.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                DataView dv = (this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember] as CurrencyManager).List as DataView;
                ArrayList list = new ArrayList();
                for (int i = 0; i < dv.Count; i++)
                {
                    if (cDataGrid1.IsSelected(i))
                    {
                        list.Add(i);
                    }
                }
                if (list.Count > 0)
                {
                    if (list.Count > 1)
                    {
                        CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PLM.SHOW_ONE"]);
                    }
                    else
                    {
                        DataRowView drv = dv[Convert.ToInt32(list[0])] as DataRowView;
                        // True opens the file in the PLM browser; false opens it with the system's
                        // default program for the file type.
                        Boolean needDefaultSpftware = true;
                        //判断是否要启用默认的软件浏览文件
                        if (drv["NEED_LOCAL_SOFT"].ToString().Equals("T"))
                        {
                            // For files flagged NEED_LOCAL_SOFT, Yes keeps the browser, No
                            // switches to the default program and Cancel stops the preview.
                            DialogResult result = CMessageBox.Show(
                                ResourceCenter.ResourceManager["SYS.PLM.USE_DEFAULT_TITLE"],
                                ResourceCenter.ResourceManager["SYS.PLM.USE_DEFAULT_CAPTION"],
                                MessageBoxButtons.YesNoCancel
                                );
                            if (result == DialogResult.No)
                            {
                                needDefaultSpftware = false;
                            }
                            else if (result == DialogResult.Cancel)
                            {
                                //放弃
                                return;
                            }
                        }
                        //如果使用默认软件，那么会调用客户端的浏览器
                        if (needDefaultSpftware)
                        {   //需要安装浏览器
                            // If the browser is missing, the user is sent to the download page and
                            // the file is not fetched.
                            if (!IsInstallBrowser())
                            {
                                LinkToDownloadBrowser();
                                return;
                            }
                        }
                        Dictionary<String, Object> dic = new Dictionary<String, Object>();
                        dic["CREATE_PLM_FILE"] = "T";
                        dic["FILE_ID"] = drv["FILE_ID"];
                        // The service prepares the file and answers with its server path and
                        // length; any other number of items counts as a failed download.
                        ArrayList al = CArrayListDataManager.GetArrayList("PLM.rem", dic);
                        if (al.Count == 2)
                        {
                            String serverFilePath = al[0].ToString();
                            int serverFileLength = Convert.ToInt32(al[1]);

                            // The Templates folder with exactly one trailing separator, so the
                            // prefix test below cannot match a sibling folder whose name only
                            // starts the same way.
                            String templateDir = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.Templates)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                            String fileName = Path.GetFullPath(templateDir + drv["FILE_NAME"].ToString());
                            // The row's file name is resolved against that folder. A name that
                            // climbs out of the folder, or resolves to the folder itself, is
                            // refused with the download failure message.
                            if (!fileName.StartsWith(templateDir, StringComparison.OrdinalIgnoreCase) || fileName.Length == templateDir.Length)
                            {
                                CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.DOWNLOADFAIL"]);
                                return;
                            }
                            // Deleting first, and opening the first chunk with Create, keeps an
                            // earlier copy from mixing with the new content.
                            if (File.Exists(fileName))
                            {
                                File.Delete(fileName);
                            }
                            int downloadLength = 1024 * 100;//每次连接下载的长度
                            int length = 0;
                            dic = new Dictionary<String, Object>();
                            dic["GET_PLM_FILE"] = "T";
                            dic["FILE_NAME"] = serverFilePath;
                            FileMode fm = FileMode.Create;

                            //下载文件
                            using (CGuageForm downloadForm = new CGuageForm(ResourceHelper.ResourceManager["KM.KM.UPLOAD"]))
                            {
                                downloadForm.Minimum = 0;
                                // One progress step per chunk: a 250000 byte file with 102400 byte
                                // chunks gives Ceiling(2.44) = 3 steps.
                                downloadForm.Maximum = Convert.ToInt32(Math.Ceiling(serverFileLength / Convert.ToDouble(downloadLength)));
                                downloadForm.Show(this);
                                Application.DoEvents(); 
                                // In that example the offsets are 0, 102400 and 204800, and the
                                // last request asks for only 250000 - 204800 = 45200 bytes. Adding
                                // a full chunk then moves length past the file size, which ends
                                // the loop. A zero-length file makes no request and writes no
                                // file.
                                while (length < serverFileLength)
                                {
                                    dic["OFFSET"] = length;
                                    if (length + downloadLength > serverFileLength)
                                    {
                                        dic["FILE_LENGTH"] = (serverFileLength - length);
                                    }
                                    else
                                    {
                                        dic["FILE_LENGTH"] = downloadLength;
                                    }
                                    string b64str = CStringDataManager.GetString("PLM.rem", dic);
                                    byte[] b64 = Convert.FromBase64String(b64str);
                                    // Each chunk reopens the file; fm is Create only on the first
                                    // pass and Append after that.
                                    using (FileStream fs = new FileStream(fileName, fm, FileAccess.Write))
                                    {
                                        BinaryWriter writer = new BinaryWriter(fs);
                                        writer.Write(b64);
                                        writer.Close();
                                        fs.Close();
                                    }

                                    length += downloadLength;
                                    downloadForm.Value++;
                                    // DoEvents lets the progress form repaint between the blocking
                                    // service calls.
                                    Application.DoEvents(); 
                                    fm = FileMode.Append;
                                }
                            }
                            // The file is opened only after the progress form has been disposed.
                            if (needDefaultSpftware)
                            {   //使用浏览器打开文件
                                Priratec.PLM.Client.Browser browser = new Priratec.PLM.Client.Browser();
                                browser.SetFile(fileName);
                            }
                            else
                            {   //不使用浏览器，以系统默认程序打开文件
                                System.Diagnostics.Process p = new System.Diagnostics.Process();
                                p.StartInfo.FileName = fileName;
                                p.Start();
                            }
                        }
                        else
                        {
                            CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.DOWNLOADFAIL"]);
                        }
                    }
                }
                else
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PLM.SELECT_FILE"]);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service, the file system or the process start is shown as
                // its message; a partly written file stays in the Templates folder.
                CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 判断是否安装浏览器 如果安装返回True 没有安装返回False
        /// </summary>
        /// <returns></returns>
        private bool IsInstallBrowser()
        {
            bool res = false;

            Microsoft.Win32.RegistryKey machine = Microsoft.Win32.Registry.LocalMachine;
            if (machine != null)
            {
                string subkey = string.Empty;
                // With 8-byte pointers the process is 64-bit and looks under the WOW6432Node
                // branch; otherwise it reads the Software branch directly.
                if (System.IntPtr.Size == 8)
                {   // 64-bit machine
                    subkey = @"\WOW6432Node";
                }
                Microsoft.Win32.RegistryKey key = machine.OpenSubKey(@"Software" + subkey + @"\Priratec\PLM\Browser", false);
                if (key != null)
                {
                    object obj = key.GetValue("Path");
                    if (obj != null)
                    {
                        string installpath = key.GetValue("Path").ToString();
                        // The browser counts as installed only when Path is non-empty and a bin
                        // subfolder exists under it; a missing key or value gives false.
                        if (!string.IsNullOrEmpty(installpath) && System.IO.Directory.Exists(installpath + @"\bin"))
                        {
                            res = true;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 连接到下载浏览器的网页
        /// </summary>
        private void LinkToDownloadBrowser()
        {
            // The hint is shown first, then the browser executable is started with a fixed
            // download address. If that executable cannot be started, Process.Start throws, and
            // the callers' catch blocks report it.
            CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PLM.DOWNLOAD_PLM_BROWSER"]);
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "IEXPLORE.EXE";
            p.StartInfo.Arguments = "http://www.plm-vendor.example/cnweb/internet/download/PLMBrowser.exe";
            p.Start();
        }

        /// <summary>
        /// Every selected row is checked before anything is sent. A single row flagged
        /// NEED_LOCAL_SOFT aborts the whole batch and names that file, and a missing browser aborts
        /// it too. With nothing selected, the handler does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataView dv = (this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember] as CurrencyManager).List as DataView;
                ArrayList list = new ArrayList();
                for (int i = 0; i < dv.Count; i++)
                {
                    if (cDataGrid1.IsSelected(i))
                    {
                        if (dv[i]["NEED_LOCAL_SOFT"].ToString().Equals("T"))
                        {
                            //该文件需要本地软件打开，无法使用浏览器进行打印
                            CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PLM.CANNOT_PRINT", dv[i]["FILE_NAME"].ToString()]);
                            return;
                        }
                        else
                        {
                            //需要安装浏览器
                            if (IsInstallBrowser())
                            {
                                list.Add(dv[i]["FILE_ID"].ToString());
                            }
                            else
                            {
                                LinkToDownloadBrowser();
                                return;
                            }
                        }
                    }
                }
                if (list.Count > 0)
                {
                    Dictionary<String, Object> dic = new Dictionary<String, Object>();
                    dic["GET_PLM_PRINT_ID"] = "T";
                    dic["FILE_ID_LIST"] = list;
                    // The service returns one id for the whole batch. Every URL shares that id and
                    // differs only in file_id, and the URLs keep the order of the sorted view.
                    String id = CStringDataManager.GetString("PLM.rem", dic);
                    // The handler path is appended directly, so the SystemAddress setting must
                    // already end with a slash.
                    String host = XmlConfig.AppSettings["SystemAddress"] + "Public/PLMDownload.ashx?login_id=" + LoginUserHelper.LOGINID + "&id=" + id + "&file_id=";
                    Priratec.PLM.Client.Browser browser = new Priratec.PLM.Client.Browser();
                    String[] url = new String[list.Count];
                    for (int i = 0; i < list.Count; i++)
                    {
                        url[i] = host + list[i].ToString();
                    }

                    browser.BatchPrintFile(url);
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
        }

        private void CMPLMPrdtFileList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The current javaw processes are compared with the snapshot taken in the constructor.
            System.Diagnostics.Process[] insPsList = System.Diagnostics.Process.GetProcessesByName("javaw");//取得所有javaw进程
            List<System.Diagnostics.Process> newPsList = new List<System.Diagnostics.Process>();
            foreach (System.Diagnostics.Process np in insPsList)
            {
                if (!_javawBaseline.Contains(np.Id))
                {
                    newPsList.Add(np);
                }
            }
            insPsList = newPsList.ToArray();
            if (insPsList != null && insPsList.Length > 0)
            {//确认后关闭所有相应的进程
                // Yes kills every new javaw process. No cancels the close, so the form stays open
                // until the user agrees or those processes exit.
                if (CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PLM.PRINT_HINT_TEXT"], ResourceCenter.ResourceManager["SYS.PLM.PRINT_HINT_CAPTION"], MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (System.Diagnostics.Process p in insPsList)
                    {
                        p.Kill();
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Designer components are released only on an explicit dispose; the base form then
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with the button panel docked at the bottom and the grid filling the
        /// rest, and wires the Load and FormClosing handlers that drive the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new CPanel();
            this.btnPrint = new CButtonXP();
            this.btnShow = new CButtonXP();
            this.cPanel2 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.btnPrint);
            this.cPanel1.Controls.Add(this.btnShow);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 445);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(796, 42);
            this.cPanel1.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BtnStyle = XPStyle.Silver;
            this.btnPrint.Location = new System.Drawing.Point(704, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(87, 31);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnShow
            // 
            this.btnShow.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnShow.Location = new System.Drawing.Point(609, 5);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(87, 31);
            this.btnShow.TabIndex = 0;
            this.btnShow.Text = "预览";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cDataGrid1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(796, 445);
            this.cPanel2.TabIndex = 1;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.PaintRowNum = true;
            this.cDataGrid1.ResourceID = "SYS.PLM";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.ShowRowHeaderCheckBox = true;
            this.cDataGrid1.Size = new System.Drawing.Size(796, 445);
            this.cDataGrid1.TabIndex = 0;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // CMPLMPrdtFileList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 487);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMPLMPrdtFileList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PLM文件列表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CMPLMPrdtFileList_FormClosing);
            this.Load += new System.EventHandler(this.CMPLMPrdtFileList_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
