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
