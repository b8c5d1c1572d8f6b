// Stand-in for the OPOS scale control (OposScaleLib): no scale is attached, so Open answers
// OPOS_E_NOEXIST (104) as the control does for a device name it cannot find.
namespace OposScaleLib
{
    public class OPOSScaleClass
    {
        public const int OPOS_E_NOEXIST = 104;

        public int Open(string DeviceName)
        {
            return OPOS_E_NOEXIST;
        }
    }
}
