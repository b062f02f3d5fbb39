/*
 * Event data that holds only a selection type, fixed when it is constructed.
 */
using System;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal class SelectedEventChangedArgs : EventArgs
    {
        internal EventTableSelectionType SelectionType { get; }

        public SelectedEventChangedArgs(EventTableSelectionType selectionType)
        {
            SelectionType = selectionType;
        }
    }
}
