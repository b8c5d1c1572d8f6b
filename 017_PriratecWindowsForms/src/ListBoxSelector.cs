/*
 * Drives a two-list picker: Init turns value and display-name arrays into numbered, translated
 * labels held in one of two lists, and maps each label back to its value. SelectVal and BackVal
 * move labels between the lists and call BindListBox to redraw both boxes, while Up and Down
 * reorder the chosen list in place. GetSelectedValue maps the chosen labels back to values. Init
 * must run before any button, double-click or GetSelectedValue call, since they all use the lists
 * it creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class ListBoxSelector : CContainer
    {
        /// <summary>
        /// Maps each displayed label to its value, so labels must be unique; Add throws on a
        /// repeated label.
        /// </summary>
        private Dictionary<string, string> m_AllOption;

        /// <summary>
        /// Labels in the available box; BindListBox sorts them again on every redraw.
        /// </summary>
        private List<string> m_OptionList;

        /// <summary>
        /// Labels in the chosen box, in the user's order; this order is what GetSelectedValue
        /// returns.
        /// </summary>
        private List<string> m_SelectedList;

        /// <summary>
        /// Caption of the group box around the available list.
        /// </summary>
        public string OptionTitle
        {
            get { return gpOptionRule.Text; }
            set { gpOptionRule.Text = value; }
        }

        /// <summary>
        /// Caption of the group box around the chosen list.
        /// </summary>
        public string SelectedTitle
        {
            get { return gpSelected.Text; }
            set { gpSelected.Text = value; }
        }

        public ListBoxSelector()
        {
            InitializeComponent();
        }

        public void Init(string[] pValues, string[] pDisplayNames, string pSelectedValue)
        {
            m_AllOption = new Dictionary<string, string>();
            m_OptionList = new List<string>();
            m_SelectedList = new List<string>();

            string tmpOption = "";
            // Empty entries are dropped, so "" or ",," preselects nothing.
            string[] pSelectedArr = pSelectedValue.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> tmpSelected = new List<string>();
            Dictionary<string, string> tmpDic = new Dictionary<string, string>();
            for (int i = 0; i < pDisplayNames.Length; i++)
            {
                // The label is the 1-based position, a dot, then the text the host resources
                // return for the display-name key, e.g. "2.<text>".
                tmpOption = (i + 1).ToString() + "." + Priratec.Global.ResourceHelper.ResourceManager[pDisplayNames[i]];
                m_AllOption.Add(tmpOption, pValues[i]);
                // Reverse map from value to label, used only to turn the preselected values into
                // labels.
                tmpDic.Add(pValues[i], tmpOption);
                m_OptionList.Add(tmpOption);
            }

            // Values not in pValues are skipped, and the chosen list keeps the order of
            // pSelectedValue: "3,1" puts label 3 above label 1.
            foreach (string s in pSelectedArr)
            {
                if (tmpDic.ContainsKey(s))
                {
                    tmpSelected.Add(tmpDic[s]);
                }
            }
            if (tmpSelected.Count > 0)
            {
                SelectVal(tmpSelected.ToArray());
            }
            else
            {
                BindListBox();
            }

            // Puts the focus mark on the first item of each box instead of whatever index
            // BindListBox restored.
            if (lstOption.Items.Count > 0)
            {
                lstOption.SelectedItems.Clear();
                lstOption.SelectedIndex = 0;
            }

            if (lstSelected.Items.Count > 0)
            {
                lstSelected.SelectedItems.Clear();
                lstSelected.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Uses each name's 1-based position as its value, so names A,B,C get values "1","2","3".
        /// </summary>
        public void Init(string[] pDisplayNames, string pSelectedValue)
        {
            string[] pValues = new string[pDisplayNames.Length];
            for (int i = 0; i < pDisplayNames.Length; i++)
            {
                pValues[i] = (i + 1).ToString();
            }
            Init(pValues, pDisplayNames, pSelectedValue);
        }

        /// <summary>
        /// Labels come from the available list, so each ends up in exactly one list.
        /// </summary>
        private void SelectVal(string[] pSelectedList)
        {
            foreach (string tmpS in pSelectedList)
            {
                m_SelectedList.Add(tmpS);
                m_OptionList.Remove(tmpS);
            }
            BindListBox();
        }

        private void BackVal(string[] pBackList)
        {
            foreach (string tmpS in pBackList)
            {
                m_OptionList.Add(tmpS);
                m_SelectedList.Remove(tmpS);
            }
            BindListBox();
        }

        /// <summary>
        /// Clears and refills both boxes from the lists, then restores each box's old index when it
        /// is still in range; otherwise the box is left with no selection.
        /// </summary>
        private void BindListBox()
        {
            int tmpLastOption = lstOption.SelectedIndex;
            int tmpLastSelected = lstSelected.SelectedIndex;

            lstOption.Items.Clear();
            lstSelected.Items.Clear();
            // Sorting puts returned labels back in their numbered place, while the chosen list is
            // left unsorted to keep the user's order.
            m_OptionList.Sort(CompareStr);
            foreach (string tmpS in m_OptionList)
            {
                lstOption.Items.Add(tmpS);
            }
            if (tmpLastOption < lstOption.Items.Count)
            {
                lstOption.SelectedIndex = tmpLastOption;
            }
            foreach (string tmpS in m_SelectedList)
            {
                lstSelected.Items.Add(tmpS);
            }
            if (tmpLastSelected < lstSelected.Items.Count)
            {
                lstSelected.SelectedIndex = tmpLastSelected;
            }
        }

        /// <summary>
        /// Compares only the text before the first dot, shorter first, so numeric prefixes sort as
        /// numbers: "10.x" vs "9.y" gives lengths 2 and 1, so 9 comes first, where a plain string
        /// compare would put 10 first.
        /// </summary>
        private int CompareStr(string info1, string info2)
        {
            int ret = 0;
            if (info1.Contains("."))
            {
                info1 = info1.Substring(0, info1.IndexOf("."));
            }
            if (info2.Contains("."))
            {
                info2 = info2.Substring(0, info2.IndexOf("."));
            }
            if (info1.Length > info2.Length)
            {
                ret = 1;
            }
            else if (info1.Length < info2.Length)
            {
                ret = -1;
            }
            else
            {
                // Same length, so a case-insensitive text compare orders the digits, e.g. "12"
                // before "13".
                System.Collections.CaseInsensitiveComparer myCaseInsensitiveComparer = new System.Collections.CaseInsensitiveComparer();
                ret = myCaseInsensitiveComparer.Compare(info1, info2);
            }
            return ret;
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            // Every button shares this handler; the action comes from the Tag string set in the
            // designer.
            string tmpTag = ((CButtonXP)sender).Tag.ToString();
            object oItem = null;
            int tmpIndex = -1;
            switch (tmpTag)
            {
                case "SelAll":
                    if (lstOption.Items != null && lstOption.Items.Count > 0)
                    {
                        SelectVal(ChangeToStringArray(lstOption.Items));
                    }
                    break;
                case "Sel":
                    if (lstOption.SelectedItems != null && lstOption.SelectedItems.Count > 0)
                    {
                        SelectVal(ChangeToStringArray(lstOption.SelectedItems));
                    }
                    break;
                case "BackAll":
                    if (lstSelected.Items != null && lstSelected.Items.Count > 0)
                    {
                        BackVal(ChangeToStringArray(lstSelected.Items));
                    }
                    break;
                case "Back":
                    if (lstSelected.SelectedItems != null && lstSelected.SelectedItems.Count > 0)
                    {
                        BackVal(ChangeToStringArray(lstSelected.SelectedItems));
                    }
                    break;
                // SelectedIndex is the first selected item, so only that one moves. The box and
                // m_SelectedList are edited in step instead of calling BindListBox, which would
                // keep the order but not where the selection moves.
                case "Up":
                    if (lstSelected.SelectedIndex > 0)
                    {
                        tmpIndex = lstSelected.SelectedIndex;
                        oItem = lstSelected.Items[tmpIndex];
                        lstSelected.Items.RemoveAt(tmpIndex);
                        lstSelected.Items.Insert(tmpIndex - 1, oItem.ToString());
                        m_SelectedList.RemoveAt(tmpIndex);
                        m_SelectedList.Insert(tmpIndex - 1, oItem.ToString());
                        lstSelected.SelectedIndex = tmpIndex - 1;
                    }
                    break;
                case "Down":
                    // Does nothing when nothing is selected or the item is already last.
                    if (lstSelected.SelectedIndex >= 0 && lstSelected.SelectedIndex < lstSelected.Items.Count - 1)
                    {
                        tmpIndex = lstSelected.SelectedIndex;
                        oItem = lstSelected.Items[tmpIndex];
                        lstSelected.Items.RemoveAt(tmpIndex);
                        lstSelected.Items.Insert(tmpIndex + 1, oItem.ToString());
                        m_SelectedList.RemoveAt(tmpIndex);
                        m_SelectedList.Insert(tmpIndex + 1, oItem.ToString());
                        lstSelected.SelectedIndex = tmpIndex + 1;
                    }
                    break;
            }
        }

        private void lstOption_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns a negative value when the click is not on an item, so empty
            // space does nothing.
            int tmpIndex = lstOption.IndexFromPoint(e.Location);
            if (tmpIndex >= 0)
            {
                lstOption.SelectedIndex = tmpIndex;
                if (lstOption.SelectedItems != null && lstOption.SelectedItems.Count > 0)
                {
                    SelectVal(ChangeToStringArray(lstOption.SelectedItems));
                }
            }
        }

        private void lstSelected_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int tmpIndex = lstSelected.IndexFromPoint(e.Location);
            if (tmpIndex >= 0)
            {
                lstSelected.SelectedIndex = tmpIndex;
                if (lstSelected.SelectedItems != null && lstSelected.SelectedItems.Count > 0)
                {
                    BackVal(ChangeToStringArray(lstSelected.SelectedItems));
                }
            }
        }

        /// <summary>
        /// Copies the items because SelectVal and BackVal clear the boxes, which would change the
        /// live item collections while they are still being read.
        /// </summary>
        private string[] ChangeToStringArray(System.Collections.IList pList)
        {
            string[] tmpS = new string[pList.Count];
            for (int i = 0; i < pList.Count; i++)
            {
                tmpS[i] = pList[i].ToString();
            }
            return tmpS;
        }

        /// <summary>
        /// Joins the values of the chosen labels in list order, e.g. labels for 3 then 1 give
        /// "3,1"; an empty chosen list gives "".
        /// </summary>
        public string GetSelectedValue()
        {
            string tmpS = "";
            foreach (string s in m_SelectedList)
            {
                if (tmpS != "")
                {
                    tmpS += ",";
                }
                tmpS += m_AllOption[s];
            }
            return tmpS;
        }
    }
}
