namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("18F68B56-311B-5840-AF2E-7912A6A0040F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IRFC2544BackToBackStatisticEvents
    {
    }
}
