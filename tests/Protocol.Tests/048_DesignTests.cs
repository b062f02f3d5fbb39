using Ralsanex.Protocol.Design.Presentation;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The protocol design presentation (048): a duration shown in hours, minutes and seconds keeps its whole days.
    /// </summary>
    public class DesignTests
    {
        [Fact]
        public void DurationOverADayKeepsItsDaysInHoursMinutesSeconds()
        {
            var formatter = new DoubleTimeSpanFormatter(TimeDurationStyle.HoursMinutesSeconds);

            Assert.Equal("25:01:01", formatter.GetString(90061));
            Assert.Equal(90061, formatter.GetValue(formatter.GetString(90061)));
        }
    }
}
