/*
 * Supports user-defined fields on a form: it moves field files to and from the Define.rem
 * endpoint, searches the control tree for grids and containers, adds context-menu entries that
 * open the field editors, and checks required fields before a save. The head and body table names,
 * the loaded _defineDataSet and the field-info lists are shared by most methods here. Setup4NonKey
 * or CustomGetDefineData must set these before the menu handlers, ConvertParameterSqlString or
 * CheckControlEmpty read them. File transfers name their record by the primary key that
 * GetPKFieldValue returns for the bound table. GetSysDefineData copies define-field values from a
 * source program's records into the caller's rows.
 */
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Design;
using Priratec.Global;
using Priratec.Interface;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public sealed partial class DefineSetup : Component
    {
        /// <summary>
        /// Fetches the file stored in a field of the current record and writes it to disk. With no
        /// saveFilePath it writes a uniquely named copy in the temp folder and opens it; otherwise
        /// it overwrites saveFilePath. Nothing happens when no primary key is found or the reply
        /// holds no bytes.
        /// </summary>
        void DownloadFile(string saveFilePath, CTextBox4Button textBox)
        {
            string pkField = "";
            string pkValue = "";
            // The text box Tag holds "table|field". For example "TF_X|PIC" gives table "TF_X" and
            // field "PIC", so the Tag needs at least one '|'.
            string tableName = textBox.Tag.ToString().Split(new char[] { '|' })[0];
            string field = textBox.Tag.ToString().Split(new char[] { '|' })[1];

            // The out values name the current row's key columns and values, and an empty key field
            // means there is no record to ask for.
            GetPKFieldValue(tableName, out pkField, out pkValue);

            if (!string.IsNullOrEmpty(pkField))
            {
                Dictionary<string, object> _Params = new Dictionary<string, object>();
                _Params.Add("GETPIC", "");
                _Params["TABLE_NAME"] = tableName;
                _Params["FIELD_NAME"] = field;
                _Params["PK_FIELDS"] = pkField;
                _Params["PK_VALUES"] = pkValue;
                // The reply is a Base64 string. An empty reply decodes to a zero-length array,
                // which the length check below skips.
                byte[] bytes = Convert.FromBase64String(CStringDataManager.GetString("Define.rem", _Params));

                if (bytes != null && bytes.Length > 0)
                {
                    MemoryStream memoryStream = new MemoryStream(bytes);
                    BinaryReader binaryReader = new BinaryReader(memoryStream);
                    string savePath = "";
                    if (string.IsNullOrEmpty(saveFilePath))
                    {
                        // The temp copy keeps the text box's file name. GetNewPathForDupes adds a
                        // "(n)" suffix so an existing temp file is not replaced.
                        savePath = GetNewPathForDupes(Path.Combine(Path.GetTempPath(), Path.GetFileName(textBox.Text)));
                    }
                    else
                    {
                        savePath = saveFilePath;
                    }

                    // FileMode.CreateNew throws if the file exists, so any existing file at the
                    // target path is removed first.
                    if (File.Exists(savePath)) File.Delete(savePath);
                    FileStream outStream = new FileStream(savePath, FileMode.CreateNew);
                    BinaryWriter swOut = new BinaryWriter(outStream);
                    // Copies in 1024-byte blocks. ReadBytes returns an empty array at the end of
                    // the stream, which ends the loop.
                    while (true)
                    {
                        byte[] data2 = binaryReader.ReadBytes(1024);
                        if (data2.Length <= 0) break;
                        swOut.Write(data2);
                        swOut.Flush();
                    }
                    binaryReader.Close();
                    memoryStream.Close();
                    swOut.Close();
                    outStream.Close();
                    // Only the temp copy is opened with the shell's associated program. An
                    // explicit save path is written and left closed.
                    if (string.IsNullOrEmpty(saveFilePath))
                    {
                        Process.Start(savePath);
                    }

                }
            }
        }
        /// <summary>
        /// Returns the path unchanged when no file exists there. Otherwise it tries numbered names,
        /// so "a.pdf" becomes "a(1).pdf", then "a(2).pdf", and it returns the first free one.
        /// </summary>
        private string GetNewPathForDupes(string path)
        {
            string directory = Path.GetDirectoryName(path);
            string filename = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            int copyNumber = 1;
            string newPath = path;
            while (File.Exists(newPath))
            {
                string tempFileName = string.Format("{0}({1}){2}", filename, copyNumber, extension);
                newPath = Path.Combine(directory, tempFileName);
                copyNumber++;
            }
            return newPath;
        }

        /// <summary>
        /// The menu item's Tag carries the file text box. An empty path makes UpdateFile clear the
        /// stored file instead of uploading one.
        /// </summary>
        private void FileMenuItems3_Click(object sender, EventArgs e)
        {
            UpdateFile(((MenuItem)sender).Tag as CTextBox4Button, "");
            
        }
       
        /// <summary>
        /// Uploads the file at filePath into the record's field, or clears the field when filePath
        /// is empty. On a "T" reply it updates the text box and the bound row's FILE__ column. Any
        /// other reply is shown as a failure.
        /// </summary>
        void UpdateFile(CTextBox4Button textBox, string filePath)
        {
            string file = "";
            // Only the bare file name is sent and shown, never the full local path.
            if (!string.IsNullOrEmpty(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                file = fileInfo.Name;
            }


            string pkField = "";
            string pkValue = "";

            string tableName = textBox.Tag.ToString().Split(new char[] { '|' })[0];
            string field = textBox.Tag.ToString().Split(new char[] { '|' })[1];

            GetPKFieldValue(tableName, out pkField, out pkValue);

            // Without a primary key for the bound table nothing is sent and no message appears.
            if (!string.IsNullOrEmpty(pkField))
            {
                Dictionary<string, object> _Params = new Dictionary<string, object>();

                _Params.Add("SAVEPIC", "");
                _Params.Add("FILE_NAME", file);
                _Params.Add("TABLE_NAME", tableName);
                _Params.Add("FIELD_NAME", field);
                _Params.Add("PK_FIELDS", pkField);
                _Params.Add("PK_VALUES", pkValue);


                string RetString = "";

                // The empty-path branch sends no data, and its success message is the delete
                // message.
                if (string.IsNullOrEmpty(filePath))
                {
                    RetString = (string)CObjectDataManager.UpdateObject("Define.rem", null, _Params);
                }
                else
                {
                    StreamReader sr = new StreamReader(filePath);
                    // The buffer is sized from the stream length and filled by one Read call, then
                    // sent as Base64 with the file name in FILE_NAME.
                    long fileLength = sr.BaseStream.Length;
                    byte[] picData = new byte[fileLength];
                    BinaryReader br = new BinaryReader(sr.BaseStream);
                    br.Read(picData, 0, (int)fileLength);
                    br.Close();
                    sr.Close();
                    RetString = CStringDataManager.UpdateString("Define.rem", Convert.ToBase64String(picData), _Params);
                }




                // "T" is the only reply treated as success.
                if (RetString == "T")
                {
                    CMessageBox.Show(string.IsNullOrEmpty(filePath) ? ResourceHelper.ResourceManager["COMMON.HINT.DELETE_SUCESS"] : ResourceHelper.ResourceManager["COMMON.HINT.SAVE_SUCESS"]);
                    // After a delete the file name is empty, so the text box is cleared.
                    textBox.Text = file;
                    // The row's FILE__ plus field column mirrors the stored file name.
                    // EndCurrentEdit commits that change to the bound row.
                    CurrencyManager cm = GetCurrencyManager(tableName);
                    if (cm != null)
                    {
                        ((DataRowView)cm.Current)["FILE__" + field] = file;
                        cm.EndCurrentEdit();
                    }
                   
                }
                else
                {
                    // A "NODATA" reply means the record was not found, and a fixed message
                    // replaces it. Any other reply text is shown after the failure prefix.
                    if (RetString == "NODATA")
                    {
                        RetString = "找不到相关记录，请先保存单据资料";
                    }
                   

                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NOSUCESS"] + "!--" + RetString);
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth first and appends every CDataGrid to _listGridOther without
        /// clearing the list. It does not search inside a grid's own child controls.
        /// </summary>
        void GetAllDataGrid(System.Windows.Forms.Control parent)
        {
            if (parent != null && parent.Controls.Count > 0)
            {
                foreach (System.Windows.Forms.Control child in parent.Controls)
                {
                    CDataGrid grid = child as CDataGrid;
                    if (grid != null)
                    {
                        _listGridOther.Add(grid);
                    }
                    else if (child.Controls.Count > 0)
                        GetAllDataGrid(child);
                }
            }
        }

        /// <summary>
        /// Sorts grids into _listGrid when they are bound to the component's own data path. All
        /// other grids go to _listGridOther.
        /// </summary>
        void GetDataGrid(System.Windows.Forms.Control parent)
        {
            if (parent != null && parent.Controls.Count > 0)
            {
                foreach (System.Windows.Forms.Control child in parent.Controls)
                {
                    CDataGrid grid = child as CDataGrid;
                    if (grid != null)
                    {
                        string dataMember = "";
                        // With both tables set, the expected path is head + "." + head + body. For
                        // head "MF_A" and body "TF_A" that is "MF_A.MF_ATF_A", the relation name
                        // being the two table names joined. With no body table only the head name
                        // is used.
                        if (!string.IsNullOrEmpty(_headTableName) && !string.IsNullOrEmpty(_bodyTableName))
                        {
                            dataMember = _headTableName + "." + _headTableName + _bodyTableName;
                        }
                        else dataMember = _headTableName;
                        
                        if (grid.DataMember == dataMember)
                        {
                            _listGrid.Add(grid);
                        }
                        else
                        {
                             _listGridOther.Add(grid);
                        }
                    }
                    else if (child.Controls.Count > 0)
                        GetDataGrid(child);
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first TableLayoutPanel in child order, or null when
        /// there is none or parent is null.
        /// </summary>
        TableLayoutPanel GetTableLayoutPanel(System.Windows.Forms.Control parent)
        {
            if (parent == null) return null;
            TableLayoutPanel layout = null;
            if (parent.Controls.Count > 0)
            {
                foreach (System.Windows.Forms.Control child in parent.Controls)
                {
                    layout = child as TableLayoutPanel;
                    if (layout != null) break;
                    // A match inside a child's subtree ends the search before later siblings are
                    // tried.
                    if (child.Controls.Count > 0)
                    {
                        layout = GetTableLayoutPanel(child);
                        if (layout != null) break;
                    }
                }
            }
            return layout;
        }

        /// <summary>
        /// Starts at the control's parent, so the control itself is never returned. Yields the
        /// nearest CTabControl ancestor, or null at the top of the tree.
        /// </summary>
        CTabControl GetTagControl(System.Windows.Forms.Control control)
        {
            do
            {
                control = control.Parent;
            } while (control != null && !(control is CTabControl));
            return control as CTabControl;
        }

        /// <summary>
        /// Climbs to the first UserControl ancestor or to the root. The starting control is not
        /// tested, and a control with no parent is returned as is.
        /// </summary>
        Control GetTopControl(Control control)
        {
            Control all = control;
            while (all.Parent != null)
            {
                all = all.Parent;
                if (all is UserControl)
                {
                    break;
                }
            }
            return all;
        }
        /// <summary>
        /// 检测是否有权限设计自定义字段表的界面;
        /// </summary>
        /// <returns></returns>
        bool CheckDefinePower()
        {
            // With no init data set the server decides. Otherwise a COMP_BOSS of "T" grants power.
            // Failing that, the FX_SPC_PSWD row for SPC_PSWD_DEFINE_FIELD must have SPC_ID "T". A
            // missing COMP_BOSS property means no power.
            bool power = false;
            if (_initDataSet == null)
            {
                Dictionary<string, object> _Params = new Dictionary<string, object>();
                _Params["GET_DEFINE_POWER"] = "T";
                power = CBooleanDataManager.GetBoolean("Define.rem", _Params);
            }
            else if (_initDataSet.ExtendedProperties["COMP_BOSS"] != null)
            {
                if (_initDataSet.ExtendedProperties["COMP_BOSS"].ToString() == "T") power = true;
                else
                {
                    DataRow[] drs = _initDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='SPC_PSWD_DEFINE_FIELD'");
                    power = drs.Length > 0 && drs[0]["SPC_ID"].ToString() == "T";
                }
            }
            return power;
        }

        /// <summary>
        /// Adds design items to a ContextMenuStrip only when CheckDefinePower allows it. Items are
        /// appended on each call, never replaced.
        /// </summary>
        void CreateContextMenu()
        {
            if (CheckDefinePower())
            {
                // The menu goes on _container, or on _parent when there is no container. When the
                // container sits directly in a Panel, the Panel gets the menu so it covers the
                // whole area.
                Control control = _container;
                if (control == null) control = _parent;
                else if (control.Parent is Panel)
                {
                    control = control.Parent;
                }

                if (control.ContextMenuStrip == null)
                {
                    control.ContextMenuStrip = new CContextMenuStrip();
                }
                // The field-design item needs an IDefineField parent and a container, and it is
                // hidden while notShowCustomDefineMenu is set. The system-design item is added
                // whenever power is granted.
                if (_parent is IDefineField && _container != null && !notShowCustomDefineMenu)
                    control.ContextMenuStrip.Items.Add(ResourceHelper.ResourceManager["SYS.DEFINE_FLD.FLD_DESIGN"], null, MenuItems0_Click);
                control.ContextMenuStrip.Items.Add(ResourceHelper.ResourceManager["SYS.DEFINE_FLD.SYS_DESIGN"], null, MenuItems1_Click);

                // An extra item appears only when CompInfo.CaseID equals "999" and the key control
                // is a CHBKEY.
                if (CompInfo.CaseID == "999" && _keyCtrl is CHBKEY)
                    control.ContextMenuStrip.Items.Add("属性选项设计", null, (s, e) =>
                    {
                        // Opens the field editor on the property catalog and string field lists as
                        // header fields, with an empty body list.
                        using (CMForm frm = new CMForm(false))
                        {
                            FieldEditor com = new FieldEditor();
                            com.IsScaled = true;
                            com.PGM = "FIELD_EDITOR";
                            com.BilPgm = _pgm;
                            com.HeaderFieldInfo = new List<FieldInfo>();
                            com.HeaderFieldInfo.AddRange(propertyCataLogInfo);
                            com.HeaderFieldInfo.AddRange(propertyStringInfo);
                            com.BodyFieldInfo = new List<FieldInfo>();
                            com.DefineDS = _defineDataSet;
                            com.Dock = DockStyle.Fill;
                            frm.Controls.Add(com);
                            frm.Size = new System.Drawing.Size(ScareDpiHelp.ChangToScale(1000), 600);
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.ShowInTaskbar = false;
                            frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                            frm.ShowDialog();
                        }
                    });
            }
        }

        /// <summary>
        /// Opens the define editor. A ToolStripMenuItem from CreateContextMenu has no Tag, so the
        /// component's own program and tables are used. A MenuItem from Setup4NonKey carries
        /// "pgm|head|body" in its Tag.
        /// </summary>
        private void MenuItems0_Click(object sender, EventArgs e)
        {
            string _bil_id = "";
            // The bill ID comes from the key control's edit data set when it defines
            // DEFINE_BIL_ID. Otherwise it stays empty.
            if (_keyCtrl != null &&
                _keyCtrl.EditDataSet.ExtendedProperties.ContainsKey("DEFINE_BIL_ID"))
            {
                _bil_id = _keyCtrl.EditDataSet.ExtendedProperties["DEFINE_BIL_ID"].ToString();
            }
            using (CMForm frm = new CMForm())
            {
                DefineEditor com = new DefineEditor();
                com.IsScaled = true;
                com.PGM = "DEFINE_EDITOR";
                com.HeaderFieldInfo = _headerFieldInfo;
                com.BodyFieldInfo = _bodyFieldInfo;
                com.BilId = _bil_id;
                com.KeyCtrl = _keyCtrl;
                object menuTag = sender is MenuItem ? ((MenuItem)sender).Tag : ((ToolStripMenuItem)sender).Tag;
                if (menuTag == null)
                {
                    com.BilPgm = _pgm;
                    com.HeadTableName = _headTableName;
                    com.BodyTableName = _bodyTableName;

                }
                else
                {
                    // For example "PGM1|MF_A|TF_A" gives program "PGM1", head "MF_A" and body
                    // "TF_A". An empty body table yields an empty third part.
                    string[] val = menuTag.ToString().Split(new char[] { '|' });
                    com.BilPgm = val[0];
                    com.HeadTableName = val[1];
                    com.BodyTableName = val[2];
                }
                com.Dock = DockStyle.Fill;
                frm.Controls.Add(com);


                // The en-US layout uses a fixed 1024-pixel width. Other cultures use a DPI-scaled
                // 950.
                if (Thread.CurrentThread.CurrentUICulture.Name == "en-US")
                {
                    frm.Size = new System.Drawing.Size(1024, 650);
                }
                else
                {
                    frm.Size = new System.Drawing.Size(ScareDpiHelp.ChangToScale(950), 650);
                }

                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowInTaskbar = false;
                frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the field editor for this program's header and body field info and its define data
        /// set.
        /// </summary>
        private void MenuItems1_Click(object sender, EventArgs e)
        {
            using (CMForm frm = new CMForm(false))
            {
                FieldEditor com = new FieldEditor();
                com.IsScaled = true;
                com.PGM = "FIELD_EDITOR";
                com.BilPgm = _pgm;
                com.HeaderFieldInfo = _headerFieldInfo;
                com.BodyFieldInfo = _bodyFieldInfo;
                com.DefineDS = _defineDataSet;
                com.Dock = DockStyle.Fill;
                frm.Controls.Add(com);
                frm.Size = new System.Drawing.Size(ScareDpiHelp.ChangToScale(1000), 600);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowInTaskbar = false;
                frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 转换含参数的公式SQL
        /// </summary>
        /// <param name="dr">数据源,如果为null则取当前表单中的数据</param>
        /// <param name="oldSqlString">原始公式SQL</param>
        /// <returns>转换后的SQL</returns>
        private string ConvertParameterSqlString(string oldSqlString, DataRow dr = null)
        {
            // Replaces each parameter such as ":H.COL" with a SQL literal. H takes the value from
            // the head table and any other letter from the body table. The given row is used when
            // set, otherwise the current row of that table's CurrencyManager. A parameter that
            // cannot be resolved becomes NULL.
            string sqlString = oldSqlString;
            ArrayList al = CKeyHelper.GetParameters(oldSqlString);
            if (al != null)
            {
                DataRow srcRow = dr;
                for (int i = 0; i < al.Count; i++)
                {
                    // Resets to the caller's row on each pass, because a row fetched for one table
                    // must not be reused for a parameter of the other table.
                    dr = srcRow;
                    string pamValue = "NULL";
                    string pamName = al[i].ToString();
                    // The first character is dropped, so ":H.CUS_NO" splits into table letter "H"
                    // and column "CUS_NO".
                    string tableType = pamName.Substring(1).Split('.')[0];
                    string columnName = pamName.Substring(1).Split('.')[1];
                    tableType = tableType == "H" ? _headTableName : _bodyTableName;
                    if (dr == null)
                    {
                        CurrencyManager cm = GetCurrencyManager(tableType);
                        if (cm != null)
                        {
                            DataRowView drv = cm.Current as DataRowView;
                            dr = drv.Row;
                        }
                    }
                    if (dr != null && dr.Table.Columns.Contains(columnName))
                    {
                        // String and DateTime values are quoted with embedded quotes doubled, so
                        // O'Brien becomes 'O''Brien'. A null string value becomes '' and not NULL,
                        // because DBNull prints as empty.
                        if (dr.Table.Columns[columnName].DataType == typeof(string) ||
                            dr.Table.Columns[columnName].DataType == typeof(DateTime))
                        {
                            pamValue = "'" + dr[columnName].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            // Other types are inserted unquoted, or as NULL for DBNull.
                            pamValue = dr[columnName] == DBNull.Value ? "NULL" : dr[columnName].ToString();
                        }
                    }
                    // Replace changes every occurrence of this name in the SQL.
                    sqlString = sqlString.Replace(pamName, pamValue);
                }
            }
            return sqlString;
        }
        #region 取得查询窗口项目;
        /// <summary>
        /// 根据本地数据或SQL取得查询窗口项目;
        /// </summary>
        public static QueryWinItem GetQueryWinItem(string localDataID, string rowFilter, string sqlString, string resourceID, string locateField, string locateType, string pageFields)
        {
            // Builds a query-window definition from local data when localDataID is given,
            // otherwise from the SQL string.
            QueryWinItem qWindow = new QueryWinItem();
            if (!string.IsNullOrEmpty(localDataID))
            {
                LocalDataSource local = new LocalDataSource();
                local.LocalDataID = localDataID;
                // A row filter that still contains :H. or :B. parameters is not applied, because
                // nothing here substitutes them.
                if (rowFilter.IndexOf(":H.") < 0 && rowFilter.IndexOf(":B.") < 0)
                {
                    local.RowFilter = rowFilter;
                }
                qWindow.DataSource = local;
                qWindow.SourceType = ESourceType.LocalData;
            }
            else
            {
                SqlDataSource sql = new SqlDataSource();
                sql.SQLString = sqlString;
                // SQL results are always loaded into a table named CustomTable.
                sql.Table = "CustomTable";
                qWindow.DataSource = sql;
                qWindow.SourceType = ESourceType.SqlString;
            }
            LocateField field = new LocateField();
            field.FieldName = locateField;
            // The comparison ignores case, so "string" or "String" gives a String locate field.
            // Any other value gives Int.
            if (locateType.ToUpper() == "STRING")
            {
                field.DataType = ELocateFieldType.String;
            }
            else
            {
                field.DataType = ELocateFieldType.Int;
            }
            qWindow.LocateField = field;
            qWindow.PageFields = pageFields;
            qWindow.ResourceID = resourceID;
            return qWindow;
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// 描述：从服务器取得自定义表结构数据。
        /// </summary>
        public void CustomGetDefineData(string pgm)
        {
            // Loads the define structure for the program and sets the head and body table names
            // from its extended properties.
            Dictionary<string, object> _Params = new Dictionary<string, object>();

            _Params["GET_DEFINEDATA"] = "T";
            _Params["PGM"] = pgm;
            
            _defineDataSet = CDataSetDataManager.GetDataSet("Define.rem", _Params);

            _headTableName = _defineDataSet.ExtendedProperties["HEADER_TABLE_NAME"].ToString();
            _bodyTableName = _defineDataSet.ExtendedProperties["BODY_TABLE_NAME"].ToString();
           
            // Each list is split on commas, so "ID,NO" gives two entries. An empty property gives
            // a list holding one empty string.
            _headerTablePK = new List<string>(_defineDataSet.ExtendedProperties["HEADER_TABLE_PK"].ToString().Split(','));
            _bodyTablePK = new List<string>(_defineDataSet.ExtendedProperties["BODY_TABLE_PK"].ToString().Split(','));
            _headerTableFields = new List<string>(_defineDataSet.ExtendedProperties["HEADER_TABLE_FIELDS"].ToString().Split(','));
            _bodyTableFields = new List<string>(_defineDataSet.ExtendedProperties["BODY_TABLE_FIELDS"].ToString().Split(','));

        }
        #endregion

        /// <summary>
        /// 为单头和单身资料表挂载字段变更计算事件;
        /// </summary>
        public void SetupCalc4NonKey(DataSet dataSource, string headTable, string bodyTable)
        {
            // The table names are stored on the data set itself, and KEY_ColumnChanged receives
            // them through the changed table's DataSet.
            dataSource.ExtendedProperties["HEAD_TAB"] = headTable;
            dataSource.ExtendedProperties["BODY_TAB"] = bodyTable;
            if (!string.IsNullOrEmpty(headTable))
            {
                // Removing the handler before adding it keeps one subscription per table when this
                // method runs more than once.
                dataSource.Tables[headTable].ColumnChanged -= new DataColumnChangeEventHandler(KEY_ColumnChanged);
                dataSource.Tables[headTable].ColumnChanged += new DataColumnChangeEventHandler(KEY_ColumnChanged);
            }
            if (!string.IsNullOrEmpty(bodyTable))
            {
                dataSource.Tables[bodyTable].ColumnChanged -= new DataColumnChangeEventHandler(KEY_ColumnChanged);
                dataSource.Tables[bodyTable].ColumnChanged += new DataColumnChangeEventHandler(KEY_ColumnChanged);
            }
        }

        
        /// <summary>
        /// 描述：(轻开发资料表专用)加载用户自定义表结构或屏蔽设计系统增加的字段表功能。
        /// </summary>
        public void Setup4NonKey(string pgm, System.Windows.Forms.Control container, CDataGrid grid, string headTable, string bodyTable)
        {
            // With design power, two old-style MenuItems are added to the container, or to its
            // parent Panel. The container must be non-null here.
            if (CheckDefinePower())
            {
                Control control = container;
                if (control.Parent is Panel)
                {
                    control = control.Parent;
                }

                if (control.ContextMenu == null)
                {
                    ContextMenu menu = new CContextMenu();
                    control.ContextMenu = menu;

                }
                MenuItem pgmItem = new MenuItem(ResourceHelper.ResourceManager["SYS.DEFINE_FLD.FLD_DESIGN"]);
                // MenuItems0_Click splits this Tag back into program, head table and body table.
                pgmItem.Tag = pgm + "|" + headTable + "|" + bodyTable;
                pgmItem.Click += new EventHandler(MenuItems0_Click);
                control.ContextMenu.MenuItems.Add(pgmItem);

                MenuItem item = new MenuItem(ResourceHelper.ResourceManager["SYS.DEFINE_FLD.SYS_DESIGN"]);
                item.Click += new EventHandler(MenuItems1_Click);
                control.ContextMenu.MenuItems.Add(item);
            }
            // These fields are set before InitializeDefine so the define setup sees this program's
            // tables.
            _container = container;
            _headTableName = headTable;
            _bodyTableName = bodyTable;
            
            InitializeDefine(pgm);
            if (grid != null) SetDataGridStyle(pgm, grid, "2");

            // The formula and SQL lists are built once and reused on later calls.
            if (_formulaInfo == null || _sqlInfo == null)
            {
                _formulaInfo = new List<FormulaInfo>();
                _sqlInfo = new List<SqlInfo>();
                // Only fields that are not stopped count. A field with a formula goes to the
                // formula list and skips its SQL. FLD_FLAG "1" targets the head table and any
                // other flag the body table.
                DataRow[] drs = _defineDataSet.Tables["TF_DEF"].Select("ISNULL(STOP_ID,'')<>'T'");
                foreach (DataRow dr in drs)
                {
                    if (!string.IsNullOrEmpty(dr["FLD_FORMULA"].ToString()))
                    {
                        _formulaInfo.Add(new FormulaInfo(dr["FLD_NAME"].ToString(), dr["FLD_FORMULA"].ToString(), dr["FLD_FLAG"].ToString() == "1" ? _headTableName : _bodyTableName));
                    }

                    else if (!string.IsNullOrEmpty(dr["FLD_SQL"].ToString()))
                    {
                        _sqlInfo.Add(new SqlInfo(dr["FLD_NAME"].ToString(), dr["FLD_SQL"].ToString(), dr["FLD_FLAG"].ToString() == "1" ? _headTableName : _bodyTableName));
                    }
                }
            }
        }

        #region 保存前检查方法;
        /// <summary>
        /// 转档前的检查;
        /// </summary>
        public bool CheckControlEmpty(System.Windows.Forms.Control parent, DataSet bilDataSet)
        {
            //单机状态下不检查设计的字段是否有为空
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.local)
            {
                // Returns true at once while the connection state is local, so required fields are
                // not checked offline.
                return true;
            }
            // First pass: each define field that is neither stopped nor marked FLD_NULL 'T' must
            // be non-empty in every current row of its bill table.
            if (bilDataSet != null && _defineDataSet.Tables["MF_DEF"].Rows.Count > 0 && _defineDataSet.Tables["TF_DEF"].Rows.Count > 0)
            {
                DataTable tbl = _defineDataSet.Tables["MF_DEF"];
                DataTable fld = _defineDataSet.Tables["TF_DEF"];
                if (tbl.Rows.Count > 0)
                {
                    foreach (DataRow dr in fld.Select("ISNULL(STOP_ID,'')<>'T' AND ISNULL(FLD_NULL,'')<>'T'"))
                    {
                        // The define table name loses its last two characters to give the bill
                        // table, so "TF_XYZ01" checks "TF_XYZ".
                        string tableName = dr["TABLE_NAME"].ToString().Substring(0, dr["TABLE_NAME"].ToString().Length - 2);
                        if (bilDataSet.Tables.Contains(tableName))
                        {
                            // Select() with no filter returns current rows only, so deleted rows
                            // are not checked.
                            foreach (DataRow bilDataRow in bilDataSet.Tables[tableName].Select())
                            {
                                // DBNull prints as an empty string, so null values count as empty.
                                // The first empty value stops the check with a message.
                                if (bilDataRow.Table.Columns.Contains(dr["FLD_NAME"].ToString()) && string.IsNullOrEmpty(bilDataRow[dr["FLD_NAME"].ToString()].ToString()))
                                {
                                    CMessageBox.Show("[" + dr[_remField].ToString() + "]不允许为空");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Second pass over system fields marked FLD_NOTNULL 'T'. Body fields are checked in
            // the bill data, and head fields are checked through their on-form controls.
            if (_fieldDataSet.Tables["MF_FLD"].Rows.Count > 0 && _fieldDataSet.Tables["TF_FLD"].Rows.Count > 0)
            {
                DataRow[] drs = _fieldDataSet.Tables["TF_FLD"].Select("FLD_NOTNULL='T'");
                foreach (DataRow dr in drs)
                {
                    //表身字段
                    if (dr["FLD_FLAG"].ToString() != "1")
                    {
                        // A body field is checked only when it is in the body field info and the
                        // bill data set has its table. Its name comes from _remField, or else from
                        // the field's original text.
                        FieldInfo bodyField = _bodyFieldInfo.Find((FieldInfo _field) => { return _field.CheckTableFieldName(dr["TABLE_NAME"].ToString(), dr["FLD_NAME"].ToString()); });
                        if (bodyField != null && bilDataSet != null)
                            if (bilDataSet.Tables.Contains(dr["TABLE_NAME"].ToString()))
                                foreach (DataRow row in bilDataSet.Tables[dr["TABLE_NAME"].ToString()].Select())
                                {
                                    if (string.IsNullOrEmpty(row[dr["FLD_NAME"].ToString()].ToString()))
                                    {
                                        string name = bodyField.FieldOriginalText;
                                        if (!string.IsNullOrEmpty(dr[_remField].ToString())) name = dr[_remField].ToString();
                                        CMessageBox.Show(string.Format("[{0}]不能为空", name));
                                        return false;
                                    }
                                }
                    }
                    else
                    {
                        // A head field with no matching control or header field info is skipped.
                        Control control = FindControl(parent, dr["FLD_NAME"].ToString());
                        if (control != null)
                        {
                            FieldInfo headField = _headerFieldInfo.Find((FieldInfo _field) => { return _field.CheckFieldName(dr["FLD_NAME"].ToString()); });
                            if (headField != null)
                            {
                                bool isEmpty = false;

                                // Emptiness is judged by the control's Text for the listed control
                                // types. Any other control type is never reported empty.
                                if (control is CTextBox4Button && string.IsNullOrEmpty(((CTextBox4Button)control).Text)) isEmpty = true;
                                if (control is TextBox && string.IsNullOrEmpty(((TextBox)control).Text)) isEmpty = true;
                                if (control is DateTimePicker && string.IsNullOrEmpty(((DateTimePicker)control).Text)) isEmpty = true;
                                if (control is CDateTimeTextBox && string.IsNullOrEmpty(((CDateTimeTextBox)control).Text)) isEmpty = true;
                                if (control is ComboBox && string.IsNullOrEmpty(((ComboBox)control).Text)) isEmpty = true;
                                if (isEmpty)
                                {
                                    string name = headField.FieldLabel != null ? headField.FieldLabel.Text : control.Name;
                                    CMessageBox.Show(string.Format("[{0}]不能为空", name));
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }
        #endregion

        #region 沟稽字段取值方法;
        /// <summary>
        /// 沟稽字段取值
        /// </summary>
        /// <param name="drs">沟稽对象</param>
        /// <param name="sourcePGM">来源表</param>
        /// <param name="sourceField">来源表的FIELD</param>
        /// <param name="bilHeadField">来源于单头表的FIELD</param>
        public void GetSysDefineData(DataRow[] drs, string sourcePGM, string sourceField, string bilHeadField)
        {
            // Runs only when the parent is both an IDefineField and a CUserControl. Its key
            // control's edit data set and table names drive the copy.
            if (_parent is IDefineField && _parent is CUserControl)
            {
                CUserControl form = _parent as CUserControl;
                CBaseKEY kCtrl = form.KeyControl as CBaseKEY;
                DataSet ds = kCtrl.EditDataSet;
                string tblHead = ((IDefineField)form).GetHeadTableName();
                string tblBody = ((IDefineField)form).GetBodyTableName();
                string tblName = "";
                // Rows of the head table use flag "1" and rows of the body table use "2". Rows
                // from any other table match no define field, and the method returns. drs must
                // hold at least one row.
                if (drs[0].Table.TableName == tblHead)
                {
                    tblName = "1";
                }
                else if (drs[0].Table.TableName == tblBody) tblName = "2";
                DataRow[] drsFld = _defineDataSet.Tables["TF_DEF"].Select("FLD_FLAG='" + tblName + "'");//检查是表头还是表身
                if (drsFld.Length == 0) return;
                string defField = "";//定义field的隔开的字符串;
                foreach (DataRow row in drsFld)
                {
                    // Builds ",A,B" from the define fields, and the server receives the same list.
                    defField += "," + row["FLD_NAME"].ToString();
                }
                // 构造查询条件;
                PriratecDataSet localDs = new PriratecDataSet();
                DataTable tbl1 = new DataTable();
                // Sends one row per target row, holding that row's bilHeadField value under the
                // column name sourceField.
                tbl1.Columns.Add(sourceField);
                int i;
                for (i = 0; i < drs.Length; i++)
                {
                    tbl1.Rows.Add(new object[] { drs[i][bilHeadField] });
                }
                localDs.Tables.Add(tbl1);
                Dictionary<string, object> _Params = new Dictionary<string, object>();
                _Params["GET_SRC_DEFINEDATA1"] = "T";
                _Params["PGM"] = sourcePGM;
                _Params["DATASET"] = localDs;
                _Params["BILL_DEFINE_FIELD"] = defField;
                PriratecDataSet valDs = CDataSetDataManager.GetDataSet("Define.rem", _Params);

                if (valDs != null && valDs.Tables[0].Rows.Count > 0)
                {
                    // Row i of the reply is written into drs[i], so the reply rows must follow the
                    // order of the rows that were sent.
                    for (i = 0; i < valDs.Tables[0].Rows.Count; i++)
                    {
                        DataRow srcDr = valDs.Tables[0].Rows[i];//取得值来源行
                        foreach (DataColumn col in valDs.Tables[0].Columns)//定义field给ds
                        {
                            // The trailing comma gives ",A,B,", so column "B" matches ",B," while
                            // "AB" does not.
                            if ((defField + ",").IndexOf("," + col.ColumnName + ",") >= 0)//如果是定义字段
                            {
                                DataRow drs1 = drs[i];
                                // A value is copied only when the target has a column of that name
                                // and the same data type.
                                if (drs1.Table.Columns.Contains(col.ColumnName) && drs1.Table.Columns[col.ColumnName].DataType == col.DataType)
                                {
                                    drs1[col.ColumnName] = srcDr[col.ColumnName];
                                }
                            }
                        }
                    }
                    // EndCurrentEdit on the head binding, or on the body binding named by head +
                    // "." + the body's first parent relation, commits the copied values to the
                    // bound row.
                    if (tblName == "1")//改变事项触发;
                    {
                        form.BindingContext[kCtrl.EditDataSet, tblHead].EndCurrentEdit();
                    }
                    else
                        form.BindingContext[kCtrl.EditDataSet, tblHead + "." + kCtrl.EditDataSet.Tables[tblBody].ParentRelations[0].RelationName].EndCurrentEdit();
                }
            }
        }

        /// <summary>
        /// 沟稽字段取值
        /// </summary>
        /// <param name="dr">沟稽对象</param>
        /// <param name="sourcePGM">来源表</param>
        /// <param name="sourceField">来源表的FIELD</param>
        /// <param name="bilHeadField">来源于单头表的FIELD</param>

        public void GetSysDefineData(DataRow dr, string sourcePGM, string sourceField, string bilHeadField)
        {
            // Wraps one row in an array and uses the array overload.
            GetSysDefineData(new DataRow[] { dr }, sourcePGM, sourceField, bilHeadField);

        }
        #endregion
    }
}
