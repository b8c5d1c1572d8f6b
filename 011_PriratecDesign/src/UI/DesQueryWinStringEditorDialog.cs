/*
 * Edits a setting string whose segments are separated by '^'. On Load the string in QueryWinString
 * is split into the query SQL, search columns, display columns, source SQL, return-column mapping,
 * a jump program with key pairs, and an optional attachment SQL; these fill the text boxes and a
 * key grid bound to the in-memory table KEYS_DATA. On submit the same fields are joined back in
 * the same order and written to QueryWinString. The caller sets QueryWinString, and
 * ParentUserControl if program picking is wanted, before showing the form, and reads
 * QueryWinString back after OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Priratec.Design.Controls;
using Priratec.Design.ResourceMng;

namespace Priratec.Design.UI
{
    public partial class DesQueryWinStringEditorDialog : Form
    {
        /// <summary>
        /// Source of the program-selection form used by btnJumpPgm; while null, that button does
        /// nothing.
        /// </summary>
        private DesUserControl friendUserControl;

        /// <summary>
        /// Write-only: the dialog only stores the control and never hands it back.
        /// </summary>
        public DesUserControl ParentUserControl
        {
            set { this.friendUserControl = value; }
        }
        /// <summary>
        /// Input and output at once: read during Load and replaced on OK; Cancel leaves the
        /// caller's value untouched.
        /// </summary>
        public string QueryWinString;

        /// <summary>
        /// Holds the KEYS_DATA table that Load creates, fills and binds to dataGridView1, and that
        /// btnSubmit_Click reads back.
        /// </summary>
        private DataSet dsM = new DataSet();

        public DesQueryWinStringEditorDialog()
        {
            InitializeComponent();

            // Parsing waits for Load, so QueryWinString may be assigned after construction, as
            // long as it is before the form is shown.
            this.Load += new EventHandler(DesQueryWinStringEditorDialog_Load);
        }

        void DesQueryWinStringEditorDialog_Load(object sender, EventArgs e)
        {
            this.Text = CResourceManager.GetValue("DESQUERYWINSTRING.TITLE");
            this.pageSearch.Text = CResourceManager.GetValue("DESQUERYWINSTRING.PAGESEARCH");
            this.pageJump.Text = CResourceManager.GetValue("DESQUERYWINSTRING.PAGEJUMP");
            this.groupBox2.Text = CResourceManager.GetValue("DESQUERYWINSTRING.GROUPBOXSEARCH");
            this.lblSearchSql.Text = CResourceManager.GetValue("DESQUERYWINSTRING.SEARCHSQL");
            this.lblHelper1.Text = CResourceManager.GetValue("DESQUERYWINSTRING.HELP");
            this.lblSearchColumn.Text = CResourceManager.GetValue("DESQUERYWINSTRING.SEARCHCOLUMN");
            this.lblListColumn.Text = CResourceManager.GetValue("DESQUERYWINSTRING.LISTCOLUMN");
            this.groupBox3.Text = CResourceManager.GetValue("DESQUERYWINSTRING.GROUPBOXRETURN");
            this.lblReturnSql.Text = CResourceManager.GetValue("DESQUERYWINSTRING.RETURNSQL");
            this.lblHelper4.Text = CResourceManager.GetValue("DESQUERYWINSTRING.HELP");
            this.lblReturnColumn.Text = CResourceManager.GetValue("DESQUERYWINSTRING.RETURNCOLUMN");
            this.lblPgm.Text = CResourceManager.GetValue("DESQUERYWINSTRING.PGM");
            this.lblKeys.Text = CResourceManager.GetValue("DESQUERYWINSTRING.JUMPKEYS");
            this.btnSubmit.Text = CResourceManager.GetValue("DESQUERYWINSTRING.SUBMIT");
            this.btnCancel.Text = CResourceManager.GetValue("DESQUERYWINSTRING.CANCEL");

            this.dsM.Tables.Add("KEYS_DATA");
            this.dsM.Tables["KEYS_DATA"].Columns.Add("KEY_NAME");
            this.dsM.Tables["KEYS_DATA"].Columns.Add("KEY_VALUE");
            if (!String.IsNullOrEmpty(this.QueryWinString))
            {
                string[] queryWinStringArr = this.QueryWinString.Split('^');
                // With fewer than six segments the whole string is ignored and every field stays
                // blank.
                if (queryWinStringArr.Length >= 6)
                {
                    this.txtSql.Text = queryWinStringArr[0];
                    this.txtSearchColumn.Text = queryWinStringArr[1];
                    this.txtDisplayColumn.Text = queryWinStringArr[2];
                    this.txtTableRelation.Text = queryWinStringArr[3];
                    this.txtColumnRelation.Text = queryWinStringArr[4];
                    if (!String.IsNullOrEmpty(queryWinStringArr[5]))
                    {
                        // The jump segment reads "program,NAME=VALUE;NAME=VALUE"; for example
                        // "P01,DOC_NO=ID;LINE=SEQ" puts "P01" in txtJumpPgm and adds two key rows.
                        string[] jumpArr = queryWinStringArr[5].Split(',');
                        this.txtJumpPgm.Text = jumpArr[0];
                        if (jumpArr.Length > 1 && !String.IsNullOrEmpty(jumpArr[1]))
                        {
                            foreach (string kpn in jumpArr[1].Split(';'))
                            {
                                // Blank pieces, such as the one left after a trailing ';', are
                                // skipped instead of becoming empty rows.
                                if (!String.IsNullOrEmpty(kpn.Trim()))
                                {
                                    // A piece with no '=' keeps only its name and leaves KEY_VALUE
                                    // as DBNull; anything after a second '=' is dropped.
                                    string[] kpv = kpn.Split('=');
                                    System.Data.DataRow dr = this.dsM.Tables["KEYS_DATA"].NewRow();
                                    dr["KEY_NAME"] = kpv[0];
                                    if (kpv.Length > 1)
                                    {
                                        dr["KEY_VALUE"] = kpv[1];
                                    }
                                    this.dsM.Tables["KEYS_DATA"].Rows.Add(dr);
                                }
                            }
                        }
                    }
                    // The seventh segment is optional, so a six-segment string simply leaves the
                    // attachment SQL empty.
                    if (queryWinStringArr.Length >= 7)
                    {
                        this.txtAttRelation.Text = queryWinStringArr[6];
                    }
                }
            }
            this.dataGridView1.DataMember = "KEYS_DATA";
            this.dataGridView1.DataSource = this.dsM;
        }

        void lbl_Helper_Click(object sender, EventArgs e)
        {
            string strText = "";
            // The cast is needed because the popup is placed from the clicked label's position and
            // size.
            Control c = (Control)sender;
            if (sender == this.lblHelper1)
            {
                strText = CResourceManager.GetValue("QUERYWINSTRINGEDITOR.HELPER1");
            }
            else if (sender == this.lblHelper2)
            {
                strText = CResourceManager.GetValue("QUERYWINSTRINGEDITOR.HELPER2");
            }
            else if (sender == this.lblHelper3)
            {
                strText = CResourceManager.GetValue("QUERYWINSTRINGEDITOR.HELPER3");
            }
            else if (sender == this.lblHelper4)
            {
                strText = CResourceManager.GetValue("QUERYWINSTRINGEDITOR.HELPER4");
            }
            else if (sender == this.lblHelper5)
            {
                strText = CResourceManager.GetValue("QUERYWINSTRINGEDITOR.HELPER5");
            }
            else if (sender == this.lblHelper6)
            {
                strText = CResourceManager.GetValue("QUERYWINSTRINGEDITOR.HELPER6");
            }
            using (HelperForm f = new HelperForm())
            {
                f.Title = "说明";
                f.Content = strText;
                // Places the popup so that its right edge meets the label's left edge, just below
                // the label.
                Point p = c.Parent.PointToScreen(c.Location);
                f.Location = new Point(p.X - f.Width, p.Y + c.Height);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// OK
        /// </summary>
        void btnSubmit_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // When the query SQL is empty, the result is "" and every other setting, keys
            // included, is discarded.
            if (!String.IsNullOrEmpty(this.txtSql.Text))
            {
                sb.Append(this.txtSql.Text);
                sb.Append("^");
                sb.Append(this.txtSearchColumn.Text);
                sb.Append("^");
                sb.Append(this.txtDisplayColumn.Text);
                sb.Append("^");
                sb.Append(this.txtTableRelation.Text);
                sb.Append("^");
                sb.Append(this.txtColumnRelation.Text);
                sb.Append("^");
                sb.Append(this.txtJumpPgm.Text);
                // Key pairs are written only when a program code exists and the table has rows;
                // otherwise the segment holds just the program code.
                if (!String.IsNullOrEmpty(this.txtJumpPgm.Text))
                {
                    if (this.dsM.Tables["KEYS_DATA"].Rows.Count > 0)
                    {
                        sb.Append(",");
                        // Select() with no arguments returns only current rows, so rows deleted in
                        // the grid are not written.
                        System.Data.DataRow[] drs = this.dsM.Tables["KEYS_DATA"].Select();
                        for (int i = 0; i < drs.Length; i++)
                        {
                            if (i > 0)
                            {
                                sb.Append(";");
                            }
                            // A DBNull value becomes an empty string here; rows (DOC_NO, ID) and
                            // (LINE, null) produce ",DOC_NO=ID;LINE=".
                            sb.Append(drs[i]["KEY_NAME"].ToString() + "=" + drs[i]["KEY_VALUE"].ToString());
                        }
                    }
                }
                // This separator and the attachment SQL are always written when SQL is present, so
                // the output has seven segments and passes Load's length-7 check.
                sb.Append("^");
                sb.Append(this.txtAttRelation.Text);
            }
            this.QueryWinString = sb.ToString();
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 设定条件栏位
        /// </summary>
        void btnSearchColumn_Click(object sender, EventArgs e)
        {
            // The same dialog class serves both the search columns and the display columns; only
            // the title and the text box it reads and writes differ.
            using (DesQueryWinStringSearchColumnDialog dlg = new DesQueryWinStringSearchColumnDialog())
            {
                dlg.Text = CResourceManager.GetValue("DESQUERYWINSTRING.SEARCHTITLE");
                dlg.SearchColumns = this.txtSearchColumn.Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtSearchColumn.Text = dlg.SearchColumns;
                }
            }
        }

        /// <summary>
        /// 设定显示栏位
        /// </summary>
        void btnDisplayColumn_Click(object sender, EventArgs e)
        {
            using (DesQueryWinStringSearchColumnDialog dlg = new DesQueryWinStringSearchColumnDialog())
            {
                dlg.Text = CResourceManager.GetValue("DESQUERYWINSTRING.LISTTITLE");
                dlg.SearchColumns = this.txtDisplayColumn.Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtDisplayColumn.Text = dlg.SearchColumns;
                }
            }
        }

        /// <summary>
        /// 返回栏位对应关系
        /// </summary>
        void btnColumnRelation_Click(object sender, EventArgs e)
        {
            // The edited text goes back into the text box only on OK; Cancel keeps the previous
            // mapping.
            using (DesQueryWinStringRelationColumnDialog dlg = new DesQueryWinStringRelationColumnDialog())
            {
                dlg.RelationColumns = this.txtColumnRelation.Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtColumnRelation.Text = dlg.RelationColumns;
                }
            }
        }

        /// <summary>
        /// 单据跳转程序代号
        /// </summary>
        void btnJumpPgm_Click(object sender, EventArgs e)
        {
            if (this.friendUserControl != null)
            {
                // The using block disposes the returned form once it closes; on OK the selected
                // program code is read from its Tag.
                using (Form submitDlg = this.friendUserControl.SelectPgmForm)
                {
                    if (submitDlg != null)
                    {
                        if (submitDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            this.txtJumpPgm.Text = submitDlg.Tag.ToString();
                        }
                    }
                }
            }
        }

        void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Index 0 is KEY_NAME, the first column added to KEYS_DATA, so only key names are
            // uppercased.
            if (e.ColumnIndex == 0)
            {
                this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToUpper();
                // Commits the uppercased cell to the bound DataRow right away, so a submit that
                // follows reads the new value.
                this.BindingContext[this.dsM, this.dataGridView1.DataMember].EndCurrentEdit();
            }
        }

        void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridViewColumn dgvcKeyName = this.dataGridView1.Columns["KEY_NAME"];
            dgvcKeyName.HeaderText = CResourceManager.GetValue("DESQUERYWINSTRING.COLUMNNAME");
            DataGridViewColumn dgvcKeyValue = this.dataGridView1.Columns["KEY_VALUE"];
            dgvcKeyValue.HeaderText = CResourceManager.GetValue("DESQUERYWINSTRING.KEYVALUE");
        }
    }
}
