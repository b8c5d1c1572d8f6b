/*
 * Holds one named, saved set of query conditions with public and default flags, and can produce an
 * independent copy of it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Priratec.Windows.Forms
{
    public class CConditionProgram
    {
        private List<CConditionInfo> _conditionInfo;
        private string name;
        private bool isPublic;
        private bool isDefault;

        /// <summary>
        /// Returns the list itself, so callers add or remove conditions on it directly. The
        /// constructor sets it, so it is never null.
        /// </summary>
        public List<CConditionInfo> ConditionInfo
        {
            get { return _conditionInfo; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsPublic
        {
            get { return isPublic; }
            set { isPublic = value; }
        }

        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        public CConditionProgram()
        {
            _conditionInfo = new List<CConditionInfo>();
        }

        /// <summary>
        /// Builds new CConditionInfo objects field by field, so changing a condition in the copy
        /// leaves the original unchanged. Name and IsPublic carry over, but IsDefault is not set
        /// and stays false.
        /// </summary>
        public CConditionProgram Copy()
        {
            CConditionProgram cp = new CConditionProgram();
            cp.Name = name;
            cp.IsPublic = isPublic;
            for (int i = 0; i < _conditionInfo.Count; i++)
            {
                CConditionInfo _new = new CConditionInfo();
                _new.ColumnEndValue = _conditionInfo[i].ColumnEndValue;
                _new.ColumnName = _conditionInfo[i].ColumnName;
                _new.ColumnStartValue = _conditionInfo[i].ColumnStartValue;
                _new.ColumnText = _conditionInfo[i].ColumnText;
                _new.ColumnValue = _conditionInfo[i].ColumnValue;
                _new.ConditionType = _conditionInfo[i].ConditionType;
                _new.ContainUnder = _conditionInfo[i].ContainUnder;
                _new.OperatorType = _conditionInfo[i].OperatorType;
                cp.ConditionInfo.Add(_new);
            }
            return cp;
        }
    }
}
