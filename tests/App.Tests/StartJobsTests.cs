using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;
using static App.Tests.Reflect;

namespace App.Tests
{
    // The start and login jobs of the main program against the run's server stand-in.
    [Collection("Stand-in")]
    public class StartJobsTests
    {
        private readonly string site;
        private readonly string folder;

        public StartJobsTests(SessionFixture session)
        {
            site = session.Site;
            folder = session.Folder;
        }

        // Closes the modal message boxes a job shows, as the user's OK would.
        private static System.Windows.Forms.Timer Dismisser(Form keep)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f != keep && f.Modal) { f.Close(); break; }
            };
            t.Start();
            return t;
        }

        private void Configure()
        {
            ConfigHelper.AppSettings["SystemAddress"] = site;
            ApplicationHelper.HasSetuped = false; // another test may have set the client up otherwise
            ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");
        }

        // The site dialog opens (under Mono the clipboard hands back no data object) and accepts
        // the stand-in's address by its Version.xml.
        [Fact]
        public void SiteDialogOpensAndChecksTheAddress()
        {
            using (CMEnvironment env = new CMEnvironment())
            {
                env.Show();
                Application.DoEvents();
                Assert.True((bool)Call(env, "CheckSystemAddress", site.TrimEnd('/')));
                Assert.Equal(site, Field<string>(env, "_address"));
            }
        }

        // The touch login lays out its keypad, whose keys keep a leading zero, and logs ADMIN/admin in; a wrong password is refused.
        [Fact]
        public void TouchLoginLogsInAndRefusesAWrongPassword()
        {
            Configure();
            using (CMLoginTouch touch = new CMLoginTouch { CompNo = "C01" })
            {
                touch.Show();
                Application.DoEvents();
                TextBox user = Field<TextBox>(touch, "txtUserNo");
                TextBox pswd = Field<TextBox>(touch, "txtPswd");
                Call(touch, "txtPassword_Enter", pswd, EventArgs.Empty);
                Call(touch, "btnNum_Click", Field<Button>(touch, "btnNum0"), EventArgs.Empty);
                Call(touch, "btnNum_Click", Field<Button>(touch, "btnNum1"), EventArgs.Empty);
                Assert.Equal("01", pswd.Text);
                user.Text = "ADMIN";
                pswd.Text = "123";
                using (Dismisser(touch))
                    Call(touch, "btnOK_Click", touch, EventArgs.Empty);
                Assert.Equal("", pswd.Text);
                Assert.NotEqual(DialogResult.OK, touch.DialogResult);

                pswd.Text = "admin";
                Call(touch, "btnOK_Click", touch, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, touch.DialogResult);
                Assert.Equal("ADMIN", touch.UserId);
            }
        }

        // The full-screen HR login keeps the password it saves for the next start out of
        // Config.xml's plain text, and that next start fills it back in.
        [Fact]
        public void HrLoginSavesThePasswordUnreadableAndRefillsIt()
        {
            Configure();
            System.Reflection.FieldInfo hr = typeof(CMMain).Assembly.GetType("Priratec.Windows.Forms.Program").GetField("IsHrCaseFullScreen", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            ConfigHelper.AppSettings["HR_USR_ID"] = "";
            hr.SetValue(null, true);
            try
            {
                using (CMLogin login = new CMLogin())
                using (Dismisser(login))
                {
                    login.Show();
                    Application.DoEvents();
                    Field<TextBox>(login, "txtUserNo").Text = "ADMIN";
                    Field<TextBox>(login, "txtPswd").Text = "admin";
                    Call(login, "btnSubmit_Click", login, EventArgs.Empty);
                }
                Assert.Equal("ADMIN", ConfigHelper.AppSettings["HR_USR_ID"]);
                Assert.DoesNotContain("admin", ConfigHelper.AppSettings["HR_USR_PWD"]);
                using (CMLogin login = new CMLogin())
                using (Dismisser(login))
                {
                    login.Show();
                    Application.DoEvents();
                    Assert.Equal("admin", Field<TextBox>(login, "txtPswd").Text);
                }
            }
            finally
            {
                hr.SetValue(null, false);
                ConfigHelper.AppSettings.Remove("HR_USR_ID");
                ConfigHelper.AppSettings.Remove("HR_USR_PWD");
                ConfigHelper.SaveSettings();
            }
        }

        // The custom font option with no font picked keeps the saved font.
        [Fact]
        public void FontSetupWithoutACustomFontKeepsTheFont()
        {
            Configure();
            string saved = ConfigHelper.AppSettings["DefaultFont"];
            ConfigHelper.AppSettings["DefaultFont"] = "Large";
            try
            {
                using (CMFontSetup setup = new CMFontSetup())
                using (Dismisser(setup))
                {
                    setup.Show();
                    Application.DoEvents();
                    Field<RadioButton>(setup, "rbCustom").Checked = true;
                    Call(setup, "brnOK_Click", setup, EventArgs.Empty);
                }
                Assert.Equal("Large", ConfigHelper.AppSettings["DefaultFont"]);
            }
            finally
            {
                ConfigHelper.AppSettings["DefaultFont"] = saved;
                ConfigHelper.SaveSettings();
            }
        }

        // An unhandled UI-thread exception shows the error dialog and is written to error.log.
        [Fact]
        public void UnhandledExceptionIsLoggedToErrorLog()
        {
            Configure();
            string log = Path.GetFullPath(Application.StartupPath + "\\error.log");
            File.Delete(log);
            MethodInfo handler = typeof(CMMain).Assembly.GetType("Priratec.Windows.Forms.Program").GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic);
            using (Form owner = new Form())
            using (Dismisser(owner))
            {
                owner.Show();
                handler.Invoke(null, new object[] { owner, new ThreadExceptionEventArgs(new InvalidOperationException("unhandled in a test")) });
            }
            Assert.Contains("unhandled in a test", File.ReadAllText(log));
        }

        // The download dialog fetches a file the stand-in serves, whole, and closes with OK.
        [Fact]
        public void DownloadDialogFetchesTheFile()
        {
            string remote = site + "UserControls/QueryWin.xml";
            string local = folder + "dl" + Path.DirectorySeparatorChar + "QueryWin.xml";
            using (Form dl = (Form)Activator.CreateInstance(typeof(CMMain).Assembly.GetType("Priratec.Windows.Forms.DownLoad")))
            {
                dl.GetType().GetProperty("RemotingFile").SetValue(dl, remote);
                dl.GetType().GetProperty("LocalFile").SetValue(dl, local);
                Assert.Equal(DialogResult.OK, dl.ShowDialog());
            }
            using (WebClient client = new WebClient())
                Assert.Equal(client.DownloadData(remote), File.ReadAllBytes(local));
        }
    }
}
