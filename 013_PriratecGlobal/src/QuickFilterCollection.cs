/*
 * A serializable List<QuickFilter> whose typed members forward straight to the base list.
 * QueryWinItem creates one for its QuickFilters property.
 */
namespace Priratec.Global
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class QuickFilterCollection : List<QuickFilter>
    {
        /// <summary>
        /// Uses the base indexer, so an index outside 0..Count-1 throws as List does.
        /// </summary>
        public QuickFilter this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// No check is made, so duplicates and nulls are added just as List allows.
        /// </summary>
        public void Add(QuickFilter value)
        {
            base.Add(value);
        }

        public bool Remove(QuickFilter value)
        {
            return base.Remove(value);
        }

        public void Insert(int index, QuickFilter value)
        {
            base.Insert(index, value);
        }

        public bool Contains(QuickFilter value)
        {
            return base.Contains(value);
        }

        public void CopyTo(QuickFilter[] array, int index)
        {
            base.CopyTo(array, index);
        }

        public int IndexOf(QuickFilter value)
        {
            return base.IndexOf(value);
        }
    }
}
