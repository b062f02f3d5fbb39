using System;
using System.Collections.Generic;
using System.IO;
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

        /// <summary>
        /// Of a measurement's connectors, the link view shows the first as the first connector and those between as plain
        /// connectors, not as the end of the fiber.
        /// </summary>
        [Fact]
        public void ConnectorsInsideTheLinkAreNotShownAsItsEnd()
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

            List<ElementLocation> locations = builder.LinkViewSpecific.ElementsLinkedList.Select(group => group[0].ElementLocation).ToList();
            Assert.Equal(ElementLocation.FirstConnector, locations[0]);
            Assert.All(locations.Skip(1).Take(2), location => Assert.Equal(ElementLocation.None, location));
        }

        /// <summary>
        /// The OTDR link view grades a splitter event on the thresholds' 1x2 splitter limit; thresholds that set limits
        /// for other splitters only leave the event ungraded instead of ending the view with an exception.
        /// </summary>
        [Fact]
        public void ASplitterEventWithoutA1x2SplitterLimitIsLeftUngraded()
        {
            var thresholds = new Ralsanex.Otdr.Threshold.BasicThreshold { Reflectance = new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = false } };
            thresholds.SplitterTypes.Add(new Ralsanex.Otdr.Threshold.SplitterThreshold { Ratio = 8, Loss = new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = true, Fail = 11 } });
            var trace = new Ralsanex.Otdr.SinglePulseTrace { Thresholds = thresholds };
            var splitter = new OtdrLinkEvent(new MeasurementPair(trace), new Ralsanex.Otdr.PhysicalEvent { Position = 500, Loss = 10.5, Status = Ralsanex.Otdr.EventStatus.Splitter })
            {
                SpanInfo = SpanInfo.BetweenAB
            };

            Ralsanex.Olm.UI.LinkView.LinearViewData.OtdrEventOperations.GetInstance().GetEventStatus(trace, splitter);

            Assert.Equal(Status.Unknown, splitter.Status);
        }

        /// <summary>
        /// A measurement the user stopped (Stop, then Save or Open) has no verdict in the link view, which the report takes.
        /// </summary>
        [Fact]
        public void AStoppedMeasurementHasNoVerdict()
        {
            OlmMeasurement measurement = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            measurement.CompletionStatus = CompletionStatus.Aborted;
            var builder = new OlmMeasurementDataBuilder(new MeasurementPair(measurement));

            // As the link view sets it.
            builder.SetElements();

            Assert.Equal(Status.Unknown, builder.LinkViewSpecific.LinkInformation.Status);
        }

        /// <summary>
        /// Two A->B measurements shown together (their elements matched as the link view matches them) stay A->B.
        /// </summary>
        [Fact]
        public void MeasurementsMatchedTogetherKeepTheirDirection()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm");
            OlmMeasurement[] measurements = { OlmStorage.Load(file).OlmMeasures[0], OlmStorage.Load(file).OlmMeasures[0] };

            new OlmUniAndBidirCombinedDataBuilder(measurements.Select(m => new MeasurementPair(m)).ToList()).SetElements();

            Assert.All(measurements, m => Assert.Equal(Ralsanex.Kernos.Optical.LocationsDirection.AToB, m.FiberInformation.LocationsDirection));
        }
    }
}
