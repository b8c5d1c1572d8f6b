/*
 * Dialog that edits a warranty period held as a string of digits followed by one unit letter, Y, M
 * or D. On load the combo box starts at its first item, and any preset WarrantyPeriod is split
 * into the number text box and the unit selection. The text box accepts only digits and backspace.
 * The confirm button rebuilds the string from the text plus the unit letter. Callers set
 * WarrantyPeriod and Type before showing the dialog and read WarrantyPeriod back after an OK
 * result.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Resources;

    /// <summary>
    /// 耒陬⻅⻱裙
    /// </summary>
    public class CMWarrantyInput : CDialogForm
    {
        IContainer components;
        CButtonXP cButtonXP1;
        CButtonXP cButtonXP2;
        CTextBox ctxtBGTS;
        CComboBox clst1;
        CLabel cLabel1;
        /// <summary>
        /// Only the value 2 is tested, in the load handler, where it swaps the label text.
        /// </summary>
        private int m_Type;
        private string m_WarrantyPeriod;

        public CMWarrantyInput()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 0 ās気⻣材; 1 蝽法; 2 斗耄⻣材
        /// </summary>
        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string WarrantyPeriod
        {
            get { return m_WarrantyPeriod; }
            set { m_WarrantyPeriod = value; }
        }

        /// <summary>
        /// Maps combo index 0, 1, 2 to Y, M, D; any other index, such as -1, gives an empty string,
        /// so the saved period then has no unit letter.
        /// </summary>
        private string Idx2Type(int _idx)
        {
            string _chinaDateType = string.Empty;
            switch (_idx)
            {
                case 0: _chinaDateType = "Y"; break;
                case 1: _chinaDateType = "M"; break;
                case 2: _chinaDateType = "D"; break;
            }
            return _chinaDateType;
        }

        /// <summary>
        /// Inverse of Idx2Type; an unknown letter falls back to index 0.
        /// </summary>
        private int Type2Idx(string _type)
        {
            int _idx = 0;
            switch (_type)
            {
                case "Y": _idx = 0; break;
                case "M": _idx = 1; break;
                case "D": _idx = 2; break;
            }
            return _idx;
        }

        /// <summary>
        /// 影文文影紊森文斗
        /// </summary>
        /// <param name="_day"></param>
        private void ConvertDay(string _day, CTextBox _txt, CComboBox _lst)
        {
            if (!string.IsNullOrEmpty(_day))
            {
                // The last character is taken as the unit, so "30D" gives text "30" and index 2.
                _txt.Text = _day.Substring(0, _day.Length - 1);
                _lst.SelectedIndex = Type2Idx(_day.Substring(_day.Length - 1));
            }
        }

        private void cButtonXP2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            // Empty text leaves the dialog open with no result; text "5" with index 1 stores "5M".
            if (!string.IsNullOrEmpty(this.ctxtBGTS.Text))
            {
                m_WarrantyPeriod = this.ctxtBGTS.Text + Idx2Type(this.clst1.SelectedIndex);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void CMWarrantyInput_Load(object sender, EventArgs e)
        {
            // Set first so a blank period still shows a unit.
            this.clst1.SelectedIndex = 0;
            if (!string.IsNullOrEmpty(m_WarrantyPeriod))
            {
                ConvertDay(m_WarrantyPeriod, ctxtBGTS, clst1);
            }

            if (m_Type == 2) cLabel1.Text = "销保天数";
        }

        private void ctxtBGTS_KeyPress(object sender, KeyPressEventArgs e)
        {
            string _s = "0123456789";
            // Character 8 is backspace, kept so digits can still be deleted.
            if (_s.IndexOf(e.KeyChar) < 0 && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMWarrantyInput));
            this.clst1 = new Priratec.Windows.Forms.CComboBox();
            this.ctxtBGTS = new Priratec.Windows.Forms.CTextBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cButtonXP2 = new Priratec.Windows.Forms.CButtonXP();
            this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.cButtonXP2);
            this.panButton.Controls.Add(this.cButtonXP1);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.clst1);
            this.panMain.Controls.Add(this.cLabel1);
            this.panMain.Controls.Add(this.ctxtBGTS);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // clst1
            // 
            this.clst1.FormattingEnabled = true;
            this.clst1.Items.AddRange(new object[] {
            resources.GetString("clst1.Items"),
            resources.GetString("clst1.Items1"),
            resources.GetString("clst1.Items2")});
            resources.ApplyResources(this.clst1, "clst1");
            this.clst1.Name = "clst1";
            // 
            // ctxtBGTS
            // 
            this.ctxtBGTS.BorderColor = System.Drawing.Color.Empty;
            this.ctxtBGTS.Enter2Tab = true;
            this.ctxtBGTS.FormatNullText = true;
            resources.ApplyResources(this.ctxtBGTS, "ctxtBGTS");
            this.ctxtBGTS.Name = "ctxtBGTS";
            this.ctxtBGTS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctxtBGTS_KeyPress);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP2, "cButtonXP2");
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            this.cButtonXP2.Click += new System.EventHandler(this.cButtonXP2_Click);
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // CMWarrantyInput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMWarrantyInput";
            this.Load += new System.EventHandler(this.CMWarrantyInput_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
