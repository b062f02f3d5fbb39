/*
 * Internal builder contract over LinkElement lists. For each measure it gives the link elements, a
 * thresholds validator and thresholds. It updates an element's status from its OLM link element,
 * and updates the element's diagnostics.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Umm;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    internal interface IPrimaryMeasurementBuilder : IBasePrimaryMeasurementBuilder
    {
        List<LinkElement> LinkELements(IMeasure measure);

        ThresholdsValidator GetThresholdsValidator(IMeasure measure);

        void UpdateLinkELementStatus(LinkElement linkElement, OlmLinkElement olmLinkElement, IMeasure bdrMeasure);

        void UpdateDiagnostics(IElement element, IMeasure bdrMeasure);

        Thresholds Thresholds(IMeasure measure);
    }
}
