using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Base of the screen keys (CHBKEY, CDBKEY): holds the screen's edit/init data, rights and
    /// property helper, binds EditDataSet to the screen's controls through a CBindingManager, and
    /// runs the command bar (CCmdButton) and its function keys.
    /// </summary>
    public class CBaseKEY : UserControl, IKey
    {
        private DataSet _editDataSet = new DataSet();
        private DataSet _initDataSet;
        private string _pgm = string.Empty;
        private string _dataMember = string.Empty;
        private CBindingManager _bindingManager;
        protected readonly CCmdButton cmdButton = new CCmdButton();

        /// <summary>Rights of the screen.</summary>
        public Priratec.Common.CommonVar.Rights.AdvanceRights FormRights;

        public event EventHandler CmdRefresh;
        public event CKeyEventHandler CmdBeforeSave;
        public event CKeyEventHandler CmdAfterSave;
        public event CKeyEventHandler BeforeDataBind;
        public event CKeyEventHandler AfterDataBind;

        public CBaseKEY()
        {
            cmdButton.Dock = DockStyle.Fill;
            cmdButton.CmdButton += new CmdButtonEventHandler(OnCmdButton);
            Controls.Add(cmdButton);
            Height = cmdButton.Height;
            Dock = DockStyle.Top;
        }

        [Browsable(false)]
        public CCmdButton CmdButton { get { return cmdButton; } }

        [Browsable(false)]
        public DataSet EditDataSet { get { return _editDataSet; } set { _editDataSet = value ?? new DataSet(); _bindingManager = null; } }

        [Browsable(false)]
        public DataSet InitDataSet { get { return _initDataSet; } set { _initDataSet = value; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string Pgm { get { return _pgm; } set { _pgm = value ?? string.Empty; } }

        /// <summary>Table of EditDataSet the key works on.</summary>
        [Category("OnlineERP"), DefaultValue("")]
        public string DataMember { get { return _dataMember; } set { _dataMember = value ?? string.Empty; } }

        [Browsable(false)]
        public CPropertyDataHelper PropertyDataHelper { get; set; }

        /// <summary>True when EditDataSet holds unsaved changes.</summary>
        [Browsable(false)]
        public bool CanSave { get { return _editDataSet.HasChanges(); } }

        [Browsable(false)]
        public CBindingManager BingingManager
        {
            get
            {
                if (_bindingManager == null && Parent != null)
                {
                    _bindingManager = new CBindingManager(_editDataSet, Parent, _dataMember);
                    _bindingManager.BeforeDataBind += delegate(object s, CKeyEventArgs e) { if (BeforeDataBind != null) BeforeDataBind(this, e); };
                    _bindingManager.AfterDataBind += delegate(object s, CKeyEventArgs e) { if (AfterDataBind != null) AfterDataBind(this, e); };
                }
                return _bindingManager;
            }
        }

        /// <summary>Binds EditDataSet to the screen's controls.</summary>
        public void DataBind()
        {
            if (BingingManager != null)
                BingingManager.DataBind();
        }

        /// <summary>Saves: raises CmdBeforeSave, then CmdAfterSave with the changes accepted.</summary>
        public virtual bool Save()
        {
            Validate();
            CKeyEventArgs args = new CKeyEventArgs(_editDataSet);
            if (CmdBeforeSave != null)
                CmdBeforeSave(this, args);
            if (CmdAfterSave != null)
                CmdAfterSave(this, args);
            _editDataSet.AcceptChanges();
            return true;
        }

        public void Refresh(EventArgs e)
        {
            if (CmdRefresh != null)
                CmdRefresh(this, e);
        }

        protected virtual void OnCmdButton(object sender, CCmdButtonEventArgs e)
        {
            if (e.EventType == ECmdButtonEventType.Save)
                Save();
        }

        /// <summary>Function keys of the command bar: F2 add, F3 find, F5 print, F6 save, F12 close.</summary>
        public virtual bool RunActionKey(Keys pressedKey)
        {
            ECmdButtonEventType type;
            switch (pressedKey)
            {
                case Keys.F2: type = ECmdButtonEventType.Add; break;
                case Keys.F3: type = ECmdButtonEventType.Find; break;
                case Keys.F5: type = ECmdButtonEventType.Print; break;
                case Keys.F6: type = ECmdButtonEventType.Save; break;
                case Keys.F12: type = ECmdButtonEventType.Close; break;
                default: return false;
            }
            OnCmdButton(cmdButton, new CCmdButtonEventArgs(type));
            return true;
        }
    }
}
