using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Priratec.Windows.Forms.Design
{
    /// <summary>
    /// <remarks>
    /// 設置 Form 上的控件 Tab 鍵橫跨瀏覽順序.
    /// 此作業會依 **由上至下, 由左至右** 掃描整張 Form 上所有的控件,
    /// 並根據控件在 Client 區上的座標重訂此控件的 TabIndex 值.
    /// </remarks>
    /// <example> 
    /// using Priratec.Windows.Forms.Design;
    /// .
    /// .
    /// /// <summary>
    /// /// 設置各控件的 TabIndex 值，使之前後關係能依序(左--&gt;右、上--&gt;下)．
    /// /// </summary>
    /// private void SetTabIndex()
    /// {
    ///		TabIndexSetup tabSetup = new TabIndexSetup(this);
    ///		tabSetup.LookupTabIndex();
    /// }
    /// </example>
    /// </summary>
    public sealed class TabIndexSetup
    {
        /// <summary>
        /// 最上層的容器控件
        /// </summary>
        private Control m_TopControl;

        /// <summary>
        /// 儲存所有容器中所有控件, 以量測它們所在的座標
        /// 再依序給值 TabIndex
        /// </summary>
        private SortedList m_sortList = new SortedList();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="topControl">通常為 Form 本身, 亦可為一個 Panel 容器</param>
        public TabIndexSetup(Control topControl)
        {
            m_TopControl = topControl;
        }

        /// <summary>
        /// 在此函式中, 將所有的控件座標位置記錄至 sortList 中
        /// 因 SortedList 有特定規則, 故傳入的值能方便地轉換為
        /// 所需的順序
        /// </summary>
        /// <param name="parentControl"></param>
        private void LookupControl(Control parentControl)
        {

            string hashCode = "";
            Point pt;
            Type type;
            foreach (Control c in parentControl.Controls)
            {
                hashCode = "";

                pt = m_TopControl.PointToClient(parentControl.PointToScreen(c.Location));

                hashCode = string.Format("{0:D4}+{1:D4}+{2:D4}", pt.Y, pt.X, c.GetHashCode());

                if (!m_sortList.ContainsKey(hashCode))
                {
                    m_sortList.Add(hashCode, c);
                }

                type = c.GetType();
                if (type.BaseType != typeof(CDetailBaseForm) &&
                    type.BaseType != typeof(CAssistantForm) &&
                    type != typeof(CDBKEY) &&
                    type != typeof(CHBKEY) &&
                    type != typeof(CReportKEY))
                {
                    if (c.Controls.Count > 0)
                    {
                        LookupControl(c);
                    }
                }
            }
        }


        public void LookupTabIndex()
        {
            LookupControl(m_TopControl);
            int i = 0;
            int j = m_sortList.Count;
            Control c;
            foreach (DictionaryEntry de in m_sortList)
            {
                c = (Control)de.Value;
                if (!(c is TableLayoutPanel))
                {
                    c.TabIndex = i++;
                }
                else
                {
                    c.TabIndex = j++;
                }
            }

            m_sortList.Clear();
            GC.Collect();
        }
    }
}
