/*
 * Offers read-only .NET access to a COM statistics object. The four properties are fetched from
 * the COM object on each read, and the shared DispId 1 to 6 methods report state, limits and
 * clones. The two declared events are wired to the event interfaces named in the class attributes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The null-separated string names three event interfaces, and a double null closes the list.
    /// </summary>
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticTxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), ComImport, Guid("03AB81F3-E92E-4680-8959-6C26018F47F2")]
    public class ComOpticalConnectorStatisticTxClass : IOpticalConnectorStatisticTx, ComOpticalConnectorStatisticTx, IOpticalConnectorStatisticTxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding a handler connects a sink to the COM object's event interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// Properties start at DispId 7, right after the shared methods at 1 to 6. NominalFrequency
        /// and Frequency come back as VARIANTs, so their managed type is object and must be checked
        /// before converting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object NominalFrequency { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object Frequency { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// OutputStatus is read from the COM object at each access and cannot be set here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern bool OutputStatus { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The detected wavelength comes back as an ELaserWavelength enum. In
        /// ComOpticalConnectorConfigurationTxClass, LaserWavelength is a settable double instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ELaserWavelength LaserWavelengthDetected { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
