/*
 * When a query result is edited, opens the query's editor program through the main form, either as
 * a dialog or as a form with an empty second argument.
 */
using System.Data;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class EditorProvider : QueryWinProvider
    {
        public override void OnEditing(QueryWinItem queryWinItem, DataSet selectedData, object sender)
        {
            if (queryWinItem.EditorIsDialog)
                Program.MainForm.OpenDialog(queryWinItem.EditorPGM);
            else
                Program.MainForm.OpenForm(queryWinItem.EditorPGM, "");
        }
    }
}
