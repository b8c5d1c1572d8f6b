/*
 * Loads the mobile field definitions for the program in _pgm, edits them and saves them through
 * CDataSetDataManager under the "Define.rem" key. InitializeData fetches two tables: TF_DEF holds
 * the base form fields and TF_DEF_M holds the mobile ones. It copies into TF_DEF_M any TF_DEF
 * field that has no mobile row yet, turning each CTRL_XML into a short control code with
 * GetCtrlType, and binds TF_DEF_M to the grid. The dataset the grid is bound to is the shared
 * state: the reorder buttons rewrite FLD_INDEX in it, btnOK_Click sends its changes, and
 * btnDefault_Click deletes every row and reseeds. The Load handler must run first, because every
 * later handler reads the grid's DataSource.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public partial class DefineEditorMobile : CForm
    {
        /// <summary>
        /// Program key given to the constructor; it is sent as the PGM parameter of the fetch and
        /// written into PGM on every seeded row.
        /// </summary>
        private string _pgm;

        public DefineEditorMobile(string pgm)
        {
            InitializeComponent();
            _pgm = pgm;
        }

        /// <summary>
        /// Reads the Type attribute of the XML's first child node and writes a code to CTRL_TYPE:
        /// ComboBox gives S, DateTimePicker gives D1, TextBox gives T, TextBox4Button gives Q and
        /// CheckBox gives L. Any other type leaves CTRL_TYPE unset.
        /// </summary>
        private void GetCtrlType(string xmlStr, DataRow _drNew)
        {
            XmlDocument _doc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the stored XML are not fetched
            // while parsing.
            _doc.XmlResolver = null;
            _doc.LoadXml(xmlStr);
            XmlNode _root = _doc.FirstChild;
            var _ctrlType = _root.Attributes["Type"].Value;
            switch (_ctrlType)
            {
                case "ComboBox":
                    _drNew["CTRL_TYPE"] = "S";
                    var _tb = "";
                    // The XPath starts with "//", so it matches the first "Atrributes" element
                    // anywhere in the document. Each child has Name and Value attributes, and if
                    // Collection appears more than once the last one wins.
                    foreach (XmlNode _xn in _root.SelectSingleNode("//Atrributes").ChildNodes)
                    {
                        string _attrName = _xn.Attributes["Name"].Value;
                        string _value = _xn.Attributes["Value"].Value;
                        if (_attrName == "Collection")
                        {
                            _tb = _value;
                        }
                    }
                    // Builds CTRL_OPT with one Item per line, using the line as both value and
                    // text. For example, "A\nB" becomes <root><Item Value="A">A</Item><Item
                    // Value="B">B</Item></root>. SecurityElement.Escape keeps characters such as &
                    // or quotes from breaking the markup.
                    var _xmlSb = new StringBuilder("<root>");
                    // Turning CRLF into LF first means a split on '\n' leaves no trailing '\r' on
                    // the items.
                    foreach (var n in _tb.Replace("\r\n", "\n").Split('\n'))
                    {
                        _xmlSb.Append(string.Format("<Item Value=\"{0}\">{0}</Item>", System.Security.SecurityElement.Escape(n)));
                    }
                    _xmlSb.Append("</root>");
                    _drNew["CTRL_OPT"] = _xmlSb.ToString();
                    break;
                case "DateTimePicker":
                    _drNew["CTRL_TYPE"] = "D1";
                    break;
                case "TextBox":
                    _drNew["CTRL_TYPE"] = "T";
                    break;
                case "TextBox4Button":
                    _drNew["CTRL_TYPE"] = "Q";
                    // For a lookup text box, the LocalDataID attribute is copied into QW_ID.
                    foreach (XmlNode _xn in _root.SelectSingleNode("//Atrributes").ChildNodes)
                    {
                        string _attrName = _xn.Attributes["Name"].Value;
                        string _value = _xn.Attributes["Value"].Value;
                        if (_attrName == "LocalDataID")
                        {
                            _drNew["QW_ID"] = _value;
                        }
                    }
                    break;
                case "CheckBox":
                    _drNew["CTRL_TYPE"] = "L";
                    break;
            }
        }

        /// <summary>
        /// Fetches with the GET_DATA_MOBILE flag. If TF_DEF_M is empty, every TF_DEF row is copied.
        /// Otherwise a row is copied only when no TF_DEF_M row has the same stripped TABLE_NAME and
        /// FLD_NAME, so existing mobile settings are kept and newly added base fields still appear.
        /// </summary>
        private void InitializeData()
        {
            PriratecDataSet _sds = CDataSetDataManager.GetDataSet("Define.rem", new Dictionary<string, object>
            {
                {"GET_DATA_MOBILE",""},
                {"PGM",_pgm}
            });
            if (_sds.Tables["TF_DEF_M"].Rows.Count == 0)
            {
                //拷贝画面基本栏位
                foreach (DataRow _dr in _sds.Tables["TF_DEF"].Rows)
                {
                    var _drNew = _sds.Tables["TF_DEF_M"].NewRow();
                    _drNew["PGM"] = _pgm;
                    // Every "_Z" in the name is removed, so "ORDER_Z" becomes "ORDER". The
                    // existence check in the other branch strips the name the same way, so both
                    // branches compare the same key.
                    _drNew["TABLE_NAME"] = _dr["TABLE_NAME"].ToString().Replace("_Z", "");
                    _drNew["FLD_NAME"] = _dr["FLD_NAME"];
                    _drNew["FLD_FLAG"] = _dr["FLD_FLAG"];
                    _drNew["FLD_INDEX"] = _dr["FLD_INDEX"];
                    GetCtrlType(_dr["CTRL_XML"].ToString(), _drNew);
                    // Any STOP_ID value other than "T", including empty, becomes "F".
                    _drNew["STOP_ID"] = _dr["STOP_ID"].ToString()=="T" ? "T" : "F";
                    // FLD_NOTNULL is the inverse of FLD_NULL. A DBNull reads as "" through
                    // ToString, so a missing FLD_NULL yields "T".
                    _drNew["FLD_NOTNULL"] = _dr["FLD_NULL"].ToString() == "T" ? "F" : "T";
                    _drNew["REM_GB"] = _dr["REM_GB"];
                    _drNew["REM_BIG5"] = _dr["REM_BIG5"];
                    _drNew["REM_ENG"] = _dr["REM_ENG"];
                    // CHK_ENABLED is likewise the inverse of FLD_READONLY.
                    _drNew["CHK_ENABLED"] = _dr["FLD_READONLY"].ToString() == "T" ? "F" : "T";
                    _sds.Tables["TF_DEF_M"].Rows.Add(_drNew);
                }
            }
            else
            {
                //拷贝画面基本栏位
                foreach (DataRow _dr in _sds.Tables["TF_DEF"].Rows)
                {
                    //判断是否存在，如果存在，则不拷贝
                    if (_sds.Tables["TF_DEF_M"].Select("TABLE_NAME='"+ _dr["TABLE_NAME"].ToString().Replace("_Z", "") + "' AND FLD_NAME='"+ _dr["FLD_NAME"] + "'").Length == 0)
                    {
                        // This copy must stay the same as the empty-table branch above; a change
                        // to one mapping has to be made in both.
                        var _drNew = _sds.Tables["TF_DEF_M"].NewRow();
                        _drNew["PGM"] = _pgm;
                        _drNew["TABLE_NAME"] = _dr["TABLE_NAME"].ToString().Replace("_Z", "");
                        _drNew["FLD_NAME"] = _dr["FLD_NAME"];
                        _drNew["FLD_FLAG"] = _dr["FLD_FLAG"];
                        _drNew["FLD_INDEX"] = _dr["FLD_INDEX"];
                        GetCtrlType(_dr["CTRL_XML"].ToString(), _drNew);
                        _drNew["STOP_ID"] = _dr["STOP_ID"].ToString() == "T" ? "T" : "F";
                        _drNew["FLD_NOTNULL"] = _dr["FLD_NULL"].ToString() == "T" ? "F" : "T";
                        _drNew["REM_GB"] = _dr["REM_GB"];
                        _drNew["REM_BIG5"] = _dr["REM_BIG5"];
                        _drNew["REM_ENG"] = _dr["REM_ENG"];
                        _drNew["CHK_ENABLED"] = _dr["FLD_READONLY"].ToString() == "T" ? "F" : "T";
                        _sds.Tables["TF_DEF_M"].Rows.Add(_drNew);
                    }
                }
            }

            // DataMember is set before the refresh so the grid shows the TF_DEF_M table of the
            // fetched set. The save and reset handlers later read this dataset back through
            // DataSource.
            cDataGrid1.DataMember = "TF_DEF_M";
            cDataGrid1.RefreshDBGrid(_sds);
            // With add and delete turned off, the row set changes only through the seeding above
            // and the reset.
            cDataGrid1.AllowNew(false);
            cDataGrid1.AllowDelete(false);
        }

        private void DefineEditorMobile_Load(object sender, EventArgs e)
        {
            InitializeData();
        }

        /// <summary>
        /// Only sets DialogResult. Grid edits stay in the local dataset and are not sent.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sends only the changed rows with the UPDATE_DATA_MOBILE flag, then AcceptChanges so a
        /// second click sends nothing. The success message shows even when nothing changed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            PriratecDataSet _sds = (cDataGrid1.DataSource as PriratecDataSet);
            if (_sds.HasChanges())
            {
                CDataSetDataManager.UpdateDataSet("Define.rem", _sds.GetChanges(), new Dictionary<string, object>
                {
                    {"UPDATE_DATA_MOBILE",""}
                });
                _sds.AcceptChanges();
            }
            CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.MODIFY_SUCCESS"]);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Swaps FLD_INDEX with the nearest lower index in the same TABLE_NAME. For example, with a
        /// current 5 and others at 2 and 4, the descending sort puts 4 first, so the current row
        /// becomes 4 and that row becomes 5. On the first row nothing is swapped.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position >= 0)
            {
                DataRowView _drv = (DataRowView)_cm.Current;
                if (_drv != null)
                {
                    //获取上一个栏位，将此栏位索引赋值给上一个栏位
                    var _drs = _drv.DataView.Table.Select(" TABLE_NAME='" + _drv["TABLE_NAME"] + "' AND FLD_INDEX<" + _drv["FLD_INDEX"], "FLD_INDEX DESC");
                    if (_drs.Length > 0)
                    {
                        // The old index is saved before it is overwritten; swapping the assignment
                        // order would lose it.
                        var _total = _drv["FLD_INDEX"].ToString();
                        _drv["FLD_INDEX"] = _drs[0]["FLD_INDEX"];
                        _drs[0]["FLD_INDEX"] = _total;
                    }
                    // Commits the bound row's edit. The row may change place in the view once its
                    // index changes, so DoGridSelect finds it again instead of keeping the old
                    // position.
                    _cm.EndCurrentEdit();
                    DoGridSelect(_drv);
                }
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click: an ascending sort picks the nearest higher index, so a current 2
        /// with others at 3 and 6 swaps with 3.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position >= 0)
            {
                DataRowView _drv = (DataRowView)_cm.Current;
                if (_drv != null)
                {
                    //获取下一个栏位，将此栏位索引赋值给下一个栏位 
                    var _drs = _drv.DataView.Table.Select(" TABLE_NAME='" +
                                                          _drv["TABLE_NAME"] + "' AND FLD_INDEX>" +
                                                          _drv["FLD_INDEX"], "FLD_INDEX");
                    if (_drs.Length > 0)
                    {
                        var _total = _drv["FLD_INDEX"].ToString();
                        _drv["FLD_INDEX"] = _drs[0]["FLD_INDEX"];
                        _drs[0]["FLD_INDEX"] = _total;
                    }
                    _cm.EndCurrentEdit();
                    DoGridSelect(_drv);
                }
            }
        }

        /// <summary>
        /// Shifts every lower-indexed row of the same table up by one and sets the current row to
        /// 1. For example, with 1..4 and the current row at 3, 1 becomes 2, 2 becomes 3, and the
        /// current row becomes 1.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position >= 0)
            {
                DataRowView _drv = (DataRowView)_cm.Current;
                if (_drv != null)
                {
                    var _drs = _drv.DataView.Table.Select(" TABLE_NAME='" + _drv["TABLE_NAME"] + "' AND FLD_INDEX<" + _drv["FLD_INDEX"],"FLD_INDEX");
                    foreach (DataRow _dr in _drs)
                    {
                        _dr["FLD_INDEX"] = Convert.ToInt32(_dr["FLD_INDEX"]) + 1;
                    }
                    _drv["FLD_INDEX"] = 1;
                    _cm.EndCurrentEdit();
                    DoGridSelect(_drv);
                }
            }
        }

        /// <summary>
        /// Shifts every higher-indexed row down by one and gives the current row the table's
        /// maximum. With 1..4 and the current row at 2, the max is 4, 3 becomes 2, 4 becomes 3, and
        /// the current row becomes 4. The max is computed before the loop, so it is the value
        /// before the shift.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            CurrencyManager _cm = GetCurrencyManager();
            if (_cm.Position >= 0)
            {
                DataRowView _drv = (DataRowView)_cm.Current;
                if (_drv != null)
                {
                    var _drs = _drv.DataView.Table.Select(" TABLE_NAME='" + _drv["TABLE_NAME"] + "' AND FLD_INDEX>" + _drv["FLD_INDEX"],"FLD_INDEX");
                    var _maxIndex = CommonHelper.Convert2Int(_drv.DataView.Table.Compute("MAX(FLD_INDEX)", "TABLE_NAME='" + _drv["TABLE_NAME"] + "'"));
                    foreach (DataRow _dr in _drs)
                    {
                        _dr["FLD_INDEX"] = Convert.ToInt32(_dr["FLD_INDEX"]) - 1;
                    }
                    _drv["FLD_INDEX"] = _maxIndex;
                    _cm.EndCurrentEdit();
                    DoGridSelect(_drv);
                }
            }
        }

        /// <summary>
        /// Returns the binding manager for the grid's DataSource and DataMember pair. Its Position
        /// is -1 when there is no current row, which the move handlers check.
        /// </summary>
        private CurrencyManager GetCurrencyManager()
        {
            return (CurrencyManager)cDataGrid1.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember];
        }

        /// <summary>
        /// Walks the manager's list as a DataView, compares each item with drv using Equals, and
        /// selects the matching index in the grid.
        /// </summary>
        private void DoGridSelect(DataRowView drv)
        {
            var cm = GetCurrencyManager();
            var _dv = (DataView)cm.List;
            for (var _i = 0; _i < _dv.Count; _i++)
            {
                if (_dv[_i].Equals(drv))
                {
                    cDataGrid1.Select(_i);
                }
            }
        }

        /// <summary>
        /// Only STOP_ID, FLD_NOTNULL and the three description columns are editable. FLD_INDEX and
        /// CTRL_TYPE are read-only, so order changes only through the move buttons.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            var _cols = new string[]
            {
                "STOP_ID",
                "FLD_NOTNULL",
                "REM_GB",
                "REM_BIG5",
                "REM_ENG"
            };
            if (Array.FindIndex(_cols, x => x == e.ColumnName) != -1)
            {
                e.EnableCellValue = true;
            }
            else
            {
                e.EnableCellValue = false;
            }
        }

        /// <summary>
        /// Runs the general width formatting first, then overrides the listed columns with fixed
        /// widths. It also hooks FormatText on the CTRL_TYPE column so stored codes display as
        /// names.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CommonHelper.FormatColumnWidthForDG(cDataGrid1);
            cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_INDEX"].Width = 50;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["STOP_ID"].Width = 50;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NOTNULL"].Width = 50;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["TABLE_NAME"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NAME"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["CTRL_TYPE"].Width = 70;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["REM_GB"].Width = 150;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["REM_BIG5"].Width = 150;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["REM_ENG"].Width = 150;
            var _ctrlTypeColumn = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["CTRL_TYPE"];
            _ctrlTypeColumn.FormatText += _dcCtrlType_FormatText;
        }

        /// <summary>
        /// Maps stored control codes to localized labels, with D1, D2 and D3 sharing the intervals
        /// label. GetCtrlType produces only S, D1, T, Q and L; the other codes can come from saved
        /// rows. Unlisted codes leave DisplayMember unchanged.
        /// </summary>
        private void _dcCtrlType_FormatText(object sender, FormatTextArgs e)
        {
            switch (e.ValueMember.ToString())
            {
                case "L":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.CHECKBOX"];
                    break;
                case "D1":
                case "D2":
                case "D3":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.INTERVALS"];
                    break;
                case "S":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.SELECT"];
                    break;
                case "T":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.TEXTBOX"];
                    break;
                case "Q":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.QUERY"];
                    break;
                case "TA":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.TEXTAREA"];
                    break;
                case "G":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.LIST"];
                    break;
                case "H":
                    e.DisplayMember = ResourceCenter.ResourceManager["COMMON.CONTROL.HIDDEN"];
                    break;
            }
        }

        /// <summary>
        /// After the user confirms, deletes every TF_DEF_M row, sends the deletions and reloads.
        /// Rows that were seeded but never saved are simply dropped, because deleting an added row
        /// removes it instead of marking it deleted.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if(CMessageBox.Show("是否恢复初始值", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                PriratecDataSet _sds = (cDataGrid1.DataSource as PriratecDataSet);
                DataRow[] rs = _sds.Tables["TF_DEF_M"].Select();
                foreach(var r in rs)
                {
                    r.Delete();
                }
                // GetChanges returns null when nothing is pending, for example when every row was
                // unsaved and so was removed outright.
                if (_sds.GetChanges() != null)
                {
                    CDataSetDataManager.UpdateDataSet("Define.rem", _sds.GetChanges(), new Dictionary<string, object>
                    {
                        {"UPDATE_DATA_MOBILE", ""}
                    });
                    _sds.AcceptChanges();
                }
                // When the deletions were stored, the refetch finds TF_DEF_M empty and rebuilds
                // every row from TF_DEF.
                InitializeData();
            }
        }
    }
}
