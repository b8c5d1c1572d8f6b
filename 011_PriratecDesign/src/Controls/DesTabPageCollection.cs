/*
 * Provides a typed list of tab pages on top of CollectionBase. Each method forwards to the inner
 * List, so pages keep their insertion order.
 */
using System;
using System.Collections;

namespace Priratec.Design.Controls
{
    public class DesTabPageCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Returns the same page it was given, so the call can be used inline.
        /// </summary>
        public DesTabPage Add(DesTabPage value)
        {
            List.Add(value);
            return value;
        }

        /// <summary>
        /// Pages are added one at a time through Add, in array order.
        /// </summary>
        public void AddRange(DesTabPage[] values)
        {
            foreach (DesTabPage page in values)
            {
                Add(page);
            }
        }

        public void Remove(DesTabPage value)
        {
            List.Remove(value);
        }

        public void Insert(int index, DesTabPage value)
        {
            List.Insert(index, value);
        }

        public bool Contains(DesTabPage value)
        {
            return List.Contains(value);
        }

        public DesTabPage this[int index]
        {
            get
            {
                // The cast uses as, so an item that is not a DesTabPage comes back as null instead
                // of throwing.
                return List[index] as DesTabPage;
            }
        }

        public int IndexOf(DesTabPage value)
        {
            return List.IndexOf(value);
        }

    }
}
