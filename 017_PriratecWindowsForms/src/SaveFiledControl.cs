/*
 * A settings row that edits one field: a show checkbox, a caption box, a three-item control-type
 * combo, a settings button and an optional extra checkbox. The caller loads it through InitValue,
 * calls ChkIsCanSave before saving, then reads the results back through the properties. CtrlType
 * is the combo's 1-based position as a string, and it decides what the button does. Type 1 opens a
 * dialog that edits DefValue, type 3 opens one that edits CtrlXML, and type 2 leaves the button
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
	public class SaveFiledControl : CUserControl
	{
		/// <summary>
		/// Created the first time type 3's button is clicked, then reused for later clicks.
		/// </summary>
		private INVSfieldQwSet _invSfieldQwSet;

		private INVSfieldDefSet _invSfieldDefSet;

		private IContainer components = null;

		private CPanel pnlMain;

		private TableLayoutPanel tableLayoutPanel1;

		private CLabel lblShowName;

		private CTextBox txtSaveFieldName;

		private CCheckBox chkSaveField;

		private CLabel lblCtrlType;

		private CComboBox cbCtrlType;

		private CButtonXP btnSet;

		private CCheckBox chkBt;

		/// <summary>
		/// Set only by InitValue and never shown on screen; it is handed back unchanged through
		/// FieldName.
		/// </summary>
		private string m_FieldName = "";

		/// <summary>
		/// Replaced only when a settings dialog returns OK; InitValue overwrites it.
		/// </summary>
		private string m_CtrlXML = "";

		private string m_DefValue = "";

		public string lblChkTitle
		{
			get
			{
				return chkSaveField.Text;
			}
			set
			{
				chkSaveField.Text = value;
			}
		}

		public string lblShowNameText
		{
			get
			{
				return lblShowName.Text;
			}
			set
			{
				lblShowName.Text = value;
			}
		}

		public string lblCtrlTypeText
		{
			get
			{
				return lblCtrlType.Text;
			}
			set
			{
				lblCtrlType.Text = value;
			}
		}

		public string FieldName
		{
			get
			{
				return m_FieldName;
			}
		}

		public bool chkSaveFildValue
		{
			get
			{
				return chkSaveField.Checked;
			}
			set
			{
				chkSaveField.Checked = value;
			}
		}

		public string SaveFiledNameValue
		{
			get
			{
				return txtSaveFieldName.Text.Trim();
			}
			set
			{
				txtSaveFieldName.Text = value;
			}
		}

		public bool chkBtValue
		{
			get
			{
				return chkBt.Checked;
			}
			set
			{
				chkBt.Checked = value;
			}
		}

		/// <summary>
		/// Index 2 gives "3". With no selection, index -1 gives "0", which matches no type.
		/// </summary>
		public string CtrlType
		{
			get
			{
				return Convert.ToString(cbCtrlType.SelectedIndex + 1);
			}
		}

		public string CtrlXML
		{
			get
			{
				return m_CtrlXML;
			}
		}

		public string DefValue
		{
			get
			{
				return m_DefValue;
			}
		}

		public SaveFiledControl(string pPgm)
		{
			PGM_Module = LicenseModule.BAR_SYS;
			PGM = pPgm;
			InitializeComponent();
		}

		/// <summary>
		/// The six-argument overload always hides chkBt, so it must run first. chkBt is only shown
		/// afterwards when asked; otherwise its Checked value is left as it was.
		/// </summary>
		public void InitValue(bool pIsShow, string pShowName, string pFieldName, string pCtrlType, string pCtrlXML, string pDefValue, bool pIsShowBt, bool pBtValue)
		{
			InitValue(pIsShow, pShowName, pFieldName, pCtrlType, pCtrlXML, pDefValue);
			if (pIsShowBt)
			{
				chkBt.Visible = true;
				chkBt.Checked = pBtValue;
			}
		}

		public void InitValue(bool pIsShow, string pShowName, string pFieldName, string pCtrlType, string pCtrlXML, string pDefValue)
		{
			chkSaveField.Checked = pIsShow;
			txtSaveFieldName.Text = pShowName;
			m_FieldName = pFieldName;
			// Results of zero or less fall back to type 1. Values above 3 would overflow the three
			// combo items.
			int ctrlType = CommonHelper.Convert2Int(pCtrlType);
			if (ctrlType <= 0)
			{
				ctrlType = 1;
			}
			// Raises SelectedIndexChanged when the index changes, which refreshes the button
			// through EnableBtn.
			cbCtrlType.SelectedIndex = ctrlType - 1;
			m_CtrlXML = pCtrlXML;
			m_DefValue = pDefValue;
			chkBt.Visible = false;
		}

		private void chkSaveField_CheckedChanged(object sender, EventArgs e)
		{
			CheckChange();
		}

		/// <summary>
		/// Setting Checked raises CheckedChanged only on a change, so callers may need to call this
		/// directly after loading.
		/// </summary>
		public void CheckChange()
		{
			if (chkSaveField.Checked)
			{
				txtSaveFieldName.Enabled = true;
				txtSaveFieldName.Focus();
			}
			else
			{
				txtSaveFieldName.Enabled = false;
			}
		}

		private void SaveFiledControl_Load(object sender, EventArgs e)
		{
			EnableBtn();
		}

		/// <summary>
		/// Stops at the first failure: it shows a message, focuses the offending control and
		/// returns false. An unchecked row always passes.
		/// </summary>
		public bool ChkIsCanSave()
		{
			if (chkSaveField.Checked && txtSaveFieldName.Text.Trim() == "")
			{
				CMessageBox.Show(chkSaveField.Text + " " + lblShowName.Text + ResourceHelper.ResourceManager["COMMON.HINT.NULL"]);
				txtSaveFieldName.Focus();
				return false;
			}
			if (chkSaveField.Checked && CtrlType == "3" && m_CtrlXML.Trim() == "")
			{
				CMessageBox.Show(chkSaveField.Text + " " + lblShowName.Text + ResourceHelper.ResourceManager["COMMON.HINT.SAVEFIELD_QWNULL"]);
				btnSet.Focus();
				return false;
			}
			return true;
		}

		private void EnableBtn()
		{
			if (CtrlType == "3" || CtrlType == "1")
			{
				btnSet.Enabled = true;
			}
			else
			{
				btnSet.Enabled = false;
			}
		}

		/// <summary>
		/// The dialog receives the current value so it edits it rather than starting blank; Cancel
		/// keeps the old value.
		/// </summary>
		private void btnSet_Click(object sender, EventArgs e)
		{
			if (CtrlType == "3")
			{
				if (_invSfieldQwSet == null)
				{
					_invSfieldQwSet = new INVSfieldQwSet();
				}
				_invSfieldQwSet.CtrlXML = m_CtrlXML;
				if (_invSfieldQwSet.ShowDialog() == DialogResult.OK)
				{
					m_CtrlXML = _invSfieldQwSet.CtrlXML;
				}
			}
			else if (CtrlType == "1")
			{
				if (_invSfieldDefSet == null)
				{
					_invSfieldDefSet = new INVSfieldDefSet();
				}
				_invSfieldDefSet.DefValue = m_DefValue;
				if (_invSfieldDefSet.ShowDialog() == DialogResult.OK)
				{
					m_DefValue = _invSfieldDefSet.DefValue;
				}
			}
		}

		private void cbCtrlType_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableBtn();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && _invSfieldQwSet != null)
			{
				_invSfieldQwSet.Dispose();
				_invSfieldQwSet = null;
			}
			if (disposing && _invSfieldDefSet != null)
			{
				_invSfieldDefSet.Dispose();
				_invSfieldDefSet = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Priratec.Windows.Forms.SaveFiledControl));
			this.pnlMain = new Priratec.Windows.Forms.CPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkSaveField = new Priratec.Windows.Forms.CCheckBox();
			this.lblShowName = new Priratec.Windows.Forms.CLabel();
			this.txtSaveFieldName = new Priratec.Windows.Forms.CTextBox();
			this.lblCtrlType = new Priratec.Windows.Forms.CLabel();
			this.cbCtrlType = new Priratec.Windows.Forms.CComboBox();
			this.btnSet = new Priratec.Windows.Forms.CButtonXP();
			this.chkBt = new Priratec.Windows.Forms.CCheckBox();
			this._dsShUsr.BeginInit();
			this.pnlMain.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
			this.pnlMain.Controls.Add(this.tableLayoutPanel1);
			this.pnlMain.Name = "pnlMain";
			componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.chkSaveField, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblShowName, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtSaveFieldName, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblCtrlType, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbCtrlType, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnSet, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkBt, 6, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.chkSaveField, "chkSaveField");
			this.chkSaveField.DataMember = "MF_DEF.MF_DEFTF_DEF.FLD_NULL";
			this.chkSaveField.Name = "chkSaveField";
			this.chkSaveField.UseCompatibleTextRendering = true;
			this.chkSaveField.UseVisualStyleBackColor = true;
			this.chkSaveField.CheckedChanged += new System.EventHandler(chkSaveField_CheckedChanged);
			componentResourceManager.ApplyResources(this.lblShowName, "lblShowName");
			this.lblShowName.BorderColor = System.Drawing.Color.Empty;
			this.lblShowName.Name = "lblShowName";
			this.lblShowName.UseCompatibleTextRendering = true;
			componentResourceManager.ApplyResources(this.txtSaveFieldName, "txtSaveFieldName");
			this.txtSaveFieldName.BorderColor = System.Drawing.Color.Empty;
			this.txtSaveFieldName.DataMember = "MF_FLD.REM";
			this.txtSaveFieldName.Enter2Tab = true;
			this.txtSaveFieldName.FormatNullText = true;
			this.txtSaveFieldName.Name = "txtSaveFieldName";
			componentResourceManager.ApplyResources(this.lblCtrlType, "lblCtrlType");
			this.lblCtrlType.BorderColor = System.Drawing.Color.Empty;
			this.lblCtrlType.Name = "lblCtrlType";
			this.lblCtrlType.UseCompatibleTextRendering = true;
			componentResourceManager.ApplyResources(this.cbCtrlType, "cbCtrlType");
			this.cbCtrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCtrlType.FormattingEnabled = true;
			this.cbCtrlType.Items.AddRange(new object[3]
			{
				componentResourceManager.GetString("cbCtrlType.Items"),
				componentResourceManager.GetString("cbCtrlType.Items1"),
				componentResourceManager.GetString("cbCtrlType.Items2")
			});
			this.cbCtrlType.Name = "cbCtrlType";
			this.cbCtrlType.SelectedIndexChanged += new System.EventHandler(cbCtrlType_SelectedIndexChanged);
			this.btnSet.AdjustImageLocation = new System.Drawing.Point(0, 0);
			componentResourceManager.ApplyResources(this.btnSet, "btnSet");
			this.btnSet.Name = "btnSet";
			this.btnSet.Click += new System.EventHandler(btnSet_Click);
			componentResourceManager.ApplyResources(this.chkBt, "chkBt");
			this.chkBt.Name = "chkBt";
			this.chkBt.UseCompatibleTextRendering = true;
			this.chkBt.UseVisualStyleBackColor = true;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			base.Controls.Add(this.pnlMain);
			componentResourceManager.ApplyResources(this, "$this");
			base.Name = "SaveFiledControl";
			base.Load += new System.EventHandler(SaveFiledControl_Load);
			this._dsShUsr.EndInit();
			this.pnlMain.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
