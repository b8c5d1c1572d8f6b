using System.Data;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// The SQL source of one chart of a web chart template: the template data set (MF_FCHART/TF_FCHART),
    /// the chart row, the table the condition applies to and the row limit given in the wizard.
    /// FcWizard fills it before opening FcSubWizard2 for the chart.
    /// </summary>
    public class FcSubSQLCondition
    {
        public PriratecDataSet DsFC { get; set; }
        public DataRow TfDr { get; set; }
        public string WcTableName { get; set; }
        public string TopStr { get; set; }
    }
}
