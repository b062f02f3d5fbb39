/*
 * Exposes a COM object, found by the Guid on the class, that reads and sets the laser wavelength
 * and laser status of an optical transmit connector configuration. Every member is extern with
 * InternalCall and no managed body, so the runtime forwards each call to the COM object through
 * the member's DispId. The members shared with the other connector classes report object state,
 * per-member state and per-member limits for a member id. GetAvailableLaserWavelengths returns a
 * list of wavelengths, and the LaserWavelength property reads and writes one of them.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces takes one string of event interface names, split by \0 and ended by a
    /// double \0, so this class raises events from two sources: the shared base events and its own
    /// connector events. ClassInterfaceType.None exposes no class interface, so callers reach the
    /// members through the implemented interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("06A0110D-F7A7-406A-A99C-C867BF0C9AC3"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IOpticalConnectorConfigurationTxEvents\0\0")]
    public class ComOpticalConnectorConfigurationTxClass : IOpticalConnectorConfigurationTx, ComOpticalConnectorConfigurationTx, IBaseObjectEvents_Event, IOpticalConnectorConfigurationTxEvents_Event
    {
        /// <summary>
        /// The event has no managed storage; adding or removing a handler is passed through to the
        /// COM object's base event source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// memberId is marshalled as a BSTR, and the COM side chooses the EObjectState that comes
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The result is marshalled from a VARIANT into a plain object, so callers must cast it to
        /// the member's real type; GetMemberMaxValue works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComLaserWavelengthList GetAvailableLaserWavelengths();

        /// <summary>
        /// The getter and setter share DispId 0x33 (51), which makes them one COM property; [param:
        /// In] sends the new value to COM in one direction only.
        /// </summary>
        public virtual extern ELaserWavelength LaserWavelength
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
            [param: In]
            set;
        }

        public virtual extern bool LaserStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            [param: In]
            set;
        }
    }
}
