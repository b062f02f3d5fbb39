/*
 * Defines an instrument manager that reports an InstrumentState. It initializes from a module
 * manifest, with an option to reset to factory defaults. It has a method to wait for
 * initialization to complete, and events for status changes and for the end of initialization.
 */
using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Design.UI
{
    public enum InstrumentState
    {
        NotInitialized,
        Initializing,
        Ready,
        Defective,
        Disconnecting
    }
    
    public interface IInstrumentManager : IDisposable
    {
        InstrumentState Status { get; }

        void Initialize(IProtocolModuleManifest moduleManifest, bool resetToFactoryDefault);
        void WaitForInitializationCompleted();

        event EventHandler StatusChange;
        event EventHandler InitializationComplete;
    }
}
