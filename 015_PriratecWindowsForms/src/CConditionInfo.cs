/*
 * Holds the settings of one query condition as plain settable properties with no logic of their
 * own: the column, its caption and type, how it matches and joins the previous condition, single
 * or range values, and a few flags.
 */
using System;

namespace Priratec.Windows.Forms
{
    /// <summary>One query condition: column, match type, values, operator to the previous condition.</summary>
    public class CConditionInfo
    {
        public string ColumnName { get; set; }
        public string ColumnText { get; set; }
        public EConditionType ConditionType { get; set; }
        public EOperatorType OperatorType { get; set; }
        public Type ColumnType { get; set; }
        public string ColumnValue { get; set; }
        public string ColumnStartValue { get; set; }
        public string ColumnEndValue { get; set; }
        public bool ContainUnder { get; set; }
        public bool? ContainNull { get; set; }
        public EDateRangeType DateRangeType { get; set; }
        public string Format { get; set; }
        public string Version { get; set; }
        public bool IsDefault { get; set; }
    }
}
