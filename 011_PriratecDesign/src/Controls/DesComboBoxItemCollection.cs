/*
 * A typed list of DesComboBoxItem built on CollectionBase; every method forwards to the inner
 * List, so items keep insertion order and Contains and IndexOf rely on the items' equality.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Priratec.Design.Controls
{
    public class DesComboBoxItemCollection : CollectionBase
    {
        #region Methodes publiques

        /// <summary>
        /// Returns the item it was given, so a caller can add an item and keep a reference to it in
        /// one step.
        /// </summary>
        public DesComboBoxItem Add(DesComboBoxItem value)
        {
            List.Add(value);
            return value;
        }

        public void AddRange(DesComboBoxItem[] values)
        {
            foreach (DesComboBoxItem value in values)
            {
                Add(value);
            }
        }

        public void Remove(DesComboBoxItem value)
        {
            List.Remove(value);
        }

        public void Insert(int index, DesComboBoxItem value)
        {
            List.Insert(index, value);
        }

        public bool Contains(DesComboBoxItem value)
        {
            return List.Contains(value);
        }

        #endregion

        #region Propriétés

        public DesComboBoxItem this[int index]
        {
            // The as cast gives null instead of throwing when the slot holds an object of another
            // type.
            get { return List[index] as DesComboBoxItem; }
        }

        #endregion

        public int IndexOf(DesComboBoxItem value)
        {
            return this.List.IndexOf(value);
        }
    }
}
