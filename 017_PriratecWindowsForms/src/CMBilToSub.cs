/*
 * A modal picker that lists the rows of one table from a caller-supplied dataset in a read-only,
 * single-select grid and hands back the row the user chooses. The caller sets ContentDataSet,
 * DataMember, the field arrays and ResourceID before the form loads. The Load handler joins the
 * field arrays into newline-separated strings, configures the grid and refreshes it from the
 * dataset. The OK button, a row or cell double-click, and a click in any column editor all call
 * SelectJumpBill. SelectJumpBill reads the current row, stores it in SelectBilDr and sets
 * DialogResult to OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Design.Controls;

namespace Priratec.Windows.Forms
{
    public partial class CMBilToSub : CMForm, IDesDesign
    {
        /// <summary>
        /// Must be set before the form loads, because Load gives this instance to the grid and
        /// SelectJumpBill looks up the current row through it.
        /// </summary>
        PriratecDataSet _contentDataSet = new PriratecDataSet();
        private string _dataMember = "";
        private string _res = "";

        /// <summary>
        /// Load joins these with newlines, so {"BIL_NO","QTY"} becomes "BIL_NO\nQTY". Any name
        /// containing QTY is dropped when quantity rights are Hide.
        /// </summary>
        private string[] _displayFields;
        private string[] _hideFields;

        /// <summary>
        /// Stays null until a row is picked; the caller reads it through SelectBilDr after the
        /// dialog returns OK.
        /// </summary>
        DataRow _selectBilDr;

        #region 属性

        public PriratecDataSet ContentDataSet
        {
            set
            {
                _contentDataSet = value;
            }
            get
            {
                return _contentDataSet;
            }
        }

        public string DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                _dataMember = value;
            }
        }

        public string[] DisplayFields
        {
            get { return _displayFields; }
            set { _displayFields = value; }
        }

        public string[] HideFields
        {
            get { return _hideFields; }
            set { _hideFields = value; }
        }

        public string ResourceID
        {
            set { _res = value; }
            get { return _res; }
        }

        public DataRow SelectBilDr
        {
            set { _selectBilDr = value; }
            get { return _selectBilDr; }
        }
        #endregion

        #region 方法


        /// <summary>
        /// 选择单据资料
        /// </summary>
        private void SelectJumpBill()
        {
            // Looks up the CurrencyManager for the same dataset and member the grid was given in
            // Load, so its position follows the grid's current row.
            CurrencyManager _cy =(CurrencyManager)this.BindingContext[_contentDataSet, _dataMember];
            // Position is -1 when the table has no rows; nothing is stored then and the dialog
            // stays open.
            if (_cy.Position >= 0 && _cy.Current != null)
            {
                DataRowView _drv = (DataRowView)_cy.Current;
                _selectBilDr = _drv.Row;

                // Setting DialogResult on a form shown modally closes it with OK.
                DialogResult = DialogResult.OK;
            }
        }
        #endregion

        #region 事件
        public CMBilToSub(string bilViewPgm)
        {
            InitializeComponent();
            ViewPGM = bilViewPgm;
        }

        private void CMBilToSub_Load(object sender, EventArgs e)
        {
            StringBuilder _sbDisplayFields = new StringBuilder();
            StringBuilder _sbHideFields = new StringBuilder();

            // Cleared first so the designer default "BIL_NO" does not remain. A null or empty
            // array then leaves the grid with no display list.
            this.cDataGrid1.DisplayFields = "";
            this.cDataGrid1.HideFields = "";

            if (_displayFields != null && _displayFields.Length > 0)
            {
                foreach (string _s in _displayFields)
                {
                    // This is a substring test, so names such as "QTY1" or "UP_QTY" are also
                    // skipped when quantity rights are Hide.
                    if (_s.Contains("QTY") && FormRights.QTY == Priratec.Common.CommonVar.Rights.ReadWriteRightsType.Hide)
                        continue;

                    // The first name is added without a separator; later ones are prefixed with a
                    // newline.
                    if (string.IsNullOrEmpty(_sbDisplayFields.ToString()))
                    {
                        _sbDisplayFields.Append(_s);
                    }
                    else
                    {
                        _sbDisplayFields.Append("\n" + _s);
                    }
                }

                this.cDataGrid1.DisplayFields = _sbDisplayFields.ToString();
            }

            if (_hideFields != null && _hideFields.Length > 0)
            {
                foreach (string _s in _hideFields)
                {
                    if (string.IsNullOrEmpty(_sbHideFields.ToString()))
                    {
                        _sbHideFields.Append(_s);
                    }
                    else
                    {
                        _sbHideFields.Append("\n" + _s);
                    }
                }

                this.cDataGrid1.HideFields = _sbHideFields.ToString();
            }

            this.cDataGrid1.ReadOnly = true;

            this.cDataGrid1.MultiSelect = false;
            this.cDataGrid1.DataMember = _dataMember;
            this.cDataGrid1.ResourceID = _res;
            this.cDataGrid1.RefreshDBGrid(_contentDataSet);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectJumpBill();
        }

        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
          
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            int _width;
            foreach (CColumnStyleInfo dr in this.cDataGrid1.ColumnStylesInfo)
            {
                _width = dr.Width;

                string fieldName = dr.ColumnName.ToUpper();

                #region OS_NO
                // A column is widened to 220 when its upper-cased name starts with one of these
                // prefixes, e.g. "ck_no2" becomes "CK_NO2" and matches. Other columns keep their
                // width.
                string[] _noStr = new string[] { "OS_NO", "CK_NO", "BX_NO" };

                for (int i = 0; i < _noStr.Length; i++)
                {
                    if (fieldName.StartsWith(_noStr[i]))
                    {
                        dr.ColumnStyle.Width = 220;
                    }
                    
                }
                #endregion

            }

            // Hooks each column's editor so that a single click inside a cell also selects the
            // current row and closes the dialog.
            foreach (CGridTextBoxColumn dc in this.cDataGrid1.DBGridTableStyle.GridColumnStyles)
            {
                dc.Editor.Click += new EventHandler(_osNo_DoubleClick);
            }
        }

        void _osNo_DoubleClick(object sender, EventArgs e)
        {
            SelectJumpBill();
        }

        private void cDataGrid1_DBGridRowDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            SelectJumpBill();
        }

        private void cDataGrid1_DBGridCellDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            SelectJumpBill();
        }
        #endregion

        #region IDesDesign 成员

        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }

        public Control GetContainer()
        {
            return this;
        }

        public DesContainerControl GetDesignView()
        {
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }

        #endregion
    }

}
