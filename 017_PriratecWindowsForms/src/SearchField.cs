/*
 * Holds one search criterion: a field name, its value, and whether the value is date-formatted.
 */
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class SearchField
    {
        string fieldValue;
        string fieldName;
        /// <summary>
        /// A field is not treated as a date unless this is set.
        /// </summary>
        bool isDateFmt = false;

        public string FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        public bool IsDateFmt
        {
            get { return isDateFmt; }
            set { isDateFmt = value; }
        }
    }
}
