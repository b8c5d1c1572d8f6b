/*
 * Edits the PRD_NOUSE_DD rows of one product, whose number and name the caller sets through PRD_NO
 * and PRD_NAME before the form loads. On load, cdbkey1 fetches rows filtered by that number.
 * cDataGrid1 shows them and uses a lookup column for YW_NO. Whenever the current row or its YW_NO
 * changes, ListBIL_ID filters the YWLX table of the same edit dataset and fills read-only
 * cDataGrid2, adding a BIL_ID name that matches the UI culture. Saves are checked for empty keys
 * and duplicate pairs, and the YWLX, PRD_YWLX and PRDT local caches are reloaded after a save or
 * delete that leaves no errors.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class Prdt_tydd : CMForm
    {
        private System.ComponentModel.IContainer components;
        private CPanel cPanel1;
        private CTextBox txt_prdname;
        private CLabel cLabel2;
        private CTextBox txt_prdno;
        private CLabel cLabel1;
        private CPanel cPanel3;
        private CDBKEY cdbkey1;
        private CPanel cPanel2;
        private CDataGrid cDataGrid2;
        private CPanel cPanel4;
        private CDataGrid cDataGrid1;
        private string _mprd_no;
        /// <summary>
        /// Must be set before the form is shown, because Prdt_tydd_Load and cdbkey1_CmdBeforeLoad
        /// both read it to build the filter and load parameter.
        /// </summary>
        public string PRD_NO 
        {
            get
            {
                return _mprd_no;                
            }
            set
            {
                _mprd_no = value;
            }
        }

        private string _mprd_name;
        public string PRD_NAME 
        {
            get
            {
                return _mprd_name;
            }
            set
            {
                _mprd_name = value;
            }
        }

        private CurrencyManager currencyManager;
        /// <summary>
        /// InitializeComponent must run first, because it creates cdbkey1. The other cdbkey1
        /// handlers are wired inside it; only the after-delete and after-save handlers are added
        /// here.
        /// </summary>
        public Prdt_tydd()
        {
            this.InitializeComponent();
            this.cdbkey1.CmdAfterDel += new System.EventHandler(this.cdbkey1_CmdAfterDel);
            this.cdbkey1.CmdAfterSave += new Priratec.Windows.Forms.CKeyEventHandler(this.cdbkey1_CmdAfterSave);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal in SQL or DataTable
        /// filter text, for example O'K becomes O''K. A null stays null, which concatenates as an
        /// empty literal.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void cdbkey1_CmdAfterSave(object sender, CKeyEventArgs e)
        {
            this.ReloadLocalData();
        }

        private void cdbkey1_CmdAfterDel(object sender, System.EventArgs e)
        {
            this.ReloadLocalData();
        }
        /// <summary>
        /// Skips the reload when the edit dataset still carries errors, such as the column errors
        /// set in cdbkey1_CmdBeforeSave.
        /// </summary>
        private void ReloadLocalData()
        {
            if (!this.cdbkey1.EditDataSet.HasErrors)
            {
                this.DataAssistant.LocalDataAssistant("YWLX").Reload();
                this.DataAssistant.LocalDataAssistant("PRD_YWLX").Reload();
                this.DataAssistant.LocalDataAssistant("PRDT").Reload();
            }
        }


        private void Prdt_tydd_Load(object sender, System.EventArgs e)
        {
            this.txt_prdno.Text = PRD_NO;
            this.txt_prdname.Text = PRD_NAME;
            // Rebuilt on every load, so PRD_NO "A1" gives PRD_NO='A1' and only that product's rows
            // come back.
            this.cdbkey1.SQLWhere = "PRD_NO='" + EscapeQuote(this.PRD_NO) + "'";            
            cdbkey1.LoadData(cdbkey1.Parameter);
        }

        private void cDataGrid1_EnableRow(object sender, Priratec.Windows.Forms.GridEnableEventArgs e)
        {
            // ITM is locked, and YW_NAME is locked because it is filled only from the YW_NO lookup
            // in ywno_exitcell and ywno_dataload.
            if (e.ColumnName == "ITM" || e.ColumnName == "YW_NAME")
            {
                e.EnableCellValue = false;
            }
        }

        private void cdbkey1_CmdRefresh(object sender, System.EventArgs e)
        {
            // Defaults for rows added after a refresh: new rows take the shown product's number,
            // and YW_NO starts as an empty string, which cdbkey1_CmdBeforeSave rejects until the
            // user fills it.
            this.cdbkey1.EditDataSet.Tables["PRD_NOUSE_DD"].Columns["PRD_NO"].DefaultValue = this.txt_prdno.Text;
            this.cdbkey1.EditDataSet.Tables["PRD_NOUSE_DD"].Columns["YW_NO"].DefaultValue = "";
        }

        private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            // Handlers are removed before they are added, so repeated grid refreshes do not attach
            // them more than once. Multi-select is turned off so the lookup returns a single code.
            CGridTextBox4ButtonColumn s = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["YW_NO"] as CGridTextBox4ButtonColumn;

            s.Editor.MultiSelect = false;
            s.DataLoad -= new System.EventHandler(ywno_dataload);
            s.DataLoad += new System.EventHandler(ywno_dataload);
            s.ExitCell -= new ColumnEventHandler(ywno_exitcell);
            s.ExitCell += new ColumnEventHandler(ywno_exitcell);

            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["YW_NAME"].Width = 170;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["NOUSE_DD"].Width = 100;
        }

        private void ywno_exitcell(object sender, CColumnEventArgs e)
        {
            // Acts only when the cell value actually changed. A code that is found in the local
            // YWLX cache copies its name and refreshes the lower grid. An unknown code shows a
            // message and clears both cells. An empty code clears the name and calls ListBIL_ID
            // with an empty filter.
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                if (e.ExitValue.ToString() != "")
                {
                    DataRow[] rs = this.DataAssistant.LocalDataAssistant("YWLX").Select("YW_NO='" + EscapeQuote(e.ExitValue.ToString()) + "'");
                    if (rs != null && rs.Length > 0)
                    {
                        e.CurrentRowView["YW_NAME"] = rs[0]["YW_NAME"].ToString();
                        this.ListBIL_ID(e.ExitValue.ToString());
                    }
                    else
                    {
                        CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.YWLX.YW_NONOTEXIST"]);
                        e.CurrentRowView["YW_NO"] = "";
                        e.CurrentRowView["YW_NAME"] = "";
                    }
                }
                else
                {
                    e.CurrentRowView["YW_NAME"] = "";
                    this.ListBIL_ID(e.ExitValue.ToString());
                }
            }
        }

        private void ywno_dataload(object sender, System.EventArgs e)
        {
            // Runs when the lookup window returns data. The first returned row's YW_NAME goes into
            // the current grid row, and EndCurrentEdit commits it to the bound table.
            System.Data.DataSet ds = ((CGridTextBox4ButtonColumn)sender).QueryWinDS;

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRowView dr = this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].Current as DataRowView;
                dr["YW_NAME"] = ds.Tables[0].Rows[0]["YW_NAME"].ToString();
                this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].EndCurrentEdit();
            }
        }

        private void cdbkey1_AfterDataBind(object sender, Priratec.Windows.Forms.CKeyEventArgs e)
        {
            // Unsubscribing first keeps each data bind from stacking another PositionChanged
            // handler.
            this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].PositionChanged -= new EventHandler(grid1_positionchanaged);
            this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].PositionChanged += new EventHandler(grid1_positionchanaged);
                        
            // Selects the first row and shows its detail. With no rows, the lower grid is
            // refiltered on an empty YW_NO.
            if (e.EditDataSet.Tables["PRD_NOUSE_DD"].Rows.Count > 0)
            {
                this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].Position = 0;
                this.ListBIL_ID(e.EditDataSet.Tables["PRD_NOUSE_DD"].Rows[0]["YW_NO"].ToString());
            }
            else
            {
                this.ListBIL_ID("");
            }
        }

        private void grid1_positionchanaged(object sender, EventArgs e)
        {
            // Position -1 means there is no current row. A row with an empty YW_NO leaves the
            // lower grid as it was.
            if (this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].Position != -1)
            {
                DataRowView dr = this.BindingContext[this.cdbkey1.EditDataSet, this.cDataGrid1.DataMember].Current as DataRowView;
                if (dr != null && dr["YW_NO"].ToString() != string.Empty)
                {
                    this.ListBIL_ID(dr["YW_NO"].ToString());
                }
            }
        }

        /// <summary>
        /// Sets RowFilter on the shared DefaultView of YWLX, so the filter stays on that view after
        /// this returns. ToTable copies the matching rows, so the BIL_ID_NAME values written below
        /// change the copy and not the edit dataset.
        /// </summary>
        private void ListBIL_ID(string yw_no)
        {
            DataView view = this.cdbkey1.EditDataSet.Tables["YWLX"].DefaultView;
            view.RowFilter = "YW_NO='" + EscapeQuote(yw_no) + "'";

            PriratecDataSet eds = new PriratecDataSet();
            DataTable tb = view.ToTable("YWLX");
            DataRow[] Brows;
            string language;
            foreach (DataRow row in tb.Rows)
            {
                Brows = this.DataAssistant.LocalDataAssistant("DATAEX").Select("BIL_ID='" + EscapeQuote(row["BIL_ID"].ToString()) + "'");
                // A name is filled only when DATAEX has exactly one row for the BIL_ID. zh-CN
                // takes REM_GB, zh-TW takes REM_BIG5, and any other culture, such as en-US, takes
                // REM_ENG.
                if (Brows != null && Brows.Length == 1)
                {
                    language = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
                    switch (language)
                    {
                        case "zh-CN":
                            row["BIL_ID_NAME"] = Brows[0]["REM_GB"];
                            break;
                        case "zh-TW":
                            row["BIL_ID_NAME"] = Brows[0]["REM_BIG5"];
                            break;
                        default:
                            row["BIL_ID_NAME"] = Brows[0]["REM_ENG"];
                            break;
                    }
                }
            }
            eds.Merge(tb);
            this.cDataGrid2.RefreshDBGrid(eds);
        }

        private void cdbkey1_CmdBeforeSave(object sender, Priratec.Windows.Forms.CKeyEventArgs e)
        {
            DataRow[] drs;
            // Only added or modified rows are checked. Checking stops at the first failure, which
            // shows a message, marks the column error and sets CanSave to false to block the save.
            foreach (DataRow dr in this.cdbkey1.EditDataSet.Tables["PRD_NOUSE_DD"].Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr["PRD_NO"].ToString() == "")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.YWLX.PRD_NOEMPTY"]);
                        dr.SetColumnError("PRD_NO", ResourceHelper.ResourceManager["SYS.YWLX.PRD_NOEMPTY"]);
                        this.cdbkey1.CanSave = false;
                        return;
                    }

                    if (dr["YW_NO"].ToString() == "")
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.YWLX.YW_NOEMPTY"]);
                        dr.SetColumnError("YW_NO", ResourceHelper.ResourceManager["SYS.YWLX.YW_NOEMPTY"]);
                        this.cdbkey1.CanSave = false;
                        return;
                    }

                    // Select with no state filter searches current rows across the whole table, so
                    // deleted rows are not counted. Two live rows with the same PRD_NO and YW_NO
                    // give a length of 2, which triggers the duplicate message.
                    drs = e.EditDataSet.Tables["PRD_NOUSE_DD"].Select("PRD_NO='" + EscapeQuote(dr["PRD_NO"].ToString()) + "' and YW_NO='" + EscapeQuote(dr["YW_NO"].ToString()) + "'");
                    if (drs != null && drs.Length > 1)
                    {
                        CMessageBox.Show(string.Format(Priratec.Global.ResourceHelper.ResourceManager["SYS.YWLX.YW_NODOUBLE"], dr["YW_NO"].ToString()));                        
                        dr.SetColumnError("YW_NO", string.Format(Priratec.Global.ResourceHelper.ResourceManager["SYS.YWLX.YW_NODOUBLE"], dr["YW_NO"].ToString()));
                        this.cdbkey1.CanSave = false;
                        return;
                    }
                }
            }
        }

        private void cdbkey1_CmdBeforeLoad(object sender, Priratec.Windows.Forms.CKeyEventArgs e)
        {
            // Puts the product number into the parameter collection that Prdt_tydd_Load passes to
            // LoadData.
            this.cdbkey1.Parameter["PRD_NO"] = PRD_NO;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal. base.Dispose then
            // disposes the child controls, including both grids and cdbkey1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prdt_tydd));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.txt_prdname = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txt_prdno = new Priratec.Windows.Forms.CTextBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cdbkey1 = new Priratec.Windows.Forms.CDBKEY();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid2 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.cPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.txt_prdname);
            this.cPanel1.Controls.Add(this.cLabel2);
            this.cPanel1.Controls.Add(this.txt_prdno);
            this.cPanel1.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // txt_prdname
            // 
            this.txt_prdname.BorderColor = System.Drawing.Color.Empty;
            this.txt_prdname.Enter2Tab = true;
            this.txt_prdname.FormatNullText = true;
            resources.ApplyResources(this.txt_prdname, "txt_prdname");
            this.txt_prdname.Name = "txt_prdname";
            this.txt_prdname.ReadOnly = true;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txt_prdno
            // 
            this.txt_prdno.BorderColor = System.Drawing.Color.Empty;
            this.txt_prdno.Enter2Tab = true;
            this.txt_prdno.FormatNullText = true;
            resources.ApplyResources(this.txt_prdno, "txt_prdno");
            this.txt_prdno.Name = "txt_prdno";
            this.txt_prdno.ReadOnly = true;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cdbkey1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cdbkey1
            // 
            this.cdbkey1.AutoSave = false;
            this.cdbkey1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cdbkey1.CloseVisible = true;
            this.cdbkey1.DataMember = "PRD_NOUSE_DD";
            this.cdbkey1.DiableKeyItm = false;
            this.cdbkey1.DisableAutoNewRow = false;
            resources.ApplyResources(this.cdbkey1, "cdbkey1");
            this.cdbkey1.HelpVisible = true;
            this.cdbkey1.LicModule = 0;
            this.cdbkey1.LoadQuiet = false;
            this.cdbkey1.Name = "cdbkey1";
            this.cdbkey1.ObjectUri = "PRDNOUSEDD.rem";
            this.cdbkey1.Pgm = "YWLX_DD";
            this.cdbkey1.PrintVisible = false;
            this.cdbkey1.PropertyVisible = false;
            this.cdbkey1.RowsPerPage = 20;
            this.cdbkey1.ShowPagingBar = false;
            this.cdbkey1.SQLOrderBy = "";
            this.cdbkey1.SQLWhere = "";
            this.cdbkey1.CmdRefresh += new System.EventHandler(this.cdbkey1_CmdRefresh);
            this.cdbkey1.CmdBeforeSave += new Priratec.Windows.Forms.CKeyEventHandler(this.cdbkey1_CmdBeforeSave);
            this.cdbkey1.CmdBeforeLoad += new Priratec.Windows.Forms.CKeyEventHandler(this.cdbkey1_CmdBeforeLoad);
            this.cdbkey1.AfterDataBind += new Priratec.Windows.Forms.CKeyEventHandler(this.cdbkey1_AfterDataBind);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cDataGrid2);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DataMember = "YWLX";
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            this.cDataGrid2.DisplayFields = "ITM\nBIL_ID\nBIL_ID_NAME";
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid2.HideFields = "YW_NO\nYW_NAME";
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.ReadOnly = true;
            this.cDataGrid2.ResourceID = "SYS.YWLX";
            this.cDataGrid2.RowHeaderWidth = 44;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "PRD_NOUSE_DD";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "ITM\nYW_NO\nYW_NAME\nNOUSE_DD\n";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "PRD_NO\nYW_NAMES";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.Increment = true;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.YWLX";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "YW_NO=Q_YWLX\nNOUSE_DD=G";
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // Prdt_tydd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel4);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel1);
            this.Name = "Prdt_tydd";
            this.Load += new System.EventHandler(this.Prdt_tydd_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.cPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
