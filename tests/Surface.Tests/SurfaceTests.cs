/*
 * Tests the round trip between live WinForms screens and their design descriptions. Screen builds
 * one small form in two layouts and bindings, and DesManagement turns a screen or grid into a Des
 * tree and rebuilds controls from one. The first test carries a design through XML text and
 * applies it to an unmodified screen. The second edits a grid's captured column list and reapplies
 * it. The third drives the DesDesigner with reflected mouse calls and checks undo.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Design.Controls;
using Priratec.Design.Windows;
using Priratec.Design.Xml;
using Priratec.Windows.Forms;
using Xunit;

// The tests open WinForms windows; Mono's WinForms runs them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Surface.Tests
{
    public class SurfaceTests
    {
        /// <summary>
        /// One table ORDERS with three typed columns and a single row, so the grid has columns to
        /// build styles for.
        /// </summary>
        private static DataSet Orders()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("ORDERS");
            t.Columns.Add("NAME", typeof(string));
            t.Columns.Add("KIND", typeof(string));
            t.Columns.Add("AMT", typeof(decimal));
            t.Rows.Add("a", "K", 1m);
            return ds;
        }

        // The small screen: caption label, text box, combo box and a grid on table ORDERS.
        // "moved" places the controls where a user design would, otherwise where the screen starts.
        private static CContainer Screen(bool moved, DataSet ds)
        {
            CContainer frm = new CContainer();
            frm.Name = "frm"; frm.Size = new Size(400, 300);
            CLabel lbl = new CLabel(); lbl.Name = "lblName"; lbl.Text = moved ? "名称" : "Name";
            lbl.Location = new Point(10, moved ? 24 : 2);
            CTextBox txt = new CTextBox(); txt.Name = "txtName";
            txt.Location = new Point(moved ? 64 : 100, 20); txt.Size = new Size(moved ? 120 : 80, 22);
            CComboBox cbo = new CComboBox(); cbo.Name = "cboKind"; cbo.Location = new Point(moved ? 200 : 190, 20);
            CDataGrid grd = new CDataGrid(); grd.Name = "grdOrders"; grd.DataMember = "ORDERS";
            grd.Location = new Point(10, 56); grd.Size = new Size(360, 200);
            // Only the moved screen gets data bindings and a grid field list, so the fresh screen
            // can carry them only if the rebuild applies them.
            if (moved)
            {
                txt.DataMember = "ORDERS.NAME"; cbo.DataMember = "ORDERS.KIND";
                cbo.DisplayMember = "TITLE"; cbo.ValueMember = "KIND";
                grd.DisplayFields = "AMT\nNAME";
            }
            frm.Controls.AddRange(new Control[] { lbl, txt, cbo, grd });
            frm.CreateControl();
            grd.RefreshDBGrid(ds);
            if (moved)
                grd.ColumnStylesInfo["AMT"].ColumnStyle.Width = 90;
            return frm;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; with no match, indexing the empty array throws
            // IndexOutOfRangeException.
            return (T)root.Controls.Find(name, true)[0];
        }

        [Fact]
        public void LiveScreenDesignSurvivesXmlAndIsAppliedToFreshScreen()
        {
            DataSet ds = Orders();
            // Design is captured from the moved screen, written to XML text and read back, so
            // every value asserted below has passed through the writer and reader.
            DesContainerControl des = DesManagement.ConvertFromWindows(Screen(true, ds));
            StringWriter w = new StringWriter();
            new DesControlsWriter().Write(w, des);
            DesContainerControl back = new DesControlsReader().Read(new StringReader(w.ToString()));

            CContainer fresh = Screen(false, ds);
            DesManagement.RebuildControls(fresh, back);
            CDataGrid grd = Find<CDataGrid>(fresh, "grdOrders");
            // The grid is refreshed again after the rebuild before its column widths are read.
            grd.RefreshDBGrid(ds);

            Label lbl = Find<Label>(fresh, "lblName");
            Assert.Equal("名称", lbl.Text);
            Assert.Equal(new Point(10, 24), lbl.Location);
            CTextBox txt = Find<CTextBox>(fresh, "txtName");
            Assert.Equal(new Point(64, 20), txt.Location);
            Assert.Equal(120, txt.Width);
            Assert.Equal("ORDERS.NAME", txt.DataMember);
            CComboBox cbo = Find<CComboBox>(fresh, "cboKind");
            Assert.Equal(200, cbo.Left);
            Assert.Equal(new[] { "ORDERS.KIND", "TITLE", "KIND" }, new[] { cbo.DataMember, cbo.DisplayMember, cbo.ValueMember });
            Assert.Equal("ORDERS", grd.DataMember);
            Assert.Equal("AMT\nNAME", grd.DisplayFields);
            Assert.Equal(90, grd.ColumnStylesInfo["AMT"].ColumnStyle.Width);
            // Index 3 is the grid because AddRange added the label, text box, combo box and grid
            // in that order; the test expects the rebuilt grid to hold that very Des object.
            Assert.Same(((DesDataGrid)back.Controls[3]), grd.ExtendedValue);
        }

        [Fact]
        public void GridColumnLayoutIsCapturedAndReapplied()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("T");
            t.Columns.Add("A"); t.Columns.Add("B");
            CDataGrid grid = new CDataGrid();
            grid.DataMember = "T";
            grid.CreateControl();
            grid.RefreshDBGrid(ds);
            grid.ColumnStylesInfo["A"].ColumnStyle.Width = 80;
            grid.ColumnStylesInfo["B"].ColumnState = EColumnState.隱藏;

            DesDataGrid des = (DesDataGrid)DesManagement.ConvertFromDataGrid(grid).Controls[0];
            DesGridColumn a = des.Columns[0], b = des.Columns[1];
            // Column B was set to 隱藏, which the test expects to capture as Visible false but
            // Enabled true.
            Assert.Equal(new[] { true, true, false, true }, new[] { a.Visible, a.Enabled, b.Visible, b.Enabled });
            Assert.Equal(80, a.Width);

            b.Visible = true; b.Width = 60;
            // Moving B to the front of Columns is expected to reorder the grid's newline-separated
            // DisplayFields to "B\nA".
            des.Columns.Remove(b); des.Columns.Insert(0, b);
            // des.Parent is the container returned by ConvertFromDataGrid, whose Controls[0] was
            // the grid.
            DesManagement.RebuildDataGrid(grid, (DesContainerControl)des.Parent);
            grid.RefreshDBGrid(ds);
            Assert.Equal("B\nA", grid.DisplayFields);
            Assert.Equal(60, grid.ColumnStylesInfo["B"].ColumnStyle.Width);
            Assert.Equal(EColumnState.啟用, grid.ColumnStylesInfo["B"].ColumnState);
            Assert.Same(des, grid.ExtendedValue);
            DesManagement.RebuildDataGrid(grid, null);
            // Passing null as the design clears the grid's ExtendedValue.
            Assert.Null(grid.ExtendedValue);
        }

        private static void Mouse(Control c, string method, MouseButtons button, Point p)
        {
            // Invokes the protected handler by reflection, with one click and zero wheel delta,
            // instead of sending real mouse input; a missing method makes GetMethod return null
            // and Invoke throw.
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
        }

        [Fact]
        public void DesignerMovesAControlAndUndoPutsItBack()
        {
            DesContainerControl des = DesManagement.ConvertFromWindows(Screen(true, Orders()));
            using (Form host = new Form())
            {
                DesDesigner designer = new DesDesigner();
                designer.ToolbarVisible = false;
                designer.Dock = DockStyle.Fill;
                host.Size = new Size(900, 600);
                host.Controls.Add(designer);
                host.Show();
                designer.LoadContainer(des);
                // Lets queued window messages run after the form is shown and the container
                // loaded, before the diagram is inspected.
                Application.DoEvents();

                // The diagram is held in a private field, so it is read by reflection.
                DesDiagram diagram = (DesDiagram)typeof(DesDesigner)
                    .GetField("desViewer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(designer);
                Assert.True(diagram.Visible);
                DesControl txt = des.Controls.Cast<DesControl>().First(c => c.Name == "txtName");
                Point p = txt.GetScreen();
                // The 4-pixel offset puts the press inside txt, which the selection check below
                // confirms.
                p.Offset(4, 4);
                Mouse(diagram, "OnMouseDown", MouseButtons.Left, p);
                Assert.Same(txt, designer.SelectedControl);
                Mouse(diagram, "OnMouseMove", MouseButtons.Left, new Point(p.X + 21, p.Y));
                Mouse(diagram, "OnMouseUp", MouseButtons.Left, new Point(p.X + 21, p.Y));
                // A 21-pixel drag from 64 would give 85, and the top was 20; the expected 80 and
                // 16 show the designer adjusts the drop position on both axes.
                Assert.Equal(80, txt.Left);
                Assert.Equal(16, txt.Top);

                // The move is expected to undo in two steps: the first restores Left, the second
                // Top.
                designer.Undo();
                Assert.Equal(64, txt.Left);
                designer.Undo();
                Assert.Equal(20, txt.Top);
            }
        }
    }
}
