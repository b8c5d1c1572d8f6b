/*
 * Tests the form designer's model. LayoutXmlTests builds a small designed form in code and writes
 * it with DesControlsWriter. It checks the XML text and what DesControlsReader rebuilds from it,
 * including quotes, ampersands and angle brackets. DesignRuleTests reuses that form to check
 * several rules: undo history, deep cloning with relation remapping, data-column key rules and
 * property-grid read-only rules. It also covers auto-layout snapping, two editor dialogs driven
 * through their private controls, and resource lookup by UI culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using Priratec.Design;
using Priratec.Design.Controls;
using Priratec.Design.Data;
using Priratec.Design.ResourceMng;
using Priratec.Design.Xml;
using Xunit;

namespace Design.Tests
{
    public class LayoutXmlTests
    {
        // A small form: text box, combo box, and a grid bound to table ORDERS of the design data set.
        internal static DesUserControl SmallForm()
        {
            DesUserControl uc = new DesUserControl();
            uc.Name = "frm";
            uc.Initialize(new System.Drawing.Point(0, 0), new System.Drawing.Size(400, 300));
            DesTextBox txt = new DesTextBox();
            // The text a<b and IsRequired are chosen so the XML tests can check that < is escaped
            // and a boolean attribute is written.
            txt.Name = "txtAmt"; txt.Text = "a<b"; txt.DataMember = "ORDERS.AMT"; txt.IsRequired = true;
            txt.Initialize(new System.Drawing.Point(10, 20), new System.Drawing.Size(100, 22));
            DesComboBox cbo = new DesComboBox();
            // The combo box is placed through Left, Top, Width and Height instead of Initialize.
            // The reader test checks that Left 120 survives.
            cbo.Name = "cboKind"; cbo.DataMember = "ORDERS.KIND"; cbo.Left = 120; cbo.Top = 20; cbo.Width = 80; cbo.Height = 21;
            DesComboBoxItem item = new DesComboBoxItem(); item.Value = "A"; item.Title = "甲";
            cbo.Items.Add(item);
            DesDataGrid grid = new DesDataGrid();
            // The grid is hidden so the round trip must keep Visible false. Its column points back
            // to it through ParentGrid, and the reader and Clone tests check that this link is
            // rebuilt.
            grid.Name = "grdOrders"; grid.DataMember = "ORDERS"; grid.Top = 50; grid.Visible = false;
            DesGridTextBoxColumn col = new DesGridTextBoxColumn();
            col.ColumnName = "AMT"; col.HeaderText = "金额"; col.DataMember = "AMT"; col.Width = 80; col.ParentGrid = grid;
            grid.Columns.Add(col);
            // Each control gets both a Parent and an entry in Controls. The tests index Controls
            // in this order: 0 is the text box, 1 the combo box, 2 the grid.
            foreach (DesControl c in new DesControl[] { txt, cbo, grid }) { c.Parent = uc; uc.Controls.Add(c); }
            DesDataTable t = new DesDataTable(); t.TableName = "ORDERS"; t.Caption = "订单";
            // AMT is a decimal primary key. The writer does not emit AllowDBNull for it, yet
            // reading the XML back gives AllowDBNull false.
            DesDataColumn amt = new DesDataColumn(); amt.ColumnName = "AMT"; amt.Caption = "金额"; amt.DataType = DesDataType.Decimal; amt.PrimaryKey = true;
            t.Columns.Add(amt);
            uc.DataSource.Tables.Add(t);
            return uc;
        }

        /// <summary>
        /// Serializes any container to a string. Passed null, the writer still produces exactly two
        /// non-blank lines.
        /// </summary>
        internal static string Write(DesContainerControl c)
        {
            StringWriter w = new StringWriter();
            new DesControlsWriter().Write(w, c);
            return w.ToString();
        }

        [Fact]
        public void WriterEmitsDocumentControlsAndDataSet()
        {
            string xml = Write(SmallForm());
            Assert.StartsWith("<DesDocument Company=\"PRIRATEC\" Version=\"1.0\">", xml);
            Assert.Contains("DataMember=\"ORDERS.AMT\" IsRequired=\"True\">", xml);
            Assert.Contains("<DesDataSet >", xml);
            Assert.Contains("<DesDataTable TableName=\"ORDERS\" Caption=\"订单\" ", xml);
            Assert.Contains("DataType=\"Decimal\" PrimaryKey=\"True\" ", xml);
            Assert.DoesNotContain("AllowDBNull", xml);
            Assert.EndsWith("</DesDocument>" + Environment.NewLine, xml);
            Assert.Equal(2, Write(null).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void ReaderRestoresPositionsCaptionsAndBindings()
        {
            // DesControlsReader returns the root as a general control, so it is cast back to
            // DesUserControl. Children keep their written order.
            DesUserControl uc = (DesUserControl)new DesControlsReader().Read(new StringReader(Write(SmallForm())));
            DesTextBox txt = (DesTextBox)uc.Controls[0];
            Assert.Equal(new[] { 10, 20, 100, 22 }, new[] { txt.Left, txt.Top, txt.Width, txt.Height });
            Assert.Equal("a<b", txt.Text);
            Assert.Equal("ORDERS.AMT", txt.DataMember);
            Assert.True(txt.IsRequired);
            // The reader re-links children to their container and grid columns to their grid
            // rather than leaving those references empty.
            Assert.Same(uc, txt.Parent);
            DesComboBox cbo = (DesComboBox)uc.Controls[1];
            Assert.Equal("cboKind", cbo.Name);
            Assert.Equal(120, cbo.Left);
            Assert.Equal("ORDERS.KIND", cbo.DataMember);
            Assert.Equal("甲", cbo.Items[0].Title);
            DesDataGrid grid = (DesDataGrid)uc.Controls[2];
            Assert.Equal("ORDERS", grid.DataMember);
            Assert.False(grid.Visible);
            Assert.Equal("金额", grid.Columns[0].HeaderText);
            Assert.Equal(80, grid.Columns[0].Width);
            Assert.Same(grid, grid.Columns[0].ParentGrid);
            DesDataColumn amt = uc.DataSource.Tables["ORDERS"].Columns["AMT"];
            Assert.Equal(DesDataType.Decimal, amt.DataType);
            Assert.True(amt.PrimaryKey);
            Assert.False(amt.AllowDBNull);
        }

        [Fact]
        public void UnknownElementThrows()
        {
            // DesFoo matches no designer class. The reader reports this as a
            // NullReferenceException with this exact message, not as an XML error.
            string xml = "<DesDocument><DesUserControl Name=\"x\"><DesFoo Name=\"y\"/></DesUserControl></DesDocument>";
            NullReferenceException e = Assert.Throws<NullReferenceException>(() => new DesControlsReader().Read(new StringReader(xml)));
            Assert.Equal("Priratec.Design Error Message: DesFoo Don't Match Any Class At Design Module.", e.Message);
        }

        [Fact]
        public void FlowChartItemsWriteThemeLinkAndShape()
        {
            DesFlowUserControl flow = new DesFlowUserControl();
            flow.Name = "flow"; flow.Theme = "Blue";
            DesFlowLink link = new DesFlowLink(); link.Name = "l1"; link.Text = "入库"; link.LinkPGM = "INV01"; link.Parent = flow;
            flow.Controls.Add(link);
            // ShapeDirect is set from the raw value 0, and the writer emits it as that number. A
            // BackColor is written for the line shape even though it was never set.
            DesFlowLineShape line = new DesFlowLineShape(); line.Name = "s1"; line.ShapeDirect = (ShapeDirect)0; line.Parent = flow;
            flow.Controls.Add(line);
            string xml = Write(flow);
            // The image attributes are written as empty strings when no image was assigned.
            Assert.Contains("Theme=\"Blue\" ThemeImage=\"\"", xml);
            Assert.Contains("LinkPGM=\"INV01\" FlowItemImage=\"\" CustomFlowItemImage=\"\"", xml);
            Assert.Contains("ShapeDirect=\"0\" BackColor=\"#7BAEBA\"", xml);
            DesFlowUserControl back = (DesFlowUserControl)new DesControlsReader().Read(new StringReader(xml));
            Assert.Equal("Blue", back.Theme);
            Assert.Equal("INV01", ((DesFlowLink)back.Controls[0]).LinkPGM);
        }

        [Fact]
        public void QuotesAndAmpersandsInAttributesRoundTrip()
        {
            // The expression, the combo item value and the tree format mix double quotes, & and <
            // >. Each must be escaped on write and restored exactly on read.
            DesUserControl uc = SmallForm();
            ((DesTextBox)uc.Controls[0]).Expression = "IIF(AMT<0, \"-\", \"+\") & \"\"";
            ((DesComboBox)uc.Controls[1]).Items[0].Value = "A\"<B>";
            // The tree is added fourth, so it comes back at index 3.
            DesTreeView tree = new DesTreeView(); tree.Name = "tv"; tree.DisplayFormat = "{0} \"{1}\""; tree.DisplayField = "NO,NAME"; tree.Parent = uc;
            uc.Controls.Add(tree);
            DesUserControl back = (DesUserControl)new DesControlsReader().Read(new StringReader(Write(uc)));
            Assert.Equal("IIF(AMT<0, \"-\", \"+\") & \"\"", ((DesTextBox)back.Controls[0]).Expression);
            Assert.Equal("A\"<B>", ((DesComboBox)back.Controls[1]).Items[0].Value);
            Assert.Equal("{0} \"{1}\"", ((DesTreeView)back.Controls[3]).DisplayFormat);
        }
    }

    public class DesignRuleTests
    {
        [Fact]
        public void UndoRestoresPropertyChanges()
        {
            DesUserControl uc = LayoutXmlTests.SmallForm();
            // The query text box is added before history.Start, so its QueryWinString a is part of
            // the state that undo returns to.
            DesTextBox4Button q = new DesTextBox4Button(); q.Name = "txtCust"; q.QueryWinString = "a"; q.Parent = uc;
            uc.Controls.Add(q);
            DesHistory history = new DesHistory(uc);
            // Only changes made after Start are recorded.
            history.Start();
            DesTextBox txt = (DesTextBox)uc.Controls[0];
            DesComboBox cbo = (DesComboBox)uc.Controls[1];
            txt.Text = "y";
            txt.Left = 14;
            cbo.SelectedIndex = 0;
            q.QueryWinString = "b";
            // Four changes give four history entries. Undoing all four restores every value,
            // including the combo's starting index of -1, and leaves HistoryCount at 0.
            history.Undo(); history.Undo(); history.Undo(); history.Undo();
            Assert.Equal("a<b", txt.Text);
            Assert.Equal(10, txt.Left);
            Assert.Equal(-1, cbo.SelectedIndex);
            Assert.Equal("a", q.QueryWinString);
            Assert.Equal(0, history.HistoryCount);
        }

        [Fact]
        public void UndoRestoresNumericValue()
        {
            DesUserControl uc = new DesUserControl();
            DesNumericUpDown num = new DesNumericUpDown(); num.Parent = uc; uc.Controls.Add(num);
            // The default value is captured rather than assumed, so only the undo itself is being
            // tested.
            decimal before = num.Value;
            DesHistory history = new DesHistory(uc);
            history.Start();
            num.Value = before + 5;
            history.Undo();
            Assert.Equal(before, num.Value);
        }

        [Fact]
        public void CloneBuildsNewTreeAndRemapsRelations()
        {
            DesUserControl uc = LayoutXmlTests.SmallForm();
            DesDataTable dtl = new DesDataTable(); dtl.TableName = "DTL";
            DesDataColumn c = new DesDataColumn(); c.ColumnName = "AMT"; dtl.Columns.Add(c);
            uc.DataSource.Tables.Add(dtl);
            // Relation R1 joins ORDERS.AMT to DTL.AMT, so Clone has references into two tables to
            // remap.
            DesDataRelation r = new DesDataRelation(); r.RelationName = "R1";
            r.ParentTable = uc.DataSource.Tables["ORDERS"]; r.ChildTable = dtl;
            r.ParentColumns = new[] { r.ParentTable.Columns["AMT"] }; r.ChildColumns = new[] { c };
            uc.DataSource.Relations.Add(r);

            // The clone must hold new control and grid-column objects whose Parent and ParentGrid
            // point into the copy. R1 must be rebuilt against the copy's own tables and columns
            // and still be found by name.
            DesUserControl copy = (DesUserControl)uc.Clone();
            Assert.Equal(3, copy.Controls.Count);
            Assert.NotSame(uc.Controls[0], copy.Controls[0]);
            Assert.Same(copy, copy.Controls[0].Parent);
            Assert.Equal("txtAmt", copy.Controls[0].Name);
            DesDataGrid grid = (DesDataGrid)copy.Controls[2];
            Assert.NotSame(((DesDataGrid)uc.Controls[2]).Columns[0], grid.Columns[0]);
            Assert.Same(grid, grid.Columns[0].ParentGrid);
            DesDataRelation r2 = copy.DataSource.Relations[0];
            Assert.Same(copy.DataSource.Tables["DTL"], r2.ChildTable);
            Assert.Same(copy.DataSource.Tables["ORDERS"].Columns["AMT"], r2.ParentColumns[0]);
            Assert.True(copy.DataSource.Relations.Contains("R1"));
        }

        [Fact]
        public void PrimaryKeyAndAutoIncrementRules()
        {
            DesDataTable t = new DesDataTable();
            DesDataColumn a = new DesDataColumn(); a.ColumnName = "A"; t.Columns.Add(a);
            // With no column marked as key, PrimaryKey is null rather than an empty array.
            Assert.Null(t.PrimaryKey);
            // Turning on AutoIncrement forces the Integer type and disallows nulls.
            DesDataColumn b = new DesDataColumn(); b.ColumnName = "B"; b.AutoIncrement = true; t.Columns.Add(b);
            Assert.Equal(DesDataType.Integer, b.DataType);
            Assert.False(b.AllowDBNull);
            // Marking the key after the column is already in the table still updates the table's
            // PrimaryKey.
            b.PrimaryKey = true;
            Assert.Equal(new[] { b }, t.PrimaryKey);
        }

        [Fact]
        public void PropertyGridRulesComeThroughTheTypeDescriptor()
        {
            DesTextBox txt = new DesTextBox();
            // Read-only state is decided per instance through the type descriptor, so the
            // descriptors are fetched again after Virtual and Dock change.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(txt);
            Assert.True(props["DataMember"].IsReadOnly);
            Assert.False(props["Top"].IsReadOnly);
            // With Virtual on and Dock set to Fill, DataMember becomes editable while Top and
            // Width become read-only.
            txt.Virtual = true;
            txt.Dock = System.Windows.Forms.DockStyle.Fill;
            props = TypeDescriptor.GetProperties(txt);
            Assert.False(props["DataMember"].IsReadOnly);
            Assert.True(props["Top"].IsReadOnly);
            Assert.True(props["Width"].IsReadOnly);
        }

        [Fact]
        public void AutoLayoutSnapsChildRows()
        {
            DesUserControl uc = new DesUserControl();
            uc.Width = 400; uc.Height = 300;
            // Worked case: tops 3 and 25, which are 22 apart, snap to 8 and 28, which are 20
            // apart.
            DesTextBox a = new DesTextBox(); a.Initialize(new System.Drawing.Point(30, 3), new System.Drawing.Size(88, 21));
            DesTextBox b = new DesTextBox(); b.Initialize(new System.Drawing.Point(30, 25), new System.Drawing.Size(88, 21));
            foreach (DesTextBox t in new[] { a, b }) { t.Parent = uc; uc.Controls.Add(t); }
            uc.AutoLayout();
            Assert.Equal(8, a.Top);
            Assert.Equal(28, b.Top);
        }

        [Fact]
        public void AutoLayoutAlignsRowBelowAnOccupiedRow()
        {
            DesUserControl uc = new DesUserControl();
            uc.Width = 400; uc.Height = 300;
            DesTextBox a = new DesTextBox(); a.Initialize(new System.Drawing.Point(30, 45), new System.Drawing.Size(88, 21));
            // b starts 3 pixels right of a and 20 pixels below it. Auto-layout moves b to top 68
            // and lines its left up with a's left of 30.
            DesTextBox b = new DesTextBox(); b.Initialize(new System.Drawing.Point(33, 65), new System.Drawing.Size(88, 21));
            foreach (DesTextBox t in new[] { a, b }) { t.Parent = uc; uc.Controls.Add(t); }
            uc.AutoLayout();
            Assert.Equal(68, b.Top);
            Assert.Equal(30, b.Left);
        }

        [Fact]
        public void GridColumnEditorMovesColumns()
        {
            DesGridColumnCollection cols = new DesGridColumnCollection();
            foreach (string n in new[] { "A", "B", "C" }) { DesGridTextBoxColumn c = new DesGridTextBoxColumn(); c.ColumnName = n; c.HeaderText = n; cols.Add(c); }
            // The dialog edits the given collection in place, so the order is checked on cols
            // itself.
            using (Priratec.Design.UI.DesGridColumnEditorDialog dlg = new Priratec.Design.UI.DesGridColumnEditorDialog(cols))
            {
                dlg.Show();
                System.Windows.Forms.ListBox list = (System.Windows.Forms.ListBox)Field(dlg, "lstColumns");
                // C is selected. Top moves it to the front (CAB). With C still selected, Next
                // moves it down one place (ACB).
                list.SelectedIndex = 2;
                ((System.Windows.Forms.Button)Field(dlg, "btnTop")).PerformClick();
                Assert.Equal("CAB", cols[0].ColumnName + cols[1].ColumnName + cols[2].ColumnName);
                ((System.Windows.Forms.Button)Field(dlg, "btnNext")).PerformClick();
                Assert.Equal("ACB", cols[0].ColumnName + cols[1].ColumnName + cols[2].ColumnName);
            }
        }

        [Fact]
        public void QueryWinIDEditorKeepsTheStoredWindow()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataTable g = ds.Tables.Add("GROUP");
            foreach (string c in new[] { "GROUP_ID", "TITLE", "FLAG" }) g.Columns.Add(c);
            g.Rows.Add("G1", "客户", "S");
            System.Data.DataTable q = ds.Tables.Add("QUERYWIN");
            foreach (string c in new[] { "ID", "GROUP_ID", "TITLE" }) q.Columns.Add(c);
            q.Rows.Add("Q1", "G1", "客户一"); q.Rows.Add("Q2", "G1", "客户二");
            // The data set holds one group G1 with two query windows. The preset ID must still be
            // reported after Submit, so the dialog must find and keep the stored window rather
            // than clear it.
            using (Priratec.Design.UI.DesQueryWinIDEditorDialog dlg = new Priratec.Design.UI.DesQueryWinIDEditorDialog(ds))
            {
                dlg.QueryWinID = "S.Q2";
                dlg.Show();
                ((System.Windows.Forms.Button)Field(dlg, "btnSubmit")).PerformClick();
                Assert.Equal("S.Q2", dlg.QueryWinID);
            }
        }

        /// <summary>
        /// Reads a private instance field by name. If the field is renamed, GetField returns null
        /// and the call throws NullReferenceException.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void LanguageResourcesAreFound()
        {
            // The UI culture is restored in finally so later tests on this thread keep their
            // culture.
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("Align Lefts", CResourceManager.GetValue("DESDESIGNER.LEFTALIGNTEXT"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                Assert.Equal("左对齐", CResourceManager.GetValue("DESDESIGNER.LEFTALIGNTEXT"));
            }
            finally { Thread.CurrentThread.CurrentUICulture = old; }
        }
    }
}
