/*
 * Graph contract extending IOtdrOlmGraphBase. It adds selection by fiber position or by span start
 * or end, fiber scrolling, selection-zone setting, focus and event unregistration.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal interface IOlmGraph : IOtdrOlmGraphBase
    {
        void SelectElementFromGraphByPosition(int fiberIndex, double position,
            LinkViewData.LinkViewData.SelectionZone selectionZone);

        void UnregisterEvents();
        /// <summary>
        /// Two overloads: one takes only the span, and the other also takes a measurement index.
        /// </summary>
        void SelectLinkStartOrEndElementFromGraph(LinkViewData.LinkViewData.SpanInfo spanInfo);
        void SelectLinkStartOrEndElementFromGraph(int measureIndex, LinkViewData.LinkViewData.SpanInfo spanInfo);
        void ScrollFiberIntoView(LinkViewData.LinearViewData.MeasurementPair pair);

        void SetSelectionZone(LinkViewData.LinkViewData.SelectionZone zone);

        void SetFocus();
    }
}
