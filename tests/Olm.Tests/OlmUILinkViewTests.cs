using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// The OLM link view (209) as 064's link view model takes it: the builder of one OLM measurement.
    /// </summary>
    public class OlmUILinkViewTests
    {
        /// <summary>
        /// The link view's builder of an OLM measurement lists its link elements in link order.
        /// </summary>
        [Fact]
        public void OlmMeasurementDataBuilderListsElementsInLinkOrder()
        {
            var measurement = new OlmMeasurement { LaunchFiberLength = 100, ReceiveFiberLength = 100, LinkLength = 5000, WavelengthsUsed = new[] { 1310.0 } };
            double[] positions = { 0, 1500, 3200, 5000 };
            for (int i = 0; i < positions.Length; i++)
            {
                var element = new LinkElement { Position = positions[i], Type = LinkElementType.Connector };
                element.Status = i == 0 ? LinkElementStatus.LinkStart : i == positions.Length - 1 ? LinkElementStatus.LinkEnd : LinkElementStatus.None;
                if (i > 0)
                {
                    element.PreviousFiberSection = new OlmFiberSection { Length = positions[i] - positions[i - 1] };
                }

                measurement.LinkElements.Add(element);
            }

            var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));
            builder.SetElements();

            List<double> listed = builder.LinkViewSpecific.ElementsLinkedList.Select(group => group[0].Position.Value).ToList();
            Assert.Equal(positions, listed);
        }
    }
}
