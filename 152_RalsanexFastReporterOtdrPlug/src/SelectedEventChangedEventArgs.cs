/*
 * Event data holding a list of OTDR events and a modified flag. Event wraps the caller's list
 * read-only instead of copying it, so later changes to that list still show through.
 */
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal class SelectedEventChangedEventArgs : EventArgs
    {
        private readonly List<Event> otdrEvent;

        public bool IsEventModified { get; }

        public ReadOnlyCollection<Event> Event => otdrEvent.AsReadOnly();

        public SelectedEventChangedEventArgs(List<Event> otdrEvent, bool eventModified)
        {
            this.otdrEvent = otdrEvent;
            IsEventModified = eventModified;
        }
    }
}
