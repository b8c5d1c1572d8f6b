/*
 * Drives the FIXCHList screen's preview path by calling its private members in order: the load
 * handler, the two date pickers, GetFXNo for the asset numbers, MakeDataset for each asset's
 * changes in the range, and GetReport for the laid-out document. From each document's pages it
 * gathers the lines that begin with FX, which are the change rows. Exactly two are expected, in
 * the order in which the assets are returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Fixed-asset changes (FIXCHList): the preview's path (asset numbers, each asset's changes between the
    // dates through FIXBA.rem, the module's layout from DrpPrt.rem) prints the changes in the range only.
    [Collection("server")]
    public class FixAssetTests
    {
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void PreviewListsTheChangesBetweenTheDates()
        {
            // DRP_Prop is created if absent so that the licence entry can be set before the screen
            // is built.
            if (CompHelper.Information.DRP_Prop == null)
                CompHelper.Information.DRP_Prop = new Hashtable();
            CompHelper.Information.DRP_Prop["DataDynamicsARLic"] = "";
            using (FIXCHList screen = new FIXCHList())
            {
                Call(screen, "FIXCHList_Load", screen, EventArgs.Empty);
                // Each picker is found by field name and set to one end of the range.
                foreach (var date in new[] { Tuple.Create("txtDzB", new DateTime(2024, 1, 1)), Tuple.Create("txtDzE", new DateTime(2024, 2, 28)) })
                {
                    DateTimePicker picker = (DateTimePicker)Field(screen, date.Item1);
                    IntPtr handle = picker.Handle;   // Mono's picker gives its text once it has a window
                    picker.Value = date.Item2;
                }
                List<string> lines = new List<string>();
                // The first table of GetFXNo holds the asset numbers. Each one gets its own data
                // set and report.
                foreach (DataRow fx in ((DataSet)Call(screen, "GetFXNo")).Tables[0].Rows)
                {
                    // The same range set in the pickers is passed explicitly, so the data set
                    // covers only those dates.
                    DataSet ds = (DataSet)Call(screen, "MakeDataset", fx["FX_NO"].ToString(), new DateTime(2024, 1, 1), new DateTime(2024, 2, 28));
                    object doc = Call(screen, "GetReport", ds, "STD");
                    // PageLines is a private property holding each page as a list of text lines.
                    var pages = (List<List<string>>)doc.GetType().GetProperty("PageLines", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(doc);
                    // Only lines starting with FX are asset change rows. Headings and totals are
                    // skipped.
                    lines.AddRange(pages.SelectMany(p => p).Where(l => l.StartsWith("FX")));
                }
                Assert.Equal(2, lines.Count);
                // Each row is tab-separated: asset number, name, change date, change kind, voucher
                // number and amount.
                Assert.StartsWith("FX001\t打印机\t2024-01-05\t購入\tV2401001\t3000", lines[0]);
                Assert.StartsWith("FX002\t货车\t2024-02-10\t改良\tV2402005\t120000", lines[1]);
            }
        }
    }
}
