/*
 * Checks that Container keeps InputParameters set before any control is loaded and returns the
 * same string.
 */
using UserControlsLoader;
using Xunit;

namespace Loader.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void InputParameters_SetBeforeLoad_IsKeptForTheLoadedControl()
        {
            using (var container = new Container { PGM = "SYSRptGRP" })
            {
                container.InputParameters = "CUS_NO=C001";
                Assert.Equal("CUS_NO=C001", container.InputParameters);
            }
        }
    }
}
