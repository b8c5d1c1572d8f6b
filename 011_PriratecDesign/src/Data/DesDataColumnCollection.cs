/*
 * Holds a table's columns in order and keeps each column's Table pointing at the owning table: Add
 * and Insert set it, and Remove clears it. Lookups by name scan the list and return the first
 * column whose ColumnName matches exactly, case included.
 */
namespace Priratec.Design.Data;

using System;
using System.Collections;

public class DesDataColumnCollection : CollectionBase
{
  private DesDataTable _table;

  public DesDataColumnCollection(DesDataTable desTable)
  {
    _table = desTable;
  }

  public DesDataColumn Add(DesDataColumn value)
  {
    List.Add(value);
    value.Table = _table;
    return value;
  }

  public void AddRange(DesDataColumn[] values)
  {
    foreach (DesDataColumn s in values)
    {
      this.Add(s);
    }
  }

  public void Remove(DesDataColumn value)
  {
    // List.Remove throws for a column that is not in the list, so Table is cleared only after a
    // successful removal.
    List.Remove(value);
    value.Table = null;
  }

  public void Insert(int index, DesDataColumn value)
  {
    List.Insert(index, value);
    value.Table = _table;
  }


  public bool Contains(DesDataColumn value)
  {
    return List.Contains(value);
  }

  public bool Contains(string columnName)
  {
    bool result = false;

    for (int iCount = 0; iCount < List.Count; iCount++)
    {
      DesDataColumn tColumn = List[iCount] as DesDataColumn;

      if (tColumn.ColumnName == columnName)
      {
        result = true;
        break;
      }
    }

    return result;
  }

  public DesDataColumn this[int index]
  {
    get { return List[index] as DesDataColumn; }
  }

  public DesDataColumn this[string columnName]
  {
    get
    {
      for (int iCount = 0; iCount < List.Count; iCount++)
      {
        DesDataColumn tColumn = List[iCount] as DesDataColumn;

        if (tColumn.ColumnName == columnName) return tColumn;
      }


      // A missing name returns null rather than throwing, unlike the int indexer.
      return null;
    }
  }

  public int IndexOf(DesDataColumn value)
  {
    return List.IndexOf(value);
  }
}
