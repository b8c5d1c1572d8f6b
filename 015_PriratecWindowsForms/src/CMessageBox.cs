using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Message boxes of the application, owned by the main window once it is set.</summary>
    public static class CMessageBox
    {
        private static Form _mainForm;

        /// <summary>The window that owns the message boxes (the main window).</summary>
        public static void SetMainForm(Form mainForm)
        {
            _mainForm = mainForm;
        }

        private static IWin32Window Owner
        {
            get
            {
                Form active = Form.ActiveForm;
                if (active != null)
                    return active;
                return _mainForm != null && !_mainForm.IsDisposed && _mainForm.Visible ? _mainForm : null;
            }
        }

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            IWin32Window owner = Owner;
            if (owner == null)
                return MessageBox.Show(text, caption, buttons, icon, defaultButton);
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>A message with a detail pane (e.g. the exception text).</summary>
        public static DialogResult ShowDetail(string message, string detail)
        {
            using (CDetailMsgBox box = new CDetailMsgBox(message, detail))
                return Owner == null ? box.ShowDialog() : box.ShowDialog(Owner);
        }

        public static DialogResult ShowDetail(string message, string detail, string title)
        {
            using (CDetailMsgBox box = new CDetailMsgBox(message, detail, title))
                return Owner == null ? box.ShowDialog() : box.ShowDialog(Owner);
        }
    }
}
