/*
 * Declares the main form's partial class, whose static constructor runs no setup.
 */
using System.Windows.Forms;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    public partial class CMMain : System.Windows.Forms.Form
    {
        static CMMain()
        {
        }
    }
}
