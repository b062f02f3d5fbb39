using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The texts of the resources written for the build of the reporting program (010) and its plug-ins' parts (157,
    /// 161, 167, 174), as their callers show them.
    /// </summary>
    public class ReporterResourceTextTests
    {
        /// <summary>
        /// A value out of its range (Add element's position, a loop's tolerance, a grid field) is refused with the
        /// range message, which its callers format with the quantity and its lower and upper limits.
        /// </summary>
        [Fact]
        public void TheRangeRefusalNamesTheQuantityAndItsLimits()
        {
            foreach (string message in new[]
            {
                Ralsanex.FastReporter.Common.Properties.Resources.InvalidRange_Message,
                Ralsanex.FastReporter.iOLM.Properties.Resources.InvalidRange_Message,
                Ralsanex.FastReporter.Otdr.Properties.Resource.InvalidRange_Message,
            })
            {
                Assert.Equal("Position must be between 0.1498 and 0.7987.", string.Format(message, "Position", "0.1498", "0.7987"));
            }
        }
    }
}
