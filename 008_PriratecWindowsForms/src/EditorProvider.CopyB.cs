/*
 * Opens the editor named by a query item's EditorPGM, either as a dialog or as a form according to
 * EditorIsDialog, and does not use the selected data or the sender.
 */
using Priratec.PriratecApp;
using System.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public class EditorProvider : Priratec.Global.QueryWinProvider
    {
        public override void OnEditing(QueryWinItem queryWinItem, DataSet selectedData, object sender)
        {
            if (queryWinItem.EditorIsDialog)
            {
                Program.MainForm.OpenDialog(queryWinItem.EditorPGM);
            }
            else
            {
                Program.MainForm.OpenForm(queryWinItem.EditorPGM, "");
            }
        }
    }
}
