/*
 * Defines one node of a flow menu tree: a flow link that can hold its own list of sub-items and
 * writes them nested inside its own element. Items uses the same change-notification setter as the
 * parent menu, and Render recurses through sub-items, so the output mirrors the depth of the tree.
 * The remaining overrides only forward to the base and carry Browsable(false) to keep those
 * members out of the property grid, including the two image names that DesFlowMenu shows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Web.UI;

namespace Priratec.Design.Controls
{
    public class DesFlowMenuItem : DesFlowLink
    {
        /// <summary>
        /// Child items of this node. Render iterates them without a null check, so the field must
        /// hold a list when rendering; nesting depth is limited only by how the tree is built.
        /// </summary>
        private List<DesFlowMenuItem> items = new List<DesFlowMenuItem>();

        /// <summary>
        /// DesFlowMenuItem构造函数
        /// </summary>
        public DesFlowMenuItem()
            : base("FlowMenuItem")
        {
        }

        /// <summary>
        /// 子菜单
        /// </summary>
        [Category("OnlineERP")]
        [Editor("Priratec.Design.DesFlowMenuEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public List<DesFlowMenuItem> Items
        {
            get { return items; }
            set
            {
                // This is a reference comparison. Replacing the list with the same instance, or
                // editing the current list in place, raises no change events.
                if (this.items != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Items", value, this.items, typeof(List<DesFlowMenuItem>));
                    OnPropertyChanging(e);
                    this.items = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 菜单图标
        /// </summary>
        [Browsable(false)]
        public override string FlowItemImage
        {
            // Forwards DesFlowLink's value unchanged. The override only hides the image name from
            // the property grid for menu items.
            get
            {
                return base.FlowItemImage;
            }
            set
            {
                base.FlowItemImage = value;
            }
        }

        /// <summary>
        /// 自定义菜单图
        /// </summary>
        [Browsable(false)]
        public override string CustomFlowItemImage
        {
            get
            {
                return base.CustomFlowItemImage;
            }
            set
            {
                base.CustomFlowItemImage = value;
            }
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            // Like the members below, a pass-through whose only effect is the Browsable(false)
            // attribute.
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// 控件宽度
        /// </summary>
        [Browsable(false)]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// 控件高度
        /// </summary>
        [Browsable(false)]
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// 控件距离顶端的距离
        /// </summary>
        [Browsable(false)]
        public override int Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }

        /// <summary>
        /// 控件距离左边的距离
        /// </summary>
        [Browsable(false)]
        public override int Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }

        /// <summary>
        /// 显示或隐藏控件
        /// </summary>
        [Browsable(false)]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        [Browsable(false)]
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// 输出Html到客户端
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(TextWriter writer)
        {
            // Each sub-item writes its own tags and then its own sub-items, so a three-level menu
            // yields three levels of nested elements. An item with no sub-items writes only its
            // begin and end tags.
            RenderBeginTag(writer);
            foreach (DesFlowMenuItem item in items)
            {
                item.RenderControl(writer);
            }
            RenderEndTag(writer);
        }
    }
}
