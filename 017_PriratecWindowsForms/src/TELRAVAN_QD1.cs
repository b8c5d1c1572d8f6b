/*
 * Edits a list of PRD_NO, QD_ID and QD_NAME rows in a grid dialog. Load copies the caller's rows
 * into a new PRDT_SALEQD1 table, merges it into ret_ds and binds it to the grid. QD_ID is edited
 * through a multi-select lookup column and checked against the local CUS_SALEQD1 table. OK closes
 * the dialog only when every row passes the same check, and ret_ds then holds the edited rows. Set
 * prd_no before the form loads, because Load uses it as the default PRD_NO for new rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Global;
namespace Priratec.Windows.Forms
{
    public partial class TELRAVAN_QD1 : CMForm
    {
        /// <summary>
        /// Caller's source rows; Load only reads their PRD_NO, QD_ID and QD_NAME columns.
        /// </summary>
        public DataTable prd_saleqd1 = null;
        public Priratec.Common.CommonVar.PriratecDataSet ret_ds = null;
        public string prd_no = null;

        public TELRAVAN_QD1(DataTable _dt)
        {
            InitializeComponent();
            prd_saleqd1 = _dt;
            ret_ds = new Priratec.Common.CommonVar.PriratecDataSet();
        }

        private void TELRAVAN_QD1_Load(object sender, EventArgs e)
        {
            DataTable dt1 = new DataTable("PRDT_SALEQD1");
            dt1.Columns.Add("PRD_NO", typeof(string));
            dt1.Columns.Add("QD_ID", typeof(string));
            dt1.Columns.Add("QD_NAME", typeof(string));
            // Grid rows added later, including those from _qd_idDataLoad's AddNew, get prd_no; a
            // null prd_no gives those rows DBNull.
            dt1.Columns["PRD_NO"].DefaultValue = prd_no;
            foreach (DataRow dr in prd_saleqd1.Rows)
            {
                DataRow dr1 = dt1.NewRow(); 
                dr1["PRD_NO"] = dr["PRD_NO"];
                dr1["QD_ID"] = dr["QD_ID"];
                dr1["QD_NAME"] = dr["QD_NAME"];
                dt1.Rows.Add(dr1);
            }
            // Marks the copied rows Unchanged, so later row states reflect only edits made in this
            // dialog.
            dt1.AcceptChanges();
            ret_ds.Merge(dt1);
            cDataGrid1.RefreshDBGrid(ret_ds);
        }

        private bool HasErrData()
        {
            bool rst = false;
            // Walks every row of the first table in ret_ds, which is the table merged in Load.
            foreach (DataRow dr1 in ret_ds.Tables[0].Select("", ""))
            {
                if (dr1["QD_ID"].ToString() == "")
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PRD_SALEQD_NULL"]);
                    return true;
                }

                // Looks up the row by a two-part key: the QD_ID and the literal "1".
                DataRow tmpdr = this.DataAssistant.LocalDataAssistant("CUS_SALEQD1").Find(new object[] { dr1["QD_ID"].ToString(), "1" });
                if (tmpdr == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PRD_SALEQD_NOTEXISTS"]);
                    return true;
                }
            }
            return rst;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog stays open after the first failing row; HasErrData has already shown its
            // message.
            if (HasErrData())
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBox4ButtonColumn col = cDataGrid1.DBGridTableStyle.GridColumnStyles["QD_ID"] as CGridTextBox4ButtonColumn;
            col.Editor.MultiSelect = true;
            col.DataLoad += new EventHandler(_qd_idDataLoad);
            col.ExitCell += new ColumnEventHandler(_qd_id_ExitCell);
            cDataGrid1.DBGridTableStyle.GridColumnStyles["QD_ID"].Width = 110;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["QD_NAME"].Width = 150;
        }

        private void _qd_id_ExitCell(object sender, CColumnEventArgs e)
        {
            // Skips cells left unchanged, so validation runs only on edits.
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                if (e.ExitValue.ToString() != "")
                {
                    DataRow dr1 = DataAssistant.LocalDataAssistant("CUS_SALEQD1").Find(new object[] { e.ExitValue.ToString(), "1" });
                    if (dr1 == null)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PRD_SALEQD_NOTEXISTS"]);
                        // An unknown id clears both cells instead of keeping the invalid entry.
                        e.CurrentRowView.Row["QD_ID"] = "";
                        e.CurrentRowView.Row["QD_NAME"] = "";
                        return;
                    }
                    e.CurrentRowView.Row["QD_ID"] = dr1["QD_ID"];
                    e.CurrentRowView.Row["QD_NAME"] = dr1["NAME"];
                }
                else
                {
                    // Clearing QD_ID also clears the name derived from it.
                    e.CurrentRowView.Row["QD_NAME"] = "";
                }
            }
        }

        private void _qd_idDataLoad(object sender, EventArgs e)
        {
            DataSet ds = ((CGridTextBox4ButtonColumn)sender).QueryWinDS;
            int cnt = ds.Tables[0].Rows.Count;
            int position = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position;
            // With three selections, row 0 fills the current grid row, and rows 1 and 2 each add a
            // new row first. EndCurrentEdit commits each row before the next one.
            for (int i = 0; i < cnt; i++)
            {
                if (i > 0)
                {
                    this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].AddNew();
                }
                DataRowView dv = this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current as DataRowView;
                dv["QD_ID"] = ds.Tables[0].Rows[i]["QD_ID"];
                dv["QD_NAME"] = ds.Tables[0].Rows[i]["NAME"];
                this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].EndCurrentEdit();
            }
        }


        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "QD_NAME")
            {
                // QD_NAME can't be typed in; only the lookup handlers set it.
                e.EnableCellValue = false;
            }
        }

    }
}
