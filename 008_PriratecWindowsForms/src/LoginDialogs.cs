/*
 * The small windows around the login: what a login dialog asks the caller to do next
 * (ELoginAction), the start-up splash (CMInitialize), the company picker (CMComp), the choice of
 * installed languages (CMLanguageSelect) and the borderless full-screen host of the HR signing
 * screen (CMHRFullScreen).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 登錄畫面關閉後要做的事
    /// </summary>
    public enum ELoginAction
    {
        Exit,
        ChangeComp,
        ChangeMode
    }

    /// <summary>
    /// 啟動畫面
    /// </summary>
    public class CMInitialize : Form
    {
        public CMInitialize()
        {
            // The form is a fixed 400x120 borderless box, centred and kept off the taskbar, and
            // its only content is one label that fills it.
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Size = new Size(400, 120);
            this.BackColor = Color.FromArgb(21, 97, 173);
            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.ForeColor = Color.White;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Text = "ONLINE ERP ...";
            this.Controls.Add(lbl);
        }
    }

    /// <summary>
    /// 選擇帳套 (和部門群組). DataSource rows: COMPNO, NAME, DEP ("########" = the company row).
    /// Without a DataSource the list comes from SComp.rem GETCOMPLIST.
    /// </summary>
    public class CMComp : Form
    {
        /// <summary>
        /// This DEP value marks a company's own row, as opposed to a department row, in the source
        /// table.
        /// </summary>
        private const string CompRow = "########";
        private readonly ComboBox cbComp = new ComboBox();
        private readonly ComboBox cbDep = new ComboBox();

        public CMComp()
        {
            this.Text = "帐套";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(320, 120);
            cbComp.DropDownStyle = cbDep.DropDownStyle = ComboBoxStyle.DropDownList;
            cbComp.SetBounds(12, 12, 296, 24);
            cbDep.SetBounds(12, 44, 296, 24);
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(152, 84, 75, 26);
            btnCancel.SetBounds(233, 84, 75, 26);
            // Without the department box the dialog shrinks; the buttons keep to its bottom edge.
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // The handler runs when OK is clicked, before ShowDialog returns, so the caller can
            // read CompNo and Dep afterwards; Cancel or an empty selection leaves both as they
            // were.
            btnOK.Click += (s, e) =>
            {
                if (cbComp.SelectedValue != null)
                    CompNo = cbComp.SelectedValue.ToString();
                // When the source has no DEP column, the department box never gets a data source,
                // so SelectedValue stays null and Dep is kept even in group mode.
                if (IsGroupMode && cbDep.SelectedValue != null)
                    Dep = cbDep.SelectedValue.ToString();
            };
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { cbComp, cbDep, btnOK, btnCancel });
        }

        public bool IsGroupMode { get; set; }
        public string CompNo { get; set; }
        public string Dep { get; set; }
        public PriratecDataSet DataSource { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without a supplied DataSource the list is fetched from the server; LOGINID is set to
            // "SkipLoginCheck" before the call and is not put back here.
            if (DataSource == null)
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["GETCOMPLIST"] = null;
                LoginUserHelper.LOGINID = "SkipLoginCheck";
                DataSource = CDataSetDataManager.GetDataSet("SComp.rem", param);
            }
            // Only the first table is read, so DataSource must contain at least one table.
            DataTable src = DataSource.Tables[0];
            // With a DEP column, only company rows enter the company list: rows 01/A/######## and
            // 01/Sales/S1 give the single entry "01-A". Without that column, every row counts as a
            // company.
            bool hasDep = src.Columns.Contains("DEP");
            DataTable comps = new DataTable();
            comps.Columns.Add("COMPNO");
            comps.Columns.Add("NAME");
            foreach (DataRow dr in src.Rows)
            {
                if (hasDep && dr["DEP"].ToString() != CompRow)
                    continue;
                comps.Rows.Add(dr["COMPNO"], dr["COMPNO"] + "-" + dr["NAME"]);
            }
            cbComp.DataSource = comps;
            cbComp.ValueMember = "COMPNO";
            cbComp.DisplayMember = "NAME";
            // A CompNo set before the dialog is shown becomes the initial selection.
            if (!string.IsNullOrEmpty(CompNo))
                cbComp.SelectedValue = CompNo;
            // The department box shows only in group mode with a DEP column; otherwise the form is
            // cut to 88 high and the bottom-anchored buttons move up with its edge.
            cbDep.Visible = IsGroupMode && hasDep;
            if (cbDep.Visible)
            {
                // The handler is attached after binding and preselection, so those changes do not
                // fire it; the direct call fills the box for the initial company.
                cbComp.SelectedIndexChanged += (s, ev) => LoadDep(src);
                LoadDep(src);
            }
            else
                this.ClientSize = new Size(320, 88);
        }

        /// <summary>
        /// Lists every row of the selected company, including its company row. With the rows above,
        /// the company row shows as "01-A" with value ######## and department S1 shows as
        /// "01/S1-Sales", so choosing the company row returns the marker as Dep.
        /// </summary>
        private void LoadDep(DataTable src)
        {
            DataTable deps = new DataTable();
            deps.Columns.Add("DEP");
            deps.Columns.Add("NAME");
            string comp = Convert.ToString(cbComp.SelectedValue);
            foreach (DataRow dr in src.Rows)
            {
                if (dr["COMPNO"].ToString() != comp)
                    continue;
                string dep = dr["DEP"].ToString();
                deps.Rows.Add(dep, comp + (dep == CompRow ? "" : "/" + dep) + "-" + dr["NAME"]);
            }
            cbDep.DataSource = deps;
            cbDep.ValueMember = "DEP";
            cbDep.DisplayMember = "NAME";
            // The stored Dep is applied again each time the company changes.
            if (!string.IsNullOrEmpty(Dep))
                cbDep.SelectedValue = Dep;
        }
    }

    /// <summary>
    /// 選擇要安裝的語言: every language of {SystemAddress}UserControls/SupportLanguage.xml, the ones
    /// in SelectLanguage ticked; OK returns the ticked ones.
    /// </summary>
    public class CMLanguageSelect : Form
    {
        private readonly CheckedListBox clbLang = new CheckedListBox();

        public CMLanguageSelect()
        {
            this.Text = "Language";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(280, 240);
            clbLang.SetBounds(12, 12, 256, 180);
            clbLang.CheckOnClick = true;
            // Items are KeyValuePairs of language key and caption; DisplayMember shows the
            // caption, while the key is what OK returns.
            clbLang.DisplayMember = "Value";
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(112, 204, 75, 26);
            btnCancel.SetBounds(193, 204, 75, 26);
            // SelectLanguage is rebuilt from the checked keys, in list order, only on OK; Cancel
            // leaves whatever list was passed in, which may be null.
            btnOK.Click += (s, e) =>
            {
                SelectLanguage = new List<string>();
                foreach (KeyValuePair<string, string> kvp in clbLang.CheckedItems)
                    SelectLanguage.Add(kvp.Key);
            };
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { clbLang, btnOK, btnCancel });
        }

        public List<string> SelectLanguage { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            XmlDocument xml = new XmlDocument();
            // The path is plain string concatenation, so the SystemAddress setting needs its
            // trailing separator.
            xml.Load(ConfigHelper.AppSettings["SystemAddress"] + "UserControls/SupportLanguage.xml");
            XmlNode root = xml.SelectSingleNode("SupportLanguage");
            // Without a SupportLanguage root element the list stays empty.
            if (root == null)
                return;
            foreach (XmlNode l in root.ChildNodes)
            {
                // Comments and text nodes are skipped; each element's name is the language key.
                if (l.NodeType != XmlNodeType.Element)
                    continue;
                // The Caption attribute is the text shown when present; otherwise the element name
                // is shown.
                string caption = l.Attributes["Caption"] != null ? l.Attributes["Caption"].Value : l.Name;
                // A language starts ticked when SelectLanguage already holds its key, compared
                // case-sensitively.
                clbLang.Items.Add(new KeyValuePair<string, string>(l.Name, caption),
                    SelectLanguage != null && SelectLanguage.Contains(l.Name));
            }
        }
    }

    /// <summary>
    /// 人事簽核全螢幕: a borderless maximised window the caller fills with the signing screen.
    /// </summary>
    public class CMHRFullScreen : Form
    {
        public CMHRFullScreen()
        {
            // No border plus the maximised state make the window fill the screen, and the caller
            // supplies its content.
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
