/*
 * Raises events around each change of a CollectionBase. The base class calls the OnInsert,
 * OnRemove and OnClear hooks before a change and the matching Complete hooks after it, and each
 * hook here forwards to its event only when a handler is attached. CViewItemCollection adds
 * CViewItem-typed members that all go through the base's List, so adds, removes and range adds
 * reach those events.
 */
using System.Collections;

namespace Priratec.Windows.Forms.Collections
{
    /// <summary>
    /// Handler type for Clearing and Cleared. It takes no arguments because a clear affects the
    /// whole list at once.
    /// </summary>
    public delegate void CollectionClear();
    /// <summary>
    /// Handler type for the insert and remove events: index is the item's position in the list and
    /// value is the item itself.
    /// </summary>
    public delegate void CollectionChange(int index, object value);

    /// <summary>CollectionBase that tells listeners about inserts, removals and clears.</summary>
    public class CCollectionWithEvents : CollectionBase
    {
        public event CollectionClear Clearing;
        public event CollectionClear Cleared;
        public event CollectionChange Inserting;
        public event CollectionChange Inserted;
        public event CollectionChange Removing;
        public event CollectionChange Removed;

        protected override void OnClear()
        {
            // Raised before the inner list is emptied, so handlers can still read every item.
            if (Clearing != null) Clearing();
        }

        protected override void OnClearComplete()
        {
            if (Cleared != null) Cleared();
        }

        protected override void OnInsert(int index, object value)
        {
            // CollectionBase does not insert the item when this hook throws, so a throwing
            // Inserting handler stops the insert.
            if (Inserting != null) Inserting(index, value);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            if (Inserted != null) Inserted(index, value);
        }

        protected override void OnRemove(int index, object value)
        {
            if (Removing != null) Removing(index, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (Removed != null) Removed(index, value);
        }
    }

    /// <summary>The menu items of a CViewMenu page.</summary>
    public class CViewItemCollection : CCollectionWithEvents
    {
        public CViewItem Add(CViewItem value)
        {
            // Goes through List rather than InnerList so that Inserting and Inserted fire. The
            // index they receive is the old Count: 3 for a list that held three items.
            List.Add(value);
            return value;
        }

        public void AddRange(CViewItem[] values)
        {
            // Adds the items one at a time, so each raises its own pair of insert events. An
            // exception stops the loop, and the items added before it stay in the list.
            foreach (CViewItem item in values)
                Add(item);
        }

        public void Remove(CViewItem value)
        {
            List.Remove(value);
        }

        public bool Contains(CViewItem value)
        {
            return List.Contains(value);
        }

        public int IndexOf(CViewItem value)
        {
            return List.IndexOf(value);
        }

        public CViewItem this[int index]
        {
            // There is no setter, so this indexer cannot replace an item in place.
            get { return (CViewItem)List[index]; }
        }
    }
}
