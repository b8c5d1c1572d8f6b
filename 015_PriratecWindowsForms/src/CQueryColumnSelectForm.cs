/*
 * Shows a table of query columns in a read-only grid, filters it as the user types, and records
 * the Value of the current row when the user confirms. Load binds the table once, TextChanged sets
 * a RowFilter on the DataView behind the grid's CurrencyManager, and KeyUp moves that manager's
 * position. Every confirm path (F8, Enter, double-click, OK button) goes through btnOK_Click,
 * which sets DialogResult to OK even when no row is current. In that case ColumnName keeps its
 * earlier value, which is null on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace Priratec.Windows.Forms
{
    public partial class CQueryColumnSelectForm : CForm
    {
        /// <summary>
        /// ProcessKeyPreview compares m.Msg to this value, so key-up and character messages fall
        /// through to the base handling.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        /// <summary>
        /// Keeps a second Load from adding the same table to a new DataSet; a DataTable can belong
        /// to only one DataSet, so a second Add would throw.
        /// </summary>
        private Boolean _initialized = false;

        /// <summary>
        /// The row filter names Text, Value and Pinyin, and the grid sorts and hides Item, so the
        /// table must carry all four columns.
        /// </summary>
        private System.Data.DataTable ContentSource = null;

        private string _ColumnName = null;

        public string ColumnName
        {
            get { return _ColumnName; }
        }

        public CQueryColumnSelectForm(System.Data.DataTable contentSource)
        {
            InitializeComponent();

            ContentSource = contentSource;
        }

        /// <summary>
        /// Runs for keys sent to child controls such as the text box and the grid, so Escape and F8
        /// work wherever focus is. Returning true consumes the key.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            Keys keyData = (Keys)(int)m.WParam & Keys.KeyCode;

            if (m.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        btnClose_Click(this, EventArgs.Empty);
                        return true;
                    case Keys.F8:
                        btnOK_Click(this, EventArgs.Empty);
                        return true;
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        private void CQueryColumnSelectForm_Load(object sender, EventArgs e)
        {
            lblSearch.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CMULTISELECTFORM.GBCUSTOMCONDITION");
            btnOK.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CDBFILTERFORM.FILTERBUTTONTEXT");
            btnClose.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CDBFILTERFORM.CANCELBUTTONTEXT");

            txtKeyWord.Focus();

            if (_initialized == false)
            {
                // The grid binds from a DataSet plus a DataMember, so the table is wrapped here.
                // Its TableName becomes the key for every BindingContext lookup below.
                DataSet ds = new DataSet();
                ds.Tables.Add(ContentSource);

                this.cDataGrid1.DataMember = ContentSource.TableName;
                this.cDataGrid1.SortFields = "Item";
                this.cDataGrid1.DisplayFields = "Text\nValue";
                this.cDataGrid1.HideFields = "Item";
                this.cDataGrid1.RefreshDBGrid(ds);

                _initialized = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Position is -1 when the filter leaves no rows, so nothing is read from the grid.
            if (this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position >= 0)
            {
                DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                //记住结果
                this._ColumnName = drv["Value"].ToString();
            }

            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtKeyWord_TextChanged(object sender, EventArgs e)
        {
            // This DataView is the list the grid shows, so changing its RowFilter narrows the grid
            // directly.
            DataView dv = ((CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List as DataView;
            if (String.IsNullOrEmpty(this.txtKeyWord.Text))
            {
                dv.RowFilter = "";
            }
            else
            {
                // Escaping happens before the % wildcards are added. For example, typing 50%
                // becomes 50[%] and matches a literal percent sign, while a quote is doubled so it
                // stays inside the string literal. Only the Pinyin term is lowercased.
                string keyWord = EscapeLikeValue(this.txtKeyWord.Text);
                dv.RowFilter = "Text LIKE '%" + keyWord + "%' OR Value LIKE '%" + keyWord + "%' OR Pinyin LIKE '%" + keyWord.ToLower() + "%'";
            }

            // Selecting the first match lets Enter pick the top row right after typing.
            if (dv.Count > 0)
            {
                this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position = 0;
                this.cDataGrid1.Select(0);
            }
        }

        /// <summary>
        /// Brackets make *, % and the brackets themselves literal in a DataColumn expression, and a
        /// quote is doubled. For example, a'b* becomes a''b[*].
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\'':
                        sb.Append("''");
                        break;
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Focus stays in the text box, so the arrow keys move the grid's current row through its
        /// CurrencyManager. With 3 rows, Down at position 2 and Up at position 0 both leave the
        /// position unchanged.
        /// </summary>
        private void txtKeyWord_KeyUp(object sender, KeyEventArgs e)
        {
            CurrencyManager cm = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember] as CurrencyManager;
            if (cm != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        if (cm != null && cm.Position > 0)
                        {
                            cm.Position -= 1;
                        }
                        break;
                    case Keys.Down:
                        if (cm != null && cm.Position < cm.Count - 1)
                        {
                            cm.Position += 1;
                        }
                        break;
                    case Keys.Enter:
                        btnOK_Click(this, EventArgs.Empty);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after RefreshDBGrid and expects column styles named Value and Text to exist, which
        /// the DisplayFields set in Load provide.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["Value"].Width = 150;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["Value"].HeaderText = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CQUERYCOLUMNSELECTFORM.VALUE");
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["Text"].Width = 150;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["Text"].HeaderText = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CQUERYCOLUMNSELECTFORM.TEXT");
        }

        private void cDataGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnOK_Click(this, EventArgs.Empty);
        }
    }
}
