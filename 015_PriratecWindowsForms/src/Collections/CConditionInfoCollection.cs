/*
 * Keeps a list of query conditions together with a Hashtable that maps each column name to its
 * list position, so a condition's index can be looked up by column name. Add and Insert write
 * positions into the map, and the remove methods rebuild it from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Priratec.Windows.Forms.Collections
{
    public class CConditionInfoCollection : CCollectionWithEvents
    {
        private Hashtable columnNameIndexMapping;

        public CConditionInfoCollection()
        {
            columnNameIndexMapping = new Hashtable();
        }

        //Returns the CConditionInfo at the specified index..
        public CConditionInfo this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing.
                if ((index >= 0) && (index < List.Count))
                {
                    return (CConditionInfo)List[index];
                }

                return null;
            }
        }

        #region Methods
        //Removes the CConditionInfo with the specified index..
        public void RemoveAt(int index)
        {
            columnNameIndexMapping.Remove(((CConditionInfo)List[index]).ColumnName);

            List.RemoveAt(index);

            columnNameIndexMapping.Clear();

            for (int i = 0; i < List.Count; i++)
            {
                columnNameIndexMapping[((CConditionInfo)List[i]).ColumnName] = i;
            }
        }

        //Inserts the specified CConditionInfo at the sepcified index..
        public void Insert(int index, CConditionInfo value)
        {
            List.Insert(index, value);

            // Inserting shifts every later item, so the whole map is rebuilt from the list. When
            // column names repeat, the later position wins.
            columnNameIndexMapping.Clear();

            for (int i = 0; i < List.Count; i++)
            {
                columnNameIndexMapping[((CConditionInfo)List[i]).ColumnName] = i;
            }
        }

        //Removes the specified CConditionInfo..
        public void Remove(CConditionInfo value)
        {
            columnNameIndexMapping.Remove(value.ColumnName);

            List.Remove(value);

            columnNameIndexMapping.Clear();

            for (int i = 0; i < List.Count; i++)
            {
                columnNameIndexMapping[((CConditionInfo)List[i]).ColumnName] = i;
            }
        }

        //Determines whether the specified CConditionInfo exists in the collection..
        public bool Contains(CConditionInfo value)
        {
            return List.Contains(value);
        }

        //Clears the contents of the cunsom collection..
        public void Clear()
        {
            columnNameIndexMapping.Clear();
            List.Clear();
        }

        //Returns the index of the sepcified CConditionInfo..
        public int IndexOf(CConditionInfo conditionInfo)
        {
            return List.IndexOf(conditionInfo);
        }

        //Returns the index of the sepcified CConditionInfo..
        public int IndexOf(string columnName)
        {
            object index = columnNameIndexMapping[columnName];
            return index == null ? -1 : (int)index;
        }

        //Addes the specified CConditionInfo to the collection..
        public int Add(CConditionInfo value)
        {
            // When two conditions share a column name, the later Add replaces the mapped index.
            int nCurrIndex = List.Add(value);

            columnNameIndexMapping[value.ColumnName] = nCurrIndex;

            return nCurrIndex;
        }
        #endregion

        /// <summary>
        /// This is a shallow copy: the new collection holds the same CConditionInfo objects, so an
        /// edit made through one collection shows in the other. The two lists and maps are
        /// separate.
        /// </summary>
        public CConditionInfoCollection Copy()
        {
            CConditionInfoCollection _new = new CConditionInfoCollection();
            for (int i = 0; i < this.List.Count; i++)
            {
                CConditionInfo cond = (CConditionInfo)List[i];
                _new.Add(cond);
            }
            return _new;
        }
    }
}
