/*
 * Design-time editor that opens a modal dialog from the property grid to edit a grid's column
 * collection. GetEditStyle declares the modal style. EditValue asks the provider for the Windows
 * Forms editor service and picks DesGridColumnEditorDialog1 when the edited instance is a
 * DesDataGrid whose Virtual flag is true, or DesGridColumnEditorDialog otherwise. It shows that
 * dialog, disposes it, and always hands back the same collection object, so the result is whatever
 * the dialog did to that collection.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Priratec.Design.Controls;

namespace Priratec.Design.UI
{
    /// <summary>
    /// Des栏位编辑器
    /// </summary>
    public sealed class DesGridColumnEditor : UITypeEditor
    {
        #region Override UITypeEditor
        /// <summary>
        /// 编辑值
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The dialogs receive this same reference, not a copy.
            object _objRetValue = value;

            // Without a context or the editor service, no dialog opens and the value comes back
            // untouched.
            if ((context != null) && (provider != null))
            {
                IWindowsFormsEditorService _objService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (_objService != null)
                {
                    //如果当前表格是发布状态
                    if ((context.Instance is DesDataGrid) && ((context.Instance as DesDataGrid).Virtual == true))
                    {
                        // Virtual grids get the other dialog, which is also given the grid itself.
                        DesGridColumnEditorDialog1 _objEditorDialog = new DesGridColumnEditorDialog1((DesGridColumnCollection)_objRetValue, context.Instance as DesDataGrid);
                        _objService.ShowDialog(_objEditorDialog);
                        // ShowDialog blocks until the dialog closes, so the form is disposed only
                        // after editing is over.
                        _objEditorDialog.Dispose();
                    }
                    else
                    {
                        DesGridColumnEditorDialog _objEditorDialog = new DesGridColumnEditorDialog((DesGridColumnCollection)value);
                        _objService.ShowDialog(_objEditorDialog);
                        _objEditorDialog.Dispose();
                    }
                }
            }

            // No new collection is produced; the cast expects the value to be a
            // DesGridColumnCollection or null.
            return (DesGridColumnCollection)_objRetValue;
        }

        /// <summary>
        /// 获取编辑样式
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button, and clicking it calls
            // EditValue.
            return UITypeEditorEditStyle.Modal;
        }
        #endregion
    }

}
