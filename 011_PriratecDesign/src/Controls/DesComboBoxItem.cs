/*
 * Represents one entry of a combo box's item list: a Value and a Title, each changed through the
 * OnPropertyChanging / OnPropertyChanged pair. Render writes it as an Item element whose
 * attributes start with the encoded Value and whose text content is the encoded Title, with each
 * tag on its own line.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Web;

namespace Priratec.Design.Controls
{
    public class DesComboBoxItem : DesObject
    {
        private string val;
        private string tit;

        public DesComboBoxItem()
        { }

        [Category("OnlineERP")]
        [Browsable(true)]
        [DefaultValue("")]
        public string Value
        {
            get { return val; }
            set
            {
                // Events fire only when the value differs, and the value kept is read back from
                // e.CurrentValue after OnPropertyChanging.
                if (this.val != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs(
                        "Value",
                        value,
                        this.val,
                        typeof(System.String));
                    OnPropertyChanging(e);
                    this.val = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        public string Title
        {
            get { return tit; }
            set
            {
                if (this.tit != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs(
                        "Title",
                        value,
                        this.tit,
                        typeof(System.String));
                    OnPropertyChanging(e);
                    this.tit = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        protected override void RenderBeginTag(System.IO.TextWriter writer)
        {
            writer.WriteLine("<Item " + RenderAttributes() + ">");
        }

        protected override void RenderEndTag(System.IO.TextWriter writer)
        {
            writer.WriteLine("</Item>");
        }

        protected override string RenderAttributes()
        {
            StringBuilder builder = new StringBuilder();
            // Value comes first, attribute-encoded, followed by a space and then the base
            // attributes; Title is not an attribute but the element body.
            builder.Append(string.Format("Value=\"{0}\" ", HttpUtility.HtmlAttributeEncode(val)));
            builder.Append(base.RenderAttributes());
            return builder.ToString();
        }

        protected override void Render(TextWriter writer)
        {
            RenderBeginTag(writer);
            // Title is HTML-encoded, so characters such as < and & in it cannot break the Item
            // markup.
            writer.WriteLine(HttpUtility.HtmlEncode(this.tit));
            RenderEndTag(writer);
        }
    }
}
