/*
 * Callback that receives an action key string and one DataRow.
 */
using System.Data;

namespace Priratec.Windows.Forms
{
    public delegate void PosSetGnpCallBack(string actionKey, DataRow row);
}
