/*
 * Exercises the grid, filter, find, sort, selection, list, binding and message-box controls by
 * hosting them on real shown forms, setting their private fields, pressing their buttons and
 * checking rows, texts and returned values. NewData gives a three-row table T with NAME and QTY
 * that most grid tests share, and ShowGrid hosts a CDataGrid bound to it. Field reaches private
 * fields up the type chain, and Click presses a button and pumps messages. Modal message boxes are
 * caught by a WinForms timer that records and closes them. The last tests point the local SQLite
 * store at a fresh temporary folder through InLocalDb, and WithEmployeeFilter also switches the
 * permission filter on and resets its cache around the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

namespace Controls.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Walks from the runtime type up through the base types, because GetField with these flags
        /// does not return private fields declared on a base class. The first match wins, and a
        /// name found nowhere throws MissingFieldException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// PerformClick raises Click, and DoEvents then runs any messages the handler posted before
        /// the test reads the result.
        /// </summary>
        private static void Click(object form, string button)
        {
            Field<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Rows in insertion order are x1/1, ab2/5 and ab3/3. The tests rely on ab2 and ab3 sharing
        /// the prefix ab and on these quantities.
        /// </summary>
        private static DataSet NewData()
        {
            DataTable table = new DataTable("T");
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("QTY", typeof(decimal));
            table.Rows.Add("x1", 1m);
            table.Rows.Add("ab2", 5m);
            table.Rows.Add("ab3", 3m);
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        /// DataMember T is set before binding so that RefreshDBGrid shows that table; messages are
        /// pumped afterwards so the grid has processed the data before it is read.
        /// </summary>
        private static CDataGrid ShowGrid(Form host, DataSet ds)
        {
            CDataGrid grid = new CDataGrid();
            grid.Dock = DockStyle.Fill;
            grid.DataMember = "T";
            host.Controls.Add(grid);
            host.Show();
            grid.RefreshDBGrid(ds);
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void DataGridShowsRowsAndColumnStyles()
        {
            using (Form host = new Form())
            {
                CDataGrid grid = ShowGrid(host, NewData());
                // Three rows; grid[1, 0] is row 1, column 0, which is the NAME of ab2 in insertion
                // order.
                Assert.Equal(3, grid.GetDataView().Count);
                Assert.Equal("ab2", grid[1, 0]);
                // One column style per table column, with QTY keeping decimal as its recorded
                // type.
                Assert.Equal(2, grid.DBGridTableStyle.GridColumnStyles.Count);
                Assert.IsType<CGridTextBoxColumn>(grid.DBGridTableStyle.GridColumnStyles["QTY"]);
                Assert.Equal(typeof(decimal), grid.ColumnStylesInfo["QTY"].DBType);
            }
        }

        [Fact]
        public void FilterFormNarrowsRowsToTypedRange()
        {
            DataSet ds = NewData();
            using (Form host = new Form())
            {
                CDataGrid grid = ShowGrid(host, ds);
                using (FilterForm2 form = new FilterForm2(grid.ColumnStylesInfo, ds.Tables["T"]))
                {
                    form.Show();
                    Application.DoEvents();
                    // Checking item 0 puts the first column, NAME, into the filter. The range ab
                    // to ac, compared as text, keeps ab2 and ab3 and drops x1, which gives two
                    // rows with ab2 first.
                    Field<CCheckedListBox>(form, "cCheckedListBox1").SetItemChecked(0, true);
                    // filterRows holds the filter rows; their start and end controls are taken by
                    // reflection because the row type is not named here.
                    object row = Field<System.Collections.IList>(form, "filterRows")[0];
                    ((Priratec.Windows.Forms.Interface.IControl)row.GetType().GetMethod("GetStartControl").Invoke(row, null)).Text = "ab";
                    ((Priratec.Windows.Forms.Interface.IControl)row.GetType().GetMethod("GetEndControl").Invoke(row, null)).Text = "ac";
                    Click(form, "btnSubmit");
                    // The form's expression is applied to a fresh view of the same table, so the
                    // grid's own view does not affect the count.
                    DataView view = new DataView(ds.Tables["T"], form.GetFilterExpression(), "", DataViewRowState.CurrentRows);
                    Assert.Equal(2, view.Count);
                    Assert.Equal("ab2", view[0]["NAME"]);
                }
            }
        }

        [Fact]
        public void FilterFormKeepsAnEndValueGivenWithoutAStart()
        {
            DataSet ds = NewData();
            using (Form host = new Form())
            {
                CDataGrid grid = ShowGrid(host, ds);
                using (FilterForm2 form = new FilterForm2(grid.ColumnStylesInfo, ds.Tables["T"]))
                {
                    form.Show();
                    Application.DoEvents();
                    // Item 1 is QTY, and only an end value of 3 is given. The filter must keep it
                    // as an upper bound: x1 (1) and ab3 (3) pass, ab2 (5) does not, and sorting by
                    // NAME puts ab3 before x1.
                    Field<CCheckedListBox>(form, "cCheckedListBox1").SetItemChecked(1, true);
                    object row = Field<System.Collections.IList>(form, "filterRows")[1];
                    ((Priratec.Windows.Forms.Interface.IControl)row.GetType().GetMethod("GetEndControl").Invoke(row, null)).Text = "3";
                    Click(form, "btnSubmit");
                    DataView view = new DataView(ds.Tables["T"], form.GetFilterExpression(), "NAME", DataViewRowState.CurrentRows);
                    Assert.Equal(2, view.Count);
                    Assert.Equal("ab3", view[0]["NAME"]);
                    Assert.Equal("x1", view[1]["NAME"]);
                }
            }
        }

        [Fact]
        public void FieldTablePairsCaptionsWithTheirFieldsAfterABlankEntry()
        {
            List<CFilterFields> fields = new List<CFilterFields>();
            // The parent table's NameFields holds only a carriage return and so names no field.
            // The child B's X and Y must still pair with Ex and Why: two rows, texts B.Ex and
            // B.Why.
            fields.Add(new CFilterFields { TableName = "H", IsParent = true, NameFields = "\r", TitleFields = new System.Collections.Hashtable() });
            fields.Add(new CFilterFields { TableName = "B", NameFields = "X\nY", TitleFields = new System.Collections.Hashtable { { "X", "Ex" }, { "Y", "Why" } } });
            DataTable table = DataGridPersist.GetFieldTable(fields, "");
            Assert.Equal(2, table.Rows.Count);
            // Rows.Find works only because the returned table has a primary key on the field
            // column.
            Assert.Equal("B.Ex", table.Rows.Find("B.X")["Text"]);
            Assert.Equal("B.Why", table.Rows.Find("B.Y")["Text"]);
        }

        [Fact]
        public void TextBoxCutsTooLongTextAtAWholeCharacter()
        {
            using (CTextBox box = new CTextBox())
            {
                // The cut must fall between characters, since a half character would show as
                // U+FFFD. The result must be a prefix of the input whose byte count under
                // Encoding.Default is at most 3.
                box.MaxLength = 3;
                box.Text = "a\u4e2d\u6587";
                Assert.DoesNotContain('\ufffd', box.Text);
                Assert.StartsWith(box.Text, "a\u4e2d\u6587");
                Assert.True(System.Text.Encoding.Default.GetByteCount(box.Text) <= 3);
            }
        }

        [Fact]
        public void FindFormMovesToMatchingRowAndSaysWhenNoneIsLeft()
        {
            using (Form host = new Form())
            {
                CDataGrid grid = ShowGrid(host, NewData());
                using (CDataGridFindForm form = new CDataGridFindForm(grid))
                {
                    form.Show();
                    Application.DoEvents();
                    // Searching for ab from row 0 moves to row 1 (ab2), and the next search moves
                    // to row 2 (ab3).
                    Field<CTextBox>(form, "txtContain").Text = "ab";
                    Click(form, "btnNext");
                    Assert.Equal(1, grid.CurrentRowIndex);
                    Assert.True(grid.IsSelected(1));
                    Click(form, "btnNext");
                    Assert.Equal(2, grid.CurrentRowIndex);

                    List<string> messages = new List<string>();
                    // The third search has no further match and shows a modal box; the timer
                    // records and closes it so that PerformClick returns.
                    Timer closer = new Timer();
                    closer.Interval = 100;
                    closer.Tick += delegate
                    {
                        // OpenForms is copied before forms are closed; Cast is the extension at
                        // the end of this file.
                        foreach (Form open in new List<Form>(Application.OpenForms.Cast()))
                        {
                            if (open != form && open != host && open.Modal)
                            {
                                messages.Add(open.GetType().Name);
                                open.Close();
                            }
                        }
                    };
                    closer.Start();
                    Click(form, "btnNext");
                    closer.Stop();
                    Assert.Single(messages);
                    Assert.Contains("MessageBox", messages[0]);
                    // After the failed search, row 2 is expected to be no longer selected.
                    Assert.False(grid.IsSelected(2));
                }
            }
        }

        [Fact]
        public void FindFormComparesNumericRangeAsNumbersAndPrevOnEmptyGridFindsNothing()
        {
            DataSet ds = NewData();
            // QTY becomes 1, 5, 3, 10, and 6 is the range start. Compared as numbers, only 10 at
            // row 3 matches; compared as text, '10' sorts before '6', so nothing would match and a
            // box would appear.
            ds.Tables["T"].Rows.Add("c4", 10m);
            DataSet empty = NewData();
            empty.Tables["T"].Rows.Clear();
            List<string> messages = new List<string>();
            using (Timer closer = new Timer())
            {
                closer.Interval = 100;
                // One timer and one message list serve both grids. The first part asserts no box,
                // so the single message counted at the end comes from the backward search.
                closer.Tick += delegate
                {
                    foreach (Form open in new List<Form>(Application.OpenForms.Cast()))
                    {
                        if (open.Modal)
                        {
                            messages.Add(open.GetType().Name);
                            open.Close();
                        }
                    }
                };
                using (Form host = new Form())
                {
                    CDataGrid grid = ShowGrid(host, ds);
                    using (CDataGridFindForm form = new CDataGridFindForm(grid))
                    {
                        form.Show();
                        Application.DoEvents();
                        Field<ComboBox>(form, "cboColumn").SelectedValue = "QTY";
                        Field<CTextBox>(form, "txtSTTValue").Text = "6";
                        closer.Start();
                        Click(form, "btnNext");
                        closer.Stop();
                        Assert.Empty(messages);
                        Assert.Equal(3, grid.CurrentRowIndex);
                    }
                }
                using (Form host = new Form())
                {
                    CDataGrid grid = ShowGrid(host, empty);
                    using (CDataGridFindForm form = new CDataGridFindForm(grid))
                    {
                        form.Show();
                        Application.DoEvents();
                        Field<CTextBox>(form, "txtContain").Text = "ab";
                        closer.Start();
                        // On an empty grid a backward search has nothing to find and is expected
                        // to show one box.
                        Click(form, "btnPrev");
                        closer.Stop();
                        Assert.Single(messages);
                    }
                }
            }
        }

        [Fact]
        public void CollectionsFindNamesAfterRemoveAndConditionsKeepDefaultOnReload()
        {
            // An empty style collection answers -1 for a name it does not hold.
            Assert.Equal(-1, new Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection().IndexOf("NONE"));

            Priratec.Windows.Forms.Collections.CConditionProgramCollection programs = new Priratec.Windows.Forms.Collections.CConditionProgramCollection();
            CConditionProgram first = new CConditionProgram();
            first.Name = "A";
            CConditionProgram second = new CConditionProgram();
            second.Name = "B";
            programs.Add(first);
            programs.Add(second);
            // After A is removed, B must be found at index 0, so lookup by name follows the
            // shifted positions.
            programs.Remove(first);
            Assert.Equal(0, programs.IndexOf("B"));

            CConditionInfo info = new CConditionInfo();
            info.ColumnName = "T.NAME";
            info.Version = "2";
            info.IsDefault = true;
            second.ConditionInfo.Add(info);
            Priratec.Windows.Forms.Collections.CConditionProgramCollection reloaded = new Priratec.Windows.Forms.Collections.CConditionProgramCollection();
            // A round trip through the database string must keep Version 2 and IsDefault true on
            // the condition.
            reloaded.FromDataBaseString(programs.ToDataBaseString(false));
            Assert.Equal("2", reloaded[0].ConditionInfo[0].Version);
            Assert.True(reloaded[0].ConditionInfo[0].IsDefault);
        }

        [Fact]
        public void IntegerParsePushesTheColumnsType()
        {
            // 3000000000 exceeds int.MaxValue (2147483647), so the value comes back as 3000000000L
            // only if the conversion targets the desired type long rather than int.
            ConvertEventArgs e = new ConvertEventArgs("3000000000", typeof(long));
            Priratec.Windows.Forms.Helpers.CConvertHelper.StringToInteger(null, e);
            Assert.Equal(3000000000L, e.Value);
        }

        [Fact]
        public void SortSettingFormReordersRows()
        {
            DataSet ds = NewData();
            using (Form host = new Form())
            {
                CDataGrid grid = ShowGrid(host, ds);
                // With sort setting QTY|D, the expected order ab2 (5), ab3 (3), x1 (1) is
                // descending by QTY.
                using (SortSettingForm form = new SortSettingForm(grid.ColumnStylesInfo, "QTY|D", false))
                {
                    form.Show();
                    Application.DoEvents();
                    Click(form, "btnOK");
                    // OK is expected to close the form with DialogResult.Yes.
                    Assert.Equal(DialogResult.Yes, form.DialogResult);
                    grid.SortFields = form.GetSortColumns();
                    grid.RefreshDBGrid(ds);
                    Assert.Equal("QTY|D", grid.SortFields);
                    Assert.Equal(new object[] { "ab2", "ab3", "x1" }, new[] { grid[0, 0], grid[1, 0], grid[2, 0] });
                }
            }
        }

        [Fact]
        public void MultiSelectFormReturnsTheChosenValues()
        {
            DataSet ds = NewData();
            // The preselected value x1 starts on the selected side; NAME is both the value field
            // and the field shown.
            using (CMultiSelectForm form = new CMultiSelectForm(ds.Tables["T"], "NAME", new[] { "NAME" }, "{0}", "x1"))
            {
                form.Show();
                Application.DoEvents();
                CListBox unselected = Field<CListBox>(form, "lstUnSelect");
                unselected.ClearSelected();
                // The unselected list holds ab2 and ab3, so index 1 is ab3. The result lists the
                // preselected x1 first, joined by ';'.
                unselected.SetSelected(1, true);
                Click(form, "btnSelect");
                Click(form, "btnSubmit");
                Assert.Equal(DialogResult.Yes, form.DialogResult);
                Assert.Equal("x1;ab3", form.ReturnValue);
            }
        }

        [Fact]
        public void MultiSelectFormMovesBackTheItemClickedInAFilteredList()
        {
            DataSet ds = NewData();
            using (CMultiSelectForm form = new CMultiSelectForm(ds.Tables["T"], "NAME", new[] { "NAME" }, "{0}", "x1;ab3"))
            {
                form.Show();
                Application.DoEvents();
                // An exact search for ab3 in the selected list leaves ab3 at index 0 instead of
                // x1. The double-click must move back that item, so after the filter is cleared
                // only x1 stays selected.
                Field<RadioButton>(form, "rdoSelect").Checked = true;
                Field<CheckBox>(form, "chkFuzzy").Checked = false;
                Field<Control>(form, "txtCondition").Text = "ab3";
                Click(form, "btnSearch");
                CListBox selected = Field<CListBox>(form, "lstSelect");
                selected.ClearSelected();
                selected.SetSelected(0, true);
                // The double-click handler is private, so it is invoked by reflection.
                typeof(CMultiSelectForm).GetMethod("lstSelect_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { selected, EventArgs.Empty });
                Field<Control>(form, "txtCondition").Text = "";
                Click(form, "btnSearch");
                Click(form, "btnSubmit");
                Assert.Equal("x1", form.ReturnValue);
            }
        }

        [Fact]
        public void ListViewFindsItemsOfACompositeKey()
        {
            DataTable table = new DataTable("T");
            table.Columns.Add("CODE", typeof(string));
            table.Columns.Add("LINE", typeof(string));
            table.Columns.Add("NAME", typeof(string));
            // Both rows share CODE 7 and differ only by LINE, so item lookups must use the whole
            // key.
            table.PrimaryKey = new[] { table.Columns["CODE"], table.Columns["LINE"] };
            table.Rows.Add("7", "A", "first");
            table.Rows.Add("7", "B", "second");
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            using (Form host = new Form())
            {
                CListView list = new CListView();
                list.DataMember = "T";
                list.DisplayFields = "NAME";
                host.Controls.Add(list);
                host.Show();
                list.DataBind(ds);
                Assert.Equal(2, list.Items.Count);
                table.Rows[1]["NAME"] = "changed";
                // AddItem on a row already shown is expected to update its item in place and
                // return index 1, not add a third item.
                Assert.Equal(1, list.AddItem(table.Rows[1]));
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("changed", list.Items[1].Text);
                // Deleting by row 0's key must remove only the 7/A item.
                list.DeleteItem(table.Rows[0]);
                Assert.Single(list.Items);
                Assert.Equal("changed", list.Items[0].Text);
            }
        }

        [Fact]
        public void BindingHidesAFieldWithoutRightsAndLocksAReadOnlyOne()
        {
            using (Form host = new Form())
            {
                CTextBox qty = new CTextBox();
                qty.DataMember = "T.QTY";
                CTextBox amt = new CTextBox();
                amt.DataMember = "T.AMT";
                host.Controls.Add(qty);
                host.Controls.Add(amt);
                host.Show();
                DataSet ds = NewData();
                ds.Tables["T"].Columns.Add("AMT", typeof(decimal));
                // Rights are set after the manager is built and before DataBind. None on QTY must
                // hide the QTY box, and ReadOnly on Amount must lock the AMT box.
                CBindingManager binding = new CBindingManager(ds, host, "X");
                binding.FormRights.QTY = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.None;
                binding.FormRights.Amount = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.ReadOnly;
                binding.DataBind();
                Assert.False(qty.Visible);
                Assert.True(amt.Visible);
                Assert.True(amt.ReadOnly);
            }
        }

        [Fact]
        public void DateTimeTextBoxRefusesAValueThatIsNoDate()
        {
            using (CDateTimeTextBox box = new CDateTimeTextBox())
            {
                box.Value = "2020-01-02";
                // A string that is not a date throws FormatException and must leave the earlier
                // value in place.
                Assert.Throws<FormatException>(() => box.Value = "no date");
                Assert.Equal(new DateTime(2020, 1, 2), box.Value);
            }
        }

        [Fact]
        public void GuageFormTakesItsRangeBeforeAndAfterItIsShown()
        {
            using (CGuageForm form = new CGuageForm("t"))
            {
                // Before showing, 80 above a maximum of 50 must end up as 50; after showing, new
                // settings must reach the progress bar itself.
                form.Maximum = 50;
                form.Value = 80;
                form.Show();
                Application.DoEvents();
                Assert.Equal(50, form.Value);
                form.Maximum = 10;
                form.Value = 5;
                Assert.Equal(10, Field<ProgressBar>(form, "pBar").Maximum);
                Assert.Equal(5, form.Value);
            }
        }

        [Fact]
        public void ChangeToNullReplacesEachParameterInPlace()
        {
            // Each :name parameter becomes NULL in place, and :CUS must not match the start of
            // :CUS_NO, which would leave _NO behind.
            Assert.Equal("SELECT * FROM T WHERE A=NULL AND B=NULL", Priratec.Windows.Forms.Helpers.CKeyHelper.ChangeToNull("SELECT * FROM T WHERE A=:CUS AND B=:CUS_NO"));
            Assert.Equal("SELECT * FROM T WHERE A IN (NULL,NULL) AND B>NULL", Priratec.Windows.Forms.Helpers.CKeyHelper.ChangeToNull("SELECT * FROM T WHERE A IN (:X,:Y) AND B>:Z"));
        }

        [Fact]
        public void DetailMessageBoxButtonsCarryTheLanguageTexts()
        {
            System.Globalization.CultureInfo old = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Each pair is a UI culture and the text expected on the detail button under it.
                foreach (string[] lang in new[] { new[] { "zh-CN", "详细信息" }, new[] { "en-US", "Detail" } })
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang[0]);
                    using (CDetailMsgBox box = new CDetailMsgBox("m", "c"))
                    {
                        box.Show();
                        Application.DoEvents();
                        Assert.Equal(lang[1], Field<Control>(box, "btnDetail").Text);
                    }
                }
            }
            finally
            {
                // The culture is restored so that later tests on this thread see the old one.
                System.Threading.Thread.CurrentThread.CurrentUICulture = old;
            }
        }

        private static void InLocalDb(string setupSql, Action body)
        {
            // Saves the store path and the user id so that finally can put them back.
            string oldPath = CLocalDataManager.FilePath, oldUser = Priratec.Global.LoginUserHelper.USERID;
            // A new GUID in the folder name keeps each test's database apart.
            CLocalDataManager.FilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "erp-controls-" + Guid.NewGuid().ToString("N"));
            Priratec.Global.LoginUserHelper.USERID = "U1";
            try
            {
                LocalDataSqlite.ExecuteCommand(setupSql, false);
                body();
            }
            finally
            {
                // Cleanup errors are ignored so that they cannot replace the test's own result.
                try { System.IO.Directory.Delete(CLocalDataManager.FilePath, true); } catch { }
                CLocalDataManager.FilePath = oldPath;
                Priratec.Global.LoginUserHelper.USERID = oldUser;
            }
        }

        [Fact]
        public void CheckTableRebuildSkipsADepartmentThatIsItsOwnParent()
        {
            InLocalDb("CREATE TABLE DEPT (DEP TEXT, UP TEXT); INSERT INTO DEPT VALUES ('D1','D1'),('D2','D1');"
                + "CREATE TABLE DEPT_CHK (DEP_UP TEXT, DEP_DW TEXT, DRC TEXT, PRIMARY KEY (DEP_UP, DEP_DW));", () =>
            {
                // D1 is listed as its own parent. The rebuild must skip that link and record only
                // D1 above D2, which gives the single row 'D1 D2 T'.
                HierarchyRebuilder.ProcessCheckTable("DEPT_CHK");
                Assert.Equal("D1 D2 T", LocalDataSqlite.ExecuteScalarQuery("SELECT GROUP_CONCAT(DEP_UP||' '||DEP_DW||' '||DRC) FROM DEPT_CHK"));
            });
        }

        /// <summary>
        /// User U1 is given employee Y1; the department, DEPRO, CG and FX_SPC_PSWD tables start
        /// empty.
        /// </summary>
        private const string EmployeePermissionTables = "CREATE TABLE SPC_MY_YG_YG (USR TEXT, YG_NO TEXT); INSERT INTO SPC_MY_YG_YG VALUES ('U1','Y1');"
            + "CREATE TABLE SPC_MY_YG_DEP (USR TEXT, DEP TEXT); CREATE TABLE SPC_MY_YG_DEPRO (USR TEXT, DEPRO_NO TEXT); CREATE TABLE SPC_MY_YG_CG (USR TEXT, CG_NO TEXT);"
            + "CREATE TABLE FX_SPC_PSWD (USR TEXT, CTRL_ID TEXT, SPC_ID TEXT);";

        private static void WithEmployeeFilter(string setupSql, Action<Func<string>> body)
        {
            InLocalDb(setupSql, () =>
            {
                bool oldSpc = Priratec.Global.LocalDataHelper.CheckSpcPswd;
                // Turns the permission check on and clears the filter cache so that no filter
                // built in another test is reused; both are reset in finally.
                Priratec.Global.LocalDataHelper.CheckSpcPswd = true;
                PasswordFilterBuilder.ClearCache();
                try
                {
                    // Appends the MF_YG filter to a WHERE 1=1 base and returns the remaining YG_NO
                    // values joined by commas, or null when no row remains.
                    body(() => LocalDataSqlite.ExecuteScalarQuery("SELECT GROUP_CONCAT(YG_NO) FROM MF_YG WHERE 1=1 " + PasswordFilterBuilder.AppendPermissionFilter("MF_YG", "")) as string);
                }
                finally
                {
                    Priratec.Global.LocalDataHelper.CheckSpcPswd = oldSpc;
                    PasswordFilterBuilder.ClearCache();
                }
            });
        }

        [Fact]
        public void EmployeePermissionKeepsThePermittedEmployees()
        {
            // Y1 is permitted and Y2 is not, so only Y1 is expected.
            WithEmployeeFilter("CREATE TABLE MF_YG (YG_NO TEXT); INSERT INTO MF_YG VALUES ('Y1'),('Y2');" + EmployeePermissionTables,
                query => Assert.Equal("Y1", query()));
        }

        [Fact]
        public void EmployeePermissionWithSubordinatesKeepsTheTreeUnderThePermittedEmployee()
        {
            // The FX_SPC_PSWD row for U1 sets YG_YG_NO_LOW to T. Employees under Y1 by UP are then
            // kept: Y2 under Y1 and Y3 under Y2 pass, Y4 does not.
            WithEmployeeFilter("CREATE TABLE MF_YG (YG_NO TEXT, UP TEXT); INSERT INTO MF_YG VALUES ('Y1',''),('Y2','Y1'),('Y3','Y2'),('Y4','');"
                + EmployeePermissionTables + "INSERT INTO FX_SPC_PSWD VALUES ('U1','YG_YG_NO_LOW','T');",
                query => Assert.Equal("Y1,Y2,Y3", query()));
        }

        [Fact]
        public void EmployeePermissionThatCannotBeReadFailsInsteadOfShowingEveryone()
        {
            // Without the permission tables, the filtered query must throw rather than return
            // every employee.
            WithEmployeeFilter("CREATE TABLE MF_YG (YG_NO TEXT); INSERT INTO MF_YG VALUES ('Y1'),('Y2');",
                query => Assert.ThrowsAny<Exception>(query));
        }
    }

    internal static class FormCollectionExtensions
    {
        /// <summary>
        /// FormCollection is not generic, so this yields its forms one by one as Form; the List
        /// constructor that receives the sequence runs it at once.
        /// </summary>
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms)
                yield return f;
        }
    }
}
