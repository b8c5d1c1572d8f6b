/*
 * Date picker that carries a binding column name and a date range start id, and can show a
 * quick-select panel for that range. SetupQuickSelectPanel creates one CDatePanel on first use and
 * reuses it on later calls. CloseSelectPanel closes the panel only if it exists. OnEnter records
 * the text the control had when focus arrived. The dropdown flag is set from outside and read back
 * through GetIsEditing.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Date picker bound through DataMember, with the quick date-range panel.</summary>
    public class CDateTimePicker : DateTimePicker, Interface.IControl
    {
        private string _dataMember = string.Empty;
        private string _dateRangeStartId = string.Empty;
        private string _dateRangeEndId = string.Empty;
        private string _oldText = string.Empty;
        /// <summary>
        /// Only SetDropdownActive changes this flag, so GetIsEditing reports whatever the caller
        /// last set, not keyboard focus.
        /// </summary>
        private bool _dropdownActive;
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;
        private CDatePanel _datePanel;

        [Category("OnlineERP"), DefaultValue("")]
        public string DataMember { get { return _dataMember; } set { _dataMember = value; } }

        [Category("OnlineERP"), DefaultValue("")]
        public string DateRangeStartID { get { return _dateRangeStartId; } set { _dateRangeStartId = (value ?? string.Empty).Trim(); } }

        [Browsable(false)]
        public string OldText { get { return _oldText; } set { _oldText = value; } }

        [Category("OnlineERP"), DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle BorderStyle { get { return _borderStyle; } set { _borderStyle = value; Invalidate(); } }

        internal void SetDateRangeEndId(string id)
        {
            _dateRangeEndId = id.Trim();
        }

        protected internal bool GetIsEditing()
        {
            return _dropdownActive;
        }

        protected internal void SetDropdownActive(bool active)
        {
            _dropdownActive = active;
        }

        protected override void OnEnter(System.EventArgs e)
        {
            // This is stored before base.OnEnter, so Enter handlers already see the text the
            // control had on entry.
            _oldText = Text;
            base.OnEnter(e);
        }

        public void SetupQuickSelectPanel()
        {
            // Without a start id no panel is made, and an existing panel is left as it was.
            if (!string.IsNullOrEmpty(_dateRangeStartId))
            {
                if (_datePanel == null)
                    _datePanel = new CDatePanel();
                _datePanel.SetupPanel(this, _dateRangeStartId);
            }
        }

        public void CloseSelectPanel()
        {
            // There is nothing to close if SetupQuickSelectPanel never created the panel.
            if (_datePanel != null)
                _datePanel.ClosePanel();
        }
    }
}
