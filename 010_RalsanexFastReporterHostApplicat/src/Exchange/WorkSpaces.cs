/*
 * Wraps a workspace list as a read-only collection with its own SyncRoot object, which callers can
 * lock on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    sealed class WorkSpaces : ReadOnlyCollection<Workspace>
    {
        public WorkSpaces(IList<Workspace> items) :
            base(items)
        {
            SyncRoot = new Object();
        }

        public Object SyncRoot { get; private set; }
    }
}
