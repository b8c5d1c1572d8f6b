/*
 * Lets the user pick a print template from table 0 of the given data set and reports which of
 * three actions closed the dialog. The constructor binds the grid to the table's default view and,
 * once binding completes, moves the current cell to the row whose MOD_ID equals the passed code.
 * Double-click and the three action buttons all go through Finish. Finish reads MOD_ID from the
 * current row for every action except a new design, and only then sets OperationType and closes
 * with OK. Cancel leaves OperationType at 0 and SelectedModId at the passed code.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Template (套版) list of a print program. The caller passes the template data set it loaded
    /// from DrpPrt.rem (table 0: MOD_ID, REM_CN/REM_TW/REM_ENG, optionally TYPE_ID) and the current
    /// template code. On OK, OperationType tells what was asked: 1 pick the template, 2 design a new
    /// one, 3 design the picked one; SelectedModId is the picked MOD_ID.
    /// </summary>
    public class CMPrintModId : CForm
    {
        private DataGridView grdMod;
        private CButtonXP btnSelect;
        private CButtonXP btnNew;
        private CButtonXP btnDesign;
        private CButtonXP btnCancel;
        private readonly DataSet _dsModId;
        private int _operationType;
        private string _selectedModId;

        public CMPrintModId(DataSet dsModId, string modId)
            : this(dsModId, modId, false)
        {
        }

        /// <param name="serBil">true when opened for the PDA/serial-bill template of CMPrinterSelect.</param>
        public CMPrintModId(DataSet dsModId, string modId, bool serBil)
        {
            InitializeComponent();
            _dsModId = dsModId;
            _selectedModId = modId;
            if (serBil)
                this.Text = this.Text + " (PDA)";
            if (_dsModId != null && _dsModId.Tables.Count > 0)
            {
                grdMod.DataSource = _dsModId.Tables[0].DefaultView;
                // The grid rows exist only after binding completes, so the passed code is selected
                // here rather than right after setting DataSource; the handler also runs on any
                // later rebind and reselects the passed code.
                grdMod.DataBindingComplete += delegate { SelectRow(modId); };
            }
        }

        /// <summary>1 pick, 2 new design, 3 design the picked template.</summary>
        public int OperationType
        {
            get { return _operationType; }
        }

        public string SelectedModId
        {
            get { return _selectedModId; }
        }

        private void SelectRow(string modId)
        {
            // Matching is by exact string compare of MOD_ID; with no match the grid keeps whatever
            // current row it already had.
            foreach (DataGridViewRow row in grdMod.Rows)
            {
                DataRowView drv = row.DataBoundItem as DataRowView;
                if (drv != null && drv["MOD_ID"].ToString() == modId)
                {
                    grdMod.CurrentCell = row.Cells[0];
                    return;
                }
            }
        }

        private string CurrentModId()
        {
            if (grdMod.CurrentRow == null)
                return null;
            DataRowView drv = grdMod.CurrentRow.DataBoundItem as DataRowView;
            return drv == null ? null : drv["MOD_ID"].ToString();
        }

        private void Finish(int operationType)
        {
            // A new design needs no current row. Picking or designing returns without closing when
            // no row is current or its MOD_ID is empty, so the dialog simply stays open.
            if (operationType != 2)
            {
                string modId = CurrentModId();
                if (string.IsNullOrEmpty(modId))
                    return;
                _selectedModId = modId;
            }
            // OperationType changes only on a successful finish, so after Cancel it is still 0.
            _operationType = operationType;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.grdMod = new DataGridView();
            this.btnSelect = new CButtonXP();
            this.btnNew = new CButtonXP();
            this.btnDesign = new CButtonXP();
            this.btnCancel = new CButtonXP();
            ((System.ComponentModel.ISupportInitialize)this.grdMod).BeginInit();
            this.SuspendLayout();
            this.grdMod.SetBounds(8, 8, 464, 260);
            this.grdMod.ReadOnly = true;
            this.grdMod.AllowUserToAddRows = false;
            this.grdMod.AllowUserToDeleteRows = false;
            this.grdMod.MultiSelect = false;
            this.grdMod.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdMod.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Finish(1); };
            this.btnSelect.SetBounds(8, 276, 100, 26);
            this.btnSelect.Text = "选取";
            this.btnSelect.Click += delegate { Finish(1); };
            this.btnNew.SetBounds(116, 276, 100, 26);
            this.btnNew.Text = "新增套版";
            this.btnNew.Click += delegate { Finish(2); };
            this.btnDesign.SetBounds(224, 276, 100, 26);
            this.btnDesign.Text = "套版设计";
            this.btnDesign.Click += delegate { Finish(3); };
            this.btnCancel.SetBounds(372, 276, 100, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(480, 310);
            this.Controls.AddRange(new Control[] { grdMod, btnSelect, btnNew, btnDesign, btnCancel });
            this.Text = "套版";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = btnCancel;
            ((System.ComponentModel.ISupportInitialize)this.grdMod).EndInit();
            this.ResumeLayout(false);
        }
    }
}
