/*
 * Tracks a settable current FilterTestNumber, with an event for its changes.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.UI
{
    public interface ICurrentTestNumberTracker
    {
        FilterTestNumber CurrentTestNumber { get; set; }

        event EventHandler CurrentTestNumberChanged;
    }
}
