/*
 * Lets the user pick the interface font size and saves that choice to the application settings. On
 * load, each preset radio button takes its state from AppTheme and is drawn in its own font. The
 * custom option enables a button that opens a font picker and keeps the chosen font as text in
 * rbCustom.Tag, which the OK handler later reads. OK writes the choice under the DefaultFont key,
 * saves the settings and asks whether to log in again. Yes returns Retry, No returns OK and Cancel
 * returns Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 系統字型更改[MF]
    /// </summary>
    public partial class CMFontSetup : CDialogForm
    {
        /// <summary>
        ///     初始化<see cref="CMFontSetup"/> class.
        /// </summary>
        public CMFontSetup()
        {
            InitializeComponent();
        }

        #region EventHandler

        /// <summary>
        /// Loads the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void CMFontSetup_Load(object sender, EventArgs e)
        {
            // These values override the designer's default of Normal being checked. If all three
            // AppTheme flags are false, none of the options starts selected.
            rbSmall.Checked = AppTheme.IsSmall;
            rbSmall.Font = AppTheme.SmallFont;
            // The resource text carries a format placeholder that is filled with the font's own
            // description, so each label names the font it is drawn in.
            rbSmall.Text = string.Format(rbSmall.Text, AppTheme.SmallFont.ToString());

            rbNormal.Checked = AppTheme.IsNormal;
            rbNormal.Font = AppTheme.NormalFont;
            rbNormal.Text = string.Format(rbNormal.Text, AppTheme.NormalFont.ToString());

            rbLarge.Checked = AppTheme.IsLarge;
            rbLarge.Font = AppTheme.LargeFont;
            rbLarge.Text = string.Format(rbLarge.Text, AppTheme.LargeFont.ToString());
        }

        /// <summary>
        /// Handles the Click event of the brnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void brnOK_Click(object sender, EventArgs e)
        {
            // The options share one panel, so at most one of these branches runs. If none is
            // checked, DefaultFont keeps its old value but is still saved.
            if (rbSmall.Checked)
            {
                ConfigHelper.AppSettings["DefaultFont"] = "Small";
            }

            if (rbNormal.Checked)
            {
                ConfigHelper.AppSettings["DefaultFont"] = "Normal";
            }

            if (rbLarge.Checked)
            {
                ConfigHelper.AppSettings["DefaultFont"] = "Large";
            }

            if (rbCustom.Checked && rbCustom.Tag != null)
            {
                // The Tag holds the font text that btnCustom_Click stored.
                ConfigHelper.AppSettings["DefaultFont"] = rbCustom.Tag.ToString();
            }

            ConfigHelper.SaveSettings();

            // Setting DialogResult closes the modal dialog. Retry tells the caller that the user
            // wants to log in again.
            if (CMessageBox.Show("修改成功,是否重新登陆？", "",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Retry;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbCustom control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            // The font picker can only be opened while the custom option is selected.
            btnCustom.Enabled = rbCustom.Checked;
        }

        /// <summary>
        /// Handles the Click event of the btnCustom control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCustom_Click(object sender, EventArgs e)
        {
            using (FontDialog fd = new FontDialog())
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                FontConverter fc = new FontConverter();
                // The font is turned into text so it can be stored as a setting. Cancelling the
                // picker leaves any earlier Tag unchanged.
                string s = fc.ConvertToString(fd.Font);
                rbCustom.Tag = s;
                CMessageBox.Show(s);
            }
        }

        #endregion
    }
}
