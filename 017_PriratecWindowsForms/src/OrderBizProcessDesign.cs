/*
 * Asks OrderBiz.rem, through GetBilLc, which document types an order type in a module may take as
 * a direct source ("0") or produce as a direct target ("1"). It then trims a source-type popup
 * menu, disables a source box, or disables generate buttons. The reply's first row holds ISET and
 * one column per document id, set to "Y" when allowed. GetBizModuleDesc maps module enum names to
 * resource texts.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 订单业务流程类
    /// </summary>
    public static class OrderBizProcessDesign
    {
        #region 不控制模组范围，指定单据之间的来源关系
        /// <summary>
        /// 对包含来源单号来源类型的控件进行按钮禁用设置
        /// </summary>
        /// <param name="txtOsNo">来源单号文本框包括来源类型选择按钮TAG里的的单号="T";来源类型="Visible=false,枚举型";切换到来源类型的单据代码=其它;控制是否有叉号="PopupMenu"，"1";单号文本框="Text"</param>
        /// <param name="moduleType">当前单据业务模组</param>
        /// <param name="bilId">当前单据单据代号</param>
        /// <param name="popupMenuItem"></param>
        /// <param name="fromBilId">当前单据的为来源类型的单据代码</param>
        public static void Set(CTextBox4Button txtOsNo, OrderBizModuleType moduleType, OrderBilId bilId, int[] popupMenuItem, OrderBilId[] fromBilId)
        {
            // When given, popupMenuItem holds one menu index per fromBilId; otherwise the menu
            // must have exactly one item per fromBilId. Either mismatch throws a
            // PriratecException.
            if (popupMenuItem != null && popupMenuItem.Length != fromBilId.Length)
            {
                throw new PriratecException("RCID=COMMON.HINT.ERROR1");
            }
            if (popupMenuItem == null && txtOsNo.PopupMenu.MenuItems.Count != fromBilId.Length)
            {
                throw new PriratecException("RCID=COMMON.HINT.ERROR1");
            }
            // Ids are joined with a trailing ';', so A and B become "A;B;".
            string fromBilIDs = "";
            foreach (OrderBilId _bilId in fromBilId)
            {
                fromBilIDs = fromBilIDs + _bilId.ToString() + ";";
            }

            PriratecDataSet sDataset = GetBilLc(moduleType, bilId, fromBilIDs, "0");
            // Only an ISET of "T" applies limits; any other reply leaves the menu as it is.
            if (sDataset != null && sDataset.Tables[0].Rows.Count > 0 && sDataset.Tables[0].Rows[0]["ISET"].ToString() == "T")
            {
                int visibleCount = 0;
                // Walks backwards, so that removing item i does not shift the items still to be
                // checked at lower indexes.
                for (int i = fromBilId.Length - 1; i >= 0; i--)
                {
                    if (sDataset.Tables[0].Rows[0][fromBilId[i].ToString()].ToString() != "Y")
                    {
                        txtOsNo.PopupMenu.MenuItems.RemoveAt(popupMenuItem == null ? i : popupMenuItem[i]);
                    }
                    else
                    {
                        visibleCount++;
                        MenuItem item = txtOsNo.PopupMenu.MenuItems[i];
                    }
                }
                // With no allowed source type, the menu is emptied and its button disabled.
                if (visibleCount == 0)
                {
                    txtOsNo.PopupMenu.MenuItems.Clear();
                    txtOsNo.Button.Enabled = false;
                }

                // Removes separators that are last or follow another separator; index 0 is never
                // checked. For example X,-,-,Y,- becomes X,-,Y.
                for (int i = txtOsNo.PopupMenu.MenuItems.Count - 1; i > 0; i--)
                {
                    if (txtOsNo.PopupMenu.MenuItems[i].Text == "-")
                    {
                        if (i + 1 == txtOsNo.PopupMenu.MenuItems.Count || txtOsNo.PopupMenu.MenuItems[i - 1].Text == "-")
                        {
                            txtOsNo.PopupMenu.MenuItems.RemoveAt(i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 对包含来源单号来源类型的控件进行按钮禁用设置
        /// </summary>
        /// <param name="txtOsNo">来源单号文本框包括来源类型选择按钮TAG里的的单号="T";来源类型="Visible=false,枚举型";切换到来源类型的单据代码=其它;控制是否有叉号="PopupMenu"，"1";单号文本框="Text"</param>
        /// <param name="moduleType">当前单据业务模组</param>
        /// <param name="bilId">当前单据单据代号</param>
        /// <param name="fromBilId">当前单据的为来源类型的单据代码</param>
        public static void Set(CTextBox4Button txtOsNo, OrderBizModuleType moduleType, OrderBilId bilId, OrderBilId[] fromBilId)
        {
            Set(txtOsNo, moduleType, bilId, null, fromBilId);
        }
        /// <summary>
        /// 单独设定对单据来源的控制
        /// </summary>
        /// <param name="txtOsNo">来源单号文本框包括来源类型选择按钮TAG里的的单号="T";来源类型="Visible=false,枚举型";切换到来源类型的单据代码=其它;控制是否有叉号="PopupMenu"，"1";单号文本框="Text"</param>
        /// <param name="moduleType">当前单据业务模组</param>
        /// <param name="bilId">当前单据单据代号</param>
        /// <param name="fromBilId">当前单据的为来源类型的单据代码</param>
        public static void Set(CTextBox4Button txtOsNo, OrderBizModuleType moduleType, OrderBilId bilId, OrderBilId fromBilId)
        {
            // With a single source type, a disallowed type disables both the button and the text
            // box instead of changing the menu.
            PriratecDataSet sDataset = GetBilLc(moduleType, bilId, fromBilId.ToString(), "0");
            if (sDataset != null && sDataset.Tables[0].Rows.Count > 0 && sDataset.Tables[0].Rows[0]["ISET"].ToString() == "T")
            {
                if (sDataset.Tables[0].Rows[0][fromBilId.ToString()].ToString() != "Y")
                {
                    txtOsNo.Button.Enabled = false;
                    txtOsNo.Enabled = false;
                }
            }
        }
        #endregion

        #region 对bizModule下bilId的控制
        /// <summary>
        /// 对生成往指定单据的按钮进行按钮禁用设置
        /// </summary>
        /// <param name="moduleType">当前单据业务模组</param>
        /// <param name="bilId">当前单据单据代号</param>
        /// <param name="toBilId">对包含指定popButtons的按钮控制生成往某种单据时</param>        
        /// <param name="btnControlList">与toBilId一一对应的按钮</param>
        public static void SetButtonStatus(OrderBizModuleType moduleType, OrderBilId bilId, OrderBilId[] toBilId, System.Windows.Forms.Control[] btnControlList)
        {
            // btnControlList must match toBilId index for index.
            string toBilIDs = "";
            foreach (OrderBilId _bilId in toBilId)
            {
                toBilIDs = toBilIDs + _bilId.ToString() + ";";
            }

            PriratecDataSet sDataset = GetBilLc(moduleType, bilId, toBilIDs, "1");
            // Unlike Set, ISET is not checked here. Buttons are only ever disabled by this method,
            // never re-enabled.
            if (sDataset != null && sDataset.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < toBilId.Length; i++)
                {
                    if (sDataset.Tables[0].Rows[0][toBilId[i].ToString()].ToString() != "Y")
                    {
                        btnControlList[i].Enabled = false;
                    }
                }
            }
        }
        #endregion

        #region 对模组做操作的一些辅助方法
        /// <summary>
        /// 得到Modlue的中文名称
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetBizModuleDesc()
        {
            Dictionary<string, string> sRet = new Dictionary<string, string>();

            foreach (string key in Enum.GetNames(typeof(OrderBizModuleType)))
            {
                // Keys are the enum names, so each appears once; values come from resources named
                // "SYS.OrderBizModuleType." plus the name.
                sRet.Add(key, ResourceHelper.ResourceManager[string.Format("SYS.OrderBizModuleType.{0}", key)]);
            }
            return sRet;
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="bilId"></param>
        /// <param name="fromOrToBilIds"></param>
        /// <param name="fromOrTo">0--直接来源up1；1--直接生成目标down1</param>
        /// <returns></returns>
        private static PriratecDataSet GetBilLc(OrderBizModuleType moduleType, OrderBilId bilId, string fromOrToBilIds, string fromOrTo)
        {
            // fromOrTo chooses the direction: "0" for direct sources, "1" for direct targets.
            // fromOrToBilIds is the ';'-ended id list.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["GET_BIL_LC_SQL"] = "T";
            parameters["ModuleType"] = moduleType.ToString();
            parameters["BilId"] = bilId.ToString();
            parameters["FromBilId"] = fromOrToBilIds;
            parameters["Type"] = fromOrTo;
            return CDataSetDataManager.GetDataSet("OrderBiz.rem", parameters);
        }
        #endregion
    }
}
