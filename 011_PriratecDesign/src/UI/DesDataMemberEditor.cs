/*
 * A property-grid editor for a string data member. It acts only when the edited object is a
 * DesControl whose Virtual flag is set. In that case it walks up the Parent chain to the nearest
 * DesUserControl and opens DesDataMemberEditorDialog over that user control's DataSource.
 * GetEditStyle uses the same Virtual test, so the ellipsis button appears only where EditValue can
 * act. In every other case the incoming value is returned unchanged.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Priratec.Design.Controls;
using Priratec.Design.Data;

namespace Priratec.Design.UI
{
    /// <summary>
    /// The data member editor.
    /// </summary>
    public sealed class DesDataMemberEditor : UITypeEditor
    {
        /// <summary>
        /// 取得编辑的值.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // The cast expects a string or null. This original value is what comes back whenever a
            // check below fails or the dialog is cancelled.
            var propertyValue = (string)value;
            if (context != null && provider != null)
            {
                var editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (editorService != null)
                {
                    if (context.Instance is DesControl && ((DesControl)context.Instance).Virtual)
                    {
                        DesControl control = context.Instance as DesControl;
                        // Climbs parents until a DesUserControl is found. If there is none,
                        // control ends as null and no dialog is shown.
                        while (control != null && !(control is DesUserControl))
                        {
                            control = control.Parent;
                        }

                        if (control is DesUserControl )
                        {
                            // The dialog reads DataMemberValue in its Load handler to preselect
                            // items, so the value must be assigned before ShowDialog.
                            using (DesDataMemberEditorDialog f = new DesDataMemberEditorDialog(context.Instance as DesControl, (control as DesUserControl).DataSource))
                            {
                                f.DataMemberValue = propertyValue;
                                // Only an OK result replaces the value; closing the dialog any
                                // other way keeps the value passed in.
                                if (editorService.ShowDialog(f) == DialogResult.OK)
                                {
                                    propertyValue = f.DataMemberValue;
                                }
                            }
                        }
                    }
                }
            }

            return propertyValue;
        }

        /// <summary>
        /// Determine whether to include value.
        /// </summary>
        /// <param name="context">
        /// Context information. 
        /// </param>
        /// <returns>
        /// The include value.
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context.Instance is DesControl && ((DesControl)context.Instance).Virtual)
            {
                return UITypeEditorEditStyle.Modal;
            }
            else
            {
                return UITypeEditorEditStyle.None;
            }
        }
    }
}
