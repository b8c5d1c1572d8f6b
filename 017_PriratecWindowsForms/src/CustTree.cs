/*
 * Plain data holder for one tree node: its value, its parent code and a list of child strings,
 * with no logic linking nodes.
 */
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Class CustTree.
    /// </summary>

    public class CustTree
    {
        string m_value;
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        string m_parent;
        /// <summary>
        /// 分类码
        /// </summary>
        public string Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        System.Collections.Generic.List<string> m_child;
        /// <summary>
        /// 子类
        /// </summary>
        public System.Collections.Generic.List<string> Child
        {
            get { return m_child; }
            set { m_child = value; }
        }

        /// <summary>
        /// This constructor leaves Child and Parent null; the others create an empty child list,
        /// and the one-argument form sets Parent to an empty string.
        /// </summary>
        public CustTree()
        {
        }

        public CustTree(string value)
            : this(value, "")
        {
        }

        public CustTree(string value, string parent)
        {
            m_value = value;
            m_parent = parent;
            m_child = new System.Collections.Generic.List<string>();
        }
    }
}
