/*
 * A dialog that lets the user set, per function type, whether the row `_drTfPss` carries a value,
 * then writes the choices back and rebuilds that row's linked rows. On load it reads a
 * semicolon-separated type list from CompHelper.Information.SPC_Comp["GNP_USE_FUNOTP"] and finds
 * the product's PRDT_GLASSES record. For each type it builds a checkbox, a label and either a
 * HZ_RSGRP lookup box or a plain text box, and records them in two dictionaries keyed by the
 * checkbox. On OK it deletes rows linked through FUN_ITM_HZ, writes each type's value and group
 * number into the row, and appends a new linked row for each checked type whose HZ_RSGRP match
 * names a product. An optional callback hears of each new row and of the finished pass.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Common.CommonVar;
    using Priratec.Common.Utility;
    using Priratec.Global;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Built around the row to edit; preItmFieldName and oCallBackHdl may be set before the form
    /// loads, since Load and OK read them.
    /// </summary>
    public class POSSetGNP : CMForm
    {
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel2;
        /// <summary>
        /// Product record from PRDT_GLASSES keyed by the edited row's PRD_NO, found in Load; its
        /// *_ID and *_GRP_NO columns decide which inputs exist and which group numbers are written.
        /// </summary>
        private System.Data.DataRow _drPrdt;
        /// <summary>
        /// The row being edited; its Table also receives the generated linked rows.
        /// </summary>
        private System.Data.DataRow _drTfPss;
        /// <summary>
        /// Maps each checkbox to its input, a CTextBox4Button or a CTextBox, filled in Load in type
        /// order; OK walks it in that order.
        /// </summary>
        private Dictionary<CCheckBox, Control> m_chkBoxTxtPair = new Dictionary<CCheckBox, Control>();
        /// <summary>
        /// Maps each checkbox to its caption label, whose text names the empty field in OK's
        /// message.
        /// </summary>
        private Dictionary<CCheckBox, CLabel> m_chkBoxLblPair = new Dictionary<CCheckBox, CLabel>();
        /// <summary>
        /// Backing store for gnpVsRowFieldPair, filled on first read.
        /// </summary>
        private Dictionary<string, string> m_gnpVsRowFieldPair = new Dictionary<string, string>();
        private TableLayoutPanel tableLayoutPanel1;

        public POSSetGNP(DataRow drTfPss)
        {
            this.InitializeComponent();
            this._drTfPss = drTfPss;
        }

        /// <summary>
        /// Shown in cPanel1 instead of any inputs when Load cannot build them.
        /// </summary>
        private void AddErrorLbl(string pText)
        {
            CLabel label = null;
            label = new CLabel();
            label.Name = "lblNoneError";
            label.Top = 35;
            label.Text = pText;
            label.Width = 300;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Left = 50;
            label.Font = new Font("Arial", 10f);
            label.ForeColor = Color.Red;
            this.cPanel1.Controls.Add(label);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Validates, then rebuilds the edited row's linked rows and type fields from the current
        /// inputs before closing with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<CCheckBox, Control> checkPair in this.m_chkBoxTxtPair)
            {
                // Only checked types must have a value; unchecked inputs may stay empty because
                // their fields are cleared below.
                if (checkPair.Key.Checked && (((checkPair.Value is CTextBox4Button) && (((CTextBox4Button) checkPair.Value).Text == "")) || ((checkPair.Value is CTextBox) && (checkPair.Value.Text == ""))))
                {
                    CMessageBox.Show(this.m_chkBoxLblPair[checkPair.Key].Text + ResourceHelper.ResourceManager["COMMON.HINT.NULL"]);
                    return;
                }
            }
            string fieldName = "";
            string funType = "";
            string funValue = "";
            string fieldPrefix = "";
            int maxItm = 1;
            DataRow newRow = null;
            DataRow grpRow = null;
            DataRow[] oldRows = null;
            // New linked rows take ITM numbers above the table's current maximum, e.g. max 5 gives
            // 6, then 7 for the next row.
            object maxObj = this._drTfPss.Table.Compute("MAX(ITM)", "");
            if (maxObj != null)
            {
                maxItm = CommonHelper.Convert2Int(maxObj) + 1;
            }
            // Rows made by an earlier OK carry this row's preItmFieldName value in FUN_ITM_HZ;
            // they are removed first so pressing OK again does not pile up duplicates.
            oldRows = this._drTfPss.Table.Select("FUN_ITM_HZ=" + this._drTfPss[this.preItmFieldName].ToString());
            for (int i = oldRows.Length - 1; i >= 0; i--)
            {
                oldRows[i].Delete();
            }
            foreach (KeyValuePair<CCheckBox, Control> pair in this.m_chkBoxTxtPair)
            {
                if (pair.Value is CTextBox4Button)
                {
                    funValue = ((CTextBox4Button) pair.Value).Text;
                }
                else
                {
                    funValue = pair.Value.Text;
                }
                // Recovers the type from the checkbox name Load gave it, e.g. "chkJG" gives "JG".
                funType = pair.Key.Name.Substring(3);
                // Type JG uses JIA_G as its column prefix, so its columns are JIA_G_HZ, JIA_G_NO,
                // JIA_G_GRP_NO and JIA_G_ID.
                if (funType == "JG")
                {
                    fieldPrefix = "JIA_G";
                }
                else
                {
                    fieldPrefix = funType;
                }
                // Mapped types keep their value in a named column (RS in COR_NO, BS in PX_HZ);
                // others use prefix + "_HZ", e.g. MB in MB_HZ.
                if (this.gnpVsRowFieldPair.ContainsKey(funType))
                {
                    fieldName = this.gnpVsRowFieldPair[funType];
                }
                else
                {
                    fieldName = fieldPrefix + "_HZ";
                }
                if (pair.Key.Checked)
                {
                    // SetRow skips columns the table lacks, so this works on tables that carry
                    // only some of these fields.
                    this.SetRow(fieldName, funValue);
                    // Group number column: RS writes the product's GRP_NO to RS_NO; MB and QT
                    // write to MB_HZ_NO and QT_HZ_NO; any other type writes to prefix + "_NO",
                    // e.g. JIA_G_NO from JIA_G_GRP_NO.
                    if (funType == "RS")
                    {
                        this.SetRow("RS_NO", this._drPrdt["GRP_NO"].ToString());
                    }
                    else if (funType == "MB")
                    {
                        this.SetRow("MB_HZ_NO", this._drPrdt[fieldPrefix + "_GRP_NO"].ToString());
                    }
                    else if (funType == "QT")
                    {
                        this.SetRow("QT_HZ_NO", this._drPrdt[fieldPrefix + "_GRP_NO"].ToString());
                    }
                    else
                    {
                        this.SetRow(fieldPrefix + "_NO", this._drPrdt[fieldPrefix + "_GRP_NO"].ToString());
                    }
                    // HZ_RSGRP is searched by (group number, entered value, type), the same key
                    // order qw_Leave uses.
                    if (funType == "RS")
                    {
                        grpRow = base.DataAssistant.LocalDataAssistant("HZ_RSGRP").Find(new object[] { this._drPrdt["GRP_NO"], funValue, funType });
                    }
                    else
                    {
                        grpRow = base.DataAssistant.LocalDataAssistant("HZ_RSGRP").Find(new object[] { this._drPrdt[fieldPrefix + "_GRP_NO"], funValue, funType });
                    }
                    // A linked row is added only when the match names a product.
                    if ((grpRow != null) && (grpRow["PRD_NO"].ToString() != ""))
                    {
                        // The new row copies the edited row's primary key columns except ITM and
                        // auto-increment ones, so it shares the document key but gets its own ITM.
                        newRow = this._drTfPss.Table.NewRow();
                        foreach (DataColumn column in this._drTfPss.Table.PrimaryKey)
                        {
                            if (!column.AutoIncrement && (column.ColumnName != "ITM"))
                            {
                                newRow[column.ColumnName] = this._drTfPss[column.ColumnName];
                            }
                        }
                        // Post-increment hands out the current number and advances it for the next
                        // type.
                        newRow["ITM"] = maxItm++;
                        newRow["PRD_NO"] = grpRow["PRD_NO"];
                        newRow["PRD_MARK"] = "";
                        newRow[fieldName] = funValue;
                        if (this._drTfPss.Table.Columns.Contains("PRD_NO_NO"))
                        {
                            newRow["PRD_NO_NO"] = newRow["PRD_NO"];
                        }
                        if (this._drTfPss.Table.Columns.Contains("FREE_ID"))
                        {
                            newRow["FREE_ID"] = "F";
                        }
                        // GetPrdName falls back to the product number when PRDT has no entry.
                        newRow["PRD_NAME"] = this.GetPrdName(newRow["PRD_NO"].ToString());
                        newRow["WH"] = this._drTfPss["WH"];
                        newRow["QTY"] = 1;
                        newRow["UNIT"] = "1";
                        // This back-reference is what the deletion at the top of the next OK
                        // matches on.
                        newRow["FUN_ITM_HZ"] = this._drTfPss[this.preItmFieldName];
                        newRow["FUN_TYPE_HZ"] = funType;
                        if (this._drTfPss.Table.Columns.Contains("JG_ID") && this._drTfPss.Table.Columns.Contains("QZ_ID"))
                        {
                            newRow["JG_ID"] = this._drTfPss["JG_ID"];
                            newRow["QZ_ID"] = this._drTfPss["QZ_ID"];
                        }
                        if (this._drTfPss.Table.Columns.Contains("YL_NO"))
                        {
                            newRow["YL_NO"] = this._drTfPss["YL_NO"];
                        }
                        if (this._drTfPss.Table.Columns.Contains("OFF_YL_NO"))
                        {
                            newRow["OFF_YL_NO"] = this._drTfPss["OFF_YL_NO"];
                        }
                        this._drTfPss.Table.Rows.Add(newRow);
                        if (this.oCallBackHdl != null)
                        {
                            // Lets the owner apply tax to each generated row as it is added.
                            this.oCallBackHdl.Invoke("SET_UP_TAX", newRow);
                        }
                    }
                }
                else
                {
                    // An unchecked type clears its value and group number and gets no linked row;
                    // any old ones were already deleted above.
                    this.SetRow(fieldName, "");
                    if (funType == "RS")
                    {
                        this.SetRow("RS_NO", "");
                    }
                    else if (funType == "MB")
                    {
                        this.SetRow("MB_HZ_NO", "");
                    }
                    else if (funType == "QT")
                    {
                        this.SetRow("QT_HZ_NO", "");
                    }
                    else
                    {
                        this.SetRow(fieldPrefix + "_NO", "");
                    }
                }
            }
            if (this.oCallBackHdl != null)
            {
                // Sent once after all types are processed, so totals are recomputed a single time.
                this.oCallBackHdl.Invoke("SUM_TOTAL", null);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Keeps the input enabled only while its checkbox is ticked; Load attaches this after
        /// setting the initial state, which it sets directly.
        /// </summary>
        private void chkGnp_CheckedChanged(object sender, EventArgs e)
        {
            CCheckBox key = sender as CCheckBox;
            if (((this.m_chkBoxTxtPair[key] as CTextBox4Button) != null))
            {
                ((CTextBox4Button)this.m_chkBoxTxtPair[key]).Enabled = key.Checked;
            }
            else
            {
                (this.m_chkBoxTxtPair[key] as CTextBox).Enabled = key.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks up the product's name in PRDT, returning the number itself when no row is found.
        /// </summary>
        private string GetPrdName(string prdNo)
        {
            DataRow row = base.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { prdNo });
            if (row != null)
            {
                return row["NAME"].ToString();
            }
            return prdNo;
        }

        /// <summary>
        /// Reads a column as text, or "" when the table has no such column.
        /// </summary>
        private string GetRow(string field)
        {
            if (this._drTfPss.Table.Columns.Contains(field))
            {
                return this._drTfPss[field].ToString();
            }
            return "";
        }

        /// <summary>
        /// Designer layout: sizes and texts come from the resource file; Cancel closes with
        /// DialogResult.Cancel both through its property and its handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSSetGNP));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Add;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // POSSetGNP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "POSSetGNP";
            this.Load += new System.EventHandler(this.POSSetGNP_Load);
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds one row of controls per configured type; if the type setting is empty or the
        /// product is missing, it shows an error label instead, and OK then only deletes linked
        /// rows and sends SUM_TOTAL.
        /// </summary>
        private void POSSetGNP_Load(object sender, EventArgs e)
        {
            // Falls back to PRE_ITM as the column that links generated rows to this row.
            if (string.IsNullOrEmpty(this.preItmFieldName))
            {
                this.preItmFieldName = "PRE_ITM";
            }
            string gnpUseFunOtp = CompHelper.Information.SPC_Comp["GNP_USE_FUNOTP"].ToString();
            this._drPrdt = base.DataAssistant.LocalDataAssistant("PRDT_GLASSES").Find(new object[] { this._drTfPss["PRD_NO"] });
            if (gnpUseFunOtp == "")
            {
                this.AddErrorLbl(ResourceHelper.ResourceManager["SYS.HZ_RSGRP.NOGNPSET"]);
            }
            else if (this._drPrdt == null)
            {
                this.AddErrorLbl(ResourceHelper.ResourceManager["SYS.HZ_RSGRP.PRDNOJPINFO"]);
            }
            else
            {
                // RemoveEmptyEntries drops blanks, so a setting such as "RS;;JG" yields two types.
                string[] funTypes = gnpUseFunOtp.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Control rows start 25 px down and sit 28 px apart.
                int rowHeight = 28;
                int top = 0x19;
                string tableName = "";
                for (int i = 0; i < funTypes.Length; i++)
                {
                    if (!string.IsNullOrEmpty(funTypes[i]))
                    {
                        string fieldPrefix;
                        if (funTypes[i] == "JG")
                        {
                            fieldPrefix = "JIA_G";
                        }
                        else
                        {
                            fieldPrefix = funTypes[i];
                        }
                        // The input's starting value is what the edited row already holds for this
                        // type.
                        if (this.gnpVsRowFieldPair.ContainsKey(funTypes[i]))
                        {
                            tableName = this._drTfPss[this.gnpVsRowFieldPair[funTypes[i]]].ToString();
                        }
                        else
                        {
                            tableName = this._drTfPss[fieldPrefix + "_HZ"].ToString();
                        }
                        CCheckBox key = new CCheckBox();
                        key.Name = "chk" + funTypes[i];
                        key.Text = ResourceHelper.ResourceManager["SYS.HZ_RSGRP.FUN_TYPE_" + funTypes[i]];
                        key.Left = 40;
                        key.Top = top;
                        key.UseCompatibleTextRendering = true;
                        this.cPanel1.Controls.Add(key);
                        // The product's prefix + "_ID" sets the mode: "3" forces the type on and
                        // locks the checkbox, "4" gives an optional lookup, "2" gives optional
                        // free text, anything else disables it; a stored value pre-ticks optional
                        // types.
                        if (this._drPrdt[fieldPrefix + "_ID"].ToString() == "3")
                        {
                            key.Checked = true;
                            key.Enabled = false;
                        }
                        else if (!string.IsNullOrEmpty(tableName))
                        {
                            key.Checked = true;
                        }
                        key.CheckedChanged += new EventHandler(this.chkGnp_CheckedChanged);
                        CLabel value = null;
                        value = new CLabel();
                        value.Name = "lbl" + funTypes[i];
                        if (funTypes[i] == "RS")
                        {
                            value.Text = ResourceHelper.ResourceManager["SYS.HZ_RSGRP.SEHAO"];
                        }
                        else
                        {
                            value.Text = ResourceHelper.ResourceManager["SYS.HZ_RSGRP.VAL"];
                        }
                        value.TextAlign = ContentAlignment.MiddleRight;
                        value.Width = 80;
                        value.Left = 0x92;
                        value.Top = top;
                        this.cPanel1.Controls.Add(value);
                        this.m_chkBoxLblPair.Add(key, value);
                        // Modes 3 and 4 use a lookup box over HZ_RSGRP that returns COR_NO.
                        if ((this._drPrdt[fieldPrefix + "_ID"].ToString() == "3") || (this._drPrdt[fieldPrefix + "_ID"].ToString() == "4"))
                        {
                            CTextBox4Button button = new CTextBox4Button();
                            button.Name = "QW" + funTypes[i];
                            button.BackColor = SystemColors.Window;
                            button.BlankSearchType = EBlankSearchType.NoSearch;
                            button.ButtonBackColor = Color.IndianRed;
                            button.ButtonForeColor = SystemColors.ControlText;
                            button.ConditionType = EConditionType.CompareKey;
                            button.CustomQueryWinItem = null;
                            button.QueryWinID = "HZ_RSGRP";
                            button.SearchCaseSensitive = false;
                            button.Left = 0xe8;
                            button.Top = top;
                            button.TabStop = false;
                            button.Leave += new EventHandler(this.qw_Leave);
                            button.ReturnFieldName = "COR_NO";
                            button.Text = tableName;
                            this.cPanel1.Controls.Add(button);
                            if (!key.Checked)
                            {
                                button.Enabled = false;
                            }
                            // RowFilter limits the lookup to this type and the product's group;
                            // Tag packs "type^group" for qw_Leave to split.
                            if (funTypes[i] == "RS")
                            {
                                button.RowFilter = " FUN_TYPE='" + funTypes[i] + "' AND GRP_NO='" + this._drPrdt["GRP_NO"].ToString() + "' ";
                                button.Tag = funTypes[i] + "^" + this._drPrdt["GRP_NO"].ToString();
                            }
                            else
                            {
                                button.RowFilter = " FUN_TYPE='" + funTypes[i] + "' AND GRP_NO='" + this._drPrdt[fieldPrefix + "_GRP_NO"].ToString() + "' ";
                                button.Tag = funTypes[i] + "^" + this._drPrdt[fieldPrefix + "_GRP_NO"].ToString();
                            }
                            this.m_chkBoxTxtPair.Add(key, button);
                        }
                        else
                        {
                            CTextBox box = new CTextBox();
                            box.BorderColor = Color.Empty;
                            box.Enter2Tab = true;
                            box.FormatNullText = true;
                            box.Name = "txt" + funTypes[i];
                            box.Left = 0xe8;
                            box.Top = top;
                            this.cPanel1.Controls.Add(box);
                            // Mode "2" allows free text, enabled only while its checkbox is
                            // ticked.
                            if (this._drPrdt[fieldPrefix + "_ID"].ToString() == "2")
                            {
                                box.Text = tableName;
                                if (!key.Checked)
                                {
                                    box.Enabled = false;
                                }
                            }
                            else
                            {
                                // Any other mode shows an empty input and disables both it and its
                                // checkbox.
                                box.Text = "";
                                key.Enabled = false;
                                box.Enabled = false;
                            }
                            this.m_chkBoxTxtPair.Add(key, box);
                        }
                        top += rowHeight;
                    }
                }
                // The form grows by 28 px for each type beyond two and moves up by the same
                // amount, e.g. four types add 56 px.
                if (funTypes.Length > 2)
                {
                    base.Height += (funTypes.Length - 2) * rowHeight;
                    base.Top -= (funTypes.Length - 2) * rowHeight;
                }
            }
        }

        /// <summary>
        /// Checks a typed lookup code against HZ_RSGRP when focus leaves the box.
        /// </summary>
        private void qw_Leave(object sender, EventArgs e)
        {
            CTextBox4Button button = sender as CTextBox4Button;
            // Only changed, non-empty text is checked, so leaving an untouched or cleared box
            // raises no message.
            if ((button.Text != button.OldText) && (button.Text != ""))
            {
                string[] tagParts = button.Tag.ToString().Split(new char[] { '^' });
                // Tag parts give group (index 1) and type (index 0), in the same key order OK
                // uses.
                DataRow row = base.DataAssistant.LocalDataAssistant("HZ_RSGRP").Find(new object[] { tagParts[1], button.Text, tagParts[0] });
                if (row == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NONOTEXIST", new object[] { button.Text }]);
                    // An unknown code is cleared, so OK will report the field as empty if its type
                    // stays checked.
                    button.Text = "";
                }
            }
        }

        /// <summary>
        /// Writes only when the column exists, otherwise does nothing.
        /// </summary>
        private void SetRow(string field, string value)
        {
            if (this._drTfPss.Table.Columns.Contains(field))
            {
                this._drTfPss[field] = value;
            }
        }

        /// <summary>
        /// Called with "SET_UP_TAX" and each new row, and with "SUM_TOTAL" and null once per OK.
        /// </summary>
        public PosSetGnpCallBack oCallBackHdl { get; set; }

        /// <summary>
        /// Column of the edited row whose value is copied into FUN_ITM_HZ of linked rows; empty
        /// means PRE_ITM.
        /// </summary>
        public string preItmFieldName { get; set; }

        /// <summary>
        /// Types whose value lives in a column other than prefix + "_HZ"; filled on first read, and
        /// types not listed use prefix + "_HZ".
        /// </summary>
        public Dictionary<string, string> gnpVsRowFieldPair
        {
            get
            {
                if (this.m_gnpVsRowFieldPair.Count <= 0)
                {
                    this.m_gnpVsRowFieldPair.Add("RS", "COR_NO");
                    this.m_gnpVsRowFieldPair.Add("BS", "PX_HZ");
                    this.m_gnpVsRowFieldPair.Add("ZJ", "ZDZJ_HZ");
                    this.m_gnpVsRowFieldPair.Add("TD", "TD_ID");
                }
                return this.m_gnpVsRowFieldPair;
            }
        }
    }
}
