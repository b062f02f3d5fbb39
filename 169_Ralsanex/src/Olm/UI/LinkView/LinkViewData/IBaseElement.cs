/*
 * Contracts for link view elements and target measurements. IBaseElement holds one element's data:
 * status, type, location, position, span flags, splitter, merged group, diagnostics, custom data
 * and section details. ITargetMeasurement exposes the view model and the measurement pairs, with
 * calls to set elements and refresh one element or all measurements. ITargtetMultiMeasurement adds
 * reference, matching, end filtering, reversal and loopback settings, plus Clear.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public interface IBaseElement
    {
        bool ContainSubElement { get; }

        bool Diagnosed { get; set; }

        MeasurementPair MeasurementPair
        {
            get;
        }

        List<ISubElement> SubElements { get; set; }

        ElementOrder Order { get; set; }

        Status Status { get; set; }

        /// <summary>
        /// ElementType is a flags enum whose named types are often pairs of bits. N2 also carries
        /// the Cable bit, so a HasFlag test for a single type can match a combined one.
        /// </summary>
        ElementType Type { get; set; }

        string Tag { get; set; }

        ElementLocation ElementLocation { get; set; }
        System.Drawing.Size Size { get; set; }
        DataEntity Position { get; set; }
        /// <summary>
        /// Index has no setter here, so only an implementation can change it.
        /// </summary>
        int Index { get; }
        bool CustomVersion { get; set; }
        bool IsSubElement { get; set; }

        /// <summary>
        /// SpanInfo is also flags, so one element can carry several at once; a single-span link
        /// element has FirstSpan and LastSpan.
        /// </summary>
        SpanInfo SpanInfo { get; set; }

        int SplitterRatio { get; set; }

        int MergedGroupIndex { get; set; } // we need a counter for the same event type to discriminate them
        
        int SubElementIndexInGroup { get; set; }

        /// <summary>
        /// Group values are settable per element, so every member of a merged group carries its own
        /// copy.
        /// </summary>
        Status GroupStatus { get; set; }
        int GroupElementSubLinkElementsCount { get; set; }
        bool LastMergedElement { get; set; }

        DataEntity PreviousFiberSectionLength { get; set; }

        List<string> Diagnostics { get; set; }

        ElementData LossReflectanceData { get; set; }

        bool TwoByNSplitter { get; set; }

        string CustomElementName { get; set; }

        byte[] CustomElementData { get; set; }

        bool CustomElement { get; set; }
        
        CableElementData CableElementDetails { get; set; }
           
        FiberElementData FiberElementDetails { get; set; }

        int ActualSubElementIndexInGroup { get; set; }

        SectionData SectionData { get; set; }

        float Ratio { get; set; }

        bool UnbalancedSplitterPassThru { get; set; }
    }

    public interface ITargetMeasurement
    {
        LinkViewDataModel LinkViewSpecific { get; }

        List<MeasurementPair> MeasurementPairs { get; }

        void SetElements();

        void RefreshLinkElement(IElement targetElement);

        void RefreshMeasurements();

        bool AllLinkElementReverted
        {
            get; set;
        }
    }

    public interface ITargtetMultiMeasurement : ITargetMeasurement
    {
        bool HasReference { get; set; }

        MeasurementPair OriginalLinkMeasurement { get; }

        /// <summary>
        /// Tolerance used when elements of two measurements are matched, beside the MatchBy rule
        /// below.
        /// </summary>
        double MatchingTolerance { get; set; }

        bool ShowElementsBeforeA { get; set; }

        bool ShowElementsAfterB { get; set; }

        bool BALinkElementReverted { get; }

        bool IsLoopbackMeasurement { get; set; }
        
        MatchingType MatchBy { get; set; }

        void Clear();
    }
}
