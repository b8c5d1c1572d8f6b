/*
 * Holds the relations of one DesDataSet, setting each relation's DataSet when it is added and
 * clearing it when it is removed.
 */
namespace Priratec.Design.Data;

using System;
using System.Collections;

public class DesDataRelationCollection : CollectionBase
{
  private DesDataSet _desDataSet;

  public DesDataRelationCollection(DesDataSet desDataSet)
  {
    _desDataSet = desDataSet;
  }

  /// <summary>
  /// No duplicate check: the same relation or name can be added twice.
  /// </summary>
  public DesDataRelation Add(DesDataRelation value)
  {
    List.Add(value);
    value.DataSet = _desDataSet;
    return value;
  }

  public void Remove(DesDataRelation value)
  {
    List.Remove(value);
    // DataSet is cleared even when the relation was not in the list.
    value.DataSet = null;
  }

  public bool Contains(DesDataRelation value)
  {
    return List.Contains(value);
  }

  public bool Contains(string relationName)
  {
    return this[relationName] != null;
  }

  public DesDataRelation this[int index]
  {
    get { return List[index] as DesDataRelation; }
  }

  public DesDataRelation this[string relationName]
  {
    get
    {
      // Linear, case-sensitive search; the first matching name wins, and null is returned when
      // none matches.
      for (int iCount = 0; iCount < List.Count; iCount++)
      {
        DesDataRelation tRelation = List[iCount] as DesDataRelation;

        if (tRelation.RelationName == relationName) return tRelation;
      }

      return null;
    }
  }

  public int IndexOf(DesDataRelation value)
  {
    return List.IndexOf(value);
  }
}
