/*
 * Two list boxes mirror the _select and _unSelect lists of report columns. Move and Shift change
 * the lists and then call FillLists, which rebuilds both boxes from them, so a box index always
 * equals the list index. The result is copied to SelectInfo and SortType only when OK closes the
 * dialog with DialogResult.Yes. Cancelling returns No and leaves SelectInfo as the initial
 * selection and SortType as last set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Chooses and orders report columns (sort columns, or page-break columns when ShowOrder is false).
    /// SelectInfo holds the chosen columns in order after OK (DialogResult.Yes); SortType is "A" or "D".
    /// </summary>
    internal class CMRptSortColumnsForm : CForm
    {
        private ListBox lstUnSelect;
        private ListBox lstSelect;
        private CButtonXP btnAdd;
        private CButtonXP btnRemove;
        private CButtonXP btnUp;
        private CButtonXP btnDown;
        private CRadioButton rbAsc;
        private CRadioButton rbDesc;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private readonly List<CMRptSettingInfo> _select = new List<CMRptSettingInfo>();
        private readonly List<CMRptSettingInfo> _unSelect = new List<CMRptSettingInfo>();
        /// <summary>
        /// Starts as the passed selection, so a caller reading SelectInfo after a cancel gets back
        /// the columns it passed in.
        /// </summary>
        private CMRptSettingInfo[] _selectInfo = new CMRptSettingInfo[0];
        private string _sortType = "A";

        public CMRptSortColumnsForm(CMRptSettingInfo[] selectInfo, CMRptSettingInfo[] unSelectInfo)
        {
            InitializeComponent();
            if (selectInfo != null)
                _select.AddRange(selectInfo);
            if (unSelectInfo != null)
                _unSelect.AddRange(unSelectInfo);
            _selectInfo = _select.ToArray();
            FillLists();
        }

        public CMRptSettingInfo[] SelectInfo
        {
            get { return _selectInfo; }
        }

        /// <summary>"A" ascending, "D" descending.</summary>
        public string SortType
        {
            get { return _sortType; }
            set
            {
                // Any value other than "D", null included, becomes "A"; both radio buttons are set
                // so the dialog opens showing the matching choice.
                _sortType = value == "D" ? "D" : "A";
                rbDesc.Checked = _sortType == "D";
                rbAsc.Checked = !rbDesc.Checked;
            }
        }

        /// <summary>Shows the ascending/descending choice (hidden for page-break columns).</summary>
        public bool ShowOrder
        {
            get { return rbAsc.Visible; }
            set { rbAsc.Visible = rbDesc.Visible = value; }
        }

        private void FillLists()
        {
            lstSelect.Items.Clear();
            lstUnSelect.Items.Clear();
            foreach (CMRptSettingInfo info in _select)
                lstSelect.Items.Add(info.Text);
            foreach (CMRptSettingInfo info in _unSelect)
                lstUnSelect.Items.Add(info.Text);
        }

        private void Move(List<CMRptSettingInfo> from, List<CMRptSettingInfo> to, ListBox box)
        {
            List<CMRptSettingInfo> moved = new List<CMRptSettingInfo>();
            // Items are collected first and removed afterwards, because removing inside this loop
            // would shift the indices still to be read. Moved columns go to the end of the target
            // list in the order of the selected indices.
            foreach (int index in box.SelectedIndices)
                moved.Add(from[index]);
            foreach (CMRptSettingInfo info in moved)
            {
                from.Remove(info);
                to.Add(info);
            }
            FillLists();
        }

        private void Shift(int step)
        {
            int index = lstSelect.SelectedIndex;
            int target = index + step;
            // Does nothing without a selection or at an edge: with 3 columns and the first
            // selected, Shift(-1) gives target -1 and returns. With several rows selected,
            // SelectedIndex is the lowest one, so only that row moves.
            if (index < 0 || target < 0 || target >= _select.Count)
                return;
            CMRptSettingInfo info = _select[index];
            _select.RemoveAt(index);
            _select.Insert(target, info);
            // FillLists clears the selection, so the moved item is reselected to let the user
            // click up or down again.
            FillLists();
            lstSelect.SelectedIndex = target;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _selectInfo = _select.ToArray();
            // The order is read from the radio buttons only now, so toggling them before a cancel
            // changes nothing.
            _sortType = rbDesc.Checked ? "D" : "A";
            this.DialogResult = DialogResult.Yes;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        private void InitializeComponent()
        {
            this.lstUnSelect = new ListBox();
            this.lstSelect = new ListBox();
            this.btnAdd = new CButtonXP();
            this.btnRemove = new CButtonXP();
            this.btnUp = new CButtonXP();
            this.btnDown = new CButtonXP();
            this.rbAsc = new CRadioButton();
            this.rbDesc = new CRadioButton();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.SuspendLayout();
            this.lstUnSelect.SetBounds(10, 10, 180, 260);
            this.lstUnSelect.SelectionMode = SelectionMode.MultiExtended;
            this.lstSelect.SetBounds(250, 10, 180, 260);
            this.lstSelect.SelectionMode = SelectionMode.MultiExtended;
            this.btnAdd.SetBounds(198, 60, 44, 24);
            this.btnAdd.Text = ">";
            this.btnAdd.Click += delegate { Move(_unSelect, _select, lstUnSelect); };
            this.btnRemove.SetBounds(198, 100, 44, 24);
            this.btnRemove.Text = "<";
            this.btnRemove.Click += delegate { Move(_select, _unSelect, lstSelect); };
            this.btnUp.SetBounds(438, 60, 44, 24);
            this.btnUp.Text = "↑";
            this.btnUp.Click += delegate { Shift(-1); };
            this.btnDown.SetBounds(438, 100, 44, 24);
            this.btnDown.Text = "↓";
            this.btnDown.Click += delegate { Shift(1); };
            this.rbAsc.SetBounds(10, 280, 100, 22);
            this.rbAsc.Text = "升序";
            this.rbAsc.Checked = true;
            this.rbDesc.SetBounds(120, 280, 100, 22);
            this.rbDesc.Text = "降序";
            this.btnOK.SetBounds(300, 310, 80, 26);
            this.btnOK.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CSETTINGFORM.SUBMITBUTTONTEXT");
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.SetBounds(390, 310, 80, 26);
            this.btnCancel.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CSETTINGFORM.CANCELBUTTONTEXT");
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(492, 346);
            this.Controls.AddRange(new Control[] { lstUnSelect, lstSelect, btnAdd, btnRemove, btnUp, btnDown, rbAsc, rbDesc, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ResumeLayout(false);
        }
    }
}
