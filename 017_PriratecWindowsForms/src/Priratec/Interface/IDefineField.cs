/*
 * Contract that exposes a WinForms Control container plus head and body table names.
 */
using System.Windows.Forms;

namespace Priratec.Interface
{
    public interface IDefineField
    {
        Control GetFieldContainer();
        string GetHeadTableName();
        string GetBodyTableName();
    }
}
