// Stand-in for the Shockwave Flash player ActiveX control (AxShockwaveFlashObjects): there is no
// Flash player, so the control is an empty host that keeps the movie it is given.
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    [AxHost.Clsid("{d27cdb6e-ae6d-11cf-96b8-444553540000}")]
    public class AxShockwaveFlash : AxHost
    {
        public AxShockwaveFlash() : base("d27cdb6e-ae6d-11cf-96b8-444553540000")
        {
        }

        public virtual string Movie { get; set; } = "";
    }
}
