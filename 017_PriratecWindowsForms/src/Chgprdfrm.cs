/*
 * Shows a modal dialog where the user picks a replacement product, an optional feature mark and a
 * BOM number for the product shown read-only at the top in vPrdNo and vPrdMark. Load runs first
 * and resets state. Shown then reads the local PRDT_OPTI and PRDT_RENRAFEN rows for that product
 * and mark, builds the lookup menus from FBOM_ID and those row counts, and fills the grid through
 * MrpComm.FillTemp. Double-clicking a grid row copies its product and mark into the input fields.
 * The OK button or F8 validates the input and closes the dialog with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using System.ComponentModel;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public class Chgprdfrm : CForm
    {
        /// <summary>
        /// Mode flag checked for "Y" and "C": it decides which lookup menu items appear, whether
        /// the new product may be left blank on OK, which label the top product gets, and it is
        /// passed to MrpComm.FillTemp.
        /// </summary>
        public String FBOM_ID;
        public String FPRD_NO_RENRAFEN;
        public String FCHG_RTO;
        public String SAVEOK;
        /// <summary>
        /// Shown makes ExitBtn visible only when this equals "MRPABA". Load clears it to an empty
        /// string, so only a value assigned after Load has run reaches Shown.
        /// </summary>
        public String CALLUNIT;
        private bool CloseOk;
        private string FItm;
        string OldPRD_NO;
        /// <summary>
        /// Filled in Shown; only the row counts of this table and TBL_PRDT_RENRAFEN are used, to
        /// choose the extra NPRD_NO menu item.
        /// </summary>
        private DataTable TBL_PRDT_OPTI = null;
        /// <summary>
        /// The grid's bound table, set by FillTemp; the double-click handler reads its rows by grid
        /// row index and rewrites their SEL_ID flags.
        /// </summary>
        private DataTable TempTable = null;
        private DataTable TBL_PRDT_RENRAFEN = null;
        private PriratecDataSet ds;

        private CPanel panel1;
        private CPanel panel2;
        private CDataGrid cDataGrid1;
        private CPanel panel4;
        private CPanel panel3;
        private System.ComponentModel.IContainer components;
        private CButtonXP ExitBtn;
        private CButtonXP F8Ok;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lblidNo;
        public CTextBox MBOM_NO;
        private CLabel lblprdNo_V;
        private CLabel VIR_PRD_NAME;
        public CTextBox vPrdNo;
        private CLabel lblprdMark;
        public CTextBox vPrdMark;
        public CTextBox MBIL_NO;
        private CLabel lblBilNo;
        private TableLayoutPanel tableLayoutPanel2;
        private CLabel lblprdNo;
        public CTextBox4Button NPRD_NO;
        public CTextBox4Button NID_NO;
        private CLabel lblPrdMark_N;
        private CLabel lblidNO_P;
        private CLabel PRD_NAME;
        public CTextBox4Button NPRD_MARK;

        public Chgprdfrm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Validation runs in a fixed order and stops at the first failure, reopening the matching
        /// lookup so the user can correct the value.
        /// </summary>
        private void F8Ok_Click(object sender, System.EventArgs e)
        {
            System.Data.DataRow PrdRow = CommonHelper.GetPrdtByPrd_No(NPRD_NO.Text);
            // In mode "Y" a valid product is required. In mode "C" an empty product passes and
            // only non-empty text is checked. For example, "C" with blank NPRD_NO falls through to
            // the BOM check.
            if (FBOM_ID == "Y" && PrdRow == null)
            {
                NPRD_NO.PopupMenu.Show(NPRD_NO, NPRD_NO.Location);
                return;
            }
            else if (FBOM_ID == "C" && NPRD_NO.Text.Length > 0 && PrdRow == null)
            {
                NPRD_NO.PopupMenu.Show(NPRD_NO, NPRD_NO.Location);
                return;
            }
            else if (NID_NO.Text.Length > 0 && !MrpComm.ExistsBomNo(NID_NO.Text, "MF_BOM") && !MrpComm.ExistsBomNo(NID_NO.Text, "MF_BOM_SO"))
            {
                // A non-empty BOM number must exist in MF_BOM or in MF_BOM_SO; an empty BOM number
                // is accepted.
                NID_NO.ShowQueryForm(false);
                return;
            }
            else
            {
                CloseOk = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// ExitBtn's designer DialogResult is Cancel, but the button assigns that before raising
        /// Click, and this handler then overwrites it. The dialog therefore ends with OK on this
        /// path too. Setting DialogResult on a modal form closes it.
        /// </summary>
        private void ESCBtn_Click(object sender, System.EventArgs e)
        {
            #region 处理当用户直接点X关闭该窗口时对刷新页面状态不确定因素
            CloseOk = true;
            DialogResult = DialogResult.OK;
            #endregion
        }
        #region 表格数据
        /// <summary>
        /// Adds the grid's column layout to TempTable, which must already exist. SEL_ID holds the
        /// "T"/"F" selection flag written by the double-click handler.
        /// </summary>
        private void CreateTable()
        {
            TempTable.Columns.Add("PRD_NO", System.Type.GetType("System.String"));
            TempTable.Columns.Add("PRD_MARK", System.Type.GetType("System.String"));
            TempTable.Columns.Add("PRD_NAME", System.Type.GetType("System.String"));
            TempTable.Columns.Add("ID_NO", System.Type.GetType("System.String"));
            TempTable.Columns.Add("SEL_ID", System.Type.GetType("System.String"));
            TempTable.Columns.Add("QTY", System.Type.GetType("System.Decimal"));
            TempTable.Columns.Add("QTY_END", System.Type.GetType("System.Decimal"));
        }

        /// <summary>
        /// Replaces TempTable with the first table of the returned data set, so the grid and
        /// TempTable share one table. Row adding and deleting are turned off, keeping grid rows
        /// aligned with TempTable rows.
        /// </summary>
        private void FillTemp()
        {
            ds = MrpComm.FillTemp(vPrdNo.Text, vPrdMark.Text, FBOM_ID);
            cDataGrid1.SetDataBinding(ds, "TEMPCHG");
            TempTable = ds.Tables[0];
            cDataGrid1.DataMember = ds.Tables[0].TableName;
            cDataGrid1.ResourceID = "MRP.TEMPCHG";
            cDataGrid1.RefreshDBGrid(ds);
            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowDelete(false);
            CDataGrid grid = cDataGrid1;         
            PMarkHelper.SetPMarkColumnStyleForGrid(grid);
        }
        #endregion

        /// <summary>
        /// The three _itm handlers share NPRD_NO's lookup settings, so each one resets SQLWhere and
        /// RowFilter and sets its own window and return field. A filter left by another item would
        /// otherwise carry over.
        /// </summary>
        private void _itm1_Click(object sender, EventArgs e)
        {
            this.NPRD_NO.QueryWinID = "QWINCHG";
            this.NPRD_NO.SQLWhere = "";
            this.NPRD_NO.RowFilter = "";
            this.NPRD_NO.MultiSelect = false;
            this.NPRD_NO.ReturnFieldName = "PRD_NO_RENRAFEN";
            this.NPRD_NO.ShowQueryForm(true);

        }

        private void _itm2_Click(object sender, EventArgs e)
        {
            this.NPRD_NO.QueryWinID = "QWINPRDT_OPTI";
            this.NPRD_NO.ReturnFieldName = "PRD_NO_T";
            this.NPRD_NO.SQLWhere = "";
            this.NPRD_NO.RowFilter = "";
            this.NPRD_NO.MultiSelect = false;
            this.NPRD_NO.ShowQueryForm(true);
        }
        private void _itm3_Click(object sender, EventArgs e)
        {
            this.NPRD_NO.QueryWinID = "PRDT6_1";
            this.NPRD_NO.ReturnFieldName = "PRD_NO";
            this.NPRD_NO.SQLWhere = "";
            this.NPRD_NO.RowFilter = "";
            this.NPRD_NO.MultiSelect = false;
            this.NPRD_NO.ShowQueryForm(true);
        }

        /// <summary>
        /// Single quotes are doubled so the values stay inside the filter literals; for example,
        /// mark O'B becomes O''B.
        /// </summary>
        private DataTable GetPrdt_Opti()
        {
            //PRDT_OPTI
            DataRow[] rowsOpti = (new DataAssistant()).LocalDataAssistant("PRDT_OPTI").Select
                (" PRD_NO='" + vPrdNo.Text.Replace("'", "''") + "'"
                + "And PRD_MARK='" + vPrdMark.Text.Replace("'", "''") + "'");
            if (rowsOpti.Length > 0)
            {
                // CopyToDataTable throws on an empty sequence, which is why the empty case takes
                // the other branch.
                return rowsOpti.CopyToDataTable<DataRow>();
            }
            else {
                // With no match, a schema-only table is returned, so callers get zero rows instead
                // of null.
                return (new DataAssistant()).LocalDataAssistant("PRDT_OPTI").FillSchema(true).Tables["PRDT_OPTI"];
            }
        }

        /// <summary>
        /// Works like GetPrdt_Opti but against PRDT_RENRAFEN.
        /// </summary>
        private DataTable GetPrdt_Renrafen()
        {
            //MF_RENRAFEN_REL_B,变更项目为产品更换时
            DataRow[] rowsRenrafen = (new DataAssistant()).LocalDataAssistant("PRDT_RENRAFEN").Select
                (" PRD_NO='" + vPrdNo.Text.Replace("'", "''") + "'"
                + "And PRD_MARK='" + vPrdMark.Text.Replace("'", "''") + "'");
            if (rowsRenrafen.Length > 0)
            {
                return rowsRenrafen.CopyToDataTable<DataRow>();
            }
            else {
                return (new DataAssistant()).LocalDataAssistant("PRDT_RENRAFEN").FillSchema(true).Tables["PRDT_RENRAFEN"];
            }
        }

        /// <summary>
        /// The product lookup item is always added. A second item is chosen by these rules: "Y"
        /// with change rows adds the change-detail lookup; otherwise "C", or "Y" with alternative
        /// rows, adds the alternative lookup. For example, "Y" with both tables empty leaves only
        /// the product lookup.
        /// </summary>
        private void Chgprdfrm_Shown(object sender, EventArgs e)
        {
            TBL_PRDT_OPTI = GetPrdt_Opti();
            TBL_PRDT_RENRAFEN = GetPrdt_Renrafen();
            
            bool hasOpti = TBL_PRDT_OPTI.Rows.Count > 0;
            bool hasRenrafen = TBL_PRDT_RENRAFEN.Rows.Count > 0;
            
            CContextMenu contextMenu = new CContextMenu();
            contextMenu.MenuItems.Add(new MenuItem(ResourceHelper.ResourceManager["MRP.HINT.PRDT"] ?? "", new System.EventHandler(_itm3_Click)));
            if (FBOM_ID == "Y" && hasRenrafen != false)
            {
                //显示：“产品更换明细选择”.       
                contextMenu.MenuItems.Add(ResourceHelper.ResourceManager["MRP.HINT.QWINCHG"] ?? "", new System.EventHandler(_itm1_Click));
            }
            else if (FBOM_ID == "C" || (FBOM_ID == "Y" && hasOpti != false))
            {
                //备选产品
                contextMenu.MenuItems.Add(new MenuItem(ResourceHelper.ResourceManager["MRP.HINT.QWINPRDT_OPTI"] ?? "", new System.EventHandler(_itm2_Click)));
            }
            NPRD_NO.PopupMenu = contextMenu;

            CContextMenu contextMenuBom = new CContextMenu();
            // Both BOM lookups filter on the product currently in NPRD_NO; see itm1_Click and
            // itm2_Click.
            contextMenuBom.MenuItems.Add("1." + ResourceHelper.ResourceManager["MRP.HINT.BOM"], new System.EventHandler(this.itm1_Click));
            contextMenuBom.MenuItems.Add("2." + ResourceHelper.ResourceManager["MRP.HINT.SOBOM"], new System.EventHandler(this.itm2_Click));
            NID_NO.PopupMenu = contextMenuBom;

            // Mark controls and the mark formatter exist only when the mark feature is on.
            // Otherwise all four mark controls are hidden.
            if (PMarkHelper.RunByPMark())
            {
                lblPrdMark_N.Visible = true;
                NPRD_MARK.Visible = true;
                lblprdMark.Visible = true;
                vPrdMark.Visible = true;
                NPRD_MARK.FormatString += new System.Windows.Forms.ConvertEventHandler(
                  this.Prd_Mark_HFormatText);
            }
            else
            {//不使用特征
                lblPrdMark_N.Visible = false;
                NPRD_MARK.Visible = false;
                lblprdMark.Visible = false;
                vPrdMark.Visible = false;
            }

            if (FBOM_ID == "C") //产品替代
            {
                lblprdNo_V.Text = ResourceHelper.ResourceManager["MRP.TF_BOM.PRD_NO_RENRAFEN"];//产品替代
            }
            else
            {
                lblprdNo_V.Text = ResourceHelper.ResourceManager["MRP.PRDT_OPTI.PRD_NO_T"];//备选产品
            }
            //VIR_PRD_NAME
            DataRow rowvirprdt = CommonHelper.GetPrdtByPrd_No(vPrdNo.Text);
            // Expects vPrdNo to name an existing product, since the returned row is indexed
            // directly.
            if (rowvirprdt["SPC"].ToString().Length > 0)
            {
                // For example, NAME "Bolt" and SPC "M6" display as "Bolt", three spaces, the spec
                // label, a colon and "M6".
                VIR_PRD_NAME.Text = rowvirprdt["NAME"].ToString() + "   " + ResourceHelper.ResourceManager["SYS.PRDT.SPC"] + ":" + rowvirprdt["SPC"].ToString();
            }
            else
            {
                VIR_PRD_NAME.Text = rowvirprdt["NAME"].ToString();
            }

            // Runs after the menus are built and reads vPrdNo, vPrdMark and FBOM_ID to load the
            // grid.
            FillTemp();
            if (CALLUNIT == "MRPABA")
            {
                ExitBtn.Visible = true;
            }
            else
            {
                ExitBtn.Visible = false;
            }
        }

        /// <summary>
        /// Replaces the displayed mark with the REM text of the PRD_MARK row keyed by the mark text
        /// and the product's MOB_ID. It uses NPRD_MARK.Text rather than e.Value. The value is left
        /// unchanged for DBNull, an empty mark, an empty product, a product without MOB_ID, or no
        /// matching row.
        /// </summary>
        public void Prd_Mark_HFormatText(object sender, ConvertEventArgs e)
        {
            if (e.Value is DBNull)
            {
                return;
            }
            if (string.IsNullOrEmpty(NPRD_MARK.Text))
            {
                return;
            }
            if (!string.IsNullOrEmpty(NPRD_NO.Text))
            {
                string prdtno = NPRD_NO.Text;
                string mobid = "";
                DataRow rowPrdt = (new DataAssistant()).LocalDataAssistant("PRDT").Find(new object[] { prdtno });
                if (rowPrdt != null)
                {
                    // The column check keeps the lookup working when the local PRDT table has no
                    // MOB_ID column.
                    if (rowPrdt.Table.Columns.Contains("MOB_ID"))
                    {
                        mobid = rowPrdt["MOB_ID"].ToString();
                    }
                }


                if (!string.IsNullOrEmpty(mobid))
                {
                    DataRow rowMarVal = (new DataAssistant()).LocalDataAssistant("PRD_MARK").Find(new object[] { NPRD_MARK.Text, mobid });
                    if (rowMarVal != null)
                    {
                        String REM = rowMarVal["REM"].ToString();
                        e.Value = REM;
                    }
                }



            }
        }

        /// <summary>
        /// Lists BOMs from MF_BOM1 for the current product only; the same quoted filter is applied
        /// both to the query and to rows already held locally. itm2_Click does the same against
        /// MF_BOM_SO1.
        /// </summary>
        private void itm1_Click(object sender, System.EventArgs e)
        {
            NID_NO.QueryWinID = "MF_BOM1";
            NID_NO.SQLWhere = "PRD_NO='" + NPRD_NO.Text.Replace("'", "''") + "'";
            NID_NO.RowFilter = "PRD_NO='" + NPRD_NO.Text.Replace("'", "''") + "'";
            NID_NO.MultiSelect = false;
            NID_NO.ShowQueryForm(true);
        }
        private void itm2_Click(object sender, System.EventArgs e)
        {
            NID_NO.QueryWinID = "MF_BOM_SO1";
            NID_NO.SQLWhere = "PRD_NO='" + NPRD_NO.Text.Replace("'", "''") + "'";
            NID_NO.RowFilter = "PRD_NO='" + NPRD_NO.Text.Replace("'", "''") + "'";
            NID_NO.MultiSelect = false;
            NID_NO.ShowQueryForm(true);
        }

        /// <summary>
        /// Runs before Shown. It labels both mark captions with the system's mark name and clears
        /// CALLUNIT and FPRD_NO_RENRAFEN.
        /// </summary>
        private void Chgprdfrm_Load(object sender, EventArgs e)
        {
            FItm = "0";
            this.lblprdMark.Text = Priratec.Global.CompHelper.Information.SystemInfo.MARK_NAME;
            this.lblPrdMark_N.Text = Priratec.Global.CompHelper.Information.SystemInfo.MARK_NAME;
            FPRD_NO_RENRAFEN = "";
            CALLUNIT = "";
            this.ExitBtn.Visible = false;
            MrpComm.DisableFormSysMenuButton(this);
        }


        /// <summary>
        /// Decimal digits are set first, then the virtual hook runs so subclasses can adjust the
        /// grid before each refresh.
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(cDataGrid1);
            DataGrid_BeforeRefresh(sender, e);
        }
        /// <summary>
        /// Empty by default; it is an override point called from cDataGrid1_BeforeRefresh.
        /// </summary>
        public virtual void DataGrid_BeforeRefresh(System.Object sender, System.EventArgs e)
        {

        }

        private void NPRD_NO_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the BOM with the one-argument ExistsBomNo, unlike F8Ok_Click, which names both
        /// tables. An unknown number is cleared and the BOM menu reopens.
        /// </summary>
        private void NID_NO_Leave(object sender, EventArgs e)
        {
            if (NID_NO.Text.Length > 0 && !MrpComm.ExistsBomNo(NID_NO.Text))
            {
                NID_NO.Text = "";
                NID_NO.PopupMenu.Show(NID_NO, NID_NO.Location);
            }
        }

        private void Chgprdfrm_FormClosed(object sender, FormClosedEventArgs e)
        {
 
        }


        private void cDataGrid1_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        /// <summary>
        /// A product with a MOB_ID gets the PRD_MARK2 lookup filtered to that MOB_ID. A product
        /// without one, or one not found, gets the CMPMarkInput dialog seeded with the current
        /// product and mark. The mark is copied back only when that dialog returns OK.
        /// </summary>
        private void NPRD_MARK_ButtonClick(object sender, EventArgs e)
        {
            string mob_id = "";
            DataRow Row_Prdt = (new DataAssistant()).LocalDataAssistant("PRDT").Find(new object[] { NPRD_NO.Text });
            if (Row_Prdt != null)
            {
                mob_id = Row_Prdt["MOB_ID"].ToString();
            }
            if (string.IsNullOrEmpty(mob_id))
            {
                //使用特征码更正此版本不可使用--CMarkQueryForm
                this.NPRD_MARK.QueryWinID = "";
                this.NPRD_MARK.SQLWhere = "";
                this.NPRD_MARK.RowFilter = "";
                using (CMPMarkInput cMPMarkInput = new CMPMarkInput())
                {
                    cMPMarkInput.PrdNo = this.NPRD_NO.Text;
                    cMPMarkInput.PrdMark = this.NPRD_MARK.Text;
                    if (cMPMarkInput.ShowDialog() == DialogResult.OK)
                    {
                        this.NPRD_MARK.Text = cMPMarkInput.PrdMark;
                    }
                }
            }
            else
            {
                this.NPRD_MARK.QueryWinID = "PRD_MARK2";
                this.NPRD_MARK.SQLWhere = "MOB_ID='" + mob_id.Replace("'", "''") + "'";
                this.NPRD_MARK.RowFilter = "MOB_ID='" + mob_id.Replace("'", "''") + "'";
                this.NPRD_MARK.ShowQueryForm(true);
            }
        }

        /// <summary>
        /// CurrentRowIndex indexes TempTable directly, which relies on the grid's sorting being off
        /// and its rows matching table order.
        /// </summary>
        private void cDataGrid1_DoubleClick(object sender, EventArgs e)
        {
            if (TempTable.Rows.Count == 0)
            {
                return;
            }
            DataRow row = TempTable.Rows[cDataGrid1.CurrentRowIndex];
            NPRD_NO.Text = row["PRD_NO"].ToString();
            NPRD_MARK.Text = row["PRD_MARK"].ToString();
            // Exactly one row ends up flagged "T".
            foreach (DataRow r in TempTable.Rows)
            {
                r["SEL_ID"] = "F";
            }
            row["SEL_ID"] = "T";
            // AcceptChanges stops the flag edits from showing as pending row changes.
            TempTable.AcceptChanges();
        }

        private void NPRD_NO_Leave_1(object sender, EventArgs e)
        {
            // Skips the lookup when the text is the same as OldText, so leaving the field without
            // an edit keeps the BOM number.
            if (NPRD_NO.Text == NPRD_NO.OldText)
            {
                return;
            }
            string input_no = NPRD_NO.Text;
            DataRow PrdRow = CommonHelper.GetPrdtByPrd_No(input_no);
            if (PrdRow == null)
            {
                // An unknown product clears the product, its name and the BOM number together, so
                // no BOM stays tied to a rejected product.
                NPRD_NO.Text = "";
                PRD_NAME.Text = "";
                NID_NO.Text = "";
                NPRD_NO.PopupMenu.Show(NPRD_NO, NPRD_NO.Location);
            }
            else
            {
                // MrpComm.GetBomNo receives the current BOM number along with the new product and
                // mark and returns the BOM number to show.
                NID_NO.Text = MrpComm.GetBomNo(NID_NO.Text, input_no, NPRD_MARK.Text);

                PRD_NAME.Text = PrdRow["NAME"].ToString();
            }
        }

        /// <summary>
        /// F8 runs the OK validation and Escape runs the exit handler, matching the two buttons.
        /// </summary>
        private void Chgprdfrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.F8Ok_Click(sender, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.ESCBtn_Click(sender, null);
            }
 
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chgprdfrm));
            this.panel1 = new CPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.MBIL_NO = new CTextBox();
            this.lblBilNo = new CLabel();
            this.lblidNo = new CLabel();
            this.MBOM_NO = new CTextBox();
            this.lblprdNo_V = new CLabel();
            this.vPrdNo = new CTextBox();
            this.lblprdMark = new CLabel();
            this.vPrdMark = new CTextBox();
            this.VIR_PRD_NAME = new CLabel();
            this.panel2 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.panel4 = new CPanel();
            this.ExitBtn = new CButtonXP();
            this.F8Ok = new CButtonXP();
            this.panel3 = new CPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblprdNo = new CLabel();
            this.NPRD_NO = new CTextBox4Button();
            this.lblPrdMark_N = new CLabel();
            this.NID_NO = new CTextBox4Button();
            this.lblidNO_P = new CLabel();
            this.NPRD_MARK = new CTextBox4Button();
            this.PRD_NAME = new CLabel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.MBIL_NO, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblBilNo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblidNo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.MBOM_NO, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblprdNo_V, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.vPrdNo, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblprdMark, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.vPrdMark, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.VIR_PRD_NAME, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // MBIL_NO
            // 
            resources.ApplyResources(this.MBIL_NO, "MBIL_NO");
            this.MBIL_NO.BorderColor = System.Drawing.Color.Empty;
            this.MBIL_NO.Enter2Tab = true;
            this.MBIL_NO.FormatNullText = true;
            this.MBIL_NO.Name = "MBIL_NO";
            this.MBIL_NO.ReadOnly = true;
            // 
            // lblBilNo
            // 
            resources.ApplyResources(this.lblBilNo, "lblBilNo");
            this.lblBilNo.BorderColor = System.Drawing.Color.Empty;
            this.lblBilNo.Name = "lblBilNo";
            this.lblBilNo.UseCompatibleTextRendering = true;
            // 
            // lblidNo
            // 
            resources.ApplyResources(this.lblidNo, "lblidNo");
            this.lblidNo.BorderColor = System.Drawing.Color.Empty;
            this.lblidNo.Name = "lblidNo";
            this.lblidNo.UseCompatibleTextRendering = true;
            // 
            // MBOM_NO
            // 
            resources.ApplyResources(this.MBOM_NO, "MBOM_NO");
            this.MBOM_NO.BorderColor = System.Drawing.Color.Empty;
            this.MBOM_NO.Enter2Tab = true;
            this.MBOM_NO.FormatNullText = true;
            this.MBOM_NO.Name = "MBOM_NO";
            this.MBOM_NO.ReadOnly = true;
            // 
            // lblprdNo_V
            // 
            resources.ApplyResources(this.lblprdNo_V, "lblprdNo_V");
            this.lblprdNo_V.BorderColor = System.Drawing.Color.Empty;
            this.lblprdNo_V.Name = "lblprdNo_V";
            this.lblprdNo_V.UseCompatibleTextRendering = true;
            // 
            // vPrdNo
            // 
            resources.ApplyResources(this.vPrdNo, "vPrdNo");
            this.vPrdNo.BorderColor = System.Drawing.Color.Empty;
            this.vPrdNo.Enter2Tab = true;
            this.vPrdNo.FormatNullText = true;
            this.vPrdNo.Name = "vPrdNo";
            this.vPrdNo.ReadOnly = true;
            // 
            // lblprdMark
            // 
            resources.ApplyResources(this.lblprdMark, "lblprdMark");
            this.lblprdMark.BorderColor = System.Drawing.Color.Empty;
            this.lblprdMark.Name = "lblprdMark";
            this.lblprdMark.UseCompatibleTextRendering = true;
            // 
            // vPrdMark
            // 
            this.vPrdMark.BorderColor = System.Drawing.Color.Empty;
            this.vPrdMark.Enter2Tab = true;
            this.vPrdMark.FormatNullText = true;
            resources.ApplyResources(this.vPrdMark, "vPrdMark");
            this.vPrdMark.Name = "vPrdMark";
            this.vPrdMark.ReadOnly = true;
            // 
            // VIR_PRD_NAME
            // 
            resources.ApplyResources(this.VIR_PRD_NAME, "VIR_PRD_NAME");
            this.VIR_PRD_NAME.BorderColor = System.Drawing.Color.Empty;
            this.VIR_PRD_NAME.Name = "VIR_PRD_NAME";
            this.VIR_PRD_NAME.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.Controls.Add(this.cDataGrid1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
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
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.LoadCustomFields += new System.EventHandler(this.cDataGrid1_LoadCustomFields);
            this.cDataGrid1.DoubleClick += new System.EventHandler(this.cDataGrid1_DoubleClick);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel4.Controls.Add(this.ExitBtn);
            this.panel4.Controls.Add(this.F8Ok);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // ExitBtn
            // 
            this.ExitBtn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.ExitBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ExitBtn, "ExitBtn");
            this.ExitBtn.Name = "ExitBtn";
            this.ExitBtn.UseVisualStyleBackColor = true;
            this.ExitBtn.Click += new System.EventHandler(this.ESCBtn_Click);
            // 
            // F8Ok
            // 
            this.F8Ok.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.F8Ok.BtnStyle = XPStyle.Custom;
            resources.ApplyResources(this.F8Ok, "F8Ok");
            this.F8Ok.Name = "F8Ok";
            this.F8Ok.UseVisualStyleBackColor = true;
            this.F8Ok.Click += new System.EventHandler(this.F8Ok_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel3.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblprdNo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.NPRD_NO, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPrdMark_N, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.NID_NO, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblidNO_P, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.NPRD_MARK, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.PRD_NAME, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblprdNo
            // 
            resources.ApplyResources(this.lblprdNo, "lblprdNo");
            this.lblprdNo.BorderColor = System.Drawing.Color.Empty;
            this.lblprdNo.Name = "lblprdNo";
            this.lblprdNo.UseCompatibleTextRendering = true;
            // 
            // NPRD_NO
            // 
            resources.ApplyResources(this.NPRD_NO, "NPRD_NO");
            this.NPRD_NO.BackColor = System.Drawing.SystemColors.Window;
            this.NPRD_NO.BilNo = null;
            this.NPRD_NO.BlankSearchType = EBlankSearchType.NoSearch;
            this.NPRD_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NPRD_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.NPRD_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.NPRD_NO.ConditionType = EConditionType.SQLCondition;
            this.NPRD_NO.CustomLocalDataJoin = null;
            this.NPRD_NO.CustomQueryWinItem = null;
            this.NPRD_NO.Name = "NPRD_NO";
            this.NPRD_NO.SearchCaseSensitive = false;
            this.NPRD_NO.TabStop = false;
            this.NPRD_NO.Leave += new System.EventHandler(this.NPRD_NO_Leave_1);
            // 
            // lblPrdMark_N
            // 
            resources.ApplyResources(this.lblPrdMark_N, "lblPrdMark_N");
            this.lblPrdMark_N.BorderColor = System.Drawing.Color.Empty;
            this.lblPrdMark_N.Name = "lblPrdMark_N";
            this.lblPrdMark_N.UseCompatibleTextRendering = true;
            // 
            // NID_NO
            // 
            resources.ApplyResources(this.NID_NO, "NID_NO");
            this.NID_NO.BackColor = System.Drawing.SystemColors.Window;
            this.NID_NO.BilNo = null;
            this.NID_NO.BlankSearchType = EBlankSearchType.NoSearch;
            this.NID_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NID_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.NID_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.NID_NO.ConditionType = EConditionType.SQLCondition;
            this.NID_NO.CustomLocalDataJoin = null;
            this.NID_NO.CustomQueryWinItem = null;
            this.NID_NO.Name = "NID_NO";
            this.NID_NO.SearchCaseSensitive = false;
            this.NID_NO.TabStop = false;
            this.NID_NO.Leave += new System.EventHandler(this.NID_NO_Leave);
            // 
            // lblidNO_P
            // 
            resources.ApplyResources(this.lblidNO_P, "lblidNO_P");
            this.lblidNO_P.BorderColor = System.Drawing.Color.Empty;
            this.lblidNO_P.Name = "lblidNO_P";
            this.lblidNO_P.UseCompatibleTextRendering = true;
            // 
            // NPRD_MARK
            // 
            resources.ApplyResources(this.NPRD_MARK, "NPRD_MARK");
            this.NPRD_MARK.BackColor = System.Drawing.SystemColors.Window;
            this.NPRD_MARK.BilNo = null;
            this.NPRD_MARK.BlankSearchType = EBlankSearchType.NoSearch;
            this.NPRD_MARK.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NPRD_MARK.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.NPRD_MARK.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.NPRD_MARK.ConditionType = EConditionType.SQLCondition;
            this.NPRD_MARK.CustomLocalDataJoin = null;
            this.NPRD_MARK.CustomQueryWinItem = null;
            this.NPRD_MARK.Name = "NPRD_MARK";
            this.NPRD_MARK.SearchCaseSensitive = false;
            this.NPRD_MARK.TabStop = false;
            this.NPRD_MARK.ButtonClick += new System.EventHandler(this.NPRD_MARK_ButtonClick);
            // 
            // PRD_NAME
            // 
            resources.ApplyResources(this.PRD_NAME, "PRD_NAME");
            this.PRD_NAME.BorderColor = System.Drawing.Color.Empty;
            this.PRD_NAME.Name = "PRD_NAME";
            this.PRD_NAME.UseCompatibleTextRendering = true;
            // 
            // Chgprdfrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.CancelButton = this.ExitBtn;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Chgprdfrm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Chgprdfrm_FormClosed);
            this.Load += new System.EventHandler(this.Chgprdfrm_Load);
            this.Shown += new System.EventHandler(this.Chgprdfrm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Chgprdfrm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
