/*
 * Extends the scenario UI elements contract with the remote side's speed and an event raised when
 * that speed element changes.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IEtherSamScenarioUIElementsProvider : IScenarioUIElementsProvider
    {
        ESpeed CurrentRemoteSpeed { get; }
        event EventHandler RemoteSpeedElementChanged;
    }
}
