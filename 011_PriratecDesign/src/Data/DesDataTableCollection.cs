/*
 * Holds a data set's tables in order and keeps each table's DataSet pointing at the owning set:
 * Add and Insert set it, and Remove clears it. Name lookups scan the list and return the first
 * table whose TableName matches exactly, case included.
 */
namespace Priratec.Design.Data;

using System;
using System.Collections;

public class DesDataTableCollection : CollectionBase
{
  private DesDataSet _desDataSet;

  public DesDataTableCollection(DesDataSet desDataSet)
  {
    _desDataSet = desDataSet;
  }

  public DesDataTable Add(DesDataTable value)
  {
    List.Add(value);
    value.DataSet = _desDataSet;
    return value;
  }

  public void AddRange(DesDataTable[] values)
  {
    foreach (DesDataTable s in values)
    {
      this.Add(s);
    }
  }

  public void Remove(DesDataTable value)
  {
    // List.Remove throws for a table that is not in the list, so DataSet is cleared only after a
    // successful removal.
    List.Remove(value);
    value.DataSet = null;
  }

  public void Insert(int index, DesDataTable value)
  {
    List.Insert(index, value);
    value.DataSet = _desDataSet;
  }


  public bool Contains(DesDataTable value)
  {
    return List.Contains(value);
  }

  public bool Contains(string tableName)
  {
    bool result = false;

    for (int iCount = 0; iCount < List.Count; iCount++)
    {
      DesDataTable tTable = List[iCount] as DesDataTable;

      if (tTable.TableName == tableName)
      {
        result = true;
        break;
      }
    }

    return result;
  }

  public DesDataTable this[int index]
  {
    get { return List[index] as DesDataTable; }
  }

  public DesDataTable this[string tableName]
  {
    get
    {
      for (int iCount = 0; iCount < List.Count; iCount++)
      {
        DesDataTable tTable = List[iCount] as DesDataTable;

        if (tTable.TableName == tableName) return tTable;
      }


      // A missing name yields null; DesDataSet.Clone uses this lookup to find the copied tables.
      return null;
    }
  }

  public int IndexOf(DesDataTable value)
  {
    return List.IndexOf(value);
  }
}
