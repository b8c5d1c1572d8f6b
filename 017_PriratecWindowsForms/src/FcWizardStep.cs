using System.Windows.Forms;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// One page of the chart wizards (FcWizard, FcSubWizard, FcSubWizard2): a panel holding the step's
    /// controls; the wizard brings the active one to the front and sets its buttons from StepType.
    /// </summary>
    public class FcWizardStep : CPanel
    {
        private WizardStepType _stepType = WizardStepType.Step;

        [DefaultValue(WizardStepType.Step)]
        public WizardStepType StepType
        {
            get { return _stepType; }
            set { _stepType = value; }
        }
    }
}

namespace Priratec.Windows.Forms
{
    /// <summary>Toolbar, list and colour handling shared by the chart wizards FcSubWizard and FcSubWizard2.</summary>
    internal static class FcWizardUi
    {
        /// <summary>Marks the chosen toolbar button and releases the others.</summary>
        public static void Check(ToolStrip strip, ToolStripButton btn)
        {
            foreach (ToolStripItem item in strip.Items)
            {
                ToolStripButton b = item as ToolStripButton;
                if (b != null) b.Checked = b == btn;
            }
        }

        /// <summary>Shows the name of the chart type under the mouse.</summary>
        public static void ShowItemTip(ToolTip tip, Control owner, object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;
            ListViewItem item = lv == null ? null : lv.GetItemAt(e.X, e.Y);
            if (item == null)
                tip.Hide(owner);
            else if (tip.GetToolTip(lv) != item.Text)
                tip.SetToolTip(lv, item.Text);
        }

        /// <summary>Lets the user pick the colour of a colour label; true when one was picked.</summary>
        public static bool PickColor(ColorDialog dlg, IWin32Window owner, Control lbl)
        {
            dlg.Color = lbl.BackColor;
            if (dlg.ShowDialog(owner) != DialogResult.OK) return false;
            lbl.BackColor = dlg.Color;
            foreach (Binding b in lbl.DataBindings) b.WriteValue();
            return true;
        }

        /// <summary>Picks the colour of a palette button; the chart's palette becomes the colours of the buttons beside it. True when one was picked.</summary>
        public static bool PickPalette(ColorDialog dlg, IWin32Window owner, Control btn, FlashChart.FcGraph fg)
        {
            dlg.Color = btn.BackColor;
            if (fg == null || dlg.ShowDialog(owner) != DialogResult.OK) return false;
            btn.BackColor = dlg.Color;
            System.Collections.Generic.List<string> colors = new System.Collections.Generic.List<string>();
            foreach (Control c in btn.Parent.Controls)
                colors.Add(string.Format("{0:X2}{1:X2}{2:X2}", c.BackColor.R, c.BackColor.G, c.BackColor.B));
            fg.Colors = string.Join(",", colors.ToArray());
            return true;
        }

        /// <summary>The chart of a chart type (from its stored form when given) over the first table of the source.</summary>
        public static FlashChart.FcGraph NewGraph(string type, string schema, System.Data.DataSet src, Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection columnsInfo, string decimalPrecision)
        {
            FlashChart.FcGraph fg = FlashChart.FcCharts.LoadChart(schema, FlashChart.FcCharts.GetType(type)) as FlashChart.FcGraph;
            if (fg == null) return null;
            if (src != null && src.Tables.Count > 0) fg.DataSource = src.Tables[0];
            fg.ColumnsInfo = columnsInfo;
            fg.DecimalPrecision = decimalPrecision;
            return fg;
        }

        /// <summary>Shows the chart's data XML in the XML box and draws it in the Flash previews.</summary>
        public static void Preview(FlashChart.FcGraph fg, string type, TextBox xmlBox, params AxShockwaveFlashObjects.AxShockwaveFlash[] movies)
        {
            if (fg == null) return;
            string xml = fg.GetXml();
            xmlBox.Text = xml;
            foreach (AxShockwaveFlashObjects.AxShockwaveFlash f in movies)
                f.Movie = FlashChart.FcCharts.GetChartXML(type, xml, f.Width, f.Height);
        }
    }
}
