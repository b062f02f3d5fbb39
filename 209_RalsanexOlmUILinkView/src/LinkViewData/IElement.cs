/*
 * Contract for one element shown in the link view: its type, status, location, position and span
 * flags, the link element it came from, its sub-elements, and grouping data for merged elements.
 * It repeats every ISubElement member without inheriting that interface.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public interface IElement
    {
        bool ContainSubElement { get;}
        bool Diagnosed { get; set; }
        MeasurementPair MeasurementPair { get; }
        LinkElement OriginalLinkElement { get;}
        /// <summary>
        /// Settable and a List, so callers can replace or edit the sub-elements directly.
        /// </summary>
        List<ISubElement> SubElements { get; set;}
        ElementOrder Order { get; set;}
        Status Status { get; set; }
        ElementType Type { get; set; }
        ElementLocation ElementLocation { get; set; }
        DataEntity Position { get; set; }
        int Index { get;}
        Boolean CustomVersion { get; set; }
        IElement Element { get; }
        SpanInfo SpanInfo { get; set; }
        int SplitterRatio { get; set; }
        int MergedGroupIndex  { get; set; } 
        int SubElementIndexInGroup  { get; set; } 
        bool IsSubElement  { get; set; } 
        LinkElement GroupElement  { get; set; } 
        Status GroupStatus  { get; set; } 
        int GroupElementSubLinkElementsCount { get; set; }
        bool LastMergedElement { get; set; }
    }
}
