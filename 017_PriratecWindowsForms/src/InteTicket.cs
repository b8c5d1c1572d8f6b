/*
 * Builds the window from its designer layout alone, adding no behaviour.
 */
namespace Priratec.Windows.Forms
{
    public partial class InteTicket : CForm
    {
        public InteTicket()
        {
            // Must run first, since it creates every control the form holds.
            InitializeComponent();
        }
    }
}
