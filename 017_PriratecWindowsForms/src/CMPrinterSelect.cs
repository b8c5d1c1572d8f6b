/*
 * Runs a modal print-settings dialog whose rows depend on the program code PGM passed in. The
 * constructor fills the printer list and shows or hides the template, copies and creation-date
 * rows. For the programs that use templates, it loads template rows into _dsModId through
 * GetModDataSet, and the template box's format, leave and button handlers all read that set by
 * MOD_ID. The button opens CMPrintModId. Picking, designing or adding a template can write
 * OutputPGM and OutputParameters onto the owning CUserControl and close the dialog with
 * DialogResult.Ignore. The OK and Esc buttons close it with OK or Cancel.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using Priratec.RemotingManagement.Data;
    using CommonVar = Priratec.Common.CommonVar;

    /// <summary>
    /// CPrint，列印選擇視窗
    /// </summary>
    public class CMPrinterSelect : CForm
    {
        #region 宣告區域
        private IContainer components;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Owning control: it supplies PropertyDataHelper for the copies lock and receives
        /// OutputPGM and OutputParameters when an editor is requested.
        /// </summary>
        private CUserControl uc { get; set; }
        private CLabel lblPrinter;
        public CComboBox lstPrinter;
        private CLabel lblSerBilModId;
        public CTextBox4Button txtSerBilModId;
        public CButtonXP btnOk;
        public CButtonXP btnEsc;
        private CLabel lblP_COPYS;
        public CTextBox txtP_COPYS;
        /// <summary>
        /// Template rows queried by MOD_ID in Tables[0]; SetAcInfo replaces this set on each
        /// template button click.
        /// </summary>
        private CommonVar.PriratecDataSet _dsModId { get; set; }
        /// <summary>
        /// Taken from the TYPE_ID column; when it is "1" or empty, design mode opens SYSAREDITOR,
        /// and any other value opens SYSAREDITOR9.
        /// </summary>
        private string Type_id { get; set; }
        private string _strLangId { get; set; }
        private string PGM { get; set; }
        /// <summary>
        /// Read only to choose the OFFLINE or ONLINE suffix of the editor parameters; the bool
        /// default gives ONLINE.
        /// </summary>
        private bool OfflineMode { get; set; }
        /// <summary>
        /// Column whose text the template box displays; REM_CN unless the language is ZH-TW
        /// (REM_TW) or EN-US (REM_ENG).
        /// </summary>
        private string _lanColumn = "REM_CN";
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lblCreateDD;
        public CDateTimePicker dtCreateDD;
        public CComboBox lstCreatDD;

        #endregion

        #region 函數

        /// <summary>
        /// CPrint，列印選擇視窗
        /// </summary>
        /// <param name="InstalledPrinters">已經安裝的打印機</param>
        /// <param name="Text">打印機名</param>
        /// <param name="PDA_SER_BILMOD">預設單據套版</param>
        /// <param name="P_COPYS">默認打印份數</param>
        public CMPrinterSelect(CUserControl uc, System.Drawing.Printing.PrinterSettings.StringCollection InstalledPrinters, string Text, string _strLangId, string PGM, string PDA_SER_BILMOD, string P_COPYS)
        {
            // Controls are created here, so it must run before any of them is filled or wired
            // below.
            this.InitializeComponent();

            foreach (string PrinterName in InstalledPrinters) this.lstPrinter.Items.Add(PrinterName);
            // lstPrinter is a DropDownList, so setting Text selects the entry with that printer
            // name.
            this.lstPrinter.Text = Text;

            this.uc = uc;
            this._strLangId = _strLangId;
            this.PGM = PGM;
            // Program codes that get the template row; any other PGM hides it in the else branch.
            var m = new string[]
            {
                "BARCODE_PRINT_02", "BARCODE_PRIN__02",
                "BARCODE_PRINT_03",
                "BARCODE_PRINT_BOX_02", "BARCODE_PRINT_BO__02",
                "BARCODE_PRINT_BOX_03",
                "BAR_PRINT_BATCH_02", "BAR_PRINT_BATC__02",
                "BAR_PRINT_BATCH_03", "CW_IMPORT", "CW_SEARCH", "CONTAIN_SEARCH",
                "PL_IMPORT","PL_SEARCH" //PL查詢->列印
            };

            if (m.Contains(PGM))
            {
                // Must run before the handlers below are used, since each of them reads
                // _dsModId.Tables[0].
                this.GetModDataSet();
                this.txtSerBilModId.Text = PDA_SER_BILMOD;

                // Shows the description from _lanColumn in place of the raw ID, e.g. Text "A01"
                // with a matching row displays that row's REM_TW value under ZH-TW; with no match
                // the value is left unchanged.
                this.txtSerBilModId.FormatString += delegate (object _sender, ConvertEventArgs _e)
                {
                    if (!string.IsNullOrEmpty(this.txtSerBilModId.Text))
                    {
                        // Single quotes are doubled so an ID such as O'K becomes 'O''K' inside the
                        // DataTable filter expression.
                        DataRow[] ObjectRow = this._dsModId.Tables[0].Select("MOD_ID='" + this.txtSerBilModId.Text.Replace("'", "''") + "'");
                        if (ObjectRow.Length > 0) _e.Value = ObjectRow[0][this._lanColumn].ToString();
                    }
                };
                // On leaving the box, an ID with no matching row triggers a message and is
                // cleared; empty text is accepted as is.
                this.txtSerBilModId.Leave += delegate (object _sender, EventArgs _e)
                {
                    if (!string.IsNullOrEmpty(this.txtSerBilModId.Text))
                    {
                        DataRow[] ObjectRow = this._dsModId.Tables[0].Select("MOD_ID='" + this.txtSerBilModId.Text.Replace("'", "''") + "'");
                        if (ObjectRow.Length <= 0)
                        {
                            CMessageBox.Show(string.Format(CommonVar.ResourceCenter.ResourceManager["INV.PRINTJOB.MOD_NO_EXIST2"],this.txtSerBilModId.Text ));
                            this.txtSerBilModId.Text = "";
                        }
                    }
                };
                this.txtSerBilModId.ButtonClick += delegate (object _sender, EventArgs _e)
                {
                    // Reloads _dsModId and Type_id so the picker and the lookups below use a fresh
                    // list.
                    this.SetAcInfo(_strLangId);
                    using (CMPrintModId _f = new CMPrintModId(this._dsModId, this.txtSerBilModId.Text, true))
                    {
                        if (_f.ShowDialog(this) == DialogResult.OK)
                        {
                            if (_f.OperationType == 1 || _f.OperationType == 3) //1:套版选取 3：套表设计
                            {                                
                                // A null SelectedModId becomes an empty filter value, which
                                // matches no row and leaves the box unchanged.
                                DataRow[] drs = this._dsModId.Tables[0].Select(string.Format("MOD_ID='{0}'", (_f.SelectedModId ?? "").Replace("'", "''")));
                                if (drs.Length > 0)
                                {
                                    if(drs[0].Table.Columns.Contains("TYPE_ID")) this.Type_id = drs[0]["TYPE_ID"].ToString(); 
                                    this.txtSerBilModId.Text = drs[0]["MOD_ID"].ToString();
                                    // The display column is switched again here because SetAcInfo
                                    // may have been called with a different language than before.
                                    if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "ZH-TW") == 0)
                                        _lanColumn = "REM_TW";
                                    else if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "EN-US") == 0)
                                        _lanColumn = "REM_ENG";
                                }
                                // Design mode: parameters take the form PGM;MOD_ID;ONLINE. Setting
                                // DialogResult to Ignore closes this modal form so the caller can
                                // open the editor.
                                if (_f.OperationType == 3)
                                {
                                    if (Type_id != "1" && !string.IsNullOrEmpty(Type_id))
                                    {//9.0表单
                                        uc.OutputPGM = "SYSAREDITOR9";
                                        uc.OutputParameters = this.PGM + ";" + this.txtSerBilModId.Text + ";" + (OfflineMode ? "OFFLINE" : "ONLINE");
                                        this.DialogResult = DialogResult.Ignore;
                                    }
                                    else
                                    {//8-8
                                        uc.OutputPGM = "SYSAREDITOR";
                                        uc.OutputParameters = this.PGM + ";" + this.txtSerBilModId.Text + ";" + (OfflineMode ? "OFFLINE" : "ONLINE");
                                        this.DialogResult = DialogResult.Ignore;
                                    }
                                   
                                }
                            }
                            else if (_f.OperationType == 2)
                            {//2:新增
                                uc.OutputPGM = "SYSAREDITOR9";
                                // New-template mode leaves the template field empty, e.g.
                                // "PL_IMPORT;;ONLINE", and always targets SYSAREDITOR9.
                                uc.OutputParameters = this.PGM + ";;" + (OfflineMode ? "OFFLINE" : "ONLINE");
                                this.DialogResult = DialogResult.Ignore;
                            }
                        }
                    }
                };
            }
            else
            {
                this.lblSerBilModId.Visible = this.txtSerBilModId.Visible = false;
            }
            // The copies row is shown only for these codes, which partly differ from the template
            // list above.
            lblP_COPYS.Visible = txtP_COPYS.Visible = new[] { "BILLBAR_PRINT_R2", "BILLBAR_PRIN__R2", "BARCODE_PRINT_03", "BILLBAR_PRINT_BOX_R2", "BILLBAR_PRINT_BO__R2", "BARCODE_PRINT_BOX_03", "BILLBAR_PRINT_BIL_R2", "BILLBAR_PRINT_BI__R2", "BAR_PRINT_BATCH_03", "CW_IMPORT", "PL_IMPORT" }.Contains(PGM);
            lblCreateDD.Visible = dtCreateDD.Visible = lstCreatDD.Visible = new[] { "BILLBAR_PRINT_BOX_R2", "BILLBAR_PRINT_BO__R2", "BILLBAR_PRINT_R2", "BILLBAR_PRIN__R2" }.Contains(PGM);
            // Replaces the designer's fixed item texts with localized ones, numbered 1. and 2.
            lstCreatDD.Items[0] = "1." + CommonVar.ResourceCenter.ResourceManager["SYS.SYSPdaCusSql.P_DATE"];
            lstCreatDD.Items[1] = "2." + CommonVar.ResourceCenter.ResourceManager["SYS.SETPARA.CUSTOM_DATE"];
            // This overrides the visibility set on the line above. The designer sets no selection,
            // so SelectedIndex starts at -1 and the picker is hidden until "2." is chosen.
            dtCreateDD.Visible = lstCreatDD.SelectedIndex == 1;
            lstCreatDD.SelectedIndexChanged += (object sender, EventArgs obj) => dtCreateDD.Visible = lstCreatDD.SelectedIndex == 1;
            // An empty or null default copy count falls back to "1".
            txtP_COPYS.Text = (String.IsNullOrEmpty(P_COPYS) ? "1" : P_COPYS);

            // The setting is a comma list of program codes. For example, "CW_IMPORT,PL_IMPORT"
            // with PGM PL_IMPORT disables the copies box.
            if (!string.IsNullOrEmpty(this.uc.PropertyDataHelper.GetSpcPswdData("BARCODE_PRINTNUMMODIFY")))
            {
                txtP_COPYS.Enabled = !this.uc.PropertyDataHelper.GetSpcPswdData("BARCODE_PRINTNUMMODIFY").Split(',').Contains(this.PGM);
            }

            // Setting DialogResult closes the modal dialog; the public controls keep the chosen
            // printer, template, copies and date for the caller.
            btnOk.Click += (object sender, EventArgs e) => { this.DialogResult = DialogResult.OK; };
            btnEsc.Click += (object sender, EventArgs e) => { this.DialogResult = DialogResult.Cancel; };
        }

        /// <summary>
        /// 獲取分類
        /// </summary>
        private void GetModDataSet()
        {
            // Requests the template list for this PGM from "DrpPrt.rem". The language code is 1
            // for ZH-TW, 2 for EN-US, 3 for VI-VN, and otherwise LanguageHelper.CurrentLangID.
            // VI-VN leaves _lanColumn unchanged.
            Dictionary<string, object> Parameters = new Dictionary<string, object>();
            //参数表
            Parameters.Add("DataSetType", "ModList");
            Parameters.Add("NO_DEFAULT", "T");
            Parameters.Add("PGM", this.PGM);

            if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "ZH-TW") == 0)
            {
                Parameters["LANGUAGE"] = 1;
                _lanColumn = "REM_TW";
            }
            else if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "EN-US") == 0)
            {
                Parameters["LANGUAGE"] = 2;
                _lanColumn = "REM_ENG";
            }
            else if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "VI-VN") == 0)
            {
                Parameters["LANGUAGE"] = 3;
            }
            else
            {
                Parameters["LANGUAGE"] = LanguageHelper.CurrentLangID;
            }
            this._dsModId = CDataSetDataManager.GetDataSet("DrpPrt.rem", Parameters);
        }

        /// <summary>
        /// 獲取平台默認的單據模板
        /// </summary>
        private void SetAcInfo(string _strLangId)
        {
            // Runs the same query as GetModDataSet, then derives Type_id. It starts from the first
            // row, then uses the row whose MOD_ID matches the ACMOD table's MOD value when one
            // exists.
            Dictionary<string, object> Parameters = new Dictionary<string, object>();
            //参数表
            Parameters.Add("DataSetType", "ModList");
            Parameters.Add("NO_DEFAULT", "T");
            Parameters.Add("PGM", this.PGM);

            if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "ZH-TW") == 0)
            {
                Parameters["LANGUAGE"] = 1;
                _lanColumn = "REM_TW";
            }
            else if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "EN-US") == 0)
            {
                Parameters["LANGUAGE"] = 2;
                _lanColumn = "REM_ENG";
            }
            else if (System.Collections.CaseInsensitiveComparer.Default.Compare(_strLangId, "VI-VN") == 0)
            {
                Parameters["LANGUAGE"] = 3;
            }
            else
            {
                Parameters["LANGUAGE"] = LanguageHelper.CurrentLangID;
            }
            this._dsModId = CDataSetDataManager.GetDataSet("DrpPrt.rem", Parameters);

            // Type_id is left unchanged when the list is empty or has no TYPE_ID column.
            DataTable dtMod = this._dsModId.Tables[0];
            if (this._dsModId.Tables[0].Rows.Count > 0 && dtMod.Columns.Contains("TYPE_ID")) this.Type_id = dtMod.Rows[0]["TYPE_ID"].ToString(); //判断该列是否是旧的套版表的数据集 类型 标准为1 产品与分公司默认还使用标准设计器
            // ACMOD is optional; without it, or when it is empty or its MOD is DBNull, the
            // first-row Type_id stands.
            if (this._dsModId.Tables.Contains("ACMOD") && this._dsModId.Tables["ACMOD"].Rows.Count > 0 && this._dsModId.Tables["ACMOD"].Rows[0]["MOD"] != DBNull.Value)
            {
                string strMod = this._dsModId.Tables["ACMOD"].Rows[0]["MOD"].ToString();
                for (int i = 0; i < dtMod.Rows.Count; i++)
                {
                    // Both sides are trimmed, so an ID padded with spaces still matches. The loop
                    // stops at the first match.
                    if (dtMod.Rows[i]["MOD_ID"].ToString().Trim() == strMod.Trim())
                    {
                        if (!dtMod.Columns.Contains("TYPE_ID"))
                            break;
                        this.Type_id = dtMod.Rows[i]["TYPE_ID"].ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 清理資源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; base.Dispose then releases the
            // form's own controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 設計器產生的程式碼
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.btnEsc = new Priratec.Windows.Forms.CButtonXP();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCreateDD = new Priratec.Windows.Forms.CLabel();
            this.lblPrinter = new Priratec.Windows.Forms.CLabel();
            this.txtP_COPYS = new Priratec.Windows.Forms.CTextBox();
            this.lblSerBilModId = new Priratec.Windows.Forms.CLabel();
            this.txtSerBilModId = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblP_COPYS = new Priratec.Windows.Forms.CLabel();
            this.dtCreateDD = new Priratec.Windows.Forms.CDateTimePicker();
            this.lstPrinter = new Priratec.Windows.Forms.CComboBox();
            this.lstCreatDD = new Priratec.Windows.Forms.CComboBox();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 471);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(519, 57);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnOk);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnEsc);
            this.splitContainer1.Size = new System.Drawing.Size(519, 57);
            this.splitContainer1.SplitterDistance = 259;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Glaze;
            this.btnOk.Font = new System.Drawing.Font("Arial", 10F);
            this.btnOk.Location = new System.Drawing.Point(73, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(105, 34);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "F8确认";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnEsc
            // 
            this.btnEsc.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEsc.Font = new System.Drawing.Font("Arial", 10F);
            this.btnEsc.Location = new System.Drawing.Point(71, 11);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(105, 34);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.Text = "Esc取消";
            this.btnEsc.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(519, 471);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(511, 442);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "其他";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 209F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblCreateDD, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblPrinter, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtP_COPYS, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSerBilModId, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSerBilModId, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblP_COPYS, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dtCreateDD, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lstPrinter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstCreatDD, 1, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(491, 158);
            this.tableLayoutPanel1.TabIndex = 115;
            // 
            // lblCreateDD
            // 
            this.lblCreateDD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCreateDD.AutoSize = true;
            this.lblCreateDD.BorderColor = System.Drawing.Color.Empty;
            this.lblCreateDD.DataMember = null;
            this.lblCreateDD.Font = new System.Drawing.Font("Arial", 10F);
            this.lblCreateDD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCreateDD.Location = new System.Drawing.Point(45, 117);
            this.lblCreateDD.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.lblCreateDD.Name = "lblCreateDD";
            this.lblCreateDD.Size = new System.Drawing.Size(96, 20);
            this.lblCreateDD.TabIndex = 115;
            this.lblCreateDD.Text = "默认产生时间";
            this.lblCreateDD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCreateDD.UseCompatibleTextRendering = true;
            // 
            // lblPrinter
            // 
            this.lblPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.BorderColor = System.Drawing.Color.Empty;
            this.lblPrinter.DataMember = null;
            this.lblPrinter.Font = new System.Drawing.Font("Arial", 10F);
            this.lblPrinter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrinter.Location = new System.Drawing.Point(61, 11);
            this.lblPrinter.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(80, 20);
            this.lblPrinter.TabIndex = 49;
            this.lblPrinter.Text = "缺省打印机";
            this.lblPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPrinter.UseCompatibleTextRendering = true;
            // 
            // txtP_COPYS
            // 
            this.txtP_COPYS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtP_COPYS.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtP_COPYS, 2);
            this.txtP_COPYS.Enter2Tab = true;
            this.txtP_COPYS.Font = new System.Drawing.Font("Arial", 10F);
            this.txtP_COPYS.FormatNullText = true;
            this.txtP_COPYS.Location = new System.Drawing.Point(141, 83);
            this.txtP_COPYS.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.txtP_COPYS.MaxLength = 5;
            this.txtP_COPYS.Name = "txtP_COPYS";
            this.txtP_COPYS.Size = new System.Drawing.Size(350, 23);
            this.txtP_COPYS.TabIndex = 113;
            this.txtP_COPYS.TextDataType = EDataType.NumQty;
            // 
            // lblSerBilModId
            // 
            this.lblSerBilModId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSerBilModId.AutoSize = true;
            this.lblSerBilModId.BorderColor = System.Drawing.Color.Empty;
            this.lblSerBilModId.DataMember = null;
            this.lblSerBilModId.Font = new System.Drawing.Font("Arial", 10F);
            this.lblSerBilModId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSerBilModId.Location = new System.Drawing.Point(45, 46);
            this.lblSerBilModId.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.lblSerBilModId.Name = "lblSerBilModId";
            this.lblSerBilModId.Size = new System.Drawing.Size(96, 20);
            this.lblSerBilModId.TabIndex = 102;
            this.lblSerBilModId.Text = "默认单据套版";
            this.lblSerBilModId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSerBilModId.UseCompatibleTextRendering = true;
            // 
            // txtSerBilModId
            // 
            this.txtSerBilModId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerBilModId.BackColor = System.Drawing.SystemColors.Window;
            this.txtSerBilModId.BilNo = null;
            this.txtSerBilModId.BlankSearchType = EBlankSearchType.NoSearch;
            this.txtSerBilModId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSerBilModId.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtSerBilModId.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel1.SetColumnSpan(this.txtSerBilModId, 2);
            this.txtSerBilModId.ConditionType = EConditionType.None;
            this.txtSerBilModId.CustomLocalDataJoin = null;
            this.txtSerBilModId.CustomQueryWinItem = null;
            this.txtSerBilModId.Font = new System.Drawing.Font("Arial", 10F);
            this.txtSerBilModId.Location = new System.Drawing.Point(141, 46);
            this.txtSerBilModId.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.txtSerBilModId.Name = "txtSerBilModId";
            this.txtSerBilModId.SearchCaseSensitive = false;
            this.txtSerBilModId.Size = new System.Drawing.Size(350, 26);
            this.txtSerBilModId.TabIndex = 101;
            this.txtSerBilModId.TabStop = false;
            // 
            // lblP_COPYS
            // 
            this.lblP_COPYS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblP_COPYS.AutoSize = true;
            this.lblP_COPYS.BorderColor = System.Drawing.Color.Empty;
            this.lblP_COPYS.DataMember = null;
            this.lblP_COPYS.Font = new System.Drawing.Font("Arial", 10F);
            this.lblP_COPYS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblP_COPYS.Location = new System.Drawing.Point(45, 83);
            this.lblP_COPYS.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.lblP_COPYS.Name = "lblP_COPYS";
            this.lblP_COPYS.Size = new System.Drawing.Size(96, 20);
            this.lblP_COPYS.TabIndex = 114;
            this.lblP_COPYS.Text = "默认打印份数";
            this.lblP_COPYS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblP_COPYS.UseCompatibleTextRendering = true;
            // 
            // dtCreateDD
            // 
            this.dtCreateDD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dtCreateDD.CustomFormat = "yyyy-MM-dd";
            this.dtCreateDD.DataMember = "";
            this.dtCreateDD.DateRangeStartID = "";
            this.dtCreateDD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtCreateDD.Location = new System.Drawing.Point(353, 117);
            this.dtCreateDD.Margin = new System.Windows.Forms.Padding(3, 11, 0, 0);
            this.dtCreateDD.Name = "dtCreateDD";
            this.dtCreateDD.Size = new System.Drawing.Size(138, 22);
            this.dtCreateDD.TabIndex = 116;
            this.dtCreateDD.Value = new System.DateTime(2020, 6, 16, 0, 0, 0, 0);
            // 
            // lstPrinter
            // 
            this.lstPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.lstPrinter, 2);
            this.lstPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstPrinter.Font = new System.Drawing.Font("Arial", 10F);
            this.lstPrinter.FormattingEnabled = true;
            this.lstPrinter.Location = new System.Drawing.Point(141, 11);
            this.lstPrinter.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(350, 24);
            this.lstPrinter.TabIndex = 1;
            // 
            // lstCreatDD
            // 
            this.lstCreatDD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCreatDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCreatDD.Font = new System.Drawing.Font("Arial", 10F);
            this.lstCreatDD.FormattingEnabled = true;
            this.lstCreatDD.Items.AddRange(new object[] {
            "当前日期",
            "指定日期"});
            this.lstCreatDD.Location = new System.Drawing.Point(141, 117);
            this.lstCreatDD.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.lstCreatDD.Name = "lstCreatDD";
            this.lstCreatDD.Size = new System.Drawing.Size(209, 24);
            this.lstCreatDD.TabIndex = 117;
            // 
            // CMPrinterSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 528);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "CMPrinterSelect";
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
