using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    internal class CMRptMergeColumnsForm : Priratec.Windows.Forms.CForm
    {
        private CPanel panel2;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private CGroupBox groupBox1;
        private CButtonXP btnAdd;
        private System.Windows.Forms.ToolTip _showTip;
        private System.Data.DataTable _unSelectDt;
        private System.Data.DataTable _selectDt;
        private CMRptSettingInfo[] _selectInfo;
        private System.Windows.Forms.Panel panel3;
        private Priratec.Windows.Forms.CGroupBox groupBox2;
        private Priratec.Windows.Forms.CPanel panMain;
        private System.Windows.Forms.Panel panBody;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CPanel pnlMerge;
        private CButtonXP btnClear;
        private CCheckedListBox lstUnSelect;
        private CMRptSettingInfo[] _unSelectInfo;

        public CMRptSettingInfo[] SelectInfo
        {
            get 
            {
                return _selectInfo;
            }
        }

        public CMRptSettingInfo[] UnSelectInfo
        {
            get
            {
                return _unSelectInfo;
            }
        }

        public CMRptMergeColumnsForm(CMRptSettingInfo[] selectInfo, CMRptSettingInfo[] unSelectInfo)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _unSelectDt = new System.Data.DataTable("UnSelectDt");
                _unSelectDt.Columns.Add("Text", System.Type.GetType("System.String"));       
                _unSelectDt.Columns.Add("Value", System.Type.GetType("System.String"));
                _unSelectDt.Columns.Add("MergeId", System.Type.GetType("System.String"));
                _unSelectDt.PrimaryKey = new System.Data.DataColumn[] { _unSelectDt.Columns["Value"] };

                _selectDt = new System.Data.DataTable("SelectDt");
                _selectDt.Columns.Add("Text", System.Type.GetType("System.String"));
                _selectDt.Columns.Add("Value", System.Type.GetType("System.String"));
                _selectDt.Columns.Add("MergeId", System.Type.GetType("System.String"));
                _selectDt.PrimaryKey = new System.Data.DataColumn[] { _selectDt.Columns["Value"] };

                if (selectInfo != null && selectInfo.Length > 0)
                {
                    for(int i=0;i<selectInfo.Length;i++)
                    {
                        System.Data.DataRow foundRow = _selectDt.Rows.Find(selectInfo[i].Value);
                        if (foundRow == null)
                        {
                            _selectDt.Rows.Add(new object[] { selectInfo[i].Text, selectInfo[i].Value, selectInfo[i].MergeId });
                        }
                    }
                }

                if (unSelectInfo != null && unSelectInfo.Length > 0)
                {
                    for (int i = 0; i < unSelectInfo.Length; i++)
                    {
                        System.Data.DataRow foundRow = _unSelectDt.Rows.Find(unSelectInfo[i].Value);
                        if (foundRow == null)
                        {
                            _unSelectDt.Rows.Add(new object[] { unSelectInfo[i].Text, unSelectInfo[i].Value, unSelectInfo[i].MergeId });
                        }
                    }
                }
              
                _unSelectDt.AcceptChanges();
                _selectDt.AcceptChanges();

                lstUnSelect.DataSource = _unSelectDt;
                lstUnSelect.DisplayMember = "Text";
                lstUnSelect.ValueMember = "Value";
                lstUnSelect.Refresh();

                _showTip = new ToolTip();
                this.Disposed += new EventHandler(this.CMRptMergeColumnsForm_Disposed);
                _showTip.InitialDelay = 200;
                BuildMergeInfo();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRptMergeColumnsForm));
            this.panel2 = new Priratec.Windows.Forms.CPanel();
            this.btnClear = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.panMain = new Priratec.Windows.Forms.CPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.panBody = new System.Windows.Forms.Panel();
            this.groupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.pnlMerge = new Priratec.Windows.Forms.CPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAdd = new Priratec.Windows.Forms.CButtonXP();
            this.groupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.lstUnSelect = new Priratec.Windows.Forms.CCheckedListBox();
            this.panel2.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.panBody.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnClear);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnClear
            // 
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Color;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMain.Controls.Add(this.cPanel3);
            this.panMain.Controls.Add(this.panel2);
            resources.ApplyResources(this.panMain, "panMain");
            this.panMain.Name = "panMain";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.panBody);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // panBody
            // 
            this.panBody.Controls.Add(this.groupBox2);
            this.panBody.Controls.Add(this.panel3);
            this.panBody.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panBody, "panBody");
            this.panBody.Name = "panBody";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlMerge);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pnlMerge
            // 
            resources.ApplyResources(this.pnlMerge, "pnlMerge");
            this.pnlMerge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlMerge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMerge.Name = "pnlMerge";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnAdd
            // 
            this.btnAdd.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstUnSelect);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lstUnSelect
            // 
            this.lstUnSelect.CheckOnClick = true;
            resources.ApplyResources(this.lstUnSelect, "lstUnSelect");
            this.lstUnSelect.FormattingEnabled = true;
            this.lstUnSelect.Name = "lstUnSelect";
            this.lstUnSelect.ThreeDCheckBoxes = true;
            // 
            // CMRptMergeColumnsForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMRptMergeColumnsForm";
            this.ShowInTaskbar = false;
            this.SubmitForm += new System.EventHandler(this.btnOK_Click);
            this.CloseForm += new System.EventHandler(this.btnCancel_Click);
            this.Load += new System.EventHandler(this.CSettingForm_Load);
            this.panel2.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.panBody.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void CMRptMergeColumnsForm_Disposed(object sender, EventArgs e)
        {
            if (_showTip != null)
            {
                _showTip.Dispose();
                _showTip = null;
            }
        }

        private void CSettingForm_Load(object sender, EventArgs e)
        {
            btnCancel.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CSETTINGFORM.CANCELBUTTONTEXT");
            btnOK.Text = Priratec.Windows.Forms.ResourceMng.CResourceManager.GetValue("CSETTINGFORM.SUBMITBUTTONTEXT");
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // 确保选择了多个 组合才能做合并
            if (this.lstUnSelect.CheckedIndices.Count > 1)
            {

                System.Data.DataRow row = null;
                System.Data.DataRow[] deleteRows = new System.Data.DataRow[this.lstUnSelect.CheckedIndices.Count];
                string guid = System.Guid.NewGuid().ToString();
                for (int i = 0; i < this.lstUnSelect.CheckedIndices.Count; i++)
                {
                    System.Data.DataRow foundRow = this._unSelectDt.DefaultView[this.lstUnSelect.CheckedIndices[i]].Row;

                    row = _selectDt.NewRow();
                    row["Text"] = foundRow["Text"];
                    row["Value"] = foundRow["Value"];
                    row["MergeId"] = guid;
                    _selectDt.Rows.Add(row);

                    deleteRows[i] = foundRow;
                }

                foreach (System.Data.DataRow deleteRow in deleteRows)
                {
                    deleteRow.Delete();
                }

                _selectDt.AcceptChanges();
                _unSelectDt.AcceptChanges();

                BuildMergeInfo();
            }
            else
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.RPTMERGECOLUMNFORM.SEL_TWO_MERGE"]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _selectInfo = new CMRptSettingInfo[_selectDt.Rows.Count];
            _unSelectInfo = new CMRptSettingInfo[_unSelectDt.Rows.Count];
            for (int i = 0; i < _selectDt.Rows.Count; i++)
            {
                System.Data.DataRow row = _selectDt.Rows[i];
                _selectInfo[i] = new CMRptSettingInfo(row["Text"].ToString(), row["Value"].ToString(), row["MergeId"].ToString());
            }

            for (int i = 0; i < _unSelectDt.Rows.Count; i++)
            {
                System.Data.DataRow row = _unSelectDt.Rows[i];
                _unSelectInfo[i] = new CMRptSettingInfo(row["Text"].ToString(), row["Value"].ToString(), row["MergeId"].ToString());
            }
           
            this.DialogResult = DialogResult.Yes;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// 创建合并信息
        /// </summary>
        private void BuildMergeInfo()
        {
            Control[] oldControls = new Control[pnlMerge.Controls.Count];
            pnlMerge.Controls.CopyTo(oldControls, 0);
            pnlMerge.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }

            SuspendLayout();
            ArrayList mergeIds = new ArrayList();
            System.Data.DataRow[] rows = _selectDt.Select("", "MergeId");
            foreach (System.Data.DataRow row in rows)
            {
                if (!mergeIds.Contains(row["MergeId"].ToString()))
                {
                    mergeIds.Add(row["MergeId"].ToString());
                }
            }

            for (int i = 0; i < mergeIds.Count; i++)
            {
                CPanel panel = new CPanel();
                panel.Dock = DockStyle.Top;
                panel.Size = new Size(356, 30);
                panel.Location = new Point(0, (i + 1) * panel.Height);

                CLabel label = new CLabel();
                label.Size = new Size(284, 25);
                label.Location = new Point(5, 3);
                label.BorderStyle = BorderStyle.Fixed3D;

                System.Data.DataRow[] mergeRows = _selectDt.Select("MergeId='" + mergeIds[i].ToString() + "'");
                foreach (System.Data.DataRow mergeRow in mergeRows)
                {
                    if (!string.IsNullOrEmpty(label.Text))
                    {
                        label.Text += ";";
                    }

                    label.Text += mergeRow["Text"].ToString();
                }

                CButtonXP btnRemove = new CButtonXP();
                btnRemove.Size = new Size(41, 22);
                btnRemove.Location = new Point(299, 4);
                btnRemove.Tag = mergeIds[i];
                btnRemove.Text = Priratec.Global.ResourceHelper.ResourceManager["SYS.RPTMERGECOLUMNFORM.Remove"];
                btnRemove.Click += new System.EventHandler(this._button_Click);

                panel.Controls.Add(label);
                panel.Controls.Add(btnRemove);

                pnlMerge.Controls.Add(panel);
            }

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 移除某合并组合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _button_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn.Tag != null)
            {
                System.Data.DataRow row = null;
                System.Data.DataRow[] deleteRows = new System.Data.DataRow[_selectDt.Select("MergeId='" + btn.Tag + "'").Length];
                System.Data.DataRow[] chooseRows = _selectDt.Select("MergeId='" + btn.Tag + "'");
                for (int i = 0; i < chooseRows.Length; i++)
                {
                    row = _unSelectDt.NewRow();
                    row["Text"] = chooseRows[i]["Text"];
                    row["Value"] = chooseRows[i]["Value"];
                    row["MergeId"] = "";
                    _unSelectDt.Rows.Add(row);
                    deleteRows[i] = chooseRows[i];
                }

                foreach (System.Data.DataRow deleteRow in deleteRows)
                {
                    deleteRow.Delete();
                }

                _selectDt.AcceptChanges();
                _unSelectDt.AcceptChanges();

                BuildMergeInfo();
            }
        }

    }
}
