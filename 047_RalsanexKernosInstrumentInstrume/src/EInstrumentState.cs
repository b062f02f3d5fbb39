/*
 * Defines the instrument states that IInstrumentEvents.EvStateChanged reports, as integer values
 * from 0 through 6 that COM can see.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    [System.Runtime.InteropServices.GuidAttribute("7F98DE92-9976-4DBC-8F19-EF77E902C238")]
    public enum EInstrumentState {
        
        Uninitialized = 0,
        
        InitializeInProgress = 1,
        
        Ready = 2,
        
        Busy = 3,
        
        Disconnected = 4,
        
        Defective = 5,
        
        Unconfigured = 6,
    }
}
