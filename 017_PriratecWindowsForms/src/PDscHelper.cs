/*
 * Lets the user pick product-purpose values and turns the choice into a SQL filter. btnDsc_Click
 * lists each purpose code configured in PRDT_DSC_SET with its distinct remark values, and stores
 * the picked items in the button's Text as "code=remark;...". GenerateDscSqlWhere later parses
 * that same Text into one IN sub-query per code. The button's Text is the only state the two
 * methods share, so the user must pick before the filter is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 商品用途(铺货方案)条件: 按钮选择 PRDT_DSC_SET 各用途的内容, 按钮文字存 "DSC_NO=DSC_REM;..."; 再由它生成货品的筛选条件。
    /// </summary>
    public static class PDscHelper
    {
        /// <summary>点击用途按钮: 多选各用途的内容, 写回按钮文字</summary>
        public static void btnDsc_Click(object sender)
        {
            // Senders other than CButtonXP are ignored, since the result lives in the button's
            // Text.
            CButtonXP btn = sender as CButtonXP;
            if (btn == null)
                return;
            // col1 is the shown text "NAME:remark"; col2 is the stored value "code=remark", which
            // is the format GenerateDscSqlWhere parses.
            DataTable dt = new DataTable();
            dt.Columns.Add("col1");
            dt.Columns.Add("col2");
            string dscSet = Priratec.Global.CompHelper.Information.DRP_Prop["PRDT_DSC_SET"].ToString();
            // Empty entries are dropped, so "A;;B" queries only A and B.
            foreach (string dscNo in dscSet.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, object> dp = new Dictionary<string, object>();
                dp.Add("GETPRDTDSC", "");
                dp.Add("DSC_NO", dscNo);
                PriratecDataSet sds = CDataSetDataManager.GetDataSet("Prdt.rem", dp);
                List<string> rems = new List<string>();
                foreach (DataRow dr in sds.Tables[0].Rows)
                {
                    string rem = dr["DSC_REM"].ToString();
                    // rems is rebuilt for each code, so a repeated remark is listed once per code
                    // but may still appear under two different codes.
                    if (rems.Contains(rem))
                        continue;
                    rems.Add(rem);
                    dt.Rows.Add(dr["NAME"] + ":" + rem, dscNo + "=" + rem);
                }
            }
            // The dialog starts from the button's current text. Only a Yes result overwrites it;
            // any other result keeps the previous selection.
            using (CMultiSelectForm form = new CMultiSelectForm(dt, "col2", new string[] { "col1" }, "", "col2") { ReturnValue = btn.Text })
            {
                if (form.ShowDialog() == DialogResult.Yes)
                    btn.Text = form.ReturnValue;
            }
        }

        /// <summary>
        /// 按钮所选用途的货品条件: " AND 货品栏位 IN (该用途为所选内容之一的货品)", 每个用途一段。
        /// </summary>
        public static string GenerateDscSqlWhere(string prdNoField, CButtonXP btn)
        {
            // Groups the picked values by code, e.g. "C1=red;C1=blue;C2=big" gives C1 → [red,
            // blue] and C2 → [big].
            Dictionary<string, List<string>> byCode = new Dictionary<string, List<string>>();
            foreach (string item in btn.Text.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int pos = item.IndexOf('=');
                // Items with no '=' or with '=' in first place have no code and are skipped.
                if (pos <= 0)
                    continue;
                string code = item.Substring(0, pos);
                if (!byCode.ContainsKey(code))
                    byCode.Add(code, new List<string>());
                // Splits at the first '=' only, so a remark may itself contain '='.
                byCode[code].Add(item.Substring(pos + 1));
            }
            StringBuilder sb = new StringBuilder();
            // Each code adds one AND clause, e.g. " AND P IN (SELECT PRD_NO FROM PRDT_DSC WHERE
            // DSC_NO = 'C1' AND DSC_REM IN ('red','blue'))". Single quotes are doubled, and empty
            // button text yields an empty string.
            foreach (KeyValuePair<string, List<string>> code in byCode)
            {
                sb.Append(" AND " + prdNoField + " IN (SELECT PRD_NO FROM PRDT_DSC WHERE DSC_NO = '" + code.Key.Replace("'", "''") + "' AND DSC_REM IN (");
                for (int i = 0; i < code.Value.Count; i++)
                    sb.Append((i > 0 ? "," : "") + "'" + code.Value[i].Replace("'", "''") + "'");
                sb.Append("))");
            }
            return sb.ToString();
        }
    }
}
