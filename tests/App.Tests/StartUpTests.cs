using System;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Windows.Forms;
using Xunit;

namespace App.Tests
{
    [Collection("Stand-in")]
    public class StartUpTests
    {
        private readonly SessionFixture session;

        public StartUpTests(SessionFixture session)
        {
            this.session = session;
        }

        // A screen without a key (Customer statements) opened right after login loads the start-up
        // data itself: the company properties and the program's rights (no session: all refused).
        [Fact]
        public void KeylessScreenLoadsStartUpDataAfterLogin()
        {
            ApplicationHelper.InitializeConfiguration("ERP", session.Site, session.Folder, "ZH-CN");
            ApplicationHelper.InitializeLoginUser("C02", "########", "", "", "", "NOSESSION", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
            Assert.False(CompHelper.Information.DRP_Prop.ContainsKey("BILN_SEL_MODE"));

            using (Form form = new Form())
            using (CMCustDZList screen = new CMCustDZList { PGM = "CUSTDZ", Dock = DockStyle.Fill })
            {
                form.Controls.Add(screen);
                form.Show();
                Assert.True(CompHelper.Information.DRP_Prop.ContainsKey("BILN_SEL_MODE"));
                Assert.Equal(Priratec.Common.CommonVar.Rights.RangeRightsType.Deny, screen.FormRights.Query);
            }
        }
    }
}
