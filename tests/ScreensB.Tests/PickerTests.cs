/*
 * Builds INVBilList1 pickers whose source lines and field names are set by hand into private
 * fields, then calls the query and OK click handlers by reflection. The checks cover which lines
 * are listed, in what order, and which come back. Both picker tests set FINDBILL_ROLE to F in the
 * shared company settings before the picker is built. ControlValueTests checks that
 * ControlDataAssistant's private SetControlValue still reaches the next control when a saved combo
 * index lies outside the list.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Job 20: the source-document picker lists the open lines of the customer asked for and returns the ticked ones.
    [Collection("server")]
    public class PickerTests
    {
        private static System.Reflection.FieldInfo Field(string name)
        {
            // GetField gives null for an unknown name, so a renamed field surfaces as a
            // NullReferenceException at the SetValue or GetValue call.
            return typeof(INVBilList1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        private static void Click(INVBilList1 form, string handler)
        {
            // Calls a click handler with the form as sender and empty args, as the button would.
            typeof(INVBilList1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void QueryListsTheCustomersLinesAndOkReturnsTheTickedOnes()
        {
            Priratec.Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"] = "F";
            using (INVBilList1 form = new INVBilList1("DRPSA", new Rights.AdvanceRights(), null))
            {
                // The open source lines as BilList.rem gives them to the picker as it loads (every line ticked).
                PriratecDataSet lines = new PriratecDataSet();
                DataTable tf = lines.Tables.Add("TF_POS");
                foreach (string col in new[] { "BIL_NO", "ITM", "CUS_NO", "PRD_NO", "SEL" }) tf.Columns.Add(col);
                // Only QTY is decimal, so the quantity copied on OK can be compared as 5m; the
                // other columns are text.
                tf.Columns.Add("QTY", typeof(decimal));
                tf.Rows.Add("SO2", "1", "C1", "P1", "T", 4m);
                tf.Rows.Add("SO1", "2", "C1", "P2", "T", 3m);
                tf.Rows.Add("SO1", "1", "C1", "P1", "T", 5m);
                tf.Rows.Add("SO3", "1", "C2", "P1", "T", 9m);
                // The query and OK handlers work on these private fields, which are filled by hand
                // here, and _cusNoFld names the column that the customer range filters.
                Field("_contentData").SetValue(form, lines);
                Field("_dataMember").SetValue(form, "TF_POS");
                Field("_bilNoFld").SetValue(form, "BIL_NO");
                Field("_cusNoFld").SetValue(form, "CUS_NO");
                ((Control)Field("txtCusNoB").GetValue(form)).Text = "C1";
                ((Control)Field("txtCusNoE").GetValue(form)).Text = "C1";
                form.chkCopyQty.Checked = true;

                // With the range C1 to C1, the C2 line SO3 drops out, and the three C1 lines come
                // back sorted by bill number: SO1, SO1, SO2.
                Click(form, "btnQuery_Click");
                DataTable listed = form.ContentData.Tables["TF_POS"];
                Assert.Equal(new[] { "SO1", "SO1", "SO2" }, new[] { listed.Rows[0]["BIL_NO"], listed.Rows[1]["BIL_NO"], listed.Rows[2]["BIL_NO"] });

                // Lines are ticked by selecting their grid rows. Nothing ticked: OK keeps the picker open.
                DataGrid grid = (DataGrid)Field("cDataGrid1").GetValue(form);
                // The grid's row selection stands for the tick, so clearing rows 0 to 2 leaves no
                // line chosen.
                for (int i = 0; i < 3; i++) grid.UnSelect(i);
                Click(form, "btnOk_Click");
                Assert.Equal(DialogResult.None, form.DialogResult);

                // Rows 0 and 2 are SO1 item 1 (QTY 5) and SO2 item 1; the unselected SO1 item 2 is
                // dropped from the listed table on OK.
                grid.Select(0);
                grid.Select(2);
                Click(form, "btnOk_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(2, listed.Rows.Count);
                // 5 is the QTY of SO1 item 1. With chkCopyQty ticked, that quantity lands in
                // BIL_OLD_QTY, and it also shows that the list was ordered by item within SO1.
                Assert.Equal(5m, listed.Rows[0]["BIL_OLD_QTY"]);
                Assert.Equal("SO2", listed.Rows[1]["BIL_NO"]);
            }
        }

        [Fact]
        public void QueryByAProductNameWithAnApostropheListsItsLine()
        {
            Priratec.Global.CompHelper.Information.DRP_Prop["FINDBILL_ROLE"] = "F";
            using (INVBilList1 form = new INVBilList1("DRPSA", new Rights.AdvanceRights(), null))
            {
                PriratecDataSet lines = new PriratecDataSet();
                DataTable tf = lines.Tables.Add("TF_POS");
                foreach (string col in new[] { "BIL_NO", "ITM", "PRD_NO", "PRD_NAME", "SEL" }) tf.Columns.Add(col);
                tf.Rows.Add("SO1", "1", "P1", "Men's shirt", "T");
                tf.Rows.Add("SO1", "2", "P2", "Blue pen", "T");
                Field("_contentData").SetValue(form, lines);
                Field("_dataMember").SetValue(form, "TF_POS");
                Field("_bilNoFld").SetValue(form, "BIL_NO");
                ((Control)Field("txtPrdName").GetValue(form)).Text = "Men's";

                // Only P1's name holds the quote, so the typed text must be matched as text and
                // must not break the query on the apostrophe.
                Click(form, "btnQuery_Click");
                DataTable listed = form.ContentData.Tables["TF_POS"];
                Assert.Equal(1, listed.Rows.Count);
                Assert.Equal("P1", listed.Rows[0]["PRD_NO"]);
            }
        }
    }

    public class ControlValueTests
    {
        [Fact]
        public void SavedIndexPastTheListStillRestoresTheOtherControls()
        {
            Panel owner = new Panel();
            ComboBox lstCurID = new ComboBox { Name = "lstCurID" };
            lstCurID.Items.Add("RMB");
            TextBox txtCusNoB = new TextBox { Name = "txtCusNoB" };
            owner.Controls.Add(lstCurID);
            owner.Controls.Add(txtCusNoB);
            DataAssistant assistant = new DataAssistant();
            assistant.Owner = owner;
            System.Collections.Generic.Dictionary<string, string> saved = new System.Collections.Generic.Dictionary<string, string>();
            // Index 2 lies past the end of a one-item combo. The text box added after it must
            // still get its value, which the assertion on txtCusNoB checks.
            saved["lstCurID"] = "2";
            saved["txtCusNoB"] = "C1";
            typeof(ControlDataAssistant).GetMethod("SetControlValue", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(assistant.ControlDataAssistant, new object[] { owner, saved });
            Assert.Equal("C1", txtCusNoB.Text);
        }
    }
}
