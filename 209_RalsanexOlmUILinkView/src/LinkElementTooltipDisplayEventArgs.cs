/*
 * Packages tooltip data for the link drawing: a group flag, an x and y position, and either one
 * element or an element list as the target.
 */
using Ralsanex.FastReporter.LinkViewData;
using System;
using ELT = Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Display info for element of link drawing
    /// </summary>
    class LinkElementTooltipDisplayEventArgs : EventArgs
    {
        /// <summary>
        /// Is this for a split option group
        /// </summary>
        internal bool GroupToolTip { get; set; }

        internal ELT.ElementList CurrentElementList { get; set; }

        internal int TooltipLocationX { get; set; }

        internal int TooltipLocationY { get; set; }

        internal LinkViewData.IBaseElement CurrrentElement { get; set; }

        /// <summary>
        /// No constructor assigns this, so it keeps its default until a caller sets it.
        /// </summary>
        internal ELT.ElementTooltipDataMode DisplayMode { get; set; }

        /// <summary>
        /// Both other constructors chain here so the group flag and coordinates are assigned in one
        /// place; it sets no target.
        /// </summary>
        private LinkElementTooltipDisplayEventArgs(bool tooltipForGroup, int x, int y)
        {
            GroupToolTip = tooltipForGroup;
            TooltipLocationX = x;
            TooltipLocationY = y;
        }

        /// <summary>
        /// Used when the tooltip describes a whole element list; CurrrentElement is left unset.
        /// </summary>
        internal LinkElementTooltipDisplayEventArgs(bool tooltipForGroup, ELT.ElementList elementList, int x, int y)
            : this(tooltipForGroup, x, y)
        {
            CurrentElementList = elementList;
        }

        /// <summary>
        /// Used when the tooltip describes a single element; CurrentElementList is left unset.
        /// </summary>
        internal LinkElementTooltipDisplayEventArgs( bool tooltipForGroup, LinkViewData.IBaseElement element, int x, int y )
            :this(tooltipForGroup, x, y)
        {
            CurrrentElement = element;
        }

    }// end LinkElementTooltipDisplayEventArgs
}
