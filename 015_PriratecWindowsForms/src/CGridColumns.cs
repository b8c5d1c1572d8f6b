using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Date column of CDataGrid: a text column whose Format is a date pattern.</summary>
    public class CGridDateTimeColumn : CGridDateTimeTextBoxColumn
    {
        public CGridDateTimeColumn()
        {
            Format = "yyyy-MM-dd";
        }
    }

    /// <summary>
    /// Date column of CDataGrid typed in as text (a text column with a date Format); its date
    /// picker settings (e.g. ShowCheckBox) are kept on Editor.
    /// </summary>
    public class CGridDateTimeTextBoxColumn : CGridTextBoxColumn
    {
        private readonly CDateTimePicker _picker = new CDateTimePicker();

        public CGridDateTimeTextBoxColumn()
        {
            Format = "yyyy-MM-dd";
        }

        public new CDateTimePicker Editor
        {
            get { return _picker; }
        }
    }
}
