/*
 * Searches the rows of a CDataGrid for the previous or next row whose value in a chosen column
 * meets the criteria typed in, and selects that row. The constructor finds the schema table from
 * the grid's DataView or DataSet source. Load fills the column combo from the grid's valid column
 * styles. Each change of column switches between the text and date editors and sets the text
 * editors' input type from the schema column type. The Prev and Next handlers clear the grid's
 * selection, pick a start row from the current row, and walk the bound DataView, testing each cell
 * string with IsReach against whichever editor set is visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CDataGridFindForm.
    /// </summary>
    public partial class CDataGridFindForm : CForm
    {
        #region 属性

        /// <summary>
        /// Schema table whose column types decide which editors show. It stays null when the grid's
        /// source is neither a DataView nor a DataSet, and then a change of column leaves the
        /// editors as they are.
        /// </summary>
        private DataTable dtStruct;
        private CDataGrid grid;
        /// <summary>
        /// Column list behind cboColumn. Text is the header that is shown and Value is the column
        /// name that is searched. It is built on the first Load.
        /// </summary>
        private DataTable dtCombo;


        #endregion

        #region 构造函式

        /// <summary>
        /// 构造函式
        /// </summary>
        /// <param name="grid">字段列表</param>
        public CDataGridFindForm(CDataGrid grid)
        {
            this.InitializeComponent();
            this.grid = grid;
            if (this.grid.DataSource != null)
            {
                // A DataView source gives its underlying table, and a DataSet source gives the
                // table named by the grid's TableID; any other source leaves dtStruct null.
                if (this.grid.DataSource is DataView)
                {
                    DataView dv = (DataView)this.grid.DataSource;
                    this.dtStruct = dv.Table;
                }

                if (this.grid.DataSource is DataSet)
                {
                    this.dtStruct = (this.grid.DataSource as DataSet).Tables[this.grid.TableID];
                }
            }
        }

        #endregion

        #region 响应函式

        private void FilterForm_Load(object sender, System.EventArgs e)
        {
            // Captions come from the resource manager at load time and replace the designer text.
            this.Text = CResourceManager.GetValue("CDBFILTERFORM.FORMTEXT"); // "筛选";
            lblColumn.Text = CResourceManager.GetValue("CDBFILTERFORM.COLUMNTEXT"); // "栏 位";
            lblContain.Text = CResourceManager.GetValue("CDBFILTERFORM.CONTIANTEXT"); // "包含值";
            lblArrange.Text = CResourceManager.GetValue("CDBFILTERFORM.ARRANGETEXT"); // "起止范围";

            // The list is built only while dtCombo is null, so a second Load of the same form does
            // not add the columns again.
            if (this.dtCombo == null)
            {
                this.dtCombo = new DataTable("ComboBoxTable");
                DataColumn dcText = new DataColumn("Text", System.Type.GetType("System.String"));
                DataColumn dcValue = new DataColumn("Value", System.Type.GetType("System.String"));
                this.dtCombo.Columns.Add(dcText);
                this.dtCombo.Columns.Add(dcValue);
                // Value is the primary key, so two valid column styles with the same ColumnName
                // would make Rows.Add fail.
                this.dtCombo.PrimaryKey = new DataColumn[] { this.dtCombo.Columns["Value"] };

                if (this.grid != null)
                {
                    for (int i = 0; i < this.grid.ColumnStylesInfo.Count; i++)
                    {
                        CColumnStyleInfo csi = this.grid.ColumnStylesInfo[i];
                        // Only styles that are valid and have a ColumnStyle can be searched.
                        if (csi.IsValid && csi.ColumnStyle != null)
                        {
                            this.dtCombo.Rows.Add(new object[] { csi.HeaderText, csi.ColumnName });
                        }
                    }
                }

                this.cboColumn.DataSource = this.dtCombo;
                this.cboColumn.DisplayMember = "Text";
                this.cboColumn.ValueMember = "Value";
                // The handler is attached only after DisplayMember and ValueMember are set, so it
                // reads SelectedValue only once it maps to a column name.
                this.cboColumn.SelectedIndexChanged += new System.EventHandler(this.cboColumn_SelectedIndexChanged);
                // This call makes the editors match the first listed column before the user picks
                // anything.
                this.cboColumn_SelectedIndexChanged(null, null);
            }

            // Focus goes to whichever contain editor the column type left visible.
            if (this.txtContain.Visible)
            {
                this.txtContain.Focus();
                this.txtContain.Select();
            }
            else
            {
                this.dtContain.Focus();
                this.dtContain.Select();
            }
        }


        private void cboColumn_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no schema table the editors stay in their designer state, with the text boxes
            // shown and the date boxes hidden, and nothing is cleared.
            if (this.dtStruct != null)
            {
                try
                {
                    // SelectedValue is the column name from dtCombo. A null selection, or a name
                    // missing from the schema, throws here, and the catch falls back to free text
                    // input.
                    string value = this.cboColumn.SelectedValue.ToString();
                    System.Type type = this.dtStruct.Columns[value].DataType;
                    // DateTime columns show the three date editors, and every other type shows the
                    // three text boxes.
                    this.txtENDValue.Visible = (type != typeof(System.DateTime));
                    this.txtSTTValue.Visible = (type != typeof(System.DateTime));
                    this.txtContain.Visible = (type != typeof(System.DateTime));
                    this.dtENDValue.Visible = (type == typeof(System.DateTime));
                    this.dtSTTValue.Visible = (type == typeof(System.DateTime));
                    this.dtContain.Visible = (type == typeof(System.DateTime));
                    // Only decimal, the signed and unsigned 16, 32 and 64 bit integers, and string
                    // set a TextDataType. Other types, such as double or bool, keep the type set
                    // for the previous column.
                    if (type == typeof(decimal))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTDecimal;
                        this.txtSTTValue.TextDataType = EDataType.DTDecimal;
                        this.txtContain.TextDataType = EDataType.DTDecimal;
                    }
                    else if (type == typeof(short))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTInt16;
                        this.txtSTTValue.TextDataType = EDataType.DTInt16;
                        this.txtContain.TextDataType = EDataType.DTInt16;
                    }
                    else if (type == typeof(int))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTInt32;
                        this.txtSTTValue.TextDataType = EDataType.DTInt32;
                        this.txtContain.TextDataType = EDataType.DTInt32;
                    }
                    else if (type == typeof(long))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTInt64;
                        this.txtSTTValue.TextDataType = EDataType.DTInt64;
                        this.txtContain.TextDataType = EDataType.DTInt64;
                    }
                    else if (type == typeof(ushort))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTUInt16;
                        this.txtSTTValue.TextDataType = EDataType.DTUInt16;
                        this.txtContain.TextDataType = EDataType.DTUInt16;
                    }
                    else if (type == typeof(uint))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTUInt32;
                        this.txtSTTValue.TextDataType = EDataType.DTUInt32;
                        this.txtContain.TextDataType = EDataType.DTUInt32;
                    }
                    else if (type == typeof(ulong))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTUInt64;
                        this.txtSTTValue.TextDataType = EDataType.DTUInt64;
                        this.txtContain.TextDataType = EDataType.DTUInt64;
                    }
                    else if (type == typeof(string))
                    {
                        this.txtENDValue.TextDataType = EDataType.DTText;
                        this.txtSTTValue.TextDataType = EDataType.DTText;
                        this.txtContain.TextDataType = EDataType.DTText;
                    }
                }
                catch
                {
                    // On any failure the text boxes accept free text, and their visibility keeps
                    // whatever was last set.
                    this.txtENDValue.TextDataType = EDataType.DTText;
                    this.txtSTTValue.TextDataType = EDataType.DTText;
                    this.txtContain.TextDataType = EDataType.DTText;
                }

                // All six criteria are cleared on every column change, so values typed for one
                // column are not tested against another.
                this.txtContain.Text = string.Empty;
                this.txtSTTValue.Text = string.Empty;
                this.txtENDValue.Text = string.Empty;
                this.dtENDValue.Text = string.Empty;
                this.dtSTTValue.Text = string.Empty;
                this.dtContain.Text = string.Empty;
            }
        }

        /// <summary>
        /// Searches backward from just above the current row, or from the last row when nothing is
        /// selected, and selects the first match.
        /// </summary>
        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            CurrencyManager rmSource;
            // The CurrencyManager is looked up in this form's BindingContext with the grid's
            // DataSource and, when set, its DataMember. Its List supplies the rows whose indexes
            // the loops pass to the grid.
            if (this.grid.DataMember.Trim() == string.Empty)
            {
                rmSource = (CurrencyManager)this.BindingContext[(this.grid.DataSource)];
            }
            else
            {
                rmSource = (CurrencyManager)this.BindingContext[(this.grid.DataSource), (this.grid.DataMember)];
            }

            DataView dv = rmSource.List as DataView;

            string bindPath = this.cboColumn.SelectedValue.ToString();
            bool isSelectRow = false;
            //先將所有已選取中的筆數Uncheck
            for (int i = 0; i < dv.Count; i++)
            {
                // A selected row, such as the previous match, means the search goes on from the
                // current row. With no selection it starts at the end.
                if (this.grid.IsSelected(i))
                {
                    isSelectRow = true;
                }
                this.grid.UnSelect(i);
            }

            bool isFind = false;
            int primaryKeyRow;
            if (isSelectRow)
            {
                // Example: current row 5 starts the scan at 4. Current row 0 gives -1, which is
                // raised to 0 below, so row 0 is tested again.
                primaryKeyRow = this.grid.CurrentRowIndex - 1;
            }
            else
            {
                primaryKeyRow = dv.Count - 1;
            }

            if (primaryKeyRow < 0)
            {
                primaryKeyRow = 0;
            }

            // Math.Min keeps the start inside the view. With an empty view it yields -1 and the
            // loop does not run, so the not found message shows. The scan does not wrap past row
            // 0.
            for (int i = Math.Min(primaryKeyRow, dv.Count - 1); i >= 0; i--)
            {
                if (isFind == false)
                {
                    // The cell is turned into a string with ToString, so DBNull becomes an empty
                    // string before matching.
                    if (this.IsReach(dv[i][bindPath].ToString()) == true)
                    {
                        this.grid.Select(i);
                        // Moving CurrentRowIndex to the match makes it the start point for the
                        // next click.
                        this.grid.CurrentRowIndex = i;
                        isFind = true;
                        break;
                    }
                }
            }

            if (!isFind)
            {
                CMessageBox.Show(CResourceManager.GetValue("CDBFILTERFORM.RECORDNOTFOUND"));
            }
        }

        /// <summary>
        /// Scans forward in the same way as btnPrev_Click. It starts from the row after the current
        /// one when something is selected, and otherwise from row 0.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            CurrencyManager cm;
            if (this.grid.DataMember.Trim() == string.Empty)
            {
                cm = (CurrencyManager)this.BindingContext[(this.grid.DataSource)];
            }
            else
            {
                cm = (CurrencyManager)this.BindingContext[(this.grid.DataSource), (this.grid.DataMember)];
            }
            DataView dv = cm.List as DataView;
            string path = this.cboColumn.SelectedValue.ToString();
            bool isSelectRow = false;
            //先將所有已選取中的筆數Uncheck
            for (int i = 0; i < dv.Count; i++)
            {
                if (this.grid.IsSelected(i))
                {
                    isSelectRow = true;
                }
                this.grid.UnSelect(i);
            }

            bool find = false;
            // Example: current row 3 with a selection starts at 4. If that is past the last row
            // the loop is skipped and not found shows, because the scan does not wrap to the top.
            int primaryKeyRow = isSelectRow ? this.grid.CurrentRowIndex + 1 : 0;
            for (int i = primaryKeyRow; i < dv.Count; i++)
            {
                this.grid.UnSelect(i);
                if (find == false && this.IsReach(dv[i][path].ToString()) == true)
                {
                    this.grid.Select(i);
                    this.grid.CurrentRowIndex = i;
                    find = true;
                    break;
                }
            }

            if (!find)
            {
                CMessageBox.Show(CResourceManager.GetValue("CDBFILTERFORM.RECORDNOTFOUND"));
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region 函式

        /// <summary>
        /// Tests one cell string against the criteria in the visible editor set. Every filled
        /// criterion must pass, and a row never matches when all three criteria are empty.
        /// </summary>
        private bool IsReach(string indexStr)
        {
            bool result = false;

            // 示是文本框
            if (this.txtContain.Visible)
            {
                // Starts true only when at least one of the three text criteria is filled.
                result = (!(string.IsNullOrEmpty(this.txtContain.Text) && string.IsNullOrEmpty(this.txtSTTValue.Text) && string.IsNullOrEmpty(this.txtENDValue.Text)));

                // Contain is a case-sensitive, culture-sensitive substring test on the cell text.
                if (result && !string.IsNullOrEmpty(this.txtContain.Text))
                    result = indexStr.ToString().IndexOf(this.txtContain.Text) >= 0;

                // Both bounds are exclusive. With start 10 and end 20, the value 10 fails, 15
                // passes and 20 fails.
                if (result && !string.IsNullOrEmpty(this.txtSTTValue.Text))
                    result = CompareNumber(indexStr, this.txtSTTValue.Text) > 0;

                if (result && !string.IsNullOrEmpty(this.txtENDValue.Text))
                    result = CompareNumber(indexStr, this.txtENDValue.Text) < 0;
            }
            else
            {
                // Date mode applies the same rules to the date editors' Text and compares through
                // CompareDate.
                result = (!(string.IsNullOrEmpty(this.dtContain.Text) && string.IsNullOrEmpty(this.dtSTTValue.Text) && string.IsNullOrEmpty(this.dtENDValue.Text)));

                if (result && !string.IsNullOrEmpty(this.dtContain.Text))
                    result = indexStr.ToString().IndexOf(this.dtContain.Text) >= 0;

                if (result && !string.IsNullOrEmpty(this.dtSTTValue.Text))
                    result = CompareDate(indexStr, this.dtSTTValue.Text) > 0;

                if (result && !string.IsNullOrEmpty(this.dtENDValue.Text))
                    result = CompareDate(indexStr, this.dtENDValue.Text) < 0;
            }

            return result;
        }

        /// <summary>
        /// Compares as decimals only when the text boxes are not in DTText mode and both strings
        /// parse. Otherwise it uses culture-sensitive string comparison, where "9" sorts after "10"
        /// although as numbers 9 is less. It reads txtSTTValue's type, which the column handler
        /// sets the same for all three boxes.
        /// </summary>
        private int CompareNumber(string value, string bound)
        {
            decimal x, y;
            if (this.txtSTTValue.TextDataType != EDataType.DTText && decimal.TryParse(value, out x) && decimal.TryParse(bound, out y))
                return x.CompareTo(y);
            return string.Compare(value, bound);
        }

        /// <summary>
        /// Compares as DateTime when both strings parse and as strings otherwise, so a cell that
        /// cannot be parsed is ordered by its text against the bound.
        /// </summary>
        private static int CompareDate(string value, string bound)
        {
            DateTime x, y;
            if (DateTime.TryParse(value, out x) && DateTime.TryParse(bound, out y))
                return x.CompareTo(y);
            return string.Compare(value, bound);
        }

        #endregion
    }
}
