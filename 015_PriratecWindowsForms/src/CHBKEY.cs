using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Key of a head/body bill screen. The find window's settings (fTable, fSelectFields,
    /// fPageFields, fPKFields, fSQLWhere...) describe the bill list; LoadBill reads the bill whose
    /// key is fPKFieldRows ("COL=value;COL2=value") through ObjectUri, Save writes the changes back.
    /// </summary>
    public class CHBKEY : CBaseKEY
    {
        /// <summary>Table the find window lists.</summary>
        public string fTable = string.Empty;
        /// <summary>Columns the find window lists ("\n" list).</summary>
        public string fSelectFields = string.Empty;
        /// <summary>Tabs of the find window ("NAME|COL,COL...").</summary>
        public string fPageFields = string.Empty;
        /// <summary>Key columns of the bill ("\n" list).</summary>
        public string fPKFields = string.Empty;
        /// <summary>Key values of the bill to load ("COL=value;COL2=value").</summary>
        public string fPKFieldRows = string.Empty;
        public string fSQLWhere = string.Empty;
        public string fResourceID = string.Empty;
        public EBlankSearchType fBlankSearchType = EBlankSearchType.All;

        public event EventHandler CmdCustom;
        public event CKeyEventHandler CustomDataReturn;

        /// <summary>Key values of fPKFieldRows as load parameters.</summary>
        public Dictionary<string, object> GetKeyParameters()
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            foreach (string pair in (fPKFieldRows ?? string.Empty).Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    parameters[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1);
            }
            return parameters;
        }

        /// <summary>Loads the bill named by fPKFieldRows (a new bill when it is empty), sets its column defaults (CmdRefresh) and binds it.</summary>
        public void LoadBill()
        {
            OnBeforeLoad();
            Dictionary<string, object> parameters = GetKeyParameters();
            PriratecDataSet data = CHBDataManager.Load(ObjectUri, parameters, parameters.Count == 0);
            EditDataSet = data;
            Refresh(EventArgs.Empty);
            // No bill named: a new one starts, so its screen has a header row to bind and fill.
            if (parameters.Count == 0)
                AddNew();
            OnDataLoaded(data);
        }

        protected override void StartWithScreen()
        {
            base.StartWithScreen();
            if (!LoadQuiet)
                LoadBill();
        }

        /// <summary>Loads the bill with the key values pkFieldRows ("COL=value;COL2=value").</summary>
        public void KeyLoad(string pkFieldRows, bool quiet)
        {
            fPKFieldRows = pkFieldRows ?? string.Empty;
            LoadBill();
        }

        private CHBFindFormV20 _findFormV20;

        /// <summary>The bill find window (V2.0) of this key, made on first use.</summary>
        public CHBFindFormV20 FindFormV20
        {
            get
            {
                if (_findFormV20 == null)
                    _findFormV20 = new CHBFindFormV20();
                return _findFormV20;
            }
        }

        /// <summary>Sets the find window up from the key: its property data, query window (fResourceID) and condition (fSQLWhere).</summary>
        public void HBFindFormV20_ReInit(CHBFindFormV20 form)
        {
            form.PropertyDataHelper = PropertyDataHelper;
            form.QueryWinID = fResourceID;
            form.SQLWhere = fSQLWhere;
        }

        /// <summary>Find (F3): lists the bills (fSelectFields of fTable, fSQLWhere) in the find window and loads the one chosen.</summary>
        public void Find()
        {
            CHBFindFormV20 form = FindFormV20;
            HBFindFormV20_ReInit(form);
            form.Table = fTable;
            form.SQLString = "SELECT " + fSelectFields.Replace('\n', ',') + " FROM " + fTable;
            form.PageFields = fPageFields;
            form.DataLoad -= FindForm_DataLoad;
            form.DataLoad += FindForm_DataLoad;
            form.ShowDialog();
        }

        private void FindForm_DataLoad(object sender, EventArgs e)
        {
            DataSet chosen = ((CHBFindFormV20)sender).QueryWinDS;
            if (chosen == null || chosen.Tables.Count == 0 || chosen.Tables[0].Rows.Count == 0)
                return;
            List<string> pairs = new List<string>();
            foreach (string field in fPKFields.Split('\n'))
                pairs.Add(field.Trim() + "=" + chosen.Tables[0].Rows[0][field.Trim()]);
            KeyLoad(string.Join(";", pairs.ToArray()), false);
        }

        /// <summary>Hands data chosen by a custom window to the screen.</summary>
        public void ReturnCustomData(DataSet data)
        {
            if (CustomDataReturn != null)
                CustomDataReturn(this, new CKeyEventArgs(data));
        }

        protected override PriratecDataSet SaveChanges(PriratecDataSet changes)
        {
            return CHBDataManager.Save(ObjectUri, changes);
        }

        /// <summary>Hides the assistant panels (CAssistantForm) of this key on its window.</summary>
        public void CloseAllAssistantForm()
        {
            Control root = FindForm();
            if (root == null)
                root = Parent ?? this;
            CloseAssistants(root.Controls);
        }

        private void CloseAssistants(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                CAssistantForm assistant = control as CAssistantForm;
                if (assistant != null && assistant.ParentKey == this)
                    assistant.Visible = false;
                else if (control.HasChildren)
                    CloseAssistants(control.Controls);
            }
        }

        protected override void OnCmdButton(object sender, CCmdButtonEventArgs e)
        {
            if (e.EventType == ECmdButtonEventType.Custom)
            {
                if (CmdCustom != null)
                    CmdCustom(this, EventArgs.Empty);
                return;
            }
            if (e.EventType == ECmdButtonEventType.Find)
                Find();
            base.OnCmdButton(sender, e);
        }
    }

    /// <summary>Key of a single-table grid screen: loads rows page by page through ObjectUri with Parameter, saves the changes.</summary>
    public class CDBKEY : CBaseKEY
    {
        private readonly Dictionary<string, object> _parameter = new Dictionary<string, object>();

        public event EventHandler CmdBeforeDel;
        public event EventHandler CmdAfterDel;

        [Category("OnlineERP"), DefaultValue("")]
        public string SQLWhere { get; set; }

        [Category("OnlineERP"), DefaultValue("")]
        public string SQLOrderBy { get; set; }

        /// <summary>Load parameters handed to the server object.</summary>
        [Browsable(false)]
        public Dictionary<string, object> Parameter { get { return _parameter; } }

        [Category("OnlineERP"), DefaultValue(false)] public bool AutoSave { get; set; }
        [Category("OnlineERP"), DefaultValue(false)] public bool ShowPagingBar { get; set; }
        [Category("OnlineERP"), DefaultValue(false)] public bool DisableAutoNewRow { get; set; }
        [Category("OnlineERP"), DefaultValue(false)] public bool DiableKeyItm { get; set; }
        [Category("OnlineERP"), DefaultValue(false)] public bool PKAutoReadOnly { get; set; }
        [Category("OnlineERP")] public string PKIsEmptyAlert { get; set; }
        [Category("OnlineERP")] public string PKNotUniqueAlert { get; set; }
        /// <summary>Per-user setting lines ("key,type,resourceid,value,defaultvalue").</summary>
        [Category("OnlineERP")] public string pPropertyStringList { get; set; }

        /// <summary>Total pages and rows of the last load (negative when not paged).</summary>
        [Browsable(false)] public int PageCount { get; private set; }
        [Browsable(false)] public int RowCount { get; private set; }

        public void LoadData()
        {
            LoadData(_parameter);
        }

        /// <summary>Loads the first page (RowsPerPage rows, all when 0) with the given parameters and binds it.</summary>
        public void LoadData(Dictionary<string, object> parameters)
        {
            OnBeforeLoad();
            int pageCount = 0, rowCount = 0;
            // The key's condition and order go with the parameters (SQLWhere, SQLOrderBy).
            Dictionary<string, object> args = new Dictionary<string, object>(parameters ?? _parameter);
            if (!string.IsNullOrEmpty(SQLWhere)) args["SQLWhere"] = SQLWhere;
            if (!string.IsNullOrEmpty(SQLOrderBy)) args["SQLOrderBy"] = SQLOrderBy;
            PriratecDataSet data = CDBDataManager.Load(ObjectUri, args, 1, RowsPerPage > 0 ? (int)RowsPerPage : -1, ref pageCount, ref rowCount);
            PageCount = pageCount;
            RowCount = rowCount;
            OnDataLoaded(data);
            // CmdRefresh follows each load: the screen sets its new rows' defaults on the loaded tables.
            Refresh(EventArgs.Empty);
        }

        protected override void StartWithScreen()
        {
            QuickInit();
            if (!LoadQuiet)
                LoadData();
        }

        /// <summary>Prepares the key without loading: settings read, init events raised.</summary>
        public void QuickInit()
        {
            if (PropertyDataHelper != null && !string.IsNullOrEmpty(pPropertyStringList))
                PropertyDataHelper.InitPropertyData(pPropertyStringList);
            OnKeyInit(new CKeyEventArgs(EditDataSet));
        }

        /// <summary>Deletes the current row of the key's table (CmdBeforeDel / CmdAfterDel around it).</summary>
        public void DeleteCurrent()
        {
            if (DataMember.Length == 0 || !EditDataSet.Tables.Contains(DataMember) || Parent == null)
                return;
            System.Windows.Forms.BindingManagerBase bm = Parent.BindingContext[EditDataSet, DataMember];
            if (bm.Position < 0)
                return;
            if (CmdBeforeDel != null)
                CmdBeforeDel(this, EventArgs.Empty);
            // A CmdBeforeDel handler that clears CanSave refuses the deletion.
            if (_saveRefused)
            {
                _saveRefused = false;
                return;
            }
            bm.RemoveAt(bm.Position);
            if (CmdAfterDel != null)
                CmdAfterDel(this, EventArgs.Empty);
            if (AutoSave)
                Save();
        }

        protected override PriratecDataSet SaveChanges(PriratecDataSet changes)
        {
            return CDBDataManager.Save(ObjectUri, changes);
        }

        protected override void OnCmdButton(object sender, CCmdButtonEventArgs e)
        {
            if (e.EventType == ECmdButtonEventType.Del)
            {
                DeleteCurrent();
                return;
            }
            base.OnCmdButton(sender, e);
        }
    }
}
