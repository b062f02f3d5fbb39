/*
 * Extends OlmLinkElement with two settable OlmLinkElement references, ElementAB and ElementBA,
 * which stay null until assigned after construction.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm.Acquisition;
using Ralsanex.Olm.Meas;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
	public class OlmBdrLinkElement : OlmLinkElement
    {

        /// <summary>
        /// Internal, so only this assembly can create it; both arguments go unchanged to the base
        /// constructor.
        /// </summary>
        internal OlmBdrLinkElement(MeasurementPair targetMeasurement, LinkElement linkElement)
            : base(targetMeasurement, linkElement)
        {

        }

        /// <summary>
        /// Measurement ElementAB
        /// </summary>
        public OlmLinkElement ElementAB { get; set; }

        /// <summary>
        /// Measurement ElementBA
        /// </summary>
        public OlmLinkElement ElementBA { get; set; }
	}
}
