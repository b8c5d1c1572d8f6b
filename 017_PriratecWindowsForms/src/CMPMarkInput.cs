/*
 * Builds a dialog that splits a product's packed mark string into one labelled text box per PMARK
 * row, checks each edited piece against the description tables, and packs the pieces back into one
 * string. CreatePMark reads the PMARK rows in ITM order and places a label and a text box for
 * each. It also fills m_Control, which Validate later walks in the same ITM order to rebuild the
 * mark. Enter, FormatString and Leave handlers on each box choose PMARK_DSC, PMARK_DSC1 or
 * PMARK_DSC2 from its QueryWinID, and depend on m_PrdNo and m_PrdIdx being set first.
 * TableLayoutPanel lets a host form take the generated label and box pairs out of this dialog and
 * put them into its own grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Web;
using System.Collections.Generic;
using System.Data.SqlClient;

using Priratec.Common.Utility;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Callers set PrdNo and PrdMark before showing the dialog and read PrdMark back after an OK
    /// result; the base form supplies panButton and panMain.
    /// </summary>
    public class CMPMarkInput : Priratec.Windows.Forms.CDialogForm
    {
        /// <summary>
        /// IDX1 of the PRDT row for m_PrdNo; it stays null when PrdNo is empty or has no PRDT row,
        /// and it keys every PMARK_DSC2 lookup.
        /// </summary>
        private string m_PrdIdx=null;

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel pnlLable;
        private CPanel pnlTextBox;
        private CButtonXP btnCancel;
        private CButtonXP btnEnter;

        /// <summary>
        /// Packed mark: fixed-width pieces in PMARK ITM order, each SIZE characters wide;
        /// CreatePMark reads it to prefill the boxes and Validate overwrites it.
        /// </summary>
        public string PrdMark
        {
            set { m_PrdMark = value; }
            get { return m_PrdMark; }
        }
        string m_PrdMark = null;

        /// <summary>
        /// Product number; it keys the PRDT lookup and the PMARK_DSC1 lookups and filters.
        /// </summary>
        public string PrdNo
        {
            set { m_PrdNo = value; }
            get { return m_PrdNo; }
        }
        string m_PrdNo = null;

        #region 构造函数
        public CMPMarkInput()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value stays inside a quoted literal in the Select and
        /// SQLWhere filters built below; null passes through as null, which string concatenation
        /// then treats as empty.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs on Load: resolves the product's IDX1, then builds the fields.
        /// </summary>
        private void CMPMarkInput_Load(object sender, EventArgs e)
        {
            // An empty PrdNo shows a hint and sets Abort, yet CreatePMark below still runs in both
            // branches.
            if (!string.IsNullOrEmpty(m_PrdNo))
            {
                DataRow Prd =new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { m_PrdNo });
                if (Prd != null)
                {
                    m_PrdIdx = Prd["IDX1"].ToString();
                }
            }
            else
            {
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["RCID=COMMON.HINT.PRDNOFIRST"]);
                DialogResult = DialogResult.Abort;
            }

            CreatePMark();
        }

        /// <summary>
        /// Creates the field controls only when both PMarkHelper switches return true; otherwise
        /// the panels stay empty and m_Control keeps its old entries.
        /// </summary>
        private void CreatePMark()
        {
            if (PMarkHelper.RunBySubsection() && PMarkHelper.RunByPMark())
            {
                CLabel lbl;
                CTextBox4Button txtMark;
                // lposY is the top of the current row, distH the row step, and y the read offset
                // into m_PrdMark.
                int lposY = 15, distH=21, y = 0;
                // An empty filter selects every PMARK row, and sorting by ITM fixes the order that
                // Validate must repeat when it packs the string.
                DataRow[] dr = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                // Cleared so that m_Control maps only the fields built in this pass.
                m_Control.Clear();
                for (int i = 0; i < dr.Length; i++)
                {
                    lbl = new CLabel();
                    lbl.Name = "lblPMark" + i.ToString();
                    lbl.Text = dr[i]["DSC"].ToString();
                    lbl.AutoSize = false;
                    lbl.Size = new System.Drawing.Size(pnlLable.Width - 3, 24);
                    lbl.Location = new System.Drawing.Point(0, lposY);
                    lbl.TextAlign = ContentAlignment.MiddleRight;

                    txtMark = new CTextBox4Button();
                    txtMark.Name = "txtPMark" + i.ToString();
                    txtMark.Size = new System.Drawing.Size(120, 20);
                    txtMark.Location = new System.Drawing.Point(0, lposY);
                    txtMark.Tag = dr[i]["FLDNAME"].ToString();
                    // Takes a piece only when the whole SIZE-wide slice fits: with a mark of
                    // length 5, a SIZE 3 field reads Substring(0,3) and y becomes 3; a following
                    // SIZE 3 field fails (5 > 5 is false) and stays empty without moving y, so a
                    // later SIZE 2 field would still read Substring(3,2).
                    if (m_PrdMark.Length > (y + Convert.ToInt32(dr[i]["SIZE"]) - 1))
                    {
                        txtMark.Text = m_PrdMark.Substring(y, Convert.ToInt32(dr[i]["SIZE"]));
                        y += Convert.ToInt32(dr[i]["SIZE"]);
                    }
                    #region Enter/FormatString/Leave事件
                    txtMark.Enter += new EventHandler(PMarkTextBox_Enter);
                    txtMark.FormatString += new ConvertEventHandler(PMarkTextBox_FormatString);
                    txtMark.Leave += new EventHandler(_textBox_Leave);
                    #endregion

                    #region QueryWinID注册
                    // TYPE 1 uses PMARK_DSC1 (per product number), TYPE 2 and 3 use PMARK_DSC2
                    // (per IDX1), and any other value uses PMARK_DSC (per field only).
                    if (dr[i]["TYPE"].ToString() == "1")
                        txtMark.QueryWinID = "PMARK_DSC1";
                    else if (dr[i]["TYPE"].ToString() == "2")
                        txtMark.QueryWinID = "PMARK_DSC2";
                    else if (dr[i]["TYPE"].ToString() == "3")
                        txtMark.QueryWinID = "PMARK_DSC2";
                    else
                        txtMark.QueryWinID = "PMARK_DSC";
                    #endregion

                    pnlLable.Controls.Add(lbl);
                    pnlTextBox.Controls.Add(txtMark);
                    // Keyed by FLDNAME, so Validate can find each box; a second PMARK row with the
                    // same FLDNAME would make Dictionary.Add throw.
                    m_Control.Add(dr[i]["FLDNAME"].ToString(), txtMark);
                    lposY += distH;
                }
                // Height grows 20 pixels per field on top of 88 for the fixed parts of the form.
                this.Size = new Size(this.Width, dr.Length * 20 + 88);
            }
        }

        /// <summary>
        /// Rebuilds the fields for another product, starting from an empty mark so that no box is
        /// prefilled; nothing is built when PrdNo is empty.
        /// </summary>
        private void CreatePMark(string PrdNo)
        {
            this.PrdNo = PrdNo;
            m_PrdMark = "";
            if (!string.IsNullOrEmpty(m_PrdNo))
            {
                DataRow Prd = new DataAssistant().LocalDataAssistant("PRDT").Find(new object[] { m_PrdNo });
                if (Prd != null)
                {
                    m_PrdIdx = Prd["IDX1"].ToString();
                }
                CreatePMark();
            }
        }

        /// <summary>
        /// Moves the generated label and box pairs into a host TableLayoutPanel, starting at the
        /// cell of start, and first removes the controls in aryRemove.
        /// </summary>
        public void TableLayoutPanel(TableLayoutPanel tlp, bool isVerticalGrowth, Control start, Control[] aryRemove,string PrdNo)
        {
            #region 調整版型佈局
            // Runs only when the product changes, so calling it again with the same number leaves
            // the grid as it is.
            if (this.PrdNo != PrdNo)
            {
                CreatePMark(PrdNo);

                TableLayoutPanelCellPosition tlpCellPosition;
                // Hidden while cells are rearranged and shown again at the end.
                tlp.Visible = false;

                // Anchor cell: labels go into this column and text boxes into the next, one row
                // per field.
                tlpCellPosition = tlp.GetCellPosition(start);
                for (int i = 0; i < aryRemove.Length; i++)
                {
                    tlp.Controls.Remove(aryRemove[i]);

                    // For vertical growth, also detaches whatever sits in the two columns of each
                    // row being cleared, row i below the anchor.
                    if (isVerticalGrowth)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            Control cNull = tlp.GetControlFromPosition(tlpCellPosition.Column + j, tlpCellPosition.Row + i);
                            if (cNull != null) cNull.Parent = null;
                        }
                    }
                }

                // Label names end in the same index as their boxes, so swapping the prefix
                // (lblPMark3 to txtPMark3) finds the partner box.
                for (int i = 0; i < pnlLable.Controls.Count; i++)
                {
                    Control c = pnlLable.Controls[i] as Control;
                    string key = c.Name.Replace("lblPMark", "txtPMark");

                    Control[] ax = this.pnlTextBox.Controls.Find(key, false);
                    foreach (Control item in ax)
                    {
                        CTextBox4Button Data = item as CTextBox4Button;
                        if (Data != null)
                        {
                            // Setting Parent to null removes the label from pnlLable.Controls, so
                            // i-- keeps the index on the label that moved into this slot.
                            c.Parent = Data.Parent = null;
                            i--;

                            c.Visible = Data.Visible = true;
                            c.Location = Data.Location = new System.Drawing.Point(0, 0);
                            c.AutoSize = Data.AutoSize = false;
                            c.Margin = Data.Margin = new Padding(3, 1, 3, 0);
                            c.Height = Data.Height = 23;
                            // The box takes the label's tab index.
                            Data.TabIndex = c.TabIndex;

                            // When isVerticalGrowth is false, the pair is still detached and
                            // restyled but is not added to tlp.
                            if (isVerticalGrowth)
                            {
                                c.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                                Data.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                tlp.Controls.Add(c, tlpCellPosition.Column, tlpCellPosition.Row);
                                tlp.Controls.Add(Data, tlpCellPosition.Column + 1, tlpCellPosition.Row);
                                tlpCellPosition.Row += 1;
                            }
                        }
                    }
                }
                tlp.Visible = true;
            }
            #endregion
        }

        /// <summary>
        /// Called with a null argument after a changed, non-empty value passes every check in
        /// _textBox_Leave.
        /// </summary>
        public Func<object,object> _textBox_Leave_CallBack
        {
            set;
            get;
        }

        /// <summary>
        /// Checks an edited piece when focus leaves its box; any rejection shows a message and puts
        /// OldText back.
        /// </summary>
        private void _textBox_Leave(object sender, EventArgs e)
        {
            #region 检查栏位值
            CTextBox4Button text = (sender as CTextBox4Button);
            // Unchanged or empty values skip every check and the callback.
            if (text.Text != text.OldText && !string.IsNullOrEmpty(text.Text))
            {
                string fldName = text.Tag.ToString();
                // Tag holds the field's FLDNAME, set in CreatePMark.
                System.Data.DataRow[] drPMark = new DataAssistant().LocalDataAssistant("PMARK").Select(" FLDNAME='" + SqlQuote(fldName) + "'");
                if (drPMark == null || drPMark.Length == 0)
                {
                    CMessageBox.Show(CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST1"));// "条码字码不存在条码设定档");
                    text.Text = text.OldText;
                    return;
                }
                // Convert.ToUInt16 throws for a SIZE below 0 or above 65535. With SIZE 4, a value
                // not found in the description table fails when longer than 4 ("12345"), and fails
                // when shorter ("12") only if CHKST is "Y"; NEEDCHK "Y" then rejects every such
                // value, whatever its length.
                int size = Convert.ToUInt16(drPMark[0]["SIZE"]);
                string chkst = drPMark[0]["CHKST"].ToString();

                // DSC1 codes are matched on value, field and product number.
                if (text.QueryWinID == "PMARK_DSC1")
                {
                    System.Data.DataRow dr = new DataAssistant().LocalDataAssistant("PMARK_DSC1").Find(new object[] { text.Text, fldName, m_PrdNo });
                    /// 如果此栏位不存在于条码描述档
                    if (dr == null || !dr.Table.Columns.Contains("DSC"))
                    {
                        /// 检查条码内容是否大于设定长度
                        if ((text.Text.Length > size || (chkst == "Y" && text.Text.Length < size)))
                        {
                            CMessageBox.Show(string.Format(Priratec.Global.ResourceHelper.ResourceManager["INV.BAR_ROLE.E_PMARKLESSPMARKSIZE"], size));
                            text.Text = text.OldText;
                            return;
                        }

                        ///需要检查描述档时,如果此栏位不存在于条码描述档,显示提示讯息
                        if (drPMark[0]["NEEDCHK"].ToString() == "Y")
                        {
                            CMessageBox.Show(CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST1"));// "条码字码不存在条码设定档");
                            text.Text = text.OldText;
                            return;
                        }
                    }
                }
                else if (text.QueryWinID == "PMARK_DSC2")
                {
                    System.Data.DataRow dr = null;
                    string tmpIDX1 = m_PrdIdx;
                    System.Data.DataRow[] drPMARK_DSC2 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select(" FLDNAME='" + SqlQuote(fldName) + "' and IDX1='" + SqlQuote(m_PrdIdx) + "'");
                    // For TYPE 3, walks up the INDX category tree until PMARK_DSC2 has rows for
                    // this field, e.g. product IDX1 A has no rows, INDX gives A's IDX_UP as B, and
                    // B is searched next.
                    if (drPMark != null && drPMark.Length > 0 && drPMark[0]["TYPE"].ToString() == "3")
                    {
                        // Ends when rows are found or the IDX1 becomes empty; an IDX1 with no INDX
                        // row counts as empty.
                        while (drPMARK_DSC2.Length < 1)
                        {
                            System.Data.DataRow drINDX = new DataAssistant().LocalDataAssistant("INDX").Find(new object[] { tmpIDX1 });
                            if (drINDX != null)
                                tmpIDX1 = drINDX["IDX_UP"].ToString();
                            else
                                tmpIDX1 = "";
                            drPMARK_DSC2 = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select(" FLDNAME='" + SqlQuote(fldName) + "' and IDX1='" + SqlQuote(tmpIDX1) + "'");
                            if (string.IsNullOrEmpty(tmpIDX1)) break;
                        }

                        // The value is looked up only under the ancestor IDX1 that has rows; if
                        // none was found, dr stays null and the length and NEEDCHK checks decide.
                        if (drPMARK_DSC2.Length > 0)
                            dr = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(new object[] { text.Text, fldName, tmpIDX1 });

                    }
                    else
                    {
                        // TYPE 2 is matched under the product's own IDX1, with no walk up the
                        // tree.
                        dr = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(new object[] { text.Text, fldName, m_PrdIdx });
                    }

                    /// 如果此栏位不存在于条码描述档
                    if (dr == null || !dr.Table.Columns.Contains("DSC"))
                    {
                        /// 检查条码内容是否大于设定长度
                        if ((text.Text.Length > size || (chkst == "Y" && text.Text.Length < size)))
                        {
                            CMessageBox.Show(string.Format(Priratec.Global.ResourceHelper.ResourceManager["INV.BAR_ROLE.E_PMARKLESSPMARKSIZE"], size));
                            text.Text = text.OldText;
                            return;
                        }

                        ///需要检查描述档时,如果此栏位不存在于条码描述档,显示提示讯息
                        if (drPMark[0]["NEEDCHK"].ToString() == "Y")
                        {
                            CMessageBox.Show(CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST1"));// "条码字码不存在条码设定档");
                            text.Text = text.OldText;
                            return;
                        }
                    }

                }
                else
                {
                    DataRow dr = new DataAssistant().LocalDataAssistant("PMARK_DSC").Find(new object[] { text.Text, fldName });

                    /// 如果此栏位不存在于条码描述档
                    if (dr == null || !dr.Table.Columns.Contains("DSC"))
                    {
                        /// 检查条码内容是否大于设定长度
                        if ((text.Text.Length > size || (chkst == "Y" && text.Text.Length < size)))
                        {
                            CMessageBox.Show(string.Format(Priratec.Global.ResourceHelper.ResourceManager["INV.BAR_ROLE.E_PMARKLESSPMARKSIZE"], size));
                            text.Text = text.OldText;
                            return;
                        }

                        ///需要检查描述档时,如果此栏位不存在于条码描述档,显示提示讯息
                        if (drPMark[0]["NEEDCHK"].ToString() == "Y")
                        {
                            CMessageBox.Show(CResourceManager.GetValue("CGRIDTEXTBOX4BUTTONCOLUMN.PMARKNOEXIST1"));// "条码字码不存在条码设定档");
                            text.Text = text.OldText;
                            return;
                        }
                    }
                }

                if (_textBox_Leave_CallBack !=null)
                    _textBox_Leave_CallBack(null);
            }
            #endregion
        }

        /// <summary>
        /// Display formatting: replaces a stored code with its DSC text when a description row
        /// exists; otherwise the code is shown unchanged.
        /// </summary>
        private void PMarkTextBox_FormatString(object sender, ConvertEventArgs e)
        {
            #region 显示描述局
            if (!string.IsNullOrEmpty(e.Value.ToString()))
            {
                CTextBox4Button text = sender as CTextBox4Button;
                if (text != null)
                {
                    string fldName = text.Tag.ToString();
                    if (text.QueryWinID == "PMARK_DSC1")
                    {
                        DataRow dr = new DataAssistant().LocalDataAssistant("PMARK_DSC1").Find(new object[] { e.Value.ToString(), fldName, m_PrdNo });
                        if (dr != null && dr.Table.Columns.Contains("DSC"))
                        {
                            e.Value = dr["DSC"].ToString();
                        }
                    }
                    else if (text.QueryWinID == "PMARK_DSC2")
                    {
                        // Uses the product's own IDX1 only; the parent walk in Enter and Leave is
                        // not repeated here.
                        DataRow dr = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(new object[] { e.Value.ToString(), fldName, m_PrdIdx });
                        if (dr != null && dr.Table.Columns.Contains("DSC"))
                        {
                            e.Value = dr["DSC"].ToString();
                        }
                    }
                    else
                    {
                        DataRow dr = new DataAssistant().LocalDataAssistant("PMARK_DSC").Find(new object[] { e.Value.ToString(), fldName });
                        if (dr != null && dr.Table.Columns.Contains("DSC"))
                        {
                            e.Value = dr["DSC"].ToString();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Before the query window opens, limits its SQLWhere and RowFilter to codes that apply to
        /// this field and product.
        /// </summary>
        private void PMarkTextBox_Enter(object sender, EventArgs e)
        {
            #region 开窗语句
            CTextBox4Button text = sender as CTextBox4Button;
            if (text != null)
            {
                string fldName = text.Tag.ToString();
                if (text.QueryWinID == "PMARK_DSC1")
                {
                    text.SQLWhere = " FLDNAME='" + SqlQuote(fldName) + "' and PRD_NO='" + SqlQuote(m_PrdNo) + "'";
                    text.RowFilter = " FLDNAME='" + SqlQuote(fldName) + "' and PRD_NO='" + SqlQuote(m_PrdNo) + "'";
                }
                else if (text.QueryWinID == "PMARK_DSC2")
                {
                    System.Data.DataRow[] drPMark = new DataAssistant().LocalDataAssistant("PMARK").Select(" FLDNAME='" + SqlQuote(fldName) + "'");
                    // Replaced with an empty string so the filters below compare IDX1 with ''
                    // instead of holding no value; the field keeps this value afterwards.
                    if (m_PrdIdx == null)
                        m_PrdIdx = "";
                    System.Data.DataRow[] dr = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select(" FLDNAME='" + SqlQuote(fldName) + "' and IDX1='" + SqlQuote(m_PrdIdx) + "'");
                    string tmpIDX1 = m_PrdIdx;
                    // Same TYPE 3 walk up the category tree as in _textBox_Leave, so the window
                    // offers the codes of the nearest category that has any.
                    if (drPMark != null && drPMark.Length > 0 && drPMark[0]["TYPE"].ToString() == "3")
                    {
                        while (dr.Length < 1)
                        {
                            System.Data.DataRow drINDX = new DataAssistant().LocalDataAssistant("INDX").Find(new object[] { tmpIDX1 });
                            if (drINDX != null)
                                tmpIDX1 = drINDX["IDX_UP"].ToString();
                            else
                                tmpIDX1 = "";
                            dr = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Select(" FLDNAME='" + SqlQuote(fldName) + "' and IDX1='" + SqlQuote(tmpIDX1) + "'");
                            if (string.IsNullOrEmpty(tmpIDX1)) break;
                        }

                    }
                    // For TYPE 2, or when the walk never moves, tmpIDX1 is still the product's own
                    // IDX1.
                    text.SQLWhere = " FLDNAME='" + SqlQuote(fldName) + "' and IDX1='" + SqlQuote(tmpIDX1) + "'";
                    text.RowFilter = " FLDNAME='" + SqlQuote(fldName) + "' and IDX1='" + SqlQuote(tmpIDX1) + "'";
                }
                else
                {
                    // Generic PMARK_DSC codes are filtered by field only.
                    text.SQLWhere = " FLDNAME='" + SqlQuote(fldName) + "' ";
                    text.RowFilter = " FLDNAME='" + SqlQuote(fldName) + "' ";
                }
            }
            #endregion
        }

        /// <summary>
        /// Closes with OK only after Validate has stored the packed mark.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (Validate())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// FLDNAME to text box map filled by CreatePMark and read by Validate.
        /// </summary>
        public Dictionary<string, CTextBox4Button> m_Control = new Dictionary<string, CTextBox4Button>();
        /// <summary>
        /// Declared with ContainerControl.Validate's signature, so calls through a CMPMarkInput
        /// reference run this method; it rebuilds PrdMark from the boxes in ITM order.
        /// </summary>
        public bool Validate()
        {
            bool chk = true;
            string PMark = "";
            DataRow[] dr = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
            for (int i = 0; i < dr.Length; i++)
            {
                if (m_Control.ContainsKey(dr[i]["FLDNAME"].ToString()))
                {
                    CTextBox4Button txtPMark = m_Control[dr[i]["FLDNAME"].ToString()];
                    if (txtPMark != null)
                    {
                        // Trimming treats a box that holds only spaces as empty.
                        if (string.IsNullOrEmpty(txtPMark.Text.Trim()))
                        {
                            // Each empty required field shows its own message, and the loop goes
                            // on to the rest.
                            if (dr[i]["NULLABLE"].ToString() != "Y")
                            {
                                CMessageBox.Show("[" + dr[i]["DSC"].ToString() + "]不能为空！");
                                chk = false;
                            }
                            else
                            {
                                // An empty nullable field keeps its place as SIZE spaces, so the
                                // later pieces stay at their offsets.
                                for (int j = 0; j < Convert.ToInt32(dr[i]["SIZE"]); j++)
                                {
                                    PMark += " ";
                                }
                            }
                        }
                        else
                        {
                            // Right-aligns the text within SIZE: SIZE 4 and "12" give "  12".
                            // PadLeft does not cut longer text, which would shift every later
                            // piece.
                            PMark += txtPMark.Text.PadLeft(Convert.ToInt32(dr[i]["SIZE"]));
                        }
                    }
                }
            }
            // PrdMark changes only when every required field is filled.
            if (chk)
            {
                m_PrdMark = PMark;
            }
            return chk;
        }

        /// <summary>
        /// The button's DialogResult is Cancel as well, so the dialog ends with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// F8 acts like the Enter button; KeyPreview lets the form see the key before the focused
        /// box does.
        /// </summary>
        private void CMPMarkInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.btnEnter_Click(sender, null);
            }
        }

        /// <summary>
        /// Releases the designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the labels panel and text box panel go into the base form's panMain and
        /// the two buttons into panButton, and Enter and Cancel become the form's accept and cancel
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPMarkInput));
            this.pnlLable = new CPanel();
            this.pnlTextBox = new CPanel();
            this.btnEnter = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnCancel);
            this.panButton.Controls.Add(this.btnEnter);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.pnlTextBox);
            this.panMain.Controls.Add(this.pnlLable);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // pnlLable
            // 
            this.pnlLable.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            resources.ApplyResources(this.pnlLable, "pnlLable");
            this.pnlLable.Name = "pnlLable";
            // 
            // pnlTextBox
            // 
            this.pnlTextBox.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            resources.ApplyResources(this.pnlTextBox, "pnlTextBox");
            this.pnlTextBox.Name = "pnlTextBox";
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEnter.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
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
            // CMPMarkInput
            // 
            this.AcceptButton = this.btnEnter;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.KeyPreview = true;
            this.Name = "CMPMarkInput";
            this.Load += new System.EventHandler(this.CMPMarkInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CMPMarkInput_KeyDown);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
