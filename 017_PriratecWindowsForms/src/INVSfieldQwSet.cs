/*
 * Edits a lookup-control definition that is held as an XML string. The caller sets CtrlXML before
 * showing the form. The Load handler parses that string into the text boxes and the locate-type
 * combo. OK writes the fields back into CtrlXML and returns DialogResult.OK. The test button sends
 * the SQL text to a remoting query service and reports only whether the call succeeded. Cancel
 * closes the form without touching CtrlXML.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms;
    using Priratec.Windows.Forms.Helpers;

    public class INVSfieldQwSet : CMForm
    {
        private IContainer components;
        private CGroupBox groupBox1;
        private CPanel cPanel1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CTextBox txtQWDisplayField;
        private CLabel cLabel20;
        private CComboBox cbQWLocateType;
        private CLabel cLabel15;
        private CTextBox txtQWLocateField;
        private CLabel cLabel9;
        private CButtonXP btnSqlTest;
        private CTextBox txtQWSqlContent;
        private CLabel lblQWSql;
        private CTextBox txtQWReturnField;
        private CTextBox txtQWSelectField;
        private CTextBox txtQWTableName;
        private CLabel cLabel8;
        private CLabel lblQWReturnField;
        private CLabel cLabel6;
        /// <summary>
        /// Starts empty, so a form shown without setting CtrlXML opens with blank text boxes.
        /// </summary>
        private string m_CtrlXML = "";

        public INVSfieldQwSet()
        {
            this.InitializeComponent();
        }

        public string CtrlXML
        {
            get { return this.m_CtrlXML; }
            set { this.m_CtrlXML = value; }
        }

        private void BarFileIn_Load(object sender, EventArgs e)
        {
            this.SetCtrlXML(CtrlXML);
            // On a modal form any value other than None closes it, so the result is held at None
            // until OK is pressed.
            DialogResult = System.Windows.Forms.DialogResult.None;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CtrlXML = this.GetCtrlXMl();
            // CtrlXML is assigned before DialogResult closes the dialog, so the caller can read
            // the new XML once ShowDialog returns.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void SetCtrlXML(string xml)
        {
            // Null or empty input clears the six text boxes but leaves the combo selection as it
            // is.
            if (string.IsNullOrEmpty(xml))
            {
                this.txtQWTableName.Text = "";
                this.txtQWSelectField.Text = "";
                txtQWReturnField.Text = "";
                this.txtQWDisplayField.Text = "";
                this.txtQWSqlContent.Text = "";
                this.txtQWLocateField.Text = "";
                return;
            }

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xml);

            XmlNode rootNode = xmlDocument.FirstChild;
            string cType = rootNode.Attributes["Type"].Value;

            // The element name is searched across the whole document and must match the spelling
            // GetCtrlXMl writes, or nothing is read back.
            XmlNode attributesNode = rootNode.SelectSingleNode("//Atrributes");
            foreach (XmlNode itemNode in attributesNode.ChildNodes)
            {
                // Each child must carry Name and Value attributes. Unknown names are skipped, and
                // a repeated name overwrites the earlier value.
                string name = itemNode.Attributes["Name"].Value;
                string value = itemNode.Attributes["Value"].Value;

                if (name == "TableName")
                {
                    this.txtQWTableName.Text = value;
                    continue;
                }

                if (name == "SelectField")
                {
                    this.txtQWSelectField.Text = value;
                    continue;
                }

                if (name == "ReturnField")
                {
                    this.txtQWReturnField.Text = value;
                    continue;
                }

                if (name == "DisplayField")
                {
                    this.txtQWDisplayField.Text = value;
                    continue;
                }

                if (name == "LocateField")
                {
                    this.txtQWLocateField.Text = value;
                    continue;
                }

                if (name == "LocateType")
                {
                    // Any value other than "Date" selects index 1, which GetCtrlXMl writes back as
                    // "String".
                    if (value == "Date")
                        this.cbQWLocateType.SelectedIndex = 0;
                    else
                        this.cbQWLocateType.SelectedIndex = 1;
                    continue;
                }

                // Both names fill the same box, but GetCtrlXMl always saves it as SqlContent.
                // LoadXml has already decoded one layer of entities, so a stored "&amp;lt;"
                // arrives here as "&lt;" and is turned into "<".
                if (name == "SqlContent" || name=="RowFilter")
                {
                    this.txtQWSqlContent.Text = value.Replace("&lt;", "<").Replace("&gt;",">");
                    continue;
                }
            }
        }

        private string GetCtrlXMl()
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            {
                // The XML is built as plain text, so every user value must pass through EscapeAttr
                // to keep the attributes well formed.
                sw.Write("<DefineControl Type=\"TextBox4Button\" > ");
                sw.WriteLine("<Atrributes>");

                sw.WriteLine("<Add Name=\"TableName\" Value=\"" + EscapeAttr(this.txtQWTableName.Text) + "\" />");
                sw.WriteLine("<Add Name=\"SelectField\" Value=\"" + EscapeAttr(this.txtQWSelectField.Text) + "\" />");
                sw.WriteLine("<Add Name=\"ReturnField\" Value=\"" + EscapeAttr(this.txtQWReturnField.Text) + "\" />");
                sw.WriteLine("<Add Name=\"DisplayField\" Value=\"" + EscapeAttr(this.txtQWDisplayField.Text) + "\" />");
                sw.WriteLine("<Add Name=\"LocateField\" Value=\"" + EscapeAttr(this.txtQWLocateField.Text) + "\" />");

                // A SelectedIndex of -1, meaning nothing is selected, also falls through to
                // "String".
                if (this.cbQWLocateType.SelectedIndex == 0)
                    sw.WriteLine("<Add Name=\"LocateType\" Value=\"Date\" />");
                else
                    sw.WriteLine("<Add Name=\"LocateType\" Value=\"String\" />");
                string sql = this.txtQWSqlContent.Text;
                sql = EscapeAttr(sql);
                sw.WriteLine("<Add Name=\"SqlContent\" Value=\"" + sql + "\" />");
                sw.WriteLine("</Atrributes>");

                sw.WriteLine("</DefineControl>");

            }

            return sb.ToString();
        }

        /// <summary>
        /// The "&amp;" is replaced first so that the entities added afterwards are not escaped
        /// again. For example, a&lt;b &amp; "c" becomes a&amp;lt;b &amp;amp; &amp;quot;c&amp;quot;.
        /// Null becomes an empty string.
        /// </summary>
        private static string EscapeAttr(string s)
        {
            return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSqlTest_Click(object sender, EventArgs e)
        {
            try
            {
                String sqlStr = CKeyHelper.ChangeToNull(txtQWSqlContent.Text);
                if (this.txtQWLocateField.Text != "")
                {
                    // With a locate field, the SQL becomes a subquery filtered on that field. For
                    // example, SELECT id FROM t with field name gives SELECT * FROM (SELECT id
                    // FROM t) tab1 WHERE name=''.
                    sqlStr = String.Format("SELECT * FROM ({0}) tab1 WHERE {1}=''", sqlStr, this.txtQWLocateField.Text);
                }
                Dictionary<string, object> parLit = new Dictionary<string, object>();
                parLit.Add("SQLSTRING", sqlStr);
                // The returned data set is discarded. Whether this call throws decides which
                // message is shown.
                CDataSetDataManager.GetDataSet("Query_Service.rem", parLit);
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.RUNSQL_SUCC"]);
            }
            catch (Exception ex)
            {
                CMessageBox.ShowDetail(ResourceHelper.ResourceManager["COMMON.HINT.RUNSQL_FAIL"], ex.Message);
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
        /// Sizes, texts and the two combo items come from the form's resources. The items must stay
        /// in order with Date first, because index 0 is read and written as Date. Load, OK, Cancel
        /// and the test button are wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(INVSfieldQwSet));
            this.cPanel1 = new CPanel();
            this.groupBox1 = new CGroupBox();
            this.txtQWDisplayField = new CTextBox();
            this.cbQWLocateType = new CComboBox();
            this.txtQWLocateField = new CTextBox();
            this.cLabel9 = new CLabel();
            this.btnSqlTest = new CButtonXP();
            this.txtQWSqlContent = new CTextBox();
            this.lblQWSql = new CLabel();
            this.txtQWReturnField = new CTextBox();
            this.txtQWSelectField = new CTextBox();
            this.txtQWTableName = new CTextBox();
            this.cLabel8 = new CLabel();
            this.lblQWReturnField = new CLabel();
            this.cLabel6 = new CLabel();
            this.cLabel15 = new CLabel();
            this.cLabel20 = new CLabel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel1.Controls.Add(this.groupBox1);
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            this.groupBox1.Controls.Add(this.txtQWDisplayField);
            this.groupBox1.Controls.Add(this.cbQWLocateType);
            this.groupBox1.Controls.Add(this.txtQWLocateField);
            this.groupBox1.Controls.Add(this.cLabel9);
            this.groupBox1.Controls.Add(this.btnSqlTest);
            this.groupBox1.Controls.Add(this.txtQWSqlContent);
            this.groupBox1.Controls.Add(this.lblQWSql);
            this.groupBox1.Controls.Add(this.txtQWReturnField);
            this.groupBox1.Controls.Add(this.txtQWSelectField);
            this.groupBox1.Controls.Add(this.txtQWTableName);
            this.groupBox1.Controls.Add(this.cLabel8);
            this.groupBox1.Controls.Add(this.lblQWReturnField);
            this.groupBox1.Controls.Add(this.cLabel6);
            this.groupBox1.Controls.Add(this.cLabel15);
            this.groupBox1.Controls.Add(this.cLabel20);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.txtQWDisplayField.BorderColor = Color.Empty;
            this.txtQWDisplayField.Enter2Tab = true;
            resources.ApplyResources(this.txtQWDisplayField, "txtQWDisplayField");
            this.txtQWDisplayField.FormatNullText = true;
            this.txtQWDisplayField.Name = "txtQWDisplayField";
            this.cbQWLocateType.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbQWLocateType, "cbQWLocateType");
            this.cbQWLocateType.FormattingEnabled = true;
            this.cbQWLocateType.Items.AddRange(new object[] { resources.GetString("cbQWLocateType.Items"), resources.GetString("cbQWLocateType.Items1") });
            this.cbQWLocateType.Name = "cbQWLocateType";
            this.txtQWLocateField.BorderColor = Color.Empty;
            this.txtQWLocateField.Enter2Tab = true;
            resources.ApplyResources(this.txtQWLocateField, "txtQWLocateField");
            this.txtQWLocateField.FormatNullText = true;
            this.txtQWLocateField.Name = "txtQWLocateField";
            this.cLabel9.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            this.btnSqlTest.AdjustImageLocation = new Point(0, 0);
            this.btnSqlTest.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.btnSqlTest, "btnSqlTest");
            this.btnSqlTest.Name = "btnSqlTest";
            this.btnSqlTest.UseVisualStyleBackColor = true;
            this.btnSqlTest.Click += this.btnSqlTest_Click;
            this.txtQWSqlContent.BorderColor = Color.Empty;
            this.txtQWSqlContent.Enter2Tab = true;
            resources.ApplyResources(this.txtQWSqlContent, "txtQWSqlContent");
            this.txtQWSqlContent.FormatNullText = true;
            this.txtQWSqlContent.Name = "txtQWSqlContent";
            this.lblQWSql.BorderColor = Color.Empty;
            resources.ApplyResources(this.lblQWSql, "lblQWSql");
            this.lblQWSql.Name = "lblQWSql";
            this.lblQWSql.UseCompatibleTextRendering = true;
            this.txtQWReturnField.BorderColor = Color.Empty;
            this.txtQWReturnField.Enter2Tab = true;
            resources.ApplyResources(this.txtQWReturnField, "txtQWReturnField");
            this.txtQWReturnField.FormatNullText = true;
            this.txtQWReturnField.Name = "txtQWReturnField";
            this.txtQWReturnField.UseMultilineForm = true;
            this.txtQWSelectField.BorderColor = Color.Empty;
            this.txtQWSelectField.Enter2Tab = true;
            resources.ApplyResources(this.txtQWSelectField, "txtQWSelectField");
            this.txtQWSelectField.FormatNullText = true;
            this.txtQWSelectField.Name = "txtQWSelectField";
            this.txtQWTableName.BorderColor = Color.Empty;
            this.txtQWTableName.Enter2Tab = true;
            resources.ApplyResources(this.txtQWTableName, "txtQWTableName");
            this.txtQWTableName.FormatNullText = true;
            this.txtQWTableName.Name = "txtQWTableName";
            this.cLabel8.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            this.lblQWReturnField.BorderColor = Color.Empty;
            resources.ApplyResources(this.lblQWReturnField, "lblQWReturnField");
            this.lblQWReturnField.Name = "lblQWReturnField";
            this.lblQWReturnField.UseCompatibleTextRendering = true;
            this.cLabel6.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            this.cLabel15.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            this.cLabel20.BorderColor = Color.Empty;
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += this.btnClose_Click;
            this.btnOK.AdjustImageLocation = new Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Office2007;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += this.btnOK_Click;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.cPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "INVSfieldQwSet";
            this.Load += this.BarFileIn_Load;
            this.cPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
