/*
 * Turns one configuration XML node into a Windows Forms control on a panel. The node's element
 * name is parsed as a control kind, and a link button is used when the name does not match. A
 * builder for that kind comes from a dictionary keyed by the kind's name, so each kind's builder
 * is made once and reused. Each call hands the builder the panel and a running index, then
 * advances the index, so controls are numbered in the order they are created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// flowmenu的產生類,如果要新增元件,可以在後面 再新增加
    /// </summary>
    public class FlowMenuControl
    {
        #region 變數宣告區
        /// <summary>
        /// 控制項類別字典
        /// </summary>
        private Dictionary<String, IFMCrlCreateWin> m_FMCreator = null;
        /// <summary>
        /// 產生按鈕的panel
        /// </summary>
        private Panel m_pan;
        /// <summary>
        /// 按鍵的index
        /// </summary>
        private int m_btnIndex = 0;
        #endregion

        #region 建構函式

        /// <summary>
        /// 建構函式
        /// </summary>
        /// <param name="pPan">想要產生控制項的panel</param>
        public FlowMenuControl(Panel pPan)
        {
            m_pan = pPan;
        }
        #endregion

        #region 屬性區

        /// <summary>
        /// 父視窗
        /// </summary>
        public Panel oParent_Pan
        {
            get { return m_pan; }
            // Swapping the panel does not reset the button index, so controls on the new panel
            // continue the numbering from the old one.
            set { m_pan = value; }
        }

        #endregion

        #region Private 方法
        /// <summary>
        /// 假如 有特別需求請在這邊新增 控制項程式
        /// </summary>
        /// <param name="pType"></param>
        /// <returns></returns>
        private IFMCrlCreateWin GetFMCreatorWin(FMControlTypeWin pType)
        {
            // The dictionary is created on first use, so the constructor never allocates it.
            if (m_FMCreator == null)
                m_FMCreator = new Dictionary<string, IFMCrlCreateWin>();

            IFMCrlCreateWin obj;
            // Keys are the enum member names, for example "DesRoundButton".
            if (m_FMCreator.ContainsKey(pType.ToString()))
            {
                obj = m_FMCreator[pType.ToString()];
            }
            else
            {
                switch (pType)
                {
                    case FMControlTypeWin.DesRoundButton://圓形按鈕
                        obj = new FMRButtonCreateWin();
                        break;
                    case FMControlTypeWin.DesFlowLink://link按鈕
                        obj = new FMButtonCreateWin();
                        break;
                    case FMControlTypeWin.DesFlowMenu:// 方型選單按鈕
                        obj = new FMMenuBtnCreateWin();
                        break;
                    case FMControlTypeWin.DesFlowLineShape://線條
                        obj = new FMLineCreateWin();
                        break;
                    default:
                        // Unlisted kinds get their own link-button builder instance, stored under
                        // their own key.
                        obj = new FMButtonCreateWin();// 如果都都不對 那就設 link普通按鈕
                        break;
                }
                // Caching here means the next request for the same kind reuses this builder.
                m_FMCreator.Add(pType.ToString(), obj);
            }
            return obj;
        }

        #endregion

        #region Public 方法
        /// <summary>
        /// 產生flowMenu Control 
        /// </summary>
        /// <param name="pNode">XMlNode</param>
        /// <param name="pListEvent">要產生Control的Button Event</param>
        /// <returns></returns>
        public Control CreateFMControlWin(XmlNode pNode, List<Delegate> pListEvent)
        {
            FMControlTypeWin pType;
            try
            {
                // Enum.Parse is case-sensitive and throws when the element name matches no member,
                // so a node named "Foo" falls to the catch below.
                pType = (FMControlTypeWin)System.Enum.Parse(typeof(FMControlTypeWin), pNode.Name);
            }
            catch
            {
                pType = FMControlTypeWin.DesFlowLink;
            }

            IFMCrlCreateWin obj;
            // Every branch ends with the cached builder for pType, since GetFMCreatorWin also
            // creates the dictionary and builder when absent.
            if (m_FMCreator == null)
                obj = this.GetFMCreatorWin(pType);
            else
            {
                if (m_FMCreator.ContainsKey(pType.ToString()))
                    obj = m_FMCreator[pType.ToString()];
                else
                    obj = this.GetFMCreatorWin(pType);
            }
            Control Control = obj.CreateFMControlWin(pNode, m_pan, m_btnIndex, pListEvent);
            // The index advances for every kind, lines included, and only if the builder returned
            // without throwing; the first control gets 0, the second 1.
            m_btnIndex++;
            return Control;

        }
        #endregion
    }
}
