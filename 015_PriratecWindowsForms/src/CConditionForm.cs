/*
 * Builds and runs the report condition dialog. ConditionStringList is parsed lazily into labelled
 * inputs kept by key. SetControlsValue and GetControlsValue then copy values between those inputs
 * and the first table of a property DataSet, matching FLD_NAME and using FLD_VALUE. The option tab
 * opens the sort and custom-field editors, and the view tab edits named column lists under the
 * add/change/delete flags from InitColumnSelectFlag. On load the inputs are built before DataLoad
 * fires. Confirming raises DataSave while the form is still open and then closes it with
 * DialogResult.OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Report condition/settings dialog (CReportKEY F3). Builds one input per line of
    /// ConditionStringList ("key,type,resourceid,value,defaultvalue"), reads and writes their values
    /// in the PSWD_PROP rows (FLD_NAME = key, FLD_VALUE), and edits the report options: sort order,
    /// subtotal statistics, clearing empty rows, ladder view and the named column views.
    /// DataLoad is raised when the dialog opens, DataSave when the user confirms (F8).
    /// </summary>
    public class CConditionForm : CForm
    {
        /// <summary>
        /// Maps each condition key to its input. Only BuildConditionControls fills it; the indexer,
        /// SetControlsValue and GetControlsValue read it.
        /// </summary>
        private readonly Hashtable _controls = new Hashtable();
        private readonly FlowLayoutPanel _conditionPanel = new FlowLayoutPanel();
        private readonly CheckBox _chkStatSubTotal = new CheckBox();
        private readonly CheckBox _chkClearNull = new CheckBox();
        private readonly CheckBox _chkLadder = new CheckBox();
        private readonly ComboBox _cboColumnView = new ComboBox();
        private readonly CheckedListBox _lstViewColumns = new CheckedListBox();
        private readonly Button _btnSort = new Button();
        private readonly Button _btnCustom = new Button();
        private readonly Button _btnSaveView = new Button();
        private readonly Button _btnDeleteView = new Button();
        private Dictionary<string, string> _replaceNames = new Dictionary<string, string>();
        private Dictionary<string, List<string>> _columnViews = new Dictionary<string, List<string>>();
        /// <summary>
        /// Adding, changing and deleting views are all allowed until InitColumnSelectFlag sets the
        /// flags.
        /// </summary>
        private string _columnSelectFlag = "TTT";
        private string _conditionStringList = string.Empty;
        /// <summary>
        /// Cleared by the ConditionStringList setter so the next build starts over from the new
        /// list.
        /// </summary>
        private bool _built;

        public event EventHandler DataLoad;
        public event EventHandler DataSave;

        public string ConditionStringList { get { return _conditionStringList; } set { _conditionStringList = value ?? string.Empty; _built = false; } }
        public string ConditionCatalogList { get; set; }
        public Hashtable ControlsInCondPlat { get; set; }
        public string Pgm { get; set; }
        public CPropertyDataHelper PropertyDataHelper { get; set; }
        public bool CustomSort { get; set; }
        public bool CustomSummary { get; set; }
        public bool CustomField { get; set; }
        public CColumnStyleInfoCollection ColumnsInfo { get; set; }
        public bool UseSlaveConnection { get; set; }
        public string ReportResourceID { get; set; }
        public string SortColumns { get; set; }
        public CPrintDocument PrintDocument { get; set; }
        public COptionGroup SubTotalColumns { get; set; }
        public CCustomColumnCollection CustomColumnList { get; set; }
        public List<CCustomSql> CustomSqlList { get; set; }

        public bool StatSubTotal { get { return _chkStatSubTotal.Checked; } set { _chkStatSubTotal.Checked = value; } }
        public bool ClearNullData { get { return _chkClearNull.Checked; } set { _chkClearNull.Checked = value; } }
        public bool LadderView { get { return _chkLadder.Checked; } set { _chkLadder.Checked = value; } }

        public CConditionForm()
        {
            Text = CResourceManager.GetValue("CCONDITIONFORM.TITLE");
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            // The Fill-docked tabs are added before the Bottom-docked button bar so the bar keeps
            // the bottom edge and the tabs fill the rest.
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            TabPage pageCondition = new TabPage(CResourceManager.GetValue("CCONDITIONFORM.CONDITION"));
            _conditionPanel.Dock = DockStyle.Fill;
            _conditionPanel.AutoScroll = true;
            _conditionPanel.FlowDirection = FlowDirection.TopDown;
            _conditionPanel.WrapContents = false;
            pageCondition.Controls.Add(_conditionPanel);

            TabPage pageOption = new TabPage(CResourceManager.GetValue("CCONDITIONFORM.OPTION"));
            FlowLayoutPanel options = new FlowLayoutPanel();
            options.Dock = DockStyle.Fill;
            options.FlowDirection = FlowDirection.TopDown;
            _chkStatSubTotal.Text = CResourceManager.GetValue("CCONDITIONFORM.STATSUBTOTAL");
            _chkClearNull.Text = CResourceManager.GetValue("CCONDITIONFORM.CLEARNULLDATA");
            _chkLadder.Text = CResourceManager.GetValue("CCONDITIONFORM.LADDERVIEW");
            _btnSort.Text = CResourceManager.GetValue("CCONDITIONFORM.SORT");
            _btnCustom.Text = CResourceManager.GetValue("CCONDITIONFORM.CUSTOMFIELD");
            foreach (Control c in new Control[] { _chkStatSubTotal, _chkClearNull, _chkLadder, _btnSort, _btnCustom })
            {
                c.Width = 300;
                options.Controls.Add(c);
            }
            _btnSort.Click += delegate { EditSort(); };
            _btnCustom.Click += delegate { EditCustomFields(); };
            pageOption.Controls.Add(options);

            TabPage pageView = new TabPage(CResourceManager.GetValue("CCONDITIONFORM.COLUMNVIEW"));
            _cboColumnView.Dock = DockStyle.Top;
            _cboColumnView.SelectedIndexChanged += delegate { ShowViewColumns(); };
            _lstViewColumns.Dock = DockStyle.Fill;
            _lstViewColumns.CheckOnClick = true;
            _lstViewColumns.FormattingEnabled = true;
            // Items stay NameValuePair objects and only their display goes through GetText, so
            // SaveView can still read each checked item's GetValue.
            _lstViewColumns.Format += delegate(object sender, ListControlConvertEventArgs e) { e.Value = ((NameValuePair)e.ListItem).GetText(); };
            FlowLayoutPanel viewButtons = new FlowLayoutPanel();
            viewButtons.Dock = DockStyle.Bottom;
            viewButtons.Height = 32;
            _btnSaveView.Text = CResourceManager.GetValue("CCONDITIONFORM.SAVEVIEW");
            _btnDeleteView.Text = CResourceManager.GetValue("CCONDITIONFORM.DELETEVIEW");
            _btnSaveView.Click += delegate { SaveView(); };
            _btnDeleteView.Click += delegate { DeleteView(); };
            viewButtons.Controls.Add(_btnSaveView);
            viewButtons.Controls.Add(_btnDeleteView);
            // The list is added before the Top combo and Bottom buttons, so it fills the space the
            // other two leave.
            pageView.Controls.Add(_lstViewColumns);
            pageView.Controls.Add(_cboColumnView);
            pageView.Controls.Add(viewButtons);

            tabs.TabPages.Add(pageCondition);
            tabs.TabPages.Add(pageOption);
            tabs.TabPages.Add(pageView);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            Button btnCancel = new Button();
            btnCancel.Text = CResourceManager.GetValue("CCONDITIONFORM.CANCEL");
            btnCancel.Click += delegate { Close(); };
            Button btnOK = new Button();
            btnOK.Text = CResourceManager.GetValue("CCONDITIONFORM.OK");
            btnOK.Click += delegate { Submit(); };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            Controls.Add(tabs);
            Controls.Add(buttons);

            // The base form's SubmitForm and CloseForm take the same paths as the OK and Cancel
            // buttons.
            SubmitForm += delegate { Submit(); };
            CloseForm += delegate { Close(); };
        }

        /// <summary>The input built for a condition key (null when none).</summary>
        public Control this[string key]
        {
            get
            {
                // Building on access lets a caller reach an input before the dialog is shown.
                BuildConditionControls();
                return (Control)_controls[key];
            }
        }

        private void BuildConditionControls()
        {
            if (_built)
                return;
            _built = true;
            _controls.Clear();
            _conditionPanel.Controls.Clear();
            // For the line "CLOSED, CCheckBox, RES_CLOSED, , T", trimming gives five parts: key
            // CLOSED, a checked check box, and a label from resource RES_CLOSED or that id itself.
            // Lines with fewer than five fields are skipped and extra fields are ignored, so no
            // field can hold a comma.
            foreach (string line in _conditionStringList.Replace("\r", "").Split('\n'))
            {
                string[] parts = line.Split(',');
                if (parts.Length < 5)
                    continue;
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = parts[i].Trim();
                string key = parts[0], type = parts[1], resourceId = parts[2], values = parts[3], defaultValue = parts[4];
                Control input;
                switch (type)
                {
                    case "CCheckBox":
                        CCheckBox check = new CCheckBox();
                        check.Checked = defaultValue == "T";
                        input = check;
                        break;
                    case "CComboBox":
                        CComboBox combo = new CComboBox();
                        combo.DropDownStyle = ComboBoxStyle.DropDownList;
                        // For values "A.B;C" the items come from B and C, using the text after the
                        // first dot as resource key and the key itself when no caption exists. An
                        // unparsable or out-of-range default index leaves the combo unselected.
                        foreach (string item in values.Split(';'))
                        {
                            if (item.Length == 0) continue;
                            int dot = item.IndexOf('.');
                            string itemKey = dot >= 0 ? item.Substring(dot + 1) : item;
                            string caption = ResourceHelper.ResourceManager[itemKey, false];
                            combo.Items.Add(string.IsNullOrEmpty(caption) ? itemKey : caption);
                        }
                        int index;
                        if (int.TryParse(defaultValue, out index) && index >= 0 && index < combo.Items.Count)
                            combo.SelectedIndex = index;
                        input = combo;
                        break;
                    case "CDateTimePicker":
                        // Date inputs ignore both the values and the default field.
                        input = new CDateTimePicker();
                        break;
                    default:
                        CTextBox text = new CTextBox();
                        text.Text = defaultValue;
                        input = text;
                        break;
                }
                input.Name = key;
                input.Width = 240;
                string label = ResourceHelper.ResourceManager[resourceId, false];
                Label lbl = new Label();
                lbl.Text = string.IsNullOrEmpty(label) ? resourceId : label;
                lbl.AutoSize = true;
                _conditionPanel.Controls.Add(lbl);
                _conditionPanel.Controls.Add(input);
                // With a repeated key, both inputs are shown but the map keeps the later one, so
                // only that one is read and written.
                _controls[key] = input;
            }
        }

        private static string GetValue(Control control)
        {
            // This is the inverse of SetValue: T or F for check boxes, the selected index as text
            // for combos (-1 when none), the date as yyyy-MM-dd without its time, and Text
            // otherwise.
            if (control is CheckBox)
                return ((CheckBox)control).Checked ? "T" : "F";
            if (control is ComboBox)
                return ((ComboBox)control).SelectedIndex.ToString();
            if (control is DateTimePicker)
                return ((DateTimePicker)control).Value.ToString("yyyy-MM-dd");
            return control.Text;
        }

        private static void SetValue(Control control, string value)
        {
            if (control is CheckBox)
                ((CheckBox)control).Checked = value == "T";
            else if (control is ComboBox)
            {
                int index;
                ComboBox combo = (ComboBox)control;
                // -1 is accepted and clears the selection. A non-number or an index past the last
                // item leaves the selection as it was, and an unparsable date likewise leaves the
                // picker unchanged.
                if (int.TryParse(value, out index) && index >= -1 && index < combo.Items.Count)
                    combo.SelectedIndex = index;
            }
            else if (control is DateTimePicker)
            {
                DateTime date;
                if (DateTime.TryParse(value, out date))
                    ((DateTimePicker)control).Value = date;
            }
            else
                control.Text = value;
        }

        /// <summary>Puts the stored values (PSWD_PROP rows FLD_NAME/FLD_VALUE) into the inputs.</summary>
        public void SetControlsValue(DataSet propertyDataSet)
        {
            // The inputs are built first so stored values land on them. With no DataSet or no
            // table, they keep their defaults.
            BuildConditionControls();
            if (propertyDataSet == null || propertyDataSet.Tables.Count == 0)
                return;
            DataTable table = propertyDataSet.Tables[0];
            foreach (DictionaryEntry entry in _controls)
            {
                // Quotes are doubled to keep the key a valid Select string literal. Only the first
                // matching row is used, and keys without a row keep their built default.
                DataRow[] rows = table.Select("FLD_NAME = '" + entry.Key.ToString().Replace("'", "''") + "'");
                if (rows.Length > 0)
                    SetValue((Control)entry.Value, Convert.ToString(rows[0]["FLD_VALUE"]));
            }
        }

        /// <summary>Writes the inputs' values back into the PSWD_PROP rows.</summary>
        public void GetControlsValue(DataSet propertyDataSet)
        {
            // The inputs are not built here, so before the indexer, SetControlsValue or OnLoad
            // builds them nothing is written. Only existing rows are updated; none are added.
            if (propertyDataSet == null || propertyDataSet.Tables.Count == 0)
                return;
            DataTable table = propertyDataSet.Tables[0];
            foreach (DictionaryEntry entry in _controls)
            {
                DataRow[] rows = table.Select("FLD_NAME = '" + entry.Key.ToString().Replace("'", "''") + "'");
                if (rows.Length > 0)
                    rows[0]["FLD_VALUE"] = GetValue((Control)entry.Value);
            }
        }

        public void InitReplaceName(Dictionary<string, string> replaceNames)
        {
            _replaceNames = replaceNames ?? new Dictionary<string, string>();
        }

        public void InitColumnSelect(Dictionary<string, List<string>> columnViews)
        {
            _columnViews = columnViews ?? new Dictionary<string, List<string>>();
            _cboColumnView.Items.Clear();
            foreach (string name in _columnViews.Keys)
                _cboColumnView.Items.Add(name);
        }

        public void InitColumnSelectCombox(string selected)
        {
            _cboColumnView.Text = selected ?? string.Empty;
            // ShowViewColumns is called directly because an unknown name is only set as text and
            // selects nothing; the list then shows every column unchecked.
            int index = _cboColumnView.Items.IndexOf(selected ?? string.Empty);
            if (index >= 0)
                _cboColumnView.SelectedIndex = index;
            ShowViewColumns();
        }

        /// <summary>Three T/F flags: may add, change, delete column views.</summary>
        public void InitColumnSelectFlag(string flag)
        {
            // The flags are padded with F, so "T" becomes "TFF" and allows adding only. Save is
            // enabled for either the add or the change right, and SaveView checks which one
            // applies.
            _columnSelectFlag = (flag ?? string.Empty).PadRight(3, 'F');
            _btnSaveView.Enabled = _columnSelectFlag[0] == 'T' || _columnSelectFlag[1] == 'T';
            _btnDeleteView.Enabled = _columnSelectFlag[2] == 'T';
        }

        public IEnumerable<KeyValuePair<string, List<string>>> SelectFromColumns()
        {
            return _columnViews;
        }

        public string GetSelectForColumns()
        {
            return _cboColumnView.Text;
        }

        private void ShowViewColumns()
        {
            _lstViewColumns.Items.Clear();
            List<string> chosen;
            // An unknown view name leaves chosen null. Every _replaceNames pair is listed, checked
            // when the chosen view contains its key.
            _columnViews.TryGetValue(_cboColumnView.Text, out chosen);
            foreach (KeyValuePair<string, string> pair in _replaceNames)
                _lstViewColumns.Items.Add(new NameValuePair(pair.Value, pair.Key), chosen != null && chosen.Contains(pair.Key));
        }

        private void SaveView()
        {
            // The name is trimmed. An existing name needs the change right and a new one the add
            // right, so with flags "TFT" a new view saves but overwriting one is refused.
            string name = _cboColumnView.Text.Trim();
            if (name.Length == 0)
                return;
            bool exists = _columnViews.ContainsKey(name);
            if ((exists && _columnSelectFlag[1] != 'T') || (!exists && _columnSelectFlag[0] != 'T'))
                return;
            List<string> columns = new List<string>();
            foreach (NameValuePair item in _lstViewColumns.CheckedItems)
                columns.Add(item.GetValue());
            // The view's whole list is replaced by the currently checked items.
            _columnViews[name] = columns;
            if (!exists)
                _cboColumnView.Items.Add(name);
        }

        private void DeleteView()
        {
            string name = _cboColumnView.Text;
            // The delete right and an exact name match are both needed; an unknown name leaves the
            // combo and list unchanged.
            if (_columnSelectFlag[2] != 'T' || !_columnViews.Remove(name))
                return;
            _cboColumnView.Items.Remove(name);
            _cboColumnView.Text = string.Empty;
            ShowViewColumns();
        }

        private void EditSort()
        {
            if (ColumnsInfo == null)
                return;
            // Only DialogResult.Yes takes the new order and ladder setting; any other result keeps
            // SortColumns and LadderView.
            using (SortSettingForm form = new SortSettingForm(ColumnsInfo, SortColumns ?? string.Empty, LadderView))
            {
                if (form.ShowDialog(this) == DialogResult.Yes)
                {
                    SortColumns = form.GetSortColumns();
                    LadderView = form.GetLadderChecked();
                }
            }
        }

        /// <summary>Opens the custom SQL column editor over the report's columns.</summary>
        public void EditCustomFields()
        {
            DataTable fields = new DataTable("FIELDS");
            fields.Columns.Add("Item", typeof(int));
            fields.Columns.Add("Text");
            fields.Columns.Add("Value");
            fields.Columns.Add("Pinyin");
            // Value as primary key lets Rows.Contains skip a repeated column name. Item counts
            // only rows that were added, so the numbers stay consecutive.
            fields.PrimaryKey = new DataColumn[] { fields.Columns["Value"] };
            if (ColumnsInfo != null)
            {
                int i = 0;
                foreach (CColumnStyleInfo info in ColumnsInfo)
                    if (!fields.Rows.Contains(info.ColumnName))
                        fields.Rows.Add(i++, CDataGrid.GetColumnHeaderText(info), info.ColumnName, string.Empty);
            }
            using (CQueryCustomForm form = new CQueryCustomForm())
            {
                // When CustomSqlList is null, a fresh list goes to the editor and is stored only
                // if the editor reports DataChange.
                List<CCustomSql> sqlList = CustomSqlList ?? new List<CCustomSql>();
                form.CustomSqlList = sqlList;
                form.FieldTable = fields;
                form.PropertyDataHelper = PropertyDataHelper;
                form.ShowDialog(this);
                if (form.DataChange)
                    CustomSqlList = sqlList;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The inputs are built and the option buttons enabled before DataLoad, so its handlers
            // can fill the inputs, for example through SetControlsValue.
            BuildConditionControls();
            _btnSort.Enabled = CustomSort;
            _btnCustom.Enabled = CustomField;
            _chkStatSubTotal.Enabled = CustomSummary;
            base.OnLoad(e);
            if (DataLoad != null)
                DataLoad(this, EventArgs.Empty);
        }

        private void Submit()
        {
            // DataSave comes before DialogResult and Close so handlers can still read the inputs,
            // for example through GetControlsValue.
            if (DataSave != null)
                DataSave(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
