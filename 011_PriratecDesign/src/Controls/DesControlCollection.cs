/*
 * A typed list of DesControl built on CollectionBase; each method forwards to the inner List and
 * keeps insertion order, and IndexOf gives -1 for a control that is not present.
 */
using System;
using System.Collections;

namespace Priratec.Design.Controls
{
    public class DesControlCollection : CollectionBase
    {
        public DesControl Add(DesControl value)
        {
            List.Add(value);
            return value;
        }

        public void AddRange(DesControl[] values)
        {
            // Controls are added one at a time in array order; a null array throws as soon as the
            // loop starts.
            foreach (DesControl control in values)
            {
                Add(control);
            }
        }

        public void Remove(DesControl value)
        {
            List.Remove(value);
        }

        public void Insert(int index, DesControl value)
        {
            List.Insert(index, value);
        }

        public bool Contains(DesControl value)
        {
            return List.Contains(value);
        }

        public DesControl this[int index]
        {
            get { return List[index] as DesControl; }
        }

        public int IndexOf(DesControl value)
        {
            return List.IndexOf(value);
        }

    }
}
