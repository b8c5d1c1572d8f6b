using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Date column of CDataGrid: a text column whose Format is a date pattern.</summary>
    public class CGridDateTimeColumn : CGridTextBoxColumn
    {
        public CGridDateTimeColumn()
        {
            Format = "yyyy-MM-dd";
        }
    }
}
