using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Key of a head/body bill screen: command bar events add/find/close/custom around the bill's data.</summary>
    public class CHBKEY : CBaseKEY
    {
        public event EventHandler CmdAdd;
        public event EventHandler CmdFind;
        public event EventHandler CmdClose;
        public event EventHandler CmdCustom;

        [Category("OnlineERP"), DefaultValue("")]
        public string ObjectUri { get; set; }

        [Category("OnlineERP")]
        public int RowsPerPage { get; set; }

        /// <summary>Starts a new bill, as the Add command does (the screen's CmdAdd handler).</summary>
        public void AddNew()
        {
            if (CmdAdd != null) CmdAdd(this, EventArgs.Empty);
        }

        /// <summary>Hides the assistant panels (CAssistantForm) of this key on its window.</summary>
        public void CloseAllAssistantForm()
        {
            Control root = FindForm();
            if (root == null)
                root = Parent ?? this;
            CloseAssistants(root.Controls);
        }

        private void CloseAssistants(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                CAssistantForm assistant = control as CAssistantForm;
                if (assistant != null && assistant.ParentKey == this)
                    assistant.Visible = false;
                else if (control.HasChildren)
                    CloseAssistants(control.Controls);
            }
        }

        protected override void OnCmdButton(object sender, CCmdButtonEventArgs e)
        {
            switch (e.EventType)
            {
                case ECmdButtonEventType.Add:
                    if (CmdAdd != null) CmdAdd(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Find:
                    if (CmdFind != null) CmdFind(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Close:
                    if (CmdClose != null) CmdClose(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Custom:
                    if (CmdCustom != null) CmdCustom(this, EventArgs.Empty);
                    break;
                default:
                    base.OnCmdButton(sender, e);
                    break;
            }
        }
    }

    /// <summary>Key of a single-table grid screen: loads rows by SQLWhere/SQLOrderBy and raises the command bar events.</summary>
    public class CDBKEY : CBaseKEY
    {
        public event EventHandler CmdAdd;
        public event EventHandler CmdFind;
        public event EventHandler CmdClose;

        [Category("OnlineERP"), DefaultValue("")]
        public string SQLWhere { get; set; }

        [Category("OnlineERP"), DefaultValue("")]
        public string SQLOrderBy { get; set; }

        [Category("OnlineERP"), DefaultValue("")]
        public string ObjectUri { get; set; }

        [Category("OnlineERP")]
        public int RowsPerPage { get; set; }

        protected override void OnCmdButton(object sender, CCmdButtonEventArgs e)
        {
            switch (e.EventType)
            {
                case ECmdButtonEventType.Add:
                    if (CmdAdd != null) CmdAdd(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Find:
                    if (CmdFind != null) CmdFind(this, EventArgs.Empty);
                    break;
                case ECmdButtonEventType.Close:
                    if (CmdClose != null) CmdClose(this, EventArgs.Empty);
                    break;
                default:
                    base.OnCmdButton(sender, e);
                    break;
            }
        }
    }
}
