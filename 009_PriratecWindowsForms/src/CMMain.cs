/*
 * Keeps a list of site addresses in siteUrl.xml beside the executable, lets the user add, delete,
 * check and save them, and starts ONLINEERP.exe or ONLINEERP64.exe for the chosen site. The
 * constructor builds the siteUrl table, loads the file, makes every address end with "/", adds a
 * site address passed in if it is not yet listed, and moves the binding source to the address to
 * preselect. The grid and SelectedAddress both go through bsUrl, so the current row is what the
 * default and start buttons test with CheckAddress before writing SystemAddress through
 * ConfigHelper. Every visible string comes from R, which picks a resource set by the thread's UI
 * culture.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Priratec.Windows.Forms.Properties;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Launcher.Tests")]

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 線上ERP啟動視窗：維護站台清單(siteUrl.xml)，選擇站台後啟動 ONLINEERP.exe。
    /// </summary>
    public class CMMain : Form
    {
        /// <summary>
        /// Folder of the executing assembly: siteUrl.xml is read and written here, and the ERP
        /// executable is started from here with it as working directory.
        /// </summary>
        private string _folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private DataSet _dsUrl = new DataSet();
        internal BindingSource bsUrl = new BindingSource();
        internal DataGridView dgUrlList = new DataGridView();
        internal CheckBox chk64 = new CheckBox();
        internal Button btnStart;

        /// <param name="canStart">false 時(-R，由 ONLINEERP 叫出修改站台)不提供啟動</param>
        /// <param name="siteUrl">由 onlineerp:// 協定傳入的站台位址</param>
        public CMMain(bool canStart, string siteUrl)
        {
            DataTable dt = new DataTable("siteUrl");
            dt.Columns.Add("UrlName", typeof(string));
            dt.Columns.Add("UrlAdr", typeof(string));
            dt.Columns["UrlAdr"].DefaultValue = "http://";
            _dsUrl.Tables.Add(dt);
            // With no file the table stays empty and only a passed-in address can appear.
            if (File.Exists(SiteFile))
            {
                _dsUrl.ReadXml(SiteFile);
            }
            foreach (DataRow row in dt.Rows)
            {
                if (!row["UrlAdr"].ToString().EndsWith("/"))
                    row["UrlAdr"] = row["UrlAdr"].ToString() + "/";
            }
            // Marks the loaded and normalised rows Unchanged, so btnSave_Click only tests rows the
            // user adds or edits later.
            _dsUrl.AcceptChanges();

            string address = String.IsNullOrEmpty(siteUrl) ? ConfigHelper.AppSettings["SystemAddress"] : siteUrl;
            // Single quotes are doubled for the filter expression, e.g. a'b is matched as 'a''b'.
            // An unlisted address is added with an empty name after AcceptChanges, so it stays
            // Added and is tested on save.
            if (!String.IsNullOrEmpty(siteUrl) && dt.Select("UrlAdr = '" + siteUrl.Replace("'", "''") + "'").Length == 0)
            {
                dt.Rows.Add("", siteUrl);
            }
            bsUrl.DataSource = dt;
            if (!String.IsNullOrEmpty(address))
            {
                // Exact match on UrlAdr; when no row matches, the position is left where the
                // binding source put it.
                int index = bsUrl.Find("UrlAdr", address);
                if (index >= 0) bsUrl.Position = index;
            }

            Text = R("FORM_TITLE");
            ClientSize = new Size(560, 340);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            Controls.Add(new Label { Text = R("ADDRESS_CHOOSE"), Location = new Point(10, 10), AutoSize = true });
            dgUrlList.Location = new Point(10, 32);
            dgUrlList.Size = new Size(540, 190);
            dgUrlList.AutoGenerateColumns = false;
            dgUrlList.AllowUserToAddRows = false;
            dgUrlList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgUrlList.MultiSelect = false;
            dgUrlList.RowHeadersVisible = false;
            // Columns are bound by DataPropertyName because AutoGenerateColumns is off.
            dgUrlList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "UrlName", HeaderText = R("SITE_NAME"), Width = 150 });
            dgUrlList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "UrlAdr", HeaderText = R("SITE_ADR"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgUrlList.DataSource = bsUrl;
            Controls.Add(dgUrlList);

            AddButton("BTN_NEW", 10, 230, btnNew_Click);
            AddButton("BTN_DEL", 100, 230, btnDel_Click);
            AddButton("BTN_SAVE", 190, 230, btnSave_Click);
            AddButton("SET_DEFAULT", 280, 230, btnDefault_Click).Width = 120;
            chk64.Text = R("ENABLE_64");
            chk64.Location = new Point(10, 265);
            chk64.AutoSize = true;
            Controls.Add(chk64);
            btnStart = AddButton("BTN_START", 370, 300, btnStart_Click);
            // False when opened only to edit the site list, so nothing can be started from this
            // window.
            btnStart.Enabled = canStart;
            AddButton("BTN_CLOSE", 460, 300, (s, e) => Close());
        }

        private string SiteFile { get { return Path.Combine(_folder, "siteUrl.xml"); } }

        internal string SelectedAddress
        {
            // Null when the list has no current row; otherwise the trimmed address of that row.
            get { return bsUrl.Current == null ? null : ((DataRowView)bsUrl.Current)["UrlAdr"].ToString().Trim(); }
        }

        /// <summary>
        /// 選取的位址寫入 Config.xml 的 SystemAddress(ONLINEERP 先讀此位址)
        /// </summary>
        private void SaveSystemAddress()
        {
            // The stored address always ends with "/"; SaveSettings then writes the configuration.
            ConfigHelper.AppSettings["SystemAddress"] = SelectedAddress.EndsWith("/") ? SelectedAddress : SelectedAddress + "/";
            ConfigHelper.SaveSettings();
        }

        /// <summary>
        /// 依目前的 UI 語系取字串(zh-TW、en-US，其餘用簡體)
        /// </summary>
        internal static string R(string name)
        {
            ResourceManager rm;
            // "zh-TW" and "en-US" get their own resources; any other culture, e.g. "ja-JP", falls
            // back to Resources_ZH.
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "zh-TW":
                    rm = Resources_TW.ResourceManager;
                    break;
                case "en-US":
                    rm = Resources_EN.ResourceManager;
                    break;
                default:
                    rm = Resources_ZH.ResourceManager;
                    break;
            }
            return rm.GetString(name);
        }

        /// <summary>
        /// 檢查位址：空白或連不上時傳回錯誤訊息，可用時傳回 null
        /// </summary>
        internal static string CheckAddress(string address)
        {
            // Null, empty and all-blank addresses fail before any network call.
            if (String.IsNullOrEmpty(address) || address.Trim().Length == 0)
            {
                return R("ADDRESS_EMPTY");
            }
            try
            {
                // Waits at most 10 seconds; any exception, from an invalid or non-HTTP address, a
                // lookup failure, a timeout or an error status, is reported as ADDRESS_CONN_FAIL.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address.Trim());
                request.Timeout = 10000;
                // The response is closed at once, since only reaching the address matters.
                request.GetResponse().Close();
                return null;
            }
            catch (Exception)
            {
                return R("ADDRESS_CONN_FAIL");
            }
        }

        private Button AddButton(string name, int x, int y, EventHandler click)
        {
            Button btn = new Button { Text = R(name), Location = new Point(x, y), Size = new Size(85, 26) };
            btn.Click += click;
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// 檢查選取的位址，不可用時顯示訊息
        /// </summary>
        private bool CheckSelected()
        {
            // Commits a cell still being edited, so the address tested is the one on screen.
            dgUrlList.EndEdit();
            bsUrl.EndEdit();
            string message = CheckAddress(SelectedAddress);
            if (message != null)
            {
                MessageBox.Show(message, Text);
            }
            return message == null;
        }

        internal void btnNew_Click(object sender, EventArgs e)
        {
            _dsUrl.Tables[0].Rows.Add(_dsUrl.Tables[0].NewRow());
            bsUrl.Position = bsUrl.Count - 1;
        }

        internal void btnDel_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only when there is a current row to remove.
            if (bsUrl.Current != null && MessageBox.Show(R("DELETE_COMFIRM"), Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bsUrl.RemoveCurrent();
            }
        }

        internal void btnSave_Click(object sender, EventArgs e)
        {
            dgUrlList.EndEdit();
            bsUrl.EndEdit();
            foreach (DataRow row in _dsUrl.Tables[0].Rows)
            {
                // Deleted rows are skipped, since their current values cannot be read, and
                // Unchanged rows are not tested again.
                if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                {
                    string address = row["UrlAdr"].ToString().Trim();
                    string message = CheckAddress(address);
                    if (message != null)
                    {
                        // Stops at the first row that fails, selects it and writes nothing to the
                        // file; rows before it keep their added slash but stay pending.
                        bsUrl.Position = bsUrl.Find("UrlAdr", row["UrlAdr"]);
                        MessageBox.Show(message, Text);
                        return;
                    }
                    row["UrlAdr"] = address.EndsWith("/") ? address : address + "/";
                }
            }
            // Drops deleted rows and marks the rest Unchanged before writing, so the file holds
            // just the rows now shown.
            _dsUrl.AcceptChanges();
            _dsUrl.WriteXml(SiteFile);
        }

        internal void btnDefault_Click(object sender, EventArgs e)
        {
            if (CheckSelected())
            {
                SaveSystemAddress();
            }
        }

        internal void btnStart_Click(object sender, EventArgs e)
        {
            if (CheckSelected())
            {
                SaveSystemAddress();
                Process process = new Process();
                // The check box picks the 64-bit executable; either one runs with the launcher's
                // folder as working directory.
                process.StartInfo.FileName = Path.Combine(_folder, chk64.Checked ? "ONLINEERP64.exe" : "ONLINEERP.exe");
                process.StartInfo.WorkingDirectory = _folder;
                process.Start();
                // The launcher closes right after starting the process and does not wait for it.
                Close();
            }
        }
    }
}
