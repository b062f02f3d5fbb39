/*
 * Builder contract that adds OTDR physical events to the base measurement builder. For each
 * measure it yields the link events, a thresholds validator and basic thresholds.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;

namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    public interface IPrimaryMeasurementBuilder : IBasePrimaryMeasurementBuilder
    {
        PhysicalEventCollection LinkELements(IMeasure measure);

        ThresholdsValidator GetThresholdsValidator(IMeasure measure);

        /// <summary>
        /// Updates one physical event's status from its OTDR link event, using the bidirectional
        /// measure.
        /// </summary>
        void UpdateLinkElementStatus(PhysicalEvent linkElement, OtdrLinkEvent olmLinkElement, IMeasure bdrMeasure);

        void UpdateDiagnostics(IEvent otdrEvent, IMeasure bdrMeasure);

        BasicThreshold Thresholds(IMeasure measure);
    }
}
