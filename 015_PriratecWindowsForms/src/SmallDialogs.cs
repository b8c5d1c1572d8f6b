/*
 * Small modal dialogs built on one base that adds a right-to-left OK/Cancel strip docked at the
 * bottom. OK and the form's SubmitForm event both go through Submit, which sets DialogResult.OK
 * only when the virtual ValidateInput agrees; Cancel and CloseForm set DialogResult.Cancel. Each
 * derived dialog adds its content control and overrides ValidateInput to refuse closing or to
 * capture its result. CPageSetupDialog instead wraps the framework's PageSetupDialog and disposes
 * it with itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>Shared layout of the small dialogs: content on top, OK/Cancel at the bottom, F8 = OK, Esc = Cancel.</summary>
    public class CSimpleDialog : CForm
    {
        protected readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        protected readonly Button btnOK = new Button();
        protected readonly Button btnCancel = new Button();

        public CSimpleDialog()
        {
            // Manual placement keeps the form at whatever Location the caller sets; the
            // query-program and type dialogs switch to CenterParent.
            StartPosition = FormStartPosition.Manual;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            buttonPanel.Dock = DockStyle.Bottom;
            // With right-to-left flow the first control added sits at the far right, so Cancel is
            // rightmost and OK to its left.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Height = 34;
            btnOK.Text = CResourceManager.GetValue("COMMON.OK");
            btnCancel.Text = CResourceManager.GetValue("COMMON.CANCEL");
            // Clicking OK does not set DialogResult itself; setting it in Submit is what closes a
            // modal form, so a failed validation leaves the dialog open.
            btnOK.Click += delegate { Submit(); };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            buttonPanel.Controls.Add(btnCancel);
            buttonPanel.Controls.Add(btnOK);
            Controls.Add(buttonPanel);
            SubmitForm += delegate { Submit(); };
            CloseForm += delegate { DialogResult = DialogResult.Cancel; };
        }

        /// <summary>
        /// Returning false keeps the dialog open; overrides may also store the chosen result here,
        /// because it runs only on OK.
        /// </summary>
        protected virtual bool ValidateInput()
        {
            return true;
        }

        private void Submit()
        {
            if (ValidateInput())
                DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Edits a long text in a multi-line box (F8 keeps it, Esc drops it).</summary>
    public class CMultilineForm : CSimpleDialog
    {
        private readonly TextBox _text = new TextBox();

        public CMultilineForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(360, 200);
            _text.Multiline = true;
            _text.ScrollBars = ScrollBars.Vertical;
            _text.AcceptsReturn = true;
            _text.Dock = DockStyle.Fill;
            Controls.Add(_text);
            // Docking is laid out from the back of the z-order forward, so bringing the Fill
            // control to the front makes it take only the space left above the bottom button
            // panel.
            _text.BringToFront();
        }

        public string ContentText { get { return _text.Text; } set { _text.Text = value; } }

        public bool ContentReadOnly
        {
            get { return _text.ReadOnly; }
            // A read-only text also disables OK, leaving Cancel as the only button that can be
            // clicked.
            set { _text.ReadOnly = value; btnOK.Enabled = !value; }
        }
    }

    /// <summary>Names a query condition program; "public" only when the user may share programs.</summary>
    public class CQueryProgramForm : CSimpleDialog
    {
        private readonly TextBox _name = new TextBox();
        private readonly CheckBox _public = new CheckBox();

        public CQueryProgramForm()
        {
            Text = CResourceManager.GetValue("CQUERYPROGRAMFORM.TITLE");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 110);
            Label label = new Label();
            label.Text = CResourceManager.GetValue("CQUERYPROGRAMFORM.NAME");
            label.SetBounds(10, 14, 80, 20);
            _name.SetBounds(95, 12, 210, 22);
            _public.Text = CResourceManager.GetValue("CQUERYPROGRAMFORM.PUBLIC");
            _public.SetBounds(95, 42, 210, 22);
            // The public option stays disabled until a caller sets CanPublic to true.
            _public.Enabled = false;
            Controls.Add(label);
            Controls.Add(_name);
            Controls.Add(_public);
        }

        /// <summary>
        /// The getter trims, so a name of only spaces reads as empty and fails validation, while
        /// the setter stores the text unchanged.
        /// </summary>
        public string ProgramName { get { return _name.Text.Trim(); } set { _name.Text = value; } }
        public bool IsPublic { get { return _public.Checked; } set { _public.Checked = value; } }
        public bool CanPublic { get { return _public.Enabled; } set { _public.Enabled = value; } }

        protected override bool ValidateInput()
        {
            // With an empty name, the alert is shown, focus returns to the box and the dialog
            // stays open.
            if (ProgramName.Length == 0)
            {
                CMessageBox.Show(CResourceManager.GetValue("CQUERYPROGRAMFORM.NAMEALERT"));
                _name.Focus();
                return false;
            }
            return true;
        }
    }

    /// <summary>Picks one report type among the given choices.</summary>
    public class TypeSelectForm : CSimpleDialog
    {
        private readonly ListBox _list = new ListBox();
        private readonly CReportTypeValue[] _values;

        public TypeSelectForm(CReportTypeValue[] values, string selectedValue)
        {
            // A null array becomes an empty list, in which nothing can be selected, so OK never
            // succeeds and only Cancel closes the dialog.
            _values = values ?? new CReportTypeValue[0];
            Text = CResourceManager.GetValue("TYPESELECTFORM.TITLE");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(260, 240);
            _list.Dock = DockStyle.Fill;
            foreach (CReportTypeValue v in _values)
            {
                _list.Items.Add(v.Text);
                // If several values equal selectedValue, each match moves the selection, so the
                // last one stays selected.
                if (v.Value == selectedValue)
                    _list.SelectedIndex = _list.Items.Count - 1;
            }
            // Double-click goes through the OK button so it passes the same validation as pressing
            // OK.
            _list.DoubleClick += delegate { btnOK.PerformClick(); };
            Controls.Add(_list);
            _list.BringToFront();
            // SelectedValue starts as the value passed in, so after Cancel the caller reads back
            // its original choice.
            SelectedValue = selectedValue;
        }

        public string SelectedValue { get; private set; }

        protected override bool ValidateInput()
        {
            if (_list.SelectedIndex < 0)
                return false;
            // List rows were added one per value in array order, so the row index is also the
            // index into _values.
            SelectedValue = _values[_list.SelectedIndex].Value;
            return true;
        }
    }

    /// <summary>Shows a read-only help text under a title.</summary>
    public class CContentListForm : CSimpleDialog
    {
        private readonly Label _title = new Label();
        private readonly TextBox _content = new TextBox();

        public CContentListForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(360, 240);
            _title.Dock = DockStyle.Top;
            _title.Height = 22;
            _content.Multiline = true;
            _content.ReadOnly = true;
            _content.ScrollBars = ScrollBars.Vertical;
            _content.Dock = DockStyle.Fill;
            // The content box is added before the title and then brought to the front, so the
            // Top-docked title is laid out first and the content fills the space between it and
            // the buttons.
            Controls.Add(_content);
            Controls.Add(_title);
            _content.BringToFront();
            // Only OK stays visible, since the dialog merely shows text.
            btnCancel.Visible = false;
        }

        public string Title { get { return _title.Text; } set { _title.Text = value; } }
        /// <summary>
        /// Line breaks are made uniform in two steps: "a\nb\r\nc" becomes "a\nb\nc" and then
        /// "a\r\nb\r\nc", without producing "\r\r\n"; null shows as empty.
        /// </summary>
        public string Content { get { return _content.Text; } set { _content.Text = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n"); } }
    }

    /// <summary>Page setup of a CPrintDocument (the framework's page setup dialog).</summary>
    public class CPageSetupDialog : IDisposable
    {
        private readonly PageSetupDialog _dialog = new PageSetupDialog();

        public CPrintDocument Document
        {
            // The setter accepts only a CPrintDocument, so the cast matches what was stored.
            get { return (CPrintDocument)_dialog.Document; }
            set { _dialog.Document = value; }
        }

        public DialogResult ShowDialog()
        {
            return _dialog.ShowDialog();
        }

        /// <summary>
        /// The wrapper owns the framework dialog and disposes it with itself.
        /// </summary>
        public void Dispose()
        {
            _dialog.Dispose();
        }
    }
}
