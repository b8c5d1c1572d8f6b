/*
 * Shows a small top-most, centred tool window with no close box or taskbar entry: a title label
 * over a progress bar. The label is added last, so it is docked first and sits above the bar.
 * Setting Title or Value calls Refresh, which repaints at once without waiting for the message
 * loop.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UserControlsLoader
{
    /// <summary>
    /// 進度視窗: shows a title and a progress bar while files are copied to the local folder.
    /// </summary>
    public class Updater : Form
    {
        private Label lblTitle;
        private ProgressBar pBar;

        public Updater()
        {
            lblTitle = new Label();
            pBar = new ProgressBar();
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 24;
            pBar.Dock = DockStyle.Top;
            pBar.Height = 20;
            Controls.Add(pBar);
            Controls.Add(lblTitle);
            ClientSize = new Size(420, 48);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set
            {
                lblTitle.Text = value;
                Refresh();
            }
        }

        public int Maximum
        {
            get { return pBar.Maximum; }
            // Setting Maximum does not repaint. ProgressBar throws if Value is set above Maximum,
            // so set Maximum before advancing Value.
            set { pBar.Maximum = value; }
        }

        public int Value
        {
            get { return pBar.Value; }
            set
            {
                pBar.Value = value;
                Refresh();
            }
        }
    }
}
