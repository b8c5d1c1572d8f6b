/*
 * A property-grid type editor that edits a string in a modal DesQueryWinStringEditorDialog. The
 * modal style is offered for virtual DesControl instances. EditValue acts only on a virtual
 * DesTextBox4Button: it walks up Parent to the nearest DesUserControl and gives the dialog that
 * whole control instead of just its data. The original string comes back unchanged when services
 * are missing, no DesUserControl ancestor exists, or the dialog is not confirmed.
 */
namespace Priratec.Design.UI
{
    using Priratec.Design.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;

    public sealed class DesQueryWinStringEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string queryWinString = (string) value;
            if ((context != null) && (provider != null))
            {
                System.Windows.Forms.Design.IWindowsFormsEditorService service = (System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                if (((service != null) && (context.Instance is DesTextBox4Button)) && (context.Instance as DesTextBox4Button).Virtual)
                {
                    DesControl instance = context.Instance as DesControl;
                    // Follows Parent until it reaches a DesUserControl or null; the loop does
                    // nothing if the cast to DesControl gave null.
                    for (; (instance != null) && !(instance is DesUserControl); instance = instance.Parent)
                    {
                    }
                    if (instance is DesUserControl)
                    {
                        using (DesQueryWinStringEditorDialog dialog = new DesQueryWinStringEditorDialog())
                        {
                            // The owning user control is set first, and then the current string is
                            // set; dialog.QueryWinString replaces the value only after OK.
                            dialog.ParentUserControl = instance as DesUserControl;
                            dialog.QueryWinString = queryWinString;
                            if (service.ShowDialog(dialog) == System.Windows.Forms.DialogResult.OK)
                            {
                                queryWinString = dialog.QueryWinString;
                            }
                        }
                    }
                }
            }
            return queryWinString;
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context.Instance is DesControl) && (context.Instance as DesControl).Virtual)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            return System.Drawing.Design.UITypeEditorEditStyle.None;
        }
    }
}
