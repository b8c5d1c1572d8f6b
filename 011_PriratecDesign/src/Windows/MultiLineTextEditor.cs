/*
 * Modal editor for long string properties. It builds a resizable dialog with a multi-line text box
 * and OK and Cancel buttons, all disposed after the call. The edited text is returned only when
 * the dialog closes with OK; otherwise the original value comes back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 属性窗口中的多行文本编辑器（Expression、DisplayFormat 等字符串属性）
    /// </summary>
    internal class MultiLineTextEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Form form = new Form())
            using (TextBox text = new TextBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                // The title is the property's display name, or empty when there is no descriptor.
                form.Text = (context != null && context.PropertyDescriptor != null) ? context.PropertyDescriptor.DisplayName : "";
                form.ClientSize = new Size(400, 260);
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                text.Multiline = true;
                text.AcceptsReturn = true;
                text.ScrollBars = ScrollBars.Both;
                text.WordWrap = false;
                text.Bounds = new Rectangle(8, 8, 384, 208);
                text.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
                // A value that is not a string shows as an empty box.
                text.Text = value as string;
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Bounds = new Rectangle(236, 226, 75, 25);
                ok.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.Bounds = new Rectangle(317, 226, 75, 25);
                cancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                form.Controls.AddRange(new Control[] { text, ok, cancel });
                // With no accept button, Enter stays in the text as a line break instead of
                // closing the dialog. Escape still cancels through CancelButton.
                form.AcceptButton = null;
                form.CancelButton = cancel;
                return (form.ShowDialog() == DialogResult.OK) ? text.Text : value;
            }
        }
    }
}
