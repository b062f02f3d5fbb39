using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The instrument time conversions and the preset lookup the test timer (116's DbTestTimerCtrl)
    /// and the date and duration fields (026) rest on.
    /// </summary>
    public class ApplicationFrameworkTypesTests
    {
        [Fact]
        public void InstrumentTimestampCountsUtcSecondsSince1970AndReadsBackAsLocalTime()
        {
            DateTime utc = new DateTime(1970, 1, 1, 0, 1, 30, 900, DateTimeKind.Utc);
            Assert.Equal(90L, utc.ToInstrumentTimestamp());

            DateTime local = new DateTime(2015, 6, 30, 14, 5, 7, DateTimeKind.Local);
            Assert.Equal(local, local.ToInstrumentTimestamp().ToInstrumentDateTime());
        }

        [Fact]
        public void DurationTextsPadEachFieldAndShowDaysOnlyWhenAsked()
        {
            TimeSpan duration = new TimeSpan(1, 2, 3, 4);
            Assert.Equal("01d02:03:04", duration.ToADayHourMinuteSecondString());
            Assert.Equal("02:03:04", duration.ToHourMinuteSecondString());
            Assert.Equal(93784u, duration.ToInstrumentTimestamp());
        }

        [Fact]
        public void TryGetKeyFindsTheOnlyKeyOfAValueAndRefusesAMissingOrSharedOne()
        {
            IDictionary<string, long> presets = new Dictionary<string, long> { { "1 h", 3600 }, { "1 day", 86400 }, { "24 h", 86400 } };
            string key;
            Assert.True(presets.TryGetKey(3600L, out key));
            Assert.Equal("1 h", key);
            Assert.False(presets.TryGetKey(60L, out key));
            Assert.Null(key);
            Assert.Throws<InvalidOperationException>(() => presets.TryGetKey(86400L, out key));
            Assert.True(presets.TryGetFirstKey(86400L, out key));
            Assert.Equal("1 day", key);
        }

        [Fact]
        public void TryGetKeysFindsEveryKeyOfAValue_AlsoBesideAKeyWithoutValue()
        {
            IDictionary<string, string> names = new Dictionary<string, string> { { "P1", null }, { "P2", "LOS" }, { "P3", "LOS" } };
            string[] keys;
            Assert.True(names.TryGetKeys("LOS", out keys));
            Assert.Equal(new[] { "P2", "P3" }, keys);
            Assert.False(names.TryGetKeys("AIS", out keys));
        }
    }
}
