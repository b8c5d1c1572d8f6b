/*
 * A typed list of DesGridColumn objects built on CollectionBase, which can look up a column by
 * reference or by its ColumnName string. The name lookups scan from index 0 and stop at the first
 * exact match, so when names repeat the earliest column wins.
 */
namespace Priratec.Design.Controls
{
    using System;
    using System.Runtime.CompilerServices;

    public class DesGridColumnCollection : System.Collections.CollectionBase
    {
        public DesGridColumn Add(DesGridColumn value)
        {
            base.List.Add(value);
            return value;
        }

        /// <summary>
        /// Each element goes through Add, so the columns are appended in array order.
        /// </summary>
        public void AddRange(DesGridColumn[] values)
        {
            foreach (DesGridColumn column in values)
            {
                this.Add(column);
            }
        }

        public bool Contains(DesGridColumn value)
        {
            return base.List.Contains(value);
        }

        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so "Name" does not match "name".
        /// </summary>
        public bool Contains(string columnName)
        {
            bool flag = false;
            for (int i = 0; i < base.List.Count; i++)
            {
                if ((base.List[i] as DesGridColumn).ColumnName.Equals(columnName))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        public int IndexOf(DesGridColumn value)
        {
            return base.List.IndexOf(value);
        }

        /// <summary>
        /// Gives the position of the first match, or -1 if none; with names [A, B, B], asking for
        /// "B" returns 1.
        /// </summary>
        public int IndexOf(string columnName)
        {
            int num = -1;
            for (int i = 0; i < base.List.Count; i++)
            {
                if ((base.List[i] as DesGridColumn).ColumnName.Equals(columnName))
                {
                    num = i;
                    break;
                }
            }
            return num;
        }

        public void Insert(int index, DesGridColumn value)
        {
            base.List.Insert(index, value);
        }

        public void Remove(DesGridColumn value)
        {
            base.List.Remove(value);
        }

        public DesGridColumn this[int index]
        {
            get
            {
                return (base.List[index] as DesGridColumn);
            }
        }

        /// <summary>
        /// Gives null when no column has this name, where the int indexer throws for an index out
        /// of range; items that are not DesGridColumn are skipped.
        /// </summary>
        public DesGridColumn this[string columnName]
        {
            get
            {
                DesGridColumn column = null;
                for (int i = 0; i < base.List.Count; i++)
                {
                    DesGridColumn item = base.List[i] as DesGridColumn;
                    if ((item != null) && item.ColumnName.Equals(columnName))
                    {
                        column = item;
                        break;
                    }
                }
                return column;
            }
        }
    }
}
