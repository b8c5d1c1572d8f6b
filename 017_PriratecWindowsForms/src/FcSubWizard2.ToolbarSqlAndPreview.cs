/*
 * Drives the chart wizard's choice of kind, its step-2 SQL and its previews, all sharing the form
 * fields cType, Fg, dr, dsSrc and _dsGrid. A toolbar click opens a page of kind lists; picking a
 * kind either rebuilds Fg (a Flash chart) or leaves it null (a web element), and RefreshFlash then
 * writes Fg's XML into the text box and the preview movies. Step 2 loads the chart's SQL, runs it
 * on the server, and the chosen result table becomes dsSrc, which Fg draws from. Edits to colours
 * or properties redraw through RefreshFlash, and ListBoxXYZ2SelectBinding fills the four pivot
 * field lists from semicolon-separated column strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FlashChart;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    // Handlers the designer wires and the helpers the other pieces call: chart or element choice,
    // toolbar, the chart's own SQL (step 2), the pivot field lists, colours and the Flash previews.
    public partial class FcSubWizard2 : System.Windows.Forms.Form
    {
        /// <summary>Toolbar button → the page of chart or element kinds it opens.</summary>
        private Dictionary<ToolStripButton, TabPage> ToolPages()
        {
            // A new map is built on each call; a button missing from it only changes which toolbar
            // button is checked.
            return new Dictionary<ToolStripButton, TabPage> {
                { btnSingle, tabPage1 }, { btnMutil, tabPage2 }, { btnOther, tabPage7 },
                { btnBar, tabPage13 }, { btnPointLine, tabPage14 }, { btnArea, tabPage15 }, { btnPieDoughnut, tabPage16 },
                { btnFunnel, tabPage17 }, { btnMeasure, tabPage18 }, { btnGrid, tabPage19 },
                { btnGauge, tabPage8 }, { btnRGD, tabPage9 }, { btnGridView, tabPage12 }, { btnPivotGrid, tabPage10 } };
        }

        private ListView[] KindLists()
        {
            // The ten lists act as one selection spread over several pages: the wizard clears the
            // others when one is picked.
            return new[] { listView1, listView2, listView3, listView4, listView5, listView6, listView7, listView8, listView9, listView10 };
        }

        private void setImgKey(ToolStripButton btn)
        {
            FcWizardUi.Check(toolStrip, btn);
        }

        private void toolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            // When sender is not a ToolStripButton, btn is null and Check unchecks every button.
            setImgKey(btn);
            TabPage page;
            if (btn != null && ToolPages().TryGetValue(btn, out page))
                tabFKnd.SelectedTab = page;
        }

        /// <summary>When a chart is modified: select its kind in the lists and open its page.</summary>
        private void InitListView()
        {
            // Only in modify mode ("M") is the stored kind preselected; a new chart starts with
            // nothing chosen.
            if (_addorModify != "M") return;
            cType = Convert.ToString(dr["CHART_TYPE"]);
            foreach (ListView lv in KindLists())
            {
                // The string indexer looks items up by key (Name) and gives null when none
                // matches, so only a list that holds the stored kind is touched.
                ListViewItem item = lv.Items[cType];
                if (item == null) continue;
                // The cast assumes each list sits directly on a tab page; if several lists held
                // the kind, the last one's page would stay open.
                tabFKnd.SelectedTab = (TabPage)lv.Parent;
                // When this selection raises listView_SelectedIndexChanged, the handler rebuilds
                // Fg from the stored DATA_SCHEMA, because the kind matches CHART_TYPE.
                item.Selected = true;
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            // The event also fires when a list loses its selection; such calls stop here,
            // including those caused by the clearing loop below.
            if (lv == null || lv.SelectedItems.Count == 0) return;
            foreach (ListView other in KindLists())
                if (other != lv) other.SelectedItems.Clear();
            string type = lv.SelectedItems[0].Name;
            // A re-pick of the current kind is skipped when a graph already exists or the kind is
            // a web element; if Fg is still null for a Flash kind, it is built again.
            if (type == cType && (Fg != null || FcCharts.GetType(type) == null)) return;
            cType = type;
            // Fg is reset before the web-element test, so a web element leaves it null and
            // PickPalette and Preview then do nothing.
            Fg = null;
            if (FcCharts.GetType(cType) == null) return;   // a web element: its settings are made in step 3
            // The stored schema is reused only for the kind the record was saved with; switching
            // to another kind starts from an empty schema, and switching back reloads the stored
            // one.
            bool same = _addorModify == "M" && Convert.ToString(dr["CHART_TYPE"]) == type;
            Fg = FcWizardUi.NewGraph(cType, same ? Convert.ToString(dr["DATA_SCHEMA"]) : "", dsSrc, ColumnsInfo, DecimalPrecision);
            RefreshFlash();
        }

        private void listView_MouseMove(object sender, MouseEventArgs e)
        {
            FcWizardUi.ShowItemTip(tooltip, this, sender, e);
        }

        private void cPropertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RefreshFlash();
        }

        private void BgColor_Click(object sender, EventArgs e)
        {
            if (FcWizardUi.PickColor(colorDialog1, this, sender as Control))
                RefreshFlash();
        }

        private void btnC1_Click(object sender, EventArgs e)
        {
            // PickPalette returns false without opening the dialog's effect when Fg is null, so a
            // web element gets no redraw.
            if (FcWizardUi.PickPalette(colorDialog1, this, sender as Control, Fg))
                RefreshFlash();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // The preview is drawn from the text box as it stands, so hand edits to the XML show
            // here without changing Fg.
            axShockwaveFlash6.Movie = FcCharts.GetChartXML(cType, txtXml.Text, axShockwaveFlash6.Width, axShockwaveFlash6.Height);
        }

        private void RefreshFlash()
        {
            // All five preview movies get the same XML, each sized to its own width and height.
            FcWizardUi.Preview(Fg, cType, txtXml, axShockwaveFlash1, axShockwaveFlash2, axShockwaveFlash3, axShockwaveFlash4, axShockwaveFlash5);
        }

        #region step 2: the chart's SQL
        /// <summary>The template's SQL (MF_FCHART.SOURCE_SQL), the starting point of a chart's own SQL.</summary>
        private string TemplateSql()
        {
            // A missing table, row or SOURCE_SQL column yields an empty string rather than an
            // exception.
            if (dsFC == null || dsFC.Tables.Count == 0 || dsFC.Tables[0].Rows.Count == 0 || !dsFC.Tables[0].Columns.Contains("SOURCE_SQL"))
                return "";
            return Convert.ToString(dsFC.Tables[0].Rows[0]["SOURCE_SQL"]);
        }

        /// <summary>Opens step 2 with the chart's SQL (the template's when it has none yet) and its result.</summary>
        private void fcWizardStep2_Init()
        {
            string sql = Convert.ToString(dr["SOURCE_SQL_SUB"]);
            // Convert.ToString turns DBNull into "", so a chart without SQL of its own starts from
            // the template's.
            txtSqlFull.Text = string.IsNullOrEmpty(sql) ? TemplateSql() : sql;
            // Running at once fills the result-table list, and through its selection handler
            // dsSrc, before the user edits anything.
            btnRun_Click(btnRun, EventArgs.Empty);
        }

        /// <summary>Keeps the SQL of step 2 as the chart's SQL (SOURCE_SQL_SUB).</summary>
        private void fcWizardStep2_Finish()
        {
            dr["SOURCE_SQL_SUB"] = txtSqlFull.Text;
        }

        private void btnInitialSQL_Click(object sender, EventArgs e)
        {
            // Only the text is replaced; nothing is run or saved until Run or leaving the box.
            txtSqlFull.Text = TemplateSql();
        }

        /// <summary>Runs the SQL on the server (RptChart.rem SQL_SCHEMA) and lists its result tables.</summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // Blank SQL leaves the previous result and table list as they were.
            if (string.IsNullOrEmpty(txtSqlFull.Text.Trim())) return;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("SQL_SCHEMA", txtSqlFull.Text);
            _dsGrid = CDataSetDataManager.GetDataSet("RptChart.rem", parameters);
            // The list is cleared before the null check, so a query that returns nothing leaves an
            // empty list.
            lstStbIdx.Items.Clear();
            if (_dsGrid == null) return;
            for (int i = 0; i < _dsGrid.Tables.Count; i++)
                lstStbIdx.Items.Add(i.ToString());
            int idx;
            // The previously chosen table is restored when it still exists: "2" with three tables
            // stays 2, but with two tables, or a non-number, it falls back to 0.
            if (!int.TryParse(_sourceTableSubIdx, out idx) || idx >= lstStbIdx.Items.Count) idx = 0;
            if (lstStbIdx.Items.Count > 0)
            {
                lstStbIdx.SelectedIndex = -1;
                // Setting the index raises lstStbIdx_SelectedIndexChanged, which loads that table.
                lstStbIdx.SelectedIndex = idx;
            }
        }

        /// <summary>Shows the chosen result table; the chart draws from it.</summary>
        private void lstStbIdx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_dsGrid == null || lstStbIdx.SelectedIndex < 0) return;
            // The index is kept as text in the same field that btnRun_Click parses on the next
            // run.
            _sourceTableSubIdx = lstStbIdx.SelectedIndex.ToString();
            DataTable tbl = _dsGrid.Tables[lstStbIdx.SelectedIndex];
            // A fresh data set holds only the merged table, so dsSrc.Tables[0] is always the
            // chosen one.
            dsSrc = new PriratecDataSet();
            dsSrc.Merge(tbl);
            dg1.DataMember = tbl.TableName;
            dg1.RefreshDBGrid(dsSrc);
            // Fg is only pointed at the new data here; the preview changes at the next
            // RefreshFlash.
            if (Fg != null) Fg.DataSource = dsSrc.Tables[0];
        }

        private void txtSqlWhere_Leave(object sender, EventArgs e)
        {
            fcWizardStep2_Finish();
        }

        private void txtSqlWhere_MouseEnter(object sender, EventArgs e)
        {
            CTextBox ctl = sender as CTextBox;
            if (ctl != null && !string.IsNullOrEmpty(ctl.Text))
                tooltip.Show(ctl.Text, ctl, 3000);
        }
        #endregion

        /// <summary>
        /// Fills the pivot lists: X, Y and Z hold the columns named in xSel, ySel and zSel (';' between),
        /// the unselected list the other columns of <paramref name="columns"/>.
        /// </summary>
        private void ListBoxXYZ2SelectBinding(string columns, string xSel, string ySel, string zSel)
        {
            // The four tables are rebuilt on each call, so earlier moves between lists are
            // discarded.
            _unSelectDt = NewFieldTable();
            _selectXDt = NewFieldTable();
            _selectYDt = NewFieldTable();
            _selectZDt = NewFieldTable();
            // A null selection counts as empty, and empty entries are dropped: "A;;B;" gives A and
            // B.
            List<string> x = new List<string>((xSel ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> y = new List<string>((ySel ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> z = new List<string>((zSel ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            int i = 0;
            // One running index spans all four tables, so each list sorted by Index keeps the
            // columns' original order.
            foreach (string col in (columns ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A column named in several selections goes to the first match in X, Y, Z order,
                // e.g. QTY in both xSel and ySel lands only in X; selected names absent from
                // columns are dropped.
                DataTable target = x.Contains(col) ? _selectXDt : y.Contains(col) ? _selectYDt : z.Contains(col) ? _selectZDt : _unSelectDt;
                target.Rows.Add(i++, col, col);
            }
            Bind(lstPivotGridUnSelect, _unSelectDt);
            Bind(lstPivotGridFieldX, _selectXDt);
            Bind(lstPivotGridFieldY, _selectYDt);
            Bind(lstPivotGridFieldZ, _selectZDt);
        }

        private static DataTable NewFieldTable()
        {
            DataTable t = new DataTable("FIELDS");
            t.Columns.Add("Index", typeof(int));
            t.Columns.Add("Text", typeof(string));
            t.Columns.Add("Value", typeof(string));
            // Sorting the default view by Index puts a moved field back at its column position
            // rather than at the end.
            t.DefaultView.Sort = "Index";
            return t;
        }

        private static void Bind(CListBox lst, DataTable t)
        {
            // Binding the default view, not the table, is what applies that sort to the list box.
            lst.DataSource = t.DefaultView;
            lst.DisplayMember = "Text";
            lst.ValueMember = "Value";
        }
    }
}
