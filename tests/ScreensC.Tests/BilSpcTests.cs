/*
 * Drives the SYSBILSPC screen hosted in a shown form. Picking a type in ccbType filters the key's
 * rows, new rows take that type's BIL_ID and SPC_ID, and a saved row appears after the type is
 * loaded again. Deleting a system code is then refused with one message box, which a timer closes.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

// Bill sub-categories (SYSBILSPC) against the stand-in's SysBilSpc.rem.
public partial class ScreensCJobsTests
{
    private static string[] Codes(CDBKEY key)
    {
        // Deleted rows are skipped before SPC_NO is read, because reading a field of a deleted row
        // throws DeletedRowInaccessibleException.
        return key.EditDataSet.Tables["BIL_SPC"].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r["SPC_NO"].ToString()).ToArray();
    }

    [Fact]
    public void TypeFiltersDefaultsNewRowsSavesAndKeepsSystemCodes()
    {
        using (Form host = new Form())
        using (SYSBILSPC screen = new SYSBILSPC { Dock = DockStyle.Fill })
        {
            host.Controls.Add(screen);
            host.Show();
            Application.DoEvents();
            CDBKEY key = (CDBKEY)Field(screen, "cdbkey1");
            ComboBox type = (ComboBox)Field(screen, "ccbType");
            type.SelectedIndex = 1;
            Assert.Equal(" AND BIL_ID='SA' AND SPC_ID='OB'", key.SQLWhere);
            Assert.Equal(new[] { "01", "02" }, Codes(key));
            DataTable table = key.EditDataSet.Tables["BIL_SPC"];
            DataRow row = table.NewRow();
            row["SPC_NO"] = "03";
            row["NAME"] = "Export";
            table.Rows.Add(row);
            Assert.Equal("SA", row["BIL_ID"]);
            Assert.Equal("OB", row["SPC_ID"]);
            Assert.True(key.Save());
            // Switching away and back loads the type again, so 03 is read back after the save.
            type.SelectedIndex = 0;
            type.SelectedIndex = 1;
            Assert.Equal(new[] { "01", "02", "03" }, Codes(key));

            // Index 10: the system code MF stays (a message box tells so).
            type.SelectedIndex = 10;
            List<string> shown = new List<string>();
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += delegate
            {
                // ToList copies the open forms first, since this loop closes every modal form it
                // finds and closing one changes Application.OpenForms.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    if (open != host && open.Modal) { shown.Add(open.Text); open.Close(); }
            };
            closer.Start();
            key.DeleteCurrent();
            closer.Stop();
            Assert.Single(shown);
            Assert.Equal(new[] { "MF", "SP", "ZF" }, Codes(key));
        }
    }
}
