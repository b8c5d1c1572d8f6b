/*
 * Builds an editable grid of one product's quantities, split by one or two variant fields across
 * the columns and an optional third field down the rows. The three axis field names come from the
 * first PRDT_MATRIX row, and the allowed values come from the PMARK description tables.
 * BindingMatrix builds the MATRIX table in a private dataset, fills it from every body line that
 * shares the current row's matrix item value, and binds it to the main grid. Two clones of it,
 * MY_WH1 and MY_WH2, hold stock figures in the same shape. Saving writes every QTY_ cell back as
 * body lines, which are added, updated or deleted, and then puts the totals on the current row and
 * notifies the enclosing CUserControl.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Common;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class CMMatrix : CAssistantForm
    {
        /// <summary>
        /// Row whose product and matrix item value drive the grid; totals are written back to it on
        /// save, and new body lines copy their other column values from it.
        /// </summary>
        private DataRow _matrixCurrentRow;
        private DateTime _billDate;
        private string _bodyTableName;
        private string _bodyItmFieldName;
        private string _matrixItmFieldName;
        private string _prdNoFieldName; 
        private string _whNoFieldName;
        private string _qtyFieldName;
        private string _qty1FieldName;
        /// <summary>
        /// Extra numeric body fields that are totalled alongside the quantity and written onto the
        /// current row on save; null or empty means none.
        /// </summary>
        private string[] _sumFieldName;
        /// <summary>
        /// Private dataset holding MATRIX, MY_WH1 and MY_WH2; it is rebuilt on every BindingMatrix
        /// and is never the document's own dataset.
        /// </summary>
        private PriratecDataSet _ds;
        /// <summary>
        /// Maps each QTY_ column name to the description shown as its header; filled while the
        /// columns are created and read in AfterRefresh.
        /// </summary>
        private Hashtable _htMatrix;
        private CDataGrid _parentDataGrid;
        /// <summary>
        /// Grid grouping text, set only when a second column axis exists: one line per second-axis
        /// value of the form "description=QTY_a_y+QTY_b_y".
        /// </summary>
        private string _matrixGroup;
        /// <summary>
        /// Body field names for the first and second column axes and for the row axis; each stays
        /// null when PRDT_MATRIX has no row.
        /// </summary>
        private string _xMatrix1;
        private string _xMatrix2;
        private string _yMatrix;
        private System.ComponentModel.IContainer components;
        private CPanel cPanel1;
        private CTabControl cTabControl2;
        private System.Windows.Forms.TabPage tabPage2;
        private CLabel lblWhQtyCount2;
        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private CPanel cPanel4;
        private CLabel lblWhQtyCount1;
        private CPanel cPanel2;
        private CDataGrid cDataGrid1;
        private CPanel cPanel3;
        private CLabel lblQtyCount;
        private CDataGrid cDataGrid2;
        private CDataGrid cDataGrid3;
        private CPanel cPanel5;
        private CButtonXP btnOK;
        private CCheckBox cbShowWh2;
        private CCheckBox cbHasSub;
        private CCheckBox cbShowWh1;
        private CButtonXP btnOKAdd;
        
        public CMMatrix(DateTime billDate ,string bodyTableName, string bodyItmFieldName, string matrixItmFieldName, string prdNoFieldName, string whNoFieldName, string qtyFieldName, string qty1FieldName, string[] sumFieldName, CDataGrid parentDataGrid)
        {
            _billDate = billDate;
            _bodyTableName = bodyTableName;
            _bodyItmFieldName = bodyItmFieldName;
            _matrixItmFieldName = matrixItmFieldName;
            _prdNoFieldName = prdNoFieldName;
            _whNoFieldName = whNoFieldName;
            _qtyFieldName = qtyFieldName;
            _qty1FieldName = qty1FieldName;
            _sumFieldName = sumFieldName;
            _parentDataGrid = parentDataGrid;

            // Only the first PRDT_MATRIX row is used; an empty X2 or Y turns off that axis
            // throughout the class.
            DataRow[] _drMatrix = (new DataAssistant()).LocalDataAssistant("PRDT_MATRIX").Select("");
            if (_drMatrix.Length > 0)
            {
                _xMatrix1 = _drMatrix[0]["X1"].ToString();
                _xMatrix2 = _drMatrix[0]["X2"].ToString();
                _yMatrix = _drMatrix[0]["Y"].ToString();
            }

            InitializeComponent();
        }

        private void CMMatrix_Load(object sender, EventArgs e)
        {
            // Builds and binds the grid before focusing it, because SetGridFocus does nothing
            // until the MATRIX table has rows.
            BindingMatrix();

            this.SetGridFocus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F8 saves and F9 saves and moves on. Focus goes to the button first so the grid
            // leaves its current cell before the values are read, then returns to the grid;
            // returning true marks the key as handled.
            if (keyData == Keys.F8)
            {
                this.btnOK.Focus();
                this.btnOK_Click(null, null);

                this.cDataGrid1.Focus();

                return true;
            }
            else if (keyData == Keys.F9)
            {
                this.btnOKAdd.Focus();
                this.btnOKAdd_Click(null, null);

                this.cDataGrid1.Focus();

                return true;
            }
            else if (keyData == (Keys.M | Keys.Control))
            {
                // Shows assembly details, then falls through to the base handling, so the key is
                // not consumed here.
                CMessageBox.Show(CommonHelper.GetAssemblyInfo(this));
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Entry point for the host when the selected line changes; the date is kept for the stock
        /// query's DATETIME parameter.
        /// </summary>
        public void BindingMatrix(DataRow dr, DateTime billDate)
        {
            _matrixCurrentRow = dr;
            _billDate = billDate;
            BindingMatrix();
        }

        public void SetGridFocus()
        {
            if (base.Visible
                    && this._ds != null && this._ds.Tables.Contains(cDataGrid1.TableID) && this._ds.Tables[cDataGrid1.TableID].Rows.Count > 0)
            {
                this.Focus();
                this.cDataGrid1.Focus();
                // Column 1 is the first cell after the hidden Moeing_No column.
                this.cDataGrid1.CurrentCell = new DataGridCell(0, 1);
            }
        }

        private void BindingMatrix()
        {
            // Unbinds all three grids first so no grid shows the previous product's table while
            // the dataset is replaced.
            cDataGrid1.DataSource = null;
            cDataGrid1.DataMember = string.Empty;
            cDataGrid2.DataSource = null;
            cDataGrid2.DataMember = string.Empty;
            cDataGrid3.DataSource = null;
            cDataGrid3.DataMember = string.Empty;

            // The enabled state of btnOK doubles as the "matrix is built" flag that
            // cbShowWh_CheckedChanged checks before querying stock.
            this.btnOK.Enabled = false;
            // A row that is null, detached or has no product number gets no matrix, only a zero
            // total.
            if (_matrixCurrentRow != null && _matrixCurrentRow.RowState != DataRowState.Detached && !string.IsNullOrEmpty(_matrixCurrentRow[_prdNoFieldName].ToString()))
            {
                this.btnOK.Enabled = true;
                _ds = new PriratecDataSet();
                _ds.DecimalDigits = (((this.ParentKey as CBaseKEY).EditDataSet as PriratecDataSet).DecimalDigits);
                cDataGrid1.FormRights = (ParentKey as CBaseKEY).FormRights;
                DataTable dt = new DataTable("MATRIX");
                DataColumn col = new DataColumn("Moeing_No");
                dt.Columns.Add(col);
                dt.Columns.Add(new DataColumn("Moeing_Name"));
                // Moeing_No is the key so that each row-axis value occurs once; with no row axis
                // the single row's key is an empty string.
                dt.PrimaryKey = new DataColumn[1] { col };
                _ds.Tables.Add(dt);

                string _prdNo = _matrixCurrentRow[_prdNoFieldName].ToString();
                DataRow drXTmp = (new DataAssistant()).LocalDataAssistant("PMARK").Find(new object[] { _xMatrix1 });
                DataRow[] drX = null;
                // TYPE picks where the axis values live: 0 means all values of the field, 1 means
                // values listed for this product, and 2 means values filtered by the product's
                // IDX1.
                switch (drXTmp["TYPE"].ToString())
                {
                    case "0":
                        drX = (new DataAssistant()).LocalDataAssistant("PMARK_DSC").Select("FLDNAME='" + _xMatrix1 + "'");
                        break;
                    case "1":
                        drX = (new DataAssistant()).LocalDataAssistant("PMARK_DSC1").Select("FLDNAME='" + _xMatrix1 + "' and PRD_NO='" + _prdNo + "'");
                        break;
                    case "2":
                        DataRow dr = (new DataAssistant()).LocalDataAssistant("PRDT").Find(new object[] { _prdNo });
                        if (dr == null)
                            return;
                        drX = (new DataAssistant()).LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + _xMatrix1 + "' and IDX1='" + dr["IDX1"].ToString() + "'");
                        break;
                }

                _htMatrix = new Hashtable();
                if (string.IsNullOrEmpty(_xMatrix2))
                {
                    for (int i = 0; i < drX.Length; i++)
                    {
                        // One-axis columns are named QTY_ plus the value, so a value "01" gives
                        // column QTY_01; save and stock code recover the value from this name.
                        string _key = "QTY_" + drX[i]["VALUE"].ToString();

                        dt.Columns.Add(new DataColumn(_key, System.Type.GetType("System.Decimal")));

                        _htMatrix[_key] = drX[i]["DSC"].ToString();
                    }
                }
                else
                {
                    DataRow drYTmp = (new DataAssistant()).LocalDataAssistant("PMARK").Find(new object[] { _xMatrix2 });
                    DataRow[] drY = null;
                    switch (drYTmp["TYPE"].ToString())
                    {
                        case "0":
                            drY = (new DataAssistant()).LocalDataAssistant("PMARK_DSC").Select("FLDNAME='" + _xMatrix2 + "'");
                            break;
                        case "1":
                            drY = (new DataAssistant()).LocalDataAssistant("PMARK_DSC1").Select("FLDNAME='" + _xMatrix2 + "' and PRD_NO='" + _prdNo + "'");
                            break;
                        case "2":
                            DataRow dr = (new DataAssistant()).LocalDataAssistant("PRDT").Find(new object[] { _prdNo });
                            if (dr == null)
                                return;
                            drY = (new DataAssistant()).LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + _xMatrix2 + "' and IDX1='" + dr["IDX1"].ToString() + "'");
                            break;
                    }

                    StringBuilder _sbMatrixGroup = new StringBuilder();
                    for (int i = 0; i < drY.Length; i++)
                    {
                        if (i > 0)
                            _sbMatrixGroup.Append("\n");
                        _sbMatrixGroup.Append(drY[i]["DSC"].ToString() + "=");
                        for (int j = 0; j < drX.Length; j++)
                        {
                            // Two-axis columns are QTY_x_y, and they are grouped by y. With y
                            // values S and M and x values R and B, this makes QTY_R_S, QTY_B_S,
                            // QTY_R_M and QTY_B_M, and the group text
                            // "S-desc=QTY_R_S+QTY_B_S\nM-desc=QTY_R_M+QTY_B_M".
                            string _key = "QTY_" + drX[j]["VALUE"].ToString() + "_" + drY[i]["VALUE"].ToString();

                            if (j > 0)
                                _sbMatrixGroup.Append("+");
                            _sbMatrixGroup.Append(_key);

                            dt.Columns.Add(new DataColumn(_key, System.Type.GetType("System.Decimal")));

                            // The header holds only the first-axis description, because the group
                            // text already carries the second-axis description.
                            _htMatrix[_key] = drX[j]["DSC"].ToString();
                        }
                    }

                    _matrixGroup = _sbMatrixGroup.ToString();
                }

                if (!string.IsNullOrEmpty(_yMatrix))
                {
                    // drX is reused here for the row-axis values; the columns are already built,
                    // so replacing it changes only the rows created below.
                    DataRow drTmp = (new DataAssistant()).LocalDataAssistant("PMARK").Find(new object[] { _yMatrix });
                    switch (drTmp["TYPE"].ToString())
                    {
                        case "0":
                            drX = (new DataAssistant()).LocalDataAssistant("PMARK_DSC").Select("FLDNAME='" + _yMatrix + "'");
                            break;
                        case "1":
                            drX = (new DataAssistant()).LocalDataAssistant("PMARK_DSC1").Select("FLDNAME='" + _yMatrix + "' and PRD_NO='" + _prdNo + "'");
                            break;
                        case "2":
                            DataRow dr = (new DataAssistant()).LocalDataAssistant("PRDT").Find(new object[] { _prdNo });
                            if (dr == null)
                                return;
                            drX = (new DataAssistant()).LocalDataAssistant("PMARK_DSC2").Select("FLDNAME='" + _yMatrix + "' and IDX1='" + dr["IDX1"].ToString() + "'");
                            break;
                    }
                }

                // Cloned only after every QTY column exists, so the stock tables match MATRIX
                // column for column, and the same Moeing_No key lets stock rows be found the same
                // way.
                DataTable myDt1 = dt.Clone();
                myDt1.TableName = "MY_WH1";
                _ds.Tables.Add(myDt1);
                DataTable myDt2 = dt.Clone();
                myDt2.TableName = "MY_WH2";
                _ds.Tables.Add(myDt2);

                // Without a row axis each table gets one blank-keyed row; otherwise each gets one
                // row per row-axis value, in the same order in all three.
                if (string.IsNullOrEmpty(_yMatrix))
                {
                    DataRow drNew = dt.NewRow();
                    drNew["Moeing_No"] = "";
                    drNew["Moeing_Name"] = "";
                    dt.Rows.Add(drNew);
                    DataRow drNew1 = myDt1.NewRow();
                    drNew1["Moeing_No"] = "";
                    drNew1["Moeing_Name"] = "";
                    myDt1.Rows.Add(drNew1);
                    DataRow drNew2 = myDt2.NewRow();
                    drNew2["Moeing_No"] = "";
                    drNew2["Moeing_Name"] = "";
                    myDt2.Rows.Add(drNew2);
                }
                else
                {
                    for (int i = 0; i < drX.Length; i++)
                    {
                        DataRow drNew = dt.NewRow();
                        drNew["Moeing_No"] = drX[i]["VALUE"];
                        drNew["Moeing_Name"] = drX[i]["DSC"];
                        dt.Rows.Add(drNew);
                        DataRow drNew1 = myDt1.NewRow();
                        drNew1["Moeing_No"] = drX[i]["VALUE"];
                        drNew1["Moeing_Name"] = drX[i]["DSC"];
                        myDt1.Rows.Add(drNew1);
                        DataRow drNew2 = myDt2.NewRow();
                        drNew2["Moeing_No"] = drX[i]["VALUE"];
                        drNew2["Moeing_Name"] = drX[i]["DSC"];
                        myDt2.Rows.Add(drNew2);
                    }
                }

                // Collects every body line of the same matrix item, meaning all variants entered
                // for this product line.
                DataRow[] drBodyX = _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].Select(_matrixItmFieldName + "=" + _matrixCurrentRow[_matrixItmFieldName].ToString());
                for (int i = 0; i < drBodyX.Length; i++)
                {
                    string _where = string.Empty;
                    if (!string.IsNullOrEmpty(_yMatrix))
                        _where = "Moeing_No='" + drBodyX[i][_yMatrix].ToString() + "'";

                    DataRow[] drMy = dt.Select(_where);
                    if (drMy.Length > 0)
                    {
                        if (string.IsNullOrEmpty(_xMatrix2))
                        {
                            // Products for which IsPrdtUT2 is true show the second quantity field
                            // when one is configured; other products show the main quantity.
                            if (!string.IsNullOrEmpty(_qty1FieldName) && CommonHelper.IsPrdtUT2(_prdNo, "1"))
                                drMy[0]["QTY_" + drBodyX[i][_xMatrix1].ToString()] = drBodyX[i][_qty1FieldName];
                            else
                                drMy[0]["QTY_" + drBodyX[i][_xMatrix1].ToString()] = drBodyX[i][_qtyFieldName];
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(_qty1FieldName) && CommonHelper.IsPrdtUT2(_prdNo, "1"))
                                drMy[0]["QTY_" + drBodyX[i][_xMatrix1].ToString() + "_" + drBodyX[i][_xMatrix2].ToString()] = drBodyX[i][_qty1FieldName];
                            else
                                drMy[0]["QTY_" + drBodyX[i][_xMatrix1].ToString() + "_" + drBodyX[i][_xMatrix2].ToString()] = drBodyX[i][_qtyFieldName];
                        }
                    }
                }

                if (!string.IsNullOrEmpty(_matrixGroup))
                    cDataGrid1.GroupFields = _matrixGroup;
                // Moeing_No is always hidden. Moeing_Name is hidden too when there is no row axis,
                // because its single row has an empty name.
                cDataGrid1.HideFields = "Moeing_No";
                if (string.IsNullOrEmpty(_yMatrix))
                    cDataGrid1.HideFields += "\nMoeing_Name";
                cDataGrid1.DataMember = "MATRIX";
                cDataGrid1.RefreshDBGrid(_ds);
                cDataGrid1.AllowNew(false);
                cDataGrid1.AllowDelete(false);
                // Passing true only shows the total and writes nothing back to the current row.
                SumQty(true);
            }
            else
            {
                this.lblQtyCount.Text = ResourceHelper.ResourceManager["INV.DRPYD.TOTAL_QTY"] + ":0";
            }

            // Runs on both branches, so the stock panels are refilled for the new product or
            // cleared when there is none.
            cbShowWh_CheckedChanged(null, null);
        }

        /// <summary>
        /// Shared AfterRefresh handler of all three grids; styles the columns of whichever table
        /// the sending grid is bound to.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid _dcGrid = sender as CDataGrid;
            if (!string.IsNullOrEmpty(_dcGrid.DataMember) && _ds.Tables.Contains(_dcGrid.DataMember))
            {
                CGridTextBoxColumn _grid = null;
                foreach (DataColumn col in _ds.Tables[_dcGrid.DataMember].Columns)
                {
                    try
                    {
                        // A column without a style throws or yields null, and is then skipped.
                        _grid = (CGridTextBoxColumn)_dcGrid.DBGridTableStyle.GridColumnStyles[col.ColumnName];
                    }
                    catch
                    {
                        _grid = null;
                    }

                    if (_grid != null)
                    {
                        if (col.ColumnName == "Moeing_Name")
                        {
                            // The row-name column gets a blank header and is read-only, so only
                            // the quantity cells can be edited.
                            _grid.HeaderText = " ";
                            _grid.ReadOnly = true;
                        }
                        else if (col.ColumnName != "Moeing_No")
                        {
                            _grid.HeaderText = _htMatrix[col.ColumnName].ToString();

                            if (!_dcGrid.ReadOnly)
                                _grid.ExitCell += new ColumnEventHandler(_dcGrid_ExitCell);
                        }

                        // All quantity columns, in every grid, use the system quantity decimal
                        // places, for example "N2" for 2 places.
                        _grid.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
                    }
                }
            }
        }

        private void _dcGrid_ExitCell(object sender, CColumnEventArgs e)
        {
            // Acts only when the text changed, so simply tabbing through a cell does not recount.
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                decimal _qty = 0;
                if (!string.IsNullOrEmpty(e.ExitValue.ToString()))
                    _qty = System.Convert.ToDecimal(e.ExitValue);

                // A zero or emptied cell is stored as DBNull, so it shows blank and the save loop
                // treats it as zero, which deletes the body line or adds none.
                if (_qty == 0)
                {
                    // The row is reached through the currency manager of the main grid's table,
                    // which is the row the user just left.
                    CurrencyManager _manager = this.BindingContext[_ds, cDataGrid1.DataMember] as CurrencyManager;
                    DataRowView _drv = _manager.Current as DataRowView;
                    _drv[e.ColumnName] = DBNull.Value;
                }

                this.SumQty();
            }
        }

        /// <summary>
        /// Adds every non-blank QTY column of every grid row. For example, cells 3 and 1.5 with 2
        /// quantity decimals give the label text ":4.50".
        /// </summary>
        private void SumQty()
        {
            decimal _qtyTemp = 0;
            foreach (DataRow dr in _ds.Tables[cDataGrid1.TableID].Rows)
            {
                foreach (DataColumn dc in _ds.Tables[cDataGrid1.TableID].Columns)
                {
                    if (dc.ColumnName.StartsWith("QTY") && !string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                        _qtyTemp += Convert.ToDecimal(dr[dc.ColumnName]);
                }
            }
            this.lblQtyCount.Text = ResourceHelper.ResourceManager["INV.DRPYD.TOTAL_QTY"] + ":" + _qtyTemp.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
        }
        /// <summary>
        /// Totals the body lines of this matrix item from the document itself rather than from the
        /// grid. When isShowTotal is false, it writes the quantity and extra sums onto the current
        /// row, then refreshes the grid label.
        /// </summary>
        private void SumQty(bool isShowTotal)
        {
            decimal _qtyTemp = 0;
            decimal _qty1Temp = 0;
            decimal[] _sumTemp = new decimal[0];
            if (_sumFieldName != null && _sumFieldName.Length > 0)
            {
                _sumTemp = new decimal[_sumFieldName.Length];
                for (int i = 0; i < _sumFieldName.Length; i++)
                    _sumTemp[i] = 0;
            }
            // Blank fields count as zero, and each extra sum field is added to its own total by
            // index.
            foreach (DataRow dr in _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].Select(_matrixItmFieldName + "=" + _matrixCurrentRow[_matrixItmFieldName].ToString()))
            {
                if (!string.IsNullOrEmpty(dr[_qtyFieldName].ToString()))
                    _qtyTemp += Convert.ToDecimal(dr[_qtyFieldName]);

                if (!string.IsNullOrEmpty(_qty1FieldName) && !string.IsNullOrEmpty(dr[_qty1FieldName].ToString()))
                    _qty1Temp += Convert.ToDecimal(dr[_qty1FieldName]);

                for (int i = 0; i < _sumTemp.Length; i++)
                {
                    if (!string.IsNullOrEmpty(dr[_sumFieldName[i]].ToString()))
                        _sumTemp[i] += Convert.ToDecimal(dr[_sumFieldName[i]]);
                }
            }

            if (!isShowTotal)
            {
                _matrixCurrentRow[_qtyFieldName] = _qtyTemp;
                for (int i = 0; i < _sumTemp.Length; i++)
                    _matrixCurrentRow[_sumFieldName[i]] = _sumTemp[i];
            }

            SumQty();
        }

        /// <summary>
        /// Writes each QTY_ cell back to the body table and leaves no line for a blank or zero
        /// cell. The totals, and the notice to the host, follow only after every cell is handled.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in _ds.Tables["MATRIX"].Select())
            {
                foreach (DataColumn dc in _ds.Tables["MATRIX"].Columns)
                {
                    if (dc.ColumnName.StartsWith("QTY_"))
                    {
                        decimal _qty = 0;
                        if (!string.IsNullOrEmpty(dr[dc.ColumnName].ToString()))
                            _qty = System.Convert.ToDecimal(dr[dc.ColumnName]);

                        // Splitting the column name recovers the axis values: QTY_R_S gives parts
                        // {QTY, R, S}, where R belongs to the first axis and S to the second.
                        string[] _fValue = dc.ColumnName.Split('_');
                        // The filter matches the same matrix item and the same variant values, so
                        // at most one existing line is expected and only the first match is used.
                        string _where = _matrixItmFieldName + "=" + _matrixCurrentRow[_matrixItmFieldName].ToString() + " and " + _xMatrix1 + "='" + _fValue[1] + "'";
                        if (!string.IsNullOrEmpty(_xMatrix2))
                            _where += " and " + _xMatrix2 + "='" + _fValue[2] + "'";
                        if (!string.IsNullOrEmpty(_yMatrix))
                            _where += " and " + _yMatrix + "='" + dr["Moeing_No"].ToString() + "'";
                        DataRow[] _drBody = _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].Select(_where);
                        if (_drBody.Length > 0)
                        {
                            if (_qty == 0)
                            {
                                // Deletes the line and shifts every later item number down by one
                                // so the numbering stays continuous; deleting item 3 of 5 turns
                                // items 4 and 5 into 3 and 4.
                                string _tempItm = _drBody[0][_bodyItmFieldName].ToString();
                                _drBody[0].Delete();
                                foreach (DataRow dr2 in _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].Select(_bodyItmFieldName + ">" + _tempItm, _bodyItmFieldName))
                                {
                                    dr2[_bodyItmFieldName] = Convert.ToInt32(dr2[_bodyItmFieldName]) - 1;
                                }
                            }
                            else
                                _drBody[0][_qtyFieldName] = _qty;
                        }
                        else if (_qty != 0)
                        {
                            // A new line takes the next item number, counted from Select(), which
                            // skips deleted rows. It takes the cell quantity and copies every
                            // other shared, writable, non-autoincrement column from the current
                            // row.
                            DataRow _newRow = _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].NewRow();
                            foreach (DataColumn dc2 in _matrixCurrentRow.Table.Columns)
                            {
                                if (dc2.ColumnName == _bodyItmFieldName)
                                    _newRow[dc2.ColumnName] = _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].Select().Length + 1;
                                else if (dc2.ColumnName == _qtyFieldName)
                                    _newRow[dc2.ColumnName] = _qty;
                                else if (_newRow.Table.Columns.Contains(dc2.ColumnName) && !_newRow.Table.Columns[dc2.ColumnName].AutoIncrement && !_newRow.Table.Columns[dc2.ColumnName].ReadOnly)
                                    _newRow[dc2.ColumnName] = _matrixCurrentRow[dc2.ColumnName];
                            }
                            // The variant values are then set from the column name and row key,
                            // overwriting what was copied from the current row.
                            _newRow[_xMatrix1] = _fValue[1];
                            if (!string.IsNullOrEmpty(_xMatrix2))
                                _newRow[_xMatrix2] = _fValue[2];
                            if (!string.IsNullOrEmpty(_yMatrix))
                                _newRow[_yMatrix] = dr["Moeing_No"].ToString();

                            // Called on the still-detached row, before it joins the body table.
                            PMarkHelper.UpdatePrd_Mark(_newRow);
                            
                            _matrixCurrentRow.Table.DataSet.Tables[_bodyTableName].Rows.Add(_newRow);
                        }
                    }
                }
            }

            // Passing false writes the new totals onto the current row before the host is told.
            SumQty(false);

            Control _parent = this.ParentKey;
            // Walks up from ParentKey to the first CUserControl; when none is found, nothing is
            // notified.
            while (!(_parent is CUserControl || _parent == null))
            {
                _parent = _parent.Parent;
            }
            if (_parent != null)
            {
                (_parent as CUserControl).MatrixQtyChanged();
            }
        }

        /// <summary>
        /// Saves first, then moves focus to the document grid.
        /// </summary>
        private void btnOKAdd_Click(object sender, EventArgs e)
        {
            this.btnOK_Click(sender, e);

            if (_parentDataGrid != null)
            {
                _parentDataGrid.Focus();
                // When the edit table has exactly one row, a new row is added through the binding
                // context. The current cell is then moved to column 0 of whatever position the
                // binding context holds, and all assistant forms are closed.
                if ((ParentKey as CBaseKEY).EditDataSet.Tables[_parentDataGrid.TableID].Rows.Count == 1)
                {
                    this.BindingContext[(ParentKey as CBaseKEY).EditDataSet, _parentDataGrid.DataMember].AddNew();
                }
                _parentDataGrid.CurrentCell = new DataGridCell(this.BindingContext[(ParentKey as CBaseKEY).EditDataSet, _parentDataGrid.DataMember].Position, 0);
                
                ParentKey.CloseAllAssistantForm();
            }
        }

        /// <summary>
        /// Handles all three checkboxes, and BindingMatrix also calls it. It sizes the stock panel,
        /// and when the matrix is built and the panel is shown, it reloads both stock tables.
        /// </summary>
        private void cbShowWh_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowWh1.Checked || cbShowWh2.Checked)
            {
                cPanel1.Visible = true;

                this.cTabControl1.Visible = cbShowWh1.Checked;
                this.cTabControl2.Visible = cbShowWh2.Checked;
                // The panel height is the sum of the visible tabs, and the second tab sits right
                // under the first or at the top. With two 150-pixel tabs, the panel is 300 high
                // and the second tab starts at 150.
                int _panelHeight = 0;
                if (cTabControl1.Visible)
                    _panelHeight += cTabControl1.Height;
                if (cTabControl2.Visible)
                {
                    _panelHeight += cTabControl2.Height;
                    if (cTabControl1.Visible)
                        cTabControl2.Location = new Point(cTabControl2.Location.X, cTabControl1.Height);
                    else
                        cTabControl2.Location = new Point(cTabControl2.Location.X, 0);
                }

                cPanel1.Height = _panelHeight;
            }
            else
            {
                cPanel1.Visible = false;
            }

            if (btnOK.Enabled && cPanel1.Visible)
            {
                Dictionary<string, object> paras = new Dictionary<string, object>();
                // Queries stock for this product, the line's warehouse and the bill date. CHK_WH
                // follows the sub-item checkbox, so toggling it also reloads stock.
                paras["PRDTASSTPAGE"] = "";
                paras["PRD_NO"] = _matrixCurrentRow[_prdNoFieldName].ToString();
                paras["PRD_MARK"] = "";
                paras["WH"] = _matrixCurrentRow[_whNoFieldName].ToString();
                paras["DATETIME"] = _billDate;
                paras["LISTTYPE"] = "0";
                paras["CHK_WH"] = cbHasSub.Checked;

                PriratecDataSet myDS = CDataSetDataManager.GetDataSet("PrdtAsst.rem", paras);
                PMarkHelper.CreatePMarkForReport(myDS);

                // Stock cells are cleared before filling, because the loop below adds to existing
                // values and would otherwise pile up across reloads.
                DataTable myDt1 = _ds.Tables["MY_WH1"];
                foreach (DataRow dr in myDt1.Rows)
                {
                    foreach (DataColumn dc in myDt1.Columns)
                    {
                        if (dc.ColumnName.StartsWith("QTY"))
                            dr[dc.ColumnName] = DBNull.Value;
                    }
                }
                DataTable myDt2 = _ds.Tables["MY_WH2"];
                foreach (DataRow dr in myDt2.Rows)
                {
                    foreach (DataColumn dc in myDt2.Columns)
                    {
                        if (dc.ColumnName.StartsWith("QTY"))
                            dr[dc.ColumnName] = DBNull.Value;
                    }
                }

                decimal _qty1 = 0;
                decimal _qty2 = 0;
                foreach (DataRow dr in myDS.Tables["STOREINFO"].Rows)
                {
                    // Stock rows without a first-axis value are ignored. For two axes, rows
                    // without a second-axis value are also skipped.
                    if (!string.IsNullOrEmpty(dr[_xMatrix1].ToString()))
                    {
                        string _where = string.Empty;
                        if (!string.IsNullOrEmpty(_yMatrix))
                            _where = "Moeing_No='" + dr[_yMatrix].ToString() + "'";

                        string _key = "QTY_" + dr[_xMatrix1].ToString();
                        if (!string.IsNullOrEmpty(_xMatrix2))
                        {
                            if (string.IsNullOrEmpty(dr[_xMatrix2].ToString()))
                                continue;
                            _key += "_" + dr[_xMatrix2].ToString();
                        }

                        #region 修正bug 136584
                        // A stock row counts only when every PMARK field other than the three axis
                        // fields is blank. Stock split by a mark that the matrix does not show is
                        // left out. STOREINFO must have a column for every PMARK field name.
                        bool _result = true;
                        DataRow[] tempDrs = new DataAssistant().LocalDataAssistant("PMARK").Select("");
                        foreach (DataRow _dr in tempDrs)
                        {
                            if (_dr["FLDNAME"].ToString() != _xMatrix1 && _dr["FLDNAME"].ToString() != _xMatrix2 && _dr["FLDNAME"].ToString() != _yMatrix)
                            {
                                if (!string.IsNullOrEmpty(dr[_dr["FLDNAME"].ToString()].ToString().Trim()))
                                {
                                    _result = false;
                                    break;
                                }
                            }
                        }
                        #endregion

                        if (_result)
                        {
                            // VALID_QTY goes to MY_WH1. Several stock rows can map to the same
                            // cell, so values are added together, and zero values are skipped so
                            // those cells stay blank.
                            DataRow[] drMy1 = myDt1.Select(_where);
                            if (drMy1.Length > 0)
                            {
                                decimal _myQty = 0;
                                if (!string.IsNullOrEmpty(dr["VALID_QTY"].ToString()))
                                    _myQty = Convert.ToDecimal(dr["VALID_QTY"]);
                                if (_myQty != 0)
                                {
                                    if (string.IsNullOrEmpty(drMy1[0][_key].ToString()))
                                        drMy1[0][_key] = _myQty;
                                    else
                                        drMy1[0][_key] = Convert.ToDecimal(drMy1[0][_key]) + _myQty;

                                    _qty1 += _myQty;
                                }
                            }

                            // FACT_QTY fills MY_WH2 in the same way, with its own running total.
                            DataRow[] drMy2 = myDt2.Select(_where);
                            if (drMy2.Length > 0)
                            {
                                decimal _myQty = 0;
                                if (!string.IsNullOrEmpty(dr["FACT_QTY"].ToString()))
                                    _myQty = Convert.ToDecimal(dr["FACT_QTY"]);
                                if (_myQty != 0)
                                {
                                    if (string.IsNullOrEmpty(drMy2[0][_key].ToString()))
                                        drMy2[0][_key] = _myQty;
                                    else
                                        drMy2[0][_key] = Convert.ToDecimal(drMy2[0][_key]) + _myQty;

                                    _qty2 += _myQty;
                                }
                            }
                        }
                    }
                }

                // Both stock grids get the same grouping and hidden columns as the main grid, so
                // cells line up with it; they are made read-only after binding.
                if (!string.IsNullOrEmpty(_matrixGroup))
                    cDataGrid2.GroupFields = _matrixGroup;
                cDataGrid2.HideFields = "Moeing_No";
                if (string.IsNullOrEmpty(_yMatrix))
                    cDataGrid2.HideFields += "\nMoeing_Name";
                cDataGrid2.DataMember = "MY_WH1";
                cDataGrid2.RefreshDBGrid(_ds);
                cDataGrid2.ReadOnly = true;

                lblWhQtyCount1.Text = ResourceHelper.ResourceManager["INV.DRPYD.TOTAL_QTY"] + ":" + _qty1.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);


                if (!string.IsNullOrEmpty(_matrixGroup))
                    cDataGrid3.GroupFields = _matrixGroup;
                cDataGrid3.HideFields = "Moeing_No";
                if (string.IsNullOrEmpty(_yMatrix))
                    cDataGrid3.HideFields += "\nMoeing_Name";
                cDataGrid3.DataMember = "MY_WH2";
                cDataGrid3.RefreshDBGrid(_ds);
                cDataGrid3.ReadOnly = true;

                lblWhQtyCount2.Text = ResourceHelper.ResourceManager["INV.DRPYD.TOTAL_QTY"] + ":" + _qty2.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);

            }
            else
            {
                // With no matrix or no visible panel, the stock grids are unbound and both totals
                // are shown as zero.
                cDataGrid2.DataSource = null;
                cDataGrid2.DataMember = string.Empty;
                cDataGrid3.DataSource = null;
                cDataGrid3.DataMember = string.Empty;

                lblWhQtyCount1.Text = ResourceHelper.ResourceManager["INV.DRPYD.TOTAL_QTY"] + ":0";
                lblWhQtyCount2.Text = ResourceHelper.ResourceManager["INV.DRPYD.TOTAL_QTY"] + ":0";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the main grid and its buttons sit in cPanel2, and the two stock tabs
        /// sit in cPanel1. All three grids share one AfterRefresh handler, and all three checkboxes
        /// share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMMatrix));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cTabControl2 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cDataGrid3 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.lblWhQtyCount2 = new Priratec.Windows.Forms.CLabel();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cDataGrid2 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.lblWhQtyCount1 = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnOKAdd = new Priratec.Windows.Forms.CButtonXP();
            this.cbShowWh1 = new Priratec.Windows.Forms.CCheckBox();
            this.cbHasSub = new Priratec.Windows.Forms.CCheckBox();
            this.cbShowWh2 = new Priratec.Windows.Forms.CCheckBox();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.lblQtyCount = new Priratec.Windows.Forms.CLabel();
            this.palMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cTabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid3)).BeginInit();
            this.cPanel5.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.cPanel4.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.cPanel2);
            this.palMain.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cTabControl2);
            this.cPanel1.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cTabControl2
            // 
            this.cTabControl2.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.cTabControl2, "cTabControl2");
            this.cTabControl2.Name = "cTabControl2";
            this.cTabControl2.SelectedIndex = 0;
            this.cTabControl2.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cDataGrid3);
            this.tabPage2.Controls.Add(this.cPanel5);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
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
            resources.ApplyResources(this.cDataGrid3, "cDataGrid3");
            this.cDataGrid3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid3.InCellAutoComplete = false;
            this.cDataGrid3.InitWidth = true;
            this.cDataGrid3.Name = "cDataGrid3";
            this.cDataGrid3.RowHeaderWidth = 44;
            this.cDataGrid3.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.lblWhQtyCount2);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // lblWhQtyCount2
            // 
            resources.ApplyResources(this.lblWhQtyCount2, "lblWhQtyCount2");
            this.lblWhQtyCount2.BorderColor = System.Drawing.Color.Empty;
            this.lblWhQtyCount2.Name = "lblWhQtyCount2";
            this.lblWhQtyCount2.UseCompatibleTextRendering = true;
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cDataGrid2);
            this.tabPage1.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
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
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.lblWhQtyCount1);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // lblWhQtyCount1
            // 
            resources.ApplyResources(this.lblWhQtyCount1, "lblWhQtyCount1");
            this.lblWhQtyCount1.BorderColor = System.Drawing.Color.Empty;
            this.lblWhQtyCount1.Name = "lblWhQtyCount1";
            this.lblWhQtyCount1.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cDataGrid1);
            this.cPanel2.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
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
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnOKAdd);
            this.cPanel3.Controls.Add(this.cbShowWh1);
            this.cPanel3.Controls.Add(this.cbHasSub);
            this.cPanel3.Controls.Add(this.cbShowWh2);
            this.cPanel3.Controls.Add(this.btnOK);
            this.cPanel3.Controls.Add(this.lblQtyCount);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // btnOKAdd
            // 
            this.btnOKAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOKAdd, "btnOKAdd");
            this.btnOKAdd.Name = "btnOKAdd";
            this.btnOKAdd.UseVisualStyleBackColor = true;
            this.btnOKAdd.Click += new System.EventHandler(this.btnOKAdd_Click);
            // 
            // cbShowWh1
            // 
            resources.ApplyResources(this.cbShowWh1, "cbShowWh1");
            this.cbShowWh1.Name = "cbShowWh1";
            this.cbShowWh1.UseCompatibleTextRendering = true;
            this.cbShowWh1.UseVisualStyleBackColor = true;
            this.cbShowWh1.CheckedChanged += new System.EventHandler(this.cbShowWh_CheckedChanged);
            // 
            // cbHasSub
            // 
            resources.ApplyResources(this.cbHasSub, "cbHasSub");
            this.cbHasSub.Name = "cbHasSub";
            this.cbHasSub.UseCompatibleTextRendering = true;
            this.cbHasSub.UseVisualStyleBackColor = true;
            this.cbHasSub.CheckedChanged += new System.EventHandler(this.cbShowWh_CheckedChanged);
            // 
            // cbShowWh2
            // 
            resources.ApplyResources(this.cbShowWh2, "cbShowWh2");
            this.cbShowWh2.Name = "cbShowWh2";
            this.cbShowWh2.UseCompatibleTextRendering = true;
            this.cbShowWh2.UseVisualStyleBackColor = true;
            this.cbShowWh2.CheckedChanged += new System.EventHandler(this.cbShowWh_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblQtyCount
            // 
            resources.ApplyResources(this.lblQtyCount, "lblQtyCount");
            this.lblQtyCount.BorderColor = System.Drawing.Color.Empty;
            this.lblQtyCount.Name = "lblQtyCount";
            this.lblQtyCount.UseCompatibleTextRendering = true;
            // 
            // CMMatrix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMMatrix";
            this.Load += new System.EventHandler(this.CMMatrix_Load);
            this.palMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cTabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid3)).EndInit();
            this.cPanel5.ResumeLayout(false);
            this.cPanel5.PerformLayout();
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.cPanel4.ResumeLayout(false);
            this.cPanel4.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
