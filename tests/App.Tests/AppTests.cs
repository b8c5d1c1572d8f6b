/*
 * Builds the program's windows and helpers directly and drives their private members through the
 * Reflect helpers. Menu XML goes to LoopGetMenuItems and the resulting items are checked, then
 * passed through CMenuStripManager into a MenuStrip. Other tests set private fields such as
 * _xmlDoc and _menuItemsHt before calling BindOutlook, or swap Encoding's private default encoding
 * to GBK around the pinyin checks and restore it in finally. Flow XML goes to FlowMenuControl, and
 * the last test only checks by reflection that members exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Xunit;
using static App.Tests.Reflect;

namespace App.Tests
{
    /// <summary>Calls a member of the program's classes that the tests reach by name.</summary>
    internal static class Reflect
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Looks the method up by name alone on the runtime type. An overloaded name makes
        /// GetMethod throw AmbiguousMatchException, and a missing name gives null, so Invoke throws
        /// a NullReferenceException. Private members declared on a base class are not found this
        /// way.
        /// </summary>
        internal static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
        }

        /// <summary>
        /// The field value is cast to T, so asking for the wrong type throws InvalidCastException
        /// rather than returning null.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }
    }

    public class AppTests
    {
        /// <summary>
        /// Returns the root element rather than the document, because LoopGetMenuItems and
        /// CreateFMControlWin are handed the node itself.
        /// </summary>
        private static XmlNode Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        // A menu file becomes the module's menu strip; hidden items and empty categories are left out.
        [Fact]
        public void MenuXmlBuildsTheMenuStrip()
        {
            using (CMMain main = new CMMain())
            {
                CMenuStripItemCollection items = new CMenuStripItemCollection();
                // The HREF classid is URL-encoded: %23 is '#'. The part before '#' without ".dll"
                // becomes AssemblyName ("DRPSO"), the part up to '&' becomes ClassName, and the
                // rest from '&' becomes Tag ("&pgm=SO01"), as the asserts below check.
                Call(main, "LoopGetMenuItems", items, Xml(
                    "<MENUITEM TITLE='M'><CATEGORY TITLE='销售'>" +
                    "<MENUITEM TITLE='销售订单' PGM='SO01' HREF='CMWinForm.aspx?classid=DRPSO.dll%23Priratec.Windows.Forms.SO01&amp;pgm=SO01'/>" +
                    "<MENUITEM TITLE='网页' PGM='W1' VIEW='F' HREF='W1.aspx'/></CATEGORY>" +
                    "<CATEGORY TITLE='空'><MENUITEM TITLE='Web' PGM='W2' CLIENT='WEB' HREF='W2.aspx'/></CATEGORY></MENUITEM>"));

                Assert.True(items.Contains("SO01"));
                CMenuStripItem so01 = items["SO01"];
                Assert.Equal("DRPSO", so01.AssemblyName);
                Assert.Equal("Priratec.Windows.Forms.SO01", so01.ClassName);
                Assert.Equal("&pgm=SO01", so01.Tag);
                Assert.False(items["W1"].Visible);
                // Index 1 is checked by position as well as by key.
                Assert.False(items[1].Visible);

                CMenuStripItem clicked = null;
                CMenuStripManager manager = new CMenuStripManager();
                // The handler returns false; the test only records which item was clicked.
                manager.MenuClick += item => { clicked = item; return false; };
                manager.MenuStripItems = items;
                MenuStrip strip = new MenuStrip();
                manager.BuildMenuStrip(strip, System.Drawing.Color.White);

                // Exactly one top-level item is expected: the category whose only entry has
                // CLIENT='WEB' is dropped, and the hidden W1 does not appear under 销售.
                ToolStripMenuItem top = Assert.IsType<ToolStripMenuItem>(Assert.Single(strip.Items.Cast<ToolStripItem>()));
                Assert.Equal("销售", top.Text);
                Assert.Equal("销售订单", Assert.Single(top.DropDownItems.Cast<ToolStripItem>()).Text);
                top.DropDownItems[0].PerformClick();
                Assert.Same(so01, clicked);
            }
        }

        // The side bar is built when no band has a visible item to open first.
        [Fact]
        public void SideBarWithoutVisibleItemsIsBuilt()
        {
            using (CMMain main = new CMMain())
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<MENU><GROUP TITLE='A' PGM='A'><ITEM TITLE='x' PGM='X' CASEID='99'/></GROUP><GROUP TITLE='B' PGM='B'/></MENU>");
                // The menu document is injected here instead of being loaded. An empty collection
                // under "M" means no item is visible, yet BindOutlook must still build one band
                // per GROUP, which makes two.
                typeof(CMMain).GetField("_xmlDoc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, doc);
                Field<Dictionary<string, CMenuStripItemCollection>>(main, "_menuItemsHt")["M"] = new CMenuStripItemCollection();
                Call(main, "BindOutlook");
                Assert.Equal(2, Field<List<Priratec.Windows.Forms.OutlookBand>>(main, "OutlookList").Count);
            }
        }

        // Pinyin initials typed in the search box find the program. The code takes initials
        // through the ANSI code page, GBK (936) on a Chinese system, so the test sets that default.
        [Fact]
        public void SearchBoxFindsProgramByPinyinInitials()
        {
            // Encoding's private static defaultEncoding is replaced with code page 936 for this
            // test only. The saved value is put back in finally so later tests see the original
            // encoding.
            System.Reflection.FieldInfo ansi = typeof(System.Text.Encoding).GetField("defaultEncoding", BindingFlags.Static | BindingFlags.NonPublic);
            object saved = ansi.GetValue(null);
            ansi.SetValue(null, System.Text.Encoding.GetEncoding(936));
            try
            {
                using (CMMain main = new CMMain())
                {
                    Call(main, "LoopGetMenuItems", new CMenuStripItemCollection(), Xml(
                        "<MENUITEM TITLE='M'><CATEGORY TITLE='C'>" +
                        "<MENUITEM TITLE='客户对账单' PGM='CUSTDZ' HREF='CMWinForm.aspx?classid=UserControls.dll%23Priratec.Windows.Forms.CMCustDZList&amp;pgm=CUSTDZ'/>" +
                        "<MENUITEM TITLE='固定资产变动' PGM='FIXCHLIST' HREF='CMWinForm.aspx?classid=UserControls.dll%23Priratec.Windows.Forms.FIXCHList&amp;pgm=FIXCHLIST'/></CATEGORY></MENUITEM>"));
                    ToolStripComboBox box = (ToolStripComboBox)typeof(CMMain).GetField("tlSelectForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                    // DropDown style lets Text be set freely; KeyUp then filters _dtMenu's default
                    // view by what was typed.
                    box.DropDownStyle = ComboBoxStyle.DropDown;
                    box.Text = "kh";
                    Call(main, "tlSelectForm_KeyUp", box, new KeyEventArgs(Keys.H));
                    System.Data.DataView found = ((System.Data.DataTable)typeof(CMMain).GetField("_dtMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).DefaultView;
                    Assert.Equal("CUSTDZ", Assert.Single(found.Cast<System.Data.DataRowView>())["PGM"]);
                    // The PY column holds upper-case initials while "kh" was typed in lower case,
                    // so the filter matches regardless of case; only CUSTDZ's initials contain KH.
                    Assert.Equal("KHDZD", found[0]["PY"]);
                }
            }
            finally
            {
                ansi.SetValue(null, saved);
            }
        }

        // A two-byte character outside the pinyin ranges keeps its place in the initials as itself.
        [Fact]
        public void InitialsKeepUnmappedCharactersInPlace()
        {
            System.Reflection.FieldInfo ansi = typeof(System.Text.Encoding).GetField("defaultEncoding", BindingFlags.Static | BindingFlags.NonPublic);
            object saved = ansi.GetValue(null);
            ansi.SetValue(null, System.Text.Encoding.GetEncoding(936));
            try
            {
                using (CMMain main = new CMMain())
                    Assert.Equal("KH，DZD", Call(main, "ChineseCap", "客户，对账单"));
            }
            finally
            {
                ansi.SetValue(null, saved);
            }
        }

        // A flow XML becomes buttons on the module panel; menu buttons carry their items, lines are painted.
        [Fact]
        public void FlowXmlBuildsButtonsMenusAndLines()
        {
            FMPanel panel = new FMPanel();
            FlowMenuControl flow = new FlowMenuControl(panel);
            // Two handlers are passed because the controls take their click handlers from this
            // list; which one a button uses is not checked here.
            List<Delegate> events = new List<Delegate> { new EventHandler((s, e) => { }), new EventHandler((s, e) => { }) };

            Button link = (Button)flow.CreateFMControlWin(Xml("<DesFlowLink Text='订单' LinkPGM='SO01' Left='10' Top='20' Width='80' Height='40'/>"), events);
            Button noLink = (Button)flow.CreateFMControlWin(Xml("<DesFlowLink Text='空'/>"), events);
            Button menu = (Button)flow.CreateFMControlWin(Xml("<DesFlowMenu Text='查询'><DesFlowMenuItem Text='客户' LinkPGM='CUS_QRY^7'/></DesFlowMenu>"), events);
            // A line shape yields no control: it is recorded in panel.oListLineInfo and painted,
            // so the panel's three controls are the three buttons.
            Control line = flow.CreateFMControlWin(Xml("<DesFlowLineShape ShapeDirect='0' Left='0' Top='0' Width='50' Height='10'/>"), events);

            Assert.Equal("SO01", link.Tag);
            Assert.Equal(new System.Drawing.Point(10, 20), link.Location);
            Assert.False(noLink.Enabled);
            // The menu item's Tag keeps LinkPGM whole, including the "^7" suffix.
            Assert.Equal("CUS_QRY^7", Assert.Single(menu.ContextMenuStrip.Items.Cast<ToolStripItem>()).Tag);
            Assert.Null(line);
            Assert.Single(panel.oListLineInfo);
            Assert.Equal(3, panel.Controls.Count);
        }

        // The main window is copy A of the doubled class: the members Program calls exist.
        [Fact]
        public void MainWindowIsTheCopyProgramUses()
        {
            // Only the presence of these members is checked, not their behaviour.
            Assert.NotNull(typeof(CMMain).GetMethod("LogoutSystem", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            Assert.NotNull(typeof(CMMain).GetProperty("SetParentMode", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            Assert.NotNull(typeof(CMLogin).GetProperty("ReportTypeMenuString", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }
    }
}
