namespace Ralsanex.Kernos.Instrument.InstrumentDef.Interop {
    public partial class MonoModuleInstrumentsCategoryClass {
        /// <summary>
        /// The instrument events of IInstrumentEvents_Event, served by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler);
    }
}
