/*
 * Moves a report control's existing child controls onto a first "Data" tab of a new tab control,
 * then adds one chart tab for each chart definition that the "RptChart.rem" remoting service
 * returns. The report key control's load, type-change and plot events drive RefreshTabMain, which
 * rebuilds every chart tab after the first. Selecting a chart tab builds a fresh FcShow1 viewer
 * for the chart number stored in that tab's Name. The plot menu designs a new chart, or moves
 * chart definitions between the server and an Access .mdb file through OLE DB, using MF_FCHART
 * master rows and TF_FCHART detail rows joined by FC_NO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms;
using Priratec.Global;
using System.IO;

namespace FlashChart
{
    public class RptInstace
    {
        #region 变量
        /// <summary>
        /// Host report control; its KeyControl supplies Pgm, SelectTypeValue, TypeStringList and
        /// ReportViewer to every handler below.
        /// </summary>
        CUserControl Me;

        /// <summary>
        /// Index 0 is the data tab holding the original controls; every index from 1 up is a chart
        /// tab whose Name is an FC_NO.
        /// </summary>
        CTabControl TabMain;
        #endregion

        #region 构造函数
        public RptInstace(CUserControl me)
        {
            Me = me;

            // Snapshot the children so the collection can be cleared and each control re-parented
            // into the tab without changing the collection during enumeration.
            List<Control> Cs = new List<Control>();
            foreach (Control C in me.Controls)
            {
                Cs.Add(C);
            }
            me.Controls.Clear();

            TabMain = new CTabControl();
            TabMain.Dock = DockStyle.Fill;

            TabPage Tab = new TabPage("Data");
            TabMain.TabPages.Add(Tab);

            foreach (Control C in Cs)
            {
                Tab.Controls.Add(C);
            }
            me.Controls.Add(TabMain);
            TabMain.SelectedIndexChanged += new EventHandler(tabMain_SelectedIndexChanged);

            // Events are wired only when the key control is a CReportKEY; otherwise only the data
            // tab ever exists.
            CReportKEY _creportkey = CKeyHelper.IsExistKey(Me) as CReportKEY;
            if (_creportkey != null)
            {
                // Removing before adding keeps this instance's handler from being attached twice.
                _creportkey.KeyLoad -= new ReportEventHandler(key_KeyLoad);
                _creportkey.KeyLoad += new ReportEventHandler(key_KeyLoad);
                _creportkey.SelectTypeValueChanged -= new ReportEventHandler(_creportkey_SelectTypeValueChanged);
                _creportkey.SelectTypeValueChanged += new ReportEventHandler(_creportkey_SelectTypeValueChanged);
                _creportkey.Plot -= new ReportEventHandler(_creportkey_Plot);
                _creportkey.Plot += new ReportEventHandler(_creportkey_Plot);
                RefreshTabMain(_creportkey, null);
                _creportkey.PlotButton.Visible = true;
                // The plot button is shown to everyone but enabled only when the server's
                // CHK_DESIGNRIGHT check returns true.
                _creportkey.PlotButton.Enabled = this.HasDesignRight();
            }
        }

        /// <summary>
        /// 刷新图形页签
        /// </summary>
        private void RefreshTabMain(object sender, EventArgs e)
        {
            if (TabMain != null)
            {
                CReportKEY key = CKeyHelper.IsExistKey(Me) as CReportKEY;
                string pgm = key.Pgm;
                string TypeValue = key.SelectTypeValue;


                // Walks down to index 1, so the data tab survives; going backwards keeps RemoveAt
                // from shifting pages not yet removed.
                for (int i = TabMain.TabPages.Count - 1; i > 0; i--)
                {
                    TabMain.TabPages.RemoveAt(i);
                }

                //更改头标题
                string stringlist = key.TypeStringList;
                // Lines have the form "value=caption"; for TypeValue "A" and line "A=Sales" the
                // data tab is titled "Sales". If no line matches, the title is left as it was.
                foreach (string str in stringlist.Split('\n'))
                {
                    if (str.StartsWith(TypeValue + "="))
                    {
                        TabMain.TabPages[0].Text = str.Replace(TypeValue + "=", "");
                        break;
                    }
                }
                // Chart definitions for this program, type and current user; Tables[0] must carry
                // FC_NO, FC_NAME and SYS_DATE.
                PriratecDataSet _ds = GetDataBySql(pgm, TypeValue, LoginUserHelper.USERID);
                if (_ds != null && _ds.Tables.Count > 0)
                {
                    DataTable MF = _ds.Tables[0];
                    // An empty filter selects all rows, and sorting by SYS_DATE ascending orders
                    // the tabs by date.
                    foreach (DataRow R in MF.Select("", "SYS_DATE"))
                    {
                        string FC_NO = Convert.ToString(R["FC_NO"]);
                        string FC_NAME = Convert.ToString(R["FC_NAME"]);


                        TabPage tabPage = new TabPage(FC_NAME);
                        tabPage.Name = FC_NO;
                        // Add(key, text) sets the page Name to FC_NO, which the selection handler
                        // passes to FcShow1.
                        TabMain.TabPages.Add(FC_NO, FC_NAME);
                    }
                }
            }
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            CReportKEY key = Me.KeyControl as CReportKEY;
            // The data tab at index 0 needs no viewer.
            if (TabMain.SelectedIndex > 0)
            {
                TabPage TabPG = TabMain.SelectedTab;
                if (TabPG.Controls.Count > 0)
                {
                    // Copied to an array because Clear empties the collection before the old
                    // viewers are disposed.
                    Control[] oldControls = TabPG.Controls.Cast<Control>().ToArray();
                    TabPG.Controls.Clear();
                    foreach (Control oldControl in oldControls)
                    {
                        oldControl.Dispose();
                    }
                }

                // The viewer can raise RefreshTabMainHandler to rebuild all chart tabs, for
                // example after a chart is changed.
                FcShow1 fc = new FcShow1(key, key.ReportViewer, TabPG.Name);
                fc.RefreshTabMainHandler += new EventHandler(RefreshTabMain);
                fc.Dock = DockStyle.Fill;
                TabPG.Controls.Add(fc);
                // Data is loaded only after the viewer is docked into the page.
                fc.RefreshData();
            }
        }

        void key_KeyLoad(CReportKEY sender, ReportEventArgs e)
        {
            RefreshTabMain(sender, e);
        }
        void _creportkey_SelectTypeValueChanged(CReportKEY sender, ReportEventArgs e)
        {

            RefreshTabMain(sender, e);
        }
        #endregion

        #region 窗体切换事件
        void _creportkey_Plot(CReportKEY sender, ReportEventArgs e)
        {
            // Each {text, image, handler} initializer calls Items.Add(string, Image,
            // EventHandler); the menu opens at the cursor.
            new CContextMenuStrip
            {
                Items = {{ResourceHelper.ResourceManager["INV.REPPT.FCHART5"], null, new EventHandler(DesignFChart)},//新增图形
                        new ToolStripSeparator(),
                        {ResourceHelper.ResourceManager["INV.REPPT.FCHART6"], null, new EventHandler(ImportFTemplate)},//图形配置导入
                      {ResourceHelper.ResourceManager["INV.REPPT.FCHART7"],null, new EventHandler(ExportFTemplate)}//图形配置导出
                        }
            }.Show(Control.MousePosition);
        }

        //新建图例
        private void DesignFChart(object sender, EventArgs e)
        {
            CReportKEY key = Me.KeyControl as CReportKEY;
            // An empty chart number opens the wizard for a new chart.
            FcWizard fc = new FcWizard(key, key.ReportViewer, "");
            // Tabs are rebuilt only when the wizard returns OK.
            if (fc.ShowDialog() == DialogResult.OK)
            {
                RefreshTabMain(key, null);
            }

        }

        //导入图例
        private void ImportFTemplate(object sender, EventArgs e)
        {
            string pgm = (Me.KeyControl as CReportKEY).Pgm;

            OpenFileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "Access 文件(*.mdb)|*.mdb";
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                string filename = fdlg.FileName;
                // Current server rows for this program; imported rows are merged into this set and
                // sent back to the server.
                PriratecDataSet ds = GetDataByPgm(pgm);
                DataSet importSet = new DataSet();
                // Jet uses positional "?" parameters, so the parameter name below is ignored and
                // only the order counts.
                string masterSQL = "SELECT * FROM MF_FCHART  WHERE RPT_PGM=?";
                string detailSQL = "SELECT TF.* FROM TF_FCHART TF INNER JOIN MF_FCHART MF ON TF.FC_NO=MF.FC_NO WHERE MF.RPT_PGM=? ";
                using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename))
                {
                    System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(masterSQL, conn);
                    da.SelectCommand.Parameters.AddWithValue("RPT_PGM", pgm ?? string.Empty);
                    // Brings MF_FCHART's primary key into importSet along with the data.
                    da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                    da.Fill(importSet, "MF_FCHART");

                    da = new System.Data.OleDb.OleDbDataAdapter(detailSQL, conn);
                    da.SelectCommand.Parameters.AddWithValue("RPT_PGM", pgm ?? string.Empty);
                    da.Fill(importSet, "TF_FCHART");

                    // Each imported master is reassigned to the current user. Setting USR marks
                    // the row Modified, and SetAdded works only on Unchanged rows, so
                    // AcceptChanges must come first.
                    foreach (DataRow R in importSet.Tables["MF_FCHART"].Select())
                    {
                        R["USR"] = LoginUserHelper.USERID;
                        R.AcceptChanges();
                        R.SetAdded();
                    }
                    // Filled detail rows are still Unchanged, so they can be marked Added
                    // directly.
                    foreach (DataRow R in importSet.Tables["TF_FCHART"].Select())
                    {
                        R.SetAdded();
                    }
                    // Merge matches tables by name and keeps row states, so the imported rows
                    // reach UpdateData as inserts.
                    ds.Merge(importSet);
                }

                this.UpdateData(ds);
                RefreshTabMain(sender, e);
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.IMPORTOK"]);
            }

        }

        //导出图例
        private void ExportFTemplate(object sender, EventArgs e)
        {
            string pgm = (Me.KeyControl as CReportKEY).Pgm;

            SaveFileDialog fdlg = new SaveFileDialog();
            fdlg.Filter = "Access 文件(*.mdb)|*.mdb";
            fdlg.AddExtension = true;
            fdlg.DefaultExt = "mdb";

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The embedded "FchartTemplate" byte array is written out as the new .mdb file,
                // and the tables are then created inside it.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CUserControl));

                byte[] data = resources.GetObject("FchartTemplate") as byte[];

                // FileMode.Create overwrites any existing file at the chosen path.
                using (FileStream stream = new FileStream(fdlg.FileName, FileMode.Create))
                {
                    stream.Write(data, 0, data.Length);
                }

                string TF_CreateSql = @"CREATE TABLE TF_FCHART(
                                [FC_NO] VARCHAR(50) NOT NULL,
                                [ITM] INT NOT NULL,
                                [CHART_KND] VARCHAR(1) ,
                                [CHART_TYPE] VARCHAR(20) ,
                                [DATA_SCHEMA] TEXT ,
                                [CAPTION] VARCHAR(50) ,
                                PRIMARY KEY (FC_NO,ITM));";
                string MF_CreateSql = @"CREATE TABLE MF_FCHART(
                                [FC_NO] varchar(50) NOT NULL,
                                [RPT_PGM] varchar(20) ,
                                [RPT_TYPE] varchar(20) ,
                                [FC_NAME] varchar(50) ,
                                [SOURCE_SQL] TEXT ,
                                [SOURCE_TYPE] varchar(1) ,
                                [SOURCE_FIELDS] TEXT,
                                [DATA_TOP] INT ,
                                [DATA_X] varchar(20) ,
                                [DATA_Y] varchar(20) ,
                                [DATA_Z] varchar(20) ,
                                [DATA_SUM] varchar(1) ,
                                [LAYOUT_TYPE] varchar(1) ,
                                [LAYOUT_SPLIT] INT ,
                                [ISPUBLIC] varchar(1) ,
                                [USR] varchar(12) ,
                                [SYS_DATE] datetime ,
                                PRIMARY KEY (FC_NO));";

                // Export relies on Tables[0] being the MF_FCHART master rows and Tables[1] the
                // TF_FCHART detail rows.
                PriratecDataSet ds = GetDataByPgm(pgm);
                DataTable MF_Table = ds.Tables[0];
                DataTable TF_Table = ds.Tables[1];

                // Fetched rows are Unchanged; marking them Added makes adapter.Update write them
                // as INSERTs into the empty Access tables.
                foreach (DataRow R in MF_Table.Rows)
                {
                    R.SetAdded();
                }
                foreach (DataRow R in TF_Table.Rows)
                {
                    R.SetAdded();
                }


                // With no master rows, a not-found message is shown and the tables are never
                // created.
                if (MF_Table.Select().Length < 1)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.NOFOUNDTEMP"]);
                    return;
                }

                try
                {
                    using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fdlg.FileName))
                    {
                        System.Data.OleDb.OleDbCommand cmd = conn.CreateCommand();
                        // The tables are created before the SELECT, because the command builder
                        // reads their schema.
                        conn.Open();
                        cmd.CommandText = MF_CreateSql;
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = TF_CreateSql;
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "SELECT * FROM MF_FCHART ;";
                        // The builder derives INSERT, UPDATE and DELETE commands from the "SELECT
                        // *" schema, and the Get calls generate them before Update runs.
                        System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                        System.Data.OleDb.OleDbCommandBuilder oleDbC = new System.Data.OleDb.OleDbCommandBuilder(adapter);
                        oleDbC.GetInsertCommand();
                        oleDbC.GetUpdateCommand();
                        oleDbC.GetDeleteCommand();
                        adapter.Update(MF_Table);

                        cmd.CommandText = "SELECT * FROM TF_FCHART ;";
                        // A builder is bound to a single adapter, so the detail table gets its own
                        // adapter and builder.
                        adapter = new System.Data.OleDb.OleDbDataAdapter(cmd);
                        oleDbC = new System.Data.OleDb.OleDbCommandBuilder(adapter);
                        oleDbC.GetInsertCommand();
                        oleDbC.GetUpdateCommand();
                        oleDbC.GetDeleteCommand();
                        adapter.Update(TF_Table);
                    }
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.FCHART.EXPORTOK"]);
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                    return;
                }
            }
        }
        #endregion


        #region 图形访问服务器端数据
        /// <summary>
        /// GET_ALLFC fetches the chart list that RefreshTabMain turns into tabs.
        /// </summary>
        private PriratecDataSet GetDataBySql(string pgm, string type, string usr)
        {
            Dictionary<string, object> property = new Dictionary<string, object>();
            property["ACTION"] = "GET_ALLFC";
            property["PGM"] = pgm;
            property["TYPE"] = type;
            property["USR"] = usr;
            return Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("RptChart.rem", property);
        }

        /// <summary>
        /// GET_PUBLIC_FCHART returns master and detail chart tables for one report program; import
        /// merges by table name, export reads by index.
        /// </summary>
        private PriratecDataSet GetDataByPgm(string pgm)
        {
            Dictionary<string, object> property = new Dictionary<string, object>();
            property["ACTION"] = "GET_PUBLIC_FCHART";
            property["RPT_PGM"] = pgm;
            return Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("RptChart.rem", property);
        }

        /// <summary>
        /// Sends the data set's pending row changes to the service; the returned set is not used by
        /// callers here.
        /// </summary>
        private PriratecDataSet UpdateData(PriratecDataSet ds)
        {
            Dictionary<string, object> property = new Dictionary<string, object>();
            return Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("RptChart.rem", ds, property);
        }

        /// <summary>
        /// The service decides the design right from an action code alone; no program or user value
        /// is passed.
        /// </summary>
        private bool HasDesignRight()
        {
            Dictionary<string, object> property = new Dictionary<string, object>();
            property["ACTION"] = "CHK_DESIGNRIGHT";
            return Priratec.RemotingManagement.Data.CBooleanDataManager.GetBoolean("RptChart.rem", property);
        }
        #endregion

    }
}
