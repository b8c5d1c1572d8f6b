/*
 * Splits a custom field's formula into operands and operators once, at construction, and exposes
 * them as read-only arrays together with the field and table names. ContentList always holds one
 * more entry than LinkSignList, so operand i+1 is joined to the running result by sign i.
 */
using System;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 自定义栏位的公式资讯。公式以 ":" 分段, 第一段为起始内容, 其后每段以运算符开头,
    /// 例如 "QTY:*UP" 为 QTY 乘以 UP。
    /// </summary>
    public class FormulaInfo
    {
        private string _fieldName;
        private string _formula;
        private string _tableName;
        private string[] _contentList;
        private string[] _linkSignList;

        /// <summary>
        /// 栏位名
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
        }

        /// <summary>
        /// 公式
        /// </summary>
        public string Formula
        {
            get { return _formula; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
        }

        /// <summary>
        /// 运算内容(栏位名或常数), 比运算符多一个
        /// </summary>
        public string[] ContentList
        {
            get { return _contentList; }
        }

        /// <summary>
        /// 运算符(+ - * /)
        /// </summary>
        public string[] LinkSignList
        {
            get { return _linkSignList; }
        }

        public FormulaInfo(string fieldName, string formula, string tableName)
        {
            _fieldName = fieldName;
            _formula = formula;
            _tableName = tableName;

            List<string> contents = new List<string>();
            List<string> signs = new List<string>();
            // Trace of "QTY:*UP": the parts are ["QTY", "*UP"], which gives ContentList [QTY, UP]
            // and LinkSignList [*]. A null formula throws here.
            string[] parts = formula.Split(':');
            // The first segment is taken as is, even when empty, so ContentList is never empty.
            contents.Add(parts[0].Trim());
            for (int i = 1; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // Blank segments are skipped without adding anything, so "A::+B" yields [A, B] and
                // [+], and the count rule still holds.
                if (part.Length == 0) continue;
                // Only the first character is the sign: "A: - B" yields sign "-" and operand "B",
                // and "A:*" yields sign "*" with an empty operand.
                signs.Add(part.Substring(0, 1));
                contents.Add(part.Substring(1).Trim());
            }
            _contentList = contents.ToArray();
            _linkSignList = signs.ToArray();
        }
    }
}
