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

        /// <summary>The palette (RRGGBB, comma separated) of the buttons beside a palette button after picking its colour; null when cancelled.</summary>
        public static string PickPalette(ColorDialog dlg, IWin32Window owner, Control btn)
        {
            dlg.Color = btn.BackColor;
            if (dlg.ShowDialog(owner) != DialogResult.OK) return null;
            btn.BackColor = dlg.Color;
            System.Collections.Generic.List<string> colors = new System.Collections.Generic.List<string>();
            foreach (Control c in btn.Parent.Controls)
                colors.Add(string.Format("{0:X2}{1:X2}{2:X2}", c.BackColor.R, c.BackColor.G, c.BackColor.B));
            return string.Join(",", colors.ToArray());
        }
    }
}
