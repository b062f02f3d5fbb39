using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{    
    /// <summary>
    /// Lifecycle state of the instrument. Zero is Uninitialized, so a default value never reads as
    /// Ready. Unconfigured is 6, so newer states sit after Defective and older numbers stay stable
    /// for COM clients.
    /// </summary>
    [Guid("4AB500DF-74C0-4E85-8A96-4593281E3405")]
    public enum EInstrumentState
    {
        ///<summary>
        /// Instrument is not initialized yet
        ///</summary>
        Uninitialized = 0,

        ///<summary>
        /// Instrument is initializing at this point
        ///</summary>
        InitializeInProgress = 1,

        ///<summary>
        /// Instrument is initialized and ready
        ///</summary>
        Ready = 2,

        ///<summary>
        /// Instrument is busy
        ///</summary>
        Busy = 3,

        ///<summary>
        /// Device is disconnected (may be turned off)
        ///</summary>
        Disconnected = 4,

        ///<summary>
        /// Device is defective and requires repair actions
        ///</summary>
        Defective = 5,

        ///<summary>
        /// Device in initialized state, but doesn't have configuration files
        ///</summary>
        Unconfigured = 6,

        ///<summary>
        /// Instrument is acquiring (a test runs)
        ///</summary>
        Acquire = 7,

        ///<summary>
        /// Instrument is suspended (the platform sleeps)
        ///</summary>
        Suspended = 8,

        ///<summary>
        /// Instrument has resumed and waits for its input values
        ///</summary>
        WaitingForInputValue = 9,

        ///<summary>
        /// Instrument failed (a suspend or resume did not complete)
        ///</summary>
        Error = 10
    };
}
