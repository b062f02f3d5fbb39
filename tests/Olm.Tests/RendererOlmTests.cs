using System.Drawing;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Renderer.Olm.Controls;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// The OLM link view (239) as reports take it: an image of the link of an OLM result.
    /// </summary>
    public class RendererOlmTests
    {
        private static OlmData NewLink(out OlmMeasurement measurement)
        {
            var data = new OlmData();
            measurement = new OlmMeasurement { LaunchFiberLength = 100, ReceiveFiberLength = 100, LinkLength = 5000 };
            double[] positions = { 0, 1500, 3200, 5000 };
            for (int i = 0; i < positions.Length; i++)
            {
                var element = new LinkElement { Position = positions[i], Type = LinkElementType.Connector };
                if (i > 0)
                {
                    element.PreviousFiberSection = new OlmFiberSection { Length = positions[i] - positions[i - 1] };
                }

                measurement.LinkElements.Add(element);
            }

            data.OlmMeasures.Add(measurement);
            return data;
        }

        /// <summary>
        /// The report image holds the overview and the link at the asked width (plus the 30 px label gutters), the
        /// fibre sections drawn, and the elements in link order along it.
        /// </summary>
        [Fact]
        public void ReportImageDrawsTheLinkInElementOrder()
        {
            OlmMeasurement measurement;
            OlmData data = NewLink(out measurement);
            var validator = new ThresholdsValidator(measurement.Thresholds, double.NaN, measurement);
            int second = 0;
            int third = 0;

            using (var image = (Bitmap)LinkViewReport.GetImage(data, validator, new Size(740, 100), Unit.m, true, true, measurement.LinkElements[1], ref second))
            {
                Assert.Equal(740 + 60, image.Width);
                Assert.True(RendererTests.HasDarkPixel(image, new Rectangle(30, 57, 740, image.Height - 57)), "the link is drawn");
            }

            using (LinkViewReport.GetImage(data, validator, new Size(740, 100), Unit.m, true, true, measurement.LinkElements[2], ref third))
            {
            }

            Assert.True(second > 0 && third > second, "the third element lies right of the second");
        }
    }
}
