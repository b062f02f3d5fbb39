using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// The link view data (169) as the link view and the reports take it: the elements of an OLM result.
    /// </summary>
    public class LinkViewDataTests
    {
        /// <summary>
        /// Built from an OLM measurement, the link view data lists one entry per link element, in link order.
        /// </summary>
        [Fact]
        public void ElementsOfAnOlmMeasurementAreListedInLinkOrder()
        {
            var measurement = new OlmMeasurement { LaunchFiberLength = 100, ReceiveFiberLength = 100, LinkLength = 5000 };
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

            var builder = new OlmUniAndBidirCombinedDataBuilder(new List<MeasurementPair> { new MeasurementPair(measurement) });
            builder.SetElements();

            List<double> listed = builder.LinkViewSpecific.ElementsLinkedList.Select(group => group[0].Position.Value).ToList();
            Assert.Equal(positions, listed);
        }
    }
}
