using System;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    public class CWarnHintInfoTypeConverter : TypeConverter
    {

        /// <summary>
        ///重写GetProperties方法，返回类的属性集合
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties(
          ITypeDescriptorContext context,
          object value, Attribute[] attributes)
        {
            //Return the properties of our class instance
            return TypeDescriptor.GetProperties(typeof(CWarnHintInfo), attributes);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
