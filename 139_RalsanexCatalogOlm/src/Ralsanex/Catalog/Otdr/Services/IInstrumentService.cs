/*
 * Declares instrument lifecycle events and status flags, a settable connector type, and a
 * connector-loss self-test returning a report.
 */
using Ralsanex.Otdr.Instrument.FF.Models;
using System;

namespace Ralsanex.Catalog.Otdr.Services
{
    public interface IInstrumentService
    {
        event EventHandler InitializationCompleted;
        event EventHandler ModuleConnected;
        event EventHandler ModuleDisconnected;

        bool IsInitializationCompleted { get; }

        bool IsChannelUsed { get; }

        bool IsModuleD { get; }

        string CurrentConnectorTypeForCheck { get; set; }

        /// <summary>
        /// The wavelength is nullable, so callers may run the test without one.
        /// </summary>
        SelfTestConnectorLossReport DoSelfTestConnectorLoss(double? waveLength);
    }
}
