/*
 * A drop-down editor for the property grid that lists catalog entries and returns the chosen
 * entry's Catalog string.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.Design
{
    /// <summary>
    /// 属性配置面板编辑器
    /// </summary>
    public sealed class PropertyCatalogEditor : UITypeEditor
    {
        // Methods
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object result = value;
            if (context != null && provider != null)
            {
                IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (service != null)
                {
                    // context.Instance must be a PropertyStringListEditorDialog.TypeInterface; its
                    // Parent supplies the list shown.
                    using (PropertyCatalogEditorDialog editor2 = new PropertyCatalogEditorDialog(((PropertyStringListEditorDialog.TypeInterface)context.Instance).Parent.CatalogInfoList))
                    {
                        // Waits until the drop-down closes; the result is then the list's Catalog,
                        // which is empty if nothing was selected.
                        service.DropDownControl(editor2);
                        result = editor2.Catalog;
                    }
                }
            }
            // Without a context, provider or service, the incoming value is returned and must be a
            // string for this cast.
            return (string)result;
        }
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
