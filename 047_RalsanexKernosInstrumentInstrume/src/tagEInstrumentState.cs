/*
 * Holds the same seven state names and values as EInstrumentState, but carries no GUID attribute.
 */
namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    public enum tagEInstrumentState {
        
        Uninitialized = 0,
        
        InitializeInProgress = 1,
        
        Ready = 2,
        
        Busy = 3,
        
        Disconnected = 4,
        
        Defective = 5,
        
        Unconfigured = 6,
    }
}
