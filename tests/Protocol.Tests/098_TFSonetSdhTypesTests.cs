using System;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The SONET/SDH high-order position (098) that the SONET/SDH test setup shows and edits: a
    /// sequential timeslot split into the SDH indices of its rate and container size.
    /// </summary>
    public class TFSonetSdhTypesTests
    {
        private static string Hierarchical(RateType rate, HoType ho, uint sequential)
        {
            ITFSonetSdhHoPositionUtil util = new TFSonetSdhHoPositionUtil(rate, ho);
            util.SequentialValue = sequential;
            return util.HierarchicalPrintablePosition;
        }

        [Fact]
        public void SdhPositionSplitsIntoTheIndicesTheRateAndContainerAllow()
        {
            // STM-16 has D, C, B and A; an AU-3 uses them all, an AU-4-4c fills its AUG-4 and
            // leaves B and A at 0.
            Assert.Equal("1, 4, 1, 2", Hierarchical(RateType.Stm16, HoType.Au3, 38));
            Assert.Equal("1, 2, 0, 0", Hierarchical(RateType.Stm16, HoType.Au44c, 13));
            // A SONET rate does not take an SDH container.
            Assert.ThrowsAny<Exception>(() => new TFSonetSdhHoPositionUtil(RateType.Oc48, HoType.Au4));
        }

        [Fact]
        public void EachSdhLevelIsOfferedOneToFourOnlyOnTheRatesThatHoldFourOfIt()
        {
            // An STM-4 holds one AUG-4 and four AUG-1: the AU Number keypad takes AUG-1 3 under AUG-4 1, and no other AUG-4.
            ITFSonetSdhHoPositionUtil stm4 = new TFSonetSdhHoPositionUtil(RateType.Stm4, HoType.Au4);
            Assert.ThrowsAny<Exception>(() => stm4.CValue = 2);
            stm4.CValue = 1;
            stm4.BValue = 3;
            Assert.Equal("1, 3, 0", stm4.HierarchicalPrintablePosition);
            // An STM-16 holds one AUG-16 and four AUG-4.
            var stm16 = ((ITFSonetSdhHoPositionUtil)new TFSonetSdhHoPositionUtil(RateType.Stm16, HoType.Au4)).PositionContainer;
            Assert.Equal(new uint[] { 1, 4, 4 }, new[] { stm16.DValue.Max, stm16.CValue.Max, stm16.BValue.Max });
        }
    }
}
