/*
 * Represents one page of a CViewMenu, carrying the page text and its menu items. It also keeps
 * back references to the owning CViewMenu and to a CButtonXP, which only code inside the assembly
 * can read or set. The attributes keep it out of the toolbox and off the design surface.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.Collections
{
	/// <summary>
	/// 表示CViewMenu的页面对象
	/// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class CPageItem : Component
    {
        public CPageItem()
        {

        }

        		[
		Browsable(true),
		Category("OnlineERP"),
		Description("显示内容"),
		DefaultValue("")]
		public string Text
		{
			get {return this.m_sText;}
			set {m_sText = value;}
		}
		
		string m_sText;

		/// <summary>
		/// 当前页面下面的菜单
		/// </summary>
		[
		Browsable(true),
		Category("OnlineERP"),
		Description("菜单"),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CViewItemCollection ViewItems
		{
			// Content serialization makes the designer write out the items of the existing
			// collection rather than assign a new one; the field starts as an empty collection, so
			// it is null only if null is assigned.
			get{return this.m_ViewItems;}
			set{this.m_ViewItems = value;}
		}
		/// <summary>
		/// 菜单集合。
		/// </summary>
		private CViewItemCollection m_ViewItems = new CViewItemCollection();

		#region internal

		/// <summary>
		/// 获取对ViewMenu垂直菜单控件的引用
		/// </summary>
		internal CViewMenu GetViewMenu()
		{
			return this.m_ViewMenu;
		}

		/// <summary>
		/// 设置对ViewMenu垂直菜单控件的引用
		/// </summary>
		internal void SetViewMenu(CViewMenu viewMenu)
		{
			m_ViewMenu=viewMenu;
		}

		CViewMenu m_ViewMenu;

		/// <summary>
		/// 获取对ButtonXP按钮控件的引用
		/// </summary>
		internal CButtonXP GetButton()
		{
			return this.m_ButtonXP;
		}

		/// <summary>
		/// 设置对ButtonXP按钮控件的引用
		/// </summary>
		internal void SetButton(CButtonXP button)
		{
			m_ButtonXP=button;
		}

		CButtonXP m_ButtonXP;
		#endregion
	}
}
