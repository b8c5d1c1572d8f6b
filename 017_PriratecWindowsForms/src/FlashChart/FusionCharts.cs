/*
 * Declares an empty class that has only a parameterless constructor.
 */
using System.Web;
using Microsoft.Win32;
using System.Web.Services;


namespace FlashChart
{
    public class FusionCharts
    {
        public FusionCharts()
        {
        }
    }
}
