namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("568D8884-5C06-5C28-A34A-21122E879CDB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IInstrumentEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void EvStateChanged(EInstrumentState eState);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void EvStateDescriptionChanged(string bstrNewState);
    }
}
