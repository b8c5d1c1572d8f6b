using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // A data key starts with its screen: once the screen has loaded, the key loads its rows (Report groups from the menu).
    [Collection("server")]
    public class KeyStartTests
    {
        [Fact]
        public void ReportGroupsListTheServersGroupsOnceShown()
        {
            using (Form host = new Form())
            using (SYSRptGRP screen = new SYSRptGRP { Dock = DockStyle.Fill })
            {
                host.Controls.Add(screen);
                host.Show();
                Application.DoEvents();
                CDBKEY key = (CDBKEY)typeof(SYSRptGRP).GetField("cdbkey1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                Assert.Equal(new[] { "G01", "G02" }, key.EditDataSet.Tables["RPT_GRP"].Rows.Cast<DataRow>().Select(r => r["GROUPNO"].ToString()).OrderBy(n => n));
            }
        }

        // Each screen's start-up data brings the column widths in characters; they are scaled to pixels once per screen,
        // also when the screen sits in a CMForm whose own setup runs after the screen's.
        [Fact]
        public void ColumnWidthsAreScaledOncePerScreen()
        {
            float rate = 6.86f * (ScareDpiHelp.ScaleDipPro >= 120 ? 1.2f : 1.0f);
            for (int i = 0; i < 2; i++)
            {
                using (CMForm host = new CMForm())
                using (SYSRptGRP screen = new SYSRptGRP { Dock = DockStyle.Fill })
                {
                    host.Controls.Add(screen);
                    host.Show();
                    Application.DoEvents();
                    Assert.Equal(System.Convert.ToInt32(12 * rate), Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.AMT);
                }
            }
        }
    }
}
