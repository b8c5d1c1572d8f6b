/*
 * Drives the main window's ways of opening a program without a menu click. A screen can set an
 * output program that the quick-loop tick picks up. An HTTP postmessage can be answered by the
 * Program type's static listener callback. Message 1801 can make the window read a jump file, and
 * a PARA value can be taken from a menu href or an explicit parameter string. MainWithMenu builds
 * the window these tests share by loading resources, parsing a two-item menu, registering this
 * assembly, setting the user id and filling the form selector. Current reads the screen in front,
 * and the B2C reset test instead sets up a login and collects the text of the modal box it shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Xunit;
using static App.Tests.Reflect;

namespace App.Tests
{
    /// <summary>A screen of this assembly, opened by the main window as a menu program.</summary>
    public class PlainScreen : CUserControl
    {
    }

    // Requests that reach the main window from outside a menu click: a screen's OutputPGM,
    // the embedded start's HTTP postmessage and message 1801 with the jump file.
    [Collection("Stand-in")]
    public class RequestTests
    {
        /// <summary>
        /// Matches members of any visibility, instance or static, so one flag set serves the
        /// private instance field _usrId and the static fields and method of the Program type.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A main window with menu programs A1 and A2 (screens of this assembly) and its home entry.</summary>
        private static CMMain MainWithMenu()
        {
            // The resource folder sits under the test assembly's folder, and the trailing
            // separator is needed because the file names below are appended by plain
            // concatenation.
            string site = Path.Combine(Path.GetDirectoryName(typeof(RequestTests).Assembly.Location), "site", "ERP", "UserControls") + Path.DirectorySeparatorChar;
            // Resource texts are loaded for zh-CN before the window is constructed.
            Priratec.Global.ResourceHelper.LoadXML(site, site + "ResourceData.xml", site + "CustomResourceData.xml", new System.Globalization.CultureInfo("zh-CN"));
            CMMain main = new CMMain();
            XmlDocument doc = new XmlDocument();
            // In each HREF, %23 is the URL form of '#' between the assembly file and the type
            // name, and &amp; is XML for '&'. Once parsed, both items point at
            // App.Tests.PlainScreen and differ only in pgm.
            doc.LoadXml("<MENUITEM TITLE='M'><CATEGORY TITLE='C'>" +
                "<MENUITEM TITLE='一' PGM='A1' HREF='CMWinForm.aspx?classid=App.Tests.dll%23App.Tests.PlainScreen&amp;pgm=A1'/>" +
                "<MENUITEM TITLE='二' PGM='A2' HREF='CMWinForm.aspx?classid=App.Tests.dll%23App.Tests.PlainScreen&amp;pgm=A2'/></CATEGORY></MENUITEM>");
            CMenuStripItemCollection items = new CMenuStripItemCollection();
            // Fills the collection with entries keyed by PGM, A1 and A2, which OpenForm later
            // resolves.
            Call(main, "LoopGetMenuItems", items, doc.DocumentElement);
            // Stores the collection under the top menu's TITLE 'M'.
            Field<Dictionary<string, CMenuStripItemCollection>>(main, "_menuItemsHt")["M"] = items;
            // Maps the assembly name App.Tests to this test assembly, the one holding the
            // PlainScreen class named in the hrefs.
            Field<Dictionary<string, Assembly>>(main, "_assemblyHt")["App.Tests"] = typeof(PlainScreen).Assembly;
            typeof(CMMain).GetField("_usrId", Any).SetValue(main, Priratec.Global.LoginUserHelper.USERID);
            // Fills the form selector once the menu is in place; the tests count its entries to
            // see tabs open and close.
            Call(main, "SetSelectForm");
            return main;
        }

        /// <summary>
        /// Returns the control of the window's current form entry; the cast throws if that control
        /// is not a CUserControl.
        /// </summary>
        private static CUserControl Current(CMMain main)
        {
            return (CUserControl)main.CurrentFormInfo.Control;
        }

        // A screen's request opens the program within a tick with the decoded parameters; FORM_CLOSE closes its tab.
        [Fact]
        public void ScreenRequestOpensProgramAndFormCloseClosesIt()
        {
            using (CMMain main = MainWithMenu())
            {
                // Opens A1 with empty parameters so that a screen is current before its output is
                // set.
                Call(main, "OpenForm", "A1", "");
                CUserControl a1 = Current(main);
                // The request is acted on only when the quick-loop tick runs, so the tick handler
                // is called by hand instead of waiting on the timer.
                a1.OutputPGM = "A2";
                // The parameters go in encoded, and the assertions below expect the opened A2 to
                // receive them as A:B.
                a1.OutputParameters = "ISCHGBASE64QTpC";
                Call(main, "tmQuickLoopProcess_Tick", null, EventArgs.Empty);

                CUserControl a2 = Current(main);
                Assert.Equal("A2", a2.PGM);
                Assert.Equal("A:B", a2.InputParameters);
                // The sender's OutputPGM is expected to be cleared after handling, so the same
                // request is not seen again on the next tick.
                Assert.Equal("", a1.OutputPGM);
                // Three entries are expected: the home entry plus the tabs for A1 and A2.
                Assert.Equal(3, Field<ToolStripComboBox>(main, "tlSelectForm").Items.Count);

                // FORM_CLOSE as output program asks the window to close the sending screen's tab
                // rather than open a program.
                a2.OutputPGM = "FORM_CLOSE";
                Call(main, "tmQuickLoopProcess_Tick", null, EventArgs.Empty);
                Assert.Equal(2, Field<ToolStripComboBox>(main, "tlSelectForm").Items.Count);
                // Either state counts as closed, since the screen may be disposed or only taken
                // off its parent.
                Assert.True(a2.IsDisposed || a2.Parent == null);
            }
        }

        // GET /postmessage?OPENFORM=<PGM> on the embedded start's listener opens that program in the window.
        [Fact]
        public void PostMessageOpensTheProgram()
        {
            // Binding port 0 lets the system pick a free loopback port; it is read and released so
            // that HttpListener can bind it below.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Type program = typeof(CMMain).Assembly.GetType("Priratec.Windows.Forms.Program");
            System.Reflection.FieldInfo listenerField = program.GetField("listener", Any);
            System.Reflection.FieldInfo mainField = program.GetField("_mainForm", Any);
            using (CMMain main = MainWithMenu())
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // Program's static fields are set so that its HTTP callback finds this listener
                // and this window.
                listenerField.SetValue(null, listener);
                mainField.SetValue(null, main);
                try
                {
                    // Reading Handle creates the window handle before any request arrives.
                    IntPtr handle = main.Handle;
                    // Binds the static HttpMainProcess as the AsyncCallback and starts waiting for
                    // one request.
                    listener.BeginGetContext((AsyncCallback)Delegate.CreateDelegate(typeof(AsyncCallback), program.GetMethod("HttpMainProcess", Any)), null);
                    string body = null;
                    // The download blocks, so it runs on another thread while this thread pumps
                    // messages with DoEvents until the client ends, which lets any work the
                    // callback queues for the window run.
                    Thread client = new Thread(() => body = new WebClient().DownloadString("http://127.0.0.1:" + port + "/postmessage?OPENFORM=A2"));
                    client.Start();
                    while (client.IsAlive)
                        Application.DoEvents();

                    // The reply body is expected to start with this echo of the request path.
                    Assert.StartsWith("HttpRequest Output:postmessage", body);
                    Assert.Equal("A2", Current(main).PGM);
                }
                finally
                {
                    // Clears the static fields so later tests do not find this disposed listener
                    // and window.
                    listenerField.SetValue(null, null);
                    mainField.SetValue(null, null);
                }
            }
        }

        // B2C reset has the stand-in re-initialise the company's shops and shows one line a shop.
        [Fact]
        public void B2cResetShowsEachShopCleared()
        {
            // The zh-CN UI culture selects the Chinese texts that the expected message is written
            // in.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            // Sets up a login for company C01, whose shops the reset works on.
            ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "NOSESSION", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
            List<string> shown = new List<string>();
            using (CMMain main = new CMMain())
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // A modal box blocks the click handler, so a timer polls every 100 ms. It records
                // each modal form's private msgbox_text and closes the form.
                closer.Tick += delegate
                {
                    // OpenForms is copied first because closing a form changes the collection
                    // during enumeration.
                    foreach (Form open in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    {
                        if (open.Modal)
                        {
                            shown.Add((string)open.GetType().GetField("msgbox_text", Any).GetValue(open));
                            open.Close();
                        }
                    }
                };
                closer.Start();
                Call(main, "tsB2cReset_Click", null, EventArgs.Empty);
            }
            // Exactly one box is expected, with one line per shop joined by \n.
            Assert.Equal("微商城: 缓存已清除\nDemo shop: 缓存已清除", Assert.Single(shown));
        }

        // A tag's PARA value ends before the next '&', from a menu item and from CreateFormNoMenu.
        [Fact]
        public void ParaStopsAtTheNextParameter()
        {
            using (CMMain main = MainWithMenu())
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<MENUITEM TITLE='M'><CATEGORY TITLE='C'>" +
                    "<MENUITEM TITLE='三' PGM='A3' HREF='CMWinForm.aspx?classid=App.Tests.dll%23App.Tests.PlainScreen&amp;pgm=A3&amp;Para=P1&amp;B=2'/></CATEGORY></MENUITEM>");
                CMenuStripItemCollection items = new CMenuStripItemCollection();
                Call(main, "LoopGetMenuItems", items, doc.DocumentElement);
                // A3's href has Para=P1 followed by &B=2, so Para must come out as P1, not P1&B=2.
                Call(main, "CreateFormInfo", items["A3"], "");
                Assert.Equal("P1", Current(main).Para);

                // Parameters passed directly follow the same rule: Para=P2&B=2 gives P2.
                main.CreateFormNoMenu("App.Tests", "App.Tests.PlainScreen", "A4", "四", "&pgm=A4&Para=P2&B=2", "");
                Assert.Equal("P2", Current(main).Para);
            }
        }

        // Message 1801 opens the program a second start wrote into the jump file beside the exe.
        [Fact]
        public void Message1801OpensTheJumpFileProgram()
        {
            // The jump file is looked up beside the main program's assembly, so it is written
            // there.
            string jumpFile = Path.Combine(Path.GetDirectoryName(typeof(CMMain).Assembly.Location), "aliJumpPgmXml.xml");
            File.WriteAllText(jumpFile, "<?xml version=\"1.0\" standalone=\"yes\"?><ROOT> <JUMPPGM PGM='A1' /></ROOT>");
            try
            {
                using (CMMain main = MainWithMenu())
                {
                    // WndProc is called directly with a message built for the window's handle, so
                    // no message queue is involved; the wParam and lParam values are passed as
                    // given.
                    Message m = Message.Create(main.Handle, 1801, new IntPtr(1), new IntPtr(147147147));
                    Call(main, "WndProc", m);
                    Assert.Equal("A1", Current(main).PGM);
                }
            }
            finally
            {
                // The file is deleted even when the test fails, so it cannot affect a later test.
                File.Delete(jumpFile);
            }
        }
    }
}
