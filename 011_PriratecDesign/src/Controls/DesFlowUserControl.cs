/*
 * Defines the design-time container for a flow diagram. It extends DesUserControl with a theme, a
 * theme image, three string-to-string tables and an optional painter. DesFlowMenu.Paint reads
 * DesFlowItemPaintor from a parent of this type, so setting a painter here changes how menus
 * placed directly inside are drawn. Theme can change only while the container has no child
 * controls. RenderAttributes adds only Theme and ThemeImage to the output; the dictionaries and
 * the painter are not written there. Rendering of child controls and the data set is inherited
 * from DesUserControl.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web.UI;
using Priratec.Design.Data;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Priratec.Design.Interfaces;

namespace Priratec.Design.Controls
{
    public class DesFlowUserControl : DesUserControl
    {
        /// <summary>
        /// Cannot be changed once the container has child controls; see the Theme setter.
        /// </summary>
        private string theme;
        private string themeImage;
        /// <summary>
        /// Themes, flowItemImages and customFlowItemImages all start as empty dictionaries and are
        /// hidden from the property grid.
        /// </summary>
        private Dictionary<string, string> themes = new Dictionary<string, string>();
        private Dictionary<string, string> flowItemImages = new Dictionary<string, string>();
        private Dictionary<string, string> customFlowItemImages = new Dictionary<string, string>();
        /// <summary>
        /// Optional. When it is null, menus inside this control fall back to their own default
        /// drawing.
        /// </summary>
        private IDesFlowItemPaintor desFlowItemPaintor;

        /// <summary>
        /// DesFlowUserControl构造函数
        /// </summary>
        public DesFlowUserControl()
            : base("FlowUserControl")
        {
        }

        /// <summary>
        /// 主题选择
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> Themes
        {
            get { return themes; }
            set
            {
                // This is a reference comparison, so events fire only when a different dictionary
                // instance is assigned, never for entries added to the current one.
                if (this.themes != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Themes", value, this.themes, typeof(Dictionary<string, string>));
                    OnPropertyChanging(e);
                    this.themes = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 自定义流程图标
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> FlowItemImages
        {
            get
            {
                return flowItemImages;
            }
            set
            {
                // Same rule as Themes: entries changed inside the current dictionary are not
                // reported.
                if (this.flowItemImages != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("FlowItemImages", value, this.flowItemImages, typeof(Dictionary<string, string>));
                    OnPropertyChanging(e);
                    this.flowItemImages = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 自定义流程图标
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, string> CustomFlowItemImages
        {
            get
            {
                return customFlowItemImages;
            }
            set
            {
                if (this.customFlowItemImages != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("CustomFlowItemImages", value, this.customFlowItemImages, typeof(Dictionary<string, string>));
                    OnPropertyChanging(e);
                    this.customFlowItemImages = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 主题选择
        /// </summary>
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.DesFlowTextSelector", typeof(UITypeEditor))]
        [Browsable(true)]
        public string Theme
        {
            get
            {
                return theme;
            }
            set
            {
                if (this.theme != value)
                {
                    // Changing the theme is refused once any child control exists. A message box
                    // tells the user the diagram already has menus or other elements and must be
                    // cleared first. The setter then returns before any change events, leaving the
                    // old value in place.
                    if (this.Controls.Count > 0)
                    {
                        MessageBox.Show("流程图已经存在菜单等元素，清空后才能改变主题");
                        return;
                    }

                    // Reached only when the container is empty; the notification order matches the
                    // other setters: Changing, assignment, then Changed.
                    DesPropertyEventArgs e = new DesPropertyEventArgs("Theme", value, this.theme, typeof(string));
                    OnPropertyChanging(e);
                    this.theme = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 主题选择
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        [Category("OnlineERP")]
        public string ThemeImage
        {
            get
            {
                return themeImage;
            }
            set
            {
                if (this.themeImage != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("ThemeImage", value, this.themeImage, typeof(string));
                    OnPropertyChanging(e);
                    this.themeImage = value;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 默认流程图标
        /// </summary>
        [Browsable(false)]
        public IDesFlowItemPaintor DesFlowItemPaintor
        {
            get
            {
                return desFlowItemPaintor;
            }
            // Plain assignment with no equality check and no change events, so swapping the
            // painter is not reported to property listeners.
            set
            {
                desFlowItemPaintor = value;
            }
        }

        /// <summary>
        /// 输出属性
        /// </summary>
        /// <returns></returns>
        protected override string RenderAttributes()
        {
            StringBuilder sb = new StringBuilder(base.RenderAttributes());
            // Appended after the base attributes, followed by a trailing space. For example, Theme
            // "blue" with ThemeImage null gives Theme="blue" ThemeImage="" and then a space.
            sb.AppendFormat(" Theme=\"{0}\" ThemeImage=\"{1}\" ", this.theme, this.themeImage);
            return sb.ToString();
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            // A pass-through. Here and in the members below, the override only adds
            // Browsable(false).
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
    }
}
