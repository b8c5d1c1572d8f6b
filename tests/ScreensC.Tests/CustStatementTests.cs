/*
 * Opens CMCustDZList in a shown form, sets a one-month date range and the customers CU001 to
 * CU002, and clicks View. A timer polls for the CMPrintShow preview, takes its per-customer table
 * of documents, loads CU001's document into the viewer to read its text, and closes the preview so
 * the click can return.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

public partial class ScreensCJobsTests
{
    // Customer statements, View: one statement per customer of the range, each computed by the server
    // from its receivable lines (opening balance, the month's lines, closing balance).
    [Fact]
    public void ViewShowsEachCustomersStatementWithItsClosingBalance()
    {
        using (Form form = new Form())
        using (CMCustDZList screen = new CMCustDZList { PGM = "CUSTDZ", Dock = DockStyle.Fill })
        {
            form.Controls.Add(screen);
            form.Show();
            ((DateTimePicker)Field(screen, "txtDzB")).Value = new DateTime(2026, 11, 1);
            ((DateTimePicker)Field(screen, "txtDzE")).Value = new DateTime(2026, 11, 30);
            ((Control)Field(screen, "txtCustB")).Text = "CU001";
            ((Control)Field(screen, "txtCustE")).Text = "CU002";
            Hashtable shown = null;
            string text = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    CMPrintShow show = open as CMPrintShow;
                    if (show == null)
                        continue;
                    timer.Stop();
                    shown = (Hashtable)Field(show, "_htRpt");
                    show.rptView.Document = (DataDynamics.ActiveReports.Document.Document)shown["CU001"];
                    text = show.rptView.Controls[0].Text;
                    show.Close();
                    return;
                }
            };
            timer.Start();
            Click(screen, "btnView_Click");
            timer.Dispose();

            // Hashtable order is not defined, so the keys are copied and sorted before comparing;
            // if no preview appeared, shown is still null and this line throws.
            string[] keys = new string[shown.Count];
            shown.Keys.CopyTo(keys, 0);
            Array.Sort(keys);
            Assert.Equal(new[] { "CU001", "CU002" }, keys);
            // 500 billed before November, 1200 billed and 500 received in it; December's bill is left out.
            Assert.Contains("期初余额\t\t\t500.00", text);
            Assert.Contains("RC2611001\t收款\t0.00\t500.00\t1200.00", text);
            Assert.Contains("期末余额\t1200.00", text);
            Assert.DoesNotContain("SA2612001", text);
        }
    }
}
