/*
 * Supplies two design-time helpers. MultiLineTextEditor forwards both of its UITypeEditor calls to
 * a private MultilineStringEditor. CEnumConverter shows enum values in property grids by their
 * Description attribute and turns such descriptions back into values. A value without a non-empty
 * description falls back to EnumConverter's name-based conversion in both directions.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;

namespace Priratec.Windows.Forms
{
    /// <summary>Designer editor for multi-line text properties (the framework's multi-line string editor).</summary>
    public class MultiLineTextEditor : UITypeEditor
    {
        /// <summary>
        /// One framework editor per MultiLineTextEditor instance, reused for every edit.
        /// </summary>
        private readonly MultilineStringEditor _editor = new MultilineStringEditor();

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return _editor.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return _editor.EditValue(context, provider, value);
        }
    }

    /// <summary>Enum converter that shows a member's Description attribute when it has one.</summary>
    public class CEnumConverter : EnumConverter
    {
        public CEnumConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType().IsEnum)
            {
                // Looks up the enum member by the value's name. An undefined value such as 5, or a
                // flags combination such as "A, B", matches no field and goes to the base
                // converter.
                FieldInfo field = value.GetType().GetField(value.ToString());
                if (field != null)
                {
                    DescriptionAttribute[] attrs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    // An empty description counts as none, so the member name is shown instead.
                    if (attrs.Length > 0 && attrs[0].Description.Length > 0)
                        return attrs[0].Description;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                // The public static fields are exactly the enum's members. The first member whose
                // description equals the text exactly (case-sensitively) is returned.
                foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    DescriptionAttribute[] attrs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length > 0 && attrs[0].Description == text)
                        return field.GetValue(null);
                }
            }
            // Text that matches no description, such as a member name, is parsed by EnumConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
