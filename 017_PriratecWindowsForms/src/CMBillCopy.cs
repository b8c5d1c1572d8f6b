/*
 * Saves the document being edited as a template record through the remote "BillCopy.rem" service,
 * and later lists, deletes and applies those records. btnOK_Click serializes a copy of the
 * CHBKEY's EditDataSet into the CONTENT bytes. cbtnFind_Click and BindingCopyMudle load the
 * records for the current PGM that the login user owns or that are marked shared. Applying a
 * record reads CONTENT from _dsCopy, rebuilds a DataSet from it and passes it to
 * CBilCopyBase.OnCopyProcess together with the host CUserControl. Callers must set PGM, KeyControl
 * and UserControl before use, and every action ends by hiding the dialog rather than closing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;

namespace Priratec.Windows.Forms
{
    public partial class CMBillCopy : CAssistantForm
    {
        protected string usr = "";						//用户ID
        protected string pgm = "";						//pgm
        protected string itm = "";						//项次
        /// <summary>
        /// Saving and applying templates never read this property's value; btnOK_Click builds its
        /// CONTENT from the key control's EditDataSet instead.
        /// </summary>
        protected PriratecDataSet content = new PriratecDataSet();
        protected string rem = "";						//备注
        /// <summary>
        /// Expected to be a CHBKEY: saving and applying do nothing for other key types, and
        /// ChkPublic casts it unconditionally.
        /// </summary>
        protected IKey _keyCtrl;
        protected DataSet _editDataSet;
        protected string _dataMember = "";
        protected CUserControl _cUserControl;
        /// <summary>
        /// Passed unchanged to CBilCopyBase.OnCopyProcess whenever a template is applied.
        /// </summary>
        protected string needSave;//单号是否需要保存才能进行下一步操作

        /// <summary>
        /// Holds the last search result with its CONTENT column intact, so the grid can drop that
        /// byte column while applying can still read it; cbtnFind_Click and BindingCopyMudle fill it.
        /// </summary>
        private PriratecDataSet _dsCopy = new PriratecDataSet();

        public CMBillCopy()
        {
            InitializeComponent();
        }

        #region   ==========   属性设置   ==========
        public string USR
        {
            get { return usr; }
            set { usr = value; }
        }

        public string PGM
        {
            get { return pgm; }
            set { pgm = value; }
        }

        public string ITM
        {
            get { return itm; }
            set { itm = value; }
        }

        public PriratecDataSet CONTENT
        {
            get { return content; }
            set { content = value; }
        }

        public string REM
        {
            get { return rem; }
            set { rem = value; }
        }

        public IKey KeyControl
        {
            set { _keyCtrl = value; }
            get { return _keyCtrl; }
        }
        public CUserControl UserControl
        {
            set { _cUserControl = value; }
            get { return _cUserControl; }
        }
        public string NeedSave
        {
            set { needSave = value; }
            get { return needSave; }
        }
        #endregion

        private void CMBillCopy_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set only once a property helper was found, so a call that finds neither helper is
        /// retried on the next call.
        /// </summary>
        private bool _IsChkPub = false;
        /// <summary>
        /// 公用复制单据模式控制
        /// </summary>
        public void ChkPublic()
        {
            if (_IsChkPub)
                return;
            CPropertyDataHelper oPropert = null;
            // The key control's helper takes precedence over the user control's; if KeyControl is
            // not a CHBKEY, the cast yields null and this access throws.
            if ((this.KeyControl as CHBKEY).PropertyDataHelper != null)
            {
                oPropert = (this.KeyControl as CHBKEY).PropertyDataHelper;
            }
            else if (this._cUserControl.PropertyDataHelper != null)
            {
                 oPropert = this._cUserControl.PropertyDataHelper;
            }
            if (oPropert == null)
                return;
            string enableFlg = oPropert.GetSpcPswdData("DJMB_CHKPUB");

            // The shared checkbox is shown to the company boss, or to anyone when the special
            // setting DJMB_CHKPUB is "T"; otherwise it is hidden.
            if (!oPropert.IsCompBoss() && enableFlg != "T")
            {
                chk_Public.Visible = false;
            }
            else
            {
                chk_Public.Visible = true;
            }
            _IsChkPub = true;
        }

       /// <summary>
        /// 行标签双击取选中记录的信息
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void gridExportTmpTable_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GetContentBindCHBKey("S");
            this.Visible = false;
        }
        
        private void gridExportTmpTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void gridExportTmpTable_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        
        private void gridExportTmpTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means a header cell was double-clicked, so only data cells apply a
            // template here; row-header double-clicks have their own handler.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                GetContentBindCHBKey("S");
                this.Visible = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.KeyControl is CHBKEY)
            {
                try
                {
                    CHBKEY oCHBKEY = (this.KeyControl as CHBKEY);
                    // Commits any pending edit in the bound controls so the copy includes it; any
                    // failure is ignored so the save still proceeds.
                    try{this.BindingContext[oCHBKEY.EditDataSet, oCHBKEY.DataMember].EndCurrentEdit(); }catch{}
                    // BeforeCopy works on this copy, so it can alter or strip data without
                    // touching the live document.
                    DataSet dsRemoveView =  oCHBKEY.EditDataSet.Copy();

                    _cUserControl.BeforeCopy(dsRemoveView);

                    Dictionary<string, object> oDictionary = new Dictionary<string, object>();
                    PriratecDataSet oPriratecDataSet = new PriratecDataSet();
                    // The owner is always the login user, not the USR property, which is what the
                    // owner check in cbtnDel_Click compares against.
                    oDictionary.Add("USR", LoginUserHelper.USERID);
                    oDictionary.Add("PGM", this.pgm);
                    // Stored as the data XML, then "|***|", then the schema XML, encoded with the
                    // system default code page; GetContentBindCHBKey decodes it with the same
                    // Encoding.Default, so both sides must stay in step.
                    oDictionary.Add("CONTENT", Encoding.Default.GetBytes(dsRemoveView.GetXml() + "|***|" + dsRemoveView.GetXmlSchema()));
                    oDictionary.Add("REM", ctxtRem.Text);
                    // An unchecked box stores an empty string, which the ISNULL(CHK_PUBLIC,'')='T'
                    // filter treats the same as null.
                    oDictionary.Add("CHK_PUBLIC", (chk_Public.Checked ? "T" : ""));
                    CRemotingDataManager.Save("BillCopy.rem", oPriratecDataSet, oDictionary);
                    // Success and failure both hide the dialog and clear the note; on failure only
                    // a generic message is shown.
                    this.Visible = false;
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.BILLCOPY.COPYSUCC"]);
                    ctxtRem.Text = "";
                }
                catch (Exception ex)
                {
                    string error = ex.Message.ToString();
                    this.Visible = false;
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.BILLCOPY.COPYFAIL"]);
                    ctxtRem.Text = "";
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void cbtnConfirm_Click(object sender, EventArgs e)
        {
            GetContentBindCHBKey("S");
            this.Visible = false;
        }
        
        private void cbtnCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void cbtnDel_Click(object sender, EventArgs e)
        {
            bool bResult = false;
            // No selected row means nothing to delete, so it returns without a message.
            if (gridExportTmpTable.CurrentRow == null)
                return;
            DataRowView oRow = (gridExportTmpTable.CurrentRow.DataBoundItem as DataRowView);
            // Only the owner may delete; shared templates from other users are refused here before
            // anything reaches the service.
            if (oRow["USR"].ToString() != LoginUserHelper.USERID)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.BILLCOPY.NODELOTHERUSR"]);
                return;
            }
            if (CMessageBox.Show(ResourceHelper.ResourceManager["INV.BILLCOPY.DELALERT"], "", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    Dictionary<string, object> oDictionary = new Dictionary<string, object>();
                    PriratecDataSet oPriratecDataSet = new PriratecDataSet();
                    string itm = oRow["ITM"].ToString();
                    oDictionary.Add("USR", LoginUserHelper.USERID);
                    oDictionary.Add("PGM", this.pgm);
                    oDictionary.Add("ITM", itm);
                    // The record is identified by USR, PGM and ITM together, so the ITM of the
                    // selected row alone does not decide which record is targeted.
                    bResult = CBooleanDataManager.UpdateBoolean("BillCopy.rem", false, oDictionary);
                    // Reloads the grid so the deleted row disappears; an exception here is also
                    // reported as a failed delete.
                    BindingCopyMudle();
                }
                catch
                {
                    bResult = false;
                }
                if (bResult)
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.BILLCOPY.DELSUCC"]);
                else
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.BILLCOPY.DELFAIL"]);
            }
        }

        private void cbtnFind_Click(object sender, EventArgs e)
        {
            //查询并刷新Grid
            Dictionary<string, object> oDicFind = new Dictionary<string, object>();
            PriratecDataSet oPriratecDataSet = new PriratecDataSet();
            
            // Quotes are doubled before being embedded; for example, a user ID O'Neil becomes
            // O''Neil inside the SQL literal.
            oDicFind.Add("SQLWhere", " PGM = '" + EscapeQuote(this.pgm) + "' AND (USR = '" + EscapeQuote(LoginUserHelper.USERID) + "' or ISNULL(CHK_PUBLIC,'')='T') ");
            oPriratecDataSet = CDataSetDataManager.GetDataSet("BillCopy.rem", oDicFind);

            if (ctxtFindRem.Text.Trim() == "")
            {
                _dsCopy = oPriratecDataSet.Copy();
                // The copy must be taken before this removal so _dsCopy still holds the template
                // bytes.
                oPriratecDataSet.Tables[0].Columns.Remove("CONTENT");
                gridExportTmpTable.DataSource = oPriratecDataSet;
                gridExportTmpTable.DataMember = "SETDEFVALUES_DRP";
            }
            else
            {
                _dsCopy = oPriratecDataSet.Copy();
                oPriratecDataSet.Tables[0].Columns.Remove("CONTENT");
                DataView dv = new DataView();
                // Text such as abc gives REM LIKE '%abc%', which keeps rows whose note contains
                // abc; the filter runs locally on the rows already fetched.
                string forder = "REM LIKE '%" + CMPgmSelecter.EscapeLikeValue(ctxtFindRem.Text.Trim()) + "%'";
                dv = oPriratecDataSet.Tables["SETDEFVALUES_DRP"].DefaultView;
                dv.RowFilter = forder;
                gridExportTmpTable.DataSource = dv;
            }
            this.SetGridHeaderText();
        }

        /// <summary>
        /// Null input is returned as null; otherwise each single quote becomes two.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private void tabMain_SelectionChanged(object sender, EventArgs e)
        {
            // Index 1 is tabPage2, the page holding the template grid, so selecting it reloads the
            // list.
            if (tabMain.SelectedIndex == 1)
            {
                BindingCopyMudle();
            }
        }

        private bool IsExistCopyModule()
        {
            return false;
        }

        /// <summary>
        ///  获取复制信息数据内容以及绑定现有key
        /// </summary>
        /// <param name="condition">查询条件，F=按照要查询的索引从结果集里取第一行，S=按照选择的行进行查询</param>
        private void GetContentBindCHBKey(string condition)
        {
            try
            {
                PriratecDataSet oPriratecDataSet = _dsCopy;
                // A missing table throws here, and the catch below shows the exception message,
                // so the dialog hides without applying anything.
                if (oPriratecDataSet.Tables["SETDEFVALUES_DRP"].Rows.Count > 0)
                {
                    string strContent = "";
                    // With any condition other than "F" or "S", strContent stays empty and that
                    // empty string is passed on for conversion.
                    if (condition == "F")
                    {
                        DataRow row = oPriratecDataSet.Tables["SETDEFVALUES_DRP"].Rows[0];
                        strContent = Encoding.Default.GetString((byte[])row["CONTENT"]);
                    }
                    if (condition == "S")
                    {
                        DataGridViewRow row = gridExportTmpTable.CurrentRow;
                        // The grid row is matched to its full record through ITM_SHOW, and only
                        // the first match is used.
                        DataRow[] Drs
                             = oPriratecDataSet.Tables["SETDEFVALUES_DRP"].Select("ITM_SHOW='" + row.Cells["ITM_SHOW"].Value.ToString() + "'");
                        if (Drs.Length > 0)
                        {
                            DataRow js = Drs[0];
                            strContent = Encoding.Default.GetString((byte[])js["CONTENT"]);
                        }
                    }
                    // Rebuilds the DataSet from the "data|***|schema" text that btnOK_Click wrote.
                    PriratecDataSet dsXML = CBilCopyBase.ConvertXMLToDataSet(strContent);

                    if (this.KeyControl is CHBKEY)
                    {
                        CHBKEY oCHBKEY = (this.KeyControl as CHBKEY);
                        OnCopyProcess(oCHBKEY, dsXML);
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
        }

       /// <summary>
       /// Subscribers receive the CHBKEY's EditDataSet after a template has been applied.
       /// </summary>
       public delegate void AfterCopyedEventHandle(DataSet pEditDataSet);
       public AfterCopyedEventHandle oAfterCopyedHandle;

        /// <summary> 请确认传入的CUserControl 为给传给窗体的CHBKey的控件赋值之后的控件。
        /// </summary>
        /// <param name="pchbkey"></param>
        /// <param name="pds"></param>
        /// <returns></returns>
        protected bool OnCopyProcess(CHBKEY pchbkey, PriratecDataSet pds)
        {

            // The flag stays set only while the copy runs and is cleared in finally, even when the
            // copy throws.
            this._cUserControl.m_IsFromBilCopy = true;
            try
            {
                CBilCopyBase.OnCopyProcess(pchbkey, pds, needSave, _editDataSet, _dataMember, _cUserControl);
                if (oAfterCopyedHandle != null)
                {
                    // Runs only when the copy did not throw; a failure skips it and shows the
                    // exception message instead.
                    oAfterCopyedHandle(pchbkey.EditDataSet);
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                _cUserControl.m_IsFromBilCopy = false;
            }

            // Always returns true, whether or not the copy succeeded.
            return true;
        }


        /// <summary>
        /// 绑定单据复制数据表
        /// </summary>
        /// <returns></returns>
        private PriratecDataSet BindingCopyMudle()
        {
           
            Dictionary<string, object> oDictionary = new Dictionary<string, object>();
            PriratecDataSet oPriratecDataSet = new PriratecDataSet();
            // Uses the same filter as cbtnFind_Click, and the result is also copied into _dsCopy.
            oDictionary.Add("SQLWhere", " PGM = '" + EscapeQuote(this.pgm) + "' AND (USR = '" + EscapeQuote(LoginUserHelper.USERID) + "' or ISNULL(CHK_PUBLIC,'')='T') ");
            oPriratecDataSet = CDataSetDataManager.GetDataSet("BillCopy.rem", oDictionary);
            _dsCopy = oPriratecDataSet.Copy();
            
            gridExportTmpTable.DataSource = oPriratecDataSet;
            gridExportTmpTable.DataMember = "SETDEFVALUES_DRP";
            // Set after binding, so the columns were already generated from the table; turning
            // this off afterwards does not remove them.
            this.gridExportTmpTable.AutoGenerateColumns = false;

            this.SetGridHeaderText();

            return oPriratecDataSet;
        }

        /// <summary>
        /// Every named column (ITM, USR, PGM, MB_TYPE, ITM_SHOW, REM, CHK_PUBLIC) must exist in the
        /// bound table, or the access throws.
        /// </summary>
        private void SetGridHeaderText()
        {
            ////设置可视性
            gridExportTmpTable.Columns["ITM"].Visible = false;
            gridExportTmpTable.Columns["USR"].Visible = false;
            gridExportTmpTable.Columns["PGM"].Visible = false;
            gridExportTmpTable.Columns["MB_TYPE"].Visible = false;

            ////设置顺序
            gridExportTmpTable.Columns["ITM_SHOW"].DisplayIndex = 0;
            gridExportTmpTable.Columns["REM"].DisplayIndex = 1;
            gridExportTmpTable.Columns["CHK_PUBLIC"].DisplayIndex = 2;
            
            ////设置宽度
            gridExportTmpTable.Columns["ITM_SHOW"].Width = 50;
            // Display order is ITM_SHOW, REM, CHK_PUBLIC, with widths of 50, 280 and 90 pixels,
            // and REM gets the most room for the note.
            gridExportTmpTable.Columns["REM"].Width = 280;
            gridExportTmpTable.Columns["CHK_PUBLIC"].Width = 90;
            
           ////设置列头名称
            gridExportTmpTable.Columns["ITM_SHOW"].HeaderText = ResourceHelper.ResourceManager["INV.BILLCOPY.ITM"];
            gridExportTmpTable.Columns["REM"].HeaderText = ResourceHelper.ResourceManager["INV.BILLCOPY.REM"];
            gridExportTmpTable.Columns["CHK_PUBLIC"].HeaderText = ResourceHelper.ResourceManager["INV.BILLCOPY.CHK_PUBLIC"];

            ////设置是否可排序
            gridExportTmpTable.Columns["ITM_SHOW"].SortMode = DataGridViewColumnSortMode.NotSortable;
            gridExportTmpTable.Columns["REM"].SortMode = DataGridViewColumnSortMode.NotSortable;
            gridExportTmpTable.Columns["CHK_PUBLIC"].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Read-only, so the grid serves only to select a record; changes go through the
            // buttons.
            gridExportTmpTable.ReadOnly = true;

        }



    }
}
