/*
 * Exposes a COM object, found by the class Guid, that reports transmit-side status of an optical
 * connector: whether output is on and which laser wavelength is detected. Besides the shared state
 * and limit queries, it has only two get-only properties, each forwarded by DispId to the COM
 * object through InternalCall.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The order of the attributes here differs from the other classes, which does not change their
    /// effect.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IOpticalConnectorStatisticTxEvents\0\0"), Guid("279D6AD1-A068-45AE-A8BA-800794172F80")]
    public class ComOpticalConnectorStatisticTxClass : IOpticalConnectorStatisticTx, ComOpticalConnectorStatisticTx, IBaseObjectEvents_Event, IOpticalConnectorStatisticTxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// DispId 0x19 (25); there is no setter, so this reads status only.
        /// </summary>
        public virtual extern bool OutputStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
            get;
        }

        /// <summary>
        /// This returns the same ELaserWavelength enum that the configuration class's
        /// LaserWavelength property sets, so the two values can be compared directly.
        /// </summary>
        public virtual extern ELaserWavelength LaserWavelengthDetected
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            get;
        }
    }
}
