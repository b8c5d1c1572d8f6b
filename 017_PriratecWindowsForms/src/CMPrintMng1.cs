/*
 * Lets a user pick bills and print or preview them with a chosen report layout. The owner control
 * gives the program code, the CHK_MAN state and a first receiving row that pre-fills the filters.
 * SetAcInfo then loads the layout list, picks the default layout and sets the date range, and
 * btnSearch_Click fills the grid's YHY table from GetBilList. PrintBil and PreviewBil read the
 * ticked YHY rows, cut each bill number out of its TITLE and pass the list to the report service
 * or to a preview form. The layout buttons send the owner control to a report editor by setting
 * OutputPGM and OutputParameters and closing the dialog with DialogResult.Ignore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using ArptHelper = Priratec.Common.CommonHelper.ArptHelper;

namespace Priratec.Windows.Forms
{
    /// 
    /// 打印管理类
    /// 
    public partial class CMPrintMng1 : CMForm
    {
        #region Declare
        /// <summary>
        /// Language id sent to the report services: "0", "1" or "2", set from the UI collation by
        /// GetLanguage; it stays null for any other collation.
        /// </summary>
        private string _langId;
        public string _audFlag = "F";

        /// <summary>
        /// Program code copied from the owner control; it picks the bill settings and the layout
        /// list, and the codes DRPIM, DRPCK and DRPSA get special handling.
        /// </summary>
        private string sPgm = "";
        /// <summary>
        /// Language name set by GetLanguage; SetAcInfo and the layout picker compare it without
        /// regard to case to choose the REM_CN, REM_TW or REM_ENG description column.
        /// </summary>
        private string language = "";
        /// <summary>
        /// 0 when no edit table has a CHK_MAN column with rows, 1 when the first such table's first
        /// CHK_MAN value is empty, and 2 when it holds a value.
        /// </summary>
        private int m_ChkMan;
       
        
        /// <summary>
        /// When true, SetAcInfo loads the layouts from the local server class instead of the remote
        /// DrpPrt service.
        /// </summary>
        public bool _offlineMode=false;
        /// <summary>
        /// Layout list from SetAcInfo. Table 0 holds MOD_ID rows with descriptions and, when
        /// present, TYPE_ID and OBJECTURI; an ACMOD table may name the default layout. The layout
        /// picker reads it too.
        /// </summary>
        public Priratec.Common.CommonVar.PriratecDataSet _dsModId;

        /// <summary>
        /// Set by btnPrint_Click when the button is pressed, before any check, so it is true even
        /// when nothing was printed.
        /// </summary>
        private bool bHasPrint = false;

        /// <summary>
        /// Owner control that receives OutputPGM and OutputParameters when a layout editor is
        /// requested.
        /// </summary>
        private CUserControl m_OwnerUserControl;
        /// <summary>
        /// Receiving table that is joined as B in the bill query and read from the owner's edit
        /// data set; TF_CK_RCV and TF_PSS_RCV add the KDPRINT flag when printing.
        /// </summary>
        private string _rcvTableName;
        private string _mfTableName;
        /// <summary>
        /// Bill number column name, refreshed from the bill settings each time GetBilListSql runs.
        /// </summary>
        private string _bilNoField;
        /// <summary>
        /// TYPE_ID of the current layout: empty or "1" selects SYSAREDITOR and any other value
        /// selects SYSAREDITOR9; it is also passed to the preview form.
        /// </summary>
        string Type_id = "";

        /// <summary>
        /// Lets the caller see after the dialog closes whether the print button was pressed.
        /// </summary>
        public bool HasPrint
        {
            get { return bHasPrint; }
        }
        #endregion

        /// <summary>
        /// Only builds the controls; the other constructor loads layouts and bills.
        /// </summary>
        public CMPrintMng1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null owner control it only shows a message and the form stays empty. sPgm and the
        /// language must be set before SetAcInfo, and SetAcInfo sets the dates that the search
        /// after it reads.
        /// </summary>
        public CMPrintMng1(CUserControl usc, string _rcvTableName)
            : this()
        {
            if (usc != null)
            {
                this._offlineMode=usc.OfflineMode;
                this._rcvTableName = _rcvTableName;
                m_OwnerUserControl = usc;
                sPgm = usc.PGM;
                GetLanguage();
                m_ChkMan = 0;
                // The edit data set must exist and have tables; otherwise m_ChkMan stays 0 and the
                // filter fields stay empty.
                if (usc.KeyControl != null && usc.KeyControl.EditDataSet != null && usc.KeyControl.EditDataSet.Tables.Count > 0)
                {
                    // Stops at the first table that has a CHK_MAN column and at least one row;
                    // tables with the column but no rows are passed over.
                    foreach (DataTable dt in usc.KeyControl.EditDataSet.Tables)
                    {
                        if (dt.Columns.Contains("CHK_MAN"))
                        {
                            if (dt.Rows.Count > 0)
                            {
                                m_ChkMan = 2;
                                if (string.IsNullOrEmpty(dt.Rows[0]["CHK_MAN"].ToString()))
                                {
                                    m_ChkMan = 1;
                                }

                                break;
                            }
                        }
                    }

                    // The first receiving row fills in the carrier code and sets both FH_NO bounds
                    // to the same value, so the first search is narrowed to that FH_NO.
                    if (usc.KeyControl.EditDataSet.Tables[_rcvTableName].Rows.Count > 0)
                    {
                        txtCusNoKd.Text = usc.KeyControl.EditDataSet.Tables[_rcvTableName].Rows[0]["CUS_NO_KD"].ToString();
                        txtFhNoB.Text = txtFhNoE.Text = usc.KeyControl.EditDataSet.Tables[_rcvTableName].Rows[0]["FH_NO"].ToString();
                    }
                }
                 

                SetAcInfo();
                btnSearch_Click(null, null);
            }
            else
            {
                CMessageBox.Show("The parameter [usc] can not be null!");
            }




        }

        #region Func
        /// <summary>
        /// Maps the UI collation to a language name and id; for example Zh_TW gives "ZH-TW" and
        /// "1". Other collations leave both fields as they were.
        /// </summary>
        private void GetLanguage()
        {
            switch (CollationHelper.UICollation)
            {
                case ECollation.Zh_CN: language = "Zh-CN";
                    _langId = "0";

                    break;

                case ECollation.Zh_TW: language = "ZH-TW";
                    _langId = "1";
                    break;

                case ECollation.En_US: language = "EN-US";
                    _langId = "2";
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Output
        /// <summary>
        /// Prints each ticked bill with the current layout. Grid rows whose SEL is "T" become rows
        /// of DT_BIL, and since TITLE reads "bill number  ----  FH_NO/name", the text before the
        /// separator is the bill number. The service returns a Hashtable of report documents keyed
        /// by bill number, or one with an ERROR key.
        /// </summary>
        public void PrintBil()
        {
            DataSet ds = this.cDataGrid1.DataSource as DataSet;
            // Exits with a hint only when there is no YHY table or it has no rows; if rows exist
            // but none is ticked, the method carries on.
            if (ds == null || !ds.Tables.Contains("YHY") || ds.Tables["YHY"].Rows.Count==0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }

            DataTable dtBil = new DataTable("DT_BIL");
            dtBil.Columns.Add(new DataColumn("BIL_NO", typeof(System.String)));

            // With merge on, all ticked bill numbers are joined with ";" into one DT_BIL row, for
            // example "A01;A02"; otherwise each ticked bill gets its own row.
            if (this.chkMergeBil.Checked)
            {
                string s = "";
                for (int i = 0; i < ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (ds.Tables["YHY"].Rows[i]["SEL"].ToString() != "T") continue;
                    if (s.Length > 0) s += ";";
                    s += ds.Tables["YHY"].Rows[i]["TITLE"].ToString().Substring(0, ds.Tables["YHY"].Rows[i]["TITLE"].ToString().IndexOf("  ----  "));
                }
                DataRow dr = dtBil.NewRow();
                dr["BIL_NO"] = s;
                dtBil.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i < ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (ds.Tables["YHY"].Rows[i]["SEL"].ToString() != "T") continue;
                    DataRow dr = dtBil.NewRow();
                    dr["BIL_NO"] = ds.Tables["YHY"].Rows[i]["TITLE"].ToString().Substring(0, ds.Tables["YHY"].Rows[i]["TITLE"].ToString().IndexOf("  ----  "));
                    dtBil.Rows.Add(dr);

                }
            }

            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add("BIL_NO", dtBil);
            parameter.Add("ISPRINT", "T");
            parameter.Add("ISVIEW", "T");
            // Takes the first letter of the upper-cased bool text, so the value is "T" or "F".
            parameter.Add("ISMERGE", this.chkMergeBil.Checked.ToString().ToUpper().Substring(0, 1));

            if (_rcvTableName == "TF_CK_RCV" || _rcvTableName == "TF_PSS_RCV")
                parameter.Add("KDPRINT", "T");

            // The waiting form is shown modeless, and DoEvents lets it paint before the blocking
            // remote calls; the finally block closes it on every path, including the early return.
            CWaitingForm frm = new CWaitingForm();
            frm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            frm.Show(this);
            Application.DoEvents();

            Hashtable ht;
            Hashtable htRecPrt;


            try
            {
                ht = new Hashtable();
                htRecPrt = new Hashtable();

                // For DRPIM with layout 05, two reports are fetched with language "0" and layouts
                // "01" and "02", and each bill is printed from both; otherwise htRecPrt stays
                // empty and only ht is used.
                if (this.sPgm == "DRPIM" && txtMod.Text == "05")
                {

                    ht = (Hashtable)Priratec.RemotingManagement.Data.CPrintDataManager.GetAcReport("DrpPrt.rem", this.sPgm, "0", "01", parameter);
                    htRecPrt = (Hashtable)Priratec.RemotingManagement.Data.CPrintDataManager.GetAcReport("DrpPrt.rem", this.sPgm, "0", "02", parameter);
                }
                else
                {
                    ht = (Hashtable)Priratec.RemotingManagement.Data.CPrintDataManager.GetAcReport("DrpPrt.rem", this.sPgm, _langId, this.txtMod.Text, parameter);
                }




                // An ERROR key in either table stops the run before any page is printed.
                if (ht.Contains("ERROR") || htRecPrt.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                    return;
                }

                foreach (DataRow item in dtBil.Rows)
                {

                    // Documents are looked up by the DT_BIL text; in merge mode that is the joined
                    // string, so only a document keyed by that whole string is printed.
                    if (ht[item["BIL_NO"].ToString()] != null)
                    {

                        DataDynamics.ActiveReports.Document.Document p = (DataDynamics.ActiveReports.Document.Document)ht[item["BIL_NO"].ToString()];

                        p.Print(!chkPrinterSetting.Checked, true, false);

                    }

                    if (htRecPrt[item["BIL_NO"].ToString()] != null)
                    {

                        DataDynamics.ActiveReports.Document.Document p1 = (DataDynamics.ActiveReports.Document.Document)htRecPrt[item["BIL_NO"].ToString()];
                        p1.Print(!chkPrinterSetting.Checked, true, false);

                    }
                }


            }
            catch (Exception ex)
            {
                // Any failure in the remote calls or in printing is shown as a message instead of
                // being thrown.
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                frm.Close();
            }
        }

        /// <summary>
        /// Prints one bill with the program, layout and language given by the caller, without
        /// reading the grid; ISVIEW and ISPRINT are sent empty, unlike the "T" values that PrintBil
        /// sends.
        /// </summary>
        public void PrintBil4Save(string pgm, string modId, string language, string bilNo)
        {
            DataTable dtBil = new DataTable("DT_BIL");
            dtBil.Columns.Add(new DataColumn("BIL_NO", typeof(System.String)));
            DataRow dr = dtBil.NewRow();
            dr["BIL_NO"] = bilNo;
            dtBil.Rows.Add(dr);

            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add("BIL_NO", dtBil);
            parameter.Add("ISVIEW", "");
            parameter.Add("ISPRINT", "");

            CWaitingForm frm = new CWaitingForm();
            frm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            frm.Show(this);
            Application.DoEvents();
            try
            {
                Hashtable ht = (Hashtable)Priratec.RemotingManagement.Data.CPrintDataManager.GetAcReport("DrpPrt.rem", pgm, language, modId, parameter);
                if (ht.Contains("ERROR"))
                {
                    CMessageBox.Show("The report does not exist");
                    return;
                }
                foreach (DataRow item in dtBil.Rows)
                {
                    if (ht[item["BIL_NO"].ToString()] != null)
                    {
                        DataDynamics.ActiveReports.Document.Document p = (DataDynamics.ActiveReports.Document.Document)ht[item["BIL_NO"].ToString()];
                        p.Print(false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                frm.Close();
            }

        }

        /// <summary>
        /// Builds DT_BIL the same way PrintBil does and passes it, with the layout, language id,
        /// merge flag and Type_id, to the CMPrintShow form.
        /// </summary>
        private void PreviewBil()
        {
            DataSet ds = this.cDataGrid1.DataSource as DataSet;
            if (ds == null || !ds.Tables.Contains("YHY") || ds.Tables["YHY"].Rows.Count == 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SELECTONE"]);
                return;
            }
            DataTable dtBil = new DataTable("DT_BIL");
            dtBil.Columns.Add(new DataColumn("BIL_NO", typeof(System.String)));
            if (this.chkMergeBil.Checked)
            {
                string s = "";
                for (int i = 0; i < ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (ds.Tables["YHY"].Rows[i]["SEL"].ToString() != "T") continue;

                    if (s.Length > 0) s += ";";
                    s += ds.Tables["YHY"].Rows[i]["TITLE"].ToString().Substring(0, ds.Tables["YHY"].Rows[i]["TITLE"].ToString().IndexOf("  ----  "));
                }
                DataRow dr = dtBil.NewRow();
                dr["BIL_NO"] = s;
                dtBil.Rows.Add(dr);
            }
            else
            {
                for (int i = 0; i < ds.Tables["YHY"].Rows.Count; i++)
                {
                    if (ds.Tables["YHY"].Rows[i]["SEL"].ToString() != "T") continue;
                    DataRow dr = dtBil.NewRow();
                    dr["BIL_NO"] = ds.Tables["YHY"].Rows[i]["TITLE"].ToString().Substring(0, ds.Tables["YHY"].Rows[i]["TITLE"].ToString().IndexOf("  ----  "));
                    dtBil.Rows.Add(dr);

                }
            }

            CWaitingForm frm = new CWaitingForm();
            frm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            frm.Show(this);
            Application.DoEvents();
            try
            {
                CMPrintShow frmviker = new CMPrintShow(this.sPgm, this.txtMod.Text, this._langId, dtBil, this.chkMergeBil.Checked, Type_id);
                // The waiting form is closed before the modal preview opens; the catch block
                // closes it as well because there is no finally.
                frm.Close();
                frmviker.ShowDialog();


            }
            catch (Exception ex)
            {
                frm.Close();
                CMessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Loads the layout list for sPgm, shows the first layout or the ACMOD default, sets the
        /// date range and makes sure the grid's data set has a YHY table.
        /// </summary>
        private void SetAcInfo()
        {
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add("DataSetType", PriratecDataSetType.ModList.ToString());
            parameter.Add("PGM", sPgm);
            // GetBilListSql runs here with whatever dates the pickers hold at this point, because
            // the date range is only set at the end of this method.
            parameter.Add("SqlString", GetBilListSql());

            // For ZH-TW and EN-US the ECollation value goes as LANGUAGE and REM_TW or REM_ENG is
            // the description column; in every other case _langId is sent and REM_CN is used.
            string modControlCol = "REM_CN";
            if (string.Compare(this.language, "ZH-TW", true) == 0)
            {
                parameter["LANGUAGE"] = (int)Priratec.Global.ECollation.Zh_TW;
                modControlCol = "REM_TW";
            }
            else if (string.Compare(this.language, "EN-US", true) == 0)
            {
                parameter["LANGUAGE"] = (int)Priratec.Global.ECollation.En_US;
                modControlCol = "REM_ENG";

            }
            else
                parameter["LANGUAGE"] = _langId;


            _dsModId = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", parameter);

            DataTable dtControl = _dsModId.Tables[0];

            // The first row is the fallback when no default is named or the named default is not
            // found.
            if (_dsModId.Tables[0].Rows.Count > 0)
            {
                txtMod.Text = dtControl.Rows[0]["MOD_ID"].ToString();
                lbAcRem.Text = dtControl.Rows[0][modControlCol].ToString();

                if (dtControl.Columns.Contains("TYPE_ID"))
                {
                   Type_id= dtControl.Rows[0]["TYPE_ID"].ToString();

                }
            }

            //为解决"预设打印格式"显示的问题，在此做了特殊处理
            if (_dsModId.Tables.Contains("ACMOD") && _dsModId.Tables["ACMOD"].Rows.Count > 0 && _dsModId.Tables["ACMOD"].Rows[0]["MOD"] != DBNull.Value)
            {
                #region

                // ACMOD's MOD names the default layout; MOD_IDs are compared after trimming both
                // sides, and the first match replaces the fallback.
                string mod = _dsModId.Tables["ACMOD"].Rows[0]["MOD"].ToString();
                for (int i = 0; i < dtControl.Rows.Count; i++)
                {
                    if (dtControl.Rows[i]["MOD_ID"].ToString().Trim() == mod.Trim())
                    {
                        txtMod.Text = dtControl.Rows[i]["MOD_ID"].ToString();
                        lbAcRem.Text = dtControl.Rows[i][modControlCol].ToString();

                        if (dtControl.Columns.Contains("TYPE_ID"))
                        {
                            Type_id = dtControl.Rows[i]["TYPE_ID"].ToString();
                        }
                       
                        break;
                    }
                }

                #endregion
            }

           
            // The default range runs from one month before today through today.
            txtBeginDate.Text = (DateTime.Today.AddMonths(-1)).ToShortDateString();
            txtEndDate.Text = DateTime.Today.ToShortDateString();

            // When the grid has no data set, the new one made here is not bound to the grid, so
            // the grid's YHY table comes from btnSearch_Click.
            DataSet ds = this.cDataGrid1.DataSource as DataSet;
            if (ds == null)
            {
                ds = new DataSet();
            }
            if (!ds.Tables.Contains("YHY"))
            {
                DataTable dtBil = new DataTable("YHY");
                dtBil.Columns.Add("SEL", typeof(string));
                dtBil.Columns.Add("TITLE", typeof(string));

                ds.Tables.Add(dtBil);
            }

        }

        /// <summary>
        /// Sends the finished SQL to the DrpPrt service as a BilList request and returns the first
        /// table; btnSearch_Click reads its columns by position: bill number, FH_NO and customer
        /// name.
        /// </summary>
        private DataTable GetBilList()
        {
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add("DataSetType", PriratecDataSetType.BilList.ToString());
            parameter.Add("SqlString", GetBilListSql());

            PriratecDataSet ds = CDataSetDataManager.GetDataSet("DrpPrt.rem", parameter);

            return ds.Tables[0];
        }

        /// <summary>
        /// Builds the bill search SQL: bill table A is joined to receiving table B on the bill id
        /// and number fields and to CUST on the upper-cased customer code, limited to 100 distinct
        /// rows in the date range. The string the Report.rem service returns for it is used as the
        /// query, with ORDER BY B.FH_NO ASC appended.
        /// </summary>
        private string GetBilListSql()
        {
            

            ArptHelper.ArptBil bilSet = ArptHelper.GetBilSettings(sPgm);
            _bilNoField = bilSet.Bil_No_Field;
            // Placeholders: {0} is the bill number field, {1} the bill table, {2} the receiving
            // table, {3} the bill id field, {4} the bill date field, and {5} and {6} the picker
            // dates in the system date pattern.
            string sqlStr = string.Format("SELECT DISTINCT TOP 100 B.{0}, B.FH_NO,C.NAME \r\n                    FROM {1} A LEFT JOIN {2} B ON A.{3} = B.{3} AND A.{0} = B.{0} LEFT JOIN CUST C ON upper(B.CUS_NO_KD) = upper(C.CUS_NO) WHERE  A.{4} >= '{5}' AND A.{4} <= '{6}'"
                , bilSet.Bil_No_Field,
                bilSet.Bil_Table,
                _rcvTableName,
                bilSet.Bil_ID_Field,
                bilSet.Bil_DD_Field,
                Convert.ToDateTime(this.txtBeginDate.Value).ToString(CompHelper.Information.SystemInfo.DATEPATTERN),
                Convert.ToDateTime(this.txtEndDate.Value).ToString(CompHelper.Information.SystemInfo.DATEPATTERN)
            );
            


            #region ..

            // The FH_NO bounds are inclusive string comparisons, and either one may be empty to
            // leave that side open.
            if (this.txtFhNoB.Text.Trim() != string.Empty)
            {
                sqlStr += " AND B.FH_NO >= '" + this.txtFhNoB.Text.Trim().Replace("'", "''") + "'";
            }

            if (this.txtFhNoE.Text.Trim() != string.Empty)
            {
                sqlStr += " AND B.FH_NO <= '" + this.txtFhNoE.Text.Trim().Replace("'", "''") + "'";
            }

            if (this.txtCusNoKd.Text.Trim() != string.Empty)
            {
                sqlStr += " AND B.CUS_NO_KD = '" + this.txtCusNoKd.Text.Trim().Replace("'", "''") + "'";
            }

            // The AREP bill table gets no printed-flag filter. DRPCK and DRPSA test B.PRT_SW
            // against T and F, the others test A.PRT_SW against Y and N; null counts as unprinted,
            // so an unticked chkPtnSw lists unprinted bills and a ticked one lists printed bills.
            if (string.Compare(bilSet.Bil_Table, "AREP", true) != 0)
            {
                if (this.sPgm == "DRPCK" || this.sPgm == "DRPSA")
                {
                    if (this.chkPtnSw.Checked)
                    {
                        sqlStr += " AND B.PRT_SW  = 'T'";
                    }
                    else
                    {
                        sqlStr += " AND ISNULL(B.PRT_SW , 'F') = 'F'";
                    }
                }
                else
                {
                    if (this.chkPtnSw.Checked)
                    {
                        sqlStr += " AND  A.PRT_SW  = 'Y'";
                    }
                    else
                    {
                        sqlStr += " AND ISNULL(A.PRT_SW , 'N') = 'N'";
                    }
                }
            }

            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter["STRING_TYPE"] = StringDataType.SQL_STRING.ToString();
            parameter["USR_PRT"] = LoginUserHelper.USERID;
            parameter["SQL_STRING"] = sqlStr;
            parameter["TAB_NAME"] = "A";
            parameter["PGM"] = sPgm;
            sqlStr = CStringDataManager.GetString("Report.rem", parameter) + " ORDER BY B.FH_NO ASC";
            #endregion

            return sqlStr;
        }

        /// <summary>
        /// Asks the owner to open a layout editor and closes the dialog with DialogResult.Ignore. A
        /// Type_id that is empty or "1" gives SYSAREDITOR with "program;layout"; any other value
        /// gives SYSAREDITOR9 with ONLINE or OFFLINE added, for example "DRPSA;02;ONLINE".
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {

                if(Type_id != "1" && !(string.IsNullOrEmpty(Type_id)))
                {
                        this.m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";
                        this.m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text+";"+ (this.m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                        this.DialogResult = DialogResult.Ignore;
                    
                }
                else
                {
                    this.m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
                    this.m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text;
                    this.DialogResult = DialogResult.Ignore;
                }
            

        }

        private void chkPtnSw_CheckedChanged(object sender, EventArgs e)
        {
            btnSearch_Click(null, null);

        }

        #region Event

        /// <summary>
        /// Rebuilds the YHY table from a fresh query each time, so earlier ticks are lost; it is
        /// also the CheckedChanged handler of chkPtnSw, so toggling the printed filter runs the
        /// search again.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            DataTable dtBil = new DataTable("YHY");
            dtBil.Columns.Add("SEL", typeof(string));
            dtBil.Columns.Add("TITLE", typeof(string));

            DataTable dt = GetBilList();

            foreach (DataRow row in dt.Rows)
            {
                // Rows with an empty bill number, FH_NO or name are skipped, which also drops
                // bills whose customer has no match in CUST.
                if (!string.IsNullOrEmpty(row[0].ToString()) && !string.IsNullOrEmpty(row[1].ToString()) && !string.IsNullOrEmpty(row[2].ToString()))
                {
                    DataRow dr=dtBil.NewRow();
                    dr["SEL"] = "F";
                    // For example, bill "A01", FH_NO "F9" and name "X" give "A01  ----  F9/X";
                    // PrintBil and PreviewBil cut at the separator to get "A01" back.
                    dr["TITLE"] = row[0].ToString() + "  ----  " + row[1].ToString() + "/" + row[2].ToString();
                    dtBil.Rows.Add(dr);
                }

            }


            // Only the first row is pre-ticked; lblCount changes only when rows exist, so an empty
            // result leaves the previous count on screen.
            if (dtBil.Rows.Count > 0)
            {
                dtBil.Rows[0]["SEL"] = "T";
                lblCount.Text = "共" + dtBil.Rows.Count.ToString() + "条";
            }

            DataSet ds = new DataSet();
            ds.Tables.Add(dtBil);

            // DataMember is set before RefreshDBGrid so that the grid binds the YHY table, and
            // AllowNew(false) afterwards keeps users from adding rows.
            this.cDataGrid1.DataMember = "YHY";

            cDataGrid1.RefreshDBGrid(ds);
            cDataGrid1.AllowNew(false);
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The new thread only marshals PreviewBil back with Invoke, so the preview still runs on
        /// the UI thread after this handler returns; nothing happens without a layout id.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtMod.Text))
            {
                Thread thread = new Thread(new ThreadStart(delegate { this.Invoke(new MethodInvoker(PreviewBil)); }));
                thread.Start();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Set before the layout check, and the printing runs later through the same Invoke
            // path as preview.
            bHasPrint = true;

            if (!string.IsNullOrEmpty(this.txtMod.Text))
            {
                Thread thread = new Thread(new ThreadStart(delegate { this.Invoke(new MethodInvoker(PrintBil)); }));
                thread.Start();
            }
        }

        /// <summary>
        /// Shows the carrier's NAME in place of its code when the code is found in the local CUST
        /// table; otherwise the value is left as it is.
        /// </summary>
        private void txtCusNoKd_FormatString(object sender, ConvertEventArgs e)
        {
            string s = "";
            s = this.txtCusNoKd.Text;
            DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { s });
            if (dr != null)
            {
                e.Value = dr["NAME"];
            }
        }

        /// <summary>
        /// A changed, non-empty code is kept only when its local CUST row has OBJ_ID 2 or 3 and
        /// CHK_KD "T"; any other case shows a message and clears the field.
        /// </summary>
        private void txtCusNoKd_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtCusNoKd.Text) && txtCusNoKd.OldText != txtCusNoKd.Text)
            {
                string s = "";
                s = this.txtCusNoKd.Text;
                DataRow dr = this.DataAssistant.LocalDataAssistant("CUST").Find(new object[] { s });
                if (dr != null)
                {
                    if (dr["OBJ_ID"].ToString() == "2" || dr["OBJ_ID"].ToString() == "3")
                    {
                        if (dr["CHK_KD"].ToString() == "T") return;
                    }
                }
                CMessageBox.Show("快运商不存在");
                this.txtCusNoKd.Text = "";

            }
        }
        #endregion

        /// <summary>
        /// Runs after each grid refresh to give SEL its header and make it editable, and to set
        /// TITLE to 260 pixels wide with its header.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridBoolColumn col = (CGridBoolColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["SEL"];
            if (col != null)
            {
                col.HeaderText = "选择";
                col.ReadOnly = false;

            }

            CGridTextBoxColumn txt = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["TITLE"];
            if (txt != null)
            {
                txt.Width = 260;
                txt.HeaderText = "内容";
            }
        }

        /// <summary>
        /// Ticks or unticks every YHY row to match the box and binds the grid again; it does
        /// nothing until a search has filled the grid.
        /// </summary>
        private void cCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            DataSet ds = this.cDataGrid1.DataSource as DataSet;
            if (ds == null)
            {
                return;
            }

            if (ds.Tables.Count <= 0)
            {
                return;
            }

            if (!ds.Tables.Contains("YHY"))
            {
                return;
            }

            string ss = this.cCheckBox2.Checked ? "T" : "F";

            for (int i = 0; i < ds.Tables["YHY"].Rows.Count; i++)
            {
                ds.Tables["YHY"].Rows[i]["SEL"] = ss;
            }

            this.cDataGrid1.DataMember = "YHY";

            cDataGrid1.RefreshDBGrid(ds);
            cDataGrid1.AllowNew(false);


        }

        private void txtMod_ButtonClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the layout picker on _dsModId. OperationType 1 or 3 applies the chosen MOD_ID,
        /// updating Type_id and the description and enabling btnCustomDesign only when OBJECTURI is
        /// empty; 3 then also opens the editor, always adding ONLINE or OFFLINE. OperationType 2
        /// opens SYSAREDITOR9 with an empty layout id.
        /// </summary>
        private void txtMod_ButtonClick_1(object sender, EventArgs e)
        {
            using (CMPrintModId frm = new CMPrintModId(this._dsModId, this.txtMod.Text))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (frm.OperationType == 1 || frm.OperationType == 3)
                    {
                        // The chosen id is quoted inside a Select filter; with no match the
                        // current layout stays, but OperationType 3 still opens the editor for it.
                        DataRow[] rows = _dsModId.Tables[0].Select(string.Format("MOD_ID='{0}'", frm.SelectedModId));
                        if (rows.Length > 0)
                        {
                            btnCustomDesign.Enabled = string.IsNullOrEmpty(rows[0]["OBJECTURI"].ToString());

                            if (rows[0].Table.Columns.Contains("TYPE_ID"))
                            {
                                Type_id = rows[0]["TYPE_ID"].ToString();
                            }
                            this.txtMod.Text = rows[0]["MOD_ID"].ToString();

                            string modControlCol = "REM_CN";
                            if(string.Compare(this.language, "ZH-TW", true) == 0)
                            {
                                modControlCol = "REM_TW";
                            }
                            else if(string.Compare(this.language, "EN-US", true) == 0)
                            {
                                modControlCol = "REM_ENG";
                            }
                            
                            this.lbAcRem.Text = rows[0][modControlCol].ToString();
                        }
                        if (frm.OperationType == 3)
                        {
                           

                            if(Type_id!="1" &&!(string.IsNullOrEmpty(Type_id)))
                            {
                                this.m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";
                                this.m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text + ";" + (this.m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                            else
                            {
                                this.m_OwnerUserControl.OutputPGM = "SYSAREDITOR";
                                this.m_OwnerUserControl.OutputParameters = sPgm + ";" + this.txtMod.Text + ";" + (this.m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                        }
                    }
                    else if (frm.OperationType == 2)
                    {
                        this.m_OwnerUserControl.OutputPGM = "SYSAREDITOR9";
                        this.m_OwnerUserControl.OutputParameters = sPgm + ";" + ";" + (this.m_OwnerUserControl.OfflineMode ? "OFFLINE" : "ONLINE");
                        this.DialogResult = DialogResult.Ignore;
                    }
                }
            }
        }


    }
}
