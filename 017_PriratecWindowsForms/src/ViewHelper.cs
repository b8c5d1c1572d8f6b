/*
 * Keeps a table of designer class settings per PGM, loaded from XML, and lays out data grids from
 * stored layout XML: first a shared system layout from the local layout tables, then a stored view
 * from USERVIEW, chosen through a marker row whose ITM is -1. SetupDataGrid puts a UserViewInfo on
 * each grid's header context menu Tag. That object is the state the popup, save, delete and apply
 * handlers read back, and its DefaultConent holds the baseline layout restored when a view is
 * dropped. Menu actions send a key dictionary through UpdateString. On an empty result they save
 * the USERVIEW local item when the remoting URI is used, then lay the grid out again. When the
 * offline connection string is set, reads come from a direct query instead of the cached USERVIEW
 * table.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Drawing;
using Microsoft.Win32;
using System.Reflection;
using Priratec.Design;
using Priratec.Design.Controls;
using Priratec.Design.Windows;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// All members are static, so the settings dictionary and every event subscription are shared
    /// by all forms in the process.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Keyed by PGM; LoadXml fills it and GetDefaultViewXml reads it through Settings. A later
        /// View element with the same PGM overwrites an earlier one instead of throwing.
        /// </summary>
        private static Dictionary<string, ViewSetting> _viewSettings = new Dictionary<string, ViewSetting>();
        /// <summary>
        /// Used in two roles. One instance sits on the grid's HeaderCtxMenu.Tag and tracks the
        /// grid's applied view and baseline layout. Further instances sit on each view submenu
        /// item's Tag and describe only that item's view.
        /// </summary>
        private class UserViewInfo
        {
            private string _pgm;
            private int _itm;
            private string _name;
            private string _content;
            /// <summary>
            /// Baseline layout of the grid. It is the container returned by ConvertFromDataGrid, or
            /// a wrapper built in SetupDataGrid, with the grid descriptor as its first control.
            /// Delete and "default view" rebuild the grid from it.
            /// </summary>
            private DesContainerControl _defaultConent;
            private bool _default;
            private CDataGrid _grid;
            private bool _IsSystemView;

            /// <summary>
            /// True only when the FX_SPC_PSWD row for the login user and "FL_VIEW_CTRL" has SPC_ID
            /// "T". It gates the save, save as and delete items when the applied view is a shared
            /// one.
            /// </summary>
            public bool EnableSystemView { get; set; }
            public bool Default { get { return _default; } set { _default = value; } }
            public string PGM { get { return _pgm; } set { _pgm = value; } }
            /// <summary>
            /// Item number of a view. 0 stands for the baseline layout and for Save As, and
            /// UserViewMenuItem_Click re-applies stored views only for values above 0.
            /// </summary>
            public int ITM { get { return _itm; } set { _itm = value; } }
            public string Name { get { return _name; } set { _name = value; } }
            public string Content { get { return _content; } set { _content = value; } }
            public DesContainerControl DefaultConent { get { return _defaultConent; } set { _defaultConent = value; } }
            public CDataGrid Grid { get { return _grid; } set { _grid = value; } }
            public bool IsSystemView { get { return _IsSystemView; } set { _IsSystemView = value; } }
        }

        /// <summary>
        /// A struct, so reading an entry from Settings yields a copy; changing its properties does
        /// not alter the dictionary entry. Assembly and Class name the designer type that
        /// GetDefaultViewXml creates.
        /// </summary>
        public struct ViewSetting
        {
            private string _pgm;
            private string _assembly;
            private string _class;
            private string _titleCN;
            private string _titleTW;
            private string _titleEN;
            //命令参数
            public string PGM { get { return _pgm; } set { _pgm = value; } }
            public string Assembly { get { return _assembly; } set { _assembly = value; } }
            public string Class { get { return _class; } set { _class = value; } }
            public string TitleCN { get { return _titleCN; } set { _titleCN = value; } }
            public string TitleTW { get { return _titleTW; } set { _titleTW = value; } }
            public string TitleEN { get { return _titleEN; } set { _titleEN = value; } }
        }

        /// <summary>
        /// Returns the live dictionary itself, so callers can add or remove entries that later
        /// GetDefaultViewXml calls will see.
        /// </summary>
        public static Dictionary<string, ViewSetting> Settings
        {
            get { return _viewSettings; }
        }

        /// <summary>
        /// Clears first, so each call replaces the whole table instead of merging. Every View
        /// element must carry all six attributes; a missing one makes Attributes[...] null, .Value
        /// throws, and the dictionary is left holding only the entries read so far.
        /// </summary>
        public static void LoadXml(string fileName)
        {
            _viewSettings.Clear();
            XmlDocument dom = Priratec.Common.CommonVar.XmlDocumentHelper.Load(fileName);

            XmlNodeList nodes = dom.SelectNodes("/ViewSetting/View");
            foreach (XmlNode node in nodes)
            {
                ViewSetting viewSetting = new ViewSetting();
                viewSetting.PGM = node.Attributes["PGM"].Value;
                viewSetting.Assembly = node.Attributes["Assembly"].Value;
                viewSetting.Class = node.Attributes["Class"].Value;
                viewSetting.TitleCN = node.Attributes["TitleCN"].Value;
                viewSetting.TitleTW = node.Attributes["TitleTW"].Value;
                viewSetting.TitleEN = node.Attributes["TitleEN"].Value;

                _viewSettings[viewSetting.PGM] = viewSetting;
            }
        }

        /// <summary>
        /// Serializes the design-time layout of the designer registered for pgm to XML. It switches
        /// resources to the requested language, creates the designer, writes GetDesignView through
        /// DesControlsWriter, then switches back to the UI language. An unknown pgm throws
        /// KeyNotFoundException. If no designer can be created, the result is an empty string.
        /// </summary>
        public static string GetDefaultViewXml(string pgm, string language)
        {
            // Records the UI language to return to after building in the requested one. Any
            // collation other than TW or US maps to zh-CN.
            string currentLanguage = "zh-CN";
            switch (Global.CollationHelper.UICollation)
            {
                case Global.ECollation.TW:
                    currentLanguage = "zh-TW";
                    break;
                case Global.ECollation.US:
                    currentLanguage = "en-US";
                    break;
            }

            ApplicationHelper.ResetResource(language);
            try
            {
            ViewSetting setting = Settings[pgm];

            System.Runtime.Remoting.ObjectHandle handle = null;
            IDesDesign designer = null;
            try
            {
                // First attempt resolves the assembly by display name through normal probing; any
                // exception sends control to the registry-based file load below.
                handle = Activator.CreateInstance(setting.Assembly, setting.Class);
                designer = handle.Unwrap() as IDesDesign;
            }
            catch
            {
                string basePath = string.Empty;
                // Reads SystemPath from HKLM\SOFTWARE\Online\ERP to find the install folder. Each
                // key opened is closed once read, inner keys first.
                RegistryKey hk = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey software = hk.OpenSubKey("SOFTWARE", false);
                RegistryKey online = software.OpenSubKey("Online", false);
                if (online != null)
                {
                    RegistryKey erp = online.OpenSubKey("ERP", false);
                    if (erp != null && erp.GetValue("SystemPath") != null)
                    {
                        basePath = erp.GetValue("SystemPath").ToString();
                    }
                    if (erp != null)
                        erp.Close();
                    online.Close();
                }
                software.Close();
                hk.Close();

                //如果最后没有加上\
                if (!basePath.EndsWith("\\"))
                {
                    basePath += "\\";
                }
                // Example: SystemPath "D:\Sys" gives path "D:\Sys\UserControls/", so Assembly
                // "Foo" is looked for as "D:\Sys\UserControls/Foo.dll".
                string path = basePath + @"UserControls/";
                if (File.Exists(path + setting.Assembly + ".dll"))
                {
                    // LoadFile loads by exact path and Class must be the full type name. An
                    // exception thrown here is inside the catch block and so reaches the caller.
                    Assembly asm = Assembly.LoadFile(path + setting.Assembly + ".dll");
                    Type type = asm.GetType(setting.Class);
                    object obj = Activator.CreateInstance(type);
                    designer = obj as IDesDesign;
                }
            }
            StringBuilder content = new StringBuilder();
            if (designer != null)
            {
                // The container from GetDesignView is written into the StringBuilder that the
                // StringWriter wraps, so content holds the XML once the using block ends.
                DesContainerControl desContainer = designer.GetDesignView();
                using (StringWriter writer = new StringWriter(content))
                {
                    Priratec.Design.Xml.DesControlsWriter xmlWriter = new Priratec.Design.Xml.DesControlsWriter();
                    xmlWriter.Write(writer, desContainer);
                    writer.Flush();
                }
            }
            return content.ToString();
            }
            finally
            {
                ApplicationHelper.ResetResource(currentLanguage);
            }
        }

        #region 根据元件自身配置及预定义的个性化视图表来设置
        /// <summary>
        /// Entry point for a form or grid. It hooks report type changes, then applies the system
        /// layout, then the stored view. The stored view runs second so that it overrides the
        /// system layout.
        /// </summary>
        public static void ImplementView(string pgm, Control container, Priratec.Windows.Forms.Interface.IKey key)
        {
            CReportKEY reportKey = key as CReportKEY;
            if (reportKey != null)
            {
                // The viewer's Name is used as CTRL_ID in every USERVIEW key, so naming it per
                // select type keeps separate views per report type. Example: SelectTypeValue "2"
                // gives "RV_2".
                reportKey.ReportViewer.Name = "RV_" + reportKey.SelectTypeValue;
                // Removing before adding leaves exactly one subscription when ImplementView runs
                // again for the same key, because delegates to the same static method compare
                // equal.
                reportKey.SelectTypeValueChanged -= new ReportEventHandler(ReportSelectTypeValueChanged);
                reportKey.SelectTypeValueChanged += new ReportEventHandler(ReportSelectTypeValueChanged);
            }

            ImplementSystemView(pgm, container);
            ImplementUserView(pgm, container);
        }

        /// <summary>
        /// Takes the first MF_LAYOUT row with DEF_ID='T', then finds the TF_LAYOUT row by (layout
        /// id, pgm, language). It turns the row's CONTENT into a designer tree and rebuilds either
        /// the single grid or the whole container. Nothing changes when either lookup finds no row.
        /// </summary>
        private static void ImplementSystemView(string pgm, Control container)
        {
            //系统默认视图表
            DataAssistant dataAssistant = new DataAssistant();
            DataRow[] rows = dataAssistant.LocalDataAssistant("MF_LAYOUT").Select("DEF_ID='T'");
            if (rows != null && rows.Length > 0)
            {
                DataRow row = rows[0];
                string layoutID = row["LAYOUT_ID"].ToString();

                string langID = GetLang_Id();
                // Find needs TF_LAYOUT to have a three-column primary key in this order, or it
                // throws.
                DataRow layoutRow = dataAssistant.LocalDataAssistant("TF_LAYOUT").Find(new object[] { layoutID, pgm, langID });
                if (layoutRow != null)
                {
                    XmlDocument dom = new XmlDocument();
                    dom.LoadXml(layoutRow["CONTENT"].ToString());
                    CDataGrid grid = (container as CDataGrid);

                    DesContainerControl designer = DesManagement.ConvertFromDocument(dom);
                    // Fields are created on every grid descriptor before the rebuild, so the
                    // rebuilt grids already carry them.
                    LoopSetupGrid(designer);

                    if (grid == null)
                    {
                        DesManagement.RebuildControls(container, designer);
                    }
                    else
                    {
                        DesManagement.RebuildDataGrid(grid, designer);
                    }
                }
            }
        }
        /// <summary>
        /// Depth-first walk that runs PMarkHelper.CreateFieldsForDesGrid on each grid descriptor.
        /// Checks run in the order grid, container, tab control, and each match returns, so a node
        /// is handled by the first type it matches. Children of a grid descriptor are not visited.
        /// </summary>
        private static void LoopSetupGrid(DesControl desControl)
        {
            DesDataGrid dataGrid = desControl as DesDataGrid;
            if (dataGrid != null)
            {
                PMarkHelper.CreateFieldsForDesGrid(dataGrid);
                return;
            }

            DesContainerControl container = desControl as DesContainerControl;
            if (container != null)
            {
                foreach (DesControl des in container.Controls)
                {
                    LoopSetupGrid(des);
                }
                return;
            }

            DesTabControl tabControl = desControl as DesTabControl;
            if (tabControl != null)
            {
                foreach (DesTabPage page in tabControl.Pages)
                    LoopSetupGrid(page);
            }
        }

        /// <summary>
        /// Compares the exact type, so only CDataGrid itself, not a subclass, gets SetupDataGrid.
        /// Any other control is searched recursively unless its direct base type is
        /// CDetailBaseForm; such controls and everything under them are skipped.
        /// </summary>
        private static void ImplementUserView(string pgm, Control container)
        {
            Type type = container.GetType();
            if (type == typeof(CDataGrid))
            {
                CDataGrid grid = container as CDataGrid;
                SetupDataGrid(pgm, grid);
            }
            else if (type.BaseType != typeof(CDetailBaseForm))
            {
                foreach (Control c in container.Controls)
                {
                    ImplementUserView(pgm, c);
                }
            }
        }

        /// <summary>
        /// Runs when a report's select type changes. A Tag of "CUS_RPT_INIT" makes it return at
        /// once. Otherwise it renames the viewer so its CTRL_ID matches the new type, rebuilds it
        /// with no layout, and arms the one-shot AfterRefresh handler to capture a new baseline. It
        /// then applies any stored view.
        /// </summary>
        private static void ReportSelectTypeValueChanged(CReportKEY sender, ReportEventArgs e)
        {
            if (sender.Tag != null && sender.Tag.ToString() == "CUS_RPT_INIT")
            {
                return;
            }

            sender.ReportViewer.Name = "RV_" + e.SelectTypeValue;
            DesManagement.RebuildDataGrid(sender.ReportViewer, null);

            sender.ReportViewer.AfterRefresh -= new EventHandler(UserView_AfterRefresh);
            sender.ReportViewer.AfterRefresh += new EventHandler(UserView_AfterRefresh);

            // ReformDataGrid returns true only when a stored view row was applied. Only then are
            // the report key's sort columns and the viewer's display fields copied back into the
            // event args.
            if (ReformDataGrid(sender.Pgm, sender.ReportViewer))
            {
                e.SortColumns = sender.SortColumns;
                e.DisplayFields = sender.ReportViewer.DisplayFields;
            }

            //从程序动态新增的报表，subtotalviewer的视图通过ReportSelectTypeValueChanged进行初始化
            bool isNewReport = sender.EditDataSet != null && sender.EditDataSet.ExtendedProperties.ContainsKey("_NEW_REPORT_");
            if (isNewReport && sender.SubtotalViewer != null)
                InitDataGrid(sender.SubtotalViewer);
        }

        /// <summary>
        /// Rebuilds with no layout passed, then arms UserView_AfterRefresh so the grid's layout
        /// after its next refresh becomes the baseline.
        /// </summary>
        public static void InitDataGrid(CDataGrid dataGrid)
        {
            DesManagement.RebuildDataGrid(dataGrid, null);

            dataGrid.AfterRefresh -= new EventHandler(UserView_AfterRefresh);
            dataGrid.AfterRefresh += new EventHandler(UserView_AfterRefresh);
        }

        /// <summary>
        /// Captures the grid's current layout as the baseline before rebuilding; reversing the
        /// order would snapshot the rebuilt grid instead. It then lets the nearest designer adjust
        /// the baseline in Design mode, rebuilds the grid, and re-applies the stored view.
        /// </summary>
        public static void ChangeDataGridUserView(string pgm, CDataGrid grid)
        {
            UserViewInfo info = grid.HeaderCtxMenu.Tag as UserViewInfo;
            if (info != null)
            {
                info.DefaultConent = DesManagement.ConvertFromDataGrid(grid);
                IDesDesign designer = GetTopContainer(grid);
                if (designer != null)
                    designer.CustomDesignView(info.DefaultConent, EActionStatus.Design);
            }

            DesManagement.RebuildDataGrid(grid, null);

            ReformDataGrid(pgm, grid);
        }

        /// <summary>
        /// Wires a grid for stored views. It hooks the header menu popup, stores a new UserViewInfo
        /// on the menu Tag and sets a baseline layout, then applies the stored view. Each call
        /// replaces the previous Tag object, which drops the old baseline.
        /// </summary>
        public static void SetupDataGrid(string pgm, CDataGrid grid)
        {
            grid.HeaderCtxMenu.Popup -= new EventHandler(HeaderCtxMenu_Popup);
            grid.HeaderCtxMenu.Popup += new EventHandler(HeaderCtxMenu_Popup);

            //描述视图设置数据的变量
            UserViewInfo userViewInfo = new UserViewInfo();

            //系统视图权限
            CUserControl userContorl = grid.GetContainerControl() as CUserControl;
            // A grid not inside a CUserControl leaves EnableSystemView false, which keeps
            // shared-view editing disabled.
            if (userContorl != null)
            {
                // Uses the key control's InitDataSet when there is one, otherwise the user
                // control's own. Rows.Find needs FX_SPC_PSWD to exist with a two-column primary
                // key, or it throws.
                DataSet dsInitData = userContorl.KeyControl != null ? userContorl.KeyControl.InitDataSet : userContorl.InitDataSet;
                DataRow row = dsInitData.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { Global.LoginUserHelper.USERID, "FL_VIEW_CTRL" });
                userViewInfo.EnableSystemView = row != null && row["SPC_ID"].ToString() == "T";
            }

            //取得视图设置记录
            userViewInfo.PGM = pgm;
            userViewInfo.Grid = grid;

            //初始化需要处理系统视图状态
            DesDataGrid desGrid = grid.ExtendedValue as DesDataGrid;
            if (desGrid != null)
            {
                // The baseline wraps the result of Clone, not desGrid itself, in a new
                // DesUserControl at (0,0) sized to the grid. This gives it the same shape as
                // ConvertFromDataGrid output, with the grid descriptor as Controls[0], which
                // UserViewMenuItem_Click relies on.
                DesDataGrid gForVS = desGrid.Clone() as DesDataGrid;
                Point point = new Point(0, 0);
                Size size = new Size(gForVS.Width, gForVS.Height);
                DesContainerControl des = new DesUserControl();
                des.Initialize(point, size);

                gForVS.Parent = des;
                des.Controls.Add(gForVS);

                userViewInfo.DefaultConent = des;
            }
            else
            {
                // With no design-time descriptor the baseline is unknown until data loads, so it
                // is taken from the grid after its first refresh.
                grid.AfterRefresh -= new EventHandler(UserView_AfterRefresh);
                grid.AfterRefresh += new EventHandler(UserView_AfterRefresh);
            }

            //初始化视图数据
            grid.HeaderCtxMenu.Tag = userViewInfo;
            ReformDataGrid(pgm, grid);
        }

        /// <summary>
        /// One-shot handler: it snapshots the refreshed grid as the baseline and lets the nearest
        /// designer adjust it in Design mode, then unsubscribes itself. Later refreshes therefore
        /// do not overwrite the baseline.
        /// </summary>
        private static void UserView_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid grid = sender as CDataGrid;

            UserViewInfo info = grid.HeaderCtxMenu.Tag as UserViewInfo;
            if (info != null)
            {
                info.DefaultConent = DesManagement.ConvertFromDataGrid(grid);
                IDesDesign designer = GetTopContainer(grid);
                if (designer != null)
                    designer.CustomDesignView(info.DefaultConent, EActionStatus.Design);
            }

            grid.AfterRefresh -= new EventHandler(UserView_AfterRefresh);
        }

        /// <summary>
        /// Two-step lookup. First it finds the marker row (user, pgm, language, grid, -1), whose
        /// NAME is type and item joined by an underscore. Example: "U_3" then looks up (user, pgm,
        /// language, grid, "3") and "S_2" looks up ("", pgm, language, grid, "2"). The found
        /// CONTENT is applied, and true is returned only in that case.
        /// </summary>
        public static bool ReformDataGrid(string pgm, CDataGrid grid)
        {
            #region 视图匹配规则
            //P1 登录账号拥有的该程式该表格的专用视图
            //P2 该程式该表格的默认COMMON表视图
            #endregion

            DataTable localDataTable = new DataTable();
            string langID = GetLang_Id();
            if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
            {
                // Offline mode reads all USERVIEW rows for this PGM and grid, for every user and
                // language, and both Find calls below search that result.
                localDataTable = Global.SqlHelper.ExecuteDataset(
                    Global.ConnectionHelper.OffLineConnString,
                    CommandType.Text,
                    "SELECT * FROM USERVIEW WHERE PGM='" + SqlQuote(pgm) + "' AND CTRL_ID='" + SqlQuote(grid.Name) + "'").Tables[0];
            }

            string name = "";
            string type = "";

            //查找常规默认视图
            object[] keys = new object[] { Global.LoginUserHelper.USERID, pgm, langID, grid.Name, -1 };
            DataRow row;
            if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
            {
                row = localDataTable.Rows.Find(keys);
            }
            else
            {
                row = new DataAssistant().LocalDataAssistant("USERVIEW").Find(keys);
            }
            if (row != null)
            {
                // NAME is expected to hold exactly one underscore separating type and item number.
                type = row["NAME"].ToString().Split('_')[0];
                name = row["NAME"].ToString().Split('_')[1];
            }
            //优先获取专用视图
            keys = null;
            // Any prefix other than S or U, or no marker row at all, leaves keys null, so the grid
            // is not changed and false is returned.
            if (type == "S")
            {
                keys = new object[] { "", pgm, langID, grid.Name, name };
            }
            else if (type == "U")
            {
                keys = new object[] { Global.LoginUserHelper.USERID, pgm, langID, grid.Name, name };
            }

            if (keys != null)
            {
                DataRow userRow;
                if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                {
                    userRow = localDataTable.Rows.Find(keys);
                }
                else
                {
                    userRow = new DataAssistant().LocalDataAssistant("USERVIEW").Find(keys);
                }

                if (userRow != null)
                {
                    XmlDocument dom = new XmlDocument();
                    dom.LoadXml(userRow["CONTENT"].ToString());
                    DesContainerControl designer = DesManagement.ConvertFromDocument(dom);

                    // The grid is rebuilt from the stored layout, and only then does the nearest
                    // designer get it with Init status. CustomDesignView4Report, for example,
                    // reads sort and subtotal columns back at that point.
                    DesManagement.RebuildDataGrid(grid, designer);
                    IDesDesign toContainer = GetTopContainer(grid);
                    if (toContainer != null)
                        toContainer.CustomDesignView(designer, EActionStatus.Init);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Repeats ReformDataGrid's marker lookup but only reports whether the final Find returned
        /// a row. Any exception, such as a marker NAME without an underscore, yields false.
        /// </summary>
        public static bool HaveUsrView(string pgm, CDataGrid grid)
        {
            bool have = false;
            try
            {
                DataTable localDataTable = new DataTable();
                if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                {
                    localDataTable = Global.SqlHelper.ExecuteDataset(
                        Global.ConnectionHelper.OffLineConnString,
                        CommandType.Text,
                        "SELECT * FROM USERVIEW WHERE PGM='" + SqlQuote(pgm) + "' AND CTRL_ID='" + SqlQuote(grid.Name) + "'").Tables[0];
                }

                string name = "";
                string type = "";
                string langID = GetLang_Id();
                //查找常规默认视图
                object[] keys = new object[] { Global.LoginUserHelper.USERID, pgm, langID, grid.Name, -1 };
                DataRow row;
                if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                {
                    row = localDataTable.Rows.Find(keys);
                }
                else
                {
                    row = new DataAssistant().LocalDataAssistant("USERVIEW").Find(keys);
                }
                if (row != null)
                {
                    type = row["NAME"].ToString().Split('_')[0];
                    name = row["NAME"].ToString().Split('_')[1];
                }
                //优先获取专用视图
                if (type == "S")
                {
                    keys = new object[] { "", pgm, langID, grid.Name, name };
                }
                else if (type == "U")
                {
                    keys = new object[] { Global.LoginUserHelper.USERID, pgm, langID, grid.Name, name };
                }

                DataRow userRow;
                if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                {
                    userRow = localDataTable.Rows.Find(keys);
                }
                else
                {
                    userRow = new DataAssistant().LocalDataAssistant("USERVIEW").Find(keys);
                }

                if (userRow != null)
                    have = true;
            }
            catch (Exception)
            { have = false; }

            return have;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal. Example: O'Neil
        /// becomes O''Neil. A null value is returned as null, and string concatenation renders it
        /// as empty.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the nearest IDesDesign, starting with the control itself and then walking up
        /// Parent, or null when no ancestor implements it. Callers treat null as "no designer to
        /// notify".
        /// </summary>
        private static IDesDesign GetTopContainer(Control control)
        {
            IDesDesign desDesign = control as IDesDesign;
            if (desDesign == null && control.Parent != null)
            {
                desDesign = GetTopContainer(control.Parent);
            }
            return desDesign;
        }

        #region 右键菜单
        /// <summary>
        /// Rebuilds the view items each time the header menu opens, so the list reflects the
        /// current USERVIEW rows.
        /// </summary>
        private static void HeaderCtxMenu_Popup(object sender, EventArgs e)
        {
            ContextMenu menu = sender as ContextMenu;
            UserViewInfo info = menu.Tag as UserViewInfo;
            if (info != null)
                InitUserViewMenu(info.PGM, info.Grid);
        }

        /// <summary>
        /// Appends to the header menu, in order: a separator, Save, Delete, Save As, "restore
        /// default" for new reports only, and a submenu holding the default view, a separator and
        /// each stored view. It also finds the applied view and copies its ITM, Name and ownership
        /// into the header's UserViewInfo.
        /// </summary>
        private static void InitUserViewMenu(string pgm, CDataGrid grid)
        {
            DataTable localDataTable = new DataTable();
            string langID = GetLang_Id();
            if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
            {
                localDataTable = Global.SqlHelper.ExecuteDataset(
                    Global.ConnectionHelper.OffLineConnString,
                    CommandType.Text,
                    "SELECT * FROM USERVIEW WHERE PGM='" + SqlQuote(pgm) + "' AND CTRL_ID='" + SqlQuote(grid.Name) + "' AND LANG_ID='" + SqlQuote(langID) + "' AND ISNULL(CHK_FL,'')<>'D'").Tables[0];
            }

            DataSet dsInitData = grid.DataSource as DataSet;
            // A new report hides Save, Delete, Save As and the view submenu, and instead shows the
            // restore-default item.
            bool isNewReport = dsInitData != null && dsInitData.ExtendedProperties.ContainsKey("_NEW_REPORT_");

            UserViewInfo info = grid.HeaderCtxMenu.Tag as UserViewInfo;
            if (info != null)
            {
                // Clears the applied-view state on every popup; the row loop sets it again only
                // when a row matches the marker.
                info.ITM = 0;
                info.Name = "";
                info.Default = false;

                // itemIndex continues from the menu's existing item count so that BarBreak starts
                // a new menu column every PopupMenuItems items. Example: with PopupMenuItems 10
                // and 10 existing items, the separator gets index 10, 10 % 10 == 0, and it starts
                // a new column. A PopupMenuItems of 0 makes the modulo throw.
                int itemIndex = grid.HeaderCtxMenu.MenuItems.Count;

                //分隔条
                CMenuItem barMenuItem = new CMenuItem("-");
                barMenuItem.Style = EVisualStyle.Plain;
                barMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                grid.HeaderCtxMenu.MenuItems.Add(barMenuItem);

                CMenuItem saveMenuItem = new CMenuItem(Global.ResourceHelper.ResourceManager["SYS.LAYOUTMENU.SAVEUSERVIEW"]);
                saveMenuItem.Style = EVisualStyle.Plain;
                saveMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                saveMenuItem.Click += new EventHandler(SaveMenuItem_Click);
                saveMenuItem.Visible = !isNewReport;
                grid.HeaderCtxMenu.MenuItems.Add(saveMenuItem);

                CMenuItem delMenuItem = new CMenuItem(Global.ResourceHelper.ResourceManager["SYS.LAYOUTMENU.DELETEUSERVIEW"]);
                delMenuItem.Style = EVisualStyle.Plain;
                delMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                delMenuItem.Click += new EventHandler(DeleteMenuItem_Click);
                // Delete and Save As start disabled and Save starts enabled; the row loop enables
                // them only when the applied view is found.
                delMenuItem.Enabled = false;
                delMenuItem.Visible = !isNewReport;
                grid.HeaderCtxMenu.MenuItems.Add(delMenuItem);

                CMenuItem saveAsMenuItem = new CMenuItem(Global.ResourceHelper.ResourceManager["SYS.LAYOUTMENU.SAVEASUSERVIEW"]);
                // This Tag is how SaveMenuItem_Click tells Save As from Save: Save As opens the
                // dialog with ITM 0 and a blank name.
                saveAsMenuItem.Tag = "SAVEAS";
                saveAsMenuItem.Style = EVisualStyle.Plain;
                saveAsMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                saveAsMenuItem.Click += new EventHandler(SaveMenuItem_Click);
                saveAsMenuItem.Enabled = false;
                saveAsMenuItem.Visible = !isNewReport;
                grid.HeaderCtxMenu.MenuItems.Add(saveAsMenuItem);

                //恢复默认视图
                if (isNewReport)
                {
                    CMenuItem useDefaultItem = new CMenuItem("恢复默认视图");
                    useDefaultItem.Style = EVisualStyle.Plain;
                    useDefaultItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                    // Forwards to the delete handler with this item as sender. The context menu's
                    // Tag supplies the ITM of the applied view, so the applied view is deleted
                    // after confirmation. The item is enabled only when GetDefaultItem finds an
                    // applied view.
                    useDefaultItem.Click += new EventHandler((sender1, e1) => { DeleteMenuItem_Click(sender1, e1); });
                    useDefaultItem.Enabled = GetDefaultItem(pgm, grid) != 0;
                    grid.HeaderCtxMenu.MenuItems.Add(useDefaultItem);
                }

                //查询该表格视图方案
                string filter = string.Format("(USR_NO='{0}' OR ISNULL(USR_NO,'') = '') AND PGM='{1}' AND LANG_ID='{2}' AND CTRL_ID='{3}'",
                    Global.LoginUserHelper.USERID, pgm, langID, grid.Name);
                DataRow[] rows;
                if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                {
                    rows = localDataTable.Select(filter);
                }
                else
                {
                    rows = new DataAssistant().LocalDataAssistant("USERVIEW").Select(filter);
                }

                if (rows != null && rows.Length > 0)
                {
                    CMenuItem useMenuItem = new CMenuItem(Global.ResourceHelper.ResourceManager["SYS.LAYOUTMENU.USERVIEW"]);
                    useMenuItem.Style = EVisualStyle.Plain;
                    useMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                    useMenuItem.Visible = !isNewReport;
                    grid.HeaderCtxMenu.MenuItems.Add(useMenuItem);

                    // Stands for the baseline layout. Its ITM of 0 sends UserViewMenuItem_Click
                    // down the baseline branch. It stays checked unless a stored view is found
                    // applied.
                    CMenuItem dftMenuItem = new CMenuItem(Global.ResourceHelper.ResourceManager["SYS.LAYOUTMENU.DEFAULTVIEW"]);
                    dftMenuItem.Style = EVisualStyle.Plain;
                    dftMenuItem.Click += new EventHandler(UserViewMenuItem_Click);

                    UserViewInfo newinfo = new UserViewInfo();
                    newinfo.Grid = grid;
                    newinfo.ITM = 0;
                    newinfo.PGM = pgm;
                    dftMenuItem.Tag = newinfo;
                    dftMenuItem.Checked = true;
                    useMenuItem.MenuItems.Add(dftMenuItem);

                    barMenuItem = new CMenuItem("-");
                    barMenuItem.Style = EVisualStyle.Plain;
                    barMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                    useMenuItem.MenuItems.Add(barMenuItem);

                    string usrType = "";
                    string usrName = "";
                    string flag = "";

                    // First pass reads only the marker row to learn the applied type and item.
                    // Example: NAME "U_3" gives usrType "U" and usrName "3".
                    foreach (DataRow viewRow in rows)
                    {
                        if (viewRow["ITM"].ToString() == "-1")
                        {
                            usrType = viewRow["NAME"].ToString().Split('_')[0];
                            usrName = viewRow["NAME"].ToString().Split('_')[1];
                            break;
                        }
                    }

                    // A single separator is added the first time a row's USR_NO differs from that
                    // of rows[0]. If the rows come grouped by USR_NO, it splits the user's views
                    // from the shared ones.
                    string user_no = rows[0]["USR_NO"].ToString();
                    int flg = 0;
                    foreach (DataRow viewRow in rows)
                    {
                        if (viewRow["ITM"].ToString() == "-1")
                            continue;

                        if (user_no != viewRow["USR_NO"].ToString() && flg == 0)
                        {
                            barMenuItem = new CMenuItem("-");
                            barMenuItem.Style = EVisualStyle.Plain;
                            barMenuItem.BarBreak = (itemIndex++ % grid.PopupMenuItems == 0 ? true : false);
                            useMenuItem.MenuItems.Add(barMenuItem);
                            flg = 1;
                        }

                        CMenuItem subMenuItem = new CMenuItem(viewRow["NAME"].ToString());
                        subMenuItem.Style = EVisualStyle.Plain;

                        //如果不属于自己，都属于系统的了
                        if (viewRow["USR_NO"].ToString() == "")
                        {
                            // Rows with an empty USR_NO are shared views and get the prefixed
                            // label; the item text otherwise is the row's NAME.
                            subMenuItem.Text = "标准(" + subMenuItem.Text + ")";
                        }
                        // A row is the applied view only when its ITM text equals the marker's
                        // item and its ownership matches the type: S needs an empty USR_NO and U a
                        // non-empty one. Example: marker "S_2" with a user row and a shared row
                        // both at ITM 2 marks only the shared row.
                        if (viewRow["ITM"].ToString() == usrName)
                        {
                            if (usrType == "S" && string.IsNullOrEmpty(viewRow["USR_NO"].ToString()))
                                flag = "T";
                            else if (usrType == "U" && !string.IsNullOrEmpty(viewRow["USR_NO"].ToString()))
                                flag = "T";
                            else
                                flag = "F";
                        }
                        else
                            flag = "F";

                        if (flag == "T") //如果登陆用户或者其他用户的个性化视图已经应用->把标准视图置为不选中,并把该视图置为选中
                        {
                            dftMenuItem.Checked = false;

                            // For the user's own view, Delete and Save As are enabled and Save is
                            // already enabled. For a shared view, all three follow
                            // EnableSystemView.
                            if (!string.IsNullOrEmpty(viewRow["USR_NO"].ToString()))
                            {
                                delMenuItem.Enabled = true;
                                saveAsMenuItem.Enabled = true;
                            }
                            else
                            {
                                delMenuItem.Enabled = info.EnableSystemView;
                                saveMenuItem.Enabled = info.EnableSystemView;
                                saveAsMenuItem.Enabled = info.EnableSystemView;
                            }

                            subMenuItem.Checked = true;

                            // The applied row's ITM, NAME and ownership go into the header's
                            // UserViewInfo, which Save and Delete read. int.Parse throws if ITM is
                            // not an integer.
                            info.ITM = int.Parse(viewRow["ITM"].ToString());
                            info.Name = viewRow["NAME"].ToString();
                            info.IsSystemView = viewRow["USR_NO"].ToString() == "";
                            info.Default = true;
                        }
                        subMenuItem.Click += new EventHandler(UserViewMenuItem_Click);
                        // Each sub item carries its own UserViewInfo. UserViewMenuItem_Click reads
                        // the clicked view's ITM and ownership from it, not from the header's Tag.
                        UserViewInfo viewinfo = new UserViewInfo();
                        viewinfo.Content = viewRow["CONTENT"].ToString();
                        viewinfo.Grid = grid;
                        viewinfo.ITM = int.Parse(viewRow["ITM"].ToString());
                        viewinfo.PGM = viewRow["PGM"].ToString();
                        if (string.IsNullOrEmpty(viewRow["USR_NO"].ToString()))
                            viewinfo.IsSystemView = true;
                        else
                            viewinfo.IsSystemView = false;

                        viewinfo.Default = flag == "T";
                        viewinfo.EnableSystemView = info.EnableSystemView;
                        subMenuItem.Tag = viewinfo;
                        useMenuItem.MenuItems.Add(subMenuItem);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the applied view's ITM when the marker names one and the login user's own row
        /// with that ITM exists, otherwise 0. Only the user's rows are checked, so a marker "S_2"
        /// returns 0 unless the user also has an ITM 2 row. It always reads the cached USERVIEW
        /// table.
        /// </summary>
        private static int GetDefaultItem(string pgm, CDataGrid grid)
        {
            int itm = 0;

            DataRow row = new DataAssistant().LocalDataAssistant("USERVIEW").Find(new object[] { Global.LoginUserHelper.USERID, pgm, GetLang_Id(), grid.Name, -1 });
            if (row != null)
            {
                string[] words = row["NAME"].ToString().Split('_');
                if (words.Length == 2)
                {
                    itm = CommonHelper.Convert2Int(words[1]);
                    if (itm != 0)
                    {
                        row = new DataAssistant().LocalDataAssistant("USERVIEW").Find(new object[] { Global.LoginUserHelper.USERID, pgm, GetLang_Id(), grid.Name, itm });
                        itm = row != null ? itm : 0;
                    }
                }
            }
            return itm;
        }

        /// <summary>
        /// Re-applies the stored view when GetDefaultItem finds one. Otherwise it rebuilds from the
        /// baseline in the header's Tag, without notifying the designer.
        /// </summary>
        public static void ApplyDefaultView(string pgm, CDataGrid grid)
        {
            int itm = GetDefaultItem(pgm, grid);

            if (itm != 0)
            {
                ReformDataGrid(pgm, grid);
            }
            else
            {
                UserViewInfo info = grid.HeaderCtxMenu.Tag as UserViewInfo;
                if (info != null)
                {
                    DesManagement.RebuildDataGrid(info.Grid, info.DefaultConent);
                }
            }
        }

        /// <summary>
        /// Sends a delete request flagged "ALL" for the login user, pgm and ctrlId, with a blank
        /// LANG_ID and ITM 0. It always uses the remoting URI. On success it saves the USERVIEW
        /// local item, and it restores the baseline only when ctrlId names this grid.
        /// </summary>
        public static void DeleteView(string pgm, CDataGrid grid, string ctrlId)
        {
            Dictionary<string, object> keys = new Dictionary<string, object>();
            keys["DELETE"] = "ALL";
            keys["USER_NO"] = Global.LoginUserHelper.USERID;
            keys["PGM"] = pgm;
            keys["CTRL_ID"] = ctrlId;
            keys["LANG_ID"] = "";
            keys["ITM"] = 0;

            string objectUri = "UserView.rem";

            string result = Priratec.RemotingManagement.Data.CStringDataManager.UpdateString(objectUri, null, keys);
            if (string.IsNullOrEmpty(result))
            {
                if (objectUri == "UserView.rem")
                {
                    CLocalDataManager.SaveLocalFile(Global.LocalDataHelper.GetItemByID("USERVIEW"));
                }

                if (grid.Name == ctrlId)
                {
                    UserViewInfo info = grid.HeaderCtxMenu.Tag as UserViewInfo;
                    if (info != null && info.DefaultConent != null)
                    {
                        DesManagement.RebuildDataGrid(grid, info.DefaultConent);
                        IDesDesign designer = GetTopContainer(grid);
                        if (designer != null)
                            designer.CustomDesignView(info.DefaultConent, EActionStatus.Init);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the applied view identified by GetDefaultItem for the current language, then
        /// restores the baseline. Nothing is sent when no applied view is found.
        /// </summary>
        public static void DeleteDefaultView(string pgm, CDataGrid grid)
        {
            int itm = GetDefaultItem(pgm, grid);
            if (itm != 0)
            {
                Dictionary<string, object> keys = new Dictionary<string, object>();
                keys["DELETE"] = null;
                keys["USER_NO"] = Global.LoginUserHelper.USERID;
                keys["PGM"] = pgm;
                keys["CTRL_ID"] = grid.Name;
                keys["LANG_ID"] = GetLang_Id();
                keys["ITM"] = itm;

                string objectUri = "UserView.rem";

                string result = Priratec.RemotingManagement.Data.CStringDataManager.UpdateString(objectUri, null, keys);
                if (string.IsNullOrEmpty(result))
                {
                    if (objectUri == "UserView.rem")
                    {
                        CLocalDataManager.SaveLocalFile(Global.LocalDataHelper.GetItemByID("USERVIEW"));
                    }
                    UserViewInfo info = grid.HeaderCtxMenu.Tag as UserViewInfo;
                    if (info != null && info.DefaultConent != null)
                    {
                        DesManagement.RebuildDataGrid(grid, info.DefaultConent);
                        IDesDesign designer = GetTopContainer(grid);
                        if (designer != null)
                            designer.CustomDesignView(info.DefaultConent, EActionStatus.Init);
                    }
                }
            }
        }

        /// <summary>
        /// Serializes the grid's current layout without a designer adjustment and sends UPDATE
        /// under the ITM from GetDefaultItem. That is the applied view's ITM, or 0 when none is
        /// applied. A non-empty service result is thrown as an exception, and the USERVIEW local
        /// item is not saved here.
        /// </summary>
        public static void SaveDefaultView(string pgm, string name, CDataGrid grid)
        {
            StringBuilder content = new StringBuilder();
            using (StringWriter writer = new StringWriter(content))
            {
                Priratec.Design.Xml.DesControlsWriter xmlWriter = new Priratec.Design.Xml.DesControlsWriter();
                DesContainerControl desContainer = DesManagement.ConvertFromDataGrid(grid);
                xmlWriter.Write(writer, desContainer);
                writer.Flush();
            }

            int itm = GetDefaultItem(pgm, grid);

            Dictionary<string, object> keys = new Dictionary<string, object>();
            keys["UPDATE"] = null;
            keys["USER_NO"] = Global.LoginUserHelper.USERID;
            keys["PGM"] = pgm;
            keys["CTRL_ID"] = grid.Name;
            keys["LANG_ID"] = GetLang_Id();
            keys["ITM"] = itm;
            keys["NAME"] = name;
            keys["CONTENT"] = content.ToString();

            string objectUri = "UserView.rem";
            if (!string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
            {
                objectUri = "Priratec.LocalServer.UserViewSvc,LocalServer";
            }
            string result = Priratec.RemotingManagement.Data.CStringDataManager.UpdateString(objectUri, null, keys);
            if (!string.IsNullOrEmpty(result))
            {
                throw new Exception("保存视图失败：" + result);
            }
        }


        #region 自定义事件
        /// <summary>
        /// Serializes the grid's layout after the nearest designer adjusts it in Design mode. It
        /// then fills the SYSUserViewEdit dialog with keys, content and ObjectUri. On OK it saves
        /// the USERVIEW local item when the remoting URI is used and re-applies the stored view.
        /// </summary>
        private static void SaveMenuItem_Click(object sender, EventArgs e)
        {
            CMenuItem item = sender as CMenuItem;
            // The context menu's Tag is the header's UserViewInfo, whose ITM and Name were set to
            // the applied view when the menu opened.
            UserViewInfo info = item.GetContextMenu().Tag as UserViewInfo;

            if (info != null)
            {
                using (SYSUserViewEdit appForm = new SYSUserViewEdit())
                {
                    StringBuilder content = new StringBuilder();
                    using (StringWriter writer = new StringWriter(content))
                    {
                        Priratec.Design.Xml.DesControlsWriter xmlWriter = new Priratec.Design.Xml.DesControlsWriter();
                        DesContainerControl designer = DesManagement.ConvertFromDataGrid(info.Grid);
                        IDesDesign topContainer = GetTopContainer(info.Grid);
                        if (topContainer != null)
                            topContainer.CustomDesignView(designer, EActionStatus.Design);
                        xmlWriter.Write(writer, designer);
                        writer.Flush();
                    }

                    appForm.User_No = Global.LoginUserHelper.USERID;
                    appForm.PGM = info.PGM;
                    appForm.Lang_Id = GetLang_Id();
                    appForm.Ctrl_Id = info.Grid.Name;
                    // Example: Save on an applied view with ITM 3 named "Wide" keeps ITM 3 and
                    // "Wide"; Save As passes ITM 0 and a blank name.
                    appForm.ITM = Convert.ToString(item.Tag) == "SAVEAS" ? 0 : info.ITM;
                    appForm.ViewName = Convert.ToString(item.Tag) == "SAVEAS" ? "" : info.Name;
                    appForm.Content = content.ToString();
                    appForm.IsSystemView = info.IsSystemView;
                    appForm.ShowSystemView = info.EnableSystemView;
                    string objectUri = "UserView.rem";
                    if (info.Grid != null && !string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                    {
                        objectUri = "Priratec.LocalServer.UserViewSvc,LocalServer";
                    }
                    appForm.ObjectUri = objectUri;

                    if (appForm.ShowDialog(info.Grid) == DialogResult.OK)
                    {
                        if (objectUri == "UserView.rem")
                        {
                            CLocalDataManager.SaveLocalFile(Global.LocalDataHelper.GetItemByID("USERVIEW"));
                        }
                        ReformDataGrid(info.PGM, info.Grid);
                    }
                }
            }
        }

        /// <summary>
        /// After a Yes confirmation, sends DELETE with the applied view's ITM and ownership taken
        /// from the header's Tag. On success it rebuilds the grid from the baseline and notifies
        /// the designer with Init; otherwise it shows the service's message. When no view is
        /// applied, ITM is 0.
        /// </summary>
        private static void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            if (CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.HINT.DELETEUERVIEW"], Global.ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                CMenuItem item = sender as CMenuItem;
                UserViewInfo info = item.GetContextMenu().Tag as UserViewInfo;
                if (info != null)
                {
                    Dictionary<string, object> keys = new Dictionary<string, object>();
                    keys["DELETE"] = null;
                    keys["USER_NO"] = Global.LoginUserHelper.USERID;
                    keys["PGM"] = info.PGM;
                    keys["CTRL_ID"] = info.Grid.Name;
                    keys["LANG_ID"] = GetLang_Id();
                    keys["ITM"] = info.ITM;
                    keys["IsSystemView"] = info.IsSystemView;

                    string objectUri = "UserView.rem";
                    if (info.Grid != null && !string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                    {
                        objectUri = "Priratec.LocalServer.UserViewSvc,LocalServer";
                    }

                    string result = Priratec.RemotingManagement.Data.CStringDataManager.UpdateString(objectUri, null, keys);
                    if (string.IsNullOrEmpty(result))
                    {
                        if (objectUri == "UserView.rem")
                        {
                            CLocalDataManager.SaveLocalFile(Global.LocalDataHelper.GetItemByID("USERVIEW"));
                        }
                        DesManagement.RebuildDataGrid(info.Grid, info.DefaultConent);
                        IDesDesign designer = GetTopContainer(info.Grid);
                        if (designer != null)
                            designer.CustomDesignView(info.DefaultConent, EActionStatus.Init);
                    }
                    else
                    {
                        CMessageBox.Show(result);
                    }
                }
            }
        }

        /// <summary>
        /// Clicking the already checked item does nothing. Otherwise it sends APPLY for the clicked
        /// view. On success an ITM above 0 re-applies the stored view, and the default item (ITM 0)
        /// rebuilds from the baseline.
        /// </summary>
        private static void UserViewMenuItem_Click(object sender, EventArgs e)
        {
            CMenuItem item = sender as CMenuItem;
            if (!item.Checked)
            {
                UserViewInfo info = item.GetContextMenu().Tag as UserViewInfo;
                if (info != null)
                {
                    //更改当前grid用户视图方案
                    UserViewInfo viewinfo = (UserViewInfo)item.Tag;
                    Dictionary<string, object> keys = new Dictionary<string, object>();
                    keys["APPLY"] = null;
                    keys["USER_NO"] = Global.LoginUserHelper.USERID;
                    keys["PGM"] = viewinfo.PGM;
                    keys["CTRL_ID"] = viewinfo.Grid.Name;
                    keys["LANG_ID"] = GetLang_Id();
                    keys["ITM"] = viewinfo.ITM;
                    keys["IsSystemView"] = viewinfo.IsSystemView;

                    string objectUri = "UserView.rem";
                    if (info.Grid != null && !string.IsNullOrEmpty(Global.ConnectionHelper.OffLineConnString))
                    {
                        objectUri = "Priratec.LocalServer.UserViewSvc,LocalServer";
                    }

                    string result = Priratec.RemotingManagement.Data.CStringDataManager.UpdateString(objectUri, null, keys);
                    if (string.IsNullOrEmpty(result))
                    {
                        if (objectUri == "UserView.rem")
                        {
                            CLocalDataManager.SaveLocalFile(Global.LocalDataHelper.GetItemByID("USERVIEW"));
                        }

                        if (viewinfo.ITM > 0)
                        {
                            ReformDataGrid(viewinfo.PGM, viewinfo.Grid);
                        }
                        else
                        {
                            // Clears the baseline grid's sort fields before rebuilding, so the
                            // default view applies no sort; this permanently changes the stored
                            // baseline object.
                            if (info.DefaultConent != null && info.DefaultConent.Controls.Count > 0)
                                (info.DefaultConent.Controls[0] as DesDataGrid).SortFields = "";

                            DesManagement.RebuildDataGrid(viewinfo.Grid, info.DefaultConent);
                            IDesDesign designer = GetTopContainer(viewinfo.Grid);
                            if (designer != null)
                                designer.CustomDesignView(info.DefaultConent, EActionStatus.Init);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(result);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Every USERVIEW key and filter in this class gets its language from here, so views are
        /// stored and found per language.
        /// </summary>
        private static string GetLang_Id()
        {
            return LanguageHelper.CurrentLangID;
        }
        #endregion
        #endregion


        /// <summary>
        /// Carries a report key's sort and subtotal columns through the first control's
        /// ExtendedContent as "sort;select". Design writes that string. Init parses it back into
        /// SortColumns, SubTotalColumns.Select and UnSelect, then refreshes the report if it is not
        /// new and the grid's table has rows.
        /// </summary>
        public static void CustomDesignView4Report(DesContainerControl desContainer, EActionStatus actionStatus, CReportKEY reportKey, CDataGrid grid)
        {
            if (actionStatus == EActionStatus.Init)
            {
                //排序字段和显示字段
                string summayArg = desContainer.Controls[0].ExtendedContent;
                if (!string.IsNullOrEmpty(summayArg) && summayArg.IndexOf(";") > -1)
                {
                    string[] summaryArray = summayArg.Split(';');
                    // Exactly two parts are needed, so a string holding a second ';' is ignored
                    // and the report key is left unchanged.
                    if (summaryArray.Length == 2)
                    {
                        // Example: Select "A\nB", UnSelect "C" and a stored select of "B" give
                        // columns A, B, C. Removing B leaves UnSelect "A\nC". List.Remove drops
                        // only the first copy of a repeated column.
                        List<string> columns = new List<string>();
                        foreach (string str in reportKey.SubTotalColumns.Select.Split('\n'))
                        {
                            columns.Add(str);
                        }

                        foreach (string str in reportKey.SubTotalColumns.UnSelect.Split('\n'))
                        {
                            columns.Add(str);
                        }

                        foreach (string str in summaryArray[1].Split('\n'))
                        {
                            columns.Remove(str);
                        }

                        StringBuilder unselect = new StringBuilder();
                        foreach (string str in columns)
                        {
                            if (unselect.Length > 0)
                                unselect.Append("\n");

                            unselect.Append(str);
                        }

                        reportKey.SortColumns = summaryArray[0];
                        reportKey.SubTotalColumns.Select = summaryArray[1];
                        reportKey.SubTotalColumns.UnSelect = unselect.ToString();

                        if (!reportKey.EditDataSet.ExtendedProperties.ContainsKey("_NEW_REPORT_") && reportKey.EditDataSet.Tables[grid.DataMember].Rows.Count > 0)
                        {
                            reportKey.RefreshReport(null);
                        }
                    }
                }
            }
            else if (actionStatus == EActionStatus.Design)
            {
                // Writes the report key's current sort columns and selected subtotal columns,
                // joined by ';', which is the format the Init branch parses back.
                desContainer.Controls[0].ExtendedContent = reportKey.SortColumns + ";" + reportKey.SubTotalColumns.Select;
            }
        }
    }
}
