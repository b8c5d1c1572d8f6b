/*
 * Shows one grid of detail rows in one of two modes. When a query string is given, it loads a list
 * of rows through the report data manager, formats the columns after each refresh, and lets a
 * double-click on an order-number cell jump to that bill and close the form. Otherwise it picks a
 * remote service and a detail table from bilId, loads the bill, sums its AMT column into
 * totalAmtn, and wires cell-exit handlers that refill product data and recompute AMT from UP and
 * QTY. Saving checks the detail total against that load-time sum first. Adding or deleting a row
 * renumbers the grid's increment field from 1. Load must run before any handler, because it sets
 * _ds, tableName, pgm and remName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Design;
using Priratec.RemotingManagement.Data;
using Priratec.Design.Windows;
using Priratec.Design.Controls;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms{
	public class CShowTF : CMForm, IDesDesign
	{
    public DesContainerControl GetDesignView() {
      return DesManagement.ConvertFromWindows(this);
    }

    public Control GetContainer() {
      return this;
    }

    public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus) {
    }
		#region define the data
		/// <summary>
		/// Chooses the load branch: "CK", "SA", or any other value for the third branch. "QC" also
		/// skips the total check on save and locks cells in EnableRow.
		/// </summary>
		private string bilId;
    private string bilNo;
    /// <summary>
    /// A non-empty value switches Load, AfterRefresh and EnableRow into list mode.
    /// </summary>
    private string sql;
    private bool isCanEdit;
    private PriratecDataSet _ds;
    /// <summary>
    /// Starts at 0 and is only added to in Load; btnSave_Click compares the detail total against
    /// it.
    /// </summary>
    private decimal totalAmtn = 0;
    private string tableName;
    /// <summary>
    /// Column names for amount and unit price, reused by every handler that reads or writes them.
    /// </summary>
    private string amtData = "AMT";
    private string upData = "UP";
    private string pgm;
    private string remName;
    private CUserControl parentControl;
    private bool isBug;
    /// <summary>
    /// Read only when it has exactly 5 entries; an "F" at index 0, 2 or 3 hides AMT, UP or QTY.
    /// </summary>
    private string[] rulues;
    private string prdNo_KD = string.Empty;
    private System.ComponentModel.IContainer components = null;
    private CPanel cPanel1;
    private CPanel cPanel2;
    private CButtonXP btnClose;
    private CDataGrid cDataGrid1;
    private CButtonXP btnSave;
		#endregion

    /// <summary>
    /// Only builds the controls; every field stays at its default.
    /// </summary>
    public CShowTF() {
			#region define the code
			InitializeComponent();
			#endregion
		}
		
    //特殊的构造方法
    public CShowTF(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper,
      string _sql,CUserControl _parentControl)
      : base(pgm, formRights, propertyHelper) {
			#region define the code
			// List mode: only sql and parentControl are set, so the bill fields stay null.
			InitializeComponent();
			sql = _sql;
			parentControl = _parentControl;
			#endregion
		}

    public CShowTF(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper,
      string _bilId, string _bilNo, bool _isBug, bool _isCanEdit,string[] _rules)
      : base(pgm ,formRights, propertyHelper) {
			#region define the code
			// Bill mode, with program and rights passed to the base form.
			InitializeComponent();
      bilId    = _bilId;
      bilNo    = _bilNo;
      isCanEdit = _isCanEdit;
      isBug     = _isBug;
      rulues    = _rules;
			#endregion
		}

    /// <summary>
    /// Uses the base parameterless constructor, so nothing reaches the base form; this.pgm is set
    /// later in Load from bilId.
    /// </summary>
    public CShowTF(string pgm,string _bilId, string _bilNo, bool _isBug, bool _isCanEdit, string[] _rules) {
			#region define the code
			InitializeComponent();
      bilId = _bilId;
      bilNo = _bilNo;
      isCanEdit = _isCanEdit;
      isBug = _isBug;
      rulues = _rules;
			#endregion
		}

    private void btnClose_Click(object sender, System.EventArgs e) {
			#region define the code
      this.Close();
      // Only an editable form reports Yes as its dialog result.
      if (isCanEdit) {
        this.DialogResult = DialogResult.Yes;
      }
			#endregion
		}
		
    private void CShowTfPos_Load(object sender, System.EventArgs e) {
			#region define the code
			// Hidden in both modes; the designer also starts it hidden.
			this.btnSave.Visible=false;
      // List mode: bind the query result and return before any bill setup.
      if (!string.IsNullOrEmpty(sql)) {
        // DisplayFields is a newline-separated column list; StyleFields maps a column to a style
        // key after '='.
        cDataGrid1.DisplayFields = "TB_NO\nOS_NO\nSHOP_NAME\nSHOP_NAME_SUP\nAMTN_TB\nTB_REM\nTB_REM1\nCK_NO";
        cDataGrid1.StyleFields = "TB_REM1=Q_";
        Dictionary<string, object> remPara = new Dictionary<string, object>();
        remPara["TABLENAME"] = "TF_POS";
        // The TABLENAME parameter names the result table, and the grid binds to that same name;
        // adding and deleting are turned off.
        this._ds = Priratec.RemotingManagement.Data.CReportDataManager.Load("TaoBao.rem", sql, remPara);
        cDataGrid1.DataMember = "TF_POS";
        cDataGrid1.ResourceID = "SYS.TAOBAO";
        cDataGrid1.RefreshDBGrid(this._ds);
        cDataGrid1.AllowNew(false);
        cDataGrid1.AllowDelete(false);
        this.btnSave.Visible = false;
        return;
      }
      // Builds a newline-separated list of hidden columns. For example, rulues
      // {"F","T","F","T","T"} gives "AMT\nUP".
      string hideFields = string.Empty;
      if (rulues.Length > 0 && rulues.Length == 5) {
        if (rulues[0].ToString()=="F") {
          hideFields += amtData;
        }
        if (rulues[2].ToString() == "F") {
          hideFields += "\nUP";
        }
        if (rulues[3].ToString() == "F") {
          hideFields += "\nQTY";
        }
      }

      cDataGrid1.HideFields = hideFields;
			cDataGrid1.DisplayFields = "ITM\nPRD_NO\nPRD_MARK\nWH\nUNIT\nQTY\nUP\nAMT" +
              "\nFREE_ID";
      cDataGrid1.StyleFields   = "PRD_NO=Q_PRDT2\nWH=Q_WH1";
			// Each branch sets pgm and remName, loads the bill by id and number, and defaults the
			// date column for new rows. It binds the grid to the master table plus relation path
			// and records the detail table name.
			if(bilId=="CK"){
        this.pgm = "DRPCK";
        this.remName = "DrpCK.rem";
        Dictionary<string, object> ckparams = new Dictionary<string, object>();
        ckparams["CK_ID"] = this.bilId;
        ckparams["CK_NO"] = this.bilNo;
        ckparams["PGM"] = this.pgm;
        this._ds = CHBDataManager.Load(this.remName, ckparams, false);
        // DateTime.Now is read once here, so every new row gets the load time, not the time it was
        // added.
        this._ds.Tables["TF_CK"].Columns["CK_DD"].DefaultValue = DateTime.Now;
				cDataGrid1.DataMember="MF_CK.MF_CKTF_CK";
				cDataGrid1.ResourceID="INV.TF_CK";
        this.tableName = "TF_CK";
			}else if(bilId=="SA"){
        this.pgm = "DRPSA";
        this.remName = "DrpSA.rem";
        Dictionary<string, object> sapara = new Dictionary<string, object>();
        sapara["PS_ID"] = this.bilId;
        sapara["PS_NO"] = this.bilNo;
        sapara["PGM"] = this.pgm;
        this._ds = CHBDataManager.Load(this.remName, sapara, false);
        this._ds.Tables["TF_PSS"].Columns["PS_DD"].DefaultValue = DateTime.Now;
				cDataGrid1.DataMember="MF_PSS.MF_PSSTF_PSS";
				cDataGrid1.ResourceID="INV.TF_PSS";
        this.tableName = "TF_PSS";
			}else{
        this.pgm = "DRPSO";
        this.remName = "DrpSO.rem";
        Dictionary<string, object> sopara = new Dictionary<string, object>();
        sopara["OS_ID"] = this.bilId;
        sopara["OS_NO"] = this.bilNo;
        sopara["PGM"] = this.pgm;
        this._ds = CHBDataManager.Load(this.remName, sopara, false);
        this._ds.Tables["TF_POS"].Columns["OS_DD"].DefaultValue = DateTime.Now;
        cDataGrid1.DataMember = "MF_POS.MF_POSTF_POS";
        cDataGrid1.ResourceID = "INV.TF_POS";
        this.tableName = "TF_POS";
      }
      // Sums AMT over all detail rows. A DBNull or unparsable value fails TryParse and adds 0. For
      // example, rows 10.5, DBNull and 4 give a totalAmtn of 14.5.
      decimal amtn = 0;
      foreach (DataRow dr in _ds.Tables[tableName].Rows) {
        amtn = 0;
        decimal.TryParse(dr[amtData].ToString(), out amtn);
        totalAmtn += amtn;
      }
      // The mark columns are added to the dataset before the grid is bound to it.
      PMarkHelper.CreatePMark(_ds);
      cDataGrid1.RefreshDBGrid(this._ds);
      // Adding, editing and deleting all follow the single isCanEdit flag.
      cDataGrid1.AllowNew(isCanEdit);
      cDataGrid1.AllowEdit(isCanEdit);
      cDataGrid1.AllowDelete(isCanEdit);
      // The row-change handler and the table's RowDeleted handler together keep the increment
      // field numbered 1..n.
      cDataGrid1.BindingContext[this._ds, cDataGrid1.DataMember].CurrentChanged += new EventHandler(cDataGrid1_CurrentRowChanged);
      this._ds.Tables[tableName].RowDeleted += new DataRowChangeEventHandler(cDataGrid1_RowDeleted);
			#endregion
		}
		
    private void btnSave_Click(object sender, System.EventArgs e) {
			#region define the code
			//校验明细的合计金额与表头的金额是否相等if not 提示["表身总金额与表头总金额不相等，不允许保存！"]!
      if (bilId != "QC") {
        decimal _amtn = 0;
        decimal amtn = 0;
        foreach (DataRow dr in _ds.Tables[tableName].Rows) {
          // Deleted rows are skipped, since reading a field through a deleted row's current
          // version throws.
          if (dr.RowState != DataRowState.Deleted) {
            amtn = 0;
            decimal.TryParse(dr[amtData].ToString(), out amtn);
            _amtn += amtn;
            // New rows copy ITM into PRE_ITM, EST_ITM and OTH_ITM. This runs even when the totals
            // then fail to match.
            if (dr.RowState == DataRowState.Added) {
              dr["PRE_ITM"] = dr["ITM"];
              dr["EST_ITM"] = dr["ITM"];
              dr["OTH_ITM"] = dr["ITM"];
            }
          }
        }
        // The comparison is exact. For example, with a load total of 100 and live rows of 60 and
        // 30, the sum is 90, so the message is shown and nothing is saved.
        if (totalAmtn != _amtn) {
          CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.BODYEQTBAMT"]);
          return;
        }
      }
      // The program code travels with the dataset, and the dataset returned by Save replaces _ds.
      _ds.ExtendedProperties["PGM"] = this.pgm;
      this._ds = CHBDataManager.Save(this.remName, this._ds);
      // An error is reported only through row index 1 of ONLINE_ERR, so the table needs at least
      // two rows. That row's REM is used as a resource key for the message.
      if (_ds.Tables.Contains("ONLINE_ERR") && _ds.Tables["ONLINE_ERR"].Rows.Count > 1 && _ds.Tables["ONLINE_ERR"].Rows[1]["REM"] != DBNull.Value) {
        CMessageBox.Show(ResourceHelper.ResourceManager[_ds.Tables["ONLINE_ERR"].Rows[1]["REM"].ToString()]);
      } else {
        CMessageBox.Show("保存成功！");
      }
			#endregion
		}


    /// <summary>
    /// Opens the "SO" bill whose number is the cell text, then closes this form.
    /// </summary>
    private void dcSoNo_DoubleClick(object sender, EventArgs e) {
      CTextBox _dtTb = sender as CTextBox;
      if (_dtTb != null) {
        string docId = "SO";
        CommonHelper.JumpBill(docId, _dtTb.Text, this.parentControl);
        this.Close();
      }
    }

    /// <summary>
    /// Blue text marks the column whose cells can be double-clicked to open a bill.
    /// </summary>
    private void dcSoNo_FormatText(object sender, FormatTextArgs e) {
      e.ForeBrush = new SolidBrush(Color.Blue);
    }

    /// <summary>
    /// Same as the OS_NO jump, but opens a "CK" bill.
    /// </summary>
    private void dcCkNo_DoubleClick(object sender, EventArgs e) {
      CTextBox _dtTb = sender as CTextBox;
      if (_dtTb != null) {
        string docId = "CK";
        CommonHelper.JumpBill(docId, _dtTb.Text, this.parentControl);
        this.Close();
      }
    }

    private void dcCkNo_FormatText(object sender, FormatTextArgs e) {
      e.ForeBrush = new SolidBrush(Color.Blue);
    }

    /// <summary>
    /// Reads TB_FLAG (default "0") and TB_REM1 (default empty) from the current row and shows the
    /// remark dialog modally. Its outcome is not read back here.
    /// </summary>
    private void dcTbRem1_ButtonClick(object sender, EventArgs e) {
      BindingManagerBase cm = cDataGrid1.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember];
      DataRow dr = ((DataRowView)cm.Current).Row;
      string tbFlag = "0";
      if (dr["TB_FLAG"] != DBNull.Value) {
        tbFlag = dr["TB_FLAG"].ToString();
      }
      string tbRem1 = string.Empty;
      if (dr["TB_REM1"] != DBNull.Value) {
        tbRem1 = dr["TB_REM1"].ToString();
      }
      using (CMAddSellerRem setRem = new CMAddSellerRem(PGM, FormRights, PropertyDataHelper, tbFlag,tbRem1, false)) {
        setRem.ShowDialog();
      }
    }

    private void dcTbRem1_ShowHint(object sender, HintEventArgs e) {
      e.Hint = "双击添加/修改卖家留言";
    }

    /// <summary>
    /// Column styles exist only after a refresh, so all widths, formats and cell handlers are set
    /// here.
    /// </summary>
    private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e) {
			#region define the code
      if (!string.IsNullOrEmpty(sql)) {
        ((DataGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_TB"]).Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString();
        CGridTextBoxColumn orderNoColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TB_NO"];
        if (orderNoColumn != null) {
          orderNoColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
        }
        CGridTextBoxColumn shopColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["SHOP_NAME"];
        if (shopColumn != null) {
          shopColumn.Width = CompHelper.Information.ColumnWidthInfo.PSWD.NAME;
        }
        CGridTextBoxColumn receivorColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["SHOP_NAME_SUP"];
        if (receivorColumn != null) {
          receivorColumn.Width = CompHelper.Information.ColumnWidthInfo.PSWD.NAME;
        }
        cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_TB"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;
        CGridTextBoxColumn memoColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TB_REM"];
        if (memoColumn != null) {
          memoColumn.Editor.UseMultilineForm = true;
          memoColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.REM;
        }

        // The text box is read-only, so the button and a double-click are the only ways to open
        // the remark dialog.
        CGridTextBox4ButtonColumn buyerCodingColumn = (CGridTextBox4ButtonColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TB_REM1"];
        if (buyerCodingColumn != null) {
          buyerCodingColumn.TextBoxReadOnly = true;
          buyerCodingColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.REM + 10;
          buyerCodingColumn.Editor.DoubleClick+=new EventHandler(dcTbRem1_ButtonClick);
          buyerCodingColumn.ButtonClick += new EventHandler(dcTbRem1_ButtonClick);
          buyerCodingColumn.Editor.TextBox.ShowHint += new HintEventHandler(dcTbRem1_ShowHint);
        }

        // OS_NO and CK_NO are read-only, drawn in blue, and open their bill on double-click.
        CGridTextBoxColumn soNoColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["OS_NO"];
        if (soNoColumn != null) {
          soNoColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
          soNoColumn.Editor.DoubleClick += new EventHandler(dcSoNo_DoubleClick);
          soNoColumn.FormatText += new FormatTextEventHandler(dcSoNo_FormatText);
          soNoColumn.TextBox.ReadOnly = true;
        }
        CGridTextBoxColumn ckNoColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["CK_NO"];
        if (ckNoColumn != null) {
          ckNoColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
          ckNoColumn.Editor.DoubleClick += new EventHandler(dcCkNo_DoubleClick);
          ckNoColumn.FormatText += new FormatTextEventHandler(dcCkNo_FormatText);
          ckNoColumn.TextBox.ReadOnly = true;
        }
        return;
      }
      // Bill mode: mark columns first, then the product, warehouse, unit and amount columns.
      PMarkHelper.SetPMarkColumnStyleForGrid(cDataGrid1);
      CGridTextBox4ButtonColumn prdNoColumnStyle = (CGridTextBox4ButtonColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["PRD_NO"];
			// Shows the product name for the stored code; leaving the cell triggers the refill in
			// _prdNoColumnStyle_ExitCell.
			prdNoColumnStyle.FormatText += new FormatTextEventHandler(this._prdNoColumnStyle_FormatText);
      prdNoColumnStyle.ExitCell += new ColumnEventHandler(this._prdNoColumnStyle_ExitCell);
      prdNoColumnStyle.Width = CompHelper.Information.ColumnWidthInfo.PRDT.NAME;
      CGridTextBox4ButtonColumn whColumnStyle = (CGridTextBox4ButtonColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["WH"];
      whColumnStyle.FormatText += new FormatTextEventHandler(this._whColumnStyle_FormatText);
      whColumnStyle.Width = CompHelper.Information.ColumnWidthInfo.WH.NAME;
      CGridTextBoxColumn freeIDColumnStyle = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["FREE_ID"];
      if (freeIDColumnStyle != null) {
        freeIDColumnStyle.Editor.DoubleClick += new EventHandler(this.txtFreeIdEditor_DoubleClick);
      }
      CGridTextBoxColumn unitColumnStyle = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["UNIT"];
      if (unitColumnStyle != null) {
        unitColumnStyle.FormatText += new FormatTextEventHandler(this._unitColumnStyle_FormatText);
      }
      // UP and QTY share one exit handler, so a change to either recomputes AMT.
      CGridTextBoxColumn upCoulmnStyle = (CGridTextBoxColumn)((DataGridTableStyle)this.cDataGrid1.DBGridTableStyle).GridColumnStyles[upData];
      if (upCoulmnStyle != null) {
        upCoulmnStyle.ExitCell += new ColumnEventHandler(this._upColumnStyle_ExitCell);
        ((DataGridTextBoxColumn)upCoulmnStyle).Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_UPR.ToString();
      }
      CGridTextBoxColumn qtyCoulmnStyle = (CGridTextBoxColumn)((DataGridTableStyle)this.cDataGrid1.DBGridTableStyle).GridColumnStyles["QTY"];
      if (qtyCoulmnStyle != null) {
        qtyCoulmnStyle.ExitCell += new ColumnEventHandler(this._upColumnStyle_ExitCell);
        ((DataGridTextBoxColumn)qtyCoulmnStyle).Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
      }
      CGridTextBoxColumn amtColumnStyle = (CGridTextBoxColumn)(((DataGridTableStyle)this.cDataGrid1.DBGridTableStyle).GridColumnStyles[amtData]);
      if (amtColumnStyle != null) {
        ((DataGridTextBoxColumn)(((DataGridTableStyle)this.cDataGrid1.DBGridTableStyle).GridColumnStyles[amtData])).Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString();
      }
      #endregion
    }
    
    /// <summary>
    /// Looks up the code in the local PRDT data and shows its NAME column in place of the code.
    /// </summary>
    private void _prdNoColumnStyle_FormatText(object sender, FormatTextArgs e) {
      this.DataAssistant.LocalDataAssistant("PRDT").FormatText(new object[] {
        e.ValueMember}, "NAME", e);
    }
    
    private void _prdNoColumnStyle_ExitCell(object sender, CColumnEventArgs e) {
      try {
        DataRowView drCurrent = e.CurrentRowView;
        // PRD_NO_NO mirrors PRD_NO both before and after the lookup.
        drCurrent["PRD_NO_NO"] = drCurrent["PRD_NO"];
        // Does nothing unless the cell value actually changed.
        if (!e.EnterValue.ToString().Equals(e.ExitValue.ToString())) {
          string _o = drCurrent[e.ColumnName].ToString();
          // A cleared code clears PRD_NAME and stops before any lookup.
          if (_o.Length == 0) {
            drCurrent["PRD_NAME"] = "";
            return;
          }
          DataGrid dataGrid = ((sender as CGridTextBox4ButtonColumn).DataGridTableStyle).DataGrid;
          // Commits the pending edit before other fields of the row are rewritten.
          BindingContext[this._ds, dataGrid.DataMember].EndCurrentEdit();
          drCurrent["PRD_MARK"] = "";
          PMarkHelper.BreakDownPrd_Mark(drCurrent.Row);
          DataRow drResult = this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] {
            e.ExitValue.ToString()});
          if (drResult != null) {
            // Unchanged rows take the else branch: a message is shown and the code is cleared.
            if (drCurrent.Row.RowState != DataRowState.Unchanged) {
              // With isBug false the row is always refilled; with isBug true it is refilled only
              // while WH is empty.
              if (!isBug || (isBug && (drCurrent["WH"] == DBNull.Value || string.IsNullOrEmpty(drCurrent["WH"].ToString())))) {
                drCurrent["SPC"] = drResult["SPC"];
                // A product default warehouse is written to the row when there is one. With none
                // on either side, the row above in the view supplies WH; the first row (position
                // 0) gets none.
                if (!string.IsNullOrEmpty(drCurrent["WH"].ToString())) {
                  if (!string.IsNullOrEmpty(drResult["WH"].ToString())) {
                    if (drCurrent["WH"] != drResult["WH"]) {
                      drCurrent["WH"] = drResult["WH"];
                    }
                  }
                } else if (!string.IsNullOrEmpty(drResult["WH"].ToString())) {
                  drCurrent["WH"] = drResult["WH"];
                } else {
                  int Row = BindingContext[this._ds, dataGrid.DataMember].Position;
                  if (Row > 0) {
                    DataView dv = (DataView)((CurrencyManager)BindingContext[this._ds, dataGrid.DataMember]).List;
                    drCurrent["WH"] = dv[Row - 1]["WH"];
                  }
                }
                // A new product resets the row: QTY 1, UP and AMT 0, FREE_ID "T", and UNIT taken
                // from DFU_UT.
                drCurrent["QTY"] = 1;
                drCurrent[upData] = 0;
                drCurrent[amtData] = 0;
                drCurrent["FREE_ID"] = "T";
                drCurrent["UNIT"] = drResult["DFU_UT"];

                // Replacing one non-empty code with another also resets UP_QTY1.
                if (!string.IsNullOrEmpty(e.EnterValue.ToString())
                  && !string.IsNullOrEmpty(e.ExitValue.ToString())
                  && !e.EnterValue.ToString().Equals(e.ExitValue.ToString())) {
                  drCurrent["UP_QTY1"] = 0;
                  drCurrent[upData] = 0;
                }
              }

              _o = drResult["PRD_NO"].ToString();
              drCurrent["PRD_NAME"] = drResult["NAME"];
            }else {
              if (!string.IsNullOrEmpty(_o) ) {
                CMessageBox.Show("[" + _o + "]" + ResourceHelper.ResourceManager["INV.HINT.UNFOUNDP"]);
                drCurrent["PRD_NO"] = DBNull.Value;
              }
            }
            BindingContext[this._ds, dataGrid.DataMember].EndCurrentEdit();
          }else {
            CMessageBox.Show("[" + e.ExitValue.ToString() + "]" + ResourceHelper.ResourceManager["COMMON.HINT.PRDT_NOT_EXIST"]);
            drCurrent["PRD_NO"] = DBNull.Value;
          }
          drCurrent["PRD_NO_NO"] = drCurrent["PRD_NO"];
        }
      }catch (Exception ex) {
        CMessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Looks up the code in the local MY_WH data and shows its NAME column.
    /// </summary>
    private void _whColumnStyle_FormatText(object sender, FormatTextArgs e) {
      this.DataAssistant.LocalDataAssistant("MY_WH").FormatText(new object[] {
        e.ValueMember}, "NAME", e);
    }

    private void _unitColumnStyle_FormatText(object sender, FormatTextArgs e) {
      LocalDataAssistant localAssistant = this.DataAssistant.LocalDataAssistant("PRDT");
      object[] keys = new object[] {
                e.Current["PRD_NO"].ToString()
            };
      // The unit is stored as a code. "1" shows UT, "2" shows PK2_UT, and any other value shows
      // PK3_UT of the row's product.
      localAssistant.FormatText(keys, e.ValueMember.ToString() == "1" ? "UT" : e.ValueMember.ToString() == "2" ? "PK2_UT" : "PK3_UT", e);
    }
    
    /// <summary>
    /// Sets AMT to UP times QTY when both are non-null. For example, UP 12.5 and QTY 4 give 50, and
    /// an unparsable value counts as 0.
    /// </summary>
    private void _upColumnStyle_ExitCell(object sender, CColumnEventArgs e) {
      try {
        if (!e.EnterValue.ToString().Equals(e.ExitValue.ToString())) {
          DataRowView drCurrent = e.CurrentRowView;
          if (drCurrent["QTY"] != DBNull.Value && drCurrent[upData] != DBNull.Value) {
            decimal qty = 0, up = 0;
            decimal.TryParse(drCurrent["QTY"].ToString(), out qty);
            decimal.TryParse(drCurrent[upData].ToString(), out up);
            drCurrent[amtData] = up * qty;
          }
          // Commits the edit even when one of the two values is null and AMT is left alone.
          this.BindingContext[this._ds, cDataGrid1.DataMember].EndCurrentEdit();
        }
      }catch (Exception ex) {
        CMessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Toggles FREE_ID. Any text other than "T" becomes "T", which also clears discount, tax, UP
    /// and AMT.
    /// </summary>
    private void txtFreeIdEditor_DoubleClick(object sender, System.EventArgs e) {
      CTextBox freeIdEditor = sender as CTextBox;
      DataRowView drCurrent = (DataRowView)this.BindingContext[this._ds, cDataGrid1.DataMember].Current;
      if (freeIdEditor.Text == "T") {
        drCurrent["FREE_ID"] = "F";
        freeIdEditor.Text = "F";
      }else {
        drCurrent["FREE_ID"] = "T";
        freeIdEditor.Text = "T";
        drCurrent["AMT_DIS_CNT"] = DBNull.Value;
        drCurrent["DIS_CNT"] = DBNull.Value;
        drCurrent[upData] = 0;
        drCurrent[amtData] = 0;
        drCurrent[amtData] = 0;
        drCurrent["TAX"] = DBNull.Value;
      }
      this.BindingContext[this._ds, cDataGrid1.DataMember].EndCurrentEdit();
    }

    private void cDataGrid1_CurrentRowChanged(object sender, System.EventArgs e) {
      CurrencyManager cm = (CurrencyManager)(sender);
      if (cm.Position > -1) {
        DataRow drCurrent = (cm.Current as DataRowView).Row;
        // A row added in the grid is still Detached, or the manager lists more rows than the table
        // holds; in both cases it gets the next number.
        if (drCurrent.RowState == DataRowState.Detached || cm.Count > drCurrent.Table.Rows.Count) {
          if (drCurrent.RowState == DataRowState.Detached && drCurrent.Table.Columns.Contains(cDataGrid1.IncrementField)) {
            // Detached rows are not counted. For example, with rows numbered 1, 2, 3 the new row
            // gets 4.
            drCurrent[cDataGrid1.IncrementField] = this.ResetIncrementValue((DataView)cm.List);
          }
        }
      }
    }
    
    /// <summary>
    /// Renumbers non-detached rows in the view from 1 and returns the next free number; a null or
    /// empty view returns 1. With SortFields set, rows keep their relative order by the old value,
    /// so 3, 7, 5 become 1, 3, 2 and 4 is returned. Without SortFields, view order is used and they
    /// become 1, 2, 3.
    /// </summary>
    private short ResetIncrementValue(DataView dv) {
      short right = 1;
      if (dv != null && dv.Count > 0) {
        short incrementValue;
        if (!string.IsNullOrEmpty(cDataGrid1.SortFields)) {
          List<int> sortable = new List<int>();
          foreach (DataRowView drv in dv) {
            if (!(drv.Row.RowState == DataRowState.Detached) && ((drv.RowVersion & DataRowVersion.Current) == DataRowVersion.Current)) {
              sortable.Add(Convert.ToInt16(drv.Row[cDataGrid1.IncrementField]));
            }
          }
          sortable.Sort();
          foreach (int sortId in sortable) {
            foreach (DataRowView drv in dv) {
              if (!(drv.Row.RowState == DataRowState.Detached) && (drv.RowVersion & DataRowVersion.Current) == DataRowVersion.Current) {
                incrementValue = Convert.ToInt16(drv.Row[cDataGrid1.IncrementField]);
                if (incrementValue == sortId) {
                  if (incrementValue != right) {
                    drv.Row[this.cDataGrid1.IncrementField] = right;
                  }
                  right++;
                }
              }
            }
          }
        }else {
          foreach (DataRowView drv in dv) {
            if (!(drv.Row.RowState == DataRowState.Detached) && (drv.RowVersion & DataRowVersion.Current) == DataRowVersion.Current) {
              incrementValue = Convert.ToInt16(drv.Row[this.cDataGrid1.IncrementField]);
              if (incrementValue != right) {
                drv.Row[this.cDataGrid1.IncrementField] = right;
              }
              right++;
            }
          }
        }
      }
      return right;
    }

    /// <summary>
    /// With an empty DataMember the manager is looked up by the grid's DataSource alone; a manager
    /// that is not a CurrencyManager gives null.
    /// </summary>
    private CurrencyManager GetCurrencyManager(BindingContext bindingContext, string dataMember) {
      CurrencyManager result;
      BindingManagerBase bmBase;
      if (cDataGrid1.DataMember.Trim() == string.Empty) {
        bmBase = bindingContext[cDataGrid1.DataSource];
      }else {
        bmBase = bindingContext[this._ds, dataMember];
      }
      if (bmBase != null && bmBase is CurrencyManager) {
        result = (CurrencyManager)bmBase;
      }else {
        result = null;
      }
      return result;
    }
    
    private void cDataGrid1_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e) {
      CurrencyManager cm = this.GetCurrencyManager(this.BindingContext, cDataGrid1.DataMember);
      // A deleted row that has an original version, or a row that became Detached, causes the
      // remaining rows to be renumbered so the sequence has no gap.
      if ((e.Row.RowState == DataRowState.Deleted) && e.Row.Table.Columns.Contains(cDataGrid1.IncrementField)) {
        if (e.Row.HasVersion(DataRowVersion.Original)) {
          this.ResetIncrementValue((DataView)cm.List);
        }
      } else if ((e.Row.RowState == DataRowState.Detached) && e.Row.Table.Columns.Contains(cDataGrid1.IncrementField)) {
        this.ResetIncrementValue((DataView)cm.List);
      }
    }

    private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e) {
      if (string.IsNullOrEmpty(sql)) {
        // "QC" bills lock every cell except UP1, and UP1 stays editable only on rows whose PRD_NO
        // equals prdNo_KD.
        if (bilId == "QC") {
          e.EnableCellValue = false;
          if (e.ColumnName == "UP1") {
            DataRowView current = ((DataRowView)(this.BindingContext[this._ds, cDataGrid1.DataMember].Current));
            if (current["PRD_NO"].ToString() == prdNo_KD) {
              e.EnableCellValue = true;
              return;
            }
          }
        }
      }else {
        // List mode locks these columns; AMTN_TB and TB_REM1 are not changed here.
        if (e.ColumnName == "TB_NO" || e.ColumnName == "SHOP_NAME" || e.ColumnName == "SHOP_NAME"
          || e.ColumnName == "SHOP_NAME_SUP" || e.ColumnName == "TB_REM" || e.ColumnName == "OS_NO" || e.ColumnName == "CK_NO"
           ) {
          e.EnableCellValue = false;
        }
      }
    }

    private void cDataGrid1_LoadCustomFields(object sender, EventArgs e) {
      // Lets the mark helper add its extra fields to the grid that raised the event.
      PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
    }

    protected override void Dispose(bool disposing) {
      // Disposes the designer component container, if one was created, before the base form.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// The Load, EnableRow, AfterRefresh and LoadCustomFields events are wired here, so every
    /// constructor gets them by calling this method first.
    /// </summary>
    private void InitializeComponent() {
      this.cPanel1 = new CPanel();
      this.btnSave = new CButtonXP();
      this.btnClose = new CButtonXP();
      this.cPanel2 = new CPanel();
      this.cDataGrid1 = new CDataGrid();
      this.cPanel1.SuspendLayout();
      this.cPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
      this.SuspendLayout();
      // 
      // cPanel1
      // 
      this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
      this.cPanel1.Controls.Add(this.btnSave);
      this.cPanel1.Controls.Add(this.btnClose);
      this.cPanel1.Dock = DockStyle.Bottom;
      this.cPanel1.Location = new Point(0, 265);
      this.cPanel1.Name = "cPanel1";
      this.cPanel1.Size = new Size(1016, 35);
      this.cPanel1.TabIndex = 0;
      // 
      // btnSave
      // 
      this.btnSave.AdjustImageLocation = new Point(0, 0);
      this.btnSave.BtnStyle = XPStyle.Silver;
      this.btnSave.Location = new Point(834, 6);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new Size(85, 24);
      this.btnSave.TabIndex = 1;
      this.btnSave.Text = "保存";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Visible = false;
      this.btnSave.Click += new EventHandler(this.btnSave_Click);
      // 
      // btnClose
      // 
      this.btnClose.AdjustImageLocation = new Point(0, 0);
      this.btnClose.Location = new Point(925, 6);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size(85, 24);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "关闭";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new EventHandler(this.btnClose_Click);
      // 
      // cPanel2
      // 
      this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
      this.cPanel2.Controls.Add(this.cDataGrid1);
      this.cPanel2.Dock = DockStyle.Fill;
      this.cPanel2.Location = new Point(0, 0);
      this.cPanel2.Name = "cPanel2";
      this.cPanel2.Size = new Size(1016, 265);
      this.cPanel2.TabIndex = 1;
      // 
      // cDataGrid1
      // 
      this.cDataGrid1.AllowNavigation = false;
      this.cDataGrid1.AllowSorting = false;
      this.cDataGrid1.AutoFillWidth = false;
      this.cDataGrid1.BackgroundColor = Color.White;
      this.cDataGrid1.CaptionVisible = false;
      this.cDataGrid1.DBGridTableStyle = null;
      this.cDataGrid1.DisableGetColumnStylesInfo = false;
      this.cDataGrid1.Dock = DockStyle.Fill;
      this.cDataGrid1.GridLineStyle = DataGridLineStyle.None;
      this.cDataGrid1.HeaderForeColor = SystemColors.ControlText;
      this.cDataGrid1.InCellAutoComplete = false;
      this.cDataGrid1.InitWidth = true;
      this.cDataGrid1.Location = new Point(0, 0);
      this.cDataGrid1.Name = "cDataGrid1";
      this.cDataGrid1.PaintRowNum = true;
      this.cDataGrid1.RowHeaderWidth = 44;
      this.cDataGrid1.Size = new Size(1016, 265);
      this.cDataGrid1.TabIndex = 1;
      this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
      this.cDataGrid1.AfterRefresh += new EventHandler(this.cDataGrid1_AfterRefresh);
      this.cDataGrid1.LoadCustomFields += new EventHandler(this.cDataGrid1_LoadCustomFields);
      // 
      // CShowTF
      // 
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.ClientSize = new Size(1016, 300);
      this.Controls.Add(this.cPanel2);
      this.Controls.Add(this.cPanel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CShowTF";
      this.Text = "查看表身信息";
      this.Load += new EventHandler(this.CShowTfPos_Load);
      this.cPanel1.ResumeLayout(false);
      this.cPanel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
	}
}
