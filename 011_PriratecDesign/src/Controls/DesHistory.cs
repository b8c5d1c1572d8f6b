/*
 * Records property changes on a design control tree so they can be undone one at a time. Start
 * walks the control and its nested children, grid columns, tab pages and combo items, subscribing
 * to each PropertyChanged event. Each change a DesObject reports then pushes that object and its
 * event args onto a stack. Undo pops the newest entry and writes its original value back through
 * reflection, with recording stopped around the write so the restore itself is not recorded.
 */
namespace Priratec.Design.Controls;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 對於設計過程的歷史紀錄。
/// </summary>
public class DesHistory
{
  /// <summary>
  /// One undo entry: the object that changed and the event args holding the property's name, type
  /// and prior value.
  /// </summary>
  private struct History
  {
    private DesObject m_Object;
    private DesPropertyEventArgs m_EventArgs;

    /// <summary>
    /// 取得或設定發生屬性改變的DesControl物件。
    /// </summary>
    public DesObject Object
    {
      get { return m_Object; }
      set { m_Object = value; }
    }

    /// <summary>
    /// 取得或設定觸發屬性改變事件時所帶的事件物件。
    /// </summary>
    public DesPropertyEventArgs EventArgs
    {
      get { return m_EventArgs; }
      set { m_EventArgs = value; }
    }
  }

  //儲存歷史紀錄的虛擬堆疊。
  private Stack<DesHistory.History> _stack = new Stack<DesHistory.History>(10);

  //DesControl物件。
  private DesControl _desControl;

  /// <summary>
  /// 建構函式啟始值。
  /// </summary>
  public DesHistory(DesControl desControl)
  {
    _desControl = desControl;
  }

  /// <summary>
  /// 取得歷史紀錄個數。
  /// </summary>
  public int HistoryCount
  {
    get
    {
      return _stack.Count;
    }
  }

  /// <summary>
  /// 復原前一次設計。
  /// </summary>
  public void Undo()
  {
    // Undo needs a control and at least one entry, otherwise it does nothing; it ends by calling
    // Start, so recording is on afterwards even if it was off before.
    if (_desControl != null && _stack.Count > 0)
    {
      //暫時取消改變事件的處理。
      this.Stop();

      //取得歷史紀錄。
      DesHistory.History aHistory = _stack.Pop();

      //設定屬性值。
      System.Type tType = aHistory.Object.GetType();
      // The property is looked up on the object's runtime type by the name and return type stored
      // in the event args.
      PropertyInfo tInfo = tType.GetProperty(aHistory.EventArgs.PropertyName, aHistory.EventArgs.PropertyType);
      // Writing through the setter raises PropertyChanged again; the Stop call above keeps that
      // write from pushing a new entry that the next Undo would pop.
      tInfo.SetValue(aHistory.Object, aHistory.EventArgs.OriginalValue, null);

      //恢復改變事件的處理。
      this.Start();
    }
  }

  //設定屬性改變時的處理。
  private void DesObject_PropertyChanged(object sender, DesPropertyEventArgs e)
  {
    // Senders that are not DesObject are ignored.
    DesObject desObject = sender as DesObject;

    if (desObject != null)
    {
      DesHistory.History aHistory = new DesHistory.History();

      aHistory.Object = desObject;
      aHistory.EventArgs = e;

      // The newest change sits on top, so repeated Undo calls reverse changes from the latest back
      // to the earliest.
      _stack.Push(aHistory);
    }
  }

  /// <summary>
  /// 清除全部資料。
  /// </summary>
  public void Clear()
  {
    // Drops the entries only; event subscriptions stay as they are.
    _stack.Clear();
  }

  /// <summary>
  /// 開始歷史紀錄。
  /// </summary>
  public void Start()
  {
    EventAction((DesObject)_desControl, true);
  }

  /// <summary>
  /// 停止歷史紀錄。
  /// </summary>
  public void Stop()
  {
    EventAction((DesObject)_desControl, false);
  }

  //啟動或停止處理事件。
  private void EventAction(DesObject desObject, bool hasEvent)
  {
    // The handler is removed first and added back only when hasEvent is true, which leaves each
    // object with at most one handler, so repeated Start calls do not record a change twice.
    if (desObject != null)
    {
      //取消事件。
      desObject.PropertyChanged -= new DesPropertyEventHandler(this.DesObject_PropertyChanged);

      //若是要啟動事件則加上設定功能變數改變時的事件處理。
      if (hasEvent) desObject.PropertyChanged += new DesPropertyEventHandler(this.DesObject_PropertyChanged);

      //若存在子控制項則遞迴執行這個動作
      DesContainerControl desContainer = desObject as DesContainerControl;

      // The type checks run in order and only the first match has its children visited; deeper
      // levels are reached through the recursion.
      if (desContainer != null)
      {
        foreach (DesControl desControl in desContainer.Controls)
        {
          EventAction((desControl as DesObject), hasEvent);
        }
      }
      else
      {
        //DesDataGrid
        DesDataGrid desGrid = desObject as DesDataGrid;

        if (desGrid != null)
        {
          foreach (DesGridColumn desColumn in desGrid.Columns)
          {
            EventAction((desColumn as DesObject), hasEvent);
          }
        }
        else
        {
          //DesTabControl
          DesTabControl desTab = desObject as DesTabControl;

          if (desTab != null)
          {
            foreach (DesTabPage desPage in desTab.Pages)
            {
              EventAction((desPage as DesObject), hasEvent);
            }
          }
          else
          {
            //DesComboBox
            DesComboBox desCombo = desObject as DesComboBox;

            if (desCombo != null)
            {
              foreach (DesComboBoxItem desItem in desCombo.Items)
              {
                EventAction((desItem as DesObject), hasEvent);
              }
            }

          }

        }


      }
    }
  }
}
