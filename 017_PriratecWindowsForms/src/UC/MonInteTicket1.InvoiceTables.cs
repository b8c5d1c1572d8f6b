/*
 * Builds the invoice detail tables for the current bill. SetPrdt, SetPrdt_LX and SetPrdt_LX1 each
 * take a caller's source table and map it into one fixed TF_PSS layout. That layout holds product,
 * tax code, tax rate, unit, quantity, price and the three amounts, with quantities and amounts
 * scaled by oppNUM. Each stores the result in Prdt, optionally merged through MonInteBLL.GetHZ,
 * and records in IsOrderBy whether the merge happened. INV_NO1_Add turns the product table read
 * from Prdt_result into numbered invoice line rows for one invoice number. INV_Write_Add produces
 * one link row per product row, tying an invoice number back to a source bill and item.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Priratec.Design;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.UC;
using System.Data;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteTicket1 : CMForm, IDesDesign
    {
        /// <summary>
        /// Builds one invoice line per row of Prdt_result, stamped with the form's BilID, BilNO and
        /// the given inv_no. Line numbers in itm run 1, 2, 3 in row order. Every value except QTY1,
        /// UP_QTY1, DIS_CNT and BIL_ITM is stored as text. Source columns missing from Prdt_result
        /// leave the matching result cell DBNull, apart from GG_XINGHAO and HTAX_FLAG, which are
        /// always set.
        /// </summary>
        private DataTable INV_NO1_Add(bool is_async, string inv_code,string info_bill_num,string inv_no, string inv_dd)
        {
            DataTable dt_result = new DataTable("INV_NO1");
            // The async variant gets its own table name and a leading InfoBillNumber column. Every
            // row then carries info_bill_num, as the inline note marks it for duplicate
            // prevention.
            if (is_async)
            {
                dt_result.TableName = "INV_NO1_ASYNC";
                dt_result.Columns.Add("InfoBillNumber", typeof(string));//防重复
            }
            dt_result.Columns.Add("bil_id", typeof(string));
            dt_result.Columns.Add("bil_no", typeof(string));
            dt_result.Columns.Add("inv_no", typeof(string));

            dt_result.Columns.Add("itm", typeof(string));
            dt_result.Columns.Add("prd_no", typeof(string));
            dt_result.Columns.Add("prd_name", typeof(string));
            dt_result.Columns.Add("GG_XINGHAO", typeof(string));
            dt_result.Columns.Add("unit", typeof(string));
            dt_result.Columns.Add("unit_fp", typeof(string));
            dt_result.Columns.Add("qty", typeof(string));
            dt_result.Columns.Add("up", typeof(string));
            dt_result.Columns.Add("amtn_net", typeof(string));
            dt_result.Columns.Add("amtn_tot", typeof(string));
            dt_result.Columns.Add("tax_rto", typeof(string));
            dt_result.Columns.Add("tax", typeof(string));
            dt_result.Columns.Add("FPTAX_TYPE_NO", typeof(string));
            dt_result.Columns.Add("HTAX_FLAG", typeof(string));
            dt_result.Columns.Add("YHZC_FLAG", typeof(string));
            dt_result.Columns.Add("YHZC_NR", typeof(string));
            dt_result.Columns.Add("WH", typeof(string));
            dt_result.Columns.Add("QTY1", typeof(decimal));
            dt_result.Columns.Add("UP_QTY1", typeof(decimal));
            dt_result.Columns.Add("DIS_CNT", typeof(decimal));
            dt_result.Columns.Add("BIL_ITM", typeof(int));
            dt_result.Columns.Add("REM", typeof(string));
            // Precision handed to Round for the net amount and tax columns below.
            int result_tax = 2;

            DataTable dt = this.Prdt_result;
            DataRow dr = null;
            int itm = 1;
           
            string point = string.Empty;
            // Computed once for the whole table: each line gets "T" when BilTaxID is 2 and an
            // empty string otherwise.
            string HTAX_FLAG = "T";
            if (BilTaxID != 2)
            {
                HTAX_FLAG = "";
            }
            // Reads the selected machine number from the combo box, so a selection is expected
            // before this runs. The one-by-one flag for that machine and department is fetched
            // once, before the loop, and reused for every row.
            string machineNo = cmb_machineNO.SelectedValue.ToString();
            bool isOpenTicketByOne = MonInteBLL.IsOpenTicketByOne(machineNo, this.DEP);
            foreach (DataRow row in dt.Rows)
            {
                dr = dt_result.NewRow();
                dr["bil_id"] = this.BilID;
                dr["bil_no"] = this.BilNO;
                //防重复
                if (is_async)
                {
                    dr["InfoBillNumber"] = info_bill_num;
                }
                dr["inv_no"] = inv_no;
                dr["itm"] = itm;
                // DataColumnCollection.Contains and the row indexer fall back to a
                // case-insensitive match. This means uppercase source names such as PRD_NO or
                // AMTN_NET are found by these lowercase checks.
                if (dt.Columns.Contains("prd_no"))
                {
                    dr["prd_no"] = row["prd_no"].ToString();
                }
                if (dt.Columns.Contains("prd_name"))
                {
                    dr["prd_name"] = row["prd_name"].ToString();
                }

                // BIL_ITM comes from one of three places. For an ER bill opened one by one, every
                // line gets the form's single ITM. In view mode it is the source's own BIL_ITM.
                // Otherwise it is the source's ITM column.
                if (this.BilID == "ER" && isOpenTicketByOne != false)
                {
                    dr["BIL_ITM"] = this.ITM;
                }
                else if (this.BilStatic == Bil_Static.View)
                {
                    if (dt.Columns.Contains("BIL_ITM"))
                    {
                        dr["BIL_ITM"] = row["BIL_ITM"];
                    }
                }
                else
                {
                    if (dt.Columns.Contains("ITM"))
                    {
                        dr["BIL_ITM"] = row["ITM"];
                    }
                }
                point = string.Empty;
                // A DBNull SPC becomes an empty string through ToString, so GG_XINGHAO is never
                // left DBNull.
                if (dt.Columns.Contains("SPC") && row["SPC"] != null)
                {
                    point = row["SPC"].ToString();
                }
                dr["GG_XINGHAO"] = point;

                // Both unit_fp and qty are empty, for example on lines that carry only amounts. In
                // that case unit, quantity and price are all blanked together rather than copied
                // as empty strings.
                if (dt.Columns.Contains("unit_fp") && dt.Columns.Contains("qty")
                    && row["unit_fp"].ToString() == "" && row["qty"].ToString() == "")
                {
                    // Matches the lowercase unit_fp column of the result table, because the name
                    // check ignores case.
                    if (dr.Table.Columns.Contains("UNIT_FP"))
                    {
                        dr["unit_fp"] = DBNull.Value;
                    }
                    dr["qty"] = DBNull.Value;
                    dr["up"] = DBNull.Value;
                }
                else
                {
                    if (dt.Columns.Contains("unit_fp"))
                    {
                        dr["unit_fp"] = row["unit_fp"].ToString();
                    }
                    if (dt.Columns.Contains("qty"))
                    {
                        // An empty quantity or price is stored as DBNull rather than as an empty
                        // string. The same applies to up just below.
                        if (!string.IsNullOrEmpty(row["qty"].ToString()))
                        {
                            dr["qty"] = row["qty"].ToString();
                        }
                        else
                        {
                            dr["qty"] = DBNull.Value;
                        }
                    }
                    if (dt.Columns.Contains("up"))
                    {
                        if (!string.IsNullOrEmpty(row["up"].ToString()))
                        {
                            dr["up"] = row["up"].ToString();
                        }
                        else
                        {
                            dr["up"] = DBNull.Value;
                        }
                    }
                }
                if (dt.Columns.Contains("amtn_net"))
                {
                    // Text that Convert2Decimal parses is rounded before being stored back as
                    // text. The tax column below uses the same rule.
                    dr["amtn_net"] = Round(CommonHelper.Convert2Decimal(row["amtn_net"].ToString()), result_tax);
                }
                if (dt.Columns.Contains("AMT"))
                {
                    // The tax-inclusive total comes from the source's AMT column, not from a
                    // column named amtn_tot.
                    dr["amtn_tot"] = row["AMT"].ToString();
                }
                if (dt.Columns.Contains("tax_rto"))
                {
                    dr["tax_rto"] = row["tax_rto"].ToString();
                }
                if (dt.Columns.Contains("tax"))
                {
                    dr["tax"] = Round(CommonHelper.Convert2Decimal(row["tax"].ToString()), result_tax);
                }
                if (dt.Columns.Contains("TAXCODE"))
                {
                    // The invoice tax category code is taken from the source's TAXCODE column.
                    dr["FPTAX_TYPE_NO"] = row["TAXCODE"].ToString();
                }
                dr["HTAX_FLAG"] = HTAX_FLAG;
                if (dt.Columns.Contains("YHZC_FLAG"))
                {
                    dr["YHZC_FLAG"] = row["YHZC_FLAG"].ToString();
                }
                if (dt.Columns.Contains("YHZC_NR"))
                {
                    dr["YHZC_NR"] = row["YHZC_NR"].ToString();
                }
                if (dt.Columns.Contains("WH"))
                {
                    dr["WH"] = row["WH"].ToString();
                }
                // QTY1, UP_QTY1 and DIS_CNT are copied as raw values into decimal columns, so
                // DBNull stays DBNull.
                if (dt.Columns.Contains("QTY1"))
                {
                    dr["QTY1"] = row["QTY1"];
                }
                if (dt.Columns.Contains("UP_QTY1"))
                {
                    dr["UP_QTY1"] = row["UP_QTY1"];
                }
                if (dt.Columns.Contains("DIS_CNT"))
                {
                    dr["DIS_CNT"] = row["DIS_CNT"];
                }

                dt_result.Rows.Add(dr);

                itm++;
            }

            return dt_result;

        }


        /// <summary>
        /// Builds the link table between inv_no and the source bills. Rows come from PrdtCopy when
        /// it is set and from Prdt_result otherwise, one output row per input row.
        /// </summary>
        private DataTable INV_Write_Add(string inv_no)
        {
            DataTable dt_result = new DataTable("INV_WRITE");
            dt_result.Columns.Add("bil_id", typeof(string));
            dt_result.Columns.Add("bil_no", typeof(string));
            dt_result.Columns.Add("inv_no", typeof(string));
            dt_result.Columns.Add("bil_itm", typeof(int));
            DataRow dr = null;

            DataTable dt = new DataTable();
            if (PrdtCopy != null)
            {
                dt = PrdtCopy;
            }
            else
            {
                dt = this.Prdt_result;
            }
           
            string value = string.Empty;
            foreach (DataRow row in dt.Rows)
            {
                // A row is added even when the source has no BIL_WRITE column. That row then has
                // every cell DBNull, including inv_no.
                dr = dt_result.NewRow();
                if (dt.Columns.Contains("BIL_WRITE"))
                {
                    value = row["BIL_WRITE"].ToString();

                    // The first two characters of the source bill number are its bill type. For
                    // example, "LX0001" gives bil_id "LX" and bil_no "LX0001". A value of two
                    // characters or fewer leaves both DBNull, but inv_no is still filled.
                    if (value.Length > 2)
                    {
                        dr["bil_id"] = value.Substring(0, 2);
                        dr["bil_no"] = value;
                    }

                    dr["inv_no"] = inv_no;
                    if (dt.Columns.Contains("BIL_ITM"))
                    {
                        // The item number is parsed from text through Convert2Int before it goes
                        // into the int column.
                        dr["bil_itm"] = CommonHelper.Convert2Int(row["BIL_ITM"].ToString());
                    }
                }

                dt_result.Rows.Add(dr);
            }

            return dt_result;
        }

        /// <summary>
        /// False while Prdt holds the unmerged row-by-row table. True after a SetPrdt method has
        /// replaced Prdt with the GetHZ merge for the department's group-by fields.
        /// </summary>
        private bool IsOrderBy { get; set; }

        /// <summary>
        /// 变化发票明细
        /// </summary>
        /// <param name="TF"></param>
        /// <param name="PRD_NO"></param>
        /// <param name="PRD_NAME"></param>
        /// <param name="TAXCODE"></param>
        /// <param name="TAX_RTO"></param>
        /// <param name="SPC"></param>
        /// <param name="QTY"></param>
        /// <param name="UNIT"></param>
        /// <param name="UP"></param>
        /// <param name="AMT"></param>
        /// <param name="AMTN_NET"></param>
        /// <param name="TAX"></param>
        /// <param name="oppNUM"></param>
        /// <param name="WH"></param>
        /// <param name="QTY1"></param>
        /// <param name="UP_QTY1"></param>
        /// <param name="DIS_CNT"></param>
        public void SetPrdt(
            DataTable tf,
            string PRD_NO,
            string PRD_NAME,
            string TAXCODE,
            string TAX_RTO,
            string SPC,
            string QTY,
            string UNIT,
            string UP,
            string AMT,
            string AMTN_NET,
            string TAX,
            int oppNUM,
            string WH,
            string QTY1,
            string UP_QTY1,
            string DIS_CNT)
        {
            // Maps the caller's table tf into the TF_PSS layout and stores it in Prdt. The string
            // parameters name the columns of tf to read. Most are also used as the result column
            // name, so they must match a TF_PSS column apart from letter case. For example,
            // passing "PRD_NO" reads tf["PRD_NO"] and writes the result's PRD_NO. A name that tf
            // lacks skips that field.
            DataTable dt_result = new DataTable("TF_PSS");
            dt_result.Columns.Add("PRD_NO", typeof(string));
            dt_result.Columns.Add("PRD_NAME", typeof(string));
            dt_result.Columns.Add("TAXCODE", typeof(string));
            dt_result.Columns.Add("TAX_RTO", typeof(string));
            dt_result.Columns.Add("SPC", typeof(string));
            dt_result.Columns.Add("QTY", typeof(decimal));
            dt_result.Columns.Add("UNIT", typeof(string));
            dt_result.Columns.Add("UNIT_FP", typeof(string));
            dt_result.Columns.Add("UP", typeof(decimal));
            dt_result.Columns.Add("AMT", typeof(decimal));
            dt_result.Columns.Add("AMTN_NET", typeof(decimal));
            dt_result.Columns.Add("TAX", typeof(decimal));
            dt_result.Columns.Add("YHZC_FLAG", typeof(string));
            dt_result.Columns.Add("YHZC_NR", typeof(string));
            dt_result.Columns.Add("WH", typeof(string));
            dt_result.Columns.Add("QTY1", typeof(decimal));
            dt_result.Columns.Add("UP_QTY1", typeof(decimal));
            dt_result.Columns.Add("DIS_CNT", typeof(decimal));

            DataRow dr = null;

            // The tax type table is searched below by FPTAX_TYPE_NO to get each line's rate and
            // the YHZC fields.
            DataTable dt_tax = this.TAX_TYPE;
            DataRow[] taxrow = null;
            decimal rto = 0.00000000M;
            string taxcode = string.Empty;
            string p_no = string.Empty;
            DataRow row_prdt = null;
            string prdt_name = string.Empty;
            string idx3 = string.Empty;

            foreach (DataRow dr_tf in tf.Rows)
            {
                dr = dt_result.NewRow();

                // p_no holds the current product number for the department and product lookups
                // below.
                if (tf.Columns.Contains(PRD_NO))
                {
                    dr[PRD_NO] = dr_tf[PRD_NO];
                    p_no = dr_tf[PRD_NO].ToString();
                }

                if (tf.Columns.Contains(TAXCODE))
                {
                    taxcode = dr_tf[TAXCODE].ToString();
                    prdt_name = string.Empty;
                    // The tax code starts as the source's TAXCODE. When the product number is
                    // non-blank and the department resolves, the department-specific TAX_TYPE_DEP
                    // row takes priority. That row supplies tax code, invoice name and, through
                    // idx3, the spec text.
                    string dep = MonInteBLL.GetDep(DEP);
                    if (p_no.Trim().Length > 0 && !string.IsNullOrEmpty(dep))
                    {
                        string sql = "";
                        sql = "SELECT FPTAX_TYPE_NO,INV_NAME,GG_XINGHAO FROM TAX_TYPE_DEP WHERE PRD_NO='" + p_no.Replace("'", "''") + "' AND DEP='" + dep.Replace("'", "''") + "'";
                        row_prdt = CommonHelper.GetDataRowByFirst(sql);
                        if (row_prdt != null)
                        {
                            taxcode = row_prdt[0].ToString();
                            prdt_name = row_prdt[1].ToString();
                            idx3 = row_prdt[2].ToString();
                        }
                        else
                        {
                            // There is no department-specific row, so the product master's TAXCODE
                            // and INV_NAME are used instead. A miss here too keeps the source tax
                            // code and an empty name.
                            sql = "select TAXCODE,INV_NAME FROM PRDT where PRD_NO='" + p_no.Replace("'", "''") + "'";
                            row_prdt = CommonHelper.GetDataRowByFirst(sql);
                            if (row_prdt != null)
                            {
                                taxcode = row_prdt[0].ToString();
                                prdt_name = row_prdt[1].ToString();
                            }
                        }
                    }
                    dr[TAXCODE] = taxcode;
                    // PRD_NAME is filled only from these lookups. The source's own name column is
                    // never read, so a line whose lookups miss gets an empty name.
                    dr[PRD_NAME] = prdt_name;

                    // Rate and YHZC fields come from the first TAX_TYPE row with this code. The
                    // rate is rounded to 2 decimals, so 0.1300 becomes 0.13. No match leaves all
                    // three DBNull.
                    taxrow = dt_tax.Select("FPTAX_TYPE_NO='" + taxcode + "'");
                    if (taxrow != null && taxrow.Length > 0)
                    {
                        rto = decimal.Round(CommonHelper.Convert2Decimal(taxrow[0]["TAX_RTO"]), 2);
                        dr["TAX_RTO"] = rto;
                        dr["YHZC_FLAG"] = taxrow[0]["YHZC_FLAG"];
                        dr["YHZC_NR"] = taxrow[0]["YHZC_NR"];
                    }
                }

                // A spec found in TAX_TYPE_DEP overrides the source SPC. idx3 is cleared
                // afterwards so the next row starts without it.
                if (tf.Columns.Contains(SPC))
                {
                    if (string.IsNullOrEmpty(idx3))
                    {
                        dr[SPC] = dr_tf[SPC];
                    }
                    else
                    {
                        dr[SPC] = idx3;
                    }
                    idx3 = "";
                }

                if (tf.Columns.Contains(QTY))
                {
                    // Quantity is scaled by oppNUM. With oppNUM -1, a source quantity of 3 becomes
                    // -3. Amounts and tax below use the same factor.
                    dr[QTY] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[QTY]);
                }

                if (tf.Columns.Contains(UNIT))
                {
                    dr[UNIT] = dr_tf[UNIT];
                }
                // The invoice unit name comes from the product row in the local PRDT cache. A UNIT
                // code of "1" picks UT, "2" picks PK2_UT, and any other value picks PK3_UT. A
                // product absent from the cache leaves UNIT_FP DBNull.
                if (tf.Columns.Contains("UNIT"))
                {
                    DataRow row = this.DataAssistant.LocalDataAssistant("PRDT").Find(dr["PRD_NO"].ToString());
                    if (row != null)
                    {
                        if (dr_tf[UNIT].ToString() == "1")
                        {
                            dr["UNIT_FP"] = row["UT"];
                        }
                        else if (dr_tf[UNIT].ToString() == "2")
                        {
                            dr["UNIT_FP"] = row["PK2_UT"];
                        }
                        else
                        {
                            dr["UNIT_FP"] = row["PK3_UT"];
                        }
                    }
                }

                if (tf.Columns.Contains(UP))
                {
                    dr[UP] = CommonHelper.Convert2Decimal(dr_tf[UP]);
                }

                // For LN and LB bills, the three amounts come from the fixed AMT_RNT, AMTN_RNT_NET
                // and TAX_RNT columns. The caller's AMT, AMTN_NET and TAX names then only act as
                // presence checks.
                if (tf.Columns.Contains(AMT))
                {
                    if (this.BilID == "LN" || this.BilID == "LB")
                    {
                        // AMT is the only amount also multiplied by CUR_ID. With oppNUM -1 and a
                        // source value of 100, the stored AMT is -100 × CUR_ID.
                        dr["AMT"] = this.CUR_ID * oppNUM * CommonHelper.Convert2Decimal(dr_tf["AMT_RNT"]);
                    }
                    else
                    {
                        dr["AMT"] = this.CUR_ID * oppNUM * CommonHelper.Convert2Decimal(dr_tf[AMT]);
                    }
                }

                // AMTN_NET and TAX are scaled by oppNUM alone, not by CUR_ID.
                if (tf.Columns.Contains(AMTN_NET))
                {
                    if (this.BilID == "LN" || this.BilID == "LB")
                    {
                        dr["AMTN_NET"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf["AMTN_RNT_NET"]);
                    }
                    else
                    {
                        dr["AMTN_NET"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[AMTN_NET]);
                    }
                }

                if (tf.Columns.Contains(TAX))
                {
                    if (this.BilID == "LN" || this.BilID == "LB")
                    {
                        dr["TAX"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf["TAX_RNT"]);
                    }
                    else
                    {
                        dr["TAX"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[TAX]);
                    }
                }

                // WH, QTY1 and UP_QTY1 are optional: passing an empty name skips them. They are
                // written to fixed result columns rather than to columns named by the parameter.
                if (WH.Length > 0 && tf.Columns.Contains(WH))
                {
                    dr["WH"] = dr_tf[WH];
                }

                if (QTY1.Length > 0 && tf.Columns.Contains(QTY1))
                {
                    dr["QTY1"] = CommonHelper.Convert2Decimal(dr_tf[QTY1]);
                }

                if (UP_QTY1.Length > 0 && tf.Columns.Contains(UP_QTY1))
                {
                    dr["UP_QTY1"] = CommonHelper.Convert2Decimal(dr_tf[UP_QTY1]);
                }
                if (tf.Columns.Contains(DIS_CNT))
                {
                    dr[DIS_CNT] = CommonHelper.Convert2Decimal(dr_tf[DIS_CNT]);
                }
                dt_result.Rows.Add(dr);
            }
            // Prdt first gets an independent copy of the unmerged table, so it is set even when
            // the merge below is skipped.
            IsOrderBy = false;
            this.Prdt = dt_result.Copy();

            // An empty tf leaves Prdt as an empty TF_PSS table with IsOrderBy false. Otherwise the
            // department's group-by field list decides whether lines are merged.
            if (dt_result.Rows.Count > 0)
            {
                string filed = MonInteBLL.GetInvNoGroupBy(this.DEP);
                if (filed.Length == 0)
                {
                    // No group-by fields are configured for the department, so the unmerged copy
                    // stays in Prdt and IsOrderBy stays false.
                    return;
                }

                this.IsOrderBy = true;

                this.Prdt = MonInteBLL.GetHZ(dt_result, filed);
            }
        }

        /// <summary>
        ///  变化原来发票明细（退货单和单机销售单等）
        /// </summary>
        /// <param name="PRD_NO"></param>
        /// <param name="TAXCODE"></param>
        /// <param name="SPC"></param>
        /// <param name="QTY"></param>
        /// <param name="UNIT"></param>
        /// <param name="UP"></param>
        /// <param name="AMT"></param>
        /// <param name="AMTN_NET"></param>
        /// <param name="TAX"></param>
        /// <param name="oppNUM"></param>
        public void SetPrdt_LX(
            DataTable tf,
            string PRD_NO,
            string PRD_NAME,
            string TAXCODE,
            string TAX_RTO,
            string SPC,
            string QTY,
            string UNIT,
            string UP,
            string AMT,
            string AMTN_NET,
            string TAX,
            int oppNUM,
            string DIS_CNT
            )
        {

            // Variant of SetPrdt that also keeps each line's source bill number in BIL_WRITE, its
            // ITM and its EST_ITM as BIL_ITM. The two-character prefix of CK_NO chooses how the
            // product, name and tax code are looked up, and whether quantity, unit and price are
            // kept. Amounts never switch to the rental columns here.
            DataTable dt_result = new DataTable("TF_PSS");
            dt_result.Columns.Add("PRD_NO", typeof(string));
            dt_result.Columns.Add("PRD_NAME", typeof(string));
            dt_result.Columns.Add("TAXCODE", typeof(string));
            dt_result.Columns.Add("TAX_RTO", typeof(string));
            dt_result.Columns.Add("SPC", typeof(string));
            dt_result.Columns.Add("QTY", typeof(decimal));
            dt_result.Columns.Add("UNIT", typeof(string));
            dt_result.Columns.Add("UNIT_FP", typeof(string));
            dt_result.Columns.Add("UP", typeof(decimal));
            dt_result.Columns.Add("AMT", typeof(decimal));
            dt_result.Columns.Add("AMTN_NET", typeof(decimal));
            dt_result.Columns.Add("TAX", typeof(decimal));
            dt_result.Columns.Add("YHZC_FLAG", typeof(string));
            dt_result.Columns.Add("YHZC_NR", typeof(string));
            dt_result.Columns.Add("DIS_CNT", typeof(decimal));

            dt_result.Columns.Add("BIL_WRITE", typeof(string));
            dt_result.Columns.Add("ITM", typeof(int));
            dt_result.Columns.Add("BIL_ITM", typeof(int));
            dt_result.Columns.Add("QTY1", typeof(decimal));
            dt_result.Columns.Add("UP_QTY1", typeof(decimal));
            DataRow dr = null;
            DataTable dt_tax = this.TAX_TYPE;
            DataRow[] taxrow = null;
            decimal rto = 0.00000000M;
            int result = 2;
            string cw_no = string.Empty;
            string head = string.Empty;
            DataRow rto_idx = null;

            string prd_no = string.Empty;
            string taxcode = string.Empty;
            string prdt_name = string.Empty;
            string idx3 = string.Empty;
            DataRow dr_sp = null;
            string sql = string.Empty;
            foreach (DataRow dr_tf in tf.Rows)
            {
                dr = dt_result.NewRow();

                #region 往调整代开票单 插入源单单号
                // The source link columns are copied first, so that the bill prefix in head is
                // known before the product lookups.
                if (tf.Columns.Contains("ITM"))
                {
                    dr["ITM"] = dr_tf["ITM"];
                }
                if (tf.Columns.Contains("CK_NO"))
                {
                    cw_no = dr_tf["CK_NO"].ToString();
                    head = string.Empty;
                    // head is the two-character bill type of CK_NO. It stays empty when CK_NO is
                    // two characters or fewer, or when tf has no CK_NO column.
                    if (cw_no.Length > 2)
                    {
                        head = cw_no.Substring(0, 2);
                    }
                    dr["BIL_WRITE"] = cw_no;
                }
                if (tf.Columns.Contains("EST_ITM"))
                {
                    dr["BIL_ITM"] = dr_tf["EST_ITM"];
                }
                #endregion


                #region 拆封金额 货号 taxcode 等字段
                if (tf.Columns.Contains(PRD_NO))
                {
                    dr[PRD_NO] = dr_tf[PRD_NO];
                }

                // For ER source bills, the product number is looked up in the local INDX1 cache. A
                // number not in that cache leaves PRD_NAME, TAXCODE and the tax fields DBNull.
                if (head == "ER")
                {
                    prd_no = dr_tf[PRD_NO].ToString();
                    dr_sp = DataAssistant.LocalDataAssistant("INDX1").Find(prd_no);
                    if (dr_sp != null)
                    {
                        dr["PRD_NO"] = prd_no;
                        sql = "";
                        rto_idx = null;
                        string dep = MonInteBLL.GetDep(DEP);
                        if (!string.IsNullOrEmpty(dep))
                        {
                            // The department-specific TAX_TYPE_DEP1 row keyed by IDX1 gives the
                            // invoice name and tax code. Its tax rate and YHZC fields are then
                            // resolved through TAX_TYPE as in SetPrdt.
                            sql = "SELECT INV_NAME,FPTAX_TYPE_NO FROM TAX_TYPE_DEP1 WHERE DEP='" + dep.Replace("'", "''") + "' AND IDX1='" + prd_no.Replace("'", "''") + "'";
                            rto_idx = CommonHelper.GetDataRowByFirst(sql);
                        }
                        if (rto_idx != null)
                        {
                            prdt_name = rto_idx[0].ToString();
                            dr["PRD_NAME"] = prdt_name;

                            taxcode = rto_idx[1].ToString();
                            dr["TAXCODE"] = taxcode;

                            taxrow = dt_tax.Select("FPTAX_TYPE_NO='" + taxcode + "'");
                            if (taxrow != null && taxrow.Length > 0)
                            {
                                rto = decimal.Round(CommonHelper.Convert2Decimal(taxrow[0]["TAX_RTO"]), result);
                                dr["TAX_RTO"] = rto;
                                dr["YHZC_FLAG"] = taxrow[0]["YHZC_FLAG"];
                                dr["YHZC_NR"] = taxrow[0]["YHZC_NR"];
                            }
                        }
                        else
                        {
                            // Without a department-specific row, INV_NAME and FPTAX_TYPE_NO come
                            // from the INDX1 table itself.
                            sql = "SELECT INV_NAME,FPTAX_TYPE_NO FROM INDX1 where IDX1='" + prd_no.Replace("'", "''") + "'";
                            rto_idx = CommonHelper.GetDataRowByFirst(sql);

                            if (rto_idx != null)
                            {
                                prdt_name = rto_idx[0].ToString();
                                dr["PRD_NAME"] = prdt_name;

                                taxcode = rto_idx[1].ToString();
                                dr["TAXCODE"] = taxcode;

                                taxrow = dt_tax.Select("FPTAX_TYPE_NO='" + taxcode + "'");
                                if (taxrow != null && taxrow.Length > 0)
                                {
                                    rto = decimal.Round(CommonHelper.Convert2Decimal(taxrow[0]["TAX_RTO"]), result);
                                    dr["TAX_RTO"] = rto;
                                    dr["YHZC_FLAG"] = taxrow[0]["YHZC_FLAG"];
                                    dr["YHZC_NR"] = taxrow[0]["YHZC_NR"];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Non-ER rows use the same TAX_TYPE_DEP then PRDT lookup order as SetPrdt.
                    // idx3 and the name are reset first so each row starts clean.
                    idx3 = "";
                    rto_idx = null;
                    prdt_name = string.Empty;
                    string dep = MonInteBLL.GetDep(DEP);
                    if (!string.IsNullOrEmpty(dep))
                    {
                        sql = "SELECT INV_NAME,FPTAX_TYPE_NO,GG_XINGHAO FROM TAX_TYPE_DEP WHERE DEP='" + dep.Replace("'", "''") + "' AND PRD_NO='" + dr_tf[PRD_NO].ToString().Replace("'", "''") + "'";
                        rto_idx = CommonHelper.GetDataRowByFirst(sql);
                    }
                    if (rto_idx != null)
                    {
                        prdt_name = rto_idx[0].ToString();
                        taxcode = rto_idx[1].ToString();
                        idx3 = rto_idx[2].ToString();
                    }
                    else
                    {
                        // This product master fallback takes only INV_NAME. taxcode is not read
                        // from it here, so the source TAXCODE is used below unless taxcode still
                        // holds a value.
                        sql = "select TAXCODE,INV_NAME FROM PRDT where PRD_NO='" + dr_tf[PRD_NO].ToString().Replace("'", "''") + "'";
                        rto_idx = CommonHelper.GetDataRowByFirst(sql);
                        if (rto_idx != null)
                        {
                            prdt_name = rto_idx[1].ToString();
                        }
                    }
                    dr[PRD_NAME] = prdt_name;

                    if (tf.Columns.Contains(TAXCODE))
                    {
                        // A tax code found by lookup wins over the source TAXCODE. The value
                        // actually written is then used to find the rate.
                        if (string.IsNullOrEmpty(taxcode))
                        {
                            dr[TAXCODE] = dr_tf[TAXCODE];
                        }
                        else
                        {
                            dr[TAXCODE] = taxcode;
                        }
                        taxcode = dr[TAXCODE].ToString();
                        taxrow = dt_tax.Select("FPTAX_TYPE_NO='" + taxcode + "'");
                        if (taxrow != null && taxrow.Length > 0)
                        {
                            rto = decimal.Round(CommonHelper.Convert2Decimal(taxrow[0]["TAX_RTO"]), result);
                            dr["TAX_RTO"] = rto;
                            dr["YHZC_FLAG"] = taxrow[0]["YHZC_FLAG"];
                            dr["YHZC_NR"] = taxrow[0]["YHZC_NR"];
                        }
                        // Clearing taxcode here means that, after a row handled in this branch,
                        // the next row sees an empty code unless its own lookup fills it.
                        taxcode = "";
                    }
                }


                #endregion

                #region 拆封数量 单位
                // ER and LX source bills produce amount-only lines: quantity, invoice unit and
                // price are DBNull. The other bill types get oppNUM-scaled quantity, the unit
                // mapping and the price, as in SetPrdt.
                if (head == "ER" || head == "LX")
                {
                    dr["QTY"] = DBNull.Value;
                    dr["UNIT_FP"] = DBNull.Value;
                    dr["UP"] = DBNull.Value;
                }
                else
                {
                    if (tf.Columns.Contains(QTY))
                    {
                        dr[QTY] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[QTY]);
                    }

                    if (tf.Columns.Contains("UNIT"))
                    {
                        DataRow row = this.DataAssistant.LocalDataAssistant("PRDT").Find(dr["PRD_NO"].ToString());
                        if (row != null)
                        {
                            if (dr_tf[UNIT].ToString() == "1")
                            {
                                dr["UNIT_FP"] = row["UT"];
                            }
                            else if (dr_tf[UNIT].ToString() == "2")
                            {
                                dr["UNIT_FP"] = row["PK2_UT"];
                            }
                            else
                            {
                                dr["UNIT_FP"] = row["PK3_UT"];
                            }
                        }
                    }
                    #endregion

                    #region 拆封单价
                    if (tf.Columns.Contains(UP))
                    {
                        dr[UP] = CommonHelper.Convert2Decimal(dr_tf[UP]);
                    }
                }
                if (tf.Columns.Contains(SPC))
                {
                    if (string.IsNullOrEmpty(idx3))
                    {
                        dr[SPC] = dr_tf[SPC];
                    }
                    else
                    {
                        dr[SPC] = idx3;
                    }
                    idx3 = "";
                }

                // All three amounts are scaled by oppNUM, and AMT also by CUR_ID, without the LN
                // and LB column switch used in SetPrdt.
                if (tf.Columns.Contains(AMT))
                {
                    dr["AMT"] = this.CUR_ID * oppNUM * CommonHelper.Convert2Decimal(dr_tf[AMT]);
                }

                if (tf.Columns.Contains(AMTN_NET))
                {
                    dr["AMTN_NET"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[AMTN_NET]);
                }

                if (tf.Columns.Contains(TAX))
                {
                    dr["TAX"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[TAX]);
                }
                #endregion

                if (tf.Columns.Contains(DIS_CNT))
                {
                    dr[DIS_CNT] = CommonHelper.Convert2Decimal(dr_tf[DIS_CNT]);
                }
                dt_result.Rows.Add(dr);
            }
            // Same ending as SetPrdt: an unmerged copy goes into Prdt, then it is replaced by the
            // GetHZ merge when the department has group-by fields.
            IsOrderBy = false;
            this.Prdt = dt_result.Copy();

            if (dt_result.Rows.Count > 0)
            {
                string filed = MonInteBLL.GetInvNoGroupBy(this.DEP);
                if (filed.Length == 0)
                {
                    return;
                }

                this.IsOrderBy = true;

                this.Prdt = MonInteBLL.GetHZ(dt_result, filed);
            }
        }

        /// <summary>
        /// 变化配件损耗单的发票资料
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="PRD_NO"></param>
        /// <param name="PRD_NAME"></param>
        /// <param name="TAXCODE"></param>
        /// <param name="TAX_RTO"></param>
        /// <param name="SPC"></param>
        /// <param name="QTY"></param>
        /// <param name="UNIT"></param>
        /// <param name="UP"></param>
        /// <param name="AMT"></param>
        /// <param name="AMTN_NET"></param>
        /// <param name="TAX"></param>
        /// <param name="oppNUM"></param>
        /// <param name="DIS_CNT"></param>
        public void SetPrdt_LX1(
            DataTable tf,
            string PRD_NO,
            string PRD_NAME,
            string TAXCODE,
            string TAX_RTO,
            string SPC,
            string QTY,
            string UNIT,
            string UP,
            string AMT,
            string AMTN_NET,
            string TAX,
            int oppNUM,
            string DIS_CNT
            )
        {

            // Builds amount-only lines. Each row keeps its source OS_NO as BIL_WRITE and its ITM,
            // with QTY, UNIT_FP and UP always DBNull, and oppNUM-scaled amounts. Product number,
            // name, tax code and rate are never filled here, so those columns stay DBNull.
            DataTable dt_result = new DataTable("TF_PSS");
            dt_result.Columns.Add("PRD_NO", typeof(string));
            dt_result.Columns.Add("PRD_NAME", typeof(string));
            dt_result.Columns.Add("TAXCODE", typeof(string));
            dt_result.Columns.Add("TAX_RTO", typeof(string));
            dt_result.Columns.Add("SPC", typeof(string));
            dt_result.Columns.Add("QTY", typeof(decimal));
            dt_result.Columns.Add("UNIT", typeof(string));
            dt_result.Columns.Add("UNIT_FP", typeof(string));
            dt_result.Columns.Add("UP", typeof(decimal));
            dt_result.Columns.Add("AMT", typeof(decimal));
            dt_result.Columns.Add("AMTN_NET", typeof(decimal));
            dt_result.Columns.Add("TAX", typeof(decimal));
            dt_result.Columns.Add("YHZC_FLAG", typeof(string));
            dt_result.Columns.Add("YHZC_NR", typeof(string));
            dt_result.Columns.Add("DIS_CNT", typeof(decimal));

            dt_result.Columns.Add("BIL_WRITE", typeof(string));
            dt_result.Columns.Add("ITM", typeof(int));
            dt_result.Columns.Add("QTY1", typeof(decimal));
            dt_result.Columns.Add("UP_QTY1", typeof(decimal));
            DataRow dr = null;

            string cw_no = string.Empty;
            foreach (DataRow dr_tf in tf.Rows)
            {
                dr = dt_result.NewRow();

                #region 往调整代开票单 插入源单单号，并拆封金额 货号 taxcode 等字段
                // head is not used in this method: OS_NO goes straight into BIL_WRITE whatever its
                // length.
                if (tf.Columns.Contains("OS_NO"))
                {
                    cw_no = dr_tf["OS_NO"].ToString();
                    dr["BIL_WRITE"] = cw_no;
                }
                #endregion 拆封金额 货号 taxcode 等字段

                // Every line carries amounts only, so quantity, invoice unit and price are blanked
                // for all rows.
                dr["QTY"] = DBNull.Value;
                dr["UNIT_FP"] = DBNull.Value;
                dr["UP"] = DBNull.Value;
                #region 拆封金额
                if (tf.Columns.Contains(AMT))
                {
                    dr["AMT"] = this.CUR_ID * oppNUM * CommonHelper.Convert2Decimal(dr_tf[AMT]);
                }

                if (tf.Columns.Contains(AMTN_NET))
                {
                    dr["AMTN_NET"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[AMTN_NET]);
                }

                if (tf.Columns.Contains(TAX))
                {
                    dr["TAX"] = oppNUM * CommonHelper.Convert2Decimal(dr_tf[TAX]);
                }

                #endregion                   
                if (tf.Columns.Contains(DIS_CNT))
                {
                    dr[DIS_CNT] = CommonHelper.Convert2Decimal(dr_tf[DIS_CNT]);
                }
                // ITM is read without a Contains check, so tf must have an ITM column.
                dr["ITM"] = dr_tf["ITM"];
                dt_result.Rows.Add(dr);
            }
            // Marks the built rows as unchanged before they are copied into Prdt.
            dt_result.AcceptChanges();
            IsOrderBy = false;
            this.Prdt = dt_result.Copy();
            // LX bills keep the unmerged table and return before any grouping, so IsOrderBy stays
            // false for them.
            if (this.BilID == "LX")
            {
                this.Prdt = dt_result.Copy();
                return;
            }
            // Other bill types follow the same merge rule as SetPrdt, using the department's
            // group-by field list.
            if (dt_result.Rows.Count > 0)
            {
                string filed = MonInteBLL.GetInvNoGroupBy(this.DEP);
                if (filed.Length == 0)
                {
                    return;
                }
                this.IsOrderBy = true;
                this.Prdt = MonInteBLL.GetHZ(dt_result, filed);
            }

        }
    }
}
