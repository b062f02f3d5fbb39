namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    /// <summary>
    /// The managed face of the IInstrumentEvents source interface: one add and one remove method
    /// per event, implemented by IInstrumentEvents_EventProvider for the instrument coclasses.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ComEventInterface(typeof(IInstrumentEvents), typeof(IInstrumentEvents_EventProvider))]
    public interface IInstrumentEvents_Event {
        void add_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler);
        void remove_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler);
        void add_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler);
        void remove_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler);
    }
}
