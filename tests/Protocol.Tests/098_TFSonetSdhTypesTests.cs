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
    }
}
