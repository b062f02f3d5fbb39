namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("2D7BE9AD-3652-4212-A128-E8AE5238C639"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface ITraceRouteStatisticEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void RecordAdded(string strIpAddress);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Created();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Cleared();
    }
}
