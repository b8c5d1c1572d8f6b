/*
 * Keeps the path the dialog hands back; only OK copies the text box into it, so Cancel leaves it
 * unchanged.
 */
using Priratec.Common.CommonVar;
namespace Priratec.Windows.Forms
{
    public partial class CMUpLoadFile : CForm
    {
        private string filePath = string.Empty;
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }
    }
}
