/*
 * Exercises the form designer inside a shown host form: alignment, grid snapping, undo, toolbox
 * placement, deletion, the control list, the data-table list, and the table and relation editors.
 * Open builds a user control with two boxes and loads it into a docked designer. The tests then
 * read private fields and run handlers through Field and Call in place of real clicks and keys.
 * The editor tests build their own DesDataSet and open the editor forms directly.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Design.Controls;
using Priratec.Design.Data;
using Priratec.Design.Windows;
using Xunit;

namespace Surface.Tests
{
    public class DesignerJobTests
    {
        /// <summary>
        /// Public and non-public instance flags let one lookup reach both private fields and
        /// protected overrides such as OnMouseDown.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Field(object o, string name)
        {
            // An unknown name makes GetField return null, so the failure shows up as a
            // NullReferenceException.
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Exceptions thrown inside the called method arrive wrapped in a
            // TargetInvocationException.
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        private static DesTextBox Box(DesContainerControl uc, string name, int left, int top)
        {
            DesTextBox t = new DesTextBox();
            t.Name = name;
            // Every box is 60 by 21, and the width-equalizing check relies on that width.
            t.Initialize(new Point(left, top), new Size(60, 21));
            t.Parent = uc;
            uc.Controls.Add(t);
            return t;
        }

        // A host form showing a designer on a 400x300 user control holding boxes txtA (16,16) and txtB (40,48).
        private static Form Open(out DesDesigner designer, out DesUserControl uc, out DesTextBox a, out DesTextBox b)
        {
            uc = new DesUserControl();
            uc.Name = "uc";
            uc.Initialize(new Point(0, 0), new Size(400, 300));
            a = Box(uc, "txtA", 16, 16);
            b = Box(uc, "txtB", 40, 48);
            // txtB is widened to 90 so that equalizing widths has a visible effect.
            b.Width = 90;
            Form host = new Form();
            host.Size = new Size(900, 600);
            designer = new DesDesigner();
            designer.ToolbarVisible = false;
            designer.Dock = DockStyle.Fill;
            host.Controls.Add(designer);
            host.Show();
            designer.LoadContainer(uc);
            // Processes pending window messages before the tests start reading designer state.
            Application.DoEvents();
            return host;
        }

        [Fact]
        public void AlignSizeAndArrowKeysSnapToGrid()
        {
            DesDesigner designer; DesUserControl uc; DesTextBox a, b;
            using (Open(out designer, out uc, out a, out b))
            {
                // The three entries are the user control and its two boxes.
                Assert.Equal(3, ((ComboBox)Field(designer, "cmbControlList")).Items.Count);
                DesDiagram diagram = (DesDiagram)Field(designer, "desViewer");
                diagram.SelectedAll(uc);
                // With both boxes selected, txtB takes txtA's left of 16 and width of 60, so txtA
                // is the reference.
                diagram.SetAlignment(DesDiagram.AlignmentType.Left);
                diagram.SetSize(DesDiagram.SizeType.Width);
                Assert.Equal(16, b.Left);
                Assert.Equal(60, b.Width);

                diagram.SelectedControl = b;
                // The Undo below reverts only the key move, so Left comes back to this 13.
                b.Left = 13;
                // 0x100 is WM_KEYDOWN; the Right key moves the box from 13 to 16, the next grid
                // line, and not to 14.
                Message m = Message.Create(diagram.Handle, 0x100, (IntPtr)Keys.Right, IntPtr.Zero);
                Call(diagram, "ProcessCmdKey", m, Keys.Right);
                Assert.Equal(16, b.Left);
                designer.Undo();
                Assert.Equal(13, b.Left);
            }
        }

        [Fact]
        public void ToolboxPlacesATextBoxAndDeleteRemovesIt()
        {
            DesDesigner designer; DesUserControl uc; DesTextBox a, b;
            using (Open(out designer, out uc, out a, out b))
            {
                object toolbox = Field(designer, "toolboxForm");
                object viewMenu = Field(toolbox, "viewMenu");
                // Sets the toolbox menu's SelectedItem to the text-box item, as a toolbox click
                // would.
                viewMenu.GetType().GetProperty("SelectedItem").SetValue(viewMenu, Field(toolbox, "textBoxItem"), null);
                DesDiagram diagram = (DesDiagram)Field(designer, "desViewer");
                // Mouse coordinates are screen-based, so the click is offset from the user
                // control's screen origin, and the new box lands at (200, 150) inside it.
                Point origin = uc.GetScreen();
                Call(diagram, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, origin.X + 200, origin.Y + 150, 0));
                Call(diagram, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, origin.X + 200, origin.Y + 150, 0));

                // The new box is appended after txtA and txtB, takes the next generated name and
                // becomes the selection.
                DesControl added = uc.Controls[2];
                Assert.Equal("DesTextBox1", added.Name);
                Assert.Equal("DesTextBox", added.Text);
                Assert.Equal(new Point(200, 150), added.Location);
                Assert.True(added.Virtual);
                Assert.Same(added, designer.SelectedControl);

                // Mono's CurrencyManager fails when the combo's last entry is deleted, so txtB goes.
                Point pb = b.GetScreen();
                // A click 2 pixels inside txtB selects it before Delete is pressed.
                Call(diagram, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, pb.X + 2, pb.Y + 2, 0));
                Call(diagram, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, pb.X + 2, pb.Y + 2, 0));
                Assert.Same(b, designer.SelectedControl);
                Call(diagram, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Deletion keeps the remaining controls in order and moves the selection to the
                // user control.
                Assert.Equal(new DesControl[] { a, added }, new DesControl[] { uc.Controls[0], uc.Controls[1] });
                Assert.Same(uc, designer.SelectedControl);
            }
        }

        [Fact]
        public void DeletingAPanelTakesItsBoxesOffTheControlList()
        {
            DesDesigner designer; DesUserControl uc; DesTextBox a, b;
            using (Open(out designer, out uc, out a, out b))
            {
                DesPanel panel = new DesPanel();
                panel.Name = "pnlBox";
                panel.Initialize(new Point(200, 100), new Size(150, 100));
                panel.Parent = uc;
                // Inserted at index 0, so the panel comes first; LoadContainer runs again so the
                // list picks up the panel and its inner box.
                uc.Controls.Insert(0, panel);
                DesTextBox inner = Box(panel, "txtC", 8, 8);
                designer.LoadContainer(uc);
                ComboBox list = (ComboBox)Field(designer, "cmbControlList");
                Assert.Contains(inner, list.Items.Cast<object>());

                DesDiagram diagram = (DesDiagram)Field(designer, "desViewer");
                diagram.SelectedControl = panel;
                // Deleting the panel also takes txtC off the list, leaving the user control and
                // its two direct boxes in order.
                Call(diagram, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new object[] { uc, a, b }, list.Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void TableListShowsNameAndCaptionAndSelectsTheLast()
        {
            DesDesigner designer; DesUserControl uc; DesTextBox a, b;
            using (Open(out designer, out uc, out a, out b))
            {
                DesDataTable orders = new DesDataTable(); orders.TableName = "ORDERS"; orders.Caption = "订单";
                DesDataTable items = new DesDataTable(); items.TableName = "ITEMS"; items.Caption = "品项";
                uc.DataSource.Tables.Add(orders); uc.DataSource.Tables.Add(items);
                designer.DataSourceVisible = true;
                designer.LoadContainer(uc);
                ListBox list = (ListBox)Field(designer, "lstDataTable");
                // Each entry reads as the table name followed by the caption in brackets, and the
                // last table added is selected.
                Assert.Equal("ORDERS (订单)", list.GetItemText(list.Items[0]));
                Assert.Same(items, list.SelectedItem);
            }
        }

        [Fact]
        public void TableEditorChecksNameCaptionAndColumns()
        {
            DesDataSet ds = new DesDataSet();
            DesDataTable table = new DesDataTable(); table.TableName = "T"; table.Caption = "";
            ds.Tables.Add(table);
            // The editor type is looked up by name in the designer assembly and created with the
            // table as its constructor argument.
            Type type = typeof(DesDesigner).Assembly.GetType("App.Design.DataTableEditorForm");
            using (Form editor = (Form)Activator.CreateInstance(type, table))
            {
                editor.Show();
                ErrorProvider errors = (ErrorProvider)Field(editor, "errorProvider1");
                Control name = (Control)Field(editor, "txtTableName"), caption = (Control)Field(editor, "txtCaption");
                // A name containing a space is refused with an error on the name box; once the
                // name is valid, the empty caption is refused next.
                name.Text = "Order Detail";
                Call(editor, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.StartsWith("输入无效名称", errors.GetError(name));
                name.Text = "ORD_1";
                Call(editor, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.StartsWith("标题不能为空", errors.GetError(caption));
                caption.Text = "订单";
                // Name and caption are now valid, yet submit still does not return OK while the
                // table has no columns.
                Call(editor, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, editor.DialogResult);

                Call(editor, "NewColumn_Click", null, EventArgs.Empty);
                Call(editor, "NewColumn_Click", null, EventArgs.Empty);
                // New columns get numbered names starting at Column1; with two present, submit
                // returns OK and writes the name and caption back to the table.
                Assert.Equal(new[] { "Column1", "Column2" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
                Call(editor, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, editor.DialogResult);
                Assert.Equal("ORD_1", table.TableName);
                Assert.Equal("订单", table.Caption);
            }
        }

        private static DesDataColumn Column(DesDataTable t, string name, int maxLength, bool key)
        {
            DesDataColumn c = new DesDataColumn();
            // Every helper column is a string; only MaxLength and the key flag vary.
            c.ColumnName = name; c.DataType = DesDataType.String; c.MaxLength = maxLength; c.PrimaryKey = key;
            t.Columns.Add(c);
            return c;
        }

        [Fact]
        public void RelationEditorBuildsRelationOnParentKey()
        {
            DesDataSet ds = new DesDataSet();
            DesDataTable orders = new DesDataTable(); orders.TableName = "ORDERS";
            DesDataTable detail = new DesDataTable(); detail.TableName = "ORDER_DTL";
            ds.Tables.Add(orders); ds.Tables.Add(detail);
            DesDataColumn parentKey = Column(orders, "ORD_NO", 20, true);
            DesDataColumn childKey = Column(detail, "ORD_NO", 30, false);

            using (DesDataRelationEditor editor = new DesDataRelationEditor(detail))
            {
                editor.Show();
                // Add creates Relation1 with ORDERS, the other table, as parent of the edited
                // detail table, and adds one column-pair row.
                Call(editor, "btnAdd_Click", null, EventArgs.Empty);
                DesDataRelation rel = ds.Relations[0];
                Assert.Equal("Relation1", rel.RelationName);
                Assert.Same(orders, rel.ParentTable);
                IList rows = (IList)Field(editor, "colRelationColumnInfo");
                Assert.Equal(1, rows.Count);
                DesDataRelationEditor.RelationColumnInfo row = (DesDataRelationEditor.RelationColumnInfo)rows[0];
                row.ParentColumn = parentKey;
                row.ChildColumn = childKey;

                // The paired columns differ in MaxLength (20 against 30), so submit is refused and
                // the grid row shows an error.
                Call(editor, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, editor.DialogResult);
                DataGridView grid = (DataGridView)Field(editor, "gridRealtion");
                Assert.False(string.IsNullOrEmpty(grid.Rows[0].ErrorText));

                // With both lengths at 20, the pair is accepted and written to the relation.
                childKey.MaxLength = 20;
                Call(editor, "btnSubmit_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, editor.DialogResult);
                Assert.Equal(new[] { parentKey }, rel.ParentColumns);
                Assert.Equal(new[] { childKey }, rel.ChildColumns);
            }
        }

        [Fact]
        public void RelationEditorKeepsTheParentOfASelfRelation()
        {
            DesDataSet ds = new DesDataSet();
            DesDataTable orders = new DesDataTable(); orders.TableName = "ORDERS";
            DesDataTable dept = new DesDataTable(); dept.TableName = "DEPT";
            ds.Tables.Add(orders); ds.Tables.Add(dept);
            DesDataColumn key = Column(dept, "DEP_NO", 20, true);
            DesDataColumn up = Column(dept, "UP_NO", 20, false);
            DesDataRelation rel = new DesDataRelation();
            rel.RelationName = "DeptUp"; rel.ParentTable = dept; rel.ChildTable = dept;
            rel.ParentColumns = new[] { key }; rel.ChildColumns = new[] { up };
            ds.Relations.Add(rel);

            using (DesDataRelationEditor editor = new DesDataRelationEditor(dept))
            {
                editor.Show();
                // Opening the editor selects the existing self relation and does not change its
                // parent to ORDERS, the other table in the set.
                Assert.Same(rel, ((ListBox)Field(editor, "lstRelations")).SelectedItem);
                Assert.Same(dept, rel.ParentTable);
                Assert.Same(dept, rel.ChildTable);
            }
        }
    }
}
