namespace Priratec.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Web.Security;
    using Microsoft.Win32;

    /// <summary>
    /// Dialog that manages site addresses and environment checks. Its state lives in the shared
    /// fields below and is built up on Load before the buttons use it.
    /// </summary>
    public class CMEnvironment : CDialogForm
    {
        /// <summary>
        /// Current site address. CheckSystemAddress gives it a trailing "/" on success and clears
        /// it to empty on failure; SaveInfo and the local MDAC link read it as they find it.
        /// </summary>
        private string _address;
        /// <summary>
        /// Settings parsed from the server's Version.xml by the last successful CheckSystemAddress.
        /// It is a struct, so before any check its string members are null.
        /// </summary>
        private VersionInfo _versionInfo;
        /// <summary>
        /// Local .NET and MDAC versions read from the registry on Load.
        /// </summary>
        private OperatorInfo _operatorInfo;
        /// <summary>
        /// Holds the single "siteUrl" table that the grid binds to and that is read from and
        /// written to siteUrl.xml.
        /// </summary>
        private System.Data.DataSet _dsUrl;
        /// <summary>
        /// 必要的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private DataGridView dgUrlList;
        private CButtonXP btnAdd;
        private CButtonXP btnDel;
        private CLabel lblMessage;
        private DataGridViewTextBoxColumn UrlName;
        private DataGridViewTextBoxColumn UrlAdr;

        public CMEnvironment()
        {
            //
            // Windows 窗體設計工具支援的必要項
            //
            InitializeComponent();
        }

        /// <summary>
        /// Downloads and runs the MDAC installer from the site's Tools folder; the concatenation
        /// relies on _address already ending in "/".
        /// </summary>
        private void lblStep2LocalFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            InstallMDAC(_address + "Tools/mdac.exe");
        }

        private void lblStep2MSFile_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Runs only when the last Version.xml gave a non-empty MSMDAC Url; otherwise the click
            // does nothing.
            if (_versionInfo.MSMDACUrl != null && _versionInfo.MSMDACUrl.Length > 0)
            {
                InstallMDAC(_versionInfo.MSMDACUrl);
            }
        }
        /// <summary>
        /// The table must exist before StepShow, because ReadXml there fills this schema.
        /// </summary>
        private void Environment_Load(object sender, System.EventArgs e)
        {
            // Only the two designer columns appear; they bind to the table through their
            // DataPropertyName values "UrlName" and "UrlAdr".
            dgUrlList.AutoGenerateColumns = false;
            _dsUrl = new System.Data.DataSet();
            System.Data.DataTable dt = new System.Data.DataTable("siteUrl");
            dt.Columns.Add("UrlName", typeof(string));
            dt.Columns.Add("UrlAdr", typeof(string));
            _dsUrl.Tables.Add(dt);
            // Rows added with btnAdd start with this prefix, which the cell-edit check treats as
            // an empty address.
            _dsUrl.Tables["siteUrl"].Columns["UrlAdr"].DefaultValue = "http://";

            StepShow();

            _operatorInfo = new OperatorInfo();
            _operatorInfo.DotNetVer =  GetSysDotNetVer();
            _operatorInfo.MDACVer = GetSysMDACVer();
        }

        /// <summary>
        /// Fills the grid from siteUrl.xml and the clipboard, then selects the row whose address
        /// equals the saved SystemAddress.
        /// </summary>
        private void StepShow() 
        {
            string xmlSiteUrl = System.Windows.Forms.Application.StartupPath + @"\siteUrl.xml";
            if (System.IO.File.Exists(xmlSiteUrl))
            {
                _dsUrl.ReadXml(xmlSiteUrl);
                // Marks loaded rows unchanged, so the Delete calls below only mark rows and leave
                // the collection intact during the foreach.
                _dsUrl.AcceptChanges();
            }
            IDataObject clipObj = System.Windows.Forms.Clipboard.GetDataObject();
            string clipData="";
            // Windows always hands back a data object; Mono gives null while nothing is on the clipboard.
            if (clipObj != null && clipObj.GetDataPresent(System.Windows.Forms.DataFormats.Text))
            {
                clipData = (string)clipObj.GetData(System.Windows.Forms.DataFormats.Text);

                if (clipData.IndexOf("Login.aspx") > 0 && clipData.IndexOf("http://") == 0)//连接地址
                {
                    clipData = clipData.Replace("Login.aspx", "");
                    // Removes any existing row with the same address, so after AcceptChanges the
                    // clipboard address appears only once.
                    foreach (System.Data.DataRow row in _dsUrl.Tables[0].Rows)
                    {
                        if (row["UrlAdr"].ToString() == clipData)
                        {
                            row.Delete();
                        }
                    }
                    _dsUrl.AcceptChanges();

                    System.Data.DataRow urlRow = _dsUrl.Tables[0].NewRow();
                    urlRow["UrlName"] = "默认";
                    urlRow["UrlAdr"] = clipData;
                    // The inserted row goes at index 0, so it is listed first.
                    _dsUrl.Tables[0].Rows.InsertAt(urlRow, 0);
                }
            }

            dgUrlList.DataSource = _dsUrl.Tables[0];

            string address = GetWebAddress();

            // If no address is saved, the grid keeps its default selection.
            if (address != null && address.Length > 0)
            {
                for (int i = 0; i < dgUrlList.RowCount; i++)
                {
                    if (dgUrlList.Rows[i].Cells[1].Value.ToString() == address)
                    {
                        dgUrlList.Rows[i].Selected = true;
                    }
                    else
                    {
                        dgUrlList.Rows[i].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when version1 is at least version2, using only the first two dot-separated
        /// numbers. For example, "2.0.50727" vs "1.1" gives 2 &gt; 1, so true; "2.0" vs "2.1" gives
        /// 0 &lt; 1, so false. Fewer than two parts gives false, and a non-numeric part makes
        /// int.Parse throw.
        /// </summary>
        private bool CompareVersion(string version1, string version2)
        {
            string[] ver1 = version1.Split('.');
            string[] ver2 = version2.Split('.');
            bool result = false;

            if (ver1.Length >= 2 && ver2.Length >= 2)
            {
                int verHigh1 = int.Parse(ver1[0]);
                int verLow1 = int.Parse(ver1[1]);
                int verHigh2 = int.Parse(ver2[0]);
                int verLow2 = int.Parse(ver2[1]);

                if (verHigh1 > verHigh2 || (verHigh1 == verHigh2 && verLow1 >= verLow2))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Lists the .NET versions named by the subkeys of
        /// HKLM\SOFTWARE\Microsoft\.NETFramework\policy. For example, "v2.0" becomes "2.0".
        /// </summary>
        private List<string> GetSysDotNetVer()
        {
            List<string> ver = new List<string>();
            try
            {
                string[] verKey = { };
                Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine;
                // OpenSubKey returns null for a missing key, so the chained call throws and the
                // empty catch returns an empty list.
                verKey = hklm.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey(".NETFramework").OpenSubKey("policy").GetSubKeyNames();
                foreach (string ss in verKey)
                {
                    if (ss.IndexOf("v") >= 0 && ss.IndexOf(".") >= 0)
                    {
                        // Substring(1) drops the first character whether or not that character is
                        // the "v".
                        ver.Add(ss.Substring(1));
                    }
                }
            }
            catch
            {
            }
            return ver;
        }


        /// <summary>
        /// Returns the FullInstallVer value under HKLM\SOFTWARE\Microsoft\DataAccess. A missing
        /// key, or a value that is not a string, leaves the result empty because the exception is
        /// swallowed.
        /// </summary>
        private string GetSysMDACVer()
        {
            string ver = string.Empty;
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                ver = (string)hklm.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("DataAccess").GetValue("FullInstallVer", "");
            }
            catch
            {
            }
            return ver;
        }



        /// <summary>
        /// Downloads through the DownLoad dialog into a fixed file in the Templates folder, runs it
        /// with the -Q argument and waits for it to exit. The file is then deleted whether or not
        /// the download or run succeeded.
        /// </summary>
        private void InstallDotNetFx(string remotingFile)
        {
            // Lets pending paint messages run before the blocking dialog and process wait.
            Application.DoEvents();
            string localFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Templates) + @"\dotnetfx.exe";

            using (DownLoad dl = new DownLoad())
            {
                Application.DoEvents();
                dl.RemotingFile = remotingFile;
                dl.LocalFile = localFile;
                if (dl.ShowDialog() == DialogResult.OK)
                {
                    using (System.Diagnostics.Process pc = new System.Diagnostics.Process())
                    {
                        pc.StartInfo.FileName = localFile;
                        pc.StartInfo.Arguments = "-Q";
                        pc.Start();
                        // Waiting matters, because deleting the file while the installer still
                        // runs would fail or cut it off.
                        pc.WaitForExit();
                        pc.Close();

                    }
                }
            }
            if (System.IO.File.Exists(localFile))
            {
                System.IO.File.Delete(localFile);
            }
        }

        /// <summary>
        /// Works the same way as InstallDotNetFx, but stores the download as mdac.exe.
        /// </summary>
        private void InstallMDAC(string remotingFile)
        {
            Application.DoEvents();
            string localFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Templates) + @"\mdac.exe";
            using (DownLoad dl = new DownLoad())
            {
                Application.DoEvents();
                dl.RemotingFile = remotingFile;
                dl.LocalFile = localFile;
                if (dl.ShowDialog() == DialogResult.OK)
                {
                    using (System.Diagnostics.Process pc = new System.Diagnostics.Process())
                    {
                        pc.StartInfo.FileName = localFile;
                        pc.StartInfo.Arguments = "-Q";
                        pc.Start();
                        pc.WaitForExit();
                        pc.Close();
                    }
                }
            }
            if (System.IO.File.Exists(localFile))
            {
                System.IO.File.Delete(localFile);
            }
        }

        /// <summary>
        /// Returns the saved SystemAddress, or an empty string when the setting is missing or
        /// empty.
        /// </summary>
        private string GetWebAddress()
        {
            string address = string.Empty;
            if (!string.IsNullOrEmpty(ConfigHelper.AppSettings["SystemAddress"]))
            {
                address = ConfigHelper.AppSettings["SystemAddress"];
            }
            return address;
        }

        /// <summary>
        /// Persists _address as it is, so callers must have run a successful CheckSystemAddress
        /// first.
        /// </summary>
        private void SaveInfo()
        {
            ConfigHelper.AppSettings["SystemAddress"] = _address;
            ConfigHelper.SaveSettings();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Acts on the first selected row; MultiSelect is off, so there is at most one. An empty
        /// address still counts as handled, so only the empty-address message is shown and not the
        /// select-a-site message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string xmlSiteUrl = System.Windows.Forms.Application.StartupPath + @"\siteUrl.xml";
            bool load = false;
            for (int i=0;i<dgUrlList.RowCount;i++)
            {
                if (dgUrlList.Rows[i].Selected)
                {
                    // Writes the trimmed address back to the cell, so the saved XML holds the
                    // trimmed form too.
                    dgUrlList.Rows[i].Cells[1].Value = dgUrlList.Rows[i].Cells[1].Value.ToString().Trim();
                    _address = dgUrlList.Rows[i].Cells[1].Value.ToString();
                    if (String.IsNullOrEmpty(_address))
                    {
                        string mess = "";
                        if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                        {
                            mess = "請輸入站點地址！";
                        }
                        else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                        {
                            mess = "Please input website address！";
                        }
                        else
                        {
                            mess = "请输入站点地址！";
                        }
                        CMessageBox.Show(mess, "", MessageBoxButtons.OK);
                    }
                    else
                    {
                        if (!_address.EndsWith("/"))
                        {
                            _address = _address + "/";
                            // Stores the slash-terminated form in the grid, which makes the later
                            // match in StepShow against the saved setting work.
                            dgUrlList.Rows[i].Cells[1].Value = _address;                            
                        }
                        if (CheckSystemAddress(_address))
                        {
                            string mess = "" ;
                            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                            {
                                mess = "站點連接成功！";
                            }
                            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                            {
                                mess = "Connect success！";
                            }
                            else
                            {
                                mess = "站点连接成功！";
                            }
                            CMessageBox.Show(mess);
                            SaveInfo();
                            // On a failed check DialogResult is left unchanged, so a modal dialog
                            // stays open for another try.
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;

                            if (System.IO.File.Exists(xmlSiteUrl))
                            {
                                System.IO.File.Delete(xmlSiteUrl);
                            }
                            // Writes every row of the table, including the normalized address just
                            // edited, replacing the old file.
                            _dsUrl.WriteXml(xmlSiteUrl);
                        }
                    }
                    load = true;
                    break;
                }
            }

            if (!load)
            {
                string mess = "";
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                {
                    mess = "請選擇一個站點地址！";
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                {
                    mess = "Please select one website！";
                }
                else
                {
                    mess = "请选择一个站点地址！";
                }
                CMessageBox.Show(mess, "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Checks an address as soon as its cell edit ends, and marks the row with ErrorText when
        /// the site cannot be reached.
        /// </summary>
        private void dgUrlList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == 1) //地址单元格修改
            {
                if (dgUrlList.Rows[e.RowIndex].Cells[1].Value != null)
                {
                    _address = dgUrlList.Rows[e.RowIndex].Cells[1].Value.ToString();

                    if (string.IsNullOrEmpty(_address) || _address.ToLower() == "http://")
                    {
                        string mess = "";
                        if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                        {
                            mess = "請輸入站點地址！";
                        }
                        else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                        {
                            mess = "Please input website address！";
                        }
                        else
                        {
                            mess = "请输入站点地址！";
                        }
                        CMessageBox.Show(mess, "", MessageBoxButtons.OK);
                        return;
                    }

                    lblMessage.Visible = true;
                    // Lets lblMessage paint before CheckSystemAddress blocks on the network load.
                    Application.DoEvents();

                    // On failure CheckSystemAddress has already shown its own message box; this
                    // adds the row error marker as well.
                    if (!CheckSystemAddress(_address))
                    {
                        string mess = "";
                        if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                        {
                            mess = "站點地址輸入錯誤或暫時無法連接！";
                        }
                        else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                        {
                            mess = "Website address error or connect failed！";
                        }
                        else
                        {
                            mess = "站点地址输入错误或暂时无法连接！";
                        }
                        dgUrlList.Rows[e.RowIndex].ErrorText = mess;
                    }
                    else
                    {
                        dgUrlList.Rows[e.RowIndex].ErrorText = string.Empty;
                    }

                    lblMessage.Visible = false;
                }
            }
        }

        private bool CheckSystemAddress(string SystemAddress)
        {
            try
            {
                _address = SystemAddress;

                if (_address.LastIndexOf("/") != _address.Length - 1)
                {
                    _address += "/";
                }

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, DTDs and external entities in the document are not fetched.
                doc.XmlResolver = null;
                doc.Load(_address + "Version.xml");

                System.Xml.XmlNodeList nodes = doc.DocumentElement.ChildNodes;

                _versionInfo = new VersionInfo();

                foreach (System.Xml.XmlNode node in nodes)
                {
                    // Child elements with other names are ignored. A listed element that lacks its
                    // attribute throws a NullReferenceException, which the catch reports as a
                    // failed check.
                    switch (node.Name)
                    {
                        case "DotNet":
                            _versionInfo.DotNetVer = node.Attributes["Version"].Value;
                            break;
                        case "MDAC":
                            // True only for the exact value "T"; any other text, including "t",
                            // gives false.
                            _versionInfo.MDACRequire = node.Attributes["Require"].Value == "T";
                            _versionInfo.MDACVer = node.Attributes["Version"].Value;
                            break;
                        case "MSMDAC":
                            _versionInfo.MSMDACUrl = node.Attributes["Url"].Value;
                            break;
                        case "MSDotNet":
                            _versionInfo.MSDotNetUrl = node.Attributes["Url"].Value;
                            break;
                        case "CookieFile":
                            _versionInfo.CookieFile = node.Attributes["Url"].Value;
                            break;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Clears the shared address, so a following SaveInfo would store an empty value.
                _address = string.Empty;
                string mess = "";
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                {
                    mess = "站點地址輸入錯誤或暫時無法連接！";
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                {
                    mess = "Website address error or connect failed！";
                }
                else
                {
                    mess = "站点地址输入错误或暂时无法连接！";
                }
                CMessageBox.Show(mess + "\r\n" + ex.Message, "",MessageBoxButtons.OK);
                return false;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.BindingContext[dgUrlList.DataSource].AddNew();//新增数据
            this.BindingContext[dgUrlList.DataSource].EndCurrentEdit();//保存数据
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (_dsUrl.Tables[0].Rows.Count > 0)//删除数据
            {
                string mess = "";
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "zh-tw")
                {
                    mess = "確定要刪除選擇的記錄？";
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().ToLower() == "en-us")
                {
                    mess = "Want to delete？";
                }
                else
                {
                    mess = "确定要删除选择的记录吗？";
                }
                if (CMessageBox.Show(mess, "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {

                    // Grid index i is used as the table row index. This holds because both columns
                    // are NotSortable and AcceptChanges removes deleted rows from the table.
                    for (int i = 0; i < dgUrlList.RowCount; i++)
                    {
                        if (dgUrlList.Rows[i].Selected)
                        {
                            _dsUrl.Tables[0].Rows[i].Delete();
                            break;
                        }
                    }                    
                    // Removes the deleted row from the table at once, so it is not written out
                    // with a Deleted state later.
                    _dsUrl.AcceptChanges();
                }
            }             
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗體設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMEnvironment));
            this.dgUrlList = new DataGridView();
            this.UrlName = new DataGridViewTextBoxColumn();
            this.UrlAdr = new DataGridViewTextBoxColumn();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.btnDel = new CButtonXP();
            this.btnAdd = new CButtonXP();
            this.lblMessage = new CLabel();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUrlList)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.lblMessage);
            this.panButton.Controls.Add(this.btnAdd);
            this.panButton.Controls.Add(this.btnDel);
            this.panButton.Controls.Add(this.btnOK);
            this.panButton.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.dgUrlList);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // dgUrlList
            // 
            this.dgUrlList.AllowUserToAddRows = false;
            this.dgUrlList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgUrlList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUrlList.Columns.AddRange(new DataGridViewColumn[] {
            this.UrlName,
            this.UrlAdr});
            resources.ApplyResources(this.dgUrlList, "dgUrlList");
            this.dgUrlList.MultiSelect = false;
            this.dgUrlList.Name = "dgUrlList";
            this.dgUrlList.RowTemplate.Height = 23;
            this.dgUrlList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgUrlList.CellEndEdit += new DataGridViewCellEventHandler(this.dgUrlList_CellEndEdit);
            // 
            // UrlName
            // 
            this.UrlName.DataPropertyName = "UrlName";
            resources.ApplyResources(this.UrlName, "UrlName");
            this.UrlName.Name = "UrlName";
            this.UrlName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UrlAdr
            // 
            this.UrlAdr.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.UrlAdr.DataPropertyName = "UrlAdr";
            resources.ApplyResources(this.UrlAdr, "UrlAdr");
            this.UrlAdr.Name = "UrlAdr";
            this.UrlAdr.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Silver;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnDel
            // 
            this.btnDel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Azure;
            this.lblMessage.BorderColor = System.Drawing.Color.Empty;
            this.lblMessage.ForeColor = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.UseCompatibleTextRendering = true;
            // 
            // CMEnvironment
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMEnvironment";
            this.Load += new EventHandler(this.Environment_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgUrlList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Local environment versions gathered on Load: the .NET policy versions and the MDAC
        /// FullInstallVer string.
        /// </summary>
        private struct OperatorInfo
        {
            private List<string> _dotNetVer;
            public List<string> DotNetVer
            {
                get { return _dotNetVer; }
                set { _dotNetVer = value; }
            }

            private string _mdacVer;
            public string MDACVer
            {
                get { return _mdacVer; }
                set { _mdacVer = value; }
            }
        }
    }

    /// <summary>
    /// Values read from the server's Version.xml: .NET and MDAC versions, whether MDAC is required,
    /// download URLs and the CookieFile Url. Members whose element was absent stay null or false.
    /// </summary>
    internal struct VersionInfo
    {
        private string _dotNetVer;
        private string _mdacVer;
        private bool _mdacRequire;
        private string _msDotNetUrl;
        private string _msMDACUrl;
        private string _cookieFile;

        public string DotNetVer
        {
            get { return _dotNetVer; }
            set { _dotNetVer = value; }
        }

        public string MDACVer
        {
            get { return _mdacVer; }
            set { _mdacVer = value; }
        }

        public bool MDACRequire
        {
            get { return _mdacRequire; }
            set { _mdacRequire = value; }
        }

        public string MSDotNetUrl
        {
            get
            {
                return _msDotNetUrl;
            }
            set
            {
                _msDotNetUrl = value;
            }
        }

        public string MSMDACUrl
        {
            get
            {
                return _msMDACUrl;
            }
            set
            {
                _msMDACUrl = value;
            }
        }

        public string CookieFile
        {
            get
            {
                return _cookieFile;
            }
            set
            {
                _cookieFile = value;
            }
        }
    }



}
