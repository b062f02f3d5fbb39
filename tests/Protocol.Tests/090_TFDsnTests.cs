using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 090: the DSn/PDH setup decides whether a new channel position changes the test by comparing positions of
    /// one mapping, level by level.
    /// </summary>
    public class TFDsnTests
    {
        [Fact]
        public void PositionComparer_ComparesTheChannelNumbersOfOneMappingOnly()
        {
            IEqualityComparer<TFDsnPdhPositionContainer> comparer = new TFDsnPdhPositionComparer();
            TFDsnPdhPositionContainer first = ((ITFDsnPdhPositionUtil)new TFDsnPdhPositionUtil(DsnPdhMapping.E4E3E2E1)).PositionContainer;
            TFDsnPdhPositionContainer second = ((ITFDsnPdhPositionUtil)new TFDsnPdhPositionUtil(DsnPdhMapping.E4E3E2E1)).PositionContainer;
            Assert.True(comparer.Equals(first, second));

            second.E1TimeSlotInE2.Value = first.E1TimeSlotInE2.Value + 1;
            Assert.False(comparer.Equals(first, second));

            TFDsnPdhPositionContainer ds3 = ((ITFDsnPdhPositionUtil)new TFDsnPdhPositionUtil(DsnPdhMapping.Ds3Ds1)).PositionContainer;
            Assert.Throws<InvalidOperationException>(() => comparer.Equals(first, ds3));
        }
    }
}
