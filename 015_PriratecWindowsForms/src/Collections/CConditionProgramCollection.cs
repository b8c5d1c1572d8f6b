/*
 * Keeps an ordered list of condition programs plus a hashtable that maps each program name to its
 * list position, so a program can be found by name. Add records the new position directly, while
 * Insert, Remove and RemoveAt rebuild the whole name index because later positions shift.
 * FromDataBaseString replaces the contents by parsing a delimited string and drops conditions
 * whose table prefix differs from TableName. TableName must therefore be set before parsing for
 * that filter to apply. ToDataBaseString writes either the public or the private programs back in
 * the same field order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms.Collections
{
    public class CConditionProgramCollection : CCollectionWithEvents
    {
        /// <summary>
        /// Maps each name to a list index. If names repeat, only one position is kept: the last one
        /// written.
        /// </summary>
        Hashtable _Hashtable;
        string tableName;
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        public CConditionProgramCollection()
        {
            _Hashtable = new Hashtable();
        }

        /// <summary>
        /// Returns null instead of throwing for an index outside 0..Count-1.
        /// </summary>
        public CConditionProgram this[int index]
        {
            get
            {
                if (index >= 0 && index < List.Count)
                {
                    return (CConditionProgram)List[index];
                }
                else
                {
                    return null;
                }
            }
        }

        public void RemoveAt(int index)
        {
            _Hashtable.Remove(((CConditionProgram)List[index]).Name);
            List.RemoveAt(index);
            // Every item after the removed one moves down by one, so the index is rebuilt from
            // scratch rather than patched. For example, removing index 1 of A,B,C leaves C at 1.
            _Hashtable.Clear();
            for (int i = 0; i < List.Count; i++)
            {
                _Hashtable[((CConditionProgram)List[i]).Name] = i;
            }
        }

        public void Insert(int index, CConditionProgram value)
        {
            List.Insert(index, value);
            // Inserting shifts later items up by one, so the name index is rebuilt the same way.
            _Hashtable.Clear();
            for (int i = 0; i < List.Count; i++)
            {
                _Hashtable[((CConditionProgram)List[i]).Name] = i;
            }
        }

        public void Remove(CConditionProgram value)
        {
            _Hashtable.Remove(value.Name);
            List.Remove(value);
            // List.Remove matches by object, not by name, and the rebuild then refreshes the
            // positions of the items that followed it.
            _Hashtable.Clear();
            for (int i = 0; i < List.Count; i++)
            {
                _Hashtable[((CConditionProgram)List[i]).Name] = i;
            }
        }

        public bool Contains(CConditionProgram value)
        {
            // Matches by object; use IndexOf(string) for a lookup by name.
            return List.Contains(value);
        }

        public void Clear()
        {
            _Hashtable.Clear();
            List.Clear();
        }

        public int IndexOf(CConditionProgram conditionProgram)
        {
            return List.IndexOf(conditionProgram);
        }

        public int IndexOf(string name)
        {
            // An unknown name yields -1, while a null name makes the Hashtable indexer throw.
            object index = _Hashtable[name];
            return index == null ? -1 : (int)index;
        }

        public int Add(CConditionProgram value)
        {
            // List.Add returns the new item's position, which is stored under its name and
            // replaces any earlier entry for that name.
            int i = List.Add(value);
            _Hashtable[value.Name] = i;
            return i;
        }

        public CConditionProgramCollection Copy()
        {
            // The new collection holds the same program objects, not clones, so edits to a program
            // show in both. TableName is not carried over.
            CConditionProgramCollection collection = new CConditionProgramCollection();
            for (int i = 0; i < List.Count; i++)
            {
                CConditionProgram item = (CConditionProgram)List[i];
                collection.Add(item);
            }
            return collection;
        }

        public void FromDataBaseString(string programStr)
        {
            // The list and the name index are emptied first, so a null or empty string leaves an
            // empty collection.
            _Hashtable.Clear();
            List.Clear();
            if (!string.IsNullOrEmpty(programStr))
            {
                // Programs are separated by character code 11 (vertical tab), and each has the
                // form name;T or F public flag;conditions, e.g. P1;T;And^Order.Qty^Equal^5^^^F.
                // Entries with fewer than three fields are skipped.
                string[] programStrs = programStr.Split((char)11);
                for (int i = 0; i < programStrs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(programStrs[i]))
                    {
                        string[] programStrArr = programStrs[i].Split(';');
                        if (programStrArr.Length >= 3)
                        {
                            CConditionProgram program = new CConditionProgram();
                            program.Name = programStrArr[0];
                            program.IsPublic = programStrArr[1] == "T";
                            // Conditions are split on | and their fields on ^. A condition needs
                            // at least seven fields (operator, column, condition type, value,
                            // start value, end value, ContainUnder) and is otherwise ignored.
                            string[] conditionInfoStrs = programStrArr[2].Split('|');
                            for (int j = 0; j < conditionInfoStrs.Length; j++)
                            {
                                if (!string.IsNullOrEmpty(conditionInfoStrs[j]))
                                {
                                    string[] conditionInfoStrArr = conditionInfoStrs[j].Split('^');
                                    if (conditionInfoStrArr.Length >= 7)
                                    {
                                        CConditionInfo conditionInfo = new CConditionInfo();
                                        // Unknown operator text falls back to None. An unknown
                                        // condition type below leaves ConditionType at whatever
                                        // value a new CConditionInfo starts with.
                                        if (conditionInfoStrArr[0] == "And")
                                            conditionInfo.OperatorType = EOperatorType.And;
                                        else if (conditionInfoStrArr[0] == "Or")
                                            conditionInfo.OperatorType = EOperatorType.Or;
                                        else
                                            conditionInfo.OperatorType = EOperatorType.None;
                                        conditionInfo.ColumnName = conditionInfoStrArr[1];
                                        if (conditionInfoStrArr[2] == "Equal")
                                            conditionInfo.ConditionType = EConditionType.Equal;
                                        else if (conditionInfoStrArr[2] == "Like")
                                            conditionInfo.ConditionType = EConditionType.Like;
                                        else if (conditionInfoStrArr[2] == "StartWith")
                                            conditionInfo.ConditionType = EConditionType.StartWith;
                                        else if (conditionInfoStrArr[2] == "EndWith")
                                            conditionInfo.ConditionType = EConditionType.EndWith;
                                        else if (conditionInfoStrArr[2] == "Range")
                                            conditionInfo.ConditionType = EConditionType.Range;
                                        conditionInfo.ColumnValue = conditionInfoStrArr[3];
                                        conditionInfo.ColumnStartValue = conditionInfoStrArr[4];
                                        conditionInfo.ColumnEndValue = conditionInfoStrArr[5];
                                        conditionInfo.ContainUnder = conditionInfoStrArr[6] == "T";
                                        // Fields 7 to 11 are optional, so shorter strings still
                                        // parse. They hold ContainNull as T, F or N for null, then
                                        // Format, a column type code S, I, T or D, Version, and
                                        // IsDefault. A missing field or unrecognised code leaves
                                        // that property untouched.
                                        if (conditionInfoStrArr.Length > 7)
                                        {
                                            if (conditionInfoStrArr[7] == "T")
                                                conditionInfo.ContainNull = true;
                                            else if (conditionInfoStrArr[7] == "F")
                                                conditionInfo.ContainNull = false;
                                            else if (conditionInfoStrArr[7] == "N")
                                                conditionInfo.ContainNull = null;
                                        }
                                        if (conditionInfoStrArr.Length > 8)
                                        {
                                            conditionInfo.Format = conditionInfoStrArr[8];

                                        }
                                        if (conditionInfoStrArr.Length > 9)
                                        {
                                            if (conditionInfoStrArr[9] == "S")
                                                conditionInfo.ColumnType = typeof(string);
                                            if (conditionInfoStrArr[9] == "I")
                                                conditionInfo.ColumnType = typeof(int);
                                            if (conditionInfoStrArr[9] == "T")
                                                conditionInfo.ColumnType = typeof(DateTime);
                                            if (conditionInfoStrArr[9] == "D")
                                                conditionInfo.ColumnType = typeof(decimal);
                                        }
                                        if (conditionInfoStrArr.Length > 10)
                                        {
                                            conditionInfo.Version = conditionInfoStrArr[10];
                                        }
                                        if (conditionInfoStrArr.Length > 11)
                                        {
                                            conditionInfo.IsDefault = conditionInfoStrArr[11] == "T";
                                        }

                                        // A column written as Table.Column is kept only when Table
                                        // equals TableName. Columns without exactly one dot, or
                                        // any column when TableName is unset, always pass. With
                                        // TableName Order, Order.Qty is kept and Item.Qty is
                                        // dropped.
                                        string[] ss = conditionInfo.ColumnName.Split('.');
                                        bool flag = true;
                                        string tName = ss.Length == 2 ? ss[0] : "";
                                        if (!string.IsNullOrEmpty(tName) && !string.IsNullOrEmpty(this.TableName))
                                        {
                                            flag = tName == this.TableName;

                                        }
                                        if (flag)
                                        {
                                            program.ConditionInfo.Add(conditionInfo);
                                        }
                                    }
                                }
                            }
                            // A program is added even when all its conditions were filtered out,
                            // so it then has an empty condition list.
                            Add(program);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only programs whose IsPublic equals the argument are written, so public and private
        /// programs go into separate strings. They use the same separators and field order that
        /// FromDataBaseString reads.
        /// </summary>
        public string ToDataBaseString(bool isPublic)
        {
            StringBuilder programStr = new StringBuilder();
            for (int i = 0; i < List.Count; i++)
            {
                CConditionProgram program = List[i] as CConditionProgram;
                if (program.IsPublic == isPublic)
                {
                    // The separator goes before every program except the first, so no trailing
                    // code 11 is written.
                    if (programStr.Length > 0)
                        programStr.Append((char)11);
                    programStr.Append(program.Name + ";");
                    programStr.Append((program.IsPublic ? "T" : "F") + ";");
                    StringBuilder conditionInfoStr = new StringBuilder();
                    for (int j = 0; j < program.ConditionInfo.Count; j++)
                    {
                        if (conditionInfoStr.Length > 0)
                            conditionInfoStr.Append("|");
                        CConditionInfo conditionInfo = program.ConditionInfo[j];
                        if (conditionInfo.OperatorType == EOperatorType.And)
                            conditionInfoStr.Append("And");
                        else if (conditionInfo.OperatorType == EOperatorType.Or)
                            conditionInfoStr.Append("Or");
                        else if (conditionInfo.OperatorType == EOperatorType.Or)
                            conditionInfoStr.Append("None");
                        conditionInfoStr.Append("^");
                        conditionInfoStr.Append(conditionInfo.ColumnName + "^");
                        if (conditionInfo.ConditionType == EConditionType.Equal)
                            conditionInfoStr.Append("Equal^");
                        else if (conditionInfo.ConditionType == EConditionType.Like)
                            conditionInfoStr.Append("Like^");
                        else if (conditionInfo.ConditionType == EConditionType.StartWith)
                            conditionInfoStr.Append("StartWith^");
                        else if (conditionInfo.ConditionType == EConditionType.EndWith)
                            conditionInfoStr.Append("EndWith^");
                        else if (conditionInfo.ConditionType == EConditionType.Range)
                            conditionInfoStr.Append("Range^");
                        conditionInfoStr.Append(conditionInfo.ColumnValue + "^");
                        conditionInfoStr.Append(conditionInfo.ColumnStartValue + "^");
                        conditionInfoStr.Append(conditionInfo.ColumnEndValue + "^");
                        conditionInfoStr.Append((conditionInfo.ContainUnder ? "T" : "F") + "^");
                        // The three states of the nullable ContainNull map to N, T and F, the
                        // codes the parser reads back.
                        if (!conditionInfo.ContainNull.HasValue)
                            conditionInfoStr.Append("N" + "^");
                        else if (conditionInfo.ContainNull == true)
                            conditionInfoStr.Append("T" + "^");
                        else if (conditionInfo.ContainNull == false)
                            conditionInfoStr.Append("F" + "^");
                        conditionInfoStr.Append(conditionInfo.Format + "^");
                        // Column types other than string, int, DateTime and decimal write an empty
                        // code field, which the parser leaves unset.
                        if (conditionInfo.ColumnType == typeof(string))
                            conditionInfoStr.Append("S" + "^");
                        else if (conditionInfo.ColumnType == typeof(int))
                            conditionInfoStr.Append("I" + "^");
                        else if (conditionInfo.ColumnType == typeof(DateTime))
                            conditionInfoStr.Append("T" + "^");
                        else if (conditionInfo.ColumnType == typeof(decimal))
                            conditionInfoStr.Append("D" + "^");
                        else
                            conditionInfoStr.Append("^");
                        conditionInfoStr.Append(conditionInfo.Version + "^");
                        conditionInfoStr.Append((conditionInfo.IsDefault ? "T" : "F" + "^"));
                    }
                    programStr.Append(conditionInfoStr.ToString());
                }
            }
            return programStr.ToString();
        }
    }
}
