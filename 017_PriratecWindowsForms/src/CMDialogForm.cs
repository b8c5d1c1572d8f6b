using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using static Priratec.Common.CommonVar.Rights;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Dialog window of the screens: a CMForm (currency helpers, user-defined fields, F8/Esc keys)
    /// shown as a fixed dialog, with a body panel (panMain) and a button row (panButton) that the
    /// dialogs fill in their designer code.
    /// </summary>
    public class CMDialogForm : CMForm
    {
        protected CPanel panMain;
        protected CPanel panButton;

        public CMDialogForm()
        {
            InitializePanels();
        }

        public CMDialogForm(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializePanels();
        }

        private void InitializePanels()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            panMain = new CPanel();
            panMain.Name = "panMain";
            panMain.Dock = DockStyle.Fill;
            panButton = new CPanel();
            panButton.Name = "panButton";
            panButton.Dock = DockStyle.Bottom;
            panButton.Height = 37;
            Controls.Add(panMain);
            Controls.Add(panButton);
        }
    }
}
