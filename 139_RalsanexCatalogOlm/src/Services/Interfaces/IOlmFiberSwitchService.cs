/*
 * Holds FiberSwitchInformation entries that callers add and remove, and exposes them as an array,
 * as the first entry and through a detected flag. It also has a settable simulation flag and one
 * notification event, and the service is IDisposable.
 */
namespace Ralsanex.Catalog.Olm.Services.Interfaces
{
    using System;
    using Ralsanex.Otdr.Instrument.FiberSwitch;

    public interface IOlmFiberSwitchService : IDisposable
    {
        event EventHandler FiberSwitchNotification;
        bool IsSimulated { get; set; }
        void AddFiberSwitchInformation(FiberSwitchInformation fiberSwitchInformation);
        void RemoveFiberSwitchInformation(FiberSwitchInformation fiberSwitchInformation);
        FiberSwitchInformation FirstFiberSwitchInformation { get; }
        FiberSwitchInformation[] FiberSwitchInformations { get; }
        bool FiberSwitchDetected { get; }
    }
}
