/*
 * Declares a delegate that takes column-change event data and returns an int.
 */
using System.Data;

namespace Priratec.Common.CommonVar
{
    public delegate int WBDigitsHandlers(DataColumnChangeEventArgs e);
}
