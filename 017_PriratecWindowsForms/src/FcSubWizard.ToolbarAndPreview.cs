using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FlashChart;

namespace Priratec.Windows.Forms
{
    // Handlers the designer wires and the helpers the other pieces call: chart-type choice, toolbar,
    // property grid, colour pickers and the Flash previews.
    public partial class FcSubWizard : System.Windows.Forms.Form
    {
        /// <summary>Toolbar button → the page of chart types or settings it opens.</summary>
        private Dictionary<ToolStripButton, TabPage> ToolPages()
        {
            return new Dictionary<ToolStripButton, TabPage> {
                { btnSingle, tabPage1 }, { btnMutil, tabPage2 }, { btnOther, tabPage7 },
                { btnGauge, tabPage8 }, { btnRGD, tabPage9 }, { btnGridView, tabPage12 }, { btnPivotGrid, tabPage10 } };
        }

        /// <summary>Marks the chosen toolbar button (the others are released).</summary>
        private void setImgKey(ToolStripButton btn)
        {
            FcWizardUi.Check(toolStrip, btn);
        }

        private void toolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            setImgKey(btn);
            TabPage page;
            if (btn != null && ToolPages().TryGetValue(btn, out page))
                tabFKnd.SelectedTab = page;
        }

        /// <summary>When a chart is modified: select its type in the lists and open its page.</summary>
        private void InitListView()
        {
            if (_addorModify != "M") return;
            cType = Convert.ToString(dr["CHART_TYPE"]);
            ListView[] lists = { listView1, listView2, listView3 };
            for (int i = 0; i < lists.Length; i++)
            {
                ListViewItem item = lists[i].Items[cType];
                if (item == null) continue;
                tabFKnd.SelectedIndex = i;
                item.Selected = true;
                LoadGraph(Convert.ToString(dr["DATA_SCHEMA"]));
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv == null || lv.SelectedItems.Count == 0) return;
            foreach (ListView other in new[] { listView1, listView2, listView3 })
                if (other != lv) other.SelectedItems.Clear();
            string type = lv.SelectedItems[0].Name;
            if (type == cType && Fg != null) return;
            cType = type;
            LoadGraph(_addorModify == "M" && Convert.ToString(dr["CHART_TYPE"]) == type ? Convert.ToString(dr["DATA_SCHEMA"]) : "");
        }

        /// <summary>Creates the chart of the chosen type (from its stored form when it has one) over the source data.</summary>
        private void LoadGraph(string schema)
        {
            Fg = FcWizardUi.NewGraph(cType, schema, dsSrc, ColumnsInfo, DecimalPrecision);
            RefreshFlash();
        }

        private void listView_MouseMove(object sender, MouseEventArgs e)
        {
            FcWizardUi.ShowItemTip(tooltip, this, sender, e);
        }

        /// <summary>Step 2: the chart's data and titles in the property grid.</summary>
        private void RefreshPropertyGrid()
        {
            cPropertyGrid1.SelectedObject = Fg;
            RefreshFlash();
        }

        /// <summary>Step 3: the appearance pages bound to the chart.</summary>
        private void ChartPropSetting()
        {
            if (Fg == null) return;
            new FBindingManager(Fg, fcWizardStep3).LookupDataBind();
            RefreshFlash();
        }

        private void cPropertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RefreshFlash();
        }

        /// <summary>A colour label: picks its colour, which the binding writes into the chart.</summary>
        private void BgColor_Click(object sender, EventArgs e)
        {
            if (FcWizardUi.PickColor(colorDialog1, this, sender as Control))
                RefreshFlash();
        }

        /// <summary>Palette button N: picks the colour of the N-th set or series.</summary>
        private void btnC1_Click(object sender, EventArgs e)
        {
            if (FcWizardUi.PickPalette(colorDialog1, this, sender as Control, Fg))
                RefreshFlash();
        }

        /// <summary>Shows the XML typed in the XML page as a chart of the chosen type.</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            axShockwaveFlash6.Movie = FcCharts.GetChartXML(cType, txtXml.Text, axShockwaveFlash6.Width, axShockwaveFlash6.Height);
        }

        /// <summary>Redraws the previews from the chart.</summary>
        private void RefreshFlash()
        {
            FcWizardUi.Preview(Fg, cType, txtXml, axShockwaveFlash1, axShockwaveFlash2, axShockwaveFlash3, axShockwaveFlash4, axShockwaveFlash5);
        }
    }
}
