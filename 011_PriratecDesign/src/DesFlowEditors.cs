/*
 * Supplies the property-window editors of the flow diagram: drop-downs for the theme and for flow
 * item icons, a modal picker for the linked program, and a collection editor for menu items. Each
 * editor first locates the DesFlowUserControl, either as the edited object itself or by walking up
 * the Parent chain from a child. The two drop-down editors share DropDownKeys, which shows a
 * DesFlowTextSelectorDialog over one of the flow's dictionaries. A selection is kept only when the
 * dialog raises OnSelected; otherwise the old value comes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Priratec.Design.Controls;

namespace Priratec.Design
{
    /// <summary>
    /// 流程图编辑器的共用方法
    /// </summary>
    internal static class DesFlowEditorHelper
    {
        /// <summary>
        /// 沿 Parent 找到流程图根控件
        /// </summary>
        public static DesFlowUserControl FindFlowUserControl(object instance)
        {
            // A non-DesControl instance yields null at once, and the loop stops on the instance
            // itself when it is already the flow control.
            DesControl control = instance as DesControl;
            while (control != null && !(control is DesFlowUserControl))
            {
                // Climbs until a DesFlowUserControl is met or the chain ends. Running out of
                // parents makes the cast below return null.
                control = control.Parent;
            }
            return control as DesFlowUserControl;
        }

        /// <summary>
        /// 以下拉方式列出字典的键，返回选中的键（未选择时返回原值）
        /// </summary>
        public static object DropDownKeys(IServiceProvider provider, Dictionary<string, string> keys, object value)
        {
            // Without the editor service or a dictionary there is nothing to show, so the property
            // keeps its current value.
            IWindowsFormsEditorService service = (provider == null) ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (service == null || keys == null)
            {
                return value;
            }
            DesFlowTextSelectorDialog selector = new DesFlowTextSelectorDialog();
            selector.DataSource = keys;
            selector.SelectedValue = value as string;
            bool selected = false;
            // The flag is captured by the delegate. Closing the drop-down here ends the blocking
            // DropDownControl call below.
            selector.OnSelected += delegate { selected = true; service.CloseDropDown(); };
            // Blocks until CloseDropDown runs or the user dismisses the drop-down. Dismissal
            // leaves selected false.
            service.DropDownControl(selector);
            return selected ? selector.SelectedValue : value;
        }
    }

    /// <summary>
    /// 流程图主题选择（DesFlowUserControl.Theme），同时设定对应的主题图片
    /// </summary>
    public class DesFlowTextSelector : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Only a DesFlowUserControl edited directly qualifies; unlike the other editors, there
            // is no parent walk here.
            DesFlowUserControl flow = (context == null) ? null : context.Instance as DesFlowUserControl;
            if (flow == null)
            {
                return value;
            }
            object result = DesFlowEditorHelper.DropDownKeys(provider, flow.Themes, value);
            string theme = result as string;
            // The theme image follows the choice only when the theme really changed, the flow has
            // no child controls yet and the key exists. Picking the current theme again leaves the
            // image alone.
            if (theme != null && theme != (value as string) && flow.Controls.Count == 0 && flow.Themes.ContainsKey(theme))
            {
                flow.ThemeImage = flow.Themes[theme];
            }
            return result;
        }
    }

    /// <summary>
    /// 流程图标选择（FlowItemImage 列出 FlowItemImages，CustomFlowItemImage 列出 CustomFlowItemImages）
    /// </summary>
    public class DesFlowImageSelector : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            DesFlowUserControl flow = (context == null) ? null : DesFlowEditorHelper.FindFlowUserControl(context.Instance);
            if (flow == null)
            {
                return value;
            }
            // The property name decides which dictionary is listed: CustomFlowItemImage uses
            // CustomFlowItemImages, and any other name uses FlowItemImages.
            bool custom = context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "CustomFlowItemImage";
            return DesFlowEditorHelper.DropDownKeys(provider, custom ? flow.CustomFlowItemImages : flow.FlowItemImages, value);
        }
    }

    /// <summary>
    /// 链接程序选择：由宿主的 GetSelectPgmForm 提供选择窗口，窗口的 Tag 为程序代码
    /// </summary>
    public class DesFlowLinkPGMEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            DesFlowUserControl flow = (context == null) ? null : DesFlowEditorHelper.FindFlowUserControl(context.Instance);
            if (flow != null)
            {
                // The form from SelectPgmForm is disposed after the call. A null form falls
                // through to returning the old value.
                using (Form selectDlg = flow.SelectPgmForm)
                {
                    if (selectDlg != null && selectDlg.ShowDialog() == DialogResult.OK && selectDlg.Tag != null)
                    {
                        // The dialog's Tag becomes the new value, as a string. Cancelling, or an
                        // empty Tag, keeps the old value.
                        return selectDlg.Tag.ToString();
                    }
                }
            }
            return value;
        }
    }

    /// <summary>
    /// 下拉菜单项集合编辑（DesRoundButton、DesFlowMenu、DesFlowMenuItem 的 Items）
    /// </summary>
    public class DesFlowMenuEditor : CollectionEditor
    {
        /// <summary>
        /// The collection being edited is typed as List&lt;DesFlowMenuItem&gt;.
        /// </summary>
        public DesFlowMenuEditor()
            : base(typeof(List<DesFlowMenuItem>))
        {
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(DesFlowMenuItem);
        }

        protected override object CreateInstance(Type itemType)
        {
            // Whatever itemType is requested, a DesFlowMenuItem is built, with its Parent set to
            // the edited object when that object is a DesControl.
            DesFlowMenuItem item = new DesFlowMenuItem();
            item.Parent = (this.Context == null) ? null : this.Context.Instance as DesControl;
            return item;
        }
    }
}
