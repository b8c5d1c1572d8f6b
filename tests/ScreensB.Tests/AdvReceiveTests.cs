using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // The advance-clearing dialog shows a foreign bill's amount in local currency at the bill's rate.
    [Collection("server")]
    public class AdvReceiveTests
    {
        [Fact]
        public void ForeignBillAmountIsShownAtTheRate()
        {
            using (INVAdvReceive form = new INVAdvReceive("DRPSA", new Rights.AdvanceRights(), null))
            {
                form.CurID = "USD";
                form.ExcRto = 6.5m;
                form.AMTN = 100m;
                Assert.Equal(650m, form.AMTN);
            }
        }
    }
}
