using FastReporter.BL.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 011: which identifiers of a measurement file matching compares.
    /// </summary>
    public class BusinessLayerTests
    {
        [Fact]
        public void MatchingKeepsSelectedIdentifiersAndCustomOnesOnlyWhenAsked()
        {
            var service = new MatchingService();
            service.MatchingIdentifiers.Add(new MatchingIdentifier("CableID", "Cable ID", "Cable ID", true, true, false));
            service.MatchingIdentifiers.Add(new MatchingIdentifier("FiberID", "Fiber ID", "Fiber ID", false, true, false));
            var identifiers = new FieldCollection
            {
                new Field("Identifiers0", "Cable ID", "C12"),
                new Field("Identifiers1", "Fiber ID", "F3"),
                new Field("Identifiers2", "None", string.Empty),
                new Field("Identifiers3", "Splice box", "SB7"),
            };

            var compared = service.GetMeasurementMatchingIdentifiers(identifiers, false);
            var comparedWithCustom = service.GetMeasurementMatchingIdentifiers(identifiers, true);

            Assert.Equal(new[] { "Cable ID" }, new[] { compared[0].Caption });
            Assert.Single(compared);
            Assert.Equal(2, comparedWithCustom.Count);
            Assert.Equal("Splice box", comparedWithCustom[1].Caption);
        }
    }
}
