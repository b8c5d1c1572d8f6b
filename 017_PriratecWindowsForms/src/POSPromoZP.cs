/*
 * A dialog that pages through the promotions in a table passed by the caller and shows, for each
 * one, its fixed items and its selectable items. On load it sums QTY_MAX for the header total and
 * builds a list of distinct keys from AV_ID, AV_NO and ITM1. It also hides the fixed or the
 * selectable panel when the table has no rows of that kind. Each display runs one two-statement
 * query for the promotion's rule text and line rows, then fills both panels from the passed rows
 * and the query result. The previous and next buttons move a shared index into the key list and
 * redisplay, while OK and Cancel only set the dialog result.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Common;
    using Priratec.Common.CommonVar;
    using Priratec.Design;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class POSPromoZP : CForm
    {
        /// <summary>
        /// Rows supplied by the caller. Columns AV_ID, AV_NO, ITM1, ITM, QTY_MAX, FIX_ZS, PRD_NO,
        /// IDX_NO and MRK are read from it, and its owning DataSet's ExtendedProperties pick the
        /// query endpoint, so the table must belong to a DataSet.
        /// </summary>
        private System.Data.DataTable _dtPromoZP;
        /// <summary>
        /// Index into _lstPrmo of the promotion on screen. Load resets it to 0, and the navigation
        /// buttons keep it between 0 and Count-1.
        /// </summary>
        private int _position;
        /// <summary>
        /// Set by the caller before the form loads. Load checks it after isSo, so when both flags
        /// are true its Close caption wins.
        /// </summary>
        public bool ForQuery;
        public bool isSo;
        private IContainer components;
        private CPanel cPanel1;
        private CLabel lblQtyZp;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CPanel cPanel5;
        private CPanel cPanel4;
        private CButton btnNextIndx;
        private CButton btnPrevIndx;
        private CPanel pnlChose;
        private CPanel pnlFix;
        private CPanel pnlFixContent;
        private CPanel pnlFixTitle;
        private CButton btnCancel;
        private CButton btnOK;
        private CLabel cLabel1;
        private CPanel cPanel8;
        private CPanel pnlChoseContent;
        private CPanel pnlChoseTitle;
        private CLabel lblChoseQty;
        private CLabel cLabel6;
        private CLabel lblFixQty;
        private CLabel cLabel4;
        private Label lblPromoMsg;
        private CLabel cLabel9;
        private Label lblFixContent;
        private Label lblChoseContent;
        /// <summary>
        /// Distinct keys of the form AV_ID^AV_NO^ITM1, added in AV_NO then ITM1 order.
        /// ShowPromoInfo splits a key back apart on '^'.
        /// </summary>
        private List<string> _lstPrmo = new List<string>();
        private CLine cLine1;
        private CLine cLine2;

        /// <summary>
        /// Only stores the table; nothing is read from it until Load.
        /// </summary>
        public POSPromoZP(System.Data.DataTable dtPromoZP)
        {
            this.InitializeComponent();
            this._dtPromoZP = dtPromoZP;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Returns Ignore rather than Cancel, whatever caption Load put on the button.
            base.DialogResult = DialogResult.Ignore;
        }

        private void btnNextIndx_Click(object sender, EventArgs e)
        {
            // With an empty list, Count-1 is -1, so the position stays 0 and the check below skips
            // the redisplay.
            if (this._position < (this._lstPrmo.Count - 1))
            {
                this._position++;
            }
            if (this._lstPrmo.Count > this._position)
            {
                this.ShowPromoInfo();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void btnPrevIndx_Click(object sender, EventArgs e)
        {
            // Stops at the first key; the Count check below keeps an empty list from being
            // redisplayed.
            if (this._position > 0)
            {
                this._position--;
            }
            if (this._lstPrmo.Count > this._position)
            {
                this.ShowPromoInfo();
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
        /// Sizes, positions and captions come from the form's resources through ApplyResources.
        /// Only colours, borders and event wiring are set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(POSPromoZP));
            this.cPanel1 = new CPanel();
            this.cLine1 = new CLine();
            this.lblQtyZp = new CLabel();
            this.cLabel1 = new CLabel();
            this.cPanel2 = new CPanel();
            this.cPanel5 = new CPanel();
            this.pnlChose = new CPanel();
            this.pnlChoseContent = new CPanel();
            this.lblChoseContent = new Label();
            this.pnlChoseTitle = new CPanel();
            this.lblChoseQty = new CLabel();
            this.cLabel6 = new CLabel();
            this.pnlFix = new CPanel();
            this.pnlFixContent = new CPanel();
            this.lblFixContent = new Label();
            this.pnlFixTitle = new CPanel();
            this.lblFixQty = new CLabel();
            this.cLabel4 = new CLabel();
            this.cPanel8 = new CPanel();
            this.lblPromoMsg = new Label();
            this.cLabel9 = new CLabel();
            this.cPanel4 = new CPanel();
            this.btnNextIndx = new CButton();
            this.btnPrevIndx = new CButton();
            this.cPanel3 = new CPanel();
            this.cLine2 = new CLine();
            this.btnCancel = new CButton();
            this.btnOK = new CButton();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.pnlChose.SuspendLayout();
            this.pnlChoseContent.SuspendLayout();
            this.pnlChoseTitle.SuspendLayout();
            this.pnlFix.SuspendLayout();
            this.pnlFixContent.SuspendLayout();
            this.pnlFixTitle.SuspendLayout();
            this.cPanel8.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel3.SuspendLayout();
            base.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.cPanel1.Controls.Add(this.cLine1);
            this.cPanel1.Controls.Add(this.lblQtyZp);
            this.cPanel1.Controls.Add(this.cLabel1);
            manager.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            manager.ApplyResources(this.cLine1, "cLine1");
            this.cLine1.Name = "cLine1";
            this.lblQtyZp.BorderColor = Color.Empty;
            this.lblQtyZp.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblQtyZp, "lblQtyZp");
            this.lblQtyZp.ForeColor = Color.Red;
            this.lblQtyZp.Name = "lblQtyZp";
            this.lblQtyZp.UseCompatibleTextRendering = true;
            this.cLabel1.BorderColor = Color.Empty;
            manager.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            this.cPanel2.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.cPanel2.Controls.Add(this.cPanel5);
            this.cPanel2.Controls.Add(this.cPanel8);
            this.cPanel2.Controls.Add(this.cPanel4);
            manager.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            this.cPanel5.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.cPanel5.Controls.Add(this.pnlChose);
            this.cPanel5.Controls.Add(this.pnlFix);
            manager.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            this.pnlChose.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.pnlChose.Controls.Add(this.pnlChoseContent);
            this.pnlChose.Controls.Add(this.pnlChoseTitle);
            manager.ApplyResources(this.pnlChose, "pnlChose");
            this.pnlChose.Name = "pnlChose";
            this.pnlChoseContent.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.pnlChoseContent.Controls.Add(this.lblChoseContent);
            manager.ApplyResources(this.pnlChoseContent, "pnlChoseContent");
            this.pnlChoseContent.Name = "pnlChoseContent";
            this.lblChoseContent.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblChoseContent, "lblChoseContent");
            this.lblChoseContent.Name = "lblChoseContent";
            this.lblChoseContent.UseCompatibleTextRendering = true;
            this.pnlChoseTitle.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.pnlChoseTitle.Controls.Add(this.lblChoseQty);
            this.pnlChoseTitle.Controls.Add(this.cLabel6);
            manager.ApplyResources(this.pnlChoseTitle, "pnlChoseTitle");
            this.pnlChoseTitle.Name = "pnlChoseTitle";
            this.lblChoseQty.BorderColor = Color.Empty;
            this.lblChoseQty.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblChoseQty, "lblChoseQty");
            this.lblChoseQty.ForeColor = Color.Red;
            this.lblChoseQty.Name = "lblChoseQty";
            this.lblChoseQty.UseCompatibleTextRendering = true;
            this.cLabel6.BorderColor = Color.Empty;
            manager.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            this.pnlFix.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.pnlFix.Controls.Add(this.pnlFixContent);
            this.pnlFix.Controls.Add(this.pnlFixTitle);
            manager.ApplyResources(this.pnlFix, "pnlFix");
            this.pnlFix.Name = "pnlFix";
            this.pnlFixContent.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.pnlFixContent.Controls.Add(this.lblFixContent);
            manager.ApplyResources(this.pnlFixContent, "pnlFixContent");
            this.pnlFixContent.Name = "pnlFixContent";
            this.lblFixContent.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblFixContent, "lblFixContent");
            this.lblFixContent.Name = "lblFixContent";
            this.lblFixContent.UseCompatibleTextRendering = true;
            this.pnlFixTitle.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.pnlFixTitle.Controls.Add(this.lblFixQty);
            this.pnlFixTitle.Controls.Add(this.cLabel4);
            manager.ApplyResources(this.pnlFixTitle, "pnlFixTitle");
            this.pnlFixTitle.Name = "pnlFixTitle";
            this.lblFixQty.BorderColor = Color.Empty;
            this.lblFixQty.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblFixQty, "lblFixQty");
            this.lblFixQty.ForeColor = Color.Red;
            this.lblFixQty.Name = "lblFixQty";
            this.lblFixQty.UseCompatibleTextRendering = true;
            this.cLabel4.BorderColor = Color.Empty;
            manager.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            this.cPanel8.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.cPanel8.Controls.Add(this.lblPromoMsg);
            this.cPanel8.Controls.Add(this.cLabel9);
            manager.ApplyResources(this.cPanel8, "cPanel8");
            this.cPanel8.Name = "cPanel8";
            this.lblPromoMsg.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.lblPromoMsg, "lblPromoMsg");
            this.lblPromoMsg.ForeColor = Color.Blue;
            this.lblPromoMsg.Name = "lblPromoMsg";
            this.lblPromoMsg.UseCompatibleTextRendering = true;
            this.cLabel9.BorderColor = Color.Empty;
            manager.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.ForeColor = SystemColors.ControlText;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            this.cPanel4.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.cPanel4.Controls.Add(this.btnNextIndx);
            this.cPanel4.Controls.Add(this.btnPrevIndx);
            manager.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            this.btnNextIndx.BackColor = Color.White;
            this.btnNextIndx.FlatAppearance.BorderColor = Color.Gray;
            manager.ApplyResources(this.btnNextIndx, "btnNextIndx");
            this.btnNextIndx.Name = "btnNextIndx";
            this.btnNextIndx.UseVisualStyleBackColor = false;
            this.btnNextIndx.Click += new EventHandler(this.btnNextIndx_Click);
            this.btnPrevIndx.BackColor = Color.White;
            this.btnPrevIndx.FlatAppearance.BorderColor = Color.Gray;
            manager.ApplyResources(this.btnPrevIndx, "btnPrevIndx");
            this.btnPrevIndx.Name = "btnPrevIndx";
            this.btnPrevIndx.UseVisualStyleBackColor = false;
            this.btnPrevIndx.Click += new EventHandler(this.btnPrevIndx_Click);
            this.cPanel3.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            this.cPanel3.Controls.Add(this.cLine2);
            this.cPanel3.Controls.Add(this.btnCancel);
            this.cPanel3.Controls.Add(this.btnOK);
            manager.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            manager.ApplyResources(this.cLine2, "cLine2");
            this.cLine2.Name = "cLine2";
            this.btnCancel.BackColor = Color.White;
            this.btnCancel.FlatAppearance.BorderColor = Color.Gray;
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.BackColor = Color.White;
            this.btnOK.FlatAppearance.BorderColor = Color.Gray;
            manager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(0xd1, 0xe8, 0xfc);
            base.Controls.Add(this.cPanel2);
            base.Controls.Add(this.cPanel3);
            base.Controls.Add(this.cPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "POSPromoZP";
            base.Load += new EventHandler(this.POSPromoZP_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.pnlChose.ResumeLayout(false);
            this.pnlChoseContent.ResumeLayout(false);
            this.pnlChoseTitle.ResumeLayout(false);
            this.pnlFix.ResumeLayout(false);
            this.pnlFixContent.ResumeLayout(false);
            this.pnlFixTitle.ResumeLayout(false);
            this.cPanel8.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void POSPromoZP_Load(object sender, EventArgs e)
        {
            if (this.isSo)
            {
                // The captions are looked up by key at load time, so they follow the current
                // resource language.
                this.btnCancel.Text = ResourceHelper.ResourceManager["PRJ.TF_BAH.AMTN_DJ"];
            }
            if (this.ForQuery)
            {
                this.btnCancel.Text = ResourceHelper.ResourceManager["COMMON.BUTTON.CLOSE"];
            }
            // The digit count comes from the system quantity precision. For example, with 2 digits
            // the format becomes {0:F2} and a QTY_MAX sum of 3 shows as 3.00.
            this.lblQtyZp.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", this._dtPromoZP.Compute("SUM(QTY_MAX)", ""));
            string item = "";
            // Several rows of the same promotion item share one key, so the Contains check
            // collapses them into a single page.
            foreach (System.Data.DataRow row in this._dtPromoZP.Select("", "AV_NO,ITM1"))
            {
                item = string.Format("{0}^{1}^{2}", row["AV_ID"], row["AV_NO"], row["ITM1"]);
                if (!this._lstPrmo.Contains(item))
                {
                    this._lstPrmo.Add(item);
                }
            }
            // ISNULL maps a null FIX_ZS to '', so rows with no flag count as selectable here.
            if (this._dtPromoZP.Select("ISNULL(FIX_ZS,'')<>'T'").Length == 0)
            {
                this.pnlChose.Visible = false;
            }
            if (this._dtPromoZP.Select("ISNULL(FIX_ZS,'')='T'").Length == 0)
            {
                this.pnlFix.Visible = false;
            }
            else if (!this.pnlChose.Visible)
            {
                // When only fixed rows exist, the fixed panel is docked to fill the space left by
                // the hidden selectable panel.
                this.pnlFix.Dock = DockStyle.Fill;
            }
            this._position = 0;
            // Shows the first key. With an empty list, ShowPromoInfo still runs, with empty
            // identifiers.
            this.ShowPromoInfo();
        }

        private void ShowPromoInfo()
        {
            string avId = "";
            string avNo = "";
            int itm1 = 0;
            // Outside the list range, avId and avNo stay empty and itm1 stays 0.
            if ((this._position >= 0) && (this._lstPrmo.Count > this._position))
            {
                string[] strArray = this._lstPrmo[this._position].Split(new char[] { '^' });
                avId = strArray[0];
                avNo = strArray[1];
                itm1 = Convert.ToInt32(strArray[2]);
            }
            string headTable = "";
            string lineTable = "";
            // The A and H variants of each code share the same head and line tables.
            switch (avId)
            {
                case "A2":
                case "H2":
                    headTable = "MF_POSDZ";
                    lineTable = "TF_POSDZ3";
                    break;

                case "A3":
                case "H3":
                    headTable = "MF_POSJT";
                    lineTable = "TF_POSJT3";
                    break;

                case "A5":
                case "H5":
                    headTable = "MF_POSZH";
                    lineTable = "TF_POSZH3";
                    break;

                case "A6":
                case "H6":
                    headTable = "MF_POSZD";
                    lineTable = "TF_POSZD2";
                    break;
            }
            string itmFilter = "";
            // A5 and H5 promotions are queried across the whole AV_NO. Other codes are narrowed to
            // one item group; for example, key A2^X^3 yields " AND ITM1='3'".
            if ((avId != "A5") && (avId != "H5"))
            {
                itmFilter = " AND ITM1='" + itm1 + "'";
            }
            // Doubles single quotes so the number can sit inside a SQL string literal.
            string sqlAvNo = avNo.Replace("'", "''");
            // Tables[0] receives the rule text from the head table. Tables[1] receives the line
            // rows with product, index and mark names joined on.
            string cmmSql = " SELECT NAME_RULE FROM " + headTable + " WHERE AV_NO='" + sqlAvNo + "'; SELECT A.*,B.NAME AS PRD_NAME,C.NAME AS IDX_NAME,D.NAME AS MRK_NAME FROM " + lineTable + " A LEFT JOIN PRDT B ON A.PRD_NO=B.PRD_NO LEFT JOIN INDX C ON A.IDX_NO=C.IDX_NO LEFT JOIN MARK D ON A.MRK=D.MARK_NO WHERE  AV_NO='" + sqlAvNo + "'" + itmFilter;
            // The endpoint key depends only on whether the DataSet carries a GetPromoByRemoting
            // extended property, whatever its value.
            PriratecDataSet set = CQueryDataManager.DoSQLString(Priratec.Common.CommonVar.XmlConfig.AppSettings[this._dtPromoZP.DataSet.ExtendedProperties.ContainsKey("GetPromoByRemoting") ? "QueryObjectUri" : "QueryObjectUri_OfflineMode"], string.Empty, string.Empty, cmmSql, string.Empty);
            try
            {
                // With no head row, the labels keep whatever the previous display wrote, and the
                // finally block still disposes the result.
                if (set.Tables[0].Rows.Count <= 0)
                {
                    return;
                }
                this.lblPromoMsg.Text = string.Format("促销单号:{0};{1}", avNo, set.Tables[0].Rows[0][0]);
                // The fixed rows for this promotion, sorted by ITM, reuse the same ITM1 filter as
                // the query.
                System.Data.DataRow[] rowArray = this._dtPromoZP.Select("ISNULL(FIX_ZS,'')='T' AND AV_NO='" + avNo + "'" + itmFilter, "ITM");
                decimal qtyMax = 0M;
                StringBuilder builder = new StringBuilder();
                foreach (System.Data.DataRow row in rowArray)
                {
                    qtyMax += CommonHelper.Convert2Decimal(row["QTY_MAX"]);
                    if (builder.Length > 0)
                    {
                        builder.Append(";");
                    }
                    // A name is looked up by product first, then index, then mark. If no line row
                    // matches, the code itself is shown instead.
                    if (!string.IsNullOrEmpty(row["PRD_NO"].ToString()))
                    {
                        System.Data.DataRow[] rowArray2 = set.Tables[1].Select("AV_NO='" + avNo + "' AND PRD_NO='" + row["PRD_NO"].ToString() + "'");
                        if (rowArray2.Length > 0)
                        {
                            builder.Append(rowArray2[0]["PRD_NAME"].ToString());
                        }
                        else
                        {
                            builder.Append(row["PRD_NO"].ToString());
                        }
                    }
                    else if (!string.IsNullOrEmpty(row["IDX_NO"].ToString()))
                    {
                        System.Data.DataRow[] rowArray3 = set.Tables[1].Select("AV_NO='" + avNo + "' AND IDX_NO='" + row["IDX_NO"].ToString() + "'");
                        if (rowArray3.Length > 0)
                        {
                            builder.Append(rowArray3[0]["IDX_NAME"].ToString());
                        }
                        else
                        {
                            builder.Append(row["IDX_NO"].ToString());
                        }
                    }
                    else if (!string.IsNullOrEmpty(row["MRK"].ToString()))
                    {
                        System.Data.DataRow[] rowArray4 = set.Tables[1].Select("AV_NO='" + avNo + "' AND MRK='" + row["MRK"].ToString() + "'");
                        if (rowArray4.Length > 0)
                        {
                            builder.Append(rowArray4[0]["MRK_NAME"].ToString());
                        }
                        else
                        {
                            builder.Append(row["MRK"].ToString());
                        }
                    }
                    // Each entry ends with its own QTY_MAX and a unit character, formatted with
                    // the same precision as the totals.
                    builder.Append(string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}个", row["QTY_MAX"]));
                }
                this.lblFixQty.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", qtyMax);
                this.lblFixContent.Text = builder.ToString();
                // For the selectable side, only the first matching row's QTY_MAX is used, not a
                // sum over all rows.
                System.Data.DataRow[] rowArray5 = this._dtPromoZP.Select("ISNULL(FIX_ZS,'')<>'T' AND AV_NO='" + avNo + "'" + itmFilter, "ITM");
                qtyMax = 0M;
                if (rowArray5.Length > 0)
                {
                    qtyMax = CommonHelper.Convert2Decimal(rowArray5[0]["QTY_MAX"]);
                }
                // Clears the builder so the fixed-item text is not carried into the selectable
                // list.
                builder.Length = 0;
                // Lists every non-fixed line row returned by the query, not only those in the
                // passed table. This relies on the line table returning a FIX_ZS column.
                foreach (System.Data.DataRow row2 in set.Tables[1].Select("ISNULL(FIX_ZS,'')<>'T'", "ITM"))
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(";");
                    }
                    if (!string.IsNullOrEmpty(row2["PRD_NO"].ToString()))
                    {
                        builder.Append(row2["PRD_NAME"].ToString());
                    }
                    else if (!string.IsNullOrEmpty(row2["IDX_NO"].ToString()))
                    {
                        builder.Append(row2["IDX_NAME"].ToString());
                    }
                    else if (!string.IsNullOrEmpty(row2["MRK"].ToString()))
                    {
                        builder.Append(row2["MRK_NAME"].ToString());
                    }
                }
                this.lblChoseQty.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}", qtyMax);
                this.lblChoseContent.Text = builder.ToString();
            }
            finally
            {
                // Disposes the query result on every path, including the early return.
                if (set != null)
                {
                    set.Dispose();
                }
            }
        }
    }
}
