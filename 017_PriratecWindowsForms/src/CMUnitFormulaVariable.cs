/*
 * A dialog that shows a formula read-only and builds one labelled text box for each entry in
 * VarItem, three boxes per row. When the user confirms, each box is parsed back into VarItem as a
 * decimal. Callers set VarItem before the form loads, because Load reads the dictionary only once.
 * After DialogResult.OK, VarItem holds the edited values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class CMUnitFormulaVariable : CMForm
    {
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Label lblUT;
        private CTextBox txtFormula;
        private Panel pnlMain;
        private CButtonXP btnClose;
        private CButtonXP btnEnter;
        private Label label1;

        /// <summary>
        /// Layout of the generated boxes. The row below shows a second box at X=24+106=130 and a
        /// third at 236, and the fourth variable wraps to X=24, Y=20+46=66.
        /// </summary>
        private Point m_StartPointTxt = new Point(24, 20);
        private Size m_SizeTxt = new Size(100, 21);
        private int m_PaddingWidthTxt = 6;
        private int m_PaddingHeight = 46;

        /// <summary>
        /// Maps each variable name to its generated box; Load fills it and btnEnter_Click reads it.
        /// </summary>
        private Dictionary<string, CTextBox> m_CtrlItem = new Dictionary<string, CTextBox>();
        /// <summary>
        /// The VarItem setter replaces this dictionary, so Load uses whichever one is set at load
        /// time.
        /// </summary>
        private Dictionary<string, decimal> m_VarItem = new Dictionary<string, decimal>();

        public CMUnitFormulaVariable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 儲存變數
        /// </summary>
        public Dictionary<string, decimal> VarItem
        {
            get
            {
                return m_VarItem;
            }
            set
            {
                m_VarItem = value;
            }
        }

        /// <summary>
        /// 計算公式
        /// </summary>
        public string Formula
        {
            get
            {
                return this.txtFormula.Text;
            }
            set
            {
                this.txtFormula.Text = value;
            }
        }

        public string Formula1
        {
            get
            {
                return this.lblUT.Text;
            }
            set
            { 
                this.lblUT.Text = value;
            }
        }

        private void CMUnitFormulaVariable_Load(object sender, EventArgs e)
        {
            //新增參數
            int index = 0;
            Point pt = m_StartPointTxt;
            //文字方塊
            CTextBox objTxt;
            //名稱
            Label objLab;
            foreach (KeyValuePair<string, decimal> item in m_VarItem)
            {
                // After three boxes in a row, wrap to the start of the next row.
                if (index == 3)
                {
                    pt.X = m_StartPointTxt.X;
                    pt.Y += m_PaddingHeight;
                    index = 0;
                }
                if (index != 0)
                {
                    pt.X += m_PaddingWidthTxt + m_SizeTxt.Width;
                }

                objTxt = new CTextBox();
                // Tab order follows insertion order, which is the enumeration order of the
                // dictionary.
                objTxt.TabIndex = m_CtrlItem.Count;
                objTxt.Size = m_SizeTxt;
                objTxt.Location = pt;
                objTxt.Text = item.Value.ToString();
                this.pnlMain.Controls.Add(objTxt);
                if (m_CtrlItem.Count == 0) objTxt.Focus();

                m_CtrlItem.Add(item.Key, objTxt);

                objLab = new Label();
                objLab.AutoSize = false;
                objLab.Size = m_SizeTxt;
                // The name label sits 20 px above its box, with the same width, so a first-row
                // label is at Y=0.
                objLab.Location = new Point(pt.X, pt.Y - 20);
                objLab.TextAlign = ContentAlignment.MiddleCenter;
                objLab.Text = item.Key;
                this.pnlMain.Controls.Add(objLab);

                index++;
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, CTextBox> item in m_CtrlItem)
            {
                try
                {
                    // Values are written back by key into m_VarItem, which is a different
                    // dictionary from the one being enumerated.
                    m_VarItem[item.Key] = Convert.ToDecimal(item.Value.Text);
                }
                catch
                {
                    // The first non-numeric value stops the loop without setting DialogResult, so
                    // the dialog stays open, but keys already parsed keep their new values.
                    CMessageBox.Show(string.Format("参数[{0}]的值必须输入数值类型", item.Key));
                    return;
                }
            }
            // On a modal dialog, setting DialogResult closes it with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is also the CancelButton with DialogResult.Cancel, so Escape closes the
            // dialog the same way.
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

        /// <summary>
        /// Designer setup: the formula box is read-only and skipped by Tab, and btnEnter is the
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMUnitFormulaVariable));
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.txtFormula = new CTextBox();
            this.lblUT = new Label();
            this.panel2 = new Panel();
            this.btnClose = new CButtonXP();
            this.btnEnter = new CButtonXP();
            this.pnlMain = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtFormula);
            this.panel1.Controls.Add(this.lblUT);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFormula
            // 
            this.txtFormula.BorderColor = Color.Empty;
            this.txtFormula.Enter2Tab = true;
            this.txtFormula.FormatNullText = true;
            resources.ApplyResources(this.txtFormula, "txtFormula");
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.ReadOnly = true;
            this.txtFormula.TabStop = false;
            // 
            // lblUT
            // 
            resources.ApplyResources(this.lblUT, "lblUT");
            this.lblUT.Name = "lblUT";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnEnter);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new Point(0, 0);
            this.btnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // CMUnitFormulaVariable
            // 
            this.AcceptButton = this.btnEnter;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "CMUnitFormulaVariable";
            this.Load += new EventHandler(this.CMUnitFormulaVariable_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
