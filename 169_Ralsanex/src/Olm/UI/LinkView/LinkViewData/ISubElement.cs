/*
 * Contract for a sub-element, holding a subset of the element fields: status, type, location,
 * position, span flags and splitter ratio.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public interface ISubElement
    {
        Status Status { get; set; }
        ElementType Type { get; set; }
        ElementLocation ElementLocation { get; set; }
        DataEntity Position { get; set; }
        /// <summary>
        /// Index and Element are read-only here, unlike the other members.
        /// </summary>
        int Index { get; }
        bool CustomVersion { get; set; }

        IElement Element { get; }
        SpanInfo SpanInfo { get; set; }
        int SplitterRatio { get; set; }
    }
}
