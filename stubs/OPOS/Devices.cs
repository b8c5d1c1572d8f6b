// Stand-in for the OPOS device wrappers (OPOS.POSPrinter, OPOS.MSR, OPOS.SCAN): no device is
// attached, so Open answers OPOS_E_NOEXIST (104) as an OPOS control does for a missing device.
namespace OPOS.POSPrinter
{
    public class POSPrinter
    {
        public int Open(string DeviceName)
        {
            return 104;
        }
    }
}

namespace OPOS.MSR
{
    public class MSR
    {
        public int Open(string DeviceName)
        {
            return 104;
        }
    }
}

namespace OPOS.SCAN
{
    public class Scanner
    {
        public int Open(string DeviceName)
        {
            return 104;
        }
    }
}
