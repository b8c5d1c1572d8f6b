using System;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;

namespace Priratec.Windows.Forms
{
    /// <summary>Dialog window of the application: CForm (F8 submit / Esc close) shown as a fixed dialog.</summary>
    public class CDialogForm : CForm
    {
        /// <summary>Button strip at the bottom and the work area above it; subclasses fill both.</summary>
        protected CPanel panButton;
        protected CPanel panMain;

        public CDialogForm()
        {
            panMain = new CPanel();
            panMain.Name = "panMain";
            panMain.Dock = DockStyle.Fill;
            panButton = new CPanel();
            panButton.Name = "panButton";
            panButton.Dock = DockStyle.Bottom;
            Controls.Add(panMain);
            Controls.Add(panButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
