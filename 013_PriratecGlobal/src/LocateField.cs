/*
 * Describes one field used to locate records. It holds the field's data type, its name, a
 * like-match flag, a date range and three titles (CN, TW, EN). The class only stores these values
 * and checks none of them.
 */
using System;
using Priratec.Common.CommonVar;
namespace Priratec.Global
{
    public class LocateField
    {
        private ELocateFieldType _datatype;
        private string _fieldname;
        private bool _islike;

        /// <summary>
        /// The date range and the three titles stay null until set, unlike the field name.
        /// </summary>
        private string _daterange;
        private string _titlecn;
        private string _titletw;
        private string _titleen;

        /// <summary>
        /// Defaults to the String type with an empty field name; IsLike starts false.
        /// </summary>
        public LocateField()
        {
            _datatype = ELocateFieldType.String;
            _fieldname = string.Empty;
        }

        public ELocateFieldType DataType
        {
            get { return _datatype; }
            set { _datatype = value; }
        }

        public string FieldName
        {
            get { return _fieldname; }
            set { _fieldname = value; }
        }

        public bool IsLike
        {
            get { return _islike; }
            set { _islike = value; }
        }

        public string DateRange
        {
            get { return _daterange; }
            set { _daterange = value; }
        }

        public string TitleCN
        {
            get { return _titlecn; }
            set { _titlecn = value; }
        }

        public string TitleTW
        {
            get { return _titletw; }
            set { _titletw = value; }
        }

        public string TitleEN
        {
            get { return _titleen; }
            set { _titleen = value; }
        }

    }
}
