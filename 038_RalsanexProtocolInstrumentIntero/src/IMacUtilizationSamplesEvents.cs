namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("0C9A2DC1-7CBB-437B-8560-F7059066ECDF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IMacUtilizationSamplesEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Layer2BandwidthRecordsAdded(string ids);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Layer2BandwidthRecordUpdated(ComMacRateRecord record);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Layer2BandwidthListCleared();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Layer2BandwidthListCreated();
    }
}
