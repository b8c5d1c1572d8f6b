/*
 * Collects filter criteria for a replenishment run and sends them to a server-side update through
 * CDataSetDataManager.UpdateDataSet. The criteria are a delivery date, a semicolon-separated
 * customer list, a product number range, an optional department group and an overwrite checkbox.
 * RevertType must be set before the form loads, because three handlers read it. The Load handler
 * uses it to choose the hint text and whether the department field is shown. The Enter button uses
 * it to choose PRICE_ID, the FLAG condition and the .rem resource, and the customer picker uses it
 * to choose its lookup query.
 */
using System;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Collections.Generic;
using System.Globalization;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 回补建议（通用）
    /// </summary>
    public class CMUpDefRevert : CMForm
    {
        private CGroupBox groupBox1;
        private CButtonXP btnEnter;
        private CButtonXP btnClose;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CTextBox cTextBox1;
        private CDateTimePicker txtDelDate;
        private CCheckBox cbCover;
        private CLabel cLabel4;
        private CLabel cLabel3;
        private CLabel cLabel5;
        private CTextBox4Button txtPrdNoE;
        private CTextBox4Button txtPrdNoB;
        private CTextBox4Button txtCusNos;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Selects the replenishment kind and defaults to 1. Load gives 1 to 6 their own cases and
        /// sends any other value to its default branch. In the Enter handler, a value outside 1 to
        /// 7 adds no PRICE_ID entry and no FLAG condition.
        /// </summary>
        private int _revertType = 1;
        public CMUpDefRevert()
        {
            //
            // デザイナサポートに必要なメソッド
            //
            InitializeComponent();
        }
        /// <SUMMARY>
        /// 使用されているリソースに後処理を実行します。
        /// </SUMMARY>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true, that is, on an explicit
            // Dispose rather than from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CTextBox4Button ctxt4butGroup;
        private CLabel cLabel43;
        /// <SUMMARY>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </SUMMARY>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUpDefRevert));
            this.groupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdNoE = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtDelDate = new Priratec.Windows.Forms.CDateTimePicker();
            this.txtPrdNoB = new Priratec.Windows.Forms.CTextBox4Button();
            this.cbCover = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtCusNos = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cTextBox1 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel43 = new Priratec.Windows.Forms.CLabel();
            this.ctxt4butGroup = new Priratec.Windows.Forms.CTextBox4Button();
            this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoE, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtDelDate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNoB, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbCover, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCusNos, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cTextBox1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel43, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctxt4butGroup, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // txtPrdNoE
            // 
            this.txtPrdNoE.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoE.BilNo = null;
            this.txtPrdNoE.BlankSearchType = ((EBlankSearchType)(0));
            this.txtPrdNoE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoE.ConditionType = ((EConditionType)(0));
            this.txtPrdNoE.CustomLocalDataJoin = null;
            this.txtPrdNoE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoE, "txtPrdNoE");
            this.txtPrdNoE.Name = "txtPrdNoE";
            this.txtPrdNoE.QueryWinID = "PRDT2";
            this.txtPrdNoE.SearchCaseSensitive = false;
            this.txtPrdNoE.TabStop = false;
            // 
            // txtDelDate
            // 
            resources.ApplyResources(this.txtDelDate, "txtDelDate");
            this.txtDelDate.DataMember = "";
            this.txtDelDate.DateRangeStartID = "";
            this.txtDelDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDelDate.Name = "txtDelDate";
            this.txtDelDate.Value = new System.DateTime(2006, 4, 24, 0, 0, 0, 0);
            // 
            // txtPrdNoB
            // 
            this.txtPrdNoB.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNoB.BilNo = null;
            this.txtPrdNoB.BlankSearchType = ((EBlankSearchType)(0));
            this.txtPrdNoB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNoB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNoB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNoB.ConditionType = ((EConditionType)(0));
            this.txtPrdNoB.CustomLocalDataJoin = null;
            this.txtPrdNoB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNoB, "txtPrdNoB");
            this.txtPrdNoB.Name = "txtPrdNoB";
            this.txtPrdNoB.QueryWinID = "PRDT2";
            this.txtPrdNoB.SearchCaseSensitive = false;
            this.txtPrdNoB.TabStop = false;
            // 
            // cbCover
            // 
            resources.ApplyResources(this.cbCover, "cbCover");
            this.tableLayoutPanel1.SetColumnSpan(this.cbCover, 2);
            this.cbCover.Name = "cbCover";
            this.cbCover.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtCusNos
            // 
            resources.ApplyResources(this.txtCusNos, "txtCusNos");
            this.txtCusNos.BackColor = System.Drawing.SystemColors.Window;
            this.txtCusNos.BilNo = null;
            this.txtCusNos.BlankSearchType = ((EBlankSearchType)(0));
            this.txtCusNos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCusNos.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtCusNos.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel1.SetColumnSpan(this.txtCusNos, 3);
            this.txtCusNos.ConditionType = ((EConditionType)(0));
            this.txtCusNos.CustomLocalDataJoin = null;
            this.txtCusNos.CustomQueryWinItem = null;
            this.txtCusNos.Name = "txtCusNos";
            this.txtCusNos.SearchCaseSensitive = false;
            this.txtCusNos.TabStop = false;
            this.txtCusNos.ButtonClick += new System.EventHandler(this.txtCusNos_ButtonClick);
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cTextBox1
            // 
            this.cTextBox1.BorderColor = System.Drawing.Color.Empty;
            this.cTextBox1.Enter2Tab = true;
            this.cTextBox1.FormatNullText = true;
            resources.ApplyResources(this.cTextBox1, "cTextBox1");
            this.cTextBox1.Name = "cTextBox1";
            this.cTextBox1.ReadOnly = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel43
            // 
            resources.ApplyResources(this.cLabel43, "cLabel43");
            this.cLabel43.BorderColor = System.Drawing.Color.Empty;
            this.cLabel43.Name = "cLabel43";
            this.cLabel43.UseCompatibleTextRendering = true;
            // 
            // ctxt4butGroup
            // 
            this.ctxt4butGroup.BackColor = System.Drawing.SystemColors.Window;
            this.ctxt4butGroup.BilNo = null;
            this.ctxt4butGroup.BlankSearchType = ((EBlankSearchType)(0));
            this.ctxt4butGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctxt4butGroup.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctxt4butGroup.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctxt4butGroup.ConditionType = ((EConditionType)(0));
            this.ctxt4butGroup.CustomLocalDataJoin = null;
            this.ctxt4butGroup.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctxt4butGroup, "ctxt4butGroup");
            this.ctxt4butGroup.Name = "ctxt4butGroup";
            this.ctxt4butGroup.QueryWinID = "DEPT";
            this.ctxt4butGroup.SearchCaseSensitive = false;
            this.ctxt4butGroup.TabStop = false;
            this.ctxt4butGroup.Enter += new System.EventHandler(this.ctxt4butGroup_Enter);
            this.ctxt4butGroup.Leave += new System.EventHandler(this.ctxt4butGroup_Leave);
            this.ctxt4butGroup.FormatString += new System.Windows.Forms.ConvertEventHandler(this.ctxt4butGroup_FormatString);
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.BtnStyle = Priratec.Windows.Forms.XPStyle.ExSmall;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CMUpDefRevert
            // 
            this.AcceptButton = this.btnEnter;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMUpDefRevert";
            this.Load += new System.EventHandler(this.Up_defRevert_Load);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void Up_defRevert_Load(object sender, System.EventArgs e)
        {
            // Overwrites the designer's fixed date so the form always opens on today's date.
            txtDelDate.Value = DateTime.Today;
            // Each case sets the read-only hint text. When the matching company setting equals
            // "T", it also shows the department field prefilled with the user's root department.
            // Types 1 and 5 share CHK_GROUP_UPDEF_O, 2 and 6 share CHK_GROUP_UPDEF_I, and 4 shares
            // CHK_GROUP_UPDEF_M with the default branch.
            switch (_revertType)
            {
                case 1://采购补指定
                    cTextBox1.Text = ResourceHelper.ResourceManager["COMMON.HINT.UPDEF1"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 2://内销需求回补
                    cTextBox1.Text = ResourceHelper.ResourceManager["COMMON.HINT.UPDEF2"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 3://转库需求回补
                    cTextBox1.Text = ResourceHelper.ResourceManager["MRP.PROP.UP_DEF_TW"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_T"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 4://委外需求回补
                    cTextBox1.Text = ResourceHelper.ResourceManager["COMMON.HINT.UPDEF3"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 5://采购指定历史回补
                    cTextBox1.Text = ResourceHelper.ResourceManager["COMMON.HINT.UPDEF4"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_O"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                case 6://内销需求历史回补
                    cTextBox1.Text = ResourceHelper.ResourceManager["COMMON.HINT.UPDEF5"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_I"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
                default://委外需求历史回补
                    cTextBox1.Text = ResourceHelper.ResourceManager["COMMON.HINT.UPDEF6"];
                    if (CompHelper.Information.SPC_Comp["CHK_GROUP_UPDEF_M"].Equals("T"))
                    {
                        cLabel43.Visible = true;
                        ctxt4butGroup.Visible = true;
                        ctxt4butGroup.Text = LoginUserHelper.DEPROOT;
                    }
                    break;
            }
        }

        /// <summary>
        /// Set this before the form is shown, since the Load handler reads it only once.
        /// </summary>
        public int RevertType
        {
            get { return _revertType; }
            set { _revertType = value; }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // A department is required only when the department field was made visible during
            // Load.
            if (ctxt4butGroup.Visible && string.IsNullOrEmpty(ctxt4butGroup.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.JC_JT_PROP.DEP_FGSISNULL"]);
                return;
            }
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string whereStr = "";
            if (ctxt4butGroup.Visible)
            {
                // Single quotes are doubled so the value stays inside one SQL string literal, for
                // example A'B becomes 'A''B'.
                whereStr = " and DEP='" + ctxt4butGroup.Text.Replace("'", "''") + "'";
            }
            parameters["REVERT_DATA"] = "";
            parameters["COVER_DATA"] = cbCover.Checked;
            // Types 5, 6 and 7 restrict the run to FLAG='T' rows, while 1, 2 and 4 restrict it to
            // FLAG<>'T' rows. Type 3 has no FLAG='T' counterpart here.
            if (_revertType == 1 || _revertType == 5)//采购指定回补
            {
                parameters["PRICE_ID"] = "1";
                if (_revertType == 5) whereStr += " and FLAG='T'";
                else whereStr += " and FLAG<>'T'";
            }
            else if (_revertType == 2 || _revertType == 6)//内销回补
            {
                parameters["PRICE_ID"] = "2";
                if (_revertType == 6) whereStr += " and FLAG='T'";
                else whereStr += " and FLAG<>'T'";
            }
            else if (_revertType == 3)//转库回补
            {
                parameters["PRICE_ID"] = "3";
                whereStr += " and FLAG<>'T'";
            }
            else if (_revertType == 4 || _revertType == 7)//委外回补
            {
                parameters["PRICE_ID"] = "4";
                if (_revertType == 7) whereStr += " and FLAG='T'";
                else whereStr += " and FLAG<>'T'";
            }

            if (!String.IsNullOrEmpty(txtDelDate.Value.ToString()))
            {
                // The date is formatted with the invariant culture so the literal does not depend
                // on the user's locale, for example 24 April 2006 becomes '20060424'.
                whereStr += " AND DEL_DATE = '" + ((DateTime)txtDelDate.Value).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            if (!string.IsNullOrEmpty(txtCusNos.Text))
            {
                // The semicolon-separated list becomes an IN list, for example C01;C02 becomes
                // CUS_NO IN ('C01','C02'). Quotes are doubled before the split so they are not
                // mistaken for item separators.
                whereStr += " AND CUS_NO IN ('" + txtCusNos.Text.Replace("'", "''").Replace(";", "','") + "')";
            }
            if (!string.IsNullOrEmpty(txtPrdNoB.Text))
            {
                // Either end of the product range may be left blank. Both bounds are inclusive
                // string comparisons.
                whereStr += " AND PRD_NO >= '" + txtPrdNoB.Text.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(txtPrdNoE.Text))
            {
                whereStr += " AND PRD_NO <= '" + txtPrdNoE.Text.Replace("'", "''") + "'";
            }
            // The accumulated fragment begins with " and", so the receiving query is expected to
            // append it after an existing condition.
            parameters["SQLWhere"] = whereStr;
            // Types 5 to 7 go to UpDef1.rem and every other type goes to Up_def.rem. Both receive
            // the same parameter keys.
            if (_revertType == 5 || _revertType == 6 || _revertType == 7)
            {
                CDataSetDataManager.UpdateDataSet("UpDef1.rem", null, parameters);
            }
            else
            {
                CDataSetDataManager.UpdateDataSet("Up_def.rem", null, parameters);
            }
            // Setting DialogResult closes the modal form and reports success to the caller. The
            // early return above leaves the form open.
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtCusNos_ButtonClick(object sender, EventArgs e)
        {
            using (CMultiSelectForm msf = new CMultiSelectForm())
            {
                // Types 2, 3 and 6 pick customers from CUST2, and all other types use CUST1.
                if (this._revertType == 2 || this._revertType == 3
                    || this._revertType == 6)
                {
                    msf.QueryWinID = "CUST2";
                }
                else
                {
                    msf.QueryWinID = "CUST1";
                }
                msf.HasNullValue = false;
                msf.CreateByTextBox = true;
                msf.DisplayFields = new string[] { "CUS_NO", "NAME" };
                // Seeds the picker with the current text so existing selections appear checked.
                // The result is applied only on DialogResult.Yes with a non-empty value, so the
                // picker cannot clear the box.
                msf.ReturnValue = txtCusNos.Text;
                if (msf.ShowDialog() == DialogResult.Yes)
                {
                    string returnstr = msf.ReturnValue;
                    if (!string.IsNullOrEmpty(returnstr))
                    {
                        txtCusNos.Text = msf.ReturnValue;
                    }
                }
            }
        }

        private void ctxt4butGroup_FormatString(object sender, ConvertEventArgs e)
        {
            // Shows the department's NAME from the local DEPT data for the code held in the box.
            DataAssistant.LocalDataAssistant("DEPT").FormatString("NAME", e);
        }

        private void ctxt4butGroup_Enter(object sender, EventArgs e)
        {            
            // Limits the lookup to departments flagged as groups (GROUP_ID 'Y') or to top-level
            // ones with no UP parent. The filter is reapplied every time the field gains focus.
            ctxt4butGroup.RowFilter = " ISNULL(GROUP_ID,'')='Y' OR UP IS NULL ";
        }

        private void ctxt4butGroup_Leave(object sender, EventArgs e)
        {
            // Checks that the entered code exists in the local DEPT data. If it does not, the
            // message shows the code in brackets before the resource text, for example [D01]
            // followed by the text.
            DataAssistant.LocalDataAssistant("DEPT").IsExists(sender, new object[] { ctxt4butGroup.Text },
                    string.Format("[{0}]{1}", ctxt4butGroup.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_DEP"]));
        }
    }
}
