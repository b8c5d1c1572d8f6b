/*
 * A marker attribute, at most one per property or field, that holds a description string given to
 * its constructor and returns it unchanged through Description.
 */
using System;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 属性对应资料的说明文字。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class DBDescriptionAttribute : Attribute
    {
        private readonly string _description;

        public DBDescriptionAttribute(string description)
        {
            _description = description;
        }

        public string Description
        {
            get { return _description; }
        }
    }
}
