/*
 * Shows one customer's or supplier's data on a form with fixed tabs for master data, service
 * questions and contracts, plus extra tabs built at run time. At construction GetData loads the
 * tab list and the field layout from "CUSTINFO.rem", and FormInit then builds one tab per listed
 * tab with a grid of caption and value labels. GetData must run first, because FormInit reads the
 * TabPagedt table that GetData fills. A number can come from the parent key's find, from an
 * outside number box, from this form's own box, or from the query button. Each path calls Clear
 * and then asks the server for that number's data set, which Binding spreads over the labels and
 * grids. CmLabelInit, Clear and Binding all rely on one naming rule for the run-time labels, so
 * that rule has to stay the same in all three.
 */
namespace Priratec.Windows.Forms
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Priratec;
    using Priratec.Common;
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.Interface;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;


    /// <summary>
    /// Lookup form that lives inside a host user control, whose data assistant and bill jumps the
    /// grid handlers and buttons use.
    /// </summary>
    public class CMCUSTINFO : CAssistantForm
    {

        /// <summary>
        /// Host control that is passed to CommonHelper.JumpBill and whose DataAssistant resolves
        /// codes to names in the grids; it stays null when the parameterless constructor is used.
        /// </summary>
        private CUserControl _cusercontrol;
        /// <summary>
        /// Parent key object whose CmdFind event reloads this form for the number found there.
        /// </summary>
        private CHBKEY _chbkey;
        /// <summary>
        /// Backing store for CUS_NO, the number that every reload sends to the server.
        /// </summary>
        private string _cus_no; //客户編號
        /// <summary>
        /// Backing store for Billtype, which is "1" or "2" and decides the row filter, the captions
        /// and which OBJ_ID values pass validation.
        /// </summary>
        private string _billtype; //单据类型
        /// <summary>
        /// Number box on the host whose DataLoad and Leave events also drive reloads of this form.
        /// </summary>
        private CTextBox4Button _cus_no_textbox;
      
        /// <summary>
        /// Runs GetData before FormInit, so the run-time tabs exist before any Binding looks them
        /// up.
        /// </summary>
        public CMCUSTINFO()
        {
            this.InitializeComponent();
            this.GetData();
            FormInit();
        }
        /// <summary>
        /// Hooks the parent key and the outside number box to this form's reload handlers, after
        /// the run-time tabs have been built.
        /// </summary>
        public CMCUSTINFO(CUserControl cusercontrol, CHBKEY chbkey, CTextBox4Button cus_no)
        {
            this.InitializeComponent();
            this._cusercontrol = cusercontrol;
            this._chbkey = chbkey;
            this._cus_no_textbox = cus_no;
            this.GetData();
            FormInit();
            if (_chbkey != null)
            {
                // Removing the handler before adding it leaves exactly one subscription, even if
                // the same handler is already attached to this key.
                _chbkey.CmdFind -= new System.EventHandler(ParentKey_CmdFind);
                _chbkey.CmdFind += new System.EventHandler(ParentKey_CmdFind);

            }
            if (Cus_no_textbox != null)
            {
                // The same remove-then-add pattern keeps single DataLoad and Leave subscriptions
                // on the outside box.
                Cus_no_textbox.DataLoad-=new System.EventHandler( this.Cus_no_textbox_DataLoad);
                Cus_no_textbox.DataLoad+=new System.EventHandler( this.Cus_no_textbox_DataLoad);
                Cus_no_textbox.Leave -= new System.EventHandler(this.Cus_no_textbox_Leave);
                Cus_no_textbox.Leave += new System.EventHandler(this.Cus_no_textbox_Leave);
            }
        }
        /// <summary>
        /// One row per run-time tab, carrying TABNAME. A row's position in this table becomes that
        /// tab's index in the label names. It starts as an empty table, so FormInit builds nothing
        /// if GetData gets no result.
        /// </summary>
        private DataTable TabPagedt = new DataTable();
        /// <summary>
        /// Field layout rows with TABNAME, NAME, POSX and POSY that place captions on the run-time
        /// tabs; Binding uses the same position columns from the returned data.
        /// </summary>
        private DataTable CustInfoTable = new DataTable();
        #region actForm方法,事件

        /// <summary>
        /// Reloads for the number held in the first row of the parent key's edit data set, and does
        /// nothing when that number is empty.
        /// </summary>
        private void ParentKey_CmdFind(object sender, System.EventArgs e)
        {
           if (!string.IsNullOrEmpty(ParentKey.EditDataSet.Tables[0].Rows[0]["CUS_NO"].ToString()))
           {
               // Setting CUS_NO also copies the number into ctbcus_no through the property setter.
               CUS_NO = ParentKey.EditDataSet.Tables[0].Rows[0]["CUS_NO"].ToString();
               // Clear runs before the request, so fields from the previous number are emptied
               // even if the request brings nothing back.
               Clear();
               PriratecDataSet datasetMain = new PriratecDataSet();
               Dictionary<string, object> _ht = new Dictionary<string, object>();
               // The DJZSCUSTINFO flag asks "CUSTINFO.rem" for the full data set of one number;
               // Binding expects the tables CUST, CUSTINFO, QUSUNCLS, QUSCLS and CONTRACT in it.
               _ht.Add("DJZSCUSTINFO", "T");
               _ht.Add("CUS_NO", CUS_NO);

              
               datasetMain = CDataSetDataManager.GetDataSet("CUSTINFO.rem", _ht);
               // A null result or a result with no tables leaves the form cleared rather than
               // calling Binding.
               if (datasetMain != null && datasetMain.Tables.Count > 0)
               {
                   Binding(datasetMain);
               }
           }

        }

        /// <summary>
        /// Checks the user's right on load, which may reveal the information setup button.
        /// </summary>
        private void CMCUSTINFO_Load(object sender, EventArgs e)
        {
            GetUserRight();
        }

        /// <summary>
        /// Reloads only when the outside box holds a non-empty number that differs from its
        /// previous text, so leaving the box without changing it sends no request.
        /// </summary>
        private void Cus_no_textbox_Leave(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(Cus_no_textbox.Text) && Cus_no_textbox.Text != Cus_no_textbox.OldText)
            {
                DataRow row = new DataAssistant().LocalDataAssistant("CUST").Find(Cus_no_textbox.Text);
                // A number that the local CUST data does not know, or whose OBJ_ID is "2", is
                // ignored here without any message; rows with OBJ_ID "2" belong to the other side
                // of the Billtype split.
                if (row != null && row["OBJ_ID"].ToString() != "2")
                {
                    CUS_NO = Cus_no_textbox.Text;
                    ctbcus_no.Text = Cus_no_textbox.Text;
                    Clear();
                    PriratecDataSet datasetMain = new PriratecDataSet();
                    Dictionary<string, object> _ht = new Dictionary<string, object>();
                    _ht.Add("DJZSCUSTINFO", "T");
                    _ht.Add("CUS_NO", CUS_NO);


                    datasetMain = CDataSetDataManager.GetDataSet("CUSTINFO.rem", _ht);
                    if (datasetMain != null && datasetMain.Tables.Count > 0)
                    {
                        Binding(datasetMain);
                    }
                }
            }

        }
        /// <summary>
        /// Reloads for whatever number the outside box loaded, with no local lookup and no OBJ_ID
        /// check, unlike the Leave handler.
        /// </summary>
        private void Cus_no_textbox_DataLoad(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(Cus_no_textbox.Text))
            {
                CUS_NO = Cus_no_textbox.Text;
                ctbcus_no.Text = Cus_no_textbox.Text;
                Clear();
                PriratecDataSet datasetMain = new PriratecDataSet();
                Dictionary<string, object> _ht = new Dictionary<string, object>();
                _ht.Add("DJZSCUSTINFO", "T");
                _ht.Add("CUS_NO", CUS_NO);


                datasetMain = CDataSetDataManager.GetDataSet("CUSTINFO.rem", _ht);
                if (datasetMain != null && datasetMain.Tables.Count > 0)
                {
                    Binding(datasetMain);
                }
            }
        }
        #endregion

        #region 静态变量的
        /// <summary>
        /// Writing the number also writes it into ctbcus_no.Text, which keeps the visible box and
        /// the queried number in step.
        /// </summary>
        public string CUS_NO
        {
            set
            {
                this._cus_no = value;
                this.ctbcus_no.Text = value;
            }
            get
            {
                return this._cus_no;
            }
        }
        /// <summary>
        /// Switches the form between its two modes. "1" hides rows with OBJ_ID '2' from the number
        /// box and uses one set of captions, "2" hides rows with OBJ_ID '1' and uses the other set,
        /// and any other value only stores the string. IsNull(OBJ_ID,'') turns a null OBJ_ID into
        /// an empty string, so such rows pass both filters.
        /// </summary>
        public string Billtype
        {
            set
            {
                this._billtype = value;
                if (this._billtype =="1")
                {
                   ctbcus_no.RowFilter = "IsNull(OBJ_ID,'') <> '2'";
                    pagecustinfo.Title = ResourceCenter.ResourceManager["SYS.MAIN.CUSTINFO"];
                    pagecustque.Title = ResourceCenter.ResourceManager["CWK.TEL.CUSTQU"];
                    pagecontract.Title = ResourceCenter.ResourceManager["SYS.CUST_INFO.CUSTCONTRACT"];
                    this.cLabel1.Text = ResourceCenter.ResourceManager["INV.DRPYD.CUS_NO"];
                    // The colon is appended here because these captions come from resources
                    // without one.
                    this.cLabel2.Text = ResourceCenter.ResourceManager["INV.DRPTA.CUS_NAME"] + ":";
                    this.cLabel3.Text = ResourceCenter.ResourceManager["MON.RPTMONYSSTAT.CUSSNM"] + ":";
               }
                if (this._billtype == "2")
                {
                    ctbcus_no.RowFilter = "IsNull(OBJ_ID,'') <> '1'";
                    pagecustinfo.Title = ResourceCenter.ResourceManager["SYS.CUST_INFO.CSINFO"];
                    pagecustque.Title = ResourceCenter.ResourceManager["SYS.CUST_INFO.CSQUE"];
                    pagecontract.Title = ResourceCenter.ResourceManager["SYS.CUST_INFO.CUSTCONTRACT1"];
                    this.cLabel1.Text = ResourceCenter.ResourceManager["INV.INVLILIST.CUS_NO"];
                    this.cLabel2.Text = ResourceCenter.ResourceManager["INV.INVLILIST.CUS_NAME"] + ":";
                    this.cLabel3.Text = ResourceCenter.ResourceManager["INV.INVLILIST.CUS_SNM"] + ":";
                }
            }
            get
            {
                return this._billtype;
            }
        }
        /// <summary>
        /// Swaps the stored reference only; the event hooks set up in the constructor stay on the
        /// box that was passed there.
        /// </summary>
        public CTextBox4Button Cus_no_textbox
        {
           
            set
            {
                this._cus_no_textbox = value;
                
            }
              get
            {
                return this._cus_no_textbox;
            }
        }
        #endregion


        #region 客户信息设置相关

        /// <summary>
        /// 菜单初始化
        /// </summary>
        protected void FormInit()
        {
            // Appends one run-time tab per TabPagedt row after the three designer tabs, passing
            // the row position as the index that later identifies the tab's labels.
            for (int i = 0; i < TabPagedt.Rows.Count; i++)
            {
                CmtabpageInit(TabPagedt.Rows[i]["TABNAME"].ToString(), i);
            }
        }


        /// <summary>
        /// Builds one tab titled with the TABNAME and filled with its label grid. The tab gets the
        /// control name "TABPAGE" plus the index.
        /// </summary>
        private void CmtabpageInit(string name,int index)
        {
            //表单tabgcontrl初始化
            CMagicTabPage cmtabpage = new CMagicTabPage();
            cmtabpage.Name = "TABPAGE"+index;
            cmtabpage.Title = name;
            cmtabpage.Controls.Add(CmtablayoutInit(index));
            this.cMagicTabControl1.TabPages.Add(cmtabpage);
            
        }


        /// <summary>
        /// Builds a 4-column, 9-row grid and places two labels for each CustInfoTable field that
        /// belongs to this tab. Positions are 1-based on the server side: the caption goes to
        /// column 2*POSX-2, the value to column 2*POSX-1, and both to row POSY-1. For example
        /// POSX=1, POSY=1 gives caption (0,0) and value (1,0), while POSX=2, POSY=3 gives caption
        /// (2,2) and value (3,2). So POSX values of 1 to 2 and POSY values of 1 to 9 fill the grid.
        /// </summary>
        private TableLayoutPanel CmtablayoutInit(int index)
        {
            TableLayoutPanel cmTablayout = new TableLayoutPanel();
            cmTablayout.Name = "TABLAYOUT" + index;
            cmTablayout.ColumnCount = 4;
            // Auto-size columns hold the captions and the two 50 percent columns share the rest of
            // the width for the values.
            cmTablayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 80F));
            cmTablayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            cmTablayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 100F));
            cmTablayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            cmTablayout.Dock = System.Windows.Forms.DockStyle.Fill;
            cmTablayout.Location = new System.Drawing.Point(0, 0);
            cmTablayout.Padding = new System.Windows.Forms.Padding(10);
            cmTablayout.RowCount = 9;
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.1F));
            cmTablayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.2F));
            cmTablayout.Size = new System.Drawing.Size(440, 224);
            cmTablayout.TabIndex = 0;
            cmTablayout.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            // Tab order counter that starts at 1 and rises by one per label, so a tab with three
            // fields gets TabIndex 1 to 6.
            int tablayoutindex = 1;
            if (TabPagedt.Rows.Count > 0 && TabPagedt.Rows.Count >= index)
            {
                DataRow row = TabPagedt.Rows[index];
                if (row != null)
                {
                    // Single quotes are doubled so that a tab name such as O'Neil stays a valid
                    // DataTable.Select string literal.
                    DataRow[] tablerow = CustInfoTable.Select("TABNAME = '" + row["TABNAME"].ToString().Replace("'", "''") + "'");
                    if (tablerow != null)
                    {
                        foreach (DataRow rows in tablerow)
                        {
                            // The caption label carries the field NAME.
                            CmLabelInit(cmTablayout, Convert.ToInt32(rows["POSX"]) + (Convert.ToInt32(rows["POSX"]) - 2), Convert.ToInt32(rows["POSY"])-1, tablayoutindex , index, rows["NAME"].ToString());
                            tablayoutindex++;
                            // The value label starts empty and is filled later by Binding, which
                            // finds it by the same column and row.
                            CmLabelInit(cmTablayout, Convert.ToInt32(rows["POSX"]) + (Convert.ToInt32(rows["POSX"]) - 1), Convert.ToInt32(rows["POSY"])-1, tablayoutindex, index, "");
                            tablayoutindex++;
                        }
                    
                    }
                
                }
            
            }
            return cmTablayout;
        }
        /// <summary>
        /// Creates one label at the given cell. Its name is "lbl" followed by the tab index, column
        /// and row written one after another, so tab 0, column 1, row 0 gives "lbl010". Binding
        /// finds value labels by rebuilding this name, and Clear reads the column digit from it.
        /// </summary>
        private void CmLabelInit(TableLayoutPanel tablayout,int posx,int posy, int tablindex,int index,string name)
        {

            CLabel asLabel = new CLabel();
            asLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            asLabel.AutoSize = true;
            asLabel.Location = new System.Drawing.Point(27, 11);
            asLabel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            asLabel.Name = "lbl" + index + posx + posy;
            asLabel.Size = new System.Drawing.Size(60, 19);
            asLabel.TabIndex = tablindex;
            // Only captions get text and a trailing colon; a value label created with an empty
            // name stays blank.
            if (!string.IsNullOrEmpty(name))
            { 
                asLabel.Text = name + ":";
            
            }
            asLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            asLabel.UseCompatibleTextRendering = true;
            tablayout.Controls.Add(asLabel, posx, posy);
        }

        #endregion
        
        #region form静态方法,事件



        /// <summary>
        /// Asks "CUSTINFO.rem" for the tab list (GETTABPAGE) and the field layout (GETCUSTINFO). A
        /// result with rows is copied; a result whose first table is empty keeps that table's
        /// columns through Clone; a null result or one with no tables leaves the empty field tables
        /// in place.
        /// </summary>
        private void GetData()
        {
            Dictionary<string, object> _ht = new Dictionary<string, object>();
            _ht.Add("GETTABPAGE", "T");
            Dictionary<string, object> _ht1 = new Dictionary<string, object>();
            _ht1.Add("GETCUSTINFO", "T");
            PriratecDataSet tabpage = CDataSetDataManager.GetDataSet("CUSTINFO.rem", _ht);
            PriratecDataSet custinfotable = CDataSetDataManager.GetDataSet("CUSTINFO.rem", _ht1);
            if (tabpage != null && tabpage.Tables.Count > 0 && tabpage.Tables[0].Rows.Count > 0)
            {
                TabPagedt = tabpage.Tables[0].Copy();
            }
            else if (tabpage != null && tabpage.Tables.Count > 0)
            {
                TabPagedt = tabpage.Tables[0].Clone();
            }
            if ( custinfotable != null && custinfotable.Tables.Count > 0 && custinfotable.Tables[0].Rows.Count > 0)
            {
                CustInfoTable = custinfotable.Tables[0].Copy();
            }
            else if (custinfotable != null && custinfotable.Tables.Count > 0)
            {
                CustInfoTable = custinfotable.Tables[0].Clone();
            }
        }
        /// <summary>
        /// Empties everything Binding fills: the fixed labels, the three grids and the value labels
        /// on the run-time tabs.
        /// </summary>
        private void Clear()
        {
            // Builds the names "lb00" to "lb92". Names that no control has, such as "lb00", return
            // null and fail the "is CLabel" test, so only existing fixed labels are cleared.
            for (int i = 0; i <= 9; i++)
            {
                for (int a = 0; a <= 2; a++)
                {
                    if (this.tableLayoutPanel2.Controls["lb" + i + a] is CLabel)
                    {
                        (this.tableLayoutPanel2.Controls["lb" + i + a] as CLabel).Text = "";
                    }

                }
            }

            this.cDataGrid1.DataSource = null;
            this.cDataGrid2.DataSource = null;
            this.cDataGrid3.DataSource = null;
            foreach (CMagicTabPage control in this.cMagicTabControl1.TabPages)
            {
                // Skips the designer tabs that hold tableLayoutPanel2 or tableLayoutPanel3
                // directly. Find is not recursive (false), so only a tab's own children are
                // checked.
                if (control.Controls.Find("tableLayoutPanel2", false).Length == 0 && control.Controls.Find("tableLayoutPanel3", false).Length == 0)
                {
                    foreach (Control child in control.Controls)
                    {
                        if (child is TableLayoutPanel)
                        {
                            foreach (Control cell in (child as TableLayoutPanel).Controls)
                            {
                                // Takes the second-to-last character of the label name, which is
                                // the column digit from CmLabelInit, and clears only odd columns.
                                // For "lbl010" the digit is 1, so the value is cleared; for
                                // "lbl000" the digit is 0, so the caption stays. This depends on
                                // the row digit being the single last character, which holds for
                                // rows 0 to 8.
                                if ((cell is CLabel) && (Convert.ToInt32(cell.Name.Substring(cell.Name.Length - 2, 1))) % 2 != 0)
                                {
                                    cell.Text = "";
                                }
                            }

                        }
                    }
                }

            }
              
               
        
        }
        /// <summary>
        /// Fills the form from one data set: the fixed labels from the first CUST row, the open and
        /// closed question grids, the run-time value labels from CUSTINFO and the contract grid.
        /// </summary>
        private void Binding(PriratecDataSet ds)
        {
            
            DataTable table = ds.Tables["CUSTINFO"];
            Decimal Tval = 0;
            // With no CUST row, the fixed labels keep the blanks Clear left, and the grids and
            // run-time tabs are still filled.
            if (ds.Tables["CUST"].Rows.Count>0)
            {
                this.lb11.Text = ds.Tables["CUST"].Rows[0]["NAME"].ToString();
                this.lb12.Text = ds.Tables["CUST"].Rows[0]["SNM"].ToString();
                this.lb21.Text = ds.Tables["CUST"].Rows[0]["CNT_MAN1"].ToString();
                this.lb22.Text = ds.Tables["CUST"].Rows[0]["TEL1"].ToString();
                this.lb31.Text = ds.Tables["CUST"].Rows[0]["CNT_MAN2"].ToString();
                this.lb32.Text = ds.Tables["CUST"].Rows[0]["TEL2"].ToString();
                this.lb41.Text = ds.Tables["CUST"].Rows[0]["DEP_NAME"].ToString();
                this.lb42.Text = ds.Tables["CUST"].Rows[0]["CUS_ARE_NAME"].ToString();
                this.lb51.Text = ds.Tables["CUST"].Rows[0]["BOS_NM"].ToString();
                this.lb52.Text = ds.Tables["CUST"].Rows[0]["SAL_NAME"].ToString();
                this.lb61.Text = ds.Tables["CUST"].Rows[0]["ZIP"].ToString();
                this.lb62.Text = ds.Tables["CUST"].Rows[0]["FAX"].ToString();
                this.lb71.Text = ds.Tables["CUST"].Rows[0]["CUS_IDX_NAME"].ToString();
                this.lb72.Text = ds.Tables["CUST"].Rows[0]["BIZ_DSC_NAME"].ToString();
                this.lb81.Text = ds.Tables["CUST"].Rows[0]["ADR2"].ToString();
                this.lb82.Text = ds.Tables["CUST"].Rows[0]["ADRWH"].ToString();
                // Maps CUS_LEVEL 1 to 5 to resource captions; any other value, including an empty
                // one, shows nothing.
                switch (ds.Tables["CUST"].Rows[0]["CUS_LEVEL"].ToString())
                {
                    case "1":
                        this.lb91.Text = ResourceCenter.ResourceManager["CWK.CRMCUSTMNG.ZONG"];
                        break;

                    case "2":
                        this.lb91.Text = ResourceCenter.ResourceManager["CWK.CRMCUSTMNG.YI"];
                        break;

                    case "3":
                        this.lb91.Text = ResourceCenter.ResourceManager["CWK.CRMCUSTMNG.ER"];
                        break;

                    case "4":
                        this.lb91.Text = ResourceCenter.ResourceManager["CWK.CRMCUSTMNG.JINGXIAO"];
                        break;

                    case "5":
                        this.lb91.Text = ResourceCenter.ResourceManager["CWK.CRMCUSTMNG.CUST"];
                        break;

                    default:
                        this.lb91.Text = "";
                        break;
                }
                // Formats the amount with a fixed number of decimals taken from the system
                // setting. For example, a setting of 2 gives format "F2", so 1234.5 shows as
                // "1234.50".
                lb92.Text = CommonHelper.GetCustLimNR(CUS_NO, "#.#", "#.#", System.DateTime.Today).ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT );
            }


            // Setting DataMember before RefreshDBGrid picks which table of the data set each grid
            // shows. Each refresh raises AfterRefresh, which hooks up that grid's column handlers.
            cDataGrid1.DataMember = "QUSUNCLS";
            cDataGrid1.RefreshDBGrid(ds);
            cDataGrid2.DataMember = "QUSCLS";
            cDataGrid2.RefreshDBGrid(ds);
            // Walks the tab list in the same order FormInit used, so position d matches the index
            // in the label names.
            for (int d = 0; d < TabPagedt.Rows.Count; d++)
            {
                DataRow[] dr1 = table.Select("TABNAME = '" + TabPagedt.Rows[d]["TABNAME"].ToString().Replace("'", "''") + "'");
                if (dr1.Length > 0)
                {
                    foreach (DataRow roww in dr1)
                    {
                        // Rebuilds the value label's name with column 2*POSX-1 and row POSY-1, as
                        // CmLabelInit did. For tab 0 with POSX=2 and POSY=3 that is "lbl032". The
                        // tab is looked up by its TABNAME, and the grid is the tab's first
                        // control. A name with no matching label fails the "is CLabel" test and
                        // the value is skipped.
                        if (this.cMagicTabControl1.TabPages[TabPagedt.Rows[d]["TABNAME"].ToString()].Controls[0].Controls["lbl" + d + (Convert.ToInt32(roww["POSX"]) + (Convert.ToInt32(roww["POSX"]) - 1)) + (Convert.ToInt32(roww["POSY"])-1)] is CLabel)
                        {
                            // Value labels are created anchored right; once filled they are
                            // anchored top-left so the text starts at the cell's left edge.
                            this.cMagicTabControl1.TabPages[TabPagedt.Rows[d]["TABNAME"].ToString()].Controls[0].Controls["lbl" + d + (Convert.ToInt32(roww["POSX"]) + (Convert.ToInt32(roww["POSX"]) - 1)) + (Convert.ToInt32(roww["POSY"])-1)].Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                            // Any value that parses as a decimal, including a code made only of
                            // digits, is shown with the system's fixed decimals; everything else
                            // is shown as returned.
                            if (Decimal.TryParse(roww["VALUE"].ToString(), out Tval))
                            {
                                this.cMagicTabControl1.TabPages[TabPagedt.Rows[d]["TABNAME"].ToString()].Controls[0].Controls["lbl" + d + (Convert.ToInt32(roww["POSX"]) + (Convert.ToInt32(roww["POSX"]) - 1)) + (Convert.ToInt32(roww["POSY"])-1)].Text = Tval.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                            }
                            else
                            {
                                this.cMagicTabControl1.TabPages[TabPagedt.Rows[d]["TABNAME"].ToString()].Controls[0].Controls["lbl" + d + (Convert.ToInt32(roww["POSX"]) + (Convert.ToInt32(roww["POSX"]) - 1)) + (Convert.ToInt32(roww["POSY"])-1)].Text = roww["VALUE"].ToString();
                            }
                        }
                    }
                }
            }

            cDataGrid3.DataMember = "CONTRACT";
            cDataGrid3.RefreshDBGrid(ds);
        }

       
       
        /// <summary>
        /// Shows cButtonXP4 only when the server answers "T" to GETUSERRIGHT; any other answer, or
        /// null, leaves the button as the designer resources set it.
        /// </summary>
        private void GetUserRight()
        {
            Dictionary<string, object> _ht = new Dictionary<string, object>();
            _ht.Add("GETUSERRIGHT", "T");
            object result = CObjectDataManager.GetObject("CUSTINFO.rem", _ht);
            if (result != null && result.ToString() == "T")
            {
                this.cButtonXP4.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Query button. It checks that the visible box is not empty and then reloads for CUS_NO,
        /// which the setter and the box's handlers keep in step with that text.
        /// </summary>
        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ctbcus_no.Text))
            {
                Clear();
                PriratecDataSet datasetMain = new PriratecDataSet();
                Dictionary<string, object> _ht = new Dictionary<string, object>();
                _ht.Add("DJZSCUSTINFO", "T");
                _ht.Add("CUS_NO", CUS_NO);


                datasetMain = CDataSetDataManager.GetDataSet("CUSTINFO.rem", _ht);
                if (datasetMain != null && datasetMain.Tables.Count > 0)
                {
                    Binding(datasetMain);
                }
            }

        }

        /// <summary>
        /// Takes CUS_NO from the first row the query window returned. It sends no request itself,
        /// so data appears only after the query button or another reload path runs.
        /// </summary>
        private void ctbcus_no_DataLoad(object sender, EventArgs e)
        {
            DataSet ds = ( (CTextBox4Button)sender).QueryWinDS ;
            if(ds != null && ds.Tables.Count >0 && ds.Tables[0].Rows.Count >0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                if(row != null)
                {
                    this.CUS_NO = row["CUS_NO"].ToString();
                }
            }
        }

        /// <summary>
        /// Checks a typed number against the local CUST data when the text changed. It rejects
        /// numbers that are unknown, not yet started, already ended, or on the wrong side for
        /// Billtype. A rejection shows a message and puts back the previous text. When Billtype is
        /// neither "1" nor "2", every known number falls into the rejecting branch.
        /// </summary>
        private void ctbcus_no_Leave(object sender, EventArgs e)
        {
            //当焦点转移或当前输入之不等于上次输入值时,进行相关检查
            if (this.ctbcus_no.OldText != this.ctbcus_no.Text)
            {
                if (!string.IsNullOrEmpty(ctbcus_no.Text))
                {
                    DataRow row = new DataAssistant().LocalDataAssistant("CUST").Find(this.ctbcus_no.Text);
                    if (row != null)
                    {
                        // An empty STR_DD counts as already started; otherwise the start must be
                        // earlier than now.
                        if ((!string.IsNullOrEmpty(row["STR_DD"].ToString()) && Convert.ToDateTime(row["STR_DD"]) < DateTime.Now )|| string.IsNullOrEmpty(row["STR_DD"].ToString()))
                        { 
                            // An empty END_DD counts as never ending; otherwise the end must be
                            // later than now.
                            if((!string.IsNullOrEmpty(row["END_DD"].ToString()) && Convert.ToDateTime(row["END_DD"]) > DateTime.Now) || string.IsNullOrEmpty(row["END_DD"].ToString()))
                            {
                                 // Mode "2" accepts any OBJ_ID except "1" and mode "1" any except
                                 // "2". For example, in mode "1" a row with OBJ_ID "2" is
                                 // rejected.
                                 if (Billtype == "2" && row["OBJ_ID"].ToString() != "1")
                                 {
                                     CUS_NO =  row["CUS_NO"].ToString();   
                                 }
                                 else if (Billtype == "1" && row["OBJ_ID"].ToString() != "2")
                                 {
                                     CUS_NO = row["CUS_NO"].ToString();
                                 }
                                 else
                                 {
                                     CMessageBox.Show(ResourceHelper.ResourceManager.GetResource("CWK.SUPPLIER.NOT_EXIST"));
                                     this.ctbcus_no.Text = this.ctbcus_no.OldText;
                                 }
                            }
                            else
                            {
                                CMessageBox.Show(ResourceHelper.ResourceManager.GetResource("CWK.SUPPLIER.NOT_EXIST"));
                                this.ctbcus_no.Text = this.ctbcus_no.OldText;
                            }
                        }
                        else
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager.GetResource("CWK.SUPPLIER.NOT_EXIST"));
                            this.ctbcus_no.Text = this.ctbcus_no.OldText;
                        }

                    }
                    else
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager.GetResource("CWK.SUPPLIER.NOT_EXIST"));
                            this.ctbcus_no.Text = this.ctbcus_no.OldText;
                    }

                }
            }


        }

        /// <summary>
        /// Opens the information setup bill through the host. This button is shown only when
        /// GetUserRight got "T".
        /// </summary>
        private void cButtonXP4_Click(object sender, EventArgs e)
        {
             CommonHelper.JumpBill("SYSCUSTINFO", "aaaa", _cusercontrol);
        }

        /// <summary>
        /// Opens question entry with the current number in the query string; nothing opens while
        /// CUS_NO is empty.
        /// </summary>
        private void cButtonXP2_Click(object sender, EventArgs e)
        {
             if (!string.IsNullOrEmpty(CUS_NO))
             {
                 CommonHelper.JumpBill("QUS_INDX", "CRMQusEdit.aspx?cus_no=" + CUS_NO, _cusercontrol);
             }
             
        }

        /// <summary>
        /// Runs after every refresh of the open question grid. QA_NO gets blue text and a
        /// double-click that opens the question. The USR, USR1, SAL_NO, DEP and PRD_NO columns get
        /// handlers that show names instead of codes. The cast to CGridTextBoxColumn expects each
        /// of these columns in the grid's style.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn editor1 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QA_NO"];
            editor1.Editor.DoubleClick += new EventHandler(this.Editor_DoubleClick);
            editor1.FormatText += new FormatTextEventHandler(dcqano_FormatText);
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QA_NO"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;


            CGridTextBoxColumn editor2 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["USR"];
            editor2.FormatText += new FormatTextEventHandler(dcusr_FormatText);
            CGridTextBoxColumn editor3 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["USR1"];
            editor3.FormatText += new FormatTextEventHandler(dcusr_FormatText);
            CGridTextBoxColumn editor4 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["SAL_NO"];
            editor4.FormatText += new FormatTextEventHandler(dcsal_FormatText);
            CGridTextBoxColumn editor5 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["DEP"];
            editor5.FormatText += new FormatTextEventHandler(dcdep_FormatText);

            CGridTextBoxColumn editor6 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            editor6.FormatText += new FormatTextEventHandler(dcprdno_FormatText);

        }

        /// <summary>
        /// Shows the product name for the code in the cell; a code the PRDT data lacks keeps its
        /// display text.
        /// </summary>
        void dcprdno_FormatText(object sender, FormatTextArgs e)
        {
            DataRow row = _cusercontrol.DataAssistant.LocalDataAssistant("PRDT").IsExists(e, new object[] { e.ValueMember });
             if (row != null)
             {
                 e.DisplayMember = row["NAME"];
             }
        }

        /// <summary>
        /// Shows the department name from DEPT in place of the code, the same way.
        /// </summary>
        void dcdep_FormatText(object sender, FormatTextArgs e)
        {
            DataRow row = _cusercontrol.DataAssistant.LocalDataAssistant("DEPT").IsExists(e, new object[] { e.ValueMember });
             if (row != null)
             {
                 e.DisplayMember = row["NAME"];
             }
        }

        /// <summary>
        /// Shows the name from SALM in place of the code for the SAL_NO columns.
        /// </summary>
        void dcsal_FormatText(object sender, FormatTextArgs e)
        {
            DataRow row = _cusercontrol.DataAssistant.LocalDataAssistant("SALM").IsExists(e, new object[] { e.ValueMember });
             if (row != null)
             {
                 e.DisplayMember = row["NAME"];
             }
        }

        /// <summary>
        /// USR and USR1 codes are also looked up in SALM, the same table as the sales column.
        /// </summary>
        void dcusr_FormatText(object sender, FormatTextArgs e)
        {
             DataRow row = _cusercontrol.DataAssistant.LocalDataAssistant("SALM").IsExists(e, new object[] { e.ValueMember });
             if (row != null)
             {
                 e.DisplayMember = row["NAME"];
             }
        }

        /// <summary>
        /// Colors QA_NO text blue in the question grids and CT_ID text blue in the contract grid.
        /// </summary>
        void dcqano_FormatText(object sender, FormatTextArgs e)
        {
             e.ForeBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
        }
        /// <summary>
        /// Opens the question whose number is in the cell editor that was double-clicked; a sender
        /// that is not a CTextBox does nothing.
        /// </summary>
        void Editor_DoubleClick(object sender, EventArgs e)
        {
            CTextBox ct = sender as CTextBox;
            if (ct != null)
            {
                CommonHelper.JumpBill("QUS_INDX", "CRMQusEdit.aspx?QA_NO=" + ct.Text, _cusercontrol);
            }
        }
        /// <summary>
        /// Same column setup as the open question grid, plus CLS_ID, which is shown as a text
        /// caption instead of its flag.
        /// </summary>
        void cDataGrid2_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn editor1 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["QA_NO"];
            editor1.Editor.DoubleClick += new EventHandler(this.Editor_DoubleClick);
            editor1.FormatText += new FormatTextEventHandler(dcqano_FormatText);
            this.cDataGrid2.DBGridTableStyle.GridColumnStyles["QA_NO"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            CGridTextBoxColumn editor2 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["CLS_ID"];
            editor2.FormatText += new FormatTextEventHandler(dcclsid_FormatText);


            CGridTextBoxColumn editor3 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["USR"];
            editor3.FormatText += new FormatTextEventHandler(dcusr_FormatText);
            CGridTextBoxColumn editor4 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["USR1"];
            editor4.FormatText += new FormatTextEventHandler(dcusr_FormatText);
            CGridTextBoxColumn editor5 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["SAL_NO"];
            editor5.FormatText += new FormatTextEventHandler(dcsal_FormatText);
            CGridTextBoxColumn editor6 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["DEP"];
            editor6.FormatText += new FormatTextEventHandler(dcdep_FormatText);

            CGridTextBoxColumn editor7 = (CGridTextBoxColumn)this.cDataGrid2.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            editor7.FormatText += new FormatTextEventHandler(dcprdno_FormatText);
        }
        /// <summary>
        /// "T" shows one resource caption and any other non-empty flag shows the other; an empty
        /// flag leaves the cell's display as it is.
        /// </summary>
        void dcclsid_FormatText(object sender, FormatTextArgs e)
        {
            if (!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
                if (e.ValueMember.ToString() == "T")
                {
                    e.DisplayMember = ResourceCenter.ResourceManager["INV.DRPFHJH.ISCLOSE"];
                }
                else
                    e.DisplayMember = ResourceCenter.ResourceManager["SYS.IDX_YD.CLS_ID1"];
            }
        }

        /// <summary>
        /// Runs after each refresh of the contract grid. CT_ID gets blue text and a double-click
        /// that opens the contract, SAL_NO shows names, and every listed column gets the same
        /// configured width.
        /// </summary>
        void cDataGrid3_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn editor1 = (CGridTextBoxColumn)this.cDataGrid3.DBGridTableStyle.GridColumnStyles["CT_ID"];
            editor1.Editor.DoubleClick += new EventHandler(this.Editor3_DoubleClick);
            editor1.FormatText += new FormatTextEventHandler(dcqano_FormatText);
            
            CGridTextBoxColumn editor4 = (CGridTextBoxColumn)this.cDataGrid3.DBGridTableStyle.GridColumnStyles["SAL_NO"];
            editor4.FormatText += new FormatTextEventHandler(dcsal_FormatText);

            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["CT_ID"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["CT_DD"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["CUS_NO"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["START_DD"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["END_DD"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["GY_ID"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["GY_VALUE"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["PLAN_AMTN"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["MIN_AMTN"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["STORE_AMTN"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["REM"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["CORP_MAN"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["AGENT_MAN"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
            this.cDataGrid3.DBGridTableStyle.GridColumnStyles["SAL_NO"].Width = CompHelper.Information.ColumnWidthInfo.INDX.IDX_NO;
        }

        /// <summary>
        /// Passes the contract number from the double-clicked cell to JumpBill.
        /// </summary>
        void Editor3_DoubleClick(object sender, EventArgs e)
        {
            CTextBox ct = sender as CTextBox;
            if (ct != null)
            {
                CommonHelper.JumpBill("CONTRACT", ct.Text, _cusercontrol);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer container whose components are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CTextBox4Button ctbcus_no;
        private CPanel cPanel3;
        private CButtonXP cButtonXP1;
        private CMagicTabControl cMagicTabControl1;
        private CMagicTabPage pagecustinfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// The lbNM labels are the fixed value fields; Clear finds them by these names, so renaming
        /// one breaks its clearing.
        /// </summary>
        private CLabel lb11;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CLabel cLabel8;
        private CLabel cLabel9;
        private CLabel cLabel10;
        private CLabel cLabel11;
        private CLabel cLabel12;
        private CLabel cLabel13;
        private CLabel cLabel14;
        private CLabel cLabel15;
        private CLabel cLabel16;
        private CLabel cLabel17;
        private CLabel lb12;
        private CLabel lb21;
        private CLabel lb22;
        private CLabel lb31;
        private CLabel lb32;
        private CLabel lb41;
        private CLabel lb42;
        private CLabel lb51;
        private CLabel lb52;
        private CLabel lb61;
        private CLabel lb62;
        private CLabel lb71;
        private CLabel lb72;
        private CLabel lb81;
        private CLabel lb82;
        private CMagicTabPage pagecustque;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CLabel cLabel34;
        private CDataGrid cDataGrid1;
        private CLabel cLabel35;
        private CDataGrid cDataGrid2;
        private CButtonXP cButtonXP2;
        private CButtonXP cButtonXP4;
        private CMagicTabPage pagecontract;
        private CDataGrid cDataGrid3;
        private CLabel cLabel19;
        private CLabel cLabel18;
        private CLabel lb92;
        private CLabel lb91;

        /// <summary>
        /// Releases the designer components before the base class cleans up.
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
        /// Builds the fixed layout. Layout and text come from the resource file, the number box
        /// opens query window "CUST4", and the question and contract grids are read-only and hide
        /// the listed fields. On the master data tab, lb81 and lb82 span four columns for the long
        /// address text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMCUSTINFO));
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new CLabel();
            this.ctbcus_no = new CTextBox4Button();
            this.cButtonXP1 = new CButtonXP();
            this.cButtonXP4 = new CButtonXP();
            this.cPanel3 = new CPanel();
            this.cMagicTabControl1 = new CMagicTabControl();
            this.pagecustinfo = new CMagicTabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lb92 = new CLabel();
            this.lb91 = new CLabel();
            this.cLabel19 = new CLabel();
            this.cLabel18 = new CLabel();
            this.lb11 = new CLabel();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.cLabel4 = new CLabel();
            this.cLabel5 = new CLabel();
            this.cLabel6 = new CLabel();
            this.cLabel7 = new CLabel();
            this.cLabel8 = new CLabel();
            this.cLabel9 = new CLabel();
            this.cLabel10 = new CLabel();
            this.cLabel11 = new CLabel();
            this.cLabel12 = new CLabel();
            this.cLabel13 = new CLabel();
            this.cLabel14 = new CLabel();
            this.cLabel15 = new CLabel();
            this.lb12 = new CLabel();
            this.lb21 = new CLabel();
            this.lb22 = new CLabel();
            this.lb31 = new CLabel();
            this.lb32 = new CLabel();
            this.lb41 = new CLabel();
            this.lb42 = new CLabel();
            this.lb51 = new CLabel();
            this.lb52 = new CLabel();
            this.lb61 = new CLabel();
            this.lb62 = new CLabel();
            this.lb71 = new CLabel();
            this.lb72 = new CLabel();
            this.lb81 = new CLabel();
            this.lb82 = new CLabel();
            this.cLabel17 = new CLabel();
            this.cLabel16 = new CLabel();
            this.pagecustque = new CMagicTabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel34 = new CLabel();
            this.cLabel35 = new CLabel();
            this.cDataGrid2 = new CDataGrid();
            this.cButtonXP2 = new CButtonXP();
            this.cDataGrid1 = new CDataGrid();
            this.pagecontract = new CMagicTabPage();
            this.cDataGrid3 = new CDataGrid();
            this.palMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cMagicTabControl1.SuspendLayout();
            this.pagecustinfo.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pagecustque.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.pagecontract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid3)).BeginInit();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.cPanel3);
            this.palMain.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctbcus_no, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cButtonXP1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cButtonXP4, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // ctbcus_no
            // 
            this.ctbcus_no.BackColor = System.Drawing.SystemColors.Window;
            this.ctbcus_no.BilNo = null;
            this.ctbcus_no.BlankSearchType = default(EBlankSearchType);
            this.ctbcus_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbcus_no.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbcus_no.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbcus_no.ConditionType = default(EConditionType);
            this.ctbcus_no.CustomLocalDataJoin = null;
            this.ctbcus_no.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbcus_no, "ctbcus_no");
            this.ctbcus_no.Name = "ctbcus_no";
            this.ctbcus_no.QueryWinID = "CUST4";
            this.ctbcus_no.SearchCaseSensitive = false;
            this.ctbcus_no.TabStop = false;
            this.ctbcus_no.Leave += new System.EventHandler(this.ctbcus_no_Leave);
            this.ctbcus_no.DataLoad += new System.EventHandler(this.ctbcus_no_DataLoad);
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.BtnStyle = XPStyle.Custom;
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // cButtonXP4
            // 
            this.cButtonXP4.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP4, "cButtonXP4");
            this.cButtonXP4.Name = "cButtonXP4";
            this.cButtonXP4.UseVisualStyleBackColor = true;
            this.cButtonXP4.Click += new System.EventHandler(this.cButtonXP4_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cMagicTabControl1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cMagicTabControl1
            // 
            this.cMagicTabControl1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cMagicTabControl1.ButtonActiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.cMagicTabControl1.ButtonInactiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            resources.ApplyResources(this.cMagicTabControl1, "cMagicTabControl1");
            this.cMagicTabControl1.HotTextColor = System.Drawing.SystemColors.ActiveCaption;
            this.cMagicTabControl1.ImageList = null;
            this.cMagicTabControl1.Name = "cMagicTabControl1";
            this.cMagicTabControl1.SelectedIndex = 0;
            this.cMagicTabControl1.SelectedTab = this.pagecustinfo;
            this.cMagicTabControl1.ShowClose = false;
            this.cMagicTabControl1.TabPages.AddRange(new CMagicTabPage[] {
            this.pagecustinfo,
            this.pagecustque,
            this.pagecontract});
            this.cMagicTabControl1.TextColor = System.Drawing.SystemColors.ControlText;
            this.cMagicTabControl1.TextInactiveColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            // 
            // pagecustinfo
            // 
            this.pagecustinfo.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pagecustinfo, "pagecustinfo");
            this.pagecustinfo.Name = "pagecustinfo";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lb92, 4, 7);
            this.tableLayoutPanel2.Controls.Add(this.lb91, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel19, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.cLabel18, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.lb11, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel3, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel5, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel6, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.cLabel10, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.cLabel11, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.cLabel12, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel13, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.cLabel14, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.cLabel15, 3, 6);
            this.tableLayoutPanel2.Controls.Add(this.lb12, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.lb21, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lb22, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.lb31, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.lb32, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.lb41, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.lb42, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.lb51, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb52, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb61, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb62, 4, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb71, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.lb72, 4, 6);
            this.tableLayoutPanel2.Controls.Add(this.lb81, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.lb82, 1, 9);
            this.tableLayoutPanel2.Controls.Add(this.cLabel17, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.cLabel16, 0, 8);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lb92
            // 
            resources.ApplyResources(this.lb92, "lb92");
            this.lb92.BorderColor = System.Drawing.Color.Empty;
            this.lb92.Name = "lb92";
            this.lb92.UseCompatibleTextRendering = true;
            // 
            // lb91
            // 
            resources.ApplyResources(this.lb91, "lb91");
            this.lb91.BorderColor = System.Drawing.Color.Empty;
            this.lb91.Name = "lb91";
            this.lb91.UseCompatibleTextRendering = true;
            // 
            // cLabel19
            // 
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.BorderColor = System.Drawing.Color.Empty;
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // lb11
            // 
            resources.ApplyResources(this.lb11, "lb11");
            this.lb11.BorderColor = System.Drawing.Color.Empty;
            this.lb11.Name = "lb11";
            this.lb11.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // lb12
            // 
            resources.ApplyResources(this.lb12, "lb12");
            this.lb12.BorderColor = System.Drawing.Color.Empty;
            this.lb12.Name = "lb12";
            this.lb12.UseCompatibleTextRendering = true;
            // 
            // lb21
            // 
            resources.ApplyResources(this.lb21, "lb21");
            this.lb21.BorderColor = System.Drawing.Color.Empty;
            this.lb21.Name = "lb21";
            this.lb21.UseCompatibleTextRendering = true;
            // 
            // lb22
            // 
            resources.ApplyResources(this.lb22, "lb22");
            this.lb22.BorderColor = System.Drawing.Color.Empty;
            this.lb22.Name = "lb22";
            this.lb22.UseCompatibleTextRendering = true;
            // 
            // lb31
            // 
            resources.ApplyResources(this.lb31, "lb31");
            this.lb31.BorderColor = System.Drawing.Color.Empty;
            this.lb31.Name = "lb31";
            this.lb31.UseCompatibleTextRendering = true;
            // 
            // lb32
            // 
            resources.ApplyResources(this.lb32, "lb32");
            this.lb32.BorderColor = System.Drawing.Color.Empty;
            this.lb32.Name = "lb32";
            this.lb32.UseCompatibleTextRendering = true;
            // 
            // lb41
            // 
            resources.ApplyResources(this.lb41, "lb41");
            this.lb41.BorderColor = System.Drawing.Color.Empty;
            this.lb41.Name = "lb41";
            this.lb41.UseCompatibleTextRendering = true;
            // 
            // lb42
            // 
            resources.ApplyResources(this.lb42, "lb42");
            this.lb42.BorderColor = System.Drawing.Color.Empty;
            this.lb42.Name = "lb42";
            this.lb42.UseCompatibleTextRendering = true;
            // 
            // lb51
            // 
            resources.ApplyResources(this.lb51, "lb51");
            this.lb51.BorderColor = System.Drawing.Color.Empty;
            this.lb51.Name = "lb51";
            this.lb51.UseCompatibleTextRendering = true;
            // 
            // lb52
            // 
            resources.ApplyResources(this.lb52, "lb52");
            this.lb52.BorderColor = System.Drawing.Color.Empty;
            this.lb52.Name = "lb52";
            this.lb52.UseCompatibleTextRendering = true;
            // 
            // lb61
            // 
            resources.ApplyResources(this.lb61, "lb61");
            this.lb61.BorderColor = System.Drawing.Color.Empty;
            this.lb61.Name = "lb61";
            this.lb61.UseCompatibleTextRendering = true;
            // 
            // lb62
            // 
            resources.ApplyResources(this.lb62, "lb62");
            this.lb62.BorderColor = System.Drawing.Color.Empty;
            this.lb62.Name = "lb62";
            this.lb62.UseCompatibleTextRendering = true;
            // 
            // lb71
            // 
            resources.ApplyResources(this.lb71, "lb71");
            this.lb71.BorderColor = System.Drawing.Color.Empty;
            this.lb71.Name = "lb71";
            this.lb71.UseCompatibleTextRendering = true;
            // 
            // lb72
            // 
            resources.ApplyResources(this.lb72, "lb72");
            this.lb72.BorderColor = System.Drawing.Color.Empty;
            this.lb72.Name = "lb72";
            this.lb72.UseCompatibleTextRendering = true;
            // 
            // lb81
            // 
            resources.ApplyResources(this.lb81, "lb81");
            this.lb81.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.lb81, 4);
            this.lb81.Name = "lb81";
            this.lb81.UseCompatibleTextRendering = true;
            // 
            // lb82
            // 
            resources.ApplyResources(this.lb82, "lb82");
            this.lb82.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel2.SetColumnSpan(this.lb82, 4);
            this.lb82.Name = "lb82";
            this.lb82.UseCompatibleTextRendering = true;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // pagecustque
            // 
            this.pagecustque.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.pagecustque, "pagecustque");
            this.pagecustque.Name = "pagecustque";
            this.pagecustque.Selected = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cLabel34, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel35, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cDataGrid2, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cButtonXP2, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.cDataGrid1, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cLabel34
            // 
            resources.ApplyResources(this.cLabel34, "cLabel34");
            this.cLabel34.BorderColor = System.Drawing.Color.Empty;
            this.cLabel34.Name = "cLabel34";
            this.cLabel34.UseCompatibleTextRendering = true;
            // 
            // cLabel35
            // 
            resources.ApplyResources(this.cLabel35, "cLabel35");
            this.cLabel35.BorderColor = System.Drawing.Color.Empty;
            this.cLabel35.Name = "cLabel35";
            this.cLabel35.UseCompatibleTextRendering = true;
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid2.HideFields = "CUS_NO\nKND_NO\nMOD_NO\nQA_TYPE\nUPD_DD\nPRD_NAME\nOUT_ID\nADR\nCNT_ADR\nSERIAL_NO\nSERIAL_KIND\nQUS_REM";
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.ReadOnly = true;
            this.cDataGrid2.ResourceID = "MTN.MF_QA";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.AfterRefresh += new System.EventHandler(this.cDataGrid2_AfterRefresh);
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP2, "cButtonXP2");
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            this.cButtonXP2.Click += new System.EventHandler(this.cButtonXP2_Click);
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
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "CUS_NO\nKND_NO\nMOD_NO\nQA_TYPE\nCLS_ID\nCLS_ID_DD\nUPD_DD\nPRD_NAME\nOUT_ID\nADR\nCNT_ADR\nSERIAL_NO\nSERIAL_KIND\nQUS_REM";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.MultiSelect = false;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ReadOnly = true;
            this.cDataGrid1.ResourceID = "MTN.MF_QA";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // pagecontract
            // 
            this.pagecontract.Controls.Add(this.cDataGrid3);
            resources.ApplyResources(this.pagecontract, "pagecontract");
            this.pagecontract.Name = "pagecontract";
            this.pagecontract.Selected = false;
            // 
            // cDataGrid3
            // 
            this.cDataGrid3.AllowNavigation = false;
            this.cDataGrid3.AllowSorting = false;
            this.cDataGrid3.AutoFillWidth = false;
            this.cDataGrid3.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid3.CaptionVisible = false;
            this.cDataGrid3.DBGridTableStyle = null;
            this.cDataGrid3.DisableGetColumnStylesInfo = false;
            this.cDataGrid3.DisplayFields = "CT_ID\nCUS_NO\nCT_DD\nSTART_DD\nEND_DD\nGY_ID\nGY_VALUE\nPLAN_AMTN\nMIN_AMTN\nSTORE_AMTN\nREM\nCORP_MAN\nAGENT_MAN\nSAL_NO";
            resources.ApplyResources(this.cDataGrid3, "cDataGrid3");
            this.cDataGrid3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid3.HideFields = "DFN_ID";
            this.cDataGrid3.InCellAutoComplete = false;
            this.cDataGrid3.InitWidth = true;
            this.cDataGrid3.Name = "cDataGrid3";
            this.cDataGrid3.ReadOnly = true;
            this.cDataGrid3.ResourceID = "MON.CONTRACT";
            this.cDataGrid3.RowHeaderWidth = 44;
            this.cDataGrid3.AfterRefresh += new System.EventHandler(this.cDataGrid3_AfterRefresh);
            // 
            // CMCUSTINFO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMCUSTINFO";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CMCUSTINFO_Load);
            this.palMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cMagicTabControl1.ResumeLayout(false);
            this.pagecustinfo.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.pagecustque.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.pagecontract.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
       
    }



}
