/*
 * Represents one menu entry on a CViewMenu page. It holds an image-list position, the entry text
 * and internal references to two labels, one for the entry and one for its related text. The get
 * and set methods only store and return those references; nothing here creates or updates the
 * labels.
 */
using System.ComponentModel;
using System.Windows.Forms;



namespace Priratec.Windows.Forms.Collections
{	
	/// <summary>
	///	表示CViewMenu页面下的菜单项
	/// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class CViewItem : Component
    {
        public CViewItem()
        {

        }

		/// <summary>
		/// 图片列表中的位置
		/// </summary>
		public int ImageIndex
		{
			get{return this.m_iImageIndex;}
			set{m_iImageIndex=value;}
		}

		int m_iImageIndex;

		/// <summary>
		/// 文本信息
		/// </summary>
		public string Text
		{
			get{return this.m_sText;}
			set{m_sText = value;}
		}
		
		string m_sText;

		/// <summary>
		/// 获取对ViewMenu控件的引用(Label显示的菜单)
		/// </summary>
		internal System.Windows.Forms.Label GetPrimaryLabel()
		{
			return this.m_LabelView;
		}

		/// <summary>
		/// 设置对ViewMenu控件的引用(Label显示的菜单)
		/// </summary>
		internal void SetPrimaryLabel(System.Windows.Forms.Label label)
		{
			// Storing a new label replaces the old reference and leaves the previous label
			// untouched.
			m_LabelView=label;
		}

		System.Windows.Forms.Label m_LabelView;

		/// <summary>
		/// 获取对ViewMenu控件的引用(Label显示的菜单相关文本)
		/// </summary>
		internal System.Windows.Forms.Label GetSecondaryLabel()
		{
			return this.m_LabelView2;
		}

		/// <summary>
		/// 设置对ViewMenu控件的引用(Label显示的菜单相关文本)
		/// </summary>
		internal void SetSecondaryLabel(System.Windows.Forms.Label label)
		{
			m_LabelView2=label;
		}
		System.Windows.Forms.Label m_LabelView2;
    }
}
