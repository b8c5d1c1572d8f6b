using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public partial class CMUpLoadForm : CForm
    {
    }
}
