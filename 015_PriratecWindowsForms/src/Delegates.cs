/*
 * Declares the delegate types used by the controls' events, plus the argument class for
 * move-button events. Most delegates take a sender and an EventArgs-style object.
 * ReportEventHandler, ExpandDataBindEventHandler, UpdateStateEventHandler and the two query-form
 * handlers instead pass typed values directly.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    // Event handler types named by the controls library.
    public delegate void ColumnEventHandler(object sender, CColumnEventArgs e);
    /// <summary>
    /// The sender is typed as CReportKEY rather than object, so handlers reach the report key bar
    /// without a cast.
    /// </summary>
    public delegate void ReportEventHandler(CReportKEY sender, ReportEventArgs e);
    public delegate void GridEnableEventHandler(object sender, GridEnableEventArgs e);
    public delegate void GridRowDeleteEventHandler(object sender, GridRowDeleteEventArgs e);
    public delegate void ControlDataBindEventHandler(object sender, CControlDataBindEventArgs e);
    public delegate void CKeyEventHandler(object sender, CKeyEventArgs e);
    public delegate void FormatTextEventHandler(object sender, FormatTextArgs e);
    public delegate void CustomQueryWinDataEventHandler(object sender, CustomQueryWinDataEventArgs e);
    /// <summary>
    /// Passes the control and its DataSet in place of a sender and event arguments.
    /// </summary>
    public delegate void ExpandDataBindEventHandler(Control control, DataSet dataSource);
    /// <summary>
    /// The changed state travels as a plain bool, with no EventArgs object.
    /// </summary>
    public delegate void UpdateStateEventHandler(object sender, bool isDataChanged);
    public delegate void CmdButtonEventHandler(object sender, CCmdButtonEventArgs e);
    public delegate void NaviButtonEventHandler(object sender, CNaviButtonEventArgs e);
    public delegate void MoveButtonEventHandler(object sender, CMoveButtonEventArgs e);
    public delegate void HintEventHandler(object sender, HintEventArgs e);
    /// <summary>
    /// The query form is passed directly as the second argument.
    /// </summary>
    public delegate void QueryFormEventHandler(object sender, CQueryForm queryForm);
    public delegate void QueryFormV20EventHandler(object sender, CQueryFormV20 queryForm);

    /// <summary>
    /// The event type is fixed at construction and exposed read-only, so one handler cannot change
    /// what later subscribers see.
    /// </summary>
    public class CMoveButtonEventArgs : EventArgs
    {
        private EMoveButtonEventType _eventType;
        public CMoveButtonEventArgs(EMoveButtonEventType eventType) { _eventType = eventType; }
        public EMoveButtonEventType EventType { get { return _eventType; } }
    }
}
