/*
 * Builds a three-row report table and a CReportKEY whose private data set is set by reflection. It
 * then calls the FcWizard finish handler three times: without a name, without a chart, and after a
 * chart row is added to its private dsFC data set. A timer closes and counts the refusal messages.
 * The saved template is read back from RptChart.rem, and its chart schema is bound again to the
 * report table to check the drawn values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FlashChart;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Job 17: the chart wizard saves a template (name, X and value fields, a chart) that draws the report's table.
    [Collection("server")]
    public class WizardTests
    {
        private static object Field(object o, string name)
        {
            // Looks the field up on the runtime type of o, so one helper serves the wizard and any
            // other object.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Click(FcWizard form, string handler)
        {
            typeof(FcWizard).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void FinishSavesTheTemplateWithItsChart()
        {
            PriratecDataSet report = new PriratecDataSet();
            DataTable t = report.Tables.Add("TABLE");
            t.Columns.Add("CUS_NO");
            t.Columns.Add("AMT", typeof(decimal));
            t.Rows.Add("C1", 10m);
            t.Rows.Add("C2", 5m);
            t.Rows.Add("C1", 2.5m);
            CReportKEY key = new CReportKEY { Pgm = "RPT_SA" };
            typeof(CReportKEY).GetField("mDataSet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(key, report);
            CDataGrid viewer = new CDataGrid { DataMember = "TABLE" };
            viewer.RefreshDBGrid(report);
            key.ReportViewer = viewer;

            // The company settings as seeded (InitData.rem gives them as a screen opens).
            Priratec.Global.CompHelper.Information.DRP_Prop["ENABLE_WIN_DEFINE"] = "F";
            // SPC_Comp is replaced as a whole, so only this key is present for anything that reads
            // it later in the same run.
            Priratec.Global.CompHelper.Information.SPC_Comp = new System.Collections.Hashtable { { "OL_QW_CASE_SENSITIVE", "F" } };
            int messages = 0;
            using (Timer dismiss = new Timer { Interval = 100 })
            using (FcWizard wizard = new FcWizard(key, viewer, ""))
            {
                dismiss.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != wizard && f.Modal) { messages++; f.Close(); break; }
                };
                dismiss.Start();
                wizard.Show();   // loads the template (a new one) and binds its boxes
                // The step is set directly rather than walked to with the wizard's buttons.
                wizard.ActivateStep = 2;
                ((ComboBox)Field(wizard, "ddlColX")).SelectedValue = "CUS_NO";
                ((ComboBox)Field(wizard, "ddlColY")).SelectedValue = "AMT";

                // No name, then no chart: each is refused with a message and nothing is saved.
                Click(wizard, "FinishButton_Click");
                ((Control)Field(wizard, "txtFcName")).Text = "T1";
                Click(wizard, "FinishButton_Click");
                // Both refusals showed a box, and the dialog result stays None, so the wizard
                // stayed open and saved nothing.
                Assert.Equal(2, messages);
                Assert.Equal(DialogResult.None, wizard.DialogResult);

                // The chart dialog's answer: a column chart of AMT by CUS_NO.
                PriratecDataSet fc = (PriratecDataSet)Field(wizard, "dsFC");
                FcSingleSeries column = (FcSingleSeries)FcCharts.LoadChart("", FcCharts.GetType("Column2D"));
                column.DataMemberX = "CUS_NO";
                column.DataMemberY = "AMT";
                string fcNo = wizard.fcNo;
                // The row is keyed by the wizard's fcNo and ends with the Column2D chart saved as
                // schema text, as the chart dialog's answer would be.
                fc.Tables["TF_FCHART"].Rows.Add(fcNo, 1, "C", "1", "Column2D", FcCharts.SaveChart(FcCharts.GetType("Column2D"), column));
                Click(wizard, "FinishButton_Click");
                Assert.Equal(DialogResult.OK, wizard.DialogResult);

                // Reading the template back through RptChart.rem shows that the finish reached the
                // server.
                PriratecDataSet saved = CDataSetDataManager.GetDataSet("RptChart.rem", new Dictionary<string, object> { { "FC_NO", fcNo } });
                DataRow mf = saved.Tables["MF_FCHART"].Rows[0];
                Assert.Equal("T1", mf["FC_NAME"]);
                Assert.Equal("CUS_NO", mf["DATA_X"]);
                Assert.Equal("AMT", mf["DATA_Y"]);
                FcGraph chart = (FcGraph)FcCharts.LoadChart(saved.Tables["TF_FCHART"].Rows[0]["DATA_SCHEMA"].ToString(), FcCharts.GetType("Column2D"));
                chart.DataSource = t;
                // The chart groups by DataMemberX, so C1's 10 and 2.5 appear as one set of 12.5.
                Assert.Contains("<set name=\"C1\" value=\"12.5\" />", chart.GetXml());
            }
        }
    }
}
