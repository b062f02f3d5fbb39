namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("ED661A94-09EB-4507-8C35-A8008AC3D8FD"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IRFC2544LatencyTestStatisticEvents
    {
    }
}
