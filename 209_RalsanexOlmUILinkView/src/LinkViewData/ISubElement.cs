/*
 * Contract for a sub-element: its own status, type, location, position, span flags and splitter
 * ratio, plus an Element property returning an IElement.
 */
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public interface ISubElement
    {
        Status Status { get; set; }
        ElementType Type { get; set; }
        ElementLocation ElementLocation { get; set; }
        DataEntity Position { get; set; }
        int Index { get;}
        Boolean CustomVersion { get; set; }
        IElement Element { get; }
        SpanInfo SpanInfo { get; set; }
        int SplitterRatio { get; set; }
    }
}
