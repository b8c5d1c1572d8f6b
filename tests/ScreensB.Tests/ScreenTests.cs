/*
 * Checks INVMALLSEARCH's OK handler by setting its private customer data set and date pickers,
 * invoking cbtnOk_Click by reflection, and reading StrSql, StrBegin and StrEnd. Set and Date write
 * the private fields of whatever form they are given.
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
    // Job 22: the customers ticked in the SO-to-SA search become the quoted list and the date range.
    public class ScreenTests
    {
        private static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        private static void Date(Form form, string field, DateTime value)
        {
            DateTimePicker picker = (DateTimePicker)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            IntPtr handle = picker.Handle;   // Mono's picker gives its text once it has a window
            picker.Value = value;
        }

        [Fact]
        public void MallSearchOkListsTickedCustomersAndDates()
        {
            using (INVMALLSEARCH form = new INVMALLSEARCH())
            {
                PriratecDataSet ds = new PriratecDataSet();
                DataTable cust = ds.Tables.Add("CUST");
                cust.Columns.Add("ISSELECT");
                cust.Columns.Add("CUS_NO");
                cust.Columns.Add("CUS_NAME");
                // The rows are in C1, C3, C2 order with C3 unticked, so the result keeps table
                // order and skips the F row, giving 'C1','C2'.
                cust.Rows.Add("T", "C1", "A");
                cust.Rows.Add("F", "C3", "C");
                cust.Rows.Add("T", "C2", "B");
                Set(form, "_ds", ds);
                Date(form, "dtDateB", new DateTime(2024, 3, 1));
                Date(form, "dtDateE", new DateTime(2024, 3, 31));

                form.GetType().GetMethod("cbtnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

                // Each ticked customer number is wrapped in single quotes and joined with commas,
                // with no spaces.
                Assert.Equal("'C1','C2'", form.StrSql);
                Assert.Equal(new DateTime(2024, 3, 1), form.StrBegin);
                Assert.Equal(new DateTime(2024, 3, 31), form.StrEnd);
            }
        }
    }
}
