/*
 * Bundles what a report event needs: the editing DataSet, a separate export DataSet, report
 * parameters, the selection type string, column lists for sorting, showing, hiding and subtotals,
 * and print document settings. The constructor copies every argument into a field and creates a
 * fresh CPrintDocInfo. As a result, PrintDocInfo is not null right after construction even though
 * no argument supplies it. Every property is read-write, so a handler can replace any of these
 * values.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    public class ReportEventArgs : EventArgs
    {
        #region 声明变量
        private DataSet _ds;
        private DataSet _exportDataSet;
        private CReportKEY.CReportParameter _reportParameter;
        /// <summary>
        /// These strings are initialised to empty, but the constructor overwrites each one with its
        /// argument, so a null argument leaves the field null.
        /// </summary>
        private string _reportSelectType = string.Empty;
        private CPrintDocInfo _printDocInfo;
        private string _sortColumns = string.Empty;
        private string _displayFields = string.Empty;
        private string _hideFields = string.Empty;
        private COptionGroup _subTotalColumns;
        #endregion

        #region 初始化
        /// <summary>
        /// subTotalColumns is a COptionGroup, not a string like the other column lists. Its
        /// contents are not examined here.
        /// </summary>
        public ReportEventArgs(DataSet editDataSet, DataSet exportDataSet, CReportKEY.CReportParameter reportParameter, string selectTypeValue, string sortColumns, string displayFields, string hideFields, COptionGroup subTotalColumns)
        {
            _ds = editDataSet;
            _exportDataSet = exportDataSet;
            _reportParameter = reportParameter;
            _reportSelectType = selectTypeValue;
            // Each instance gets its own CPrintDocInfo. Changing one event's PrintDocInfo does not
            // affect another's unless a handler assigns a shared object.
            _printDocInfo = new CPrintDocInfo();
            _sortColumns = sortColumns;
            _displayFields = displayFields;
            _hideFields = hideFields;
            _subTotalColumns = subTotalColumns;
        }
        public COptionGroup SubTotalColumns
        {
            get { return _subTotalColumns; }
            set { _subTotalColumns = value; }
        }
        public string SortColumns
        {
            get { return _sortColumns; }
            set { _sortColumns = value; }
        }
        public string DisplayFields
        {
            get { return _displayFields; }
            set { _displayFields = value; }
        }
        public string HideFields
        {
            get { return _hideFields; }
            set { _hideFields = value; }
        }
        /// <summary>
        /// 打印文件的相关信息如横板竖板
        /// </summary>
        public CPrintDocInfo PrintDocInfo
        {
            get { return _printDocInfo; }
            set { _printDocInfo = value; }
        }
        /// <summary>
        /// 编辑用的数据集
        /// </summary>
        public DataSet EditDataSet
        {
            get { return _ds; }
            set { _ds = value; }
        }
        /// <summary>
        /// 子表打印数据集
        /// </summary>
        public DataSet ExportDataSet
        {
            get { return _exportDataSet; }
            set { _exportDataSet = value; }
        }
        /// <summary>
        /// 报表参数
        /// </summary>
        public CReportKEY.CReportParameter ReportParameter
        {
            get { return _reportParameter; }
            set { _reportParameter = value; }
        }
        /// <summary>
        /// 打印类型（全部，单张，多选）
        /// </summary>
        public string SelectTypeValue
        {
            get { return _reportSelectType; }
            set { _reportSelectType = value; }
        }
        #endregion
    }
}
