/*
 * A List<ChildTable> with typed members that each pass straight to the base list. It is marked
 * serializable, and QueryWinItem creates one per instance for its ChildTables property.
 */
namespace Priratec.Global
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class ChildTableCollection : List<ChildTable>
    {
        /// <summary>
        /// Reads and writes go to the base indexer, so an index outside 0..Count-1 throws as List
        /// does.
        /// </summary>
        public ChildTable this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Nothing is checked before adding, so duplicates and null entries are accepted just as
        /// List&lt;ChildTable&gt; accepts them.
        /// </summary>
        public void Add(ChildTable value)
        {
            base.Add(value);
        }

        public bool Remove(ChildTable value)
        {
            return base.Remove(value);
        }

        public void Insert(int index, ChildTable value)
        {
            base.Insert(index, value);
        }

        public bool Contains(ChildTable value)
        {
            return base.Contains(value);
        }

        public void CopyTo(ChildTable[] array, int index)
        {
            base.CopyTo(array, index);
        }

        public int IndexOf(ChildTable value)
        {
            return base.IndexOf(value);
        }

        public new IEnumerator<ChildTable> GetEnumerator()
        {
            return ((IEnumerator<ChildTable>)(base.GetEnumerator()));
        }
    }
}
