/*
 * Lets a COptionGroup be edited as a "Select,UnSelect" string in a property grid and written out
 * by the designer as a constructor call. Parsing splits on a comma and requires exactly two parts;
 * formatting joins the two properties back with a comma, so the two directions round-trip while
 * neither part contains a comma. For code serialization the converter builds an InstanceDescriptor
 * that points at the two-string constructor. GetProperties lets the grid expand the value into its
 * individual properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Priratec.Windows.Forms
{
    public class COptionGroupTypeConverter : TypeConverter
    {
        //Overrides ConvertFrom to convert the provided
        //string into COptionGroup instance.

        /// <summary>
        /// CanConvertFrom
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="sourceType">Type</param>
        /// <returns>bool</returns>
        public override bool CanConvertFrom(
            ITypeDescriptorContext context,
            Type sourceType)
        {
            // Only strings are added as a source; other types go to the base converter.
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// ConvertFrom
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="culture">CultureInfo</param>
        /// <param name="value">Object</param>
        /// <returns>Object</returns>
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            // Strings are parsed here; any other type goes to the base converter.
            if (value.GetType() == typeof(string))
            {
                string[] groupValues;
                string theValue = (string)value;
                groupValues = theValue.Split(Convert.ToChar(","));
                // "A,B" gives two parts; "A", an empty string, or "A,B,C" throw; "A," gives "A"
                // and an empty UnSelect. There is no escaping, so neither part can contain a
                // comma.
                if (groupValues.Length != 2)
                {
                    throw new ArgumentException(
                       "Option group string must be of form <Select>,<UnSelect>");
                }
                return new COptionGroup(groupValues[0], groupValues[1]);
            }
            return base.ConvertFrom(
                   context, culture, value);
        }

        /// <summary>
        /// CanConvertTo
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="destinationType">Type</param>
        /// <returns>bool</returns>
        public override bool CanConvertTo(
                              ITypeDescriptorContext context,
                              Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Overrides ConvertTo to convert the provided
        ///COptionGroup instance into a string.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="culture">CultureInfo</param>
        /// <param name="value">Object</param>
        /// <param name="destinationType">Type</param>
        /// <returns>Object</returns>
        public override object ConvertTo(
                     ITypeDescriptorContext context,
                     CultureInfo culture,
                     object value,
                     Type destinationType)
        {
            // Null when the value is not a COptionGroup; the string branch turns that into an
            // empty string.
            COptionGroup optionGroup = value as COptionGroup;
            if (destinationType == typeof(string))
            {
                if (optionGroup == null)
                {
                    return string.Empty;
                }
                // Produces the exact form ConvertFrom parses.
                return optionGroup.Select + "," + optionGroup.UnSelect;
            }

            if (destinationType == typeof(InstanceDescriptor))
            {
                // Describes the value as new COptionGroup(Select, UnSelect) so generated code
                // rebuilds it through the two-string constructor.
                ConstructorInfo ctor = typeof(COptionGroup).GetConstructor(
                                           new Type[] { typeof(string), typeof(string) });
                string[] ctorList = { optionGroup.Select, optionGroup.UnSelect };
                return new InstanceDescriptor(ctor, ctorList);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// GetProperties
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="value">Object</param>
        /// <param name="attributes">Attribute[]</param>
        /// <returns>PropertyDescriptorCollection</returns>
        public override PropertyDescriptorCollection GetProperties(
          ITypeDescriptorContext context,
          object value, Attribute[] attributes)
        {
            //Return the properties of our class instance
            return TypeDescriptor.GetProperties(typeof(COptionGroup), attributes);
        }

        /// <summary>
        /// GetPropertiesSupported
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>bool</returns>

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Makes the grid show an expandable node for the value.
            return true;
        }

    }
}
