/*
 * Modal dialog that reads two text values and exposes them through the WH and Name properties. OK
 * copies both texts into the backing fields, then closes with DialogResult.OK only when both are
 * non-empty; otherwise it shows a localized hint and stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// INVSdmthAddSh
    /// </summary>
    public class INVSdmthAddSh : CMForm
    {
        private string _wh;
        private string _name;
        private System.ComponentModel.IContainer components;
        #region 自动生成内容
        private System.Windows.Forms.Panel panel1;
        private CButtonXP btnXpCancel;
        private CButtonXP btnXpOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CTextBox txtName;
        private CTextBox txtWh;
        #endregion
        public INVSdmthAddSh()
        {
            InitializeComponent();
        }
        public string WH
        {
            get { return _wh; }
            set { _wh = value; }
        }
        /// <summary>
        /// Hides the inherited Control.Name, so the designer code sets the form's control name
        /// through base.Name instead.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private void INVSdmthAddSh_Load(object sender, EventArgs e)
        {
            
            this.txtWh.Focus();
           
        }
        /// <summary>
        /// Runs on every activation, so focus returns to txtWh whenever the dialog regains focus,
        /// not just on first load.
        /// </summary>
        private void INVSdmthAddSh_Activated(object sender, EventArgs e)
        {
            this.txtWh.Focus();
        }

        private void btnXpOK_Click(object sender, EventArgs e)
        {
            // The fields are written before validation, so after a failed check, such as WH "A"
            // with an empty name, both properties still hold the typed text.
            _wh = this.txtWh.Text;
            _name = this.txtName.Text;
            if (!string.IsNullOrEmpty(this.txtName.Text) && !string.IsNullOrEmpty(this.txtWh.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.WHORNAMEISNOTNULL"]);
            }
        }
        #region 自动生成内容
        private void btnXpCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVSdmthAddSh));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnXpCancel = new CButtonXP();
            this.btnXpOK = new CButtonXP();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel3 = new CLabel();
            this.cLabel4 = new CLabel();
            this.txtName = new CTextBox();
            this.txtWh = new CTextBox();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnXpCancel);
            this.panel1.Controls.Add(this.btnXpOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnXpCancel
            // 
            this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnXpCancel, "btnXpCancel");
            this.btnXpCancel.Name = "btnXpCancel";
            this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
            // 
            // btnXpOK
            // 
            this.btnXpOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.btnXpOK, "btnXpOK");
            this.btnXpOK.Name = "btnXpOK";
            this.btnXpOK.Click += new System.EventHandler(this.btnXpOK_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtWh, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtName
            // 
            this.txtName.BorderColor = System.Drawing.Color.Empty;
            this.txtName.DataMember = null;
            this.txtName.Enter2Tab = true;
            this.txtName.FormatNullText = true;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtWh
            // 
            this.txtWh.BorderColor = System.Drawing.Color.Empty;
            this.txtWh.DataMember = null;
            this.txtWh.Enter2Tab = true;
            this.txtWh.FormatNullText = true;
            resources.ApplyResources(this.txtWh, "txtWh");
            this.txtWh.Name = "txtWh";
            // 
            // INVSdmthAddSh
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "INVSdmthAddSh";
            this.Activated += new System.EventHandler(this.INVSdmthAddSh_Activated);
            this.Load += new System.EventHandler(this.INVSdmthAddSh_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
