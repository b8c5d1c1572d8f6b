/*
 * A property-grid type editor that lets a string ID be chosen in a modal
 * DesQueryWinIDEditorDialog. GetEditStyle shows the modal button for virtual DesControl instances.
 * EditValue then climbs from the edited DesTextBox4Button to its nearest DesUserControl ancestor
 * and gives that control's QueryWinData to the dialog. The incoming string is returned unchanged
 * if context, provider or editor service is missing, if the instance is not a virtual
 * DesTextBox4Button, if no DesUserControl is found, or if the dialog ends without OK.
 */
namespace Priratec.Design.UI
{
    using Priratec.Design.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;

    public sealed class DesQueryWinIDEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string queryWinID = (string) value;
            if ((context != null) && (provider != null))
            {
                System.Windows.Forms.Design.IWindowsFormsEditorService service = (System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                if (((service != null) && (context.Instance is DesTextBox4Button)) && (context.Instance as DesTextBox4Button).Virtual)
                {
                    DesControl instance = context.Instance as DesControl;
                    // The loop has an empty body and follows Parent until it reaches a
                    // DesUserControl or null; the instance counts if it is already one.
                    for (; (instance != null) && !(instance is DesUserControl); instance = instance.Parent)
                    {
                    }
                    if (instance is DesUserControl)
                    {
                        using (DesQueryWinIDEditorDialog dialog = new DesQueryWinIDEditorDialog((instance as DesUserControl).QueryWinData))
                        {
                            // The dialog is given the current ID, and it is copied back only on
                            // OK.
                            dialog.QueryWinID = queryWinID;
                            if (service.ShowDialog(dialog) == System.Windows.Forms.DialogResult.OK)
                            {
                                queryWinID = dialog.QueryWinID;
                            }
                        }
                    }
                }
            }
            return queryWinID;
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // This test accepts any virtual DesControl, while EditValue only acts on a virtual
            // DesTextBox4Button; for other controls the button returns the value unchanged.
            if ((context.Instance is DesControl) && (context.Instance as DesControl).Virtual)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            return System.Drawing.Design.UITypeEditorEditStyle.None;
        }
    }
}
